/*
 * A per-frame step routine for one entity and a stepping routine that waits on a countdown.
 * func_us_801CA51C_are runs the entity's current step, stored at entity+0x2E, and advances or
 * holds it. It acquires a chain of 0x34-byte records from a table at 0x80086FEC, fills them in
 * from data or constants, then grows and fades them each frame while spawning child entities. It
 * reports 0 or 1 in V0. func_us_801CAD20_are counts down a halfword at +0x82 of the object pointed
 * to by the global at 0x8006C3B8; when the count runs out it calls SetStep_are and reloads the
 * count with 0x100.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
  public static unsafe partial class SoTN_are {
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S2 for the whole call. V0 returns 1 when a
    /// record acquisition yields -1, when the chain check finds no node with bit 8, and when the
    /// last step finishes; it returns 0 otherwise. Every path that reaches the epilogue restores
    /// S0-S3 and RA from this 0x48-byte frame, so callers keep their saved registers across the
    /// helper calls below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CA51C_are(CpuContext c, IMemory m) {
      var memory = (PSMemory)m;
      c.SP -= 0x48;
      memory.WriteU32(c.SP + 0x38, c.S2);
      c.S2 = c.A0;
      memory.WriteU32(c.SP + 0x40, c.RA);
      memory.WriteU32(c.SP + 0x3C, c.S3);
      memory.WriteU32(c.SP + 0x34, c.S1);
      memory.WriteU32(c.SP + 0x30, c.S0);
      // The step number is read as an unsigned halfword, so any value of 21 or more fails the
      // bounds test and falls through to return 0 without running a step.
      c.V1 = memory.ReadU16(c.S2 + 0x002E);
      c.V0 = (uint)(c.V1 < 0x15 ? 1 : 0);
      if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
      }
      else {
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        // The step times four indexes a word table at 0x801B55F4; each known entry is a step body
        // below, and any other value is handed to the dispatcher.
        c.V0 = memory.ReadU32(c.At + 0x55F4);
        switch (c.V0) {
          case 0x801C8DE0: goto L_801C8DE0;
          case 0x801C90DC: goto L_801C90DC;
          case 0x801C9138: goto L_801C9138;
          case 0x801C9170: goto L_801C9170;
          case 0x801C928C: goto L_801C928C;
          case 0x801C9328: goto L_801C9328;
          case 0x801C9470: goto L_801C9470;
          case 0x801C9578: goto L_801C9578;
          default: {
            Dispatcher.Call(c, m, c.V0);
            return;
          }
        }
      // Step body that builds the record chain from a data block. The signed halfword at
      // entity+0x56 selects a pointer from a word table at 0x801AE674, and S1 walks that block two
      // bytes at a time.
      L_801C8DE0:
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 0x0056);
        c.A0 = 4;
        c.V0 = c.V0 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.S1 = memory.ReadU32(c.At - 0x198C);
        c.S3 = 0x80180000;
        // S3 is a base value read from a global halfword, and it is added to every record's +0x0E
        // field in the loop.
        c.S3 = memory.ReadU16(c.S3 + 0x0BB2);
        c.A1 = (uint)(short)memory.ReadU16(c.S1);
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3848);
        // A0 = 4 and A1 = twice the block's first halfword are passed to the function whose
        // address is stored at 0x8003C7B8; its 16-bit result is sign-extended before the test.
        c.A1 = c.A1 << 1;
        c.RA = 0x801C8E18;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // A result of -1 skips all setup and returns 1 with the step unchanged, so the same step
        // is tried again on the next call.
        if (c.A1 == c.V0) {
          c.V0 = c.A1 << 1;
          goto L_Done;
        }
        // The index is multiplied by 0x34 using shifts and adds: ((a*2+a)*4+a)*4 = 52a. For
        // example, index 3 gives 0x9C, so S0 = 0x80086FEC + 0x9C = 0x80087088.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.S1 = c.S1 + 2;
        c.V0 = memory.ReadU32(c.S2 + 0x0034);
        c.V1 = 0x800000;
        // The index goes to +0x64 and the head record to +0x84; the other steps reach the chain
        // only through +0x84. Bit 0x800000 is also set in the flags word at +0x34.
        memory.WriteU32(c.S2 + 0x0064, c.A1);
        memory.WriteU32(c.S2 + 0x0084, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0) {
          memory.WriteU32(c.S2 + 0x0034, c.V0);
        }
        else {
          memory.WriteU32(c.S2 + 0x0034, c.V0);
          // Each pass consumes 11 halfwords of the block: one skipped, then X, Y, width, height, a
          // value added to S3, a value added to entity+0x5A, and four bytes each stored in a
          // halfword slot. Each record's first word points to a linked object P, and P's own first
          // word gives the next record; a zero ends the loop.
          while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801C8E70;
            UnkPolyFunc2_are(c, m);
            c.V0 = memory.ReadU32(c.S0);
            // P+0x14 starts at entity+0x02. The block X is subtracted when entity+0x14 is nonzero
            // and added otherwise, which mirrors the layout.
            c.V1 = memory.ReadU16(c.S2 + 0x0002);
            memory.WriteU16(c.V0 + 0x0014, (ushort)c.V1);
            c.V0 = memory.ReadU16(c.S2 + 0x0014);
            if (c.V0 == 0) {
              c.S1 = c.S1 + 2;
            }
            else {
              c.S1 = c.S1 + 2;
              c.V0 = memory.ReadU32(c.S0);
              c.A0 = memory.ReadU16(c.S1);
              c.V1 = memory.ReadU16(c.V0 + 0x0014);
              c.S1 = c.S1 + 2;
              c.V1 = c.V1 - c.A0;
              goto L_WriteX;
            }
            c.V0 = memory.ReadU32(c.S0);
            c.A0 = memory.ReadU16(c.S1);
            c.V1 = memory.ReadU16(c.V0 + 0x0014);
            c.S1 = c.S1 + 2;
            c.V1 = c.V1 + c.A0;
          L_WriteX:
            memory.WriteU16(c.V0 + 0x0014, (ushort)c.V1);
            c.A0 = memory.ReadU16(c.S1);
            c.S1 = c.S1 + 2;
            // P+0x0A is entity+0x06 plus the block Y. This one is never mirrored.
            c.V0 = memory.ReadU16(c.S2 + 0x0006);
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = c.V0 + c.A0;
            memory.WriteU16(c.V1 + 0x000A, (ushort)c.V0);
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU16(c.S1);
            memory.WriteU16(c.V1 + 0x001C, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S2 + 0x0014);
            if (c.V0 == 0) {
              c.S1 = c.S1 + 2;
            }
            else {
              c.S1 = c.S1 + 2;
              c.A0 = memory.ReadU32(c.S0);
              c.V0 = memory.ReadU16(c.A0 + 0x001C);
              // Half of the signed width is computed as (w + sign bit) >> 1, which rounds toward
              // zero: -5 becomes (-5+1)>>1 = -2, and 5 becomes 2. This half is subtracted from X
              // when entity+0x14 is nonzero and added when it is zero.
              c.V0 = c.V0 << 16;
              c.V1 = (uint)((int)c.V0 >> 16);
              c.V0 = c.V0 >> 31;
              c.V1 = c.V1 + c.V0;
              c.V0 = memory.ReadU16(c.A0 + 0x0014);
              c.V1 = (uint)((int)c.V1 >> 1);
              c.V0 = c.V0 - c.V1;
              goto L_WriteCenteredX;
            }
            c.A0 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU16(c.A0 + 0x001C);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V0 = memory.ReadU16(c.A0 + 0x0014);
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = c.V0 + c.V1;
          L_WriteCenteredX:
            memory.WriteU16(c.A0 + 0x0014, (ushort)c.V0);
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU16(c.S1);
            memory.WriteU16(c.V1 + 0x001E, (ushort)c.V0);
            c.A0 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU16(c.A0 + 0x001E);
            c.S1 = c.S1 + 2;
            // The height is halved in the same way and always added to Y.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V0 = memory.ReadU16(c.A0 + 0x000A);
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = c.V0 + c.V1;
            memory.WriteU16(c.A0 + 0x000A, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1);
            c.V1 = c.S3 + c.V0;
            memory.WriteU16(c.S0 + 0x000E, (ushort)c.V1);
            c.V0 = memory.ReadU16(c.S2 + 0x0030);
            // A nonzero entity+0x30 adds 2 to the value just stored at +0x0E.
            if (c.V0 == 0) {
              c.S1 = c.S1 + 2;
            }
            else {
              c.S1 = c.S1 + 2;
              c.V0 = c.V1 + 2;
              memory.WriteU16(c.S0 + 0x000E, (ushort)c.V0);
            }
            c.V1 = memory.ReadU16(c.S2 + 0x005A);
            c.V0 = memory.ReadU16(c.S1);
            c.S1 = c.S1 + 2;
            // Bit 0 of the sum selects A1 and bit 1 selects V1; each becomes 0 or 0x7F via x*128 -
            // x. The sum shifted right by 2 goes to +0x1A. For example, a sum of 0x0B gives A1 =
            // 0x7F, V1 = 0x7F and +0x1A = 2.
            c.V1 = c.V1 + c.V0;
            c.A0 = c.V1 & 1;
            c.V0 = c.A0 << 7;
            c.A1 = c.V0 - c.A0;
            c.V0 = c.V1 & 0xFFFF;
            c.V0 = c.V0 >> 2;
            c.V1 = c.V1 & 2;
            c.V1 = c.V1 >> 1;
            memory.WriteU16(c.S0 + 0x001A, (ushort)c.V0);
            c.V0 = c.V1 << 7;
            c.A0 = memory.ReadU16(c.S2 + 0x0014);
            // With entity+0x14 nonzero, the first and third bytes swap destinations (+0x30/+0x18
            // against +0x24/+0x0C). The second and fourth bytes always go to +0x19/+0x0D and
            // +0x31/+0x25.
            if (c.A0 == 0) {
              c.V1 = c.V0 - c.V1;
            }
            else {
              c.V1 = c.V0 - c.V1;
              c.V0 = memory.ReadU8(c.S1);
              c.S1 = c.S1 + 2;
              c.V0 = c.V0 + c.A1;
              memory.WriteU8(c.S0 + 0x0030, (byte)c.V0);
              memory.WriteU8(c.S0 + 0x0018, (byte)c.V0);
              c.V0 = memory.ReadU8(c.S1);
              c.S1 = c.S1 + 2;
              c.V0 = c.V0 + c.V1;
              memory.WriteU8(c.S0 + 0x0019, (byte)c.V0);
              memory.WriteU8(c.S0 + 0x000D, (byte)c.V0);
              c.V0 = memory.ReadU8(c.S1);
              c.S1 = c.S1 + 2;
              c.V0 = c.V0 + c.A1;
              memory.WriteU8(c.S0 + 0x0024, (byte)c.V0);
              memory.WriteU8(c.S0 + 0x000C, (byte)c.V0);
              goto L_WriteLastUv;
            }
            c.V0 = memory.ReadU8(c.S1);
            c.S1 = c.S1 + 2;
            c.V0 = c.V0 + c.A1;
            memory.WriteU8(c.S0 + 0x0024, (byte)c.V0);
            memory.WriteU8(c.S0 + 0x000C, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1);
            c.S1 = c.S1 + 2;
            c.V0 = c.V0 + c.V1;
            memory.WriteU8(c.S0 + 0x0019, (byte)c.V0);
            memory.WriteU8(c.S0 + 0x000D, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1);
            c.S1 = c.S1 + 2;
            c.V0 = c.V0 + c.A1;
            memory.WriteU8(c.S0 + 0x0030, (byte)c.V0);
            memory.WriteU8(c.S0 + 0x0018, (byte)c.V0);
          L_WriteLastUv:
            c.V0 = memory.ReadU8(c.S1);
            c.V0 = c.V0 + c.V1;
            memory.WriteU8(c.S0 + 0x0031, (byte)c.V0);
            memory.WriteU8(c.S0 + 0x0025, (byte)c.V0);
            // +0x32 is set to 2, and +0x26 is set to the entity's +0x24 plus 2.
            c.V1 = memory.ReadU16(c.S2 + 0x0024);
            c.V0 = 2;
            memory.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
            c.V1 = c.V1 + 2;
            memory.WriteU16(c.S0 + 0x0026, (ushort)c.V1);
            // The next record is read through P's first word. The S1 advance after the test skips
            // the fourth byte's slot so the next pass starts on its skipped halfword.
            c.S0 = memory.ReadU32(c.S0);
            c.S0 = memory.ReadU32(c.S0);
            if (c.S0 == 0) {
              break;
            }
            c.S1 = c.S1 + 2;
          }
          c.S1 = c.S1 + 2;
        }
        // Once the chain is built, the function stored at 0x8003C7DC is called with A0 = 0x65B,
        // and the step advances.
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x65B;
        c.RA = 0x801C90D4;
        Dispatcher.Call(c, m, c.V0);
        goto L_NextState;
      // Step body that waits on the chain. Every node with bit 8 set in byte +0x2B is passed to
      // AxeKnightUnkFunc1_are. If any node matched, the call returns 0 and the step stays; if none
      // matched, it falls into the return-1 path. The step is not advanced either way.
      L_801C90DC:
        c.S0 = memory.ReadU32(c.S2 + 0x0084);
        if (c.S0 == 0) {
          c.V1 = 0;
        }
        else {
          c.V1 = 0;
          do {
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU8(c.S0 + 0x002B);
            c.V0 = c.V0 & 8;
            if (c.V0 != 0) {
              c.A0 = c.S0;
              c.RA = 0x801C9108;
              AxeKnightUnkFunc1_are(c, m);
              c.V1 = 1;
            }
            c.S0 = memory.ReadU32(c.S0);
            c.S0 = memory.ReadU32(c.S0);
          } while (c.S0 != 0);
        }
        c.V0 = c.V1 & 0xFF;
        if (c.V0 != 0) {
          c.V0 = 0;
          goto L_Epilogue;
        }
        c.V0 = 0;
      // Shared exit that returns 1 without touching the step.
      L_Done:
        Interrupts.Poll(c, m);
        c.V0 = 1;
        goto L_Epilogue;
      // Step body that allocates a child entity, passing a start address and one 0x1780 bytes past
      // it. When the result is nonzero, the child is created from this entity with type 0x35.
      // Sound 0x695 plays and the step advances whether or not the allocation succeeded.
      L_801C9138:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C9148;
        AllocEntity_are(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
          c.A0 = 0x35;
        }
        else {
          c.A0 = 0x35;
          c.A1 = c.S2;
          c.A2 = c.S0;
          c.RA = 0x801C9160;
          CreateEntityFromEntity_are(c, m);
        }
        c.A0 = 0x695;
        c.RA = 0x801C9168;
        PlaySfxPositional_are(c, m);
        goto L_NextState;
      // Step body that acquires records the same way as the first step but with A1 = 2, and fills
      // one record from constants instead of a data block.
      L_801C9170:
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3848);
        c.A1 = 2;
        c.RA = 0x801C9188;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == c.V0) {
          c.V0 = c.A1 << 1;
          goto L_Done;
        }
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.A0 = c.S0;
        c.V0 = memory.ReadU32(c.S2 + 0x0034);
        c.V1 = 0x800000;
        memory.WriteU32(c.S2 + 0x0064, c.A1);
        memory.WriteU32(c.S2 + 0x0084, c.S0);
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S2 + 0x0034, c.V0);
        c.RA = 0x801C91D8;
        UnkPolyFunc2_are(c, m);
        // The zero written to +0x0C is read back into V1 and the 0x3F at +0x18 into A0, so +0x24
        // ends as 0 and +0x30 as 0x3F.
        memory.WriteU8(c.S0 + 0x000C, (byte)0);
        c.V1 = memory.ReadU8(c.S0 + 0x000C);
        c.V0 = 0x1A;
        memory.WriteU16(c.S0 + 0x001A, (ushort)c.V0);
        c.V0 = 0x19D;
        memory.WriteU16(c.S0 + 0x000E, (ushort)c.V0);
        c.V0 = 0x3F;
        memory.WriteU8(c.S0 + 0x0018, (byte)c.V0);
        c.A0 = memory.ReadU8(c.S0 + 0x0018);
        c.V0 = 0xC0;
        memory.WriteU8(c.S0 + 0x000D, (byte)c.V0);
        memory.WriteU8(c.S0 + 0x0019, (byte)c.V0);
        c.V0 = 0xFF;
        memory.WriteU8(c.S0 + 0x0025, (byte)c.V0);
        memory.WriteU8(c.S0 + 0x0031, (byte)c.V0);
        memory.WriteU8(c.S0 + 0x0024, (byte)c.V1);
        memory.WriteU8(c.S0 + 0x0030, (byte)c.A0);
        c.V1 = memory.ReadU16(c.S2 + 0x0024);
        c.V0 = 0x37;
        memory.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
        // Byte +0x2B = 8 sets the bit that the chain-waiting step tests.
        c.V0 = 8;
        memory.WriteU8(c.S0 + 0x002B, (byte)c.V0);
        c.V1 = c.V1 + 2;
        memory.WriteU16(c.S0 + 0x0026, (ushort)c.V1);
        // P starts at the entity position with zero width and height and with byte +0x2A at 0x80.
        // Timer +0x88 is cleared for the next two steps.
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU16(c.S2 + 0x0002);
        memory.WriteU16(c.V1 + 0x0014, (ushort)c.V0);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU16(c.S2 + 0x0006);
        memory.WriteU16(c.V1 + 0x000A, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S0);
        memory.WriteU16(c.V0 + 0x001C, (ushort)0);
        c.V0 = memory.ReadU32(c.S0);
        c.A0 = 0x672;
        memory.WriteU16(c.V0 + 0x001E, (ushort)0);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = 0x80;
        memory.WriteU8(c.V1 + 0x002A, (byte)c.V0);
        memory.WriteU8(c.S2 + 0x0088, (byte)0);
        c.RA = 0x801C9284;
        PlaySfxPositional_are(c, m);
        goto L_NextState;
      // Step body that counts frames on timer +0x88 from 0 and grows P only once the timer is 7 or
      // more. That gives four growth frames (timers 7-10), each adding 14 to both sizes and 0xFC,
      // which wraps to -4, to byte +0x2A.
      L_801C928C:
        c.V0 = memory.ReadU8(c.S2 + 0x0088);
        c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
        if (c.V0 == 0) {
          c.S0 = memory.ReadU32(c.S2 + 0x0084);
          c.V1 = memory.ReadU32(c.S0);
          c.V0 = memory.ReadU16(c.V1 + 0x001C);
          c.V0 = c.V0 + 0xE;
          memory.WriteU16(c.V1 + 0x001C, (ushort)c.V0);
          c.V1 = memory.ReadU32(c.S0);
          c.V0 = memory.ReadU16(c.V1 + 0x001E);
          c.V0 = c.V0 + 0xE;
          memory.WriteU16(c.V1 + 0x001E, (ushort)c.V0);
          c.V1 = memory.ReadU32(c.S0);
          c.V0 = memory.ReadU8(c.V1 + 0x002A);
          c.A0 = c.S0;
          c.V0 = c.V0 + 0xFC;
          memory.WriteU8(c.V1 + 0x002A, (byte)c.V0);
          c.RA = 0x801C92F4;
          UnkPrimHelper_are(c, m);
        }
        // The timer is bumped after the growth check, and the step advances once it reaches 11.
        // The timer is not cleared here, so the next step starts counting at 11.
        c.V0 = memory.ReadU8(c.S2 + 0x0088);
        c.V0 = c.V0 + 1;
        memory.WriteU8(c.S2 + 0x0088, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        c.V0 = (uint)(c.V0 < 0xB ? 1 : 0);
        if (c.V0 != 0) {
          c.V0 = 0;
          goto L_Epilogue;
        }
        c.V0 = 0;
      // Shared advance: step+1 and return 0.
      L_NextState:
        c.V0 = memory.ReadU16(c.S2 + 0x002E);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S2 + 0x002E, (ushort)c.V0);
        goto L_801C9578;
      // Step body that grows P by 1 in both sizes and lowers byte +0x2A by 4 every frame. With
      // four earlier frames and 28 here (timer 11 to 38), +0x2A goes from 0x80 down by 32*4 = 0x80
      // to 0.
      L_801C9328:
        c.S0 = memory.ReadU32(c.S2 + 0x0084);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU16(c.V1 + 0x001C);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.V1 + 0x001C, (ushort)c.V0);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU16(c.V1 + 0x001E);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.V1 + 0x001E, (ushort)c.V0);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU8(c.V1 + 0x002A);
        c.A0 = c.S0;
        c.V0 = c.V0 + 0xFC;
        memory.WriteU8(c.V1 + 0x002A, (byte)c.V0);
        c.RA = 0x801C937C;
        UnkPrimHelper_are(c, m);
        // The global word at 0x8003C998 is tested for a multiple of 5 by multiplying by
        // 0xCCCCCCCD: HI>>2 is x/5. For x = 23 the quotient is 4, and 4*5 = 20 ≠ 23, so no child
        // spawns; for x = 25 the check passes.
        c.V0 = 0xCCCC0000;
        c.A0 = 0x80040000;
        c.A0 = memory.ReadU32(c.A0 - 0x3668);
        c.V0 = c.V0 | 0xCCCD;
        ulong product = (ulong)c.A0 * c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 2;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        if (c.A0 == c.V0) {
          c.A0 = 0x80080000;
          c.A0 = c.A0 - 0x27A8;
          c.A1 = c.A0 + 0x1780;
          c.RA = 0x801C93B8;
          AllocEntity_are(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0) {
            c.A0 = 6;
          }
          else {
            c.A0 = 6;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801C93D0;
            CreateEntityFromEntity_are(c, m);
            c.RA = 0x801C93D8;
            Random_are(c, m);
            // Each offset is random & 0x1F minus 0x10, so the child's +0x02 and +0x06 move by -16
            // to +15.
            c.V1 = memory.ReadU16(c.S0 + 0x0002);
            c.V0 = c.V0 & 0x1F;
            c.V1 = c.V1 - 0x10;
            c.V1 = c.V1 + c.V0;
            memory.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
            c.RA = 0x801C93F0;
            Random_are(c, m);
            c.V1 = memory.ReadU16(c.S0 + 0x0006);
            c.V0 = c.V0 & 0x1F;
            c.V1 = c.V1 - 0x10;
            c.V1 = c.V1 + c.V0;
            memory.WriteU16(c.S0 + 0x0006, (ushort)c.V1);
          }
        }
        c.V0 = memory.ReadU8(c.S2 + 0x0088);
        c.V0 = c.V0 + 1;
        memory.WriteU8(c.S2 + 0x0088, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        c.V0 = (uint)(c.V0 < 0x27 ? 1 : 0);
        if (c.V0 != 0) {
          c.V0 = 0;
          goto L_Epilogue;
        }
        // When the timer reaches 39, it is cleared, sound 0x695 plays and the step advances. The
        // record is then reset to +0x32 = 0x77, both sizes = 8 and +0x2A = 0x40 for the final
        // step.
        c.V0 = 0;
        c.A0 = 0x695;
        memory.WriteU8(c.S2 + 0x0088, (byte)0);
        c.RA = 0x801C9430;
        PlaySfxPositional_are(c, m);
        c.V0 = memory.ReadU16(c.S2 + 0x002E);
        c.S0 = memory.ReadU32(c.S2 + 0x0084);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S2 + 0x002E, (ushort)c.V0);
        c.V0 = 0x77;
        memory.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S0);
        c.V1 = 8;
        memory.WriteU16(c.V0 + 0x001C, (ushort)c.V1);
        c.V0 = memory.ReadU32(c.S0);
        memory.WriteU16(c.V0 + 0x001E, (ushort)c.V1);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = 0x40;
        memory.WriteU8(c.V1 + 0x002A, (byte)c.V0);
        goto L_801C9578;
      // Final step body that spawns a type-2 child when the low three bits of the global word at
      // 0x8003C998 are zero, that is one frame in eight.
      L_801C9470:
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0) {
          c.A0 = 0x80080000;
          c.A0 = c.A0 - 0x27A8;
          c.A1 = c.A0 + 0x1780;
          c.RA = 0x801C9498;
          AllocEntity_are(c, m);
          c.S0 = c.V0;
          if (c.S0 == 0) {
            c.A0 = 2;
          }
          else {
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801C94B0;
            CreateEntityFromEntity_are(c, m);
            c.RA = 0x801C94B8;
            Random_are(c, m);
            // X moves by random & 0xF minus 8 (-8 to +7), +0x30 is set to 1, and Y moves only
            // downward by random & 0x1F (0 to 31).
            c.V1 = memory.ReadU16(c.S0 + 0x0002);
            c.V0 = c.V0 & 0xF;
            c.V1 = c.V1 - 0x8;
            c.V1 = c.V1 + c.V0;
            memory.WriteU16(c.S0 + 0x0002, (ushort)c.V1);
            c.RA = 0x801C94D0;
            Random_are(c, m);
            c.V1 = 1;
            memory.WriteU16(c.S0 + 0x0030, (ushort)c.V1);
            c.V1 = memory.ReadU16(c.S0 + 0x0006);
            c.V0 = c.V0 & 0x1F;
            c.V1 = c.V1 + c.V0;
            memory.WriteU16(c.S0 + 0x0006, (ushort)c.V1);
          }
        }
        c.S0 = memory.ReadU32(c.S2 + 0x0084);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU16(c.V1 + 0x001C);
        // Sizes grow by 16 per frame and +0x2A drops by 3. Starting from 0x40, 21 frames take it
        // down by 63, to 1.
        c.V0 = c.V0 + 0x10;
        memory.WriteU16(c.V1 + 0x001C, (ushort)c.V0);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU16(c.V1 + 0x001E);
        c.V0 = c.V0 + 0x10;
        memory.WriteU16(c.V1 + 0x001E, (ushort)c.V0);
        c.V1 = memory.ReadU32(c.S0);
        c.V0 = memory.ReadU8(c.V1 + 0x002A);
        c.A0 = c.S0;
        c.V0 = c.V0 + 0xFD;
        memory.WriteU8(c.V1 + 0x002A, (byte)c.V0);
        c.RA = 0x801C953C;
        UnkPrimHelper_are(c, m);
        c.V0 = memory.ReadU8(c.S2 + 0x0088);
        c.V0 = c.V0 + 1;
        memory.WriteU8(c.S2 + 0x0088, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        // After 21 frames, +0x54 and the timer are cleared, the step advances and the call returns
        // 1.
        c.V0 = (uint)(c.V0 < 0x15 ? 1 : 0);
        if (c.V0 != 0) {
          c.V0 = 0;
          goto L_Epilogue;
        }
        c.V0 = 0;
        c.V1 = memory.ReadU16(c.S2 + 0x002E);
        c.V0 = 1;
        memory.WriteU16(c.S2 + 0x0054, (ushort)0);
        memory.WriteU8(c.S2 + 0x0088, (byte)0);
        c.V1 = c.V1 + 1;
        memory.WriteU16(c.S2 + 0x002E, (ushort)c.V1);
        goto L_Epilogue;
      }
    // Path that returns 0, shared by out-of-range steps and by steps that advance through the
    // shared advance.
    L_801C9578:
      c.V0 = 0;
    L_Epilogue:
      c.RA = memory.ReadU32(c.SP + 0x40);
      c.S3 = memory.ReadU32(c.SP + 0x3C);
      c.S2 = memory.ReadU32(c.SP + 0x38);
      c.S1 = memory.ReadU32(c.SP + 0x34);
      c.S0 = memory.ReadU32(c.SP + 0x30);
      c.SP = c.SP + 0x48;
    }

    /// <summary>
    /// Eight selectable bytes are copied from 0x801B5648 onto the stack at SP+0x10 using unaligned
    /// left/right word pairs. Then the signed Y distance to the player picks the pace: within 32
    /// the countdown at +0x82 of the object pointed to by the global at 0x8006C3B8 drops by 3,
    /// otherwise by 1. While the countdown is above zero, it only decrements and returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CAD20_are(CpuContext c, IMemory m) {
      var memory = (PSMemory)m;
      c.SP -= 0x30;
      memory.WriteU32(c.SP + 0x2C, c.RA);
      memory.WriteU32(c.SP + 0x28, c.S0);
      c.A1 = 0x801B0000;
      c.A1 = c.A1 + 0x5648;
      c.V0 = memory.ReadWordLeft(c.V0, c.A1 + 3);
      c.V0 = memory.ReadWordRight(c.V0, c.A1);
      c.V1 = memory.ReadWordLeft(c.V1, c.A1 + 7);
      c.V1 = memory.ReadWordRight(c.V1, c.A1 + 4);
      memory.WriteWordLeft(c.SP + 0x13, c.V0);
      memory.WriteWordRight(c.SP + 0x10, c.V0);
      memory.WriteWordLeft(c.SP + 0x17, c.V1);
      memory.WriteWordRight(c.SP + 0x14, c.V1);
      c.RA = 0x801C95D8;
      GetDistanceToPlayerY_are(c, m);
      c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
      if (c.V0 == 0) {
        c.S0 = c.SP + 0x10;
      }
      else {
        c.S0 = c.SP + 0x10;
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48);
        c.V0 = (uint)(short)memory.ReadU16(c.A0 + 0x0082);
        // The countdown is signed, so overshooting is harmless. Starting from 0x100, 85 near
        // decrements leave 1, the 86th gives -2, and the next call fires.
        if ((int)c.V0 <= 0) {
          c.V1 = c.V0;
        }
        else {
          c.V1 = c.V0;
          c.V0 = c.V1 - 3;
          memory.WriteU16(c.A0 + 0x0082, (ushort)c.V0);
          goto L_Epilogue;
        }
        // Random & 7 indexes the eight copied bytes, and the chosen byte is the argument to
        // SetStep_are.
        c.RA = 0x801C9614;
        Random_are(c, m);
        c.V0 = c.V0 & 7;
        c.V0 = c.S0 + c.V0;
        c.A0 = memory.ReadU8(c.V0);
        goto L_SetStep;
      }
      c.A0 = 0x80070000;
      c.A0 = memory.ReadU32(c.A0 - 0x3C48);
      c.V0 = (uint)(short)memory.ReadU16(c.A0 + 0x0082);
      if ((int)c.V0 <= 0) {
        c.V1 = c.V0;
      }
      else {
        c.V1 = c.V0;
        c.V0 = c.V1 - 1;
        memory.WriteU16(c.A0 + 0x0082, (ushort)c.V0);
        goto L_Epilogue;
      }
      // When the player is 32 or more away, the argument is always 7.
      c.A0 = 7;
    L_SetStep:
      c.RA = 0x801C965C;
      SetStep_are(c, m);
      // The global pointer is loaded again after SetStep_are, and the countdown at +0x82 is
      // reloaded with 0x100 through it.
      c.V1 = 0x80070000;
      c.V1 = memory.ReadU32(c.V1 - 0x3C48);
      c.V0 = 0x100;
      memory.WriteU16(c.V1 + 0x0082, (ushort)c.V0);
    L_Epilogue:
      c.RA = memory.ReadU32(c.SP + 0x2C);
      c.S0 = memory.ReadU32(c.SP + 0x28);
      c.SP = c.SP + 0x30;
    }
  }
}
