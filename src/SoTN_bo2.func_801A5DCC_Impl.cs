using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled {
    public static partial class SoTN_bo2 {
#if false // Left out of the build (see README): needs BO2_ScaleCutsceneAvatar, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A5DCC_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory) m;
            c.SP -= 72;
            // S2 must be stored before the next line overwrites it with A0. L51 restores S0–S4 and
            // RA from these slots.
            mem.WriteU32(c.SP + 56, c.S2);
            c.S2 = c.A0;
            c.A1 = 0x801B0000;
            c.A1 = mem.ReadU32(c.A1 + 26688);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 + 8068;
            mem.WriteU32(c.SP + 68, c.RA);
            mem.WriteU32(c.SP + 64, c.S4);
            mem.WriteU32(c.SP + 60, c.S3);
            mem.WriteU32(c.SP + 52, c.S1);
            mem.WriteU32(c.SP + 48, c.S0);
            c.RA = 0x801A5E00;
            // Runs every frame before any step logic, with the cursor word from 0x801B6840 as A1.
            SoTN_main.FntPrint(c, m);
            c.V0 = mem.ReadU16(c.S2 + 44);
            // Step 0 skips both checks. The skip test needs 0x801B68F0 nonzero and the skip-mode
            // word zero. BO2_CutsceneSkip is then called at once if 0x8003BDE0 is nonzero.
            // Otherwise it is called only when 0x8003CB04 has bit 0x4000 (+48 nonzero) or bit 0x10
            // (+48 zero).
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26864);
                if (c.V0 != 0) {
                    c.V0 = 0x801B0000;
                    c.V0 = mem.ReadU32(c.V0 + 26684);
                    if (c.V0 == 0) {
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 16928);
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU16(c.S2 + 48);
                            if (c.V0 != 0) {
                                c.V0 = 0x80040000;
                                c.V0 = mem.ReadU32(c.V0 - 13564);
                                c.V0 = c.V0 & 16384U;
                            } else {
                                c.V0 = 0x80040000;
                                c.V0 = mem.ReadU32(c.V0 - 13564);
                                c.V0 = c.V0 & 16U;
                            }
                            
                            if (c.V0 == 0) {
                                goto L0;
                            }
                        }
                        c.A0 = c.S2;
                        c.RA = 0x801A5E8C;
                        BO2_CutsceneSkip(c, m);
                    }
                }
                
                L0: ;
                // Re-reads the step after the skip call. 0x801A593C runs only while the halfword
                // at 0x801B687C is nonzero, and L25 clears it.
                c.V0 = mem.ReadU16(c.S2 + 44);
                if (c.V0 != 0) {
                    c.V0 = 0x801B0000;
                    c.V0 = mem.ReadU16(c.V0 + 26748);
                    if (c.V0 != 0) {
                        c.RA = 0x801A5EB8;
                        Dispatcher.Call(c, m, 0x801A593C);
                    }
                }
            }
            
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            // A step of 8 or more selects nothing, and the frame goes straight to the epilogue at
            // L51.
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 8084);
                uint branchTarget = c.V0;
                // Table words for steps 0–7 start at 0x801A1F94, so step 3 reads 0x801A1FA0. A
                // known address jumps to its label. Any other address is called through the
                // dispatcher.
                if (branchTarget <= 0x801A6788) {
                    if (branchTarget <= 0x801A640C) {
                        if (branchTarget <= 0x801A612C) {
                            if (branchTarget <= 0x801A6010) {
                                if (branchTarget == 0x801A5EE4) {
                                    goto L1;
                                }
                                if (branchTarget == 0x801A5FFC) {
                                    goto L2;
                                }
                                if (branchTarget == 0x801A6010) {
                                    goto L3;
                                }
                            } else {
                                if (branchTarget == 0x801A6074) {
                                    goto L4;
                                }
                                if (branchTarget == 0x801A6080) {
                                    goto L5;
                                }
                                if (branchTarget == 0x801A612C) {
                                    goto L6;
                                }
                            }
                        } else if (branchTarget <= 0x801A61C8) {
                            if (branchTarget == 0x801A6158) {
                                goto L7;
                            }
                            if (branchTarget == 0x801A6188) {
                                goto L8;
                            }
                            if (branchTarget == 0x801A61C8) {
                                goto L9;
                            }
                        } else {
                            if (branchTarget == 0x801A6300) {
                                goto L11;
                            }
                            if (branchTarget == 0x801A6378) {
                                goto L12;
                            }
                            if (branchTarget == 0x801A640C) {
                                goto L13;
                            }
                        }
                    } else if (branchTarget <= 0x801A659C) {
                        if (branchTarget <= 0x801A6494) {
                            if (branchTarget == 0x801A6434) {
                                goto L14;
                            }
                            if (branchTarget == 0x801A645C) {
                                goto L16;
                            }
                            if (branchTarget == 0x801A6494) {
                                goto L17;
                            }
                        } else {
                            if (branchTarget == 0x801A64DC) {
                                goto L19;
                            }
                            if (branchTarget == 0x801A6538) {
                                goto L20;
                            }
                            if (branchTarget == 0x801A659C) {
                                goto L21;
                            }
                        }
                    } else if (branchTarget <= 0x801A667C) {
                        if (branchTarget == 0x801A65FC) {
                            goto L23;
                        }
                        if (branchTarget == 0x801A6648) {
                            goto L24;
                        }
                        if (branchTarget == 0x801A667C) {
                            goto L25;
                        }
                    } else {
                        if (branchTarget == 0x801A668C) {
                            goto L26;
                        }
                        if (branchTarget == 0x801A674C) {
                            goto L27;
                        }
                        if (branchTarget == 0x801A6788) {
                            goto L28;
                        }
                    }
                } else if (branchTarget <= 0x801A7078) {
                    if (branchTarget <= 0x801A6A78) {
                        if (branchTarget <= 0x801A68E8) {
                            if (branchTarget == 0x801A67A8) {
                                goto L29;
                            }
                            if (branchTarget == 0x801A67E4) {
                                goto L30;
                            }
                            if (branchTarget == 0x801A68E8) {
                                goto L32;
                            }
                        } else {
                            if (branchTarget == 0x801A691C) {
                                goto L33;
                            }
                            if (branchTarget == 0x801A69E0) {
                                goto L34;
                            }
                            if (branchTarget == 0x801A6A78) {
                                goto L35;
                            }
                        }
                    } else if (branchTarget <= 0x801A6ED4) {
                        if (branchTarget == 0x801A6D68) {
                            goto L44;
                        }
                        if (branchTarget == 0x801A6E10) {
                            goto L46;
                        }
                        if (branchTarget == 0x801A6ED4) {
                            goto L51;
                        }
                    } else {
                        if (branchTarget == 0x801A6F5C) {
                            goto L52;
                        }
                        if (branchTarget == 0x801A6F74) {
                            goto L53;
                        }
                        if (branchTarget == 0x801A7078) {
                            goto L55;
                        }
                    }
                } else if (branchTarget <= 0x801A73A8) {
                    if (branchTarget <= 0x801A71CC) {
                        if (branchTarget == 0x801A70E8) {
                            goto L57;
                        }
                        if (branchTarget == 0x801A7164) {
                            goto L58;
                        }
                        if (branchTarget == 0x801A71CC) {
                            goto L59;
                        }
                    } else {
                        if (branchTarget == 0x801A7230) {
                            goto L60;
                        }
                        if (branchTarget == 0x801A72A4) {
                            goto L61;
                        }
                        if (branchTarget == 0x801A73A8) {
                            goto L66;
                        }
                    }
                } else if (branchTarget <= 0x801A7470) {
                    if (branchTarget == 0x801A73E8) {
                        goto L67;
                    }
                    if (branchTarget == 0x801A7410) {
                        goto L68;
                    }
                    if (branchTarget == 0x801A7470) {
                        goto L69;
                    }
                } else if (branchTarget <= 0x801A74D0) {
                    if (branchTarget == 0x801A7498) {
                        goto L70;
                    }
                    if (branchTarget == 0x801A74D0) {
                        goto L71;
                    }
                } else {
                    if (branchTarget == 0x801A750C) {
                        goto L72;
                    }
                    if (branchTarget == 0x801A7564) {
                        goto L73;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L1: ;
                // Before starting, the object goes to 0x801AAA88 via L37 if any guard is set. Both
                // variants test 0x8003BEA0, 0x8003C9A0 and 0x80097914, and the zero-+48 variant
                // also tests 0x80180B78. The end steps set 0x8003BEA0 (L46) or 0x80180B78 (L49),
                // so a finished scene takes this exit.
                c.V0 = mem.ReadU16(c.S2 + 48);
                if (c.V0 != 0) {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU8(c.V0 - 16736);
                    if (c.V0 != 0) {
                        goto L37;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 13920);
                    if (c.V0 != 0) {
                        goto L37;
                    }
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 30996);
                    if (c.V0 != 0) {
                        goto L37;
                    }
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7621;
                } else {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU8(c.V0 - 16736);
                    if (c.V0 != 0) {
                        goto L37;
                    }
                    c.V0 = 0x80180000;
                    c.V0 = mem.ReadU32(c.V0 + 2936);
                    if (c.V0 != 0) {
                        goto L37;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 13920);
                    if (c.V0 != 0) {
                        goto L37;
                    }
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU32(c.V0 + 30996);
                    if (c.V0 != 0) {
                        goto L37;
                    }
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7372;
                }
                c.RA = 0x801A5FA0;
                BO2_SetCutsceneScript(c, m);
                // A zero low byte from BO2_SetCutsceneScript leaves the step unchanged, so the
                // start is tried again next frame.
                c.S0 = c.V0 & 255U;
                if (c.S0 == 0) {
                    c.A0 = 0x800000;
                    goto L51;
                }
                c.A0 = 0x800000;
                c.A0 = c.A0 | 8192;
                // Starting clears the flag word, 0x801B68F0 and the skip-mode word. It sets
                // 0x8003C704 to 1 until L50 clears it, ORs 0x802000 into +52, and copies
                // 0x801B6878 into +100.
                c.V0 = mem.ReadU32(c.S2 + 52);
                c.V1 = 1;
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26860, 0);
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26864, 0);
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26684, 0);
                c.At = 0x80040000;
                mem.WriteU32(c.At - 14588, c.V1);
                c.V0 = c.V0 | c.A0;
                mem.WriteU32(c.S2 + 52, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 44);
                c.V1 = 0x801B0000;
                c.V1 = mem.ReadU32(c.V1 + 26744);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                mem.WriteU32(c.S2 + 100, c.V1);
                goto L51;
                L2: ;
                // Fixes S4 at 0x801B6856, the delay byte, and derives the other three bases from
                // it. L3 relies on them.
                c.S4 = 0x801B0000;
                c.S4 = c.S4 + 26710;
                // S1, S0 and S3 are fixed offsets back from S4. S1 = 0x801B6840 is the script
                // cursor word, the same word other code reads as 0x801B0000+26688. S0 = 0x801B684A
                // is the draw column and S3 = 0x801B6844. Every mem.ReadU32(c.S1) in the opcode
                // handlers reads that cursor. Handlers that reuse S0 or S1 as scratch all leave
                // through L51, never through L3, so the loop never runs with them changed.
                c.S1 = c.S4 - 22;
                c.S0 = c.S4 - 12;
                c.S3 = c.S4 - 18;
                L3: ;
                // The parse loop handles one opcode byte per pass, and the frame ends only when a
                // handler jumps to L51. While the delay byte at 0x801B6856 is nonzero and the word
                // at 0x801B683C is zero, the frame is spent at L47 counting it down and nothing is
                // read. When 0x801B683C is nonzero, the delay is ignored and most handlers below
                // only step over their operands and keep parsing, so many opcodes can run in one
                // frame.
                Poll(c, m); c.V0 = mem.ReadU8(c.S4);
                if (c.V0 != 0) {
                    c.V0 = 0x801B0000;
                    c.V0 = mem.ReadU32(c.V0 + 26684);
                    if (c.V0 == 0) {
                        goto L47;
                    }
                }
                
                // Fetches the opcode and post-increments the cursor. Codes 0–24 select a word from
                // the 25-entry table at 0x801A1FB4 (code 5 reads 0x801A1FC8). Every code from 25
                // up is a character and goes to L31, with the raw byte kept in A2.
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = c.V0 + 1;
                mem.WriteU32(c.S1, c.V1);
                c.A2 = mem.ReadU8(c.V0);
                c.V1 = c.A2 & 65535U;
                c.V0 = (uint)(c.V1 < 25 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto L31;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 8116);
                branchTarget = c.V0;
                if (branchTarget <= 0x801A668C) {
                    if (branchTarget <= 0x801A640C) {
                        if (branchTarget <= 0x801A6158) {
                            if (branchTarget <= 0x801A6074) {
                                if (branchTarget == 0x801A6010) {
                                    goto L3;
                                }
                                if (branchTarget == 0x801A6074) {
                                    goto L4;
                                }
                            } else {
                                if (branchTarget == 0x801A6080) {
                                    goto L5;
                                }
                                if (branchTarget == 0x801A612C) {
                                    goto L6;
                                }
                                if (branchTarget == 0x801A6158) {
                                    goto L7;
                                }
                            }
                        } else if (branchTarget <= 0x801A61C8) {
                            if (branchTarget == 0x801A6188) {
                                goto L8;
                            }
                            if (branchTarget == 0x801A61C8) {
                                goto L9;
                            }
                        } else {
                            if (branchTarget == 0x801A6300) {
                                goto L11;
                            }
                            if (branchTarget == 0x801A6378) {
                                goto L12;
                            }
                            if (branchTarget == 0x801A640C) {
                                goto L13;
                            }
                        }
                    } else if (branchTarget <= 0x801A6538) {
                        if (branchTarget <= 0x801A645C) {
                            if (branchTarget == 0x801A6434) {
                                goto L14;
                            }
                            if (branchTarget == 0x801A645C) {
                                goto L16;
                            }
                        } else {
                            if (branchTarget == 0x801A6494) {
                                goto L17;
                            }
                            if (branchTarget == 0x801A64DC) {
                                goto L19;
                            }
                            if (branchTarget == 0x801A6538) {
                                goto L20;
                            }
                        }
                    } else if (branchTarget <= 0x801A65FC) {
                        if (branchTarget == 0x801A659C) {
                            goto L21;
                        }
                        if (branchTarget == 0x801A65FC) {
                            goto L23;
                        }
                    } else {
                        if (branchTarget == 0x801A6648) {
                            goto L24;
                        }
                        if (branchTarget == 0x801A667C) {
                            goto L25;
                        }
                        if (branchTarget == 0x801A668C) {
                            goto L26;
                        }
                    }
                } else if (branchTarget <= 0x801A7164) {
                    if (branchTarget <= 0x801A6ED4) {
                        if (branchTarget <= 0x801A6788) {
                            if (branchTarget == 0x801A674C) {
                                goto L27;
                            }
                            if (branchTarget == 0x801A6788) {
                                goto L28;
                            }
                        } else {
                            if (branchTarget == 0x801A67A8) {
                                goto L29;
                            }
                            if (branchTarget == 0x801A67E4) {
                                goto L30;
                            }
                            if (branchTarget == 0x801A6ED4) {
                                goto L51;
                            }
                        }
                    } else if (branchTarget <= 0x801A6F74) {
                        if (branchTarget == 0x801A6F5C) {
                            goto L52;
                        }
                        if (branchTarget == 0x801A6F74) {
                            goto L53;
                        }
                    } else {
                        if (branchTarget == 0x801A7078) {
                            goto L55;
                        }
                        if (branchTarget == 0x801A70E8) {
                            goto L57;
                        }
                        if (branchTarget == 0x801A7164) {
                            goto L58;
                        }
                    }
                } else if (branchTarget <= 0x801A73E8) {
                    if (branchTarget <= 0x801A7230) {
                        if (branchTarget == 0x801A71CC) {
                            goto L59;
                        }
                        if (branchTarget == 0x801A7230) {
                            goto L60;
                        }
                    } else {
                        if (branchTarget == 0x801A72A4) {
                            goto L61;
                        }
                        if (branchTarget == 0x801A73A8) {
                            goto L66;
                        }
                        if (branchTarget == 0x801A73E8) {
                            goto L67;
                        }
                    }
                } else if (branchTarget <= 0x801A7498) {
                    if (branchTarget == 0x801A7410) {
                        goto L68;
                    }
                    if (branchTarget == 0x801A7470) {
                        goto L69;
                    }
                    if (branchTarget == 0x801A7498) {
                        goto L70;
                    }
                } else {
                    if (branchTarget == 0x801A74D0) {
                        goto L71;
                    }
                    if (branchTarget == 0x801A750C) {
                        goto L72;
                    }
                    if (branchTarget == 0x801A7564) {
                        goto L73;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L4: ;
                c.V0 = 7;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L51;
                L5: ;
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    goto L3;
                }
                // Line break. The column returns to the start value at 0x801B684C. The y at
                // 0x801B6846 grows by 12 only while bit 0 of 0x801B6852 is clear.
                c.V0 = mem.ReadU16(c.S0 + 8);
                c.V1 = mem.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    mem.WriteU16(c.S0, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S0 - 4);
                    c.V0 = c.V0 + 12;
                    mem.WriteU16(c.S0 - 4, (ushort)c.V0);
                }
                
                // The row counter runs 0..4 and wraps to 0 on reaching 5, which matches the five
                // destination rows used at L31.
                c.V0 = mem.ReadU16(c.S0 + 4);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 4, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 4, (ushort)0);
                }
                
                c.RA = 0x801A60E8;
                BO2_CutsceneUnk4(c, m);
                // While bit 0 of 0x801B6852 is clear and fewer than four rows are used, parsing
                // continues in the same frame. Reaching row 4 sets the bit. From then on, every
                // line break ends the frame and advances the step.
                c.V1 = mem.ReadU16(c.S0 + 8);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = c.V1 | 1;
                        goto L3;
                    }
                    c.V0 = c.V1 | 1;
                    mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                }
                
                // Clears the timer at 0x801B6850 and the sub-step at +46 before the step moves on.
                mem.WriteU16(c.S0 + 6, (ushort)0);
                c.V0 = mem.ReadU16(c.S2 + 44);
                mem.WriteU16(c.S2 + 46, (ushort)0);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L51;
                L6: ;
                // Loads the per-character delay byte at 0x801B6857 from one operand. It advances
                // the cursor through its absolute address, which is the same word as S1.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26688);
                c.V1 = c.V0 + 1;
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26688, c.V1);
                c.V0 = mem.ReadU8(c.V0);
                c.At = 0x801B0000;
                mem.WriteU8(c.At + 26711, (byte)c.V0);
                goto L3;
                L7: ;
                // Sets the frame delay directly. In normal mode the frame ends here so the wait
                // starts at once. In skip mode parsing continues and the loop head ignores the
                // delay.
                c.V1 = mem.ReadU32(c.S4 - 22);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S4 - 22, c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = 0x801B0000;
                c.V1 = mem.ReadU32(c.V1 + 26684);
                if (c.V1 != 0) {
                    mem.WriteU8(c.S4, (byte)c.V0);
                    goto L3;
                }
                mem.WriteU8(c.S4, (byte)c.V0);
                goto L51;
                L8: ;
                // Writes 8 at offset 50 of exactly five list nodes, starting from the word at
                // 0x801B6858 and following the link at offset 0.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    c.V1 = 8;
                    goto L3;
                }
                c.V1 = 8;
                c.S1 = 0x801B0000;
                c.S1 = mem.ReadU32(c.S1 + 26712);
                c.S0 = 0;
                c.S0 = c.S0 + 1;
                while (true)
                {
                    Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V1);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                
                c.S0 = c.S0 + 1;
                goto L51;
                L9: ;
                // In skip mode, L15 steps over this opcode's two operand bytes instead.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    goto L15;
                }
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.S0 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                // Operand 0 indexes the halfword tables at 0x80180B84 and 0x80180B8C and becomes
                // A0 for BO2_DrawCutsceneActorName. Bit 0 of operand 1 picks the texture origin
                // bytes from 0x80180B7C and 0x80180B80. Bit 7 swaps the left and right texture
                // columns, which mirrors the picture.
                c.T2 = mem.ReadU8(c.V1 + 1);
                c.S1 = mem.ReadU32(c.S1 + 44);
                c.V0 = c.T2 & 1;
                c.V1 = c.S0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU8(c.At + 2940);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU8(c.At + 2944);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU16(c.At + 2948);
                c.V0 = 144;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = c.T2 & 128;
                if (c.V0 == 0) {
                    mem.WriteU16(c.S1 + 14, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.S1 + 14, (ushort)c.V1);
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 47;
                    goto L10;
                }
                
                // The texture spans u to u + 47 and v to v + 72.
                c.V0 = c.A0;
                c.V1 = c.V0 + 47;
                L10: ;
                mem.WriteU8(c.S1 + 36, (byte)c.V0);
                mem.WriteU8(c.S1 + 12, (byte)c.V0);
                mem.WriteU8(c.S1 + 48, (byte)c.V1);
                mem.WriteU8(c.S1 + 24, (byte)c.V1);
                c.V0 = c.A1;
                c.V1 = c.V0 + 72;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                mem.WriteU8(c.S1 + 13, (byte)c.V0);
                mem.WriteU8(c.S1 + 49, (byte)c.V1);
                mem.WriteU8(c.S1 + 37, (byte)c.V1);
                // All four corners start at the same point, (x − 30, y + 36), taken from
                // 0x801B6844 and 0x801B6848, so the quad has no area yet. L33 widens it by 8 and
                // heightens it by 12 per frame until the six-frame timer set below runs out,
                // ending at 48 × 72.
                c.V0 = mem.ReadU16(c.S3);
                c.V0 = c.V0 - 30;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                mem.WriteU16(c.S1 + 32, (ushort)c.V0);
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                mem.WriteU16(c.S1 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 4);
                c.V0 = c.V0 + 36;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                mem.WriteU16(c.S1 + 34, (ushort)c.V0);
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = c.S0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 2956);
                mem.WriteU16(c.S3 + 16, (ushort)c.V0);
                c.RA = 0x801A62CC;
                BO2_CutsceneUnk1(c, m);
                c.RA = 0x801A62D4;
                BO2_CutsceneUnk4(c, m);
                c.A0 = c.S0 & 65535U;
                c.A1 = c.S2;
                c.V0 = 510;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                mem.WriteU16(c.S1 + 50, (ushort)0);
                c.RA = 0x801A62EC;
                BO2_DrawCutsceneActorName(c, m);
                c.V0 = 6;
                mem.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = 3;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L51;
                L11: ;
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    c.V1 = 8;
                    goto L3;
                }
                c.V1 = 8;
                // Same five-node write as L8. The entry numbered at 0x801B6874 is then passed to
                // the function pointer at 0x8003C7B4, and the number is set to −1.
                c.S1 = 0x801B0000;
                c.S1 = mem.ReadU32(c.S1 + 26712);
                c.S0 = 0;
                c.S0 = c.S0 + 1;
                while (true)
                {
                    Poll(c, m);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V1);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                
                c.S0 = c.S0 + 1;
                c.S0 = 0x801B0000;
                c.S0 = c.S0 + 26740;
                c.A0 = mem.ReadU32(c.S0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x801A6358;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFFFFFF;
                mem.WriteU32(c.S0, c.V0);
                c.V0 = 6;
                c.At = 0x801B0000;
                mem.WriteU16(c.At + 26704, (ushort)c.V0);
                c.V0 = 4;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L51;
                L12: ;
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    goto L15;
                }
                // Two operands set the box position at 0x801B6844 and 0x801B6848. The first node
                // of the list at 0x801B686C gets that y at offsets 10/22 and y + 72 at 34/46. The
                // node after it gets y − 1.
                c.V1 = mem.ReadU32(c.S3 - 4);
                c.S1 = mem.ReadU32(c.S3 + 40);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S3 - 4, c.V0);
                c.A0 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S3 - 4, c.V0);
                mem.WriteU16(c.S3, (ushort)c.A0);
                c.V0 = mem.ReadU8(c.V1 + 1);
                mem.WriteU16(c.S3 + 4, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 4);
                c.V0 = c.V0 + 72;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                mem.WriteU16(c.S1 + 34, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3 + 4);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                c.V0 = 246;
                mem.WriteU8(c.S1 + 12, (byte)c.V0);
                c.V0 = 24;
                mem.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = 5;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                mem.WriteU16(c.S2 + 46, (ushort)0);
                goto L51;
                L13: ;
                // Sets the timer to 24 and the step to 6; in skip mode parsing just continues.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    c.V0 = 24;
                    goto L3;
                }
                c.V0 = 24;
                c.At = 0x801B0000;
                mem.WriteU16(c.At + 26704, (ushort)c.V0);
                c.V0 = 6;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L51;
                L14: ;
                // Outside skip mode this behaves exactly like L27. In skip mode its two operand
                // bytes are stepped over.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 == 0) {
                    goto L27;
                }
                L15: ;
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 2;
                mem.WriteU32(c.S1, c.V0);
                goto L3;
                L16: ;
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    goto L3;
                }
                // Polls the function pointer at 0x8003C7F8. While it returns 0, L18 moves the
                // cursor back onto this opcode, so the same opcode runs again next frame. Any
                // other result lets the script continue.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14344);
                c.RA = 0x801A6484;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0) {
                    goto L3;
                }
                goto L18;
                L17: ;
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    goto L3;
                }
                // Same as L16, except it waits while the result is 1.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14344);
                c.RA = 0x801A64BC;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 1;
                if (c.V0 != c.V1) {
                    goto L3;
                }
                
                L18: ;
                // Moving back one byte lands on the opcode only because L16 and L17 take no
                // operand.
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 1;
                mem.WriteU32(c.S1, c.V0);
                goto L51;
                L19: ;
                // Four operand bytes are packed four bits apart, so bytes 1, 2, 3, 4 give 0x1234,
                // and a byte above 15 overlaps its neighbour. The result goes to 0x801A5910. This
                // runs in skip mode too.
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.A1 = mem.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = mem.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x801A6530;
                Dispatcher.Call(c, m, 0x801A5910);
                goto L3;
                L20: ;
                // Table jump. The packed four-byte operand is used as an address. The halfword
                // read there is an index n, and the entry 4 × n bytes past the operand (index 2
                // means 8 bytes past) is then read as a jump operand at L22.
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1 + 2);
                c.A1 = c.V1 + 4;
                mem.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = mem.ReadU8(c.V1 + 3);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V1 = mem.ReadU16(c.T1);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto L22;
                L21: ;
                c.V1 = mem.ReadU32(c.S1);
                // The fourth byte is read through the cursor word just stored, which points at
                // operand + 3. The new cursor is the packed value + 0x100000; bytes 0, 1, 2, 3
                // give 0x100123.
                L22: ;
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU8(c.V1 + 2);
                c.V1 = 0x801B0000;
                c.V1 = mem.ReadU32(c.V1 + 26688);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = mem.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 1048576;
                c.V0 = c.T1 + c.V0;
                mem.WriteU32(c.S1, c.V0);
                goto L3;
                L23: ;
                // Waits on a flag. The operand is read without advancing. If that bit of
                // 0x801B68EC is clear, L48 moves the cursor back onto the opcode and the frame
                // ends, so the test repeats next frame. If the bit is set, it is cleared and the
                // operand is skipped.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26688);
                c.A0 = 0x801B0000;
                c.A0 = mem.ReadU32(c.A0 + 26860);
                c.V1 = mem.ReadU8(c.V0);
                // Only the low five bits of the operand are used, so bit numbers wrap at 32;
                // operand 33 tests bit 1.
                c.V0 = c.A0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto L48;
                }
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = ~(0U | c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26860, c.V0);
                c.V1 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V1);
                goto L3;
                L24: ;
                // Sets flag bit n in 0x801B68EC. The character states later in this function poll
                // bits 0x04, 0x08, 0x20, 0x40, 0x80, 0x100 and 0x1000 of this word, so the script
                // drives them through it.
                c.V1 = mem.ReadU32(c.S1);
                c.A0 = 0x801B0000;
                c.A0 = mem.ReadU32(c.A0 + 26860);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.V1);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26860, c.V0);
                goto L3;
                L25: ;
                // Clearing 0x801B687C stops the per-frame call to 0x801A593C at the top of this
                // function.
                c.At = 0x801B0000;
                mem.WriteU16(c.At + 26748, (ushort)0);
                goto L3;
                L26: ;
                // In skip mode the five operand bytes are stepped over. Otherwise A0 = the packed
                // first four bytes + 0x100000, and A3 = the halfword from 0x80180B88 indexed by
                // the fifth byte. A1 = 1 and A2 = 0. The values 256, 48 and 72 go in the stack
                // slots SP+16..24, where the MIPS calling convention places a fifth and later
                // argument.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 == 0) {
                    c.A1 = 1;
                } else {
                    c.A1 = 1;
                    c.V0 = mem.ReadU32(c.S1);
                    c.V0 = c.V0 + 5;
                    mem.WriteU32(c.S1, c.V0);
                    goto L3;
                }
                
                c.V1 = mem.ReadU32(c.S1);
                c.A2 = 0;
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.T1 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.T0 = mem.ReadU8(c.V1 + 1);
                c.V0 = c.V1 + 3;
                mem.WriteU32(c.S1, c.V0);
                c.A3 = mem.ReadU8(c.V1 + 2);
                c.V0 = c.V1 + 4;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 3);
                c.V0 = c.V1 + 5;
                mem.WriteU32(c.S1, c.V0);
                c.T2 = mem.ReadU8(c.V1 + 4);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 1048576;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A3 = mem.ReadU16(c.At + 2952);
                c.V0 = 256;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 48;
                mem.WriteU32(c.SP + 20, c.V0);
                c.V0 = 72;
                mem.WriteU32(c.SP + 24, c.V0);
                c.RA = 0x801A6744;
                SoTN_main.LoadTPage(c, m);
                goto L3;
                L27: ;
                // Combines two operands as (b0 << 4) | b1 for the function pointer at 0x8003C7DC.
                // When reached straight from the opcode table, this runs in skip mode too.
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.A2 = mem.ReadU8(c.V1);
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.V1 + 1);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x801A6780;
                Dispatcher.Call(c, m, c.V0);
                goto L3;
                L28: ;
                // Clears the flag word, the skip-mode word, and 0x801B68F0, which arms the skip
                // test at the top.
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26860, 0);
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26684, 0);
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26864, 0);
                goto L3;
                L29: ;
                // Clears flag bit n in 0x801B68EC. The bit number wraps at 32 as at L23.
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = c.V1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.V1);
                c.V0 = 1;
                c.V0 = c.V0 << (int)(c.V1 & 31);
                c.V1 = 0x801B0000;
                c.V1 = mem.ReadU32(c.V1 + 26860);
                c.V0 = ~(0U | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26860, c.V0);
                goto L3;
                L30: ;
                // Like L23, but the flag bit is left set.
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26688);
                c.V1 = mem.ReadU8(c.V0);
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26860);
                c.V0 = c.V0 >> (int)(c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L48;
                }
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + 1;
                mem.WriteU32(c.S1, c.V0);
                goto L3;
                L31: ;
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26684);
                if (c.V0 != 0) {
                    goto L3;
                }
                // Every character reloads the frame delay at 0x801B6856 from the speed byte at
                // 0x801B6857, which L6 sets. The text therefore shows one character and then waits
                // that many frames; a speed of 0 gives one character per frame.
                c.V0 = mem.ReadU8(c.S1 + 23);
                mem.WriteU8(c.S1 + 22, (byte)c.V0);
                c.V0 = 32;
                // A space only moves the column at 0x801B684A on by 2 and copies no glyph.
                if (c.V1 != c.V0) {
                    c.A0 = c.SP + 32;
                } else {
                    c.A0 = c.SP + 32;
                    c.V1 = 0x801B0000;
                    c.V1 = c.V1 + 26698;
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    goto L51;
                }
                
                // The glyph source comes from the character's nibbles: x = 896 + 2 × low nibble
                // and y = 240 + (c & 0xF0) / 2, with a copy 2 wide and 8 high. For 0x4B this gives
                // x = 896 + 22 = 918 and y = 240 + 32 = 272.
                c.V0 = c.A2 & 15;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 896;
                mem.WriteU16(c.SP + 32, (ushort)c.V0);
                c.V0 = c.A2 & 240;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801B0000;
                c.A1 = (uint)(short)mem.ReadU16(c.A1 + 26698);
                c.V1 = 0x801B0000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 26702);
                c.V0 = c.V0 + 240;
                mem.WriteU16(c.SP + 34, (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU16(c.SP + 36, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.SP + 38, (ushort)c.V0);
                // Destination y is 384 + 12 × the row counter at 0x801B684E, so rows 0–4 land at
                // 384, 396, 408, 420 and 432. Destination x is the column at 0x801B684A, which
                // moves by 2 after each glyph.
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 384;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801A68C8;
                SoTN_main.MoveImage(c, m);
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU16(c.V0 + 26698);
                c.V0 = c.V0 + 2;
                c.At = 0x801B0000;
                mem.WriteU16(c.At + 26698, (ushort)c.V0);
                goto L51;
                L32: ;
                // While the timer at 0x801B6850 is 6 or more, the step goes back by one, so the
                // previous step runs again next frame.
                c.A0 = 2;
                c.RA = 0x801A68F0;
                BO2_ScaleCutsceneAvatar(c, m);
                c.V0 = 0x801B0000;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 26704);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0) {
                    goto L51;
                }
                c.V0 = mem.ReadU16(c.S2 + 44);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L51;
                L33: ;
                c.S1 = 0x801B0000;
                c.S1 = mem.ReadU32(c.S1 + 26732);
                // Grows the quad by 4 on each side in x and 6 in y, 8 × 12 per frame in total.
                c.V0 = mem.ReadU16(c.S1 + 32);
                c.A0 = mem.ReadU16(c.S1 + 44);
                c.V1 = mem.ReadU16(c.S1 + 22);
                c.A1 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 4;
                c.A0 = c.A0 + 4;
                c.V1 = c.V1 - 6;
                c.A1 = c.A1 + 6;
                mem.WriteU16(c.S1 + 32, (ushort)c.V0);
                mem.WriteU16(c.S1 + 8, (ushort)c.V0);
                mem.WriteU16(c.S1 + 44, (ushort)c.A0);
                mem.WriteU16(c.S1 + 20, (ushort)c.A0);
                mem.WriteU16(c.S1 + 22, (ushort)c.V1);
                mem.WriteU16(c.S1 + 10, (ushort)c.V1);
                mem.WriteU16(c.S1 + 46, (ushort)c.A1);
                mem.WriteU16(c.S1 + 34, (ushort)c.A1);
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU16(c.V0 + 26704);
                c.V0 = c.V0 - 1;
                c.At = 0x801B0000;
                mem.WriteU16(c.At + 26704, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                // Only the low 16 bits of the timer are tested. At zero the step returns to 1, and
                // offset 50 is cleared in every node of the list for entry 0x801B6874. That list
                // starts at 0x80086FEC + 52 × number, so number 2 gives 0x80087054.
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L51;
                }
                c.V0 = 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V1 = 0x801B0000;
                c.V1 = mem.ReadU32(c.V1 + 26740);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                // The walk stops at a zero link word.
                if (c.S1 == 0) {
                    goto L51;
                }
                mem.WriteU16(c.S1 + 50, (ushort)0);
                while (true)
                {
                    Poll(c, m);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        goto L51;
                    }
                    mem.WriteU16(c.S1 + 50, (ushort)0);
                }
                L34: ;
                c.S1 = 0x801B0000;
                c.S1 = mem.ReadU32(c.S1 + 26732);
                // Reverse of L33: the quad shrinks by 8 × 12 per frame, and L43 returns the step
                // to 1 when the timer reaches zero.
                c.V0 = mem.ReadU16(c.S1 + 32);
                c.A0 = mem.ReadU16(c.S1 + 44);
                c.V1 = mem.ReadU16(c.S1 + 22);
                c.A1 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 4;
                c.A0 = c.A0 - 4;
                c.V1 = c.V1 + 6;
                c.A1 = c.A1 - 6;
                mem.WriteU16(c.S1 + 32, (ushort)c.V0);
                mem.WriteU16(c.S1 + 8, (ushort)c.V0);
                mem.WriteU16(c.S1 + 44, (ushort)c.A0);
                mem.WriteU16(c.S1 + 20, (ushort)c.A0);
                mem.WriteU16(c.S1 + 22, (ushort)c.V1);
                mem.WriteU16(c.S1 + 10, (ushort)c.V1);
                mem.WriteU16(c.S1 + 46, (ushort)c.A1);
                mem.WriteU16(c.S1 + 34, (ushort)c.A1);
                c.V1 = 0x801B0000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 26692);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 20);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // If the x at offset 20 is not below (0x801B6844) − 2, both it and offset 44 are
                // set to that value − 3.
                if (c.V0 == 0) {
                    c.V0 = c.A0 - 3;
                    mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                }
                
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU16(c.V0 + 26704);
                c.V0 = c.V0 - 1;
                c.At = 0x801B0000;
                mem.WriteU16(c.At + 26704, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L43;
                L35: ;
                // The sub-step at +46 orders the phases: 0 runs L36, 1 runs L39 and 2 runs L41.
                // Any other value just returns.
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.A2 = 1;
                if (c.V1 == c.A2) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto L39;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 2;
                        goto L36;
                    }
                    c.A0 = 2;
                    goto L51;
                }
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L51;
                }
                goto L41;
                L36: ;
                // Sets 0x801B68F0 to 1, which arms the skip test at the top of each frame. It then
                // asks the function pointer at 0x8003C7B8 for an entry with A0 = 2 and A1 = 72. A
                // result of −1, after sign extension from 16 bits, sends the object to 0x801AAA88.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 26864, c.A2);
                c.A1 = 72;
                c.RA = 0x801A6ACC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.V1 != c.V0) {
                    c.V0 = c.V1 << 1;
                    goto L38;
                }
                c.V0 = c.V1 << 1;
                L37: ;
                c.A0 = c.S2;
                c.RA = 0x801A6AE8;
                Dispatcher.Call(c, m, 0x801AAA88);
                goto L51;
                L38: ;
                c.A2 = 0x801B0000;
                c.A2 = c.A2 + 26736;
                // Keeps the entry number at 0x801B6870 so L39 can find and release it.
                mem.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0) {
                    c.A0 = 0;
                    goto L40;
                }
                c.A0 = 0;
                c.A1 = 127;
                c.V1 = 247;
                c.T1 = c.A2 - 40;
                c.T0 = 510;
                c.A3 = 0x80180000;
                c.A3 = c.A3 + 2960;
                c.A2 = 3952;
                while (true)
                {
                    Poll(c, m);
                    // Each node's y is the box y at 0x801B6848 plus the node's place in the list.
                    // x starts at 247, and the fixed-point copy at offset 44 starts at 3952 = 247
                    // × 16. Each node's speed at offset 32 comes from the halfword table at
                    // 0x80180B90.
                    mem.WriteU8(c.S1 + 16, (byte)c.A1);
                    mem.WriteU8(c.S1 + 4, (byte)c.A1);
                    mem.WriteU8(c.S1 + 17, (byte)0);
                    mem.WriteU8(c.S1 + 5, (byte)0);
                    mem.WriteU8(c.S1 + 18, (byte)0);
                    mem.WriteU8(c.S1 + 6, (byte)0);
                    mem.WriteU16(c.S1 + 20, (ushort)c.V1);
                    mem.WriteU16(c.S1 + 8, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.T1);
                    mem.WriteU16(c.S1 + 38, (ushort)c.T0);
                    mem.WriteU16(c.S1 + 50, (ushort)0);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 10, (ushort)c.V0);
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = mem.ReadU16(c.V0);
                    mem.WriteU16(c.S1 + 44, (ushort)c.A2);
                    mem.WriteU16(c.S1 + 32, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        break;
                    }
                    c.A0 = c.A0 + 1;
                }
                
                c.A0 = c.A0 + 1;
                goto L40;
                L39: ;
                c.V0 = 0x801B0000;
                c.V0 = mem.ReadU32(c.V0 + 26736);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 28652;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0) {
                    c.A0 = 0;
                } else {
                    c.A0 = 0;
                    c.A1 = 4;
                    do {
                        
                        Poll(c, m);
                        // Each frame, a node's position at 44 drops by its speed at 32, and the
                        // speed then grows by 2. x is the position / 16 rounded toward zero, with
                        // the +15 doing that for negatives; 3952 − 40 = 3912 gives 244.
                        c.V0 = mem.ReadU16(c.S1 + 44);
                        c.V1 = mem.ReadU16(c.S1 + 32);
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 32);
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 44);
                        c.V0 = c.V0 + 2;
                        if ((int)c.V1 >= 0) {
                            mem.WriteU16(c.S1 + 32, (ushort)c.V0);
                        } else {
                            mem.WriteU16(c.S1 + 32, (ushort)c.V0);
                            c.V1 = c.V1 + 15;
                        }
                        
                        c.V0 = (uint)((int)c.V1 >> 4);
                        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
                        // A node whose x falls below 5 is pinned at 4. A0 stays 0 only when every
                        // node is pinned, and only then is the entry released and the sub-step
                        // advanced.
                        c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                        if (c.V0 != 0) {
                            mem.WriteU16(c.S1 + 8, (ushort)c.A1);
                        } else {
                            c.A0 = 1;
                        }
                        
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.S1 != 0);
                }
                
                c.V0 = c.A0 << 16;
                if (c.V0 != 0) {
                    goto L51;
                }
                c.S0 = 0x801B0000;
                c.S0 = c.S0 + 26736;
                c.A0 = mem.ReadU32(c.S0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x801A6C64;
                Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801B0000;
                c.S1 = mem.ReadU32(c.S1 + 26732);
                c.V0 = 0xFFFFFFFF;
                mem.WriteU32(c.S0, c.V0);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = 17;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = 81;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                L40: ;
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L51;
                L41: ;
                c.S1 = 0x801B0000;
                c.S1 = mem.ReadU32(c.S1 + 26732);
                c.S1 = mem.ReadU32(c.S1);
                // Fade. The bytes at 4/16/28/40 drop by 16 per frame and are zeroed once below 16.
                // The bytes at 6/18 rise by 8 up to 127. The next node's bytes 4–6 drop by 15 down
                // to 16. A0 records whether anything changed, and L43 ends the step only in a
                // frame where nothing did.
                c.V0 = mem.ReadU8(c.S1 + 4);
                c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 0;
                } else {
                    c.A0 = 0;
                    mem.WriteU8(c.S1 + 40, (byte)0);
                    mem.WriteU8(c.S1 + 28, (byte)0);
                    mem.WriteU8(c.S1 + 16, (byte)0);
                    mem.WriteU8(c.S1 + 4, (byte)0);
                    goto L42;
                }
                
                c.V0 = mem.ReadU8(c.S1 + 40);
                c.A0 = 1;
                c.V0 = c.V0 - 16;
                mem.WriteU8(c.S1 + 40, (byte)c.V0);
                mem.WriteU8(c.S1 + 28, (byte)c.V0);
                mem.WriteU8(c.S1 + 16, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                L42: ;
                c.V0 = mem.ReadU8(c.S1 + 6);
                c.V0 = (uint)(c.V0 < 127 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 127;
                } else {
                    c.V0 = 127;
                    c.V0 = mem.ReadU8(c.S1 + 18);
                    c.A0 = 1;
                    c.V0 = c.V0 + 8;
                }
                
                mem.WriteU8(c.S1 + 18, (byte)c.V0);
                mem.WriteU8(c.S1 + 6, (byte)c.V0);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = mem.ReadU8(c.S1 + 4);
                c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 16;
                } else {
                    c.V0 = 16;
                    c.V0 = mem.ReadU8(c.S1 + 6);
                    c.A0 = 1;
                    c.V0 = c.V0 - 15;
                }
                
                mem.WriteU8(c.S1 + 6, (byte)c.V0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                c.V0 = c.A0 << 16;
                L43: ;
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L51;
                }
                c.V0 = 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L51;
                L44: ;
                c.S1 = 0x801B0000;
                c.S1 = mem.ReadU32(c.S1 + 26732);
                c.V0 = 0x801B0000;
                // With the 24 set by L12 or L13, timer values 23..12 change only byte 12 of the
                // second node. Adding 236 subtracts 20 modulo 256, and on odd values 21 is
                // subtracted instead. Values 11..1 raise the first node's bottom edge by 6 each,
                // 66 in all. At 0 the step returns to 1. In that last phase the second node gets 8
                // at offset 50 each frame; the first node gets it only on the final frame.
                c.V0 = mem.ReadU16(c.V0 + 26704);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = c.V0 - 1;
                c.At = 0x801B0000;
                mem.WriteU16(c.At + 26704, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S1 = mem.ReadU32(c.S1);
                    c.V1 = mem.ReadU8(c.S1 + 12);
                    c.V0 = c.V1 + 236;
                    mem.WriteU8(c.S1 + 12, (byte)c.V0);
                    c.V0 = 0x801B0000;
                    c.V0 = mem.ReadU16(c.V0 + 26704);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 - 21;
                        goto L51;
                    }
                    c.V0 = c.V1 - 21;
                    mem.WriteU8(c.S1 + 12, (byte)c.V0);
                    goto L51;
                }
                
                if (c.V1 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    goto L45;
                }
                
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 6;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                mem.WriteU16(c.S1 + 34, (ushort)c.V0);
                L45: ;
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = 8;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                goto L51;
                L46: ;
                // End of script. The nonzero +48 variant sets the byte at 0x8003BEA0, which L1
                // tests first, so this scene does not start again.
                c.V0 = mem.ReadU16(c.S2 + 48);
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto L49;
                }
                c.V0 = 1;
                c.A0 = 0x80040000;
                c.A0 = c.A0 - 13564;
                c.V1 = mem.ReadU32(c.A0);
                c.At = 0x80040000;
                mem.WriteU8(c.At - 16736, (byte)c.V0);
                c.At = 0x80040000;
                mem.WriteU8(c.At - 16783, (byte)c.V0);
                c.At = 0x80040000;
                mem.WriteU8(c.At - 16818, (byte)c.V0);
                c.V0 = c.V1 | 16384;
                mem.WriteU32(c.A0, c.V0);
                c.V0 = c.V1 | 16640;
                c.V1 = c.V1 | 17152;
                mem.WriteU32(c.A0, c.V0);
                mem.WriteU32(c.A0, c.V1);
                goto L50;
                L47: ;
                // Uses one frame of the delay and reads nothing this frame.
                c.V0 = mem.ReadU8(c.S4);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S4, (byte)c.V0);
                goto L51;
                L48: ;
                // Moves the cursor back onto the waiting opcode so it runs again next frame.
                c.V1 = 0x801B0000;
                c.V1 = c.V1 + 26688;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 - 1;
                mem.WriteU32(c.V1, c.V0);
                goto L51;
                L49: ;
                c.V0 = 1;
                // Setting 0x80180B78 to 1 trips the guard that L1's zero-+48 branch tests.
                c.A0 = 0x80040000;
                c.A0 = c.A0 - 13564;
                c.At = 0x80180000;
                mem.WriteU32(c.At + 2936, c.V0);
                c.V0 = mem.ReadU32(c.A0);
                c.V1 = 797;
                c.At = 0x80090000;
                mem.WriteU32(c.At + 31016, 0);
                c.At = 0x80090000;
                mem.WriteU32(c.At + 30992, c.V1);
                c.V0 = c.V0 | 16;
                mem.WriteU32(c.A0, c.V0);
                L50: ;
                // Clears 0x8003C704, which L1 set to 1 when the script started, and hands the
                // object to 0x801AAA88.
                c.A0 = c.S2;
                c.RA = 0x801A6ECC;
                Dispatcher.Call(c, m, 0x801AAA88);
                c.At = 0x80040000;
                mem.WriteU32(c.At - 14588, 0);
            }
            
            L51: ;
            c.RA = mem.ReadU32(c.SP + 68);
            c.S4 = mem.ReadU32(c.SP + 64);
            c.S3 = mem.ReadU32(c.SP + 60);
            c.S2 = mem.ReadU32(c.SP + 56);
            c.S1 = mem.ReadU32(c.SP + 52);
            c.S0 = mem.ReadU32(c.SP + 48);
            c.SP = c.SP + 72;
            return;
            L52: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1244;
            c.RA = 0x801A6F6C;
            BO2_InitializeEntity(c, m);
            mem.WriteU16(c.S0 + 84, (ushort)0);
            goto L65;
            L53: ;
            // Waits while A0, as a signed 16-bit value, is below 97 and +48 is zero.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 48);
                if (c.V0 == 0) {
                    goto L65;
                }
            }
            
            c.V0 = mem.ReadU16(c.S0 + 48);
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.At = 0x80180000;
                mem.WriteU32(c.At + 2932, c.V0);
                c.V0 = 96;
                mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            }
            
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 + 12076);
            c.V0 = 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 14152, 0);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 29696, c.V0);
            // Bits 1, 2 and 4 of 0x80072F2C are tested in that order. The first one set writes 8,
            // 4 or 2 to 0x80072EF4, and none set writes 0. A value of 6 gives 4.
            c.V0 = c.V1 & 1;
            if (c.V0 == 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto L54;
            }
            
            c.V0 = c.V1 & 2;
            if (c.V0 == 0) {
                c.V0 = 4;
            } else {
                c.V0 = 4;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto L54;
            }
            
            c.V0 = c.V1 & 4;
            if (c.V0 == 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto L54;
            }
            
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12020, 0);
            c.V0 = 1;
            L54: ;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12028, c.V0);
            // If +48 is nonzero the step jumps to 6. Otherwise flag bit 0x01 is set and the step
            // advances by one.
            c.V0 = mem.ReadU16(c.S0 + 48);
            if (c.V0 == 0) {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L65;
            }
            
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 1;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 26860, c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L65;
            L55: ;
            // 2 is written only when bit 4 of 0x80072F2C and bit 0 of 0x8003C998 are both set.
            // Without bit 4, flag 0x80 writes 8192 and advances the step.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 12020;
            c.V0 = c.V0 & 4;
            if (c.V0 == 0) {
                mem.WriteU32(c.V1, 0);
            } else {
                mem.WriteU32(c.V1, 0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    goto L56;
                }
                c.V0 = 2;
                mem.WriteU32(c.V1, c.V0);
                goto L56;
            }
            
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V0 = c.V0 & 128;
            if (c.V0 == 0) {
                c.V0 = 8192;
            } else {
                c.V0 = 8192;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            
            L56: ;
            c.V0 = 1;
            goto L64;
            L57: ;
            // Below 232, 8192 stays in 0x80072EF4. At 232 or more it is cleared, S1+2 = 232 − the
            // halfword at A1+10, and the step becomes 4.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 232 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 8192;
            } else {
                c.V0 = 8192;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, c.V0);
                c.V0 = 1;
                goto L64;
            }
            
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12020, 0);
            c.V1 = mem.ReadU16(c.A1 + 10);
            c.V0 = 232;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 31756);
            c.V0 = 25;
            // When 0x80097C0C equals 25, the 0x801AABB8 call and the copy of +86 are skipped. L58
            // and L59 follow the same rule.
            if (c.V1 != c.V0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 3212;
                c.A1 = c.S0;
                c.RA = 0x801A7148;
                Dispatcher.Call(c, m, 0x801AABB8);
                c.V0 = mem.ReadU16(c.S0 + 86);
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            }
            
            c.V0 = 4;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = 1;
            goto L64;
            L58: ;
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 31756);
            c.V0 = 25;
            if (c.V1 != c.V0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 3212;
                c.A1 = c.S0;
                c.RA = 0x801A7188;
                Dispatcher.Call(c, m, 0x801AABB8);
                c.V0 = mem.ReadU16(c.S0 + 86);
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            }
            
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V1 = 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12020, 0);
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12028, c.V1);
            c.V0 = c.V0 & 64;
            if (c.V0 == 0) {
                goto L65;
            }
            
            c.A0 = 5;
            c.RA = 0x801A71C4;
            func_801AB6C8(c, m);
            goto L65;
            L59: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3224;
            c.A1 = c.S0;
            c.RA = 0x801A71DC;
            Dispatcher.Call(c, m, 0x801AABB8);
            // A zero result from 0x801AABB8 ends this state. It sets 0x8003C8B8 = 1, 0x80097400 =
            // 0 and 0x80180AAC = 1, then hands the object to 0x801AAA88.
            if (c.V0 != 0) {
                c.V0 = 25;
            } else {
                c.V0 = 25;
                c.V0 = 1;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 14152, c.V0);
                c.At = 0x80090000;
                mem.WriteU32(c.At + 29696, 0);
                c.At = 0x80180000;
                mem.WriteU32(c.At + 2732, c.V0);
                c.A0 = c.S0;
                c.RA = 0x801A7208;
                Dispatcher.Call(c, m, 0x801AAA88);
                goto L65;
            }
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 31756);
            if (c.V1 == c.V0) {
                c.V0 = 1;
                goto L63;
            }
            c.V0 = 1;
            c.V0 = mem.ReadU16(c.S0 + 86);
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            goto L62;
            L60: ;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & 4;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 12020, c.V0);
                }
                
            }
            
            // Bit 0 of 0x80072F20 sets flag bit 0x01 and advances the step.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = 1;
                goto L63;
            }
            
            c.V0 = 1;
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 1;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 26860, c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L62;
            L61: ;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & 4;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 12020, c.V0);
                }
                
            }
            
            // Flag 0x1000 ends the state the same way as the zero result in L59, but without
            // writing 0x80180AAC.
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V0 = c.V0 & 4096;
            if (c.V0 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.At = 0x80040000;
                mem.WriteU32(c.At - 14152, c.V0);
                c.At = 0x80090000;
                mem.WriteU32(c.At + 29696, 0);
                c.A0 = c.S0;
                c.RA = 0x801A730C;
                Dispatcher.Call(c, m, 0x801AAA88);
                goto L65;
            }
            L62: ;
            c.V0 = 1;
            L63: ;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12020, 0);
            L64: ;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12028, c.V0);
            L65: ;
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
            L66: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1292;
            c.RA = 0x801A73B8;
            BO2_InitializeEntity(c, m);
            // 0xFFFF8005 is stored as a halfword, so offset 84 gets 0x8005.
            c.V0 = 0xFFFF8005;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 90;
            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = 554;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            mem.WriteU8(c.S0 + 108, (byte)0);
            goto L74;
            L67: ;
            // These states wait on bits of 0x801B68EC that the script sets with L24: 0x80 here,
            // then 0x04, 0x08, 0x20 and 0x100 below. Each then calls func_801AB6C8 with its own
            // number.
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V0 = c.V0 & 128;
            if (c.V0 == 0) {
                goto L74;
            }
            
            c.A0 = 2;
            c.RA = 0x801A7408;
            func_801AB6C8(c, m);
            goto L74;
            L68: ;
            // Byte 108 counts up once per frame and stops at 128.
            c.V0 = mem.ReadU8(c.S0 + 108);
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.S0 + 108);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.S0 + 108, (byte)c.V0);
            }
            
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3112;
            c.A1 = c.S0;
            c.RA = 0x801A7444;
            Dispatcher.Call(c, m, 0x801AABB8);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V0 = c.V0 & 4;
            if (c.V0 == 0) {
                c.V0 = 1;
                goto L74;
            }
            
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.A0 = 3;
            c.RA = 0x801A7468;
            func_801AB6C8(c, m);
            goto L74;
            L69: ;
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0) {
                goto L74;
            }
            
            c.A0 = 4;
            c.RA = 0x801A7490;
            func_801AB6C8(c, m);
            goto L74;
            L70: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3120;
            c.A1 = c.S0;
            c.RA = 0x801A74A8;
            Dispatcher.Call(c, m, 0x801AABB8);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V0 = c.V0 & 32;
            if (c.V0 == 0) {
                goto L74;
            }
            
            c.A0 = 5;
            c.RA = 0x801A74C8;
            func_801AB6C8(c, m);
            goto L74;
            L71: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3152;
            c.A1 = c.S0;
            c.RA = 0x801A74E0;
            Dispatcher.Call(c, m, 0x801AABB8);
            c.V0 = 0x801B0000;
            c.V0 = mem.ReadU32(c.V0 + 26860);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = 1;
                goto L74;
            }
            
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.A0 = 6;
            c.RA = 0x801A7504;
            func_801AB6C8(c, m);
            goto L74;
            L72: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3112;
            c.A1 = c.S0;
            c.RA = 0x801A751C;
            Dispatcher.Call(c, m, 0x801AABB8);
            // Byte 108 counts down by 1 until it reaches 8. The next frame switches to step 7 and
            // sets it to 96.
            c.V0 = mem.ReadU8(c.S0 + 108);
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 7;
            } else {
                c.V0 = 7;
                c.V0 = mem.ReadU8(c.S0 + 108);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S0 + 108, (byte)c.V0);
                goto L74;
            }
            
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = 351;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 80;
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 96;
            mem.WriteU8(c.S0 + 108, (byte)c.V0);
            goto L74;
            L73: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3112;
            c.A1 = c.S0;
            c.RA = 0x801A7574;
            Dispatcher.Call(c, m, 0x801AABB8);
            // Subtracts 2 per frame, since adding 254 subtracts 2 modulo 256. From 96 that takes
            // 48 frames to reach zero, and then the object goes to 0x801AAA88. An odd value steps
            // from 1 to 255 and never hits 0.
            c.V0 = mem.ReadU8(c.S0 + 108);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.S0 + 108);
                c.V0 = c.V0 + 254;
                mem.WriteU8(c.S0 + 108, (byte)c.V0);
            } else {
                c.A0 = c.S0;
                c.RA = 0x801A75A0;
                Dispatcher.Call(c, m, 0x801AAA88);
            }
            L74: ;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
#endif
    }
}
