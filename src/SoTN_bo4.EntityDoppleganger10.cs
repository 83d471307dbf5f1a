#pragma warning disable CS8981
#pragma warning disable CS0414 // Field is assigned but its value is never used.
#pragma warning disable CS0219 // Variable is assigned but its value is never used.
namespace Recompiled {
    public static partial class SoTN_bo4 {
#if false // Left out of the build (see README): needs DopplegangerStepUnmorphMist_bo4, which nothing defines
        /// <summary>
        /// Runs one frame of this entity. It steps the sixteen 16-bit timers, reads input, picks a
        /// step through tables of code addresses and runs that step's handler. It then builds the
        /// new bit word at +19836 and updates animation, stage collision and afterimages. Each
        /// offset such as +19836 is taken from the base constant loaded just before it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDoppleganger10(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // 64-byte frame. SP+16..SP+23 is a local block handed to the damage and kill handlers,
            // and SP+32..SP+56 holds S0–S5 and RA.
            c.SP -= 64;
            mem.WriteU32(c.SP + 52, c.S5);
            c.S5 = 0;
            mem.WriteU32(c.SP + 48, c.S4);
            c.S4 = 0;
            mem.WriteU32(c.SP + 44, c.S3);
            c.V0 = 2147942400;
            c.V0 += 25304;
            c.At = 2147942400;
            mem.WriteU32(c.At - 15432, c.V0);
            c.V0 = 2149384192;
            c.V0 = mem.ReadU32(c.V0 + 19836);
            c.V1 = 262144;
            mem.WriteU32(c.SP + 56, c.RA);
            mem.WriteU32(c.SP + 40, c.S2);
            mem.WriteU32(c.SP + 36, c.S1);
            mem.WriteU32(c.SP + 32, c.S0);
            c.At = 2149384192;
            // These per-frame clears happen before any path that jumps straight to the step
            // handlers.
            mem.WriteU16(c.At + 19900, 0);
            c.At = 2147942400;
            mem.WriteU8(c.At + 25329, 0);
            c.V0 &= c.V1;
            if (c.V0 != 0) {
                c.S3 = 0;
            } else {
                c.S3 = 0;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 25348);
                c.V0 = 17;
                if (c.V1 == c.V0) {
                    c.S1 = 0;
                } else {
                    c.S1 = 0;
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 + 25356);
                    // With 0x100 set at +25356, step 17 is forced at once. Value 2 is ORed into
                    // the word at +1440, and a table word picked by the byte at +25377 goes to
                    // SP+16.
                    c.V0 &= 256;
                    if (c.V0 == 0) {
                        c.A0 = 17;
                    } else {
                        c.A0 = 17;
                        c.S4 = c.V1;
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU8(c.V0 + 25377);
                        c.S3 = 2147942400;
                        c.S3 = c.S3 + 25350;
                        c.S3 = mem.ReadU16(c.S3);
                        c.V1 = 2149056512;
                        c.V1 = mem.ReadU32(c.V1 + 1440);
                        c.V0 = c.V0 << 2;
                        c.At = 2149056512;
                        c.At += c.V0;
                        c.V0 = mem.ReadU32(c.At + 4620);
                        c.V1 |= 2;
                        c.At = 2149056512;
                        mem.WriteU32(c.At + 1440, c.V1);
                        mem.WriteU32(c.SP + 16, c.V0);
                        c.RA = 2149327696;
                        SetDopplegangerStep_bo4(c, m);
                        goto L14;
                    }
                }
                // Walks sixteen 16-bit timers from +19792 up to S2+32. S1 is the matching 4-byte
                // index into the tables at +17112 and +17176.
                c.S2 = 2149384192;
                c.S2 += 19792;
                c.S0 = c.S2;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A zero timer is skipped. A nonzero one runs its entry from the +17112 table,
                    // and only the entries that reach case_2 decrement it.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0);
                    if (c.V0 == 0) {
                        c.V0 = c.S2 + 32;
                    } else {
                        c.V0 = c.S2 + 32;
                        c.V0 = (uint)(c.S0 < c.V0 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.At = 2149253120;
                            c.At += c.S1;
                            c.V0 = mem.ReadU32(c.At + 17112);
                            // Table words are code addresses, and each value listed maps to a
                            // label in this method. Changing the code at a label changes what
                            // every table entry pointing there does.
                            uint switchv1R1 = c.V0;
                            if (switchv1R1 <= 2149328836) {
                                if (switchv1R1 <= 2149327896) {
                                    if (switchv1R1 <= 2149327804) {
                                        // This entry copies +19888 into +25326, then decrements
                                        // like case_2.
                                        if (switchv1R1 == 2149327768) {
                                            c.V0 = 2149384192;
                                            c.V0 = mem.ReadU16(c.V0 + 19888);
                                            c.At = 2147942400;
                                            mem.WriteU16(c.At + 25326, (ushort)c.V0);
                                            goto case_2;
                                        } else if (switchv1R1 == 2149327792) {
                                            goto case_1;
                                        } else if (switchv1R1 == 2149327804) {
                                            goto case_2;
                                        }
                                    } else {
                                        if (switchv1R1 == 2149327868) {
                                            goto case_3;
                                        } else if (switchv1R1 == 2149327888) {
                                            goto case_4;
                                        } else if (switchv1R1 == 2149327896) {
                                            goto default_case;
                                        }
                                    }
                                } else if (switchv1R1 <= 2149328328) {
                                    if (switchv1R1 == 2149328296) {
                                        goto case_9;
                                    } else if (switchv1R1 == 2149328312) {
                                        goto case_10;
                                    } else if (switchv1R1 == 2149328328) {
                                        goto case_11;
                                    }
                                } else {
                                    if (switchv1R1 == 2149328332) {
                                        goto L12;
                                    } else if (switchv1R1 == 2149328820) {
                                        goto case_15;
                                    } else if (switchv1R1 == 2149328836) {
                                        goto case_16;
                                    }
                                }
                            } else if (switchv1R1 <= 2149328932) {
                                if (switchv1R1 <= 2149328884) {
                                    if (switchv1R1 == 2149328852) {
                                        goto case_17;
                                    } else if (switchv1R1 == 2149328868) {
                                        goto case_18;
                                    } else if (switchv1R1 == 2149328884) {
                                        goto case_19;
                                    }
                                } else {
                                    if (switchv1R1 == 2149328900) {
                                        goto case_20;
                                    } else if (switchv1R1 == 2149328916) {
                                        goto case_21;
                                    } else if (switchv1R1 == 2149328932) {
                                        goto case_22;
                                    }
                                }
                            } else if (switchv1R1 <= 2149328980) {
                                if (switchv1R1 == 2149328948) {
                                    goto case_23;
                                } else if (switchv1R1 == 2149328964) {
                                    goto case_24;
                                } else if (switchv1R1 == 2149328980) {
                                    goto case_25;
                                }
                            } else if (switchv1R1 <= 2149329028) {
                                if (switchv1R1 == 2149328996) {
                                    goto case_26;
                                } else if (switchv1R1 == 2149329028) {
                                    goto case_27;
                                }
                            } else {
                                if (switchv1R1 == 2149329060) {
                                    goto case_28;
                                } else if (switchv1R1 == 2149329068) {
                                    goto case_29;
                                }
                            }
                            // An entry not listed above is handed to the dispatcher, and this
                            // method returns straight after it, so nothing below runs for this
                            // frame.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            return;
case_1:;
                            c.A0 = 0;
                            c.A1 = 0;
                            c.RA = 2149327804;
                            func_us_801C5354(c, m);
                        }
case_2:;
                        // Only the low 16 bits are tested after the decrement. A timer at 1
                        // becomes 0 and runs its expiry entry from the +17176 table, while larger
                        // values just count down by one per frame.
                        c.V0 = mem.ReadU16(c.S0);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S0, (ushort)c.V0);
                        c.V0 <<= 16;
                        if (c.V0 != 0) {
                            c.V0 = c.S2 + 32;
                            goto default_case;
                        }
                        c.V0 = c.S2 + 32;
                        c.V0 = (uint)(c.S0 < c.V0 ? 1 : 0);
                        if (c.V0 == 0) {
                            goto default_case;
                        }
                        c.At = 2149253120;
                        c.At += c.S1;
                        c.V0 = mem.ReadU32(c.At + 17176);
                        uint switchv1R2 = c.V0;
                        if (switchv1R2 <= 2149328868) {
                            if (switchv1R2 <= 2149328312) {
                                if (switchv1R2 <= 2149327888) {
                                    if (switchv1R2 == 2149327868) {
                                        goto case_3;
                                    } else if (switchv1R2 == 2149327888) {
                                        goto case_4;
                                    }
                                } else {
                                    if (switchv1R2 == 2149327896) {
                                        goto default_case;
                                    } else if (switchv1R2 == 2149328296) {
                                        goto case_9;
                                    } else if (switchv1R2 == 2149328312) {
                                        goto case_10;
                                    }
                                }
                            } else if (switchv1R2 <= 2149328820) {
                                if (switchv1R2 == 2149328328) {
                                    goto case_11;
                                } else if (switchv1R2 == 2149328332) {
                                    goto L12;
                                } else if (switchv1R2 == 2149328820) {
                                    goto case_15;
                                }
                            } else {
                                if (switchv1R2 == 2149328836) {
                                    goto case_16;
                                } else if (switchv1R2 == 2149328852) {
                                    goto case_17;
                                } else if (switchv1R2 == 2149328868) {
                                    goto case_18;
                                }
                            }
                        } else if (switchv1R2 <= 2149328948) {
                            if (switchv1R2 <= 2149328900) {
                                if (switchv1R2 == 2149328884) {
                                    goto case_19;
                                } else if (switchv1R2 == 2149328900) {
                                    goto case_20;
                                }
                            } else {
                                if (switchv1R2 == 2149328916) {
                                    goto case_21;
                                } else if (switchv1R2 == 2149328932) {
                                    goto case_22;
                                } else if (switchv1R2 == 2149328948) {
                                    goto case_23;
                                }
                            }
                        } else if (switchv1R2 <= 2149328996) {
                            if (switchv1R2 == 2149328964) {
                                goto case_24;
                            } else if (switchv1R2 == 2149328980) {
                                goto case_25;
                            } else if (switchv1R2 == 2149328996) {
                                goto case_26;
                            }
                        } else {
                            if (switchv1R2 == 2149329028) {
                                goto case_27;
                            } else if (switchv1R2 == 2149329060) {
                                goto case_28;
                            } else if (switchv1R2 == 2149329068) {
                                goto case_29;
                            }
                        }
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
// Writes 33280 to +25326 and advances S0 itself, then jumps past default_case so the timer pointer
// moves by exactly 2.
case_3:;
                        c.V0 = 33280;
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 25326, (ushort)c.V0);
                        c.S0 += 2;
                        goto L6;
