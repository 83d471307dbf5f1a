/*
 * Runs one frame of an entity that steers a heading and trails a ring of eight drawn record pairs
 * behind it; the entity record's base address arrives in A0 and stays in S2 throughout. The
 * halfword at +44 selects a step: step 0 allocates and sets up the records, steps 1 and 3 swing
 * the heading with a cosine wobble, and step 2 turns it toward a target. Unless step 0 destroyed
 * the entity, every call then moves the entity along its heading and updates the trail. The trail
 * restarts one pair per frame, chosen by a counter at +134 that cycles 0 to 7. All registers the
 * body uses as scratch are saved on entry and restored before returning.
 */
namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime;

    public static partial class SoTN_dra {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80129864(CpuContext c, IMemory m) {
            // Every read and write below goes through this cast, while callees still receive the
            // original m; the cast throws if m is any other IMemory.
            PSMemory a = (PSMemory)m;

            // Opens a 64-byte frame and saves the callee-saved registers S0–S7, FP and RA into
            // slots 24–60. The body overwrites all of them, and the matching loads at the end put
            // them back, so the caller sees them unchanged.
            c.SP -= unchecked((uint)(64));
            a.WriteU32(c.SP + unchecked((uint)(32)), c.S2);
            // From here on S2 is the entity's base address and every offset below is relative to
            // it; A0 is then free to carry call arguments.
            c.S2 = c.A0;
            a.WriteU32(c.SP + unchecked((uint)(60)), c.RA);
            a.WriteU32(c.SP + unchecked((uint)(56)), c.FP);
            a.WriteU32(c.SP + unchecked((uint)(52)), c.S7);
            a.WriteU32(c.SP + unchecked((uint)(48)), c.S6);
            a.WriteU32(c.SP + unchecked((uint)(44)), c.S5);
            a.WriteU32(c.SP + unchecked((uint)(40)), c.S4);
            a.WriteU32(c.SP + unchecked((uint)(36)), c.S3);
            a.WriteU32(c.SP + unchecked((uint)(28)), c.S1);
            a.WriteU32(c.SP + unchecked((uint)(24)), c.S0);
            // The step value is read as an unsigned halfword, so it is never negative. Values 0–3
            // each have a branch below, and any larger value changes nothing here apart from the
            // shared motion and trail code.
            c.V1 = a.ReadU16(c.S2 + unchecked((uint)(44)));
            c.V0 = unchecked((uint)(1));
            // These two flags stand in for jumps. advanceStep raises +44 by one after the step
            // branches, and destroyed skips the motion and trail code entirely.
            bool advanceStep = false;
            bool destroyed = false;
            if (c.V1 == c.V0) {
                // This comparison is overwritten by the rcos result before it is used, so it has
                // no effect.
                c.V0 = unchecked((uint)(((int)(c.V1) < 2) ? 1 : 0));
                // rcos is applied to the signed phase at +130, and the result shifted right by 8
                // is added to the heading at +128, while the phase advances by 128. A cosine
                // result of 4096 becomes 16, so the heading wobbles by at most ±16 per frame.
                c.A0 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(130)))));
                c.RA = unchecked((uint)(0x80129A2C));
                SoTN_main.rcos(c, m);
                c.S1 = unchecked((uint)(((int)(c.V0) >> 8)));
                c.V1 = a.ReadU16(c.S2 + unchecked((uint)(130)));
                c.V0 = a.ReadU16(c.S2 + unchecked((uint)(128)));
                c.V1 = unchecked(c.V1 + unchecked((uint)(128)));
                a.WriteU16(c.S2 + unchecked((uint)(130)), (ushort)(c.V1));
                c.V1 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(6)))));
                c.V0 = unchecked(c.V0 + c.S1);
                // The step ends once the signed halfword at +6 falls below -32; otherwise only the
                // wobbled heading is stored.
                c.V1 = unchecked((uint)(((int)(c.V1) < -32) ? 1 : 0));
                if (c.V1 == 0) {
                    a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.V0));
                } else {
                    a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.V0));
                    c.RA = unchecked((uint)(0x80129A5C));
                    // The value func_80118970 returns is kept at +124. Step 2 reads it as a record
                    // address, with zero meaning no record.
                    func_80118970(c, m);
                    a.WriteU32(c.S2 + unchecked((uint)(124)), c.V0);
                    c.V0 = a.ReadU8(c.S2 + unchecked((uint)(48)));
                    c.V1 = unchecked((uint)(3072));
                    // This zeroes the timer at +132 so that step 2 starts its turn-rate schedule
                    // and 97-frame limit from 0.
                    a.WriteU16(c.S2 + unchecked((uint)(132)), unchecked((ushort)(0)));
                    // Both paths set the heading to 3072. When the byte at +48 is 2 or more, the
                    // flag at +20 is also flipped between 0 and 1, which switches the facing
                    // mirror and the fallback target X used later.
                    c.V0 = unchecked((uint)((c.V0 < 2) ? 1 : 0));
                    if (c.V0 != 0) {
                        a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.V1));
                    } else {
                        a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.V1));
                        c.V0 = a.ReadU16(c.S2 + unchecked((uint)(20)));
                        c.V0 = unchecked(c.V0 + unchecked((uint)(1)));
                        c.V0 = c.V0 & unchecked((uint)(1));
                        a.WriteU16(c.S2 + unchecked((uint)(20)), (ushort)(c.V0));
                    }
                    advanceStep = true;
                }
            } else {
                // Because the step is unsigned and 1 was handled above, a value below 2 can only
                // be 0 here, so the inner test always holds.
                c.V0 = unchecked((uint)(((int)(c.V1) < 2) ? 1 : 0));
                if (c.V0 != 0) {
                    c.A0 = unchecked((uint)(4));
                    if (c.V1 == 0) {
                        c.A1 = unchecked((uint)(16));
                        c.RA = unchecked((uint)(0x801298E0));
                        // This asks AllocPrimitives for 16 records with first argument 4. A return
                        // of -1 is treated as failure, and any other value is an index into the
                        // record array.
                        AllocPrimitives(c, m);
                        c.V1 = c.V0;
                        c.V0 = unchecked((uint)(-1));
                        if (c.V1 != c.V0) {
                            // The index is stored at +100 so that later frames can rebuild the
                            // chain address from it.
                            a.WriteU32(c.S2 + unchecked((uint)(100)), c.V1);
                            // The shifts compute index*13 and then multiply by 4, giving index*52:
                            // each record is 52 bytes from a fixed base. Index 3, for example,
                            // lands 156 bytes past the base.
                            c.V0 = c.V1 << unchecked((int)(1));
                            c.V0 = unchecked(c.V0 + c.V1);
                            c.V0 = c.V0 << unchecked((int)(2));
                            c.V0 = unchecked(c.V0 + c.V1);
                            c.V0 = c.V0 << unchecked((int)(2));
                            c.V1 = unchecked((uint)(2148007936));
                            c.V1 = unchecked(c.V1 + unchecked((uint)(28652)));
                            c.S0 = unchecked(c.V0 + c.V1);
                            c.S5 = unchecked((uint)(0));
                            c.V1 = unchecked((uint)(1));
                            c.T0 = unchecked((uint)(2));
                            c.A3 = unchecked((uint)(450));
                            c.A2 = unchecked((uint)(383));
                            c.A1 = unchecked((uint)(26));
                            c.A0 = unchecked((uint)(415));
                            // S5 enters the loop as 1 and is tested before it is incremented, so
                            // the loop runs exactly 8 passes. Each pass touches two records,
                            // covering all 16 that were allocated.
                            c.S5 = unchecked(c.S5 + unchecked((uint)(1)));
                            do {
                                Interrupts.Poll(c, m);
                                // The first record of each pair gets its fixed settings here. The
                                // word at offset 0 is the link to the next record, and it is
                                // followed twice per pass: once to reach the partner and once to
                                // reach the next pair.
                                a.WriteU8(c.S0 + unchecked((uint)(7)), (byte)(c.V1));
                                a.WriteU8(c.S0 + unchecked((uint)(12)), (byte)(c.V1));
                                a.WriteU8(c.S0 + unchecked((uint)(13)), (byte)(c.V1));
                                a.WriteU16(c.S0 + unchecked((uint)(50)), (ushort)(c.T0));
                                a.WriteU16(c.S0 + unchecked((uint)(38)), unchecked((ushort)(0)));
                                c.S0 = a.ReadU32(c.S0);
                                c.V0 = unchecked((uint)(((int)(c.S5) < 8) ? 1 : 0));
                                a.WriteU16(c.S0 + unchecked((uint)(38)), (ushort)(c.A3));
                                a.WriteU16(c.S0 + unchecked((uint)(50)), (ushort)(c.A2));
                                a.WriteU16(c.S0 + unchecked((uint)(26)), (ushort)(c.A1));
                                a.WriteU16(c.S0 + unchecked((uint)(14)), (ushort)(c.A0));
                                c.S0 = a.ReadU32(c.S0);
                                if (c.V0 != 0) {
                                    c.S5 = unchecked(c.S5 + unchecked((uint)(1)));
                                }
                            } while (c.V0 != 0);
                            // Adding one and then subtracting one leaves S5 unchanged.
                            c.S5 = unchecked(c.S5 + unchecked((uint)(1)));
                            c.S5 = unchecked(c.S5 - unchecked((uint)(1)));
                            // The low bit of a global halfword is inverted and stored in the flag
                            // at +20. For example, a global value of 0 stores 1.
                            c.V0 = unchecked((uint)(2147942400));
                            c.V0 = a.ReadU16(c.V0 + unchecked((uint)(13292)));
                            c.V1 = a.ReadU8(c.S2 + unchecked((uint)(48)));
                            c.V0 = unchecked(c.V0 + unchecked((uint)(1)));
                            c.V0 = c.V0 & unchecked((uint)(1));
                            c.V1 = c.V1 << unchecked((int)(1));
                            a.WriteU16(c.S2 + unchecked((uint)(20)), (ushort)(c.V0));
                            // The byte at +48 is doubled to index a halfword table at a fixed base
                            // plus 2136. The halfword read there becomes the starting heading at
                            // +128.
                            c.At = unchecked((uint)(2148204544));
                            c.At = unchecked(c.At + c.V1);
                            c.A0 = a.ReadU16(c.At + unchecked((uint)(2136)));
                            c.V1 = a.ReadU16(c.S2 + unchecked((uint)(48)));
                            c.V0 = unchecked((uint)(9));
                            // These fixed values are stored into the entity's other fields
                            // unchanged on every successful setup.
                            a.WriteU16(c.S2 + unchecked((uint)(84)), (ushort)(c.V0));
                            c.V0 = unchecked((uint)(2148204544));
                            c.V0 = unchecked(c.V0 + unchecked((uint)(1944)));
                            a.WriteU32(c.S2 + unchecked((uint)(76)), c.V0);
                            c.V0 = unchecked((uint)(33183));
                            a.WriteU16(c.S2 + unchecked((uint)(22)), (ushort)(c.V0));
                            c.V0 = unchecked((uint)(112));
                            a.WriteU8(c.S2 + unchecked((uint)(24)), (byte)(c.V0));
                            c.V0 = unchecked((uint)(451));
                            a.WriteU16(c.S2 + unchecked((uint)(36)), (ushort)(c.V0));
                            c.V0 = unchecked((uint)(210960384));
                            a.WriteU32(c.S2 + unchecked((uint)(52)), c.V0);
                            c.V0 = unchecked((uint)(4));
                            a.WriteU8(c.S2 + unchecked((uint)(25)), (byte)(c.V0));
                            // The mask 0x7F00 tests bits 8–14 of the halfword at +48, whose low
                            // byte served as the table index above. It only chooses 1 or 3 as the
                            // second argument to func_8011A328; the heading is written the same
                            // way in both cases.
                            c.V1 = c.V1 & unchecked((uint)(32512));
                            if (c.V1 == 0) {
                                a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.A0));
                                c.A0 = c.S2;
                                c.A1 = unchecked((uint)(1));
                            } else {
                                a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.A0));
                                c.A0 = c.S2;
                                c.A1 = unchecked((uint)(3));
                            }
                            c.RA = unchecked((uint)(0x80129A0C));
                            func_8011A328(c, m);
                            c.V0 = a.ReadU16(c.S2 + unchecked((uint)(44)));
                            c.V1 = unchecked((uint)(6));
                            // Both bytes at +70 and +71 are set to 6, and the step is raised
                            // straight to 1 instead of through advanceStep.
                            a.WriteU8(c.S2 + unchecked((uint)(70)), (byte)(c.V1));
                            a.WriteU8(c.S2 + unchecked((uint)(71)), (byte)(c.V1));
                            c.V0 = unchecked(c.V0 + unchecked((uint)(1)));
                            a.WriteU16(c.S2 + unchecked((uint)(44)), (ushort)(c.V0));
                        } else {
                            // On allocation failure, -1 is recorded at +100 and the entity is
                            // destroyed. Setting destroyed skips the code below that would rebuild
                            // a chain address from +100.
                            a.WriteU32(c.S2 + unchecked((uint)(100)), c.V1);
                            c.A0 = c.S2;
                            c.RA = unchecked((uint)(0x801298F8));
                            DestroyEntity_dra(c, m);
                            destroyed = true;
                        }
                    }
                } else {
                    c.V0 = unchecked((uint)(2));
                    if (c.V1 == c.V0) {
                        c.V0 = unchecked((uint)(3));
                        // The turn rate per frame comes from the signed timer at +132: below 24
                        // gives 16, 24–39 gives 32, 40–55 gives 64, and 56 or more gives 128. A
                        // timer of 30, for example, turns 32 units per frame.
                        c.V1 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(132)))));
                        c.V0 = unchecked((uint)(((int)(c.V1) < 24) ? 1 : 0));
                        if (c.V0 != 0) {
                            c.S0 = unchecked((uint)(16));
                        } else {
                            c.S0 = unchecked((uint)(16));
                            c.V0 = unchecked((uint)(((int)(c.V1) < 40) ? 1 : 0));
                            if (c.V0 == 0) {
                                c.V0 = unchecked((uint)(((int)(c.V1) < 56) ? 1 : 0));
                                // On the path below 56, the value 128 is immediately replaced by
                                // 64.
                                if (c.V0 == 0) { c.S0 = unchecked((uint)(128)); } else {
                                    c.S0 = unchecked((uint)(128));
                                    c.S0 = unchecked((uint)(64));
                                }
                            } else {
                                // This comparison result is never used on this path; only S0 = 32
                                // matters.
                                c.V0 = unchecked((uint)(((int)(c.V1) < 56) ? 1 : 0));
                                c.S0 = unchecked((uint)(32));
                            }
                        }
                        // The record address saved in step 1 is the target. If that record's
                        // halfword at +38 is zero, the target is treated as lost: the step
                        // advances without turning, and the timer is not incremented this frame.
                        c.V1 = a.ReadU32(c.S2 + unchecked((uint)(124)));
                        bool targetLost = false;
                        if (c.V1 != 0) {
                            c.V0 = a.ReadU16(c.V1 + unchecked((uint)(38)));
                            if (c.V0 == 0) {
                                targetLost = true;
                            } else {
                                // The target's position is taken from its own halfwords at +2 and
                                // +6.
                                c.A2 = unchecked((uint)((short)a.ReadU16(c.V1 + unchecked((uint)(2)))));
                                c.V1 = unchecked((uint)((short)a.ReadU16(c.V1 + unchecked((uint)(6)))));
                            }
                        } else {
                            // With no target, a fixed point is used instead. X is -64 when the
                            // flag at +20 is 0 and 320 otherwise, and Y is 160 or 224 depending on
                            // bit 0 of +48.
                            c.V0 = a.ReadU16(c.S2 + unchecked((uint)(20)));
                            if (c.V0 == 0) { c.A2 = unchecked((uint)(-64)); } else {
                                c.A2 = unchecked((uint)(-64));
                                c.A2 = unchecked((uint)(320));
                            }
                            c.V0 = a.ReadU16(c.S2 + unchecked((uint)(48)));
                            c.V0 = c.V0 & unchecked((uint)(1));
                            if (c.V0 == 0) { c.V1 = unchecked((uint)(160)); } else {
                                c.V1 = unchecked((uint)(160));
                                c.V1 = unchecked(c.V1 + unchecked((uint)(64)));
                            }
                        }
                        if (targetLost) {
                            advanceStep = true;
                        } else {
                            // The Y difference is taken as own Y minus target Y, while the X
                            // difference is target X minus own X. This matches the motion code
                            // below, which negates the sine when building the velocity at +12.
                            c.A0 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(6)))));
                            c.A1 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(2)))));
                            c.A0 = unchecked(c.A0 - c.V1);
                            c.A1 = unchecked(c.A2 - c.A1);
                            c.RA = unchecked((uint)(0x80129B34));
                            SoTN_main.ratan2(c, m);
                            c.V1 = a.ReadU16(c.S2 + unchecked((uint)(128)));
                            // Both the desired angle and the current heading are reduced to
                            // 0–4095, so 2048 is half of the full range.
                            c.S1 = c.V0 & unchecked((uint)(4095));
                            c.S3 = c.V1 & unchecked((uint)(4095));
                            c.V0 = unchecked(c.S3 - c.S1);
                            // V1 holds the absolute gap between the current heading and the
                            // desired angle.
                            if (((int)(c.V0)) >= 0) { c.V1 = c.V0; } else { c.V1 = c.V0; c.V1 = unchecked((uint)(0) - c.V1); }
                            c.V0 = unchecked((uint)(((int)(c.V1) < (int)(c.S0)) ? 1 : 0));
                            // When the gap is smaller than the turn rate, the step is cut to the
                            // gap, so the heading lands exactly on the desired angle instead of
                            // overshooting it.
                            if (c.V0 == 0) { c.V0 = unchecked((uint)(((int)(c.S3) < (int)(c.S1)) ? 1 : 0)); } else { c.V0 = unchecked((uint)(((int)(c.S3) < (int)(c.S1)) ? 1 : 0)); c.S0 = c.V1; }
                            // The sign of the step picks the shorter way around the circle. For
                            // example, with heading 100, desired angle 4000 and rate 16, the gap
                            // of 3900 is at least 2048, so the heading moves down to 84 and keeps
                            // wrapping toward 4000.
                            if (c.V0 == 0) {
                                c.V0 = unchecked((uint)(((int)(c.V1) < 2048) ? 1 : 0));
                                if (c.V0 != 0) {
                                    c.S3 = unchecked(c.S3 - c.S0);
                                } else {
                                    c.S3 = unchecked(c.S3 + c.S0);
                                }
                            } else {
                                c.V0 = unchecked((uint)(((int)(c.V1) < 2048) ? 1 : 0));
                                if (c.V0 != 0) {
                                    c.S3 = unchecked(c.S3 + c.S0);
                                } else {
                                    c.S3 = unchecked(c.S3 - c.S0);
                                }
                            }
                            c.V0 = a.ReadU16(c.S2 + unchecked((uint)(132)));
                            // The result is masked back into 0–4095, which handles wrapping below
                            // 0 or past 4095.
                            c.V1 = c.S3 & unchecked((uint)(4095));
                            a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.V1));
                            // The timer is incremented and sign-extended. When it reaches 97, the
                            // step advances to 3, so homing lasts at most 97 frames.
                            c.V0 = unchecked(c.V0 + unchecked((uint)(1)));
                            a.WriteU16(c.S2 + unchecked((uint)(132)), (ushort)(c.V0));
                            c.V0 = c.V0 << unchecked((int)(16));
                            c.V0 = unchecked((uint)(((int)(c.V0) >> 16)));
                            c.V0 = unchecked((uint)(((int)(c.V0) < 97) ? 1 : 0));
                            if (c.V0 == 0) {
                                advanceStep = true;
                            }
                        }
                    } else {
                        c.V0 = unchecked((uint)(3));
                        if (c.V1 == c.V0) {
                            // In step 3, the word at +52 is rewritten with this constant every
                            // frame, and the heading wobbles as in step 1. This code never leaves
                            // step 3.
                            c.V0 = unchecked((uint)(143720448));
                            c.A0 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(130)))));
                            a.WriteU32(c.S2 + unchecked((uint)(52)), c.V0);
                            c.RA = unchecked((uint)(0x80129BD4));
                            SoTN_main.rcos(c, m);
                            c.S1 = unchecked((uint)(((int)(c.V0) >> 8)));
                            c.V0 = a.ReadU16(c.S2 + unchecked((uint)(130)));
                            c.V1 = a.ReadU16(c.S2 + unchecked((uint)(128)));
                            c.V0 = unchecked(c.V0 + unchecked((uint)(128)));
                            c.V1 = unchecked(c.V1 + c.S1);
                            a.WriteU16(c.S2 + unchecked((uint)(130)), (ushort)(c.V0));
                            a.WriteU16(c.S2 + unchecked((uint)(128)), (ushort)(c.V1));
                        } else {
                            // Steps above 3 load this value but never store it.
                            c.V0 = unchecked((uint)(143720448));
                        }
                    }
                }
            }
            if (advanceStep) {
                c.V0 = a.ReadU16(c.S2 + unchecked((uint)(44)));
                c.V0 = unchecked(c.V0 + unchecked((uint)(1)));
                a.WriteU16(c.S2 + unchecked((uint)(44)), (ushort)(c.V0));
            }
            if (!destroyed) {
                long product;
                // The velocity is derived from the heading: rcos shifted left by 6 goes to +8, and
                // rsin shifted left by 6 and negated goes to +12. A heading with a cosine result
                // of 4096 gives 262144, which adds 4 to the upper 16 bits of the X word each
                // frame.
                c.A0 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(128)))));
                c.RA = unchecked((uint)(0x80129BFC));
                SoTN_main.rcos(c, m);
                c.A0 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(128)))));
                c.V0 = c.V0 << unchecked((int)(6));
                a.WriteU32(c.S2 + unchecked((uint)(8)), c.V0);
                c.RA = unchecked((uint)(0x80129C0C));
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << unchecked((int)(6));
                c.V1 = a.ReadU32(c.S2);
                c.A0 = a.ReadU32(c.S2 + unchecked((uint)(8)));
                c.V0 = unchecked((uint)(0) - c.V0);
                a.WriteU32(c.S2 + unchecked((uint)(12)), c.V0);
                c.V0 = a.ReadU32(c.S2 + unchecked((uint)(4)));
                // Each velocity is added to its position word, +0 and +4. The halfwords at +2 and
                // +6 that the steps read as coordinates lie inside these words.
                c.V1 = unchecked(c.V1 + c.A0);
                a.WriteU32(c.S2 + unchecked((uint)(0)), c.V1);
                c.V1 = a.ReadU32(c.S2 + unchecked((uint)(12)));
                c.A0 = a.ReadU16(c.S2 + unchecked((uint)(20)));
                c.V0 = unchecked(c.V0 + c.V1);
                // The facing at +30 is the mirrored heading, 2048 minus the heading, when the flag
                // at +20 is 0, and the heading itself otherwise. A heading of 512, for example,
                // gives 1536 or 512.
                if (c.A0 == 0) {
                    a.WriteU32(c.S2 + unchecked((uint)(4)), c.V0);
                    c.V1 = a.ReadU16(c.S2 + unchecked((uint)(128)));
                    c.V0 = unchecked((uint)(2048));
                    c.V0 = unchecked(c.V0 - c.V1);
                    a.WriteU16(c.S2 + unchecked((uint)(30)), (ushort)(c.V0));
                } else {
                    a.WriteU32(c.S2 + unchecked((uint)(4)), c.V0);
                    c.V0 = a.ReadU16(c.S2 + unchecked((uint)(128)));
                    a.WriteU16(c.S2 + unchecked((uint)(30)), (ushort)(c.V0));
                }
                // The chain address is rebuilt from the index at +100 using the same index*52
                // arithmetic as in setup.
                c.V0 = a.ReadU32(c.S2 + unchecked((uint)(100)));
                c.S5 = unchecked((uint)(0));
                c.V1 = c.V0 << unchecked((int)(1));
                c.V1 = unchecked(c.V1 + c.V0);
                c.V1 = c.V1 << unchecked((int)(2));
                c.V1 = unchecked(c.V1 + c.V0);
                c.V1 = c.V1 << unchecked((int)(2));
                c.V0 = unchecked((uint)(2148007936));
                c.V0 = unchecked(c.V0 + unchecked((uint)(28652)));
                c.S0 = unchecked(c.V1 + c.V0);
                // This loop runs 8 passes with S5 from 0 to 7. Each pass reads a control record,
                // moves to its partner through the link at offset 0, updates the partner, and then
                // moves on to the next pair.
                do {
                    Interrupts.Poll(c, m);
                    // When the frame counter at +134 equals this pass's index, the control
                    // record's state at +20 is forced to 1, restarting that pair. Each pair is
                    // therefore restarted once every 8 frames.
                    c.V0 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(134)))));
                    if (c.V0 != c.S5) { c.T1 = unchecked((uint)(1)); } else {
                        c.T1 = unchecked((uint)(1));
                        a.WriteU16(c.S0 + unchecked((uint)(20)), (ushort)(c.T1));
                    }
                    c.V1 = unchecked((uint)((short)a.ReadU16(c.S0 + unchecked((uint)(20)))));
                    c.T1 = unchecked((uint)(1));
                    // State 1 moves the record to state 2, resets the scale at +22 to 256, and
                    // copies the entity's X, Y and heading into the record's +8, +10 and +32. FP =
                    // 1 then selects the full refresh of the partner below.
                    if (c.V1 == c.T1) {
                        c.V0 = c.V1;
                        c.V0 = unchecked(c.V0 + unchecked((uint)(1)));
                        a.WriteU16(c.S0 + unchecked((uint)(20)), (ushort)(c.V0));
                        c.V0 = unchecked((uint)(256));
                        a.WriteU16(c.S0 + unchecked((uint)(22)), (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.S2 + unchecked((uint)(2)));
                        a.WriteU16(c.S0 + unchecked((uint)(8)), (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.S2 + unchecked((uint)(6)));
                        a.WriteU16(c.S0 + unchecked((uint)(10)), (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.S2 + unchecked((uint)(128)));
                        c.FP = unchecked((uint)(1));
                        a.WriteU16(c.S0 + unchecked((uint)(32)), (ushort)(c.V0));
                        c.T1 = unchecked((uint)(1));
                    } else {
                        // State 0 sets FP to 0, which marks the pair idle. State 2 lowers the
                        // scale by 16 and sets FP to 2. With restarts every 8 frames, the scale
                        // runs 256, 240, …, 144 before the next restart.
                        c.V0 = c.V1;
                        c.V0 = unchecked((uint)(((int)(c.V1) < 2) ? 1 : 0));
                        if (c.V0 != 0) {
                            if (c.V1 == 0) {
                                c.FP = unchecked((uint)(0));
                            }
                            c.T1 = unchecked((uint)(1));
                        } else {
                            c.V0 = unchecked((uint)(2));
                            if (c.V1 == c.V0) {
                                c.T1 = unchecked((uint)(1));
                                c.V0 = a.ReadU16(c.S0 + unchecked((uint)(22)));
                                c.FP = unchecked((uint)(2));
                                c.V0 = unchecked(c.V0 - unchecked((uint)(16)));
                                a.WriteU16(c.S0 + unchecked((uint)(22)), (ushort)(c.V0));
                                c.T1 = unchecked((uint)(1));
                            } else {
                                c.T1 = unchecked((uint)(1));
                            }
                        }
                    }
                    // The snapshot position, heading and scale are copied into registers before S0
                    // moves on to the partner record.
                    c.S3 = unchecked((uint)((short)a.ReadU16(c.S0 + unchecked((uint)(32)))));
                    c.S6 = unchecked((uint)((short)a.ReadU16(c.S0 + unchecked((uint)(8)))));
                    c.S7 = unchecked((uint)((short)a.ReadU16(c.S0 + unchecked((uint)(10)))));
                    c.S4 = unchecked((uint)((short)a.ReadU16(c.S0 + unchecked((uint)(22)))));
                    c.S0 = a.ReadU32(c.S0);
                    if (c.FP == c.T1) {
                        c.V0 = unchecked((uint)(((int)(c.FP) < 2) ? 1 : 0));
                        // The signed halfword at +86 is doubled to index a byte-pair table at a
                        // fixed base plus 2118. Its first byte goes to A0 and its second byte, at
                        // 2119, goes to A1.
                        c.V0 = unchecked((uint)((short)a.ReadU16(c.S2 + unchecked((uint)(86)))));
                        c.T1 = unchecked((uint)(2148204544));
                        c.T1 = unchecked(c.T1 + unchecked((uint)(2118)));
                        c.V0 = c.V0 << unchecked((int)(1));
                        c.V1 = unchecked(c.V0 + c.T1);
                        c.T1 = unchecked((uint)(2148204544));
                        c.T1 = unchecked(c.T1 + unchecked((uint)(2119)));
                        c.V0 = unchecked(c.V0 + c.T1);
                        c.A0 = a.ReadU8(c.V1);
                        c.A1 = a.ReadU8(c.V0);
                        c.V1 = a.ReadU16(c.S0 + unchecked((uint)(50)));
                        c.V0 = unchecked((uint)(128));
                        // All twelve bytes at 4–6, 16–18, 28–30 and 40–42 are set to 128. In state
                        // 2 these same bytes fade together.
                        a.WriteU8(c.S0 + unchecked((uint)(41)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(42)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(40)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(29)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(30)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(28)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(17)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(18)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(16)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(5)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(6)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(4)), (byte)(c.V0));
                        // Masking with 65527 clears bit 3 of the partner's halfword at +50. The
                        // idle path below sets this bit again.
                        c.V1 = c.V1 & unchecked((uint)(65527));
                        // The four byte pairs at 12/13, 24/25, 36/37 and 48/49 are set to the
                        // corners of a 31-by-15 span from the table pair. For example, A0 = 64 and
                        // A1 = 0 give 64 and 95 across, and 0 and 15 down.
                        c.V0 = unchecked(c.A0 + unchecked((uint)(31)));
                        a.WriteU16(c.S0 + unchecked((uint)(50)), (ushort)(c.V1));
                        c.V1 = unchecked(c.A1 + unchecked((uint)(15)));
                        a.WriteU8(c.S0 + unchecked((uint)(36)), (byte)(c.A0));
                        a.WriteU8(c.S0 + unchecked((uint)(12)), (byte)(c.A0));
                        a.WriteU8(c.S0 + unchecked((uint)(48)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(24)), (byte)(c.V0));
                        a.WriteU8(c.S0 + unchecked((uint)(25)), (byte)(c.A1));
                        a.WriteU8(c.S0 + unchecked((uint)(13)), (byte)(c.A1));
                        a.WriteU8(c.S0 + unchecked((uint)(49)), (byte)(c.V1));
                        a.WriteU8(c.S0 + unchecked((uint)(37)), (byte)(c.V1));
                    } else {
                        c.V0 = unchecked((uint)(((int)(c.FP) < 2) ? 1 : 0));
                        if (c.V0 != 0) {
                            if (c.FP == 0) {
                                c.V0 = a.ReadU16(c.S0 + unchecked((uint)(50)));
                                c.V0 = c.V0 | unchecked((uint)(8));
                                a.WriteU16(c.S0 + unchecked((uint)(50)), (ushort)(c.V0));
                            }
                        } else {
                            c.V0 = unchecked((uint)(2));
                            if (c.FP == c.V0) {
                                // In the fade step, byte 41 drops by 12 (adding 244 wraps in the
                                // byte store) while it is at least 5, and is then copied to the
                                // other eleven bytes. Across the seven fading frames it goes 128,
                                // 116, …, 44.
                                c.V0 = a.ReadU8(c.S0 + unchecked((uint)(41)));
                                c.V0 = unchecked((uint)((c.V0 < 5) ? 1 : 0));
                                if (c.V0 == 0) {
                                    c.V0 = a.ReadU8(c.S0 + unchecked((uint)(41)));
                                    c.V0 = unchecked(c.V0 + unchecked((uint)(244)));
                                    a.WriteU8(c.S0 + unchecked((uint)(41)), (byte)(c.V0));
                                }
                                c.V0 = a.ReadU8(c.S0 + unchecked((uint)(41)));
                                a.WriteU8(c.S0 + unchecked((uint)(42)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(40)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(29)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(30)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(28)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(17)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(18)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(16)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(5)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(6)), (byte)(c.V0));
                                a.WriteU8(c.S0 + unchecked((uint)(4)), (byte)(c.V0));
                            }
                        }
                    }
                    // Idle pairs only advance the pass count. Active pairs get their four corner
                    // points recomputed.
                    if (c.FP == 0) {
                        c.S5 = unchecked(c.S5 + unchecked((uint)(1)));
                    } else {
                        c.S5 = unchecked(c.S5 + unchecked((uint)(1)));
                        // Four points are placed around the snapshot position. Angles of heading
                        // −512 and +512 at radius 11 go to 8/10 and 32/34, and angles of heading
                        // −1844 and +1844 at radius 25 go to 20/22 and 44/46. Each offset is
                        // (((trig>>4)*radius)>>8)*scale>>8, added to X for the cosine and
                        // subtracted from Y for the sine.
                        c.S1 = unchecked(c.S3 - unchecked((uint)(512)));
                        c.A0 = c.S1;
                        c.RA = unchecked((uint)(0x80129E88));
                        SoTN_main.rcos(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(11));
                        // HI and LO are filled as a hardware multiply would, but only LO is used.
                        // For example, a cosine of 4096 gives 256*11 = 2816, shifted right by 8
                        // gives 11, and at scale 256 the result stays 11; at scale 144 it becomes
                        // 6.
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S6 + c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(8)), (ushort)(c.V0));
                        c.RA = unchecked((uint)(0x80129EBC));
                        SoTN_main.rsin(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(11));
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.S1 = unchecked(c.S3 + unchecked((uint)(512)));
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S7 - c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(10)), (ushort)(c.V0));
                        c.RA = unchecked((uint)(0x80129EF4));
                        SoTN_main.rcos(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(11));
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S6 + c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(32)), (ushort)(c.V0));
                        c.RA = unchecked((uint)(0x80129F28));
                        SoTN_main.rsin(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(11));
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.S1 = unchecked(c.S3 - unchecked((uint)(1844)));
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S7 - c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(34)), (ushort)(c.V0));
                        c.RA = unchecked((uint)(0x80129F60));
                        SoTN_main.rcos(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(25));
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S6 + c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(20)), (ushort)(c.V0));
                        c.RA = unchecked((uint)(0x80129F94));
                        SoTN_main.rsin(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(25));
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.S1 = unchecked(c.S3 + unchecked((uint)(1844)));
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S7 - c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(22)), (ushort)(c.V0));
                        c.RA = unchecked((uint)(0x80129FCC));
                        SoTN_main.rcos(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(25));
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.A0 = c.S1;
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S6 + c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(44)), (ushort)(c.V0));
                        c.RA = unchecked((uint)(0x8012A000));
                        SoTN_main.rsin(c, m);
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 4)));
                        c.T1 = unchecked((uint)(25));
                        product = (long)((int)(c.V0)) * (long)((int)(c.T1));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        product = (long)((int)(c.V0)) * (long)((int)(c.S4));
                        c.LO = unchecked((uint)(product));
                        c.HI = unchecked((uint)(product >> 32));
                        c.V0 = c.LO;
                        c.V0 = unchecked((uint)(((int)(c.V0) >> 8)));
                        c.V0 = unchecked(c.S7 - c.V0);
                        a.WriteU16(c.S0 + unchecked((uint)(46)), (ushort)(c.V0));
                    }
                    // This follows the partner's link so the next pass starts on the next control
                    // record.
                    c.S0 = a.ReadU32(c.S0);
                    // The loop test uses S5 after the increment above, so the pass with index 7 is
                    // the last one.
                    c.V0 = unchecked((uint)(((int)(c.S5) < 8) ? 1 : 0));
                } while (c.V0 != 0);
                // The counter at +134 is advanced and reduced modulo 8 using truncating division.
                // The +7 bias applies only to negative values, so the shift rounds toward zero.
                // For example, 7 becomes 8 and then 0, and 3 becomes 4.
                c.V0 = a.ReadU16(c.S2 + unchecked((uint)(134)));
                c.V0 = unchecked(c.V0 + unchecked((uint)(1)));
                c.V1 = c.V0 << unchecked((int)(16));
                c.V1 = unchecked((uint)(((int)(c.V1) >> 16)));
                c.A0 = c.V1;
                if (((int)(c.V1)) >= 0) { a.WriteU16(c.S2 + unchecked((uint)(134)), (ushort)(c.V0)); } else { a.WriteU16(c.S2 + unchecked((uint)(134)), (ushort)(c.V0)); c.A0 = unchecked(c.V1 + unchecked((uint)(7))); }
                c.V0 = unchecked((uint)(((int)(c.A0) >> 3)));
                c.V0 = c.V0 << unchecked((int)(3));
                c.V0 = unchecked(c.V1 - c.V0);
                a.WriteU16(c.S2 + unchecked((uint)(134)), (ushort)(c.V0));
            }
            // The saved registers are restored from the same slots they were stored in, and the
            // 64-byte frame is released.
            c.RA = a.ReadU32(c.SP + unchecked((uint)(60)));
            c.FP = a.ReadU32(c.SP + unchecked((uint)(56)));
            c.S7 = a.ReadU32(c.SP + unchecked((uint)(52)));
            c.S6 = a.ReadU32(c.SP + unchecked((uint)(48)));
            c.S5 = a.ReadU32(c.SP + unchecked((uint)(44)));
            c.S4 = a.ReadU32(c.SP + unchecked((uint)(40)));
            c.S3 = a.ReadU32(c.SP + unchecked((uint)(36)));
            c.S2 = a.ReadU32(c.SP + unchecked((uint)(32)));
            c.S1 = a.ReadU32(c.SP + unchecked((uint)(28)));
            c.S0 = a.ReadU32(c.SP + unchecked((uint)(24)));
            c.SP = unchecked(c.SP + unchecked((uint)(64)));
        }
    }
}
