using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {

    public static partial class SoTN_bo4 {

#if false // Left out of the build (see README): needs EntityDoppleganger10, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId16_bo4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            // S0, S1 and RA are saved in a 0x20-byte frame and restored before returning.
            c.SP = c.SP - unchecked((uint)(0x20));
            mem.WriteU32((c.SP) + (unchecked((uint)(0x10))), c.S0);
            c.S0 = unchecked((uint)(0x8007 << 16));
            c.S0 = c.S0 + 0x6316u;
            mem.WriteU32((c.SP) + (unchecked((uint)(0x18))), c.RA);
            mem.WriteU32((c.SP) + (unchecked((uint)(0x14))), c.S1);
            c.V0 = mem.ReadU16(c.S0);
            c.At = unchecked((uint)(0x801D << 16));
            // The 0x80076316 halfword is copied to 0x801D4DDA on entry, before either branch runs.
            mem.WriteU16(c.At + 0x4DDAu, unchecked((ushort)(c.V0)));
            c.V0 = mem.ReadU16(c.A0 + 0x2Cu);
            // A zero halfword at entity +0x2C selects the one-time setup; any other value runs the
            // per-frame update.
            if(c.V0 == unchecked((uint)(0x0))) {
                c.A0 = unchecked((uint)(0x8018 << 16));
                c.A0 = c.A0 + 0x410u;
                c.S1 = c.S0 + 0x2B2u;
                c.RA = 0x801C37F8u;
                InitializeEntity_bo4(c, m);
                c.S0 = 0x44u;
                c.RA = 0x801C3800u;
                func_us_801C1A38(c, m);
                // Calls 0x801B9DD4 once per index 0x44..0x8F, 76 calls in all. A0 steps 0xBC bytes
                // per call, starting at 0x800765C8 (0x80076316 + 0x2B2).
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801C3808u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B9DD4u);
                    c.S0 = c.S0 + 0x1u;
                    c.V0 = unchecked((uint)(((int)c.S0) < 0x90 ? 1 : 0));
                    if(c.V0 == unchecked((uint)(0x0))) {
                        break;
                    }
                    c.S1 = c.S1 + 0xBCu;
                }
                c.S1 = c.S1 + 0xBCu;
                c.A0 = 0x1u;
                c.V0 = unchecked((uint)(0x8007 << 16));
                c.V0 = mem.ReadU16(c.V0 + 0x6316u);
                c.A2 = unchecked((uint)(0x8007 << 16));
                c.A2 = mem.ReadU16(c.A2 + 0x6314u);
                c.V1 = 0x12u;
                c.At = unchecked((uint)(0x801D << 16));
                // Setup stores 0x12 at 0x801D3D24, seeds 0x801D4DDA, 0x801D4DDC and 0x801D4DDE
                // with the current 0x80076316 halfword, and seeds 0x801D4DE0 with the 0x80076314
                // halfword.
                mem.WriteU32(c.At + 0x3D24u, c.V1);
                c.At = unchecked((uint)(0x801D << 16));
                mem.WriteU16(c.At + 0x4DDCu, unchecked((ushort)(c.V0)));
                c.At = unchecked((uint)(0x801D << 16));
                mem.WriteU16(c.At + 0x4DDAu, unchecked((ushort)(c.V0)));
                c.At = unchecked((uint)(0x801D << 16));
                mem.WriteU16(c.At + 0x4DDEu, unchecked((ushort)(c.V0)));
                c.At = unchecked((uint)(0x801D << 16));
                mem.WriteU16(c.At + 0x4DE0u, unchecked((ushort)(c.A2)));
                c.A1 = 0x30u;
                c.RA = 0x801C3860u;
                // Called with A0 = 1 and A1 = 0x30, while A2 still holds the 0x80076314 halfword.
                func_us_801C5354(c, m);
            } else {
                c.RA = 0x801C3870u;
                DopplegangerThinking(c, m);
                c.RA = 0x801C3878u;
                EntityDoppleganger10(c, m);
                c.RA = 0x801C3880u;
                func_us_801CA014(c, m);
            }
            c.A1 = unchecked((uint)(0x8007 << 16));
            // The value is sign-extended, so FntPrint receives 0xFFF0 as -16. A0 points at the
            // format data at 0x801B44A0.
            c.A1 = unchecked((uint)(short)mem.ReadU16(c.A1 + 0x6316u));
            c.V0 = unchecked((uint)(0x801D << 16));
            c.V0 = mem.ReadU16(c.V0 + 0x4DDAu);
            c.A0 = unchecked((uint)(0x801B << 16));
            c.A0 = c.A0 + 0x44A0u;
            c.At = unchecked((uint)(0x801D << 16));
            // 0x801D4DDC takes whatever 0x801D4DDA holds after the branch, not the fresh
            // 0x80076316 read.
            mem.WriteU16(c.At + 0x4DDCu, unchecked((ushort)(c.V0)));
            c.RA = 0x801C38A8u;
            SoTN_main.FntPrint(c, m);
            c.RA = mem.ReadU32((c.SP) + (unchecked((uint)(0x18))));
            c.S1 = mem.ReadU32((c.SP) + (unchecked((uint)(0x14))));
            c.S0 = mem.ReadU32((c.SP) + (unchecked((uint)(0x10))));
            c.SP = c.SP + unchecked((uint)(0x20));
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO4_CheckFloor(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;

            c.V0 = unchecked((uint)(0x8007 << 16));
            c.V0 = mem.ReadU32(c.V0 + 0x62E4u);
            // The 0x78-byte frame holds S0–S7, FP and RA at 0x50–0x74. The probe result buffer
            // sits at 0x10, with its +0x18 halfword read at 0x28, and T0 is spilled at 0x48.
            c.SP = c.SP - unchecked((uint)(0x78));
            mem.WriteU32((c.SP) + (unchecked((uint)(0x64))), c.S5);
            c.S5 = 0x0u;
            mem.WriteU32((c.SP) + (unchecked((uint)(0x54))), c.S1);
            c.S1 = 0x0u;
            mem.WriteU32((c.SP) + (unchecked((uint)(0x68))), c.S6);
            c.S6 = unchecked((uint)(0x8007 << 16));
            c.S6 = c.S6 + 0x62DEu;
            mem.WriteU32((c.SP) + (unchecked((uint)(0x70))), c.FP);
            c.FP = unchecked((uint)(0x801D << 16));
            c.FP = c.FP + 0x4D70u;
            mem.WriteU32((c.SP) + (unchecked((uint)(0x74))), c.RA);
            mem.WriteU32((c.SP) + (unchecked((uint)(0x6C))), c.S7);
            mem.WriteU32((c.SP) + (unchecked((uint)(0x60))), c.S4);
            mem.WriteU32((c.SP) + (unchecked((uint)(0x5C))), c.S3);
            mem.WriteU32((c.SP) + (unchecked((uint)(0x58))), c.S2);
            if(c.V0 != unchecked((uint)(0x0))) {
                mem.WriteU32((c.SP) + (unchecked((uint)(0x50))), c.S0);
                goto L3;
            }
            mem.WriteU32((c.SP) + (unchecked((uint)(0x50))), c.S0);
            c.V0 = unchecked((uint)(0x801D << 16));
            c.V0 = mem.ReadU32(c.V0 + 0x4D74u);
            c.V0 = c.V0 & 0x1u;
            if(c.V0 == unchecked((uint)(0x0))) {
                c.V1 = unchecked((uint)(0x4 << 16));
                goto L3;
            }
            c.V1 = unchecked((uint)(0x4 << 16));
            c.V0 = unchecked((uint)(0x801D << 16));
            c.V0 = mem.ReadU32(c.V0 + 0x4D7Cu);
            c.V1 = c.V1 | 0x83u;
            c.V0 = c.V0 & c.V1;
            if(c.V0 != unchecked((uint)(0x0))) {
                goto L3;
            }
            // S5 adds 4 to the adjustment of the index-0 probe only; the loop clears it before
            // index 1.
            c.S5 = 0x4u;
            goto L4;
        L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Adding instead of OR-ing gives the same bits, because 0x7000 and 0x8001 do not
            // overlap. The position then gains the entry's +8 halfword, the buffer's +0x18
            // halfword and S5 - 1; with S5 = 4 that last term is +3.
            c.V0 = c.A0 & 0x7000u;
            c.V1 = mem.ReadU32(c.FP);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.FP, c.V0);
            c.V0 = c.S1 << 3;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.At = unchecked((uint)(0x801D << 16));
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 0x4A28u);
            c.V0 = mem.ReadU16(c.SP + 0x28u);
            c.A0 = unchecked(c.S5 - 0x1u);
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU16(c.S6);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S6, unchecked((ushort)(c.V0)));
            goto L13;
        L1:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // V1 arrives as S1 * 8, so this forms S1 * 9 * 4, the entry's byte offset.
            c.V1 = c.V1 + c.S1;
            c.V1 = c.V1 << 2;
            c.At = unchecked((uint)(0x801D << 16));
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU32(c.At + 0x4A20u);
            c.A0 = mem.ReadU32(c.FP);
            c.V0 = c.V0 & 0xF001u;
            c.V0 = c.V0 | c.A0;
            mem.WriteU32(c.FP, c.V0);
            c.At = unchecked((uint)(0x801D << 16));
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU16(c.At + 0x4A38u);
            c.V1 = mem.ReadU16(c.S6);
            c.V0 = c.S5 + c.V0;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S6, unchecked((ushort)(c.V1)));
            goto L13;
        L2:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = mem.ReadU16(c.SP + 0x28u);
            c.At = unchecked((uint)(0x801D << 16));
            c.At = c.At + c.S2;
            c.V0 = mem.ReadU16(c.At + 0x4A30u);
            c.V1 = mem.ReadU32(c.FP);
            c.A0 = c.A0 + c.V0;
            c.V0 = mem.ReadU16(c.S6);
            c.V1 = c.S7 | c.V1;
            c.V0 = c.V0 + c.A0;
            goto L9;
        L3:
            c.S1 = 0x1u;
        L4:
            c.V0 = unchecked((uint)(((int)c.S1) < ((int)((int)(short)((ushort)(0x4u)))) ? 1 : 0));
            if(c.V0 == unchecked((uint)(0x0))) {
                c.V0 = c.S1 << 3;
            } else {
                c.V0 = c.S1 << 3;
                c.T0 = unchecked((uint)(0x8007 << 16));
                c.T0 = c.T0 + 0x62E4u;
                c.S7 = unchecked((uint)(0x801D << 16));
                c.S7 = c.S7 + 0x4D7Cu;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = c.S7 - 0x35Cu;
                // S2 points at entry S1's flag word (0x801D4D7C - 0x35C = 0x801D4A20, plus S1 *
                // 0x24). S3 holds the same byte offset, and S4 = S1 * 4 indexes the x/y halfword
                // pairs at 0x8018129C. Example: S1 = 1 gives S2 = 0x801D4A44 and S4 = 4.
                c.S2 = c.V0 + c.V1;
                c.S3 = c.V0;
                c.S4 = c.S1 << 2;
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU32(c.S2);
                    c.V0 = c.V1 & 0x80u;
                    // Entries with bit 0x80 set are skipped without a probe.
                    if(c.V0 != unchecked((uint)(0x0))) {
                        c.V0 = c.V1 & 0x2u;
                    } else {
                        c.V0 = c.V1 & 0x2u;
                        if(c.V0 != unchecked((uint)(0x0))) {
                            c.V0 = 0x1u;
                        } else {
                            c.V0 = 0x1u;
                            c.V0 = mem.ReadU32(c.T0);
                            if((int)(c.V0) >= 0) {
                                c.V0 = 0x1u;
                            } else {
                                c.V0 = 0x1u;
                                c.V0 = unchecked((uint)(0x801D << 16));
                                c.V0 = mem.ReadU32(c.V0 + 0x4D7Cu);
                                c.V0 = c.V0 & 0x3u;
                                if(c.V0 != unchecked((uint)(0x0))) {
                                    c.V0 = 0x1u;
                                } else {
                                    c.V0 = 0x1u;
                                    // Moving upward (0x800762E4 negative) with neither bit 0 nor
                                    // bit 1 of 0x801D4D7C set, the entry is probed only when the
                                    // magnitude of the word at 0x800762E0 exceeds 0x1FFFF.
                                    // 0x80000000 stays negative after negation, so it counts as
                                    // small and the entry is skipped.
                                    c.V1 = 0x10000u;
                                    c.V0 = mem.ReadU32(c.T0 - 0x4u);
                                    c.V1 = c.V1 | 0xFFFFu;
                                    if((int)(c.V0) < 0) {
                                        c.V0 = unchecked(0u - c.V0);
                                    }
                                    c.V1 = unchecked((uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0));
                                    if(c.V1 == unchecked((uint)(0x0))) {
                                        c.V0 = 0x1u;
                                        goto L6;
                                    }
                                    c.V0 = 0x1u;
                                    c.V1 = mem.ReadU32(c.S2);
                                }
                            }
                        }
                        // Only flag words whose 0x8801 bits equal exactly 1, or that carry bit
                        // 0x800, reach the probe; the rest go straight to the 0x8001 test at L5.
                        c.S0 = c.V1 & 0x8801u;
                        if(c.S0 == c.V0) {
                            c.V0 = c.V1 & 0x800u;
                        } else {
                            c.V0 = c.V1 & 0x800u;
                            if(c.V0 == unchecked((uint)(0x0))) {
                                c.V0 = 0x8001u;
                                goto L5;
                            }
                            c.V0 = 0x8001u;
                        }
                        c.V0 = mem.ReadU32(c.S7);
                        c.V0 = c.V0 & 0x3u;
                        // With bit 0 or 1 of 0x801D4D7C set, entries lacking bit 0 are not probed.
                        if(c.V0 == unchecked((uint)(0x0))) {
                            c.A2 = c.SP + 0x10u;
                        } else {
                            c.A2 = c.SP + 0x10u;
                            c.V0 = c.V1 & 0x1u;
                            if(c.V0 == unchecked((uint)(0x0))) {
                                goto L6;
                            }
                        }
                        c.A3 = 0x0u;
                        c.A0 = unchecked((uint)(0x8007 << 16));
                        c.A0 = mem.ReadU16(c.A0 + 0x62DAu);
                        c.At = unchecked((uint)(0x8018 << 16));
                        c.At = c.At + c.S4;
                        c.V0 = mem.ReadU16(c.At + 0x129Cu);
                        c.A1 = mem.ReadU16(c.S6);
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 16;
                        c.At = unchecked((uint)(0x8018 << 16));
                        c.At = c.At + c.S4;
                        c.V0 = mem.ReadU16(c.At + 0x129Eu);
                        // Shifting left 16 and arithmetic right 16 sign-extends the sum, so the x
                        // argument wraps as a short: 0x7FF0 + 0x20 = 0x8010 is passed as -32752.
                        c.A0 = unchecked((uint)((int)c.A0 >> 16));
                        c.A1 = c.A1 + c.V0;
                        c.At = unchecked((uint)(0x801D << 16));
                        c.At = c.At + c.S3;
                        c.V0 = mem.ReadU16(c.At + 0x4A38u);
                        // Probe y is the 0x800762DE halfword plus the table's y offset plus the
                        // entry's +0x18 halfword, minus 1.
                        c.A1 = unchecked(c.A1 - 0x1u);
                        // T0 is kept in the frame across the call and reloaded after it, so the
                        // pointer to 0x800762E4 does not depend on the callee leaving T0 intact.
                        mem.WriteU32(c.SP + 0x48u, c.T0);
                        c.A1 = c.A1 + c.V0;
                        c.A1 = c.A1 << 16;
                        c.V0 = unchecked((uint)(0x8004 << 16));
                        // The probe routine is called through the pointer stored at 0x8003C7BC
                        // (0x80040000 - 0x3844). A2 points at the result buffer at SP+0x10 and A3
                        // is 0.
                        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                        c.A1 = unchecked((uint)((int)c.A1 >> 16));
                        c.RA = 0x801C3B44u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.S7);
                        c.T0 = mem.ReadU32(c.SP + 0x48u);
                        c.V0 = c.V0 & 0x2u;
                        if(c.V0 != unchecked((uint)(0x0))) {
                            // With bit 1 of 0x801D4D7C set, a result carrying bit 0x10 loses its
                            // low two bits, so the bit-0 test below sees no hit.
                            c.V1 = mem.ReadU32(c.SP + 0x10u);
                            c.V0 = c.V1 & 0x10u;
                            if(c.V0 == unchecked((uint)(0x0))) {
                                c.V0 = 0xFFFFFFFCu;
                            } else {
                                c.V0 = 0xFFFFFFFCu;
                                c.V0 = c.V1 & c.V0;
                                mem.WriteU32(c.SP + 0x10u, c.V0);
                            }
                        }
                        c.A0 = mem.ReadU32(c.SP + 0x10u);
                        c.V0 = c.A0 & 0x1u;
                        if(c.V0 != unchecked((uint)(0x0))) {
                            c.V0 = 0x8001u;
                        } else {
                            c.V0 = 0x8001u;
                            c.V1 = mem.ReadU32(c.S2);
                            c.V0 = 0x1u;
                            // A probe miss still moves the halfword at 0x800762DE by S5 plus the
                            // entry's +8 halfword (flag bit 0x800 set) or its +0x18 halfword, and
                            // sets bit 0 of 0x801D4D70. The one exception is a flag word of
                            // exactly 1 while 0x800762E4 is negative, which skips the entry.
                            if(c.V1 != c.V0) {
                                c.V0 = c.S0 & 0x800u;
                            } else {
                                c.V0 = c.S0 & 0x800u;
                                c.V0 = unchecked((uint)(0x8007 << 16));
                                c.V0 = mem.ReadU32(c.V0 + 0x62E4u);
                                if((int)(c.V0) < 0) {
                                    c.V0 = c.S0 & 0x800u;
                                    goto L6;
                                }
                                c.V0 = c.S0 & 0x800u;
                            }
                            if(c.V0 != unchecked((uint)(0x0))) {
                                c.At = unchecked((uint)(0x801D << 16));
                                c.At = c.At + c.S3;
                                c.V0 = mem.ReadU16(c.At + 0x4A28u);
                            } else {
                                c.At = unchecked((uint)(0x801D << 16));
                                c.At = c.At + c.S3;
                                c.V0 = mem.ReadU16(c.At + 0x4A38u);
                            }
                            c.V1 = mem.ReadU16(c.S6);
                            c.V0 = c.S5 + c.V0;
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU16(c.S6, unchecked((ushort)(c.V1)));
                            c.V0 = mem.ReadU32(c.FP);
                            c.V0 = c.V0 | 0x1u;
                            mem.WriteU32(c.FP, c.V0);
                            goto L13;
                        }
                        // On entries 0 and 1, a hit whose 0x8003 bits are exactly 0x8001 ends the
                        // check through L0. On entry 2 (bit 0x4000 clear) and entry 3 (0xC001 all
                        // set), the hit word becomes that entry's flag word, and the entry's +8
                        // word is copied to its +0x10 word.
                        c.A1 = c.A0 & 0x8003u;
                        if(c.A1 != c.V0) {
                            c.V0 = 0x8001u;
                        } else {
                            c.V0 = 0x8001u;
                            c.V0 = unchecked((uint)(((int)c.S1) < 0x2 ? 1 : 0));
                            if(c.V0 != unchecked((uint)(0x0))) {
                                c.V0 = 0x2u;
                                goto L0;
                            }
                            c.V0 = 0x2u;
                            if(c.S1 != c.V0) {
                                c.V0 = 0x3u;
                            } else {
                                c.V0 = 0x3u;
                                c.V0 = c.A0 & 0xC001u;
                                if(c.V0 != c.A1) {
                                    c.V0 = 0x3u;
                                } else {
                                    c.V0 = 0x3u;
                                    c.V0 = unchecked((uint)(0x801D << 16));
                                    c.V0 = mem.ReadU32(c.V0 + 0x4A70u);
                                    c.At = unchecked((uint)(0x801D << 16));
                                    mem.WriteU32(c.At + 0x4A68u, c.A0);
                                    c.At = unchecked((uint)(0x801D << 16));
                                    mem.WriteU32(c.At + 0x4A78u, c.V0);
                                    c.V0 = 0x3u;
                                }
                            }
                            if(c.S1 != c.V0) {
                                c.V0 = 0x8001u;
                            } else {
                                c.V0 = 0x8001u;
                                c.V1 = c.A0 & 0xC001u;
                                c.V0 = 0xC001u;
                                if(c.V1 != c.V0) {
                                    c.V0 = 0x8001u;
                                } else {
                                    c.V0 = 0x8001u;
                                    c.V0 = unchecked((uint)(0x801D << 16));
                                    c.V0 = mem.ReadU32(c.V0 + 0x4A94u);
                                    c.At = unchecked((uint)(0x801D << 16));
                                    mem.WriteU32(c.At + 0x4A8Cu, c.A0);
                                    c.At = unchecked((uint)(0x801D << 16));
                                    mem.WriteU32(c.At + 0x4A9Cu, c.V0);
                                    c.V0 = 0x8001u;
                                }
                            }
                        }
                    // Here V0 is 0x8001. A flag word whose 0x8801 bits are exactly 0x8001 on entry
                    // 0 or 1 takes L1, which applies the stored result and ends the check.
                    L5:
                        if(c.S0 != c.V0) {
                            c.V0 = unchecked((uint)(((int)c.S1) < 0x2 ? 1 : 0));
                        } else {
                            c.V0 = unchecked((uint)(((int)c.S1) < 0x2 ? 1 : 0));
                            if(c.V0 != unchecked((uint)(0x0))) {
                                c.V1 = c.S1 << 3;
                                goto L1;
                            }
                            c.V1 = c.S1 << 3;
                        }
                    }
                L6:
                    c.S2 = c.S2 + 0x24u;
                    c.S3 = c.S3 + 0x24u;
                    c.S4 = c.S4 + 0x4u;
                    c.S1 = c.S1 + 0x1u;
                    c.V0 = unchecked((uint)(((int)c.S1) < ((int)((int)(short)((ushort)(0x4u)))) ? 1 : 0));
                    if(c.V0 == unchecked((uint)(0x0))) {
                        break;
                    }
                    c.S5 = 0x0u;
                }
                c.S5 = 0x0u;
            }
            // The second phase runs only if all four entries finished without returning and
            // 0x800762E4 is not negative. It probes 0xA below the table's first pair and stops on
            // any 0x8001 bit in the result.
            c.V0 = unchecked((uint)(0x8007 << 16));
            c.V0 = mem.ReadU32(c.V0 + 0x62E4u);
            if((int)(c.V0) < 0) {
                c.A2 = c.SP + 0x10u;
                goto L13;
            }
            c.A2 = c.SP + 0x10u;
            c.S0 = unchecked((uint)(0x8018 << 16));
            c.S0 = c.S0 + 0x129Cu;
            c.A3 = 0x0u;
            c.A0 = unchecked((uint)(0x8007 << 16));
            c.A0 = mem.ReadU16(c.A0 + 0x62DAu);
            c.V0 = mem.ReadU16(c.S0);
            c.A1 = mem.ReadU16(c.S6);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 16;
            c.V0 = unchecked((uint)(0x8018 << 16));
            c.V0 = mem.ReadU16(c.V0 + 0x129Eu);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 + 0xAu;
            c.A1 = c.A1 << 16;
            c.V0 = unchecked((uint)(0x8004 << 16));
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.RA = 0x801C3D04u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x8001u;
            if(c.V0 != unchecked((uint)(0x0))) {
                c.S1 = 0x2u;
                goto L13;
            }
            c.S1 = 0x2u;
            c.S5 = unchecked((uint)(0x801D << 16));
            c.S5 = c.S5 + 0x4A8Cu;
            // 0x48 is entry 2's byte offset. S3 and S4 start at 0x801812A4 and 0x801812A6, the
            // pair for index 2 (0x8018129C + 2 * 4).
            c.S2 = 0x48u;
            c.S4 = c.S0 + 0xAu;
            c.S3 = c.S0 + 0x8u;
        L7:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // S5 never advances in this loop, so every pass tests entry 3 (0x801D4A8C) and entry 2
            // (0x801D4A68). When both have bit 0x8000 set, the check ends.
            c.V0 = mem.ReadU32(c.S5);
            c.V0 = c.V0 & 0x8000u;
            if(c.V0 != unchecked((uint)(0x0))) {
                c.V0 = mem.ReadU32(c.S5 - 0x24u);
                c.V0 = c.V0 & 0x8000u;
                if(c.V0 != unchecked((uint)(0x0))) {
                    goto L13;
                }
            }
            c.At = unchecked((uint)(0x801D << 16));
            c.At = c.At + c.S2;
            c.S0 = mem.ReadU32(c.At + 0x4A20u);
            c.V0 = c.S0 & 0x7000u;
            // On a hit, this value (the entry's 0x7000 bits plus 0x8001) is OR-ed into 0x801D4D70.
            c.S7 = c.V0 | 0x8001u;
            c.V0 = c.S0 & 0x8000u;
            if(c.V0 == unchecked((uint)(0x0))) {
                c.V0 = 0x2u;
                goto L11;
            }
            c.V0 = 0x2u;
            if(c.S1 != c.V0) {
                c.A0 = 0x0u;
            } else {
                c.A0 = 0x0u;
                // Entry 2 needs bit 0x4000 set and takes its x offset from +4, with V1 = offset +
                // 8. Entry 3 needs the bit clear and uses +0xC, with V1 = 8 - offset. A mismatch
                // falls through to the second probe at L10.
                c.A0 = 0x4000u;
                c.V0 = unchecked((uint)(short)mem.ReadU16(c.S5 - 0x20u));
                c.A1 = mem.ReadU16(c.S5 - 0x20u);
                c.V1 = c.V0 + 0x8u;
                goto L8;
            }
            c.V0 = 0x8u;
            c.V1 = unchecked((uint)(short)mem.ReadU16(c.S5 + 0xCu));
            c.A1 = mem.ReadU16(c.S5 + 0xCu);
            c.V1 = unchecked(c.V0 - c.V1);
        L8:
            c.V0 = c.S0 & 0x4000u;
            if(c.V0 != c.A0) {
                c.A2 = c.SP + 0x10u;
                goto L10;
            }
            c.A2 = c.SP + 0x10u;
            c.A0 = unchecked((uint)(0x8007 << 16));
            c.A0 = mem.ReadU16(c.A0 + 0x62DAu);
            c.V0 = mem.ReadU16(c.S3);
            c.A3 = 0x0u;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A1 + c.A0;
            c.A0 = c.A0 << 16;
            c.A1 = mem.ReadU16(c.S6);
            c.V0 = mem.ReadU16(c.S4);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = unchecked((uint)(0x8004 << 16));
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.RA = 0x801C3DF4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x1u;
            if(c.V0 == unchecked((uint)(0x0))) {
                c.S2 = c.S2 + 0x24u;
                goto L12;
            }
            c.S2 = c.S2 + 0x24u;
            c.V0 = mem.ReadU16(c.S6);
            c.A0 = mem.ReadU16(c.SP + 0x28u);
            c.V1 = mem.ReadU32(c.FP);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.S7 | c.V1;
        L9:
            mem.WriteU16(c.S6, unchecked((ushort)(c.V0)));
            mem.WriteU32(c.FP, c.V1);
            goto L13;
        L10:
            if((int)(c.V1) <= 0) {
                c.V0 = c.S0 & 0x1u;
            } else {
                c.V0 = c.S0 & 0x1u;
                if(c.V0 == unchecked((uint)(0x0))) {
                    c.A2 = c.SP + 0x10u;
                } else {
                    c.A2 = c.SP + 0x10u;
                    c.A3 = 0x0u;
                    c.A0 = unchecked((uint)(0x8007 << 16));
                    c.A0 = mem.ReadU16(c.A0 + 0x62DAu);
                    c.V0 = mem.ReadU16(c.S3);
                    c.At = unchecked((uint)(0x801D << 16));
                    c.At = c.At + c.S2;
                    c.V1 = mem.ReadU16(c.At + 0x4A30u);
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A1 + c.A0;
                    c.A0 = c.A0 << 16;
                    c.A1 = mem.ReadU16(c.S6);
                    c.V0 = mem.ReadU16(c.S4);
                    c.A0 = unchecked((uint)((int)c.A0 >> 16));
                    c.A1 = c.A1 + c.V0;
                    c.A1 = c.A1 + c.V1;
                    c.A1 = c.A1 << 16;
                    c.V0 = unchecked((uint)(0x8004 << 16));
                    c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                    c.A1 = unchecked((uint)((int)c.A1 >> 16));
                    c.RA = 0x801C3E8Cu;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10u);
                    c.V0 = c.V0 & 0x1u;
                    if(c.V0 != unchecked((uint)(0x0))) {
                        goto L2;
                    }
                }
            }
        L11:
            c.S2 = c.S2 + 0x24u;
        L12:
            c.S4 = c.S4 + 0x4u;
            c.S1 = c.S1 + 0x1u;
            c.V0 = unchecked((uint)(((int)c.S1) < ((int)((int)(short)((ushort)(0x4u)))) ? 1 : 0));
            if(c.V0 != unchecked((uint)(0x0))) {
                c.S3 = c.S3 + 0x4u;
                goto L7;
            }
            c.S3 = c.S3 + 0x4u;
        L13:
            c.RA = mem.ReadU32((c.SP) + (unchecked((uint)(0x74))));
            c.FP = mem.ReadU32((c.SP) + (unchecked((uint)(0x70))));
            c.S7 = mem.ReadU32((c.SP) + (unchecked((uint)(0x6C))));
            c.S6 = mem.ReadU32((c.SP) + (unchecked((uint)(0x68))));
            c.S5 = mem.ReadU32((c.SP) + (unchecked((uint)(0x64))));
            c.S4 = mem.ReadU32((c.SP) + (unchecked((uint)(0x60))));
            c.S3 = mem.ReadU32((c.SP) + (unchecked((uint)(0x5C))));
            c.S2 = mem.ReadU32((c.SP) + (unchecked((uint)(0x58))));
            c.S1 = mem.ReadU32((c.SP) + (unchecked((uint)(0x54))));
            c.S0 = mem.ReadU32((c.SP) + (unchecked((uint)(0x50))));
            c.SP = c.SP + unchecked((uint)(0x78));
        }
    }
}