case_4:;
                        c.RA = 2149327896;
                        BO4_EnableAfterImage(c, m);
                    }
default_case:;
                    c.S0 += 2;
L6:;
                    c.V0 = c.S2 + 32;
                    // The loop ends once S0 reaches S2+32, after 16 timers.
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 += 4;
                }
                c.S1 += 4;
                c.V0 = 2149384192;
                // Last frame's input word moves from +19768 to +19776 before the new one is read.
                c.V0 = mem.ReadU32(c.V0 + 19768);
                c.A0 = 2149384192;
                c.A0 = mem.ReadU32(c.A0 + 19788);
                c.At = 2149384192;
                mem.WriteU32(c.At + 19776, c.V0);
                // While the countdown at +19788 is nonzero, input comes from the halfword at
                // +19780 and the countdown drops by one per frame. At zero, input is read from the
                // halfword at 2148073472+29848 instead.
                if (c.A0 == 0) {
                    c.V0 = c.A0 - 1;
                } else {
                    c.V0 = c.A0 - 1;
                    c.V1 = 2149384192;
                    c.V1 = mem.ReadU16(c.V1 + 19780);
                    c.At = 2149384192;
                    mem.WriteU32(c.At + 19788, c.V0);
                    c.At = 2149384192;
                    mem.WriteU32(c.At + 19768, c.V1);
                    goto L7;
                }
                c.V0 = 2148073472;
                c.V0 = mem.ReadU16(c.V0 + 29848);
                c.At = 2149384192;
                mem.WriteU32(c.At + 19768, c.V0);
