namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using static ZalriVel.Runtime.Dispatch.Dispatcher;
    public static partial class SoTN_sel {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5350(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 is the object's base. Its step halfword is at base+44 (absolute
            // 0x80070000+14256), and the absolute writes below land on the same object's fields,
            // e.g. 14298 is +86 and 14340 is +128.
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 14212u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 14256u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                a.WriteU32(c.SP + 20u, c.RA);
            } else {
                a.WriteU32(c.SP + 20u, c.RA);
                // The step is read as an unsigned halfword, so this test holds only for 0 and 1,
                // and 1 was handled above.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V1 = 1u;
                        goto L0;
                    }
                    c.V1 = 1u;
                    goto L3;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L1;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L3;
                }
                goto L2;
                L0:
                c.V0 = 142u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 14298u, (ushort)c.V0);
                // 0x00800000 puts 128 in the high halfword at +130, which the later checks read as
                // the object's whole position.
                c.V0 = 8388608u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 14340u, c.V0);
                c.V0 = 159u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 14218u, (ushort)c.V0);
                c.V0 = 192u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 14248u, (ushort)c.V0);
                c.V0 = 33024u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 14296u, (ushort)c.V1);
                c.At = 2147942400u;
                a.WriteU16(c.At + 14302u, (ushort)0);
                c.At = 2147942400u;
                a.WriteU16(c.At + 14234u, (ushort)c.V0);
                c.At = 2147942400u;
                a.WriteU16(c.At + 14256u, (ushort)c.V1);
                goto L3;
            }
            // In step 1 this routine only rewrites +86 with 142 and never changes the step, so it
            // never moves the object out of step 1.
            c.V0 = 142u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14298u, (ushort)c.V0);
            goto L3;
            L1:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1320u;
            c.A1 = c.S0;
            c.RA = 2149274668u;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                c.V1 = 4294836224u;
            } else {
                c.V1 = 4294836224u;
                c.A0 = c.S0;
                c.A1 = 3u;
                c.RA = 2149274692u;
                SetStep_sel(c, m);
                c.V1 = 4294836224u;
            }
            // 0xFFFE0000|0x8000 is -0x18000, i.e. -1.5 in the 16.16 reading of +128. The move
            // happens on every call, whether or not the step advanced.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 14340u);
            c.V1 = c.V1 | 32768u;
            c.V0 = c.V0 + c.V1;
            c.At = 2147942400u;
            a.WriteU32(c.At + 14340u, c.V0);
            goto L3;
            L2:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1284u;
            c.A1 = c.S0;
            c.RA = 2149274744u;
            AnimateEntity_sel(c, m);
            c.V1 = 4294836224u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 14340u);
            c.V1 = c.V1 | 32768u;
            c.V0 = c.V0 + c.V1;
            c.At = 2147942400u;
            a.WriteU32(c.At + 14340u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 14342u);
            // The position starts at 128 and falls by 1.5 per call through steps 2 and 3. Once its
            // whole part drops below 64 the step becomes 255, which matches none of cases 0–3, so
            // later calls do nothing.
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                c.At = 2147942400u;
                a.WriteU16(c.At + 14256u, (ushort)c.V0);
            }
            L3:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B54C8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 14632u);
            // One-shot setup that runs only while the step at +44 (absolute 14632, object base
            // 14588) is 0. It leaves the step at 1, so repeat calls return at once.
            if (c.V0 != 0u) {
                c.V0 = 4294934530u;
                return;
            }
            c.V0 = 4294934530u;
            c.At = 2147942400u;
            // 0xFFFF8002 truncates to 0x8002 in the halfword.
            a.WriteU16(c.At + 14672u, (ushort)c.V0);
            c.V0 = 38u;
            c.V1 = 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14674u, (ushort)c.V0);
            c.V0 = 15u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14678u, (ushort)c.V0);
            c.V0 = 7864320u;
            c.At = 2147942400u;
            // 0x780000 gives a whole position of 120 at +130.
            a.WriteU32(c.At + 14716u, c.V0);
            c.V0 = 158u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14594u, (ushort)c.V0);
            c.V0 = 192u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14624u, (ushort)c.V0);
            c.V0 = 33296u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14608u, (ushort)c.V1);
            c.At = 2147942400u;
            a.WriteU16(c.At + 14610u, (ushort)c.V0);
            c.At = 2147942400u;
            a.WriteU16(c.At + 14632u, (ushort)c.V1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5548(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 14632u);
            if (c.V0 != 0u) {
                c.V0 = 4294934530u;
                return;
            }
            c.V0 = 4294934530u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14672u, (ushort)c.V0);
            // Same setup as func_801B54C8 except +86 is 7 instead of 38 and +20 is 0 instead of 1.
            c.V0 = 7u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14674u, (ushort)c.V0);
            c.V0 = 15u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14678u, (ushort)c.V0);
            c.V0 = 7864320u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 14716u, c.V0);
            c.V0 = 158u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14594u, (ushort)c.V0);
            c.V0 = 192u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14624u, (ushort)c.V0);
            c.V0 = 33296u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14610u, (ushort)c.V0);
            c.V0 = 1u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 14608u, (ushort)0);
            c.At = 2147942400u;
            a.WriteU16(c.At + 14632u, (ushort)c.V0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B55C8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 14444u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 14400u;
            // The test is unsigned, so steps 8 and above, including the hidden value 255, skip the
            // table and just return.
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 20u, c.RA);
            } else {
                a.WriteU32(c.SP + 20u, c.RA);
                // The step times 4 indexes the word table at 0x801A7BD8.
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 31704u);
                uint sw_temp = c.V0;
                // Table entries are code addresses. Each address listed here maps to a local
                // label, and any other address is run through the dispatcher at the Call below.
                if (sw_temp <= 2149275572u) {
                    if (sw_temp <= 2149275296u) {
                        if (sw_temp == 2149275144u) {
                            goto L0;
                        }
                        if (sw_temp == 2149275220u) {
                            goto L1;
                        }
                        if (sw_temp == 2149275296u) {
                            goto L2;
                        }
                    } else if (sw_temp <= 2149275444u) {
                        if (sw_temp == 2149275376u) {
                            goto L3;
                        }
                        if (sw_temp == 2149275444u) {
                            goto L4;
                        }
                    } else {
                        if (sw_temp == 2149275500u) {
                            goto L5;
                        }
                        if (sw_temp == 2149275572u) {
                            goto L7;
                        }
                    }
                } else if (sw_temp <= 2149275920u) {
                    if (sw_temp <= 2149275812u) {
                        if (sw_temp == 2149275660u) {
                            goto L8;
                        }
                        if (sw_temp == 2149275812u) {
                            goto L11;
                        }
                    } else {
                        if (sw_temp == 2149275868u) {
                            goto L12;
                        }
                        if (sw_temp == 2149275920u) {
                            goto L13;
                        }
                    }
                } else if (sw_temp <= 2149276036u) {
                    if (sw_temp == 2149275992u) {
                        goto L14;
                    }
                    if (sw_temp == 2149276036u) {
                        goto L15;
                    }
                } else {
                    if (sw_temp == 2149276092u) {
                        goto L16;
                    }
                    if (sw_temp == 2149276164u) {
                        goto L17;
                    }
                }
                // Dispatch by address for any table entry not matched above.
                Call(c, m, c.V0);
                return;
                L0:
                c.V0 = 4294934531u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 12u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 70u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 600u;
                // Set-up: +22 = 600, +20 = 1, and the whole position at +130 is 128. The step is
                // then incremented through L9.
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = 8388608u;
                a.WriteU32(c.S0 + 128u, c.V0);
                c.V0 = 160u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 192u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                goto L9;
                L1:
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15384u);
                // The object waits until bit 0x10 of the flag word at 0x801BC3E8 is set. Without
                // it the call only returns.
                c.V0 = c.V0 & 16u;
                if (c.V0 == 0u) {
                    c.V1 = 4294901760u;
                    goto L10;
                }
                c.V1 = 4294901760u;
                // 0xFFFF4000 is -0.75 in 16.16 and is stored as a full word at +8.
                c.V1 = c.V1 | 16384u;
                c.A0 = c.S0;
                c.A1 = 2u;
                c.V0 = 4294934532u;
                a.WriteU16(c.A0 + 84u, (ushort)c.V0);
                c.V0 = 72u;
                a.WriteU16(c.A0 + 90u, (ushort)c.V0);
                c.V0 = 44u;
                a.WriteU16(c.A0 + 86u, (ushort)c.V0);
                a.WriteU32(c.A0 + 8u, c.V1);
                c.RA = 2149275288u;
                SetStep_sel(c, m);
                goto L10;
                L2:
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1408u;
                c.V1 = a.ReadU32(c.S0 + 128u);
                c.A1 = c.S0;
                c.V1 = c.V1 + c.V0;
                a.WriteU32(c.S0 + 128u, c.V1);
                c.RA = 2149275332u;
                AnimateEntity_sel(c, m);
                // A zero low byte from AnimateEntity_sel is the cue to advance. While it is
                // nonzero, the fields and the step stay as they are.
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.V0 = 4294934531u;
                    goto L10;
                }
                c.V0 = 4294934531u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 12u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 70u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                goto L9;
                L3:
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15384u);
                // This state waits on bit 0x20 and clears +20 when it advances to step 4.
                c.V0 = c.V0 & 32u;
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    goto L10;
                }
                c.A0 = c.S0;
                c.A1 = 4u;
                c.V0 = 4294934532u;
                a.WriteU16(c.A0 + 84u, (ushort)c.V0);
                c.V0 = 72u;
                a.WriteU16(c.A0 + 90u, (ushort)c.V0);
                c.V0 = 44u;
                a.WriteU16(c.A0 + 86u, (ushort)c.V0);
                a.WriteU16(c.A0 + 20u, (ushort)0);
                c.RA = 2149275436u;
                SetStep_sel(c, m);
                goto L10;
                L4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1400u;
                c.A1 = c.S0;
                c.RA = 2149275460u;
                AnimateEntity_sel(c, m);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    goto L10;
                }
                c.A0 = c.S0;
                c.A1 = 5u;
                c.V0 = 4294934531u;
                a.WriteU16(c.A0 + 84u, (ushort)c.V0);
                c.V0 = 70u;
                a.WriteU16(c.A0 + 90u, (ushort)c.V0);
                c.V0 = 12u;
                // Joins the tail at L6, which stores V0 into +86 (12 from here, 44 from the
                // bit-0x40 path) before calling SetStep_sel with the A1 already loaded.
                goto L6;
                L5:
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15384u);
                // This state waits on bit 0x40, sets +20 to 1 and advances to step 6.
                c.V0 = c.V0 & 64u;
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    goto L10;
                }
                c.A0 = c.S0;
                c.A1 = 6u;
                c.V0 = 4294934532u;
                a.WriteU16(c.A0 + 84u, (ushort)c.V0);
                c.V0 = 72u;
                a.WriteU16(c.A0 + 90u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.A0 + 20u, (ushort)c.V0);
                c.V0 = 44u;
                L6:
                a.WriteU16(c.A0 + 86u, (ushort)c.V0);
                c.RA = 2149275564u;
                SetStep_sel(c, m);
                goto L10;
                L7:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1400u;
                c.A1 = c.S0;
                c.RA = 2149275588u;
                AnimateEntity_sel(c, m);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.V1 = 4294901760u;
                } else {
                    c.V1 = 4294901760u;
                    c.A0 = c.S0;
                    c.A1 = 7u;
                    c.V0 = 4294934531u;
                    a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                    c.V0 = 70u;
                    a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                    c.V0 = 32u;
                    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.RA = 2149275636u;
                    SetStep_sel(c, m);
                    c.V1 = 4294901760u;
                }
                // The -0.75 move runs on every call, whether or not the animation finished.
                c.V0 = a.ReadU32(c.S0 + 128u);
                c.V1 = c.V1 | 16384u;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 128u, c.V0);
                goto L10;
                L8:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1380u;
                c.A1 = c.S0;
                c.RA = 2149275676u;
                AnimateEntity_sel(c, m);
                // A -1.5 move per call, with no wait on the animation result. The object is hidden
                // with step 255 once its whole part drops below 32.
                c.V1 = 4294836224u;
                c.V0 = a.ReadU32(c.S0 + 128u);
                c.V1 = c.V1 | 32768u;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 128u, c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 255u;
                    goto L10;
                }
                c.V0 = 255u;
                // Shared store of the new step: the incremented value or 255.
                L9:
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            L10:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
            L11:
            c.V0 = 1u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 159u;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = 192u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 33024u;
            a.WriteU16(c.S0 + 86u, (ushort)0);
            a.WriteU16(c.S0 + 90u, (ushort)0);
            a.WriteU32(c.S0 + 128u, 0u);
            a.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            goto L18;
            L12:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1284u;
            c.A1 = c.S0;
            c.RA = 2149275884u;
            AnimateEntity_sel(c, m);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 15384u);
            c.V0 = c.V0 & 4u;
            if (c.V0 == 0u) {
                goto L19;
            }
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L18;
            L13:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1284u;
            c.A1 = c.S0;
            c.RA = 2149275936u;
            AnimateEntity_sel(c, m);
            c.V1 = 65536u;
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V1 = c.V1 | 32768u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 128u, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
            c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                goto L19;
            }
            c.A0 = c.S0;
            c.A1 = 3u;
            c.RA = 2149275984u;
            SetStep_sel(c, m);
            goto L19;
            L14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1336u;
            c.A1 = c.S0;
            c.RA = 2149276008u;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                goto L19;
            }
            c.A0 = c.S0;
            c.A1 = 4u;
            c.RA = 2149276028u;
            SetStep_sel(c, m);
            goto L19;
            L15:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1364u;
            c.A1 = c.S0;
            c.RA = 2149276052u;
            AnimateEntity_sel(c, m);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU32(c.V0 - 15384u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                goto L19;
            }
            c.A0 = c.S0;
            c.A1 = 5u;
            c.RA = 2149276084u;
            SetStep_sel(c, m);
            goto L19;
            L16:
            c.V0 = 1u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1320u;
            c.A1 = c.S0;
            c.RA = 2149276116u;
            AnimateEntity_sel(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                c.V1 = 4294836224u;
            } else {
                c.V1 = 4294836224u;
                c.A0 = c.S0;
                c.A1 = 6u;
                c.RA = 2149276140u;
                SetStep_sel(c, m);
                c.V1 = 4294836224u;
            }
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V1 = c.V1 | 32768u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 128u, c.V0);
            goto L19;
            L17:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1284u;
            c.A1 = c.S0;
            c.RA = 2149276180u;
            AnimateEntity_sel(c, m);
            c.V0 = 4294836224u;
            c.V1 = a.ReadU32(c.S0 + 128u);
            c.V0 = c.V0 | 32768u;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.S1 & 65535u;
            if (c.V0 == 0u) {
                a.WriteU32(c.S0 + 128u, c.V1);
            } else {
                a.WriteU32(c.S0 + 128u, c.V1);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 255u;
                    goto L18;
                }
                c.V0 = 255u;
                goto L19;
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
            c.V0 = (uint)((int)c.V0 < -16 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 255u;
                goto L19;
            }
            c.V0 = 255u;
            L18:
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            L19:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B585C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 14256u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            // The argument is kept in S1 across the calls below for use in the last state.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 14212u;
            // The test is unsigned, so only steps 0–6 use the table, and 255 falls straight
            // through to the return.
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 24u, c.RA);
            } else {
                a.WriteU32(c.SP + 24u, c.RA);
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                // This table sits at 0x801A7BF8, 32 bytes past the one func_801B55C8 indexes, so
                // it begins right after that table's eight entries.
                c.V0 = a.ReadU32(c.At + 31736u);
                uint sw_temp = c.V0;
                if (sw_temp <= 2149275920u) {
                    if (sw_temp == 2149275812u) {
                        goto L0;
                    }
                    if (sw_temp == 2149275868u) {
                        goto L1;
                    }
                    if (sw_temp == 2149275920u) {
                        goto L2;
                    }
                } else if (sw_temp <= 2149276036u) {
                    if (sw_temp == 2149275992u) {
                        goto L3;
                    }
                    if (sw_temp == 2149276036u) {
                        goto L4;
                    }
                } else {
                    if (sw_temp == 2149276092u) {
                        goto L5;
                    }
                    if (sw_temp == 2149276164u) {
                        goto L6;
                    }
                }
                Call(c, m, c.V0);
                return;
                L0:
                c.V0 = 1u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 159u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = 192u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 33024u;
                a.WriteU16(c.S0 + 86u, (ushort)0);
                a.WriteU16(c.S0 + 90u, (ushort)0);
                // Zeroing +128 makes the descent in the next states start from position 0.
                a.WriteU32(c.S0 + 128u, 0u);
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                goto L7;
                L1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1284u;
                c.A1 = c.S0;
                c.RA = 2149275884u;
                AnimateEntity_sel(c, m);
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15384u);
                // This state waits on bit 4 of the flag word at 0x801BC3E8, then increments the
                // step directly.
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u) {
                    goto L8;
                }
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L7;
                L2:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1284u;
                c.A1 = c.S0;
                c.RA = 2149275936u;
                AnimateEntity_sel(c, m);
                // 65536|32768 is +0x18000, i.e. +1.5 per call. Starting from 0, the whole part
                // first reaches 73 on the 49th call (73.5), which moves the object to step 3.
                c.V1 = 65536u;
                c.V0 = a.ReadU32(c.S0 + 128u);
                c.V1 = c.V1 | 32768u;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 128u, c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
                c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    goto L8;
                }
                c.A0 = c.S0;
                c.A1 = 3u;
                c.RA = 2149275984u;
                SetStep_sel(c, m);
                goto L8;
                L3:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1336u;
                c.A1 = c.S0;
                c.RA = 2149276008u;
                AnimateEntity_sel(c, m);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                    goto L8;
                }
                c.A0 = c.S0;
                c.A1 = 4u;
                c.RA = 2149276028u;
                SetStep_sel(c, m);
                goto L8;
                L4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1364u;
                c.A1 = c.S0;
                c.RA = 2149276052u;
                AnimateEntity_sel(c, m);
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 15384u);
                // This state waits on bit 8 of the flag word, then calls SetStep_sel with 5.
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    goto L8;
                }
                c.A0 = c.S0;
                c.A1 = 5u;
                c.RA = 2149276084u;
                SetStep_sel(c, m);
                goto L8;
                L5:
                c.V0 = 1u;
                // +20 is forced to 1 on every call in this state.
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1320u;
                c.A1 = c.S0;
                c.RA = 2149276116u;
                AnimateEntity_sel(c, m);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.V1 = 4294836224u;
                } else {
                    c.V1 = 4294836224u;
                    c.A0 = c.S0;
                    c.A1 = 6u;
                    c.RA = 2149276140u;
                    SetStep_sel(c, m);
                    c.V1 = 4294836224u;
                }
                // The -1.5 move runs on every call, even on the call that advances to step 6.
                c.V0 = a.ReadU32(c.S0 + 128u);
                c.V1 = c.V1 | 32768u;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 128u, c.V0);
                goto L8;
                L6:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1284u;
                c.A1 = c.S0;
                c.RA = 2149276180u;
                AnimateEntity_sel(c, m);
                c.V0 = 4294836224u;
                c.V1 = a.ReadU32(c.S0 + 128u);
                c.V0 = c.V0 | 32768u;
                c.V1 = c.V1 + c.V0;
                // S1 holds the caller's A0. If its low 16 bits are nonzero the object is hidden
                // once the whole part at +130 drops below 32; if they are zero it keeps rising
                // until it drops below -16.
                c.V0 = c.S1 & 65535u;
                if (c.V0 == 0u) {
                    // The new position is stored before the limit is checked, in both arms.
                    a.WriteU32(c.S0 + 128u, c.V1);
                } else {
                    a.WriteU32(c.S0 + 128u, c.V1);
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
                    c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 255u;
                        goto L7;
                    }
                    c.V0 = 255u;
                    goto L8;
                }
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
                c.V0 = (uint)((int)c.V0 < -16 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 255u;
                    goto L8;
                }
                c.V0 = 255u;
                L7:
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            L8:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
#if false // Left out of the build (see README): needs func_801B5A7C_Impl, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5A7C(CpuContext c, IMemory m) {
            // If the pre-hook returns false, the body in func_801B5A7C_Impl is skipped entirely.
            if (!global::ZalriVel.Runtime.Context.PreHook.Run(global::Recompiled.Translation.ScriptFunctions_sel.func_801B5A7C, c, m)) {
                return;
            }
            func_801B5A7C_Impl(c, m);
        }
#endif
    }
}
