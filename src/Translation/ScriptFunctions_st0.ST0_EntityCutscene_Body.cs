/*
 * Advances one cutscene entity per call. The entity address arrives in A0 and stays in S2, and its
 * step halfword at +44 picks a handler from an 8-entry table of code addresses at
 * 2149187584+31232. One handler reads a byte script through the pointer at B+9420 (B =
 * 2149318656). Bytes 0 to 20 dispatch through a 21-entry opcode table, and larger bytes are drawn
 * as characters, at most one per call. Handlers share state in the B block, mainly the skip flag
 * B+9416, the delay byte B+9442, the countdown B+9436 and the flag word B+9596. Handlers from L45
 * on work through S0, S1 and A0 and leave through 32-byte epilogues.
 */
namespace Recompiled.Translation {
    public static partial class ScriptFunctions_st0 {
        /// <summary>
        /// c carries every input and result as register fields, so called routines take their
        /// arguments from A0 to A3 and hand results back in c.V0. m is the memory that __script
        /// wraps.
        /// </summary>
        private static void ST0_EntityCutscene_Body(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Every read and write below goes through __script, including the register save slots
            // on the stack, so each access uses the same memory view.
            ScriptMemory __script = new ScriptMemory(m, "st0", 2149328076u, layout: true);
            c.V0 = 2149318656u;
            // The word at B+9600 gates the start-up block below. L1 zeroes it, while L1's second
            // path and L33 set it to 1, so the block is considered only after one of those has
            // run.
            c.V0 = __script.ReadU32(c.V0 + 9600u);
            // Reserves a 72-byte frame. RA, S4, S3, S2, S1 and S0 go to SP+68 down to SP+48 and
            // are reloaded from the same slots at L44. SP+16 to SP+38 serve as scratch for
            // LoadTPage's stack arguments and for the glyph rectangle at L28.
            c.SP = c.SP - 72u;
            __script.WriteU32(c.SP + 56u, c.S2);
            // S2 keeps the entity address for the whole method, because A0 is reused as an
            // argument register. The entity fields below are all addressed from S2: step at +44,
            // substep at +46, flag word at +52 and a held value at +100.
            c.S2 = c.A0;
            __script.WriteU32(c.SP + 68u, c.RA);
            __script.WriteU32(c.SP + 64u, c.S4);
            __script.WriteU32(c.SP + 60u, c.S3);
            __script.WriteU32(c.SP + 52u, c.S1);
            if (c.V0 == 0u) {
                __script.WriteU32(c.SP + 48u, c.S0);
            } else {
                __script.WriteU32(c.SP + 48u, c.S0);
                // Start-up proceeds only while B+9416 is 0. The block sets B+9416 to 1 itself, so
                // it runs once and stays off until L1 zeroes B+9416 again.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 == 0u) {
                    // Bit 0 of the word at 2147745792-13564 and the word at 2147745792-16928 act
                    // as an OR. Either one nonzero reaches the halfword check, and both zero go
                    // straight to L0 with nothing done.
                    c.V0 = 2147745792u;
                    c.V0 = __script.ReadU32(c.V0 - 13564u);
                    c.V0 = (c.V0 & 1u);
                    if (c.V0 == 0u) {
                        c.V0 = 2147745792u;
                        c.V0 = __script.ReadU32(c.V0 - 16928u);
                        if (c.V0 == 0u) {
                            goto L0;
                        }
                    }
                    // Only a halfword of exactly 2048 at 2148073472+29844 lets start-up run. Any
                    // other value leaves all state untouched for this call.
                    c.V1 = 2148073472u;
                    c.V1 = __script.ReadU16(c.V1 + 29844u);
                    c.V0 = 2048u;
                    if (c.V1 != c.V0) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        // S1 keeps the address of the function pointer slot, not its value, so
                        // each of the three calls below reloads the pointer after the previous
                        // call.
                        c.S1 = 2147745792u;
                        c.S1 = (c.S1 - 14412u);
                        c.A0 = __script.ReadU32(c.S2 + 100u);
                        c.V1 = __script.ReadU32(c.S1);
                        c.At = 2149318656u;
                        // Setting B+9416 here blocks a second start-up and switches the script
                        // interpreter into skip mode. In that mode most opcodes consume their
                        // operand bytes and do nothing else.
                        __script.WriteU32(c.At + 9416u, c.V0);
                        // S0 holds 0xffffffff (-1) as the empty marker for B+9472 and B+9468. L11
                        // and L33 also write -1 to those words after passing them to the release
                        // pointer.
                        c.S0 = 0xffffffffu;
                        c.RA = 2149225136u;
                        // Calls the routine stored at 2147745792-14412 with the entity word +100
                        // in A0. L1 copied B+9476 into +100, so the value released here is the one
                        // captured when the script was loaded.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                        c.V1 = 4286513152u;
                        // 4286513152 | 65535 is 0xFF7FFFFF, so the AND clears only bit 23
                        // (8388608) of entity+52. L1 sets that bit, and L1's second path clears it
                        // the same way.
                        c.V0 = __script.ReadU32(c.S2 + 52u);
                        c.V1 = (c.V1 | 65535u);
                        var tmp_0 = c.V0;
                        var tmp_1 = c.V1;
                        c.V0 = (tmp_0 & tmp_1);
                        __script.WriteU32(c.S2 + 52u, c.V0);
                        c.A0 = 2149318656u;
                        c.A0 = __script.ReadU32(c.A0 + 9472u);
                        // Each of B+9472 and B+9468 is passed to the same release pointer only
                        // when it holds something other than the -1 marker in S0. The words
                        // themselves are not reset here.
                        if (c.A0 != c.S0) {
                            c.V0 = __script.ReadU32(c.S1);
                            c.RA = 2149225192u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                        c.A0 = 2149318656u;
                        c.A0 = __script.ReadU32(c.A0 + 9468u);
                        if (c.A0 != c.S0) {
                            c.V0 = __script.ReadU32(c.S1);
                            c.RA = 2149225228u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                        // The routine at 2147745792-14372 is called with 128 here. L27, L68, L69
                        // and L72 call the same pointer with other arguments in A0.
                        c.V0 = 2147745792u;
                        c.V0 = __script.ReadU32(c.V0 - 14372u);
                        c.A0 = 128u;
                        c.RA = 2149225248u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // Leaves the entity at step 1, substep 0. The step table then routes later
                        // calls through whatever handler it stores for step 1.
                        c.V0 = 1u;
                        __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                        __script.WriteU16(c.S2 + 46u, 0);
                    }
                }
            }
            L0:;
            // CutsceneRun_st0 runs only for a nonzero step and only while the halfword B+9480 is
            // nonzero. Opcode L25 clears B+9480, which stops these calls for good unless something
            // else sets it again.
            c.V0 = __script.ReadU16(c.S2 + 44u);
            if (c.V0 != 0u) {
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU16(c.V0 + 9480u);
                if (c.V0 != 0u) {
                    c.RA = 2149225304u;
                    SoTN_st0.CutsceneRun_st0(c, m);
                }
            }
            // Steps 8 and above fall past the table and return through L44 untouched. The
            // int-to-8u comparison is widened to long, and a halfword is never negative, so the
            // test is a plain 0 to 7 range check.
            c.V1 = __script.ReadU16(c.S2 + 44u);
            c.V0 = (uint)((int) c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = (c.V1 << 2);
            } else {
                c.V0 = (c.V1 << 2);
                // Handler address = 2149187584 + 31232 + step*4. For step 3 that reads the word at
                // 2149187584+31244. The 8 entries end exactly at +31264, where the opcode table
                // begins.
                c.At = 2149187584u;
                var tmp_2 = c.At;
                var tmp_3 = c.V0;
                c.At = (tmp_2 + tmp_3);
                c.V0 = __script.ReadU32(c.At + 31232u);
                var _s_op = c.V0;
                // The loaded address is matched against known code addresses with nested range
                // tests, like a binary search, and each match jumps to the label holding that
                // code.
                if (_s_op <= 2149227700u) {
                    if (_s_op <= 2149226560u) {
                        if (_s_op <= 2149225824u) {
                            if (_s_op <= 2149225540u) {
                                if (_s_op == 2149225348u) {
                                    goto L1;
                                } else if (_s_op == 2149225520u) {
                                    goto L2;
                                } else if (_s_op == 2149225540u) {
                                    goto L3;
                                }
                            } else {
                                if (_s_op == 2149225640u) {
                                    goto L4;
                                } else if (_s_op == 2149225652u) {
                                    goto L5;
                                } else if (_s_op == 2149225824u) {
                                    goto L6;
                                }
                            }
                        } else if (_s_op <= 2149225980u) {
                            if (_s_op == 2149225868u) {
                                goto L7;
                            } else if (_s_op == 2149225916u) {
                                goto L8;
                            } else if (_s_op == 2149225980u) {
                                goto L9;
                            }
                        } else {
                            if (_s_op == 2149226292u) {
                                goto L11;
                            } else if (_s_op == 2149226412u) {
                                goto L12;
                            } else if (_s_op == 2149226560u) {
                                goto L13;
                            }
                        }
                    } else if (_s_op <= 2149226960u) {
                        if (_s_op <= 2149226696u) {
                            if (_s_op == 2149226600u) {
                                goto L14;
                            } else if (_s_op == 2149226640u) {
                                goto L16;
                            } else if (_s_op == 2149226696u) {
                                goto L17;
                            }
                        } else {
                            if (_s_op == 2149226768u) {
                                goto L19;
                            } else if (_s_op == 2149226860u) {
                                goto L20;
                            } else if (_s_op == 2149226960u) {
                                goto L21;
                            }
                        }
                    } else if (_s_op <= 2149227184u) {
                        if (_s_op == 2149227056u) {
                            goto L23;
                        } else if (_s_op == 2149227132u) {
                            goto L24;
                        } else if (_s_op == 2149227184u) {
                            goto L25;
                        }
                    } else if (_s_op <= 2149227392u) {
                        if (_s_op == 2149227200u) {
                            goto L26;
                        } else if (_s_op == 2149227392u) {
                            goto L27;
                        }
                    } else {
                        if (_s_op == 2149227648u) {
                            goto L29;
                        } else if (_s_op == 2149227700u) {
                            goto L30;
                        }
                    }
                } else if (_s_op <= 2149230172u) {
                    if (_s_op <= 2149229424u) {
                        if (_s_op <= 2149228788u) {
                            if (_s_op == 2149227936u) {
                                goto L31;
                            } else if (_s_op == 2149228044u) {
                                goto L32;
                            } else if (_s_op == 2149228788u) {
                                goto L38;
                            }
                        } else {
                            if (_s_op == 2149229004u) {
                                goto L42;
                            } else if (_s_op == 2149229388u) {
                                goto L45;
                            } else if (_s_op == 2149229424u) {
                                goto L46;
                            }
                        }
                    } else if (_s_op <= 2149229956u) {
                        if (_s_op == 2149229656u) {
                            goto L48;
                        } else if (_s_op == 2149229836u) {
                            goto L51;
                        } else if (_s_op == 2149229956u) {
                            goto L52;
                        }
                    } else {
                        if (_s_op == 2149230032u) {
                            goto L53;
                        } else if (_s_op == 2149230104u) {
                            goto L54;
                        } else if (_s_op == 2149230172u) {
                            goto L55;
                        }
                    }
                } else if (_s_op <= 2149230580u) {
                    if (_s_op <= 2149230376u) {
                        if (_s_op == 2149230240u) {
                            goto L56;
                        } else if (_s_op == 2149230308u) {
                            goto L57;
                        } else if (_s_op == 2149230376u) {
                            goto L58;
                        }
                    } else {
                        if (_s_op == 2149230444u) {
                            goto L59;
                        } else if (_s_op == 2149230512u) {
                            goto L60;
                        } else if (_s_op == 2149230580u) {
                            goto L61;
                        }
                    }
                } else if (_s_op <= 2149230876u) {
                    if (_s_op == 2149230656u) {
                        goto L64;
                    } else if (_s_op == 2149230720u) {
                        goto L65;
                    } else if (_s_op == 2149230876u) {
                        goto L67;
                    }
                } else if (_s_op <= 2149231168u) {
                    if (_s_op == 2149231040u) {
                        goto L68;
                    } else if (_s_op == 2149231168u) {
                        goto L69;
                    }
                } else {
                    if (_s_op == 2149231248u) {
                        goto L70;
                    } else if (_s_op == 2149231500u) {
                        goto L73;
                    }
                }
                // A table entry that matches no label is invoked as a routine through
                // Dispatcher.Call with its address in V0, and the method returns straight after.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L1:;
                // L1 loads a script. SetCutsceneScript_st0 gets A0 = 2149056512+10712, and only
                // the low byte of its result counts. A result of 0 returns with no state changed
                // and A1 set to 1.
                c.A0 = 2149056512u;
                c.A0 = (c.A0 + 10712u);
                c.RA = 2149225364u;
                SoTN_st0.SetCutsceneScript_st0(c, m);
                c.V0 = (c.V0 & 255u);
                if (c.V0 == 0u) {
                    c.A1 = 1u;
                    goto L44;
                }
                c.A1 = 1u;
                // On success the flag word B+9596, the gate B+9600 and the skip flag B+9416 are
                // all zeroed, so a newly loaded script starts with no flags and outside skip mode.
                // The word at 2147745792-14588 becomes 1, and L42 later writes 0 to it.
                c.V0 = __script.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9596u, 0u);
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9600u, 0u);
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9416u, 0u);
                c.At = 2147745792u;
                __script.WriteU32(c.At - 14588u, c.A1);
                var tmp_4 = c.V0;
                var tmp_5 = c.V1;
                // Sets bit 23 of entity+52. This is the bit the start-up block, and the tail of
                // this handler, clear with the 0xFF7FFFFF mask.
                c.V0 = (tmp_4 | tmp_5);
                __script.WriteU32(c.S2 + 52u, c.V0);
                c.A0 = 2149318656u;
                // B+9476 is read before the step update and stored to entity+100 on both branches
                // below. That keeps it available for the release calls through 2147745792-14412.
                c.A0 = __script.ReadU32(c.A0 + 9476u);
                c.V0 = __script.ReadU16(c.S2 + 44u);
                c.V1 = 2148073472u;
                c.V1 = __script.ReadU32(c.V1 + 30996u);
                // The step advances by one, so L1 runs once per load and the next call dispatches
                // on step+1.
                c.V0 = c.V0 + 1u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                // When the word at 2148073472+30996 is zero, the handler ends here. Otherwise it
                // releases entity+100 through the pointer at once, sets B+9416 and B+9600 to 1 and
                // clears bit 23 again. That starts the script in skip mode and blocks the start-up
                // block from repeating.
                if (c.V1 == 0u) {
                    __script.WriteU32(c.S2 + 100u, c.A0);
                    goto L44;
                }
                __script.WriteU32(c.S2 + 100u, c.A0);
                c.A0 = __script.ReadU32(c.S2 + 100u);
                c.V0 = 2147745792u;
                c.V0 = __script.ReadU32(c.V0 - 14412u);
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9416u, c.A1);
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9600u, c.A1);
                c.RA = 2149225496u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 4286513152u;
                c.V0 = __script.ReadU32(c.S2 + 52u);
                c.V1 = (c.V1 | 65535u);
                var tmp_6 = c.V0;
                var tmp_7 = c.V1;
                c.V0 = (tmp_6 & tmp_7);
                __script.WriteU32(c.S2 + 52u, c.V0);
                goto L44;
                L2:;
                // L2 fixes the registers that every opcode handler relies on: S4 = B+9442 (delay
                // byte, with B+9443 after it), S1 = B+9420 (read pointer), S0 = B+9430 and S3 =
                // B+9424. Offsets such as S4-22 or S3-4 below all resolve into this block.
                c.S4 = 2149318656u;
                c.S4 = (c.S4 + 9442u);
                c.S1 = (c.S4 - 22u);
                c.S0 = (c.S4 - 12u);
                c.S3 = (c.S4 - 18u);
                L3:;
                // Top of the interpreter loop. Opcodes that do not end the call jump back here, so
                // one call can run any number of opcodes until one of them exits through L44.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A nonzero delay byte at B+9442 ends the call after one decrement at L40, unless
                // skip mode is on. In skip mode the delay is ignored and reading continues.
                c.V0 = __script.ReadU8(c.S4);
                if (c.V0 != 0u) {
                    c.V0 = 2149318656u;
                    c.V0 = __script.ReadU32(c.V0 + 9416u);
                    if (c.V0 == 0u) {
                        goto L40;
                    }
                }
                // Fetches the next script byte and stores the incremented pointer before the
                // opcode runs. Handlers that must repeat therefore step the pointer back by one.
                c.V0 = __script.ReadU32(c.S1);
                c.V1 = (c.V0 + 1u);
                __script.WriteU32(c.S1, c.V1);
                c.A2 = __script.ReadU8(c.V0);
                c.V1 = c.A2 & 0xFFFFu;
                // Bytes 21 and above are characters handled at L28, reached with V1 still holding
                // the byte. Bytes 0 to 20 index the opcode table.
                c.V0 = (uint)((int) c.V1 < 21u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (c.V1 << 2);
                    goto L28;
                }
                c.V0 = (c.V1 << 2);
                // Opcode handler address = 2149187584 + 31264 + op*4. Opcode 5 reads the word at
                // 2149187584+31284.
                c.At = 2149187584u;
                var tmp_8 = c.At;
                var tmp_9 = c.V0;
                c.At = (tmp_8 + tmp_9);
                c.V0 = __script.ReadU32(c.At + 31264u);
                _s_op = c.V0;
                // This match accepts fewer targets than the step match. L1, L2, L29 to L32, L38
                // and L42 can be reached only as step handlers, not as opcodes.
                if (_s_op <= 2149227392u) {
                    if (_s_op <= 2149226560u) {
                        if (_s_op <= 2149225868u) {
                            if (_s_op <= 2149225640u) {
                                if (_s_op == 2149225540u) {
                                    goto L3;
                                } else if (_s_op == 2149225640u) {
                                    goto L4;
                                }
                            } else {
                                if (_s_op == 2149225652u) {
                                    goto L5;
                                } else if (_s_op == 2149225824u) {
                                    goto L6;
                                } else if (_s_op == 2149225868u) {
                                    goto L7;
                                }
                            }
                        } else if (_s_op <= 2149225980u) {
                            if (_s_op == 2149225916u) {
                                goto L8;
                            } else if (_s_op == 2149225980u) {
                                goto L9;
                            }
                        } else {
                            if (_s_op == 2149226292u) {
                                goto L11;
                            } else if (_s_op == 2149226412u) {
                                goto L12;
                            } else if (_s_op == 2149226560u) {
                                goto L13;
                            }
                        }
                    } else if (_s_op <= 2149226860u) {
                        if (_s_op <= 2149226640u) {
                            if (_s_op == 2149226600u) {
                                goto L14;
                            } else if (_s_op == 2149226640u) {
                                goto L16;
                            }
                        } else {
                            if (_s_op == 2149226696u) {
                                goto L17;
                            } else if (_s_op == 2149226768u) {
                                goto L19;
                            } else if (_s_op == 2149226860u) {
                                goto L20;
                            }
                        }
                    } else if (_s_op <= 2149227132u) {
                        if (_s_op == 2149226960u) {
                            goto L21;
                        } else if (_s_op == 2149227056u) {
                            goto L23;
                        } else if (_s_op == 2149227132u) {
                            goto L24;
                        }
                    } else {
                        if (_s_op == 2149227184u) {
                            goto L25;
                        } else if (_s_op == 2149227200u) {
                            goto L26;
                        } else if (_s_op == 2149227392u) {
                            goto L27;
                        }
                    }
                } else if (_s_op <= 2149230308u) {
                    if (_s_op <= 2149229956u) {
                        if (_s_op <= 2149229424u) {
                            if (_s_op == 2149229388u) {
                                goto L45;
                            } else if (_s_op == 2149229424u) {
                                goto L46;
                            }
                        } else {
                            if (_s_op == 2149229656u) {
                                goto L48;
                            } else if (_s_op == 2149229836u) {
                                goto L51;
                            } else if (_s_op == 2149229956u) {
                                goto L52;
                            }
                        }
                    } else if (_s_op <= 2149230104u) {
                        if (_s_op == 2149230032u) {
                            goto L53;
                        } else if (_s_op == 2149230104u) {
                            goto L54;
                        }
                    } else {
                        if (_s_op == 2149230172u) {
                            goto L55;
                        } else if (_s_op == 2149230240u) {
                            goto L56;
                        } else if (_s_op == 2149230308u) {
                            goto L57;
                        }
                    }
                } else if (_s_op <= 2149230656u) {
                    if (_s_op <= 2149230444u) {
                        if (_s_op == 2149230376u) {
                            goto L58;
                        } else if (_s_op == 2149230444u) {
                            goto L59;
                        }
                    } else {
                        if (_s_op == 2149230512u) {
                            goto L60;
                        } else if (_s_op == 2149230580u) {
                            goto L61;
                        } else if (_s_op == 2149230656u) {
                            goto L64;
                        }
                    }
                } else if (_s_op <= 2149231040u) {
                    if (_s_op == 2149230720u) {
                        goto L65;
                    } else if (_s_op == 2149230876u) {
                        goto L67;
                    } else if (_s_op == 2149231040u) {
                        goto L68;
                    }
                } else {
                    if (_s_op == 2149231168u) {
                        goto L69;
                    } else if (_s_op == 2149231248u) {
                        goto L70;
                    } else if (_s_op == 2149231500u) {
                        goto L73;
                    }
                }
                // As with the step table, an unmatched opcode entry is invoked through
                // Dispatcher.Call and the method returns directly.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L4:;
                // Sets step 7 and ends the call. The script pointer is already past this opcode,
                // so reading resumes after it.
                c.V0 = 7u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L5:;
                // In skip mode this opcode only continues the loop. It takes no operand bytes in
                // either mode.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    goto L3;
                }
                // B+9430 is reset to the halfword at B+9432. Unless bit 0 of B+9438 is set, B+9426
                // (S0-4, since 4294967292u wraps to -4) also grows by 12.
                c.V0 = __script.ReadU16(c.S0 + 8u);
                c.V1 = __script.ReadU16(c.S0 + 2u);
                c.V0 = (c.V0 & 1u);
                if (c.V0 != 0u) {
                    __script.WriteU16(c.S0 + 0u, (ushort)(c.V1 & 0xFFFFu));
                } else {
                    __script.WriteU16(c.S0 + 0u, (ushort)(c.V1 & 0xFFFFu));
                    c.V0 = __script.ReadU16(c.S0 + 4294967292u);
                    c.V0 = c.V0 + 12u;
                    __script.WriteU16(c.S0 + 4294967292u, (ushort)(c.V0 & 0xFFFFu));
                }
                // B+9434 counts up. After being sign-extended from 16 bits, any value of 5 or more
                // resets it to 0, so it cycles 0 to 4. L28 derives A2 = 12*value + 384 from it.
                c.V0 = __script.ReadU16(c.S0 + 4u);
                c.V0 = c.V0 + 1u;
                __script.WriteU16(c.S0 + 4u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = (c.V0 << 16);
                c.V0 = (uint)((int) c.V0 >> 16);
                c.V0 = (uint)((int) c.V0 < 5 ? 1 : 0);
                if (c.V0 == 0u) {
                    __script.WriteU16(c.S0 + 4u, 0);
                }
                c.RA = 2149225756u;
                SoTN_st0.CutsceneUnk4_st0(c, m);
                // With bit 0 of B+9438 clear and the counter still below 4, the handler goes back
                // to L3 without finishing. Once the counter reaches 4, bit 0 is set and the +12
                // growth of B+9426 stops on later runs.
                c.V1 = __script.ReadU16(c.S0 + 8u);
                c.V0 = (c.V1 & 1u);
                if (c.V0 == 0u) {
                    c.V0 = (uint)((int)(short) __script.ReadU16(c.S0 + 4u) < 4 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = (c.V1 | 1u);
                        goto L3;
                    }
                    c.V0 = (c.V1 | 1u);
                    __script.WriteU16(c.S0 + 8u, (ushort)(c.V0 & 0xFFFFu));
                }
                // Finishing path: clears B+9436 and the substep, advances the step by one and ends
                // the call.
                __script.WriteU16(c.S0 + 6u, 0);
                c.V0 = __script.ReadU16(c.S2 + 44u);
                __script.WriteU16(c.S2 + 46u, 0);
                c.V0 = c.V0 + 1u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L6:;
                // Reads one operand byte into B+9443. L28 copies B+9443 into the delay byte B+9442
                // before every character byte, spaces included, so this sets the wait used from
                // the next character on.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9420u);
                c.V1 = c.V0 + 1u;
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9420u, c.V1);
                c.V0 = __script.ReadU8(c.V0);
                c.At = 2149318656u;
                __script.WriteU8(c.At + 9443u, (byte)(c.V0 & 0xFFu));
                goto L3;
                L7:;
                // S4 + 4294967274u wraps to S4-22, the read pointer at B+9420.
                c.V1 = __script.ReadU32(c.S4 + 4294967274u);
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S4 + 4294967274u, c.V0);
                c.V0 = __script.ReadU8(c.V1);
                c.V1 = 2149318656u;
                c.V1 = __script.ReadU32(c.V1 + 9416u);
                // The operand goes straight into the delay byte. Outside skip mode the call then
                // ends, and the next call's L3 check starts counting it down.
                if (c.V1 != 0u) {
                    __script.WriteU8(c.S4 + 0u, (byte)(c.V0 & 0xFFu));
                    goto L3;
                }
                __script.WriteU8(c.S4 + 0u, (byte)(c.V0 & 0xFFu));
                goto L44;
                L8:;
                // Outside skip mode, writes 8 to the halfword +50 of nodes in the list headed by
                // the pointer at B+9444, using each node's first word as the next link.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    c.V1 = 8u;
                    goto L3;
                }
                c.V1 = 8u;
                c.S1 = 2149318656u;
                c.S1 = __script.ReadU32(c.S1 + 9444u);
                c.S0 = 0u;
                c.S0 = (c.S0 + 1u);
                // S0 runs from 1 to 5 and each pass writes before testing, so exactly five nodes
                // get 8. The loop does not check for a zero link.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int) c.S0 < 5 ? 1 : 0);
                    __script.WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFFu));
                    c.S1 = __script.ReadU32(c.S1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                // The extra increment leaves S0 at 6. L9's S0-based offsets are not reached from
                // this path, since the call ends here.
                c.S0 = (c.S0 + 1u);
                goto L44;
                L9:;
                // In skip mode L15 steps the read pointer over this opcode's two operand bytes.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    goto L15;
                }
                // Two operands are read: S0 is the first byte and T2 the second. The pointer is
                // stored after each byte, ending two past the opcode.
                c.V1 = __script.ReadU32(c.S1);
                c.V0 = (c.V1 + 1u);
                __script.WriteU32(c.S1, c.V0);
                c.S0 = __script.ReadU8(c.V1);
                c.V0 = (c.V1 + 2u);
                __script.WriteU32(c.S1, c.V0);
                c.T2 = __script.ReadU8(c.V1 + 1u);
                // S1 is B+9420 at this point, so S1+44 is B+9464. S1 becomes the node pointer
                // stored there.
                c.S1 = __script.ReadU32(c.S1 + 44u);
                c.V0 = (c.T2 & 1u);
                // Bit 0 of T2 selects byte A0 from 2149056512+1924+bit and byte A1 from +1928+bit.
                // The halfword at 2149056512+1932+S0*2 is written to node+14.
                c.V1 = (c.S0 << 1);
                c.At = 2149056512u;
                var tmp_10 = c.At;
                var tmp_11 = c.V0;
                c.At = (tmp_10 + tmp_11);
                c.A0 = __script.ReadU8(c.At + 1924u);
                c.At = 2149056512u;
                var tmp_12 = c.At;
                var tmp_13 = c.V0;
                c.At = (tmp_12 + tmp_13);
                c.A1 = __script.ReadU8(c.At + 1928u);
                c.At = 2149056512u;
                var tmp_14 = c.At;
                var tmp_15 = c.V1;
                c.At = (tmp_14 + tmp_15);
                c.V1 = __script.ReadU16(c.At + 1932u);
                c.V0 = 144u;
                __script.WriteU16(c.S1 + 26u, (ushort)(c.V0 & 0xFFFFu));
                // Bit 7 of T2 swaps the byte pairs. Clear gives +36/+12 = A0 and +48/+24 = A0+47,
                // and set gives the reverse. With A0 = 16 that is 16 and 63, or 63 and 16.
                c.V0 = (c.T2 & 128u);
                if (c.V0 == 0u) {
                    __script.WriteU16(c.S1 + 14u, (ushort)(c.V1 & 0xFFFFu));
                } else {
                    __script.WriteU16(c.S1 + 14u, (ushort)(c.V1 & 0xFFFFu));
                    c.V1 = c.A0;
                    c.V0 = (c.V1 + 47u);
                    goto L10;
                }
                c.V0 = c.A0;
                c.V1 = (c.V0 + 47u);
                L10:;
                __script.WriteU8(c.S1 + 36u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 48u, (byte)(c.V1 & 0xFFu));
                __script.WriteU8(c.S1 + 24u, (byte)(c.V1 & 0xFFu));
                // A1 goes to +25/+13 and A1+72 to +49/+37. As bytes, both wrap modulo 256, so A1 =
                // 200 stores 200 and 16.
                c.V0 = c.A1;
                c.V1 = (c.V0 + 72u);
                __script.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 13u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 49u, (byte)(c.V1 & 0xFFu));
                __script.WriteU8(c.S1 + 37u, (byte)(c.V1 & 0xFFu));
                // S3 is B+9424, so the four halfwords at node offsets 8, 20, 32 and 44 get B+9424
                // minus 30. With B+9424 = 100 they all become 70.
                c.V0 = __script.ReadU16(c.S3 + 0u);
                c.V0 = c.V0 - 30u;
                __script.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFFu));
                // Offsets 10, 22, 34 and 46 get B+9428 plus 36, the value L12 stored earlier. With
                // B+9428 = 20 they become 56.
                c.V0 = __script.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 36u;
                __script.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 34u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFFu));
                // B+9440 (S3+16) takes the halfword at 2149056512+1940 + S0*2, indexed by the same
                // first operand as the +1932 table.
                c.V0 = (c.S0 << 1);
                c.At = 2149056512u;
                var tmp_16 = c.At;
                var tmp_17 = c.V0;
                c.At = (tmp_16 + tmp_17);
                c.V0 = __script.ReadU16(c.At + 1940u);
                __script.WriteU16(c.S3 + 16u, (ushort)(c.V0 & 0xFFFFu));
                // CutsceneUnk1_st0 and then CutsceneUnk4_st0 run only after every node field above
                // has been written.
                c.RA = 2149226240u;
                SoTN_st0.CutsceneUnk1_st0(c, m);
                c.RA = 2149226248u;
                SoTN_st0.CutsceneUnk4_st0(c, m);
                // DrawCutsceneActorName_st0 receives the first operand, masked to 16 bits, in A0
                // and the entity in A1. Node+38 = 510 and node+50 = 0 are set just before it.
                c.A0 = c.S0 & 0xFFFFu;
                c.A1 = c.S2;
                c.V0 = 510u;
                __script.WriteU16(c.S1 + 38u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 50u, 0);
                c.RA = 2149226272u;
                SoTN_st0.DrawCutsceneActorName_st0(c, m);
                // B+9436 = 6 seeds the countdown that L29, L30, L31 and L38 read. The step becomes
                // 3 and the call ends.
                c.V0 = 6u;
                __script.WriteU16(c.S3 + 12u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 3u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L11:;
                // In skip mode this opcode only continues, with no operand bytes to skip.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    c.V1 = 8u;
                    goto L3;
                }
                c.V1 = 8u;
                c.S1 = 2149318656u;
                c.S1 = __script.ReadU32(c.S1 + 9444u);
                c.S0 = 0u;
                c.S0 = (c.S0 + 1u);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int) c.S0 < 5 ? 1 : 0);
                    __script.WriteU16(c.S1 + 50u, (ushort)(c.V1 & 0xFFFFu));
                    c.S1 = __script.ReadU32(c.S1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = (c.S0 + 1u);
                // Releases the value at B+9472 through the pointer at 2147745792-14412, then
                // stores -1 so the start-up block's release check skips it.
                c.S0 = 2149318656u;
                c.S0 = (c.S0 + 9472u);
                c.A0 = __script.ReadU32(c.S0 + 0u);
                c.V0 = 2147745792u;
                c.V0 = __script.ReadU32(c.V0 - 14412u);
                c.RA = 2149226380u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xffffffffu;
                __script.WriteU32(c.S0 + 0u, c.V0);
                // Countdown B+9436 = 6 and step 4, then the call ends.
                c.V0 = 6u;
                c.At = 2149318656u;
                __script.WriteU16(c.At + 9436u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 4u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L12:;
                // In skip mode L15 consumes this opcode's two operand bytes.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    goto L15;
                }
                // S3-4 (4294967292u wraps) is B+9420. The two operand bytes are stored as
                // halfwords to B+9424 and B+9428, which L9 and L33 read later.
                c.V1 = __script.ReadU32(c.S3 + 4294967292u);
                c.S1 = __script.ReadU32(c.S3 + 40u);
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S3 + 4294967292u, c.V0);
                c.A0 = __script.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                __script.WriteU32(c.S3 + 4294967292u, c.V0);
                __script.WriteU16(c.S3 + 0u, (ushort)(c.A0 & 0xFFFFu));
                c.V0 = __script.ReadU8(c.V1 + 1u);
                __script.WriteU16(c.S3 + 4u, (ushort)(c.V0 & 0xFFFFu));
                // Follows one link from the node at B+9464 and sets +10/+22 to the second operand
                // and +34/+46 to that value plus 72. An operand of 40 gives 40 and 112.
                c.S1 = __script.ReadU32(c.S1 + 0u);
                __script.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = __script.ReadU16(c.S3 + 4u);
                c.V0 = c.V0 + 72u;
                __script.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 34u, (ushort)(c.V0 & 0xFFFFu));
                // The next node along gets the second operand minus 1 at +10 and the byte 246 at
                // +12.
                c.V0 = __script.ReadU16(c.S3 + 4u);
                c.S1 = __script.ReadU32(c.S1 + 0u);
                c.V0 = c.V0 - 1u;
                __script.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 246u;
                __script.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFFu));
                // Countdown 24, step 5 and substep 0, then the call ends.
                c.V0 = 24u;
                __script.WriteU16(c.S3 + 12u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 5u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S2 + 46u, 0);
                goto L44;
                L13:;
                // Outside skip mode, sets the countdown B+9436 to 24 and step 6. In skip mode it
                // just continues and has no operands.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    c.V0 = 24u;
                    goto L3;
                }
                c.V0 = 24u;
                c.At = 2149318656u;
                __script.WriteU16(c.At + 9436u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 6u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L14:;
                // Outside skip mode this opcode behaves exactly like L27. In skip mode it falls
                // into L15, which drops the two operand bytes L27 would have read.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 == 0u) {
                    goto L27;
                }
                L15:;
                // Moves the read pointer forward by two without reading the bytes. L9, L12 and L14
                // use it to skip their operands.
                c.V0 = __script.ReadU32(c.S1);
                c.V0 = c.V0 + 2u;
                __script.WriteU32(c.S1, c.V0);
                goto L3;
                L16:;
                // This is a wait. Outside skip mode it calls the routine at 2147745792-14344, and
                // any nonzero result continues the script. A result of 0 goes to L18, which
                // repeats the opcode next call.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    goto L3;
                }
                c.V0 = 2147745792u;
                c.V0 = __script.ReadU32(c.V0 - 14344u);
                c.RA = 2149226680u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    goto L3;
                }
                goto L18;
                L17:;
                // Same wait as L16, but the script continues only on a result of exactly 1. Every
                // other value, 0 included, repeats the opcode next call.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    goto L3;
                }
                c.V0 = 2147745792u;
                c.V0 = __script.ReadU32(c.V0 - 14344u);
                c.RA = 2149226736u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 1u;
                if (c.V0 != c.V1) {
                    goto L3;
                }
                L18:;
                // Stepping back one byte lands on this opcode's own byte, because L16 and L17 have
                // no operands. Ending the call makes the check run once per call until it passes.
                c.V0 = __script.ReadU32(c.S1);
                c.V0 = c.V0 - 1u;
                __script.WriteU32(c.S1, c.V0);
                goto L44;
                L19:;
                // Reads four operand bytes, storing the advanced pointer after each read, and
                // leaves it four past the opcode.
                c.V1 = __script.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S1, c.V0);
                c.T1 = __script.ReadU8(c.V1);
                c.V0 = (c.V1 + 2u);
                __script.WriteU32(c.S1, c.V0);
                c.A1 = __script.ReadU8(c.V1 + 1u);
                c.V0 = (c.V1 + 3u);
                __script.WriteU32(c.S1, c.V0);
                c.A0 = __script.ReadU8(c.V1 + 2u);
                c.V0 = (c.V1 + 4u);
                __script.WriteU32(c.S1, c.V0);
                // Packs the bytes as four 4-bit digits, first byte highest: bytes 1, 2, 3, 4 give
                // 0x1234 (4660). The bytes are ORed without masking, so a byte of 16 or more
                // overlaps the digit above it.
                c.T1 = (c.T1 << 4);
                var tmp_18 = c.T1;
                var tmp_19 = c.A1;
                c.T1 = (tmp_18 | tmp_19);
                c.T1 = (c.T1 << 4);
                var tmp_20 = c.T1;
                var tmp_21 = c.A0;
                c.T1 = (tmp_20 | tmp_21);
                c.A0 = __script.ReadU8(c.V1 + 3u);
                c.T1 = (c.T1 << 4);
                var tmp_22 = c.T1;
                var tmp_23 = c.A0;
                c.A0 = (tmp_22 | tmp_23);
                // SetCutsceneEnd_st0 receives the packed value in A0, and the script then
                // continues at L3.
                c.RA = 2149226852u;
                SoTN_st0.SetCutsceneEnd_st0(c, m);
                goto L3;
                L20:;
                // Reads four bytes like L19. A1 holds the address just after them, which is the
                // base for the selected target.
                c.V1 = __script.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S1, c.V0);
                c.T1 = __script.ReadU8(c.V1);
                c.V0 = (c.V1 + 2u);
                __script.WriteU32(c.S1, c.V0);
                c.A0 = __script.ReadU8(c.V1 + 1u);
                c.V0 = (c.V1 + 3u);
                __script.WriteU32(c.S1, c.V0);
                c.V0 = __script.ReadU8(c.V1 + 2u);
                c.A1 = c.V1 + 4u;
                __script.WriteU32(c.S1, c.A1);
                c.T1 = (c.T1 << 4);
                var tmp_24 = c.T1;
                var tmp_25 = c.A0;
                c.T1 = (tmp_24 | tmp_25);
                c.T1 = (c.T1 << 4);
                var tmp_26 = c.T1;
                var tmp_27 = c.V0;
                c.T1 = (tmp_26 | tmp_27);
                c.V0 = __script.ReadU8(c.V1 + 3u);
                c.T1 = (c.T1 << 4);
                var tmp_28 = c.T1;
                var tmp_29 = c.V0;
                c.T1 = (tmp_28 | tmp_29);
                // The packed value is read directly as a halfword address. Its value k picks the
                // four-byte target at A1 + k*4, so k = 2 with A1 = 5000 decodes the bytes at 5008
                // in L22.
                c.V1 = __script.ReadU16(c.T1);
                c.V1 = (c.V1 << 2);
                var tmp_30 = c.V1;
                var tmp_31 = c.A1;
                c.V1 = (tmp_30 + tmp_31);
                goto L22;
                L21:;
                // Plain jump: the four bytes at the current read pointer form the target.
                c.V1 = __script.ReadU32(c.S1);
                L22:;
                // Packs four bytes as in L19 and stores packed + 1048576 as the new read pointer.
                // Digits 0, 1, 2, 3 give 0x0123 = 291, so the new pointer is 1048867.
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S1, c.V0);
                c.T1 = __script.ReadU8(c.V1);
                c.V0 = (c.V1 + 2u);
                __script.WriteU32(c.S1, c.V0);
                c.A0 = __script.ReadU8(c.V1 + 1u);
                c.V0 = (c.V1 + 3u);
                __script.WriteU32(c.S1, c.V0);
                c.V0 = __script.ReadU8(c.V1 + 2u);
                // The fourth byte is read through the pointer just stored at B+9420, which equals
                // V1+3 at that moment.
                c.V1 = 2149318656u;
                c.V1 = __script.ReadU32(c.V1 + 9420u);
                c.T1 = (c.T1 << 4);
                var tmp_32 = c.T1;
                var tmp_33 = c.A0;
                c.T1 = (tmp_32 | tmp_33);
                c.T1 = (c.T1 << 4);
                var tmp_34 = c.T1;
                var tmp_35 = c.V0;
                c.T1 = (tmp_34 | tmp_35);
                c.V0 = __script.ReadU8(c.V1 + 0u);
                c.T1 = (c.T1 << 4);
                var tmp_36 = c.T1;
                var tmp_37 = c.V0;
                c.T1 = (tmp_36 | tmp_37);
                c.V0 = 1048576u;
                var tmp_38 = c.T1;
                var tmp_39 = c.V0;
                c.V0 = (tmp_38 + tmp_39);
                __script.WriteU32(c.S1, c.V0);
                goto L3;
                L23:;
                // Waits on a flag. It reads the operand without consuming it and tests that bit of
                // B+9596, with the shift count masked to 0 to 31.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9420u);
                c.A0 = 2149318656u;
                c.A0 = __script.ReadU32(c.A0 + 9596u);
                c.V1 = __script.ReadU8(c.V0);
                var tmp_40 = c.V1;
                var tmp_41 = c.A0;
                c.V0 = (tmp_41 >> (int)(tmp_40 & 31));
                c.V0 = (c.V0 & 1u);
                // If the bit is clear, L41 moves the pointer back onto the opcode so the test
                // repeats on the next call.
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    goto L41;
                }
                // If the bit is set, it is cleared with ~(1 << n) & flags and the operand is
                // consumed. Operand 3 clears the value 8.
                c.V0 = 1u;
                var tmp_42 = c.V1;
                var tmp_43 = c.V0;
                c.V0 = (tmp_43 << (int)(tmp_42 & 31));
                var tmp_44 = 0u;
                var tmp_45 = c.V0;
                c.V0 = ~(tmp_44 | tmp_45);
                c.V1 = __script.ReadU32(c.S1);
                var tmp_46 = c.V0;
                var tmp_47 = c.A0;
                c.V0 = (tmp_46 & tmp_47);
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9596u, c.V0);
                c.V1 = c.V1 + 1u;
                __script.WriteU32(c.S1, c.V1);
                goto L3;
                L24:;
                // Sets bit n of B+9596 for operand n and continues. Operand 10 sets 1024, the bit
                // L53 waits for, and operands 11 to 18 feed L54 to L61.
                c.V1 = __script.ReadU32(c.S1);
                c.A0 = 2149318656u;
                c.A0 = __script.ReadU32(c.A0 + 9596u);
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S1, c.V0);
                c.V1 = __script.ReadU8(c.V1);
                c.V0 = 1u;
                var tmp_48 = c.V1;
                var tmp_49 = c.V0;
                c.V0 = (tmp_49 << (int)(tmp_48 & 31));
                var tmp_50 = c.V0;
                var tmp_51 = c.A0;
                c.V0 = (tmp_50 | tmp_51);
                c.At = 2149318656u;
                __script.WriteU32(c.At + 9596u, c.V0);
                goto L3;
                L25:;
                // Clears B+9480, which stops the CutsceneRun_st0 call made before each step
                // dispatch.
                c.At = 2149318656u;
                __script.WriteU16(c.At + 9480u, 0);
                goto L3;
                L26:;
                // In skip mode all five operand bytes are stepped over at once.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 == 0u) {
                    c.A1 = 1u;
                } else {
                    c.A1 = 1u;
                    c.V0 = __script.ReadU32(c.S1);
                    c.V0 = c.V0 + 5u;
                    __script.WriteU32(c.S1, c.V0);
                    goto L3;
                }
                // The first four bytes are packed as in L19 and offset by 1048576 into A0. The
                // fifth byte indexes the halfword table at 2149056512+1936 for A3.
                c.V1 = __script.ReadU32(c.S1);
                c.A2 = 0u;
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S1, c.V0);
                c.T1 = __script.ReadU8(c.V1);
                c.V0 = (c.V1 + 2u);
                __script.WriteU32(c.S1, c.V0);
                c.T0 = __script.ReadU8(c.V1 + 1u);
                c.V0 = (c.V1 + 3u);
                __script.WriteU32(c.S1, c.V0);
                c.A3 = __script.ReadU8(c.V1 + 2u);
                c.V0 = (c.V1 + 4u);
                __script.WriteU32(c.S1, c.V0);
                c.A0 = __script.ReadU8(c.V1 + 3u);
                c.V0 = (c.V1 + 5u);
                __script.WriteU32(c.S1, c.V0);
                c.T2 = __script.ReadU8(c.V1 + 4u);
                c.T1 = (c.T1 << 4);
                var tmp_52 = c.T1;
                var tmp_53 = c.T0;
                c.T1 = (tmp_52 | tmp_53);
                c.T1 = (c.T1 << 4);
                var tmp_54 = c.T1;
                var tmp_55 = c.A3;
                c.T1 = (tmp_54 | tmp_55);
                c.T1 = (c.T1 << 4);
                var tmp_56 = c.T1;
                var tmp_57 = c.A0;
                c.T1 = (tmp_56 | tmp_57);
                c.A0 = 1048576u;
                var tmp_58 = c.T1;
                var tmp_59 = c.A0;
                c.A0 = (tmp_58 + tmp_59);
                c.V0 = (c.T2 << 1);
                c.At = 2149056512u;
                var tmp_60 = c.At;
                var tmp_61 = c.V0;
                c.At = (tmp_60 + tmp_61);
                c.A3 = __script.ReadU16(c.At + 1936u);
                // LoadTPage gets A1 = 1, A2 = 0 and the stack slots SP+16, SP+20 and SP+24 set to
                // 256, 48 and 72. Those slots lie below the saved registers at SP+48.
                c.V0 = 256u;
                __script.WriteU32(c.SP + 16u, c.V0);
                c.V0 = 48u;
                __script.WriteU32(c.SP + 20u, c.V0);
                c.V0 = 72u;
                __script.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149227384u;
                SoTN_main.LoadTPage(c, m);
                goto L3;
                L27:;
                // Reads bytes a and b and calls the routine at 2147745792-14372 with b | (a << 4).
                // For example a = 1, b = 2 passes 18.
                c.V1 = __script.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                __script.WriteU32(c.S1, c.V0);
                c.A2 = __script.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                __script.WriteU32(c.S1, c.V0);
                c.A0 = __script.ReadU8(c.V1 + 1u);
                c.V0 = 2147745792u;
                c.V0 = __script.ReadU32(c.V0 - 14372u);
                c.A1 = (c.A2 << 4);
                var tmp_62 = c.A0;
                var tmp_63 = c.A1;
                c.A0 = (tmp_62 | tmp_63);
                c.RA = 2149227444u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L3;
                L28:;
                // Character byte (21 or more). In skip mode it is dropped with no drawing, no
                // delay and no advance of B+9430.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9416u);
                if (c.V0 != 0u) {
                    goto L3;
                }
                // S1 is B+9420 here, so this copies B+9443 into the delay byte B+9442, reloading
                // the per-character wait set by L6.
                c.V0 = __script.ReadU8(c.S1 + 23u);
                __script.WriteU8(c.S1 + 22u, (byte)(c.V0 & 0xFFu));
                c.V0 = 32u;
                // A space (32) draws nothing. It only moves B+9430 on by 2 and ends the call.
                if (c.V1 != c.V0) {
                    c.A0 = (c.SP + 32u);
                } else {
                    c.A0 = (c.SP + 32u);
                    c.V1 = 2149318656u;
                    c.V1 = (c.V1 + 9430u);
                    c.V0 = __script.ReadU16(c.V1 + 0u);
                    c.V0 = c.V0 + 2u;
                    __script.WriteU16(c.V1 + 0u, (ushort)(c.V0 & 0xFFFFu));
                    goto L44;
                }
                // Builds a four-halfword rectangle at SP+32: 896 + (byte & 15)*2, then 240 + (byte
                // & 240)/2, then 2 and 8. Byte 65 gives 898 and 272.
                c.V0 = (c.A2 & 15u);
                c.V0 = (c.V0 << 1);
                c.V0 = c.V0 + 896u;
                __script.WriteU16(c.SP + 32u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = (c.A2 & 240u);
                c.V0 = (c.V0 >> 1);
                // A1 is B+9430 sign-extended. A2 is 12 * B+9434 + 384, sign-extended from 16 bits,
                // so B+9434 = 2 gives 408.
                c.A1 = 2149318656u;
                c.A1 = (uint)(short) __script.ReadU16(c.A1 + 9430u);
                c.V1 = 2149318656u;
                c.V1 = (uint)(short) __script.ReadU16(c.V1 + 9434u);
                c.V0 = c.V0 + 240u;
                __script.WriteU16(c.SP + 34u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 2u;
                __script.WriteU16(c.SP + 36u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 8u;
                __script.WriteU16(c.SP + 38u, (ushort)(c.V0 & 0xFFFFu));
                c.A2 = (c.V1 << 1);
                var tmp_66 = c.A2;
                var tmp_67 = c.V1;
                c.A2 = (tmp_66 + tmp_67);
                c.A2 = (c.A2 << 2);
                c.A2 = (c.A2 + 384u);
                c.A2 = (c.A2 << 16);
                c.A2 = (uint)((int) c.A2 >> 16);
                c.RA = 2149227616u;
                // MoveImage runs only when DialogueGlyphs.Draw returns false, with A0 still
                // pointing at the stack rectangle.
                if (!DialogueGlyphs.Draw(c, __script)) {
                    SoTN_main.MoveImage(c, m);
                }
                // B+9430 advances by 2, the same amount as a space, and the call ends, so at most
                // one character is processed per call.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU16(c.V0 + 9430u);
                c.V0 = c.V0 + 2u;
                c.At = 2149318656u;
                __script.WriteU16(c.At + 9430u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L29:;
                // ScaleCutsceneAvatar_st0 runs with A0 = 2. Then B+9436 is sign-extended from 16
                // bits, and the second extension changes nothing.
                c.A0 = 2u;
                c.RA = 2149227656u;
                SoTN_st0.ScaleCutsceneAvatar_st0(c, m);
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU16(c.V0 + 9436u);
                var tmp_77 = c.V0;
                var tmp_78 = 16u;
                c.V0 = (tmp_77 << (int)(tmp_78 & 31));
                c.V0 = (uint)((int) c.V0 >> 16);
                var tmp_79 = c.V0;
                var tmp_80 = 16u;
                c.V0 = (tmp_79 << (int)(tmp_80 & 31));
                c.V0 = (uint)((int) c.V0 >> 16);
                // A countdown below 6 ends the call. Six or more moves the step back by one, so
                // the table sends the next call to the handler for the previous step.
                c.V0 = (uint)((int) c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L44;
                }
                c.V0 = __script.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 - 1u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L30:;
                // Works on the node at B+9464: +32/+8 drop by 4 and +44/+20 rise by 4, while
                // +22/+10 drop by 6 and +46/+34 rise by 6. The two spans therefore widen by 8 and
                // by 12 per call.
                c.S1 = 2149318656u;
                c.S1 = __script.ReadU32(c.S1 + 9464u);
                c.V0 = __script.ReadU16(c.S1 + 32u);
                c.A0 = __script.ReadU16(c.S1 + 44u);
                c.V1 = __script.ReadU16(c.S1 + 22u);
                c.A1 = __script.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 4u;
                c.A0 = c.A0 + 4u;
                c.V1 = c.V1 - 6u;
                c.A1 = c.A1 + 6u;
                __script.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 44u, (ushort)(c.A0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 20u, (ushort)(c.A0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 22u, (ushort)(c.V1 & 0xFFFFu));
                __script.WriteU16(c.S1 + 10u, (ushort)(c.V1 & 0xFFFFu));
                __script.WriteU16(c.S1 + 46u, (ushort)(c.A1 & 0xFFFFu));
                __script.WriteU16(c.S1 + 34u, (ushort)(c.A1 & 0xFFFFu));
                // Clamp: when +20 reaches B+9424 - 2 or more, +20 and +44 are set to B+9424 - 3.
                // With B+9424 = 100, any value of 98 or more becomes 97.
                c.V1 = 2149318656u;
                c.V1 = (uint)(short) __script.ReadU16(c.V1 + 9424u);
                c.V0 = (uint)(short) __script.ReadU16(c.S1 + 20u);
                c.A0 = c.V1;
                c.V1 = c.V1 - 2u;
                c.V0 = (uint)((int) c.V0 < (int) c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = (c.A0 - 3u);
                } else {
                    c.V0 = (c.A0 - 3u);
                    __script.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFFu));
                    __script.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0xFFFFu));
                }
                // Decrements the countdown B+9436 and tests only its low 16 bits. Starting from 6,
                // the sixth call reaches 0.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU16(c.V0 + 9436u);
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                __script.WriteU16(c.At + 9436u, (ushort)(c.V0 & 0xFFFFu));
                var tmp_87 = c.V0;
                var tmp_88 = 16u;
                c.V0 = (tmp_87 << (int)(tmp_88 & 31));
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L44;
                }
                // At zero the step returns to 1, and the node for index B+9472 is computed as
                // 2148007936+28652 + index*52 (index*3, shifted by 2, plus index, shifted by 2).
                // Index 2 gives an offset of 104.
                c.V0 = 1u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                c.V1 = 2149318656u;
                c.V1 = __script.ReadU32(c.V1 + 9472u);
                c.V0 = (c.V1 << 1);
                var tmp_89 = c.V0;
                var tmp_90 = c.V1;
                c.V0 = (tmp_89 + tmp_90);
                var tmp_91 = c.V0;
                var tmp_92 = 2u;
                c.V0 = (tmp_91 << (int)(tmp_92 & 31));
                var tmp_93 = c.V0;
                var tmp_94 = c.V1;
                c.V0 = (tmp_93 + tmp_94);
                var tmp_95 = c.V0;
                var tmp_96 = 2u;
                c.V0 = (tmp_95 << (int)(tmp_96 & 31));
                c.V1 = 2148007936u;
                c.V1 = (c.V1 + 28652u);
                var tmp_97 = c.V0;
                var tmp_98 = c.V1;
                c.S1 = (tmp_97 + tmp_98);
                // Writes 0 to +50 of that node and of every node linked from it, until a link of 0
                // ends the walk.
                if (c.S1 == 0u) {
                    goto L44;
                }
                __script.WriteU16(c.S1 + 50u, 0);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S1 = __script.ReadU32(c.S1 + 0u);
                    if (c.S1 == 0u) {
                        goto L44;
                    }
                    __script.WriteU16(c.S1 + 50u, 0);
                }
                L31:;
                // Mirror of L30 without the clamp: both spans shrink by 8 and 12 per call. When
                // the countdown reaches 0, L37 returns the entity to step 1.
                c.S1 = 2149318656u;
                c.S1 = __script.ReadU32(c.S1 + 9464u);
                c.V0 = __script.ReadU16(c.S1 + 32u);
                c.A0 = __script.ReadU16(c.S1 + 44u);
                c.V1 = __script.ReadU16(c.S1 + 22u);
                c.A1 = __script.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 4u;
                c.A0 = c.A0 - 4u;
                c.V1 = c.V1 + 6u;
                c.A1 = c.A1 - 6u;
                __script.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 44u, (ushort)(c.A0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 20u, (ushort)(c.A0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 22u, (ushort)(c.V1 & 0xFFFFu));
                __script.WriteU16(c.S1 + 10u, (ushort)(c.V1 & 0xFFFFu));
                __script.WriteU16(c.S1 + 46u, (ushort)(c.A1 & 0xFFFFu));
                __script.WriteU16(c.S1 + 34u, (ushort)(c.A1 & 0xFFFFu));
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU16(c.V0 + 9436u);
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                __script.WriteU16(c.At + 9436u, (ushort)(c.V0 & 0xFFFFu));
                var tmp_99 = c.V0;
                var tmp_100 = 16u;
                c.V0 = (tmp_99 << (int)(tmp_100 & 31));
                goto L37;
                L32:;
                // The substep at entity+46 picks the phase: 0 goes to L33, 1 to the node loop
                // after this block, 2 to L35, and any other value ends the call.
                c.V1 = __script.ReadU16(c.S2 + 46u);
                c.A2 = 1u;
                if (c.V1 == c.A2) {
                    c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = 2u;
                            goto L33;
                        }
                        c.A0 = 2u;
                        goto L44;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L44;
                    }
                    goto L35;
                    L33:;
                    // Sets B+9600 to 1 and calls the routine at 2147745792-14408 with A0 = 2 and
                    // A1 = 72.
                    c.V0 = 2147745792u;
                    c.V0 = __script.ReadU32(c.V0 - 14408u);
                    c.At = 2149318656u;
                    __script.WriteU32(c.At + 9600u, c.A2);
                    c.A1 = 72u;
                    c.RA = 2149228128u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits. A result of -1 sends the entity
                    // into DestroyEntity_st0 through L43.
                    var tmp_101 = c.V0;
                    var tmp_102 = 16u;
                    c.V0 = (tmp_101 << (int)(tmp_102 & 31));
                    c.V1 = (uint)((int) c.V0 >> 16);
                    c.V0 = 0xffffffffu;
                    if (c.V1 != c.V0) {
                        c.V0 = (c.V1 << 1);
                    } else {
                        c.V0 = (c.V1 << 1);
                        c.A0 = c.S2;
                        goto L43;
                    }
                    // A valid index is stored in B+9468 for the later phases and turned into a
                    // node address with the same index*52 formula as L30.
                    c.A2 = 2149318656u;
                    c.A2 = (c.A2 + 9468u);
                    __script.WriteU32(c.A2 + 0u, c.V1);
                    var tmp_103 = c.V0;
                    var tmp_104 = c.V1;
                    c.V0 = (tmp_103 + tmp_104);
                    var tmp_105 = c.V0;
                    var tmp_106 = 2u;
                    c.V0 = (tmp_105 << (int)(tmp_106 & 31));
                    var tmp_107 = c.V0;
                    var tmp_108 = c.V1;
                    c.V0 = (tmp_107 + tmp_108);
                    var tmp_109 = c.V0;
                    var tmp_110 = 2u;
                    c.V0 = (tmp_109 << (int)(tmp_110 & 31));
                    c.V1 = 2148007936u;
                    c.V1 = (c.V1 + 28652u);
                    var tmp_111 = c.V0;
                    var tmp_112 = c.V1;
                    c.S1 = (tmp_111 + tmp_112);
                    if (c.S1 == 0u) {
                        c.A0 = 0u;
                        goto L34;
                    }
                    // Each node gets byte 127 at +4/+16, zeros at +5/+6/+17/+18, 247 at +8/+20,
                    // 510 at +38, 0 at +50 and 3952 at +44. 3952 is 247*16, so substep 1 starts +8
                    // at that same 247.
                    c.A0 = 0u;
                    c.A1 = 127u;
                    c.V1 = 247u;
                    // T1 = A2 - 40 points at B+9428, the halfword L12 stored.
                    c.T1 = (c.A2 - 40u);
                    c.T0 = 510u;
                    c.A3 = 2149056512u;
                    c.A3 = (c.A3 + 1944u);
                    c.A2 = 3952u;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        __script.WriteU8(c.S1 + 16u, (byte)(c.A1 & 0xFFu));
                        __script.WriteU8(c.S1 + 4u, (byte)(c.A1 & 0xFFu));
                        __script.WriteU8(c.S1 + 17u, 0);
                        __script.WriteU8(c.S1 + 5u, 0);
                        __script.WriteU8(c.S1 + 18u, 0);
                        __script.WriteU8(c.S1 + 6u, 0);
                        __script.WriteU16(c.S1 + 20u, (ushort)(c.V1 & 0xFFFFu));
                        __script.WriteU16(c.S1 + 8u, (ushort)(c.V1 & 0xFFFFu));
                        // Node i gets B+9428 + i at +10/+22 and the halfword at 2149056512+1944 +
                        // i*2 at +32. The index is sign-extended from 16 bits before the doubling.
                        c.V0 = __script.ReadU16(c.T1 + 0u);
                        __script.WriteU16(c.S1 + 38u, (ushort)(c.T0 & 0xFFFFu));
                        __script.WriteU16(c.S1 + 50u, 0);
                        var tmp_113 = c.A0;
                        var tmp_114 = c.V0;
                        c.V0 = (tmp_113 + tmp_114);
                        __script.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFFu));
                        __script.WriteU16(c.S1 + 10u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = (c.A0 << 16);
                        c.V0 = (uint)((int) c.V0 >> 15);
                        var tmp_115 = c.V0;
                        var tmp_116 = c.A3;
                        c.V0 = (tmp_115 + tmp_116);
                        c.V0 = __script.ReadU16(c.V0 + 0u);
                        __script.WriteU16(c.S1 + 44u, (ushort)(c.A2 & 0xFFFFu));
                        __script.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
                        c.S1 = __script.ReadU32(c.S1 + 0u);
                        if (c.S1 == 0u) {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    // Once the walk ends, L34 advances the substep to 1.
                    c.A0 = (c.A0 + 1u);
                    goto L34;
                }
                // Substep 1 recomputes the node from B+9468 and updates every node in the list
                // once per call.
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU32(c.V0 + 9468u);
                c.V1 = (c.V0 << 1);
                var tmp_117 = c.V1;
                var tmp_118 = c.V0;
                c.V1 = (tmp_117 + tmp_118);
                var tmp_119 = c.V1;
                var tmp_120 = 2u;
                c.V1 = (tmp_119 << (int)(tmp_120 & 31));
                var tmp_121 = c.V1;
                var tmp_122 = c.V0;
                c.V1 = (tmp_121 + tmp_122);
                var tmp_123 = c.V1;
                var tmp_124 = 2u;
                c.V1 = (tmp_123 << (int)(tmp_124 & 31));
                c.V0 = 2148007936u;
                c.V0 = (c.V0 + 28652u);
                var tmp_125 = c.V1;
                var tmp_126 = c.V0;
                c.S1 = (tmp_125 + tmp_126);
                if (c.S1 == 0u) {
                    c.A0 = 0u;
                } else {
                    c.A0 = 0u;
                    c.A1 = 4u;
                    // Per node, +44 falls by +32 and then +32 grows by 2, so each call's drop is 2
                    // larger than the last.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = __script.ReadU16(c.S1 + 44u);
                        c.V1 = __script.ReadU16(c.S1 + 32u);
                        var tmp_127 = c.V0;
                        var tmp_128 = c.V1;
                        c.V0 = (tmp_127 - tmp_128);
                        __script.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = __script.ReadU16(c.S1 + 32u);
                        c.V1 = (uint)(short) __script.ReadU16(c.S1 + 44u);
                        c.V0 = (c.V0 + 2u);
                        if ((int) c.V1 >= 0) {
                            __script.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
                        } else {
                            __script.WriteU16(c.S1 + 32u, (ushort)(c.V0 & 0xFFFFu));
                            c.V1 = c.V1 + 15u;
                        }
                        // +8 becomes +44/16 rounded toward zero, since 15 is added to negatives
                        // before the shift (-20 becomes -1). Results below 5 are replaced by 4 and
                        // count as settled, while 5 or more sets A0 so the phase repeats.
                        c.V0 = (uint)((int) c.V1 >> 4);
                        __script.WriteU16(c.S1 + 8u, (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = (uint)((int) c.V0 < 5 ? 1 : 0);
                        if (c.V0 != 0u) {
                            __script.WriteU16(c.S1 + 8u, (ushort)(c.A1 & 0xFFFFu));
                        } else {
                            c.A0 = 1u;
                        }
                        c.S1 = __script.ReadU32(c.S1 + 0u);
                    } while (c.S1 != 0u);
                }
                // Any unsettled node ends the call with the substep unchanged.
                var tmp_131 = c.A0;
                var tmp_132 = 16u;
                c.V0 = (tmp_131 << (int)(tmp_132 & 31));
                if (c.V0 != 0u) {
                    goto L44;
                }
                // With every node settled, the value at B+9468 is released through the pointer at
                // 2147745792-14412 and marked -1. Then 17 and 81 are written to +50 of the first
                // two nodes after the head at B+9464.
                c.S0 = 2149318656u;
                c.S0 = (c.S0 + 9468u);
                c.A0 = __script.ReadU32(c.S0 + 0u);
                c.V0 = 2147745792u;
                c.V0 = __script.ReadU32(c.V0 - 14412u);
                c.RA = 2149228528u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.S1 = 2149318656u;
                c.S1 = __script.ReadU32(c.S1 + 9464u);
                c.V0 = 0xffffffffu;
                __script.WriteU32(c.S0 + 0u, c.V0);
                c.S1 = __script.ReadU32(c.S1 + 0u);
                c.V0 = 17u;
                __script.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
                c.S1 = __script.ReadU32(c.S1 + 0u);
                c.V0 = 81u;
                __script.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
                L34:;
                // Shared substep advance used at the end of phases 0 and 1.
                c.V0 = __script.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                __script.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L35:;
                // Substep 2 works on the node after the B+9464 head. While its byte +4 is 16 or
                // more, byte +40 minus 16 goes to +4/+16/+28/+40 and A0 marks work left. Below 16,
                // all four bytes are zeroed.
                c.S1 = 2149318656u;
                c.S1 = __script.ReadU32(c.S1 + 9464u);
                c.S1 = __script.ReadU32(c.S1 + 0u);
                c.V0 = __script.ReadU8(c.S1 + 4u);
                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = 0u;
                } else {
                    c.A0 = 0u;
                    __script.WriteU8(c.S1 + 40u, 0);
                    __script.WriteU8(c.S1 + 28u, 0);
                    __script.WriteU8(c.S1 + 16u, 0);
                    __script.WriteU8(c.S1 + 4u, 0);
                    goto L36;
                }
                c.V0 = __script.ReadU8(c.S1 + 40u);
                c.A0 = 1u;
                c.V0 = c.V0 - 16u;
                __script.WriteU8(c.S1 + 40u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 28u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 16u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 4u, (byte)(c.V0 & 0xFFu));
                L36:;
                // Byte +6 below 127 makes +6/+18 equal to +18 + 8 and marks work left. At 127 or
                // more both are set to 127.
                c.V0 = __script.ReadU8(c.S1 + 6u);
                c.V0 = (uint)(c.V0 < 127u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 127u;
                } else {
                    c.V0 = 127u;
                    c.V0 = __script.ReadU8(c.S1 + 18u);
                    c.A0 = 1u;
                    c.V0 = c.V0 + 8u;
                }
                __script.WriteU8(c.S1 + 18u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 6u, (byte)(c.V0 & 0xFFu));
                // On the following node, a byte +4 of 16 or more sets +4/+5/+6 to +6 - 15 and
                // marks work left. Below 16, all three become 16.
                c.S1 = __script.ReadU32(c.S1 + 0u);
                c.V0 = __script.ReadU8(c.S1 + 4u);
                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 16u;
                } else {
                    c.V0 = 16u;
                    c.V0 = __script.ReadU8(c.S1 + 6u);
                    c.A0 = 1u;
                    c.V0 = c.V0 - 15u;
                }
                __script.WriteU8(c.S1 + 6u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 5u, (byte)(c.V0 & 0xFFu));
                __script.WriteU8(c.S1 + 4u, (byte)(c.V0 & 0xFFu));
                var tmp_133 = c.A0;
                var tmp_134 = 16u;
                c.V0 = (tmp_133 << (int)(tmp_134 & 31));
                L37:;
                // Shared finish for L31 and L35: a nonzero value means work remains and the call
                // ends, and zero puts the entity back at step 1.
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L44;
                }
                c.V0 = 1u;
                __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L38:;
                // Decrements the countdown B+9436, and the sign-extended new value decides the
                // branch. S1 becomes the node after the B+9464 head.
                c.S1 = 2149318656u;
                c.S1 = __script.ReadU32(c.S1 + 9464u);
                c.V0 = 2149318656u;
                c.V0 = __script.ReadU16(c.V0 + 9436u);
                c.S1 = __script.ReadU32(c.S1 + 0u);
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                __script.WriteU16(c.At + 9436u, (ushort)(c.V0 & 0xFFFFu));
                var tmp_135 = c.V0;
                var tmp_136 = 16u;
                c.V0 = (tmp_135 << (int)(tmp_136 & 31));
                var tmp_137 = c.V0;
                var tmp_138 = 16u;
                c.V1 = (tmp_137 << (int)(tmp_138 & 31));
                c.V1 = (uint)((int) c.V1 >> 16);
                c.V0 = (uint)((int) c.V1 < 12 ? 1 : 0);
                // At 12 or more, the next node's byte +12 drops by 20 (adding 236 wraps modulo
                // 256) on even counts and by 21 on odd ones. A byte of 100 gives 80 or 79.
                if (c.V0 == 0u) {
                    c.S1 = __script.ReadU32(c.S1 + 0u);
                    c.V1 = __script.ReadU8(c.S1 + 12u);
                    c.V0 = c.V1 + 236u;
                    __script.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFFu));
                    c.V0 = 2149318656u;
                    c.V0 = __script.ReadU16(c.V0 + 9436u);
                    c.V0 = (c.V0 & 1u);
                    if (c.V0 == 0u) {
                        c.V0 = (c.V1 - 21u);
                        goto L44;
                    }
                    c.V0 = (c.V1 - 21u);
                    __script.WriteU8(c.S1 + 12u, (byte)(c.V0 & 0xFFu));
                    goto L44;
                }
                // At zero the step becomes 1 and this node's +50 gets 8. Any other value below 12,
                // negatives included, lowers +34/+46 by 6 instead.
                if (c.V1 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    __script.WriteU16(c.S2 + 44u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 8u;
                    __script.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
                    goto L39;
                }
                c.V0 = __script.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 6u;
                __script.WriteU16(c.S1 + 46u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S1 + 34u, (ushort)(c.V0 & 0xFFFFu));
                L39:;
                // Both branches finish by writing 8 to +50 of the following node.
                c.S1 = __script.ReadU32(c.S1 + 0u);
                c.V0 = 8u;
                __script.WriteU16(c.S1 + 50u, (ushort)(c.V0 & 0xFFFFu));
                goto L44;
                L40:;
                // Delay countdown. Each call with a nonzero delay byte spends one unit here and
                // reads no script.
                c.V0 = __script.ReadU8(c.S4);
                c.V0 = c.V0 - 1u;
                __script.WriteU8(c.S4, (byte)(c.V0 & 0xFFu));
                goto L44;
                L41:;
                // Steps the read pointer back onto the L23 opcode so its flag test repeats on the
                // next call.
                c.V1 = 2149318656u;
                c.V1 = (c.V1 + 9420u);
                c.V0 = __script.ReadU32(c.V1 + 0u);
                c.V0 = c.V0 - 1u;
                __script.WriteU32(c.V1 + 0u, c.V0);
                goto L44;
                L42:;
                // Sets bit 0 of the word at 2147745792-13564, which the start-up block tests, and
                // zeroes the word L1 set to 1. The entity is then destroyed.
                c.V1 = 2147745792u;
                c.V1 = (c.V1 - 13564u);
                c.V0 = __script.ReadU32(c.V1 + 0u);
                c.A0 = c.S2;
                c.At = 2147745792u;
                __script.WriteU32(c.At - 14588u, 0u);
                var tmp_139 = c.V0;
                var tmp_140 = 1u;
                c.V0 = (tmp_139 | tmp_140);
                __script.WriteU32(c.V1 + 0u, c.V0);
                L43:;
                // Both L42 and L33's failure path arrive here with A0 holding the entity address
                // for DestroyEntity_st0.
                c.RA = 2149229044u;
                SoTN_st0.DestroyEntity_st0(c, m);
            }
            L44:;
            // Restores the six registers from the slots written on entry and pops the 72-byte
            // frame.
            c.RA = __script.ReadU32(c.SP + 68u);
            c.S4 = __script.ReadU32(c.SP + 64u);
            c.S3 = __script.ReadU32(c.SP + 60u);
            c.S2 = __script.ReadU32(c.SP + 56u);
            c.S1 = __script.ReadU32(c.SP + 52u);
            c.S0 = __script.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
            return;
            L45:;
            // InitializeEntity_st0 runs with 2149056512+1432 for the object in S0, then sets
            // halfwords +90 = 70 and +22 = 288. The handlers from here on use S0, S1 and A0 as
            // they stand when the jump is taken.
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 1432u);
            c.RA = 2149229404u;
            SoTN_st0.InitializeEntity_st0(c, m);
            c.V0 = 70u;
            __script.WriteU16(c.S0 + 90u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 288u;
            __script.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0xFFFFu));
            goto L66;
            L46:;
            // Once S0+46 is nonzero, this handler proceeds only when S1+44 is below 3 or exactly
            // 25.
            c.V0 = __script.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u) {
                c.V1 = __script.ReadU16(c.S1 + 44u);
                c.V0 = (uint)((int) c.V1 < 3u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 25u;
                } else {
                    c.V0 = 25u;
                    if (c.V1 != c.V0) {
                        goto L66;
                    }
                }
                // Adds the halfwords S1+2 and A0+10. A 16-bit sum above 32768 is treated as 0, so
                // 65520 becomes 0.
                c.V0 = __script.ReadU16(c.S1 + 2u);
                c.V1 = __script.ReadU16(c.A0 + 10u);
                var tmp_141 = c.V0;
                var tmp_142 = c.V1;
                c.V0 = (tmp_141 + tmp_142);
                c.A0 = c.V0;
                c.V0 = c.A0 & 0xFFFFu;
                c.V1 = 32768u;
                var tmp_143 = c.V1;
                var tmp_144 = c.V0;
                c.V0 = (uint)((tmp_143 < tmp_144) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.A0 & 0xFFFFu;
                } else {
                    c.V0 = c.A0 & 0xFFFFu;
                    c.A0 = 0u;
                    c.V0 = c.A0 & 0xFFFFu;
                }
                // A sum below 161 writes 8192 to 2147942400+12020, and otherwise 32768, which V1
                // still holds.
                c.V0 = (uint)((int) c.V0 < 161 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 8192u;
                } else {
                    c.V0 = 8192u;
                    c.At = 2147942400u;
                    __script.WriteU32(c.At + 12020u, c.V1);
                    c.A0 = (c.A0 << 16);
                    goto L47;
                }
                c.At = 2147942400u;
                __script.WriteU32(c.At + 12020u, c.V0);
                c.A0 = (c.A0 << 16);
                L47:;
                // Then the byte at 2147942400+13584 becomes 1 and the word at +12028 becomes 255.
                // func_801AA218 gets the sum sign-extended from 16 bits, and SetStep_st0 gets 2.
                c.V0 = 1u;
                c.At = 2147942400u;
                __script.WriteU8(c.At + 13584u, (byte)(c.V0 & 0xFFu));
                c.V0 = 255u;
                c.At = 2147942400u;
                __script.WriteU32(c.At + 12028u, c.V0);
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 2149229588u;
                SoTN_st0.func_801AA218(c, m);
                c.A0 = 2u;
                c.RA = 2149229596u;
                SoTN_st0.SetStep_st0(c, m);
                goto L66;
            }
            // While S0+46 is 0, a signed sum below 225 clears the word at 2147745792-14152 and
            // increments S0+46, enabling the branch above from the next call.
            c.V0 = (uint)(short) __script.ReadU16(c.S1 + 2u);
            c.V1 = (uint)(short) __script.ReadU16(c.A0 + 10u);
            var tmp_145 = c.V0;
            var tmp_146 = c.V1;
            c.V0 = (tmp_145 + tmp_146);
            c.V0 = (uint)((int) c.V0 < 225 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L66;
            }
            c.V0 = __script.ReadU16(c.S0 + 46u);
            c.At = 2147745792u;
            __script.WriteU32(c.At - 14152u, 0u);
            c.V0 = c.V0 + 1u;
            __script.WriteU16(c.S0 + 46u, (ushort)(c.V0 & 0xFFFFu));
            goto L66;
            L48:;
            // Same clamped sum as L46, kept in A0 for func_801AA218 at L50.
            c.V0 = __script.ReadU16(c.S1 + 2u);
            c.V1 = __script.ReadU16(c.A0 + 10u);
            c.A1 = 32768u;
            var tmp_147 = c.V0;
            var tmp_148 = c.V1;
            c.V0 = (tmp_147 + tmp_148);
            c.A0 = c.V0;
            c.V1 = c.A0 & 0xFFFFu;
            c.V0 = 32768u;
            var tmp_149 = c.V0;
            var tmp_150 = c.V1;
            c.V0 = (uint)((tmp_149 < tmp_150) ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 0u;
            }
            // Two thresholds. With the word at 2147942400+12020 equal to 32768, a sum below 161
            // reaches L49. With it equal to 8192, a sum of 159 or more does. Anything else skips
            // to L50.
            c.V1 = 2147942400u;
            c.V1 = __script.ReadU32(c.V1 + 12020u);
            var tmp_151 = c.V1;
            var tmp_152 = c.A1;
            c.V0 = (uint)((tmp_151 != tmp_152) ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 8192u;
            } else {
                c.V0 = 8192u;
                c.V0 = c.A0 & 0xFFFFu;
                c.V0 = (uint)((int) c.V0 < 161 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L49;
                }
                c.V0 = 1u;
                c.V0 = 8192u;
            }
            var tmp_153 = c.V1;
            var tmp_154 = c.V0;
            c.V0 = (uint)((tmp_153 != tmp_154) ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A0 & 0xFFFFu;
                goto L50;
            }
            c.V0 = c.A0 & 0xFFFFu;
            c.V0 = (uint)((int) c.V0 < 159 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto L50;
            }
            c.V0 = 1u;
            L49:;
            // L49 sets +12028 = 1, +12020 = 32768, S0+124 = 24 for L51's countdown and bit 0 of
            // B+9596, then advances S0+44.
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.V0 = 32768u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12020u, c.V0);
            c.V1 = __script.ReadU16(c.S0 + 44u);
            c.V0 = 24u;
            __script.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V1 = c.V1 + 1u;
            c.V0 = (c.V0 | 1u);
            c.At = 2149318656u;
            __script.WriteU32(c.At + 9596u, c.V0);
            __script.WriteU16(c.S0 + 44u, (ushort)(c.V1 & 0xFFFFu));
            L50:;
            // Every path through L48 ends by calling func_801AA218 with the sum sign-extended from
            // 16 bits.
            c.A0 = (c.A0 << 16);
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 2149229828u;
            SoTN_st0.func_801AA218(c, m);
            goto L66;
            L51:;
            // Passes the same clamped sum to func_801AA218, then writes 1 to 2147942400+12028 and
            // 0 to +12020.
            c.V0 = __script.ReadU16(c.S1 + 2u);
            c.V1 = __script.ReadU16(c.A0 + 10u);
            var tmp_155 = c.V0;
            var tmp_156 = c.V1;
            c.V0 = (tmp_155 + tmp_156);
            c.A0 = c.V0;
            c.V1 = c.A0 & 0xFFFFu;
            c.V0 = 32768u;
            var tmp_157 = c.V0;
            var tmp_158 = c.V1;
            c.V0 = (uint)((tmp_157 < tmp_158) ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 0u;
            }
            c.A0 = (c.A0 << 16);
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 2149229892u;
            SoTN_st0.func_801AA218(c, m);
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12020u, 0u);
            // S0+124 counts down from the 24 set at L49. Only when it reaches 0 is SetStep_st0
            // called with 4.
            c.V0 = __script.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            __script.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != 0u) {
                goto L66;
            }
            c.A0 = 4u;
            c.RA = 2149229948u;
            SoTN_st0.SetStep_st0(c, m);
            goto L66;
            L52:;
            // AnimateEntity_st0 runs with data at 2149056512+2096. A result of 0 advances S0+44
            // and writes 256 to 2147942400+12488.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2096u);
            c.A1 = c.S0;
            c.RA = 2149229984u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 == 0u) {
                c.V0 = __script.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                __script.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 256u;
                c.At = 2147942400u;
                __script.WriteU32(c.At + 12488u, c.V0);
            }
            // S1+86 copies S0+86 on every call, whether or not the animation finished.
            c.V0 = __script.ReadU16(c.S0 + 86u);
            __script.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFFu));
            goto L66;
            L53:;
            // Waits for bit 10 (1024) of B+9596. When it is set, S1+86 = 0, S0+84 gets the low 16
            // bits of the constant, S0+86 = 1 and SetStep_st0 gets 6.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V1 = __script.ReadU16(c.S0 + 86u);
            c.V0 = (c.V0 & 1024u);
            if (c.V0 == 0u) {
                __script.WriteU16(c.S1 + 86u, (ushort)(c.V1 & 0xFFFFu));
                goto L66;
            }
            __script.WriteU16(c.S1 + 86u, (ushort)(c.V1 & 0xFFFFu));
            c.A0 = 6u;
            c.V0 = 4294934533u;
            __script.WriteU16(c.S1 + 86u, 0);
            __script.WriteU16(c.S0 + 84u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1u;
            __script.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2149230096u;
            SoTN_st0.SetStep_st0(c, m);
            goto L66;
            L54:;
            // L54 to L61 share one pattern. Each animates with its own data, from 2149056512+2108
            // up to +2188, and stays put while AnimateEntity_st0 returns nonzero. On a 0 result it
            // moves to step k only if bit k+4 of B+9596 is set. Here bit 11 (2048) pairs with step
            // 7.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2108u);
            c.A1 = c.S0;
            c.RA = 2149230132u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                goto L63;
            }
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V0 = (c.V0 & 2048u);
            if (c.V0 == 0u) {
                c.A0 = 7u;
                goto L63;
            }
            c.A0 = 7u;
            goto L62;
            L55:;
            // Bit 12 (4096) leads to step 8.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2124u);
            c.A1 = c.S0;
            c.RA = 2149230200u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                goto L63;
            }
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V0 = (c.V0 & 4096u);
            if (c.V0 == 0u) {
                c.A0 = 8u;
                goto L63;
            }
            c.A0 = 8u;
            goto L62;
            L56:;
            // Bit 13 (8192) leads to step 9.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2140u);
            c.A1 = c.S0;
            c.RA = 2149230268u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                goto L63;
            }
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V0 = (c.V0 & 8192u);
            if (c.V0 == 0u) {
                c.A0 = 9u;
                goto L63;
            }
            c.A0 = 9u;
            goto L62;
            L57:;
            // Bit 14 (16384) leads to step 10.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2148u);
            c.A1 = c.S0;
            c.RA = 2149230336u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                goto L63;
            }
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V0 = (c.V0 & 16384u);
            if (c.V0 == 0u) {
                c.A0 = 10u;
                goto L63;
            }
            c.A0 = 10u;
            goto L62;
            L58:;
            // Bit 15 (32768) leads to step 11.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2156u);
            c.A1 = c.S0;
            c.RA = 2149230404u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                goto L63;
            }
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V0 = (c.V0 & 32768u);
            if (c.V0 == 0u) {
                c.A0 = 11u;
                goto L63;
            }
            c.A0 = 11u;
            goto L62;
            L59:;
            // Bit 16 (65536) leads to step 12. V1 carries the mask because it exceeds a 16-bit
            // immediate.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2172u);
            c.A1 = c.S0;
            c.RA = 2149230472u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                c.V1 = 65536u;
                goto L63;
            }
            c.V1 = 65536u;
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            var tmp_159 = c.V0;
            var tmp_160 = c.V1;
            c.V0 = (tmp_159 & tmp_160);
            if (c.V0 == 0u) {
                c.A0 = 12u;
                goto L63;
            }
            c.A0 = 12u;
            goto L62;
            L60:;
            // Bit 17 (131072) leads to step 13.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2180u);
            c.A1 = c.S0;
            c.RA = 2149230540u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                c.V1 = 131072u;
                goto L63;
            }
            c.V1 = 131072u;
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            var tmp_161 = c.V0;
            var tmp_162 = c.V1;
            c.V0 = (tmp_161 & tmp_162);
            if (c.V0 == 0u) {
                c.A0 = 13u;
                goto L63;
            }
            c.A0 = 13u;
            goto L62;
            L61:;
            // Bit 18 (262144) leads to step 14, the last handler in this series. Its bit is set by
            // script operand 18 through L24.
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2188u);
            c.A1 = c.S0;
            c.RA = 2149230608u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                c.V1 = 262144u;
                goto L63;
            }
            c.V1 = 262144u;
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            var tmp_163 = c.V0;
            var tmp_164 = c.V1;
            c.V0 = (tmp_163 & tmp_164);
            if (c.V0 == 0u) {
                c.A0 = 14u;
                goto L63;
            }
            c.A0 = 14u;
            L62:;
            // Shared SetStep_st0 call, with the step number left in A0 by L54 to L61.
            c.RA = 2149230648u;
            SoTN_st0.SetStep_st0(c, m);
            L63:;
            // Every exit of L54 to L61 clears S1+86, whether or not the step changed.
            __script.WriteU16(c.S1 + 86u, 0);
            goto L66;
            L64:;
            // Clears S1+86 before animating with 2149056512+2196. On a 0 result it sets S0+86 = 0
            // and S1+86 = 7 and calls SetStep_st0 with 15.
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2196u);
            c.A1 = c.S0;
            c.V0 = 1u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.V0);
            __script.WriteU16(c.S1 + 86u, 0);
            c.RA = 2149230688u;
            SoTN_st0.AnimateEntity_st0(c, m);
            if (c.V0 != 0u) {
                c.A0 = 15u;
                goto L66;
            }
            c.A0 = 15u;
            c.V0 = 7u;
            __script.WriteU16(c.S0 + 86u, 0);
            __script.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2149230712u;
            SoTN_st0.SetStep_st0(c, m);
            goto L66;
            L65:;
            // S2 is set to 1 and used as the stored value. S1+86 = 7 on every call.
            c.S2 = 1u;
            c.V0 = 2149318656u;
            c.V0 = __script.ReadU32(c.V0 + 9596u);
            c.V1 = 7u;
            c.At = 2147942400u;
            __script.WriteU32(c.At + 12028u, c.S2);
            c.V0 = (c.V0 & 4u);
            // Bit 2 (4) of B+9596 sets +12020 to 32768 and destroys S0. It then writes 1 to the
            // word at 2147745792-14152, the word L46 clears.
            if (c.V0 == 0u) {
                __script.WriteU16(c.S1 + 86u, (ushort)(c.V1 & 0xFFFFu));
            } else {
                __script.WriteU16(c.S1 + 86u, (ushort)(c.V1 & 0xFFFFu));
                c.V0 = 32768u;
                c.At = 2147942400u;
                __script.WriteU32(c.At + 12020u, c.V0);
                c.A0 = c.S0;
                c.RA = 2149230776u;
                SoTN_st0.DestroyEntity_st0(c, m);
                c.At = 2147745792u;
                __script.WriteU32(c.At - 14152u, c.S2);
            }
            L66:;
            // Epilogue for L45 to L65: RA, S2, S1 and S0 are reloaded from SP+28 down to SP+16,
            // and SP grows by 32.
            c.RA = __script.ReadU32(c.SP + 28u);
            c.S2 = __script.ReadU32(c.SP + 24u);
            c.S1 = __script.ReadU32(c.SP + 20u);
            c.S0 = __script.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
            L67:;
            // InitializeEntity_st0 runs with 2149056512+1576, then S0+86 = 5, bytes +70/+71 = 6
            // and S0+60 = 2. A nonzero S0+48 sets S0+44 = 4 and adds 2 to S0+36.
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 1576u);
            c.RA = 2149230892u;
            SoTN_st0.InitializeEntity_st0(c, m);
            c.V1 = __script.ReadU16(c.S0 + 48u);
            c.V0 = 5u;
            __script.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 6u;
            __script.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0xFFu));
            __script.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0xFFu));
            c.V0 = 2u;
            if (c.V1 == 0u) {
                __script.WriteU16(c.S0 + 60u, (ushort)(c.V0 & 0xFFFFu));
            } else {
                __script.WriteU16(c.S0 + 60u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = __script.ReadU16(c.S0 + 36u);
                c.V1 = 4u;
                __script.WriteU16(c.S0 + 44u, (ushort)(c.V1 & 0xFFFFu));
                c.V0 = c.V0 + 2u;
                __script.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFFu));
                goto L73;
            }
            // With S0+48 zero, the word at 2149056512+2204, which L69 sets, picks the path.
            // Nonzero sets S0+86 = 4 and S0+60 = 0, increments S0+22, clears halfword +904 of the
            // object addressed at 2147942400+12420 and sets S0+44 = 3.
            c.V0 = 2149056512u;
            c.V0 = __script.ReadU32(c.V0 + 2204u);
            if (c.V0 == 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                c.V1 = __script.ReadU16(c.S0 + 22u);
                __script.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0xFFFFu));
                __script.WriteU16(c.S0 + 60u, 0);
                c.V1 = c.V1 + 1u;
                __script.WriteU16(c.S0 + 22u, (ushort)(c.V1 & 0xFFFFu));
                c.V0 = 2147942400u;
                c.V0 = __script.ReadU32(c.V0 + 12420u);
                __script.WriteU16(c.V0 + 904u, 0);
                c.V0 = 3u;
                __script.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFFu));
                goto L73;
            }
            // Otherwise that same halfword +904 receives 815.
            c.V1 = 2147942400u;
            c.V1 = __script.ReadU32(c.V1 + 12420u);
            c.V0 = 815u;
            __script.WriteU16(c.V1 + 904u, (ushort)(c.V0 & 0xFFFFu));
            goto L73;
            L68:;
            // Waits, one check per call, until byte S0+72 becomes nonzero.
            c.V0 = __script.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) {
                goto L73;
            }
            // Clears halfword +904 again, sets S0+86 = 4 and calls the pointer at 2147745792-14372
            // with 1604.
            c.V0 = 2147942400u;
            c.V0 = __script.ReadU32(c.V0 + 12420u);
            __script.WriteU16(c.V0 + 904u, 0);
            c.V0 = 4u;
            __script.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 2147745792u;
            c.V0 = __script.ReadU32(c.V0 - 14372u);
            c.A0 = 1604u;
            c.RA = 2149231100u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // AllocEntity_st0 gets A0 = 2148007936-10152 and A1 = A0 + 6016. Its result in V0 is
            // kept in S1.
            c.A0 = 2148007936u;
            c.A0 = (c.A0 - 10152u);
            c.A1 = (c.A0 + 6016u);
            c.RA = 2149231116u;
            SoTN_st0.AllocEntity_st0(c, m);
            c.S1 = c.V0;
            // A zero result skips creation. Otherwise CreateEntityFromEntity_st0 runs with 40, S0
            // and the new object, whose +48 then becomes 1.
            if (c.S1 == 0u) {
                c.A0 = 40u;
            } else {
                c.A0 = 40u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149231140u;
                SoTN_st0.CreateEntityFromEntity_st0(c, m);
                c.V0 = 1u;
                __script.WriteU16(c.S1 + 48u, (ushort)(c.V0 & 0xFFFFu));
            }
            // S0+44 advances whether or not an object was created.
            c.V0 = __script.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            __script.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFFu));
            goto L73;
            L69:;
            // Once byte S0+72 is nonzero, calls the pointer at 2147745792-14372 with 1600.
            c.V0 = __script.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) {
                goto L73;
            }
            c.V0 = 2147745792u;
            c.V0 = __script.ReadU32(c.V0 - 14372u);
            c.A0 = 1600u;
            c.RA = 2149231204u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Sets the word at 2149056512+2204 to 1, which L67 reads, clears S0+60 and increments
            // S0+22 and S0+44.
            c.V1 = __script.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            c.At = 2149056512u;
            __script.WriteU32(c.At + 2204u, c.V0);
            c.V0 = __script.ReadU16(c.S0 + 22u);
            __script.WriteU16(c.S0 + 60u, 0);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + 1u;
            __script.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0xFFFFu));
            __script.WriteU16(c.S0 + 44u, (ushort)(c.V1 & 0xFFFFu));
            goto L73;
            L70:;
            // Substep S0+46 selects the phase: 0 runs L71 and falls into the movement code in the
            // same call, 1 runs movement only, 2 goes to L72, and any other value ends.
            c.V1 = __script.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 12u;
                        goto L71;
                    }
                    c.V0 = 12u;
                    goto L73;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L73;
                }
                goto L72;
                L71:;
                // One-time setup: byte +25 = 12, byte +108 = 96, words +8 and +12 = 0, and substep
                // 1.
                c.V1 = __script.ReadU16(c.S0 + 46u);
                __script.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0xFFu));
                c.V0 = 96u;
                __script.WriteU8(c.S0 + 108u, (byte)(c.V0 & 0xFFu));
                __script.WriteU32(c.S0 + 8u, 0u);
                __script.WriteU32(c.S0 + 12u, 0u);
                c.V1 = c.V1 + 1u;
                __script.WriteU16(c.S0 + 46u, (ushort)(c.V1 & 0xFFFFu));
            }
            // MoveEntity_st0 runs, then S0+30 grows by 64 per call, and UnkCollisionFunc3_st0 runs
            // with 2149056512+2296.
            c.RA = 2149231348u;
            SoTN_st0.MoveEntity_st0(c, m);
            c.V0 = __script.ReadU16(c.S0 + 30u);
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 2296u);
            c.V0 = c.V0 + 64u;
            __script.WriteU16(c.S0 + 30u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 2149231372u;
            SoTN_st0.UnkCollisionFunc3_st0(c, m);
            // Bit 0 of the collision result moves the substep to 2.
            c.V0 = (c.V0 & 1u);
            if (c.V0 != 0u) {
                c.V0 = __script.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                __script.WriteU16(c.S0 + 46u, (ushort)(c.V0 & 0xFFFFu));
                goto L73;
            }
            // Otherwise the word S0+12 drops by 8192 per call, so from the 0 set at L71 it reads
            // -8192 and then -16384 over two calls.
            c.V0 = __script.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 - 8192u;
            __script.WriteU32(c.S0 + 12u, c.V0);
            goto L73;
            L72:;
            // Calls the pointer at 2147745792-14372 with 1618, then asks AllocEntity_st0 for a
            // slot with the same bounds as L68.
            c.V0 = 2147745792u;
            c.V0 = __script.ReadU32(c.V0 - 14372u);
            c.A0 = 1618u;
            c.RA = 2149231444u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // A0 = 2148007936-10152 and A1 = A0 + 6016, as in L68.
            c.A0 = 2148007936u;
            c.A0 = (c.A0 - 10152u);
            c.A1 = (c.A0 + 6016u);
            c.RA = 2149231460u;
            SoTN_st0.AllocEntity_st0(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149231484u;
                SoTN_st0.CreateEntityFromEntity_st0(c, m);
                c.V0 = 17u;
                __script.WriteU16(c.S1 + 48u, (ushort)(c.V0 & 0xFFFFu));
            }
            // The new object, when one was obtained, was created from S0 with 2 and had its +48
            // set to 17. S0 is destroyed in either case.
            c.A0 = c.S0;
            c.RA = 2149231500u;
            SoTN_st0.DestroyEntity_st0(c, m);
            L73:;
            // Epilogue for L67 to L72: only RA, S1 and S0 are reloaded, from SP+24, SP+20 and
            // SP+16, before SP grows by 32.
            c.RA = __script.ReadU32(c.SP + 24u);
            c.S1 = __script.ReadU32(c.SP + 20u);
            c.S0 = __script.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