L7:;
                c.A1 = 2149384192;
                c.A1 = c.A1 + 19772;
                c.V1 = 2149384192;
                c.V1 = mem.ReadU32(c.V1 + 19776);
                c.A0 = 2149384192;
                c.A0 = mem.ReadU32(c.A0 + 19768);
                c.V0 = 2149384192;
                c.V0 = mem.ReadU32(c.V0 + 19836);
                // Newly set bits are (previous XOR current) AND current, stored at +19772. For
                // example, previous 0x05 and current 0x06 give 0x03 & 0x06 = 0x02, so only bit 1
                // counts as a new press.
                c.V1 ^= c.A0;
                c.V1 &= c.A0;
                c.V0 &= 8;
                if (c.V0 == 0) {
                    mem.WriteU32(c.A1, c.V1);
                } else {
                    mem.WriteU32(c.A1, c.V1);
                    // 0xFFFFFF5F clears 0x80 and 0x20 in both the new-press word and the held
                    // word. This happens only while value 8 is set in last frame's bits.
                    c.V0 = 4294967135;
                    c.V1 &= c.V0;
                    c.V0 = c.A0 & c.V0;
                    mem.WriteU32(c.A1, c.V1);
                    c.At = 2149384192;
                    mem.WriteU32(c.At + 19768, c.V0);
                }
                c.V0 = 2149384192;
                // A nonzero +19820, or a byte at +72 outside 1..3, skips the +17240 table and goes
                // straight to the key checks.
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 19820);
                if (c.V0 != 0) {
                    goto L12;
                }
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                c.V0 = mem.ReadU8(c.V1 + 72);
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                    goto L12;
                }
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L12;
                }
                // The halfwords at +25348 and +25350 are kept in S4 and S3 because case_26 and
                // case_27 receive them, sign-extended, as A1 and A2.
                c.S4 = 2147942400;
                c.S4 = c.S4 + 25348;
                c.S4 = mem.ReadU16(c.S4);
                c.V0 = mem.ReadU8(c.V1 + 73);
                c.V1 = 2149384192;
                c.V1 = c.V1 + 19930;
                c.V1 = mem.ReadU16(c.V1);
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At += c.V0;
                c.A0 = mem.ReadU32(c.At + 4620);
                c.V0 = 2149384192;
                c.V0 = c.V0 + 19932;
                c.V0 = mem.ReadU16(c.V0);
                c.S3 = 2147942400;
                c.S3 = c.S3 + 25350;
                c.S3 = mem.ReadU16(c.S3);
                // Sets the second word of the SP+16 block. It is 2 when +19932 minus +19930 is
                // below 10 (signed compare), else 3; for example 25 and 20 give 5, so 2.
                c.V0 -= c.V1;
                c.V0 = (uint)((int)c.V0 < 10 ? 1 : 0);
                if (c.V0 != 0) {
                    mem.WriteU32(c.SP + 16, c.A0);
                } else {
                    mem.WriteU32(c.SP + 16, c.A0);
                    c.V0 = 3;
                    goto L8;
                }
                c.V0 = 2;
