using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te2 {
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801DD5B8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // This sets up a 40-byte frame and saves S1, S0 and RA, which are restored at the end.
            // S1 keeps the entity address from A0 for the whole routine, and all offsets below are
            // relative to it.
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 24u, c.S0);
            // This runs when bit 256 of word 52 is set and step 44 is below 24. It passes 24 to
            // func_801C6BEC, and the switch below then re-reads halfword 44.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 24u;
                    c.RA = 2149438972u;
                    func_801C6BEC(c, m);
                }
            }
            // This dispatches on step halfword 44. Cases exist for 0, 1, 2, 3, 4, 5, 6, 8, 10, 12,
            // 14, 24 and 255. Any other value goes straight to the tail at L41.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 6u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.S0 = 2u;
                } else {
                    // S0 is set to 2 on every path into steps 3 to 5. Step 4 later compares its
                    // substep against S0, so nothing between here and L6 may change S0.
                    c.S0 = 2u;
                    if (c.V1 == c.S0) {
                        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                        goto L2;
                    }
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.V0 = 1u;
                            goto L0;
                        }
                        c.V0 = 1u;
                        if (c.V1 != c.V0) {
                            goto L41;
                        }
                        goto L1;
                    }
                    c.V0 = 4u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                        goto L6;
                    }
                    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                    if (c.V0 != 0u) {
                        goto L3;
                    }
                    goto L5;
                }
                c.V0 = 12u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
                    goto L20;
                }
                c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    if (c.V1 == c.V0) {
                        c.V0 = 10u;
                        goto L17;
                    }
                    c.V0 = 10u;
                    if (c.V1 != c.V0) {
                        goto L41;
                    }
                    goto L19;
                }
                c.V0 = 24u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 25 ? 1 : 0);
                    goto L32;
                }
                c.V0 = (uint)((int)c.V1 < 25 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 14u;
                } else {
                    c.V0 = 14u;
                    if (c.V1 != c.V0) {
                        goto L41;
                    }
                    goto L23;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L41;
                }
                goto L40;
                L0: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2860u;
                c.RA = 2149439180u;
                // Step 0 initialises from the table at this address, creates 65 with S1+188, and
                // then falls into step 1 in the same frame.
                TE2_InitializeEntity(c, m);
                c.A0 = 65u;
                c.A1 = c.S1 + 188u;
                c.RA = 2149439192u;
                TE2_CreateEntityFromCurrentEntity(c, m);
                L1: ;
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 2932u;
                c.RA = 2149439208u;
                // Only bit 0 of the result is tested. When it is set, 2 is passed to
                // func_801C6BEC.
                Dispatcher.Call(c, m, 2149343660u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L41;
                }
                c.A0 = 2u;
                c.RA = 2149439228u;
                func_801C6BEC(c, m);
                goto L41;
                L2: ;
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 2948u;
                c.A1 = c.S1;
                c.RA = 2149439252u;
                TE2_AnimateEntity(c, m);
                c.RA = 2149439260u;
                TE2_GetDistanceToPlayerX(c, m);
                // This is a signed comparison. A distance below 96 passes 3 through L31.
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L31;
                }
                goto L41;
                L3: ;
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.RA = 2149439304u;
                    TE2_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V1 = (uint)(short)a.ReadU16(c.S1 + 130u);
                    c.V0 = c.V0 ^ 1u;
                    // The countdown at 130 is reloaded with 32 only when it is already 0. A count
                    // left from an earlier visit to this step carries on.
                    if (c.V1 != 0u) {
                        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        c.V0 = 32u;
                        a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 2948u;
                c.A1 = c.S1;
                c.RA = 2149439364u;
                TE2_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.RA = 2149439380u;
                    TE2_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                // While halfword 130 is nonzero it is decremented. At 0, 5 is passed to
                // func_801C6BEC, and the checks at L4 still run in the same frame.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 130u);
                if (c.V0 == 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    goto L4;
                }
                c.A0 = 5u;
                c.RA = 2149439428u;
                func_801C6BEC(c, m);
                L4: ;
                c.V1 = a.ReadU16(c.S1 + 20u);
                // S0 takes the global word, negated when halfword 20 is nonzero. Step 6 is chosen
                // only when halfword 20 equals the global halfword at 11932, the distance is below
                // 56 and S0 is positive as a signed value.
                c.S0 = 2147942400u;
                c.S0 = a.ReadU32(c.S0 + 11920u);
                if (c.V1 != 0u) {
                    c.S0 = 0u - c.S0;
                }
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 11932u);
                if (c.V1 != c.V0) {
                    goto L41;
                }
                c.RA = 2149439480u;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L41;
                }
                if ((int)c.S0 > 0) {
                    goto L9;
                }
                goto L41;
                L5: ;
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.RA = 2149439532u;
                    TE2_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 32u;
                    a.WriteU8(c.S1 + 132u, (byte)0);
                    a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 2960u;
                c.A1 = c.S1;
                c.RA = 2149439584u;
                TE2_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.RA = 2149439600u;
                    TE2_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = a.ReadU8(c.S1 + 132u);
                // Word 8 becomes 65536 when halfword 20 differs from byte 132, and -65536
                // (0xFFFF0000) when they match. Setting byte 132 therefore reverses the sign.
                if (c.V1 != c.V0) {
                    c.V0 = 65536u;
                } else {
                    c.V0 = 65536u;
                    c.V0 = 4294901760u;
                }
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 2924u;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149439652u;
                TE2_UnkCollisionFunc2(c, m);
                c.RA = 2149439660u;
                TE2_GetDistanceToPlayerX(c, m);
                // Byte 132 is cleared at distance 113 or more and set below 48. Between 48 and 112
                // it keeps its previous value, and both comparisons are signed.
                c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
                if (c.V0 == 0u) {
                    a.WriteU8(c.S1 + 132u, (byte)0);
                }
                c.RA = 2149439684u;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8(c.S1 + 132u, (byte)c.V0);
                }
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // Only the low 16 bits are tested, matching the halfword store. The case ends when
                // the countdown reaches 0. A count already at 0 wraps to 65535 instead of ending
                // the case.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    goto L41;
                }
                c.A0 = 4u;
                c.RA = 2149439736u;
                func_801C6BEC(c, m);
                goto L41;
                L6: ;
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 2948u;
                c.A1 = c.S1;
                c.RA = 2149439760u;
                TE2_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.RA = 2149439776u;
                    TE2_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.V1 = 32u;
                            goto L7;
                        }
                        c.V1 = 32u;
                        goto L41;
                    }
                    // S0 still holds 2 from the step dispatch, so substep 2 goes on to choose the
                    // next step at L8.
                    if (c.V1 != c.S0) {
                        goto L41;
                    }
                    goto L8;
                    L7: ;
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    // Substep 0 stores 32 in halfword 128 and moves to substep 1. Substep 1 counts
                    // that down and, at 0, moves to substep 2 through L35.
                    a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    goto L36;
                }
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    goto L41;
                }
                goto L35;
                L8: ;
                // This chooses the next step. If halfword 20 equals the global halfword at 11932
                // and the distance is below 64, it passes 10 three times in four (6 otherwise). At
                // 64 or more it passes 12 or 8 at even odds. If they differ, it passes 10 or 8
                // below 56, and 12 or 14 otherwise, each at even odds.
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 11932u);
                if (c.V1 != c.V0) {
                    goto L11;
                }
                c.RA = 2149439924u;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L10;
                }
                c.RA = 2149439944u;
                Random_te2(c, m);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u) {
                    goto L12;
                }
                L9: ;
                c.A0 = 6u;
                c.RA = 2149439964u;
                func_801C6BEC(c, m);
                goto L41;
                L10: ;
                c.RA = 2149439980u;
                Random_te2(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    goto L15;
                }
                goto L13;
                L11: ;
                c.RA = 2149440008u;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L14;
                }
                c.RA = 2149440028u;
                Random_te2(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L13;
                }
                L12: ;
                c.A0 = 10u;
                c.RA = 2149440048u;
                func_801C6BEC(c, m);
                goto L41;
                L13: ;
                c.A0 = 8u;
                c.RA = 2149440064u;
                func_801C6BEC(c, m);
                goto L41;
                L14: ;
                c.RA = 2149440080u;
                Random_te2(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L16;
                }
                L15: ;
                c.A0 = 12u;
                c.RA = 2149440100u;
                func_801C6BEC(c, m);
                goto L41;
                L16: ;
                c.A0 = 14u;
                c.RA = 2149440116u;
                func_801C6BEC(c, m);
                goto L41;
            }
            // Step 6 passes 3 through the shared test at L30 once TE2_AnimateEntity returns 0.
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 2976u;
            c.A1 = c.S1;
            c.RA = 2149440140u;
            TE2_AnimateEntity(c, m);
            goto L30;
            L17: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L34;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L41;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L41;
                }
                goto L18;
            }
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3008u;
            c.A1 = c.S1;
            c.RA = 2149440224u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V0 = 45u;
                goto L41;
            }
            c.V0 = 45u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            // When halfword 20 is 0, word 8 gets -131072 (0xFFFE0000); otherwise it gets 131072.
            // Word 12 gets -131072 in both cases, because V1 still holds that value.
            c.V0 = a.ReadU16(c.S1 + 20u);
            c.V1 = 4294836224u;
            if (c.V0 == 0u) {
                a.WriteU32(c.S1 + 8u, c.V1);
            } else {
                a.WriteU32(c.S1 + 8u, c.V1);
                c.V0 = 131072u;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            a.WriteU32(c.S1 + 12u, c.V1);
            c.A0 = 1u;
            c.RA = 2149440272u;
            func_801C6C0C(c, m);
            goto L41;
            L18: ;
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3016u;
            c.A1 = c.S1;
            c.RA = 2149440296u;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 2149440312u;
                func_801C6BEC(c, m);
            }
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 4u;
            if (c.V1 != c.V0) {
                goto L41;
            }
            // This runs only when word 80 equals 4. TE2_AllocEntity searches from this base to
            // 6016 bytes past it. No child is made when it returns 0. Otherwise the child gets 66,
            // this entity's halfword 20, and its own halfword 6 lowered by 16.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 23544u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149440344u;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 66u;
                goto L41;
            }
            c.A0 = 66u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149440368u;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V1 = a.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V1);
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            goto L41;
            L19: ;
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                a.WriteU32(c.S1 + 8u, 0u);
                a.WriteU32(c.S1 + 12u, 0u);
                c.RA = 2149440420u;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 2924u;
            c.RA = 2149440460u;
            TE2_UnkCollisionFunc2(c, m);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3032u;
            c.A1 = c.S1;
            c.RA = 2149440476u;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 2149440492u;
                func_801C6BEC(c, m);
            }
            c.V1 = a.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 15u;
            }
            // This computes word 8 minus word 8 divided by 16, rounding toward zero. Adding 15 to
            // a negative value before the arithmetic shift makes the shift truncate like signed
            // division. Example: 262144 becomes 245760. A value of -1 stays -1 because (-1+15)>>4
            // is 0, whereas a plain shift would take it to 0.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V1 - c.V0;
            c.V1 = a.ReadU32(c.S1 + 80u);
            a.WriteU32(c.S1 + 8u, c.V0);
            // When word 80 equals 3, sound 1560 plays. Word 8 is then overwritten with ±262144
            // (negative when halfword 20 is 0), replacing the decayed value for this frame.
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto L41;
            }
            c.A0 = 1560u;
            c.RA = 2149440548u;
            TE2_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u) {
                c.V0 = 262144u;
            } else {
                c.V0 = 262144u;
                a.WriteU32(c.S1 + 8u, c.V0);
                goto L41;
            }
            c.V0 = 4294705152u;
            a.WriteU32(c.S1 + 8u, c.V0);
            goto L41;
            L20: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L41;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L21;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L41;
                    }
                    goto L22;
                }
                c.RA = 2149440660u;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            // Substep 0 sets halfword 20 and then falls into substep 1's animation. When that
            // returns 0, 2 goes to func_801C6C0C.
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3052u;
            c.A1 = c.S1;
            c.RA = 2149440700u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L41;
            }
            c.A0 = 2u;
            c.RA = 2149440716u;
            func_801C6C0C(c, m);
            goto L41;
            L21: ;
            // Word 8 gets 393216 when halfword 20 is nonzero, and -393216 otherwise. The substep
            // then advances and falls into the decay of substep 3 in the same frame.
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.V0 = 393216u;
            } else {
                c.V0 = 4294574080u;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L22: ;
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 2924u;
            c.RA = 2149440788u;
            TE2_UnkCollisionFunc2(c, m);
            c.V1 = a.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 31u;
            }
            // This is the same decay with divisor 32. Adding 31 to negative values keeps the shift
            // truncating toward zero. Example: 393216 becomes 380928.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3080u;
            c.A1 = c.S1;
            c.RA = 2149440836u;
            TE2_AnimateEntity(c, m);
            goto L30;
            L23: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L41;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 5420u);
            // Substeps 0 to 4 pick a word from a five-entry table at base+5420, and larger
            // substeps go straight to the tail. An entry matching a known target jumps to that
            // label. Any other entry is handed to Dispatcher.Call, and the routine returns right
            // after, without the shared tail.
            uint b = c.V0;
            if (b <= 2149440952u) {
                if (b == 2149440888u) {
                    goto L24;
                }
                if (b == 2149440952u) {
                    goto L25;
                }
            } else {
                if (b == 2149441032u) {
                    goto L26;
                }
                if (b == 2149441184u) {
                    goto L27;
                }
                if (b == 2149441344u) {
                    goto L29;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L24: ;
            c.RA = 2149440896u;
            TE2_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.V0 = 262144u;
            } else {
                c.V0 = 262144u;
                c.V0 = 4294639616u;
            }
            // OR-ing in 32768 adds half of 65536. This turns 262144 into 294912 and 0xFFFB0000
            // (-327680) into -294912, so both directions get the same magnitude.
            c.V0 = c.V0 | 32768u;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU32(c.S1 + 12u, 0u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L25: ;
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3144u;
            c.A1 = c.S1;
            c.RA = 2149440968u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V0 = 32u;
                goto L41;
            }
            c.V0 = 32u;
            c.V1 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = 21u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 4294705152u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = a.ReadU8(c.S1 + 25u);
            c.V1 = c.V1 + 1u;
            // This sets bit 4 of byte 25. L28 later clears the whole byte.
            c.V0 = c.V0 | 4u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 3u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L41;
            L26: ;
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 2924u;
            c.RA = 2149441048u;
            TE2_UnkCollisionFunc2(c, m);
            c.V0 = a.ReadU16(c.S1 + 30u);
            c.V1 = a.ReadU16(c.S1 + 128u);
            // Halfword 30 drops by 256 every frame in this case, wrapping modulo 65536. Children
            // copy its current value.
            c.V0 = c.V0 - 256u;
            c.V1 = c.V1 & 3u;
            // A child is created with 67 only when the countdown at 128 has its low two bits
            // clear. Starting from the 32 that L25 stores, that is at 32, 28, down to 4: up to
            // eight children, fewer when TE2_AllocEntity returns 0. Each child copies halfwords 20
            // and 30 and takes this entity's halfword 86 at its offset 48.
            if (c.V1 != 0u) {
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149441088u;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 67u;
                } else {
                    c.A0 = 67u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149441112u;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 30u);
                    a.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 86u);
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
            }
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 10u;
                goto L41;
            }
            c.V0 = 10u;
            goto L28;
            L27: ;
            c.V0 = a.ReadU16(c.S1 + 30u);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14252u);
            c.V0 = c.V0 - 256u;
            c.V1 = c.V1 & 3u;
            // This is the same spawn as L26, but gated on the low two bits of a global word
            // instead of this entity's countdown.
            if (c.V1 != 0u) {
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149441228u;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 67u;
                } else {
                    c.A0 = 67u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149441252u;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 30u);
                    a.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 86u);
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
            }
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 2932u;
            c.RA = 2149441304u;
            Dispatcher.Call(c, m, 2149343660u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 10u;
                goto L41;
            }
            c.V0 = 10u;
            L28: ;
            // The case exits with halfword 86 at 10, count 16, byte 25 cleared and substep 4.
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = 4u;
            a.WriteU8(c.S1 + 25u, (byte)0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L41;
            L29: ;
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // V0 holds either the TE2_AnimateEntity result or the shifted countdown. When it is
            // zero, 3 is passed to func_801C6BEC.
            L30: ;
            if (c.V0 != 0u) {
                goto L41;
            }
            L31: ;
            c.A0 = 3u;
            c.RA = 2149441380u;
            func_801C6BEC(c, m);
            goto L41;
            L32: ;
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L41;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            // This step uses the same table dispatch as step 14, with the table at base+5444.
            c.V0 = a.ReadU32(c.At + 5444u);
            b = c.V0;
            if (b <= 2149441492u) {
                if (b == 2149441432u) {
                    goto L33;
                }
                if (b == 2149441492u) {
                    goto L34;
                }
            } else {
                if (b == 2149441540u) {
                    goto L37;
                }
                if (b == 2149441648u) {
                    goto L38;
                }
                if (b == 2149441688u) {
                    goto L39;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L33: ;
            c.V1 = a.ReadU16(c.S1 + 20u);
            c.V0 = 131072u;
            a.WriteU16(c.S1 + 60u, (ushort)0);
            // Here halfword 20 equal to 0 gives +131072, the opposite sign from step 8.
            if (c.V1 == 0u) {
                a.WriteU32(c.S1 + 8u, c.V0);
            } else {
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 4294836224u;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            c.V0 = 4294836224u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 7u;
            a.WriteU16(c.S1 + 30u, (ushort)0);
            a.WriteU16(c.S1 + 86u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L34: ;
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 2932u;
            c.RA = 2149441508u;
            // Only bit 0 of the dispatched result is used. When it is set, the substep advances.
            Dispatcher.Call(c, m, 2149343660u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto L41;
            }
            L35: ;
            c.V0 = a.ReadU16(c.S1 + 46u);
            L36: ;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L41;
            L37: ;
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3104u;
            c.A1 = c.S1;
            c.RA = 2149441556u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L41;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149441580u;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 68u;
            } else {
                c.A0 = 68u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149441604u;
                TE2_CreateEntityFromEntity(c, m);
                // The child created with 68 has its halfword 6 raised by 27 and copies this
                // entity's halfword 36. func_801C6C0C(3) still runs when no child was allocated.
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 27u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 36u);
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            c.A0 = 3u;
            c.RA = 2149441640u;
            func_801C6C0C(c, m);
            goto L41;
            L38: ;
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 3116u;
            c.A1 = c.S1;
            c.RA = 2149441664u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L41;
            }
            c.A0 = 4u;
            c.RA = 2149441680u;
            func_801C6C0C(c, m);
            goto L41;
            L39: ;
            a.WriteU16(c.S1 + 86u, (ushort)0);
            goto L41;
            L40: ;
            // FntPrint receives the format at base+5404 and halfword 86 as a signed value.
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 5404u;
            c.RA = 2149441716u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            // Bit 128 of the global halfword at 28488 raises halfword 86 once per rising edge.
            // Halfword 48 latches the press until the bit clears. Bit 32 lowers halfword 86 the
            // same way, with halfword 46 as its latch.
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    goto L41;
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
                a.WriteU16(c.S1 + 46u, (ushort)0);
            }
            L41: ;
            // This shared tail runs for every step. Halfword 86, read as signed, indexes a byte
            // table at base+3332, and that byte selects a 4-byte record at base+3184. Record bytes
            // 0 and 1 are sign-extended into halfwords 16 and 18, and bytes 2 and 3 are copied to
            // bytes 70 and 71. Example: record bytes 0xF8 0x04 store -8 (0xFFF8) at 16 and 4 at
            // 18.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 3332u);
            c.V1 = 2149318656u;
            c.V1 = c.V1 + 3184u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 1u);
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }
#endif
    }
}
