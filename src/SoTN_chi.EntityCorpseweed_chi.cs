/*
 * Advances one entity by a frame, using the halfword at offset 44 as the step and offset 46 as the
 * substep, and shapes linked 52-byte records found from an index that a function pointer returns.
 * The main path, which works on the entity passed in A0 and kept in S2, grows two records open,
 * sways them with rcos and rsin once the bytes at 132 and 133 are set, waits, spawns child
 * entities and fades the records with PrimDecreaseBrightness_chi. Every main step ends in
 * L_Update, which runs a flicker counter and the sway, then destroys the entity unless a halfword
 * 150 bytes before it equals 38. A second set of labels works on the entity in S3 with its own
 * step handlers and restores a 48-byte stack frame; these labels are reached only through the
 * jump-table switches. State lives in entity fields and in CpuContext registers, and helper calls
 * such as SetStep_chi, AnimateEntity_chi and AllocEntity_chi take arguments in A0 to A3.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
  public static partial class SoTN_chi {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityCorpseweed_chi(CpuContext c, IMemory m) {
      PSMemory _a = (PSMemory) m;
      // Reserves 160 bytes of stack and saves S2, RA, S1 and S0 at offsets 144 to 156, which the
      // L_Return block restores; S2 then holds the entity pointer for the whole main path.
      c.SP = c.SP - 160u;
      _a.WriteU32(c.SP + 152u, c.S2);
      c.S2 = c.A0;
      _a.WriteU32(c.SP + 156u, c.RA);
      _a.WriteU32(c.SP + 148u, c.S1);
      _a.WriteU32(c.SP + 144u, c.S0);
      // When bit 256 of the flag word at 52 is set and the step is still below 6, SetStep_chi(6)
      // runs before dispatch, so step 6 handles this same frame; for example, step 3 with the bit
      // set goes straight to step 6.
      c.V0 = _a.ReadU32(c.S2 + 52u);
      c.V0 = c.V0 & 256u;
      if (c.V0 != 0u) {
        c.V0 = _a.ReadU16(c.S2 + 44u);
        c.V0 = (uint)((c.V0 < 6u) ? 1 : 0);
        if (c.V0 != 0u) {
          c.A0 = 6u;
          c.RA = 2149229528u;
          SetStep_chi(c, m);
        }
      }
      // Steps of 7 and above skip every handler and go directly to L_Update.
      c.V1 = _a.ReadU16(c.S2 + 44u);
      c.V0 = (uint)((c.V1 < 7u) ? 1 : 0);
      if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
      } else {
        c.V0 = c.V1 << 2;
        // The jump-table entry sits at the base plus step times 4, read at At minus 19736; step 2,
        // for example, reads the word 8 bytes past step 0's entry.
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = _a.ReadU32(c.At - 19736u);
        // Each loaded target is matched to its label; a target with no match is passed to
        // Dispatcher.Call and the method returns at once, without running L_Return.
        switch (c.V0) {
          case 2149229572u: goto L_Init;
          case 2149230128u: goto L_Step1;
          case 2149230344u: goto L_Step2;
          case 2149231032u: goto L_Step3;
          case 2149231084u: goto L_Step4;
          case 2149231220u: goto L_Step5;
          case 2149231572u: goto L_Step6;
          case 2149234756u: goto L_OtherInit;
          case 2149235076u: goto L_OtherStep1;
          case 2149235120u: goto L_OtherStep2;
          case 2149235260u: goto L_OtherStep3;
          case 2149235844u: goto L_OtherStep4;
          case 2149235868u: goto L_OtherStep5;
          case 2149235944u: goto L_OtherStep6;
          case 2149236536u: goto L_OtherUpdate;
          default:
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        }
        // Step 0 initializes the entity from the table at A0 and keeps 2 in S1, which is written
        // to offset 16 here and to offset 50 of the first record.
        L_Init:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1768u;
        c.S1 = 2u;
        c.RA = 2149229588u;
        InitializeEntity_chi(c, m);
        c.A0 = 4u;
        c.V0 = 9u;
        // Sets the entity's starting fields: 9 at 18, byte 3 at 25, zero at 86, 28, 26 and 60, and
        // 8 at 146, the rest value of the flicker counter used in L_Update.
        _a.WriteU16(c.S2 + 18u, (ushort)(c.V0));
        c.V0 = 3u;
        _a.WriteU8(c.S2 + 25u, (byte)(c.V0));
        c.V0 = 8u;
        _a.WriteU16(c.S2 + 86u, (ushort)0);
        _a.WriteU16(c.S2 + 16u, (ushort)(c.S1));
        _a.WriteU16(c.S2 + 28u, (ushort)0);
        _a.WriteU16(c.S2 + 26u, (ushort)0);
        _a.WriteU16(c.S2 + 60u, (ushort)0);
        _a.WriteU16(c.S2 + 146u, (ushort)(c.V0));
        // Calls the function pointer stored at a fixed address with A0 = 4 and A1 = 2; the result
        // is sign-extended from 16 bits, and -1 means no records, in which case the entity is
        // destroyed.
        c.V0 = 2147745792u;
        c.V0 = _a.ReadU32(c.V0 - 14408u);
        c.A1 = 2u;
        c.RA = 2149229656u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) {
          c.V0 = c.A0 << 1;
          goto L_Destroy;
        }
        // Multiplies the index by 52 as ((i*2 + i)*4 + i)*4; for i = 5 that is (15*4 + 5)*4 = 260
        // bytes past the record base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V1 = 8388608u;
        c.T0 = 19u;
        c.A3 = 518u;
        c.V0 = _a.ReadU32(c.S2 + 52u);
        c.A2 = 24u;
        // Stores the index at 100 and the first record's address at 124; every later step finds
        // the records through offset 124, and sets bit 8388608 in the flag word at 52.
        _a.WriteU32(c.S2 + 100u, c.A0);
        _a.WriteU32(c.S2 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        _a.WriteU32(c.S2 + 52u, c.V0);
        c.V0 = 40u;
        _a.WriteU8(c.S0 + 25u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 13u, (byte)(c.V0));
        c.V0 = 80u;
        _a.WriteU16(c.S0 + 26u, (ushort)(c.T0));
        _a.WriteU16(c.S0 + 14u, (ushort)(c.A3));
        _a.WriteU8(c.S0 + 36u, (byte)0);
        _a.WriteU8(c.S0 + 12u, (byte)0);
        _a.WriteU8(c.S0 + 48u, (byte)(c.A2));
        _a.WriteU8(c.S0 + 24u, (byte)(c.A2));
        _a.WriteU8(c.S0 + 49u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 37u, (byte)(c.V0));
        // Copies the entity x at 2 into all four x slots (8, 20, 32, 44) and its y at 6 into the
        // four y slots (10, 22, 34, 46), so the first record starts with zero width and height.
        c.V0 = _a.ReadU16(c.S2 + 2u);
        _a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 32u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
        c.V1 = _a.ReadU16(c.S2 + 6u);
        c.V0 = 128u;
        // Writes 128 to bytes 4, 5 and 6, then copies the whole word at 4 to offsets 16, 28 and
        // 40, which repeats those same four bytes, byte 7 as it stands included, in the three
        // later slots.
        _a.WriteU8(c.S0 + 6u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 5u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 4u, (byte)(c.V0));
        c.V0 = _a.ReadU32(c.S0 + 4u);
        c.A0 = _a.ReadU32(c.S0 + 4u);
        c.A1 = _a.ReadU32(c.S0 + 4u);
        _a.WriteU16(c.S0 + 46u, (ushort)(c.V1));
        _a.WriteU16(c.S0 + 34u, (ushort)(c.V1));
        _a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
        _a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
        _a.WriteU32(c.S0 + 16u, c.V0);
        _a.WriteU32(c.S0 + 28u, c.A0);
        _a.WriteU32(c.S0 + 40u, c.A1);
        // The first record's value at 38 is the entity's value at 36 minus 1, and its 50 is set to
        // 2.
        c.V0 = _a.ReadU16(c.S2 + 36u);
        c.V0 = c.V0 - 1u;
        _a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 50u, (ushort)(c.S1));
        // The word at offset 0 of a record links to the next record; this moves S0 to the second
        // record.
        c.S0 = _a.ReadU32(c.S0);
        c.V0 = 64u;
        _a.WriteU8(c.S0 + 36u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 12u, (byte)(c.V0));
        c.V0 = 112u;
        _a.WriteU16(c.S0 + 26u, (ushort)(c.T0));
        _a.WriteU16(c.S0 + 14u, (ushort)(c.A3));
        _a.WriteU8(c.S0 + 48u, (byte)(c.A2));
        _a.WriteU8(c.S0 + 24u, (byte)(c.A2));
        _a.WriteU8(c.S0 + 25u, (byte)0);
        _a.WriteU8(c.S0 + 13u, (byte)0);
        _a.WriteU8(c.S0 + 49u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 37u, (byte)(c.V0));
        c.V0 = _a.ReadU16(c.S2 + 2u);
        _a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 32u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
        c.V0 = _a.ReadU16(c.S2 + 6u);
        _a.WriteU16(c.S0 + 46u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 34u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        // Spreads the second record's x slots at 32 and 44 by 20 on each side of the entity x,
        // with the side chosen by the halfword at 20: x = 100 with a nonzero value gives 80 at 32
        // and 120 at 44, and zero gives the reverse.
        c.V0 = _a.ReadU16(c.S2 + 20u);
        if (c.V0 != 0u) {
          c.V0 = _a.ReadU16(c.S2 + 2u);
          c.V0 = c.V0 - 20u;
          _a.WriteU16(c.S0 + 32u, (ushort)(c.V0));
          c.V0 = _a.ReadU16(c.S2 + 2u);
          c.V0 = c.V0 + 20u;
        } else {
          c.V0 = _a.ReadU16(c.S2 + 2u);
          c.V0 = c.V0 + 20u;
          _a.WriteU16(c.S0 + 32u, (ushort)(c.V0));
          c.V0 = _a.ReadU16(c.S2 + 2u);
          c.V0 = c.V0 - 20u;
        }
        _a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        // Repeats the byte and word copy used on the first record, then sets 50 to 2 and 38 to the
        // entity's value at 36 minus 2; control falls into L_Step1 in the same frame.
        c.V0 = 128u;
        _a.WriteU8(c.S0 + 6u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 5u, (byte)(c.V0));
        _a.WriteU8(c.S0 + 4u, (byte)(c.V0));
        c.V0 = _a.ReadU32(c.S0 + 4u);
        c.V1 = _a.ReadU32(c.S0 + 4u);
        c.A0 = _a.ReadU32(c.S0 + 4u);
        _a.WriteU32(c.S0 + 16u, c.V0);
        _a.WriteU32(c.S0 + 28u, c.V1);
        _a.WriteU32(c.S0 + 40u, c.A0);
        c.V0 = _a.ReadU16(c.S2 + 36u);
        c.V1 = 2u;
        _a.WriteU16(c.S0 + 50u, (ushort)(c.V1));
        c.V0 = c.V0 - 2u;
        _a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
        // Substep routing for step 1: 0 widens and raises the first record, 1 only raises it, 2
        // goes to L_Step1Finish, and any other value goes to L_Update.
        L_Step1:
        c.V0 = 1u;
        c.V1 = _a.ReadU16(c.S2 + 46u);
        c.S0 = _a.ReadU32(c.S2 + 124u);
        if (c.V1 == c.V0) {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        } else {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
          if (c.V0 != 0u) {
            if (c.V1 != 0u) {
              goto L_Update;
            }
          } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
              c.V0 = 1u;
              goto L_Step1Finish;
            }
            c.V0 = 1u;
            goto L_Update;
          }
          // Substep 0 moves x at 32 (and 8) left by one and x at 44 (and 20) right by one, so the
          // width grows by 2 each frame; from width 0 it reaches 24 after 12 frames and the
          // substep advances.
          c.V0 = _a.ReadU16(c.S0 + 32u);
          c.V1 = _a.ReadU16(c.S0 + 44u);
          c.V0 = c.V0 - 1u;
          c.V1 = c.V1 + 1u;
          _a.WriteU16(c.S0 + 32u, (ushort)(c.V0));
          _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
          c.V0 = c.V1;
          c.V1 = c.V1 << 16;
          _a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
          _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 8u);
          c.V1 = (uint)((int)c.V1 >> 16);
          c.A1 = c.V1 - c.V0;
          c.V0 = (uint)(((int)c.A1 < 24) ? 1 : 0);
          if (c.V0 == 0u) {
            c.V0 = _a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            _a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
          }
        }
        // For substeps 0 and 1, y at 22 (and 10) rises by one, and once y at 34 minus the new
        // value reaches 40 the substep advances; from height 0 that takes 40 frames. In substep 0
        // both checks can each advance the substep in the same frame.
        c.V0 = _a.ReadU16(c.S0 + 22u);
        c.A0 = (uint)(short)_a.ReadU16(c.S0 + 34u);
        c.V0 = c.V0 - 1u;
        c.V1 = c.V0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.A0 = c.A0 - c.V1;
        _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        c.V0 = (uint)(((int)c.A0 < 40) ? 1 : 0);
        if (c.V0 != 0u) {
          goto L_Update;
        }
        goto L_NextSubStep;
        // Byte 132 = 1 switches on the first-record sway in L_Update before SetStep_chi(2) is
        // called.
        L_Step1Finish:
        _a.WriteU8(c.S2 + 132u, (byte)(c.V0));
        c.A0 = 2u;
        c.RA = 2149230336u;
        SetStep_chi(c, m);
        goto L_Update;
        // Step 2 shapes the second record, reached through the link of the record at 124; substep
        // 0 goes to the block below, 1 to the block after it, 2 to L_Step2Grow and 3 to
        // L_Step2Settle.
        L_Step2:
        c.V0 = 1u;
        c.S0 = _a.ReadU32(c.S2 + 124u);
        c.V1 = _a.ReadU16(c.S2 + 46u);
        c.S0 = _a.ReadU32(c.S0);
        if (c.V1 == c.V0) {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        } else {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
          if (c.V0 != 0u) {
            if (c.V1 != 0u) {
              goto L_Update;
            }
          } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
              c.V0 = 3u;
              goto L_Step2Grow;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0) {
              goto L_Update;
            }
            goto L_Step2Settle;
          }
          // Substep 0 raises y at 10 (and 22) by 2 per frame.
          c.V0 = _a.ReadU16(c.S0 + 10u);
          c.V1 = (uint)(short)_a.ReadU16(c.S0 + 8u);
          c.V0 = c.V0 - 2u;
          _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
          _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
          // While x at 8 is less than 10 from the entity x (distance taken as an absolute value by
          // negation), x at 8 moves by one: minus when the halfword at 20 is nonzero, plus when it
          // is zero.
          c.V0 = (uint)(short)_a.ReadU16(c.S2 + 2u);
          c.A1 = c.V1 - c.V0;
          if ((int)c.A1 < 0) {
            c.A1 = 0u - c.A1;
          }
          c.V0 = (uint)(((int)c.A1 < 10) ? 1 : 0);
          if (c.V0 != 0u) {
            c.V0 = _a.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u) {
              c.V0 = c.V1 - 1u;
            } else {
              c.V0 = c.V1 - 1u;
              c.V0 = c.V1 + 1u;
            }
            _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
          }
          // x at 20 moves one step the other way each frame, and the substep advances once it is
          // 16 or more away from the entity x.
          c.V0 = _a.ReadU16(c.S2 + 20u);
          if (c.V0 != 0u) {
            c.V0 = _a.ReadU16(c.S0 + 20u);
            c.V0 = c.V0 + 1u;
          } else {
            c.V0 = _a.ReadU16(c.S0 + 20u);
            c.V0 = c.V0 - 1u;
          }
          _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
          c.V0 = (uint)(short)_a.ReadU16(c.S2 + 2u);
          c.V1 = (uint)(short)_a.ReadU16(c.S0 + 20u);
          c.A1 = c.V0 - c.V1;
          if ((int)c.A1 < 0) {
            c.A1 = 0u - c.A1;
          }
          c.V0 = (uint)(((int)c.A1 < 16) ? 1 : 0);
          if (c.V0 != 0u) {
            goto L_Update;
          }
          goto L_NextSubStep;
        }
        // Substep 1 raises one top corner by one, chosen by the halfword at 20. While the height
        // from 34 stays under 89 the other corner also rises, and once it reaches 112 the substep
        // advances.
        c.V0 = _a.ReadU16(c.S2 + 20u);
        if (c.V0 != 0u) {
          c.V1 = _a.ReadU16(c.S0 + 10u);
          c.A0 = (uint)(short)_a.ReadU16(c.S0 + 34u);
          c.V1 = c.V1 - 1u;
          c.V0 = c.V1 << 16;
          c.V0 = (uint)((int)c.V0 >> 16);
          c.A0 = c.A0 - c.V0;
          c.V0 = (uint)(((int)c.A0 < 89) ? 1 : 0);
          if (c.V0 == 0u) {
            _a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
          } else {
            _a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
            c.V0 = _a.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 - 1u;
            _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
          }
        } else {
          c.V1 = _a.ReadU16(c.S0 + 22u);
          c.A0 = (uint)(short)_a.ReadU16(c.S0 + 34u);
          c.V1 = c.V1 - 1u;
          c.V0 = c.V1 << 16;
          c.V0 = (uint)((int)c.V0 >> 16);
          c.A0 = c.A0 - c.V0;
          c.V0 = (uint)(((int)c.A0 < 89) ? 1 : 0);
          if (c.V0 == 0u) {
            _a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
          } else {
            _a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.V0 = _a.ReadU16(c.S0 + 10u);
            c.V0 = c.V0 - 1u;
            _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
          }
        }
        c.V0 = (uint)(((int)c.A0 < 112) ? 1 : 0);
        if (c.V0 != 0u) {
          goto L_Update;
        }
        goto L_NextSubStep;
        // L_Step2Grow keeps raising the corner left behind by substep 1 until y at 46 minus it
        // reaches 112.
        L_Step2Grow:
        c.V0 = _a.ReadU16(c.S2 + 20u);
        if (c.V0 != 0u) {
          c.V0 = _a.ReadU16(c.S0 + 22u);
          c.A0 = (uint)(short)_a.ReadU16(c.S0 + 46u);
          c.V0 = c.V0 - 1u;
          c.V1 = c.V0 << 16;
          c.V1 = (uint)((int)c.V1 >> 16);
          c.A0 = c.A0 - c.V1;
          _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        } else {
          c.V0 = _a.ReadU16(c.S0 + 10u);
          c.A0 = (uint)(short)_a.ReadU16(c.S0 + 46u);
          c.V0 = c.V0 - 1u;
          c.V1 = c.V0 << 16;
          c.V1 = (uint)((int)c.V1 >> 16);
          c.A0 = c.A0 - c.V1;
          _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        }
        c.V0 = (uint)(((int)c.A0 < 112) ? 1 : 0);
        if (c.V0 != 0u) {
          goto L_Update;
        }
        goto L_NextSubStep;
        // L_Step2Settle nudges x at 8 and x at 20 by one while each is within 20 of the entity x,
        // and counts in A0 how many are already 20 or more away.
        L_Step2Settle:
        c.V1 = (uint)(short)_a.ReadU16(c.S0 + 8u);
        c.V0 = (uint)(short)_a.ReadU16(c.S2 + 2u);
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 < 0) {
          c.A1 = 0u - c.A1;
        }
        c.V0 = (uint)(((int)c.A1 < 20) ? 1 : 0);
        if (c.V0 == 0u) {
          c.A0 = 0u;
        } else {
          c.A0 = 0u;
          c.V0 = _a.ReadU16(c.S2 + 20u);
          if (c.V0 == 0u) {
            c.V0 = c.V1 - 1u;
          } else {
            c.V0 = c.V1 - 1u;
            _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
            goto L_Step2SettleRight;
          }
          c.V0 = c.V1 + 1u;
          _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
          goto L_Step2SettleRight;
        }
        c.A0 = 1u;
        L_Step2SettleRight:
        c.V0 = (uint)(short)_a.ReadU16(c.S2 + 2u);
        c.V1 = (uint)(short)_a.ReadU16(c.S0 + 20u);
        c.A1 = c.V0 - c.V1;
        if ((int)c.A1 < 0) {
          c.A1 = 0u - c.A1;
        }
        c.V0 = (uint)(((int)c.A1 < 20) ? 1 : 0);
        if (c.V0 != 0u) {
          c.V0 = _a.ReadU16(c.S2 + 20u);
          if (c.V0 == 0u) {
            c.V0 = c.V1 + 1u;
          } else {
            c.V0 = c.V1 + 1u;
            _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            goto L_Step2SettleDone;
          }
          c.V0 = c.V1 - 1u;
          _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        } else {
          c.A0 = c.A0 + 1u;
        }
        // Only when both corners are 20 or more away does byte 133 become 1, which starts the
        // second-record sway in L_Update; 60 is set to 3 and SetStep_chi(3) is called.
        L_Step2SettleDone:
        c.V0 = 2u;
        if (c.A0 != c.V0) {
          c.A0 = 3u;
          goto L_Update;
        }
        c.A0 = 3u;
        c.V0 = 1u;
        _a.WriteU8(c.S2 + 133u, (byte)(c.V0));
        c.V0 = 3u;
        _a.WriteU16(c.S2 + 60u, (ushort)(c.V0));
        c.RA = 2149231024u;
        SetStep_chi(c, m);
        goto L_Update;
        // Step 3 adds 8 per frame to the halfword at 28 and copies it to 26 until the signed value
        // at 26 reaches 256, which takes 32 frames from zero; 86 is set to 19 on every frame.
        L_Step3:
        c.V0 = (uint)(short)_a.ReadU16(c.S2 + 26u);
        c.V1 = 19u;
        c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
        if (c.V0 == 0u) {
          _a.WriteU16(c.S2 + 86u, (ushort)(c.V1));
        } else {
          _a.WriteU16(c.S2 + 86u, (ushort)(c.V1));
          c.V0 = _a.ReadU16(c.S2 + 28u);
          c.V0 = c.V0 + 8u;
          _a.WriteU16(c.S2 + 28u, (ushort)(c.V0));
          _a.WriteU16(c.S2 + 26u, (ushort)(c.V0));
          goto L_Update;
        }
        // When the limit is reached, byte 25 is cleared and the code goes to L_SetStep4.
        _a.WriteU8(c.S2 + 25u, (byte)0);
        goto L_SetStep4;
        // On the first frame of step 4 (substep 0) the timer at 128 is set to 128 and the substep
        // becomes 1, so the wait runs only once per entry.
        L_Step4:
        c.V0 = _a.ReadU16(c.S2 + 46u);
        if (c.V0 != 0u) {
          c.V1 = 128u;
        } else {
          c.V1 = 128u;
          c.V0 = _a.ReadU16(c.S2 + 46u);
          _a.WriteU16(c.S2 + 128u, (ushort)(c.V1));
          c.V0 = c.V0 + 1u;
          _a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        }
        c.V0 = _a.ReadU16(c.S2 + 128u);
        c.V1 = 19u;
        _a.WriteU16(c.S2 + 86u, (ushort)(c.V1));
        c.V0 = c.V0 - 1u;
        _a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        // The shift keeps only the low 16 bits, so the branch runs when the timer reaches zero;
        // GetSideToPlayer_chi's bit 0 is compared with the halfword at 20, a mismatch reloads 32
        // frames, and a match calls SetStep_chi(5).
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
          c.RA = 2149231156u;
          GetSideToPlayer_chi(c, m);
          c.V1 = _a.ReadU16(c.S2 + 20u);
          c.V0 = c.V0 & 1u;
          if (c.V0 != c.V1) {
            c.V0 = 32u;
          } else {
            c.V0 = 32u;
            c.A0 = 5u;
            c.RA = 2149231180u;
            SetStep_chi(c, m);
            goto L_Step4CheckHit;
          }
          _a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        }
        // On every step-4 frame where bit 2 of byte 72 is set, 144 becomes 32, starting the
        // flicker countdown in L_Update.
        L_Step4CheckHit:
        c.V0 = _a.ReadU8(c.S2 + 72u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) {
          c.V0 = 32u;
          goto L_Update;
        }
        c.V0 = 32u;
        _a.WriteU16(c.S2 + 144u, (ushort)(c.V0));
        goto L_Update;
        // Step 5 routing: 0 loads a 32-frame timer and then animates, 1 animates and counts down,
        // 2 goes to L_Step5Spawn, 3 to L_Step5Wait, and others go to L_Update.
        L_Step5:
        c.V1 = _a.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        } else {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
          if (c.V0 != 0u) {
            if (c.V1 != 0u) {
              goto L_Update;
            }
          } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
              c.V0 = 3u;
              goto L_Step5Spawn;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0) {
              goto L_Update;
            }
            goto L_Step5Wait;
          }
          c.V0 = _a.ReadU16(c.S2 + 46u);
          c.V1 = 32u;
          _a.WriteU16(c.S2 + 128u, (ushort)(c.V1));
          c.V0 = c.V0 + 1u;
          _a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        }
        // AnimateEntity_chi takes the table address in A0 and the entity in A1; when the timer at
        // 128 reaches zero in its low 16 bits, SetSubStep_chi(2) runs.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6012u;
        c.A1 = c.S2;
        c.RA = 2149231324u;
        AnimateEntity_chi(c, m);
        c.V0 = _a.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        _a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
          goto L_Update;
        }
        c.A0 = 2u;
        c.RA = 2149231360u;
        SetSubStep_chi(c, m);
        goto L_Update;
        // Sets 86 to 21, then asks AllocEntity_chi for a slot between A0 and A0 + 6016; a zero
        // result skips the child setup but the substep still advances.
        L_Step5Spawn:
        c.V0 = 21u;
        _a.WriteU16(c.S2 + 86u, (ushort)(c.V0));
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149231392u;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0u) {
          c.A0 = 1805u;
          c.RA = 2149231412u;
          // Passes 1805 to PlaySfxPositional_chi, then builds the child with
          // CreateEntityFromEntity_chi(40, self, child). The child's 36 is one above the parent's,
          // its y is 13 lower, it copies the parent's halfword at 20, and its x shifts by 4, minus
          // when that value is nonzero.
          PlaySfxPositional_chi(c, m);
          c.A0 = 40u;
          c.A1 = c.S2;
          c.A2 = c.S0;
          c.RA = 2149231428u;
          CreateEntityFromEntity_chi(c, m);
          c.V0 = _a.ReadU16(c.S2 + 36u);
          c.V0 = c.V0 + 1u;
          _a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
          c.V0 = _a.ReadU16(c.S0 + 6u);
          c.V1 = _a.ReadU16(c.S2 + 20u);
          c.V0 = c.V0 + 13u;
          _a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
          _a.WriteU16(c.S0 + 20u, (ushort)(c.V1));
          c.V0 = _a.ReadU16(c.S2 + 20u);
          if (c.V0 != 0u) {
            c.V0 = _a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - 4u;
          } else {
            c.V0 = _a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 4u;
          }
          _a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
        }
        // Loads 16 into the timer at 128 and sets the substep to 3, then falls into L_Step5Wait,
        // so the timer becomes 15 on the spawn frame itself and step 4 resumes 16 frames later
        // counting that frame.
        c.V0 = _a.ReadU16(c.S2 + 46u);
        c.V1 = 16u;
        _a.WriteU16(c.S2 + 128u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        _a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        L_Step5Wait:
        c.V0 = _a.ReadU16(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        _a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
          goto L_Update;
        }
        // Shared by the end of step 3 and the end of the step-5 wait.
        L_SetStep4:
        c.A0 = 4u;
        c.RA = 2149231564u;
        SetStep_chi(c, m);
        goto L_Update;
        // Step 6 routing: substep 0 clears state and then moves, 1 only moves, 2 goes to
        // L_Step6Fade, and others go to L_Update.
        L_Step6:
        c.V1 = _a.ReadU16(c.S2 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        } else {
          c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
          if (c.V0 != 0u) {
            if (c.V1 != 0u) {
              goto L_Update;
            }
          } else {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
              goto L_Update;
            }
            goto L_Step6Fade;
          }
          // Clearing bytes 132 and 133 stops both sway blocks in L_Update; 60 is cleared, byte 25
          // becomes 4 and the substep becomes 1.
          c.V0 = _a.ReadU16(c.S2 + 46u);
          c.V1 = 4u;
          _a.WriteU8(c.S2 + 132u, (byte)0);
          _a.WriteU8(c.S2 + 133u, (byte)0);
          _a.WriteU16(c.S2 + 60u, (ushort)0);
          _a.WriteU8(c.S2 + 25u, (byte)(c.V1));
          c.V0 = c.V0 + 1u;
          _a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        }
        // After MoveEntity_chi, the word at 12 gains 6144 and the halfword at 30 gains 32 on every
        // moving frame.
        c.RA = 2149231672u;
        MoveEntity_chi(c, m);
        // Calls the function pointer at a fixed address with A0 = x, A1 = y + 8, A2 = a buffer at
        // SP + 16 and A3 = 0; while bit 0 of the word written back at SP + 16 is clear, the entity
        // keeps moving.
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A1 = (uint)(short)_a.ReadU16(c.S2 + 6u);
        c.A0 = (uint)(short)_a.ReadU16(c.S2 + 2u);
        c.V0 = _a.ReadU32(c.S2 + 12u);
        c.V1 = _a.ReadU16(c.S2 + 30u);
        c.V0 = c.V0 + 6144u;
        c.V1 = c.V1 + 32u;
        _a.WriteU32(c.S2 + 12u, c.V0);
        _a.WriteU16(c.S2 + 30u, (ushort)(c.V1));
        c.V0 = 2147745792u;
        c.V0 = _a.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 8u;
        c.RA = 2149231732u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = _a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
          goto L_Update;
        }
        // When that bit is set, a second function pointer is called with A0 = 1667, and the
        // halfword at SP + 40, which is 24 bytes into the same buffer, is added to the entity y.
        c.V0 = 2147745792u;
        c.V0 = _a.ReadU32(c.V0 - 14372u);
        c.A0 = 1667u;
        c.RA = 2149231772u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.V0 = _a.ReadU16(c.S2 + 6u);
        c.V1 = _a.ReadU16(c.SP + 40u);
        c.A1 = c.A0 + 6016u;
        c.V0 = c.V0 + c.V1;
        _a.WriteU16(c.S2 + 6u, (ushort)(c.V0));
        c.RA = 2149231804u;
        // If AllocEntity_chi returns a slot, the child is created with type 2 and its 48 is set to
        // 1.
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
          c.A0 = 2u;
        } else {
          c.A0 = 2u;
          c.A1 = c.S2;
          c.A2 = c.S0;
          c.RA = 2149231828u;
          CreateEntityFromEntity_chi(c, m);
          c.V0 = 1u;
          _a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        }
        // Sets bit 256 in the word 136 bytes before this entity; with entities 188 bytes apart, as
        // the spawn loop further down lays them out, that is the flag word at 52 of the entity
        // just before, the same bit tested at the top of this method.
        c.V0 = _a.ReadU32(c.S2 - 136u);
        c.A0 = 1650u;
        // Clears 86 and passes 1650 to PlaySfxPositional_chi, then falls into L_NextSubStep, which
        // moves step 6 to its fade substep.
        _a.WriteU16(c.S2 + 86u, (ushort)0);
        c.V0 = c.V0 | 256u;
        _a.WriteU32(c.S2 - 136u, c.V0);
        c.RA = 2149231860u;
        PlaySfxPositional_chi(c, m);
        // Shared by several steps: increments the substep at 46 and continues to L_Update.
        L_NextSubStep:
        c.V0 = _a.ReadU16(c.S2 + 46u);
        c.V0 = c.V0 + 1u;
        _a.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        goto L_Update;
        // The counter at 128 rises each fade frame, and only odd values adjust the first record.
        // Its 50 gets bit 4, x at 8 and x at 20 each close by one while 8 is left of 20, and y at
        // 10 and 22 each step down by one until they reach 34 and 46, before
        // PrimDecreaseBrightness_chi(record, 3) runs.
        L_Step6Fade:
        c.V0 = _a.ReadU16(c.S2 + 128u);
        c.S0 = _a.ReadU32(c.S2 + 124u);
        c.V0 = c.V0 + 1u;
        _a.WriteU16(c.S2 + 128u, (ushort)(c.V0));
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
          c.V0 = _a.ReadU16(c.S0 + 50u);
          c.V0 = c.V0 | 4u;
          _a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 8u);
          c.V1 = (uint)(short)_a.ReadU16(c.S0 + 20u);
          c.A0 = c.V0;
          c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
          if (c.V0 == 0u) {
            c.V1 = c.A0 + 1u;
          } else {
            c.V1 = c.A0 + 1u;
            c.V0 = _a.ReadU16(c.S0 + 20u);
            _a.WriteU16(c.S0 + 8u, (ushort)(c.V1));
            c.V0 = c.V0 - 1u;
            _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
          }
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 10u);
          c.V1 = (uint)(short)_a.ReadU16(c.S0 + 34u);
          c.A0 = c.V0;
          c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
          if (c.V0 == 0u) {
            c.V0 = c.A0 + 1u;
          } else {
            c.V0 = c.A0 + 1u;
            _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
          }
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 22u);
          c.V1 = (uint)(short)_a.ReadU16(c.S0 + 46u);
          c.A0 = c.V0;
          c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
          if (c.V0 == 0u) {
            c.V0 = c.A0 + 1u;
          } else {
            c.V0 = c.A0 + 1u;
            _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
          }
          c.A0 = c.S0;
          c.A1 = 3u;
          c.RA = 2149232032u;
          PrimDecreaseBrightness_chi(c, m);
        }
        // On every fade frame the second record gets the same narrowing, with its direction chosen
        // by the halfword at 20.
        c.S0 = _a.ReadU32(c.S0);
        c.V0 = _a.ReadU16(c.S0 + 50u);
        c.V0 = c.V0 | 4u;
        _a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
        c.V0 = _a.ReadU16(c.S2 + 20u);
        if (c.V0 != 0u) {
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 8u);
          c.V1 = (uint)(short)_a.ReadU16(c.S0 + 20u);
          c.A0 = c.V0;
          c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
          if (c.V0 == 0u) {
            c.V1 = c.A0 + 1u;
          } else {
            c.V1 = c.A0 + 1u;
            c.V0 = _a.ReadU16(c.S0 + 20u);
            _a.WriteU16(c.S0 + 8u, (ushort)(c.V1));
            c.V0 = c.V0 - 1u;
            _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
          }
        } else {
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 20u);
          c.V1 = (uint)(short)_a.ReadU16(c.S0 + 8u);
          c.A0 = c.V0;
          c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
          if (c.V0 == 0u) {
            c.V1 = c.A0 + 1u;
          } else {
            c.V1 = c.A0 + 1u;
            c.V0 = _a.ReadU16(c.S0 + 8u);
            _a.WriteU16(c.S0 + 20u, (ushort)(c.V1));
            c.V0 = c.V0 - 1u;
            _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
          }
        }
        c.V0 = (uint)(short)_a.ReadU16(c.S0 + 10u);
        c.V1 = (uint)(short)_a.ReadU16(c.S0 + 34u);
        c.A0 = c.V0;
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 == 0u) {
          c.V0 = c.A0 + 1u;
        } else {
          c.V0 = c.A0 + 1u;
          _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        }
        c.V0 = (uint)(short)_a.ReadU16(c.S0 + 22u);
        c.V1 = (uint)(short)_a.ReadU16(c.S0 + 46u);
        c.A0 = c.V0;
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 == 0u) {
          c.V0 = c.A0 + 1u;
        } else {
          c.V0 = c.A0 + 1u;
          _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        }
        // Bytes 37 and 49 drop by one until zero, since adding 255 to a byte subtracts one;
        // PrimDecreaseBrightness_chi(record, 1) then runs, and this substep never changes the
        // step.
        c.V0 = _a.ReadU8(c.S0 + 37u);
        if (c.V0 != 0u) {
          c.V0 = _a.ReadU8(c.S0 + 37u);
          c.V0 = c.V0 + 255u;
          _a.WriteU8(c.S0 + 37u, (byte)(c.V0));
        }
        c.V0 = _a.ReadU8(c.S0 + 49u);
        if (c.V0 == 0u) {
          c.A0 = c.S0;
        } else {
          c.A0 = c.S0;
          c.V0 = _a.ReadU8(c.S0 + 49u);
          c.V0 = c.V0 + 255u;
          _a.WriteU8(c.S0 + 49u, (byte)(c.V0));
        }
        c.A1 = 1u;
        c.RA = 2149232284u;
        PrimDecreaseBrightness_chi(c, m);
      }
      // Flicker: while the signed counter at 144 is nonzero it drops by one, and 146 goes up when
      // bit 16 of the new count is set and down otherwise. From 32, counts 31 to 16 raise 146 from
      // 8 to 24 and counts 15 to 0 lower it back to 8; at zero, 146 is reset to 8.
      L_Update:
      c.V0 = (uint)(short)_a.ReadU16(c.S2 + 144u);
      if (c.V0 == 0u) {
        c.V1 = c.V0;
      } else {
        c.V1 = c.V0;
        c.V0 = c.V1 - 1u;
        _a.WriteU16(c.S2 + 144u, (ushort)(c.V0));
        c.V0 = c.V0 & 16u;
        if (c.V0 != 0u) {
          c.V0 = _a.ReadU16(c.S2 + 146u);
          c.V0 = c.V0 + 1u;
          goto L_StoreFlicker;
        }
        c.V0 = _a.ReadU16(c.S2 + 146u);
        c.V0 = c.V0 - 1u;
        goto L_StoreFlicker;
      }
      c.V0 = 8u;
      L_StoreFlicker:
      _a.WriteU16(c.S2 + 146u, (ushort)(c.V0));
      // First-record sway: the angle at 136 grows by 256 each frame, and the rcos result times 2
      // shifted right 12 gives the offset A1, so a result of 4096 gives 2.
      c.V0 = _a.ReadU8(c.S2 + 132u);
      if (c.V0 != 0u) {
        c.V0 = _a.ReadU16(c.S2 + 136u);
        c.S0 = _a.ReadU32(c.S2 + 124u);
        c.V0 = c.V0 + 256u;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        _a.WriteU16(c.S2 + 136u, (ushort)(c.V0));
        c.RA = 2149232396u;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 1;
        // The midpoint of x at 32 and 44 is computed by adding the sign bit before the shift,
        // which rounds toward zero; x at 8 and 20 are set to midpoint + A1 - 12 and + 12, keeping
        // them 24 apart.
        c.V1 = (uint)(short)_a.ReadU16(c.S0 + 32u);
        c.A0 = (uint)(short)_a.ReadU16(c.S0 + 44u);
        c.A1 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V1 >> 31;
        c.V1 = c.V1 + c.V0;
        c.S1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.A1 - 12u;
        c.V0 = c.S1 + c.V0;
        _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
        c.V0 = c.A1 + 12u;
        c.V0 = c.S1 + c.V0;
        _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        // The angle at 138 grows by 512, and the rsin result times 4 shifted right 12 moves y at
        // 10 to y34 + A0 - 40 and y at 22 to y34 - A0 - 40.
        c.V0 = _a.ReadU16(c.S2 + 138u);
        c.V0 = c.V0 + 512u;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        _a.WriteU16(c.S2 + 138u, (ushort)(c.V0));
        c.RA = 2149232480u;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 2;
        c.A0 = (uint)((int)c.V0 >> 12);
        c.S1 = (uint)(short)_a.ReadU16(c.S0 + 34u);
        c.V0 = c.A0 - 40u;
        c.V0 = c.S1 + c.V0;
        _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        c.V0 = c.A0 + 40u;
        c.V0 = c.S1 - c.V0;
        _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
      }
      // Second-record sway: the angle at 140 grows by 56, and the rsin result is multiplied by the
      // signed flicker value at 146, so a flicker of zero leaves the sway offset at zero.
      c.V0 = _a.ReadU8(c.S2 + 133u);
      if (c.V0 != 0u) {
        c.S0 = _a.ReadU32(c.S2 + 124u);
        c.V0 = _a.ReadU16(c.S2 + 140u);
        c.S1 = (uint)(short)_a.ReadU16(c.S2 + 146u);
        c.V0 = c.V0 + 56u;
        c.A0 = c.V0 << 16;
        c.S0 = _a.ReadU32(c.S0);
        c.A0 = (uint)((int)c.A0 >> 16);
        _a.WriteU16(c.S2 + 140u, (ushort)(c.V0));
        c.RA = 2149232568u;
        SoTN_main.rsin(c, m);
        { long _tmp = (long)(int)c.S1 * (long)(int)c.V0;
          c.LO = (uint)_tmp; c.HI = (uint)(_tmp >> 32); }
        c.V0 = (uint)(short)_a.ReadU16(c.S0 + 32u);
        c.V1 = (uint)(short)_a.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.S1 = (uint)((int)c.V0 >> 1);
        // The halfword at 20 picks which of x at 8 or 20 lies 20 to the left of the midpoint plus
        // offset and which lies 20 to the right.
        c.V1 = _a.ReadU16(c.S2 + 20u);
        c.V0 = c.LO;
        if (c.V1 == 0u) {
          c.A1 = (uint)((int)c.V0 >> 12);
        } else {
          c.A1 = (uint)((int)c.V0 >> 12);
          c.V0 = c.A1 + 20u;
          c.V0 = c.S1 + c.V0;
          _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
          c.V0 = c.A1 - 20u;
          goto L_StoreLeftX;
        }
        c.V0 = c.A1 - 20u;
        c.V0 = c.S1 + c.V0;
        _a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = c.A1 + 20u;
        L_StoreLeftX:
        c.V0 = c.S1 + c.V0;
        _a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
        // The angle at 142 grows by 100 and moves y at 10 and 22 around y34 by the rsin offset
        // minus 112, so the top of the second record sits 112 above the y at 34.
        c.V0 = _a.ReadU16(c.S2 + 142u);
        c.V0 = c.V0 + 100u;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        _a.WriteU16(c.S2 + 142u, (ushort)(c.V0));
        c.RA = 2149232688u;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 2;
        c.A0 = (uint)((int)c.V0 >> 12);
        c.S1 = (uint)(short)_a.ReadU16(c.S0 + 34u);
        c.V0 = c.A0 - 112u;
        c.V0 = c.S1 + c.V0;
        _a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        c.V0 = c.A0 + 112u;
        c.V0 = c.S1 - c.V0;
        _a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        // The entity's own x is set 12 from x at 8, plus when 20 is nonzero, and its y is 12 below
        // y at 10, so the entity follows the swaying top of the second record.
        c.V0 = _a.ReadU16(c.S2 + 20u);
        if (c.V0 != 0u) {
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 8u);
          c.A1 = c.V0 + 12u;
        } else {
          c.V0 = (uint)(short)_a.ReadU16(c.S0 + 8u);
          c.A1 = c.V0 - 12u;
        }
        c.V0 = (uint)(short)_a.ReadU16(c.S0 + 10u);
        _a.WriteU16(c.S2 + 2u, (ushort)(c.A1));
        c.A0 = c.V0 + 12u;
        _a.WriteU16(c.S2 + 6u, (ushort)(c.A0));
      }
      // The entity lives through the frame only while the halfword 150 bytes before it equals 38;
      // 150 is 188 minus 38. Otherwise DestroyEntity_chi runs, and an allocator failure in step 0
      // also lands here.
      c.V1 = _a.ReadU16(c.S2 - 150u);
      c.V0 = 38u;
      if (c.V1 == c.V0) {
        goto L_Return;
      }
      L_Destroy:
      c.A0 = c.S2;
      c.RA = 2149232804u;
      DestroyEntity_chi(c, m);
      // Restores the four saved registers from the 160-byte frame and releases it.
      L_Return:
      c.RA = _a.ReadU32(c.SP + 156u);
      c.S2 = _a.ReadU32(c.SP + 152u);
      c.S1 = _a.ReadU32(c.SP + 148u);
      c.S0 = _a.ReadU32(c.SP + 144u);
      c.SP = c.SP + 160u;
      return;
      // Init for the S3 entity: 16 = 1 and 18 = 4294967289, which the 16-bit store keeps as 65529,
      // or -7 when read as signed.
      L_OtherInit:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 1792u;
      c.RA = 2149234772u;
      InitializeEntity_chi(c, m);
      c.A0 = 4u;
      c.V0 = 1u;
      _a.WriteU16(c.S3 + 16u, (ushort)(c.V0));
      c.V0 = 4294967289u;
      _a.WriteU16(c.S3 + 18u, (ushort)(c.V0));
      c.V0 = 2147745792u;
      // Same allocator pointer as step 0 but with A1 = 3, so three records are requested; a -1
      // result destroys the entity.
      c.V0 = _a.ReadU32(c.V0 - 14408u);
      c.A1 = 3u;
      c.RA = 2149234812u;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
      c.V0 = c.V0 << 16;
      c.A0 = (uint)((int)c.V0 >> 16);
      c.V0 = uint.MaxValue;
      if (c.A0 == c.V0) {
        c.V0 = c.A0 << 1;
        goto L_OtherDestroy;
      }
      c.V0 = c.A0 << 1;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 << 2;
      c.V1 = 2148007936u;
      c.V1 = c.V1 + 28652u;
      c.A1 = c.V0 + c.V1;
      // The loop runs with S2 = 1 and 2, giving the first two records identical fields; adding
      // 65535 to the value at 36 in a 16-bit store is the same as subtracting 1.
      c.S2 = 0u;
      c.T4 = 20u;
      c.T3 = 538u;
      c.T0 = 72u;
      c.A3 = 128u;
      c.A2 = 34u;
      c.T2 = 65535u;
      c.T1 = 8u;
      c.V0 = _a.ReadU32(c.S3 + 52u);
      c.V1 = 8388608u;
      _a.WriteU32(c.S3 + 100u, c.A0);
      _a.WriteU32(c.S3 + 124u, c.A1);
      c.V0 = c.V0 | c.V1;
      _a.WriteU32(c.S3 + 52u, c.V0);
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        _a.WriteU16(c.A1 + 26u, (ushort)(c.T4));
        _a.WriteU16(c.A1 + 14u, (ushort)(c.T3));
        _a.WriteU8(c.A1 + 36u, (byte)(c.T0));
        _a.WriteU8(c.A1 + 12u, (byte)(c.T0));
        _a.WriteU8(c.A1 + 48u, (byte)(c.A3));
        _a.WriteU8(c.A1 + 24u, (byte)(c.A3));
        _a.WriteU8(c.A1 + 25u, (byte)0);
        _a.WriteU8(c.A1 + 13u, (byte)0);
        _a.WriteU8(c.A1 + 49u, (byte)(c.A2));
        _a.WriteU8(c.A1 + 37u, (byte)(c.A2));
        c.V0 = _a.ReadU16(c.S3 + 36u);
        c.S2 = c.S2 + 1u;
        _a.WriteU16(c.A1 + 50u, (ushort)(c.T1));
        c.V0 = c.V0 + c.T2;
        _a.WriteU16(c.A1 + 38u, (ushort)(c.V0));
        c.V0 = (uint)(((int)c.S2 < 2) ? 1 : 0);
        c.A1 = _a.ReadU32(c.A1);
        if (c.V0 == 0u) {
          break;
        }
        c.V0 = 20u;
      }
      // After the loop A1 points at the third record, which is stored at 128 and given its own
      // field values with 38 set to the value at 36 minus 2.
      c.V0 = 20u;
      _a.WriteU32(c.S3 + 128u, c.A1);
      _a.WriteU16(c.A1 + 26u, (ushort)(c.V0));
      c.V0 = 538u;
      _a.WriteU16(c.A1 + 14u, (ushort)(c.V0));
      c.V0 = 24u;
      _a.WriteU8(c.A1 + 48u, (byte)(c.V0));
      _a.WriteU8(c.A1 + 24u, (byte)(c.V0));
      c.V0 = 48u;
      _a.WriteU8(c.A1 + 25u, (byte)(c.V0));
      _a.WriteU8(c.A1 + 13u, (byte)(c.V0));
      c.V0 = 82u;
      _a.WriteU8(c.A1 + 36u, (byte)0);
      _a.WriteU8(c.A1 + 12u, (byte)0);
      _a.WriteU8(c.A1 + 49u, (byte)(c.V0));
      _a.WriteU8(c.A1 + 37u, (byte)(c.V0));
      c.V0 = _a.ReadU16(c.S3 + 36u);
      c.V1 = 8u;
      _a.WriteU16(c.A1 + 50u, (ushort)(c.V1));
      c.V0 = c.V0 - 2u;
      _a.WriteU16(c.A1 + 38u, (ushort)(c.V0));
      goto L_OtherUpdate;
      // Calls a fixed address with A0 set to a table address; bit 0 of the result moves the entity
      // to step 2.
      L_OtherStep1:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 6132u;
      c.RA = 2149235092u;
      ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149193372u);
      c.V0 = c.V0 & 1u;
      if (c.V0 == 0u) {
        goto L_OtherUpdate;
      }
      c.A0 = 2u;
      c.RA = 2149235112u;
      SetStep_chi(c, m);
      goto L_OtherUpdate;
      // Animates, and when GetDistanceToPlayerX_chi returns less than 112, clears 60 and calls
      // SetStep_chi(3); the flag check after it still runs in the same frame.
      L_OtherStep2:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 6392u;
      c.A1 = c.S3;
      c.RA = 2149235136u;
      AnimateEntity_chi(c, m);
      c.RA = 2149235144u;
      GetDistanceToPlayerX_chi(c, m);
      c.V0 = (uint)(((int)c.V0 < 112) ? 1 : 0);
      if (c.V0 != 0u) {
        _a.WriteU16(c.S3 + 60u, (ushort)0);
        c.A0 = 3u;
        c.RA = 2149235168u;
        SetStep_chi(c, m);
      }
      // When bit 256 of the flag word is set, a type-2 child with 48 = 0 is placed 4 above, 1683
      // is passed to PlaySfxPositional_chi, and this entity is destroyed.
      c.V0 = _a.ReadU32(c.S3 + 52u);
      c.V0 = c.V0 & 256u;
      if (c.V0 == 0u) {
        goto L_OtherUpdate;
      }
      c.A0 = 2148007936u;
      c.A0 = c.A0 - 10152u;
      c.A1 = c.A0 + 6016u;
      c.RA = 2149235204u;
      AllocEntity_chi(c, m);
      c.S0 = c.V0;
      if (c.S0 == 0u) {
        c.A0 = 2u;
      } else {
        c.A0 = 2u;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 2149235228u;
        CreateEntityFromEntity_chi(c, m);
        c.V0 = _a.ReadU16(c.S0 + 6u);
        _a.WriteU16(c.S0 + 48u, (ushort)0);
        c.V0 = c.V0 - 4u;
        _a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
      }
      c.A0 = 1683u;
      c.RA = 2149235252u;
      PlaySfxPositional_chi(c, m);
      goto L_OtherDestroy;
      // Step 3 animates, then substeps below 5 go through a second jump table read at At minus
      // 19668; A3 counts how many growth limits have been hit this frame.
      L_OtherStep3:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 6404u;
      c.A1 = c.S3;
      c.RA = 2149235276u;
      AnimateEntity_chi(c, m);
      c.V1 = _a.ReadU16(c.S3 + 46u);
      c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
      if (c.V0 == 0u) {
        c.A3 = 0u;
        goto L_OtherUpdate;
      }
      c.A3 = 0u;
      c.V0 = c.V1 << 2;
      c.At = 2149187584u;
      c.At = c.At + c.V0;
      c.V0 = _a.ReadU32(c.At - 19668u);
      switch (c.V0) {
        case 2149235324u: goto L_OtherSub0;
        case 2149235532u: goto L_OtherSub1;
        case 2149235708u: goto L_OtherSub2;
        case 2149235776u: goto L_OtherSub3;
        case 2149236536u: goto L_OtherUpdate;
        default:
          ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
          return;
      }
      // The value at 132 grows to a cap of 56 and the one at 134 to 34; each value at its cap adds
      // one to A3 every frame, so A3 reaches 2 only when both have.
      L_OtherSub0:
      c.V0 = _a.ReadU16(c.S3 + 132u);
      c.V0 = c.V0 + 1u;
      _a.WriteU16(c.S3 + 132u, (ushort)(c.V0));
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V0 = (uint)(((int)c.V0 < 57) ? 1 : 0);
      if (c.V0 != 0u) {
        c.V0 = 56u;
      } else {
        c.V0 = 56u;
        _a.WriteU16(c.S3 + 132u, (ushort)(c.V0));
        c.A3 = c.A3 + 1u;
      }
      c.V0 = _a.ReadU16(c.S3 + 134u);
      c.V0 = c.V0 + 1u;
      _a.WriteU16(c.S3 + 134u, (ushort)(c.V0));
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V0 = (uint)(((int)c.V0 < 35) ? 1 : 0);
      if (c.V0 != 0u) {
        c.S2 = uint.MaxValue;
      } else {
        c.S2 = uint.MaxValue;
        c.V0 = 34u;
        _a.WriteU16(c.S3 + 134u, (ushort)(c.V0));
        c.A3 = c.A3 + 1u;
      }
      // S2 goes from -1 to 1, so the first record's x at 44 and 20 becomes x - 132's value and the
      // second's x + 132's value, while both top corners sit 134's value above y; at the caps that
      // is x - 56 and x + 56, 34 up.
      c.T0 = 2u;
      c.A1 = _a.ReadU32(c.S3 + 124u);
      c.S1 = (uint)(short)_a.ReadU16(c.S3 + 2u);
      c.A0 = (uint)(short)_a.ReadU16(c.S3 + 6u);
      c.V0 = (uint)(short)_a.ReadU16(c.S3 + 134u);
      c.A2 = c.S1;
      c.V1 = c.A0 - c.V0;
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        _a.WriteU16(c.A1 + 32u, (ushort)(c.A2));
        _a.WriteU16(c.A1 + 8u, (ushort)(c.A2));
        c.V0 = (uint)(short)_a.ReadU16(c.S3 + 132u);
        { long _tmp = (long)(int)c.V0 * (long)(int)c.S2;
          c.LO = (uint)_tmp; c.HI = (uint)(_tmp >> 32); }
        _a.WriteU16(c.A1 + 22u, (ushort)(c.V1));
        _a.WriteU16(c.A1 + 10u, (ushort)(c.V1));
        c.V0 = c.LO;
        c.V0 = c.S1 + c.V0;
        _a.WriteU16(c.A1 + 44u, (ushort)(c.V0));
        _a.WriteU16(c.A1 + 20u, (ushort)(c.V0));
        c.V0 = _a.ReadU16(c.S3 + 6u);
        c.S2 = c.S2 + 2u;
        _a.WriteU16(c.A1 + 50u, (ushort)(c.T0));
        _a.WriteU16(c.A1 + 46u, (ushort)(c.V0));
        _a.WriteU16(c.A1 + 34u, (ushort)(c.V0));
        c.V0 = (uint)(((int)c.S2 < 2) ? 1 : 0);
        c.A1 = _a.ReadU32(c.A1);
        if (c.V0 == 0u) {
          break;
        }
        c.V0 = 2u;
      }
      c.V0 = 2u;
      goto L_CheckDoneCount;
      // Substep 1 grows the value at 136 to 12 and the one at 138 to 34, placing the third
      // record's top corners at x - 12 and x + 12 and 138's value above y, and advances when both
      // caps are reached.
      L_OtherSub1:
      c.V0 = _a.ReadU16(c.S3 + 136u);
      c.V0 = c.V0 + 1u;
      _a.WriteU16(c.S3 + 136u, (ushort)(c.V0));
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V0 = (uint)(((int)c.V0 < 13) ? 1 : 0);
      if (c.V0 != 0u) {
        c.V0 = 12u;
      } else {
        c.V0 = 12u;
        _a.WriteU16(c.S3 + 136u, (ushort)(c.V0));
        c.A3 = c.A3 + 1u;
      }
      c.V0 = _a.ReadU16(c.S3 + 138u);
      c.V0 = c.V0 + 1u;
      _a.WriteU16(c.S3 + 138u, (ushort)(c.V0));
      c.V0 = c.V0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V0 = (uint)(((int)c.V0 < 35) ? 1 : 0);
      if (c.V0 != 0u) {
        c.V0 = 34u;
      } else {
        c.V0 = 34u;
        _a.WriteU16(c.S3 + 138u, (ushort)(c.V0));
        c.A3 = c.A3 + 1u;
      }
      c.A1 = _a.ReadU32(c.S3 + 128u);
      c.S1 = (uint)(short)_a.ReadU16(c.S3 + 2u);
      c.V1 = (uint)(short)_a.ReadU16(c.S3 + 6u);
      c.V0 = _a.ReadU16(c.S3 + 136u);
      c.A0 = (uint)(short)_a.ReadU16(c.S3 + 138u);
      c.V0 = c.S1 - c.V0;
      _a.WriteU16(c.A1 + 32u, (ushort)(c.V0));
      _a.WriteU16(c.A1 + 8u, (ushort)(c.V0));
      c.V0 = _a.ReadU16(c.S3 + 136u);
      c.V1 = c.V1 - c.A0;
      _a.WriteU16(c.A1 + 22u, (ushort)(c.V1));
      _a.WriteU16(c.A1 + 10u, (ushort)(c.V1));
      c.V0 = c.V0 + c.S1;
      _a.WriteU16(c.A1 + 44u, (ushort)(c.V0));
      _a.WriteU16(c.A1 + 20u, (ushort)(c.V0));
      c.V1 = _a.ReadU16(c.S3 + 6u);
      c.V0 = 2u;
      _a.WriteU16(c.A1 + 50u, (ushort)(c.V0));
      c.V0 = 2u;
      _a.WriteU16(c.A1 + 46u, (ushort)(c.V1));
      _a.WriteU16(c.A1 + 34u, (ushort)(c.V1));
      goto L_CheckDoneCount;
      // Creates a type-42 entity in the slot 188 bytes after this one and sets its x (190) to this
      // x, its y (194) 27 higher, its 208 to bit 0 of GetSideToPlayer_chi and its 224 to this
      // entity's 36.
      L_OtherSub2:
      c.A0 = 42u;
      c.A1 = c.S3 + 188u;
      c.RA = 2149235720u;
      CreateEntityFromCurrentEntity_chi(c, m);
      c.V0 = _a.ReadU16(c.S3 + 6u);
      c.V1 = _a.ReadU16(c.S3 + 2u);
      c.V0 = c.V0 - 27u;
      _a.WriteU16(c.S3 + 190u, (ushort)(c.V1));
      _a.WriteU16(c.S3 + 194u, (ushort)(c.V0));
      c.RA = 2149235744u;
      GetSideToPlayer_chi(c, m);
      c.V0 = c.V0 & 1u;
      _a.WriteU16(c.S3 + 208u, (ushort)(c.V0));
      c.V0 = _a.ReadU16(c.S3 + 46u);
      c.V1 = _a.ReadU16(c.S3 + 36u);
      c.V0 = c.V0 + 1u;
      _a.WriteU16(c.S3 + 224u, (ushort)(c.V1));
      _a.WriteU16(c.S3 + 46u, (ushort)(c.V0));
      goto L_OtherUpdate;
      // Creates ten type-43 entities in consecutive 188-byte slots starting 376 bytes past this
      // one; each gets 36 one above this entity's value and 48 set to its index 0 to 9.
      L_OtherSub3:
      c.S0 = c.S3 + 376u;
      c.S2 = 0u;
      c.S1 = c.S3 + 412u;
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = 43u;
        c.A1 = c.S0;
        c.RA = 2149235800u;
        CreateEntityFromCurrentEntity_chi(c, m);
        _a.WriteU16(c.S1 + 12u, (ushort)(c.S2));
        c.S2 = c.S2 + 1u;
        c.V0 = _a.ReadU16(c.S3 + 36u);
        c.S0 = c.S0 + 188u;
        c.V0 = c.V0 + 1u;
        _a.WriteU16(c.S1, (ushort)(c.V0));
        c.V0 = (uint)(((int)c.S2 < 10) ? 1 : 0);
        if (c.V0 == 0u) {
          break;
        }
        c.S1 = c.S1 + 188u;
      }
      c.S1 = c.S1 + 188u;
      goto L_OtherNextSubStep;
      // Step 4 only animates with the same table as step 2.
      L_OtherStep4:
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 6392u;
      c.A1 = c.S3;
      c.RA = 2149235860u;
      AnimateEntity_chi(c, m);
      goto L_OtherUpdate;
      // A nonzero byte at 145 is cleared and restarts a 48-frame countdown at 140; the entity
      // animates only while that countdown is above zero.
      L_OtherStep5:
      c.V0 = _a.ReadU8(c.S3 + 145u);
      if (c.V0 == 0u) {
        c.V0 = 48u;
      } else {
        c.V0 = 48u;
        _a.WriteU8(c.S3 + 145u, (byte)0);
        _a.WriteU16(c.S3 + 140u, (ushort)(c.V0));
      }
      c.V0 = (uint)(short)_a.ReadU16(c.S3 + 140u);
      if (c.V0 == 0u) {
        goto L_OtherUpdate;
      }
      c.A0 = 2149056512u;
      c.A0 = c.A0 + 6404u;
      c.A1 = c.S3;
      c.RA = 2149235924u;
      AnimateEntity_chi(c, m);
      c.V0 = _a.ReadU16(c.S3 + 140u);
      c.V0 = c.V0 - 1u;
      _a.WriteU16(c.S3 + 140u, (ushort)(c.V0));
      goto L_OtherUpdate;
      // Step 6 substep 0 clears 142, which stops the swing in L_OtherUpdate, and moves to substep
      // 1.
      L_OtherStep6:
      c.V1 = _a.ReadU16(c.S3 + 46u);
      c.V0 = 1u;
      if (c.V1 == c.V0) {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
      } else {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if (c.V0 != 0u) {
          if (c.V1 != 0u) {
            goto L_OtherUpdate;
          }
        } else {
          c.V0 = 2u;
          if (c.V1 == c.V0) {
            c.V0 = 3u;
            goto L_OtherStep6Sink;
          }
          c.V0 = 3u;
          if (c.V1 != c.V0) {
            goto L_OtherUpdate;
          }
          goto L_OtherStep6Finish;
        }
        c.V0 = _a.ReadU16(c.S3 + 46u);
        _a.WriteU16(c.S3 + 142u, (ushort)0);
        c.V0 = c.V0 + 1u;
        _a.WriteU16(c.S3 + 46u, (ushort)(c.V0));
      }
      // Substep 1 acts only when the low three bits of the word at a fixed address are zero; if
      // that word rises by one each frame, that is one frame in eight.
      c.V0 = 2147745792u;
      c.V0 = _a.ReadU32(c.V0 - 13928u);
      c.V0 = c.V0 & 7u;
      if (c.V0 != 0u) {
        goto L_OtherUpdate;
      }
      // Each time, the halfword at 22 and the halfword at 14 of every record in the chain from 124
      // rise by one, the walk stopping at a zero link; when 22 reaches 528 the substep advances.
      c.V0 = _a.ReadU16(c.S3 + 22u);
      c.A1 = _a.ReadU32(c.S3 + 124u);
      c.V0 = c.V0 + 1u;
      if (c.A1 == 0u) {
        _a.WriteU16(c.S3 + 22u, (ushort)(c.V0));
      } else {
        _a.WriteU16(c.S3 + 22u, (ushort)(c.V0));
        do {
          ZalriVel.Runtime.Interrupts.Poll(c, m);
          c.V0 = _a.ReadU16(c.A1 + 14u);
          c.V0 = c.V0 + 1u;
          _a.WriteU16(c.A1 + 14u, (ushort)(c.V0));
          c.A1 = _a.ReadU32(c.A1);
        } while (c.A1 != 0u);
      }
      c.V1 = _a.ReadU16(c.S3 + 22u);
      c.V0 = 528u;
      if (c.V1 != c.V0) {
        goto L_OtherUpdate;
      }
      goto L_OtherNextSubStep;
      // Substep 2 works only on odd counts at 140. The spread at 132 drops by one and is held at
      // zero, and with S2 = -1 then 1, x at 20 is set (132 + 56) / 2 from x while x at 44 is set
      // 132 from x; at 56 both are 56 out, and at 0 they are 28 and 0.
      L_OtherStep6Sink:
      c.V0 = _a.ReadU16(c.S3 + 140u);
      c.V0 = c.V0 + 1u;
      _a.WriteU16(c.S3 + 140u, (ushort)(c.V0));
      c.V0 = c.V0 & 1u;
      if (c.V0 == 0u) {
        c.A3 = 0u;
      } else {
        c.A3 = 0u;
        c.A1 = _a.ReadU32(c.S3 + 124u);
        c.V0 = (uint)(short)_a.ReadU16(c.S3 + 132u);
        c.S1 = (uint)(short)_a.ReadU16(c.S3 + 2u);
        if (c.V0 == 0u) {
          c.V1 = c.V0;
        } else {
          c.V1 = c.V0;
          c.V0 = c.V1 - 1u;
          _a.WriteU16(c.S3 + 132u, (ushort)(c.V0));
          c.V0 = c.V0 << 16;
          if ((int)c.V0 >= 0) {
            c.S2 = uint.MaxValue;
            goto L_OtherStep6SinkLoop;
          }
          c.S2 = uint.MaxValue;
          _a.WriteU16(c.S3 + 132u, (ushort)0);
        }
        c.S2 = uint.MaxValue;
        L_OtherStep6SinkLoop:
        c.A0 = 8u;
        do {
          ZalriVel.Runtime.Interrupts.Poll(c, m);
          c.V0 = (uint)(short)_a.ReadU16(c.S3 + 132u);
          c.V0 = c.V0 + 56u;
          c.V1 = c.V0 >> 31;
          c.V0 = c.V0 + c.V1;
          c.V0 = (uint)((int)c.V0 >> 1);
          { long _tmp = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)_tmp; c.HI = (uint)(_tmp >> 32); }
          c.V0 = c.LO;
          c.V0 = c.S1 + c.V0;
          _a.WriteU16(c.A1 + 20u, (ushort)(c.V0));
          c.V0 = (uint)(short)_a.ReadU16(c.S3 + 132u);
          { long _tmp = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)_tmp; c.HI = (uint)(_tmp >> 32); }
          // Both y slots at 22 and 10 drop by one, and when the new 22 passes y at 34 the record
          // gets 50 = 8 and A3 rises by one.
          c.V1 = _a.ReadU16(c.A1 + 22u);
          c.V1 = c.V1 + 1u;
          _a.WriteU16(c.A1 + 22u, (ushort)(c.V1));
          c.V0 = _a.ReadU16(c.A1 + 10u);
          c.V1 = c.V1 << 16;
          c.V0 = c.V0 + 1u;
          _a.WriteU16(c.A1 + 10u, (ushort)(c.V0));
          c.V0 = c.LO;
          c.V0 = c.S1 + c.V0;
          _a.WriteU16(c.A1 + 44u, (ushort)(c.V0));
          c.V0 = (uint)(short)_a.ReadU16(c.A1 + 34u);
          c.V1 = (uint)((int)c.V1 >> 16);
          c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
          if (c.V0 == 0u) {
            c.S2 = c.S2 + 2u;
          } else {
            c.S2 = c.S2 + 2u;
            _a.WriteU16(c.A1 + 50u, (ushort)(c.A0));
            c.A3 = c.A3 + 1u;
          }
          c.A1 = _a.ReadU32(c.A1);
          c.V0 = (uint)(((int)c.S2 < 2) ? 1 : 0);
        } while (c.V0 != 0u);
      }
      // The third record sinks the same way, and the substep advances only when A3 reaches 3; on
      // even counts A3 is zero and only this record can add to it, so only odd frames can finish.
      c.A1 = _a.ReadU32(c.S3 + 128u);
      c.V0 = _a.ReadU16(c.A1 + 22u);
      c.V0 = c.V0 + 1u;
      c.V1 = c.V0;
      c.V0 = c.V0 << 16;
      _a.WriteU16(c.A1 + 22u, (ushort)(c.V1));
      _a.WriteU16(c.A1 + 10u, (ushort)(c.V1));
      c.V1 = (uint)(short)_a.ReadU16(c.A1 + 34u);
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
      if (c.V1 == 0u) {
        c.V0 = 8u;
      } else {
        c.V0 = 8u;
        _a.WriteU16(c.A1 + 50u, (ushort)(c.V0));
        c.A3 = c.A3 + 1u;
      }
      c.V0 = 3u;
      L_CheckDoneCount:
      if (c.A3 != c.V0) {
        goto L_OtherUpdate;
      }
      L_OtherNextSubStep:
      c.V0 = _a.ReadU16(c.S3 + 46u);
      c.V0 = c.V0 + 1u;
      _a.WriteU16(c.S3 + 46u, (ushort)(c.V0));
      goto L_OtherUpdate;
      // Substep 3 places a type-2 child with 48 = 2 12 above, passes 1621 to
      // PlaySfxPositional_chi, calls PreventEntityFromRespawning_chi and then destroys the entity.
      L_OtherStep6Finish:
      c.A0 = 2148007936u;
      c.A0 = c.A0 - 10152u;
      c.A1 = c.A0 + 6016u;
      c.RA = 2149236460u;
      AllocEntity_chi(c, m);
      c.S0 = c.V0;
      if (c.S0 == 0u) {
        c.A0 = 2u;
      } else {
        c.A0 = 2u;
        c.A1 = c.S3;
        c.A2 = c.S0;
        c.RA = 2149236484u;
        CreateEntityFromEntity_chi(c, m);
        c.V0 = _a.ReadU16(c.S0 + 6u);
        c.V1 = 2u;
        _a.WriteU16(c.S0 + 48u, (ushort)(c.V1));
        c.V0 = c.V0 - 12u;
        _a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
      }
      c.A0 = 1621u;
      c.RA = 2149236512u;
      PlaySfxPositional_chi(c, m);
      c.A0 = c.S3;
      c.RA = 2149236520u;
      PreventEntityFromRespawning_chi(c, m);
      L_OtherDestroy:
      c.A0 = c.S3;
      c.RA = 2149236528u;
      DestroyEntity_chi(c, m);
      goto L_OtherReturn;
      // While the signed countdown at 142 is nonzero, the angle at 30 (its old value) feeds rcos
      // and rsin, each result times 3 shifted right 12; the angle then grows by 384 per frame.
      L_OtherUpdate:
      c.V0 = (uint)(short)_a.ReadU16(c.S3 + 142u);
      if (c.V0 == 0u) {
        c.S2 = uint.MaxValue;
      } else {
        c.S2 = uint.MaxValue;
        c.V0 = _a.ReadU16(c.S3 + 30u);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.V0 + 384u;
        _a.WriteU16(c.S3 + 30u, (ushort)(c.V0));
        c.RA = 2149236584u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.S1 = (uint)((int)c.V1 >> 12);
        c.A0 = c.S0;
        c.RA = 2149236604u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.A0 = (uint)((int)c.V1 >> 12);
        c.V0 = 0u - c.A0;
        // The loop places the first record's x at 20 at x - (S1 + 56) and the second's at x + (S1
        // + 56); their y at 22 become y - A0 - 34 and y + A0 - 34. With an rcos result of 4096, S1
        // = 3 and the offsets are -59 and +59.
        c.A3 = c.V0 - 34u;
        c.T0 = c.S1 + 56u;
        c.A2 = 0u - c.T0;
        c.A1 = _a.ReadU32(c.S3 + 124u);
        while (true) {
          ZalriVel.Runtime.Interrupts.Poll(c, m);
          c.V0 = _a.ReadU16(c.S3 + 2u);
          c.S2 = c.S2 + 2u;
          c.V0 = c.V0 + c.A2;
          _a.WriteU16(c.A1 + 20u, (ushort)(c.V0));
          c.V0 = c.T0 << 1;
          c.A2 = c.A2 + c.V0;
          c.V1 = _a.ReadU16(c.S3 + 6u);
          c.V0 = c.A0 << 1;
          c.V1 = c.V1 + c.A3;
          c.A3 = c.A3 + c.V0;
          c.V0 = (uint)(((int)c.S2 < 2) ? 1 : 0);
          _a.WriteU16(c.A1 + 22u, (ushort)(c.V1));
          c.A1 = _a.ReadU32(c.A1);
          if (c.V0 == 0u) {
            break;
          }
          c.V0 = c.S1 >> 31;
        }
        // S1 is halved rounding toward zero, and while the countdown stays nonzero the third
        // record spans x + S1 - 12 to x + S1 + 12 and the entity 188 bytes on gets x + S1 at 190.
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;
        c.S1 = (uint)((int)c.V0 >> 1);
        c.V0 = _a.ReadU16(c.S3 + 142u);
        c.A1 = _a.ReadU32(c.S3 + 128u);
        c.V0 = c.V0 - 1u;
        _a.WriteU16(c.S3 + 142u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
          c.V1 = c.S1 - 12u;
        } else {
          // When the countdown reaches zero, the third record and the next entity are centered on
          // x, and the code returns without the offset.
          c.V1 = c.S1 - 12u;
          c.V0 = _a.ReadU16(c.S3 + 2u);
          c.V1 = _a.ReadU16(c.S3 + 2u);
          c.V0 = c.V0 - 12u;
          _a.WriteU16(c.S3 + 190u, (ushort)(c.V1));
          _a.WriteU16(c.A1 + 8u, (ushort)(c.V0));
          c.V0 = _a.ReadU16(c.S3 + 2u);
          c.V0 = c.V0 + 12u;
          _a.WriteU16(c.A1 + 20u, (ushort)(c.V0));
          goto L_OtherReturn;
        }
        c.V0 = _a.ReadU16(c.S3 + 2u);
        c.V0 = c.V0 + c.V1;
        _a.WriteU16(c.A1 + 8u, (ushort)(c.V0));
        c.V0 = _a.ReadU16(c.S3 + 2u);
        c.V1 = c.S1 + 12u;
        c.V0 = c.V0 + c.V1;
        _a.WriteU16(c.A1 + 20u, (ushort)(c.V0));
        c.V0 = _a.ReadU16(c.S3 + 2u);
        c.V0 = c.V0 + c.S1;
        _a.WriteU16(c.S3 + 190u, (ushort)(c.V0));
      }
      // Restores RA and S3 to S0 from offsets 40 down to 24 and releases a 48-byte frame.
      L_OtherReturn:
      c.RA = _a.ReadU32(c.SP + 40u);
      c.S3 = _a.ReadU32(c.SP + 36u);
      c.S2 = _a.ReadU32(c.SP + 32u);
      c.S1 = _a.ReadU32(c.SP + 28u);
      c.S0 = _a.ReadU32(c.SP + 24u);
      c.SP = c.SP + 48u;
    }
  }
}
