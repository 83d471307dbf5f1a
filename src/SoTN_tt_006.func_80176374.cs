/*
 * Per-frame update routines for two kinds of entity, each passed as a record pointer in A0 and run
 * as a small state machine keyed on the halfword at +44. Both share the step 0 pattern. The
 * instance whose +48 is zero publishes its words at +0 and +4 to a global pair, and any other
 * instance copies them back. Each then sets fields, makes a call through a pointer read from
 * 0x80040000-14220, and advances the step by one, or by two when +48 is 2 or more. Later steps add
 * the word at +8 to the word at +0 and count frames. They either call func_80177EA4 with +48 plus
 * one or end the entity through DestroyEntity_tt_006. func_80176374 finishes most frames with
 * func_80177524, while func_801765E8 finishes them by rewriting a chain of twelve 52-byte records
 * that it looked up at step 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_tt_006 {
        /// <summary>
        /// Advances one entity by a frame, keeping its pointer in S0 for the whole call. Step 0
        /// sets it up. Step 1 moves it and counts +126 up to 7, then calls func_80177EA4. Step 2
        /// moves it until func_80177524 has returned -1. Any higher step only runs the
        /// func_80177524 tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80176374(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The 24-byte frame holds the caller's S0 at SP+16 and RA at SP+20; every path, the
            // destroy path included, leaves through the restore at the end.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // The step is an unsigned halfword. 1 falls through to the movement code after this
            // block, 0 goes to setup, 2 goes to the final phase, and any larger value goes
            // straight to the func_80177524 tail.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = c.S0;
                        goto L_80176480;
                    }
                    c.A0 = c.S0;
                    goto L_80176584;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.A0 = c.S0;
                    goto L_801765B8;
                }
                c.A0 = c.S0;
                goto L_80176584;
                // Step 0 setup. With +48 zero, the words at +0 and +4 are stored to the globals at
                // 0x80180000-31676 and -31672; otherwise the record's own +0 and +4 are
                // overwritten from those globals.
                L_80176480:
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU32(c.S0);
                    c.V1 = a.ReadU32(c.S0 + 4u);
                    c.At = 0x80180000u;
                    a.WriteU32((uint)((int)c.At - 31676), c.V0);
                    c.At = 0x80180000u;
                    a.WriteU32((uint)((int)c.At - 31672), c.V1);
                    c.V0 = 201326592u;
                } else {
                    c.V0 = 2149056512u;
                    c.V0 = a.ReadU32((uint)((int)c.V0 - 31676));
                    c.V1 = 2149056512u;
                    c.V1 = a.ReadU32((uint)((int)c.V1 - 31672));
                    a.WriteU32(c.S0, c.V0);
                    a.WriteU32(c.S0 + 4u, c.V1);
                    c.V0 = 201326592u;
                }
                // Fixed values go to +52, +22, +24, +84, +90, +76 and +28; +76 receives the
                // address 6784 bytes past 0x80170000.
                a.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 33091u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 48u;
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 14u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 121u;
                a.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 2148990976u;
                c.V0 = c.V0 + 6784u;
                a.WriteU32(c.S0 + 76u, c.V0);
                c.V0 = 192u;
                a.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 25u);
                c.V1 = a.ReadU16(c.S0 + 20u);
                // The word at +8 becomes 0xC000 when the flag at +20 is zero, else 0xFFFF4000, its
                // negation; +20 thus sets the direction in which steps 1 and 2 move +0. The byte
                // at +25 also gains bit 2.
                c.A0 = 49152u;
                a.WriteU16(c.S0 + 80u, (ushort)0);
                a.WriteU16(c.S0 + 82u, (ushort)0);
                c.V0 = c.V0 | 2u;
                if (c.V1 == 0u) {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                } else {
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.A0 = 4294901760u;
                    c.A0 = c.A0 | 16384u;
                }
                // The +48 value picks extra shifts. 1 adds 8 to the halfword at +6, 2 adds 8 twice
                // for a total of 16, and 0 adds nothing. 3 or more skips both this and the +2
                // shift by jumping straight to the dispatched call.
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    a.WriteU32(c.S0 + 8u, c.A0);
                } else {
                    a.WriteU32(c.S0 + 8u, c.A0);
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = c.S0;
                            goto L_801764EC;
                        }
                        c.A0 = c.S0;
                        goto L_80176520;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        c.A0 = c.S0;
                        goto L_80176520;
                    }
                    c.A0 = c.S0;
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 + 8u;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 8u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                L_801764EC:
                c.V0 = a.ReadU16(c.S0 + 20u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 2u);
                if (c.V0 != 0u) {
                    c.V0 = c.V1 - 32u;
                } else {
                    c.V0 = c.V1 - 32u;
                    c.V0 = c.V1 + 32u;
                }
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.A0 = c.S0;
                L_80176520:
                c.A1 = 24u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((uint)((int)c.V0 - 14220));
                c.A3 = 2149056512u;
                c.A3 = c.A3 - 31640u;
                c.A2 = 1u;
                c.RA = 2149016828u;
                Dispatcher.Call(c, m, c.V0);
                // The step is read back after the call and written as step+1, then rewritten as
                // step+2 when +48 is 2 or more. So from step 0, variants 0 and 1 go to step 1 and
                // the rest skip to step 2.
                c.A0 = a.ReadU16(c.S0 + 44u);
                c.V0 = 12u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 10u;
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 48u);
                a.WriteU16(c.S0 + 16u, (ushort)0);
                a.WriteU16(c.S0 + 18u, (ushort)0);
                c.V1 = c.A0 + 1u;
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 != 0u) {
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_80176598;
                }
                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                c.V0 = c.A0 + 2u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_80176598;
            }
            // Step 1 adds +8 to +0 and bumps the counter at +126, sign-extended from 16 bits
            // before the test. Starting from 0, the seventh frame reaches 7, calls func_80177EA4
            // and moves to step 2. Setup does not clear +126.
            c.V0 = a.ReadU32(c.S0);
            c.A0 = a.ReadU32(c.S0 + 8u);
            c.V1 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 7 ? 1 : 0);
            if (c.V1 != 0u) {
                a.WriteU32(c.S0, c.V0);
                goto L_80176598;
            }
            a.WriteU32(c.S0, c.V0);
            c.A0 = c.S0;
            // func_80177EA4 gets the entity, 219 and the +48 value plus one, so variant 0 passes
            // 1.
            c.A2 = a.ReadU16(c.S0 + 48u);
            c.A1 = 219u;
            c.A2 = c.A2 + 1u;
            c.RA = 2149016952u;
            func_80177EA4(c, m);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_80176598;
            L_801765B8:
            c.V0 = a.ReadU32(c.S0);
            c.V1 = a.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124u);
            a.WriteU32(c.S0, c.V0);
            c.V0 = uint.MaxValue;
            if (c.V1 != c.V0) {
                goto L_80176584;
            }
            c.A0 = c.S0;
            c.RA = 2149017016u;
            DestroyEntity_tt_006(c, m);
            goto L_80176644;
            L_80176598:
            c.A0 = c.S0;
            L_80176584:
            c.A1 = 0u;
            c.A2 = 0u;
            c.RA = 2149017040u;
            func_80177524(c, m);
            a.WriteU16(c.S0 + 124u, (ushort)c.V0);
            L_80176644:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Updates one entity together with a chain of twelve 52-byte records claimed at step 0.
        /// Step 1 counts +124 to 3 and then calls func_80177EA4 with 220, and step 2 destroys the
        /// entity once +124 reaches 9. Every frame that does not destroy the entity ends by
        /// rewriting the records from the entity's +2 and +6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801765E8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // 1 falls through to the code after this block, 0 goes to setup, 2 to the final phase,
            // and any larger value straight to the record rewrite. The A0 = 0 set on each path is
            // the starting index for that rewrite.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 0u;
                        goto L_801766F4;
                    }
                    c.A0 = 0u;
                    goto L_80176A04;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.A0 = 0u;
                    goto L_80176A34;
                }
                c.A0 = 0u;
                goto L_80176A04;
                // Same publish-or-restore of +0 and +4 as in func_80176374, but through another
                // global pair, 0x80180000-31668 and -31664, so the two routines keep separate
                // stored values.
                L_801766F4:
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 != 0u) {
                    c.A0 = 4u;
                } else {
                    c.A0 = 4u;
                    c.V0 = a.ReadU32(c.S0);
                    c.V1 = a.ReadU32(c.S0 + 4u);
                    c.At = 0x80180000u;
                    a.WriteU32((uint)((int)c.At - 31668), c.V0);
                    c.At = 0x80180000u;
                    a.WriteU32((uint)((int)c.At - 31664), c.V1);
                    goto L_80176720;
                }
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32((uint)((int)c.V0 - 31668));
                c.V1 = 2149056512u;
                c.V1 = a.ReadU32((uint)((int)c.V1 - 31664));
                a.WriteU32(c.S0, c.V0);
                a.WriteU32(c.S0 + 4u, c.V1);
                L_80176720:
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((uint)((int)c.V0 - 14408));
                c.A1 = 12u;
                c.RA = 2149017232u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 == c.V1) {
                    a.WriteU32(c.S0 + 100u, c.V0);
                    goto L_801768F0;
                }
                a.WriteU32(c.S0 + 100u, c.V0);
                c.A0 = 0u;
                c.T2 = 26u;
                c.T1 = 326u;
                c.T0 = 55u;
                c.A3 = 96u;
                c.A2 = 128u;
                c.V1 = a.ReadU32(c.S0 + 100u);
                c.V0 = 209715200u;
                a.WriteU32(c.S0 + 52u, c.V0);
                // Record address equals 0x80086FEC plus 52 times the index, built from shifts and
                // adds as ((i*3)*4 + i)*4. Index 2 gives 0x80086FEC + 104.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                // Fills twelve records, reaching each next one through the link word at the
                // record's start. The entity's +36 plus one goes to +38, and 26, 326 and 55 go to
                // +26, +14 and +50.
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A1 + 26u, (ushort)c.T2);
                    a.WriteU16(c.A1 + 14u, (ushort)c.T1);
                    c.V0 = a.ReadU16(c.S0 + 36u);
                    c.V1 = c.A0;
                    a.WriteU16(c.A1 + 50u, (ushort)c.T0);
                    c.V0 = c.V0 + 1u;
                    if ((int)c.A0 >= 0) {
                        a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V1 = c.A0 + 3u;
                    }
                    // Takes i mod 4 through a shift-based signed remainder; the +3 bias above only
                    // matters for negative i. Bytes +12 and +36 get 4*(i mod 4)+8, and +24 and +48
                    // get 4*(i mod 4)+12. For i = 5 that gives 12 and 16, and the values repeat
                    // every four records.
                    c.V0 = (uint)((int)c.V1 >> 2);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.A0 - c.V0;
                    c.V0 = c.V0 << 2;
                    c.V1 = c.V0 + 8u;
                    c.V0 = c.V0 + 12u;
                    c.A0 = c.A0 + 1u;
                    a.WriteU8(c.A1 + 48u, (byte)c.V0);
                    a.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
                    a.WriteU8(c.A1 + 36u, (byte)c.V1);
                    a.WriteU8(c.A1 + 12u, (byte)c.V1);
                    // The rest are constants: 96 at +13 and +25, and 128 at fourteen byte slots
                    // from +4 up to +49.
                    a.WriteU8(c.A1 + 25u, (byte)c.A3);
                    a.WriteU8(c.A1 + 13u, (byte)c.A3);
                    a.WriteU8(c.A1 + 49u, (byte)c.A2);
                    a.WriteU8(c.A1 + 37u, (byte)c.A2);
                    a.WriteU8(c.A1 + 42u, (byte)c.A2);
                    a.WriteU8(c.A1 + 30u, (byte)c.A2);
                    a.WriteU8(c.A1 + 18u, (byte)c.A2);
                    a.WriteU8(c.A1 + 6u, (byte)c.A2);
                    a.WriteU8(c.A1 + 41u, (byte)c.A2);
                    a.WriteU8(c.A1 + 29u, (byte)c.A2);
                    a.WriteU8(c.A1 + 17u, (byte)c.A2);
                    a.WriteU8(c.A1 + 5u, (byte)c.A2);
                    a.WriteU8(c.A1 + 40u, (byte)c.A2);
                    a.WriteU8(c.A1 + 28u, (byte)c.A2);
                    a.WriteU8(c.A1 + 16u, (byte)c.A2);
                    a.WriteU8(c.A1 + 4u, (byte)c.A2);
                    c.A1 = a.ReadU32(c.A1);
                } while (c.V0 != 0u);
                // The speed at +8 is 0x40000 when +20 is zero and its negation 0xFFFC0000
                // otherwise.
                c.V0 = a.ReadU16(c.S0 + 20u);
                if (c.V0 == 0u) {
                    c.V1 = 262144u;
                } else {
                    c.V1 = 262144u;
                    c.V1 = 4294705152u;
                }
                // Same dispatched call as in func_80176374's setup, but with 25 in A1.
                c.A0 = c.S0;
                c.A1 = 25u;
                a.WriteU32(c.S0 + 8u, c.V1);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((uint)((int)c.V0 - 14220));
                c.A3 = 2149056512u;
                c.A3 = c.A3 - 31640u;
                c.A2 = 1u;
                c.RA = 2149017536u;
                Dispatcher.Call(c, m, c.V0);
                // Here +16 becomes 28 instead of 0. The step advance works as before: +1, or +2
                // when +48 is 2 or more.
                c.A0 = a.ReadU16(c.S0 + 44u);
                c.V0 = 28u;
                a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 12u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 10u;
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 48u);
                a.WriteU16(c.S0 + 18u, (ushort)0);
                c.V1 = c.A0 + 1u;
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 != 0u) {
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_80176598;
                }
                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                c.V0 = c.A0 + 2u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_80176598;
            }
            // Step 1 applies the +8 motion and bumps a frame counter at +124, which here is a
            // counter rather than a stored call result. At 3 it calls func_80177EA4 with 220 and
            // +48 plus one, then moves to step 2.
            c.V0 = a.ReadU32(c.S0);
            c.A0 = a.ReadU32(c.S0 + 8u);
            c.V1 = a.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S0 + 124u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V1 != 0u) {
                a.WriteU32(c.S0, c.V0);
                goto L_80176598;
            }
            a.WriteU32(c.S0, c.V0);
            c.A0 = c.S0;
            c.A2 = a.ReadU16(c.S0 + 48u);
            c.A1 = 220u;
            c.A2 = c.A2 + 1u;
            c.RA = 2149017664u;
            func_80177EA4(c, m);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_80176598;
            L_80176A34:
            c.V0 = a.ReadU32(c.S0);
            c.A0 = a.ReadU32(c.S0 + 8u);
            c.V1 = a.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S0 + 124u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V1 != 0u) {
                a.WriteU32(c.S0, c.V0);
                goto L_80176598;
            }
            a.WriteU32(c.S0, c.V0);
            L_801768F0:
            c.A0 = c.S0;
            c.RA = 2149017736u;
            DestroyEntity_tt_006(c, m);
            goto L_80176A0C;
            L_80176598:
            c.A0 = 0u;
            // Record rewrite. T0 is a halfword table at 0x80170000+6840 and T2 its next entry, so
            // pass i reads entries i and i+1, and twelve passes use thirteen entries. A2 is the
            // signed +2, and A3 is the signed +6 minus 12.
            L_80176A04:
            c.T0 = 2148990976u;
            c.T0 = c.T0 + 6840u;
            c.T2 = c.T0 + 2u;
            c.T1 = 11u;
            c.A2 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.A3 = c.V0 - 12u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            do {
                Interrupts.Poll(c, m);
                // With +20 zero, +32 = A2 + entry i and +44 = A2 + entry i+1. +8 sits 32 past +32
                // and +20 sits 32 past +44, except 16 for record 0's +8 and record 11's +20. With
                // +20 nonzero, all terms are subtracted instead. Example: A2 = 100 and entries 5
                // and 9 at i = 0 give 105, 109, 121 and 141.
                c.V0 = a.ReadU16(c.S0 + 20u);
                if (c.V0 == 0u) {
                    c.V1 = c.A0 << 1;
                } else {
                    c.V1 = c.A0 << 1;
                    c.V0 = c.V1 + c.T0;
                    c.V0 = a.ReadU16(c.V0);
                    c.V1 = c.V1 + c.T2;
                    c.V0 = c.A2 - c.V0;
                    a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.V1);
                    c.V0 = c.A2 - c.V0;
                    if (c.A0 != 0u) {
                        a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.A1 + 32u);
                        c.V0 = c.V0 - 16u;
                        goto L_80176B78;
                    }
                    c.V0 = a.ReadU16(c.A1 + 32u);
                    c.V0 = c.V0 - 32u;
                    L_80176B78:
                    if (c.A0 != c.T1) {
                        a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.A1 + 44u);
                        c.V0 = c.V0 - 16u;
                        goto L_80176BC8;
                    }
                    c.V0 = a.ReadU16(c.A1 + 44u);
                    c.V0 = c.V0 - 32u;
                    goto L_80176BC8;
                }
                c.V0 = c.V1 + c.T0;
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 + c.T2;
                c.V0 = c.A2 + c.V0;
                a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1);
                c.V0 = c.A2 + c.V0;
                if (c.A0 != 0u) {
                    a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A1 + 32u);
                    c.V0 = c.V0 + 16u;
                    goto L_80176B90;
                }
                c.V0 = a.ReadU16(c.A1 + 32u);
                c.V0 = c.V0 + 32u;
                L_80176B90:
                if (c.A0 != c.T1) {
                    a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A1 + 44u);
                    c.V0 = c.V0 + 16u;
                    goto L_80176BC8;
                }
                c.V0 = a.ReadU16(c.A1 + 44u);
                c.V0 = c.V0 + 32u;
                L_80176BC8:
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V1 = c.A0 << 1;
                c.V1 = c.A3 + c.V1;
                c.A0 = c.A0 + 1u;
                c.V0 = c.A0 << 1;
                c.V0 = c.A3 + c.V0;
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 12 ? 1 : 0);
                a.WriteU16(c.A1 + 34u, (ushort)c.V1);
                a.WriteU16(c.A1 + 10u, (ushort)c.V1);
                // The next record comes from the link word. The loop stops after index 11, so the
                // chain from the +100 index must hold twelve records.
                c.A1 = a.ReadU32(c.A1);
            } while (c.V0 != 0u);
            L_80176A0C:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
