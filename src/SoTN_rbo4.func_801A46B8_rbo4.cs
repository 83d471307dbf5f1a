/*
 * Updates one entity whose pointer arrives in A0, driving a small state machine kept in the 16-bit
 * step field at offset 44. The step (0 to 6) picks a target from a word table. Each known target
 * does one job: it builds a linked set of 52-byte drawing records, animates them through the
 * geometry calls (RotMatrix, TransMatrix, RotTransPers4 and others), resizes a central quad from
 * the field at offset 132, moves the entity vertically, or picks an animation entry and resets the
 * step to 0. Several stages fall through into the next, so one call can run more than one stage.
 * Callee-saved registers are spilled to a 232-byte frame on entry and restored at one shared exit
 * label.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    // Function cluster (transitively linked by C/jal calls).
    // Functions use a parameter order: (c, m)
    public static partial class SoTN_rbo4
    {
        /// <summary>Address: 0x801a46b8</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A46B8_rbo4(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the memory passed in is not a PSMemory, so
            // callers must hand over that concrete type.
            PSMemory ps = (PSMemory)m;
            // Opens a 232-byte frame. Offsets 192 to 228 hold the saved registers. Lower offsets
            // are scratch space for vectors, the matrix at SP+112 and the stack arguments at SP+16
            // to SP+36.
            c.SP = c.SP - 232;
            // S2 is saved before it is overwritten with the entity pointer. Every later entity
            // access is S2 plus an offset until the init loops reuse S2.
            ps.WriteU32(c.SP + 200, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 228, c.RA);
            ps.WriteU32(c.SP + 224, c.FP);
            ps.WriteU32(c.SP + 220, c.S7);
            ps.WriteU32(c.SP + 216, c.S6);
            ps.WriteU32(c.SP + 212, c.S5);
            ps.WriteU32(c.SP + 208, c.S4);
            ps.WriteU32(c.SP + 204, c.S3);
            ps.WriteU32(c.SP + 196, c.S1);
            ps.WriteU32(c.SP + 192, c.S0);
            // The step lives at entity +44. A value of 7 or more skips every stage and goes
            // straight to the shared exit.
            c.V1 = ps.ReadU16(c.S2 + 44);
            c.V0 = (c.V1 < 7 ? 1u : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each table entry is 4 bytes. For example, step 3 reads the word 12 bytes past
                // the table start.
                c.V0 = c.V1 << 2;
                c.At = 2149122048;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 30052);
                // The loaded word is matched to a local label. A word not listed is called through
                // the Dispatcher instead, and the method returns straight from that branch.
                switch (c.V0)
                {
                    case 0x801a4714:
                    {
                        goto L_801A49C4;
                    }

                    case 0x801a497c:
                    {
                        goto L_801A4AAC;
                    }

                    case 0x801a49c8:
                    {
                        goto L_801A4B00;
                    }

                    case 0x801a4ce0:
                    {
                        goto L_801A4CD8;
                    }

                    case 0x801a4d68:
                    {
                        goto L_801A4DA0;
                    }

                    case 0x801a4df8:
                    {
                        goto L_801A4E70;
                    }

                    case 0x801a4e28:
                    {
                        goto L_801A4EA0;
                    }

                    default:
                    {
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
                // Init stage. It readies the entity and then claims a slot whose index comes from
                // a function pointer read from a fixed word.
                L_801A49C4:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1168;
                c.RA = 2149205796;
                RBO4_InitializeEntity(c, m);
                // A0 = 4 and A1 = 385 are the arguments to the pointed-to function. Its result is
                // sign-extended from 16 bits, and -1 means no slot.
                c.A0 = 4;
                c.V0 = 2;
                ps.WriteU16(c.S2 + 84, (UInt16)c.V0);
                ps.WriteU16(c.S2 + 86, 0);
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14368);
                c.A1 = 385;
                c.RA = 2149205832;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)~~((Int64)((Int32) c.V0) >> (int)16);
                c.V0 = uint.MaxValue;
                // A result of -1 sets the step to 6 and leaves at once, so no records are built.
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.V0 = 6;
                    ps.WriteU16(c.S2 + 44, (UInt16)c.V0);
                    goto L_801A4EC0;
                }

                // Multiplies the index by 52, the record size. For index 3: 3*2+3 = 9, then 36,
                // then 39, then 156 = 3*52.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                // The index is kept at +100 and is passed back in the later stage at L_801A4E70.
                // The record address is kept at +128, and bit 0x800000 is set in the flags at +52.
                c.V0 = ps.ReadU32(c.S2 + 52);
                c.V1 = 8388608;
                ps.WriteU32(c.S2 + 100, c.A0);
                ps.WriteU32(c.S2 + 128, c.S1);
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 26;
                // Fills the first record. Its eight coordinate halfwords (+8, +10, +20, +22, +32,
                // +34, +44, +46) all start at the entity's +2 value, and the resize code at
                // doSplit_2 later rewrites them as quad corners.
                ps.WriteU16(c.S1 + 26, (UInt16)c.V0);
                c.V0 = 415;
                ps.WriteU16(c.S1 + 14, (UInt16)c.V0);
                c.V0 = 63;
                ps.WriteU8(c.S1 + 48, (byte)c.V0);
                ps.WriteU8(c.S1 + 24, (byte)c.V0);
                c.V0 = 192;
                ps.WriteU8(c.S1 + 25, (byte)c.V0);
                ps.WriteU8(c.S1 + 13, (byte)c.V0);
                c.V0 = 255;
                ps.WriteU8(c.S1 + 36, (byte)0);
                ps.WriteU8(c.S1 + 12, (byte)0);
                ps.WriteU8(c.S1 + 49, (byte)c.V0);
                ps.WriteU8(c.S1 + 37, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S2 + 2);
                c.S0 = 0;
                ps.WriteU16(c.S1 + 44, (UInt16)c.V0);
                ps.WriteU16(c.S1 + 32, (UInt16)c.V0);
                ps.WriteU16(c.S1 + 20, (UInt16)c.V0);
                ps.WriteU16(c.S1 + 8, (UInt16)c.V0);
                c.V1 = ps.ReadU16(c.S2 + 2);
                c.V0 = 192;
                ps.WriteU16(c.S1 + 38, (UInt16)c.V0);
                c.V0 = 51;
                ps.WriteU16(c.S1 + 50, (UInt16)c.V0);
                ps.WriteU16(c.S1 + 46, (UInt16)c.V1);
                ps.WriteU16(c.S1 + 34, (UInt16)c.V1);
                ps.WriteU16(c.S1 + 22, (UInt16)c.V1);
                ps.WriteU16(c.S1 + 10, (UInt16)c.V1);
                // Follows the link at +0. The next record becomes the head of the list stored at
                // +124, which the animation stage walks.
                c.S1 = ps.ReadU32(c.S1);
                // S3 = 32 is written into four byte fields of every record in the loops below. S6
                // is the middle-loop counter.
                c.S3 = 32;
                ps.WriteU32(c.S2 + 124, c.S1);
                c.S6 = 0;
                // Three nested loops give 8 outer × 3 middle × 8 inner = 192 passes. Each outer
                // pass resets S2 to 0, so S4 takes 0, 1344 and 2688 in turn, and the add at the
                // end of each outer pass is overwritten. S2 no longer holds the entity pointer
                // here; the exit restores it from the frame.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S2 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.S5 = 0;
                        c.S4 = c.S2;
                        // Each pass runs RBO4_UnkPolyFunc2 on the current record and sets its
                        // colour and texture bytes. It then configures the companion record found
                        // through the current record's +0 link.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S1;
                            c.RA = 2149206072;
                            RBO4_UnkPolyFunc2(c, m);
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = 26;
                            ps.WriteU16(c.S1 + 26, (UInt16)c.V0);
                            c.V0 = 404;
                            ps.WriteU16(c.S1 + 14, (UInt16)c.V0);
                            c.V0 = 16;
                            ps.WriteU8(c.S1 + 48, (byte)c.V0);
                            ps.WriteU8(c.S1 + 24, (byte)c.V0);
                            c.V0 = 80;
                            ps.WriteU8(c.S1 + 25, (byte)c.V0);
                            ps.WriteU8(c.S1 + 13, (byte)c.V0);
                            c.V0 = 96;
                            ps.WriteU8(c.S1 + 49, (byte)c.V0);
                            ps.WriteU8(c.S1 + 37, (byte)c.V0);
                            c.V0 = 4096;
                            ps.WriteU8(c.S1 + 36, (byte)0);
                            ps.WriteU8(c.S1 + 12, (byte)0);
                            ps.WriteU8(c.S1 + 40, (byte)c.S3);
                            ps.WriteU8(c.S1 + 28, (byte)c.S3);
                            ps.WriteU8(c.S1 + 16, (byte)c.S3);
                            ps.WriteU8(c.S1 + 4, (byte)c.S3);
                            ps.WriteU8(c.S1 + 41, (byte)0);
                            ps.WriteU8(c.S1 + 29, (byte)0);
                            ps.WriteU8(c.S1 + 17, (byte)0);
                            ps.WriteU8(c.S1 + 5, (byte)0);
                            ps.WriteU8(c.S1 + 42, (byte)0);
                            ps.WriteU8(c.S1 + 30, (byte)0);
                            ps.WriteU8(c.S1 + 18, (byte)0);
                            ps.WriteU8(c.S1 + 6, (byte)0);
                            // Companion fields: +32 and +34 = 4096 are the scales later given to
                            // ScaleMatrix. +26 = S5*512 is an angle (S5 = 3 gives 1536). +46 = S4.
                            // +12 gets a negative start velocity of -327680. +20 = 128 is the
                            // whole part of the radius.
                            ps.WriteU16(c.V1 + 34, (UInt16)c.V0);
                            ps.WriteU16(c.V1 + 32, (UInt16)c.V0);
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = c.S5 << 9;
                            ps.WriteU16(c.V1 + 26, (UInt16)c.V0);
                            c.V0 = ps.ReadU32(c.S1);
                            ps.WriteU16(c.V0 + 44, 0);
                            c.V0 = ps.ReadU32(c.S1);
                            ps.WriteU16(c.V0 + 46, (UInt16)c.S4);
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = 4294639616;
                            ps.WriteU32(c.V1 + 12, c.V0);
                            c.V0 = ps.ReadU32(c.S1);
                            ps.WriteU32(c.V0 + 16, 0);
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = 128;
                            ps.WriteU16(c.V1 + 20, (UInt16)c.V0);
                            c.V0 = ps.ReadU32(c.S1);
                            ps.WriteU16(c.V0 + 10, 0);
                            c.V0 = 192;
                            ps.WriteU16(c.S1 + 38, (UInt16)c.V0);
                            c.V0 = 115;
                            ps.WriteU16(c.S1 + 50, (UInt16)c.V0);
                            // S1 moves to the companion, clears the bit worth 2 in its +50, then
                            // moves again to the next drawing record. Each pass therefore uses up
                            // two links, the same walk the animation stage makes.
                            c.S1 = ps.ReadU32(c.S1);
                            c.V0 = ps.ReadU16(c.S1 + 50);
                            c.S5 = c.S5 + 1;
                            c.V0 = c.V0 & 65533;
                            ps.WriteU16(c.S1 + 50, (UInt16)c.V0);
                            c.V0 = ((Int32)c.S5 < 8 ? 1u : 0);
                            c.S1 = ps.ReadU32(c.S1);
                        } while (c.V0 != 0);

                        // The middle loop ends after three passes. Each of its passes raises S2 by
                        // 1344 for the next S4.
                        c.S6 = c.S6 + 1;
                        c.V0 = ((Int32)c.S6 < 3 ? 1u : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }

                        c.S2 = c.S2 + 1344;
                    }

                    c.S2 = c.S2 + 1344;
                    c.S0 = c.S0 + 1;
                    c.V0 = ((Int32)c.S0 < 8 ? 1u : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S6 = 0;
                }

                // With the list built, the stage calls another function pointer with A0 = 2002 and
                // exits. The animation stage does not run in the same call.
                c.S6 = 0;
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 2002;
                c.RA = 2149206388;
                Dispatcher.Call(c, m, c.V0);
                goto L_801A4EC0;
                // Stage driven by a countdown at +134 and a group count at +136.
                L_801A4AAC:
                c.V0 = (uint)((Int32) (Int16) ps.ReadU16(c.S2 + 134));
                // When +134 reads 0, it is reloaded with 2 and +136 is incremented. The decrement
                // that follows means +136 grows once every two calls.
                if (c.V0 != 0)
                {
                    c.V1 = 2;
                }
                else
                {
                    c.V1 = 2;
                    c.V0 = ps.ReadU16(c.S2 + 136);
                    ps.WriteU16(c.S2 + 134, (UInt16)c.V1);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S2 + 136, (UInt16)c.V0);
                }

                c.V0 = ps.ReadU16(c.S2 + 134);
                c.V1 = (uint)((Int32) (Int16) ps.ReadU16(c.S2 + 136));
                c.V0 = c.V0 - 1;
                c.V1 = ((Int32)c.V1 < 8 ? 1u : 0);
                // Once +136 reaches 8, it is held at 7 and the step advances. Trace: +134 = 0 and
                // +136 = 7 give +134 = 2 and +136 = 8, then +134 = 1, +136 = 7 and the step goes
                // up by one. Control then falls into the animation stage.
                if (c.V1 != 0)
                {
                    ps.WriteU16(c.S2 + 134, (UInt16)c.V0);
                }
                else
                {
                    ps.WriteU16(c.S2 + 134, (UInt16)c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 44);
                    c.V1 = 7;
                    ps.WriteU16(c.S2 + 136, (UInt16)c.V1);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S2 + 44, (UInt16)c.V0);
                }

                // Animation stage, also reached by falling through from the stage above.
                L_801A4B00:
                c.A0 = 512;
                c.RA = 2149206480;
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = (uint)(Int16) ps.ReadU16(c.S2 + 2);
                c.A1 = (uint)(Int16) ps.ReadU16(c.S2 + 6);
                c.S6 = 0;
                // SP+160 counts how many groups collapse during this call.
                ps.WriteU32(c.SP + 160, 0);
                c.RA = 2149206500;
                SoTN_main.SetGeomOffset(c, m);
                // The outer loop runs +136 + 1 times (1 to 8 groups when +136 is 0 to 7). It is
                // skipped entirely when that sum is 0 or less.
                c.V0 = (uint)(Int16) ps.ReadU16(c.S2 + 136);
                c.S1 = ps.ReadU32(c.S2 + 124);
                c.V0 = c.V0 + 1;
                if ((Int32)c.V0 <= 0)
                {
                    c.T0 = c.SP + 96;
                }
                else
                {
                    c.T0 = c.SP + 96;
                    c.S3 = c.SP + 112;
                    // SP+168 holds the address of the vector at SP+96 that is passed to
                    // TransMatrix. S3 points at the matrix at SP+112.
                    ps.WriteU32(c.SP + 168, c.T0);
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The companion's +20 (signed whole part) and +22 (fraction) form a 16.16
                        // radius, and the velocity at +12 is added to it. For example, 128.0 plus
                        // -327680 gives a whole part of 123.
                        c.V1 = ps.ReadU32(c.S1);
                        c.V0 = (uint)(Int16) ps.ReadU16(c.V1 + 20);
                        c.A0 = (uint)(Int16) ps.ReadU16(c.V1 + 22);
                        c.A1 = ps.ReadU32(c.V1 + 12);
                        c.V0 = c.V0 << 16;
                        c.S4 = c.A0 + c.V0;
                        c.S4 = c.S4 + c.A1;
                        ps.WriteU16(c.V1 + 22, (UInt16)c.S4);
                        c.V0 = ps.ReadU32(c.S1);
                        c.V1 = (uint)~~((Int64)((Int32) c.S4) >> (int)16);
                        ps.WriteU16(c.V0 + 20, (UInt16)c.V1);
                        c.A1 = ps.ReadU32(c.S1);
                        c.A0 = ps.ReadU32(c.A1 + 12);
                        // A velocity below -16384 gains 14336 per pass. From -327680, after 22
                        // passes it is -12288 and then stays there, so the radius keeps shrinking
                        // slowly.
                        c.V0 = ((Int32)c.A0 < -16384 ? 1u : 0);
                        if (c.V0 == 0)
                        {
                            c.S4 = c.V1;
                        }
                        else
                        {
                            c.S4 = c.V1;
                            c.V0 = c.A0 + 14336;
                            ps.WriteU32(c.A1 + 12, c.V0);
                        }

                        c.V0 = ps.ReadU32(c.S1);
                        c.V0 = (uint)(Int16) ps.ReadU16(c.V0 + 20);
                        // A radius below 8 collapses the group. The count at SP+160 goes up, +132
                        // grows by 4, and +50 is set to 8 on 48 consecutive records.
                        c.V0 = ((Int32)c.V0 < 8 ? 1u : 0);
                        if (c.V0 == 0)
                        {
                            c.V1 = 8;
                        }
                        else
                        {
                            c.V1 = 8;
                            c.T0 = ps.ReadU32(c.SP + 160);
                            c.T0 = c.T0 + 1;
                            ps.WriteU32(c.SP + 160, c.T0);
                            c.V0 = ps.ReadU16(c.S2 + 132);
                            // S0 counts down from 47, giving 48 writes. S1 ends 48*52 = 2496 bytes
                            // further on, which is the same number of records the 24-pass path
                            // uses through its link hops.
                            c.S0 = 47;
                            c.V0 = c.V0 + 4;
                            ps.WriteU16(c.S2 + 132, (UInt16)c.V0);
                            do
                            {
                                Interrupts.Poll(c, m);
                                ps.WriteU16(c.S1 + 50, (UInt16)c.V1);
                                c.S0 = c.S0 - 1;
                                if ((Int32)c.S0 < 0)
                                {
                                    break;
                                }

                                c.S1 = c.S1 + 52;
                            } while (true);
                            c.S1 = c.S1 + 52;
                            goto L_801A4C38;
                        }

                        // Otherwise the group's 24 quads are rotated and projected.
                        c.S5 = 0;
                        c.FP = c.SP + 152;
                        c.S7 = c.SP + 156;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // Builds a rotation vector at SP+88 from the companion's +44, +46 and
                            // +26.
                            c.V0 = ps.ReadU32(c.S1);
                            c.V0 = ps.ReadU16(c.V0 + 44);
                            ps.WriteU16(c.SP + 88, (UInt16)c.V0);
                            c.V0 = ps.ReadU32(c.S1);
                            c.V0 = ps.ReadU16(c.V0 + 46);
                            ps.WriteU16(c.SP + 90, (UInt16)c.V0);
                            c.V0 = ps.ReadU32(c.S1);
                            c.A0 = c.SP + 88;
                            c.V0 = ps.ReadU16(c.V0 + 26);
                            c.A1 = c.S3;
                            ps.WriteU16(c.SP + 92, (UInt16)c.V0);
                            c.RA = 2149206772;
                            SoTN_main.RotMatrix(c, m);
                            // Sets the translation to (0, 0, 512) before loading both matrices.
                            c.A0 = c.S3;
                            c.A1 = ps.ReadU32(c.SP + 168);
                            c.V0 = 512;
                            ps.WriteU32(c.SP + 96, 0);
                            ps.WriteU32(c.SP + 100, 0);
                            ps.WriteU32(c.SP + 104, c.V0);
                            c.RA = 2149206800;
                            SoTN_main.TransMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149206808;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149206816;
                            SoTN_main.SetTransMatrix(c, m);
                            // Projects the point (radius, 0, 0) through that frame. The screen xy
                            // goes to SP+80, the p and flag outputs go to SP+152 and SP+156 (FP
                            // and S7), and the returned value is kept in S0.
                            c.A0 = c.SP + 144;
                            c.A1 = c.SP + 80;
                            c.A2 = c.FP;
                            c.A3 = c.S7;
                            ps.WriteU16(c.SP + 144, (UInt16)c.S4);
                            ps.WriteU16(c.SP + 146, 0);
                            ps.WriteU16(c.SP + 148, 0);
                            c.RA = 2149206848;
                            SoTN_main.RotTransPers(c, m);
                            // Second matrix: a rotation from a fixed vector, with a translation
                            // equal to the projected xy minus the entity's x and y. Its z is S0's
                            // low 16 bits, signed and times 4, so 300 becomes 1200.
                            c.A0 = 2149056512;
                            c.A0 = c.A0 + 5088;
                            c.A1 = c.S3;
                            c.S0 = c.V0;
                            c.RA = 2149206868;
                            SoTN_main.RotMatrix(c, m);
                            c.A0 = c.S3;
                            c.S0 = c.S0 << 16;
                            c.V0 = (uint)(Int16) ps.ReadU16(c.SP + 80);
                            c.V1 = (uint)(Int16) ps.ReadU16(c.S2 + 2);
                            c.A1 = ps.ReadU32(c.SP + 168);
                            c.V0 = c.V0 - c.V1;
                            ps.WriteU32(c.SP + 96, c.V0);
                            c.V0 = (uint)(Int16) ps.ReadU16(c.SP + 82);
                            c.V1 = (uint)(Int16) ps.ReadU16(c.S2 + 6);
                            c.S0 = (uint)~~((Int64)((Int32) c.S0) >> (int)14);
                            ps.WriteU32(c.SP + 104, c.S0);
                            c.V0 = c.V0 - c.V1;
                            ps.WriteU32(c.SP + 100, c.V0);
                            c.RA = 2149206924;
                            SoTN_main.TransMatrix(c, m);
                            // Scale is (companion +32, companion +34, 4096).
                            c.V0 = ps.ReadU32(c.S1);
                            c.V0 = (uint)(Int16) ps.ReadU16(c.V0 + 32);
                            c.A0 = c.S3;
                            ps.WriteU32(c.SP + 96, c.V0);
                            c.V0 = ps.ReadU32(c.S1);
                            c.A1 = ps.ReadU32(c.SP + 168);
                            c.V1 = (uint)(Int16) ps.ReadU16(c.V0 + 34);
                            c.V0 = 4096;
                            ps.WriteU32(c.SP + 104, c.V0);
                            ps.WriteU32(c.SP + 100, c.V1);
                            c.RA = 2149206972;
                            SoTN_main.ScaleMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149206980;
                            SoTN_main.SetRotMatrix(c, m);
                            c.A0 = c.S3;
                            c.RA = 2149206988;
                            SoTN_main.SetTransMatrix(c, m);
                            // Transforms four fixed vertices into the record's +8, +20, +32 and
                            // +44 screen slots. The extra arguments go on the stack at SP+16 to
                            // SP+36.
                            c.A0 = 2149056512;
                            c.A0 = c.A0 + 5012;
                            c.A1 = 2149056512;
                            c.A1 = c.A1 + 5020;
                            c.A2 = 2149056512;
                            c.A2 = c.A2 + 5028;
                            c.A3 = 2149056512;
                            c.A3 = c.A3 + 5036;
                            c.V0 = c.S1 + 8;
                            ps.WriteU32(c.SP + 16, c.V0);
                            c.V0 = c.S1 + 20;
                            ps.WriteU32(c.SP + 20, c.V0);
                            c.V0 = c.S1 + 32;
                            ps.WriteU32(c.SP + 24, c.V0);
                            c.V0 = c.S1 + 44;
                            ps.WriteU32(c.SP + 28, c.V0);
                            ps.WriteU32(c.SP + 32, c.FP);
                            ps.WriteU32(c.SP + 36, c.S7);
                            c.RA = 2149207064;
                            SoTN_main.RotTransPers4(c, m);
                            // Per-pass motion: both scales drop by 16 (4096 to 4080), +26 gains 8,
                            // +44 gains 16 and +46 gains 32. S1 then makes two link hops.
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = ps.ReadU16(c.V1 + 34);
                            c.V0 = c.V0 - 16;
                            ps.WriteU16(c.V1 + 34, (UInt16)c.V0);
                            ps.WriteU16(c.V1 + 32, (UInt16)c.V0);
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = ps.ReadU16(c.V1 + 26);
                            c.V0 = c.V0 + 8;
                            ps.WriteU16(c.V1 + 26, (UInt16)c.V0);
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = ps.ReadU16(c.V1 + 44);
                            c.V0 = c.V0 + 16;
                            ps.WriteU16(c.V1 + 44, (UInt16)c.V0);
                            c.V1 = ps.ReadU32(c.S1);
                            c.V0 = ps.ReadU16(c.V1 + 46);
                            c.S5 = c.S5 + 1;
                            c.V0 = c.V0 + 32;
                            ps.WriteU16(c.V1 + 46, (UInt16)c.V0);
                            c.S1 = ps.ReadU32(c.S1);
                            c.V0 = ((Int32)c.S5 < 24 ? 1u : 0);
                            c.S1 = ps.ReadU32(c.S1);
                        } while (c.V0 != 0);

                        // Collapsed groups jump here and still count as one outer pass.
                        L_801A4C38:
                        c.V0 = (uint)(Int16) ps.ReadU16(c.S2 + 136);
                        c.S6 = c.S6 + 1;
                        c.V0 = c.V0 + 1;
                        c.V0 = ((Int32)c.S6 < (Int32)c.V0 ? 1u : 0);
                    } while (c.V0 != 0);
                }

                // The step advances only when exactly 8 groups collapsed in this call. That is
                // possible only when +136 is 7, giving 8 outer passes.
                c.T0 = ps.ReadU32(c.SP + 160);
                c.V0 = 8;
                if (c.T0 == c.V0)
                {
                    c.V0 = ps.ReadU16(c.S2 + 44);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S2 + 44, (UInt16)c.V0);
                }

                // Takes the quad size from +132. Values of 257 or more become 224; values up to
                // 256 pass unchanged on this path.
                c.V0 = (uint)(Int16) ps.ReadU16(c.S2 + 132);
                c.S1 = ps.ReadU32(c.S2 + 128);
                c.S4 = (uint)(Int16) ps.ReadU16(c.S2 + 2);
                ps.WriteU32(c.SP + 152, c.V0);
                c.V0 = ((Int32)c.V0 < 257 ? 1u : 0);
                goto doSplit_2;
                // This stage adds 8192 to +12 on every call, then queries a function pointer with
                // x, y+4 (sign-extended from 16 bits) and the output buffer at SP+40.
                L_801A4CD8:
                c.RA = 2149207272;
                func_8019C5D8(c, m);
                c.A2 = c.SP + 40;
                c.A3 = 0;
                c.A0 = (uint)(Int16) ps.ReadU16(c.S2 + 2);
                c.V0 = ps.ReadU32(c.S2 + 12);
                c.A1 = ps.ReadU16(c.S2 + 6);
                c.V0 = c.V0 + 8192;
                c.A1 = c.A1 + 4;
                c.A1 = c.A1 << 16;
                ps.WriteU32(c.S2 + 12, c.V0);
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A1 = (uint)~~((Int64)((Int32) c.A1) >> (int)16);
                c.RA = 2149207328;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 40);
                // If bit 0 of the first output word is set, +12 is zeroed, y gains the halfword at
                // SP+64 and +132 is decremented. When +132 reaches 0, the step becomes 5 and the
                // method exits.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU16(c.S2 + 6);
                    ps.WriteU32(c.S2 + 12, 0);
                    c.A0 = ps.ReadU16(c.SP + 64);
                    c.V1 = ps.ReadU16(c.S2 + 132);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 - 1;
                    ps.WriteU16(c.S2 + 132, (UInt16)c.V1);
                    c.V1 = c.V1 << 16;
                    if (c.V1 != 0)
                    {
                        ps.WriteU16(c.S2 + 6, (UInt16)c.V0);
                    }
                    else
                    {
                        ps.WriteU16(c.S2 + 6, (UInt16)c.V0);
                        c.V0 = 5;
                        ps.WriteU16(c.S2 + 44, (UInt16)c.V0);
                        goto L_801A4EC0;
                    }
                }

                // A positive +132 shrinks by 32 (100 becomes 68). Otherwise +132 is reset to 16
                // and the step becomes 5.
                L_801A4DA0:
                c.V0 = (uint)(Int16) ps.ReadU16(c.S2 + 132);
                if ((Int32)c.V0 <= 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 32;
                    ps.WriteU16(c.S2 + 132, (UInt16)c.V0);
                    goto L_801A4DE8;
                }

                c.V0 = 16;
                ps.WriteU16(c.S2 + 132, (UInt16)c.V0);
                c.V0 = 5;
                ps.WriteU16(c.S2 + 44, (UInt16)c.V0);
                // On this path sizes of 225 or more are clamped to 224.
                L_801A4DE8:
                c.V0 = (uint)(Int16) ps.ReadU16(c.S2 + 132);
                c.S1 = ps.ReadU32(c.S2 + 128);
                c.S4 = (uint)(Int16) ps.ReadU16(c.S2 + 2);
                ps.WriteU32(c.SP + 152, c.V0);
                c.V0 = ((Int32)c.V0 < 225 ? 1u : 0);
                // Shared resize: h is the low half of SP+152. With x = 128, y = 96 and h = 40, the
                // corners span 88 to 168 across and 56 to 136 down.
                doSplit_2:
                if (c.V0 != 0)
                {
                    c.V0 = 224;
                }
                else
                {
                    c.V0 = 224;
                    ps.WriteU32(c.SP + 152, c.V0);
                }

                c.V0 = ps.ReadU16(c.SP + 152);
                c.V1 = c.S4 - c.V0;
                c.A0 = c.V0 + c.S4;
                ps.WriteU16(c.S1 + 32, (UInt16)c.V1);
                ps.WriteU16(c.S1 + 8, (UInt16)c.V1);
                ps.WriteU16(c.S1 + 44, (UInt16)c.A0);
                ps.WriteU16(c.S1 + 20, (UInt16)c.A0);
                c.S4 = (uint)(Int16) ps.ReadU16(c.S2 + 6);
                c.V1 = c.S4 - c.V0;
                c.V0 = c.V0 + c.S4;
                ps.WriteU16(c.S1 + 22, (UInt16)c.V1);
                ps.WriteU16(c.S1 + 10, (UInt16)c.V1);
                ps.WriteU16(c.S1 + 46, (UInt16)c.V0);
                ps.WriteU16(c.S1 + 34, (UInt16)c.V0);
                goto L_801A4EC0;
                // Calls a function pointer with the slot index saved at +100, advances the step
                // and moves y up by 4, then falls into the next stage.
                L_801A4E70:
                c.A0 = ps.ReadU32(c.S2 + 100);
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14412);
                c.RA = 2149207568;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = ps.ReadU16(c.S2 + 44);
                c.V0 = ps.ReadU16(c.S2 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 - 4;
                ps.WriteU16(c.S2 + 6, (UInt16)c.V0);
                ps.WriteU16(c.S2 + 44, (UInt16)c.V1);
                // A +48 value below 17 indexes a halfword table at a fixed address, 2 bytes per
                // entry.
                L_801A4EA0:
                c.V1 = ps.ReadU16(c.S2 + 48);
                c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 << 1;
                }
                else
                {
                    c.V0 = c.V1 << 1;
                    c.V0 = 2147745792;
                    // For +48 of 17 or more, a global word decides between two setups.
                    c.V0 = ps.ReadU32(c.V0 - 13920);
                    if (c.V0 == 0)
                    {
                        c.V1 = 23;
                    }
                    else
                    {
                        // Nonzero: +48 = 23, +38 = 3, +40 gets a fixed pointer and +80/+82 are
                        // cleared. The tail at L_801A4F38 then makes +48 = 23 | 0x8000 and the
                        // step 0.
                        c.V1 = 23;
                        ps.WriteU16(c.S2 + 48, (UInt16)c.V1);
                        ps.WriteU16(c.S2 + 48, (UInt16)c.V1);
                        c.V1 = ps.ReadU16(c.S2 + 48);
                        c.V0 = 3;
                        ps.WriteU16(c.S2 + 38, (UInt16)c.V0);
                        c.V0 = 2149187584;
                        c.V0 = c.V0 - 9148;
                        ps.WriteU32(c.S2 + 40, c.V0);
                        c.V0 = 16;
                        ps.WriteU16(c.S2 + 82, 0);
                        ps.WriteU16(c.S2 + 80, 0);
                        goto L_801A4F38;
                    }

                    // Zero: +38 = 11, +40 gets another fixed pointer, +109 = 16 and the step is 0.
                    // +48 takes the table entry at its own index as is, with no masking and no bit
                    // 15 set.
                    c.V0 = 11;
                    ps.WriteU16(c.S2 + 38, (UInt16)c.V0);
                    c.V0 = 2149187584;
                    c.V0 = c.V0 - 4368;
                    ps.WriteU32(c.S2 + 40, c.V0);
                    c.V0 = ps.ReadU16(c.S2 + 48);
                    c.V1 = 16;
                    ps.WriteU16(c.S2 + 82, 0);
                    ps.WriteU16(c.S2 + 80, 0);
                    ps.WriteU8(c.S2 + 109, (byte)c.V1);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU16(c.At + 5044);
                    ps.WriteU16(c.S2 + 44, 0);
                    ps.WriteU16(c.S2 + 48, (UInt16)c.V0);
                    goto L_801A4EC0;
                }

                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 5044);
                // Entries whose low 12 bits are below 128 keep that value with +38 = 3. Otherwise
                // 128 is subtracted and +38 = 10. For example, 0x0085 gives 133, then 5 with +38 =
                // 10.
                c.V1 = c.V0 & 4095;
                ps.WriteU16(c.S2 + 48, (UInt16)c.V0);
                c.V0 = ((Int32)c.V1 < 128 ? 1u : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    ps.WriteU16(c.S2 + 38, (UInt16)c.V0);
                    c.V0 = 2149187584;
                    c.V0 = c.V0 - 9148;
                    ps.WriteU32(c.S2 + 40, c.V0);
                    ps.WriteU16(c.S2 + 82, 0);
                    ps.WriteU16(c.S2 + 80, 0);
                    goto L_801A4E50;
                }

                c.V1 = c.V1 - 128;
                c.V0 = 10;
                ps.WriteU16(c.S2 + 38, (UInt16)c.V0);
                c.V0 = 2149187584;
                c.V0 = c.V0 - 6568;
                ps.WriteU32(c.S2 + 40, c.V0);
                L_801A4E50:
                ps.WriteU16(c.S2 + 48, (UInt16)c.V1);
                c.V1 = ps.ReadU16(c.S2 + 48);
                c.V0 = 16;
                // Common tail: +109 = 16, the step returns to 0, and bit 15 is set in +48, so 5
                // becomes 0x8005.
                L_801A4F38:
                ps.WriteU8(c.S2 + 109, (byte)c.V0);
                ps.WriteU16(c.S2 + 44, 0);
                c.V1 = c.V1 | 32768;
                ps.WriteU16(c.S2 + 48, (UInt16)c.V1);
            }

            // Shared exit. It reloads every register saved in the prologue, including the caller's
            // S2, and releases the 232-byte frame.
            L_801A4EC0:
            c.RA = ps.ReadU32(c.SP + 228);
            c.FP = ps.ReadU32(c.SP + 224);
            c.S7 = ps.ReadU32(c.SP + 220);
            c.S6 = ps.ReadU32(c.SP + 216);
            c.S5 = ps.ReadU32(c.SP + 212);
            c.S4 = ps.ReadU32(c.SP + 208);
            c.S3 = ps.ReadU32(c.SP + 204);
            c.S2 = ps.ReadU32(c.SP + 200);
            c.S1 = ps.ReadU32(c.SP + 196);
            c.S0 = ps.ReadU32(c.SP + 192);
            c.SP = c.SP + 232;
            return;
        }
    }
}