L8:;
                mem.WriteU32(c.SP + 20, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                // The table index is 3, or 7 when 0x200 is set in the SP+16 word, and it becomes 8
                // whenever the step at +25348 is 12.
                c.V0 &= 512;
                if (c.V0 == 0) {
                    c.A0 = 3;
                } else {
                    c.A0 = 3;
                    c.A0 = 7;
                }
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 25348);
                c.V0 = 12;
                if (c.V1 != c.V0) {
                    c.V0 = (uint)(c.A0 < 10 ? 1 : 0);
                } else {
                    c.V0 = (uint)(c.A0 < 10 ? 1 : 0);
                    c.A0 = 8;
                    c.V0 = (uint)(c.A0 < 10 ? 1 : 0);
                }
                if (c.V0 == 0) {
                    c.V0 = c.A0 << 2;
                    goto L12;
                }
                c.V0 = c.A0 << 2;
                c.At = 2149253120;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 17240);
                uint switchv1R3 = c.V0;
                if (switchv1R3 <= 2149328884) {
                    if (switchv1R3 <= 2149328332) {
                        if (switchv1R3 <= 2149328312) {
                            if (switchv1R3 == 2149328296) {
                                goto case_9;
                            } else if (switchv1R3 == 2149328312) {
                                goto case_10;
                            }
                        } else {
                            if (switchv1R3 == 2149328328) {
                                goto case_11;
                            } else if (switchv1R3 == 2149328332) {
                                goto L12;
                            }
                        }
                    } else if (switchv1R3 <= 2149328836) {
                        if (switchv1R3 == 2149328820) {
                            goto case_15;
                        } else if (switchv1R3 == 2149328836) {
                            goto case_16;
                        }
                    } else {
                        if (switchv1R3 == 2149328852) {
                            goto case_17;
                        } else if (switchv1R3 == 2149328868) {
                            goto case_18;
                        } else if (switchv1R3 == 2149328884) {
                            goto case_19;
                        }
                    }
                } else if (switchv1R3 <= 2149328964) {
                    if (switchv1R3 <= 2149328916) {
                        if (switchv1R3 == 2149328900) {
                            goto case_20;
                        } else if (switchv1R3 == 2149328916) {
                            goto case_21;
                        }
                    } else {
                        if (switchv1R3 == 2149328932) {
                            goto case_22;
                        } else if (switchv1R3 == 2149328948) {
                            goto case_23;
                        } else if (switchv1R3 == 2149328964) {
                            goto case_24;
                        }
                    }
                } else if (switchv1R3 <= 2149328996) {
                    if (switchv1R3 == 2149328980) {
                        goto case_25;
                    } else if (switchv1R3 == 2149328996) {
                        goto case_26;
                    }
                } else {
                    if (switchv1R3 == 2149329028) {
                        goto case_27;
                    } else if (switchv1R3 == 2149329060) {
                        goto case_28;
                    } else if (switchv1R3 == 2149329068) {
                        goto case_29;
                    }
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
// case_9 and case_10 switch to steps 11 and 12. case_11 only sets S5, which is later passed to
// DopplegangerStepStone_bo4 as A0.
case_9:;
                c.A0 = 11;
                c.RA = 2149328304;
                SetDopplegangerStep_bo4(c, m);
                goto L12;
case_10:;
                c.A0 = 12;
                c.RA = 2149328320;
                SetDopplegangerStep_bo4(c, m);
                goto L12;
case_11:;
                c.S5 = 1;
L12:;
                c.V0 = 2149384192;
                c.V0 = mem.ReadU32(c.V0 + 19772);
                c.V0 &= 8;
                // A new press of value 8 acts only when the step is 1, 2, 3, 4, 5, 8 or 9. Each (x
                // - n) < 2 unsigned test covers two values; x - 1 < 2 holds only for 1 and 2,
                // since 0 wraps to 0xFFFFFFFF.
                if (c.V0 != 0) {
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 25348;
                    c.A0 = mem.ReadU16(c.V1);
                    c.V0 = c.A0 - 1;
                    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = c.A0 - 3;
                    } else {
                        c.V0 = c.A0 - 3;
                        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 5;
                        } else {
                            c.V0 = 5;
                            c.V1 = mem.ReadU16(c.V1);
                            if (c.V1 == c.V0) {
                                c.V0 = c.A0 - 8;
                            } else {
                                c.V0 = c.A0 - 8;
                                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                                if (c.V0 == 0) {
                                    goto L13;
                                }
                            }
                        }
                    }
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU16(c.V1 + 25348);
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        c.V0 = 12;
                    } else {
                        c.V0 = 12;
                        c.At = 2149384192;
                        mem.WriteU32(c.At + 18972, c.V0);
                    }
                    c.V0 = 2147745792;
                    // Calls through the function pointer stored at 2147745792-14372 with A0 =
                    // 1696. The pointer is read afresh at each call site.
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1696;
                    c.RA = 2149328476;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 25334;
                    // When +25334 equals 2048, it is reset to 0, +25390 becomes 157, and bit 0 of
                    // +25324 flips (0 to 1 or 1 to 0).
                    c.V1 = (uint)(short)mem.ReadU16(c.V1);
                    c.V0 = 2048;
                    if (c.V1 != c.V0) {
                        c.V1 = 157;
                    } else {
                        c.V1 = 157;
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 25324);
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 25334, 0);
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 25390, (ushort)c.V1);
                        c.V0 += 1;
                        c.V0 &= 1;
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 25324, (ushort)c.V0);
                    }
                    // Step 6 is set after the pointer call above. The value-2 branch below makes
                    // the same call after setting step 8, so the call sees a different step in
                    // each branch.
                    c.A0 = 6;
                    c.RA = 2149328544;
                    SetDopplegangerStep_bo4(c, m);
                    c.At = 2149384192;
                    mem.WriteU16(c.At + 19926, 0);
                }
