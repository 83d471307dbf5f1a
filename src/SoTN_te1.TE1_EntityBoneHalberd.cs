/*
 * Runs one pass of the entity whose address arrives in A0. It saves S0–S5 and RA in a 0x30-byte
 * stack frame, keeps the entity address in S1, reads a step number from the halfword at +0x2C and
 * jumps through a word table to that step's code. The step bodies form two groups, each with its
 * own exit: one ends at L_801CE564 and the other at L_801CEC54, and the second group reads fields
 * of the entity stored at S1+0xBC. Calls take arguments in A0–A2 and return results in V0. Steps
 * move on by changing the step halfword at +0x2C or the sub-step at +0x2E, or by calling the
 * routine at 0x801C4578 or func_801C4598 with a number in A0.
 */
using bool_t = uint;
using f32 = float;
using f64 = double;
using s16 = short;
using s32 = int;
using s64 = long;
using s8 = sbyte;
using u16 = ushort;
using u32 = uint;
using u64 = ulong;
using u8 = byte;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Any state that must last from one call to the next is kept in the entity's memory; the
        /// saved registers are put back before each normal return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void TE1_EntityBoneHalberd(CpuContext c, IMemory m)
        {
            // Every read and write below goes through p, so m must be a PSMemory, or this cast
            // throws.
            PSMemory p = (PSMemory)m;
            // Opens a 0x30-byte frame; S0–S5 and RA go into slots +0x10 to +0x28, and both
            // epilogues read them back from the same slots, so the offsets here and there must
            // stay paired.
            c.SP -= 0x30U;
            p.WriteU32(c.SP + 0x14U, c.S1);
            // S1 holds the entity address for the rest of the method; the caller's S1 is stored
            // just before this overwrite so it can be restored on exit.
            c.S1 = c.A0;
            p.WriteU32(c.SP + 0x28U, c.RA);
            p.WriteU32(c.SP + 0x24U, c.S5);
            p.WriteU32(c.SP + 0x20U, c.S4);
            p.WriteU32(c.SP + 0x1CU, c.S3);
            p.WriteU32(c.SP + 0x18U, c.S2);
            p.WriteU32(c.SP + 0x10U, c.S0);
            // Bit 0x100 of the word at +0x34 forces the step halfword at +0x2C to 6 before
            // dispatch; both branches load 6 into V0, but only the set-bit branch stores it.
            c.V0 = p.ReadU32(c.S1 + 0x34U);
            c.V0 &= 0x100U;
            if (c.V0 == 0U) {
                c.V0 = 6U;

            } else {
                c.V0 = 6U;
                p.WriteU16(c.S1 + 0x2CU, (u16)(c.V0 & 0xFFFFU));

            }
            // Only steps 0–7 have table entries; the step is read unsigned, so 8 or more skips
            // dispatch and falls through to L_801CE564, doing nothing this pass.
            c.V1 = p.ReadU16(c.S1 + 0x2CU);
            c.V0 = (c.V1 < 8U ? 1U : 0U);
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;

            } else {
                c.V0 = c.V1 << 2;
                // The table base is 0x801C0000 - 0x14C0 = 0x801BEB40, four bytes per step; step 3,
                // for example, reads the word at 0x801BEB4C.
                c.At = 0x801C0000U;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU32(c.At - 0x14C0U);
                // The loaded word is a code address, and this comparison tree maps each address
                // this method contains to its label. The 16 targets cover both groups of step
                // bodies, so which group runs depends only on the word the table holds for the
                // step.
                uint jvar0 = c.V0;
                if (jvar0 <= 0x801CE460U) {
                    if (jvar0 <= 0x801CE06CU) {
                        if (jvar0 <= 0x801CDFD8U) {
                            if (jvar0 == 0x801CDFA4U) {
                                goto L_801CDFA4;
                            }
                            if (jvar0 == 0x801CDFD8U) {
                                goto L_801CDFD8;
                            }
                        } else {
                            if (jvar0 == 0x801CE004U) {
                                goto L_801CE004;
                            }
                            if (jvar0 == 0x801CE06CU) {
                                goto L_801CE06C;
                            }
                        }
                    } else if (jvar0 <= 0x801CE13CU) {
                        if (jvar0 == 0x801CE0E4U) {
                            goto L_801CE0E4;
                        }
                        if (jvar0 == 0x801CE13CU) {
                            goto L_801CE13C;
                        }
                    } else {
                        if (jvar0 == 0x801CE348U) {
                            goto L_801CE348;
                        }
                        if (jvar0 == 0x801CE460U) {
                            goto L_801CE460;
                        }
                    }
                } else if (jvar0 <= 0x801CE8C4U) {
                    if (jvar0 <= 0x801CE7ECU) {
                        if (jvar0 == 0x801CE7C8U) {
                            goto L_801CE7C8;
                        }
                        if (jvar0 == 0x801CE7ECU) {
                            goto L_801CE7EC;
                        }
                    } else {
                        if (jvar0 == 0x801CE840U) {
                            goto L_801CE840;
                        }
                        if (jvar0 == 0x801CE8C4U) {
                            goto L_801CE8C4;
                        }
                    }
                } else if (jvar0 <= 0x801CEAD0U) {
                    if (jvar0 == 0x801CEA18U) {
                        goto L_801CEA18;
                    }
                    if (jvar0 == 0x801CEAD0U) {
                        goto L_801CEAD0;
                    }
                } else {
                    if (jvar0 == 0x801CEB64U) {
                        goto L_801CEB64;
                    }
                    if (jvar0 == 0x801CEC54U) {
                        goto L_801CEC54;
                    }
                }
                // A word that matches no label here is run through Dispatcher.Call, and the method
                // returns right after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Set-up step: initialises the entity from the data at 0x80180AA0, sets byte +0x7C
                // to 0x50 and bytes +0x80 and +0x84 to 0, then creates an entity with A0 = 0x26 at
                // S1+0xBC, the slot the final step destroys. The byte writes between loading A0/A1
                // and the call leave those registers untouched.
                L_801CDFA4:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0xAA0U;
                c.RA = 0x801CDFB4U;
                TE1_InitializeEntity(c, m);
                c.A0 = 0x26U;
                c.A1 = c.S1 + 0xBCU;
                c.V0 = 0x50U;
                p.WriteU8(c.S1 + 0x7CU, (u8)(c.V0 & 0xFFU));
                p.WriteU8(c.S1 + 0x80U, (u8)(0x0U & 0xFFU));
                p.WriteU8(c.S1 + 0x84U, (u8)(0x0U & 0xFFU));
                c.RA = 0x801CDFD0U;
                TE1_CreateEntityFromCurrentEntity(c, m);
                goto L_801CE564;
                // Waits until TE1_UnkCollisionFunc3 with the data at 0x801820E0 returns nonzero,
                // then advances the step by one; the step write wraps at 16 bits.
                L_801CDFD8:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x20E0U;
                c.RA = 0x801CDFE8U;
                TE1_UnkCollisionFunc3(c, m);
                if (c.V0 == 0U) {
                    goto L_801CE564;
                }
                c.V0 = p.ReadU16(c.S1 + 0x2CU);
                c.V0 = c.V0 + 1U;
                p.WriteU16(c.S1 + 0x2CU, (u16)(c.V0 & 0xFFFFU));
                goto L_801CE564;
                // While TE1_AnimateEntity returns 0, the flag at +0x14 is reset from
                // TE1_GetSideToPlayer with bit 0 inverted, so a result of 1 gives 0 and a result
                // of 0 gives 1.
                L_801CE004:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1FC4U;
                c.A1 = c.S1;
                c.RA = 0x801CE014U;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0U) {
                    c.RA = 0x801CE024U;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 0x1U;
                    c.V0 = c.V0 ^ 0x1U;
                    p.WriteU16(c.S1 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                }
                // The low byte of +0x14 is copied to +0x80, and that byte picks the word stored at
                // +0x8: 0x8000 when nonzero, 0xFFFF8000 (-0x8000 as a signed word) when zero.
                c.V0 = p.ReadU8(c.S1 + 0x14U);
                p.WriteU8(c.S1 + 0x80U, (u8)(c.V0 & 0xFFU));
                c.V0 = p.ReadU8(c.S1 + 0x80U);
                if (c.V0 != 0U) {
                    c.V0 = 0x8000U;
                } else {
                    c.V0 = 0x8000U;
                    c.V0 = 0xFFFF8000U;
                }
                p.WriteU32(c.S1 + 0x8U, c.V0);
                c.RA = 0x801CE058U;
                // The result of the routine at 0x801C39E4 is compared signed with 0x4C: below 76
                // the step becomes 3, otherwise it stays. Either way control joins the
                // TE1_BoneHalberdMove call at L_801CE0D4.
                Dispatcher.Call(c, m, 0x801C39E4U);
                c.V0 = ((int)c.V0 < 0x4C ? 1U : 0U);
                if (c.V0 == 0U) {
                    c.V0 = 3U;
                    goto L_801CE0D4;
                }
                c.V0 = 3U;
                p.WriteU16(c.S1 + 0x2CU, (u16)(c.V0 & 0xFFFFU));
                goto L_801CE0D4;
                // Mirror of the step above: +0x80 gets the inverted +0x14 byte, so the +0x8 word
                // takes the opposite sign. The step becomes 2 only when the 0x801C39E4 result is
                // 0x5D (93) or more.
                L_801CE06C:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1FE4U;
                c.A1 = c.S1;
                c.RA = 0x801CE07CU;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0U) {
                    c.RA = 0x801CE08CU;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 0x1U;
                    c.V0 = c.V0 ^ 0x1U;
                    p.WriteU16(c.S1 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                }
                c.V0 = p.ReadU8(c.S1 + 0x14U);
                c.V0 = c.V0 ^ 0x1U;
                p.WriteU8(c.S1 + 0x80U, (u8)(c.V0 & 0xFFU));
                c.V0 = p.ReadU8(c.S1 + 0x80U);
                if (c.V0 != 0U) {
                    c.V0 = 0x8000U;
                } else {
                    c.V0 = 0x8000U;
                    c.V0 = 0xFFFF8000U;
                }
                p.WriteU32(c.S1 + 0x8U, c.V0);
                c.RA = 0x801CE0C4U;
                Dispatcher.Call(c, m, 0x801C39E4U);
                c.V0 = ((int)c.V0 < 0x5D ? 1U : 0U);
                if (c.V0 != 0U) {
                    c.V0 = 0x2U;
                } else {
                    c.V0 = 0x2U;
                    p.WriteU16(c.S1 + 0x2CU, (u16)(c.V0 & 0xFFFFU));
                }
                // Shared tail of the two steps above; it runs on every pass of either one, after
                // the step may already have changed.
                L_801CE0D4:
                c.RA = 0x801CE0DCU;
                TE1_BoneHalberdMove(c, m);
                goto L_801CE564;
                // Plays sound 0x6AD when the word at +0x50 equals 5 and sound 0x630 when it equals
                // 0x12; the word is read again after the first sound call because that call can
                // overwrite V1. The animation result kept in S0 decides what follows: only a zero
                // low byte goes on to L_801CE308.
                L_801CE0E4:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1FF4U;
                c.A1 = c.S1;
                c.RA = 0x801CE0F4U;
                TE1_AnimateEntity(c, m);
                c.S0 = c.V0;
                c.V1 = p.ReadU32(c.S1 + 0x50U);
                c.V0 = 0x5U;
                if (c.V1 != c.V0) {
                    c.V0 = 0x12U;
                } else {
                    c.V0 = 0x12U;
                    c.A0 = 0x6ADU;
                    c.RA = 0x801CE110U;
                    TE1_PlaySfxPositional(c, m);
                    c.V1 = p.ReadU32(c.S1 + 0x50U);
                    c.V0 = 0x12U;
                }
                if (c.V1 != c.V0) {
                    c.V0 = c.S0 & 0xFFU;
                } else {
                    c.V0 = c.S0 & 0xFFU;
                    c.A0 = 0x630U;
                    c.RA = 0x801CE128U;
                    TE1_PlaySfxPositional(c, m);
                    c.V0 = c.S0 & 0xFFU;
                }
                if (c.V0 != 0U) {
                    goto L_801CE564;
                }
                goto L_801CE308;
                // Sub-step dispatch on the halfword at +0x2E: 0 and 1 are handled below, 2 jumps
                // to L_801CE278, 3 to L_801CE308, and any other value leaves at once. The value is
                // read unsigned, so the signed test for below 2 only lets 0 and 1 through.
                L_801CE13C:
                c.V1 = p.ReadU16(c.S1 + 0x2EU);
                c.V0 = 0x1U;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 0x2 ? 1U : 0U);
                } else {
                    c.V0 = ((int)c.V1 < 0x2 ? 1U : 0U);
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto L_801CE564;
                        }
                    } else {
                        c.V0 = 0x2U;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x3U;
                            goto L_801CE278;
                        }
                        c.V0 = 0x3U;
                        if (c.V1 != c.V0) {
                            goto L_801CE564;
                        }
                        goto L_801CE308;
                    }
                    // Sub-step 0: sets +0x14 from TE1_GetSideToPlayer, loads 0xC0 (192) into the
                    // counter halfword at +0x8C and moves to sub-step 1.
                    c.RA = 0x801CE188U;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 0x1U;
                    c.V0 = c.V0 ^ 0x1U;
                    p.WriteU16(c.S1 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                    c.V0 = p.ReadU16(c.S1 + 0x2EU);
                    c.V1 = 0xC0U;
                    p.WriteU16(c.S1 + 0x8CU, (u16)(c.V1 & 0xFFFFU));
                    c.V0 = c.V0 + 1U;
                    p.WriteU16(c.S1 + 0x2EU, (u16)(c.V0 & 0xFFFFU));
                    goto L_801CE564;
                }
                // Sub-step 1 runs on every pass: it refreshes +0x14, animates with the data at
                // 0x80181FD4, then calls TE1_UnkCollisionFunc2 and keeps its result in A0 for the
                // bit test below.
                c.RA = 0x801CE1B4U;
                TE1_GetSideToPlayer(c, m);
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1FD4U;
                c.A1 = c.S1;
                c.V0 = c.V0 & 0x1U;
                c.V0 = c.V0 ^ 0x1U;
                p.WriteU16(c.S1 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                c.RA = 0x801CE1D0U;
                TE1_AnimateEntity(c, m);
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x20F0U;
                c.RA = 0x801CE1E0U;
                TE1_UnkCollisionFunc2(c, m);
                // +0x14 picks the +0x8 word: 0x20000 when nonzero, 0xFFFE0000 when zero.
                c.V1 = p.ReadU16(c.S1 + 0x14U);
                if (c.V1 == 0U) {
                    c.A0 = c.V0;
                } else {
                    c.A0 = c.V0;
                    c.V0 = 0x20000U;
                    goto L_801CE1F0;
                }
                c.V0 = 0xFFFE0000U;
                L_801CE1F0:
                p.WriteU32(c.S1 + 0x8U, c.V0);
                // If bit 0x80 of the collision result is clear, +0x8C is decremented and only its
                // low 16 bits are tested. When they reach zero, or when bit 0x80 is set (no
                // decrement), func_801C4598 is called with 3. Starting from 0xC0, that is 192
                // passes without bit 0x80; a counter already at 0 wraps to 0xFFFF instead.
                c.V0 = c.A0 & 0x80U;
                if (c.V0 == 0U) {
                    c.V0 = p.ReadU16(c.S1 + 0x8CU);
                    c.V0 = c.V0 - 1U;
                    p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0U) {
                        goto L_801CE230;
                    }
                }
                c.A0 = 0x3U;
                c.RA = 0x801CE230U;
                func_801C4598(c, m);
                // Whatever happened above, a 0x801C39E4 result below 0x30 (48) rolls a new counter
                // of (Random_te1 & 3) + 1, which is 1 to 4. It then sets +0x52 to 0x10 and +0x50
                // to 0xE and calls func_801C4598 with 2, so one pass can call func_801C4598 twice,
                // first with 3 and then with 2.
                L_801CE230:
                c.RA = 0x801CE238U;
                Dispatcher.Call(c, m, 0x801C39E4U);
                c.V0 = ((int)c.V0 < 0x30 ? 1U : 0U);
                if (c.V0 == 0U) {
                    goto L_801CE564;
                }
                c.RA = 0x801CE24CU;
                Random_te1(c, m);
                c.A0 = 0x2U;
                c.V0 = c.V0 & 0x3U;
                c.V0 = c.V0 + 1U;
                p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
                c.V0 = 0x10U;
                p.WriteU16(c.S1 + 0x52U, (u16)(c.V0 & 0xFFFFU));
                c.V0 = 0xEU;
                p.WriteU16(c.S1 + 0x50U, (u16)(c.V0 & 0xFFFFU));
                c.RA = 0x801CE270U;
                func_801C4598(c, m);
                goto L_801CE564;
                // Sub-step 2 plays the same two frame-keyed sounds, then waits for
                // TE1_AnimateEntity with 0x80181FF4 to return 0.
                L_801CE278:
                c.V1 = p.ReadU32(c.S1 + 0x50U);
                c.V0 = 0x5U;
                if (c.V1 != c.V0) {
                    c.V0 = 0x12U;
                } else {
                    c.V0 = 0x12U;
                    c.A0 = 0x6ADU;
                    c.RA = 0x801CE290U;
                    TE1_PlaySfxPositional(c, m);
                    c.V1 = p.ReadU32(c.S1 + 0x50U);
                    c.V0 = 0x12U;
                }
                if (c.V1 == c.V0) {
                    c.A0 = 0x630U;
                    c.RA = 0x801CE2A8U;
                    TE1_PlaySfxPositional(c, m);
                }
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x1FF4U;
                c.A1 = c.S1;
                c.RA = 0x801CE2B8U;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0U) {
                    goto L_801CE564;
                }
                // Each time that happens, +0x14 is refreshed, +0x50 is reset to 2 and +0x52 to 0,
                // and +0x8C counts down. A count such as the 1-to-4 roll of sub-step 1 therefore
                // sets how many completions pass before func_801C4598 is called with 3: a count of
                // 2 needs two.
                c.RA = 0x801CE2C8U;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 0x1U;
                c.V0 = c.V0 ^ 0x1U;
                p.WriteU16(c.S1 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                c.V0 = p.ReadU16(c.S1 + 0x8CU);
                c.V1 = 0x2U;
                p.WriteU16(c.S1 + 0x50U, (u16)(c.V1 & 0xFFFFU));
                p.WriteU16(c.S1 + 0x52U, (u16)0x0U);
                c.V0 = c.V0 - 1U;
                p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U) {
                    goto L_801CE564;
                }
                c.A0 = 0x3U;
                c.RA = 0x801CE300U;
                func_801C4598(c, m);
                goto L_801CE564;
                // Calls the 0x801C4578 routine with 3, advances the byte counter at +0x84 and
                // loads +0x7C from the byte table at 0x801820D8. The index is (bit 0 of +0x30) * 4
                // + (new counter & 3). With +0x30 = 1 and +0x84 going from 6 to 7, it reads
                // 0x801820D8 + 4 + 3 = 0x801820DF. The byte counter wraps at 256, which the & 3
                // hides.
                L_801CE308:
                c.A0 = 0x3U;
                c.RA = 0x801CE310U;
                Dispatcher.Call(c, m, 0x801C4578U);
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x20D8U;
                c.V1 = p.ReadU8(c.S1 + 0x84U);
                c.V0 = p.ReadU16(c.S1 + 0x30U);
                c.V1 = c.V1 + 1U;
                c.V0 = c.V0 & 0x1U;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                p.WriteU8(c.S1 + 0x84U, (u8)(c.V1 & 0xFFU));
                c.V1 = c.V1 & 0x3U;
                c.V0 = c.V0 + c.V1;
                c.V0 = p.ReadU8(c.V0 + 0x0U);
                p.WriteU8(c.S1 + 0x7CU, (u8)(c.V0 & 0xFFU));
                goto L_801CE564;
                // Sub-step dispatch on +0x2E: 0 and 1 are handled below, 2 goes to L_801CE438, and
                // any other value leaves.
                L_801CE348:
                c.V1 = p.ReadU16(c.S1 + 0x2EU);
                c.V0 = 0x1U;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 0x2 ? 1U : 0U);
                } else {
                    c.V0 = ((int)c.V1 < 0x2 ? 1U : 0U);
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto L_801CE564;
                        }
                    } else {
                        c.V0 = 0x2U;
                        if (c.V1 != c.V0) {
                            goto L_801CE564;
                        }
                        goto L_801CE438;
                    }
                    // Sub-step 0 waits until bit 0 of the result of TE1_AnimateEntity with
                    // 0x80182030 is clear.
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 0x2030U;
                    c.A1 = c.S1;
                    c.RA = 0x801CE394U;
                    TE1_AnimateEntity(c, m);
                    c.V0 = c.V0 & 0x1U;
                    if (c.V0 != 0U) {
                        goto L_801CE564;
                    }
                    // The byte at +0x80 picks the sign of +0x8 (0x20000 or 0xFFFE0000); when the
                    // low two bits of the Random_te1 result are 0, the byte is flipped first,
                    // which reverses the sign. Then +0xC becomes 0xFFFD0000, +0x50 and +0x52 are
                    // cleared, and the sub-step moves to 1.
                    c.S0 = p.ReadU8(c.S1 + 0x80U);
                    c.RA = 0x801CE3ACU;
                    Random_te1(c, m);
                    c.V0 = c.V0 & 0x3U;
                    if (c.V0 != 0U) {
                        c.V0 = c.S0 & 0xFFU;
                    } else {
                        c.V0 = c.S0 & 0xFFU;
                        c.S0 = c.S0 ^ 0x1U;
                        c.V0 = c.S0 & 0xFFU;
                    }
                    if (c.V0 != 0U) {
                        c.V0 = 0x20000U;
                    } else {
                        c.V0 = 0x20000U;
                        c.V0 = 0xFFFE0000U;
                    }
                    p.WriteU32(c.S1 + 0x8U, c.V0);
                    c.V1 = p.ReadU16(c.S1 + 0x2EU);
                    c.V0 = 0xFFFD0000U;
                    p.WriteU32(c.S1 + 0xCU, c.V0);
                    p.WriteU16(c.S1 + 0x50U, (u16)0x0U);
                    p.WriteU16(c.S1 + 0x52U, (u16)0x0U);
                    c.V1 = c.V1 + 1U;
                    p.WriteU16(c.S1 + 0x2EU, (u16)(c.V1 & 0xFFFFU));
                    goto L_801CE564;
                }
                // Sub-step 1 moves to 2, playing sound 0x646, once TE1_UnkCollisionFunc3 with
                // 0x801820E0 returns nonzero. TE1_CheckFieldCollision with 0x801820F8 and 2 runs
                // on every pass of this sub-step, including the pass that advances it.
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x20E0U;
                c.RA = 0x801CE400U;
                TE1_UnkCollisionFunc3(c, m);
                if (c.V0 != 0U) {
                    c.A0 = 0x646U;
                    c.RA = 0x801CE410U;
                    TE1_PlaySfxPositional(c, m);
                    c.V0 = p.ReadU16(c.S1 + 0x2EU);
                    c.V0 = c.V0 + 1U;
                    p.WriteU16(c.S1 + 0x2EU, (u16)(c.V0 & 0xFFFFU));
                }
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x20F8U;
                c.A1 = 0x2U;
                c.RA = 0x801CE430U;
                TE1_CheckFieldCollision(c, m);
                goto L_801CE564;
                // Sub-step 2: once the animation with 0x8018203C returns 0, calls the 0x801C4578
                // routine with 3; the sub-step itself is not changed here.
                L_801CE438:
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x203CU;
                c.A1 = c.S1;
                c.RA = 0x801CE448U;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0U) {
                    goto L_801CE564;
                }
                c.A0 = 0x3U;
                c.RA = 0x801CE458U;
                Dispatcher.Call(c, m, 0x801C4578U);
                goto L_801CE564;
                // Spawns up to nine entities, then removes this one. S5 and S5 + 0x1780
                // (0x8007D308 and 0x8007EA88) are the range passed to TE1_AllocEntity. S2 is the
                // piece index 0–8, S3 walks a halfword table from 0x801820B0, and S4 is the byte
                // offset into the halfword table at 0x801820C4.
                L_801CE460:
                c.S2 = 0x0U;
                c.S5 = 0x80080000U;
                c.S5 = c.S5 - 0x2CF8U;
                c.S4 = 0x0U;
                c.S3 = 0x80180000U;
                c.S3 = c.S3 + 0x20B0U;
                while (true) {
                    // Interrupts.Poll runs once per iteration, before each allocation.
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 0x1780U;
                    c.RA = 0x801CE484U;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // A zero address means nothing was allocated: the loop stops and the remaining
                    // pieces are skipped, but the clean-up at L_801CE540 still runs.
                    if (c.S0 == 0U) {
                        c.A0 = 0x27U;
                        goto L_801CE540;
                    }
                    c.A0 = 0x27U;
                    c.A1 = c.S0;
                    c.RA = 0x801CE498U;
                    TE1_CreateEntityFromCurrentEntity(c, m);
                    // Each piece gets its index at +0x30, a copy of this entity's +0x14, and the
                    // byte at 0x8018205C + index at +0x88.
                    c.V0 = p.ReadU16(c.S1 + 0x14U);
                    p.WriteU16(c.S0 + 0x30U, (u16)(c.S2 & 0xFFFFU));
                    p.WriteU16(c.S0 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                    c.At = 0x80180000U;
                    c.At = c.At + c.S2;
                    c.V0 = p.ReadU8(c.At + 0x205CU);
                    p.WriteU8(c.S0 + 0x88U, (u8)(c.V0 & 0xFFU));
                    // The halfword from the S3 table is subtracted from the piece's +0x2 when
                    // +0x14 is nonzero and added when it is zero, which mirrors the offset; the
                    // result wraps at 16 bits.
                    c.V0 = p.ReadU16(c.S1 + 0x14U);
                    if (c.V0 != 0U) {
                        c.V0 = p.ReadU16(c.S0 + 0x2U);
                        c.V1 = p.ReadU16(c.S3 + 0x0U);
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = p.ReadU16(c.S0 + 0x2U);
                        c.V1 = p.ReadU16(c.S3 + 0x0U);
                        c.V0 = c.V0 + c.V1;
                    }
                    p.WriteU16(c.S0 + 0x2U, (u16)(c.V0 & 0xFFFFU));
                    // The table entry is always added to +0x6. +0x8 and +0xC take words from
                    // 0x80182068 and 0x8018208C at index * 4; these two nine-word tables lie back
                    // to back (0x80182068 + 9 * 4 = 0x8018208C).
                    c.V0 = p.ReadU16(c.S0 + 0x6U);
                    c.At = 0x80180000U;
                    c.At = c.At + c.S4;
                    c.V1 = p.ReadU16(c.At + 0x20C4U);
                    c.S4 = c.S4 + 2U;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.S2 << 2;
                    p.WriteU16(c.S0 + 0x6U, (u16)(c.V0 & 0xFFFFU));
                    c.At = 0x80180000U;
                    c.At = c.At + c.V1;
                    c.V0 = p.ReadU32(c.At + 0x2068U);
                    p.WriteU32(c.S0 + 0x8U, c.V0);
                    c.At = 0x80180000U;
                    c.At = c.At + c.V1;
                    c.V0 = p.ReadU32(c.At + 0x208CU);
                    c.S2 = c.S2 + 1U;
                    p.WriteU32(c.S0 + 0xCU, c.V0);
                    // The index is incremented before this test, so the loop ends after index 8:
                    // nine pieces in all.
                    c.V0 = ((int)c.S2 < 0x9 ? 1U : 0U);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.S3 = c.S3 + 2U;
                }
                c.S3 = c.S3 + 2U;
                // Destroys the entity at S1+0xBC, then calls the code address held in the word at
                // 0x8003C6D8 (0x80040000 - 0x3928) with A0 = 0x62C, and destroys this entity last.
                L_801CE540:
                c.A0 = c.S1 + 0xBCU;
                c.RA = 0x801CE548U;
                TE1_DestroyEntity(c, m);
                c.V0 = 0x80040000U;
                c.V0 = p.ReadU32(c.V0 - 0x3928U);
                c.A0 = 0x62CU;
                c.RA = 0x801CE55CU;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801CE564U;
                TE1_DestroyEntity(c, m);
            }
            // Epilogue of the first group: every exit from those step bodies jumps here to restore
            // S0–S5 and RA and pop the 0x30-byte frame.
            L_801CE564:
            c.RA = p.ReadU32(c.SP + 0x28U);
            c.S5 = p.ReadU32(c.SP + 0x24U);
            c.S4 = p.ReadU32(c.SP + 0x20U);
            c.S3 = p.ReadU32(c.SP + 0x1CU);
            c.S2 = p.ReadU32(c.SP + 0x18U);
            c.S1 = p.ReadU32(c.SP + 0x14U);
            c.S0 = p.ReadU32(c.SP + 0x10U);
            c.SP += 0x30U;
            return;
            // Set-up step of the second group: initialises from 0x80180AB8, stores 0xFFFF at +0x10
            // and 2 at +0x12, then leaves through the second epilogue.
            L_801CE7C8:
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0xAB8U;
            c.RA = 0x801CE7D8U;
            TE1_InitializeEntity(c, m);
            c.V0 = 0xFFFFFFFFU;
            p.WriteU16(c.S1 + 0x10U, (u16)(c.V0 & 0xFFFFU));
            c.V0 = 0x2U;
            p.WriteU16(c.S1 + 0x12U, (u16)(c.V0 & 0xFFFFU));
            goto L_801CEC54;
            // Waits for bit 0 of TE1_UnkCollisionFunc3 with 0x80182144. Once it is set, the
            // sign-extended halfword at 0x80072B3E plus the sign-extended +0x2 halfword is stored
            // as a full word at +0x84; for example, -16 and 200 store 184. Then an entity is
            // created with A0 = 0x29, A1 = S1 and A2 = S1+0xBC.
            L_801CE7EC:
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x2144U;
            c.RA = 0x801CE7FCU;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x1U;
            if (c.V0 == 0U) {
                c.A0 = 0x29U;
                goto L_801CEC54;
            }
            c.A0 = 0x29U;
            c.A1 = c.S1;
            c.V0 = 0x80070000U;
            c.V0 = (u32)(s32)(s16)p.ReadU16(c.V0 + 0x2B3EU);
            c.V1 = (u32)(s32)(s16)p.ReadU16(c.S1 + 0x2U);
            c.A2 = c.S1 + 0xBCU;
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.S1 + 0x84U, c.V0);
            c.RA = 0x801CE828U;
            TE1_CreateEntityFromEntity(c, m);
            // Offset +0x140 is 0xBC + 0x84, so after the create the sum is copied into the same
            // field of the entity at S1+0xBC, and the step then advances by one.
            c.V0 = p.ReadU16(c.S1 + 0x2CU);
            c.V1 = p.ReadU32(c.S1 + 0x84U);
            c.V0 = c.V0 + 1U;
            p.WriteU32(c.S1 + 0x140U, c.V1);
            p.WriteU16(c.S1 + 0x2CU, (u16)(c.V0 & 0xFFFFU));
            goto L_801CEC54;
            // Offsets +0xBE, +0xE2 and +0x144 used from here on are +0x2, +0x26 and +0x88 of the
            // entity at S1+0xBC, which S0 holds. S2 is this entity's +0x2 minus that one's, both
            // sign-extended; a nonzero +0x144 byte first calls the 0x801C4578 routine with 3.
            L_801CE840:
            c.S0 = c.S1 + 0xBCU;
            c.V0 = (u32)(s32)(s16)p.ReadU16(c.S1 + 0x2U);
            c.V1 = (u32)(s32)(s16)p.ReadU16(c.S1 + 0xBEU);
            c.A0 = p.ReadU8(c.S1 + 0x144U);
            if (c.A0 == 0U) {
                c.S2 = c.V0 - c.V1;
            } else {
                c.S2 = c.V0 - c.V1;
                c.A0 = 0x3U;
                c.RA = 0x801CE864U;
                Dispatcher.Call(c, m, 0x801C4578U);
            }
            // S2 above 0 clears +0x14, and zero or below sets it to 1; +0x14 then picks +0x8 as
            // 0x10000 or 0xFFFF0000. Example: +0x2 values of 120 and 100 give S2 = 20, so +0x14 =
            // 0 and +0x8 = 0xFFFF0000.
            if ((int)c.S2 <= 0) {
                c.V0 = 0x1U;
            } else {
                c.V0 = 0x1U;
                p.WriteU16(c.S1 + 0x14U, (u16)0x0U);
                goto L_801CE87C;
            }
            p.WriteU16(c.S1 + 0x14U, (u16)(c.V0 & 0xFFFFU));
            L_801CE87C:
            c.V0 = p.ReadU16(c.S1 + 0x14U);
            if (c.V0 != 0U) {
                c.V0 = 0x10000U;
            } else {
                c.V0 = 0x10000U;
                c.V0 = 0xFFFF0000U;
            }
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x2154U;
            p.WriteU32(c.S1 + 0x8U, c.V0);
            c.RA = 0x801CE89CU;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x216CU;
            c.A1 = c.S1;
            c.RA = 0x801CE8ACU;
            TE1_AnimateEntity(c, m);
            // While the other entity's +0x26 still holds 0x29 the step stays; any other value
            // clears +0x8C and calls the 0x801C4578 routine with 4 at L_801CE8D8.
            c.V1 = p.ReadU16(c.S0 + 0x26U);
            c.V0 = 0x29U;
            if (c.V1 == c.V0) {
                goto L_801CEC54;
            }
            p.WriteU16(c.S1 + 0x8CU, (u16)0x0U);
            goto L_801CE8D8;
            // The same 0x29 check, on +0xE2, comes before the sub-step dispatch; V0 is left at 1
            // for the compare at L_801CE8E8.
            L_801CE8C4:
            c.V1 = p.ReadU16(c.S1 + 0xE2U);
            c.V0 = 0x29U;
            if (c.V1 == c.V0) {
                c.V0 = 0x1U;
                goto L_801CE8E8;
            }
            c.V0 = 0x1U;
            p.WriteU16(c.S1 + 0x8CU, (u16)0x0U);
            L_801CE8D8:
            c.A0 = 0x4U;
            c.RA = 0x801CE8E0U;
            Dispatcher.Call(c, m, 0x801C4578U);
            goto L_801CEC54;
            // Sub-step dispatch on +0x2E: 0 and 1 are handled below, 2 goes to L_801CE9BC, 3 to
            // L_801CE9F0, and any other value leaves.
            L_801CE8E8:
            c.V1 = p.ReadU16(c.S1 + 0x2EU);
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 0x2 ? 1U : 0U);
            } else {
                c.V0 = ((int)c.V1 < 0x2 ? 1U : 0U);
                if (c.V0 != 0U) {
                    if (c.V1 != 0U) {
                        goto L_801CEC54;
                    }
                } else {
                    c.V0 = 0x2U;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x3U;
                        goto L_801CE9BC;
                    }
                    c.V0 = 0x3U;
                    if (c.V1 != c.V0) {
                        goto L_801CEC54;
                    }
                    goto L_801CE9F0;
                }
                // Sub-step 0 applies the 0x80182154 collision data and 0x8018216C animation, then
                // sets S2 to its own +0x2 minus the other's, negated when +0x14 is nonzero. Only
                // S2 below -0x18 acts: +0x56 = 0x18, byte +0x144 = 0, +0x8C = 0x10, and
                // func_801C4598 is called with 1. Example: +0x14 = 1, own 130 and other 100 give
                // 30, negated to -30, which acts.
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x2154U;
                c.RA = 0x801CE93CU;
                TE1_UnkCollisionFunc2(c, m);
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x216CU;
                c.A1 = c.S1;
                c.RA = 0x801CE94CU;
                TE1_AnimateEntity(c, m);
                c.V0 = (u32)(s32)(s16)p.ReadU16(c.S1 + 0x2U);
                c.V1 = (u32)(s32)(s16)p.ReadU16(c.S1 + 0xBEU);
                c.A0 = p.ReadU16(c.S1 + 0x14U);
                if (c.A0 == 0U) {
                    c.S2 = c.V0 - c.V1;
                } else {
                    c.S2 = c.V0 - c.V1;
                    c.S2 = 0x0U - c.S2;
                }
                c.V0 = ((int)c.S2 < -0x18 ? 1U : 0U);
                if (c.V0 == 0U) {
                    c.A0 = 0x1U;
                    goto L_801CEC54;
                }
                c.A0 = 0x1U;
                c.V0 = 0x18U;
                p.WriteU16(c.S1 + 0x56U, (u16)(c.V0 & 0xFFFFU));
                c.V0 = 0x10U;
                p.WriteU8(c.S1 + 0x144U, (u8)(0x0U & 0xFFU));
                p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
                c.RA = 0x801CE98CU;
                func_801C4598(c, m);
                goto L_801CEC54;
            }
            // Sub-step 1 counts +0x8C down, testing the low 16 bits. At zero it stores 0xFFFE0000
            // in +0xC and joins L_801CEA44, which clears +0x8 and moves the sub-step to 2; a count
            // of 0x10 takes 16 passes.
            c.V0 = p.ReadU16(c.S1 + 0x8CU);
            c.V0 = c.V0 - 1U;
            p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) {
                c.V0 = 0xFFFE0000U;
                goto L_801CEC54;
            }
            c.V0 = 0xFFFE0000U;
            c.V1 = p.ReadU16(c.S1 + 0x2EU);
            p.WriteU32(c.S1 + 0xCU, c.V0);
            goto L_801CEA44;
            // Sub-step 2 waits for bit 0 of TE1_UnkCollisionFunc3 with 0x80182144, then reloads
            // +0x8C with 0x10 and moves to sub-step 3.
            L_801CE9BC:
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x2144U;
            c.RA = 0x801CE9CCU;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x1U;
            if (c.V0 == 0U) {
                c.V1 = 0x10U;
                goto L_801CEC54;
            }
            c.V1 = 0x10U;
            c.V0 = p.ReadU16(c.S1 + 0x2EU);
            p.WriteU16(c.S1 + 0x8CU, (u16)(c.V1 & 0xFFFFU));
            c.V0 = c.V0 + 1U;
            p.WriteU16(c.S1 + 0x2EU, (u16)(c.V0 & 0xFFFFU));
            goto L_801CEC54;
            // Sub-step 3 counts +0x8C down and, on reaching zero, calls the 0x801C4578 routine
            // with 2.
            L_801CE9F0:
            c.V0 = p.ReadU16(c.S1 + 0x8CU);
            c.V0 = c.V0 - 1U;
            p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) {
                goto L_801CEC54;
            }
            c.A0 = 0x2U;
            c.RA = 0x801CEA10U;
            Dispatcher.Call(c, m, 0x801C4578U);
            goto L_801CEC54;
            // Sub-step 0 stores 0xFFFC0000 in +0xC, then shares L_801CEA44 with the path above,
            // which clears +0x8 and adds one to the sub-step value just read into V1. Sub-step 1
            // goes to L_801CEA54, and any other value leaves.
            L_801CEA18:
            c.V1 = p.ReadU16(c.S1 + 0x2EU);
            if (c.V1 == 0U) {
                c.V0 = 0x1U;
            } else {
                c.V0 = 0x1U;
                if (c.V1 != c.V0) {
                    goto L_801CEC54;
                }
                goto L_801CEA54;
            }
            c.V1 = p.ReadU16(c.S1 + 0x2EU);
            c.V0 = 0xFFFC0000U;
            p.WriteU32(c.S1 + 0xCU, c.V0);
            L_801CEA44:
            p.WriteU32(c.S1 + 0x8U, 0x0U);
            c.V1 = c.V1 + 1U;
            p.WriteU16(c.S1 + 0x2EU, (u16)(c.V1 & 0xFFFFU));
            goto L_801CEC54;
            // Sub-step 1 animates with 0x8018217C and waits for bit 0 of TE1_UnkCollisionFunc3.
            // Each hit plays sound 0x646 and adds 1 to +0x8C, which is then tested as a signed
            // 16-bit value. Below 3, the sub-step drops back to 0 for another round; at 3 or more,
            // the 0x801C4578 routine is called with 5. Example: +0x8C at 1 becomes 2, so sub-step
            // 0 runs again.
            L_801CEA54:
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x217CU;
            c.A1 = c.S1;
            c.RA = 0x801CEA64U;
            TE1_AnimateEntity(c, m);
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x2144U;
            c.RA = 0x801CEA74U;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x1U;
            if (c.V0 == 0U) {
                goto L_801CEC54;
            }
            c.A0 = 0x646U;
            c.RA = 0x801CEA88U;
            TE1_PlaySfxPositional(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x8CU);
            c.V0 = c.V0 + 1U;
            p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
            c.V0 = c.V0 << 16;
            c.V0 = (u32)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x3 ? 1U : 0U);
            if (c.V0 == 0U) {
                c.A0 = 0x5U;
                c.RA = 0x801CEAB4U;
                Dispatcher.Call(c, m, 0x801C4578U);
                goto L_801CEC54;
            }
            c.V0 = p.ReadU16(c.S1 + 0x2EU);
            c.V0 = c.V0 - 1U;
            p.WriteU16(c.S1 + 0x2EU, (u16)(c.V0 & 0xFFFFU));
            goto L_801CEC54;
            // Sub-step 0 rolls a countdown of (Random_te1 & 0x3F) + 0x40, which is 64 to 127, sets
            // +0x14 from bit 0 of a second roll and moves to sub-step 1; the movement below also
            // runs on that same pass.
            L_801CEAD0:
            c.V0 = p.ReadU16(c.S1 + 0x2EU);
            if (c.V0 == 0U) {
                c.RA = 0x801CEAE8U;
                Random_te1(c, m);
                c.V0 = c.V0 & 0x3FU;
                c.V0 = c.V0 + 0x40U;
                p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
                c.RA = 0x801CEAF8U;
                Random_te1(c, m);
                c.V1 = p.ReadU16(c.S1 + 0x2EU);
                c.V0 = c.V0 & 0x1U;
                p.WriteU16(c.S1 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                c.V1 = c.V1 + 1U;
                p.WriteU16(c.S1 + 0x2EU, (u16)(c.V1 & 0xFFFFU));
            }
            // On each pass +0x14 picks +0x8 as 0x10000 or 0xFFFF0000, the same collision and
            // animation data as elsewhere in this group are applied, and +0x8C counts down. At
            // zero the sub-step resets to 0, which rolls a new count and side; a first roll of 5
            // gives 69 passes.
            c.V0 = p.ReadU16(c.S1 + 0x14U);
            if (c.V0 != 0U) {
                c.V0 = 0x10000U;
            } else {
                c.V0 = 0x10000U;
                c.V0 = 0xFFFF0000U;
            }
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x2154U;
            p.WriteU32(c.S1 + 0x8U, c.V0);
            c.RA = 0x801CEB30U;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x216CU;
            c.A1 = c.S1;
            c.RA = 0x801CEB40U;
            TE1_AnimateEntity(c, m);
            c.V0 = p.ReadU16(c.S1 + 0x8CU);
            c.V0 = c.V0 - 1U;
            p.WriteU16(c.S1 + 0x8CU, (u16)(c.V0 & 0xFFFFU));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0U) {
                goto L_801CEC54;
            }
            p.WriteU16(c.S1 + 0x2EU, (u16)0x0U);
            goto L_801CEC54;
            // Works like the nine-piece loop, but creates entities with A0 = 0x2A for indices 1 to
            // 5 (S2 starts at 1 and stops at 6). The tables at 0x80182198, 0x801821A0, 0x801821BC
            // and 0x801821E8 are therefore read from their second entry on, S3 starts at
            // 0x801821DA, and the byte goes to +0x8A instead of +0x88.
            L_801CEB64:
            c.S2 = 0x1U;
            c.S5 = 0x80080000U;
            c.S5 = c.S5 - 0x2CF8U;
            c.S4 = 0x2U;
            c.S3 = 0x80180000U;
            c.S3 = c.S3 + 0x21DAU;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780U;
                c.RA = 0x801CEB88U;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                // If an allocation fails, the remaining pieces are skipped, but the sound and
                // self-destroy at L_801CEC3C still run.
                if (c.S0 == 0U) {
                    c.A0 = 0x2AU;
                    goto L_801CEC3C;
                }
                c.A0 = 0x2AU;
                c.A1 = c.S0;
                c.RA = 0x801CEB9CU;
                TE1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = p.ReadU16(c.S1 + 0x14U);
                p.WriteU16(c.S0 + 0x30U, (u16)(c.S2 & 0xFFFFU));
                p.WriteU16(c.S0 + 0x14U, (u16)(c.V0 & 0xFFFFU));
                c.At = 0x80180000U;
                c.At = c.At + c.S2;
                c.V0 = p.ReadU8(c.At + 0x2198U);
                p.WriteU8(c.S0 + 0x8AU, (u8)(c.V0 & 0xFFU));
                c.V0 = p.ReadU16(c.S1 + 0x14U);
                if (c.V0 != 0U) {
                    c.V0 = p.ReadU16(c.S0 + 0x2U);
                    c.V1 = p.ReadU16(c.S3 + 0x0U);
                    c.V0 = c.V0 - c.V1;
                } else {
                    c.V0 = p.ReadU16(c.S0 + 0x2U);
                    c.V1 = p.ReadU16(c.S3 + 0x0U);
                    c.V0 = c.V0 + c.V1;
                }
                p.WriteU16(c.S0 + 0x2U, (u16)(c.V0 & 0xFFFFU));
                c.V0 = p.ReadU16(c.S0 + 0x6U);
                c.At = 0x80180000U;
                c.At = c.At + c.S4;
                c.V1 = p.ReadU16(c.At + 0x21E8U);
                c.S4 = c.S4 + 2U;
                c.V0 = c.V0 + c.V1;
                c.V1 = c.S2 << 2;
                p.WriteU16(c.S0 + 0x6U, (u16)(c.V0 & 0xFFFFU));
                c.At = 0x80180000U;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU32(c.At + 0x21A0U);
                p.WriteU32(c.S0 + 0x8U, c.V0);
                c.At = 0x80180000U;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU32(c.At + 0x21BCU);
                c.S2 = c.S2 + 1U;
                p.WriteU32(c.S0 + 0xCU, c.V0);
                // S2 is incremented before this test, so five pieces are made, with indices 1
                // through 5.
                c.V0 = ((int)c.S2 < 0x6 ? 1U : 0U);
                if (c.V0 == 0U) {
                    break;
                }
                c.S3 = c.S3 + 2U;
            }
            c.S3 = c.S3 + 2U;
            // Plays sound 0x62D and destroys this entity; unlike the first group's spawning step,
            // it does not destroy the entity at S1+0xBC.
            L_801CEC3C:
            c.A0 = 0x62DU;
            c.RA = 0x801CEC4CU;
            TE1_PlaySfxPositional(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CEC54U;
            TE1_DestroyEntity(c, m);
            // Epilogue of the second group, the same as the first: it restores the registers saved
            // at entry and pops the frame.
            L_801CEC54:
            c.RA = p.ReadU32(c.SP + 0x28U);
            c.S5 = p.ReadU32(c.SP + 0x24U);
            c.S4 = p.ReadU32(c.SP + 0x20U);
            c.S3 = p.ReadU32(c.SP + 0x1CU);
            c.S2 = p.ReadU32(c.SP + 0x18U);
            c.S1 = p.ReadU32(c.SP + 0x14U);
            c.S0 = p.ReadU32(c.SP + 0x10U);
            c.SP += 0x30U;
            return;
        }
    };
};
