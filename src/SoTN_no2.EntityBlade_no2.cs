/*
 * Updates one composite object each call. Its record address comes in A0 and stays in S2, and
 * child records lie at 0xBC-byte steps after it. A top-level state in halfword 0x2C picks a block
 * through a 25-entry address table, and most blocks use halfword 0x2E as a sub-step counter. A
 * typical block picks one of a table pair by the toggle byte 0x84 and runs the same chain of
 * helpers: the routine at 0x801C953C, func_801CDE10, func_801D0A00 and polarPlacePartsList. It
 * then checks fields 0xB0 and 0xB4 to decide whether to move on. Most paths end in a shared tail
 * that copies facing into each listed child and stores 0xB0 and 0xB4 to two global words.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBlade_no2(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;

        // Reserves 0x90 bytes of emulated stack. RA and S0–S4 are saved at the top of it and
        // restored at Block_36. SP+0x10 serves as scratch for func_801CE04C, and SP+0x28 holds the
        // step value 9.
        c.SP -= 0x90;
        ram.WriteU32(c.SP + 0x80, c.S2);
        // S2 holds this record's address for the whole call, and every field offset below is
        // relative to it or to a child derived from it.
        c.S2 = c.A0;
        ram.WriteU32(c.SP + 0x8C, c.RA);
        ram.WriteU32(c.SP + 0x88, c.S4);
        ram.WriteU32(c.SP + 0x84, c.S3);
        ram.WriteU32(c.SP + 0x7C, c.S1);
        ram.WriteU32(c.SP + 0x78, c.S0);
        // First pre-check: when state 0x2C is odd and either low bit of byte 0x48 is set,
        // func_801CE1E8 is called with 0xE.
        c.V0 = ram.ReadU16(c.S2 + 0x2C);
        c.V0 &= 0x1;
        if (c.V0 != 0) {
            c.V0 = ram.ReadU8(c.S2 + 0x48);
            c.V0 &= 0x3;
            if (c.V0 != 0) {
                c.A0 = 0xE;
                // Before each call, RA is loaded with the address that follows the call, so a
                // callee that reads or saves RA sees the expected return point.
                c.RA = 0x801CC3B0;
                func_801CE1E8_no2(c, m);
            }
        }
        // Second pre-check: bit 0x100 of word 0x34 must be set and the state must be below 0x18.
        // Then a nonzero halfword 0x88 in record 13 (0xA14 = 13 × 0xBC + 0x88) or record 10 (0x7E0
        // = 10 × 0xBC + 0x88) plays sound 0x750 and calls func_801CE1E8 with 0x18.
        c.V0 = ram.ReadU32(c.S2 + 0x34);
        c.V0 &= 0x100;
        if (c.V0 != 0) {
            c.V0 = ram.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 < 0x18 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.S2 + 0xA14);
                if (c.V0 == 0) {
                    c.V0 = ram.ReadU16(c.S2 + 0x7E0);
                    if (c.V0 == 0) {
                        // Only when both halfwords are zero are the sound and the call skipped.
                        goto Block_0;
                    }
                }
                c.A0 = 0x750;
                c.RA = 0x801CC400;
                PlaySfxPositional_no2(c, m);
                c.A0 = 0x18;
                c.RA = 0x801CC408;
                func_801CE1E8_no2(c, m);
            }
        }
        Block_0:
        c.V1 = ram.ReadU16(c.S2 + 0x2C);
        // States 0 through 0x18 go through the table. A state of 0x19 or above skips every block
        // and goes straight to the tail at Block_33.
        c.V0 = c.V1 < 0x19 ? 1U : 0U;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Reads one 32-bit word per state from the table at 0x801B33DC; for example, state 3
            // reads the word at 0x801B33E8. The word read is matched against the known block
            // addresses below.
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = ram.ReadU32(c.At + 0x33DC);
            switch (c.V0) {
                case 0x801CC434:
                    goto Block_1;
                case 0x801CC45C:
                    goto Block_2;
                case 0x801CC49C:
                    goto Block_3;
                case 0x801CC5C0:
                    goto Block_4;
                case 0x801CC5D0:
                    goto Block_5;
                case 0x801CC6CC:
                    goto Block_6;
                case 0x801CC808:
                    goto Block_7;
                case 0x801CCA7C:
                    goto Block_12;
                case 0x801CCC78:
                    goto Block_17;
                case 0x801CCD6C:
                    goto Block_18;
                case 0x801CCDEC:
                    goto Block_19;
                case 0x801CCEB8:
                    goto Block_22;
                case 0x801CD14C:
                    goto Block_33;
                default:
                    // A table word that matches no block is handed to Dispatcher.Call, and this
                    // method returns right after that call.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Setup step: InitializeEntity_no2 is called with 0x80180958, halfword 0x56 is
            // cleared, bytes 0x46 and 0x47 are set to 6, and halfword 0x30 is copied into 0x14.
            // Control then falls into Block_2 in the same call.
            Block_1:
            c.A0 = 0x80180000;
            c.A0 += 0x958;
            c.RA = 0x801CC444;
            InitializeEntity_no2(c, m);
            c.V1 = ram.ReadU16(c.S2 + 0x30);
            c.V0 = 6;
            ram.WriteU16(c.S2 + 0x56, 0);
            ram.WriteU8(c.S2 + 0x46, (byte)c.V0);
            ram.WriteU8(c.S2 + 0x47, (byte)c.V0);
            ram.WriteU16(c.S2 + 0x14, (ushort)c.V1);
            // Waits until bit 0 of UnkCollisionFunc3_no2's result, called with 0x80182C08, is set.
            // Until then only the tail runs each frame.
            Block_2:
            c.A0 = 0x80180000;
            c.A0 += 0x2C08;
            c.RA = 0x801CC46C;
            UnkCollisionFunc3_no2(c, m);
            c.V0 &= 0x1;
            if (c.V0 == 0) {
                goto Block_33;
            }
            c.RA = 0x801CC480;
            // Facing 0x14 becomes the inverse of bit 0 of GetSideToPlayer_no2's result: a result
            // with bit 0 set gives 0, and one with it clear gives 1. The state then advances by
            // one.
            GetSideToPlayer_no2(c, m);
            c.V0 &= 0x1;
            c.V1 = ram.ReadU16(c.S2 + 0x2C);
            c.V0 ^= 0x1;
            ram.WriteU16(c.S2 + 0x14, (ushort)c.V0);
            c.V1 += 0x1;
            ram.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
            goto Block_33;
            // Spawns the child chain from the table at 0x80182C18, which has 10-byte entries. At
            // +0 is the child index, and a zero ends the list. At +2 is the index of the record
            // that the child's 0xA0 will point to, at +4 the value for 0x9E, and at +6 a value
            // that gets 0x200 added for 0x30. At +8 is an offset added to this record's 0x24.
            Block_3:
            c.S4 = 0x80180000;
            c.S4 += 0x2C18;
            // Only the low 16 bits decide the zero test, because sign extension does not change
            // whether they are zero. An empty table creates no children, and S3 stays equal to S2.
            c.V0 = (uint)(short)ram.ReadU16(c.S4);
            c.V1 = ram.ReadU16(c.S4);
            if (c.V0 == 0) {
                c.S3 = c.S2;
            } else {
                c.S3 = c.S2;
                // S1 runs 8 bytes ahead of S4, so S1-6, S1-4, S1-2 and S1 address entry fields +2,
                // +4, +6 and +8.
                c.S1 = c.S4 + 0x8;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Sign-extends the index and multiplies it by 188 (0xBC) in steps: ×3, then
                    // ×16 gives 48x, minus x gives 47x, then ×4 gives 188x. For example, index 2
                    // gives 0x178, so S0 = S2 + 0x178.
                    c.V1 <<= 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 4;
                    c.V0 -= c.V1;
                    c.V0 <<= 2;
                    c.S0 = c.S2 + c.V0;
                    c.A0 = 0x38;
                    c.A1 = c.S0;
                    c.RA = 0x801CC4E4;
                    // CreateEntityFromCurrentEntity_no2 gets 0x38 in A0 and the child's slot
                    // address in A1. The fields are filled only after it returns.
                    CreateEntityFromCurrentEntity_no2(c, m);
                    c.V0 = ram.ReadU16(c.S1 - 0x4);
                    ram.WriteU16(c.S0 + 0x9E, (ushort)c.V0);
                    c.V1 = (uint)(short)ram.ReadU16(c.S1 - 0x6);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 4;
                    c.V0 -= c.V1;
                    c.V0 <<= 2;
                    c.V0 = c.S2 + c.V0;
                    ram.WriteU32(c.S0 + 0xA0, c.V0);
                    c.V0 = ram.ReadU16(c.S1 - 0x2);
                    c.V0 += 0x200;
                    ram.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S2 + 0x24);
                    c.V1 = ram.ReadU16(c.S1);
                    c.S4 += 0xA;
                    // Links the children backwards. Each new child's 0x60 holds the previously
                    // created one, which is S2 for the first, and its 0x5C holds S2. S3 then moves
                    // on to the new child.
                    ram.WriteU32(c.S0 + 0x60, c.S3);
                    c.S3 = c.S0;
                    ram.WriteU32(c.S3 + 0x5C, c.S2);
                    c.V0 += c.V1;
                    ram.WriteU16(c.S3 + 0x24, (ushort)c.V0);
                    // The next entry's index is read before S1 advances, so the loop stops on the
                    // terminating zero without touching a slot for it.
                    c.V0 = (uint)(short)ram.ReadU16(c.S4);
                    c.V1 = ram.ReadU16(c.S4);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 += 0xA;
                }
                c.S1 += 0xA;
            }
            // Two more children are created at the fixed slots 15 (0xB04 = 15 × 0xBC) and 16
            // (0xBC0 = 16 × 0xBC), both with 0x3D. Slot 15 gets 0x9E = 0xC, 0xA0 pointing at
            // record 5 (0x3AC = 5 × 0xBC), 0x30 = 0x13, and 0x24 = own 0x24 + 3.
            c.A0 = 0x3D;
            c.A1 = c.S2 + 0xB04;
            // After the loop, this record's 0x60 points at the last child created, and its own
            // 0x5C is cleared.
            ram.WriteU32(c.S2 + 0x60, c.S3);
            ram.WriteU32(c.S2 + 0x5C, 0);
            c.RA = 0x801CC568;
            CreateEntityFromCurrentEntity_no2(c, m);
            c.A0 = 0x3D;
            c.A1 = c.S2 + 0xBC0;
            c.S1 = 0xC;
            c.V0 = c.S2 + 0x3AC;
            ram.WriteU32(c.S2 + 0xBA4, c.V0);
            c.V0 = ram.ReadU16(c.S2 + 0x24);
            c.S0 = 0x13;
            ram.WriteU16(c.S2 + 0xBA2, (ushort)c.S1);
            ram.WriteU16(c.S2 + 0xB34, (ushort)c.S0);
            c.V0 += 0x3;
            ram.WriteU16(c.S2 + 0xB28, (ushort)c.V0);
            // Slot 16 gets the same fields, except that 0xA0 points at record 8 (0x5E0 = 8 × 0xBC)
            // and 0x24 = own 0x24 − 4. The state then advances by one.
            c.RA = 0x801CC598;
            CreateEntityFromCurrentEntity_no2(c, m);
            c.V1 = ram.ReadU16(c.S2 + 0x2C);
            c.V0 = c.S2 + 0x5E0;
            ram.WriteU32(c.S2 + 0xC60, c.V0);
            c.V0 = ram.ReadU16(c.S2 + 0x24);
            ram.WriteU16(c.S2 + 0xC5E, (ushort)c.S1);
            ram.WriteU16(c.S2 + 0xBF0, (ushort)c.S0);
            c.V1 += 0x1;
            c.V0 -= 0x4;
            ram.WriteU16(c.S2 + 0xBE4, (ushort)c.V0);
            ram.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
            // Calls func_801CE228, then func_801CE1E8 with 5, and falls into Block_5 in the same
            // call.
            Block_4:
            c.RA = 0x801CC5C8;
            func_801CE228_no2(c, m);
            c.A0 = 0x5;
            c.RA = 0x801CC5D0;
            func_801CE1E8_no2(c, m);
            Block_5:
            c.S1 = 0x80180000;
            c.S1 += 0x2D6C;
            c.V1 = ram.ReadU8(c.S2 + 0x84);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2D54;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x2E24;
            c.A2 = 0;
            c.RA = 0x801CC604;
            // The routine at 0x801C953C is reached through the dispatcher with A0 set to the
            // chosen table, A1 to a second table and A2 to zero.
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CC60C;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CC614;
            func_801D0A00_no2(c, m);
            c.RA = 0x801CC61C;
            func_801D0B40_no2(c, m);
            // 0x80182CB8 is the zero-terminated list of child indices that Block_23, Block_31 and
            // the tail also walk.
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CC62C;
            polarPlacePartsList_no2(c, m);
            // A value below 2 in 0xB0 (0 or 1) ends the frame here.
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            c.V0 = c.V0 < 0x2 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = 0x9;
                goto Block_33;
            }
            // This step repeats in Blocks 5, 6 and 9. The value 9 is kept at SP+0x28, and the
            // child whose index is halfword +6 of the chosen table goes to func_801CE04C together
            // with the scratch area at SP+0x10. A nonzero 0x88 on that child means the step fires.
            c.V0 = 0x9;
            ram.WriteU32(c.SP + 0x28, c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x6);
            c.A1 = c.SP + 0x10;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.S0 = c.S2 + c.V0;
            c.A0 = c.S0;
            c.RA = 0x801CC66C;
            func_801CE04C_no2(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x88);
            if (c.V0 == 0) {
                goto Block_33;
            }
            // When the step fires, the halfword read from SP+0x28, where 9 was written as a word,
            // is added to the child's 0x6. Then 0x84 is flipped, so the next frame uses the other
            // table of the pair.
            c.V0 = ram.ReadU16(c.S0 + 0x6);
            c.V1 = ram.ReadU16(c.SP + 0x28);
            c.V0 += c.V1;
            ram.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 0x84);
            c.V0 ^= 0x1;
            ram.WriteU8(c.S2 + 0x84, (byte)c.V0);
            c.RA = 0x801CC6A4;
            func_801CE228_no2(c, m);
            c.A1 = ram.ReadU16(c.S2 + 0x14);
            c.A0 = c.S0;
            c.RA = 0x801CC6B0;
            func_801CE120_no2(c, m);
            c.A0 = c.S0;
            // The result of func_801CE120, called on the child with this record's facing, is
            // stored in own 0x88.
            ram.WriteU16(c.S2 + 0x88, (ushort)c.V0);
            c.RA = 0x801CC6BC;
            func_801D0B78_no2(c, m);
            // A nonzero result from func_801D0B78 is passed to func_801CE1E8 at Block_20. A zero
            // result just ends the frame.
            if (c.V0 != 0) {
                goto Block_20;
            }
            goto Block_33;
            // On sub-step 0 it sets 0xB0 to 1 and moves to sub-step 1, so this happens only on the
            // first frame. It then runs like Block_5 with the tables 0x80182D84/0x80182D94 and
            // 0x80182E5C.
            Block_6:
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            if (c.V0 != 0) {
                c.V1 = 0x1;
            } else {
                c.V1 = 0x1;
                c.V0 = ram.ReadU16(c.S2 + 0x2E);
                ram.WriteU16(c.S2 + 0xB0, (ushort)c.V1);
                c.V0 += 0x1;
                ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            }
            c.S1 = 0x80180000;
            c.S1 += 0x2D94;
            c.V1 = ram.ReadU8(c.S2 + 0x84);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2D84;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x2E5C;
            c.A2 = 0;
            c.RA = 0x801CC720;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CC728;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CC730;
            func_801D0A00_no2(c, m);
            c.RA = 0x801CC738;
            func_801D0B40_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CC748;
            polarPlacePartsList_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            c.V0 = c.V0 < 0x2 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = 0x9;
                goto Block_33;
            }
            c.V0 = 0x9;
            ram.WriteU32(c.SP + 0x28, c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x6);
            c.A1 = c.SP + 0x10;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.S0 = c.S2 + c.V0;
            c.A0 = c.S0;
            c.RA = 0x801CC788;
            func_801CE04C_no2(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x88);
            if (c.V0 == 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S0 + 0x6);
            c.V1 = ram.ReadU16(c.SP + 0x28);
            c.V0 += c.V1;
            ram.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 0x84);
            c.V0 ^= 0x1;
            ram.WriteU8(c.S2 + 0x84, (byte)c.V0);
            c.RA = 0x801CC7C0;
            func_801CE228_no2(c, m);
            c.A1 = ram.ReadU16(c.S2 + 0x14);
            c.A0 = c.S0;
            // Here func_801CE120 is called first with bit 0 of the facing flipped. A nonzero
            // result calls func_801CE1E8 with 6 before the call with the unflipped facing sets
            // 0x88.
            c.A1 ^= 0x1;
            c.RA = 0x801CC7D0;
            func_801CE120_no2(c, m);
            if (c.V0 != 0) {
                c.A0 = 0x6;
                c.RA = 0x801CC7E0;
                func_801CE1E8_no2(c, m);
            }
            c.A1 = ram.ReadU16(c.S2 + 0x14);
            c.A0 = c.S0;
            c.RA = 0x801CC7EC;
            func_801CE120_no2(c, m);
            // Unlike Block_5, func_801D0B78 gets this record rather than the child.
            c.A0 = c.S2;
            ram.WriteU16(c.S2 + 0x88, (ushort)c.V0);
            c.RA = 0x801CC7F8;
            func_801D0B78_no2(c, m);
            if (c.V0 != 0) {
                goto Block_20;
            }
            goto Block_33;
            // Sub-steps in 0x2E: 0 and 1 run the two lead-in tables, 2 sets the velocity in
            // Block_8, and 3 moves in Block_9. Any other value only places parts at Block_11.
            Block_7:
            c.S1 = 0x80180000;
            c.S1 += 0x2D6C;
            c.A1 = ram.ReadU8(c.S2 + 0x84);
            c.A0 = 0x1;
            if (c.A1 == c.A0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2D54;
            }
            c.V1 = ram.ReadU16(c.S2 + 0x2E);
            if (c.V1 == c.A0) {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto Block_11;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x3;
                        goto Block_8;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0) {
                        goto Block_11;
                    }
                    goto Block_9;
                }
                // Sub-step 0 has its own table pair, 0x80182CDC/0x80182CFC, with 0x801830E8.
                c.S1 = 0x80180000;
                c.S1 += 0x2CFC;
                if (c.A1 == c.A0) {
                    c.S1 = 0x80180000;
                    c.S1 += 0x2CDC;
                }
                c.A0 = c.S1;
                c.A1 = 0x80180000;
                c.A1 += 0x30E8;
                c.A2 = 0;
                c.RA = 0x801CC898;
                Dispatcher.Call(c, m, 0x801C953C);
                c.A0 = c.S1;
                c.RA = 0x801CC8A0;
                func_801CDE10_no2(c, m);
                c.A0 = c.S1;
                c.RA = 0x801CC8A8;
                func_801D0A00_no2(c, m);
                c.RA = 0x801CC8B0;
                func_801D0B40_no2(c, m);
                // When 0xB0 and 0xB4 are both zero, 0x2E is bumped here and bumped again at
                // Block_10, so sub-step 0 goes to 2. Otherwise it goes to 1, so sub-step 0 always
                // lasts a single frame.
                c.V0 = ram.ReadU16(c.S2 + 0xB0);
                if (c.V0 == 0) {
                    c.V0 = ram.ReadU16(c.S2 + 0xB4);
                    if (c.V0 == 0) {
                        c.V0 = ram.ReadU16(c.S2 + 0x2E);
                        c.V0 += 0x1;
                        ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                    }
                }
                c.V0 = ram.ReadU16(c.S2 + 0x2E);
                c.V0 += 0x1;
                goto Block_10;
            }
            // Sub-step 1 uses 0x80182F24 and moves on to 2 only once 0xB4 and 0xB0 are both zero.
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x2F24;
            c.A2 = 0;
            c.RA = 0x801CC900;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CC908;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CC910;
            func_801D0A00_no2(c, m);
            c.RA = 0x801CC918;
            func_801D0B40_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                goto Block_11;
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_11;
            }
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            c.V0 += 0x1;
            goto Block_10;
            // Word 0x8 becomes 0x00028000 when facing 0x14 is nonzero and 0xFFFD8000 (−0x28000)
            // when it is zero. Word 0xC becomes −0x10000, and then the sub-step goes to 3.
            Block_8:
            c.V0 = ram.ReadU16(c.S2 + 0x14);
            if (c.V0 != 0) {
                c.V0 = 0x20000;
            } else {
                c.V0 = 0x20000;
                c.V0 = 0xFFFD0000;
            }
            c.V0 |= 0x8000;
            ram.WriteU32(c.S2 + 0x8, c.V0);
            c.V0 = 0xFFFF0000;
            ram.WriteU32(c.S2 + 0xC, c.V0);
            c.RA = 0x801CC96C;
            func_801CE228_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            c.V0 += 0x1;
            ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            Block_9:
            c.RA = 0x801CC984;
            // Each frame MoveEntity_no2 runs first, and then 0x1600 is added to word 0xC. Starting
            // from −0x10000, word 0xC turns positive after 12 frames: −0x10000 + 12 × 0x1600 =
            // 0x800.
            MoveEntity_no2(c, m);
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x2F44;
            c.V0 = ram.ReadU32(c.S2 + 0xC);
            c.A2 = 0;
            c.V0 += 0x1600;
            ram.WriteU32(c.S2 + 0xC, c.V0);
            c.RA = 0x801CC9A4;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CC9AC;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CC9B4;
            // In this sub-step, func_801CE3FC takes the place of func_801D0A00.
            func_801CE3FC_no2(c, m);
            c.RA = 0x801CC9BC;
            func_801D0B40_no2(c, m);
            c.A1 = c.SP + 0x10;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0x6);
            c.V0 = 0x9;
            ram.WriteU32(c.SP + 0x28, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.S0 = c.S2 + c.V0;
            c.A0 = c.S0;
            c.RA = 0x801CC9EC;
            func_801CE04C_no2(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x88);
            if (c.V0 == 0) {
                goto Block_11;
            }
            // When the step fires, sound 0x648 plays and the same bookkeeping as in Block_5
            // follows.
            c.A0 = 0x648;
            c.RA = 0x801CCA04;
            PlaySfxPositional_no2(c, m);
            c.V0 = ram.ReadU16(c.S0 + 0x6);
            c.V1 = ram.ReadU16(c.SP + 0x28);
            c.V0 += c.V1;
            ram.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 0x84);
            c.V0 ^= 0x1;
            ram.WriteU8(c.S2 + 0x84, (byte)c.V0);
            c.RA = 0x801CCA2C;
            func_801CE228_no2(c, m);
            c.A1 = ram.ReadU16(c.S2 + 0x14);
            c.A0 = c.S0;
            c.RA = 0x801CCA38;
            func_801CE120_no2(c, m);
            c.A0 = c.S0;
            ram.WriteU16(c.S2 + 0x88, (ushort)c.V0);
            c.RA = 0x801CCA44;
            func_801D0B78_no2(c, m);
            // A nonzero result from func_801D0B78 goes to func_801CE1E8 and leaves the sub-step at
            // 3. A zero result sets 0x2E back to 1 through Block_10.
            if (c.V0 != 0) {
                c.A0 = c.V0;
                c.RA = 0x801CCA54;
                func_801CE1E8_no2(c, m);
                goto Block_11;
            }
            c.V0 = 0x1;
            Block_10:
            ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            // Shared end of Block_7: places the parts from the list and then runs the tail.
            Block_11:
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCA74;
            polarPlacePartsList_no2(c, m);
            goto Block_33;
            // Sub-steps: 0 sets up the children in Block_13 and continues as 1, 1 waits, 2 runs
            // Block_14, and 3 runs Block_15. Any other value goes to the tail. The tables are the
            // pair 0x80182CDC/0x80182CFC.
            Block_12:
            c.S1 = 0x80180000;
            c.S1 += 0x2CFC;
            c.V0 = ram.ReadU8(c.S2 + 0x84);
            c.S0 = 0x1;
            if (c.V0 == c.S0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2CDC;
            }
            c.V1 = ram.ReadU16(c.S2 + 0x2E);
            if (c.V1 == c.S0) {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 0x1;
                        goto Block_13;
                    }
                    c.V0 = 0x1;
                    goto Block_33;
                }
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.V0 = 0x3;
                    goto Block_14;
                }
                c.V0 = 0x3;
                if (c.V1 == c.V0) {
                    c.A0 = c.S1;
                    goto Block_15;
                }
                c.A0 = c.S1;
                goto Block_33;
                // Sets byte 0x8D of slot 15 (0xB91) and slot 16 (0xC4D) to 1, clears own 0x8D, and
                // moves to sub-step 1.
                Block_13:
                c.V1 = ram.ReadU16(c.S2 + 0x2E);
                ram.WriteU8(c.S2 + 0xB91, (byte)c.V0);
                ram.WriteU8(c.S2 + 0xC4D, (byte)c.V0);
                ram.WriteU8(c.S2 + 0x8D, (byte)0);
                c.V1 += 0x1;
                ram.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x3090;
            c.A2 = 0;
            c.RA = 0x801CCB0C;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCB14;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CCB1C;
            func_801D0A00_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCB2C;
            polarPlacePartsList_no2(c, m);
            // A nonzero byte 0x48 of slot 16 (0xC08 = 0xBC0 + 0x48) sets own 0x8D to 1. Nothing in
            // this sub-step clears it again.
            c.V0 = ram.ReadU8(c.S2 + 0xC08);
            if (c.V0 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                ram.WriteU8(c.S2 + 0x8D, (byte)c.V0);
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                goto Block_33;
            }
            // Once 0xB0 and 0xB4 are zero, own 0x8D picks the next sub-step: set gives 3, and
            // clear gives 2.
            c.V0 = ram.ReadU8(c.S2 + 0x8D);
            if (c.V0 == 0) {
                c.V0 = 0x3;
            } else {
                c.V0 = 0x3;
                ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                goto Block_33;
            }
            c.V0 = 0x2;
            ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            goto Block_33;
            // Sound 0x66E plays on any frame where 0xB0 equals 1 (S0 still holds 1 from Block_12)
            // and 0xB4 is zero.
            Block_14:
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x30C0;
            c.A2 = 0;
            c.RA = 0x801CCB98;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCBA0;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CCBA8;
            func_801D0A00_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 == c.S0) {
                c.V0 = ram.ReadU16(c.S2 + 0xB4);
                if (c.V0 == 0) {
                    c.A0 = 0x66E;
                    c.RA = 0x801CCBD0;
                    PlaySfxPositional_no2(c, m);
                }
            }
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCBE0;
            polarPlacePartsList_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                goto Block_33;
            }
            // When finished, this clears the slot 15 and 16 bytes 0x8D set in Block_13, and
            // Block_30 moves 0x2E from 2 to 3.
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            ram.WriteU8(c.S2 + 0xB91, (byte)0);
            ram.WriteU8(c.S2 + 0xC4D, (byte)0);
            goto Block_30;
            // A0 still holds the table chosen in Block_12. When 0xB0 and 0xB4 are both zero,
            // Block_16 decides the next state.
            Block_15:
            c.A1 = 0x80180000;
            c.A1 += 0x2DCC;
            c.A2 = 0;
            c.RA = 0x801CCC20;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCC28;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CCC30;
            func_801D0A00_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCC40;
            polarPlacePartsList_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                c.A0 = c.S2;
                goto Block_33;
            }
            c.A0 = c.S2;
            // Shared exit for Blocks 15, 17 and 18: func_801D0B78 runs on this record. A nonzero
            // result goes to func_801CE1E8 with that value, and zero goes to func_801CE1E8 with 5.
            Block_16:
            Interrupts.Poll(c, m);
            c.RA = 0x801CCC68;
            func_801D0B78_no2(c, m);
            if (c.V0 != 0) {
                goto Block_20;
            }
            goto Block_21;
            // Plays sound 0x74E on the first frame only, using the move of sub-step 0 to 1 as the
            // once-only marker.
            Block_17:
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            if (c.V0 == 0) {
                c.A0 = 0x74E;
                c.RA = 0x801CCC90;
                PlaySfxPositional_no2(c, m);
                c.V0 = ram.ReadU16(c.S2 + 0x2E);
                c.V0 += 0x1;
                ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            }
            c.S1 = 0x80180000;
            c.S1 += 0x2D38;
            c.V1 = ram.ReadU8(c.S2 + 0x84);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2D1C;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x3158;
            c.A2 = 0;
            c.RA = 0x801CCCD4;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCCDC;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CCCE4;
            func_801D0A00_no2(c, m);
            c.RA = 0x801CCCEC;
            func_801D0B40_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCCFC;
            polarPlacePartsList_no2(c, m);
            // The record whose index is halfword +0xA of the chosen table gets its 0x8D set to 1
            // on every frame. The byte is cleared just before leaving through Block_16.
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0xA);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.S0 = c.S2 + c.V0;
            c.V0 = 0x1;
            ram.WriteU8(c.S0 + 0x8D, (byte)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                c.A0 = c.S2;
                goto Block_33;
            }
            c.A0 = c.S2;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 0xA);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.S0 = c.S2 + c.V0;
            ram.WriteU8(c.S0 + 0x8D, (byte)0);
            goto Block_16;
            // Only 0xB4 is checked here. When it is zero, own 0x88 is cleared and bit 0 of facing
            // 0x14 is flipped before Block_16.
            Block_18:
            c.S1 = 0x80180000;
            c.S1 += 0x2D6C;
            c.V1 = ram.ReadU8(c.S2 + 0x84);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2D54;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x2F84;
            c.A2 = 0;
            c.RA = 0x801CCDA0;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCDA8;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CCDB0;
            func_801D0A00_no2(c, m);
            c.RA = 0x801CCDB8;
            func_801D0B40_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCDC8;
            polarPlacePartsList_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                c.A0 = c.S2;
                goto Block_33;
            }
            c.A0 = c.S2;
            c.V0 = ram.ReadU16(c.S2 + 0x14);
            ram.WriteU16(c.S2 + 0x88, (ushort)0);
            c.V0 ^= 0x1;
            ram.WriteU16(c.S2 + 0x14, (ushort)c.V0);
            goto Block_16;
            // Sound 0x74F plays on the first frame, and then the table pair 0x80182CDC/0x80182CFC
            // runs with 0x801831B4.
            Block_19:
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            if (c.V0 == 0) {
                c.A0 = 0x74F;
                c.RA = 0x801CCE04;
                PlaySfxPositional_no2(c, m);
                c.V0 = ram.ReadU16(c.S2 + 0x2E);
                c.V0 += 0x1;
                ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            }
            c.S1 = 0x80180000;
            c.S1 += 0x2CFC;
            c.V1 = ram.ReadU8(c.S2 + 0x84);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2CDC;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x31B4;
            c.A2 = 0;
            c.RA = 0x801CCE48;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCE50;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CCE58;
            func_801D0A00_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCE68;
            polarPlacePartsList_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.A0 = c.S2;
            c.RA = 0x801CCE90;
            func_801D0B78_no2(c, m);
            // A zero result from func_801D0B78 leads to Block_21, which calls func_801CE1E8 with
            // 5.
            if (c.V0 == 0) {
                goto Block_21;
            }
            // Any path that reaches here carries a nonzero func_801D0B78 result in V0, and that
            // result becomes the argument.
            Block_20:
            c.A0 = c.V0;
            c.RA = 0x801CCEA0;
            func_801CE1E8_no2(c, m);
            goto Block_33;
            Block_21:
            c.A0 = 0x5;
            c.RA = 0x801CCEB0;
            func_801CE1E8_no2(c, m);
            goto Block_33;
            // Sub-steps 0x2E 0–5 go through the second table at 0x801B3444. Six and above go to
            // the tail.
            Block_22:
            c.V1 = ram.ReadU16(c.S2 + 0x2E);
            c.V0 = c.V1 < 0x6 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto Block_33;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = ram.ReadU32(c.At + 0x3444);
            switch (c.V0) {
                case 0x801CCEE4:
                    goto Block_23;
                case 0x801CCF38:
                    goto Block_26;
                case 0x801CCFD0:
                    goto Block_27;
                case 0x801CD050:
                    goto Block_28;
                case 0x801CD080:
                    goto Block_31;
                case 0x801CD0E8:
                    goto Block_32;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Clears field 0x3C of every listed child and of this record, then advances the
            // sub-step and falls into Block_26 in the same call.
            Block_23:
            c.S1 = 0x80180000;
            c.S1 += 0x2CB8;
            // Each halfword at 0x80182CB8 is a child index, and a zero ends the list. With an
            // empty list, only own 0x3C is cleared.
            while (true) {
                c.V0 = (uint)(short)ram.ReadU16(c.S1);
                c.V1 = ram.ReadU16(c.S1);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.V1 << 16;
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 4;
                c.V1 -= c.V0;
                c.V1 <<= 2;
                c.S0 = c.S2 + c.V1;
                c.S1 += 0x2;
                ram.WriteU16(c.S0 + 0x3C, (ushort)0);
            }
            c.V0 = c.V1 << 16;
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            ram.WriteU16(c.S2 + 0x3C, (ushort)0);
            c.V0 += 0x1;
            ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            Block_26:
            c.S1 = 0x80180000;
            c.S1 += 0x2CFC;
            c.V1 = ram.ReadU8(c.S2 + 0x84);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.S1 = 0x80180000;
                c.S1 += 0x2CDC;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x3248;
            c.A2 = 0;
            c.RA = 0x801CCF6C;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCF74;
            func_801CDE10_no2(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CCF7C;
            func_801D0A00_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CCF8C;
            polarPlacePartsList_no2(c, m);
            // Sound 0x646 plays when 0xB0 equals exactly 3 and 0xB4 is zero.
            c.V1 = ram.ReadU16(c.S2 + 0xB0);
            c.V0 = 0x3;
            if (c.V1 == c.V0) {
                c.V0 = ram.ReadU16(c.S2 + 0xB4);
                if (c.V0 == 0) {
                    c.A0 = 0x646;
                    c.RA = 0x801CCFB4;
                    PlaySfxPositional_no2(c, m);
                }
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_33;
            }
            // When 0xB0 is zero, Block_29 advances the sub-step only if 0xB4 is also zero.
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            goto Block_29;
            // Uses the single table 0x80182DA4 instead of the pair chosen by 0x84, and
            // polarPlacePartsWithAngvel_no2 instead of the three usual helpers.
            Block_27:
            c.S1 = 0x80180000;
            c.S1 += 0x2DA4;
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 += 0x3270;
            c.A2 = 0;
            c.RA = 0x801CCFEC;
            Dispatcher.Call(c, m, 0x801C953C);
            c.A0 = c.S1;
            c.RA = 0x801CCFF4;
            polarPlacePartsWithAngvel_no2(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x2CB8;
            c.RA = 0x801CD004;
            polarPlacePartsList_no2(c, m);
            c.V0 = ram.ReadU16(c.S2 + 0xB0);
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S2 + 0xB4);
            if (c.V0 != 0) {
                goto Block_33;
            }
            // When finished: sound 0x625 plays, byte 0x8C of slot 15 (0xB90) is set to 1, and its
            // 0x9C and 0x1E are set to 0x400. Own counter 0x80 is loaded with 0x20 for Block_28.
            c.A0 = 0x625;
            c.RA = 0x801CD02C;
            PlaySfxPositional_no2(c, m);
            c.V0 = 0x1;
            ram.WriteU8(c.S2 + 0xB90, (byte)c.V0);
            c.V0 = 0x400;
            ram.WriteU16(c.S2 + 0xBA0, (ushort)c.V0);
            ram.WriteU16(c.S2 + 0xB22, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            c.V1 = 0x20;
            ram.WriteU16(c.S2 + 0x80, (ushort)c.V1);
            goto Block_30;
            // Counts 0x80 down by one per call. Only its low 16 bits are tested, so a start of
            // 0x20 advances after 32 calls, while a start of 0 wraps to 0xFFFF.
            Block_28:
            c.V0 = ram.ReadU16(c.S2 + 0x80);
            c.V0 -= 0x1;
            ram.WriteU16(c.S2 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            Block_29:
            if (c.V0 != 0) {
                goto Block_33;
            }
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            Block_30:
            c.V0 += 0x1;
            ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            goto Block_33;
            // Puts every listed child into state 0x18 with sub-step 0, loads 0x40 into counter
            // 0x80, and advances into Block_32.
            Block_31:
            c.S1 = 0x80180000;
            c.S1 += 0x2CB8;
            c.V0 = (uint)(short)ram.ReadU16(c.S1);
            c.V1 = ram.ReadU16(c.S1);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 16;
            } else {
                c.V0 = c.V1 << 16;
                c.A0 = 0x18;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V1 <<= 4;
                    c.V1 -= c.V0;
                    c.V1 <<= 2;
                    c.S0 = c.S2 + c.V1;
                    c.S1 += 0x2;
                    ram.WriteU16(c.S0 + 0x2C, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 0x2E, (ushort)0);
                    c.V0 = (uint)(short)ram.ReadU16(c.S1);
                    c.V1 = ram.ReadU16(c.S1);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = c.V1 << 16;
            }
            c.V0 = ram.ReadU16(c.S2 + 0x2E);
            c.V1 = 0x40;
            ram.WriteU16(c.S2 + 0x80, (ushort)c.V1);
            c.V0 += 0x1;
            ram.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            // On any call where the word at 0x8003C998 has its low three bits clear, the routine
            // at 0x801B8714 runs. Bit 0 of its result picks sound 0x65B when set and 0x657 when
            // clear.
            Block_32:
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x3668);
            c.V0 &= 0x7;
            if (c.V0 == 0) {
                c.RA = 0x801CD108;
                Dispatcher.Call(c, m, 0x801B8714);
                c.V0 &= 0x1;
                if (c.V0 == 0) {
                    c.A0 = 0x657;
                } else {
                    c.A0 = 0x657;
                    c.A0 = 0x65B;
                }
                c.RA = 0x801CD120;
                PlaySfxPositional_no2(c, m);
            }
            // After 0x40 calls the counter reaches zero and DestroyEntity_no2 runs on this record.
            // This block always skips the tail.
            c.V0 = ram.ReadU16(c.S2 + 0x80);
            c.V0 -= 0x1;
            ram.WriteU16(c.S2 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto Block_36;
            }
            c.A0 = c.S2;
            c.RA = 0x801CD144;
            DestroyEntity_no2(c, m);
            goto Block_36;
        }
        // Common tail: each listed child gets byte 0xA8 cleared and this record's facing 0x14
        // copied in, so the children always match the parent's final facing for the frame.
        Block_33:
        c.S1 = 0x80180000;
        c.S1 += 0x2CB8;
        while (true) {
            c.V0 = (uint)(short)ram.ReadU16(c.S1);
            c.V1 = ram.ReadU16(c.S1);
            if (c.V0 == 0) {
                break;
            }
            Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.S0 = c.S2 + c.V0;
            c.V0 = ram.ReadU16(c.S2 + 0x14);
            c.S1 += 0x2;
            ram.WriteU8(c.S0 + 0xA8, (byte)0);
            ram.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        }
        // 0xB0 and 0xB4 are widened to words and stored at 0x8006C388 and 0x8006C390, after every
        // block that reaches the tail.
        c.V0 = ram.ReadU16(c.S2 + 0xB0);
        c.At = 0x80070000;
        ram.WriteU32(c.At - 0x3C78, c.V0);
        c.V0 = ram.ReadU16(c.S2 + 0xB4);
        c.At = 0x80070000;
        ram.WriteU32(c.At - 0x3C70, c.V0);
        // Restores RA and S0–S4 from the slots written at entry and releases the 0x90-byte frame.
        // Every path except the unmatched-table return ends here.
        Block_36:
        c.RA = ram.ReadU32(c.SP + 0x8C);
        c.S4 = ram.ReadU32(c.SP + 0x88);
        c.S3 = ram.ReadU32(c.SP + 0x84);
        c.S2 = ram.ReadU32(c.SP + 0x80);
        c.S1 = ram.ReadU32(c.SP + 0x7C);
        c.S0 = ram.ReadU32(c.SP + 0x78);
        c.SP += 0x90;
    }
}
