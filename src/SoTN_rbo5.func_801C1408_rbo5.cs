using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_rbo5 {
#if false // Left out of the build (see README): needs RBO5_PlayAnimation, which nothing defines
        /// <summary>
        /// Per-frame update for this stage's opponent. Expects SP to point at a 0x40-byte frame
        /// holding saved S0–S5 and RA, and V0, V1, A0, A1 to be set by the caller. The epilogue at
        /// the end pops that frame. The early jump-table exits return before reaching it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_rbo5(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = c.A0 & c.V0;
            a.WriteU32(c.A1, c.V1);
            c.At = 0x801D0000u;
            // The masked input word kept at 0x801D4308 is read again below, where its bit 0x4000
            // gates func_us_801C504C.
            a.WriteU32(c.At + 0x4308u, c.V0);
            c.V0 = 0x801D0000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x433Cu);
            if (c.V0 == 0u) {
                c.V1 = 0x80070000;
                // 0x80070000 - 0x3C48 = 0x8006C3B8. The byte at +0x48 of the pointer stored there
                // must be 1..3 for this branch to run.
                c.V1 = a.ReadU32(c.V1 - 0x3C48u);
                c.V0 = a.ReadU8(c.V1 + 0x48u);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(c.V0 < 0x4u ? 1 : 0);
                } else {
                    c.V0 = (uint)(c.V0 < 0x4u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S4 = 0x80070000;
                        c.S4 = a.ReadU16(c.S4 + 0x6304u);
                        c.V0 = a.ReadU8(c.V1 + 0x49u);
                        c.V1 = 0x801D0000;
                        c.V1 = a.ReadU16(c.V1 + 0x43AAu);
                        // The byte at +0x49 is scaled by 4 to index the word table at 0x80181298.
                        // For example, 5 reads 0x801812AC.
                        c.V0 = c.V0 << 2;
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        c.A0 = a.ReadU32(c.At + 0x1298u);
                        c.V0 = 0x801D0000u;
                        c.V0 = a.ReadU16(c.V0 + 0x43ACu);
                        c.S3 = 0x80070000;
                        c.S3 = a.ReadU16(c.S3 + 0x6306u);
                        // Both halfwords are zero-extended, so a smaller 0x801D43AC gives a
                        // negative difference and still picks 2. For example, 5 - 12 = -7 gives 2,
                        // and 20 - 5 = 15 gives 3.
                        c.V0 = c.V0 - c.V1;
                        c.V0 = (uint)((int)c.V0 < 0xA ? 1 : 0);
                        if (c.V0 != 0u) {
                            a.WriteU32(c.SP + 0x10u, c.A0);
                        } else {
                            a.WriteU32(c.SP + 0x10u, c.A0);
                            c.V0 = 0x3u;
                            goto L_801C1584;
                        }
                        c.V0 = 0x2u;
                    L_801C1584:
                        a.WriteU32(c.SP + 0x14u, c.V0);
                        c.V0 = a.ReadU32(c.SP + 0x10u);
                        // Bit 0x200 of the table word picks index 7, otherwise 3. Step 0xC at
                        // 0x80076304 overrides either choice with 8.
                        c.V0 = c.V0 & 0x200u;
                        if (c.V0 == 0u) {
                            c.A0 = 0x3u;
                        } else {
                            c.A0 = 0x3u;
                            c.A0 = 0x7u;
                        }
                        c.V1 = 0x80070000;
                        c.V1 = a.ReadU16(c.V1 + 0x6304u);
                        c.V0 = 0xCu;
                        if (c.V1 != c.V0) {
                            c.V0 = (uint)(c.A0 < 0xAu ? 1 : 0);
                        } else {
                            c.V0 = (uint)(c.A0 < 0xAu ? 1 : 0);
                            c.A0 = 0x8u;
                            c.V0 = (uint)(c.A0 < 0xAu ? 1 : 0);
                        }
                        // The index here is always 3, 7 or 8, all below 10, so this path always
                        // dispatches through 0x801B2E1C and returns without the epilogue.
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 << 2;
                        } else {
                            c.V0 = c.A0 << 2;
                            c.At = 0x801B0000u;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At + 0x2E1Cu);
                            Dispatcher.Call(c, m, c.V0);
                            return;
                        }
                    }
                }
            }
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 0x430Cu);
            c.V0 = c.V0 & 0x8u;
            if (c.V0 != 0u) {
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x6304u;
                c.A0 = a.ReadU16(c.V1);
                // The unsigned test on A0 - 1 < 2 matches only steps 1 and 2. Step 0 wraps to
                // 0xFFFFFFFF and fails. Steps 1–5 and 8–9 continue; anything else skips this
                // block.
                c.V0 = c.A0 - 0x1u;
                c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.A0 - 0x3u;
                } else {
                    c.V0 = c.A0 - 0x3u;
                    c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 0x5u;
                    } else {
                        c.V0 = 0x5u;
                        c.V1 = a.ReadU16(c.V1);
                        if (c.V1 == c.V0) {
                            c.V0 = c.A0 - 0x8u;
                        } else {
                            c.V0 = c.A0 - 0x8u;
                            c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
                            if (c.V0 == 0u) {
                                goto L_801C1A74;
                            }
                        }
                    }
                }
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1 + 0x6304u);
                c.V0 = 0x3u;
                // 0xC goes to 0x801D3FEC only when the step is 3. The halfword there is added to a
                // table entry near the end.
                if (c.V1 != c.V0) {
                    c.V0 = 0xCu;
                } else {
                    c.V0 = 0xCu;
                    c.At = 0x801D0000u;
                    a.WriteU32(c.At + 0x3FECu, c.V0);
                }
                c.V0 = 0x80040000;
                // 0x80040000 - 0x3824 = 0x8003C7DC. The function pointer stored there is called
                // with A0 = 0x6A0.
                c.V0 = a.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x6A0u;
                c.RA = 0x801C15AC;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80070000;
                // When the halfword at 0x800762F6 is exactly 0x800, it is cleared, 0x8007632E is
                // set to 0x9D, and 0x800762EC flips between 0 and 1. Any other value there is
                // first reduced to its parity, for example 2 becomes 1.
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x62F6u);
                c.V0 = 0x800u;
                if (c.V1 != c.V0) {
                    c.V1 = 0x9Du;
                } else {
                    c.V1 = 0x9Du;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16(c.V0 + 0x62ECu);
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x62F6u, (ushort)0u);
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x632Eu, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    c.V0 = c.V0 & 0x1u;
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x62ECu, (ushort)c.V0);
                }
                // Step 6 is set before 0x801D43A6 is cleared.
                c.A0 = 0x6u;
                c.RA = 0x801C15F0;
                SetDopplegangerStep_rbo5(c, m);
                c.At = 0x801D0000u;
                a.WriteU16(c.At + 0x43A6u, (ushort)0u);
            }
        L_801C1A74:
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 0x430Cu);
            c.V0 = c.V0 & 0x2u;
            if (c.V0 != 0u) {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x6304u;
                c.V1 = a.ReadU16(c.A0);
                // This uses the same unsigned range trick as above. Steps 1–6 and 9 continue here.
                c.V0 = c.V1 - 0x1u;
                c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.V1 - 0x3u;
                } else {
                    c.V0 = c.V1 - 0x3u;
                    c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 0x5u;
                    } else {
                        c.V0 = 0x5u;
                        c.V1 = a.ReadU16(c.A0);
                        if (c.V1 == c.V0) {
                            c.V0 = 0x9u;
                        } else {
                            c.V0 = 0x9u;
                            if (c.V1 == c.V0) {
                                c.V0 = 0x6u;
                            } else {
                                c.V0 = 0x6u;
                                if (c.V1 != c.V0) {
                                    goto L_801C1C64;
                                }
                            }
                        }
                    }
                }
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x62F6u;
                c.V1 = (uint)(short)a.ReadU16(c.A0);
                c.V0 = 0x800u;
                if (c.V1 != c.V0) {
                    c.V1 = 0x9Du;
                } else {
                    c.V1 = 0x9Du;
                    a.WriteU16(c.A0, (ushort)0u);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16(c.V0 + 0x62ECu);
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x632Eu, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    c.V0 = c.V0 & 0x1u;
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x62ECu, (ushort)c.V0);
                }
                // On this path the step (8) is set before the 0x6A0 call. The path above sets its
                // step after that call.
                c.A0 = 0x8u;
                c.RA = 0x801C16A0;
                SetDopplegangerStep_rbo5(c, m);
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x6A0u;
                c.RA = 0x801C16B4;
                Dispatcher.Call(c, m, c.V0);
            }
        L_801C1C64:
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 0x430Cu);
            c.V0 = c.V0 & 0x10u;
            // func_us_801C504C runs only if flag bit 0x10, input bit 0x4000 and step 3 all hold.
            if (c.V0 != 0u) {
                c.V0 = 0x801D0000;
                c.V0 = a.ReadU32(c.V0 + 0x4308u);
                c.V0 = c.V0 & 0x4000u;
                if (c.V0 == 0u) {
                    c.V0 = 0x3u;
                } else {
                    c.V0 = 0x3u;
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU16(c.V1 + 0x6304u);
                    if (c.V1 == c.V0) {
                        c.RA = 0x801C1700;
                        func_us_801C504C(c, m);
                    }
                }
            }
            c.V0 = 0x80070000;
            c.V0 = c.V0 + 0x6304u;
            c.V1 = a.ReadU16(c.V0);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU16(c.A0 + 0x6306u);
            c.V0 = a.ReadU16(c.V0);
            c.At = 0x801D0000u;
            // Step and sub-step are copied to 0x801D4390 and 0x801D4392 before any dispatch, so a
            // handler sees them already updated.
            a.WriteU16(c.At + 0x4390u, (ushort)c.V1);
            c.V1 = c.V0 - 0x1u;
            // Steps 1..17 dispatch through the table at 0x801B2E44 and return. Step 0 wraps and
            // falls through.
            c.V0 = (uint)(c.V1 < 0x11u ? 1 : 0);
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 0x4392u, (ushort)c.A0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 0x2E44u);
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            c.S0 = 0u;
            c.A0 = 0x801D0000u;
            c.A0 = c.A0 + 0x434Cu;
            // The flags at 0x801D434C lose bit 3 and are copied to 0x801D4348. S0 starts empty
            // here and becomes the new 0x801D434C at the store below.
            c.V1 = 0xFFFFFFF7u;
            c.V0 = a.ReadU32(c.A0);
            c.A1 = 0x80070000;
            c.A1 = a.ReadU16(c.A1 + 0x6304u);
            c.V0 = c.V0 & c.V1;
            c.A1 = c.A1 - 0x1u;
            a.WriteU32(c.A0, c.V0);
            c.At = 0x801D0000u;
            a.WriteU32(c.At + 0x4348u, c.V0);
            c.V0 = (uint)(c.A1 < 0x11u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.A1 << 2;
            } else {
                c.V0 = c.A1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 0x2E8Cu);
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            c.V0 = 0x801D0000;
            // A nonzero halfword at 0x801D4320 adds 0x104000 to the new flags and calls
            // func_us_801C4954(1, 1).
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x4320u);
            if (c.V0 == 0u) {
                c.V0 = 0x100000u;
            } else {
                c.V0 = 0x100000u;
                c.V0 = c.V0 | 0x4000u;
                c.S0 = c.S0 | c.V0;
                c.A0 = 0x1u;
                c.A1 = 0x1u;
                c.RA = 0x801C1AAC;
                func_us_801C4954(c, m);
            }
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 0x4348u);
            c.V1 = 0x10000u;
            c.At = 0x801D0000u;
            a.WriteU32(c.At + 0x434Cu, c.S0);
            c.V0 = c.V0 & c.V1;
            // S0 here is 0 or 0x104000, and neither overlaps 0x50000. So this writes 4 to
            // 0x801D433E and 0x8200 to 0x800762EE whenever the saved flags had 0x10000.
            if (c.V0 == 0u) {
                c.V0 = 0x50000u;
            } else {
                c.V0 = 0x50000u;
                c.V0 = c.S0 & c.V0;
                if (c.V0 != 0u) {
                    c.V0 = 0x4u;
                } else {
                    c.V0 = 0x4u;
                    c.At = 0x801D0000u;
                    a.WriteU16(c.At + 0x433Eu, (ushort)c.V0);
                    c.V0 = 0x8200u;
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x62EEu, (ushort)c.V0);
                }
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x3CFC;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 0x3D40;
            c.RA = 0x801C1B04;
            RBO5_PlayAnimation(c, m);
            c.A0 = 0x801D0000;
            // The flags are reread after RBO5_PlayAnimation rather than taken from S0.
            c.A0 = a.ReadU32(c.A0 + 0x434Cu);
            c.V0 = 0x40000u;
            c.V0 = c.A0 & c.V0;
            if (c.V0 == 0u) {
                c.V0 = c.A0 & 0x80u;
            } else {
                c.V0 = c.A0 & 0x80u;
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x632Au);
                // A negative 0x8007632A sets the top bit of 0x8007632E. That bit is masked off
                // again for the pointer index near the end.
                if ((int)c.V0 < 0) {
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16(c.V0 + 0x632Eu);
                    c.V0 = c.V0 | 0x8000u;
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x632Eu, (ushort)c.V0);
                }
                c.At = 0x80070000u;
                a.WriteU16(c.At + 0x6314u, (ushort)0u);
                goto L_801C21F4;
            }
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x6314u;
            c.V1 = 0x801D0000;
            c.V1 = a.ReadU16(c.V1 + 0x43B0u);
            if (c.V0 == 0u) {
                a.WriteU16(c.A1, (ushort)c.V1);
            } else {
                a.WriteU16(c.A1, (ushort)c.V1);
                // Bit 0x80 clears bits 4 and 5 of the copied value, for example 0x0031 becomes
                // 0x0001. A nonzero 0x801D433A or 0x801D433C then forces it to 0.
                c.V0 = c.V1 & 0xFFCFu;
                a.WriteU16(c.A1, (ushort)c.V0);
            }
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU16(c.V0 + 0x433Au);
            c.V1 = 0x801D0000;
            c.V1 = a.ReadU16(c.V1 + 0x433Cu);
            c.V0 = c.V0 | c.V1;
            if (c.V0 != 0u) {
                a.WriteU16(c.A1, (ushort)0u);
            }
        L_801C21F4:
            c.RA = 0x801C1BA4;
            RBO5_InitPlayerAfterImage(c, m);
            c.A0 = 0x801D0000u;
            c.A0 = a.ReadU32(c.A0 + 0x434Cu);
            c.S1 = 0x801D0000u;
            // S1 holds 0x801D4340 across the collision checks and is written to 0x801D4344 after
            // them.
            c.S1 = a.ReadU32(c.S1 + 0x4340u);
            c.V0 = c.A0 & 0x1u;
            if (c.V0 != 0u) {
                c.V0 = 0x9u;
            } else {
                c.V0 = 0x9u;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1 + 0x6304u);
                if (c.V1 == c.V0) {
                    c.V0 = 0x20000u;
                } else {
                    c.V0 = 0x20000u;
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU32(c.V1 + 0x62E0u);
                    if ((int)c.V1 < 0) {
                        // Negating 0x80000000 leaves it negative, so that value fails the >
                        // 0x20000 test and takes the single-check path.
                        c.V1 = 0x0u - c.V1;
                    }
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = 0x800000u;
                        goto L_801C23EC;
                    }
                    c.V0 = 0x800000u;
                }
            }
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x62E0u;
            c.V0 = a.ReadU32(c.V1);
            // Both speeds are quartered with an arithmetic shift for the repeated checks and
            // multiplied back afterwards. The two low bits are lost, for example 0x20003 becomes
            // 0x8000 and then 0x20000. Negative values round down, for example -5 becomes -2.
            c.V0 = (uint)((int)c.V0 >> 2);
            a.WriteU32(c.V1, c.V0);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0x62E4u);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x62DEu);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.At = 0x80070000u;
            a.WriteU32(c.At + 0x62E4u, c.V0);
            // When 0x800762DE is already negative, the checks are skipped and 0xFFFF0000 is stored
            // as below.
            if ((int)c.V1 < 0) {
                c.V1 = 0x400000u;
            } else {
                c.V1 = 0x400000u;
                c.V0 = 0x801D0000;
                c.V0 = a.ReadU32(c.V0 + 0x434Cu);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0u) {
                    // Flag 0x400000 makes the first check pass 0 instead of 1. The three repeats
                    // always pass 0.
                    c.A0 = 0x1u;
                } else {
                    c.A0 = 0x1u;
                    c.A0 = 0x0u;
                }
                c.RA = 0x801C1C58;
                RBO5_CheckStageCollision(c, m);
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 0x62DEu;
                c.V0 = (uint)(short)a.ReadU16(c.S0);
                // The checks stop as soon as 0x800762DE turns negative. The last one skips the
                // store if it is still non-negative.
                if ((int)c.V0 < 0) {
                    c.V0 = 0xFFFF0000u;
                    goto L_801C23C4;
                }
                c.V0 = 0xFFFF0000u;
                c.A0 = 0x0u;
                c.RA = 0x801C1C78;
                RBO5_CheckStageCollision(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S0);
                if ((int)c.V0 < 0) {
                    c.V0 = 0xFFFF0000u;
                    goto L_801C23C4;
                }
                c.V0 = 0xFFFF0000u;
                c.A0 = 0x0u;
                c.RA = 0x801C1C90;
                RBO5_CheckStageCollision(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S0);
                if ((int)c.V0 < 0) {
                    c.V0 = 0xFFFF0000u;
                    goto L_801C23C4;
                }
                c.V0 = 0xFFFF0000u;
                c.A0 = 0x0u;
                c.RA = 0x801C1CA8;
                RBO5_CheckStageCollision(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S0);
                if ((int)c.V0 >= 0) {
                    goto L_801C23D0;
                }
            }
            c.V0 = 0xFFFF0000u;
        L_801C23C4:
            c.At = 0x80070000u;
            // This word write covers both 0x800762DC and the 0x800762DE halfword tested above.
            a.WriteU32(c.At + 0x62DCu, c.V0);
        L_801C23D0:
            c.V0 = 0x80070000u;
            c.V0 = c.V0 + 0x62E0u;
            c.V1 = a.ReadU32(c.V0);
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 + 0x62E4u);
            c.V1 = c.V1 << 2;
            c.A0 = c.A0 << 2;
            a.WriteU32(c.V0, c.V1);
            c.At = 0x80070000u;
            a.WriteU32(c.At + 0x62E4u, c.A0);
            goto L_801C2410;
        L_801C23EC:
            c.V0 = c.A0 & c.V0;
            if (c.V0 == 0u) {
                c.A0 = 0x1u;
            } else {
                c.A0 = 0x1u;
                c.A0 = 0x0u;
            }
            c.RA = 0x801C1D0C;
            RBO5_CheckStageCollision(c, m);
        L_801C2410:
            c.At = 0x801D0000u;
            a.WriteU32(c.At + 0x4344u, c.S1);
            c.RA = 0x801C1D1C;
            RBO5_DrawPlayerAfterImage(c, m);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x632Cu);
            c.V0 = 0xFFFF8002u;
            if (c.V1 == c.V0) {
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x632Eu);
                c.V1 = 0x801D0000;
                c.V1 = a.ReadU16(c.V1 + 0x3FECu);
                // The halfword at 0x8007632E indexes a word table with its top bit masked off, and
                // a halfword table as its sign-extended value times 2. For example, 0x009D gives
                // offsets 0x274 and 0x13A.
                c.A0 = c.V0 & 0x7FFFu;
                c.A0 = c.A0 << 2;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 0xF);
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 0x1274u);
                c.At = 0x801B0000u;
                c.At = c.At + c.A0;
                c.A0 = a.ReadU32(c.At + 0x1674u);
                c.V1 = c.V1 + c.V0;
                // The stored halfword is the table entry plus the low halfword of 0x801D3FEC,
                // written at +4 of the pointer from 0x801B1674.
                a.WriteU16(c.A0 + 0x4u, (ushort)c.V1);
            }
            c.A1 = 0x801D0000;
            // FntPrint gets the string at 0x801B2D8C and the signed halfword at 0x801D4322 as its
            // argument.
            c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x4322u);
            c.A0 = 0x801B0000u;
            c.A0 = c.A0 + 0x2D8C;
            c.RA = 0x801C1D88;
            FntPrint(c, m);
            c.RA = a.ReadU32(c.SP + 0x38u);
            c.S5 = a.ReadU32(c.SP + 0x34u);
            c.S4 = a.ReadU32(c.SP + 0x30u);
            c.S3 = a.ReadU32(c.SP + 0x2Cu);
            c.S2 = a.ReadU32(c.SP + 0x28u);
            c.S1 = a.ReadU32(c.SP + 0x24u);
            c.S0 = a.ReadU32(c.SP + 0x20u);
            c.SP = c.SP + 0x40;
        }
#endif
        /// <summary>
        /// Stores A0 at 0x801D32F4 and always zeroes the word after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C1DB0(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.At = 0x801D0000u;
            a.WriteU32(c.At + 0x32F4u, c.A0);
            c.At = 0x801D0000u;
            a.WriteU32(c.At + 0x32F8u, 0u);
        }
    }
}
