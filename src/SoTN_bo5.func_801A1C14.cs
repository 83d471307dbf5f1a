/*
 * Runs one update of a state-driven entity: the record passed in A0 is kept in S3, two override
 * checks run first, then halfword +44 selects a state through a table of code addresses and most
 * states branch again on a sub-step in +46. The state code ends at a shared tail that sets +16,
 * +18, +70 and +71 from byte +86 and restores the registers saved on entry. States move on by
 * calling func_801A19CC with a new value or by bumping +46. Byte +124 usually serves as a
 * countdown and byte +125 as a one-shot latch. Several states build chains of 52-byte records from
 * a handle returned by a dispatched call, keep it in +100 and +128, and set bit 8388608 of +52;
 * that bit is cleared only after the handle is passed back through the pointer read from
 * 2147745792-14412. Signed globals at 2147942400+12430 and +12434 are added to +2 and +6 for the
 * range checks, and the flag at 2147942400+12160 ties this entity to the record at
 * 2147942400+13272.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {

public static partial class SoTN_bo5 {
    /// <summary>
    /// Takes the entity in A0 and expects m to be a PSMemory, since the cast on entry throws for
    /// any other IMemory. Results are left in memory and in the registers the main exit restores.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A1C14(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves an 88-byte frame. RA and S0 to S6 go to SP+56 through SP+84, and the word slots
        // from SP+16 to SP+46 are used later as scratch for splitting and joining 32-bit values.
        c.SP -= 88;
        a.WriteU32(c.SP + 68, c.S3);
        // S3 holds the entity for the rest of the method because A0 is overwritten whenever a call
        // needs an argument.
        c.S3 = c.A0;
        a.WriteU32(c.SP + 84, c.RA);
        a.WriteU32(c.SP + 80, c.S6);
        a.WriteU32(c.SP + 76, c.S5);
        a.WriteU32(c.SP + 72, c.S4);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        a.WriteU32(c.SP + 56, c.S0);
        // First override: when halfword +68 is nonzero and +44 is odd, +8 and +12 are forced and
        // func_801A19CC gets 32. The normal state code below still runs in the same call.
        c.V0 = a.ReadU16(c.S3 + 68);
        // S2 starts as the global block 2147942400+13272. L_801A1D50 reads S2+36 and the carry
        // path of L_801A292C writes S2+2 and S2+6 through it, so those paths rely on S2 still
        // holding this value. Other states reuse S2 for allocated entities.
        c.S2 = 2147942400;
        c.S2 += 13272;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S3 + 44);
            c.V0 &= 1;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S3 + 20);
                // +20 picks the sign. 4294836224 OR 32768 is -98304 as a signed word and is used
                // when +20 is nonzero; 65536 OR 32768 gives 98304 when it is zero.
                if (c.V0 != 0) {
                    c.V0 = 4294836224u;
                }
                else {
                    c.V0 = 4294836224u;
                    c.V0 = 65536;
                }
                c.V0 |= 32768;
                a.WriteU32(c.S3 + 8, c.V0);
                // 4294705152 is -262144 as a signed word.
                c.V0 = 4294705152u;
                a.WriteU32(c.S3 + 12, c.V0);
                c.A0 = 32;
                c.RA = 2149194896u;
                func_801A19CC(c, m);
            }
        }
        // Second override: bit 256 of word +52 together with a state below 34 resets the entity.
        // It sets 110 in +86, clears +10, +14, +60 and +124, passes the word at +148 to
        // DestroyEntity_bo5 when it is nonzero, and then calls func_801A19CC with 36.
        c.V0 = a.ReadU32(c.S3 + 52);
        c.V0 &= 256;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S3 + 44);
            // States 34 and above skip this reset, as does a clear bit 256.
            c.V0 = (c.V0 < 34) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 110;
            }
            else {
                c.V0 = 110;
                // A0 is loaded before the branch so that DestroyEntity_bo5 receives the +148 word.
                c.A0 = a.ReadU32(c.S3 + 148);
                a.WriteU16(c.S3 + 60, 0);
                a.WriteU16(c.S3 + 10, 0);
                a.WriteU16(c.S3 + 14, 0);
                a.WriteU8(c.S3 + 124, 0);
                if (c.A0 == 0) {
                    a.WriteU16(c.S3 + 86, (UInt16)c.V0);
                }
                else {
                    a.WriteU16(c.S3 + 86, (UInt16)c.V0);
                    c.RA = 2149194972u;
                    DestroyEntity_bo5(c, m);
                }
                // Bit 8388608 of +52 marks that a chain handle is stored at +100; L_801A3048 and
                // L_801A31E0 set it. The handle is passed to the pointer read from
                // 2147745792-14412 before the bit is cleared, which keeps flag and handle in step.
                c.V0 = a.ReadU32(c.S3 + 52);
                c.V1 = 8388608;
                c.V0 &= c.V1;
                if (c.V0 != 0) {
                    c.A0 = a.ReadU32(c.S3 + 100);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14412);
                    c.RA = 2149195016u;
                    Dispatcher.Call(c, m, c.V0);
                    // 4286513152 OR 65535 is a mask with only bit 8388608 clear, so the AND drops
                    // that flag and keeps every other bit of +52.
                    c.V1 = 4286513152u;
                    c.V0 = a.ReadU32(c.S3 + 52);
                    c.V1 |= 65535;
                    c.V0 &= c.V1;
                    a.WriteU32(c.S3 + 52, c.V0);
                }
                // func_801A19CC gets 36 after the reset whether or not a chain was released.
                c.A0 = 36;
                c.RA = 2149195044u;
                func_801A19CC(c, m);
            }
        }
        // Main dispatch on halfword +44. Values 0 to 130 index a table of 4-byte code addresses at
        // 2149187584-2588, and 131 or more skip the state code and go to the shared tail at
        // L_801A3AE4. Example: state 5 reads the word 20 bytes into the table.
        c.V1 = a.ReadU16(c.S3 + 44);
        c.V0 = (c.V1 < 131) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 2588);
            // The loaded address is matched against the labels in this method by nested range
            // tests, which cut down the number of equality checks.
            UInt32 jumpVar = c.V0;
            if (jumpVar <= 2149197148u) {
                if (jumpVar <= 2149195364u) {
                    if (jumpVar <= 2149195160u) {
                        if (jumpVar == 2149195088u) {
                            goto L_801A1D50;
                        }
                        if (jumpVar == 2149195160u) {
                            goto L_801A1D98;
                        }
                    }
                    else {
                        if (jumpVar == 2149195324u) {
                            goto L_801A1E3C;
                        }
                        if (jumpVar == 2149195364u) {
                            goto L_801A1E64;
                        }
                    }
                }
                else if (jumpVar <= 2149196132u) {
                    if (jumpVar == 2149195816u) {
                        goto L_801A2028;
                    }
                    if (jumpVar == 2149196132u) {
                        goto L_801A2164;
                    }
                }
                else {
                    if (jumpVar == 2149196552u) {
                        goto L_801A2308;
                    }
                    if (jumpVar == 2149196652u) {
                        goto L_801A236C;
                    }
                    if (jumpVar == 2149197148u) {
                        goto L_801A255C;
                    }
                }
            }
            else if (jumpVar <= 2149199512u) {
                if (jumpVar <= 2149197848u) {
                    if (jumpVar == 2149197564u) {
                        goto L_801A26FC;
                    }
                    if (jumpVar == 2149197848u) {
                        goto L_801A2818;
                    }
                }
                else {
                    if (jumpVar == 2149198124u) {
                        goto L_801A292C;
                    }
                    if (jumpVar == 2149198968u) {
                        goto L_801A2C78;
                    }
                    if (jumpVar == 2149199512u) {
                        goto L_801A2E98;
                    }
                }
            }
            else if (jumpVar <= 2149202416u) {
                if (jumpVar == 2149199576u) {
                    goto L_801A2ED8;
                }
                if (jumpVar == 2149202416u) {
                    goto L_801A39F0;
                }
            }
            else {
                if (jumpVar == 2149202440u) {
                    goto L_801A3A08;
                }
                if (jumpVar == 2149202568u) {
                    goto L_801A3A88;
                }
                if (jumpVar == 2149202660u) {
                    goto L_801A3AE4;
                }
            }
            // An address that matches no label is run through Dispatcher.Call, and the method
            // returns straight after without reaching the shared tail.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Setup state. BO5_InitializeEntity gets the table at 2149056512+1240. The byte at +36 is
        // then saved in +126 before +36 is replaced with the global halfword at S2+36 plus one.
        // L_801A3048 later sets +36 from the saved +126.
        L_801A1D50:;
            c.A0 = 2149056512u;
            c.A0 += 1240;
            c.RA = 2149195104u;
            BO5_InitializeEntity(c, m);
            c.V0 = a.ReadU8(c.S3 + 36);
            a.WriteU8(c.S3 + 126, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 36);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S3 + 36, (UInt16)c.V0);
            c.RA = 2149195136u;
            // The call to 2149229372 sets +20 here and in several later states: bit 0 clear in its
            // result yields 1, and bit 0 set yields 0.
            Dispatcher.Call(c, m, 2149229372u);
            c.V0 &= 1;
            c.V0 = (c.V0 == 0) ? 1u : 0u;
            a.WriteU16(c.S3 + 20, (UInt16)c.V0);
            // Setting +125 to 1 arms L_801A1D98, which only animates until this latch is set.
            c.V0 = 1;
            a.WriteU8(c.S3 + 125, (byte)c.V0);
            goto L_801A3AE4;
        // Waiting state. +60 is cleared on each call. Once +125 is set and the signed result of
        // the call to 2149229260 is below 128, it calls func_801A19CC with 3 and creates a child
        // whose A2 is S3+188.
        L_801A1D98:;
            c.A0 = 2149056512u;
            c.A0 += 2332;
            c.A1 = c.S3;
            a.WriteU16(c.S3 + 60, 0);
            c.RA = 2149195180u;
            BO5_AnimateEntity(c, m);
            c.V0 = a.ReadU8(c.S3 + 125);
            if (c.V0 == 0) {
                goto L_801A3AE4;
            }
            c.RA = 2149195204u;
            Dispatcher.Call(c, m, 2149229260u);
            c.V0 = ((int)c.V0 < (int)128) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_801A3AE4;
            }
            c.A0 = 3;
            c.RA = 2149195224u;
            func_801A19CC(c, m);
            // The global word at 2149056512+1756 gates a one-time call. Only while the word is
            // zero is the pointer at 2147745792-14272 invoked with A0 = 7 and A1 = 2. Bit 0 is set
            // in the word a few lines on, so later passes skip the call. L_801A44E0 also reads
            // this word.
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1756);
            if (c.V0 != 0) {
                c.A0 = 35;
            }
            else {
                c.A0 = 35;
                c.A0 = 7;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14272);
                c.A1 = 2u;
                c.RA = 2149195268u;
                Dispatcher.Call(c, m, c.V0);
                // A0 is set to 35 again because the dispatched call took A0 = 7 as its own
                // argument.
                c.A0 = 35u;
            }
            // +96 points at S3+188, the same address handed in A2 to BO5_CreateEntityFromEntity,
            // and +60 becomes 3.
            c.A2 = c.S3 + 188;
            c.V1 = 2149056512u;
            c.V1 = a.ReadU32(c.V1 + 1756);
            c.V0 = 3;
            a.WriteU16(c.S3 + 60, (UInt16)c.V0);
            a.WriteU32(c.S3 + 96, c.A2);
            c.V1 |= 1;
            c.At = 2149056512u;
            a.WriteU32(c.At + 1756, c.V1);
            c.A1 = c.S3;
            c.RA = 2149195316u;
            BO5_CreateEntityFromEntity(c, m);
            goto L_801A3AE4;
        // Repeats the animation at table+2052 until BO5_AnimateEntity returns 0, then calls
        // func_801A19CC with 4.
        L_801A1E3C:;
            c.A0 = 2149056512u;
            c.A0 += 2052;
            c.A1 = c.S3;
            c.RA = 2149195340u;
            BO5_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            c.A0 = 4;
            c.RA = 2149195356u;
            func_801A19CC(c, m);
            goto L_801A3AE4;
        // Three sub-steps in +46. Step 0 waits for the animation at table+2236 and sets up a rise.
        // Step 1 counts +124 down while moving. Step 2 ends with the animation at table+2260. A
        // +46 of 3 or more does nothing here.
        L_801A1E64:;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_801A3AE4;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_801A3AE4;
                    }
                    goto L_801A1E64_step2;
                }
                // Step 0 animates on each call. When the animation returns 0, the step is set up
                // once: +86 = 49, +12 = -327680 (4294639616 as signed), +124 = 4, +125 cleared and
                // +46 moved to 1. The checks below still run in the same call.
                c.A0 = 2149056512u;
                c.A0 += 2236;
                c.A1 = c.S3;
                c.RA = 2149195440u;
                BO5_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    c.V0 = 49;
                }
                else {
                    c.V0 = 49;
                    c.V1 = a.ReadU16(c.S3 + 46);
                    a.WriteU16(c.S3 + 86, (UInt16)c.V0);
                    c.V0 = 4294639616u;
                    a.WriteU32(c.S3 + 12, c.V0);
                    c.V0 = 4;
                    a.WriteU8(c.S3 + 124, (byte)c.V0);
                    a.WriteU8(c.S3 + 125, 0);
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S3 + 46, (UInt16)c.V1);
                }
                // +86 is compared as a signed halfword, and 41 triggers a single launch:
                // func_801A19FC(4, 0), +125 = 1, +8 set to 24576 or -24576 by +20, and +6 reduced
                // by 4. +125 stops the launch repeating on later calls while +86 stays 41.
                c.V1 = (UInt32)(short)a.ReadU16(c.S3 + 86);
                c.V0 = 41;
                if (c.V1 == c.V0) {
                    c.V0 = a.ReadU8(c.S3 + 125);
                    if (c.V0 != 0) {
                        c.A0 = 4;
                        goto L_801A1E64_move;
                    }
                    c.A0 = 4;
                    c.A1 = 0;
                    c.RA = 2149195524u;
                    func_801A19FC(c, m);
                    c.V1 = a.ReadU16(c.S3 + 20);
                    c.V0 = 1;
                    if (c.V1 == 0) {
                        a.WriteU8(c.S3 + 125, (byte)c.V0);
                    }
                    else {
                        a.WriteU8(c.S3 + 125, (byte)c.V0);
                        c.V0 = 24576u;
                        goto L_801A1E64_storeVelX;
                    }
                    // 4294942720 is -24576 as a signed word and is used when +20 is zero.
                    c.V0 = 4294942720u;
                L_801A1E64_storeVelX:;
                    a.WriteU32(c.S3 + 8, c.V0);
                    c.V0 = a.ReadU16(c.S3 + 6);
                    c.V0 = c.V0 - 4u;
                    a.WriteU16(c.S3 + 6, (UInt16)c.V0);
                }
                // Once +125 is latched, func_801AA380 runs on each call. While +86 is 42 or 43,
                // +12 loses a further 24576; the unsigned test (v - 42) < 2 accepts exactly those
                // two values.
                c.V0 = a.ReadU8(c.S3 + 125);
                if (c.V0 == 0) {
                    goto L_801A1E64_checkY;
                }
            L_801A1E64_move:;
                c.RA = 2149195596u;
                func_801AA380(c, m);
                c.V0 = a.ReadU16(c.S3 + 86);
                c.V0 = c.V0 - 42;
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    goto L_801A1E64_checkY;
                }
                c.V0 = a.ReadU32(c.S3 + 12);
                c.V0 = c.V0 - 24576u;
                a.WriteU32(c.S3 + 12, c.V0);
                goto L_801A1E64_checkY;
            }
            // Step 1 (+46 = 1) calls func_801AA380, then adds 7680 to +12 and counts +124 down
            // from 4. The fourth call clears +80 and +124 and moves to step 2, so the four calls
            // add 30720 to +12 in total.
            c.RA = 2149195648u;
            func_801AA380(c, m);
            c.V1 = a.ReadU8(c.S3 + 124);
            c.V0 = a.ReadU32(c.S3 + 12);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + 7680u;
            a.WriteU8(c.S3 + 124, (byte)c.V1);
            // The count is kept in a byte, so a start of 0 wraps to 255 instead of ending the
            // step.
            c.V1 = c.V1 & 255;
            if (c.V1 != 0) {
                a.WriteU32(c.S3 + 12, c.V0);
            }
            else {
                a.WriteU32(c.S3 + 12, c.V0);
                c.V0 = a.ReadU16(c.S3 + 46);
                a.WriteU16(c.S3 + 80, 0);
                a.WriteU8(c.S3 + 124, 0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            }
        // Shared range check for steps 0 and 1: signed +6 plus the signed global at
        // 2147942400+12434 is compared with 114. A sum of 114 or more changes nothing. A smaller
        // sum forces +12 = -294912, +86 = 49, clears +125 and jumps +46 to 2. Example: +6 = 100
        // with the global at 10 gives 110, which takes the forced path.
        L_801A1E64_checkY:;
            c.V0 = a.ReadU16(c.S3 + 6);
            c.V0 = (UInt32)(short)c.V0;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V1 = (UInt32)(short)c.V1;
            c.S0 = c.V0 + c.V1;
            c.V0 = ((int)c.S0 < (int)114) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 4294639616u;
                goto L_801A3AE4;
            }
            c.V0 = 4294639616u;
            c.V0 |= 32768;
            c.V1 = 49;
            a.WriteU32(c.S3 + 12, c.V0);
            c.V0 = 2;
            a.WriteU16(c.S3 + 86, (UInt16)c.V1);
            a.WriteU8(c.S3 + 125, 0);
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            goto L_801A3AE4;
        // Step 2 calls func_801AA380, then adds 8192 to +12 before advancing the animation at
        // table+2260. A 0 result sends the entity to state 6 through setState6.
        L_801A1E64_step2:;
            c.RA = 2149195772u;
            func_801AA380(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2260;
            c.V0 = a.ReadU32(c.S3 + 12);
            c.A1 = c.S3;
            c.V0 = c.V0 + 8192u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.RA = 2149195800u;
            BO5_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            goto setState6;
        // On the first call (+46 = 0), it sets a countdown of 80 in +124 and sets +8 to 114688
        // (65536 OR 49152) when +20 is nonzero or -114688 (4294836224 OR 16384) when it is zero.
        // It also clears +12 and moves +46 to 1. Each call then moves, animates table+2096 and
        // adjusts +12.
        L_801A2028:;
            c.V0 = a.ReadU16(c.S3 + 46);
            if (c.V0 != 0) {
                c.V0 = 80;
            }
            else {
                c.V0 = 80;
                c.V1 = a.ReadU16(c.S3 + 20);
                if (c.V1 == 0) {
                    a.WriteU8(c.S3 + 124, (byte)c.V0);
                }
                else {
                    a.WriteU8(c.S3 + 124, (byte)c.V0);
                    c.V0 = 65536u;
                    c.V0 |= 49152;
                    goto L_801A2028_storeVelX;
                }
                c.V0 = 4294836224u;
                c.V0 |= 16384;
            L_801A2028_storeVelX:;
                a.WriteU32(c.S3 + 8, c.V0);
                c.V0 = a.ReadU16(c.S3 + 46);
                a.WriteU32(c.S3 + 12, 0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            }
            c.RA = 2149195896u;
            func_801AA380(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2096;
            c.A1 = c.S3;
            c.RA = 2149195912u;
            BO5_AnimateEntity(c, m);
            // A word at +80 equal to 1 plays sound 1896 through BO5_PlaySfxPositional; L_801A292C
            // and L_801A2C78 make the same check.
            c.V1 = a.ReadU32(c.S3 + 80);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.A0 = 1896;
                c.RA = 2149195936u;
                BO5_PlaySfxPositional(c, m);
            }
            // While +86 is 6 or 7, +12 drops by 10240; otherwise it rises by 3584.
            c.V0 = a.ReadU16(c.S3 + 86);
            c.V0 = c.V0 - 6;
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU32(c.S3 + 12);
                c.V0 = c.V0 - 10240u;
            }
            else {
                c.V0 = a.ReadU32(c.S3 + 12);
                c.V0 = c.V0 + 3584u;
            }
            a.WriteU32(c.S3 + 12, c.V0);
            // Only the call that brings the byte countdown +124 to 0 evaluates the exits below.
            // With a start of 80, that is the 80th call.
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S3 + 124, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            // S1 is signed +2 plus the signed global at 2147942400+12430, and a negative +8
            // mirrors it as 512 - S1. Example: +2 = 300 with the global at 0 gives 300, or 212
            // when +8 is negative.
            c.V0 = a.ReadU16(c.S3 + 2);
            c.V0 = (UInt32)(short)c.V0;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V1 = (UInt32)(short)c.V1;
            c.A0 = a.ReadU32(c.S3 + 8);
            if ((int)c.A0 >= 0) {
                c.S1 = c.V0 + c.V1;
            }
            else {
                c.S1 = c.V0 + c.V1;
                c.V0 = 512u;
                c.S1 = c.V0 - c.S1;
            }
            // Exit choice. If the signed result of the call to 2149229260 is at least 81 and S1 is
            // below 144, +8 and +12 are zeroed and func_801A19CC gets 22. Otherwise S1 of 384 or
            // more goes to L_801A26FC_faceRandom, and anything else calls func_801A19CC with 8.
            c.RA = 2149196060u;
            Dispatcher.Call(c, m, 2149229260u);
            c.V0 = ((int)c.V0 < (int)81) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = ((int)c.S1 < (int)384) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.S1 < (int)384) ? 1u : 0u;
                c.V0 = ((int)c.S1 < (int)144) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = 22;
                }
                else {
                    c.A0 = 22;
                    a.WriteU32(c.S3 + 8, 0);
                    a.WriteU32(c.S3 + 12, 0);
                    c.RA = 2149196096u;
                    func_801A19CC(c, m);
                    goto L_801A3AE4;
                }
                c.V0 = ((int)c.S1 < (int)384) ? 1u : 0u;
            }
            if (c.V0 == 0) {
                goto L_801A26FC_faceRandom;
            }
            c.A0 = 8;
            c.RA = 2149196124u;
            func_801A19CC(c, m);
            goto L_801A3AE4;
        // Four sub-steps in +46. Step 0 sets +8 to 32768 when +20 is nonzero or to -32768 when it
        // is zero, sets +12 to 229376 (196608 OR 32768), advances +46, and falls into the step 1
        // code in the same call.
        L_801A2164:;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_801A3AE4;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L_801A2164_step2;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L_801A3AE4;
                    }
                    goto L_801A2164_step3;
                }
                c.V0 = a.ReadU16(c.S3 + 20);
                if (c.V0 != 0) {
                    c.V0 = 32768u;
                }
                else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                a.WriteU32(c.S3 + 8, c.V0);
                c.V1 = 196608u;
                c.V0 = a.ReadU16(c.S3 + 46);
                c.V1 |= 32768;
                a.WriteU32(c.S3 + 12, c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            }
            // Step 1 animates table+2360 and moves. A finished animation resets +80 and +82 and
            // advances +46. Separately, signed +6 plus the global at 2147942400+12434 reaching 137
            // also resets +80 and +82 and sets +46 to 2.
            c.A0 = 2149056512u;
            c.A0 += 2360;
            c.A1 = c.S3;
            c.RA = 2149196264u;
            BO5_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S3 + 46);
                a.WriteU16(c.S3 + 80, 0);
                a.WriteU16(c.S3 + 82, 0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            }
            c.RA = 2149196300u;
            func_801AA380(c, m);
            c.V0 = a.ReadU16(c.S3 + 6);
            c.V0 = (UInt32)(short)c.V0;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V1 = (UInt32)(short)c.V1;
            c.S0 = c.V0 + c.V1;
            c.V0 = ((int)c.S0 < (int)137) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 2;
                goto L_801A3AE4;
            }
            c.V0 = 2;
            a.WriteU16(c.S3 + 80, 0);
            a.WriteU16(c.S3 + 82, 0);
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            goto L_801A3AE4;
        // Step 2 animates table+2372 and moves, then waits for BO5_CheckColliderOffsets with
        // table+2780 and A1 = 0 to return nonzero. It then clears +80, +82 and +125, and
        // incrementStep adds 1 to the +46 value read here.
        L_801A2164_step2:;
            c.A0 = 2149056512u;
            c.A0 += 2372;
            c.A1 = c.S3;
            c.RA = 2149196364u;
            BO5_AnimateEntity(c, m);
            c.RA = 2149196372u;
            func_801AA380(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2780;
            c.A1 = 0;
            c.RA = 2149196388u;
            BO5_CheckColliderOffsets(c, m);
            if (c.V0 == 0) {
                goto L_801A3AE4;
            }
            c.V0 = a.ReadU16(c.S3 + 46);
            a.WriteU16(c.S3 + 80, 0);
            a.WriteU16(c.S3 + 82, 0);
            a.WriteU8(c.S3 + 125, 0);
            goto incrementStep;
        // Step 3 latches +125 = 1 from bit 0 of func_801A1BA0(table+2732). +12 falls by 31744 per
        // call but never below 32768 (signed). Example: +12 = 40000 becomes 8256, which the clamp
        // raises to 32768.
        L_801A2164_step3:;
            c.A0 = 2149056512u;
            c.A0 += 2732;
            c.RA = 2149196432u;
            func_801A1BA0(c, m);
            c.V0 &= 1;
            if (c.V0 == 0) {
                c.V1 = 32768u;
            }
            else {
                c.V1 = 32768u;
                c.V0 = a.ReadU8(c.S3 + 125);
                if (c.V0 != 0) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    a.WriteU8(c.S3 + 125, (byte)c.V0);
                }
            }
            c.V0 = a.ReadU32(c.S3 + 12);
            c.V0 = c.V0 - 31744u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) {
                a.WriteU32(c.S3 + 12, c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 += 2384;
            c.A1 = c.S3;
            c.RA = 2149196512u;
            BO5_AnimateEntity(c, m);
            // Once the animation at table+2384 returns 0 and +125 has been latched, func_801A19CC
            // gets 10 and +125 is cleared.
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            c.V0 = a.ReadU8(c.S3 + 125);
            if (c.V0 == 0) {
                goto L_801A3AE4;
            }
            c.A0 = 10;
            c.RA = 2149196544u;
            func_801A19CC(c, m);
            a.WriteU8(c.S3 + 125, 0);
            goto L_801A3AE4;
        // Chooser state. It sets +20 from the call to 2149229372, then picks the next state from
        // the byte table at 2149056512+2796. The index is Random_bo5 & 7, shifted by the result of
        // the call to 2149229260: below 81 uses indices 0 to 7, 81 to 128 uses 4 to 11, and 129 or
        // more uses 8 to 15. Example: random 13 with result 100 gives 5 + 4 = index 9.
        L_801A2308:;
            c.RA = 2149196560u;
            Dispatcher.Call(c, m, 2149229372u);
            c.V0 &= 1;
            c.V0 = (c.V0 == 0) ? 1u : 0u;
            a.WriteU16(c.S3 + 20, (UInt16)c.V0);
            c.RA = 2149196576u;
            Random_bo5(c, m);
            c.S1 = c.V0 & 7;
            c.S0 = c.S1;
            c.RA = 2149196588u;
            Dispatcher.Call(c, m, 2149229260u);
            c.V1 = c.V0;
            c.V0 = ((int)c.V1 < (int)81) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = ((int)c.V1 < (int)129) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < (int)129) ? 1u : 0u;
                c.S0 = c.S1 + 4u;
            }
            if (c.V0 != 0) {
                c.V0 = c.S0 & 255;
            }
            else {
                c.V0 = c.S0 & 255;
                c.S0 = c.S0 + 4u;
                c.V0 = c.S0 & 255;
            }
            c.At = 2149056512u;
            c.At += c.V0;
            c.A0 = a.ReadU8(c.At + 2796);
            c.RA = 2149196644u;
            func_801A19CC(c, m);
            goto L_801A3AE4;
        // Step 0 animates table+2136. A 0 result sets +124 = 64, advances +46 and plays sound
        // 1731. On every step-0 call, a +80 word of 4 plays sound 1556.
        L_801A236C:;
            c.V1 = a.ReadU16(c.S3 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_801A3AE4;
                }
                goto L_801A236C_step1;
            }
            c.A0 = 2149056512u;
            c.A0 += 2136;
            c.A1 = c.S3;
            c.RA = 2149196700u;
            BO5_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 1731;
            }
            else {
                c.A0 = 1731;
                c.V0 = a.ReadU16(c.S3 + 46);
                c.V1 = 64;
                a.WriteU8(c.S3 + 124, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
                c.RA = 2149196732u;
                BO5_PlaySfxPositional(c, m);
            }
            c.V1 = a.ReadU32(c.S3 + 80);
            c.V0 = 4;
            if (c.V1 != c.V0) {
                goto L_801A3AE4;
            }
            c.A0 = 1556;
            c.RA = 2149196756u;
            BO5_PlaySfxPositional(c, m);
            goto L_801A3AE4;
        // Step 1 spawns only on odd values of the +124 countdown, so 32 of the 64 calls spawn.
        // Each spawn allocates from the range starting at 2148007936-10152, with the end in A1 at
        // start + 6016. On success it clones S3 with A0 = 39 and stores the word 2149187584+15240
        // at the child's +40.
        L_801A236C_step1:;
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149196800u;
                BO5_AllocEntity(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0) {
                    c.A0 = 39;
                }
                else {
                    c.A0 = 39;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 2149196824u;
                    BO5_CreateEntityFromEntity(c, m);
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 + 15240;
                    a.WriteU32(c.S2 + 40, c.V0);
                    // The child copies +20 and is offset along +2 in the direction +20 selects:
                    // +29 when nonzero, -29 when zero. Its +6 drops by 2, and its +48 takes +125,
                    // which is 0 or 1.
                    c.V0 = a.ReadU16(c.S3 + 20);
                    a.WriteU16(c.S2 + 20, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S3 + 20);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S2 + 2);
                        c.V0 = c.V0 + 29u;
                    }
                    else {
                        c.V0 = a.ReadU16(c.S2 + 2);
                        c.V0 = c.V0 - 29u;
                    }
                    a.WriteU16(c.S2 + 2, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 6);
                    c.V0 = c.V0 - 2u;
                    a.WriteU16(c.S2 + 6, (UInt16)c.V0);
                    c.V0 = a.ReadU8(c.S3 + 125);
                    a.WriteU16(c.S2 + 48, (UInt16)c.V0);
                }
                // The second child comes from the range at 2148007936-22184 when +125 is nonzero,
                // otherwise from the same range as the first. It is passed to DestroyEntity_bo5
                // before being cloned, gets the same offsets, and its +48 ends as +125 + 2, that
                // is 2 or 3.
                c.V0 = a.ReadU8(c.S3 + 125);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                if (c.V0 != 0) {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 22184;
                }
                c.A1 = c.A0 + 6016;
                c.RA = 2149196956u;
                BO5_AllocEntity(c, m);
                c.S2 = c.V0;
                if (c.S2 != 0) {
                    c.A0 = c.S2;
                    c.RA = 2149196976u;
                    DestroyEntity_bo5(c, m);
                    c.A0 = 39;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 2149196992u;
                    BO5_CreateEntityFromEntity(c, m);
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 + 15240;
                    a.WriteU32(c.S2 + 40, c.V0);
                    c.V0 = a.ReadU16(c.S3 + 20);
                    a.WriteU16(c.S2 + 20, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S3 + 20);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S2 + 2);
                        c.V0 = c.V0 + 29u;
                    }
                    else {
                        c.V0 = a.ReadU16(c.S2 + 2);
                        c.V0 = c.V0 - 29u;
                    }
                    a.WriteU16(c.S2 + 2, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 6);
                    c.V1 = 2u;
                    a.WriteU16(c.S2 + 48, (UInt16)c.V1);
                    c.V0 = c.V0 - 2u;
                    a.WriteU16(c.S2 + 6, (UInt16)c.V0);
                    c.V0 = a.ReadU8(c.S3 + 125);
                    c.V0 = c.V0 + 2u;
                    a.WriteU16(c.S2 + 48, (UInt16)c.V0);
                }
                // Toggling +125 alternates the +48 pair between spawns: 0 and 2, then 1 and 3.
                c.V0 = a.ReadU8(c.S3 + 125);
                c.V0 = c.V0 ^ 1;
                a.WriteU8(c.S3 + 125, (byte)c.V0);
            }
            // When the countdown reaches 0, +125 is cleared and setState10 passes 10 to
            // func_801A19CC.
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S3 + 124, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            a.WriteU8(c.S3 + 125, 0);
            goto setState10;
        // On entry +125 is 0, so the first call sets +125 = 1 and a 128-call countdown in +124. It
        // sets +8 to 81920 when +20 is nonzero or to -81920 (4294836224 OR 49152) when it is zero,
        // and clears +12.
        L_801A255C:;
            c.V0 = a.ReadU8(c.S3 + 125);
            if (c.V0 != 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.V1 = a.ReadU16(c.S3 + 20);
                a.WriteU8(c.S3 + 125, (byte)c.V0);
                c.V0 = 128;
                if (c.V1 == 0) {
                    a.WriteU8(c.S3 + 124, (byte)c.V0);
                }
                else {
                    a.WriteU8(c.S3 + 124, (byte)c.V0);
                    c.V0 = 65536u;
                    c.V0 |= 16384;
                    goto L_801A255C_storeVelX;
                }
                c.V0 = 4294836224u;
                c.V0 |= 49152;
            L_801A255C_storeVelX:;
                a.WriteU32(c.S3 + 8, c.V0);
                a.WriteU32(c.S3 + 12, 0);
            }
            c.RA = 2149197220u;
            func_801AA380(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2084;
            c.A1 = c.S3;
            c.RA = 2149197236u;
            BO5_AnimateEntity(c, m);
            // When signed +86 is 5, sound 1606 plays if signed +82 is 0. +8 then loses 7168 when
            // +20 is set and gains 7168 when it is clear. When +86 is 1, the change goes the other
            // way.
            c.V1 = (UInt32)(short)a.ReadU16(c.S3 + 86);
            c.V0 = 5;
            if (c.V1 != c.V0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.V0 = (UInt32)(short)a.ReadU16(c.S3 + 82);
                if (c.V0 == 0) {
                    c.A0 = 1606;
                    c.RA = 2149197276u;
                    BO5_PlaySfxPositional(c, m);
                }
                c.V0 = a.ReadU16(c.S3 + 20);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU32(c.S3 + 8);
                    c.V0 = c.V0 - 7168u;
                }
                else {
                    c.V0 = a.ReadU32(c.S3 + 8);
                    c.V0 = c.V0 + 7168u;
                }
                a.WriteU32(c.S3 + 8, c.V0);
                c.V1 = (UInt32)(short)a.ReadU16(c.S3 + 86);
                c.V0 = 1;
            }
            if (c.V1 == c.V0) {
                c.V0 = a.ReadU16(c.S3 + 20);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU32(c.S3 + 8);
                    c.V0 = c.V0 + 7168u;
                }
                else {
                    c.V0 = a.ReadU32(c.S3 + 8);
                    c.V0 = c.V0 - 7168u;
                }
                a.WriteU32(c.S3 + 8, c.V0);
            }
            // Turning: S1 is signed +2 plus the global at 2147942400+12430. With +20 set, S1 of
            // 385 or more clears +20 and sets +8 = -81920. With +20 clear, S1 below 128 sets +20
            // and +8 = 81920. Either turn resets +80 and +82. Example: +2 = 120 with the global at
            // 0 and +20 clear turns immediately.
            c.V0 = a.ReadU16(c.S3 + 2);
            c.V0 = (UInt32)(short)c.V0;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V1 = (UInt32)(short)c.V1;
            c.A0 = a.ReadU16(c.S3 + 20);
            if (c.A0 == 0) {
                c.S1 = c.V0 + c.V1;
            }
            else {
                c.S1 = c.V0 + c.V1;
                c.V0 = ((int)c.S1 < (int)385) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 4294836224u;
                    goto L_801A255C_checkCollider;
                }
                c.V0 = 4294836224u;
                c.V0 |= 49152;
                a.WriteU16(c.S3 + 20, 0);
                a.WriteU32(c.S3 + 8, c.V0);
                goto L_801A255C_resetAnim;
            }
            c.V0 = ((int)c.S1 < (int)128) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 65536u;
                goto L_801A255C_checkCollider;
            }
            c.V1 = 65536u;
            c.V1 |= 16384;
            c.V0 = 1;
            a.WriteU16(c.S3 + 20, (UInt16)c.V0);
            a.WriteU32(c.S3 + 8, c.V1);
        L_801A255C_resetAnim:;
            a.WriteU16(c.S3 + 80, 0);
            a.WriteU16(c.S3 + 82, 0);
        // BO5_CheckColliderOffsets gets table+2788 and +20 in A1. A 0 result re-rolls +20 from the
        // call to 2149229372 and calls func_801A19CC with 4, but the countdown below still runs in
        // this call.
        L_801A255C_checkCollider:;
            c.A1 = a.ReadU16(c.S3 + 20);
            c.A0 = 2149056512u;
            c.A0 += 2788;
            c.RA = 2149197492u;
            BO5_CheckColliderOffsets(c, m);
            if (c.V0 == 0) {
                c.RA = 2149197508u;
                Dispatcher.Call(c, m, 2149229372u);
                c.V0 &= 1;
                c.V0 = (c.V0 == 0) ? 1u : 0u;
                a.WriteU16(c.S3 + 20, (UInt16)c.V0);
                c.A0 = 4;
                c.RA = 2149197528u;
                func_801A19CC(c, m);
            }
            // Starting from 128, the countdown reaches 0 on the 128th call, which leaves through
            // setState10.
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S3 + 124, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            goto setState10;
        // Step 0 waits on the animation at table+2300. It then calls func_801A19FC(4, 0) and sets
        // +124 = 64. +8 becomes 294912 (262144 OR 32768) when +20 is nonzero or -294912 when it is
        // zero. It clears +12, +80 and +82, sets +86 = 33, and moves to step 1.
        L_801A26FC:;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_801A3AE4;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_801A3AE4;
                    }
                    goto L_801A26FC_faceRandom;
                }
                c.A0 = 2149056512u;
                c.A0 += 2300;
                c.A1 = c.S3;
                c.RA = 2149197640u;
                BO5_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    c.A0 = 4;
                    goto L_801A3AE4;
                }
                c.A0 = 4;
                c.A1 = 0;
                c.RA = 2149197656u;
                func_801A19FC(c, m);
                c.V1 = a.ReadU16(c.S3 + 20);
                c.V0 = 64;
                a.WriteU8(c.S3 + 124, (byte)c.V0);
                if (c.V1 == 0) {
                    c.V0 = 4294639616u;
                }
                else {
                    c.V0 = 4294639616u;
                    c.V0 = 262144u;
                }
                c.V0 |= 32768;
                a.WriteU32(c.S3 + 8, c.V0);
                c.V0 = a.ReadU16(c.S3 + 46);
                c.V1 = 33;
                a.WriteU32(c.S3 + 12, 0);
                a.WriteU16(c.S3 + 80, 0);
                a.WriteU16(c.S3 + 82, 0);
                a.WriteU16(c.S3 + 86, (UInt16)c.V1);
                goto incrementStep;
            }
            // Step 1 animates table+2180 only while byte +124 is below 32. It moves and lowers +12
            // by 4096 each call. When signed +6 plus the global at 2147942400+12434 drops below
            // 72, nextStep moves +46 to 2.
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = (c.V0 < 32) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 2149056512u;
                c.A0 += 2180;
                c.A1 = c.S3;
                c.RA = 2149197752u;
                BO5_AnimateEntity(c, m);
            }
            c.RA = 2149197760u;
            func_801AA380(c, m);
            c.V0 = a.ReadU32(c.S3 + 12);
            c.V1 = a.ReadU16(c.S3 + 6);
            c.V0 = c.V0 - 4096u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12434);
            c.V0 = (UInt32)(short)c.V0;
            c.V1 = (UInt32)(short)c.V1;
            c.S0 = c.V1 + c.V0;
            c.V0 = ((int)c.S0 < (int)72) ? 1u : 0u;
            if (c.V0 != 0) {
                goto nextStep;
            }
            goto L_801A3AE4;
        // Shared exit: +20 is re-rolled from bit 0 of the call to 2149229372 (clear gives 1), and
        // setState6 passes 6 to func_801A19CC. L_801A2028 and step 2 of this state end here, and
        // L_801A1E64 step 2 joins at setState6.
        L_801A26FC_faceRandom:;
            c.RA = 2149197820u;
            Dispatcher.Call(c, m, 2149229372u);
            c.V0 &= 1;
            c.V0 = (c.V0 == 0) ? 1u : 0u;
            a.WriteU16(c.S3 + 20, (UInt16)c.V0);
        setState6:;
            c.A0 = 6;
            c.RA = 2149197840u;
            func_801A19CC(c, m);
            goto L_801A3AE4;
        // Animates table+2444. A 0 result clears +125, re-rolls +20 and calls func_801A19CC with
        // 4. The spawn below runs once while +86 holds 77, because +125 is set before spawning and
        // only a finished animation clears it.
        L_801A2818:;
            c.A0 = 2149056512u;
            c.A0 += 2444;
            c.A1 = c.S3;
            c.RA = 2149197864u;
            BO5_AnimateEntity(c, m);
            if (c.V0 == 0) {
                a.WriteU8(c.S3 + 125, 0);
                c.RA = 2149197880u;
                Dispatcher.Call(c, m, 2149229372u);
                c.A0 = 4;
                c.V0 &= 1;
                c.V0 = (c.V0 == 0) ? 1u : 0u;
                a.WriteU16(c.S3 + 20, (UInt16)c.V0);
                c.RA = 2149197900u;
                func_801A19CC(c, m);
            }
            c.V1 = (UInt32)(short)a.ReadU16(c.S3 + 86);
            c.V0 = 77;
            if (c.V1 != c.V0) {
                goto L_801A3AE4;
            }
            c.V0 = a.ReadU8(c.S3 + 125);
            if (c.V0 != 0) {
                c.V0 = 1;
                goto L_801A3AE4;
            }
            c.V0 = 1;
            a.WriteU8(c.S3 + 125, (byte)c.V0);
            c.RA = 2149197940u;
            // Random_bo5 & 1 OR 2 gives a count of 2 or 3, so the loop always runs at least twice.
            Random_bo5(c, m);
            c.V0 = c.V0 & 1;
            c.S0 = c.V0 | 2;
            if (c.S0 == 0) {
                c.S4 = 0;
                goto L_801A3AE4;
            }
            // S6 is the allocation range start, with the end at S6 + 6016. S5 starts at -32768
            // (4294934528) and S1 at 0. Both step by 32768 on every iteration, even when
            // allocation fails, so the spread depends on the loop index.
            c.S4 = 0;
            c.S6 = 2148007936u;
            c.S6 = c.S6 - 22184;
            c.S5 = 4294934528u; // 0xFFFF8000;
            c.S1 = 0;
            c.A0 = c.S6;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S6 + 6016;
                c.RA = 2149197984u;
                BO5_AllocEntity(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0) {
                    c.A0 = 37;
                }
                else {
                    c.A0 = 37;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 2149198008u;
                    BO5_CreateEntityFromEntity(c, m);
                    // Each child is a clone of S3 with A0 = 37. Its byte +124 gets (Random_bo5 &
                    // 31) - 64 truncated to a byte, which is 192 to 223.
                    c.RA = 2149198016u;
                    Random_bo5(c, m);
                    c.V0 = c.V0 & 31;
                    c.V0 = c.V0 - 64u;
                    a.WriteU8(c.S2 + 124, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S3 + 20);
                    // With +20 set, +8 takes S1 + 32768, giving 32768, 0 and -32768 over three
                    // iterations, and +2 decreases by 16. With +20 clear, +8 takes S5, giving
                    // -32768, 0 and 32768, and +2 increases by 16.
                    if (c.V0 == 0) {
                        c.V0 = 32768u;
                    }
                    else {
                        c.V0 = 32768u;
                        c.V1 = a.ReadU16(c.S2 + 2);
                        c.V0 = c.S1 + c.V0;
                        a.WriteU32(c.S2 + 8, c.V0);
                        c.V1 = c.V1 - 16u;
                        a.WriteU16(c.S2 + 2, (UInt16)c.V1);
                        goto L_801A2818_next;
                    }
                    c.V0 = a.ReadU16(c.S2 + 2);
                    a.WriteU32(c.S2 + 8, c.S5);
                    c.V0 = c.V0 + 16u;
                    a.WriteU16(c.S2 + 2, (UInt16)c.V0);
                }
            L_801A2818_next:;
                c.V0 = 32768u;
                c.S5 = c.S5 + c.V0;
                c.S1 = c.S1 - c.V0;
                c.S4 = c.S4 + 1u;
                c.V0 = c.S0 & 255;
                c.V0 = ((int)c.S4 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S6;
            }
            c.A0 = c.S6;
            goto L_801A3AE4;
        // Four sub-steps. Unlike the other states, every path here, including unknown +46 values,
        // ends at L_801A292C_checkFlag or L_801A292C_carry, so the record at S2 is kept aligned
        // while the global at 2147942400+12160 is nonzero. S0 is preset to 1 for the +80 check in
        // step 3.
        L_801A292C:;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.S0 = 1u;
            if (c.V1 == c.S0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_801A292C_checkFlag;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L_801A292C_step2;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L_801A292C_checkFlag;
                    }
                    goto L_801A292C_step3;
                }
                // Step 0 animates table+2188 and moves, then advances when the signed result of
                // func_801AA308 is below 80.
                c.A0 = 2149056512u;
                c.A0 += 2188;
                c.A1 = c.S3;
                c.RA = 2149198208u;
                BO5_AnimateEntity(c, m);
                c.RA = 2149198216u;
                func_801AA380(c, m);
                c.RA = 2149198224u;
                func_801AA308(c, m);
                c.V0 = ((int)c.V0 < (int)80) ? 1u : 0u;
                if (c.V0 == 0) {
                    goto L_801A292C_checkFlag;
                }
                c.V0 = a.ReadU16(c.S3 + 46);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
                goto L_801A292C_checkFlag;
            }
            // Step 1 moves, animates table+2196 (advancing when it returns 0) and lowers +12 by
            // 2048 each call. While the flag at S4 = 2147942400+12160 is already set, it goes
            // straight to the carry.
            c.RA = 2149198264u;
            func_801AA380(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2196;
            c.A1 = c.S3;
            c.RA = 2149198280u;
            BO5_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S3 + 46);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            }
            c.V0 = a.ReadU32(c.S3 + 12);
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 12160;
            c.V0 = c.V0 - 2048u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.V0 = a.ReadU16(c.S4);
            if (c.V0 != 0) {
                goto L_801A292C_carry;
            }
            // Pairing test, part one: S1 is signed +2 plus the global at +12430, mirrored as 512 -
            // S1 when +20 is set, and it must be at least 128.
            c.A1 = a.ReadU16(c.S3 + 2);
            c.A1 = (UInt32)(short)c.A1;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12430);
            c.V0 = (UInt32)(short)c.V0;
            c.V1 = a.ReadU16(c.S3 + 20);
            if (c.V1 == 0) {
                c.S1 = c.A1 + c.V0;
            }
            else {
                c.S1 = c.A1 + c.V0;
                c.V0 = 512u;
                c.S1 = c.V0 - c.S1;
            }
            c.V0 = ((int)c.S1 < (int)128) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_801A292C_checkFlag;
            }
            // The record at S2 has its +2 at global +13274 and its +6 at +13278. Its +2 must be
            // within 11 of this entity's +2. S0, its +6 minus ours, must be 0 to 55; a negative
            // difference becomes 128 so it fails. Example: +2 of 200 against 205 gives a distance
            // of 5, and +6 of 100 against 140 gives 40, so both pass.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274);
            c.V0 = (UInt32)(short)c.V0;
            c.A0 = 2147942400u;
            c.A0 = (UInt32)(short)a.ReadU16(c.A0 + 13278);
            c.V1 = a.ReadU16(c.S3 + 6);
            c.V1 = (UInt32)(short)c.V1;
            c.S0 = c.A0 - c.V1;
            if ((int)c.S0 >= 0) {
                c.S1 = c.V0 - c.A1;
            }
            else {
                c.S1 = c.V0 - c.A1;
                c.S0 = 128;
            }
            if ((int)c.S1 >= 0) {
                c.V0 = c.S1;
            }
            else {
                c.V0 = c.S1;
                c.V0 = 0u - c.V0;
            }
            c.V0 = ((int)c.V0 < (int)12) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = ((int)c.S0 < (int)56) ? 1u : 0u;
                goto L_801A292C_checkFlag;
            }
            c.V0 = ((int)c.S0 < (int)56) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 1086586880u;
                goto L_801A292C_checkFlag;
            }
            // The last condition needs the word at 2147942400+12076 to share no bits with the mask
            // 1086586880 OR 466.
            c.V1 = 1086586880u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12076);
            c.V1 |= 466u;
            c.V0 &= c.V1;
            if (c.V0 != 0) {
                goto L_801A292C_checkFlag;
            }
            // On success, sound 1897 plays and the globals are set: +12160 to 1, +12164 to 16 and
            // +12162 to 0. This entity's +2 is snapped to the record's +2, and its +6 to the
            // record's +6 minus 32, the inverse of the +32 the carry writes back.
            c.A0 = 1897;
            c.RA = 2149198492u;
            BO5_PlaySfxPositional(c, m);
            c.V0 = 1;
            a.WriteU16(c.S4, (UInt16)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 13274);
            c.V0 = 16;
            c.At = 2147942400u;
            a.WriteU16(c.At + 12164, (UInt16)c.V0);
            c.At = 2147942400u;
            a.WriteU16(c.At + 12162, 0);
            a.WriteU16(c.S3 + 2, (UInt16)c.V1);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13278);
            c.V0 = c.V0 - 32u;
            a.WriteU16(c.S3 + 6, (UInt16)c.V0);
            goto L_801A292C_checkFlag;
        // Step 2 lowers +12 by 24576 before animating table+2204. When that returns 0, it sets
        // +124 = 64 and advances to step 3, and if the global flag is clear, +12 drops by a
        // further 24576.
        L_801A292C_step2:;
            c.RA = 2149198564u;
            func_801AA380(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2204;
            c.V0 = a.ReadU32(c.S3 + 12);
            c.A1 = c.S3;
            c.V0 = c.V0 - 24576u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.RA = 2149198592u;
            BO5_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.V1 = 64;
                goto L_801A292C_checkFlag;
            }
            c.V1 = 64;
            c.V0 = a.ReadU16(c.S3 + 46);
            a.WriteU8(c.S3 + 124, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12160);
            if (c.V0 != 0) {
                goto L_801A292C_carry;
            }
            c.V0 = a.ReadU32(c.S3 + 12);
            c.V0 = c.V0 - 24576u;
            a.WriteU32(c.S3 + 12, c.V0);
            goto L_801A292C_checkFlag;
        // Step 3 with the global flag set animates table+2220 and decrements +124. The remainder
        // of the new count divided by 47 decides when to fire.
        L_801A292C_step3:;
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 12160;
            c.V0 = a.ReadU16(c.S1);
            if (c.V0 != 0) {
                c.A0 = 2149056512u;
                c.A0 += 2220;
                c.A1 = c.S3;
                c.RA = 2149198696u;
                BO5_AnimateEntity(c, m);
                // A multiply-high by 2924216320 OR 16733 and a shift by 5 give a quotient q.
                // Subtracting ((2q + q) << 4) - q = 47q leaves A0 as the count mod 47 for counts 0
                // to 255. Example: 64 becomes 63, remainder 16, no action. At 47 or 0,
                // func_801A19FC(8, -8) runs, the flag becomes 3 and +12164 becomes 16.
                c.V1 = 2924216320u;
                c.V0 = a.ReadU8(c.S3 + 124);
                c.V1 |= 16733;
                c.V0 = c.V0 - 1u;
                c.A0 = c.V0 & 255;
                UInt64 product = (UInt64)c.A0 * (UInt64)c.V1;
                c.LO = (UInt32)product;
                c.HI = (UInt32)(product >> 32);
                a.WriteU8(c.S3 + 124, (byte)c.V0);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 5;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 & 255u;
                if (c.A0 != 0) {
                    c.A0 = 8;
                }
                else {
                    c.A0 = 8;
                    c.A1 = 4294967288u;
                    c.RA = 2149198772u;
                    func_801A19FC(c, m);
                    c.V0 = 3;
                    a.WriteU16(c.S1, (UInt16)c.V0);
                    c.V0 = 16;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 12164, (UInt16)c.V0);
                }
            }
            else {
                // With the flag clear, step 3 instead animates table+2096 and plays sound 1896
                // when word +80 equals S0, which is 1.
                c.A0 = 2149056512u;
                c.A0 += 2096;
                c.A1 = c.S3;
                c.RA = 2149198816u;
                BO5_AnimateEntity(c, m);
                c.V0 = a.ReadU32(c.S3 + 80);
                if (c.V0 == c.S0) {
                    c.A0 = 1896;
                    c.RA = 2149198840u;
                    BO5_PlaySfxPositional(c, m);
                }
            }
            // In both cases, once signed +6 plus the global at +12434 drops below 72, the flag is
            // cleared, +20 is re-rolled and func_801A19CC gets 6. Clearing the flag first makes
            // the checkFlag test below skip the carry.
            c.RA = 2149198848u;
            func_801AA380(c, m);
            c.V0 = a.ReadU16(c.S3 + 6);
            c.V0 = (UInt32)(short)c.V0;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V1 = (UInt32)(short)c.V1;
            c.S0 = c.V0 + c.V1;
            c.V0 = ((int)c.S0 < (int)72) ? 1u : 0u;
            if (c.V0 != 0) {
                c.At = 2147942400u;
                a.WriteU16(c.At + 12160, 0);
                c.RA = 2149198896u;
                Dispatcher.Call(c, m, 2149229372u);
                c.A0 = 6;
                c.V0 &= 1;
                c.V0 = (c.V0 == 0) ? 1u : 0u;
                a.WriteU16(c.S3 + 20, (UInt16)c.V0);
                c.RA = 2149198916u;
                func_801A19CC(c, m);
            }
        L_801A292C_checkFlag:;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12160);
            if (c.V0 == 0) {
                goto L_801A3AE4;
            }
        // Copies this entity's +2, and its +6 plus 32, into the record at S2, which here still
        // holds the global block set at entry.
        L_801A292C_carry:;
            c.V0 = a.ReadU16(c.S3 + 2);
            a.WriteU16(c.S2 + 2, (UInt16)c.V0);
            c.V0 = a.ReadU16(c.S3 + 6);
            c.V0 = c.V0 + 32u;
            a.WriteU16(c.S2 + 6, (UInt16)c.V0);
            goto L_801A3AE4;
        // Step 0 re-rolls +20 on every call, counts finished animations of table+2116 in +125 and
        // moves. +12 drops by 10240 while +86 is 6 or 7 and rises by 4096 otherwise. After two
        // completions, it clears +125, +80 and +82, advances to step 1, sets +8 to 262144 or
        // -262144 by +20, and sets +12 to 294912.
        L_801A2C78:;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.S0 = 1u;
            if (c.V1 == c.S0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_801A3AE4;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_801A3AE4;
                    }
                    goto L_801A2C78_step2;
                }
                c.RA = 2149199036u;
                Dispatcher.Call(c, m, 2149229372u);
                c.V0 &= 1;
                c.V0 = (c.V0 == 0) ? 1u : 0u;
                a.WriteU16(c.S3 + 20, (UInt16)c.V0);
                c.A0 = 2149056512u;
                c.A0 += 2116;
                c.A1 = c.S3;
                c.RA = 2149199064u;
                BO5_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.S3 + 125);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.S3 + 125, (byte)c.V0);
                }
                c.V0 = a.ReadU32(c.S3 + 80);
                if (c.V0 == c.S0) {
                    c.A0 = 1896;
                    c.RA = 2149199112u;
                    BO5_PlaySfxPositional(c, m);
                }
                c.RA = 2149199120u;
                func_801AA380(c, m);
                c.V0 = a.ReadU16(c.S3 + 86);
                c.V0 = c.V0 - 6;
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU32(c.S3 + 12);
                    c.V0 = c.V0 - 10240u;
                }
                else {
                    c.V0 = a.ReadU32(c.S3 + 12);
                    c.V0 = c.V0 + 4096u;
                }
                a.WriteU32(c.S3 + 12, c.V0);
                c.V0 = a.ReadU8(c.S3 + 125);
                c.V0 = (c.V0 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L_801A3AE4;
                }
                c.V0 = a.ReadU16(c.S3 + 46);
                c.V1 = a.ReadU16(c.S3 + 20);
                a.WriteU8(c.S3 + 125, 0);
                a.WriteU16(c.S3 + 80, 0);
                a.WriteU16(c.S3 + 82, 0);
                c.V0 = c.V0 + 1u;
                if (c.V1 == 0) {
                    a.WriteU16(c.S3 + 46, (UInt16)c.V0);
                }
                else {
                    a.WriteU16(c.S3 + 46, (UInt16)c.V0);
                    c.V0 = 262144u;
                    goto L_801A2C78_storeVelX;
                }
                c.V0 = 4294705152u;
            L_801A2C78_storeVelX:;
                a.WriteU32(c.S3 + 8, c.V0);
                c.V0 = 262144u;
                c.V0 |= 32768;
                a.WriteU32(c.S3 + 12, c.V0);
                goto L_801A3AE4;
            }
            // Step 1 moves, animates table+2180 and lowers +12 by 6144 with a floor of 32768. It
            // advances once BO5_CheckColliderOffsets(table+2780, 0) returns nonzero.
            c.RA = 2149199264u;
            func_801AA380(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2180;
            c.A1 = c.S3;
            c.RA = 2149199280u;
            BO5_AnimateEntity(c, m);
            c.V0 = a.ReadU32(c.S3 + 12);
            c.V1 = 32768u;
            c.V0 = c.V0 - 6144u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) {
                a.WriteU32(c.S3 + 12, c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 += 2780;
            c.A1 = 0;
            c.RA = 2149199328u;
            BO5_CheckColliderOffsets(c, m);
            if (c.V0 == 0) {
                goto L_801A3AE4;
            }
            c.V0 = a.ReadU16(c.S3 + 46);
            a.WriteU16(c.S3 + 80, 0);
            a.WriteU16(c.S3 + 82, 0);
            a.WriteU8(c.S3 + 125, 0);
            goto incrementStep;
        // Step 2 lowers +12 by 14336 and latches +125 from bit 0 of func_801A1BA0(table+2732). It
        // subtracts 4096 from +8 when +20 is set and adds 4096 otherwise, and calls
        // func_801A19FC(2, -2) while +86 is 94. It leaves through setState10 once the animation at
        // table+2412 returns 0 with +125 latched.
        L_801A2C78_step2:;
            c.V0 = a.ReadU32(c.S3 + 12);
            c.A0 = 2149056512u;
            c.A0 += 2732;
            c.V0 = c.V0 - 14336u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.RA = 2149199380u;
            func_801A1BA0(c, m);
            c.V0 &= 1;
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                a.WriteU8(c.S3 + 125, (byte)c.V0);
            }
            c.V0 = a.ReadU16(c.S3 + 20);
            if (c.V0 != 0) {
                c.V0 = a.ReadU32(c.S3 + 8);
                c.V0 = c.V0 - 4096u;
            }
            else {
                c.V0 = a.ReadU32(c.S3 + 8);
                c.V0 = c.V0 + 4096u;
            }
            a.WriteU32(c.S3 + 8, c.V0);
            c.V1 = (UInt32)(short)a.ReadU16(c.S3 + 86);
            c.V0 = 94;
            if (c.V1 != c.V0) {
                c.A0 = 2;
            }
            else {
                c.A0 = 2;
                c.A1 = 4294967294u;
                c.RA = 2149199464u;
                func_801A19FC(c, m);
            }
            c.A0 = 2149056512u;
            c.A0 += 2412;
            c.A1 = c.S3;
            c.RA = 2149199480u;
            BO5_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            c.V0 = a.ReadU8(c.S3 + 125);
            if (c.V0 != 0) {
                goto setState10;
            }
            goto L_801A3AE4;
        // Animates table+2344 and waits for bit 0 of func_801A1BA0(table+2732). It then sets +86 =
        // 80 and falls into setState10, the exit shared with L_801A236C, L_801A255C and
        // L_801A2C78.
        L_801A2E98:;
            c.A0 = 2149056512u;
            c.A0 += 2344;
            c.A1 = c.S3;
            c.RA = 2149199528u;
            BO5_AnimateEntity(c, m);
            c.A0 = 2149056512u;
            c.A0 += 2732;
            c.RA = 2149199544u;
            func_801A1BA0(c, m);
            c.V0 &= 1;
            if (c.V0 == 0) {
                c.V0 = 80;
                goto L_801A3AE4;
            }
            c.V0 = 80;
            a.WriteU16(c.S3 + 86, (UInt16)c.V0);
        setState10:;
            c.A0 = 10;
            c.RA = 2149199568u;
            func_801A19CC(c, m);
            goto L_801A3AE4;
        // Second-level dispatch on +46: values 0 to 9 index a table of addresses at
        // 2149187584-2060, and 10 or more go to the shared tail. Example: +46 = 3 reads the word
        // 12 bytes into the table.
        L_801A2ED8:;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_801A3AE4;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 2060);
            jumpVar = c.V0;
            if (jumpVar <= 2149204752u) {
                if (jumpVar <= 2149200196u) {
                    if (jumpVar <= 2149199756u) {
                        if (jumpVar == 2149199620u) {
                            goto L_801A2F04;
                        }
                        if (jumpVar == 2149199756u) {
                            goto L_801A2F8C;
                        }
                    }
                    else {
                        if (jumpVar == 2149199816u) {
                            goto L_801A2FC8;
                        }
                        if (jumpVar == 2149199944u) {
                            goto L_801A3048;
                        }
                        if (jumpVar == 2149200196u) {
                            goto L_801A3144;
                        }
                    }
                }
                else if (jumpVar <= 2149201556u) {
                    if (jumpVar == 2149200352u) {
                        goto L_801A31E0;
                    }
                    if (jumpVar == 2149200904u) {
                        goto L_801A3408;
                    }
                    if (jumpVar == 2149201556u) {
                        goto L_801A3694;
                    }
                }
                else {
                    if (jumpVar == 2149202288u) {
                        goto L_801A3970;
                    }
                    if (jumpVar == 2149202660u) {
                        goto L_801A3AE4;
                    }
                    if (jumpVar == 2149204752u) {
                        goto L_801A4310;
                    }
                }
            }
            else if (jumpVar <= 2149204900u) {
                if (jumpVar <= 2149204804u) {
                    if (jumpVar == 2149204772u) {
                        goto L_801A4324;
                    }
                    if (jumpVar == 2149204804u) {
                        goto L_801A4344;
                    }
                }
                else {
                    if (jumpVar == 2149204836u) {
                        goto L_801A4364;
                    }
                    if (jumpVar == 2149204868u) {
                        goto L_801A4384;
                    }
                    if (jumpVar == 2149204900u) {
                        goto L_801A43A4;
                    }
                }
            }
            else if (jumpVar <= 2149205216u) {
                if (jumpVar == 2149204928u) {
                    goto L_801A43C0;
                }
                if (jumpVar == 2149205200u) {
                    goto L_801A44D0;
                }
                if (jumpVar == 2149205216u) {
                    goto L_801A44E0;
                }
            }
            else {
                if (jumpVar == 2149205268u) {
                    goto L_801A4514;
                }
                if (jumpVar == 2149205328u) {
                    goto L_801A4550;
                }
                if (jumpVar == 2149205384u) {
                    goto L_801A4588;
                }
            }
            // An unlisted address again goes to Dispatcher.Call, followed by an immediate return.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Clears the global flag at 2147942400+12160, which stops the carry in L_801A292C. It then
        // calls the pointer at 2147745792-14272 with A0 = 7 and A1 = 1, clears +12, and ORs 2 into
        // the global word at 2149056512+1760.
        L_801A2F04:;
            c.V1 = 2147942400u;
            c.V1 += 12160;
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 == 0) {
                c.A0 = 7;
            }
            else {
                c.A0 = 7;
                a.WriteU16(c.V1, 0);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14272);
            c.A1 = 1;
            c.RA = 2149199668u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (UInt32)(short)a.ReadU16(c.S3 + 2);
            a.WriteU32(c.S3 + 12, 0);
            c.V1 = 2147942400u;
            c.V1 = (UInt32)(short)a.ReadU16(c.V1 + 12430);
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 1760);
            c.S1 = c.A0 + c.V1;
            c.V0 |= 2;
            c.At = 2149056512u;
            a.WriteU32(c.At + 1760, c.V0);
            // +8 is set only near the edges, where S1 is signed +2 plus the global at +12430:
            // below 56 gives 32768, and 472 or more gives -32768. Example: S1 = 40 gives 32768,
            // while S1 = 300 leaves +8 as it was.
            c.V0 = ((int)c.S1 < (int)56) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 32768u;
            }
            else {
                c.V0 = 32768u;
                a.WriteU32(c.S3 + 8, c.V0);
            }
            c.V0 = ((int)c.S1 < (int)472) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 4294934528u;
            }
            else {
                c.V0 = 4294934528u;
                a.WriteU32(c.S3 + 8, c.V0);
            }
            // After +46 advances, control falls straight into L_801A2F8C in the same call.
            c.V0 = a.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
        // Moves, adds 16384 to +12 on each call, and advances once signed +6 plus the global at
        // +12434 reaches 129.
        L_801A2F8C:;
            c.RA = 2149199764u;
            func_801AA380(c, m);
            c.V0 = a.ReadU32(c.S3 + 12);
            c.V1 = (UInt32)(short)a.ReadU16(c.S3 + 6);
            c.V0 = c.V0 + 16384u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.V0 = 2147942400u;
            c.V0 = (UInt32)(short)a.ReadU16(c.V0 + 12434);
            c.S0 = c.V1 + c.V0;
            c.V0 = ((int)c.S0 < (int)129) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            goto nextStep;
        // Bit 0 of func_801A1BA0(table+2732) ends this step early with func_801A19FC(22, -32) and
        // +46 = 3. Otherwise the step waits until signed +6 plus the global at S1 =
        // 2147942400+12434 reaches 184.
        L_801A2FC8:;
            c.A0 = 2149056512u;
            c.A0 += 2732;
            c.RA = 2149199832u;
            func_801A1BA0(c, m);
            c.V0 &= 1;
            if (c.V0 == 0) {
                c.A0 = 22;
            }
            else {
                c.A0 = 22;
                c.A1 = 4294967264u;
                c.RA = 2149199852u;
                func_801A19FC(c, m);
                c.V0 = 3;
                a.WriteU16(c.S3 + 46, (UInt16)c.V0);
                goto L_801A3AE4;
            }
            c.S1 = 2147942400u;
            c.S1 += 12434;
            c.V0 = (UInt32)(short)a.ReadU16(c.S3 + 6);
            c.V1 = (UInt32)(short)a.ReadU16(c.S1);
            c.S0 = c.V0 + c.V1;
            c.V0 = ((int)c.S0 < (int)184) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            // That exit calls func_801A19FC with A0 still 22 and A1 = -32, sets +46 = 3 and zeroes
            // +8 and +12. It then sets +6 to 183 minus the re-read global, so the sum is exactly
            // 183. Example: a global of 10 with +6 = 180 gives 190, and +6 becomes 173.
            c.A1 = 4294967264u;
            c.RA = 2149199908u;
            func_801A19FC(c, m);
            c.V1 = a.ReadU16(c.S1);
            c.V0 = 3;
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            c.V0 = 183;
            a.WriteU32(c.S3 + 8, 0);
            a.WriteU32(c.S3 + 12, 0);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S3 + 6, (UInt16)c.V0);
            goto L_801A3AE4;
        // Requests a chain from the pointer at 2147745792-14408 with A0 = 2 and A1 = 2. The result
        // is sign-extended from 16 bits, and -1 means none, which sets +46 to 5 and clears +128.
        L_801A3048:;
            c.A0 = 2;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 2;
            c.RA = 2149199968u;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetic-right by 16 sign-extends the low halfword, so
            // 65535 becomes -1 and matches UInt32.MaxValue.
            c.V0 = c.V0 << 16;
            c.A0 = (UInt32)((int)c.V0 >> 16);
            c.V0 = UInt32.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            }
            else {
                // The shifts and adds compute ((h*2 + h)*4 + h)*4 = 52h, so S2 = 2148007936+28652
                // + 52h. Example: handle 3 gives an offset of 156.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 += 28652;
                c.S2 = c.V0 + c.V1;
                // The handle goes to +100, the first record to +128, and bit 8388608 is set in
                // +52. The override near the top and L_801A3144 pass +100 back through the pointer
                // at 2147745792-14412 before clearing that bit.
                c.V0 = a.ReadU32(c.S3 + 52);
                c.V1 = 8388608;
                a.WriteU32(c.S3 + 100, c.A0);
                a.WriteU32(c.S3 + 128, c.S2);
                c.V0 |= c.V1;
                if (c.S2 == 0) {
                    a.WriteU32(c.S3 + 52, c.V0);
                }
                else {
                    a.WriteU32(c.S3 + 52, c.V0);
                    // Walks the chain through the next-record word at offset 0 until it reads 0.
                    // Each record gets the same byte values, this entity's +2 in +8 and +20, its
                    // +6 in +10 and +22, 51 in +50, and this entity's +36 plus 2 in +38.
                    c.A3 = 128;
                    c.A2 = 64;
                    c.A0 = 96;
                    c.V1 = 32;
                    c.A1 = 51;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU8(c.S2 + 4, (byte)c.A3);
                        a.WriteU8(c.S2 + 16, (byte)c.A2);
                        a.WriteU8(c.S2 + 5, (byte)c.A0);
                        a.WriteU8(c.S2 + 17, (byte)c.V1);
                        a.WriteU8(c.S2 + 6, (byte)c.A0);
                        a.WriteU8(c.S2 + 18, (byte)c.V1);
                        c.V0 = a.ReadU16(c.S3 + 2);
                        a.WriteU16(c.S2 + 20, (UInt16)c.V0);
                        a.WriteU16(c.S2 + 8, (UInt16)c.V0);
                        c.V0 = a.ReadU16(c.S3 + 6);
                        a.WriteU16(c.S2 + 22, (UInt16)c.V0);
                        a.WriteU16(c.S2 + 10, (UInt16)c.V0);
                        c.V0 = a.ReadU16(c.S3 + 36);
                        a.WriteU16(c.S2 + 50, (UInt16)c.A1);
                        c.V0 = c.V0 + 2u;
                        a.WriteU16(c.S2 + 38, (UInt16)c.V0);
                        c.S2 = a.ReadU32(c.S2);
                    } while (c.S2 != 0);
                }
                // A successful request advances +46 by one, and a failed one sets it to 5. Both
                // then set +36 to the byte saved in +126 minus 8.
                c.V0 = a.ReadU16(c.S3 + 46);
                c.V0 = c.V0 + 1u;
                goto L_801A3048_storeStep;
            }
            c.V0 = 5;
            a.WriteU32(c.S3 + 128, 0);
        L_801A3048_storeStep:;
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            c.V0 = a.ReadU8(c.S3 + 126);
            c.V0 = c.V0 - 8u;
            a.WriteU16(c.S3 + 36, (UInt16)c.V0);
            goto L_801A3AE4;
        // Raises byte +124 by 6 on each call. The first record's +20 changes by S4 and the second
        // record's +20 by -S4, with S4 = 6 while +124 is at most 128 and -8 above that. Starting
        // from 0, the count reaches 246 on the 41st call, which passes the limit of 241.
        L_801A3144:;
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = c.V0 + 6u;
            a.WriteU8(c.S3 + 124, (byte)c.V0);
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = (c.V0 < 129) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S4 = 6;
            }
            else {
                c.S4 = 6;
                c.S4 = 4294967288u;
            }
            c.S2 = a.ReadU32(c.S3 + 128);
            c.V0 = a.ReadU16(c.S2 + 20);
            c.V0 = c.V0 + c.S4;
            a.WriteU16(c.S2 + 20, (UInt16)c.V0);
            c.S2 = a.ReadU32(c.S2);
            c.V0 = a.ReadU16(c.S2 + 20);
            c.V0 = c.V0 - c.S4;
            a.WriteU16(c.S2 + 20, (UInt16)c.V0);
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V0 = (c.V0 < 241) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            // The finish releases the handle at +100 through the pointer at 2147745792-14412 and
            // zeroes +124. It reaches clearPrimFlag with A0 holding the mask that drops bit
            // 8388608, V1 holding +46 and V0 holding +52.
            c.A0 = a.ReadU32(c.S3 + 100);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412);
            c.RA = 2149200328u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 4286513152u;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.V0 = a.ReadU32(c.S3 + 52);
            c.A0 |= 65535;
            a.WriteU8(c.S3 + 124, 0);
            goto clearPrimFlag;
        // Builds a larger chain: the pointer at 2147745792-14408 gets A0 = 2 and A1 = 111, and a
        // -1 result sets +46 = 8. Otherwise the records are located as in L_801A3048, the handle
        // and first record are stored, and bit 8388608 is set.
        L_801A31E0:;
            c.S4 = 0;
            c.A0 = 2;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 111;
            c.RA = 2149200380u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (UInt32)((int)c.V0 >> 16);
            c.V0 = UInt32.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            }
            else {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 += 28652;
                c.S2 = c.V0 + c.V1;
                // These registers hold the byte values for the first 31 records, and A1 walks a
                // table of 32-bit words at 2149056512+1764, one word per record.
                c.T2 = 2;
                c.T1 = 96;
                c.A3 = 64;
                c.T0 = 16;
                c.A2 = 8;
                c.A1 = 2149056512u;
                c.A1 += 1764;
                c.V0 = a.ReadU32(c.S3 + 52);
                c.V1 = 8388608;
                a.WriteU32(c.S3 + 100, c.A0);
                a.WriteU32(c.S3 + 128, c.S2);
                c.V0 |= c.V1;
                a.WriteU32(c.S3 + 52, c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.S2 + 7, (byte)c.T2);
                    a.WriteU8(c.S2 + 4, (byte)c.T1);
                    a.WriteU8(c.S2 + 5, (byte)c.A3);
                    a.WriteU8(c.S2 + 6, (byte)c.A3);
                    a.WriteU8(c.S2 + 16, (byte)c.T0);
                    a.WriteU8(c.S2 + 17, (byte)c.A2);
                    a.WriteU8(c.S2 + 18, (byte)c.A2);
                    c.V0 = a.ReadU16(c.S3 + 2);
                    a.WriteU16(c.S2 + 20, (UInt16)c.V0);
                    a.WriteU16(c.S2 + 8, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S3 + 6);
                    a.WriteU16(c.S2 + 22, (UInt16)c.V0);
                    a.WriteU16(c.S2 + 10, (UInt16)c.V0);
                    // Each table word passes through SP+16 so that its two halfwords can be stored
                    // separately: the one at SP+18 goes to +32 and the one at SP+16 to +44, with
                    // +34 and +46 zeroed. L_801A3408 rejoins +32 and +44 into one word the same
                    // way.
                    c.V0 = a.ReadU32(c.A1);
                    a.WriteU32(c.SP + 16, c.V0);
                    c.V0 = a.ReadU16(c.SP + 18);
                    c.S4 = c.S4 + 1u;
                    a.WriteU16(c.S2 + 32, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.SP + 16);
                    a.WriteU16(c.S2 + 34, 0);
                    a.WriteU16(c.S2 + 46, 0);
                    a.WriteU16(c.S2 + 44, (UInt16)c.V0);
                    c.V1 = a.ReadU16(c.S3 + 36);
                    c.V0 = 51;
                    a.WriteU16(c.S2 + 50, (UInt16)c.V0);
                    // The count is tested before the next-record load, so exactly 31 records are
                    // set up, and A1 advances only when the loop continues.
                    c.V0 = ((int)c.S4 < (int)31) ? 1u : 0u;
                    c.V1 = c.V1 + 2u;
                    a.WriteU16(c.S2 + 38, (UInt16)c.V1);
                    c.S2 = a.ReadU32(c.S2);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.A1 + 4u;
                }
                // The record after the 31st is saved at +136 as the start of the 80 records filled
                // next.
                c.A1 = c.A1 + 4u;
                a.WriteU32(c.S3 + 136, c.S2);
                c.S4 = 0;
                c.S5 = 112;
                c.V0 = 1;
                // Each of the next 80 records gets 1 in +7, 2 in +12 and +13, 112 in bytes +4 to
                // +6, this entity's +2 and +6 in +8 and +10, and 0 in +20 and +22.
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.S2 + 7, (byte)c.V0);
                    c.V0 = 2;
                    a.WriteU8(c.S2 + 4, (byte)c.S5);
                    a.WriteU8(c.S2 + 5, (byte)c.S5);
                    a.WriteU8(c.S2 + 6, (byte)c.S5);
                    a.WriteU8(c.S2 + 12, (byte)c.V0);
                    a.WriteU8(c.S2 + 13, (byte)c.V0);
                    c.V1 = a.ReadU16(c.S3 + 36);
                    c.V0 = 51;
                    a.WriteU16(c.S2 + 50, (UInt16)c.V0);
                    c.V1 = c.V1 + 2u;
                    a.WriteU16(c.S2 + 38, (UInt16)c.V1);
                    c.V0 = a.ReadU16(c.S3 + 2);
                    a.WriteU16(c.S2 + 8, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S3 + 6);
                    a.WriteU16(c.S2 + 20, 0);
                    a.WriteU16(c.S2 + 22, 0);
                    a.WriteU16(c.S2 + 10, (UInt16)c.V0);
                    c.RA = 2149200712u;
                    // Random_bo5 gives an index S0 = r & 7 into the word table at 2149056512+2020
                    // and an angle S1 = (r & 15) << 8, a multiple of 256 from 0 to 3840.
                    Random_bo5(c, m);
                    c.S0 = c.V0 & 7;
                    c.RA = 2149200720u;
                    Random_bo5(c, m);
                    c.S1 = c.V0 & 15;
                    c.S1 = c.S1 << 8;
                    c.A0 = c.S1;
                    c.RA = 2149200736u;
                    SoTN_main.rsin(c, m);
                    c.V1 = 2149056512u;
                    c.V1 += 2020;
                    c.S0 = c.S0 << 2;
                    c.S0 = c.S0 + c.V1;
                    c.V1 = a.ReadU32(c.S0);
                    // rsin of the angle times the indexed word, shifted arithmetically right by
                    // 12, is split through SP+40 into +32 and +44. The rcos product goes through
                    // SP+44 into +34 and +46 the same way. Only the low 32 bits in LO are kept.
                    Int64 sinProduct = (Int64)(int)c.V0 * (Int64)(int)c.V1;
                    c.LO = (UInt32)sinProduct;
                    c.HI = (UInt32)(sinProduct >> 32);
                    c.V0 = c.LO;
                    c.V1 = (UInt32)((int)c.V0 >> 12);
                    a.WriteU32(c.SP + 40, c.V1);
                    c.V0 = a.ReadU16(c.SP + 42);
                    a.WriteU16(c.S2 + 32, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.SP + 40);
                    c.A0 = c.S1;
                    a.WriteU16(c.S2 + 44, (UInt16)c.V0);
                    c.RA = 2149200804u;
                    SoTN_main.rcos(c, m);
                    c.V1 = a.ReadU32(c.S0);
                    Int64 cosProduct = (Int64)(int)c.V0 * (Int64)(int)c.V1;
                    c.LO = (UInt32)cosProduct;
                    c.HI = (UInt32)(cosProduct >> 32);
                    c.V0 = c.LO;
                    c.V1 = (UInt32)((int)c.V0 >> 12);
                    a.WriteU32(c.SP + 44, c.V1);
                    c.V0 = a.ReadU16(c.SP + 46);
                    a.WriteU16(c.S2 + 34, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.SP + 44);
                    c.S4 = c.S4 + 1u;
                    a.WriteU16(c.S2 + 46, (UInt16)c.V0);
                    c.RA = 2149200856u;
                    Random_bo5(c, m);
                    // +16 gets Random_bo5 & 23 (0 to 7 or 16 to 23), which L_801A3408 and
                    // L_801A3694 count down before moving the record. +28 starts at 0.
                    c.V0 = c.V0 & 23;
                    a.WriteU8(c.S2 + 16, (byte)c.V0);
                    c.V0 = ((int)c.S4 < (int)80) ? 1u : 0u;
                    a.WriteU8(c.S2 + 28, 0);
                    c.S2 = a.ReadU32(c.S2);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 1;
                }
                c.V0 = 1;
                goto nextStep;
            }
            // A failed chain request skips the building steps and sets +46 = 8.
            c.V0 = 8;
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            goto L_801A3AE4;
        // Animates table+2520 and then updates both groups: the 80 records from +136 and the 31
        // records from +128.
        L_801A3408:;
            c.A0 = 2149056512u;
            c.A0 += 2520;
            c.A1 = c.S3;
            c.RA = 2149200920u;
            BO5_AnimateEntity(c, m);
            c.S2 = a.ReadU32(c.S3 + 136);
            c.S4 = 0;
            c.A1 = 1;
            // For each of the 80 records, a nonzero +16 is only decremented. Otherwise the +8/+20
            // and +10/+22 halves are joined as 32-bit words in SP+32 and SP+36. The +32/+44 and
            // +34/+46 words are added to them, and the results are split back into the same four
            // halfwords.
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S2 + 16);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU8(c.S2 + 16);
                    c.V0 = c.V0 - 1u;
                    a.WriteU8(c.S2 + 16, (byte)c.V0);
                }
                else {
                    c.V0 = a.ReadU16(c.S2 + 8);
                    a.WriteU16(c.SP + 34, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 20);
                    a.WriteU16(c.SP + 32, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 10);
                    a.WriteU16(c.SP + 38, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 22);
                    a.WriteU16(c.SP + 36, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 32);
                    a.WriteU16(c.SP + 42, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 44);
                    a.WriteU16(c.SP + 40, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 34);
                    c.V1 = a.ReadU32(c.SP + 40);
                    a.WriteU16(c.SP + 46, (UInt16)c.V0);
                    c.V0 = a.ReadU32(c.SP + 32);
                    c.A0 = a.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 32, c.V0);
                    c.V0 = a.ReadU32(c.SP + 36);
                    a.WriteU16(c.SP + 44, (UInt16)c.A0);
                    c.V1 = a.ReadU32(c.SP + 44);
                    c.A0 = a.ReadU16(c.SP + 34);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 36, c.V0);
                    a.WriteU16(c.S2 + 8, (UInt16)c.A0);
                    c.V0 = a.ReadU16(c.SP + 32);
                    a.WriteU16(c.S2 + 20, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.SP + 38);
                    a.WriteU16(c.S2 + 10, (UInt16)c.V0);
                    // Byte +28 counts moving calls. From 33 to 48, bytes +12 and +13 are set to 1;
                    // from 49 on they are set to 0. Before 33 they keep the 2 written at creation.
                    c.V0 = a.ReadU8(c.S2 + 28);
                    c.V1 = a.ReadU16(c.SP + 36);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.S2 + 28, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 28);
                    c.V0 = (c.V0 < 33) ? 1u : 0u;
                    if (c.V0 != 0) {
                        a.WriteU16(c.S2 + 22, (UInt16)c.V1);
                    }
                    else {
                        a.WriteU16(c.S2 + 22, (UInt16)c.V1);
                        a.WriteU8(c.S2 + 13, (byte)c.A1);
                        a.WriteU8(c.S2 + 12, (byte)c.A1);
                    }
                    c.V0 = a.ReadU8(c.S2 + 28);
                    c.V0 = (c.V0 < 49) ? 1u : 0u;
                    if (c.V0 == 0) {
                        a.WriteU8(c.S2 + 13, 0);
                        a.WriteU8(c.S2 + 12, 0);
                    }
                }
                c.S2 = a.ReadU32(c.S2);
                c.S4 = c.S4 + 1u;
                c.V0 = ((int)c.S4 < (int)80) ? 1u : 0u;
            } while (c.V0 != 0);
            // The 31 records from +128 are placed around their +8/+10 point. The +32/+44 halves
            // form a step in SP+16 and the +34/+46 halves a length in SP+28; while +124 is below
            // 12, the step is added to the length.
            c.S2 = a.ReadU32(c.S3 + 128);
            c.S4 = 0;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S2 + 32);
                a.WriteU16(c.SP + 18, (UInt16)c.V0);
                c.V0 = a.ReadU16(c.S2 + 44);
                a.WriteU16(c.SP + 16, (UInt16)c.V0);
                c.V0 = a.ReadU16(c.S2 + 34);
                a.WriteU16(c.SP + 30, (UInt16)c.V0);
                c.V0 = a.ReadU16(c.S2 + 46);
                a.WriteU16(c.SP + 28, (UInt16)c.V0);
                c.V0 = a.ReadU8(c.S3 + 124);
                c.V0 = (c.V0 < 12) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S0 = c.S4 << 7;
                }
                else {
                    c.S0 = c.S4 << 7;
                    c.V0 = a.ReadU32(c.SP + 28);
                    c.V1 = a.ReadU32(c.SP + 16);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 28, c.V0);
                }
                // The angle is the record index times 128 plus +124 times 16. The records sit 128
                // apart, and the set turns by 16 each time +124 rises. Example: record 2 with +124
                // = 5 uses 256 + 80 = 336.
                c.A0 = a.ReadU8(c.S3 + 124);
                c.A0 = c.A0 << 4;
                c.A0 = c.S0 + c.A0;
                c.RA = 2149201328u;
                // Signed +34 times rcos, shifted right by 12, is added to +8 to give +20. The sine
                // term added to +10 gives +22.
                SoTN_main.rcos(c, m);
                c.V1 = (UInt32)(short)a.ReadU16(c.SP + 30);
                Int64 cosOffset = (Int64)(int)c.V1 * (Int64)(int)c.V0;
                c.LO = (UInt32)cosOffset;
                c.HI = (UInt32)(cosOffset >> 32);
                c.V1 = a.ReadU16(c.S2 + 8);
                c.V0 = c.LO;
                c.V0 = (UInt32)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S2 + 20, (UInt16)c.V1);
                c.A0 = a.ReadU8(c.S3 + 124);
                c.A0 = c.A0 << 4;
                c.A0 = c.S0 + c.A0;
                c.RA = 2149201380u;
                SoTN_main.rsin(c, m);
                c.V1 = (UInt32)(short)a.ReadU16(c.SP + 30);
                Int64 sinOffset = (Int64)(int)c.V1 * (Int64)(int)c.V0;
                c.LO = (UInt32)sinOffset;
                c.HI = (UInt32)(sinOffset >> 32);
                c.V1 = a.ReadU16(c.S2 + 10);
                c.V0 = c.LO;
                c.V0 = (UInt32)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S2 + 22, (UInt16)c.V1);
                c.V0 = a.ReadU16(c.SP + 30);
                a.WriteU16(c.S2 + 34, (UInt16)c.V0);
                c.V0 = a.ReadU16(c.SP + 28);
                c.S4 = c.S4 + 1u;
                a.WriteU16(c.S2 + 46, (UInt16)c.V0);
                c.V0 = ((int)c.S4 < (int)31) ? 1u : 0u;
                c.S2 = a.ReadU32(c.S2);
            } while (c.V0 != 0);
            // +124 rises on each call. The call that finds it at 49 or more also sets +24 = 48 and
            // +108 = 128, ORs 8 into +25, and advances +46. Sound 1711 plays when the low three
            // bits of the global word at 2147745792-13928 are zero.
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 49) ? 1u : 0u;
            if (c.V0 != 0) {
                a.WriteU8(c.S3 + 124, (byte)c.V1);
            }
            else {
                a.WriteU8(c.S3 + 124, (byte)c.V1);
                c.V1 = a.ReadU16(c.S3 + 46);
                c.V0 = 48;
                a.WriteU8(c.S3 + 24, (byte)c.V0);
                c.V0 = 128;
                a.WriteU8(c.S3 + 108, (byte)c.V0);
                c.V0 = a.ReadU8(c.S3 + 25);
                c.V1 = c.V1 + 1u;
                c.V0 |= 8;
                a.WriteU8(c.S3 + 25, (byte)c.V0);
                a.WriteU16(c.S3 + 46, (UInt16)c.V1);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928);
            c.V0 &= 7;
            if (c.V0 != 0) {
                goto L_801A3AE4;
            }
            c.A0 = 1711;
            c.RA = 2149201548u;
            BO5_PlaySfxPositional(c, m);
            goto L_801A3AE4;
        // Runs the same 80-record update as L_801A3408. The 31 records from +128 then differ: +5
        // and +6 drop by 1 and +4 drops by 2 each call (adding 254 to a byte subtracts 2), both
        // step halves are negated, and the step is added to the length only while +124 is below
        // 20.
        L_801A3694:;
            c.S2 = a.ReadU32(c.S3 + 136);
            c.S4 = 0;
            c.A1 = 1;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S2 + 16);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU8(c.S2 + 16);
                    c.V0 = c.V0 - 1u;
                    a.WriteU8(c.S2 + 16, (byte)c.V0);
                }
                else {
                    c.V0 = a.ReadU16(c.S2 + 8);
                    a.WriteU16(c.SP + 34, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 20);
                    a.WriteU16(c.SP + 32, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 10);
                    a.WriteU16(c.SP + 38, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 22);
                    a.WriteU16(c.SP + 36, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 32);
                    a.WriteU16(c.SP + 42, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 44);
                    a.WriteU16(c.SP + 40, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 34);
                    c.V1 = a.ReadU32(c.SP + 40);
                    a.WriteU16(c.SP + 46, (UInt16)c.V0);
                    c.V0 = a.ReadU32(c.SP + 32);
                    c.A0 = a.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 32, c.V0);
                    c.V0 = a.ReadU32(c.SP + 36);
                    a.WriteU16(c.SP + 44, (UInt16)c.A0);
                    c.V1 = a.ReadU32(c.SP + 44);
                    c.A0 = a.ReadU16(c.SP + 34);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 36, c.V0);
                    a.WriteU16(c.S2 + 8, (UInt16)c.A0);
                    c.V0 = a.ReadU16(c.SP + 32);
                    a.WriteU16(c.S2 + 20, (UInt16)c.V0);
                    c.V0 = a.ReadU16(c.SP + 38);
                    a.WriteU16(c.S2 + 10, (UInt16)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 28);
                    c.V1 = a.ReadU16(c.SP + 36);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.S2 + 28, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 28);
                    c.V0 = (c.V0 < 33) ? 1u : 0u;
                    if (c.V0 != 0) {
                        a.WriteU16(c.S2 + 22, (UInt16)c.V1);
                    }
                    else {
                        a.WriteU16(c.S2 + 22, (UInt16)c.V1);
                        a.WriteU8(c.S2 + 13, (byte)c.A1);
                        a.WriteU8(c.S2 + 12, (byte)c.A1);
                    }
                    c.V0 = a.ReadU8(c.S2 + 28);
                    c.V0 = (c.V0 < 49) ? 1u : 0u;
                    if (c.V0 == 0) {
                        a.WriteU8(c.S2 + 13, 0);
                        a.WriteU8(c.S2 + 12, 0);
                    }
                }
                c.S2 = a.ReadU32(c.S2);
                c.S4 = c.S4 + 1u;
                c.V0 = ((int)c.S4 < (int)80) ? 1u : 0u;
            } while (c.V0 != 0);
            c.S2 = a.ReadU32(c.S3 + 128);
            c.S4 = 0;
            do {
                Interrupts.Poll(c, m);
                c.A0 = a.ReadU8(c.S2 + 5);
                c.A1 = a.ReadU8(c.S2 + 6);
                c.V0 = a.ReadU8(c.S2 + 4);
                c.V1 = a.ReadU16(c.S2 + 32);
                c.A0 = c.A0 - 1u;
                c.A1 = c.A1 - 1u;
                c.V0 = c.V0 + 254u;
                c.V1 = 0u - c.V1;
                a.WriteU8(c.S2 + 4, (byte)c.V0);
                a.WriteU8(c.S2 + 5, (byte)c.A0);
                a.WriteU8(c.S2 + 6, (byte)c.A1);
                a.WriteU16(c.SP + 18, (UInt16)c.V1);
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 = 0u - c.V0;
                a.WriteU16(c.SP + 16, (UInt16)c.V0);
                c.V0 = a.ReadU16(c.S2 + 34);
                a.WriteU16(c.SP + 30, (UInt16)c.V0);
                c.V0 = a.ReadU16(c.S2 + 46);
                a.WriteU16(c.SP + 28, (UInt16)c.V0);
                c.V0 = a.ReadU8(c.S3 + 124);
                c.V0 = (c.V0 < 20) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S0 = c.S4 << 7;
                }
                else {
                    c.S0 = c.S4 << 7;
                    c.V0 = a.ReadU32(c.SP + 28);
                    c.V1 = a.ReadU32(c.SP + 16);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.SP + 28, c.V0);
                }
                c.A0 = a.ReadU8(c.S3 + 124);
                c.A0 = c.A0 << 4;
                c.A0 = c.S0 + c.A0;
                c.RA = 2149202004u;
                SoTN_main.rcos(c, m);
                c.V1 = (UInt32)(short)a.ReadU16(c.SP + 30);
                Int64 cosOffsetOut = (Int64)(int)c.V1 * (Int64)(int)c.V0;
                c.LO = (UInt32)cosOffsetOut;
                c.HI = (UInt32)(cosOffsetOut >> 32);
                c.V1 = a.ReadU16(c.S2 + 8);
                c.V0 = c.LO;
                c.V0 = (UInt32)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S2 + 20, (UInt16)c.V1);
                c.A0 = a.ReadU8(c.S3 + 124);
                c.A0 = c.A0 << 4;
                c.A0 = c.S0 + c.A0;
                c.RA = 2149202056u;
                SoTN_main.rsin(c, m);
                c.V1 = (UInt32)(short)a.ReadU16(c.SP + 30);
                Int64 sinOffsetOut = (Int64)(int)c.V1 * (Int64)(int)c.V0;
                c.LO = (UInt32)sinOffsetOut;
                c.HI = (UInt32)(sinOffsetOut >> 32);
                c.V1 = a.ReadU16(c.S2 + 10);
                c.V0 = c.LO;
                c.V0 = (UInt32)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S2 + 22, (UInt16)c.V1);
                c.V0 = a.ReadU16(c.SP + 30);
                a.WriteU16(c.S2 + 34, (UInt16)c.V0);
                c.V0 = a.ReadU16(c.SP + 28);
                c.S4 = c.S4 + 1u;
                a.WriteU16(c.S2 + 46, (UInt16)c.V0);
                c.V0 = ((int)c.S4 < (int)31) ? 1u : 0u;
                c.S2 = a.ReadU32(c.S2);
            } while (c.V0 != 0);
            // +108 drops by 4 per call by adding 252. A value that would go below 0 wraps to 225
            // or more and is reset to 0. Example: 2 becomes 254, which is reset to 0.
            c.V0 = a.ReadU8(c.S3 + 108);
            c.V0 = c.V0 + 252u;
            a.WriteU8(c.S3 + 108, (byte)c.V0);
            c.V0 = a.ReadU8(c.S3 + 108);
            c.V0 = (c.V0 < 225) ? 1u : 0u;
            if (c.V0 == 0) {
                a.WriteU8(c.S3 + 108, 0);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928);
            c.V0 &= 7;
            if (c.V0 == 0) {
                c.A0 = 1711;
                c.RA = 2149202200u;
                BO5_PlaySfxPositional(c, m);
            }
            // +124 rises on each call. The call that finds it at 78 or more zeroes it, releases
            // the handle at +100 through the pointer at 2147745792-14412, and goes to
            // clearPrimFlag, which drops bit 8388608 of +52 and advances +46.
            c.V0 = a.ReadU8(c.S3 + 124);
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 78) ? 1u : 0u;
            if (c.V0 != 0) {
                a.WriteU8(c.S3 + 124, (byte)c.V1);
                goto L_801A3AE4;
            }
            a.WriteU8(c.S3 + 124, (byte)c.V1);
            c.A0 = a.ReadU32(c.S3 + 100);
            a.WriteU8(c.S3 + 124, 0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412);
            c.RA = 2149202252u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 4286513152u;
            c.A0 |= 65535;
            c.V1 = a.ReadU16(c.S3 + 46);
            c.V0 = a.ReadU32(c.S3 + 52);
        // Expects A0 to hold the mask, V0 the +52 word and V1 the +46 value, all loaded by the
        // code that jumps here.
        clearPrimFlag:;
            c.V1 = c.V1 + 1u;
            c.V0 &= c.A0;
            a.WriteU32(c.S3 + 52, c.V0);
            a.WriteU16(c.S3 + 46, (UInt16)c.V1);
            goto L_801A3AE4;
        // Places a new entity so that its +2 plus the global at 2147942400+12430 comes to 256, and
        // its +6 plus the global at +12434 comes to 128, the same sums the range checks above
        // compute. Example: a global of 40 at +12430 gives +2 = 216.
        L_801A3970:;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 22184;
            c.A0 = c.S4;
            c.A1 = c.S4 + 6016;
            c.V1 = 2147942400u;
            c.V1 = (UInt32)(short)a.ReadU16(c.V1 + 12430);
            c.V0 = 256;
            c.S1 = c.V0 - c.V1;
            c.V1 = 2147942400u;
            c.V1 = (UInt32)(short)a.ReadU16(c.V1 + 12434);
            c.V0 = 128;
            c.S0 = c.V0 - c.V1;
            c.RA = 2149202340u;
            BO5_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0) {
                c.A0 = 40;
                goto L_801A3AE4;
            }
            c.A0 = 40;
            c.A1 = c.S2;
            c.RA = 2149202360u;
            // The call to 2149225004 gets A0 = 40 and the new entity. The entity's +48 is then set
            // to 6, and the global word at 2149056512+2932 is cleared, which L_801A4550 tests. The
            // same call then runs with A0 = 42 and A1 = S4+7520.
            Dispatcher.Call(c, m, 2149225004u);
            c.A0 = 42;
            c.V0 = 6;
            a.WriteU16(c.S2 + 2, (UInt16)c.S1);
            a.WriteU16(c.S2 + 6, (UInt16)c.S0);
            a.WriteU16(c.S2 + 48, (UInt16)c.V0);
            c.At = 2149056512u;
            a.WriteU32(c.At + 2932, 0);
            c.A1 = c.S4 + 7520;
            c.RA = 2149202396u;
            Dispatcher.Call(c, m, 2149225004u);
        // nextStep reloads +46 first. incrementStep expects V0 to already hold +46, which each of
        // the three direct jumps to it arranges.
        nextStep:;
            c.V0 = a.ReadU16(c.S3 + 46);
        incrementStep:;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S3 + 46, (UInt16)c.V0);
            goto L_801A3AE4;
        // Two states share L_801A39F0_fall. L_801A39F0 animates table+2604; L_801A3A08 animates
        // table+2632 and also changes +8.
        L_801A39F0:;
            c.A0 = 2149056512u;
            c.A0 += 2604;
            c.A1 = c.S3;
            c.RA = 2149202432u;
            BO5_AnimateEntity(c, m);
            goto L_801A39F0_fall;
        L_801A3A08:;
            c.A0 = 2149056512u;
            c.A0 += 2632;
            c.A1 = c.S3;
            c.RA = 2149202456u;
            BO5_AnimateEntity(c, m);
            // +140 is added to +8 and negated once +8 leaves -53248 to 53248. Adding 53248 and
            // comparing unsigned with 106496 (65536 OR 40960) catches both ends, because a sum
            // below 0 wraps to a huge value. Example: +8 = 60000 gives 113248, which is above
            // 106496, so +140 flips.
            c.A0 = 65536u;
            c.V0 = a.ReadU32(c.S3 + 8);
            c.V1 = a.ReadU32(c.S3 + 140);
            c.A0 = c.A0 | 40960u;
            c.V0 = c.V0 + c.V1;
            c.V1 = 53248u;
            a.WriteU32(c.S3 + 8, c.V0);
            c.V0 = c.V0 + c.V1;
            c.A0 = (c.A0 < c.V0) ? 1u : 0u;
            if (c.A0 != 0) {
                c.V0 = a.ReadU32(c.S3 + 140);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S3 + 140, c.V0);
            }
        // +12 drops by 14336 on each call. When bit 0 of BO5_UnkCollisionFunc3(table+2764) is set,
        // the entity passes itself to DestroyEntity_bo5.
        L_801A39F0_fall:;
            c.V0 = a.ReadU32(c.S3 + 12);
            c.A0 = 2149056512u;
            c.A0 += 2764;
            c.V0 = c.V0 - 14336u;
            a.WriteU32(c.S3 + 12, c.V0);
            c.RA = 2149202540u;
            BO5_UnkCollisionFunc3(c, m);
            c.V0 &= 1;
            if (c.V0 == 0) {
                goto L_801A3AE4;
            }
            c.A0 = c.S3;
            c.RA = 2149202560u;
            DestroyEntity_bo5(c, m);
            goto L_801A3AE4;
        // Prints signed +86 with FntPrint using the string at 2149187584-2604. It then advances
        // +86 once each time bit 128 of the global halfword at 2148073472+29840 turns on. +48
        // latches after each step and clears only while the bit is off, so a bit held on counts
        // once.
        L_801A3A88:;
            c.A1 = a.ReadU16(c.S3 + 86);
            c.A1 = (UInt32)(short)c.A1;
            c.A0 = 2149187584u;
            c.A0 -= 2604;
            c.RA = 2149202588u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29840);
            c.V0 &= 128;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S3 + 48);
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S3 + 86);
                    c.V1 = a.ReadU16(c.S3 + 48);
                    c.V0 = c.V0 + 1u;
                    c.V1 |= 1;
                    a.WriteU16(c.S3 + 86, (UInt16)c.V0);
                    a.WriteU16(c.S3 + 48, (UInt16)c.V1);
                }
            }
            else {
                a.WriteU16(c.S3 + 48, 0);
            }
        }
    // Shared tail for the states above: byte +86 selects values for +16, +18, +70 and +71. 14 to
    // 24 give 8, -8, 6, 20; 58 to 63 give 0, -8, 6, 20; anything else gives 0, -2, 20, 8. Example:
    // the 110 set by the reset above takes the last set.
    L_801A3AE4:;
        c.S0 = a.ReadU8(c.S3 + 86);
        // Subtracting 14 and comparing unsigned with 11 accepts 14 to 24 in one test, because
        // smaller values wrap to large ones.
        c.V0 = c.S0 - 14u;
        c.V0 = (c.V0 < 11) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 6;
        }
        else {
            c.V0 = 6;
            a.WriteU8(c.S3 + 70, (byte)c.V0);
            c.V0 = 20;
            a.WriteU8(c.S3 + 71, (byte)c.V0);
            c.V0 = 8;
            a.WriteU16(c.S3 + 16, (UInt16)c.V0);
            c.V0 = 4294967288u;
            goto storeHitboxY;
        }
        // Masking to 8 bits lets the same one-test range check accept 58 to 63.
        c.V0 = c.S0 - 58u;
        c.V0 = c.V0 & 255u;
        c.V0 = (c.V0 < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 6;
        }
        else {
            c.V0 = 6;
            a.WriteU8(c.S3 + 70, (byte)c.V0);
            c.V0 = 20;
            a.WriteU8(c.S3 + 71, (byte)c.V0);
            c.V0 = 4294967288u;
            goto clearHitboxX;
        }
        c.V0 = 20;
        a.WriteU8(c.S3 + 70, (byte)c.V0);
        c.V0 = 8;
        a.WriteU8(c.S3 + 71, (byte)c.V0);
        c.V0 = 4294967294u;
    clearHitboxX:;
        a.WriteU16(c.S3 + 16, 0);
    storeHitboxY:;
        a.WriteU16(c.S3 + 18, (UInt16)c.V0);
        // Restores RA and S0 to S6 from the prologue slots and releases the 88-byte frame, so the
        // caller gets back its saved registers.
        c.RA = a.ReadU32(c.SP + 84);
        c.S6 = a.ReadU32(c.SP + 80);
        c.S5 = a.ReadU32(c.SP + 76);
        c.S4 = a.ReadU32(c.SP + 72);
        c.S3 = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP += 88;
        return;
    // These labels are reached from the second-level table and work on S0 and A0 rather than S3.
    // They set +16, +18, +70 and +71 on the record at S0, then copy +20, +2 and +6 from the record
    // at A0. This first label zeroes all four fields.
    L_801A4310:;
        a.WriteU16(c.S0 + 16, 0);
        a.WriteU16(c.S0 + 18, 0);
        a.WriteU8(c.S0 + 70, 0);
        a.WriteU8(c.S0 + 71, 0);
        goto copyParentPosition;
    // These six labels set +16, +18, +70 and +71 in turn to 8/-24/20/18, 12/-8/18/8, -2/24/8/18,
    // 6/10/16/10, 16/-32/22/22 and 2/-32/12/24, sharing storeHitboxHeight for +71.
    L_801A4324:;
        c.V0 = 8;
        a.WriteU16(c.S0 + 16, (UInt16)c.V0);
        c.V0 = 4294967272u;
        a.WriteU16(c.S0 + 18, (UInt16)c.V0);
        c.V0 = 20;
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 18;
        goto storeHitboxHeight;
    L_801A4344:;
        c.V0 = 12;
        a.WriteU16(c.S0 + 16, (UInt16)c.V0);
        c.V0 = 4294967288u;
        a.WriteU16(c.S0 + 18, (UInt16)c.V0);
        c.V0 = 18;
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 8;
        goto storeHitboxHeight;
    L_801A4364:;
        c.V0 = 4294967294u;
        a.WriteU16(c.S0 + 16, (UInt16)c.V0);
        c.V0 = 24;
        a.WriteU16(c.S0 + 18, (UInt16)c.V0);
        c.V0 = 8;
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 18;
        goto storeHitboxHeight;
    L_801A4384:;
        c.V0 = 6;
        a.WriteU16(c.S0 + 16, (UInt16)c.V0);
        c.V0 = 10;
        a.WriteU16(c.S0 + 18, (UInt16)c.V0);
        c.V0 = 16;
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 10;
        goto storeHitboxHeight;
    L_801A43A4:;
        // No separate value is loaded for +71 here, so it receives 22, the value just written to
        // +70.
        c.V0 = 16;
        a.WriteU16(c.S0 + 16, (UInt16)c.V0);
        c.V0 = 4294967264u;
        a.WriteU16(c.S0 + 18, (UInt16)c.V0);
        c.V0 = 22;
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        goto storeHitboxHeight;
    L_801A43C0:;
        c.V0 = 2;
        a.WriteU16(c.S0 + 16, (UInt16)c.V0);
        c.V0 = 4294967264u;
        a.WriteU16(c.S0 + 18, (UInt16)c.V0);
        c.V0 = 12;
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 24;
    storeHitboxHeight:;
        a.WriteU8(c.S0 + 71, (byte)c.V0);
    // After the copy, the record at S0 is passed to DestroyEntity_bo5 unless the A0 record's +38
    // is 34.
    copyParentPosition:;
        c.V0 = a.ReadU16(c.A0 + 20);
        a.WriteU16(c.S0 + 20, (UInt16)c.V0);
        c.V0 = a.ReadU16(c.A0 + 2);
        a.WriteU16(c.S0 + 2, (UInt16)c.V0);
        c.V0 = a.ReadU16(c.A0 + 6);
        a.WriteU16(c.S0 + 6, (UInt16)c.V0);
        c.V1 = a.ReadU16(c.A0 + 38);
        c.V0 = 34;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149205020u;
            DestroyEntity_bo5(c, m);
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    // Runs BO5_InitializeEntity with table+1156 and continues into L_801A44E0.
    L_801A44D0:;
        c.A0 = 2149056512u;
        c.A0 += 1156;
        c.RA = 2149205216u;
        BO5_InitializeEntity(c, m);
    // While the global word at 2149056512+1756 is zero, this returns without advancing; L_801A1D98
    // sets bit 0 of it. Once it is nonzero, the globals at 2148073472+31016 and +30992 get 1 and
    // 820, and +44 of S0 advances.
    L_801A44E0:;
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 1756);
        if (c.V0 == 0) {
            c.V0 = 1;
            goto L_801A4588;
        }
        c.V0 = 1;
        c.At = 2148073472u;
        a.WriteU32(c.At + 31016, c.V0);
        c.V0 = a.ReadU16(c.S0 + 44);
        c.V1 = 820;
        c.At = 2148073472u;
        a.WriteU32(c.At + 30992, c.V1);
        c.V0 = c.V0 + 1u;
        goto storeStep;
    // Returns until the pointer at 2147745792-14344 returns 0. It then passes the word at
    // 2148073472+30992 to the pointer at 2147745792-14372, clears +31016, and advances +44.
    L_801A4514:;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14344);
        c.RA = 2149205288u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0) {
            goto L_801A4588;
        }
        c.A0 = 2148073472u;
        c.A0 = a.ReadU32(c.A0 + 30992);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372);
        c.At = 2148073472u;
        a.WriteU32(c.At + 31016, 0);
        goto callWithA0;
    // Returns while the global word at 2149056512+2932 is nonzero; L_801A3970 writes 0 there. When
    // it is zero, the pointer at 2147745792-14372 is called with A0 = 145 and +44 advances.
    L_801A4550:;
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 2932);
        if (c.V0 != 0) {
            c.A0 = 145;
            goto L_801A4588;
        }
        c.A0 = 145;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372);
    callWithA0:;
        c.RA = 2149205368u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1u;
    storeStep:;
        a.WriteU16(c.S0 + 44, (UInt16)c.V0);
    // Shared exit for the trailing labels: RA and S0 come from a 24-byte frame instead of the
    // 88-byte one used above.
    L_801A4588:;
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
}