L13:;
                c.V0 = 2149384192;
                c.V0 = mem.ReadU32(c.V0 + 19772);
                c.V0 &= 2;
                // A new press of value 2 acts only when the step is 1 to 6 or 9.
                if (c.V0 != 0) {
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 25348;
                    c.V1 = mem.ReadU16(c.A0);
                    c.V0 = c.V1 - 1;
                    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = c.V1 - 3;
                    } else {
                        c.V0 = c.V1 - 3;
                        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 5;
                        } else {
                            c.V0 = 5;
                            c.V1 = mem.ReadU16(c.A0);
                            if (c.V1 == c.V0) {
                                c.V0 = 9;
                            } else {
                                c.V0 = 9;
                                if (c.V1 == c.V0) {
                                    c.V0 = 6;
                                } else {
                                    c.V0 = 6;
                                    if (c.V1 != c.V0) {
                                        goto L14;
                                    }
                                }
                            }
                        }
                    }
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 25334;
                    c.V1 = (uint)(short)mem.ReadU16(c.A0);
                    c.V0 = 2048;
                    if (c.V1 != c.V0) {
                        c.V1 = 157;
                    } else {
                        c.V1 = 157;
                        mem.WriteU16(c.A0, 0);
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 25324);
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 25390, (ushort)c.V1);
                        c.V0 += 1;
                        c.V0 &= 1;
                        c.At = 2147942400;
                        mem.WriteU16(c.At + 25324, (ushort)c.V0);
                    }
                    c.A0 = 8;
                    c.RA = 2149328720;
                    SetDopplegangerStep_bo4(c, m);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1696;
                    c.RA = 2149328740;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
            }
L14:;
            // Copies the step and the halfword at +25350 into +19904 and +19906 as they stand
            // before the handler runs.
            c.V0 = 2147942400;
            c.V0 = c.V0 + 25348;
            c.V1 = mem.ReadU16(c.V0);
            c.A0 = 2147942400;
            c.A0 = c.A0 + 25350;
            c.A0 = mem.ReadU16(c.A0);
            c.V0 = mem.ReadU16(c.V0);
            c.At = 2149384192;
            mem.WriteU16(c.At + 19904, (ushort)c.V1);
            // Step minus 1 must be below 17 unsigned, so steps 1..17 index the +17280 table. Step
            // 0 wraps to 0xFFFFFFFF and, like any step above 17, runs no handler (case_29).
            c.V1 = c.V0 - 1;
            c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
            c.At = 2149384192;
            mem.WriteU16(c.At + 19906, (ushort)c.A0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto case_29;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 17280);
            uint switchv1R6 = c.V0;
            if (switchv1R6 <= 2149328916) {
                if (switchv1R6 <= 2149328852) {
                    if (switchv1R6 == 2149328820) {
                        goto case_15;
                    } else if (switchv1R6 == 2149328836) {
                        goto case_16;
                    } else if (switchv1R6 == 2149328852) {
                        goto case_17;
                    }
                } else if (switchv1R6 <= 2149328884) {
                    if (switchv1R6 == 2149328868) {
                        goto case_18;
                    } else if (switchv1R6 == 2149328884) {
                        goto case_19;
                    }
                } else {
                    if (switchv1R6 == 2149328900) {
                        goto case_20;
                    } else if (switchv1R6 == 2149328916) {
                        goto case_21;
                    }
                }
            } else if (switchv1R6 <= 2149328980) {
                if (switchv1R6 <= 2149328948) {
                    if (switchv1R6 == 2149328932) {
                        goto case_22;
                    } else if (switchv1R6 == 2149328948) {
                        goto case_23;
                    }
                } else {
                    if (switchv1R6 == 2149328964) {
                        goto case_24;
                    } else if (switchv1R6 == 2149328980) {
                        goto case_25;
                    }
                }
            } else if (switchv1R6 <= 2149329028) {
                if (switchv1R6 == 2149328996) {
                    goto case_26;
                } else if (switchv1R6 == 2149329028) {
                    goto case_27;
                }
            } else {
                if (switchv1R6 == 2149329060) {
                    goto case_28;
                } else if (switchv1R6 == 2149329068) {
                    goto case_29;
                }
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
case_15:;
            c.S0 = 0;
            c.RA = 2149328828;
            DopplegangerStepStand_bo4(c, m);
            goto L30;
case_16:;
            c.S0 = 0;
            c.RA = 2149328844;
            DopplegangerStepWalk_bo4(c, m);
            goto L30;
case_17:;
            c.S0 = 0;
            c.RA = 2149328860;
            DopplegangerStepCrouch_bo4(c, m);
            goto L30;
case_18:;
            c.S0 = 0;
            c.RA = 2149328876;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149346208);
            goto L30;
case_19:;
            c.S0 = 0;
            c.RA = 2149328892;
            DopplegangerStepJump_bo4(c, m);
            goto L30;
case_20:;
            c.S0 = 0;
            c.RA = 2149328908;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149351972);
            goto L30;
case_21:;
            c.S0 = 0;
            c.RA = 2149328924;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149354720);
            goto L30;
case_22:;
            c.S0 = 0;
            c.RA = 2149328940;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149355324);
            goto L30;
case_23:;
            c.S0 = 0;
            c.RA = 2149328956;
            DopplegangerStepUnmorphMist_bo4(c, m);
            goto L30;
case_24:;
            c.S0 = 0;
            c.RA = 2149328972;
            DopplegangerStepHighJump_bo4(c, m);
            goto L30;
case_25:;
            c.S0 = 0;
            c.RA = 2149328988;
            DopplegangerStepSwordWarp_bo4(c, m);
            goto L30;
case_26:;
            // A0 points to the SP+16 block. S4 and S3 are sign-extended from 16 bits, so 0xFFFF
            // becomes -1.
            c.A0 = c.SP + 16;
            c.A1 = c.S4 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S3 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149329020;
            DopplegangerHandleDamage_bo4(c, m);
            c.S0 = 0;
            goto L30;
case_27:;
            c.A0 = c.SP + 16;
            c.A1 = c.S4 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S3 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149329052;
            DopplegangerStepKill_bo4(c, m);
            c.S0 = 0;
            goto L30;
case_28:;
            c.A0 = c.S5;
            c.RA = 2149329068;
            DopplegangerStepStone_bo4(c, m);
