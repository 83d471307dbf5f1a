/*
 * Runs one update of a state machine for the entity whose address arrives in A0, reading and
 * writing fields at fixed offsets from that address. The halfword at +44 selects the step, the
 * halfword at +46 selects a sub-step inside most steps, and the halfword at +128 serves as a
 * countdown in many of them; steps 6, 7 and 9 pick their sub-step code through tables of words in
 * memory. Most steps call RNZ1_AnimateEntity with a step-specific table and act when it returns
 * zero, adjust the signed words at +8 and +12 and the halfwords at +2 and +6, and call
 * func_801B0EF8 or func_801B0F18 with a small number in A0. Many of them measure the gap between
 * this entity and the record at 2147942400+13272. Except after an unmatched table word, every path
 * ends at L48, which copies one four-byte record, chosen through the halfword at +86, into +16,
 * +18, +70 and +71, then restores S0, S1, RA and SP.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rnz1 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A9DB8(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException when m is any other IMemory type; the uncast m
            // is still what gets passed to every callee.
            PSMemory a = (PSMemory)m;
            // Opens a 56-byte stack frame; S0, S1 and RA go to SP+40, SP+44 and SP+48 and are read
            // back from those same slots before SP is restored at the end.
            c.SP -= 56u;
            a.WriteU32(c.SP + 44u, c.S1);
            // A0 is reused as an argument register for nearly every call below, so the entity
            // address has to live in S1, whose caller value was saved just above.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 40u, c.S0);
            // Bit value 256 of the word at +52 forces step 9: when it is set and the step at +44
            // is not already 9, func_801B0EF8 gets 9 in A0. Example: +52 = 256 and +44 = 3 makes
            // the call, while +44 = 9 skips it.
            c.V0 = a.ReadU32((uint)(c.S1 + 52u));
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 9u;
            } else {
                c.V0 = 9u;
                c.V1 = a.ReadU16((uint)(c.S1 + 44u));
                if (c.V1 == c.V0) {
                    c.V0 = 5u;
                    goto L0;
                }
                c.V0 = 5u;
                c.A0 = 9u;
                // As before every call here, RA is first loaded with a fixed value; C# control
                // simply resumes at the next line when the call ends.
                c.RA = 2149228024u;
                func_801B0EF8(c, m);
            }
            // The step is read again after the possible call, so the dispatch below sees any value
            // that call stored at +44.
            c.V1 = a.ReadU16((uint)(c.S1 + 44u));
            c.V0 = 5u;
            L0:;
            // Dispatch on the step: 0 goes to L1, 1 does nothing, 2 to L2, 3 to L3, 4 to L6, 5 to
            // the block after this if, 6 to L16, 7 to L23, 8 to L33, 9 to L39 and 255 to L47;
            // every other value reaches L48 directly. The tests are signed but the value comes
            // from a 16-bit read, so it lies in 0 to 65535.
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < (int)6u ? 1u : 0u);
            } else {
                c.V0 = ((int)c.V1 < (int)6u ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    if (c.V1 == c.A0) {
                        c.V0 = ((int)c.V1 < (int)3u ? 1u : 0u);
                        goto L2;
                    }
                    c.V0 = ((int)c.V1 < (int)3u ? 1u : 0u);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L48;
                        }
                        goto L1;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0) {
                        c.V0 = 4u;
                        goto L3;
                    }
                    c.V0 = 4u;
                    if (c.V1 != c.V0) {
                        goto L48;
                    }
                    goto L6;
                }
                c.V0 = 8u;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < (int)9u ? 1u : 0u);
                    goto L33;
                }
                c.V0 = ((int)c.V1 < (int)9u ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V0 = 6u;
                } else {
                    c.V0 = 6u;
                    if (c.V1 == c.V0) {
                        c.V0 = 7u;
                        goto L16;
                    }
                    c.V0 = 7u;
                    if (c.V1 != c.V0) {
                        goto L48;
                    }
                    goto L23;
                }
                c.V0 = 9u;
                if (c.V1 == c.V0) {
                    c.V0 = 255u;
                    goto L39;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L48;
                }
                goto L47;
                L1:;
                // Step 0: RNZ1_InitializeEntity gets the address 2149056512+3000 in A0, then the
                // step prepares fields before building a second entity.
                c.A0 = 2149056512u;
                c.A0 += 3000u;
                c.RA = 2149228196u;
                RNZ1_InitializeEntity(c, m);
                c.A0 = 48u;
                c.A1 = c.S1;
                c.V0 = 2148073472u;
                // +36 becomes the halfword at 2148073472+29704 plus 4, and +60 is cleared.
                // Example: a stored 10 gives 14.
                c.V0 = a.ReadU16((uint)(c.V0 + 29704u));
                c.A2 = c.S1 + 188u;
                a.WriteU16((uint)(c.S1 + 60u), (ushort)0u);
                c.V0 += 4u;
                a.WriteU16((uint)(c.S1 + 36u), (ushort)c.V0);
                c.RA = 2149228232u;
                // RNZ1_CreateEntityFromEntity gets 48 in A0, this entity in A1 and the address
                // S1+188 in A2.
                RNZ1_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16((uint)(c.S1 + 36u));
                c.A0 = 2u;
                c.V0 += 1u;
                // S1+224 is field +36 of the entity at S1+188, so that entity's +36 ends up one
                // above this entity's +36 (14 gives 15); the 16-bit write wraps 65535 to 0.
                a.WriteU16((uint)(c.S1 + 224u), (ushort)c.V0);
                c.RA = 2149228252u;
                func_801B0EF8(c, m);
                goto L48;
                L2:;
                // Step 2 waits on bit value 1 of the word at 2149056512+4872; while it is clear
                // nothing else happens this call, and once it is set func_801B0EF8 gets 3. Steps 9
                // sets bit values 2 and 4 of the same word.
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32((uint)(c.V0 + 4872u));
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L48;
                }
                c.A0 = 3u;
                c.RA = 2149228292u;
                func_801B0EF8(c, m);
                goto L48;
                L3:;
                // Step 3 splits on the sub-step at +46: 0 runs the block below, 1 goes to the code
                // after it, 2 goes to L5, any other value to L48. At the comparison with A0, A0
                // still holds the 2 set during the step dispatch.
                c.V1 = a.ReadU16((uint)(c.S1 + 46u));
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    c.V0 = ((int)c.V1 < (int)2u ? 1u : 0u);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L48;
                        }
                    } else {
                        if (c.V1 != c.A0) {
                            goto L48;
                        }
                        goto L5;
                    }
                    // Sub-step 0 waits for RNZ1_AnimateEntity with the table at 2149056512+4268 to
                    // return zero; a nonzero result goes to L48 with no other change.
                    c.A0 = 2149056512u;
                    c.A0 += 4268u;
                    c.A1 = c.S1;
                    c.RA = 2149228376u;
                    RNZ1_AnimateEntity(c, m);
                    if (c.V0 != 0u) {
                        c.V0 = 196608u;
                        goto L48;
                    }
                    // On zero: +12 becomes 196608, +86 becomes 7, +30 is cleared, bit value 4 is
                    // set in the byte at +25, and the sub-step moves to 1.
                    c.V0 = 196608u;
                    c.V1 = a.ReadU16((uint)(c.S1 + 46u));
                    a.WriteU32((uint)(c.S1 + 12u), c.V0);
                    c.V0 = 7u;
                    a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
                    c.V0 = a.ReadU8((uint)(c.S1 + 25u));
                    a.WriteU16((uint)(c.S1 + 30u), (ushort)0u);
                    c.V1 += 1u;
                    c.V0 = c.V0 | 4u;
                    a.WriteU8((uint)(c.S1 + 25u), (byte)c.V0);
                    a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V1);
                    goto L48;
                }
                c.RA = 2149228436u;
                // Sub-step 1: after func_801B066C, +12 shrinks by a sixteenth of itself, rounded
                // toward zero. Adding 15 before the arithmetic shift makes negative values round
                // toward zero too: -100 gives (-100+15)>>4 = -6, so +12 becomes -94; 196608
                // becomes 196608-12288 = 184320.
                func_801B066C(c, m);
                c.A0 = a.ReadU32((uint)(c.S1 + 12u));
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                } else {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 15u;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = a.ReadU16((uint)(c.S1 + 20u));
                c.V0 = c.A0 - c.V0;
                // +8 moves up by 4096 when +20 is nonzero and down by 4096 when it is zero; both
                // results are stored at L4.
                if (c.V1 == 0u) {
                    a.WriteU32((uint)(c.S1 + 12u), c.V0);
                } else {
                    a.WriteU32((uint)(c.S1 + 12u), c.V0);
                    c.V0 = a.ReadU32((uint)(c.S1 + 8u));
                    c.V0 += 4096u;
                    goto L4;
                }
                c.V0 = a.ReadU32((uint)(c.S1 + 8u));
                c.V0 -= 4096u;
                L4:;
                a.WriteU32((uint)(c.S1 + 8u), c.V0);
                // Calls the code at address 2149226772 through Dispatcher.Call with S1+30 in A0,
                // 1024 in A1 and 32 in A2; a zero result leaves the sub-step unchanged.
                c.A0 = c.S1 + 30u;
                c.A1 = 1024u;
                c.A2 = 32u;
                c.RA = 2149228520u;
                Dispatcher.Call(c, m, 2149226772u);
                if (c.V0 == 0u) {
                    c.A0 = 2u;
                    goto L48;
                }
                // A nonzero result clears +12, the byte at +25 and +30, sets +86 to 14 and passes
                // 2 to func_801B0F18. A0 is 2 on both paths, but only this one makes the call.
                c.A0 = 2u;
                c.V0 = 14u;
                a.WriteU32((uint)(c.S1 + 12u), 0u);
                a.WriteU8((uint)(c.S1 + 25u), (byte)0u);
                a.WriteU16((uint)(c.S1 + 30u), (ushort)0u);
                a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
                c.RA = 2149228552u;
                func_801B0F18(c, m);
                goto L48;
                L5:;
                // Sub-step 2: after func_801B066C, waits for RNZ1_AnimateEntity with the table at
                // 2149056512+4280 to return zero, then sets +60 to 3 and the byte at +133 to 1
                // before func_801B0EF8 gets 4.
                c.RA = 2149228568u;
                func_801B066C(c, m);
                c.A0 = 2149056512u;
                c.A0 += 4280u;
                c.A1 = c.S1;
                c.RA = 2149228584u;
                RNZ1_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    c.A0 = 4u;
                    goto L48;
                }
                c.A0 = 4u;
                c.V0 = 3u;
                a.WriteU16((uint)(c.S1 + 60u), (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
                c.RA = 2149228612u;
                func_801B0EF8(c, m);
                goto L48;
                L6:;
                // Step 4: sub-step 0 sets up once and falls into L7 in the same call; sub-step 1
                // starts at L7; any other value goes to L48.
                c.V1 = a.ReadU16((uint)(c.S1 + 46u));
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) {
                        goto L48;
                    }
                    goto L7;
                }
                // Setup: +86 is 37, the byte at +132 is 1, the countdown +128 starts at 224, the
                // bytes at +133, +134 and +138 are cleared, and +12 is 65536.
                c.V0 = 37u;
                a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU8((uint)(c.S1 + 132u), (byte)c.V0);
                c.V0 = 224u;
                a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
                c.V0 = 65536u;
                a.WriteU8((uint)(c.S1 + 133u), (byte)0u);
                a.WriteU8((uint)(c.S1 + 134u), (byte)0u);
                a.WriteU8((uint)(c.S1 + 138u), (byte)0u);
                a.WriteU32((uint)(c.S1 + 12u), c.V0);
                c.RA = 2149228700u;
                // The low two bits of the Random_rnz1 result, 0 to 3, are kept in the byte at
                // +137. L8 indexes the halfword table at 2149056512+4600 with it, and the path
                // that ends this step indexes the byte table at 2149056512+4608 with it.
                Random_rnz1(c, m);
                c.V1 = a.ReadU16((uint)(c.S1 + 46u));
                c.V0 = c.V0 & 3u;
                a.WriteU8((uint)(c.S1 + 137u), (byte)c.V0);
                c.V1 += 1u;
                a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V1);
                L7:;
                // Any of the low two bits of the byte at +72 sets the byte at +138. It stays set
                // until RNZ1_AnimateEntity with the table at 2149056512+4448 returns zero, which
                // also clears +80 and +82 and restores +86 to 37.
                c.RA = 2149228728u;
                func_801B066C(c, m);
                c.V0 = a.ReadU8((uint)(c.S1 + 72u));
                c.V0 = c.V0 & 3u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8((uint)(c.S1 + 138u), (byte)c.V0);
                }
                c.V0 = a.ReadU8((uint)(c.S1 + 138u));
                if (c.V0 != 0u) {
                    c.A0 = 2149056512u;
                    c.A0 += 4448u;
                    c.A1 = c.S1;
                    c.RA = 2149228784u;
                    RNZ1_AnimateEntity(c, m);
                    if (c.V0 != 0u) {
                        c.V0 = 37u;
                    } else {
                        c.V0 = 37u;
                        a.WriteU8((uint)(c.S1 + 138u), (byte)0u);
                        a.WriteU16((uint)(c.S1 + 80u), (ushort)0u);
                        a.WriteU16((uint)(c.S1 + 82u), (ushort)0u);
                        a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
                    }
                }
                // +8 moves by 3072 in the direction given by +20 and is clamped to -81920..81920.
                // The upper test is 81919 < value, so 79872 + 3072 = 82944 becomes 81920; the
                // lower bound 4294836224 | 49152 is -81920 as a signed word.
                c.V0 = a.ReadU16((uint)(c.S1 + 20u));
                if (c.V0 == 0u) {
                    c.V1 = 65536u;
                } else {
                    c.V1 = 65536u;
                    c.V0 = a.ReadU32((uint)(c.S1 + 8u));
                    c.V1 = c.V1 | 16383u;
                    c.V0 += 3072u;
                    c.V1 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                    if (c.V1 == 0u) {
                        a.WriteU32((uint)(c.S1 + 8u), c.V0);
                        goto L8;
                    }
                    a.WriteU32((uint)(c.S1 + 8u), c.V0);
                    c.V0 = 65536u;
                    c.V0 = c.V0 | 16384u;
                    a.WriteU32((uint)(c.S1 + 8u), c.V0);
                    goto L8;
                }
                c.V1 = 4294836224u;
                c.V0 = a.ReadU32((uint)(c.S1 + 8u));
                c.V1 = c.V1 | 49152u;
                c.V0 -= 3072u;
                a.WriteU32((uint)(c.S1 + 8u), c.V0);
                c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                if (c.V0 == 0u) {
                    a.WriteU32((uint)(c.S1 + 8u), c.V1);
                }
                L8:;
                // S0 points at the record at 2147942400+13272, and the halfword read at
                // 2147942400+13278 is its +6 field. A0 becomes that field minus this entity's +6,
                // plus the signed halfword at 2149056512+4600+2*(byte at +137).
                c.S0 = 2147942400u;
                c.S0 += 13272u;
                c.V0 = a.ReadU8((uint)(c.S1 + 137u));
                c.A0 = 2147942400u;
                c.A0 = (uint)(short)a.ReadU16((uint)(c.A0 + 13278u));
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S1 + 6u));
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = (uint)(short)a.ReadU16((uint)(c.At + 4600u));
                c.A0 -= c.V1;
                c.A0 += c.V0;
                // An A0 below -8 lowers +12 by 1536, with a floor of -40960 (4294901760 | 24576 as
                // signed); an A0 of 9 or more raises it by 3072; -8 to 8 leaves it alone. Example:
                // A0 = -20 and +12 = -40000 gives -41536, which is clamped to -40960. On the
                // lowering path V0 already holds A0 < 9, which is true there, so only one
                // adjustment runs.
                c.V0 = ((int)c.A0 < (int)-8 ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V1 = 4294901760u;
                } else {
                    c.V1 = 4294901760u;
                    c.V0 = a.ReadU32((uint)(c.S1 + 12u));
                    c.V1 = c.V1 | 24576u;
                    c.V0 -= 1536u;
                    a.WriteU32((uint)(c.S1 + 12u), c.V0);
                    c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.V0 = ((int)c.A0 < (int)9u ? 1u : 0u);
                        goto L9;
                    }
                    c.V0 = ((int)c.A0 < (int)9u ? 1u : 0u);
                    a.WriteU32((uint)(c.S1 + 12u), c.V1);
                }
                c.V0 = ((int)c.A0 < (int)9u ? 1u : 0u);
                L9:;
                if (c.V0 != 0u) {
                    c.V0 = 40959u;
                } else {
                    c.V0 = 40959u;
                    c.V1 = a.ReadU32((uint)(c.S1 + 12u));
                    c.V1 += 3072u;
                    c.V0 = ((int)c.V0 < (int)c.V1 ? 1u : 0u);
                    // The ceiling test is 40959 < value, so any result from 40960 up is written as
                    // 40960.
                    if (c.V0 == 0u) {
                        a.WriteU32((uint)(c.S1 + 12u), c.V1);
                    } else {
                        a.WriteU32((uint)(c.S1 + 12u), c.V1);
                        c.V0 = 40960u;
                        a.WriteU32((uint)(c.S1 + 12u), c.V0);
                    }
                }
                // A1 is the record's +2 minus this entity's +2, negated when +20 is nonzero. At 97
                // or more, bit 0 of +20 is toggled; A1 is not recomputed after the toggle.
                c.V0 = (uint)(short)a.ReadU16((uint)(c.S0 + 2u));
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S1 + 2u));
                c.A0 = a.ReadU16((uint)(c.S1 + 20u));
                if (c.A0 == 0u) {
                    c.A1 = c.V0 - c.V1;
                } else {
                    c.A1 = c.V0 - c.V1;
                    c.A1 = 0u - c.A1;
                }
                c.V0 = ((int)c.A1 < (int)97u ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16((uint)(c.S1 + 20u));
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
                }
                // While the signed countdown +128 is nonzero it is decremented and control goes to
                // L10. At zero, an A1 from -87 to -1 (unsigned 4294967209 or above) makes
                // func_801B0EF8 take the byte at 2149056512+4608+(byte at +137) and ends this
                // update; any other A1 goes on to L10.
                c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 128u));
                if (c.V0 != 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.At = 4294967209u;
                    c.V0 = (uint)(c.A1 < c.At ? 1u : 0u);
                    if (c.V0 != 0u) {
                        goto L10;
                    }
                    c.V0 = a.ReadU8((uint)(c.S1 + 137u));
                    c.At = 2149056512u;
                    c.At += c.V0;
                    c.A0 = a.ReadU8((uint)(c.At + 4608u));
                    c.RA = 2149229148u;
                    func_801B0EF8(c, m);
                    goto L48;
                }
                c.V0 = c.V1 - 1u;
                a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
                L10:;
                // L10 keeps +2 within a band by direction: with +20 nonzero, a +2 of 193 or more
                // clears +20; with +20 zero, a +2 below 64 sets it to 1. Example: +20 = 1 and +2 =
                // 200 gives +20 = 0.
                c.V0 = a.ReadU16((uint)(c.S1 + 20u));
                if (c.V0 != 0u) {
                    c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 2u));
                    c.V0 = ((int)c.V0 < (int)193u ? 1u : 0u);
                    if (c.V0 != 0u) {
                        goto L48;
                    }
                    a.WriteU16((uint)(c.S1 + 20u), (ushort)0u);
                    goto L48;
                }
                c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 2u));
                c.V0 = ((int)c.V0 < (int)64u ? 1u : 0u);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    goto L48;
                }
                c.V0 = 1u;
                a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
                goto L48;
            }
            // Step 5 branches on the sub-step: 0 clears the byte at +132, +8 and +12 and moves to
            // 1 in the same call; 1 starts at the animation below; 2 goes to L11; 3 goes to L15;
            // any other value to L48.
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < (int)2u ? 1u : 0u);
            } else {
                c.V0 = ((int)c.V1 < (int)2u ? 1u : 0u);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L48;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L11;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L48;
                    }
                    goto L15;
                }
                c.V0 = a.ReadU16((uint)(c.S1 + 46u));
                a.WriteU8((uint)(c.S1 + 132u), (byte)0u);
                a.WriteU32((uint)(c.S1 + 8u), 0u);
                a.WriteU32((uint)(c.S1 + 12u), 0u);
                c.V0 += 1u;
                a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            }
            // When RNZ1_AnimateEntity with the table at 2149056512+4292 returns zero, +128 is
            // cleared, and L14 stores into +64 the halfword at offset 10966 of the structure whose
            // address is the word at 2147745792-14328; func_801B0F18 then gets 2.
            c.A0 = 2149056512u;
            c.A0 += 4292u;
            c.A1 = c.S1;
            c.RA = 2149229344u;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.A0 = 2u;
                goto L48;
            }
            c.A0 = 2u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((uint)(c.V0 - 14328u));
            c.V0 = a.ReadU16((uint)(c.V0 + 10966u));
            a.WriteU16((uint)(c.S1 + 128u), (ushort)0u);
            goto L14;
            L11:;
            // Sub-step 2: +8 is set to 229376 (196608 | 32768) when +20 is nonzero and to -229376
            // (4294705152 | 32768) when it is zero. RNZ1_PlaySfxPositional gets 2083 when the low
            // two bits of the word at 2147745792-13928 are both clear.
            c.V0 = a.ReadU16((uint)(c.S1 + 20u));
            if (c.V0 != 0u) {
                c.V0 = 196608u;
            } else {
                c.V0 = 196608u;
                c.V0 = 4294705152u;
            }
            c.V0 = c.V0 | 32768u;
            a.WriteU32((uint)(c.S1 + 8u), c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((uint)(c.V0 - 13928u));
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.A0 = 2083u;
                c.RA = 2149229436u;
                RNZ1_PlaySfxPositional(c, m);
            }
            // The countdown +128 is read as signed. If nonzero it is decremented, and reaching
            // zero clears +80 and +82. If already zero, any low bit of the byte at +72 restarts it
            // at 32 and clears +80 and +82; otherwise it stays at 0.
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 128u));
            if (c.V0 == 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    goto L13;
                }
                a.WriteU16((uint)(c.S1 + 80u), (ushort)0u);
                goto L12;
            }
            c.V0 = a.ReadU8((uint)(c.S1 + 72u));
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.V0 = 32u;
                goto L13;
            }
            c.V0 = 32u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            a.WriteU16((uint)(c.S1 + 80u), (ushort)0u);
            L12:;
            a.WriteU16((uint)(c.S1 + 82u), (ushort)0u);
            L13:;
            // While +128 is nonzero, +8 is divided by 4 toward zero (3 is added first when
            // negative, so -229376 gives -57344) and the animation table is 2149056512+4364;
            // otherwise it is 2149056512+4300. The RNZ1_AnimateEntity result is not checked here.
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 128u));
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32((uint)(c.S1 + 8u));
                if ((int)c.V0 < 0) {
                    c.V0 += 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.A0 = 2149056512u;
                c.A0 += 4364u;
                a.WriteU32((uint)(c.S1 + 8u), c.V0);
            } else {
                c.A0 = 2149056512u;
                c.A0 += 4300u;
            }
            c.A1 = c.S1;
            c.RA = 2149229584u;
            RNZ1_AnimateEntity(c, m);
            c.RA = 2149229592u;
            func_801B066C(c, m);
            // Gap from this entity's +2 to the record's +2 field (halfword at 2147942400+13274),
            // negated when +20 is nonzero. Below 65 the update ends; at 65 or more L14 stores the
            // halfword at offset 10926 of the same structure into +64 and passes 3 to
            // func_801B0F18.
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16((uint)(c.V0 + 13274u));
            c.V1 = (uint)(short)a.ReadU16((uint)(c.S1 + 2u));
            c.A0 = a.ReadU16((uint)(c.S1 + 20u));
            if (c.A0 == 0u) {
                c.A1 = c.V0 - c.V1;
            } else {
                c.A1 = c.V0 - c.V1;
                c.A1 = 0u - c.A1;
            }
            c.V0 = ((int)c.A1 < (int)65u ? 1u : 0u);
            if (c.V0 != 0u) {
                c.A0 = 3u;
                goto L48;
            }
            c.A0 = 3u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((uint)(c.V0 - 14328u));
            c.V0 = a.ReadU16((uint)(c.V0 + 10926u));
            L14:;
            a.WriteU16((uint)(c.S1 + 64u), (ushort)c.V0);
            c.RA = 2149229660u;
            func_801B0F18(c, m);
            goto L48;
            L15:;
            // Sub-step 3 waits for RNZ1_AnimateEntity with the table at 2149056512+4312 to return
            // zero; L22 then sets the byte at +133 to 1 and passes 4 to func_801B0EF8.
            c.A0 = 2149056512u;
            c.A0 += 4312u;
            c.A1 = c.S1;
            c.RA = 2149229684u;
            RNZ1_AnimateEntity(c, m);
            goto L22;
            L16:;
            // Step 6 indexes a table of 4-byte words at 2149187584+24568 with the sub-step; values
            // of 5 and up go to L48. The word read is matched against the fixed values below to
            // choose one of L17 to L21.
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = (uint)(c.V1 < 5u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L48;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32((uint)(c.At + 24568u));
            var bSwitchValue = c.V0;
            if (bSwitchValue <= 2149229768u) {
                if (bSwitchValue == 2149229736u) {
                    goto L17;
                }
                if (bSwitchValue == 2149229768u) {
                    goto L18;
                }
            } else {
                if (bSwitchValue == 2149229820u) {
                    goto L19;
                }
                if (bSwitchValue == 2149229864u) {
                    goto L20;
                }
                if (bSwitchValue == 2149230016u) {
                    goto L21;
                }
            }
            // A table word that matches none of them is passed to Dispatcher.Call as an address,
            // and the method returns straight after that call without running L48.
            Dispatcher.Call(c, m, c.V0);
            return;
            L17:;
            // L17 sets the bytes at +132 and +133 to 1, starts +128 at 32, advances the sub-step
            // and falls into L18 in the same call.
            c.V0 = 1u;
            a.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
            a.WriteU8((uint)(c.S1 + 132u), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V1 = 32u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            L18:;
            // L18 decrements +128 and tests only its low 16 bits, so 1 reaches zero while 0 wraps
            // to 65535. At zero the byte at +132, +8 and +12 are cleared, the sub-step advances
            // and L19 runs at once. Starting from 32, this happens on the 32nd call, counting the
            // L17 call.
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 -= 1u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L48;
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            a.WriteU8((uint)(c.S1 + 132u), (byte)0u);
            a.WriteU32((uint)(c.S1 + 8u), 0u);
            a.WriteU32((uint)(c.S1 + 12u), 0u);
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            L19:;
            // L19 waits for RNZ1_AnimateEntity with the table at 2149056512+4320 to return zero,
            // then clears the byte at +136 and +128 and passes 3 to func_801B0F18.
            c.A0 = 2149056512u;
            c.A0 += 4320u;
            c.A1 = c.S1;
            c.RA = 2149229836u;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.A0 = 3u;
                goto L48;
            }
            c.A0 = 3u;
            a.WriteU8((uint)(c.S1 + 136u), (byte)0u);
            a.WriteU16((uint)(c.S1 + 128u), (ushort)0u);
            c.RA = 2149229856u;
            func_801B0F18(c, m);
            goto L48;
            L20:;
            // L20 counts zero returns of RNZ1_AnimateEntity with the table at 2149056512+4332 in
            // the byte at +136. When the 32-bit word at +80 equals 3, RNZ1_PlaySfxPositional gets
            // 2084.
            c.A0 = 2149056512u;
            c.A0 += 4332u;
            c.A1 = c.S1;
            c.RA = 2149229880u;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU8((uint)(c.S1 + 136u));
                c.V0 += 1u;
                a.WriteU8((uint)(c.S1 + 136u), (byte)c.V0);
            }
            c.V1 = a.ReadU32((uint)(c.S1 + 80u));
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.A0 = 2084u;
                c.RA = 2149229928u;
                RNZ1_PlaySfxPositional(c, m);
            }
            // A0 for func_801A9994 is 1 when the halfword at +80 is 4 to 7 and +128 is zero. The
            // test subtracts 4 and compares unsigned against 4, so 6 gives 2 and passes, while 2
            // wraps high and fails. A nonzero +128 is decremented and A0 becomes 0.
            c.V0 = a.ReadU16((uint)(c.S1 + 80u));
            c.V1 = (uint)(short)a.ReadU16((uint)(c.S1 + 128u));
            c.V0 -= 4u;
            c.A0 = (uint)(c.V0 < 4u ? 1u : 0u);
            if (c.V1 == 0u) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 -= 1u;
                a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
                c.A0 = 0u;
            }
            c.RA = 2149229972u;
            func_801A9994(c, m);
            // A nonzero result from func_801A9994 sets +128 to 64.
            if (c.V0 == 0u) {
                c.V0 = 64u;
            } else {
                c.V0 = 64u;
                a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            }
            // Once the byte at +136 reaches 4, +128 becomes 8 and the sub-step advances through
            // L43.
            c.V0 = a.ReadU8((uint)(c.S1 + 136u));
            c.V0 = (uint)(c.V0 < 4u ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V1 = 8u;
                goto L48;
            }
            c.V1 = 8u;
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
            goto L43;
            L21:;
            // L21 calls func_801A9994 with A0 = 0 and decrements +128. When the low 16 bits reach
            // zero, L22 sets the byte at +133 and passes 4 to func_801B0EF8. L22 is shared with
            // sub-step 3 of step 5, where V0 holds the animation result instead.
            c.A0 = 0u;
            c.RA = 2149230024u;
            func_801A9994(c, m);
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 -= 1u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            L22:;
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto L48;
            }
            c.V0 = 1u;
            a.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
            c.A0 = 4u;
            c.RA = 2149230064u;
            func_801B0EF8(c, m);
            goto L48;
            L23:;
            // Step 7 uses a 9-entry table of words at 2149187584+24592, indexed by the sub-step; a
            // word that matches no label goes to Dispatcher.Call and returns, as in step 6.
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = (uint)(c.V1 < 9u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L48;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32((uint)(c.At + 24592u));
            bSwitchValue = c.V0;
            if (bSwitchValue <= 2149230388u) {
                if (bSwitchValue <= 2149230144u) {
                    if (bSwitchValue == 2149230116u) {
                        goto L24;
                    }
                    if (bSwitchValue == 2149230144u) {
                        goto L25;
                    }
                } else {
                    if (bSwitchValue == 2149230320u) {
                        goto L26;
                    }
                    if (bSwitchValue == 2149230388u) {
                        goto L27;
                    }
                }
            } else if (bSwitchValue <= 2149230696u) {
                if (bSwitchValue == 2149230620u) {
                    goto L28;
                }
                if (bSwitchValue == 2149230696u) {
                    goto L29;
                }
            } else {
                if (bSwitchValue == 2149230872u) {
                    goto L30;
                }
                if (bSwitchValue == 2149230908u) {
                    goto L31;
                }
                if (bSwitchValue == 2149231420u) {
                    goto L38;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L24:;
            // L24 sets the byte at +133, starts +128 at 32, advances the sub-step and falls into
            // L25.
            c.V0 = 1u;
            a.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V1 = 32u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            L25:;
            // L25 counts +128 down. At zero it clears the byte at +132, sets +86 to 11, and calls
            // ratan2 with A0 = difference of the +6 fields and A1 = difference of the +2 fields,
            // each record minus entity.
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 -= 1u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 11u;
                goto L48;
            }
            c.V0 = 11u;
            a.WriteU8((uint)(c.S1 + 132u), (byte)0u);
            a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16((uint)(c.V1 + 13274u));
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16((uint)(c.V0 + 13278u));
            c.A0 = (uint)(short)a.ReadU16((uint)(c.S1 + 6u));
            c.A1 = (uint)(short)a.ReadU16((uint)(c.S1 + 2u));
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 2149230216u;
            SoTN_main.ratan2(c, m);
            // The angle is sign-extended from 16 bits and kept in S0, so it is still available as
            // the argument for rsin after the rcos call.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149230232u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Each of the rcos and rsin results is scaled by 40: x*5, shifted left 15, then
            // arithmetic right 12, which equals x*40 while x*5 stays under 65536 in magnitude.
            // Example: 2048 stores 81920 at +8.
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 = c.V1 << 15;
            c.V1 = (uint)((int)c.V1 >> 12);
            a.WriteU32((uint)(c.S1 + 8u), c.V1);
            c.RA = 2149230260u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 = c.V1 << 15;
            c.A1 = a.ReadU32((uint)(c.S1 + 8u));
            c.V0 = a.ReadU16((uint)(c.S1 + 20u));
            c.V1 = (uint)((int)c.V1 >> 12);
            // +12 takes the scaled sine. A1 starts as the scaled cosine stored at +8 and is
            // negated when +20 is nonzero; a positive A1 then clears +8. Example: 81920 with +20
            // zero clears +8, while with +20 nonzero A1 is -81920 and +8 is kept.
            if (c.V0 == 0u) {
                a.WriteU32((uint)(c.S1 + 12u), c.V1);
            } else {
                a.WriteU32((uint)(c.S1 + 12u), c.V1);
                c.A1 = 0u - c.A1;
            }
            if ((int)c.A1 > 0) {
                a.WriteU32((uint)(c.S1 + 8u), 0u);
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 += 1u;
            goto L44;
            L26:;
            // L26: after func_801B066C, +12 grows by 2048 each call. Once the record's +6 minus
            // this entity's +6 is below 36, the sub-step advances.
            c.RA = 2149230328u;
            func_801B066C(c, m);
            c.V0 = a.ReadU32((uint)(c.S1 + 12u));
            c.V0 += 2048u;
            a.WriteU32((uint)(c.S1 + 12u), c.V0);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16((uint)(c.V1 + 13278u));
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 6u));
            c.A0 = c.V1 - c.V0;
            c.V0 = ((int)c.A0 < (int)36u ? 1u : 0u);
            if (c.V0 == 0u) {
                goto L48;
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 += 1u;
            goto L44;
            L27:;
            // L27: a zero return of RNZ1_AnimateEntity with the table at 2149056512+4384 passes 6
            // to func_801B0F18, and the checks below run only while the halfword at +80 equals 8.
            c.A0 = 2149056512u;
            c.A0 += 4384u;
            c.A1 = c.S1;
            c.RA = 2149230404u;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 6u;
                c.RA = 2149230420u;
                func_801B0F18(c, m);
            }
            c.V1 = a.ReadU16((uint)(c.S1 + 80u));
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L48;
            }
            // A point is taken 32 from +2 (plus when +20 is nonzero, minus when it is zero). A1 is
            // the record's +2 minus that point, and A0 the record's +6 minus (this +6 + 40); both
            // must be under 16 in magnitude. Example: +2 = 100 with +20 zero gives 68, and a
            // record +2 of 80 gives 12, which passes.
            c.S0 = 2147942400u;
            c.S0 += 13272u;
            c.V0 = a.ReadU16((uint)(c.S1 + 20u));
            c.A1 = (uint)(short)a.ReadU16((uint)(c.S1 + 2u));
            if (c.V0 != 0u) {
                c.A1 += 32u;
            } else {
                c.A1 -= 32u;
            }
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 6u));
            c.V1 = (uint)(short)a.ReadU16((uint)(c.S0 + 6u));
            c.A0 = c.V0 + 40u;
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S0 + 2u));
            c.A1 = c.V0 - c.A1;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V0 = ((int)c.V0 < (int)16u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A0 = c.V1 - c.A0;
                goto L48;
            }
            c.A0 = c.V1 - c.A0;
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = 0u - c.V0;
            }
            c.V0 = ((int)c.V0 < (int)16u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V1 = 17104896u;
                goto L48;
            }
            // The word at 2147942400+12076 must have none of the bits in 17104896 | 418 set. Then
            // the halfwords at 2147942400+12160, +12162 and +12164 get 1, 0 and the offset-11046
            // halfword of the structure pointed to by the word at 2147745792-14328, and
            // func_801B0F18 gets 4.
            c.V1 = 17104896u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32((uint)(c.V0 + 12076u));
            c.V1 = c.V1 | 418u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u) {
                c.V1 = 1u;
                goto L48;
            }
            c.V1 = 1u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((uint)(c.V0 - 14328u));
            c.At = 2147942400u;
            a.WriteU16((uint)(c.At + 12160u), (ushort)c.V1);
            c.V0 = a.ReadU16((uint)(c.V0 + 11046u));
            c.At = 2147942400u;
            a.WriteU16((uint)(c.At + 12162u), (ushort)0u);
            c.At = 2147942400u;
            a.WriteU16((uint)(c.At + 12164u), (ushort)c.V0);
            c.A0 = 4u;
            c.RA = 2149230612u;
            func_801B0F18(c, m);
            goto L48;
            L28:;
            // L28 moves this entity next to the record: +2 becomes the record's +2 minus 32 when
            // +20 is nonzero or plus 32 when it is zero, and +6 becomes the record's +6 minus 36.
            // The byte at +136 is cleared and the sub-step advances; the 16-bit writes keep only
            // the low half.
            c.S0 = 2147942400u;
            c.S0 += 13272u;
            c.V0 = a.ReadU16((uint)(c.S1 + 20u));
            c.A1 = 2147942400u;
            c.A1 = (uint)(short)a.ReadU16((uint)(c.A1 + 13274u));
            if (c.V0 != 0u) {
                c.A1 -= 32u;
            } else {
                c.A1 += 32u;
            }
            c.V1 = (uint)(short)a.ReadU16((uint)(c.S0 + 6u));
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            a.WriteU16((uint)(c.S1 + 2u), (ushort)c.A1);
            a.WriteU8((uint)(c.S1 + 136u), (byte)0u);
            c.A0 = c.V1 - 36u;
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 6u), (ushort)c.A0);
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            goto L48;
            L29:;
            // L29: each zero return of RNZ1_AnimateEntity with the table at 2149056512+4404 adds
            // one to the byte at +136. It also writes 3 and the offset-11046 halfword of the same
            // structure to 2147942400+12160 and +12164.
            c.A0 = 2149056512u;
            c.A0 += 4404u;
            c.A1 = c.S1;
            c.RA = 2149230712u;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU8((uint)(c.S1 + 136u));
                c.V0 += 1u;
                a.WriteU8((uint)(c.S1 + 136u), (byte)c.V0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((uint)(c.V0 - 14328u));
                c.V1 = a.ReadU16((uint)(c.V0 + 11046u));
                c.V0 = 3u;
                c.At = 2147942400u;
                a.WriteU16((uint)(c.At + 12160u), (ushort)c.V0);
                c.At = 2147942400u;
                a.WriteU16((uint)(c.At + 12164u), (ushort)c.V1);
            }
            // +128 counts up here. Its low bit moves +6 by +1 after an odd result and by -1 after
            // an even one, so +6 alternates between two values. When the byte at +136 reaches 4,
            // 2147942400+12160 is cleared and func_801B0F18 gets 6.
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16((uint)(c.S1 + 6u));
                c.V0 += 1u;
            } else {
                c.V0 = a.ReadU16((uint)(c.S1 + 6u));
                c.V0 -= 1u;
            }
            a.WriteU16((uint)(c.S1 + 6u), (ushort)c.V0);
            c.V0 = a.ReadU8((uint)(c.S1 + 136u));
            c.V0 = (uint)(c.V0 < 4u ? 1u : 0u);
            if (c.V0 != 0u) {
                goto L48;
            }
            c.At = 2147942400u;
            a.WriteU16((uint)(c.At + 12160u), (ushort)0u);
            c.A0 = 6u;
            c.RA = 2149230864u;
            func_801B0F18(c, m);
            goto L48;
            L30:;
            // L30 advances the sub-step when RNZ1_AnimateEntity with the table at 2149056512+4416
            // returns zero.
            c.A0 = 2149056512u;
            c.A0 += 4416u;
            c.A1 = c.S1;
            c.RA = 2149230888u;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L48;
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 += 1u;
            goto L44;
            L31:;
            // L31: +86 is set to 37, the bytes at +132, +133 and +134 to 1, the byte at +25 to 4
            // and +30 to 384. +8 is -12288 when +20 is nonzero and 12288 when it is zero, and +12
            // is -28672 (4294938624 as signed). L37 then starts +128 at 192, advances the sub-step
            // and continues into L38.
            c.V1 = a.ReadU16((uint)(c.S1 + 20u));
            c.V0 = 37u;
            a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU8((uint)(c.S1 + 132u), (byte)c.V0);
            a.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
            a.WriteU8((uint)(c.S1 + 134u), (byte)c.V0);
            c.V0 = 4u;
            a.WriteU8((uint)(c.S1 + 25u), (byte)c.V0);
            c.V0 = 384u;
            if (c.V1 == 0u) {
                a.WriteU16((uint)(c.S1 + 30u), (ushort)c.V0);
            } else {
                a.WriteU16((uint)(c.S1 + 30u), (ushort)c.V0);
                c.V0 = 4294955008u;
                goto L32;
            }
            c.V0 = 12288u;
            L32:;
            a.WriteU32((uint)(c.S1 + 8u), c.V0);
            c.V0 = 4294938624u;
            a.WriteU32((uint)(c.S1 + 12u), c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V1 = 192u;
            goto L37;
            L33:;
            // Step 8 branches on the sub-step: 0 goes to L34 with V0 = 1, 1 goes to the countdown
            // after this block, 2 goes to L35, 3 goes to L38, any other value to L48.
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < (int)2u ? 1u : 0u);
            } else {
                c.V0 = ((int)c.V1 < (int)2u ? 1u : 0u);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 1u;
                        goto L34;
                    }
                    c.V0 = 1u;
                    goto L48;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L35;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L48;
                }
                goto L38;
                L34:;
                // L34 stores the 1 in V0 into the byte at +135, sets +86 to 37, clears the bytes
                // at +132 and +136, and starts +128 at 24. It places the entity at the record's +2
                // plus 16 (when +20 is nonzero) or minus 16, and at the record's +6 minus 48, then
                // advances the sub-step and falls into the countdown.
                a.WriteU8((uint)(c.S1 + 135u), (byte)c.V0);
                c.V0 = 37u;
                a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S1 + 20u));
                c.S0 = 2147942400u;
                c.S0 += 13272u;
                a.WriteU8((uint)(c.S1 + 132u), (byte)0u);
                c.A1 = 2147942400u;
                c.A1 = (uint)(short)a.ReadU16((uint)(c.A1 + 13274u));
                if (c.V0 != 0u) {
                    c.A1 += 16u;
                } else {
                    c.A1 -= 16u;
                }
                c.V0 = (uint)(short)a.ReadU16((uint)(c.S0 + 6u));
                c.V1 = 24u;
                a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
                c.V1 = a.ReadU16((uint)(c.S1 + 46u));
                a.WriteU16((uint)(c.S1 + 2u), (ushort)c.A1);
                a.WriteU8((uint)(c.S1 + 136u), (byte)0u);
                c.A0 = c.V0 - 48u;
                c.V1 += 1u;
                a.WriteU16((uint)(c.S1 + 6u), (ushort)c.A0);
                a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V1);
            }
            // Each time +128 reaches zero it is reloaded with 24, the byte at +136 goes up by one,
            // and 3 and the offset-11046 halfword are written to 2147942400+12160 and +12164.
            // Counting from the L34 call, the byte reaches 1, 2, 3 and 4 on calls 24, 48, 72 and
            // 96.
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 -= 1u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V1 = 24u;
            } else {
                c.V1 = 24u;
                c.V0 = a.ReadU8((uint)(c.S1 + 136u));
                a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
                c.V0 += 1u;
                a.WriteU8((uint)(c.S1 + 136u), (byte)c.V0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((uint)(c.V0 - 14328u));
                c.V1 = a.ReadU16((uint)(c.V0 + 11046u));
                c.V0 = 3u;
                c.At = 2147942400u;
                a.WriteU16((uint)(c.At + 12160u), (ushort)c.V0);
                c.At = 2147942400u;
                a.WriteU16((uint)(c.At + 12164u), (ushort)c.V1);
            }
            // The low bit of +128 moves +6 by one in alternate calls, as in L29. When the byte at
            // +136 reaches 4, 2147942400+12160 is cleared and the sub-step advances through L44.
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16((uint)(c.S1 + 6u));
                c.V0 += 1u;
            } else {
                c.V0 = a.ReadU16((uint)(c.S1 + 6u));
                c.V0 -= 1u;
            }
            a.WriteU16((uint)(c.S1 + 6u), (ushort)c.V0);
            c.V0 = a.ReadU8((uint)(c.S1 + 136u));
            c.V0 = (uint)(c.V0 < 4u ? 1u : 0u);
            if (c.V0 != 0u) {
                goto L48;
            }
            c.At = 2147942400u;
            a.WriteU16((uint)(c.At + 12160u), (ushort)0u);
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 += 1u;
            goto L44;
            L35:;
            // L35 does the same as L31, except that it also clears the byte at +135 and starts
            // +128 at 128 instead of 192.
            c.V1 = a.ReadU16((uint)(c.S1 + 20u));
            c.V0 = 37u;
            a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU8((uint)(c.S1 + 132u), (byte)c.V0);
            a.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
            a.WriteU8((uint)(c.S1 + 134u), (byte)c.V0);
            c.V0 = 4u;
            a.WriteU8((uint)(c.S1 + 25u), (byte)c.V0);
            c.V0 = 384u;
            a.WriteU8((uint)(c.S1 + 135u), (byte)0u);
            if (c.V1 == 0u) {
                a.WriteU16((uint)(c.S1 + 30u), (ushort)c.V0);
            } else {
                a.WriteU16((uint)(c.S1 + 30u), (ushort)c.V0);
                c.V0 = 4294955008u;
                goto L36;
            }
            c.V0 = 12288u;
            L36:;
            a.WriteU32((uint)(c.S1 + 8u), c.V0);
            c.V0 = 4294938624u;
            a.WriteU32((uint)(c.S1 + 12u), c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V1 = 128u;
            L37:;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            L38:;
            // L38 runs func_801B066C and counts +128 down; at zero, +30 and the byte at +25 are
            // cleared and func_801B0EF8 gets 4. It is reached from sub-step 3 of step 8, from a
            // table entry of step 7, and by falling through from L31 and L35.
            c.RA = 2149231428u;
            func_801B066C(c, m);
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 -= 1u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.A0 = 4u;
                goto L48;
            }
            c.A0 = 4u;
            a.WriteU16((uint)(c.S1 + 30u), (ushort)0u);
            a.WriteU8((uint)(c.S1 + 25u), (byte)0u);
            c.RA = 2149231468u;
            func_801B0EF8(c, m);
            goto L48;
            L39:;
            // Step 9 uses a 6-entry table at 2149187584+24632 indexed by the sub-step; one of the
            // matched values sends the call straight to L48.
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = (uint)(c.V1 < 6u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L48;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32((uint)(c.At + 24632u));
            bSwitchValue = c.V0;
            if (bSwitchValue <= 2149231700u) {
                if (bSwitchValue == 2149231520u) {
                    goto L40;
                }
                if (bSwitchValue == 2149231652u) {
                    goto L41;
                }
                if (bSwitchValue == 2149231700u) {
                    goto L42;
                }
            } else {
                if (bSwitchValue == 2149231764u) {
                    goto L45;
                }
                if (bSwitchValue == 2149231824u) {
                    goto L46;
                }
                if (bSwitchValue == 2149232188u) {
                    goto L48;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L40:;
            // L40 sets +86 to 37 and +12 to -32768 (4294934528 as signed). It sets bit value 2 in
            // the word at 2149056512+4872 and bit value 2097152 in +52, and clears +60, +30, +8
            // and the bytes at +25, +134 and +135.
            c.V0 = 37u;
            a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32((uint)(c.V0 + 4872u));
            c.V1 = 4294934528u;
            a.WriteU32((uint)(c.S1 + 12u), c.V1);
            c.V0 = c.V0 | 2u;
            c.At = 2149056512u;
            a.WriteU32((uint)(c.At + 4872u), c.V0);
            c.V0 = a.ReadU32((uint)(c.S1 + 52u));
            c.V1 = 2097152u;
            a.WriteU16((uint)(c.S1 + 60u), (ushort)0u);
            a.WriteU16((uint)(c.S1 + 30u), (ushort)0u);
            a.WriteU32((uint)(c.S1 + 8u), 0u);
            a.WriteU8((uint)(c.S1 + 25u), (byte)0u);
            a.WriteU8((uint)(c.S1 + 134u), (byte)0u);
            a.WriteU8((uint)(c.S1 + 135u), (byte)0u);
            c.V0 = c.V0 | c.V1;
            a.WriteU32((uint)(c.S1 + 52u), c.V0);
            c.V0 = 1u;
            c.V1 = 2147942400u;
            c.V1 += 12160u;
            // The bytes at +132 and +133 become 1, and the halfword at 2147942400+12160 ends up
            // zero; the write runs only when it was nonzero. The sub-step then advances and L41
            // runs in the same call.
            a.WriteU8((uint)(c.S1 + 132u), (byte)c.V0);
            a.WriteU8((uint)(c.S1 + 133u), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.V1 + 0u));
            if (c.V0 != 0u) {
                a.WriteU16((uint)(c.V1 + 0u), (ushort)0u);
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            L41:;
            // L41 runs func_801B066C, waits for RNZ1_AnimateEntity with the table at
            // 2149056512+4448 to return zero, then passes 2 to func_801B0F18.
            c.RA = 2149231660u;
            func_801B066C(c, m);
            c.A0 = 2149056512u;
            c.A0 += 4448u;
            c.A1 = c.S1;
            c.RA = 2149231676u;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L48;
            }
            c.A0 = 2u;
            c.RA = 2149231692u;
            func_801B0F18(c, m);
            goto L48;
            L42:;
            // L42 adds 4096 to +12 on every call. Once +6 is 201 or more, RNZ1_PlaySfxPositional
            // gets 2081, +6 is set to 200, and the sub-step advances through L43 and L44.
            c.RA = 2149231708u;
            func_801B066C(c, m);
            c.V0 = a.ReadU32((uint)(c.S1 + 12u));
            c.V1 = (uint)(short)a.ReadU16((uint)(c.S1 + 6u));
            c.V0 += 4096u;
            c.V1 = ((int)c.V1 < (int)201u ? 1u : 0u);
            if (c.V1 != 0u) {
                a.WriteU32((uint)(c.S1 + 12u), c.V0);
                goto L48;
            }
            a.WriteU32((uint)(c.S1 + 12u), c.V0);
            c.A0 = 2081u;
            c.RA = 2149231740u;
            RNZ1_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V1 = 200u;
            a.WriteU16((uint)(c.S1 + 6u), (ushort)c.V1);
            // L43 adds one to the sub-step value already loaded into V0, and L44 stores V0 as the
            // new sub-step; code that jumps straight to L44 has added the one itself.
            L43:;
            c.V0 += 1u;
            L44:;
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            goto L48;
            L45:;
            // L45 waits while the halfword at +226 is nonzero; +226 is field +38 of the entity at
            // S1+188 that step 0 passed as A2. When it is zero, +128 starts at 256, the sub-step
            // advances, and the function whose address is the word at 2147745792-14372 is called
            // with 1632 in A0.
            c.V0 = a.ReadU16((uint)(c.S1 + 226u));
            if (c.V0 != 0u) {
                c.V1 = 256u;
                goto L48;
            }
            c.V1 = 256u;
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V1);
            c.V0 += 1u;
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372u));
            c.A0 = 1632u;
            c.RA = 2149231816u;
            Dispatcher.Call(c, m, c.V0);
            goto L48;
            L46:;
            // L46 calls RNZ1_AllocEntity with A0 = 2147942400+25304 and A1 = 2148007936-4136; a
            // zero return skips the setup of a new entity.
            c.A0 = 2147942400u;
            c.A0 += 25304u;
            c.A1 = 2148007936u;
            c.A1 -= 4136u;
            c.RA = 2149231848u;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 50u;
            } else {
                c.A0 = 50u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149231872u;
                // The new entity is built from this one with 50 in A0. Its +2 is shifted by a
                // random -32 to 31 (Random_rnz1 & 63, minus 32), its +6 moves by 8, and its +36 is
                // set one above this entity's +36.
                RNZ1_CreateEntityFromEntity(c, m);
                c.RA = 2149231880u;
                Random_rnz1(c, m);
                c.V0 = c.V0 & 63u;
                c.V1 = a.ReadU16((uint)(c.S0 + 2u));
                c.A0 = a.ReadU16((uint)(c.S0 + 6u));
                c.V1 -= 32u;
                c.V1 += c.V0;
                c.A0 += 8u;
                a.WriteU16((uint)(c.S0 + 2u), (ushort)c.V1);
                a.WriteU16((uint)(c.S0 + 6u), (ushort)c.A0);
                c.V0 = a.ReadU16((uint)(c.S1 + 36u));
                c.V0 += 1u;
                a.WriteU16((uint)(c.S0 + 36u), (ushort)c.V0);
            }
            // RNZ1_PlaySfxPositional gets 1633 whenever +128 is a multiple of 8 before the
            // decrement. Starting from 256, the countdown lasts 256 calls and the sound call
            // happens on 32 of them, at 256, 248 and so on down to 8.
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u) {
                c.A0 = 1633u;
                c.RA = 2149231956u;
                RNZ1_PlaySfxPositional(c, m);
            }
            c.V0 = a.ReadU16((uint)(c.S1 + 128u));
            c.V0 -= 1u;
            a.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L48;
            }
            // At zero, +86 is cleared, bit value 4 is set in the word at 2149056512+4872, and the
            // sub-step advances.
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32((uint)(c.V0 + 4872u));
            a.WriteU16((uint)(c.S1 + 86u), (ushort)0u);
            c.V1 += 1u;
            c.V0 = c.V0 | 4u;
            c.At = 2149056512u;
            a.WriteU32((uint)(c.At + 4872u), c.V0);
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V1);
            goto L48;
            L47:;
            // Step 255 passes the address 2149187584+24556 and the signed +86 to FntPrint. Bit
            // value 128 of the halfword at 2148073472+29848 raises +86 by one, and bit value 32
            // lowers it, once per stretch in which that bit stays set. +48 and +46 hold a latch in
            // bit 0 and are cleared when their bit is clear.
            c.A1 = (uint)(short)a.ReadU16((uint)(c.S1 + 86u));
            c.A0 = 2149187584u;
            c.A0 += 24556u;
            c.RA = 2149232044u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16((uint)(c.V0 + 29848u));
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16((uint)(c.S1 + 48u));
                if (c.V0 != 0u) {
                    goto L48;
                }
                c.V0 = a.ReadU16((uint)(c.S1 + 86u));
                c.V1 = a.ReadU16((uint)(c.S1 + 48u));
                c.V0 += 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
                a.WriteU16((uint)(c.S1 + 48u), (ushort)c.V1);
            } else {
                a.WriteU16((uint)(c.S1 + 48u), (ushort)0u);
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16((uint)(c.V0 + 29848u));
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16((uint)(c.S1 + 46u));
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16((uint)(c.S1 + 86u));
                    c.V1 = a.ReadU16((uint)(c.S1 + 46u));
                    c.V0 -= 1u;
                    c.V1 = c.V1 | 1u;
                    a.WriteU16((uint)(c.S1 + 86u), (ushort)c.V0);
                    a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V1);
                }
            } else {
                a.WriteU16((uint)(c.S1 + 46u), (ushort)0u);
            }
            L48:;
            // Shared tail: the signed +86 indexes a byte table at 2149056512+4552, and that byte
            // times 4 selects a record in the table at 2149056512+4456. The record's first two
            // bytes are sign-extended into +16 and +18, and the next two are copied into the bytes
            // at +70 and +71. Example: byte 3 picks 2149056512+4468, and a first byte of 248
            // stores -8 (65528 as a halfword) at +16.
            c.V0 = (uint)(short)a.ReadU16((uint)(c.S1 + 86u));
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = a.ReadU8((uint)(c.At + 4552u));
            c.V1 = 2149056512u;
            c.V1 += 4456u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8((uint)(c.V1 + 0u));
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16((uint)(c.S1 + 16u), (ushort)c.V0);
            c.V0 = a.ReadU8((uint)(c.V1 + 0u));
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16((uint)(c.S1 + 18u), (ushort)c.V0);
            c.V0 = a.ReadU8((uint)(c.V1 + 0u));
            a.WriteU8((uint)(c.S1 + 70u), (byte)c.V0);
            c.V0 = a.ReadU8((uint)(c.V1 + 1u));
            a.WriteU8((uint)(c.S1 + 71u), (byte)c.V0);
            // Restores RA, S1 and S0 from the slots written on entry and releases the 56-byte
            // frame.
            c.RA = a.ReadU32((uint)(c.SP + 48u));
            c.S1 = a.ReadU32((uint)(c.SP + 44u));
            c.S0 = a.ReadU32((uint)(c.SP + 40u));
            c.SP += 56u;
        }
    }
}
