/*
 * Advances, once per call, a step machine for the entity whose address arrives in A0; the step
 * number is the halfword at entity+0x2C. Steps 0 to 7 are picked through a table of code addresses
 * at 0x8019CEAC, and a comparison tree maps each address to a label in this method; step 8 or more
 * does nothing. One step reads a byte stream through the pointer word at 0x801B3F50: bytes below
 * 25 pick handlers from a second table at 0x8019CECC, and other bytes copy a 2×8 image cell and
 * end the call. Handlers share a block of globals from 0x801B3F50 to 0x801B4000, and they wait
 * either by returning early or by stepping the stream pointer back onto their own opcode so it
 * runs again on the next call. S2 holds the entity for the whole call, and S0, S1, S3 and S4 point
 * into the shared block once the read loop is set up.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo6 {
        /// <summary>
        /// Works on the register file in c and memory in m, MIPS style. A0 carries the entity
        /// address on entry, and all results are memory side effects. The common exit restores RA
        /// and S0 to S4 from the frame opened below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2578_Impl(CpuContext c, IMemory m) {
            // The cast needs m to be a PSMemory; any other IMemory implementation throws
            // InvalidCastException here.
            PSMemory memory = (PSMemory)m;
            // Opens a 0x48-byte frame. S0 to S4 and RA are saved at 0x30 to 0x44 so the handlers
            // can use them freely. Offsets 0x10 to 0x18 carry stack arguments for LoadTPage, and
            // 0x20 to 0x27 hold the rectangle passed to MoveImage.
            c.SP -= 0x48;
            memory.WriteU32(c.SP + 0x38, c.S2);
            // S2 keeps the entity address for the whole call. A0 is reused as an argument register
            // by later calls, so every entity field is reached through S2.
            c.S2 = c.A0;
            memory.WriteU32(c.SP + 0x44, c.RA);
            memory.WriteU32(c.SP + 0x40, c.S4);
            memory.WriteU32(c.SP + 0x3C, c.S3);
            memory.WriteU32(c.SP + 0x34, c.S1);
            memory.WriteU32(c.SP + 0x30, c.S0);
            // These checks run only when the step is nonzero, so the setup step at step 0 never
            // meets them.
            c.V0 = memory.ReadU16(c.S2 + 0x2C);
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x4000);
                if (c.V0 != 0) {
                    c.V0 = 0x801B0000;
                    c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                    // RBO6_CutsceneSkip runs only when 0x801B4000 is nonzero and 0x801B3F4C is
                    // zero. After that, either the word at 0x8003BDE0 must be nonzero, or it is
                    // zero and the chosen bit of 0x8003CB04 is set.
                    if (c.V0 == 0) {
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x4220);
                        if (c.V0 == 0) {
                            // Entity+0x30 picks the bit tested in the word at 0x8003CB04: nonzero
                            // tests 0x00400000 and zero tests 0x00200000. The final step, labelled
                            // 356C, sets the same bit under the same rule.
                            c.V0 = memory.ReadU16(c.S2 + 0x30);
                            if (c.V0 == 0) {
                                c.V1 = 0x00400000;
                            }
                            else {
                                c.V1 = 0x00400000;
                                c.V0 = 0x80040000;
                                c.V0 = memory.ReadU32(c.V0 - 0x34FC);
                                c.V0 = c.V0 & c.V1;
                                goto after_0;
                            }
                            c.V0 = 0x80040000;
                            c.V0 = memory.ReadU32(c.V0 - 0x34FC);
                            c.V1 = 0x00200000;
                            c.V0 = c.V0 & c.V1;
                            after_0:
                            if (c.V0 == 0) {
                                c.A0 = c.S2;
                                goto L_801A2624;
                            }
                            c.A0 = c.S2;
                        }
                        // A0 still holds the entity on both paths, because S2 was copied from it
                        // and nothing has written A0 since.
                        c.RA = 0x801A2624;
                        RBO6_CutsceneSkip(c, m);
                    }
                }
                // The step is read again because RBO6_CutsceneSkip may have changed it, even to
                // zero.
                L_801A2624:
                c.V0 = memory.ReadU16(c.S2 + 0x2C);
                if (c.V0 != 0) {
                    c.V0 = 0x801B0000;
                    // The halfword at 0x801B3F8C gates RBO6_CutsceneRun. The stream handler
                    // labelled 2DE0 clears it, which stops these calls.
                    c.V0 = memory.ReadU16(c.V0 + 0x3F8C);
                    if (c.V0 != 0) {
                        c.RA = 0x801A2650;
                        RBO6_CutsceneRun(c, m);
                    }
                }
            }
            // Steps 0 to 7 index the table at 0x801A0000 - 0x3154 = 0x8019CEAC, 4 bytes per entry;
            // for example, step 3 reads the word at 0x8019CEB8. A step of 8 or more skips the
            // whole block and goes straight to the common exit.
            c.V1 = memory.ReadU16(c.S2 + 0x2C);
            c.V0 = (c.V1 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 0x3154);
                uint switchV0_0 = c.V0;
                // This is a binary search over the code addresses this method knows. A match jumps
                // to the label named after that address.
                if (switchV0_0 <= 0x801A2D60) {
                    if (switchV0_0 <= 0x801A292C) {
                        if (switchV0_0 <= 0x801A27D8) {
                            if (switchV0_0 <= 0x801A2760) {
                                if (switchV0_0 == 0x801A267C) goto L_801A267C;
                                if (switchV0_0 == 0x801A2760) goto L_801A2760;
                            } else {
                                if (switchV0_0 == 0x801A2774) goto L_801A2774;
                                if (switchV0_0 == 0x801A27D8) goto L_801A27D8;
                            }
                        } else if (switchV0_0 <= 0x801A2890) {
                            if (switchV0_0 == 0x801A27E4) goto L_801A27E4;
                            if (switchV0_0 == 0x801A2890) goto L_801A2890;
                        } else {
                            if (switchV0_0 == 0x801A28BC) goto L_801A28BC;
                            if (switchV0_0 == 0x801A28EC) goto L_801A28EC;
                            if (switchV0_0 == 0x801A292C) goto L_801A292C;
                        }
                    } else if (switchV0_0 <= 0x801A2BC0) {
                        if (switchV0_0 <= 0x801A2ADC) {
                            if (switchV0_0 == 0x801A2A64) goto L_801A2A64;
                            if (switchV0_0 == 0x801A2ADC) goto L_801A2ADC;
                        } else {
                            if (switchV0_0 == 0x801A2B70) goto L_801A2B70;
                            if (switchV0_0 == 0x801A2B98) goto L_801A2B98;
                            if (switchV0_0 == 0x801A2BC0) goto L_801A2BC0;
                        }
                    } else if (switchV0_0 <= 0x801A2C40) {
                        if (switchV0_0 == 0x801A2BF8) goto L_801A2BF8;
                        if (switchV0_0 == 0x801A2C40) goto L_801A2C40;
                    } else {
                        if (switchV0_0 == 0x801A2C9C) goto L_801A2C9C;
                        if (switchV0_0 == 0x801A2D00) goto L_801A2D00;
                        if (switchV0_0 == 0x801A2D60) goto L_801A2D60;
                    }
                } else if (switchV0_0 <= 0x801A3144) {
                    if (switchV0_0 <= 0x801A2EEC) {
                        if (switchV0_0 <= 0x801A2DE0) {
                            if (switchV0_0 == 0x801A2DAC) goto L_801A2DAC;
                            if (switchV0_0 == 0x801A2DE0) goto L_801A2DE0;
                        } else {
                            if (switchV0_0 == 0x801A2DF0) goto L_801A2DF0;
                            if (switchV0_0 == 0x801A2EB0) goto L_801A2EB0;
                            if (switchV0_0 == 0x801A2EEC) goto L_801A2EEC;
                        }
                    } else if (switchV0_0 <= 0x801A2F48) {
                        if (switchV0_0 == 0x801A2F0C) goto L_801A2F0C;
                        if (switchV0_0 == 0x801A2F48) goto L_801A2F48;
                    } else {
                        if (switchV0_0 == 0x801A304C) goto L_801A304C;
                        if (switchV0_0 == 0x801A3080) goto L_801A3080;
                        if (switchV0_0 == 0x801A3144) goto L_801A3144;
                    }
                } else if (switchV0_0 <= 0x801A4188) {
                    if (switchV0_0 <= 0x801A34C4) {
                        if (switchV0_0 == 0x801A31DC) goto L_801A31DC;
                        if (switchV0_0 == 0x801A34C4) goto L_801A34C4;
                    } else {
                        if (switchV0_0 == 0x801A356C) goto L_801A356C;
                        if (switchV0_0 == 0x801A3608) goto L_801A3608;
                        if (switchV0_0 == 0x801A4188) goto L_801A4188;
                    }
                } else if (switchV0_0 <= 0x801A4330) {
                    if (switchV0_0 == 0x801A42AC) goto L_801A42AC;
                    if (switchV0_0 == 0x801A4330) goto L_801A4330;
                } else {
                    if (switchV0_0 == 0x801A435C) goto L_801A435C;
                    if (switchV0_0 == 0x801A43C8) goto L_801A43C8;
                    if (switchV0_0 == 0x801A4454) goto L_801A4454;
                }
                // When the table entry matches no known address, it is called as code through
                // Dispatcher.Call, and this method returns straight after that call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Setup step. Entity+0x30 chooses the script address passed to
                // RBO6_SetCutsceneScript: 0x801819E7 if nonzero, 0x80181720 if zero. Only the
                // nonzero path also stores 2 in the word at 0x8003C73C.
                L_801A267C:
                c.V0 = memory.ReadU16(c.S2 + 0x30);
                if (c.V0 == 0) {
                    c.V0 = 0x00000002;
                }
                else {
                    c.V0 = 0x00000002;
                    c.At = 0x80040000;
                    memory.WriteU32(c.At - 0x38C4, c.V0);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x19E7;
                    goto set_script;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1720;
                set_script:
                c.RA = 0x801A26B4;
                RBO6_SetCutsceneScript(c, m);
                // Only the low byte of the result is tested. Zero ends the call with the step
                // unchanged, so the setup runs again on the next call.
                c.S0 = c.V0 & 0xFF;
                if (c.S0 == 0) {
                    c.V1 = 0x00800000;
                    goto L_801A3608;
                }
                c.V1 = 0x00800000;
                c.V1 = c.V1 | 0x00002000;
                // On success, stores 1 at 0x8003C704 and clears the words at 0x801B3FFC,
                // 0x801B4000 and 0x801B3F4C. It also ORs 0x00802000 into the flags at entity+0x34.
                c.V0 = memory.ReadU32(c.S2 + 0x34);
                c.A1 = 0x00000001;
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x38FC, c.A1);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3FFC, 0x00000000);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x4000, 0x00000000);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3F4C, 0x00000000);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S2 + 0x34, c.V0);
                // The word at 0x801B3F88 is stored into entity+0x64 on both branches. The step is
                // incremented before the optional call, so the next call resumes at the following
                // step whatever happens below.
                c.A0 = 0x801B0000;
                c.A0 = memory.ReadU32(c.A0 + 0x3F88);
                c.V0 = memory.ReadU16(c.S2 + 0x2C);
                c.V1 = 0x80040000;
                c.V1 = memory.ReadU32(c.V1 - 0x3660);
                c.V0 = c.V0 + 0x0001;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                // The extra block runs when the word at 0x8003C9A0 is nonzero, or when it is zero
                // and the word at 0x80097914 is nonzero. Otherwise control goes straight to the
                // loop setup.
                if (c.V1 != 0) {
                    memory.WriteU32(c.S2 + 0x64, c.A0);
                }
                else {
                    memory.WriteU32(c.S2 + 0x64, c.A0);
                    c.V0 = 0x80090000;
                    c.V0 = memory.ReadU32(c.V0 + 0x7914);
                    if (c.V0 == 0) {
                        goto L_801A2760;
                    }
                }
                // Sets 0x801B4000 and 0x801B3F4C to 1 (A1 still holds 1 from above), then calls
                // the function whose address is stored at 0x8003C7B4 with the value just saved at
                // entity+0x64.
                c.A0 = memory.ReadU32(c.S2 + 0x64);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x384C);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x4000, c.A1);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3F4C, c.A1);
                c.RA = 0x801A2750;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // XOR flips bit 0x00800000 of entity+0x34. That bit was set a few lines above, so
                // unless the call changed it, this clears it and leaves 0x2000 set.
                c.V0 = memory.ReadU32(c.S2 + 0x34);
                c.V1 = 0x00800000;
                c.V0 = c.V0 ^ c.V1;
                memory.WriteU32(c.S2 + 0x34, c.V0);
                // Loop setup. S4 = 0x801B3F66 is the wait counter byte, S1 = 0x801B3F50 is the
                // stream pointer word, S0 = 0x801B3F5A and S3 = 0x801B3F54. Handlers reach the
                // block through these registers plus offsets; for example, S0+4 = 0x801B3F5E and
                // S3+0x28 = 0x801B3F7C.
                L_801A2760:
                c.S4 = 0x801B0000;
                c.S4 = c.S4 + 0x3F66;
                c.S1 = c.S4 - 0x16;
                c.S0 = c.S4 - 0xC;
                c.S3 = c.S4 - 0x12;
                // Loop head; each pass consumes one stream byte. A handler either jumps back here
                // to read the next byte in the same call, or leaves through the common exit. Every
                // handler that reuses S1 for something else leaves, so this loop always sees S1 as
                // the stream pointer.
                L_801A2774:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A nonzero wait counter with 0x801B3F4C zero decrements the counter and ends the
                // call. For example, a count of 3 gives three empty calls (3→2→1→0), and the
                // fourth call reads. While 0x801B3F4C is nonzero the counter is ignored and left
                // as is.
                c.V0 = memory.ReadU8(c.S4);
                if (c.V0 != 0) {
                    c.V0 = 0x801B0000;
                    c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                    if (c.V0 == 0) {
                        goto wait_tick;
                    }
                }
                // Fetch with post-increment: the pointer moves past the opcode before any handler
                // runs. This is why the rewind paths subtract exactly 1 to land back on the
                // opcode.
                c.V0 = memory.ReadU32(c.S1);
                c.V1 = c.V0 + 0x1;
                memory.WriteU32(c.S1, c.V1);
                c.A2 = memory.ReadU8(c.V0);
                c.V1 = c.A2 & 0xFFFF;
                // Bytes below 25 index the table at 0x801A0000 - 0x3134 = 0x8019CECC; for example,
                // byte 0x0B reads the word at 0x8019CEF8. Any byte of 25 or more goes to
                // draw_glyph, and A2 keeps the raw byte for it.
                c.V0 = (c.V1 < 25) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto draw_glyph;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At - 0x3134);
                uint switchV0_1 = c.V0;
                if (switchV0_1 <= 0x801A2C9C) {
                    if (switchV0_1 <= 0x801A292C) {
                        if (switchV0_1 <= 0x801A27E4) {
                            if (switchV0_1 == 0x801A2774) goto L_801A2774;
                            if (switchV0_1 == 0x801A27D8) goto L_801A27D8;
                            if (switchV0_1 == 0x801A27E4) goto L_801A27E4;
                        } else if (switchV0_1 <= 0x801A28BC) {
                            if (switchV0_1 == 0x801A2890) goto L_801A2890;
                            if (switchV0_1 == 0x801A28BC) goto L_801A28BC;
                        } else {
                            if (switchV0_1 == 0x801A28EC) goto L_801A28EC;
                            if (switchV0_1 == 0x801A292C) goto L_801A292C;
                        }
                    } else if (switchV0_1 <= 0x801A2B98) {
                        if (switchV0_1 <= 0x801A2ADC) {
                            if (switchV0_1 == 0x801A2A64) goto L_801A2A64;
                            if (switchV0_1 == 0x801A2ADC) goto L_801A2ADC;
                        } else {
                            if (switchV0_1 == 0x801A2B70) goto L_801A2B70;
                            if (switchV0_1 == 0x801A2B98) goto L_801A2B98;
                        }
                    } else if (switchV0_1 <= 0x801A2BF8) {
                        if (switchV0_1 == 0x801A2BC0) goto L_801A2BC0;
                        if (switchV0_1 == 0x801A2BF8) goto L_801A2BF8;
                    } else {
                        if (switchV0_1 == 0x801A2C40) goto L_801A2C40;
                        if (switchV0_1 == 0x801A2C9C) goto L_801A2C9C;
                    }
                } else if (switchV0_1 <= 0x801A2F0C) {
                    if (switchV0_1 <= 0x801A2DE0) {
                        if (switchV0_1 <= 0x801A2D60) {
                            if (switchV0_1 == 0x801A2D00) goto L_801A2D00;
                            if (switchV0_1 == 0x801A2D60) goto L_801A2D60;
                        } else {
                            if (switchV0_1 == 0x801A2DAC) goto L_801A2DAC;
                            if (switchV0_1 == 0x801A2DE0) goto L_801A2DE0;
                        }
                    } else if (switchV0_1 <= 0x801A2EB0) {
                        if (switchV0_1 == 0x801A2DF0) goto L_801A2DF0;
                        if (switchV0_1 == 0x801A2EB0) goto L_801A2EB0;
                    } else {
                        if (switchV0_1 == 0x801A2EEC) goto L_801A2EEC;
                        if (switchV0_1 == 0x801A2F0C) goto L_801A2F0C;
                    }
                } else if (switchV0_1 <= 0x801A42AC) {
                    if (switchV0_1 <= 0x801A3608) {
                        if (switchV0_1 == 0x801A2F48) goto L_801A2F48;
                        if (switchV0_1 == 0x801A3608) goto L_801A3608;
                    } else {
                        if (switchV0_1 == 0x801A4188) goto L_801A4188;
                        if (switchV0_1 == 0x801A42AC) goto L_801A42AC;
                    }
                } else if (switchV0_1 <= 0x801A435C) {
                    if (switchV0_1 == 0x801A4330) goto L_801A4330;
                    if (switchV0_1 == 0x801A435C) goto L_801A435C;
                } else {
                    if (switchV0_1 == 0x801A43C8) goto L_801A43C8;
                    if (switchV0_1 == 0x801A4454) goto L_801A4454;
                }
                // Same fallback as the step table: an unknown handler address is called through
                // Dispatcher.Call, then the method returns.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Sets the step to 7 and ends the call, leaving the stream pointer just past this
                // opcode.
                L_801A27D8:
                c.V0 = 0x00000007;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                goto L_801A3608;
                // While 0x801B3F4C is nonzero this opcode does nothing and reading continues.
                L_801A27E4:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    goto L_801A2774;
                }
                // Copies the halfword at 0x801B3F5C into 0x801B3F5A. Only when bit 0 of 0x801B3F62
                // is clear does it also add 0x0C to the halfword at 0x801B3F56.
                c.V0 = memory.ReadU16(c.S0 + 0x8);
                c.V1 = memory.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    memory.WriteU16(c.S0 + 0x0, (ushort)(c.V1));
                }
                else {
                    memory.WriteU16(c.S0 + 0x0, (ushort)(c.V1));
                    c.V0 = memory.ReadU16(c.S0 - 0x4);
                    c.V0 = c.V0 + 0x0C;
                    memory.WriteU16(c.S0 - 0x4, (ushort)(c.V0));
                }
                // The counter at 0x801B3F5E counts up and wraps under a signed test: a result of 5
                // or more becomes 0. For example, 4 becomes 5 and then 0, while 2 becomes 3 and
                // stays.
                c.V0 = memory.ReadU16(c.S0 + 0x4);
                c.V0 = c.V0 + 0x1;
                memory.WriteU16(c.S0 + 0x4, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    memory.WriteU16(c.S0 + 0x4, 0x00000000);
                }
                c.RA = 0x801A284C;
                RBO6_CutsceneUnk4(c, m);
                // After the call, if bit 0 of 0x801B3F62 is clear and the counter is below 4,
                // reading continues without storing the bit; V0 is computed but not written.
                // Otherwise the bit is stored as set if it was clear. Then 0x801B3F60 and the
                // substep at entity+0x2E are cleared, the step is incremented and the call ends.
                c.V1 = memory.ReadU16(c.S0 + 0x8);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) {
                    c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x4);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 | 0x00000001;
                        goto L_801A2774;
                    }
                    c.V0 = c.V1 | 0x00000001;
                    memory.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                }
                memory.WriteU16(c.S0 + 0x6, 0x00000000);
                c.V0 = memory.ReadU16(c.S2 + 0x2C);
                memory.WriteU16(c.S2 + 0x2E, 0x00000000);
                c.V0 = c.V0 + 0x0001;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                goto L_801A3608;
                // Takes the next stream byte and stores it at 0x801B3F67, the byte after the wait
                // counter, then continues. draw_glyph later copies this byte into the wait
                // counter.
                L_801A2890:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F50);
                c.V1 = c.V0 + 0x1;
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3F50, c.V1);
                c.V0 = memory.ReadU8(c.V0);
                c.At = 0x801B0000;
                memory.WriteU8(c.At + 0x3F67, (byte)(c.V0));
                goto L_801A2774;
                // S4-0x16 is the same stream pointer as S1. The operand byte becomes the wait
                // counter. With 0x801B3F4C zero the call ends and the wait is counted down on
                // later calls; otherwise reading continues and the loop head ignores the counter.
                L_801A28BC:
                c.V1 = memory.ReadU32(c.S4 - 0x16);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S4 - 0x16, c.V0);
                c.V0 = memory.ReadU8(c.V1);
                c.V1 = 0x801B0000;
                c.V1 = memory.ReadU32(c.V1 + 0x3F4C);
                if (c.V1 != 0) {
                    memory.WriteU8(c.S4, (byte)(c.V0));
                    goto L_801A2774;
                }
                memory.WriteU8(c.S4, (byte)(c.V0));
                goto L_801A3608;
                // Walks the records linked through their first word, starting from the pointer at
                // 0x801B3F68, and writes 8 into the halfword at +0x32 of each.
                L_801A28EC:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    c.V1 = 0x00000008;
                    goto L_801A2774;
                }
                c.V1 = 0x00000008;
                c.S1 = 0x801B0000;
                c.S1 = memory.ReadU32(c.S1 + 0x3F68);
                c.S0 = 0x00000000;
                c.S0 = c.S0 + 1;
                // S0 runs from 1 to 5, so exactly five records are written; the fifth record's
                // link is loaded but not used. No link is tested for zero, so the list must hold
                // at least five records.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    memory.WriteU16(c.S1 + 0x32, (ushort)(c.V1));
                    c.S1 = memory.ReadU32(c.S1);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                c.S0 = c.S0 + 0x1;
                goto L_801A3608;
                // Two operand bytes, b0 and b1. While 0x801B3F4C is nonzero, skip_two_bytes steps
                // over them unused.
                L_801A292C:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    goto skip_two_bytes;
                }
                c.V1 = memory.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.S0 = memory.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2;
                memory.WriteU32(c.S1, c.V0);
                c.T2 = memory.ReadU8(c.V1 + 0x1);
                // S1 is reloaded from 0x801B3F7C (0x801B3F50 + 0x2C) and now points at a record,
                // not at the stream pointer. This handler ends the call, so the loop head never
                // sees the changed S1.
                c.S1 = memory.ReadU32(c.S1 + 0x2C);
                // Bit 0 of b1 picks one byte from the pair at 0x80180864 and one from the pair at
                // 0x80180868. b0 times 2 picks a halfword from 0x8018086C, and that halfword is
                // written at +0x0E.
                c.V0 = c.T2 & 1;
                c.V1 = c.S0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = memory.ReadU8(c.At + 0x864);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A1 = memory.ReadU8(c.At + 0x868);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = memory.ReadU16(c.At + 0x86C);
                c.V0 = 0x90;
                memory.WriteU16(c.S1 + 0x1A, (ushort)(c.V0));
                // Bit 7 of b1 swaps which byte pairs get A0 and A0+0x2F. With the bit clear, +0x0C
                // and +0x24 get A0 while +0x18 and +0x30 get A0+0x2F; with it set, they are
                // reversed. For example, A0 = 0x10 gives 0x10/0x3F or 0x3F/0x10.
                c.V0 = c.T2 & 0x80;
                if (c.V0 == 0) {
                    memory.WriteU16(c.S1 + 0xE, (ushort)(c.V1));
                }
                else {
                    memory.WriteU16(c.S1 + 0xE, (ushort)(c.V1));
                    c.V1 = c.A0;
                    c.V0 = c.V1 + 0x2F;
                    goto store_uv;
                }
                c.V0 = c.A0;
                c.V1 = c.V0 + 0x2F;
                store_uv:
                memory.WriteU8(c.S1 + 0x24, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x30, (byte)(c.V1));
                memory.WriteU8(c.S1 + 0x18, (byte)(c.V1));
                // The byte from 0x80180868 goes to +0x0D and +0x19, and that byte plus 0x48 goes
                // to +0x25 and +0x31.
                c.V0 = c.A1;
                c.V1 = c.V0 + 0x48;
                memory.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0xD, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x31, (byte)(c.V1));
                memory.WriteU8(c.S1 + 0x25, (byte)(c.V1));
                // The halfword at 0x801B3F54 minus 0x1E fills +0x08, +0x14, +0x20 and +0x2C. The
                // halfword at 0x801B3F58 plus 0x24 fills +0x0A, +0x16, +0x22 and +0x2E. For
                // example, 0x80 at 0x801B3F54 gives 0x62.
                c.V0 = memory.ReadU16(c.S3);
                c.V0 = c.V0 - 0x1E;
                memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
                c.V0 = memory.ReadU16(c.S3 + 0x4);
                c.V0 = c.V0 + 0x0024;
                memory.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
                // b0 indexes a second halfword table, at 0x80180874, and the result is stored at
                // 0x801B3F64 before the two calls.
                c.V0 = c.S0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 0x874);
                memory.WriteU16(c.S3 + 0x10, (ushort)(c.V0));
                c.RA = 0x801A2A30;
                func_801A1BE0(c, m);
                c.RA = 0x801A2A38;
                RBO6_CutsceneUnk4(c, m);
                // After the calls, sets +0x26 to 0x1FE and clears +0x32 on the same record, since
                // S1 is callee-saved. Then calls 0x801A1F08 with A0 = b0 (low 16 bits) and A1 =
                // the entity.
                c.A0 = c.S0 & 0xFFFF;
                c.A1 = c.S2;
                c.V0 = 0x1FE;
                memory.WriteU16(c.S1 + 0x26, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x32, 0x00000000);
                c.RA = 0x801A2A50;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A1F08);
                // Sets 0x801B3F60 to 6 and the step to 3, then ends the call.
                c.V0 = 0x00000006;
                memory.WriteU16(c.S3 + 0xC, (ushort)(c.V0));
                c.V0 = 0x00000003;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                goto L_801A3608;
                // Starts with the same five-record loop as the handler labelled 28EC.
                L_801A2A64:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    c.V1 = 0x00000008;
                    goto L_801A2774;
                }
                c.V1 = 0x00000008;
                c.S1 = 0x801B0000;
                c.S1 = memory.ReadU32(c.S1 + 0x3F68);
                c.S0 = 0x00000000;
                c.S0 = c.S0 + 1;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                    memory.WriteU16(c.S1 + 0x32, (ushort)(c.V1));
                    c.S1 = memory.ReadU32(c.S1);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                c.S0 = c.S0 + 0x1;
                // Passes the word at 0x801B3F84 to the function stored at 0x8003C7B4, then
                // overwrites that word with 0xFFFFFFFF. Finally sets 0x801B3F60 to 6 and the step
                // to 4.
                c.S0 = 0x801B0000;
                c.S0 = c.S0 + 0x3F84;
                c.A0 = memory.ReadU32(c.S0);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801A2ABC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0xFFFFFFFF;
                memory.WriteU32(c.S0, c.V0);
                c.V0 = 0x00000006;
                c.At = 0x801B0000;
                memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
                c.V0 = 0x00000004;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                goto L_801A3608;
                // Reads two operand bytes through S3-4, which is the stream pointer: b0 goes into
                // the halfword at 0x801B3F54 and b1 into 0x801B3F58. While 0x801B3F4C is nonzero
                // both bytes are skipped.
                L_801A2ADC:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    goto skip_two_bytes;
                }
                c.V1 = memory.ReadU32(c.S3 - 0x4);
                c.S1 = memory.ReadU32(c.S3 + 0x28);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S3 - 0x4, c.V0);
                c.A0 = memory.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2;
                memory.WriteU32(c.S3 - 0x4, c.V0);
                memory.WriteU16(c.S3 + 0x0, (ushort)(c.A0));
                c.V0 = memory.ReadU8(c.V1 + 0x1);
                memory.WriteU16(c.S3 + 0x4, (ushort)(c.V0));
                // On the record one link after the one at 0x801B3F7C, b1 goes to +0x0A and +0x16,
                // and b1+0x48 to +0x22 and +0x2E. On the next record, +0x0A gets b1-1 and byte
                // +0x0C gets 0xF6. For example, b1 = 0x20 gives 0x20, 0x68 and 0x1F.
                c.S1 = memory.ReadU32(c.S1);
                memory.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
                c.V0 = memory.ReadU16(c.S3 + 0x4);
                c.V0 = c.V0 + 0x0048;
                memory.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
                c.V0 = memory.ReadU16(c.S3 + 0x4);
                c.S1 = memory.ReadU32(c.S1);
                c.V0 = c.V0 - 0x1;
                memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
                c.V0 = 0x000000F6;
                memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
                // Sets 0x801B3F60 to 0x18, the step to 5 and the substep to 0, then ends the call.
                c.V0 = 0x00000018;
                memory.WriteU16(c.S3 + 0xC, (ushort)(c.V0));
                c.V0 = 0x00000005;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                memory.WriteU16(c.S2 + 0x2E, 0x00000000);
                goto L_801A3608;
                // While 0x801B3F4C is nonzero this is a no-op; otherwise it sets 0x801B3F60 to
                // 0x18 and the step to 6, then ends the call.
                L_801A2B70:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    c.V0 = 0x00000018;
                    goto L_801A2774;
                }
                c.V0 = 0x00000018;
                c.At = 0x801B0000;
                memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
                c.V0 = 0x00000006;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                goto L_801A3608;
                // With 0x801B3F4C zero this behaves exactly like the handler labelled 2EB0. With
                // it nonzero, the two operand bytes are skipped.
                L_801A2B98:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 == 0) {
                    goto L_801A2EB0;
                }
                // Shared by the handlers labelled 292C, 2ADC and 2B98: moves the stream pointer
                // past two operand bytes and keeps reading.
                skip_two_bytes:
                c.V0 = memory.ReadU32(c.S1);
                c.V0 = c.V0 + 0x2;
                memory.WriteU32(c.S1, c.V0);
                goto L_801A2774;
                // Calls the function stored at 0x8003C7F8; this code sets no argument registers
                // first. A nonzero result continues reading. Zero rewinds onto the opcode and ends
                // the call, so the test repeats on every call until it returns nonzero.
                L_801A2BC0:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    goto L_801A2774;
                }
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801A2BE8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0) {
                    goto L_801A2774;
                }
                goto rewind_script;
                // Same polling as the handler above, but it waits while the result is exactly 1
                // and continues on any other value.
                L_801A2BF8:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    goto L_801A2774;
                }
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3808);
                c.RA = 0x801A2C20;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x00000001;
                if (c.V0 != c.V1) {
                    goto L_801A2774;
                }
                // Backs the stream pointer up by one, onto the opcode just read, then ends the
                // call.
                rewind_script:
                c.V0 = memory.ReadU32(c.S1);
                c.V0 = c.V0 - 0x1;
                memory.WriteU32(c.S1, c.V0);
                goto L_801A3608;
                // Packs four operand bytes: each step shifts left by 4 and ORs in the next byte.
                // Bytes below 16 act as hex digits, so 1, 2, 3, 4 gives 0x1234; larger bytes
                // overlap their neighbours through the OR. The result goes to func_801A208C in A0.
                L_801A2C40:
                c.V1 = memory.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.T1 = memory.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2;
                memory.WriteU32(c.S1, c.V0);
                c.A1 = memory.ReadU8(c.V1 + 0x1);
                c.V0 = c.V1 + 0x3;
                memory.WriteU32(c.S1, c.V0);
                c.A0 = memory.ReadU8(c.V1 + 0x2);
                c.V0 = c.V1 + 0x4;
                memory.WriteU32(c.S1, c.V0);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A1;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = memory.ReadU8(c.V1 + 0x3);
                c.T1 = c.T1 << 4;
                c.A0 = c.T1 | c.A0;
                c.RA = 0x801A2C94;
                func_801A208C(c, m);
                goto L_801A2774;
                // The four bytes form an address T1 in the same way. The halfword at T1 selects a
                // 4-byte entry after the operands: with the operands ending at P and a halfword of
                // 2, the entry read is at P+8. read_pointer then jumps through that entry.
                L_801A2C9C:
                c.V1 = memory.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.T1 = memory.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2;
                memory.WriteU32(c.S1, c.V0);
                c.A0 = memory.ReadU8(c.V1 + 0x1);
                c.V0 = c.V1 + 0x3;
                memory.WriteU32(c.S1, c.V0);
                c.V0 = memory.ReadU8(c.V1 + 0x2);
                c.A1 = c.V1 + 0x4;
                memory.WriteU32(c.S1, c.A1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = memory.ReadU8(c.V1 + 0x3);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V1 = memory.ReadU16(c.T1);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.A1;
                goto read_pointer;
                // Jumps unconditionally using the four bytes at the current position.
                L_801A2D00:
                c.V1 = memory.ReadU32(c.S1);
                // The fourth byte is read through 0x801B3F50, which at that point equals V1+3. The
                // new stream pointer is the packed value plus 0x00100000; for example, bytes 0, 1,
                // 2, 3 give 0x00100123.
                read_pointer:
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.T1 = memory.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2;
                memory.WriteU32(c.S1, c.V0);
                c.A0 = memory.ReadU8(c.V1 + 0x1);
                c.V0 = c.V1 + 0x3;
                memory.WriteU32(c.S1, c.V0);
                c.V0 = memory.ReadU8(c.V1 + 0x2);
                c.V1 = 0x801B0000;
                c.V1 = memory.ReadU32(c.V1 + 0x3F50);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = memory.ReadU8(c.V1);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.V0;
                c.V0 = 0x00100000;
                c.V0 = c.T1 + c.V0;
                memory.WriteU32(c.S1, c.V0);
                goto L_801A2774;
                // The byte at the pointer, not yet consumed, is a bit number n in the mask at
                // 0x801B3FFC; shifts use n&31. If the bit is clear, rewind_pointer re-runs this
                // opcode on the next call. If it is set, the bit is cleared and n is consumed; for
                // example, n = 3 with mask 0x0C leaves 0x04.
                L_801A2D60:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F50);
                c.A0 = 0x801B0000;
                c.A0 = memory.ReadU32(c.A0 + 0x3FFC);
                c.V1 = memory.ReadU8(c.V0);
                c.V0 = c.A0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = 0x00000001;
                    goto rewind_pointer;
                }
                c.V0 = 0x00000001;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = ~c.V0;
                c.V1 = memory.ReadU32(c.S1);
                c.V0 = c.V0 & c.A0;
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3FFC, c.V0);
                c.V1 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V1);
                goto L_801A2774;
                // Consumes n and sets bit n&31 of 0x801B3FFC. For example, n = 8 sets 0x100, the
                // bit the step labelled 4330 waits on.
                L_801A2DAC:
                c.V1 = memory.ReadU32(c.S1);
                c.A0 = 0x801B0000;
                c.A0 = memory.ReadU32(c.A0 + 0x3FFC);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.V1 = memory.ReadU8(c.V1);
                c.V0 = 0x00000001;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V0 = c.V0 | c.A0;
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3FFC, c.V0);
                goto L_801A2774;
                // Clears the halfword at 0x801B3F8C, so the RBO6_CutsceneRun call near the top
                // stops on later calls.
                L_801A2DE0:
                c.At = 0x801B0000;
                memory.WriteU16(c.At + 0x3F8C, 0x00000000);
                goto L_801A2774;
                // Five operand bytes; while 0x801B3F4C is nonzero all five are skipped in one
                // move.
                L_801A2DF0:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 == 0) {
                    c.A1 = 0x00000001;
                }
                else {
                    c.A1 = 0x00000001;
                    c.V0 = memory.ReadU32(c.S1);
                    c.V0 = c.V0 + 0x5;
                    memory.WriteU32(c.S1, c.V0);
                    goto L_801A2774;
                }
                // The first four bytes are packed as in read_pointer and 0x00100000 is added,
                // giving A0. A1 = 1 and A2 = 0. A3 is the halfword at 0x80180870 + b4*2; for
                // example, b4 = 1 reads 0x80180872.
                c.V1 = memory.ReadU32(c.S1);
                c.A2 = 0x00000000;
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.T1 = memory.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2;
                memory.WriteU32(c.S1, c.V0);
                c.T0 = memory.ReadU8(c.V1 + 0x1);
                c.V0 = c.V1 + 0x3;
                memory.WriteU32(c.S1, c.V0);
                c.A3 = memory.ReadU8(c.V1 + 0x2);
                c.V0 = c.V1 + 0x4;
                memory.WriteU32(c.S1, c.V0);
                c.A0 = memory.ReadU8(c.V1 + 0x3);
                c.V0 = c.V1 + 0x5;
                memory.WriteU32(c.S1, c.V0);
                c.T2 = memory.ReadU8(c.V1 + 0x4);
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.T0;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A3;
                c.T1 = c.T1 << 4;
                c.T1 = c.T1 | c.A0;
                c.A0 = 0x00100000;
                c.A0 = c.T1 + c.A0;
                c.V0 = c.T2 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A3 = memory.ReadU16(c.At + 0x870);
                // 0x100, 0x30 and 0x48 go in the stack slots at SP+0x10, 0x14 and 0x18, where the
                // MIPS o32 convention places the fifth to seventh arguments.
                c.V0 = 0x00000100;
                memory.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 0x00000030;
                memory.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = 0x00000048;
                memory.WriteU32(c.SP + 0x18, c.V0);
                c.RA = 0x801A2EA8;
                SoTN_main.LoadTPage(c, m);
                goto L_801A2774;
                // Calls the function stored at 0x8003C7DC with A0 = (b0<<4) | b1, with no masking.
                // For example, b0 = 0x62 and b1 = 0x0F give 0x62F, the value passed directly by
                // the step labelled 4188.
                L_801A2EB0:
                c.V1 = memory.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.A2 = memory.ReadU8(c.V1);
                c.V0 = c.V1 + 0x2;
                memory.WriteU32(c.S1, c.V0);
                c.A0 = memory.ReadU8(c.V1 + 0x1);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3824);
                c.A1 = c.A2 << 4;
                c.A0 = c.A0 | c.A1;
                c.RA = 0x801A2EE4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L_801A2774;
                // Clears the three words that setup also clears: 0x801B3FFC, 0x801B3F4C and
                // 0x801B4000.
                L_801A2EEC:
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3FFC, 0x00000000);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3F4C, 0x00000000);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x4000, 0x00000000);
                goto L_801A2774;
                // Consumes n and clears bit n&31 of 0x801B3FFC.
                L_801A2F0C:
                c.V1 = memory.ReadU32(c.S1);
                c.V0 = c.V1 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                c.V1 = memory.ReadU8(c.V1);
                c.V0 = 0x00000001;
                c.V0 = c.V0 << ((int)c.V1 & 31);
                c.V1 = 0x801B0000;
                c.V1 = memory.ReadU32(c.V1 + 0x3FFC);
                c.V0 = ~c.V0;
                c.V0 = c.V0 & c.V1;
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x3FFC, c.V0);
                goto L_801A2774;
                // Like the handler labelled 2D60, it waits while bit n is clear, but once the bit
                // is set it only consumes n and leaves the bit set.
                L_801A2F48:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F50);
                c.V1 = memory.ReadU8(c.V0);
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3FFC);
                c.V0 = c.V0 >> ((int)c.V1 & 31);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto rewind_pointer;
                }
                c.V0 = memory.ReadU32(c.S1);
                c.V0 = c.V0 + 0x1;
                memory.WriteU32(c.S1, c.V0);
                goto L_801A2774;
                // Bytes of 25 or more. While 0x801B3F4C is nonzero they are passed over without
                // drawing or waiting.
                draw_glyph:
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 != 0) {
                    goto L_801A2774;
                }
                // Copies the byte at 0x801B3F67 into the wait counter 0x801B3F66, so every drawn
                // byte is followed by the delay the handler labelled 2890 stored.
                c.V0 = memory.ReadU8(c.S1 + 0x17);
                memory.WriteU8(c.S1 + 0x16, (byte)(c.V0));
                c.V0 = 0x00000020;
                // Byte 0x20 copies nothing; it only advances the halfword at 0x801B3F5A by 2 and
                // ends the call.
                if (c.V1 != c.V0) {
                    c.A0 = c.SP + 0x20;
                }
                else {
                    c.A0 = c.SP + 0x20;
                    c.V1 = 0x801B0000;
                    c.V1 = c.V1 + 0x3F5A;
                    c.V0 = memory.ReadU16(c.V1);
                    c.V0 = c.V0 + 0x0002;
                    memory.WriteU16(c.V1, (ushort)(c.V0));
                    goto L_801A3608;
                }
                // Builds a rectangle at SP+0x20: x = 0x380 + (byte&0xF)*2, y = 0xF0 +
                // (byte&0xF0)/2, width 2, height 8. For example, byte 0x41 gives x = 0x382 and y =
                // 0x110.
                c.V0 = c.A2 & 0xF;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + 0x380;
                memory.WriteU16(c.SP + 0x20, (ushort)(c.V0));
                c.V0 = c.A2 & 0xF0;
                c.V0 = c.V0 >> 1;
                c.A1 = 0x801B0000;
                c.A1 = (uint)(short)memory.ReadU16(c.A1 + 0x3F5A);
                c.V1 = 0x801B0000;
                c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x3F5E);
                c.V0 = c.V0 + 0xF0;
                memory.WriteU16(c.SP + 0x22, (ushort)(c.V0));
                c.V0 = 0x00000002;
                memory.WriteU16(c.SP + 0x24, (ushort)(c.V0));
                c.V0 = 0x00000008;
                memory.WriteU16(c.SP + 0x26, (ushort)(c.V0));
                // A1 is the signed halfword at 0x801B3F5A. A2 is the halfword at 0x801B3F5E times
                // 12 plus 0x180, sign-extended from 16 bits; for example, 2 gives 0x198.
                c.A2 = c.V1 << 1;
                c.A2 = c.A2 + c.V1;
                c.A2 = c.A2 << 2;
                c.A2 = c.A2 + 0x180;
                c.A2 = c.A2 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801A302C;
                // MoveImage gets the rectangle's address in A0 and the two coordinates in A1 and
                // A2.
                SoTN_main.MoveImage(c, m);
                // Advances 0x801B3F5A by 2 for each drawn byte and ends the call, so each drawn
                // byte uses at least one call.
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU16(c.V0 + 0x3F5A);
                c.V0 = c.V0 + 0x2;
                c.At = 0x801B0000;
                memory.WriteU16(c.At + 0x3F5A, (ushort)(c.V0));
                goto L_801A3608;
                // Calls RBO6_ScaleCutsceneAvatar with A0 = 2. While the signed halfword at
                // 0x801B3F60 is below 6 the step stays; otherwise the step is lowered by one.
                L_801A304C:
                c.A0 = 2;
                c.RA = 0x801A3054;
                RBO6_ScaleCutsceneAvatar(c, m);
                c.V0 = 0x801B0000;
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x3F60);
                c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L_801A3608;
                }
                c.V0 = memory.ReadU16(c.S2 + 0x2C);
                c.V0 = c.V0 - 0x1;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                goto L_801A3608;
                // Works on the record at 0x801B3F7C. Each call, +0x20 drops by 4, +0x2C rises by
                // 4, +0x16 drops by 6 and +0x2E rises by 6. Their partners at +0x08, +0x14, +0x0A
                // and +0x22 are overwritten with the same values. For example, 100 and 140 at
                // +0x20 and +0x2C become 76 and 164 after six calls.
                L_801A3080:
                c.S1 = 0x801B0000;
                c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
                c.V0 = memory.ReadU16(c.S1 + 0x20);
                c.A0 = memory.ReadU16(c.S1 + 0x2C);
                c.V1 = memory.ReadU16(c.S1 + 0x16);
                c.A1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 - 0x4;
                c.A0 = c.A0 + 0x4;
                c.V1 = c.V1 - 0x6;
                c.A1 = c.A1 + 0x6;
                memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x2C, (ushort)(c.A0));
                memory.WriteU16(c.S1 + 0x14, (ushort)(c.A0));
                memory.WriteU16(c.S1 + 0x16, (ushort)(c.V1));
                memory.WriteU16(c.S1 + 0xA, (ushort)(c.V1));
                memory.WriteU16(c.S1 + 0x2E, (ushort)(c.A1));
                memory.WriteU16(c.S1 + 0x22, (ushort)(c.A1));
                // 0x801B3F60 counts the calls. Only its low 16 bits are tested, and when they
                // reach 0 the step is set to 1.
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU16(c.V0 + 0x3F60);
                c.V0 = c.V0 - 0x1;
                c.At = 0x801B0000;
                memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V0 = 0x00000001;
                    goto L_801A3608;
                }
                c.V0 = 0x00000001;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                // The index at 0x801B3F84 becomes an address as index*52 + 0x80086FEC (shifts and
                // adds: 3x, 12x, 13x, 52x); for example, index 2 gives 0x80087054. The zero test
                // only catches a sum of exactly 0. Then +0x32 is cleared on that record and on
                // every record linked after it.
                c.V1 = 0x801B0000;
                c.V1 = memory.ReadU32(c.V1 + 0x3F84);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0) {
                    goto L_801A3608;
                }
                memory.WriteU16(c.S1 + 0x32, 0x00000000);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S1 = memory.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        goto L_801A3608;
                    }
                    memory.WriteU16(c.S1 + 0x32, 0x00000000);
                }
                // Mirror of the step labelled 3080: each call, +0x20 rises by 4, +0x2C drops by 4,
                // +0x16 rises by 6 and +0x2E drops by 6.
                L_801A3144:
                c.S1 = 0x801B0000;
                c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
                c.V0 = memory.ReadU16(c.S1 + 0x20);
                c.A0 = memory.ReadU16(c.S1 + 0x2C);
                c.V1 = memory.ReadU16(c.S1 + 0x16);
                c.A1 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 0x4;
                c.A0 = c.A0 - 0x4;
                c.V1 = c.V1 + 0x6;
                c.A1 = c.A1 - 0x6;
                memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x2C, (ushort)(c.A0));
                memory.WriteU16(c.S1 + 0x14, (ushort)(c.A0));
                memory.WriteU16(c.S1 + 0x16, (ushort)(c.V1));
                memory.WriteU16(c.S1 + 0xA, (ushort)(c.V1));
                memory.WriteU16(c.S1 + 0x2E, (ushort)(c.A1));
                memory.WriteU16(c.S1 + 0x22, (ushort)(c.A1));
                c.V1 = 0x801B0000;
                // Clamp: if the signed +0x14 is at least the halfword at 0x801B3F54 minus 2, +0x14
                // and +0x2C are set to that halfword minus 3. For example, with 0x50 at
                // 0x801B3F54, any value of 0x4E or more becomes 0x4D.
                c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x3F54);
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x14);
                c.A0 = c.V1;
                c.V1 = c.V1 - 0x2;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.A0 - 0x3;
                    memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                    memory.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                }
                // Counts 0x801B3F60 down and goes to check_done, which sets the step to 1 when the
                // low 16 bits reach 0.
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU16(c.V0 + 0x3F60);
                c.V0 = c.V0 - 0x1;
                c.At = 0x801B0000;
                memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                goto check_done;
                // Substep in the halfword at entity+0x2E: 0 sets up the linked records, 1 moves
                // them, 2 fades, and 3 or more does nothing. Substeps 0 and 1 end by incrementing
                // the substep.
                L_801A31DC:
                c.V1 = memory.ReadU16(c.S2 + 0x2E);
                c.A2 = 0x00000001;
                if (c.V1 == c.A2) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.A0 = 0x00000002;
                            goto spawn_lines;
                        }
                        c.A0 = 0x00000002;
                        goto L_801A3608;
                    }
                    c.V0 = 0x00000002;
                    if (c.V1 != c.V0) {
                        goto L_801A3608;
                    }
                    goto fade_step;
                    // Sets 0x801B4000 to 1, then calls the function stored at 0x8003C7B8 with A0 =
                    // 2 and A1 = 0x48. The result is sign-extended from 16 bits, and -1 sends the
                    // entity to destroy, skipping the writes in clear_state.
                    spawn_lines:
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 0x3848);
                    c.At = 0x801B0000;
                    memory.WriteU32(c.At + 0x4000, c.A2);
                    c.A1 = 0x00000048;
                    c.RA = 0x801A3230;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.V1 != c.V0) {
                        c.V0 = c.V1 << 1;
                    }
                    else {
                        c.V0 = c.V1 << 1;
                        c.A0 = c.S2;
                        goto destroy;
                    }
                    // The returned index is kept at 0x801B3F80 and turned into an address as
                    // index*52 + 0x80086FEC, as in the step labelled 3080.
                    c.A2 = 0x801B0000;
                    c.A2 = c.A2 + 0x3F80;
                    memory.WriteU32(c.A2, c.V1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S1 = c.V0 + c.V1;
                    if (c.S1 == 0) {
                        c.A0 = 0x00000000;
                        goto next_substep;
                    }
                    // For each record i, counting from 0: bytes +0x04 and +0x10 get 0x7F; bytes
                    // +0x05, +0x06, +0x11 and +0x12 get 0; +0x08 and +0x14 get 0xF7; +0x26 gets
                    // 0x1FE; +0x32 gets 0. +0x0A and +0x16 get the halfword at 0x801B3F58 (T1)
                    // plus i, +0x2C gets 0xF70, and +0x20 gets halfword i of the table at
                    // 0x8018087C. The loop stops at a zero link, so the list sets the count.
                    c.A0 = 0x00000000;
                    c.A1 = 0x0000007F;
                    c.V1 = 0x000000F7;
                    c.T1 = c.A2 - 0x28;
                    c.T0 = 0x000001FE;
                    c.A3 = 0x80180000;
                    c.A3 = c.A3 + 0x87C;
                    c.A2 = 0x00000F70;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        memory.WriteU8(c.S1 + 0x10, (byte)(c.A1));
                        memory.WriteU8(c.S1 + 0x4, (byte)(c.A1));
                        memory.WriteU8(c.S1 + 0x11, 0x00000000);
                        memory.WriteU8(c.S1 + 0x5, 0x00000000);
                        memory.WriteU8(c.S1 + 0x12, 0x00000000);
                        memory.WriteU8(c.S1 + 0x6, 0x00000000);
                        memory.WriteU16(c.S1 + 0x14, (ushort)(c.V1));
                        memory.WriteU16(c.S1 + 0x8, (ushort)(c.V1));
                        c.V0 = memory.ReadU16(c.T1);
                        memory.WriteU16(c.S1 + 0x26, (ushort)(c.T0));
                        memory.WriteU16(c.S1 + 0x32, 0x00000000);
                        c.V0 = c.A0 + c.V0;
                        memory.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                        memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
                        // Shifting left 16 then arithmetic right 15 gives i sign-extended from 16
                        // bits and doubled, the byte offset of halfword i. For example, i = 2
                        // reads 0x80180880.
                        c.V0 = c.A0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.A3;
                        c.V0 = memory.ReadU16(c.V0);
                        memory.WriteU16(c.S1 + 0x2C, (ushort)(c.A2));
                        memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                        c.S1 = memory.ReadU32(c.S1);
                        if (c.S1 == 0) {
                            break;
                        }
                        c.A0 = c.A0 + 0x1;
                    }
                    c.A0 = c.A0 + 0x1;
                    goto next_substep;
                }
                // Substep 1. For each record, +0x2C drops by +0x20, and +0x20 then grows by 2, so
                // the drop speeds up every call.
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F80);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S1 = c.V1 + c.V0;
                if (c.S1 == 0) {
                    c.A0 = 0x00000000;
                }
                else {
                    c.A0 = 0x00000000;
                    c.A1 = 0x00000004;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU16(c.S1 + 0x2C);
                        c.V1 = memory.ReadU16(c.S1 + 0x20);
                        c.V0 = c.V0 - c.V1;
                        memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                        c.V0 = memory.ReadU16(c.S1 + 0x20);
                        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x2C);
                        c.V0 = c.V0 + 0x2;
                        if ((int)c.V1 >= 0) {
                            memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                        }
                        else {
                            memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                            // Adding 15 before the arithmetic shift makes negative values round
                            // toward zero, like a signed divide by 16.
                            c.V1 = c.V1 + 0xF;
                        }
                        // +0x08 gets +0x2C divided by 16. For example, 0xF60 gives 0xF6. Any
                        // result below 5 is replaced by 4; for example, -20 gives -1 and is stored
                        // as 4. A result of 5 or more sets A0 to 1, which keeps the substep for
                        // another call.
                        c.V0 = (uint)((int)c.V1 >> 4);
                        memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
                        c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                        if (c.V0 != 0) {
                            memory.WriteU16(c.S1 + 0x8, (ushort)(c.A1));
                        }
                        else {
                            c.A0 = 0x00000001;
                        }
                        c.S1 = memory.ReadU32(c.S1);
                    } while (c.S1 != 0);
                }
                // Once every record is below the limit, passes the word at 0x801B3F80 to the
                // function stored at 0x8003C7B4 and sets that word to 0xFFFFFFFF. Then +0x32 of
                // the first and second records linked after the one at 0x801B3F7C get 0x11 and
                // 0x51.
                c.V0 = c.A0 << 16;
                if (c.V0 != 0) {
                    goto L_801A3608;
                }
                c.S0 = 0x801B0000;
                c.S0 = c.S0 + 0x3F80;
                c.A0 = memory.ReadU32(c.S0);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801A33C0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.S1 = 0x801B0000;
                c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
                c.V0 = 0xFFFFFFFF;
                memory.WriteU32(c.S0, c.V0);
                c.S1 = memory.ReadU32(c.S1);
                c.V0 = 0x00000011;
                memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                c.S1 = memory.ReadU32(c.S1);
                c.V0 = 0x00000051;
                memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                next_substep:
                c.V0 = memory.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + 0x1;
                memory.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
                goto L_801A3608;
                // Substep 2 works on the first record linked after the one at 0x801B3F7C. It tests
                // byte +0x04 but subtracts 0x10 from byte +0x28, and writes the result to +0x04,
                // +0x10, +0x1C and +0x28. If +0x04 is below 0x10, all four are zeroed instead. For
                // example, 0x40 in both becomes 0x30.
                fade_step:
                c.S1 = 0x801B0000;
                c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
                c.S1 = memory.ReadU32(c.S1);
                c.V0 = memory.ReadU8(c.S1 + 0x4);
                c.V0 = (c.V0 < 0x10) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = 0x00000000;
                }
                else {
                    c.A0 = 0x00000000;
                    memory.WriteU8(c.S1 + 0x28, 0x00000000);
                    memory.WriteU8(c.S1 + 0x1C, 0x00000000);
                    memory.WriteU8(c.S1 + 0x10, 0x00000000);
                    memory.WriteU8(c.S1 + 0x4, 0x00000000);
                    goto fade_blue;
                }
                c.V0 = memory.ReadU8(c.S1 + 0x28);
                c.A0 = 0x00000001;
                c.V0 = c.V0 - 0x10;
                memory.WriteU8(c.S1 + 0x28, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x1C, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x10, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x4, (byte)(c.V0));
                // While byte +0x06 is below 0x7F, byte +0x12 plus 8 is written to +0x06 and +0x12;
                // otherwise both get 0x7F. For example, 0x7C goes to 0x84 and then snaps to 0x7F
                // on the next call.
                fade_blue:
                c.V0 = memory.ReadU8(c.S1 + 0x6);
                c.V0 = (c.V0 < 0x7F) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 0x0000007F;
                }
                else {
                    c.V0 = 0x0000007F;
                    c.V0 = memory.ReadU8(c.S1 + 0x12);
                    c.A0 = 0x00000001;
                    c.V0 = c.V0 + 8;
                }
                memory.WriteU8(c.S1 + 0x12, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x6, (byte)(c.V0));
                // On the next record, if byte +0x04 is at least 0x10, byte +0x06 minus 0x0F is
                // written to +0x04, +0x05 and +0x06; otherwise all three get 0x10. A0 becomes 1
                // only on the paths that still change a value.
                c.S1 = memory.ReadU32(c.S1);
                c.V0 = memory.ReadU8(c.S1 + 0x4);
                c.V0 = (c.V0 < 0x10) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0x00000010;
                }
                else {
                    c.V0 = 0x00000010;
                    c.V0 = memory.ReadU8(c.S1 + 0x6);
                    c.A0 = 0x00000001;
                    c.V0 = c.V0 - 0x0F;
                }
                memory.WriteU8(c.S1 + 0x6, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x5, (byte)(c.V0));
                memory.WriteU8(c.S1 + 0x4, (byte)(c.V0));
                // Shared with the step labelled 3144: when the low 16 bits tested are zero, the
                // step becomes 1.
                c.V0 = c.A0 << 16;
                check_done:
                if (c.V0 != 0) {
                    c.V0 = 0x00000001;
                    goto L_801A3608;
                }
                c.V0 = 0x00000001;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                goto L_801A3608;
                // The counter at 0x801B3F60 is decremented first. While the signed result is 12 or
                // more, byte +0x0C two links after the record at 0x801B3F7C drops by 0x14 (adding
                // 0xEC wraps in a byte) when the counter is even, and by 0x15 when it is odd. For
                // example, 0x18 becomes 0x17, which is odd, so 0xF6 becomes 0xE1.
                L_801A34C4:
                c.S1 = 0x801B0000;
                c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU16(c.V0 + 0x3F60);
                c.S1 = memory.ReadU32(c.S1);
                c.V0 = c.V0 - 0x1;
                c.At = 0x801B0000;
                memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V1 < 12) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S1 = memory.ReadU32(c.S1);
                    c.V1 = memory.ReadU8(c.S1 + 0xC);
                    c.V0 = c.V1 + 0xEC;
                    memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
                    c.V0 = 0x801B0000;
                    c.V0 = memory.ReadU16(c.V0 + 0x3F60);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 - 0x15;
                        goto L_801A3608;
                    }
                    c.V0 = c.V1 - 0x15;
                    memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
                    goto L_801A3608;
                }
                // For counter values from 1 to 11, or negative, +0x22 and +0x2E of the first
                // linked record get +0x2E minus 6. At 0 the step becomes 1 and that record's +0x32
                // gets 8. Both paths then set +0x32 of the second record to 8.
                if (c.V1 != 0) {
                    c.V0 = 0x00000001;
                }
                else {
                    c.V0 = 0x00000001;
                    memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                    c.V0 = 0x00000008;
                    memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                    goto hide_next;
                }
                c.V0 = memory.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 - 0x6;
                memory.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
                hide_next:
                c.S1 = memory.ReadU32(c.S1);
                c.V0 = 0x00000008;
                memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                goto L_801A3608;
                // Final step. Clears 0x8003C704, which setup set to 1. If entity+0x30 is nonzero,
                // it stores byte 1 at 0x8003BECD and ORs 0x00400000 into 0x8003CB04; if zero, it
                // ORs in 0x00200000 instead. Then the entity is destroyed.
                L_801A356C:
                c.V0 = memory.ReadU16(c.S2 + 0x30);
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x38FC, 0x00000000);
                if (c.V0 == 0) {
                    c.V0 = 0x00000001;
                    goto set_flag_b;
                }
                c.V0 = 0x00000001;
                c.A0 = 0x80040000;
                c.A0 = c.A0 - 0x34FC;
                c.At = 0x80040000;
                memory.WriteU8(c.At - 0x4133, (byte)(c.V0));
                c.V0 = memory.ReadU32(c.A0);
                c.V1 = 0x00400000;
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.A0, c.V0);
                goto clear_state;
                // Reached from the loop head: counts one call of the wait down and ends the call.
                wait_tick:
                c.V0 = memory.ReadU8(c.S4);
                c.V0 = c.V0 - 0x1;
                memory.WriteU8(c.S4, (byte)(c.V0));
                goto L_801A3608;
                // Used by the handlers labelled 2D60 and 2F48, which consumed the opcode but not
                // its operand. Subtracting 1 puts the pointer back on the opcode so the test runs
                // again next call.
                rewind_pointer:
                c.V1 = 0x801B0000;
                c.V1 = c.V1 + 0x3F50;
                c.V0 = memory.ReadU32(c.V1);
                c.V0 = c.V0 - 0x1;
                memory.WriteU32(c.V1, c.V0);
                goto L_801A3608;
                set_flag_b:
                c.V0 = 0x80040000;
                c.V0 = c.V0 - 0x34FC;
                c.V1 = memory.ReadU32(c.V0);
                c.A0 = 0x00200000;
                c.V1 = c.V1 | c.A0;
                memory.WriteU32(c.V0, c.V1);
                // Clears the word at 0x80097420 and the word at 0x8003C73C, which setup set to 2
                // when entity+0x30 was nonzero. Then falls into destroy.
                clear_state:
                c.A0 = c.S2;
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7420, 0x00000000);
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x38C4, 0x00000000);
                // A0 holds the entity on both paths that reach here: after clear_state and after a
                // failed allocation in spawn_lines.
                destroy:
                c.RA = 0x801A3608;
                DestroyEntity_rbo6(c, m);
            }
            // Common exit: reloads RA and S0 to S4 from the frame and releases its 0x48 bytes.
            L_801A3608:
            c.RA = memory.ReadU32(c.SP + 0x44);
            c.S4 = memory.ReadU32(c.SP + 0x40);
            c.S3 = memory.ReadU32(c.SP + 0x3C);
            c.S2 = memory.ReadU32(c.SP + 0x38);
            c.S1 = memory.ReadU32(c.SP + 0x34);
            c.S0 = memory.ReadU32(c.SP + 0x30);
            c.SP = c.SP + 0x48;
            return;
            // Calls the function stored at 0x8003C7B8 with A0 = 3 and A1 = 1, sign-extending the
            // result from 16 bits. Only a result other than -1 runs the setup block. The bit set
            // after the block is set either way.
            L_801A4188:
            c.A0 = 0x00000003;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x00000001;
            c.RA = 0x801A41A0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S0 != c.V0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x4F8;
                c.RA = 0x801A41C4;
                RBO6_InitializeEntity(c, m);
                // The index becomes a record address as index*52 + 0x80086FEC, in A1.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A1 = c.V0 + c.V1;
                c.V0 = 0x00000001;
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7400, c.V0);
                // On the record at S1: +0x64 gets the index, +0x54 and +0x7C are cleared and +0x34
                // gains 0x00800000. The word at 0x80097400 is set to 1 and the word at 0x8003C8B8
                // is cleared.
                c.V0 = memory.ReadU32(c.S1 + 0x34);
                c.V1 = 0x00800000;
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x3748, 0x00000000);
                memory.WriteU32(c.S1 + 0x64, c.S0);
                memory.WriteU16(c.S1 + 0x54, 0x00000000);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S1 + 0x34, c.V0);
                // Fills the allocated record: +0x14 and +0x2C get 0x100, +0x0A and +0x16 get 4,
                // +0x22 and +0x2E get 0xE8, and +0x08 and +0x20 get 0. The twelve bytes at
                // +0x04..06, +0x10..12, +0x1C..1E and +0x28..2A get 0x80, +0x26 gets 0x1F8 and
                // +0x32 gets 0x35.
                c.V0 = 0x00000100;
                memory.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
                memory.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
                c.V0 = 0x00000004;
                memory.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
                memory.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
                c.V0 = 0x000000E8;
                memory.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
                memory.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
                c.V0 = 0x00000080;
                memory.WriteU8(c.A1 + 0x2A, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x1E, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x12, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x6, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x29, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x1D, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x11, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x5, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x28, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
                memory.WriteU8(c.A1 + 0x4, (byte)(c.V0));
                c.V0 = 0x000001F8;
                memory.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                c.V0 = 0x00000035;
                memory.WriteU16(c.A1 + 0x20, 0x00000000);
                memory.WriteU16(c.A1 + 0x8, 0x00000000);
                memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x7C, 0x00000000);
                // Calls the same function the stream handler labelled 2EB0 uses, stored at
                // 0x8003C7DC, with A0 = 0x62F.
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x0000062F;
                c.RA = 0x801A4298;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // Bit 0x00010000 is ORed into +0x34 whether or not the allocation succeeded.
            c.V0 = memory.ReadU32(c.S1 + 0x34);
            c.V1 = 0x00010000;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34, c.V0);
            goto epilogue;
            // Increments the counter at +0x7C and finds the record stored at +0x64. At 9 or more
            // it advances the step at +0x2C, writes 8 to the record's +0x32 and destroys the
            // record at S1. Below 9, odd counts write 8 and even counts write 0x35, so the value
            // alternates; for example, 1→8, 2→0x35 and 3→8.
            L_801A42AC:
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            c.V0 = memory.ReadU16(c.S1 + 0x7C);
            c.V1 = memory.ReadU32(c.S1 + 0x64);
            c.A2 = c.V0 + 0x1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            memory.WriteU16(c.S1 + 0x7C, (ushort)(c.A2));
            c.V1 = memory.ReadU16(c.S1 + 0x7C);
            c.V1 = (c.V1 < 9) ? 1u : 0u;
            if (c.V1 != 0) {
                c.A1 = c.V0 + c.A0;
            }
            else {
                c.A1 = c.V0 + c.A0;
                c.V0 = memory.ReadU16(c.S1 + 0x2C);
                c.A0 = c.S1;
                c.V0 = c.V0 + 0x1;
                memory.WriteU16(c.A0 + 0x2C, (ushort)(c.V0));
                c.V0 = 0x00000008;
                memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                c.RA = 0x801A4308;
                DestroyEntity_rbo6(c, m);
                goto epilogue;
            }
            c.V0 = c.A2 & 1;
            if (c.V0 == 0) {
                c.V0 = 0x00000008;
            }
            else {
                c.V0 = 0x00000008;
                memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                goto epilogue;
            }
            c.V0 = 0x00000035;
            memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            goto epilogue;
            // Waits until bit 0x100 of 0x801B3FFC is set, which a stream byte n = 8 handled at the
            // label 2DAC does. Then it clears 0x80097420 and +0x7C and advances the step.
            L_801A4330:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3FFC);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                goto epilogue;
            }
            c.At = 0x80090000;
            memory.WriteU32(c.At + 0x7420, 0x00000000);
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            memory.WriteU16(c.S1 + 0x7C, 0x00000000);
            goto advance_step;
            // Advances the step, zeroes the twelve bytes of the record and sets +0x32 to 0x35.
            // This leaves the bytes at 0 for the next step to raise.
            L_801A435C:
            c.V1 = memory.ReadU32(c.S1 + 0x64);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x6FEC;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A1 = c.V0 + c.A0;
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x00000035;
            c.V1 = c.V1 + 0x1;
            memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V1));
            memory.WriteU8(c.A1 + 0x2A, 0x00000000);
            memory.WriteU8(c.A1 + 0x1E, 0x00000000);
            memory.WriteU8(c.A1 + 0x12, 0x00000000);
            memory.WriteU8(c.A1 + 0x6, 0x00000000);
            memory.WriteU8(c.A1 + 0x29, 0x00000000);
            memory.WriteU8(c.A1 + 0x1D, 0x00000000);
            memory.WriteU8(c.A1 + 0x11, 0x00000000);
            memory.WriteU8(c.A1 + 0x5, 0x00000000);
            memory.WriteU8(c.A1 + 0x28, 0x00000000);
            memory.WriteU8(c.A1 + 0x1C, 0x00000000);
            memory.WriteU8(c.A1 + 0x10, 0x00000000);
            memory.WriteU8(c.A1 + 0x4, 0x00000000);
            memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            goto epilogue;
            // Each call writes byte +0x2A plus 1 into all twelve bytes. When the read-back byte
            // +0x04 reaches 0xFF, +0x32 gets 4 and the step advances; starting from 0 this takes
            // 255 calls.
            L_801A43C8:
            c.V1 = memory.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = memory.ReadU8(c.A1 + 0x2A);
            c.V0 = c.V0 + 0x1;
            memory.WriteU8(c.A1 + 0x4, (byte)(c.V0));
            c.V1 = memory.ReadU8(c.A1 + 0x4);
            memory.WriteU8(c.A1 + 0x2A, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1E, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x29, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1D, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x11, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
            c.V0 = 0x000000FF;
            if (c.V1 != c.V0) {
                c.V0 = 0x00000004;
                goto epilogue;
            }
            c.V0 = 0x00000004;
            memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            // Shared by the steps labelled 4330 and 43C8: stores V0 + 1 as the new step at +0x2C.
            advance_step:
            c.V0 = c.V0 + 0x1;
            memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            goto epilogue;
            // Each call writes byte +0x2A minus 4 into the bytes. The step ends once byte +0x04 is
            // below 5; for example, starting from 0xFF it reaches 0x03 after 63 calls.
            L_801A4454:
            c.V1 = memory.ReadU32(c.S1 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = memory.ReadU8(c.A1 + 0x2A);
            c.V0 = c.V0 - 0x4;
            memory.WriteU8(c.A1 + 0x4, (byte)(c.V0));
            c.V1 = memory.ReadU8(c.A1 + 0x4);
            memory.WriteU8(c.A1 + 0x2A, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1E, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x29, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1D, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x11, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
            c.V1 = (c.V1 < 0x05) ? 1u : 0u;
            if (c.V1 == 0) {
                memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
            }
            else {
                // Finishing writes: 0x8003C8B8 = 1 (cleared at 4188) and 0x80097400 = 0 (set at
                // 4188). 0x800978B4 gets 5 if the word at 0x8003C760 is below 0x737 unsigned, else
                // 3. Then 0x8003C734 = 9, 0x80073060 = 0, and the step advances.
                memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
                c.V1 = 0x80040000;
                c.V1 = memory.ReadU32(c.V1 - 0x38A0);
                c.V0 = 0x00000001;
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x3748, c.V0);
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7400, 0x00000000);
                c.V1 = (c.V1 < 0x737) ? 1u : 0u;
                if (c.V1 != 0) {
                    c.V0 = 0x00000005;
                }
                else {
                    c.V0 = 0x00000005;
                    c.V0 = 0x00000003;
                }
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x78B4, c.V0);
                c.V1 = memory.ReadU16(c.S1 + 0x2C);
                c.V0 = 0x00000009;
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x38CC, c.V0);
                c.At = 0x80070000;
                memory.WriteU32(c.At + 0x3060, 0x00000000);
                c.V1 = c.V1 + 0x1;
                memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V1));
            }
            // Reloads RA, S1 and S0 from SP+0x18, 0x14 and 0x10 and releases 0x20 bytes of stack.
            epilogue:
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }
}