// case_28 falls through here, so S0 is zero after the stone step too.
case_29:;
            c.S0 = 0;
L30:;
            c.A0 = 2149384192;
            c.A0 = c.A0 + 19836;
            // 0xFFFFFFF7 clears value 8. The result also goes to +19832, which keeps last frame's
            // bits after +19836 is overwritten.
            c.V1 = 4294967287;
            c.V0 = mem.ReadU32(c.A0);
            c.A1 = 2147942400;
            c.A1 = c.A1 + 25348;
            c.A1 = mem.ReadU16(c.A1);
            c.V0 &= c.V1;
            c.A1 = c.A1 - 1;
            mem.WriteU32(c.A0, c.V0);
            c.At = 2149384192;
            mem.WriteU32(c.At + 19832, c.V0);
            // A second table at +17352, indexed by the step as it stands after the handler, sets
            // S0 bits and the code at +25388. Steps outside 1..17 leave both untouched.
            c.V0 = (uint)(c.A1 < 17 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A1 << 2;
            } else {
                c.V0 = c.A1 << 2;
                c.At = 2149253120;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 17352);
                uint switchv1R4 = c.V0;
                if (switchv1R4 <= 2149329332) {
                    if (switchv1R4 <= 2149329188) {
                        if (switchv1R4 == 2149329152) {
                            c.V1 = 2147942400;
                            c.V1 = mem.ReadU16(c.V1 + 25350);
                            c.V0 = 2;
                            if (c.V1 == c.V0) {
                                // 0xFFFF8001 is stored as a halfword, giving 0x8001; 0xFFFF8002
                                // likewise becomes 0x8002.
                                c.V0 = 4294934529;
                            } else {
                                c.V0 = 4294934529;
                                // A value of 2 at +25350 leaves S0 at 0, and any other value gives
                                // 32.
                                c.S0 = 32;
                            }
                            goto L45;
                        } else if (switchv1R4 == 2149329180) {
                            goto case_32;
                        } else if (switchv1R4 == 2149329188) {
                            goto case_33;
                        }
                    } else {
                        if (switchv1R4 == 2149329260) {
                            goto case_34;
                        } else if (switchv1R4 == 2149329296) {
                            goto case_35;
                        } else if (switchv1R4 == 2149329332) {
                            goto case_36;
                        }
                    }
                } else if (switchv1R4 <= 2149329468) {
                    if (switchv1R4 == 2149329400) {
                        goto case_38;
                    } else if (switchv1R4 == 2149329432) {
                        goto case_39;
                    } else if (switchv1R4 == 2149329468) {
                        goto case_40;
                    }
                } else if (switchv1R4 <= 2149329584) {
                    if (switchv1R4 == 2149329524) {
                        goto case_41;
                    } else if (switchv1R4 == 2149329584) {
                        goto case_43;
                    }
                } else {
                    if (switchv1R4 == 2149329604) {
                        goto L44;
                    } else if (switchv1R4 == 2149329616) {
                        goto L46;
                    }
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
case_32:;
                c.S0 = 8192;
                goto L44;
case_33:;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329200;
                func_us_801C5354(c, m);
                c.S1 = 2147942400;
                c.S1 = c.S1 + 25350;
                c.V1 = mem.ReadU16(c.S1);
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    c.S0 = 1048576;
                } else {
                    c.S0 = 1048576;
                    c.A0 = 1;
                    c.A1 = 4;
                    c.RA = 2149329236;
                    BO4_func_us_801C5430(c, m);
                }
                // A zero at +25350 leaves +25388 as it was; otherwise +25388 becomes 0x8002.
                c.V0 = mem.ReadU16(c.S1);
                if (c.V0 == 0) {
                    c.S0 |= 1;
                    goto L46;
                }
                c.S0 |= 1;
                c.V0 = 4294934530;
                goto L45;
case_34:;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329272;
                func_us_801C5354(c, m);
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2149329284;
                BO4_func_us_801C5430(c, m);
                c.S0 = 1048576;
                c.S0 |= 2;
                goto L42;
case_35:;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329308;
                func_us_801C5354(c, m);
                c.S0 = 9437184;
                c.V0 = 33293;
                c.At = 2147942400;
                mem.WriteU16(c.At + 25326, (ushort)c.V0);
                c.S0 |= 2;
                goto L37;
case_36:;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329344;
                func_us_801C5354(c, m);
                c.S0 = 5242880;
                c.V0 = 2147942400;
                c.V0 = c.V0 + 25350;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 != 0) {
                    c.S0 |= 1;
                } else {
                    c.S0 |= 1;
                    c.V0 = 4294934530;
                    c.At = 2147942400;
                    mem.WriteU16(c.At + 25388, (ushort)c.V0);
                }
L37:;
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2149329392;
                BO4_func_us_801C5430(c, m);
                goto L46;
case_38:;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329412;
                func_us_801C5354(c, m);
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2149329424;
                BO4_func_us_801C5430(c, m);
                c.V0 = 4294934529;
                goto L45;
case_39:;
                c.S0 = 1114112;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329448;
                func_us_801C5354(c, m);
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2149329460;
                BO4_func_us_801C5430(c, m);
                c.V0 = 4294934529;
                goto L45;
case_40:;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 25350);
                c.V0 = 128;
                // A value of 128 at +25350 selects 1900544 instead of 1376256.
                if (c.V1 != c.V0) {
                    c.S0 = 1376256;
                } else {
                    c.S0 = 1376256;
                    c.S0 = 1900544;
                }
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329504;
                func_us_801C5354(c, m);
                c.A0 = 1;
                c.A1 = 4;
                c.RA = 2149329516;
                BO4_func_us_801C5430(c, m);
                c.V0 = 4294934529;
                goto L45;
