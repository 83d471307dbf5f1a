/*
 * Runs one frame of an effect entity whose address arrives in A0 and stays in S1. It copies two
 * coordinates and a flag from globals near 0x800762DA, finds frame geometry through two pointer
 * tables, then advances a state machine kept in the halfword at entity+0x2C. State 0 allocates a
 * primitive and picks a starting scale, 1 grows the scale, 2 shrinks it, and 3 counts down to
 * removal. Most frames end by filling the primitive's corners, texture coordinates and scaled
 * colours and passing it to the routine whose pointer sits at 0x8003C7F0. func_801CBC80 is a
 * separate epilogue that unwinds a 0xE0-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Restores RA, FP and S7 down to S0 from SP+0xDC down to SP+0xB8, then releases the
        /// 0xE0-byte frame. It does not jump through RA; it only leaves the reloaded value in c.RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CBC80(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.RA = a.ReadU32(c.SP + 0xDC);
            c.FP = a.ReadU32(c.SP + 0xD8);
            c.S7 = a.ReadU32(c.SP + 0xD4);
            c.S6 = a.ReadU32(c.SP + 0xD0);
            c.S5 = a.ReadU32(c.SP + 0xCC);
            c.S4 = a.ReadU32(c.SP + 0xC8);
            c.S3 = a.ReadU32(c.SP + 0xC4);
            c.S2 = a.ReadU32(c.SP + 0xC0);
            c.S1 = a.ReadU32(c.SP + 0xBC);
            c.S0 = a.ReadU32(c.SP + 0xB8);
            // Must come after every load, because each load addresses its slot from the old SP.
            c.SP = c.SP + 0xE0;
        }


        /// <summary>
        /// The entity's fields +0x1A, +0x1C, +0x20, +0x22, +0x64, +0x80 and +0x90 carry state from
        /// one frame to the next, so their meaning depends on the current step at +0x2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDopplegangerOutline_rbo5(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // S1 is stored first because the next line overwrites it with the entity pointer; the
            // other callee-saved registers are stored a few lines later.
            c.SP = c.SP - 0x58;
            a.WriteU32(c.SP + 0x34, c.S1);
            c.S1 = c.A0;
            // Builds the mask 0x01000007, tested against the word at 0x801D434C.
            c.V1 = 0x1000000;
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 0x434C);
            c.V1 = c.V1 | 0x7;
            a.WriteU32(c.SP + 0x54, c.RA);
            a.WriteU32(c.SP + 0x50, c.FP);
            a.WriteU32(c.SP + 0x4C, c.S7);
            a.WriteU32(c.SP + 0x48, c.S6);
            a.WriteU32(c.SP + 0x44, c.S5);
            a.WriteU32(c.SP + 0x40, c.S4);
            a.WriteU32(c.SP + 0x3C, c.S3);
            a.WriteU32(c.SP + 0x38, c.S2);
            c.V0 = c.V0 & c.V1;
            // If any of the four mask bits is set, control leaves both branches and falls through
            // to Destroy, so the entity is removed without drawing.
            if (c.V0 != 0)
            {
                a.WriteU32(c.SP + 0x30, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 0x30, c.S0);
                // S0 keeps 0x8007632C after this test; InitPrims later subtracts 0x30 from it to
                // reach the halfword at 0x800762FC.
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x632C;
                c.V0 = (uint)(short)a.ReadU16(c.S0);
                // A zero signed halfword at 0x8007632C also falls through to Destroy.
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16(c.V0 + 0x632E);
                    c.V0 = c.V0 & 0x7FFF;
                    // A zero value in the low 15 bits of the halfword at 0x8007632E is the third
                    // way to fall through to Destroy. A nonzero value indexes the frame table
                    // below.
                    if (c.V0 != 0)
                    {
                        // Every frame overwrites entity+0x2, +0x6 and +0x14 from the globals, so
                        // the entity follows them rather than keeping its own motion.
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU16(c.V0 + 0x62DA);
                        a.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU16(c.V0 + 0x62DE);
                        // S3 and S7 (read later) hold these copies as the starting x and y for the
                        // corner maths in Draw.
                        c.S3 = a.ReadU16(c.S1 + 0x2);
                        a.WriteU16(c.S1 + 0x6, (ushort)c.V0);
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU16(c.V0 + 0x62EC);
                        a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU16(c.V0 + 0x632E);
                        c.S7 = a.ReadU16(c.S1 + 0x6);
                        c.V0 = c.V0 & 0x7FFF;
                        // Each table entry is a 4-byte pointer. For example, index 3 reads the
                        // word at 0x801B0B50 + 0xC = 0x801B0B5C.
                        c.V0 = c.V0 << 2;
                        c.At = 0x801B0000;
                        c.At = c.At + c.V0;
                        c.A0 = a.ReadU32(c.At + 0xB50);
                        c.A1 = 0x80070000;
                        c.A1 = a.ReadU16(c.A1 + 0x62F6);
                        // The record gives an index at +0, an x offset at +2 (T1) and a y offset
                        // at +4 (T0). The index's low 15 bits select a pointer into a second table
                        // at 0x80184434.
                        c.V0 = a.ReadU16(c.A0);
                        c.A0 = c.A0 + 0x2;
                        c.T1 = a.ReadU16(c.A0);
                        c.V0 = c.V0 & 0x7FFF;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU32(c.At + 0x4434);
                        c.T0 = a.ReadU16(c.A0 + 0x2);
                        // Bytes 0 to 3 of the record reached through the second table: byte 0 sets
                        // the width, byte 1 the height, byte 2 adds to the x offset and byte 3
                        // adds to the y offset.
                        c.A2 = a.ReadU8(c.V0);
                        c.V1 = a.ReadU8(c.V0 + 0x1);
                        c.A3 = a.ReadU8(c.V0 + 0x2);
                        c.A0 = a.ReadU8(c.V0 + 0x3);
                        a.WriteU16(c.S1 + 0x1E, (ushort)c.A1);
                        // FP is byte 0 plus 4 and later serves as the right-hand u coordinate. The
                        // value saved as width is (FP & 0xFF) - 4, so byte 0 = 0x20 gives FP =
                        // 0x24 and width 0x20, while bytes 0xFC and above wrap.
                        c.FP = c.A2 + 0x4;
                        c.V1 = c.V1 + 0x1;
                        c.V0 = c.FP & 0xFF;
                        c.V0 = c.V0 - 0x4;
                        c.V1 = c.V1 & 0xFF;
                        c.V1 = c.V1 - 0x1;
                        a.WriteU16(c.SP + 0x20, (ushort)c.V0);
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU8(c.V0 + 0x62F1);
                        c.T0 = c.T0 + c.A0;
                        a.WriteU16(c.SP + 0x28, (ushort)c.V1);
                        a.WriteU16(c.SP + 0x18, (ushort)c.T0);
                        c.V1 = a.ReadU16(c.S1 + 0x30);
                        // The byte from 0x800762F1 with its low two bits forced on goes to
                        // entity+0x19 and is later passed in A3 to the draw routine.
                        c.V0 = c.V0 | 0x3;
                        // S5 takes bits 8 to 14 of entity+0x30. It selects a colour record and
                        // also indexes each of the three jump tables below.
                        c.V1 = c.V1 & 0x7F00;
                        c.V1 = c.V1 >> 8;
                        c.S5 = c.V1;
                        c.A0 = c.V1;
                        c.A1 = c.V1 << 2;
                        a.WriteU8(c.S1 + 0x19, (byte)c.V0);
                        // Computes (S5*4 + S5)*2 = S5*10, so each colour record is 10 bytes. For
                        // example, S5 = 2 gives S4 = 0x80181C14.
                        c.V0 = c.A1 + c.A0;
                        c.V0 = c.V0 << 1;
                        c.V1 = 0x80180000;
                        c.V1 = c.V1 + 0x1C00;
                        c.S4 = c.V0 + c.V1;
                        c.V1 = a.ReadU16(c.S1 + 0x2C);
                        c.V0 = 0x1;
                        uint target;
                        // Branches on the step. Every path first sets S6 to the record's x offset
                        // plus byte 2, which Draw needs.
                        if (c.V1 == c.V0)
                        {
                            c.S6 = c.T1 + c.A3;
                        }
                        else
                        {
                            c.S6 = c.T1 + c.A3;
                            // The step comes from a 16-bit read, so it is never negative; among
                            // values below 2, only 0 reaches this test after step 1 has already
                            // branched off.
                            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                if (c.V1 == 0)
                                {
                                    // A0 = 4 becomes the first argument of the allocation call in
                                    // InitPrims.
                                    c.A0 = 0x4;
                                    goto InitPrims;
                                }

                                c.A0 = 0x4;
                                goto Draw;
                            }

                            c.V0 = 0x2;
                            // Step 2 goes to Shrink.
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 0x3;
                                goto Shrink;
                            }

                            c.V0 = 0x3;
                            // Steps above 3 only draw and never change state.
                            if (c.V1 != c.V0)
                            {
                                goto Draw;
                            }

                            goto CountDown;
                        // Calls the routine at 0x8003C7B8 with A0 = 4 and A1 = 1. Its 16-bit
                        // result is either a primitive index or -1.
                        InitPrims:
                            c.V0 = 0x80040000;
                            c.V0 = a.ReadU32(c.V0 - 0x3848);
                            c.A1 = 0x1;
                            c.RA = 0x801CBE7C;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 0xFFFFFFFF;
                            // A result of -1 is still stored at +0x64 before the entity is
                            // destroyed, so the field never holds a stale index after a failed
                            // allocation.
                            if (c.V0 == c.V1)
                            {
                                a.WriteU32(c.S1 + 0x64, c.V0);
                                goto Destroy;
                            }

                            a.WriteU32(c.S1 + 0x64, c.V0);
                            c.S2 = 0;
                            c.A1 = 0x10;
                            c.A0 = c.S0 - 0x30;
                            c.V1 = a.ReadU32(c.S1 + 0x64);
                            c.V0 = 0x10800000;
                            // Writes the constant 0x10800000 into entity+0x34 once, at allocation.
                            a.WriteU32(c.S1 + 0x34, c.V0);
                            // Multiplies the index by 0x34 through ((v*3)*4 + v)*4 = 52v and adds
                            // the base 0x80086FEC. For example, index 2 gives 0x80087054.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000;
                            c.V1 = c.V1 + 0x6FEC;
                            c.S0 = c.V0 + c.V1;
                            // S2 starts at 0 and becomes 1 inside the body, so the loop runs
                            // exactly once.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                a.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
                                c.V0 = a.ReadU16(c.S4 + 0x6);
                                a.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.A0);
                                c.V0 = c.V0 + 0x2;
                                a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S4 + 0x8);
                                c.S2 = c.S2 + 0x1;
                                c.V0 = c.V0 + 0x6;
                                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                // Each primitive holds the address of the next one in its first
                                // word. The draw loop starts again from +0x64, so this value of S0
                                // is not used afterwards.
                                c.S0 = a.ReadU32(c.S0 + 0x0);
                                if ((int)c.S2 > 0)
                                {
                                    break;
                                }

                                c.V1 = c.S5;
                            }

                            c.V1 = c.S5;
                            // Only S5 values 0 to 0x16 index the 0x801B30B8 table. A larger S5
                            // skips the scale and palette setup but still advances the step.
                            c.V0 = (c.V1 < 0x17) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 << 2;
                            }
                            else
                            {
                                c.V0 = c.V1 << 2;
                                c.At = 0x801B0000;
                                c.At = c.At + c.V0;
                                c.V0 = a.ReadU32(c.At + 0x30B8);
                                target = c.V0;
                                // The loaded word is compared with four known addresses and mapped
                                // to local labels. Any other value is called through Dispatcher,
                                // and this method returns without advancing the step.
                                if (target <= 0x801CBF50)
                                {
                                    if (target == 0x801CBF28)
                                    {
                                        goto SetScale80;
                                    }

                                    if (target == 0x801CBF50)
                                    {
                                        goto SetScaleC0;
                                    }
                                }
                                else
                                {
                                    if (target == 0x801CBF78)
                                    {
                                        goto SetScale100;
                                    }

                                    if (target == 0x801CBFA0)
                                    {
                                        goto SetScaleShifted;
                                    }
                                }

                                Dispatcher.Call(c, m, c.V0);
                                return;
                            // Starting scale 0x80 at +0x90. The fields +0x1A and +0x1C are copied
                            // unchanged from 0x800762F2 and 0x800762F4.
                            SetScale80:
                                c.V0 = 0x80;
                                a.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F2);
                                a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F4);
                                a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                                goto SetPalette;
                            // Same as SetScale80, but the starting scale is 0xC0.
                            SetScaleC0:
                                c.V0 = 0xC0;
                                a.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F2);
                                a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F4);
                                a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                                goto SetPalette;
                            // Same as SetScale80, but the starting scale is 0x100.
                            SetScale100:
                                c.V0 = 0x100;
                                a.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F2);
                                a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F4);
                                a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                                goto SetPalette;
                            // Scale 0x80, with 0x60 added to both copied values. For example,
                            // 0x100 becomes 0x160, which ShrinkToBase later walks back down to
                            // 0x100.
                            SetScaleShifted:
                                c.V0 = 0x80;
                                a.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F2);
                                c.V0 = c.V0 + 0x60;
                                a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62F4);
                                c.V0 = c.V0 + 0x60;
                                a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                            // Copies two more globals into +0x22 and +0x20, and loads 8 into the
                            // frame counter at +0x80 that steps 1 and 3 decrement.
                            SetPalette:
                                c.V0 = 0x80070000;
                                c.V0 = a.ReadU16(c.V0 + 0x62FA);
                                a.WriteU16(c.S1 + 0x22, (ushort)c.V0);
                                c.V1 = 0x80070000;
                                c.V1 = a.ReadU16(c.V1 + 0x62F8);
                                c.V0 = 0x8;
                                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                                a.WriteU16(c.S1 + 0x20, (ushort)c.V1);
                            }

                            // Step 0 always moves to step 1, whether or not the allocation loop
                            // ran.
                            c.V0 = a.ReadU16(c.S1 + 0x2C);
                            c.V0 = c.V0 + 0x1;
                            goto AdvanceStep;
                        }

                        // Step 1. S5 (in A0) must be below 0x17 to index the table at 0x801B3118
                        // with A1 = S5*4; otherwise the entity only draws.
                        c.V0 = (c.A0 < 0x17) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            goto Draw;
                        }

                        c.At = 0x801B0000;
                        c.At = c.At + c.A1;
                        c.V0 = a.ReadU32(c.At + 0x3118);
                        target = c.V0;
                        // Target 0x801CC024 adds 0x10 to the scale each frame, so 8 frames take
                        // 0x80 to 0x100. Target 0x801CC034 leaves the scale alone.
                        if (target != 0x801CC024)
                        {
                            if (target != 0x801CC034)
                            {
                                Dispatcher.Call(c, m, c.V0);
                                return;
                            }
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S1 + 0x90);
                            c.V0 = c.V0 + 0x10;
                            a.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                        }

                        c.V0 = a.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 - 0x1;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                        // Shifting left by 16 tests only the low 16 bits. The step advances on the
                        // frame when the counter reaches 0, so step 1 lasts 8 frames after
                        // SetPalette.
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0)
                        {
                            goto Draw;
                        }

                        c.V0 = a.ReadU16(c.S1 + 0x2C);
                        c.V0 = c.V0 + 0x1;
                        goto AdvanceStep;
                    // Step 2. It indexes the table at 0x801B3178 in the same way and chooses
                    // between two fading rates and a size reset.
                    Shrink:
                        c.V0 = (c.A0 < 0x17) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            goto Draw;
                        }

                        c.At = 0x801B0000;
                        c.At = c.At + c.A1;
                        c.V0 = a.ReadU32(c.At + 0x3178);
                        target = c.V0;
                        if (target != 0x801CC080)
                        {
                            if (target != 0x801CC0B4)
                            {
                                if (target == 0x801CC0E8)
                                {
                                    goto ShrinkToBase;
                                }

                                Dispatcher.Call(c, m, c.V0);
                                return;
                            }
                        }
                        else
                        {
                            // Target 0x801CC080 adds 8 to +0x1A and +0x1C and subtracts 5 from the
                            // scale. Starting at 0x80, the 26th frame leaves -2, and the entity is
                            // destroyed.
                            c.V0 = a.ReadU16(c.S1 + 0x1A);
                            c.V1 = a.ReadU16(c.S1 + 0x90);
                            c.V0 = c.V0 + 0x8;
                            a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 0x1C);
                            c.V1 = c.V1 - 0x5;
                            a.WriteU16(c.S1 + 0x90, (ushort)c.V1);
                            c.V1 = c.V1 << 16;
                            c.V0 = c.V0 + 0x8;
                            // The sign of the scale's low 16 bits decides the outcome: zero or
                            // positive keeps drawing, negative destroys. +0x1C is written on both
                            // paths.
                            if ((int)c.V1 >= 0)
                            {
                                a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                                goto Draw;
                            }

                            a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                            goto Destroy;
                        }

                        // Target 0x801CC0B4 adds 2 to +0x1A and +0x1C and subtracts 0x10 from the
                        // scale. Starting at 0x80, frames show 0x70 down to 0, and the ninth frame
                        // goes negative and destroys.
                        c.V0 = a.ReadU16(c.S1 + 0x1A);
                        c.V1 = a.ReadU16(c.S1 + 0x90);
                        c.V0 = c.V0 + 0x2;
                        a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x1C);
                        c.V1 = c.V1 - 0x10;
                        a.WriteU16(c.S1 + 0x90, (ushort)c.V1);
                        c.V1 = c.V1 << 16;
                        c.V0 = c.V0 + 0x2;
                        if ((int)c.V1 >= 0)
                        {
                            a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                            goto Draw;
                        }

                        a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                        goto Destroy;
                    // Subtracts 8 from +0x1A and +0x1C each frame. Only +0x1A is tested: once its
                    // signed value falls to 0x100 or below, both are clamped to 0x100. For
                    // example, 0x160 reaches 0x100 after 12 frames.
                    ShrinkToBase:
                        c.V0 = a.ReadU16(c.S1 + 0x1A);
                        c.V0 = c.V0 - 0x8;
                        a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x1C);
                        c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x1A);
                        c.V0 = c.V0 - 0x8;
                        c.V1 = ((int)c.V1 < 0x101) ? 1u : 0u;
                        if (c.V1 == 0)
                        {
                            a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                            goto Draw;
                        }

                        a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                        // On reaching the base, the counter is reset to 8 and the step moves to 3,
                        // so the count-down starts on the next frame.
                        c.V0 = 0x100;
                        a.WriteU16(c.S1 + 0x1A, (ushort)c.V0);
                        a.WriteU16(c.S1 + 0x1C, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x2C);
                        c.V1 = 0x8;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                        c.V0 = c.V0 + 0x1;
                    // Shared store of the incremented step. Every transition still draws in the
                    // same frame.
                    AdvanceStep:
                        a.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        goto Draw;
                    // Step 3 decrements the counter. When it hits 0, control drops out of all the
                    // nested blocks into Destroy.
                    CountDown:
                        c.V0 = a.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 - 0x1;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0)
                        {
                            goto Draw;
                        }
                    }
                }
            }

        // Removes the entity and skips both Draw and the func_us_801C4954 call.
        Destroy:
            c.A0 = c.S1;
            c.RA = 0x801CC158;
            DestroyEntity_rbo5(c, m);
            goto Return;
        Draw:
            c.V0 = a.ReadU16(c.S1 + 0x14);
            // When the flag at +0x14 is set, the x offset is subtracted instead of added; the else
            // branch recomputes the subtraction and then overwrites it with the sum.
            if (c.V0 != 0)
            {
                c.V0 = c.S3 - c.S6;
            }
            else
            {
                c.V0 = c.S3 - c.S6;
                c.V0 = c.S3 + c.S6;
            }

            c.S3 = c.V0;
            c.S2 = 0;
            // S6 is the right edge used in mirrored mode. S5 becomes the unmirrored right edge, x
            // + width. S7 becomes y plus the combined y offset.
            c.S6 = c.S3 + 0x1;
            c.T2 = a.ReadU16(c.SP + 0x18);
            c.V1 = a.ReadU32(c.S1 + 0x64);
            c.V0 = c.S7 + c.T2;
            c.T2 = a.ReadU16(c.SP + 0x20);
            c.S7 = c.V0;
            c.V0 = c.S3 + c.T2;
            c.S5 = c.V0;
            // Finds the same primitive as InitPrims did, at 0x80086FEC + 0x34 * index from +0x64.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // As in InitPrims, S2 rises from 0 to 1, so exactly one primitive is filled per frame.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x14);
                // Mirrored mode puts the left edge at x - width + 1 and the right edge at x + 1.
                // For example, x = 100 and width 32 give 69 and 101 when mirrored, and 100 and 132
                // when not.
                if (c.V0 != 0)
                {
                    c.T2 = a.ReadU16(c.SP + 0x20);
                    a.WriteU16(c.S0 + 0x2C, (ushort)c.S6);
                    a.WriteU16(c.S0 + 0x14, (ushort)c.S6);
                    c.V0 = c.S3 - c.T2;
                    c.V0 = c.V0 + 0x1;
                    a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                    a.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.S0 + 0x20, (ushort)c.S3);
                    a.WriteU16(c.S0 + 0x8, (ushort)c.S3);
                    a.WriteU16(c.S0 + 0x2C, (ushort)c.S5);
                    a.WriteU16(c.S0 + 0x14, (ushort)c.S5);
                }

                // Top corners get y and bottom corners get y + height, with the same values in
                // both modes.
                a.WriteU16(c.S0 + 0x16, (ushort)c.S7);
                a.WriteU16(c.S0 + 0xA, (ushort)c.S7);
                c.T2 = a.ReadU16(c.SP + 0x28);
                c.V0 = c.S7 + c.T2;
                a.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x14);
                // The u coordinates swap in mirrored mode: normally left is 4 and right is FP, and
                // mirrored left is FP-1 and right is 3. With FP = 0x24, these are 4 to 0x24, or
                // 0x23 to 3.
                if (c.V0 == 0)
                {
                    c.V0 = c.FP - 0x1;
                }
                else
                {
                    c.V0 = c.FP - 0x1;
                    c.T2 = 0x4;
                    c.V1 = c.T2 - 0x1;
                    a.WriteU8(c.S0 + 0x24, (byte)c.V0);
                    a.WriteU8(c.S0 + 0xC, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x30, (byte)c.V1);
                    a.WriteU8(c.S0 + 0x18, (byte)c.V1);
                    goto SetUv;
                }

                c.T2 = 0x4;
                a.WriteU8(c.S0 + 0x24, (byte)c.T2);
                a.WriteU8(c.S0 + 0xC, (byte)c.T2);
                a.WriteU8(c.S0 + 0x30, (byte)c.FP);
                a.WriteU8(c.S0 + 0x18, (byte)c.FP);
            // The v coordinates run from 1 at the top to height+1 at the bottom.
            SetUv:
                c.T2 = a.ReadU16(c.SP + 0x28);
                c.V0 = c.T2 + 0x1;
                c.T2 = 0x1;
                a.WriteU8(c.S0 + 0x19, (byte)c.T2);
                a.WriteU8(c.S0 + 0xD, (byte)c.T2);
                a.WriteU8(c.S0 + 0x31, (byte)c.V0);
                a.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x2);
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x6);
                c.A3 = a.ReadU8(c.S1 + 0x19);
                // The fifth and sixth arguments go in the outgoing stack slots: the primitive
                // address, then the flag from +0x14. A0 to A3 carry the signed x, the signed y,
                // the entity and the byte at +0x19.
                a.WriteU32(c.SP + 0x10, c.S0);
                c.V0 = a.ReadU16(c.S1 + 0x14);
                a.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3810);
                c.A2 = c.S1;
                c.RA = 0x801CC2A8;
                // The routine at 0x8003C7F0 runs before the colours are written, so the colour
                // bytes below follow whatever it does to the primitive.
                Dispatcher.Call(c, m, c.V0);
                c.V1 = (uint)(short)a.ReadU16(c.S4 + 0x0);
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x90);
                // Multiplies the red component of the colour record by the signed scale in 64-bit
                // arithmetic and keeps LO and HI as the multiply registers would.
                long productR = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)productR;
                c.HI = (uint)(productR >> 32);
                c.V0 = c.LO;
                // Adding 0xFF before the shift makes negative products round toward zero. For
                // example, 0x80 * 0xC0 = 0x6000 gives 0x60, and -0x180 gives -1, stored as byte
                // 0xFF.
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }

                c.V0 = c.V0 >> 8;
                // The same colour byte goes to all four corners, so the primitive is shaded
                // evenly; green and blue follow with the record's +2 and +4 values.
                a.WriteU8(c.S0 + 0x28, (byte)c.V0);
                a.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                a.WriteU8(c.S0 + 0x10, (byte)c.V0);
                a.WriteU8(c.S0 + 0x4, (byte)c.V0);
                c.V1 = (uint)(short)a.ReadU16(c.S4 + 0x2);
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x90);
                long productG = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)productG;
                c.HI = (uint)(productG >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                }

                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 0x29, (byte)c.V0);
                a.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                a.WriteU8(c.S0 + 0x11, (byte)c.V0);
                a.WriteU8(c.S0 + 0x5, (byte)c.V0);
                c.V1 = (uint)(short)a.ReadU16(c.S4 + 0x4);
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x90);
                long productB = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)productB;
                c.HI = (uint)(productB >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0xFF;
                    // The loop counter is incremented on both branches of the rounding test.
                    c.S2 = c.S2 + 0x1;
                }
                else
                {
                    c.S2 = c.S2 + 0x1;
                }

                c.V0 = c.V0 >> 8;
                a.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                a.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                a.WriteU8(c.S0 + 0x12, (byte)c.V0);
                a.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V0 = 0x80070000;
                // Every frame copies the halfword at 0x800762FC plus 2 into +0x26, the field
                // InitPrims first filled from the same source.
                c.V0 = a.ReadU16(c.V0 + 0x62FC);
                c.V0 = c.V0 + 0x2;
                a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S0 + 0x0);
                if ((int)c.S2 > 0)
                {
                    break;
                }

                c.A0 = 0x1;
            }

            // Only frames that draw end with func_us_801C4954(1, 1).
            c.A0 = 0x1;
            c.A1 = 0x1;
            c.RA = 0x801CC36C;
            func_us_801C4954(c, m);
        // Reached from Destroy or after drawing. Restores every register saved on entry and
        // releases the 0x58-byte frame.
        Return:
            c.RA = a.ReadU32(c.SP + 0x54);
            c.FP = a.ReadU32(c.SP + 0x50);
            c.S7 = a.ReadU32(c.SP + 0x4C);
            c.S6 = a.ReadU32(c.SP + 0x48);
            c.S5 = a.ReadU32(c.SP + 0x44);
            c.S4 = a.ReadU32(c.SP + 0x40);
            c.S3 = a.ReadU32(c.SP + 0x3C);
            c.S2 = a.ReadU32(c.SP + 0x38);
            c.S1 = a.ReadU32(c.SP + 0x34);
            c.S0 = a.ReadU32(c.SP + 0x30);
            c.SP = c.SP + 0x58;
        }
    }
}
