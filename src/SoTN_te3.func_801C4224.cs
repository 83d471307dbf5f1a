/*
 * Runs one update call for the record whose address arrives in A0 and stays in S1 throughout. The
 * halfword at +44 selects a state handler and the halfword at +46 the step within it. Handlers
 * advance +46, wait on the counters at +128 and +140, create or destroy linked records, or call
 * func_801BEB38 with a small number. States 8 and 16 pick their step handler from address tables
 * read from memory. The state-16 path gets a linked list of records through a function pointer and
 * tiles them into a grid of 2-by-2 cells, then moves and fades them on later calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        
        /// <summary>
        /// Takes the record address in A0, and every field below is addressed as a byte offset from
        /// S1. S0 to S4 and RA are saved in a 56-byte stack frame and restored at L42.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4224 (CpuContext c, IMemory m) {
            // A memory object that is not a PSMemory makes this cast throw InvalidCastException
            // before anything is written.
            var a = (PSMemory) m;
            // Bit 0 of this global word sets +22: 512 when the bit is set, 513 when it is clear.
            // Bit 1 of the same word is tested again in the state-8 spawning step at L17.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            // Bytes 32 to 55 of the new frame hold S0 to S4 and RA until L42 reloads them.
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 36u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 52u, c.RA);
            a.WriteU32(c.SP + 48u, c.S4);
            a.WriteU32(c.SP + 44u, c.S3);
            a.WriteU32(c.SP + 40u, c.S2);
            c.V0 = c.V0 & 1u;
            // S0 is saved on both branches, so the frame is complete whichever value +22 gets.
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 32u, c.S0);
            } else {
                a.WriteU32(c.SP + 32u, c.S0);
                c.V0 = 512u;
                goto L0;
            }
            c.V0 = 513u;
            L0:
            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
            // Prints +44 and then +46 through FntPrint. Each call uses its own format string at a
            // fixed address and passes the value in A1.
            c.A1 = a.ReadU16(c.S1 + 44u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 28368u;
            // RA is loaded with a fixed return address before every call in this method. The
            // callee receives the whole register context and memory.
            c.RA = 2149335672u;
            SoTN_main.FntPrint(c, m);
            c.A1 = a.ReadU16(c.S1 + 46u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 28356u;
            c.RA = 2149335692u;
            SoTN_main.FntPrint(c, m);
            // When +44 is odd and either of the low two bits of byte +72 is set, func_801BEB38 is
            // called with 10.
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.S1 + 72u);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u) {
                    c.A0 = 10u;
                    c.RA = 2149335740u;
                    func_801BEB38(c, m);
                }
            }
            // If bit 8 (value 256) of the word at +52 is set while +44 is below 16, three things
            // happen. The routine at 2149333508 is called with 2015, any record linked at +136 is
            // destroyed, and func_801BEB38 is called with 16.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)((c.V0 < 16u) ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 2015u;
                    c.RA = 2149335788u;
                    Dispatcher.Call(c, m, 2149333508u);
                    // +136 holds a record created by state 6 or by the state-8 step at L19. Zero
                    // means there is none, so the destroy call is skipped.
                    c.A0 = a.ReadU32(c.S1 + 136u);
                    if (c.A0 != 0u) {
                        c.RA = 2149335812u;
                        TE3_DestroyEntity(c, m);
                    }
                    c.A0 = 16u;
                    c.RA = 2149335820u;
                    func_801BEB38(c, m);
                }
            }
            // Dispatch on +44: 0 goes to L1, 3 to L2, 5 to L3, 6 to L11, 7 to the code after this
            // if/else, 8 to L14, 10 to L23, 16 to L26 and 255 to L41. Values 1, 2, 4, 9, 11 to 15
            // and every other value exit at L42. The signed compares act on a zero-extended
            // halfword, which is never negative.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 7u;
            if (c.V1 == c.V0) {
                // State 7 leaves the ladder here and continues after its closing brace with the
                // step switch on +46.
                c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)(((int)c.V1 < 4) ? 1 : 0);
                        goto L2;
                    }
                    c.V0 = (uint)(((int)c.V1 < 4) ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L42;
                        }
                        goto L1;
                    }
                    c.V0 = 5u;
                    if (c.V1 == c.V0) {
                        c.V0 = 6u;
                        goto L3;
                    }
                    c.V0 = 6u;
                    if (c.V1 == c.V0) {
                        c.V0 = 1u;
                        goto L11;
                    }
                    c.V0 = 1u;
                    goto L42;
                }
                c.V0 = 10u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(((int)c.V1 < 11) ? 1 : 0);
                    goto L23;
                }
                c.V0 = (uint)(((int)c.V1 < 11) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    if (c.V1 != c.V0) {
                        goto L42;
                    }
                    goto L14;
                }
                c.V0 = 16u;
                if (c.V1 == c.V0) {
                    c.V0 = 255u;
                    goto L26;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L42;
                }
                goto L41;
                
                // State 0 initializes the record from a table at a fixed address and sets byte +24
                // to 48. It then calls TE3_CreateEntityFromEntity with 23, this record, and the
                // embedded slot at S1+188. Last, it calls func_801BEB38 with 3.
                L1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2240u;
                c.RA = 2149335984u;
                TE3_InitializeEntity(c, m);
                c.V0 = 48u;
                a.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.A0 = 23u;
                c.A1 = c.S1;
                c.A2 = c.A1 + 188u;
                c.RA = 2149336008u;
                TE3_CreateEntityFromEntity(c, m);
                c.A0 = 3u;
                c.RA = 2149336016u;
                func_801BEB38(c, m);
                goto L42;
                
                // State 3 stores bit 0 of TE3_GetSideToPlayer's result in +20. Once
                // TE3_GetDistanceToPlayerX returns less than 96, it goes to L25.
                L2:
                c.RA = 2149336032u;
                TE3_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.RA = 2149336044u;
                TE3_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)(((int)c.V0 < 96) ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L25;
                }
                goto L42;
                
                // In state 5, step 0 clears the words at +8 and +12 and moves to step 1, so this
                // set-up runs only once.
                L3:
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    a.WriteU32(c.S1 + 8u, 0u);
                    a.WriteU32(c.S1 + 12u, 0u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                // Each call adds 32 to the halfword at +130 and passes the sum masked to 0..4095
                // to rsin. S0 keeps the masked value for the tests below. With a step of 32, the
                // low 10 bits return to zero every 32 calls and all 12 bits every 128 calls.
                c.RA = 2149336108u;
                func_801BE058(c, m);
                c.RA = 2149336116u;
                TE3_GetSideToPlayer(c, m);
                c.V1 = a.ReadU16(c.S1 + 130u);
                c.V0 = c.V0 & 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V1 = c.V1 + 32u;
                c.A0 = c.V1 & 4095u;
                c.S0 = c.A0;
                a.WriteU16(c.S1 + 130u, (ushort)c.V1);
                c.RA = 2149336148u;
                SoTN_main.rsin(c, m);
                // rsin's result times 16 is stored at +12 and then overwritten with itself plus
                // 8192 when byte +135 is nonzero, or minus 8192 when it is zero.
                c.V1 = a.ReadU8(c.S1 + 135u);
                c.V0 = c.V0 << 4;
                if (c.V1 == 0u) {
                    a.WriteU32(c.S1 + 12u, c.V0);
                } else {
                    a.WriteU32(c.S1 + 12u, c.V0);
                    c.V0 = c.V0 + 8192u;
                    goto L4;
                }
                c.V0 = c.V0 - 8192u;
                L4:
                a.WriteU32(c.S1 + 12u, c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5972u;
                c.A1 = c.S1;
                c.RA = 2149336196u;
                TE3_AnimateEntity(c, m);
                // On every call where the masked value is 1537 or more, +80 and +82 are cleared
                // and +86 is set to 1.
                c.V0 = (uint)(((int)c.S0 < 1537) ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU16(c.S1 + 80u, (ushort)0);
                    a.WriteU16(c.S1 + 82u, (ushort)0);
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                }
                // Every 32 calls, when the low 10 bits of +130 are zero, the distance is tested
                // twice. Under 104, with the global halfword at S0+20 differing from +20, byte
                // +132 is set to 1. At 81 or more, with the two equal, byte +132 is cleared. Each
                // change also calls func_801BEB38 with 7.
                c.V0 = a.ReadU16(c.S1 + 130u);
                c.V0 = c.V0 & 1023u;
                if (c.V0 == 0u) {
                    c.S0 = 2147942400u;
                    c.S0 = c.S0 + 11912u;
                    c.RA = 2149336256u;
                    TE3_GetDistanceToPlayerX(c, m);
                    c.V0 = (uint)(((int)c.V0 < 104) ? 1 : 0);
                    if (c.V0 != 0u) {
                        // 2147942400 + 11932 is the same halfword as S0 + 20, read here directly.
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU16(c.V1 + 11932u);
                        c.V0 = a.ReadU16(c.S1 + 20u);
                        if (c.V1 == c.V0) {
                            c.V0 = 1u;
                        } else {
                            c.V0 = 1u;
                            a.WriteU8(c.S1 + 132u, (byte)c.V0);
                            c.A0 = 7u;
                            c.RA = 2149336304u;
                            func_801BEB38(c, m);
                        }
                    }
                    c.RA = 2149336312u;
                    TE3_GetDistanceToPlayerX(c, m);
                    c.V0 = (uint)(((int)c.V0 < 81) ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V1 = a.ReadU16(c.S0 + 20u);
                        c.V0 = a.ReadU16(c.S1 + 20u);
                        if (c.V1 == c.V0) {
                            a.WriteU8(c.S1 + 132u, (byte)0);
                            c.A0 = 7u;
                            c.RA = 2149336356u;
                            func_801BEB38(c, m);
                        }
                    }
                }
                // When all 12 bits of +130 are zero, once per 128 calls, byte +135 is set to 1 if
                // the signed +6 is below 96 and cleared otherwise. This picks the sign of the 8192
                // offset on later calls.
                c.V0 = a.ReadU16(c.S1 + 130u);
                c.V0 = c.V0 & 4095u;
                if (c.V0 != 0u) {
                    goto L42;
                }
                c.V0 = (uint)((short)a.ReadU16(c.S1 + 6u));
                c.V0 = (uint)(((int)c.V0 < 96) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8(c.S1 + 135u, (byte)c.V0);
                    goto L42;
                }
                a.WriteU8(c.S1 + 135u, (byte)0);
                goto L42;
            }
            // In state 7, step 0 clears +12, sets +128 to 64, advances, and falls into the step 1
            // code. Step 2 goes to L9 and step 3 to L10; any other step exits.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V1 = 64u;
                        goto L5;
                    }
                    c.V1 = 64u;
                    goto L42;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    goto L9;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L42;
                }
                goto L10;
                
                L5:
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU32(c.S1 + 12u, 0u);
                a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            // Step 1 stores the side from TE3_GetSideToPlayer in +20. It then sets +86 to 11 when
            // byte +132 is nonzero and to 9 otherwise.
            c.RA = 2149336512u;
            func_801BE058(c, m);
            c.RA = 2149336520u;
            TE3_GetSideToPlayer(c, m);
            c.V1 = a.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 & 1u;
            if (c.V1 == 0u) {
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 11u;
                goto L6;
            }
            c.V0 = 9u;
            L6:
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            // When +20 differs from byte +132, +8 falls by 4096 and is clamped at -65536. When
            // they match, +8 rises by 4096 and is clamped at 65536. From 0, sixteen calls reach
            // either limit.
            c.V1 = a.ReadU16(c.S1 + 20u);
            c.V0 = a.ReadU8(c.S1 + 132u);
            if (c.V1 == c.V0) {
                // 4294901760 is -65536 read as a signed word.
                c.V1 = 4294901760u;
            } else {
                c.V1 = 4294901760u;
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V0 = c.V0 - 4096u;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L7;
                }
                a.WriteU32(c.S1 + 8u, c.V1);
                goto L7;
            }
            c.V1 = a.ReadU32(c.S1 + 8u);
            // The test 65535 < V1 is signed, so any sum above 65535 is replaced by 65536. For
            // example, 63488 + 4096 = 67584 is stored as 65536.
            c.V0 = 65535u;
            c.V1 = c.V1 + 4096u;
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.S1 + 8u, c.V1);
            } else {
                a.WriteU32(c.S1 + 8u, c.V1);
                c.V0 = 65536u;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            L7:
            c.V0 = a.ReadU8(c.S1 + 132u);
            if (c.V0 == 0u) {
                c.RA = 2149336664u;
                TE3_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)(((int)c.V0 < 72) ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 2u;
                    c.RA = 2149336684u;
                    Dispatcher.Call(c, m, 2149313368u);
                }
                c.V0 = a.ReadU8(c.S1 + 132u);
                if (c.V0 == 0u) {
                    goto L8;
                }
            }
            c.RA = 2149336708u;
            TE3_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)(((int)c.V0 < 113) ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = 2u;
                c.RA = 2149336728u;
                Dispatcher.Call(c, m, 2149313368u);
            }
            L8:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L42;
            }
            c.A0 = 3u;
            c.RA = 2149336764u;
            Dispatcher.Call(c, m, 2149313368u);
            goto L42;
            
            // Step 2 reduces +8 by an eighth per call, with the eighth rounded toward zero because
            // 7 is added to negatives before the arithmetic shift. For example, 65536 becomes
            // 57344 and -65536 becomes -57344.
            L9:
            c.RA = 2149336780u;
            func_801BE058(c, m);
            c.A0 = a.ReadU32(c.S1 + 8u);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = a.ReadU8(c.S1 + 132u);
            c.V0 = c.A0 - c.V0;
            // Byte +132 picks one of two animation tables. When TE3_AnimateEntity returns 0, byte
            // +132 is toggled and the routine at 2149313368 is called with 1.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6004u;
            if (c.V1 == 0u) {
                a.WriteU32(c.S1 + 8u, c.V0);
            } else {
                a.WriteU32(c.S1 + 8u, c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6032u;
            }
            c.A1 = c.S1;
            c.RA = 2149336844u;
            TE3_AnimateEntity(c, m);
            c.T0 = c.V0;
            if (c.T0 != 0u) {
                c.A0 = 1u;
                goto L42;
            }
            c.A0 = 1u;
            c.V0 = a.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 ^ 1u;
            a.WriteU8(c.S1 + 132u, (byte)c.V0);
            c.RA = 2149336876u;
            Dispatcher.Call(c, m, 2149313368u);
            goto L42;
            
            // Step 3 uses the same damping with a sixteenth, adding 15 for negatives, so 65536
            // becomes 61440. Byte +132 again selects the animation table.
            L10:
            c.RA = 2149336892u;
            func_801BE058(c, m);
            c.A0 = a.ReadU32(c.S1 + 8u);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = a.ReadU8(c.S1 + 132u);
            c.V0 = c.A0 - c.V0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5992u;
            if (c.V1 == 0u) {
                a.WriteU32(c.S1 + 8u, c.V0);
            } else {
                a.WriteU32(c.S1 + 8u, c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6016u;
            }
            c.A1 = c.S1;
            c.RA = 2149336956u;
            TE3_AnimateEntity(c, m);
            c.T0 = c.V0;
            if (c.T0 != 0u) {
                goto L42;
            }
            // When the animation ends, byte +133 picks the number for func_801BEB38. It is 6 when
            // +133 is clear; otherwise 8 if bits 8 to 15 of the halfword at +2 are all zero, and 7
            // if not. Toggling +133 afterwards makes the calls alternate.
            c.V0 = a.ReadU8(c.S1 + 133u);
            if (c.V0 != 0u) {
                // The sign-extended value is masked with 0xFF00. So 200 gives 8, while 300 or any
                // negative value gives 7.
                c.V0 = (uint)((short)a.ReadU16(c.S1 + 2u));
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u) {
                    c.A0 = 8u;
                } else {
                    c.A0 = 8u;
                    c.A0 = 7u;
                }
            } else {
                c.A0 = 6u;
            }
            c.RA = 2149337024u;
            func_801BEB38(c, m);
            c.V0 = a.ReadU8(c.S1 + 133u);
            c.V0 = c.V0 ^ 1u;
            a.WriteU8(c.S1 + 133u, (byte)c.V0);
            goto L42;
            
            // State 6 is entered with V0 = 1. Step 1 jumps past this block, step 0 runs the spawn
            // below, step 2 goes to L13 with 14 in V1, and anything else exits.
            L11:
            c.V1 = a.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L42;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V1 = 14u;
                        goto L13;
                    }
                    c.V1 = 14u;
                    goto L42;
                }
                // Step 0 asks the routine at 2149312360 for a record, passing an address in A0 and
                // that address plus 6016 in A1. A zero result stores 0 in +136 and goes to L25.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149337120u;
                Dispatcher.Call(c, m, 2149312360u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 24u;
                } else {
                    c.A0 = 24u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149337144u;
                    TE3_CreateEntityFromEntity(c, m);
                    // The new record's +2 gains 16 when this record's +20 is nonzero and loses 16
                    // otherwise. Its +6 loses 16, it copies +20, and its address is kept in +136.
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 16u;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 - 16u;
                    }
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 - 16u;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    a.WriteU32(c.S1 + 136u, c.S0);
                    goto L12;
                }
                a.WriteU32(c.S1 + 136u, 0u);
                goto L25;
                L12:
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V1 = 13u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                goto L34;
            }
            // Step 1 waits on the record in +136. If bit 8 of its word +52 is set, +136 is cleared
            // and L25 runs. While bit 0 of its byte +25 is set, the wait goes on. Otherwise +136
            // is cleared, +128 is set to 32, and the step advances.
            c.S0 = a.ReadU32(c.S1 + 136u);
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                a.WriteU32(c.S1 + 136u, 0u);
                goto L25;
            }
            c.V0 = a.ReadU8(c.S0 + 25u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V1 = 32u;
                goto L42;
            }
            c.V1 = 32u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU32(c.S1 + 136u, 0u);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            goto L34;
            
            // Step 2 sets +86 to 14 and counts +128 down. Starting from 32, the 32nd call reaches
            // 0 and runs L25.
            L13:
            c.V0 = a.ReadU16(c.S1 + 128u);
            a.WriteU16(c.S1 + 86u, (ushort)c.V1);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L42;
            }
            goto L25;
            
            // In state 8, steps 0 to 5 index a table of code addresses at a fixed location, 4
            // bytes per entry. The switch maps each stored address to a label here; a step of 6 or
            // more exits.
            L14:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = (uint)((c.V1 < 6u) ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L42;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 28328u);
            switch (c.V0) {
                case 2149337400u: goto L15;
                case 2149337436u: goto L16;
                case 2149337472u: goto L17;
                case 2149337652u: goto L19;
                case 2149337752u: goto L20;
                case 2149337796u: goto L22;
                case 2149338064u: goto L27;
                case 2149338144u: goto L29;
                case 2149338216u: goto L30;
                case 2149338868u: goto L35;
                case 2149338984u: goto L36;
            }
            // An address that matches none of the labels is run through Dispatcher.Call, and the
            // method returns right after it.
            Dispatcher.Call(c, m, c.V0);
            return;
            
            // Sets +86 to 1 and lowers +6 by one per call while its signed value is 96 or more.
            // The first call that finds it below 96 leaves it alone and advances. For example, 97
            // becomes 96, then 95, and the next call advances.
            L15:
            c.V1 = (uint)((short)a.ReadU16(c.S1 + 6u));
            c.V0 = 1u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = c.V1;
            c.V1 = (uint)(((int)c.V1 < 96) ? 1 : 0);
            if (c.V1 != 0u) {
                c.V0 = c.V0 - 1u;
                goto L33;
            }
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            goto L42;
            
            // Runs an animation table until TE3_AnimateEntity returns 0, then sets +128 to 64 and
            // advances.
            L16:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6048u;
            c.A1 = c.S1;
            c.RA = 2149337452u;
            TE3_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V1 = 64u;
                goto L42;
            }
            c.V1 = 64u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            goto L34;
            
            // While bit 1 of the global word is set, each call tries to get a record and create
            // one from this record with 27. The +128 countdown below runs on every call, and the
            // step advances when it reaches 0.
            L17:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149337512u;
                Dispatcher.Call(c, m, 2149312360u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 27u;
                } else {
                    c.A0 = 27u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149337536u;
                    TE3_CreateEntityFromEntity(c, m);
                    // The new record's +48 takes bit 0 of the global halfword and its +6 drops by
                    // 32. Its +8 is rand minus 16384 when +48 is 1, and twice rand minus 32768
                    // otherwise.
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU16(c.V0 - 14252u);
                    c.V0 = c.V0 & 1u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = a.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 - 32u;
                    if (c.V1 != 0u) {
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.RA = 2149337584u;
                        SoTN_main.rand(c, m);
                        c.V0 = c.V0 << 1;
                        // 4294934528 is -32768 read as a signed word.
                        c.V1 = 4294934528u;
                        c.V0 = c.V0 + c.V1;
                        goto L18;
                    }
                    c.RA = 2149337608u;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 - 16384u;
                    L18:
                    a.WriteU32(c.S0 + 8u, c.V0);
                }
            }
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L42;
            }
            goto L33;
            
            // Gets a record with the same arguments as in state 6; a zero result goes straight to
            // L21. Otherwise it creates from it with 25, lowers its +6 by 40, copies +20, sets its
            // +36 one below this record's +36, stores it in +136, and advances.
            L19:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 23544u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149337668u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 25u;
                goto L21;
            }
            c.A0 = 25u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149337692u;
            TE3_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 40u;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 36u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU32(c.S1 + 136u, c.S0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // Waits while the linked record's halfword +38 still equals 25, the number it was
            // created with. Once that changes, L21 clears +136 and calls the routine at 2149313368
            // with 5, which replaces the 25 left in A0.
            L20:
            c.S0 = a.ReadU32(c.S1 + 136u);
            c.V1 = a.ReadU16(c.S0 + 38u);
            c.V0 = 25u;
            if (c.V1 == c.V0) {
                goto L42;
            }
            L21:
            a.WriteU32(c.S1 + 136u, 0u);
            c.A0 = 5u;
            c.RA = 2149337788u;
            Dispatcher.Call(c, m, 2149313368u);
            goto L42;
            
            // Runs another animation table and goes to L25 when it ends.
            L22:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6064u;
            c.A1 = c.S1;
            c.RA = 2149337812u;
            TE3_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L42;
            }
            goto L25;
            
            // In state 10, step 0 faces the player and sets +8 to 65536 or -65536 according to
            // +20. It sets +128 to 16, +12 to 0 and +86 to 12, then advances and falls into step
            // 1.
            L23:
            c.V1 = a.ReadU16(c.S1 + 46u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L42;
                }
                goto L24;
            }
            c.RA = 2149337868u;
            TE3_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.V0 = 65536u;
            } else {
                c.V0 = 4294901760u;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 12u;
            a.WriteU32(c.S1 + 12u, 0u);
            a.WriteU16(c.S1 + 86u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // Step 1 reduces +8 by a thirty-second per call, rounded toward zero, and counts +128
            // down; after 16 calls L25 runs. For example, 65536 becomes 63488 and then 61504.
            L24:
            c.RA = 2149337948u;
            func_801BE058(c, m);
            c.A0 = a.ReadU32(c.S1 + 8u);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.A0 - c.V0;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V1 = c.V1 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0u) {
                goto L42;
            }
            // Shared ending for several states: func_801BEB38 with 5.
            L25:
            c.A0 = 5u;
            c.RA = 2149338012u;
            func_801BEB38(c, m);
            goto L42;
            
            // State 16 uses the same table dispatch as state 8, with five entries at another fixed
            // address. Its targets are limited to L27, L29, L30, L35 and L36.
            L26:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L42;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 28304u);
            switch (c.V0) {
                case 2149338064u: goto L27;
                case 2149338144u: goto L29;
                case 2149338216u: goto L30;
                case 2149338868u: goto L35;
                case 2149338984u: goto L36;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            
            // Sets +232 to 16, sets bit 13 (value 8192) of +240 and clears +60. It then sets up
            // the same speed, counter and +86 as state 10 before falling into L29.
            L27:
            c.V0 = 16u;
            a.WriteU16(c.S1 + 232u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 + 240u);
            c.V1 = a.ReadU16(c.S1 + 20u);
            a.WriteU16(c.S1 + 60u, (ushort)0);
            c.V0 = c.V0 | 8192u;
            if (c.V1 == 0u) {
                a.WriteU32(c.S1 + 240u, c.V0);
            } else {
                a.WriteU32(c.S1 + 240u, c.V0);
                c.V0 = 65536u;
                goto L28;
            }
            c.V0 = 4294901760u;
            L28:
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 12u;
            a.WriteU32(c.S1 + 12u, 0u);
            a.WriteU16(c.S1 + 86u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // Damps +8 as in L24. When +128 reaches 0, the step advances through L33.
            L29:
            c.RA = 2149338152u;
            func_801BE058(c, m);
            c.A0 = a.ReadU32(c.S1 + 8u);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31u;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.A0 - c.V0;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V1 = c.V1 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0u) {
                goto L42;
            }
            goto L33;
            
            // Calls the function whose address is stored in a global word, with 4 and 512. The low
            // 16 bits of its result, sign-extended, are an index. An index of -1 sends the record
            // to L40 to be destroyed.
            L30:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14668u);
            c.A1 = 512u;
            c.RA = 2149338240u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L40;
            }
            // The head record is at a base plus the index times 52, built as ((2i+i)*4+i)*4; index
            // 2 gives base + 104. The index is kept at +100 and the head at +124, and bit 23 of
            // +52 is set.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.A3 = c.V0 + c.V1;
            c.T2 = (uint)((short)a.ReadU16(c.S1 + 2u));
            c.T9 = (uint)((short)a.ReadU16(c.S1 + 6u));
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.A3);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 18u;
            // The head gets a 32-by-48 box from T2-15 to T2+17 and from T9-21 to T9+27, where T2
            // and T9 are the signed +2 and +6. Its byte pairs at +12/+36 and +24/+48 get 128 and
            // 160, swapped by +20, and +50 is set to 51.
            a.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = 512u;
            a.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u) {
                c.V0 = 160u;
            } else {
                c.V0 = 160u;
                a.WriteU8(c.A3 + 36u, (byte)c.V0);
                a.WriteU8(c.A3 + 12u, (byte)c.V0);
                c.V0 = 128u;
                goto L31;
            }
            c.V0 = 128u;
            a.WriteU8(c.A3 + 36u, (byte)c.V0);
            a.WriteU8(c.A3 + 12u, (byte)c.V0);
            c.V0 = 160u;
            L31:
            a.WriteU8(c.A3 + 48u, (byte)c.V0);
            a.WriteU8(c.A3 + 24u, (byte)c.V0);
            c.V1 = c.T2 - 15u;
            c.A0 = c.T2 + 17u;
            c.A1 = c.T9 - 21u;
            c.A2 = c.T9 + 27u;
            c.T8 = 0u;
            c.S4 = 4294967269u;
            c.S3 = 48u;
            c.S2 = 46u;
            c.V0 = 48u;
            a.WriteU8(c.A3 + 25u, (byte)0);
            a.WriteU8(c.A3 + 13u, (byte)0);
            a.WriteU8(c.A3 + 49u, (byte)c.V0);
            a.WriteU8(c.A3 + 37u, (byte)c.V0);
            a.WriteU16(c.A3 + 32u, (ushort)c.V1);
            a.WriteU16(c.A3 + 8u, (ushort)c.V1);
            a.WriteU16(c.A3 + 44u, (ushort)c.A0);
            a.WriteU16(c.A3 + 20u, (ushort)c.A0);
            a.WriteU16(c.A3 + 22u, (ushort)c.A1);
            a.WriteU16(c.A3 + 10u, (ushort)c.A1);
            a.WriteU16(c.A3 + 46u, (ushort)c.A2);
            a.WriteU16(c.A3 + 34u, (ushort)c.A2);
            c.V1 = a.ReadU16(c.S1 + 36u);
            c.V0 = 51u;
            a.WriteU16(c.A3 + 50u, (ushort)c.V0);
            a.WriteU16(c.A3 + 38u, (ushort)c.V1);
            // A3 follows the link word at offset 0 to the first record of the grid.
            c.A3 = a.ReadU32(c.A3);
            
            // The outer loop runs 24 rows and the inner loop 16 columns, filling 384 linked
            // records with 2-by-2 cells. Columns run from T2-15 to T2+17. Rows run from
            // T9+25..T9+27 up to T9-21..T9-19, so the grid tiles the head's box.
            while (true) {
                Interrupts.Poll(c, m);
                c.S0 = c.S2;
                c.T7 = c.S3;
                c.V0 = c.T9 - c.S4;
                c.T6 = c.V0;
                c.T5 = c.V0 - 2u;
                c.T1 = 4294967281u;
                c.T0 = 0u;
                c.T4 = 4294967170u;
                c.T3 = 4294967168u;
                
                // T1 starts at -15 and grows by 2, so the loop stops once it reaches 17. When +20
                // is nonzero the byte pairs are 160-T0 and 158-T0, falling by 2 per column.
                // Otherwise they come from T3 and T4, giving 128 and 130 in the first column and
                // rising by 2.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = 18u;
                    a.WriteU16(c.A3 + 26u, (ushort)c.V0);
                    c.V0 = 512u;
                    a.WriteU16(c.A3 + 14u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 == 0u) {
                        c.V0 = 4294967200u;
                    } else {
                        c.V0 = 4294967200u;
                        c.V0 = c.V0 - c.T0;
                        c.V1 = 4294967198u;
                        c.V1 = c.V1 - c.T0;
                        a.WriteU8(c.A3 + 36u, (byte)c.V0);
                        a.WriteU8(c.A3 + 12u, (byte)c.V0);
                        a.WriteU8(c.A3 + 48u, (byte)c.V1);
                        a.WriteU8(c.A3 + 24u, (byte)c.V1);
                        goto L32;
                    }
                    c.V0 = c.T3;
                    a.WriteU8(c.A3 + 36u, (byte)c.V0);
                    a.WriteU8(c.A3 + 12u, (byte)c.V0);
                    c.V0 = c.T4;
                    a.WriteU8(c.A3 + 48u, (byte)c.V0);
                    a.WriteU8(c.A3 + 24u, (byte)c.V0);
                    L32:
                    c.V1 = c.T2 + c.T1;
                    c.A0 = c.V1 + 2u;
                    c.T1 = c.T1 + 2u;
                    c.T0 = c.T0 + 2u;
                    c.T4 = c.T4 + 2u;
                    // Bytes +4 to +6 are set to 96, and the word at +4 is copied to +16, +28 and
                    // +40, so all four slots hold the same value.
                    c.V0 = 96u;
                    a.WriteU8(c.A3 + 6u, (byte)c.V0);
                    a.WriteU8(c.A3 + 5u, (byte)c.V0);
                    a.WriteU8(c.A3 + 4u, (byte)c.V0);
                    c.V0 = a.ReadU32(c.A3 + 4u);
                    c.A1 = a.ReadU32(c.A3 + 4u);
                    c.A2 = a.ReadU32(c.A3 + 4u);
                    // S0 and T7 are 46 and 48 in the first row and 2 less in each later row; they
                    // fill the +13/+25 and +37/+49 pairs. Byte +43 starts at 80, +50 is 10, and
                    // +38 is one above this record's +36.
                    a.WriteU8(c.A3 + 25u, (byte)c.S0);
                    a.WriteU8(c.A3 + 13u, (byte)c.S0);
                    a.WriteU8(c.A3 + 49u, (byte)c.T7);
                    a.WriteU8(c.A3 + 37u, (byte)c.T7);
                    a.WriteU16(c.A3 + 32u, (ushort)c.V1);
                    a.WriteU16(c.A3 + 8u, (ushort)c.V1);
                    a.WriteU16(c.A3 + 44u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 20u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 22u, (ushort)c.T5);
                    a.WriteU16(c.A3 + 10u, (ushort)c.T5);
                    a.WriteU16(c.A3 + 46u, (ushort)c.T6);
                    a.WriteU16(c.A3 + 34u, (ushort)c.T6);
                    a.WriteU32(c.A3 + 16u, c.V0);
                    c.V0 = 80u;
                    a.WriteU32(c.A3 + 28u, c.A1);
                    a.WriteU32(c.A3 + 40u, c.A2);
                    a.WriteU8(c.A3 + 43u, (byte)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 36u);
                    c.V0 = 10u;
                    a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.V0 = (uint)(((int)c.T1 < 17) ? 1 : 0);
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.A3 + 38u, (ushort)c.V1);
                    // A3 follows the link to the next record before the loop test.
                    c.A3 = a.ReadU32(c.A3);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.T3 = c.T3 + 2u;
                }
                c.T3 = c.T3 + 2u;
                c.S4 = c.S4 + 2u;
                c.S3 = c.S3 - 2u;
                c.T8 = c.T8 + 1u;
                c.V0 = (uint)(((int)c.T8 < 24) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = c.S2 - 2u;
            }
            c.S2 = c.S2 - 2u;
            // Records left in the list after the 384 grid cells get +50 set to 8.
            if (c.A3 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.A3 = a.ReadU32(c.A3);
                } while (c.A3 != 0u);
            }
            // Resets +86 to 0, +128 to 1 and the word +140 to 0, calls the routine at 2149333508
            // with 1699, and advances. With +128 at 1, the first call to reach L35 takes its
            // reload path at once.
            c.A0 = 1699u;
            c.V0 = 1u;
            a.WriteU16(c.S1 + 86u, (ushort)0);
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            a.WriteU32(c.S1 + 140u, 0u);
            c.RA = 2149338848u;
            Dispatcher.Call(c, m, 2149333508u);
            L33:
            c.V0 = a.ReadU16(c.S1 + 46u);
            L34:
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L42;
            
            // Counts +128 down. At 0 it reloads 6, shrinks the head's +49/+37 bytes and +46/+34
            // halfwords by 2, and adds 1 to +140. The step advances once +140 reaches 23. In every
            // case the cell update at L37 follows.
            L35:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.T0 = 1u;
                goto L37;
            }
            c.T0 = 1u;
            c.A3 = a.ReadU32(c.S1 + 124u);
            c.V0 = 6u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.A3 + 49u);
            c.V1 = a.ReadU16(c.A3 + 46u);
            c.V0 = c.V0 - 2u;
            c.V1 = c.V1 - 2u;
            a.WriteU8(c.A3 + 49u, (byte)c.V0);
            a.WriteU8(c.A3 + 37u, (byte)c.V0);
            a.WriteU16(c.A3 + 46u, (ushort)c.V1);
            a.WriteU16(c.A3 + 34u, (ushort)c.V1);
            c.V0 = a.ReadU32(c.S1 + 140u);
            c.V0 = c.V0 + 1u;
            a.WriteU32(c.S1 + 140u, c.V0);
            c.V0 = (uint)(((int)c.V0 < 23) ? 1 : 0);
            if (c.V0 != 0u) {
                goto L37;
            }
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // T0 = 1 means no live cell has been seen yet; the loop clears it when it finds one.
            L36:
            c.T0 = 1u;
            // Visits the first +140 × 16 records after the head, which is +140 whole rows; with
            // +140 = 3, 48 cells are processed.
            L37:
            c.V0 = a.ReadU32(c.S1 + 140u);
            c.A3 = a.ReadU32(c.S1 + 124u);
            c.V0 = c.V0 << 4;
            c.A3 = a.ReadU32(c.A3);
            if ((int)c.V0 <= 0) {
                c.T8 = 0u;
            } else {
                c.T8 = 0u;
                do {
                    Interrupts.Poll(c, m);
                    // A cell whose byte +4 is 0 only gets +50 = 8. Any other cell clears T0 and is
                    // moved.
                    c.V0 = a.ReadU8(c.A3 + 4u);
                    if (c.V0 != 0u) {
                        c.V0 = 8u;
                    } else {
                        c.V0 = 8u;
                        a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        goto L39;
                    }
                    c.T0 = 0u;
                    // The horizontal position is kept in 8.8 fixed point: signed +8 times 256 plus
                    // the fraction byte +31. It changes by (byte +12 - 144) × 24, subtracted when
                    // +20 is nonzero and added otherwise; byte 150 gives 144/256 of a unit.
                    c.V0 = (uint)((short)a.ReadU16(c.A3 + 8u));
                    c.V1 = a.ReadU8(c.A3 + 31u);
                    c.T2 = c.V0 << 8;
                    c.T2 = c.T2 + c.V1;
                    c.V0 = (uint)((short)a.ReadU16(c.A3 + 10u));
                    c.V1 = a.ReadU16(c.S1 + 20u);
                    // T9 is the signed +10 times 256, plus byte +43 × 16, minus 1024; no fraction
                    // is kept. So +43 = 80 adds 1 to +10, 64 through 78 add nothing, and 62
                    // subtracts 1. +43 then drops by 2 per call until it reaches 0.
                    c.T9 = c.V0 << 8;
                    c.V0 = a.ReadU8(c.A3 + 43u);
                    c.A0 = c.T9 - 1024u;
                    c.V0 = c.V0 << 4;
                    if (c.V1 == 0u) {
                        c.T9 = c.A0 + c.V0;
                    } else {
                        c.T9 = c.A0 + c.V0;
                        c.V1 = a.ReadU8(c.A3 + 12u);
                        // (b - 144) × 24 is built as ((v*2 + v) << 3).
                        c.V1 = c.V1 - 144u;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 3;
                        c.T2 = c.T2 - c.V0;
                        goto L38;
                    }
                    c.V1 = a.ReadU8(c.A3 + 12u);
                    c.V1 = c.V1 - 144u;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.T2 = c.T2 + c.V0;
                    L38:
                    c.V1 = a.ReadU8(c.A3 + 43u);
                    c.V0 = (uint)((int)c.T2 >> 8);
                    a.WriteU16(c.A3 + 8u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.T9 >> 8);
                    a.WriteU8(c.A3 + 31u, (byte)c.T2);
                    if (c.V1 == 0u) {
                        a.WriteU16(c.A3 + 10u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.A3 + 10u, (ushort)c.V0);
                        c.V0 = a.ReadU8(c.A3 + 43u);
                        // Adding 254 to a byte subtracts 2 modulo 256.
                        c.V0 = c.V0 + 254u;
                        a.WriteU8(c.A3 + 43u, (byte)c.V0);
                    }
                    c.A0 = a.ReadU16(c.A3 + 8u);
                    c.A1 = a.ReadU16(c.A3 + 8u);
                    c.A2 = a.ReadU16(c.A3 + 10u);
                    c.V1 = a.ReadU16(c.A3 + 10u);
                    // +50 becomes 55 and byte +4 drops by 2. The new value is copied into bytes 5
                    // and 6, 16 to 18, 28 to 30 and 40 to 42, so a cell starting at 96 reaches 0
                    // after 48 moves. The corner halfwords are rebuilt as a 2-by-2 cell at the new
                    // +8 and +10.
                    c.V0 = 55u;
                    a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.A3 + 4u);
                    c.A0 = c.A0 + 2u;
                    c.V1 = c.V1 + 2u;
                    c.V0 = c.V0 + 254u;
                    a.WriteU8(c.A3 + 4u, (byte)c.V0);
                    a.WriteU16(c.A3 + 32u, (ushort)c.A1);
                    a.WriteU16(c.A3 + 44u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 20u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 22u, (ushort)c.A2);
                    a.WriteU16(c.A3 + 46u, (ushort)c.V1);
                    a.WriteU16(c.A3 + 34u, (ushort)c.V1);
                    a.WriteU8(c.A3 + 6u, (byte)c.V0);
                    a.WriteU8(c.A3 + 5u, (byte)c.V0);
                    a.WriteU8(c.A3 + 42u, (byte)c.V0);
                    a.WriteU8(c.A3 + 41u, (byte)c.V0);
                    a.WriteU8(c.A3 + 40u, (byte)c.V0);
                    a.WriteU8(c.A3 + 30u, (byte)c.V0);
                    a.WriteU8(c.A3 + 29u, (byte)c.V0);
                    a.WriteU8(c.A3 + 28u, (byte)c.V0);
                    a.WriteU8(c.A3 + 18u, (byte)c.V0);
                    a.WriteU8(c.A3 + 17u, (byte)c.V0);
                    a.WriteU8(c.A3 + 16u, (byte)c.V0);
                    L39:
                    c.A3 = a.ReadU32(c.A3);
                    // The bound +140 × 16 is read again on every pass.
                    c.V0 = a.ReadU32(c.S1 + 140u);
                    c.T8 = c.T8 + 1u;
                    c.V0 = c.V0 << 4;
                    c.V0 = (uint)(((int)c.T8 < (int)c.V0) ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // If a live cell was seen, the record stays. Otherwise it falls into L40 and is
            // destroyed; this includes the case where +140 is 0 or less and no cell was visited.
            if (c.T0 == 0u) {
                goto L42;
            }
            // Destroys this record with TE3_DestroyEntity.
            L40:
            c.A0 = c.S1;
            c.RA = 2149339348u;
            TE3_DestroyEntity(c, m);
            goto L42;
            // State 255 prints the signed +86 with FntPrint and edits it from a global halfword.
            // Bit 7 (value 128) adds 1 and bit 5 (value 32) subtracts 1, each only on the call
            // where the bit first appears. +48 and +46 latch the held state.
            L41:
            c.A1 = (uint)((short)a.ReadU16(c.S1 + 86u));
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 28344u;
            c.RA = 2149339376u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 128u;
            // While bit 7 stays set and +48 is latched, the method exits here, so bit 5 is not
            // checked on those calls.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    goto L42;
                }
                c.V0 = a.ReadU16(c.S1 + 86u);
                c.V1 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                a.WriteU16(c.S1 + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 48u, (ushort)0);
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S1 + 86u);
                    c.V1 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
            } else {
                // With bit 5 clear, the +46 latch is reset for the next press.
                a.WriteU16(c.S1 + 46u, (ushort)0);
            }
            // Common exit: restores RA and S0 to S4 from the frame and releases its 56 bytes.
            L42:
            c.RA = a.ReadU32(c.SP + 52u);
            c.S4 = a.ReadU32(c.SP + 48u);
            c.S3 = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 56u;
            return;
        }
    }
}
