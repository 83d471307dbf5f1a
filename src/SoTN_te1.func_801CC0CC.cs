/*
 * Runs one update of an entity whose address arrives in A0. The halfword at +44 picks a target
 * from a jump table when it is below 14, and several targets use the halfword at +46 as a phase
 * counter that starts at 0. Targets animate the entity, change the signed words at +8 and +12, and
 * often finish by passing a number in A0 to the routine at 2149336440. A second group of targets
 * works on the entity address in S0 instead. That group ends by copying an 8-byte record, chosen
 * by +86, into +16, +18, +70 and +71. S0, S1 and RA are saved on the stack on entry and restored
 * on the way out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC0CC(CpuContext c, IMemory m)
        {
            // The cast assumes the IMemory passed in is a PSMemory; any other implementation makes
            // it throw InvalidCastException.
            PSMemory a = (PSMemory)m;
            // Reserves 32 bytes of stack and saves S1, RA and S0 there, because the calls below
            // overwrite them. The exit at L_801CCB28 reads them back from the same offsets.
            c.SP -= 32U;
            a.WriteU32(c.SP + 20, c.S1);
            // From here S1 is the entity base. The fields in the first group of targets are
            // offsets from it.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // Bit 256 of the word at +52 gates a reset. When that bit is set and +44 is not
            // already 12, the entity at +188 is destroyed, +60 is cleared, and A0 = 12 goes to
            // 2149336440.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V0 &= 256;
            if (c.V0 == 0U) {
                c.V0 = 12;
            } else {
                c.V0 = 12;
                c.V1 = a.ReadU16(c.S1 + 44);
                if (c.V1 == c.V0) {
                    // When +44 already equals 12, the bound check is done here with V1 still
                    // holding it, and the re-read below is skipped.
                    c.V0 = c.V1 < 14U ? 1U : 0U;
                    goto L_801CC120;
                }
                c.V0 = c.V1 < 14U ? 1U : 0U;
                // Offset 188 is the block that the init target fills through
                // TE1_CreateEntityFromCurrentEntity.
                c.A0 = c.S1 + 188;
                // Setting RA before each call keeps the register as the callee sees it. Control
                // still comes back here through the C# call.
                c.RA = 2149368076U;
                TE1_DestroyEntity(c, m);
                a.WriteU16(c.S1 + 60, 0);
                c.A0 = 12;
                c.RA = 2149368088U;
                Dispatcher.Call(c, m, 2149336440U);
            }
            // Re-reads +44 after the reset calls, so the table index uses the value now in memory.
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = c.V1 < 14U ? 1U : 0U;
        L_801CC120:
            if (c.V0 == 0U) {
                // With +44 at 14 or more, execution falls past the table to the common exit.
                // Out-of-range values therefore do nothing on this call.
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The entry is read from 2149318656 + index * 4 - 5444. For +44 = 3, the word read
                // is at 2149318656 + 12 - 5444.
                c.At = 2149318656U;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At - 5444);
                // The table word is matched against the known targets. A word that matches none is
                // called through Dispatcher, and the method returns right after that call.
                switch (c.V0) {
                    case 2149368132U: goto L_801CC144;
                    case 2149368168U: goto L_801CC168;
                    case 2149368212U: goto L_801CC194;
                    case 2149368276U: goto L_801CC1D4;
                    case 2149368364U: goto L_801CC22C;
                    case 2149369016U: goto L_801CC4B8;
                    case 2149369156U: goto L_801CC544;
                    case 2149369344U: goto L_801CC600;
                    case 2149369404U: goto L_801CC63C;
                    case 2149369780U: goto L_801CC7B4;
                    case 2149370128U: goto L_801CC910;
                    case 2149370184U: goto L_801CC948;
                    case 2149370392U: goto L_801CCA18;
                    case 2149371684U: goto L_801CCF24;
                    case 2149371736U: goto L_801CCF58;
                    case 2149371828U: goto L_801CCFB4;
                    case 2149371916U: goto L_801CD00C;
                    case 2149372320U: goto L_801CD1A0;
                    default: 
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            L_801CC144:
                c.A0 = 2149056512U;
                c.A0 += 2624;
                c.RA = 2149368148U;
                TE1_InitializeEntity(c, m);
                c.V0 = 11;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.A0 = 30;
                c.A1 = c.S1 + 188;
                c.RA = 2149368168U;
                TE1_CreateEntityFromCurrentEntity(c, m);
            L_801CC168:
                c.A0 = 2149056512U;
                c.A0 += 7472;
                c.RA = 2149368184U;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 &= 1;
                if (c.V0 != 0U) {
                    c.A0 = 2;
                    c.RA = 2149368204U;
                    Dispatcher.Call(c, m, 2149336440U);
                }
                goto L_801CCB28;
            L_801CC194:
                c.V0 = 11;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.RA = 2149368224U;
                TE1_GetSideToPlayer(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 8;
                a.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = 8;
                a.WriteU16(c.S1 + 18, (ushort)c.V0);
                c.RA = 2149368256U;
                Dispatcher.Call(c, m, 2149333476U);
                // The cast to int makes this a signed compare, so a negative result from
                // 2149333476 also counts as below 96 and leads to the A0 = 3 call.
                c.V0 = ((int)c.V0 < 96) ? 1U : 0U;
                if (c.V0 != 0U) {
                    goto L_801CC534;
                }
                goto L_801CCB28;
            L_801CC1D4:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0U) {
                    c.RA = 2149368300U;
                    Dispatcher.Call(c, m, 2149367816U);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V0++;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512U;
                c.A0 += 7552;
                c.A1 = c.S1;
                c.RA = 2149368332U;
                TE1_AnimateEntity(c, m);
                // A zero result from TE1_AnimateEntity sets +71 to 20, clears +18 and passes A0 =
                // 4. A nonzero result just exits.
                if (c.V0 != 0U) {
                    c.A0 = 4;
                } else {
                    c.A0 = 4;
                    c.V0 = 20;
                    a.WriteU8(c.S1 + 71, (byte)c.V0);
                    a.WriteU16(c.S1 + 18, 0);
                    c.RA = 2149368356U;
                    Dispatcher.Call(c, m, 2149336440U);
                }
                goto L_801CCB28;
            L_801CC22C:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0U) {
                    c.RA = 2149368388U;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 &= 1;
                    c.V1 = a.ReadU16(c.S1 + 46);
                    c.V0 ^= 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V1++;
                    a.WriteU16(c.S1 + 46, (ushort)c.V1);
                }
                c.A0 = 2149056512U;
                c.A0 += 7488;
                c.RA = 2149368428U;
                // Runs TE1_UnkCollisionFunc2 with the list at 7488, then animates with the list at
                // 7504. When the animation call returns zero, the facing is refreshed and +130 is
                // set to 1.
                TE1_UnkCollisionFunc2(c, m);
                c.A0 = 2149056512U;
                c.A0 += 7504;
                c.A1 = c.S1;
                c.RA = 2149368444U;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0U) {
                    c.RA = 2149368460U;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 &= 1;
                    c.V0 ^= 1;
                    a.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V0 = 1;
                    a.WriteU16(c.S1 + 130, (ushort)c.V0);
                }
                // +8 becomes 49152 when +20 is nonzero. Otherwise it becomes 4294901760 | 16384,
                // which as a signed word is -65536 + 16384 = -49152.
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 != 0U) {
                    c.V0 = 49152U;
                } else {
                    c.V0 = 49152U;
                    c.V0 = 4294901760U;
                    c.V0 |= 16384;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                // When +44 is 5, +8 is negated, so value 5 stores the opposite sign to value 4 for
                // the same facing.
                c.V0 = a.ReadU16(c.S1 + 44);
                c.A0 = 5;
                if (c.V0 == c.A0) {
                    c.V0 = a.ReadU32(c.S1 + 8);
                    c.V0 = 0U - c.V0;
                    a.WriteU32(c.S1 + 8, c.V0);
                }
                // Only +44 = 4 or 5 reach the checks below. Any other value goes straight to the
                // facing comparison at L_801CC364.
                c.V1 = a.ReadU16(c.S1 + 44);
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    if (c.V1 != c.A0) {
                        goto L_801CC364;
                    }
                } else {
                    // With +44 = 4, a signed result from 2149333476 below 64 passes A0 = 5 to
                    // 2149336440.
                    c.RA = 2149368580U;
                    Dispatcher.Call(c, m, 2149333476U);
                    c.V0 = ((int)c.V0 < 64) ? 1U : 0U;
                    if (c.V0 == 0U) {
                        c.V0 = c.S0 & 128;
                    } else {
                        c.V0 = c.S0 & 128;
                        c.A0 = 5;
                        c.RA = 2149368600U;
                        Dispatcher.Call(c, m, 2149336440U);
                        c.V0 = c.S0 & 128;
                    }
                    if (c.V0 == 0U) {
                        goto L_801CC364;
                    }
                    // When bit 128 of S0 is set, TE1_UnkCollisionFunc runs with A1 = 2. Bit 2 of
                    // its result sends A0 = 7 through L_801CC35C; otherwise no call is made.
                    c.A0 = 2149056512U;
                    c.A0 += 7496;
                    c.A1 = 2;
                    c.RA = 2149368628U;
                    TE1_UnkCollisionFunc(c, m);
                    c.V0 &= 2;
                    if (c.V0 == 0U) {
                        c.A0 = 7;
                        goto L_801CC364;
                    }
                    c.A0 = 7;
                    goto L_801CC35C;
                }
                // With +44 = 5, a signed result of 129 or more passes A0 = 4 to 2149336440. A
                // smaller result skips the call.
                c.RA = 2149368656U;
                Dispatcher.Call(c, m, 2149333476U);
                c.V0 = ((int)c.V0 < 129) ? 1U : 0U;
                if (c.V0 != 0U) {
                    c.A0 = 4;
                    goto L_801CC364;
                }
                c.A0 = 4;
            L_801CC35C:
                c.RA = 2149368676U;
                Dispatcher.Call(c, m, 2149336440U);
            L_801CC364:
                c.S0 = a.ReadU16(c.S1 + 20);
                c.RA = 2149368688U;
                TE1_GetSideToPlayer(c, m);
                c.V0 &= 1;
                if (c.S0 == c.V0) {
                    goto L_801CCB28;
                }
                c.RA = 2149368708U;
                // The result of 2149333476 is kept in A1 for every comparison below. S0 is
                // repointed at the fixed address 2147942400 + 11912, whose word at +8 is read
                // later.
                Dispatcher.Call(c, m, 2149333476U);
                c.S0 = 2147942400U;
                c.S0 += 11912;
                c.V1 = 2147942400U;
                c.V1 = a.ReadU16(c.V1 + 11958);
                // This applies when bit 64 of the halfword at 2147942400 + 11958 is set and A1 is
                // below 48. Then the halfword at +11956 picks the outcome: a value of 2 sets +130
                // to 2 and passes A0 = 7, and any other value passes A0 = 13.
                c.V1 &= 64;
                if (c.V1 == 0U) {
                    c.A1 = c.V0;
                } else {
                    c.A1 = c.V0;
                    c.V0 = ((int)c.A1 < 48) ? 1U : 0U;
                    if (c.V0 == 0U) {
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                        c.V1 = 2147942400U;
                        c.V1 = a.ReadU16(c.V1 + 11956);
                        if (c.V1 != c.V0) {
                            c.V0 = 2;
                        } else {
                            c.V0 = 2;
                            a.WriteU16(c.S1 + 130, (ushort)c.V0);
                            c.A0 = 7;
                            c.RA = 2149368784U;
                            Dispatcher.Call(c, m, 2149336440U);
                            goto L_801CCB28;
                        }
                        c.A0 = 13;
                        c.RA = 2149368800U;
                        Dispatcher.Call(c, m, 2149336440U);
                        goto L_801CCB28;
                    }
                }
                // A zero +130 ends the call. Otherwise +130 is cleared and A0 becomes a flag. With
                // +20 set, A0 = 1 when the word at S0 + 8 is 0 or less; with +20 clear, A0 = 1
                // when that word is 0 or more.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 130);
                if (c.V0 == 0U) {
                    c.A0 = 0;
                    goto L_801CCB28;
                }
                c.A0 = 0;
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 == 0U) {
                    a.WriteU16(c.S1 + 130, 0);
                } else {
                    a.WriteU16(c.S1 + 130, 0);
                    c.V0 = a.ReadU32(c.S0 + 8);
                    c.A0 = ((int)c.V0 < 1) ? 1U : 0U;
                    goto L_801CC42C;
                }
                c.V0 = a.ReadU32(c.S0 + 8);
                if ((int)c.V0 >= 0) {
                    c.A0 = 1;
                }
            L_801CC42C:
                c.V1 = 2147942400U;
                c.V1 = a.ReadU16(c.V1 + 11956);
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    c.V0 = ((int)c.A1 < 64) ? 1U : 0U;
                } else {
                    c.V0 = ((int)c.A1 < 64) ? 1U : 0U;
                    c.V0 = ((int)c.A1 < 65) ? 1U : 0U;
                    if (c.V0 != 0U) {
                        c.V0 = ((int)c.A1 < 64) ? 1U : 0U;
                    } else {
                        c.V0 = ((int)c.A1 < 64) ? 1U : 0U;
                        c.V0 = c.A0 & 1;
                        if (c.V0 == 0U) {
                            c.V0 = 1;
                        } else {
                            c.V0 = 1;
                            a.WriteU16(c.S1 + 130, 0);
                            goto L_801CC494;
                        }
                        a.WriteU16(c.S1 + 130, (ushort)c.V0);
                        goto L_801CC494;
                    }
                }
                // Otherwise, A1 below 64 sends A0 = 8 when the flag is set and A0 = 11 when it is
                // not. A1 from 64 to 255 sends 9 or 10 the same way, and 256 or more sends
                // nothing.
                if (c.V0 != 0U) {
                    if (c.A0 == 0U) {
                        goto L_801CC62C;
                    }
                    c.A0 = 8;
                    c.RA = 2149368956U;
                    Dispatcher.Call(c, m, 2149336440U);
                    goto L_801CCB28;
                }
                c.V0 = ((int)c.A1 < 256) ? 1U : 0U;
                if (c.V0 == 0U) {
                    goto L_801CCB28;
                }
                if (c.A0 != 0U) {
                    goto L_801CC4A8;
                }
            L_801CC494:
                c.A0 = 10;
                c.RA = 2149368992U;
                Dispatcher.Call(c, m, 2149336440U);
                goto L_801CCB28;
            L_801CC4A8:
                c.A0 = 9;
                c.RA = 2149369008U;
                Dispatcher.Call(c, m, 2149336440U);
                goto L_801CCB28;
            L_801CC4B8:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0U) {
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14632);
                    c.A0 = 1605;
                    c.RA = 2149369052U;
                    Dispatcher.Call(c, m, c.V0);
                    c.RA = 2149369060U;
                    Dispatcher.Call(c, m, 2149367816U);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V0++;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512U;
                c.A0 += 7564;
                c.A1 = c.S1;
                // Writes 8 to +71 and +18 on each call in this target, then animates with the list
                // at 7564.
                c.V0 = 8;
                a.WriteU8(c.A1 + 71, (byte)c.V0);
                c.V0 = 8;
                a.WriteU16(c.A1 + 18, (ushort)c.V0);
                c.RA = 2149369108U;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0U) {
                    goto L_801CCB28;
                }
                // After the animation returns zero, A0 = 3 is passed unless bit 64 of the halfword
                // at 2147942400 + 11958 is set.
                c.V0 = 2147942400U;
                c.V0 = a.ReadU16(c.V0 + 11958);
                c.V0 &= 64;
                if (c.V0 != 0U) {
                    goto L_801CCB28;
                }
            L_801CC534:
                c.A0 = 3;
                c.RA = 2149369148U;
                Dispatcher.Call(c, m, 2149336440U);
                goto L_801CCB28;
            L_801CC544:
                c.V1 = a.ReadU16(c.S1 + 46);
                if (c.V1 == 0U) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L_801CCB28;
                    } else {
                        goto L_801CC5C8;
                    }
                }
                c.A0 = 2149056512U;
                c.A0 += 7516;
                c.A1 = c.S1;
                c.RA = 2149369204U;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0U) {
                    goto L_801CCB28;
                }
                // Once the animation returns zero, +8 is set to 131072 or to -131072 (4294836224)
                // by facing, and +12 to -262144 (4294705152). Bit 1 of +130 reverses the sign of
                // +8. This phase does not advance +46 itself.
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 != 0U) {
                    c.V0 = 131072U;
                } else {
                    c.V0 = 131072U;
                    c.V0 = 4294836224U;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = a.ReadU16(c.S1 + 130);
                c.V1 = 4294705152U;
                c.V0 &= 2;
                if (c.V0 == 0U) {
                    a.WriteU32(c.S1 + 12, c.V1);
                } else {
                    a.WriteU32(c.S1 + 12, c.V1);
                    c.V0 = a.ReadU32(c.S1 + 8);
                    c.V0 = 0U - c.V0;
                    a.WriteU32(c.S1 + 8, c.V0);
                }
                c.A0 = 1;
                c.RA = 2149369280U;
                func_801C4598(c, m);
                goto L_801CCB28;
            L_801CC5C8:
                c.A0 = 2149056512U;
                c.A0 += 7472;
                c.RA = 2149369304U;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 &= 1;
                if (c.V0 == 0U) {
                    goto L_801CCB28;
                } else {
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14632);
                    c.A0 = 1605;
                    c.RA = 2149369336U;
                    Dispatcher.Call(c, m, c.V0);
                    goto L_801CCA08;
                }
            L_801CC600:
                c.A0 = 2149056512U;
                c.A0 += 7528;
                c.A1 = c.S1;
                c.RA = 2149369360U;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0U) {
                    goto L_801CCB28;
                }
                // After the animation returns zero, bit 0 of Random_te1's result picks between A0
                // = 4 (bit set) and A0 = 11 (bit clear).
                c.RA = 2149369376U;
                Random_te1(c, m);
                c.V0 &= 1;
                if (c.V0 != 0U) {
                    goto L_801CCA08;
                }
            L_801CC62C:
                c.A0 = 11;
                c.RA = 2149369396U;
                Dispatcher.Call(c, m, 2149336440U);
                goto L_801CCB28;
            L_801CC63C:
                c.S0 = a.ReadU16(c.S1 + 46);
                c.V0 = 1;
                if (c.S0 == c.V0) {
                    c.V0 = ((int)c.S0 < 2) ? 1U : 0U;
                } else {
                    c.V0 = ((int)c.S0 < 2) ? 1U : 0U;
                    if (c.V0 != 0U) {
                        if (c.S0 != 0U) {
                            goto L_801CCB28;
                        }
                    } else {
                        c.V0 = 2;
                        if (c.S0 != c.V0) {
                            goto L_801CCB28;
                        }
                        goto L_801CC6C8;
                    }
                    c.A0 = 2149056512U;
                    c.A0 += 7540;
                    c.A1 = c.S1;
                    c.RA = 2149369480U;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0U) {
                        goto L_801CCB28;
                    }
                    // When the animation returns zero, +8 is set by facing and +128 is loaded with
                    // 64 as a countdown. +80 and +82 are cleared and +46 moves to 1.
                    c.V0 = a.ReadU16(c.S1 + 20);
                    if (c.V0 != 0U) {
                        c.V0 = 131072U;
                    } else {
                        c.V0 = 131072U;
                        c.V0 = 4294836224U;
                    }
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.V1 = a.ReadU16(c.S1 + 46);
                    c.V0 = 64;
                    a.WriteU16(c.S1 + 128, (ushort)c.V0);
                    a.WriteU16(c.S1 + 82, 0);
                    a.WriteU16(c.S1 + 80, 0);
                    c.V1++;
                    a.WriteU16(c.S1 + 46, (ushort)c.V1);
                    goto L_801CCB28;
                L_801CC6C8:
                    c.V1 = a.ReadU32(c.S1 + 8);
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 31U;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V1 - c.V0;
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = 2149056512U;
                    c.A0 += 7528;
                    c.A1 = c.S1;
                    c.RA = 2149369592U;
                    TE1_AnimateEntity(c, m);
                    // A zero animation result ends phase 2 with A0 = 4.
                    if (c.V0 == 0U) {
                        goto L_801CCA08;
                    }
                    // The word at +80 is compared with S0, which holds 2 in this phase; equality
                    // triggers the stored routine with A0 = 1548. A halfword 4 at +80 zeroes +8.
                    c.V0 = a.ReadU32(c.S1 + 80);
                    if (c.V0 == c.S0) {
                        c.V0 = 2147745792U;
                        c.V0 = a.ReadU32(c.V0 - 14632);
                        c.A0 = 1548;
                        c.RA = 2149369636U;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V1 = a.ReadU16(c.S1 + 80);
                    c.V0 = 4;
                    if (c.V1 == c.V0) {
                        a.WriteU32(c.S1 + 8, 0U);
                    }
                }
                c.A0 = 2149056512U;
                c.A0 += 7488;
                c.RA = 2149369672U;
                TE1_UnkCollisionFunc2(c, m);
                // +128 is decremented and only its low 16 bits are tested. Starting from the 64
                // set in phase 0, it reaches zero after 64 passes here and sends A0 = 4.
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0--;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0U) {
                    goto L_801CCA08;
                }
                c.RA = 2149369708U;
                Dispatcher.Call(c, m, 2149333476U);
                // A signed result from 2149333476 below 48 switches +46 to 2.
                c.V0 = ((int)c.V0 < 48) ? 1U : 0U;
                if (c.V0 == 0U) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_801CCB28;
                }
                // While +46 is 1, the routine at 2149367816 runs only when the low three bits of
                // the word at 2147745792 - 14252 are zero.
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14252);
                c.V0 &= 7;
                if (c.V0 != 0U) {
                    goto L_801CCB28;
                } else {
                    c.RA = 2149369772U;
                    Dispatcher.Call(c, m, 2149367816U);
                    goto L_801CCB28;
                }
            L_801CC7B4:
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto L_801CCB28;
                        }
                    } else {
                        c.V0 = 2;
                        if (c.V1 != c.V0) {
                            goto L_801CCB28;
                        }
                        goto L_801CC8B8;
                    }
                    c.A0 = 2149056512U;
                    c.A0 += 7516;
                    c.A1 = c.S1;
                    c.RA = 2149369856U;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0U) {
                        goto L_801CCB28;
                    }
                    // Bit 0 of +130 picks the launch values. If set, +8 = 196608 and +12 = -393216
                    // (4294574080). If clear, +8 = 131072 | 32768 = 163840 and +12 = -262144. +8
                    // is negated when +20 is zero, then +46 advances.
                    c.V0 = a.ReadU16(c.S1 + 130);
                    c.V0 &= 1;
                    if (c.V0 == 0U) {
                        c.V0 = 196608U;
                    } else {
                        c.V0 = 196608U;
                        a.WriteU32(c.S1 + 8, c.V0);
                        c.V0 = 4294574080U;
                        goto L_801CC84C;
                    }
                    c.V0 = 131072U;
                    c.V0 |= 32768;
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 4294705152U;
                L_801CC84C:
                    a.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20);
                    if (c.V0 != 0U) {
                        goto L_801CCAD0;
                    }
                    c.V0 = a.ReadU32(c.S1 + 8);
                    c.V0 = 0U - c.V0;
                    a.WriteU32(c.S1 + 8, c.V0);
                    goto L_801CCAD0;
                }
                // A nonzero halfword at +256 triggers the stored routine with A0 = 1755 and sets
                // +12 to -196608 (4294770688). It replaces +8 with minus half of its value, then
                // advances +46 to 2.
                c.V0 = a.ReadU16(c.S1 + 256);
                if (c.V0 != 0U) {
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14632);
                    c.A0 = 1755;
                    c.RA = 2149369988U;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = a.ReadU16(c.S1 + 46);
                    c.V0 = 4294770688U;
                    a.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = a.ReadU32(c.S1 + 8);
                    c.A0++;
                    c.V0 = 0U - c.V0;
                    // Adding the sign bit before the arithmetic shift makes the halving round
                    // toward zero. For +8 = 163840: -163840 + 1 = -163839, and >> 1 gives -81920.
                    c.V1 = c.V0 >> 31;
                    c.V0 += c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    a.WriteU32(c.S1 + 8, c.V0);
                    a.WriteU16(c.S1 + 46, (ushort)c.A0);
                }
            L_801CC8B8:
                c.V1 = a.ReadU32(c.S1 + 12);
                c.V0 = 4294901760U;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0U) {
                    c.V0 = c.V1 - 4096U;
                } else {
                    c.V0 = c.V1 - 4096U;
                    a.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = 10;
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);
                }
                // When bit 0 of the collision result is set, the stored routine gets A0 = 1605 and
                // then A0 = 6 goes to 2149336440.
                c.A0 = 2149056512U;
                c.A0 += 7472;
                c.RA = 2149370080U;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 &= 1;
                if (c.V0 == 0U) {
                    goto L_801CCB28;
                }
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14632);
                c.A0 = 1605;
                c.RA = 2149370112U;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 6;
                c.RA = 2149370120U;
                Dispatcher.Call(c, m, 2149336440U);
                goto L_801CCB28;
            L_801CC910:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0U) {
                    c.RA = 2149370152U;
                    Dispatcher.Call(c, m, 2149367816U);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.V0++;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512U;
                c.A0 += 7576;
                goto L_801CC9F8;
            L_801CC948:
                c.V0 = a.ReadU16(c.S1 + 46);
                if (c.V0 == 0U) {
                    c.V0 = a.ReadU16(c.S1 + 46);
                    a.WriteU32(c.S1 + 8, 0U);
                    a.WriteU32(c.S1 + 12, 0U);
                    c.V0++;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                }
                // While the word at +80 equals 4, +8 is reset on each call to 131072 or -131072 by
                // facing.
                c.V1 = a.ReadU32(c.S1 + 80);
                c.V0 = 4;
                if (c.V1 == c.V0) {
                    c.V0 = a.ReadU16(c.S1 + 20);
                    if (c.V0 != 0U) {
                        c.V0 = 131072U;
                    } else {
                        c.V0 = 4294836224U;
                    }
                    a.WriteU32(c.S1 + 8, c.V0);
                }
                c.A0 = 2149056512U;
                c.A0 += 7488;
                c.RA = 2149370284U;
                TE1_UnkCollisionFunc2(c, m);
                // Slows +8 by a 32nd as in the other phases; 131072 becomes 131072 - 4096 =
                // 126976. While the result is nonzero, 2149367816 runs when the low three bits of
                // the word at 2147745792 - 14252 are zero.
                c.V1 = a.ReadU32(c.S1 + 8);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 31U;
                }
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V0 = c.V1 - c.V0;
                if (c.V0 == 0U) {
                    a.WriteU32(c.S1 + 8, c.V0);
                } else {
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14252);
                    c.V0 &= 7;
                    if (c.V0 == 0U) {
                        c.RA = 2149370352U;
                        Dispatcher.Call(c, m, 2149367816U);
                    }
                }
                c.A0 = 2149056512U;
                c.A0 += 7588;
            // Shared tail for the 7576 and 7588 lists: a zero animation result falls into the A0 =
            // 4 call.
            L_801CC9F8:
                c.A1 = c.S1;
                c.RA = 2149370368U;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0U) {
                    goto L_801CCB28;
                }
            // Common landing point for the paths that pass A0 = 4 to 2149336440.
            L_801CCA08:
                c.A0 = 4;
                c.RA = 2149370384U;
                Dispatcher.Call(c, m, 2149336440U);
                goto L_801CCB28;
            L_801CCA18:
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                    if (c.V0 != 0U) {
                        if (c.V1 == 0U) {
                            c.V0 = 131072U;
                            goto L_801CCA54;
                        }
                        c.V0 = 131072U;
                        goto L_801CCB28;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_801CCB28;
                    }
                    goto L_801CCADC;
                L_801CCA54:
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149370464U;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 &= 1;
                    if (c.V0 == 0U) {
                        c.V0 = a.ReadU32(c.S1 + 8);
                        c.V0 = 0U - c.V0;
                        a.WriteU32(c.S1 + 8, c.V0);
                    }
                } else {
                    c.A0 = 2149056512U;
                    c.A0 += 7488;
                    c.RA = 2149370512U;
                    TE1_UnkCollisionFunc2(c, m);
                    c.V1 = a.ReadU32(c.S1 + 8);
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 31U;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V1 - c.V0;
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = 2149056512U;
                    c.A0 += 7604;
                    c.A1 = c.S1;
                    c.RA = 2149370560U;
                    TE1_AnimateEntity(c, m);
                    if (c.V0 != 0U) {
                        goto L_801CCB28;
                    }
                }
            L_801CCAD0:
                c.V0 = a.ReadU16(c.S1 + 46);
                c.V0++;
                a.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L_801CCB28;
            L_801CCADC:
                c.A0 = 2148007936U;
                c.A0 -= 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 2149370604U;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149370628U;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = 3;
                    a.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                // The stored routine gets A0 = 1623, and then this entity is destroyed whether or
                // not a new one was allocated.
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 14632);
                c.A0 = 1623;
                c.RA = 2149370656U;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149370664U;
                TE1_DestroyEntity(c, m);
            }
        L_801CCB28:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32U;
            return;
        L_801CCF24:
            c.A0 = 2149056512U;
            c.A0 += 2672;
            c.RA = 2149371700U;
            TE1_InitializeEntity(c, m);
            c.V0 = 1;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 + 11072);
            c.V1 = a.ReadU32(c.S0 + 4);
            c.V0 += c.V1;
            a.WriteU32(c.S0 + 132, c.V0);
            goto L_801CD214;
        L_801CCF58:
            c.A0 = 2149056512U;
            c.A0 += 7680;
            c.A1 = c.S0;
            c.RA = 2149371752U;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0U) {
                c.RA = 2149371768U;
                TE1_GetSideToPlayer(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            c.RA = 2149371788U;
            Dispatcher.Call(c, m, 2149333476U);
            c.V0 = ((int)c.V0 < 80) ? 1U : 0U;
            if (c.V0 == 0U) {
                goto L_801CD214;
            }
            c.RA = 2149371808U;
            func_801C3A20(c, m);
            c.V0 = ((int)c.V0 < 64) ? 1U : 0U;
            if (c.V0 != 0U) {
                goto L_801CCFFC;
            }
            goto L_801CD214;
        L_801CCFB4:
            c.A0 = 2149056512U;
            c.A0 += 7696;
            c.A1 = c.S0;
            c.RA = 2149371844U;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0U) {
                c.RA = 2149371860U;
                TE1_GetSideToPlayer(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 128);
            if (c.V0 == 0U) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                a.WriteU16(c.S0 + 128, (ushort)c.V0);
                goto L_801CD214;
            }
        L_801CCFFC:
            c.A0 = 3;
            c.RA = 2149371908U;
            Dispatcher.Call(c, m, 2149336440U);
            goto L_801CD214;
        L_801CD00C:
            c.V1 = a.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                if (c.V0 != 0U) {
                    if (c.V1 != 0U) {
                        goto L_801CD214;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_801CD214;
                    }
                    goto L_801CD120;
                }
                // Phase 0 faces the entity and sets +8 to 98304, or to -98304 (-131072 | 32768),
                // by facing. It sets +12 to 262144 and then advances +46.
                c.RA = 2149371984U;
                TE1_GetSideToPlayer(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 20);
                if (c.V0 != 0U) {
                    c.V0 = 65536U;
                } else {
                    c.V0 = 65536U;
                    c.V0 = 4294836224U;
                }
                c.V0 |= 32768;
                a.WriteU32(c.S0 + 8, c.V0);
                c.V0 = a.ReadU16(c.S0 + 46);
                c.V1 = 262144U;
                a.WriteU32(c.S0 + 12, c.V1);
                goto L_801CD0F8;
            }
            // Phase 1: after func_801C3A98, a +12 below -131072 animates with the list at 7708.
            // Otherwise the list at 7696 is used and +12 drops by 8192 per call.
            c.RA = 2149372048U;
            func_801C3A98(c, m);
            c.V0 = a.ReadU32(c.S0 + 12);
            c.V1 = 4294836224U;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            if (c.V0 != 0U) {
                c.A0 = 2149056512U;
                c.A0 += 7708;
                c.A1 = c.S0;
                c.RA = 2149372084U;
                TE1_AnimateEntity(c, m);
            } else {
                c.A0 = 2149056512U;
                c.A0 += 7696;
                c.A1 = c.S0;
                c.RA = 2149372108U;
                TE1_AnimateEntity(c, m);
                c.V0 = a.ReadU32(c.S0 + 12);
                c.V0 = c.V0 - 8192;
                a.WriteU32(c.S0 + 12, c.V0);
            }
            // Phase 1 ends only when +12 is negative and +4 plus the word at 2147942400 + 11072
            // has fallen below +132. Then +8 is cleared and +46 advances to 2.
            c.V0 = a.ReadU32(c.S0 + 12);
            if ((int)c.V0 >= 0) {
                goto L_801CD214;
            }
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = 2147942400U;
            c.V1 = a.ReadU32(c.V1 + 11072);
            c.A0 = a.ReadU32(c.S0 + 132);
            c.V0 += c.V1;
            c.V0 -= c.A0;
            if ((int)c.V0 >= 0) {
                goto L_801CD214;
            }
            c.V0 = a.ReadU16(c.S0 + 46);
            a.WriteU32(c.S0 + 8, 0U);
        L_801CD0F8:
            c.V0++;
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L_801CD214;
        L_801CD120:
            c.A0 = 2149056512U;
            c.A0 += 7708;
            c.A1 = c.S0;
            c.RA = 2149372208U;
            TE1_AnimateEntity(c, m);
            c.RA = 2149372216U;
            func_801C3A98(c, m);
            c.V0 = a.ReadU32(c.S0 + 12);
            c.V1 = 32768U;
            c.V0 += 16384;
            a.WriteU32(c.S0 + 12, c.V0);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U) {
                a.WriteU32(c.S0 + 12, c.V1);
            }
            // Once +4 plus the global word exceeds +132, +128 is set to 128 and +86 to 1. +20 gets
            // bit 0 of TE1_GetSideToPlayer without inversion, and A0 = 2 is passed.
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = 2147942400U;
            c.V1 = a.ReadU32(c.V1 + 11072);
            c.A0 = a.ReadU32(c.S0 + 132);
            c.V0 += c.V1;
            c.V0 -= c.A0;
            if ((int)c.V0 <= 0) {
                c.V0 = 128;
                goto L_801CD214;
            }
            c.V0 = 128;
            a.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.RA = 2149372296U;
            TE1_GetSideToPlayer(c, m);
            c.A0 = 2;
            c.V0 &= 1;
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.RA = 2149372312U;
            Dispatcher.Call(c, m, 2149336440U);
            goto L_801CD214;
        L_801CD1A0:
            c.RA = 2149372328U;
            func_801C3A98(c, m);
            c.A0 = 2149056512U;
            c.A0 += 7720;
            c.A1 = c.S0;
            c.V0 = a.ReadU16(c.S0 + 30);
            c.V1 = a.ReadU32(c.S0 + 12);
            c.V0 += 64;
            c.V1 += 6144U;
            a.WriteU16(c.S0 + 30, (ushort)c.V0);
            a.WriteU32(c.S0 + 12, c.V1);
            c.RA = 2149372368U;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0U) {
                c.A0 = 2148007936U;
                c.A0 -= 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 2149372392U;
                TE1_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0U) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149372416U;
                    TE1_CreateEntityFromEntity(c, m);
                    a.WriteU16(c.S1 + 48, 0);
                }
                c.A0 = c.S0;
                c.RA = 2149372428U;
                TE1_DestroyEntity(c, m);
                goto L_801CD250;
            }
        L_801CD214:
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 86);
            c.V1 = 2149056512U;
            c.V1 += 7760;
            c.V0 = c.V0 << 3;
            c.V0 += c.V1;
            c.V1 = a.ReadU16(c.V0);
            c.V0 += 2;
            a.WriteU16(c.S0 + 16, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0);
            c.V0 += 2;
            a.WriteU16(c.S0 + 18, (ushort)c.V1);
            c.V1 = a.ReadU8(c.V0);
            a.WriteU8(c.S0 + 70, (byte)c.V1);
            c.V0 = a.ReadU8(c.V0 + 2);
            a.WriteU8(c.S0 + 71, (byte)c.V0);
        L_801CD250:
            c.RA = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 40U;
        }
    }
}