case_41:;
                c.S0 = 1048576;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329540;
                func_us_801C5354(c, m);
                c.A0 = 4;
                c.A1 = 48;
                c.RA = 2149329552;
                BO4_func_us_801C5430(c, m);
                c.V0 = 4294934529;
                c.At = 2147942400;
                mem.WriteU16(c.At + 25388, (ushort)c.V0);
L42:;
                c.V0 = 33293;
                c.At = 2147942400;
                mem.WriteU16(c.At + 25326, (ushort)c.V0);
                goto L46;
case_43:;
                c.S0 = 1114112;
                c.S0 |= 128;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329604;
                func_us_801C5354(c, m);
L44:;
                c.V0 = 4294934529;
L45:;
                c.At = 2147942400;
                mem.WriteU16(c.At + 25388, (ushort)c.V0);
            }
L46:;
            c.V0 = 2149384192;
            // A nonzero first timer (+19792) ORs 0x104000 into S0 and calls func_us_801C5354 with
            // 1, 1.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 19792);
            if (c.V0 == 0) {
                c.V0 = 1048576;
            } else {
                c.V0 = 1048576;
                c.V0 |= 16384;
                c.S0 |= c.V0;
                c.A0 = 1;
                c.A1 = 1;
                c.RA = 2149329656;
                func_us_801C5354(c, m);
            }
            c.V0 = 2149384192;
            c.V0 = mem.ReadU32(c.V0 + 19832);
            c.V1 = 65536;
            c.At = 2149384192;
            // The new bits replace +19836, while +19832 still holds last frame's.
            mem.WriteU32(c.At + 19836, c.S0);
            // When 0x10000 was set last frame and neither 0x10000 nor 0x40000 (mask 0x50000) is
            // set now, +19822 gets 4 and +25326 gets 33280.
            c.V0 &= c.V1;
            if (c.V0 == 0) {
                c.V0 = 327680;
            } else {
                c.V0 = 327680;
                c.V0 = c.S0 & c.V0;
                if (c.V0 != 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    c.At = 2149384192;
                    mem.WriteU16(c.At + 19822, (ushort)c.V0);
                    c.V0 = 33280;
                    c.At = 2147942400;
                    mem.WriteU16(c.At + 25326, (ushort)c.V0);
                }
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 15472;
            c.A1 = 2149056512;
            c.A1 = c.A1 + 15540;
            c.RA = 2149329744;
            BO4_PlayAnimation(c, m);
            c.A0 = 2149384192;
            c.A0 = c.A0 + 19836;
            c.A0 = mem.ReadU32(c.A0);
            c.V0 = 262144;
            c.V0 = c.A0 & c.V0;
            // With 0x40000 set in the new bits, +25364 is cleared, and a negative +25386 also sets
            // bit 15 of +25390.
            if (c.V0 == 0) {
                c.V0 = c.A0 & 128;
            } else {
                c.V0 = c.A0 & 128;
                c.V0 = 2147942400;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386);
                if ((int)c.V0 < 0) {
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 25390);
                    c.V0 |= 32768;
                    c.At = 2147942400;
                    mem.WriteU16(c.At + 25390, (ushort)c.V0);
                }
                c.At = 2147942400;
                mem.WriteU16(c.At + 25364, 0);
                goto L47;
            }
            c.A1 = 2147942400;
            c.A1 = c.A1 + 25364;
            c.V1 = 2149384192;
            c.V1 = c.V1 + 19936;
            c.V1 = mem.ReadU16(c.V1);
            if (c.V0 == 0) {
                mem.WriteU16(c.A1, (ushort)c.V1);
            } else {
                mem.WriteU16(c.A1, (ushort)c.V1);
                // When 0x80 is set in the new bits, 0xFFCF clears 0x30 from the value copied from
                // +19936.
                c.V0 = c.V1 & 65487;
                mem.WriteU16(c.A1, (ushort)c.V0);
            }
            c.V0 = 2149384192;
            c.V0 = mem.ReadU16(c.V0 + 19818);
            c.V1 = 2149384192;
            c.V1 = mem.ReadU16(c.V1 + 19820);
            c.V0 |= c.V1;
            // A nonzero +19818 or +19820 forces +25364 to 0, overriding the copy above.
            if (c.V0 != 0) {
                mem.WriteU16(c.A1, (ushort)0);
            }
