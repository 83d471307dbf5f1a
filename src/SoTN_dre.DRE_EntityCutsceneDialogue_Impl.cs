using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using System.Numerics;
using static Recompiled.SoTN_main;
using static Recompiled.SoTN_dre;

namespace Recompiled {
    public static partial class SoTN_dre {
#if false // Left out of the build (see README): needs DrawCutsceneActorName_dre, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DRE_EntityCutsceneDialogue_Impl(CpuContext c, IMemory m) {
            // ScriptLoop is the address of the opcode fetch. Finish is the address of the
            // register-restore epilogue, so setting next to it ends this call.
            const uint ScriptLoop = 2149143352u;
            const uint Finish = 2149147064u;
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 56u, c.S2);
            // S2 holds the entity for the whole call, because A0 is reused as an argument register
            // by every call below.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 68u, c.RA);
            a.WriteU32(c.SP + 64u, c.S4);
            a.WriteU32(c.SP + 60u, c.S3);
            a.WriteU32(c.SP + 52u, c.S1);
            a.WriteU32(c.SP + 48u, c.S0);
            c.V0 = a.ReadU16(c.S2 + 44u);
            if (c.V0 != 0u) {
                c.V0 = 2149187584u;
                c.V0 = a.ReadU32(c.V0 + 16264u);
                // The skip test needs word 16264 nonzero and word 16084 still zero, so it does not
                // run once 16084 is set.
                if (c.V0 != 0u) {
                    c.V0 = 2149187584u;
                    c.V0 = a.ReadU32(c.V0 + 16084u);
                    if (c.V0 == 0u) {
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 16928u);
                        // When the word at 2147745792-16928 is nonzero, this block is bypassed and
                        // V0 still holds that nonzero word. CutsceneSkip_dre then runs without the
                        // input-bit test.
                        if (c.V0 == 0u) {
                            c.V0 = a.ReadU16(c.S2 + 48u);
                            // Entity+48 chooses the tested bit: 8192 when nonzero, 4096 when zero.
                            // The end handler at 2149146928 sets these same bits in the same word.
                            if (c.V0 != 0u) {
                                c.V0 = 2147745792u;
                                c.V0 = a.ReadU32(c.V0 - 13564u);
                                c.V0 = c.V0 & 8192u;
                            } else {
                                c.V0 = 2147745792u;
                                c.V0 = a.ReadU32(c.V0 - 13564u);
                                c.V0 = c.V0 & 4096u;
                            }
                            c.A0 = c.S2;
                        }
                        if (c.V0 != 0u) {
                            c.RA = 2149142948u;
                            CutsceneSkip_dre(c, m);
                        }
                    }
                }
                // The step is read again after the skip call. The hook at 2149141584 runs only
                // while the step and halfword 16148 are both nonzero; opcode 2149145004 clears
                // 16148.
                c.V0 = a.ReadU16(c.S2 + 44u);
                if (c.V0 != 0u) {
                    c.V0 = 2149187584u;
                    c.V0 = a.ReadU16(c.V0 + 16148u);
                    if (c.V0 != 0u) {
                        c.RA = 2149142992u;
                        Dispatcher.Call(c, m, 2149141584u);
                    }
                }
            }

            uint next;
            // Steps 0 to 7 index an 8-entry table of 4-byte addresses at 2149122048+6204. Step 3,
            // for example, reads 2149122048+6216. A step of 8 or more runs no handler and goes
            // straight to the epilogue.
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                next = Finish;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 6204u);
                next = c.V0;
            }

            // each pass runs one jump-table target until the routine is finished
            while (next != Finish) {
                switch (next) {
                    case 2149143036u: {
                        // scriptIdle is true only when byte 2147745792-16704, word
                        // 2147745792-13920 and word 2148073472+30996 are all zero.
                        bool scriptIdle = false;
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU8(c.V0 - 16704u);
                        if (c.V0 == 0u) {
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 13920u);
                            if (c.V0 == 0u) {
                                c.V0 = 2148073472u;
                                c.V0 = a.ReadU32(c.V0 + 30996u);
                                scriptIdle = c.V0 == 0u;
                            }
                        }
                        c.V0 = a.ReadU16(c.S2 + 48u);
                        // With entity+48 zero, the entity is destroyed unless all three of those
                        // values are zero.
                        if (c.V0 == 0u && !scriptIdle) {
                            c.A0 = c.S2;
                            c.RA = 2149147064u;
                            DestroyEntity_dre(c, m);
                            next = Finish;
                            break;
                        }
                        // Entity+48 also picks the script: 2149056512+7013 when nonzero,
                        // 2149056512+5832 when zero.
                        if (c.V0 != 0u) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 7013u;
                        } else {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 5832u;
                        }
                        c.RA = 2149143168u;
                        SetCutsceneScript_dre(c, m);
                        // Only the low byte of the result is tested. Zero leaves the step at 0, so
                        // setup is tried again next frame.
                        c.T1 = c.V0 & 255u;
                        if (c.T1 == 0u) {
                            c.A0 = 8388608u;
                        } else {
                            // On success this clears flag words 16260, 16264 and 16084, and sets
                            // the word at 2147745792-14588 to 1 (the end handler clears it). It
                            // also ORs 0x800000 | 0x2000 into entity+52, advances the step to 1
                            // and copies word 16144 into entity+100.
                            c.A0 = 8388608u;
                            c.A0 = c.A0 | 8192u;
                            c.V0 = a.ReadU32(c.S2 + 52u);
                            c.V1 = 1u;
                            c.At = 2149187584u;
                            a.WriteU32(c.At + 16260u, 0u);
                            c.At = 2149187584u;
                            a.WriteU32(c.At + 16264u, 0u);
                            c.At = 2149187584u;
                            a.WriteU32(c.At + 16084u, 0u);
                            c.At = 2147745792u;
                            a.WriteU32(c.At - 14588u, c.V1);
                            c.V0 = c.V0 | c.A0;
                            a.WriteU32(c.S2 + 52u, c.V0);
                            c.V0 = a.ReadU16(c.S2 + 44u);
                            c.V1 = 2149187584u;
                            c.V1 = a.ReadU32(c.V1 + 16144u);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                            a.WriteU32(c.S2 + 100u, c.V1);
                        }
                        // The three values are read again after the script call. 16084 is set to 1
                        // unless all three are zero, which starts the no-wait mode described at
                        // ScriptLoop. This runs whether or not setup succeeded, after the success
                        // block cleared 16084.
                        bool markSkip = true;
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU8(c.V0 - 16704u);
                        if (c.V0 == 0u) {
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 13920u);
                            if (c.V0 == 0u) {
                                c.V0 = 2148073472u;
                                c.V0 = a.ReadU32(c.V0 + 30996u);
                                markSkip = c.V0 != 0u;
                            }
                        }
                        c.V0 = 1u;
                        if (markSkip) {
                            c.At = 2149187584u;
                            a.WriteU32(c.At + 16084u, c.V0);
                        }
                        next = Finish;
                        break;
                    }
                    case 2149143332u: {
                        // Step 1 rebuilds the working registers on every call: S4 = 16110 (wait
                        // byte), S1 = 16088 (script pointer), S0 = 16098 (cursor x), S3 = 16092.
                        // Handlers below address fields relative to these, e.g. S3+4 = 16096,
                        // S3+12 = 16104 (frame counter), S3+40 = 16132 (list pointer).
                        c.S4 = 2149187584u;
                        c.S4 = c.S4 + 16110u;
                        c.S1 = c.S4 - 22u;
                        c.S0 = c.S4 - 12u;
                        c.S3 = c.S4 - 18u;
                        next = ScriptLoop;
                        break;
                    }
                    case ScriptLoop: {
                        // Polled on every fetch, because one call can consume many opcodes before
                        // it returns.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU8(c.S4);
                        // A nonzero wait byte at 16110 ends the frame after one decrement, but
                        // only while 16084 is zero. When 16084 is set the wait is ignored and the
                        // script keeps running in the same call.
                        if (c.V0 != 0u) {
                            c.V0 = 2149187584u;
                            c.V0 = a.ReadU32(c.V0 + 16084u);
                            if (c.V0 == 0u) {
                                c.V0 = a.ReadU8(c.S4);
                                c.V0 = c.V0 - 1u;
                                a.WriteU8(c.S4, (byte)c.V0);
                                next = Finish;
                                break;
                            }
                        }
                        c.V0 = a.ReadU32(c.S1);
                        // The script pointer is the word at 16088 (S1). Offsets like 16088 here
                        // are from 2149187584 unless another base is named. The pointer moves past
                        // the opcode before the handler runs, so handlers read operands from the
                        // new pointer. A handler that retries next frame subtracts 1 so the
                        // pointer is back on the opcode.
                        c.V1 = c.V0 + 1u;
                        a.WriteU32(c.S1, c.V1);
                        c.A2 = a.ReadU8(c.V0);
                        c.V1 = c.A2 & 65535u;
                        // Bytes below 25 are opcodes, looked up in a 25-entry table of 4-byte
                        // addresses at 2149122048+6236. That table starts right after the 8-entry
                        // step table. Bytes of 25 and up are characters.
                        c.V0 = (uint)(c.V1 < 25u ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 << 2;
                            c.At = 2149122048u;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At + 6236u);
                            // Table entries that are also step-handler addresses are not run
                            // inline. The dispatcher takes them and this call returns at once.
                            switch (c.V0) {
                                case 2149143036u:
                                case 2149143332u:
                                case 2149145624u:
                                case 2149145676u:
                                case 2149145872u:
                                case 2149146024u:
                                case 2149146760u:
                                case 2149146928u:
                                    Dispatcher.Call(c, m, c.V0);
                                    return;
                            }
                            next = c.V0;
                            break;
                        }
                        c.V0 = c.V1 << 2;
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        // While 16084 is set, a character is consumed without being drawn and
                        // without reloading the wait, and the loop goes straight on.
                        if (c.V0 != 0u) {
                            next = ScriptLoop;
                            break;
                        }
                        // Every drawn character reloads the wait byte 16110 (S1+22) from the speed
                        // byte 16111 (S1+23), which opcode 2149143636 sets.
                        c.V0 = a.ReadU8(c.S1 + 23u);
                        a.WriteU8(c.S1 + 22u, (byte)c.V0);
                        c.V0 = 32u;
                        c.A0 = c.SP + 32u;
                        // A space (byte 32) only moves the cursor at 16098 by 2. Nothing is
                        // copied, but it still ends the frame.
                        if (c.V1 == c.V0) {
                            c.V1 = 2149187584u;
                            c.V1 = c.V1 + 16098u;
                            c.V0 = a.ReadU16(c.V1);
                            c.V0 = c.V0 + 2u;
                            a.WriteU16(c.V1, (ushort)c.V0);
                            next = Finish;
                            break;
                        }
                        // The source rectangle at SP+32 is x = (ch & 15)*2 + 896, y = (ch & 240)/2
                        // + 240, width 2, height 8. For byte 65: x = 1*2 + 896 = 898 and y = 64/2
                        // + 240 = 272.
                        c.V0 = c.A2 & 15u;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + 896u;
                        a.WriteU16(c.SP + 32u, (ushort)c.V0);
                        c.V0 = c.A2 & 240u;
                        c.V0 = c.V0 >> 1;
                        c.A1 = 2149187584u;
                        c.A1 = (uint)(short)a.ReadU16(c.A1 + 16098u);
                        c.V1 = 2149187584u;
                        c.V1 = (uint)(short)a.ReadU16(c.V1 + 16102u);
                        c.V0 = c.V0 + 240u;
                        a.WriteU16(c.SP + 34u, (ushort)c.V0);
                        c.V0 = 2u;
                        a.WriteU16(c.SP + 36u, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU16(c.SP + 38u, (ushort)c.V0);
                        c.A2 = c.V1 << 1;
                        c.A2 = c.A2 + c.V1;
                        c.A2 = c.A2 << 2;
                        c.A2 = c.A2 + 384u;
                        c.A2 = c.A2 << 16;
                        c.A2 = (uint)((int)c.A2 >> 16);
                        c.RA = 2149145592u;
                        SoTN_main.MoveImage(c, m);
                        // The cursor advances by 2 per glyph, the width of the source rectangle.
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU16(c.V0 + 16098u);
                        c.V0 = c.V0 + 2u;
                        c.At = 2149187584u;
                        a.WriteU16(c.At + 16098u, (ushort)c.V0);
                        next = Finish;
                        break;
                    }
                    case 2149143452u: {
                        c.V0 = 7u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        next = Finish;
                        break;
                    }
                    case 2149143464u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        if (c.V0 != 0u) {
                            next = ScriptLoop;
                            break;
                        }
                        // Carriage return: cursor 16098 goes back to the line start kept at 16100.
                        c.V0 = a.ReadU16(c.S0 + 8u);
                        c.V1 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 & 1u;
                        a.WriteU16(c.S0, (ushort)c.V1);
                        // Until bit 0 of 16106 is set, each new line also moves 16094 by 12.
                        if (c.V0 == 0u) {
                            c.V0 = a.ReadU16(c.S0 - 4u);
                            c.V0 = c.V0 + 12u;
                            a.WriteU16(c.S0 - 4u, (ushort)c.V0);
                        }
                        // The line index at 16102 counts up and wraps to 0 on reaching 5, so it
                        // stays in 0 to 4.
                        c.V0 = a.ReadU16(c.S0 + 4u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 4u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                        if (c.V0 == 0u) {
                            a.WriteU16(c.S0 + 4u, (ushort)0);
                        }
                        c.RA = 2149143568u;
                        CutsceneUnk4_dre(c, m);
                        c.V1 = a.ReadU16(c.S0 + 8u);
                        c.V0 = c.V1 & 1u;
                        // Before bit 0 of 16106 is set, a new line index below 4 continues the
                        // script in the same frame. Reaching 4 sets the bit. From then on every
                        // new line clears 16104 and the sub-step, advances the step and ends the
                        // frame.
                        if (c.V0 == 0u) {
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 4u);
                            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = c.V1 | 1u;
                                next = ScriptLoop;
                                break;
                            }
                            c.V0 = c.V1 | 1u;
                            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        }
                        a.WriteU16(c.S0 + 6u, (ushort)0);
                        c.V0 = a.ReadU16(c.S2 + 44u);
                        a.WriteU16(c.S2 + 46u, (ushort)0);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        next = Finish;
                        break;
                    }
                    // Sets the per-character delay: the operand goes to 16111 and is loaded into
                    // the wait byte after each drawn character.
                    case 2149143636u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16088u);
                        c.V1 = c.V0 + 1u;
                        c.At = 2149187584u;
                        a.WriteU32(c.At + 16088u, c.V1);
                        c.V0 = a.ReadU8(c.V0);
                        c.At = 2149187584u;
                        a.WriteU8(c.At + 16111u, (byte)c.V0);
                        next = ScriptLoop;
                        break;
                    }
                    // Loads the wait byte 16110 straight from the operand. The frame ends here
                    // unless 16084 is set, in which case the next fetch ignores the wait.
                    case 2149143680u: {
                        c.V1 = a.ReadU32(c.S4 - 22u);
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S4 - 22u, c.V0);
                        c.V0 = a.ReadU8(c.V1);
                        c.V1 = 2149187584u;
                        c.V1 = a.ReadU32(c.V1 + 16084u);
                        a.WriteU8(c.S4, (byte)c.V0);
                        next = c.V1 != 0u ? ScriptLoop : Finish;
                        break;
                    }
                    // Writes 8 to +50 of the first five entries of the list at word 16112. No null
                    // check is made, so the list must hold at least five linked entries.
                    case 2149143728u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        c.V1 = 8u;
                        if (c.V0 != 0u) {
                            next = ScriptLoop;
                            break;
                        }
                        c.S1 = 2149187584u;
                        c.S1 = a.ReadU32(c.S1 + 16112u);
                        c.S0 = 0u;
                        c.S0 = c.S0 + 1u;
                        // S0 runs from 1 to 5 and the write comes before the exit test, so exactly
                        // five entries are written.
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                            a.WriteU16(c.S1 + 50u, (ushort)c.V1);
                            c.S1 = a.ReadU32(c.S1);
                            if (c.V0 == 0u) break;
                            c.S0 = c.S0 + 1u;
                        }
                        c.S0 = c.S0 + 1u;
                        next = Finish;
                        break;
                    }
                    // With 16084 set, the two operand bytes are skipped. Operand 1 indexes the u16
                    // tables at 2149056512+2196 and +2208. Bit 0 of operand 2 picks the bytes at
                    // +2188 and +2192, and bit 7 swaps the left and right u values.
                    case 2149143792u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU32(c.S1);
                            c.V0 = c.V0 + 2u;
                            a.WriteU32(c.S1, c.V0);
                            next = ScriptLoop;
                            break;
                        }
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        c.S0 = a.ReadU8(c.V1);
                        c.V0 = c.V1 + 2u;
                        a.WriteU32(c.S1, c.V0);
                        c.T2 = a.ReadU8(c.V1 + 1u);
                        // From here S1 no longer addresses the script pointer. The handler ends
                        // the frame and step 1 reloads S1 next call.
                        c.S1 = a.ReadU32(c.S1 + 44u);
                        c.V0 = c.T2 & 1u;
                        c.V1 = c.S0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.A0 = a.ReadU8(c.At + 2188u);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.A1 = a.ReadU8(c.At + 2192u);
                        c.At = 2149056512u;
                        c.At = c.At + c.V1;
                        c.V1 = a.ReadU16(c.At + 2196u);
                        c.V0 = 144u;
                        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        c.V0 = c.T2 & 128u;
                        // The four corners sit at a 12-byte stride: x at +8/+20/+32/+44, y at
                        // +10/+22/+34/+46, u at +12/+24/+36/+48, v at +13/+25/+37/+49. The texture
                        // span is u to u+47 and v to v+72.
                        a.WriteU16(c.S1 + 14u, (ushort)c.V1);
                        if (c.V0 == 0u) {
                            c.V0 = c.A0;
                            c.V1 = c.V0 + 47u;
                        } else {
                            c.V1 = c.A0;
                            c.V0 = c.V1 + 47u;
                        }
                        a.WriteU8(c.S1 + 36u, (byte)c.V0);
                        a.WriteU8(c.S1 + 12u, (byte)c.V0);
                        a.WriteU8(c.S1 + 48u, (byte)c.V1);
                        a.WriteU8(c.S1 + 24u, (byte)c.V1);
                        c.V0 = c.A1;
                        c.V1 = c.V0 + 72u;
                        a.WriteU8(c.S1 + 25u, (byte)c.V0);
                        a.WriteU8(c.S1 + 13u, (byte)c.V0);
                        a.WriteU8(c.S1 + 49u, (byte)c.V1);
                        a.WriteU8(c.S1 + 37u, (byte)c.V1);
                        // All four corners start at x = 16092 - 30 and y = 16096 + 36, so the quad
                        // has zero size until it is scaled.
                        c.V0 = a.ReadU16(c.S3);
                        c.V0 = c.V0 - 30u;
                        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 8u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S3 + 4u);
                        c.V0 = c.V0 + 36u;
                        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 34u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 10u, (ushort)c.V0);
                        c.V0 = c.S0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16(c.At + 2208u);
                        a.WriteU16(c.S3 + 16u, (ushort)c.V0);
                        c.RA = 2149144052u;
                        CutsceneUnk1_dre(c, m);
                        c.RA = 2149144060u;
                        CutsceneUnk4_dre(c, m);
                        c.A0 = c.S0 & 65535u;
                        c.A1 = c.S2;
                        c.V0 = 510u;
                        a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 50u, (ushort)0);
                        c.RA = 2149144084u;
                        DrawCutsceneActorName_dre(c, m);
                        c.V0 = 6u;
                        a.WriteU16(c.S3 + 12u, (ushort)c.V0);
                        c.V0 = 3u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        next = Finish;
                        break;
                    }
                    // Same five-entry write. It then calls the routine stored at 2147745792-14412
                    // with word 16140, stores -1 in 16140, sets the counter 16104 to 6 and moves
                    // to step 4.
                    case 2149144104u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        c.V1 = 8u;
                        if (c.V0 != 0u) {
                            next = ScriptLoop;
                            break;
                        }
                        c.S1 = 2149187584u;
                        c.S1 = a.ReadU32(c.S1 + 16112u);
                        c.S0 = 0u;
                        c.S0 = c.S0 + 1u;
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                            a.WriteU16(c.S1 + 50u, (ushort)c.V1);
                            c.S1 = a.ReadU32(c.S1);
                            if (c.V0 == 0u) break;
                            c.S0 = c.S0 + 1u;
                        }
                        c.S0 = c.S0 + 1u;
                        c.S0 = 2149187584u;
                        c.S0 = c.S0 + 16140u;
                        c.A0 = a.ReadU32(c.S0);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14412u);
                        c.RA = 2149144192u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = uint.MaxValue;
                        a.WriteU32(c.S0, c.V0);
                        c.V0 = 6u;
                        c.At = 2149187584u;
                        a.WriteU16(c.At + 16104u, (ushort)c.V0);
                        c.V0 = 4u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        next = Finish;
                        break;
                    }
                    // With 16084 set, two operands are skipped. Otherwise they become x (16092)
                    // and y (16096). The entry after the one at 16132 spans y to y+72, and the
                    // entry after that starts at y-1 with byte +12 = 246. Then counter 24, step 5,
                    // sub-step 0.
                    case 2149144224u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU32(c.S1);
                            c.V0 = c.V0 + 2u;
                            a.WriteU32(c.S1, c.V0);
                            next = ScriptLoop;
                            break;
                        }
                        c.V1 = a.ReadU32(c.S3 - 4u);
                        c.S1 = a.ReadU32(c.S3 + 40u);
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S3 - 4u, c.V0);
                        c.A0 = a.ReadU8(c.V1);
                        c.V0 = c.V1 + 2u;
                        a.WriteU32(c.S3 - 4u, c.V0);
                        a.WriteU16(c.S3, (ushort)c.A0);
                        c.V0 = a.ReadU8(c.V1 + 1u);
                        a.WriteU16(c.S3 + 4u, (ushort)c.V0);
                        c.S1 = a.ReadU32(c.S1);
                        a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 10u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S3 + 4u);
                        c.V0 = c.V0 + 72u;
                        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 34u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S3 + 4u);
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.S1 + 10u, (ushort)c.V0);
                        c.V0 = 246u;
                        a.WriteU8(c.S1 + 12u, (byte)c.V0);
                        c.V0 = 24u;
                        a.WriteU16(c.S3 + 12u, (ushort)c.V0);
                        c.V0 = 5u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        a.WriteU16(c.S2 + 46u, (ushort)0);
                        next = Finish;
                        break;
                    }
                    // Sets counter 16104 to 24 and moves to step 6. With 16084 set it only
                    // continues the script.
                    case 2149144372u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        if (c.V0 != 0u) {
                            c.V0 = 24u;
                            next = ScriptLoop;
                            break;
                        }
                        c.V0 = 24u;
                        c.At = 2149187584u;
                        a.WriteU16(c.At + 16104u, (ushort)c.V0);
                        c.V0 = 6u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        next = Finish;
                        break;
                    }
                    // Normally this shares the two-operand body at 2149145212. With 16084 set it
                    // skips those operands instead.
                    case 2149144412u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        if (c.V0 == 0u) {
                            next = 2149145212u;
                            break;
                        }
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = c.V0 + 2u;
                        a.WriteU32(c.S1, c.V0);
                        next = ScriptLoop;
                        break;
                    }
                    // Waits for the routine at 2147745792-14344 to return nonzero. A zero result
                    // backs the pointer onto the opcode and ends the frame, so the call repeats
                    // next frame.
                    case 2149144452u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        if (c.V0 != 0u) {
                            next = ScriptLoop;
                            break;
                        }
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14344u);
                        c.RA = 2149144492u;
                        Dispatcher.Call(c, m, c.V0);
                        if (c.V0 != 0u) {
                            next = ScriptLoop;
                            break;
                        }
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = c.V0 - 1u;
                        a.WriteU32(c.S1, c.V0);
                        next = Finish;
                        break;
                    }
                    // Same wait, but it continues only when the result is exactly 1.
                    case 2149144508u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        if (c.V0 != 0u) {
                            next = ScriptLoop;
                            break;
                        }
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14344u);
                        c.RA = 2149144548u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = 1u;
                        if (c.V0 != c.V1) {
                            next = ScriptLoop;
                            break;
                        }
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = c.V0 - 1u;
                        a.WriteU32(c.S1, c.V0);
                        next = Finish;
                        break;
                    }
                    // Four operand bytes are packed a nibble each, so each is meant to be below
                    // 16: bytes 1,2,3,4 give 0x1234. A larger byte overlaps its neighbour through
                    // the OR.
                    case 2149144580u: {
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        c.T1 = a.ReadU8(c.V1);
                        c.V0 = c.V1 + 2u;
                        a.WriteU32(c.S1, c.V0);
                        c.A1 = a.ReadU8(c.V1 + 1u);
                        c.V0 = c.V1 + 3u;
                        a.WriteU32(c.S1, c.V0);
                        c.A0 = a.ReadU8(c.V1 + 2u);
                        c.V0 = c.V1 + 4u;
                        a.WriteU32(c.S1, c.V0);
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.A1;
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.A0;
                        c.A0 = a.ReadU8(c.V1 + 3u);
                        c.T1 = c.T1 << 4;
                        c.A0 = c.T1 | c.A0;
                        c.RA = 2149144664u;
                        SetCutsceneEnd_dre(c, m);
                        next = ScriptLoop;
                        break;
                    }
                    case 2149144672u:
                    case 2149144780u: {
                        // 2149144672 first packs a four-nibble address, adds 0x100000 and reads
                        // the byte there as i. The jump then uses the 4-byte group at (end of
                        // those operands) + i*4; i = 2 picks the group 8 bytes further on.
                        if (next == 2149144672u) {
                            c.V1 = a.ReadU32(c.S1);
                            c.V0 = c.V1 + 1u;
                            a.WriteU32(c.S1, c.V0);
                            c.T1 = a.ReadU8(c.V1);
                            c.V0 = c.V1 + 2u;
                            a.WriteU32(c.S1, c.V0);
                            c.A0 = a.ReadU8(c.V1 + 1u);
                            c.V0 = c.V1 + 3u;
                            a.WriteU32(c.S1, c.V0);
                            c.V0 = a.ReadU8(c.V1 + 2u);
                            c.A1 = c.V1 + 4u;
                            a.WriteU32(c.S1, c.A1);
                            c.T1 = c.T1 << 4;
                            c.T1 = c.T1 | c.A0;
                            c.T1 = c.T1 << 4;
                            c.T1 = c.T1 | c.V0;
                            c.V0 = a.ReadU8(c.V1 + 3u);
                            c.T1 = c.T1 << 4;
                            c.T1 = c.T1 | c.V0;
                            c.At = 1048576u;
                            c.At = c.T1 + c.At;
                            c.V1 = a.ReadU8(c.At);
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + c.A1;
                        } else {
                            c.V1 = a.ReadU32(c.S1);
                        }
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        c.T1 = a.ReadU8(c.V1);
                        c.V0 = c.V1 + 2u;
                        a.WriteU32(c.S1, c.V0);
                        c.A0 = a.ReadU8(c.V1 + 1u);
                        c.V0 = c.V1 + 3u;
                        a.WriteU32(c.S1, c.V0);
                        c.V0 = a.ReadU8(c.V1 + 2u);
                        // The fourth byte is read through the pointer just stored at 16088, which
                        // is 3 past the start of the group.
                        c.V1 = 2149187584u;
                        c.V1 = a.ReadU32(c.V1 + 16088u);
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.A0;
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.V0;
                        c.V0 = a.ReadU8(c.V1);
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.V0;
                        // The group becomes the new script pointer: bytes 0,1,2,3 pack to 0x0123,
                        // giving 0x100123.
                        c.V0 = 1048576u;
                        c.V0 = c.T1 + c.V0;
                        a.WriteU32(c.S1, c.V0);
                        next = ScriptLoop;
                        break;
                    }
                    // Waits on flag bit n of word 16260, where n is the operand. If the bit is
                    // clear, the pointer goes back onto the opcode and the frame ends. If it is
                    // set, the bit is cleared and the operand skipped. Only the low 5 bits of n
                    // count.
                    case 2149144876u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16088u);
                        c.A0 = 2149187584u;
                        c.A0 = a.ReadU32(c.A0 + 16260u);
                        c.V1 = a.ReadU8(c.V0);
                        c.V0 = c.A0 >> ((int)c.V1 & 31);
                        c.V0 = c.V0 & 1u;
                        c.V0 = 1u;
                        if ((c.A0 >> ((int)c.V1 & 31) & 1u) == 0u) {
                            c.V1 = 2149187584u;
                            c.V1 = c.V1 + 16088u;
                            c.V0 = a.ReadU32(c.V1);
                            c.V0 = c.V0 - 1u;
                            a.WriteU32(c.V1, c.V0);
                            next = Finish;
                            break;
                        }
                        c.V0 = c.V0 << ((int)c.V1 & 31);
                        c.V0 = ~c.V0;
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V0 & c.A0;
                        c.At = 2149187584u;
                        a.WriteU32(c.At + 16260u, c.V0);
                        c.V1 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V1);
                        next = ScriptLoop;
                        break;
                    }
                    // Sets bit n of 16260, e.g. n = 3 ORs in 8.
                    case 2149144952u: {
                        c.V1 = a.ReadU32(c.S1);
                        c.A0 = 2149187584u;
                        c.A0 = a.ReadU32(c.A0 + 16260u);
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        c.V1 = a.ReadU8(c.V1);
                        c.V0 = 1u;
                        c.V0 = c.V0 << ((int)c.V1 & 31);
                        c.V0 = c.V0 | c.A0;
                        c.At = 2149187584u;
                        a.WriteU32(c.At + 16260u, c.V0);
                        next = ScriptLoop;
                        break;
                    }
                    // Clearing 16148 turns off the hook at 2149141584 tested at the top.
                    case 2149145004u: {
                        c.At = 2149187584u;
                        a.WriteU16(c.At + 16148u, (ushort)0);
                        next = ScriptLoop;
                        break;
                    }
                    // With 16084 set, all five operand bytes are skipped. Otherwise four nibbles
                    // plus 0x100000 give A0, and the fifth byte indexes the u16 table at
                    // 2149056512+2204 for A3. A1 = 1, A2 = 0, and 256, 48 and 72 go in the stack
                    // slots SP+16, +20 and +24, where the MIPS convention passes arguments past
                    // the fourth.
                    case 2149145020u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16084u);
                        c.A1 = 1u;
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU32(c.S1);
                            c.V0 = c.V0 + 5u;
                            a.WriteU32(c.S1, c.V0);
                            next = ScriptLoop;
                            break;
                        }
                        c.V1 = a.ReadU32(c.S1);
                        c.A2 = 0u;
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        c.T1 = a.ReadU8(c.V1);
                        c.V0 = c.V1 + 2u;
                        a.WriteU32(c.S1, c.V0);
                        c.T0 = a.ReadU8(c.V1 + 1u);
                        c.V0 = c.V1 + 3u;
                        a.WriteU32(c.S1, c.V0);
                        c.A3 = a.ReadU8(c.V1 + 2u);
                        c.V0 = c.V1 + 4u;
                        a.WriteU32(c.S1, c.V0);
                        c.A0 = a.ReadU8(c.V1 + 3u);
                        c.V0 = c.V1 + 5u;
                        a.WriteU32(c.S1, c.V0);
                        c.T2 = a.ReadU8(c.V1 + 4u);
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.T0;
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.A3;
                        c.T1 = c.T1 << 4;
                        c.T1 = c.T1 | c.A0;
                        c.A0 = 1048576u;
                        c.A0 = c.T1 + c.A0;
                        c.V0 = c.T2 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.A3 = a.ReadU16(c.At + 2204u);
                        c.V0 = 256u;
                        a.WriteU32(c.SP + 16u, c.V0);
                        c.V0 = 48u;
                        a.WriteU32(c.SP + 20u, c.V0);
                        c.V0 = 72u;
                        a.WriteU32(c.SP + 24u, c.V0);
                        c.RA = 2149145204u;
                        SoTN_main.LoadTPage(c, m);
                        next = ScriptLoop;
                        break;
                    }
                    // Two operands packed as (b0 << 4) | b1 go to the routine at 2147745792-14372;
                    // b0 = 1, b1 = 2 gives 18.
                    case 2149145212u: {
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        c.A2 = a.ReadU8(c.V1);
                        c.V0 = c.V1 + 2u;
                        a.WriteU32(c.S1, c.V0);
                        c.A0 = a.ReadU8(c.V1 + 1u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14372u);
                        c.A1 = c.A2 << 4;
                        c.A0 = c.A0 | c.A1;
                        c.RA = 2149145264u;
                        Dispatcher.Call(c, m, c.V0);
                        next = ScriptLoop;
                        break;
                    }
                    // Clearing 16084 ends the no-wait mode, so later opcodes wait and draw again.
                    case 2149145272u: {
                        c.At = 2149187584u;
                        a.WriteU32(c.At + 16260u, 0u);
                        c.At = 2149187584u;
                        a.WriteU32(c.At + 16084u, 0u);
                        c.At = 2149187584u;
                        a.WriteU32(c.At + 16264u, 0u);
                        next = ScriptLoop;
                        break;
                    }
                    case 2149145304u: {
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        c.V1 = a.ReadU8(c.V1);
                        c.V0 = 1u;
                        c.V0 = c.V0 << ((int)c.V1 & 31);
                        c.V1 = 2149187584u;
                        c.V1 = a.ReadU32(c.V1 + 16260u);
                        c.V0 = ~c.V0;
                        c.V0 = c.V0 & c.V1;
                        c.At = 2149187584u;
                        a.WriteU32(c.At + 16260u, c.V0);
                        next = ScriptLoop;
                        break;
                    }
                    // Same test as 2149144876, but the bit is left set.
                    case 2149145364u: {
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16088u);
                        c.V1 = a.ReadU8(c.V0);
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU32(c.V0 + 16260u);
                        c.V0 = c.V0 >> ((int)c.V1 & 31);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 == 0u) {
                            c.V1 = 2149187584u;
                            c.V1 = c.V1 + 16088u;
                            c.V0 = a.ReadU32(c.V1);
                            c.V0 = c.V0 - 1u;
                            a.WriteU32(c.V1, c.V0);
                            next = Finish;
                            break;
                        }
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU32(c.S1, c.V0);
                        next = ScriptLoop;
                        break;
                    }
                    // After scaling with A0 = 2, the step goes back by one while the signed
                    // counter 16104 is still 6 or more.
                    case 2149145624u: {
                        c.A0 = 2u;
                        c.RA = 2149145632u;
                        ScaleCutsceneAvatar_dre(c, m);
                        c.V0 = 2149187584u;
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 16104u);
                        c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = a.ReadU16(c.S2 + 44u);
                            c.V0 = c.V0 - 1u;
                            a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        }
                        next = Finish;
                        break;
                    }
                    // Widens the entry at 16132 by 4 on each side and heightens it by 6 on each
                    // side per frame while counting 16104 down. A count of 6 adds 48 to the width
                    // and 72 to the height.
                    case 2149145676u: {
                        c.S1 = 2149187584u;
                        c.S1 = a.ReadU32(c.S1 + 16132u);
                        c.V0 = a.ReadU16(c.S1 + 32u);
                        c.A0 = a.ReadU16(c.S1 + 44u);
                        c.V1 = a.ReadU16(c.S1 + 22u);
                        c.A1 = a.ReadU16(c.S1 + 46u);
                        c.V0 = c.V0 - 4u;
                        c.A0 = c.A0 + 4u;
                        c.V1 = c.V1 - 6u;
                        c.A1 = c.A1 + 6u;
                        a.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 8u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 44u, (ushort)c.A0);
                        a.WriteU16(c.S1 + 20u, (ushort)c.A0);
                        a.WriteU16(c.S1 + 22u, (ushort)c.V1);
                        a.WriteU16(c.S1 + 10u, (ushort)c.V1);
                        a.WriteU16(c.S1 + 46u, (ushort)c.A1);
                        a.WriteU16(c.S1 + 34u, (ushort)c.A1);
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU16(c.V0 + 16104u);
                        c.V0 = c.V0 - 1u;
                        c.At = 2149187584u;
                        a.WriteU16(c.At + 16104u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        // Only the low 16 bits of the counter are tested.
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                            next = Finish;
                            break;
                        }
                        // At zero, step 1 resumes and +50 is cleared on every entry of the list
                        // starting at element (word 16140) of the 52-byte array at
                        // 2148007936+28652.
                        c.V0 = 1u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        c.V1 = 2149187584u;
                        c.V1 = a.ReadU32(c.V1 + 16140u);
                        // i*52 is built as ((i*3)*4 + i)*4, so index 2 gives 104.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S1 = c.V0 + c.V1;
                        if (c.S1 != 0u) {
                            a.WriteU16(c.S1 + 50u, (ushort)0);
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.S1 = a.ReadU32(c.S1);
                                if (c.S1 == 0u) break;
                                a.WriteU16(c.S1 + 50u, (ushort)0);
                            }
                        }
                        next = Finish;
                        break;
                    }
                    // Shrinks by the same amounts. The right x at +20/+44 is pinned to 16092 - 3
                    // once it reaches 16092 - 2 or more. Step 1 resumes when the counter reaches
                    // 0.
                    case 2149145872u: {
                        c.S1 = 2149187584u;
                        c.S1 = a.ReadU32(c.S1 + 16132u);
                        c.V0 = a.ReadU16(c.S1 + 32u);
                        c.A0 = a.ReadU16(c.S1 + 44u);
                        c.V1 = a.ReadU16(c.S1 + 22u);
                        c.A1 = a.ReadU16(c.S1 + 46u);
                        c.V0 = c.V0 + 4u;
                        c.A0 = c.A0 - 4u;
                        c.V1 = c.V1 + 6u;
                        c.A1 = c.A1 - 6u;
                        a.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 8u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 44u, (ushort)c.A0);
                        a.WriteU16(c.S1 + 20u, (ushort)c.A0);
                        a.WriteU16(c.S1 + 22u, (ushort)c.V1);
                        a.WriteU16(c.S1 + 10u, (ushort)c.V1);
                        a.WriteU16(c.S1 + 46u, (ushort)c.A1);
                        a.WriteU16(c.S1 + 34u, (ushort)c.A1);
                        c.V1 = 2149187584u;
                        c.V1 = (uint)(short)a.ReadU16(c.V1 + 16092u);
                        c.V0 = (uint)(short)a.ReadU16(c.S1 + 20u);
                        c.A0 = c.V1;
                        c.V1 = c.V1 - 2u;
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 - 3u;
                            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        }
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU16(c.V0 + 16104u);
                        c.V0 = c.V0 - 1u;
                        c.At = 2149187584u;
                        a.WriteU16(c.At + 16104u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                        } else {
                            c.V0 = 1u;
                            a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        }
                        next = Finish;
                        break;
                    }
                    // Sub-step 0 sets up the rows, 1 moves them, 2 fades. Any other sub-step does
                    // nothing.
                    case 2149146024u: {
                        c.V1 = a.ReadU16(c.S2 + 46u);
                        c.A2 = 1u;
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V1 == c.A2) {
                            c.V0 = 2149187584u;
                            c.V0 = a.ReadU32(c.V0 + 16136u);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V0 = 2148007936u;
                            c.V0 = c.V0 + 28652u;
                            c.S1 = c.V1 + c.V0;
                            c.A0 = 0u;
                            if (c.S1 != 0u) {
                                c.A1 = 4u;
                                do {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    // Each entry's +44 drops by +32, and +32 then grows by 2. +8
                                    // gets +44/16 rounded toward zero; the +15 bias before the
                                    // arithmetic shift does that for negatives. For example, +44 =
                                    // 100 and +32 = 10 give 90 and +8 = 5.
                                    c.V0 = a.ReadU16(c.S1 + 44u);
                                    c.V1 = a.ReadU16(c.S1 + 32u);
                                    c.V0 = c.V0 - c.V1;
                                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                                    c.V0 = a.ReadU16(c.S1 + 32u);
                                    c.V1 = (uint)(short)a.ReadU16(c.S1 + 44u);
                                    c.V0 = c.V0 + 2u;
                                    a.WriteU16(c.S1 + 32u, (ushort)c.V0);
                                    if ((int)c.V1 < 0) {
                                        c.V1 = c.V1 + 15u;
                                    }
                                    c.V0 = (uint)((int)c.V1 >> 4);
                                    a.WriteU16(c.S1 + 8u, (ushort)c.V0);
                                    // Results below 5 are written as 4. Any result of 5 or more
                                    // sets A0, so the sub-step repeats next frame.
                                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                                    if (c.V0 != 0u) {
                                        a.WriteU16(c.S1 + 8u, (ushort)c.A1);
                                    } else {
                                        c.A0 = 1u;
                                    }
                                    c.S1 = a.ReadU32(c.S1);
                                } while (c.S1 != 0u);
                            }
                            c.V0 = c.A0 << 16;
                            // Once all entries are below 5, the routine at 2147745792-14412 gets
                            // word 16136, which is then set to -1. The two entries after 16132 get
                            // +50 = 17 and 81.
                            if (c.V0 == 0u) {
                                c.S0 = 2149187584u;
                                c.S0 = c.S0 + 16136u;
                                c.A0 = a.ReadU32(c.S0);
                                c.V0 = 2147745792u;
                                c.V0 = a.ReadU32(c.V0 - 14412u);
                                c.RA = 2149146500u;
                                Dispatcher.Call(c, m, c.V0);
                                c.S1 = 2149187584u;
                                c.S1 = a.ReadU32(c.S1 + 16132u);
                                c.V0 = uint.MaxValue;
                                a.WriteU32(c.S0, c.V0);
                                c.S1 = a.ReadU32(c.S1);
                                c.V0 = 17u;
                                a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                                c.S1 = a.ReadU32(c.S1);
                                c.V0 = 81u;
                                a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S2 + 46u);
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            }
                        } else if (c.V0 != 0u) {
                            c.A0 = 2u;
                            // V1 is a zero-extended halfword, so this is sub-step 0. A 16-bit
                            // result of -1 from the routine at 2147745792-14408 destroys the
                            // entity. Any other result is kept at 16136 as an index into the
                            // 52-byte array.
                            if (c.V1 == 0u) {
                                c.V0 = 2147745792u;
                                c.V0 = a.ReadU32(c.V0 - 14408u);
                                c.At = 2149187584u;
                                a.WriteU32(c.At + 16264u, c.A2);
                                c.A1 = 72u;
                                c.RA = 2149146108u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = c.V0 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = uint.MaxValue;
                                if (c.V1 == c.V0) {
                                    c.V0 = c.V1 << 1;
                                    c.A0 = c.S2;
                                    c.RA = 2149147064u;
                                    DestroyEntity_dre(c, m);
                                } else {
                                    c.V0 = c.V1 << 1;
                                    c.A2 = 2149187584u;
                                    c.A2 = c.A2 + 16136u;
                                    a.WriteU32(c.A2, c.V1);
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V1 = 2148007936u;
                                    c.V1 = c.V1 + 28652u;
                                    c.S1 = c.V0 + c.V1;
                                    c.A0 = 0u;
                                    if (c.S1 != 0u) {
                                        c.A1 = 127u;
                                        c.V1 = 247u;
                                        // T1 is 16096 (16136 - 40), so row i gets y = the halfword
                                        // at 16096 + i.
                                        c.T1 = c.A2 - 40u;
                                        c.T0 = 510u;
                                        c.A3 = 2149056512u;
                                        c.A3 = c.A3 + 2216u;
                                        c.A2 = 3952u;
                                        while (true) {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            a.WriteU8(c.S1 + 16u, (byte)c.A1);
                                            a.WriteU8(c.S1 + 4u, (byte)c.A1);
                                            a.WriteU8(c.S1 + 17u, (byte)0);
                                            a.WriteU8(c.S1 + 5u, (byte)0);
                                            a.WriteU8(c.S1 + 18u, (byte)0);
                                            a.WriteU8(c.S1 + 6u, (byte)0);
                                            a.WriteU16(c.S1 + 20u, (ushort)c.V1);
                                            a.WriteU16(c.S1 + 8u, (ushort)c.V1);
                                            c.V0 = a.ReadU16(c.T1);
                                            a.WriteU16(c.S1 + 38u, (ushort)c.T0);
                                            a.WriteU16(c.S1 + 50u, (ushort)0);
                                            c.V0 = c.A0 + c.V0;
                                            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                                            a.WriteU16(c.S1 + 10u, (ushort)c.V0);
                                            // i is sign-extended and doubled to index the u16
                                            // table at 2149056512+2216, which gives +32.
                                            c.V0 = c.A0 << 16;
                                            c.V0 = (uint)((int)c.V0 >> 15);
                                            c.V0 = c.V0 + c.A3;
                                            c.V0 = a.ReadU16(c.V0);
                                            a.WriteU16(c.S1 + 44u, (ushort)c.A2);
                                            a.WriteU16(c.S1 + 32u, (ushort)c.V0);
                                            c.S1 = a.ReadU32(c.S1);
                                            if (c.S1 == 0u) break;
                                            c.A0 = c.A0 + 1u;
                                        }
                                        c.A0 = c.A0 + 1u;
                                    }
                                    c.V0 = a.ReadU16(c.S2 + 46u);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                }
                            }
                        } else {
                            // Fades the two entries after 16132. The step returns to 1 only in a
                            // frame where nothing changed and A0 stayed 0.
                            c.V0 = 2u;
                            if (c.V1 == c.V0) {
                                c.S1 = 2149187584u;
                                c.S1 = a.ReadU32(c.S1 + 16132u);
                                c.S1 = a.ReadU32(c.S1);
                                c.V0 = a.ReadU8(c.S1 + 4u);
                                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                                c.A0 = 0u;
                                // +4/+16/+28/+40 are written together in this handler, so testing
                                // +4 and adjusting +40 see the same value. They drop by 16 while
                                // +4 is 16 or more, else all become 0.
                                if (c.V0 == 0u) {
                                    c.V0 = a.ReadU8(c.S1 + 40u);
                                    c.A0 = 1u;
                                    c.V0 = c.V0 - 16u;
                                    a.WriteU8(c.S1 + 40u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 28u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 16u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 4u, (byte)c.V0);
                                } else {
                                    a.WriteU8(c.S1 + 40u, (byte)0);
                                    a.WriteU8(c.S1 + 28u, (byte)0);
                                    a.WriteU8(c.S1 + 16u, (byte)0);
                                    a.WriteU8(c.S1 + 4u, (byte)0);
                                }
                                c.V0 = a.ReadU8(c.S1 + 6u);
                                // +6/+18 rise by 8 while below 127 and are then pinned at 127; 123
                                // becomes 131, then 127.
                                c.V0 = (uint)(c.V0 < 127u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = 127u;
                                } else {
                                    c.V0 = a.ReadU8(c.S1 + 18u);
                                    c.A0 = 1u;
                                    c.V0 = c.V0 + 8u;
                                }
                                a.WriteU8(c.S1 + 18u, (byte)c.V0);
                                a.WriteU8(c.S1 + 6u, (byte)c.V0);
                                c.S1 = a.ReadU32(c.S1);
                                c.V0 = a.ReadU8(c.S1 + 4u);
                                // On the next entry, +4 below 16 writes 16 to +4/+5/+6 without
                                // counting as a change. Otherwise +6 - 15 is written to all three.
                                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 16u;
                                } else {
                                    c.V0 = a.ReadU8(c.S1 + 6u);
                                    c.A0 = 1u;
                                    c.V0 = c.V0 - 15u;
                                }
                                a.WriteU8(c.S1 + 6u, (byte)c.V0);
                                a.WriteU8(c.S1 + 5u, (byte)c.V0);
                                a.WriteU8(c.S1 + 4u, (byte)c.V0);
                                c.V0 = c.A0 << 16;
                                if (c.V0 != 0u) {
                                    c.V0 = 1u;
                                } else {
                                    c.V0 = 1u;
                                    a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                                }
                            }
                        }
                        next = Finish;
                        break;
                    }
                    // Counts 16104 down. While it is 12 or more, byte +12 of the third entry moves
                    // by -20 on even counts and -21 on odd ones; adding 236 wraps to -20 in a
                    // byte. 246 becomes 225 at count 23.
                    case 2149146760u: {
                        c.S1 = 2149187584u;
                        c.S1 = a.ReadU32(c.S1 + 16132u);
                        c.V0 = 2149187584u;
                        c.V0 = a.ReadU16(c.V0 + 16104u);
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = c.V0 - 1u;
                        c.At = 2149187584u;
                        a.WriteU16(c.At + 16104u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.S1 = a.ReadU32(c.S1);
                            c.V1 = a.ReadU8(c.S1 + 12u);
                            c.V0 = c.V1 + 236u;
                            a.WriteU8(c.S1 + 12u, (byte)c.V0);
                            c.V0 = 2149187584u;
                            c.V0 = a.ReadU16(c.V0 + 16104u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 - 21u;
                            } else {
                                c.V0 = c.V1 - 21u;
                                a.WriteU8(c.S1 + 12u, (byte)c.V0);
                            }
                        } else {
                            // Below 12, the second entry's lower y (+34/+46) drops by 6 per frame.
                            // At 0 the step returns to 1 and that entry gets +50 = 8. The third
                            // entry always gets +50 = 8 here.
                            if (c.V1 != 0u) {
                                c.V0 = a.ReadU16(c.S1 + 46u);
                                c.V0 = c.V0 - 6u;
                                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                                a.WriteU16(c.S1 + 34u, (ushort)c.V0);
                            } else {
                                c.V0 = 1u;
                                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                                c.V0 = 8u;
                                a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                            }
                            c.S1 = a.ReadU32(c.S1);
                            c.V0 = 8u;
                            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        }
                        next = Finish;
                        break;
                    }
                    // On entity+48 nonzero, sets byte 2147745792-16704 to 1 and bit 8192 of the
                    // word at 2147745792-13564; otherwise sets bit 4096 only. Then clears the word
                    // at 2147745792-14588 that step 0 set, and destroys the entity.
                    case 2149146928u: {
                        c.V0 = a.ReadU16(c.S2 + 48u);
                        c.A0 = 1u;
                        if (c.V0 != 0u) {
                            c.V0 = 2147745792u;
                            c.V0 = c.V0 - 13564u;
                            c.V1 = a.ReadU32(c.V0);
                            c.At = 2147745792u;
                            a.WriteU8(c.At - 16704u, (byte)c.A0);
                            c.V1 = c.V1 | 8192u;
                            a.WriteU32(c.V0, c.V1);
                        } else {
                            c.V1 = 2147745792u;
                            c.V1 = c.V1 - 13564u;
                            c.V0 = a.ReadU32(c.V1);
                            c.V0 = c.V0 | 4096u;
                            a.WriteU32(c.V1, c.V0);
                        }
                        c.At = 2147745792u;
                        a.WriteU32(c.At - 14588u, 0u);
                        c.A0 = c.S2;
                        c.RA = 2149147064u;
                        DestroyEntity_dre(c, m);
                        next = Finish;
                        break;
                    }
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

            // Finish: restores the registers saved by the prologue and releases the 72-byte frame.
            c.RA = a.ReadU32(c.SP + 68u);
            c.S4 = a.ReadU32(c.SP + 64u);
            c.S3 = a.ReadU32(c.SP + 60u);
            c.S2 = a.ReadU32(c.SP + 56u);
            c.S1 = a.ReadU32(c.SP + 52u);
            c.S0 = a.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
        }
#endif
    }
}
