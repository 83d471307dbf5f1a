/*
 * Runs two per-frame state machines for entities whose pointer arrives in A0 and stays in S2. The
 * halfword at offset 44 selects the current step, and the halfword at offset 128 acts as a
 * countdown between steps. func_us_801B5FB8 looks its step up in a code-address table. It
 * allocates a chain of list nodes, positions and spawns children, then counts down to
 * DestroyEntity_no2. func_us_801B65A4 follows the same allocate, position and walk pattern on a
 * smaller scale. Both methods share a global status byte whose bits gate and record progress.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B5FB8(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      // Prologue reserves 40 bytes and saves S0–S3 and RA so the epilogue at L_801B6418 can
      // restore them; every exit path must go through that epilogue to keep SP balanced.
      c.SP = c.SP - 40u;
      mem.WriteU32(c.SP + 24u, c.S2);
      c.S2 = c.A0;
      mem.WriteU32(c.SP + 32u, c.RA);
      mem.WriteU32(c.SP + 28u, c.S3);
      mem.WriteU32(c.SP + 20u, c.S1);
      mem.WriteU32(c.SP + 16u, c.S0);
      // The countdown at offset 128 is sign-extended and passed as FntPrint's second argument,
      // with A0 pointing at a format string in the overlay.
      c.A1 = (uint)(short)mem.ReadU16(c.S2 + 128u);
      c.A0 = 2149253120u;
      c.A0 = c.A0 + 11836u;
      c.RA = 2149277672u;
      SoTN_main.FntPrint(c, m);
      c.V1 = mem.ReadU16(c.S2 + 44u);
      // Steps 7 and above skip the table entirely and return without doing anything.
      c.V0 = c.V1 < 7u ? 1u : 0u;
      if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
        goto L_801B6418;
      }
      // Each table entry is four bytes, so step 3 reads the word at table base + 12.
      c.V0 = c.V1 << 2;
      c.At = 2149253120u;
      c.At = c.At + c.V0;
      c.V0 = mem.ReadU32(c.At + 11848u);
      {
        // The table holds code addresses; each known address jumps to its inline case, and any
        // other value is handed to Dispatcher.Call as an indirect jump, after which this method
        // returns without running its own epilogue.
        uint switchVal = c.V0;
        if (switchVal <= 2149277956u) {
          if (switchVal == 2149277716u) {
            goto I_801B6028;
          } else if (switchVal == 2149277872u) {
            goto I_801B6040;
          } else if (switchVal == 2149277956u) {
            goto I_801B6050;
          }
        } else if (switchVal <= 2149278496u) {
          if (switchVal == 2149278048u) {
            goto I_801B6078;
          } else if (switchVal == 2149278496u) {
            goto I_801B6188;
          }
        } else {
          if (switchVal == 2149278536u) {
            goto I_801B618C;
          }
          else if (switchVal == 2149278988u) {
            goto I_801B639C;
          }
        }
        Dispatcher.Call(c, m, c.V0);
          return;
      }
      I_801B6028:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 2212u;
      c.RA = 2149277732u;
      InitializeEntity_no2(c, m);
      // Clears the halfword at offset 86, which later steps set to 12 or 13 depending on the
      // counter at offset 136.
      mem.WriteU16(c.S2 + 86u, (ushort)0);
      c.V0 = 2147745792u;
      c.V0 = mem.ReadU8(c.V0 - 16884u);
      c.S1 = 0u;
      // When the shared status byte is zero the entity sets its fields and stays alive; otherwise
      // it copies the table below and destroys itself.
      if (c.V0 == 0u) goto L_801B6134;
      c.A2 = 2149056512u;
      c.A2 = c.A2 + 3584u;
      c.A1 = 2149056512u;
      c.A1 = c.A1 + 3564u;
      // Copies 10 halfwords: A2 walks a value table and A1 a parallel index table, and each value
      // is stored at the globally held base pointer + index * 2 (index 5 writes base + 10).
      L_801B60C0:
      Interrupts.Poll(c, m);
      c.A0 = mem.ReadU16(c.A2);
      c.A2 = c.A2 + 2u;
      c.V0 = mem.ReadU16(c.A1);
      c.S1 = c.S1 + 1u;
      c.V1 = 2147942400u;
      c.V1 = mem.ReadU32(c.V1 + 12420u);
      c.V0 = c.V0 << 1;
      c.V0 = c.V0 + c.V1;
      mem.WriteU16(c.V0, (ushort)c.A0);
      c.V0 = (int)c.S1 < 10 ? 1u : 0u;
      if (c.V0 != 0u) {
        c.A1 = c.A1 + 2u;
        goto L_801B60C0;
      }
      c.A1 = c.A1 + 2u;
      // After the copy the entity is passed to DestroyEntity_no2 through L_801B6414.
      c.A0 = c.S2;
      goto L_801B6414;
      I_801B6040:
      c.V0 = mem.ReadU8(c.S2 + 72u);
      if (c.V0 == 0u) goto L_801B606C;
      c.A0 = 1604u;
      c.RA = 2149277896u;
      PlaySfxPositional_no2(c, m);
      c.V0 = 16u;
      mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
      c.V0 = mem.ReadU8(c.S2 + 136u);
      c.V1 = mem.ReadU16(c.S2 + 44u);
      c.V0 = c.V0 + 1u;
      c.V1 = c.V1 + 1u;
      mem.WriteU8(c.S2 + 136u, (byte)c.V0);
      mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
      L_801B606C:
      c.V1 = mem.ReadU8(c.S2 + 136u);
      c.V0 = 3u;
      if (c.V1 != c.V0) goto L_801B6418;
      c.V0 = 3u;
      mem.WriteU16(c.S2 + 60u, (ushort)0);
      mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
      goto L_801B6418;
      I_801B6050:
      c.V1 = mem.ReadU8(c.S2 + 136u);
      c.V0 = 1u;
      if (c.V1 != c.V0) goto L_801B6110;
      c.V0 = 12u;
      mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
      c.V1 = mem.ReadU8(c.S2 + 136u);
      L_801B6110:
      c.V0 = 2u;
      if (c.V1 != c.V0) goto L_801B6120;
      c.V0 = 13u;
      mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
      L_801B6120:
      c.V0 = 13u;
      c.V0 = mem.ReadU16(c.S2 + 128u);
      c.V0 = c.V0 - 1u;
      mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
      // Only the low 16 bits are tested, so the countdown wraps as a halfword; when it hits zero
      // the step goes back by one, returning to the previous case.
      c.V0 = c.V0 << 16;
      if (c.V0 != 0u) goto L_801B6418;
      c.V0 = mem.ReadU16(c.S2 + 44u);
      c.V0 = c.V0 - 1u;
      mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
      goto L_801B6418;
      L_801B6134:
      c.V0 = 168u;
      mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
      c.V0 = 2u;
      mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
      c.V0 = 32767u;
      mem.WriteU16(c.S2 + 62u, (ushort)c.V0);
      c.V0 = 16u;
      mem.WriteU8(c.S2 + 70u, (byte)c.V0);
      c.V0 = 40u;
      mem.WriteU8(c.S2 + 71u, (byte)c.V0);
      goto L_801B6418;
      I_801B6078:
      c.A0 = 4u;
      c.V0 = 2147745792u;
      c.V0 = mem.ReadU32(c.V0 - 14408u);
      c.A1 = 32u;
      c.RA = 2149278072u;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = c.V0 << 16;
      c.A0 = (uint)((int)c.V0 >> 16);
      c.V0 = uint.MaxValue;
      if (c.A0 == c.V0) {
        c.V0 = c.A0 << 1;
        goto L_801B616C;
      }
      // Multiplies the index by 52 using shifts: ((a*3)*4 + a)*4, so index 3 gives 156, which is
      // added to a fixed array base to form the first node's address.
      c.V0 = c.A0 << 1;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V1 = 2148007936u;
      c.V1 = c.V1 + 28652u;
      c.S0 = c.V0 + c.V1;
      // Stores the index at offset 100 and the node pointer at offset 124, and sets bit 23
      // (0x800000) in the flag word at offset 52.
      c.V0 = mem.ReadU32(c.S2 + 52u);
      c.V1 = 8388608u;
      mem.WriteU32(c.S2 + 100u, c.A0);
      mem.WriteU32(c.S2 + 124u, c.S0);
      c.V0 = c.V0 | c.V1;
      mem.WriteU32(c.S2 + 52u, c.V0);
      if (c.S0 == 0u) goto L_801B61A0;
      c.V0 = 8u;
      mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
      // Follows the link word at offset 0 of each node and writes 8 to offset 50 of every node
      // until a null link ends the chain.
      L_801B6164:
      Interrupts.Poll(c, m);
      c.S0 = mem.ReadU32(c.S0);
      if (c.S0 == 0u) goto L_801B61A0;
      mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
      goto L_801B6164;
      L_801B616C:
      c.A0 = 32u;
      c.S1 = 0u;
      c.V0 = 2147745792u;
      c.V0 = c.V0 - 16884u;
      c.V1 = mem.ReadU8(c.V0);
      c.A1 = 2147745792u;
      c.A1 = mem.ReadU32(c.A1 - 14228u);
      c.V1 = c.V1 | 1u;
      mem.WriteU8(c.V0, (byte)c.V1);
      c.RA = 2149278220u;
      Dispatcher.Call(c, m, c.A1);
      c.A2 = 2149056512u;
      c.A2 = c.A2 + 3584u;
      c.A1 = 2149056512u;
      c.A1 = c.A1 + 3564u;
      goto L_801B60C0;
      // Sets up the first two nodes of the chain with fixed byte and halfword values and positions
      // them relative to the entity's coordinates at offsets 2 and 6.
      L_801B61A0:
      c.S0 = mem.ReadU32(c.S2 + 124u);
      c.S1 = 0u;
      c.T0 = 15u;
      c.A3 = 128u;
      c.A2 = 151u;
      c.A1 = 240u;
      c.A0 = 255u;
      c.V0 = 33u;
      L_801B61C4:
      Interrupts.Poll(c, m);
      mem.WriteU16(c.S0 + 26u, (ushort)c.T0);
      mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
      mem.WriteU8(c.S0 + 36u, (byte)c.A3);
      mem.WriteU8(c.S0 + 12u, (byte)c.A3);
      mem.WriteU8(c.S0 + 48u, (byte)c.A2);
      mem.WriteU8(c.S0 + 24u, (byte)c.A2);
      mem.WriteU8(c.S0 + 25u, (byte)c.A1);
      mem.WriteU8(c.S0 + 13u, (byte)c.A1);
      mem.WriteU8(c.S0 + 49u, (byte)c.A0);
      mem.WriteU8(c.S0 + 37u, (byte)c.A0);
      c.V0 = mem.ReadU16(c.S2 + 2u);
      // The horizontal span runs from x - 17 to x + 7 for both nodes.
      c.V1 = c.V0 - 17u;
      c.V0 = c.V0 + 7u;
      mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
      mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
      mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
      mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
      c.V0 = mem.ReadU16(c.S2 + 6u);
      // The first node's top edge is y - 24 and the second's is y + 8, each 16 tall; with y = 100
      // they cover 76–92 and 108–124.
      if (c.S1 != 0u) goto L_801B6220;
      c.V0 = c.V0 - 24u;
      goto L_801B6224;
      L_801B6220:
      c.V0 = c.V0 + 8u;
      L_801B6224:
      mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
      mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
      c.S1 = c.S1 + 1u;
      c.V1 = mem.ReadU16(c.S0 + 10u);
      c.V0 = 168u;
      mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
      c.V0 = 2u;
      mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
      c.V0 = (int)c.S1 < 2 ? 1u : 0u;
      c.V1 = c.V1 + 16u;
      mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
      mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
      c.S0 = mem.ReadU32(c.S0);
      if (c.V0 == 0u) goto L_801B6278;
      c.V0 = 33u;
      goto L_801B61C4;
      L_801B6278:
      c.V0 = 33u;
      c.V0 = mem.ReadU16(c.S2 + 44u);
      c.V1 = 32u;
      goto L_801B6408;
      I_801B6188:
      c.V0 = mem.ReadU16(c.S2 + 128u);
      c.V0 = c.V0 - 1u;
      mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      if (c.V0 != 0u) goto L_801B6418;
      c.V0 = mem.ReadU16(c.S2 + 44u);
      c.V0 = c.V0 + 1u;
      goto L_801B63AC;
      I_801B618C:
      c.A0 = 32u;
      c.S1 = 0u;
      c.V0 = 2147745792u;
      c.V0 = c.V0 - 16884u;
      mem.WriteU16(c.S2 + 86u, (ushort)0);
      c.V1 = mem.ReadU8(c.V0);
      c.A1 = 2147745792u;
      c.A1 = mem.ReadU32(c.A1 - 14228u);
      c.V1 = c.V1 | 1u;
      mem.WriteU8(c.V0, (byte)c.V1);
      c.RA = 2149278580u;
      Dispatcher.Call(c, m, c.A1);
      c.A2 = 2149056512u;
      c.A2 = c.A2 + 3584u;
      c.A1 = 2149056512u;
      c.A1 = c.A1 + 3564u;
      L_801B61F0:
      Interrupts.Poll(c, m);
      c.A0 = mem.ReadU16(c.A2);
      c.A2 = c.A2 + 2u;
      c.V0 = mem.ReadU16(c.A1);
      c.S1 = c.S1 + 1u;
      c.V1 = 2147942400u;
      c.V1 = mem.ReadU32(c.V1 + 12420u);
      c.V0 = c.V0 << 1;
      c.V0 = c.V0 + c.V1;
      mem.WriteU16(c.V0, (ushort)c.A0);
      c.V0 = (int)c.S1 < 10 ? 1u : 0u;
      if (c.V0 != 0u) {
        c.A1 = c.A1 + 2u;
        goto L_801B61F0;
      }
      c.A1 = c.A1 + 2u;
      c.S0 = mem.ReadU32(c.S2 + 124u);
      c.S1 = 0u;
      // Each pass handles a pair of nodes: UnkPolyFunc2_no2 gets the first one, the position
      // writes go to the node it links to, and the walk then skips both.
      L_801B6228:
      Interrupts.Poll(c, m);
      c.A0 = c.S0;
      c.RA = 2149278660u;
      UnkPolyFunc2_no2(c, m);
      // Splits S1 into a row (S1 / 2, rounded toward zero) and a column (S1 % 2). The x offset is
      // column*16 - 8 and the y offset is row*16 - 24, so S1 = 5 gives +8, +8, and the 8 passes
      // form a 2-by-4 grid.
      c.A0 = c.S1 >> 31;
      c.A0 = c.S1 + c.A0;
      c.A0 = (uint)((int)c.A0 >> 1);
      c.V0 = c.A0 << 1;
      c.V0 = c.S1 - c.V0;
      c.V0 = c.V0 << 4;
      c.V0 = c.V0 - 8u;
      c.A0 = c.A0 << 4;
      c.A0 = c.A0 - 24u;
      c.V1 = mem.ReadU16(c.S2 + 2u);
      c.A1 = mem.ReadU32(c.S0);
      c.V1 = c.V1 + c.V0;
      mem.WriteU16(c.A1 + 20u, (ushort)c.V1);
      c.V0 = mem.ReadU16(c.S2 + 6u);
      c.V1 = mem.ReadU32(c.S0);
      c.V0 = c.V0 + c.A0;
      mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
      c.V0 = mem.ReadU32(c.S0);
      mem.WriteU8(c.V0 + 40u, (byte)c.S1);
      c.S1 = c.S1 + 1u;
      c.S0 = mem.ReadU32(c.S0);
      c.V0 = (int)c.S1 < 8 ? 1u : 0u;
      c.S0 = mem.ReadU32(c.S0);
      if (c.V0 != 0u) goto L_801B6228;
      // S3 and S3 + 6016 bound a search range passed to a fixed-address call; a zero result means
      // no slot was found and that spawn is skipped.
      c.S3 = 2148007936u;
      c.S3 = c.S3 - 10152u;
      c.A0 = c.S3;
      c.A1 = c.S3 + 6016u;
      c.RA = 2149278784u;
      Dispatcher.Call(c, m, 2149303196u);
      c.S0 = c.V0;
      c.S1 = 0u;
      if (c.S0 == 0u) goto L_801B6334;
      c.A0 = 2u;
      c.A1 = c.S2;
      c.A2 = c.S0;
      c.RA = 2149278812u;
      // The first child is created with type 2 and placed 32 below its copied y.
      CreateEntityFromEntity_no2(c, m);
      c.V0 = mem.ReadU16(c.S0 + 6u);
      c.V1 = 43539u;
      mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
      c.V0 = c.V0 + 32u;
      mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
      L_801B6334:
      c.A0 = c.S3;
      // Makes eight more spawn attempts with type 6, counting failed attempts as well.
      L_801B6338:
      Interrupts.Poll(c, m);
      c.A1 = c.S3 + 6016u;
      c.RA = 2149278844u;
      Dispatcher.Call(c, m, 2149303196u);
      c.S0 = c.V0;
      c.S1 = c.S1 + 1u;
      if (c.S0 == 0u) goto L_801B63A8;
      c.A0 = 6u;
      c.A1 = c.S2;
      c.A2 = c.S0;
      c.RA = 2149278872u;
      CreateEntityFromEntity_no2(c, m);
      c.RA = 2149278880u;
      // Each coordinate gets its own call, and the result is masked to 0..31; the child then moves
      // by 15 minus that value, which ranges from -16 to +15.
      Dispatcher.Call(c, m, 2149287700u);
      c.V1 = mem.ReadU16(c.S0 + 2u);
      c.V0 = c.V0 & 31u;
      c.V1 = c.V1 + 15u;
      c.V1 = c.V1 - c.V0;
      mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
      c.RA = 2149278904u;
      Dispatcher.Call(c, m, 2149287700u);
      c.V1 = 43536u;
      c.A0 = mem.ReadU16(c.S0 + 6u);
      c.V0 = c.V0 & 31u;
      mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
      c.A0 = c.A0 + 15u;
      c.A0 = c.A0 - c.V0;
      mem.WriteU16(c.S0 + 6u, (ushort)c.A0);
      L_801B63A8:
      c.V0 = (int)c.S1 < 8 ? 1u : 0u;
      if (c.V0 == 0u) goto L_801B6330;
      c.A0 = c.S3;
      goto L_801B6338;
      L_801B6330:
      c.A0 = c.S3;
      c.V0 = 2147745792u;
      c.V0 = mem.ReadU32(c.V0 - 14372u);
      c.A0 = 1604u;
      c.RA = 2149278964u;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = mem.ReadU16(c.S2 + 44u);
      c.V1 = 384u;
      L_801B6408:
      mem.WriteU16(c.S2 + 128u, (ushort)c.V1);
      c.V0 = c.V0 + 1u;
      L_801B63AC:
      mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
      goto L_801B6418;
      I_801B639C:
      c.S0 = mem.ReadU32(c.S2 + 124u);
      if (c.S0 == 0u) goto L_801B63D0;
      L_801B63B4:
      Interrupts.Poll(c, m);
      c.V0 = mem.ReadU8(c.S0 + 43u);
      c.V0 = c.V0 & 8u;
      if (c.V0 == 0u) goto L_801B63CC;
      c.A0 = c.S0;
      c.RA = 2149279032u;
      func_us_801B59C4(c, m);
      L_801B63CC:
      c.S0 = mem.ReadU32(c.S0);
      if (c.S0 != 0u) goto L_801B63B4;
      L_801B63D0:
      c.V0 = mem.ReadU16(c.S2 + 128u);
      c.V0 = c.V0 - 1u;
      mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
      c.V0 = c.V0 << 16;
      // While the countdown is nonzero the entity stays alive; at zero, bit 1 of the status byte
      // is set and the entity is destroyed.
      if (c.V0 != 0u) goto L_801B640C;
      c.A0 = c.S2;
      c.V1 = 2147745792u;
      c.V1 = c.V1 - 16884u;
      c.V0 = mem.ReadU8(c.V1);
      c.V0 = c.V0 | 2u;
      mem.WriteU8(c.V1, (byte)c.V0);
      L_801B6414:
      c.RA = 2149279108u;
      DestroyEntity_no2(c, m);
      L_801B6418:
      c.RA = mem.ReadU32(c.SP + 32u);
      c.S3 = mem.ReadU32(c.SP + 28u);
      c.S2 = mem.ReadU32(c.SP + 24u);
      c.S1 = mem.ReadU32(c.SP + 20u);
      c.S0 = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 40u;
      return;
      L_801B640C:
      c.A0 = c.S2;
      goto L_801B6418;
    }

    /// <summary>
    /// Handles steps 0–2 only; any other step returns without changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B65A4(CpuContext c, IMemory m) {
      PSMemory mem = (PSMemory)m;
      c.SP = c.SP - 32u;
      mem.WriteU32(c.SP + 24u, c.S2);
      c.S2 = c.A0;
      mem.WriteU32(c.SP + 28u, c.RA);
      mem.WriteU32(c.SP + 20u, c.S1);
      mem.WriteU32(c.SP + 16u, c.S0);
      c.V1 = mem.ReadU16(c.S2 + 44u);
      c.V0 = 1u;
      if (c.V1 == c.V0) goto L_801B66C0;
      c.V0 = c.V1 < 2u ? 1u : 0u;
      if (c.V0 == 0u) goto L_801B6634;
      if (c.V1 == 0u) goto L_801B66B4;
      goto L_801B6730;
      L_801B6634:
      c.V0 = 2u;
      if (c.V1 != c.V0) goto L_801B6730;
      goto L_801B6668;
      L_801B66B4:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 2212u;
      c.RA = 2149279240u;
      InitializeEntity_no2(c, m);
      mem.WriteU16(c.S2 + 60u, (ushort)0);
      mem.WriteU16(c.S2 + 86u, (ushort)0);
      goto L_801B6730;
      L_801B66C0:
      c.V1 = 2147745792u;
      c.V1 = c.V1 - 16884u;
      c.A0 = mem.ReadU8(c.V1);
      c.V0 = c.A0 & 2u;
      if (c.V0 != 0u) goto L_801B66A4;
      c.V0 = mem.ReadU8(c.V1);
      // Any nonzero status byte gets bit 1 set here before the allocation goes ahead.
      if (c.V0 == 0u) goto L_801B66E4;
      c.V0 = c.A0 | 2u;
      mem.WriteU8(c.V1, (byte)c.V0);
      L_801B66E4:
      c.A0 = 4u;
      c.V0 = 2147745792u;
      c.V0 = mem.ReadU32(c.V0 - 14408u);
      c.A1 = 8u;
      c.RA = 2149279324u;
      Dispatcher.Call(c, m, c.V0);
      c.V0 = c.V0 << 16;
      c.A0 = (uint)((int)c.V0 >> 16);
      c.V0 = uint.MaxValue;
      if (c.A0 == c.V0) goto L_801B6738;
      c.V0 = c.A0 << 1;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V1 = 2148007936u;
      c.V1 = c.V1 + 28652u;
      c.S0 = c.V0 + c.V1;
      c.V0 = mem.ReadU32(c.S2 + 52u);
      c.V1 = 8388608u;
      mem.WriteU32(c.S2 + 100u, c.A0);
      mem.WriteU32(c.S2 + 124u, c.S0);
      c.V0 = c.V0 | c.V1;
      mem.WriteU32(c.S2 + 52u, c.V0);
      if (c.S0 == 0u) goto L_801B670C;
      c.V0 = 8u;
      L_801B6704:
      Interrupts.Poll(c, m);
      mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
      c.S0 = mem.ReadU32(c.S0);
      if (c.S0 != 0u) goto L_801B6704;
      L_801B670C:
      c.S0 = mem.ReadU32(c.S2 + 124u);
      c.S1 = 0u;
      // Four passes, each on a pair of nodes. Every linked node is placed at the entity's own x
      // and y, and byte 40 is set to 8 + pass, giving 8 to 11.
      L_801B6714:
      Interrupts.Poll(c, m);
      c.A0 = c.S0;
      c.RA = 2149279440u;
      UnkPolyFunc2_no2(c, m);
      c.V1 = mem.ReadU32(c.S0);
      c.V0 = mem.ReadU16(c.S2 + 2u);
      mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
      c.V1 = mem.ReadU32(c.S0);
      c.V0 = mem.ReadU16(c.S2 + 6u);
      mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
      c.V0 = c.S1 + 8u;
      c.V1 = mem.ReadU32(c.S0);
      c.S1 = c.S1 + 1u;
      mem.WriteU8(c.V1 + 40u, (byte)c.V0);
      c.S0 = mem.ReadU32(c.S0);
      c.V0 = (int)c.S1 < 4 ? 1u : 0u;
      c.S0 = mem.ReadU32(c.S0);
      if (c.V0 != 0u) goto L_801B6714;
      c.V0 = mem.ReadU16(c.S2 + 44u);
      c.V0 = c.V0 + 1u;
      mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
      goto L_801B6730;
      L_801B6668:
      c.S0 = mem.ReadU32(c.S2 + 124u);
      if (c.S0 == 0u) goto L_801B6698;
      c.S1 = 1u;
      L_801B6680:
      Interrupts.Poll(c, m);
      c.V0 = mem.ReadU8(c.S0 + 43u);
      c.V0 = c.V0 & 8u;
      if (c.V0 == 0u) goto L_801B6690;
      c.S1 = 0u;
      c.A0 = c.S0;
      c.RA = 2149279576u;
      func_us_801B59C4(c, m);
      L_801B6690:
      c.S0 = mem.ReadU32(c.S0);
      if (c.S0 != 0u) goto L_801B6680;
      goto L_801B669C;
      L_801B6698:
      c.S1 = 1u;
      L_801B669C:
      if (c.S1 == 0u) goto L_801B6730;
      L_801B66A4:
      c.A0 = c.S2;
      c.RA = 2149279608u;
      DestroyEntity_no2(c, m);
      L_801B6730:
      c.RA = mem.ReadU32(c.SP + 28u);
      c.S2 = mem.ReadU32(c.SP + 24u);
      c.S1 = mem.ReadU32(c.SP + 20u);
      c.S0 = mem.ReadU32(c.SP + 16u);
      c.SP = c.SP + 32u;
      return;
      L_801B6738:
      c.V0 = c.A0 << 1;
      goto L_801B66A4;
    }
}