L47:;
            c.RA = 2149329904;
            BO4_InitPlayerAfterImage(c, m);
            c.A0 = 2149384192;
            c.A0 = mem.ReadU32(c.A0 + 19836);
            c.S1 = 2149384192;
            // +19824 is read here, before collision, and stored at +19828 afterwards, so +19828
            // holds the value from before any collision check.
            c.S1 = mem.ReadU32(c.S1 + 19824);
            // The split collision path runs when bit 0 is set, the step is 9, or the absolute
            // value of the word at +25312 exceeds 0x20000. Otherwise a single check runs at L50.
            c.V0 = c.A0 & 1;
            if (c.V0 != 0) {
                c.V0 = 9;
            } else {
                c.V0 = 9;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 25348);
                if (c.V1 == c.V0) {
                    c.V0 = 131072;
                } else {
                    c.V0 = 131072;
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU32(c.V1 + 25312);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0 - c.V1;
                    }
                    // The compare is strict, so exactly 0x20000 still takes the single check.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 8388608;
                        goto L50;
                    }
                    c.V0 = 8388608;
                }
            }
            c.V1 = 2147942400;
            c.V1 = c.V1 + 25312;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = (uint)((int)c.V0 >> 2);
            mem.WriteU32(c.V1, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 25316);
            c.V1 = 2147942400;
            c.V1 = c.V1 + 25310;
            c.V1 = (uint)(short)mem.ReadU16(c.V1);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.At = 2147942400;
            mem.WriteU32(c.At + 25316, c.V0);
            // If +25310 is already negative, no check runs and +25308 gets 0xFFFF0000.
            if ((int)c.V1 < 0) {
                c.V1 = 4194304;
            } else {
                c.V1 = 4194304;
                c.V0 = 2149384192;
                c.V0 = mem.ReadU32(c.V0 + 19836);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    // The first check takes A0 = 0 when 0x400000 is set in +19836, else 1, and the
                    // later checks always take 0.
                    c.A0 = 1;
                } else {
                    c.A0 = 1;
                    c.A0 = 0;
                }
                c.RA = 2149330084;
                BO4_CheckStageCollision(c, m);
                c.S0 = 2147942400;
                c.S0 = c.S0 + 25310;
                // +25310 is read again after each check. The first negative value stops the
                // sequence and writes 0xFFFF0000 to +25308, while four non-negative results leave
                // +25308 unchanged.
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                if ((int)c.V0 < 0) {
                    c.V0 = 4294901760;
                    goto L48;
                }
                c.V0 = 4294901760;
                c.A0 = 0;
                c.RA = 2149330116;
                BO4_CheckStageCollision(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                if ((int)c.V0 < 0) {
                    c.V0 = 4294901760;
                    goto L48;
                }
                c.V0 = 4294901760;
                c.A0 = 0;
                c.RA = 2149330140;
                BO4_CheckStageCollision(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                if ((int)c.V0 < 0) {
                    c.V0 = 4294901760;
                    goto L48;
                }
                c.V0 = 4294901760;
                c.A0 = 0;
                c.RA = 2149330164;
                BO4_CheckStageCollision(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                if ((int)c.V0 >= 0) {
                    goto L49;
                }
            }
            c.V0 = 4294901760;
L48:;
            c.At = 2147942400;
            mem.WriteU32(c.At + 25308, c.V0);
L49:;
            c.V0 = 2147942400;
            c.V0 = c.V0 + 25312;
            c.V1 = mem.ReadU32(c.V0);
            c.A0 = 2147942400;
            c.A0 = c.A0 + 25316;
            c.A0 = mem.ReadU32(c.A0);
            c.V1 = c.V1 << 2;
            c.A0 = c.A0 << 2;
            mem.WriteU32(c.V0, c.V1);
            c.At = 2147942400;
            mem.WriteU32(c.At + 25316, c.A0);
            goto L51;
L50:;
            c.V0 = c.A0 & c.V0;
            if (c.V0 == 0) {
                c.A0 = 1;
            } else {
                c.A0 = 1;
                c.A0 = 0;
            }
            c.RA = 2149330264;
            BO4_CheckStageCollision(c, m);
L51:;
            c.At = 2149384192;
            mem.WriteU32(c.At + 19828, c.S1);
            c.RA = 2149330280;
            BO4_DrawPlayerAfterImage(c, m);
            c.V1 = 2147942400;
            c.V1 = c.V1 + 25388;
            c.V1 = (uint)(short)mem.ReadU16(c.V1);
            // The read is sign-extended, so 0x8002 in memory compares equal to 0xFFFF8002 here.
            c.V0 = 4294934530;
            if (c.V1 == c.V0) {
                c.V0 = 2147942400;
                c.V0 = c.V0 + 25390;
                c.V0 = mem.ReadU16(c.V0);
                c.V1 = 2149384192;
                c.V1 = c.V1 + 18972;
                c.V1 = mem.ReadU16(c.V1);
                // For example, take +25390 = 157. The pointer comes from word offset 157 * 4 = 628
                // of the table at +5532, and the addend from halfword offset 157 * 2 = 314 of the
                // table at +4584. Then +18972 plus the addend is written at pointer+4. The pointer
                // index drops bit 15, while the halfword index uses the sign-extended value.
                c.A0 = c.V0 & 32767;
                c.A0 = c.A0 << 2;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.At = 2149056512;
                c.At += c.V0;
                c.V0 = mem.ReadU16(c.At + 4584);
                c.At = 2149253120;
                c.At += c.A0;
                c.A0 = mem.ReadU32(c.At + 5532);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 4, (ushort)c.V1);
            }
            c.A1 = 2149384192;
            c.A1 = c.A1 + 19794;
            c.A1 = (uint)(short)mem.ReadU16(c.A1);
            c.A0 = 2149253120;
            c.A0 = c.A0 + 17096;
            c.RA = 2149330388;
            // Prints the signed halfword at +19794 using the format at 2149253120+17096.
            SoTN_main.FntPrint(c, m);
            // Restores the registers saved at entry from the same slots.
            c.RA = mem.ReadU32(c.SP + 56);
            c.S5 = mem.ReadU32(c.SP + 52);
            c.S4 = mem.ReadU32(c.SP + 48);
            c.S3 = mem.ReadU32(c.SP + 44);
            c.S2 = mem.ReadU32(c.SP + 40);
            c.S1 = mem.ReadU32(c.SP + 36);
            c.S0 = mem.ReadU32(c.SP + 32);
            c.SP += 64;
            return;
        }
#endif
    }
}
