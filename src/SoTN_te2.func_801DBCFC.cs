using System;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_te2 {
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DBCFC(CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // The entity address arrives in A0 and stays in S1 throughout. S0–S3 and RA are saved
            // in a 48-byte frame and restored at L33.
            var a = (PSMemory)(object)m;
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S3);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 24u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 &= 1u;
            // For odd states only, 24 (the state handled at L18) is passed when either low bit of
            // the byte at +72 is set.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.S1 + 72u);
                c.V0 &= 3u;
                if (c.V0 != 0u) {
                    c.A0 = 24u;
                    c.RA = 0x801DBD48u;
                    func_801C6BEC(c, m);
                }
            }
            // This check runs after the one above, so when both hold, 32 is passed last. The
            // unsigned < 32 excludes 32 itself and 255.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 &= 256u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (c.V0 < 32u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = 32u;
                    c.RA = 0x801DBD78u;
                    func_801C6BEC(c, m);
                }
            }
            c.A1 = a.ReadU16(c.S1 + 44u);
            c.A0 = 0x801C0000u;
            c.A0 += 5344u;
            c.RA = 0x801DBD8Cu;
            SoTN_main.FntPrint(c, m);
            // This compare tree branches on the state at +44. States 0, 1, 2, 3, 5, 6, 8, 12, 14,
            // 16, 18, 24, 32 and 255 have handlers. State 10 lands in the empty branch and runs
            // the block after this if/else. Any other value only refreshes the hitbox at L32.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 10u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 11) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 11) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.A0 = 3u;
                } else {
                    c.A0 = 3u;
                    if (c.V1 == c.A0) { c.V0 = ((int)c.V1 < 4) ? 1u : 0u; goto L3; }
                    c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 2) ? 1u : 0u; goto L1; }
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        if (c.V0 == 0u) goto L2;
                        if (c.V1 != 0u) goto L32;
                        goto L0;
                    }
                    c.V0 = 6u;
                    if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 7) ? 1u : 0u; goto L6; }
                    c.V0 = ((int)c.V1 < 7) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = 5u;
                    } else {
                        c.V0 = 5u;
                        if (c.V1 != c.V0) goto L32;
                        goto L5;
                    }
                    c.V0 = 8u;
                    if (c.V1 == c.V0) { c.V0 = 1u; goto L14; }
                    c.V0 = 1u;
                    goto L32;
                }
                c.V0 = 18u;
                if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 19) ? 1u : 0u; goto L19; }
                c.V0 = ((int)c.V1 < 19) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 14u;
                } else {
                    c.V0 = 14u;
                    if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 15) ? 1u : 0u; goto L12; }
                    c.V0 = ((int)c.V1 < 15) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = 12u;
                    } else {
                        c.V0 = 12u;
                        if (c.V1 != c.V0) goto L32;
                        goto L11;
                    }
                    c.V0 = 16u;
                    if (c.V1 != c.V0) goto L32;
                    goto L13;
                }
                c.V0 = 32u;
                if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 33) ? 1u : 0u; goto L23; }
                c.V0 = ((int)c.V1 < 33) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 24u;
                } else {
                    c.V0 = 24u;
                    if (c.V1 != c.V0) goto L32;
                    goto L18;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) goto L32;
                goto L31;
                // State 0 has no jump at its end and falls into L1, so the state-1 test also runs
                // on this frame. The type-61 child goes at S1 + 188, the address destroyed at L30.
                L0:
                c.A0 = 0x80180000u;
                c.A0 += 2812u;
                c.RA = 0x801DBE9Cu;
                TE2_InitializeEntity(c, m);
                c.A0 = 61u;
                c.A1 = c.S1 + 188u;
                c.RA = 0x801DBEA8u;
                TE2_CreateEntityFromCurrentEntity(c, m);
                L1:
                c.A0 = 0x80180000u;
                c.A0 += 12972u;
                c.RA = 0x801DBEB8u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61ACu);
                c.V0 &= 1u;
                if (c.V0 == 0u) goto L32;
                c.A0 = 2u;
                c.RA = 0x801DBECCu;
                func_801C6BEC(c, m);
                goto L32;
                L2:
                c.A0 = 0x80180000u;
                c.A0 += 13008u;
                c.A1 = c.S1;
                c.RA = 0x801DBEE4u;
                TE2_AnimateEntity(c, m);
                c.RA = 0x801DBEECu;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = ((int)c.V0 < 104) ? 1u : 0u;
                if (c.V0 != 0u) goto L22;
                goto L32;
                // On the first frame of state 3, +130 is set to 32 only when it is already zero,
                // so a nonzero count left over from before carries on.
                L3:
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 130u);
                    if (c.V0 == 0u) {
                        c.V0 = 32u;
                        a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V0 += 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 0x80180000u;
                c.A0 += 13008u;
                c.A1 = c.S1;
                c.RA = 0x801DBF48u;
                TE2_AnimateEntity(c, m);
                c.RA = 0x801DBF50u;
                TE2_GetSideToPlayer(c, m);
                // +20 is bit 0 of TE2_GetSideToPlayer inverted, so it is 0 or 1. States 5 and 16
                // use the same mapping.
                c.V0 &= 1u;
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 130u);
                c.V0 ^= 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                if (c.V1 == 0u) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 -= 1u;
                    a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    // Only the low 16 bits are tested, matching the u16 store. A count already at
                    // zero passes 5 without a decrement. Otherwise 5 is passed on the frame the
                    // count reaches zero, the 32nd frame after a fresh start.
                    c.V0 <<= 16;
                    if (c.V0 != 0u) goto L4;
                }
                c.A0 = 5u;
                c.RA = 0x801DBF84u;
                func_801C6BEC(c, m);
                L4:
                c.S0 = 0x80070000u;
                c.S0 += 11912u;
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.S2 = 0x80070000u;
                c.S2 = a.ReadU32(c.S2 + 11920u);
                if (c.V1 != 0u) {
                    c.S2 = 0u - c.S2;
                }
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU16(c.V0 + 11932u);
                if (c.V1 != c.V0) goto L32;
                c.RA = 0x801DBFC0u;
                TE2_GetDistanceToPlayerX(c, m);
                // An X distance from 73 to 95, together with bit 1024 of the word at 0x800729E0
                // and a positive S2, passes 16.
                c.V0 = ((int)c.V0 < 73) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.RA = 0x801DBFD4u;
                    TE2_GetDistanceToPlayerX(c, m);
                    c.V0 = ((int)c.V0 < 96) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = 0x80070000u;
                        c.V0 = a.ReadU32(c.V0 + 10720u);
                        c.V0 &= 1024u;
                        if (c.V0 != 0u && (int)c.S2 > 0) {
                            c.A0 = 16u;
                            c.RA = 0x801DC008u;
                            func_801C6BEC(c, m);
                        }
                    }
                }
                // This check runs even after 16 was just passed, so 14 can follow in the same
                // frame.
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = a.ReadU16(c.S0 + 20u);
                if (c.V1 != c.V0) goto L32;
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 + 10720u);
                c.V0 &= 2048u;
                if (c.V0 == 0u) goto L32;
                c.A0 = 14u;
                c.RA = 0x801DC03Cu;
                func_801C6BEC(c, m);
                goto L32;
                L5:
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.RA = 0x801DC05Cu;
                    TE2_GetSideToPlayer(c, m);
                    c.V0 &= 1u;
                    c.V0 ^= 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 32u;
                    a.WriteU8(c.S1 + 140u, (byte)0u);
                    a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    c.V0 += 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 0x80180000u;
                c.A0 += 12988u;
                c.A1 = c.S1;
                c.RA = 0x801DC090u;
                TE2_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.RA = 0x801DC0A0u;
                    TE2_GetSideToPlayer(c, m);
                    c.V0 &= 1u;
                    c.V0 ^= 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                }
                // X velocity at +8 is +32768 when +20 differs from +140 and -32768 when they
                // match, so setting +140 reverses the direction. It uses +140 as the previous
                // frame left it, because the distance tests below only take effect next frame.
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = a.ReadU8(c.S1 + 140u);
                if (c.V1 != c.V0) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    c.V0 = 4294934528u;
                }
                c.A0 = 0x80180000u;
                c.A0 += 12964u;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 0x801DC0D4u;
                TE2_UnkCollisionFunc2(c, m);
                c.RA = 0x801DC0DCu;
                TE2_GetDistanceToPlayerX(c, m);
                // +140 is set below 48 and cleared at 113 or more, and keeps its value in between.
                // Once set, it stays set until the player is at least 113 away.
                c.V0 = ((int)c.V0 < 113) ? 1u : 0u;
                if (c.V0 == 0u) {
                    a.WriteU8(c.S1 + 140u, (byte)0u);
                }
                c.RA = 0x801DC0F4u;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = ((int)c.V0 < 48) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8(c.S1 + 140u, (byte)c.V0);
                }
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 -= 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0u) goto L32;
                c.A0 = 6u;
                c.RA = 0x801DC128u;
                func_801C6BEC(c, m);
                goto L32;
                // Sub-step 0 sets a 32-frame wait and +86 to 1, sub-step 1 counts the wait down,
                // and sub-step 2 picks the next state. Higher sub-steps do nothing.
                L6:
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) { c.V0 = 32u; goto L7; }
                        c.V0 = 32u;
                        goto L32;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto L32;
                    goto L8;
                    L7:
                    a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 1u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                    goto L29;
                }
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 -= 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0u) goto L32;
                goto L28;
                L8:
                c.RA = 0x801DC1ACu;
                TE2_GetDistanceToPlayerX(c, m);
                // With X distance below 72 and +20 equal to the u16 at S0 + 20, 16 is passed when
                // the low two random bits are zero (one value in four), otherwise 10. Below 72
                // with a different +20, 8 takes that one value in four, otherwise 16. At 72 or
                // more, 16 takes one of the eight values of the low three bits, otherwise 8.
                c.V0 = ((int)c.V0 < 72) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V1 = a.ReadU16(c.S1 + 20u);
                    c.V0 = 0x80070000u;
                    c.V0 = a.ReadU16(c.V0 + 11932u);
                    if (c.V1 == c.V0) {
                        c.RA = 0x801DC1D8u;
                        Random_te2(c, m);
                        c.V0 &= 3u;
                        if (c.V0 == 0u) goto L9;
                        c.A0 = 10u;
                        c.RA = 0x801DC1ECu;
                        func_801C6BEC(c, m);
                        goto L32;
                    }
                    c.RA = 0x801DC1FCu;
                    Random_te2(c, m);
                    c.V0 &= 3u;
                    if (c.V0 != 0u) goto L9;
                } else {
                    c.RA = 0x801DC218u;
                    Random_te2(c, m);
                    c.V0 &= 7u;
                    if (c.V0 == 0u) goto L9;
                }
                c.A0 = 8u;
                c.RA = 0x801DC22Cu;
                func_801C6BEC(c, m);
                goto L32;
                L9:
                c.A0 = 16u;
                c.RA = 0x801DC23Cu;
                func_801C6BEC(c, m);
                goto L32;
            }
            // Sub-step 0 animates until the animation returns zero. Sub-step 1 starts a 64-frame
            // count and falls into sub-step 2 on the same frame.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) goto L32;
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto L32;
                    goto L10;
                }
                c.A0 = 0x80180000u;
                c.A0 += 13056u;
                c.A1 = c.S1;
                c.RA = 0x801DC290u;
                TE2_AnimateEntity(c, m);
                if (c.V0 != 0u) goto L32;
                goto L28;
            }
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 64u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 += 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L10:
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 &= 3u;
            if (c.V0 == 0u) {
                c.A0 = 0x80080000u;
                c.A0 -= 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801DC2DCu;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 63u;
                } else {
                    c.A0 = 63u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801DC2F4u;
                    TE2_CreateEntityFromEntity(c, m);
                    // The child is moved 32 along X (added when +20 is nonzero, subtracted
                    // otherwise) and gets 4 off its +6. Its +30 becomes 0xFB00, which is -1280 as
                    // signed 16-bit, and its +36 is one above this entity's.
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V0 += 32u;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V0 -= 32u;
                    }
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V0 -= 4u;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 20u);
                    c.V0 = 4294966016u;
                    a.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S1 + 36u);
                    c.V0 += 1u;
                    a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
            }
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 -= 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) goto L32;
            goto L22;
            L11:
            c.A0 = 0x80180000u;
            c.A0 += 13076u;
            c.A1 = c.S1;
            c.RA = 0x801DC384u;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 0x801DC394u;
                func_801C6BEC(c, m);
            }
            // This test comes after the animation-end call and runs on every frame on which +80
            // reads 8. Each such frame starts another burst.
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                c.S2 = 0u;
                goto L32;
            }
            c.S2 = 0u;
            c.S3 = 0x80080000u;
            c.S3 -= 11512u;
            c.A0 = c.S3;
            // There are eight attempts of type 62, numbered 0 to 7 in each child's +48 and placed
            // 40 further along +6. A failed allocation skips that number without retrying, so the
            // numbers can have gaps.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016u;
                c.RA = 0x801DC3B8u;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 62u;
                } else {
                    c.A0 = 62u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801DC3D0u;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V0 += 40u;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 48u, (ushort)c.S2);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                c.S2 += 1u;
                c.V0 = ((int)c.S2 < 8) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            goto L32;
            L12:
            c.A0 = 0x80180000u;
            c.A0 += 13108u;
            c.A1 = c.S1;
            c.RA = 0x801DC414u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) goto L32;
            goto L22;
            L13:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                a.WriteU32(c.S1 + 8u, 0u);
                a.WriteU32(c.S1 + 12u, 0u);
                c.RA = 0x801DC440u;
                TE2_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 ^= 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V1 += 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            c.A0 = 0x80180000u;
            c.A0 += 12964u;
            c.RA = 0x801DC468u;
            TE2_UnkCollisionFunc2(c, m);
            c.A0 = 0x80180000u;
            c.A0 += 13120u;
            c.A1 = c.S1;
            c.RA = 0x801DC478u;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.A0 = 3u;
                c.RA = 0x801DC488u;
                func_801C6BEC(c, m);
            }
            // X velocity loses a sixteenth each frame, rounded toward zero. For example, 262144
            // becomes 245760, and -100 becomes -94 because (-100 + 15) >> 4 is -6.
            c.V1 = a.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V1 - c.V0;
            c.V1 = a.ReadU32(c.S1 + 80u);
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 7u;
            if (c.V1 != c.V0) goto L32;
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u) {
                c.V0 = 262144u;
            } else {
                c.V0 = 262144u;
                a.WriteU32(c.S1 + 8u, c.V0);
                goto L32;
            }
            c.V0 = 4294705152u;
            a.WriteU32(c.S1 + 8u, c.V0);
            goto L32;
            // V0 is 1 on entry, so the first test matches sub-step 1, which skips the launch and
            // only continues the animation.
            L14:
            c.V1 = a.ReadU16(c.S1 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) { c.V0 = 4294574080u; goto L15; }
                    c.V0 = 4294574080u;
                    goto L32;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) goto L16;
                // A0 still holds 3 from the state compare tree above, so this test selects
                // sub-step 3. Any A0 write added between there and here changes which sub-step
                // reaches L17.
                if (c.V1 != c.A0) goto L32;
                goto L17;
                // This sets Y velocity to -393216 and X velocity to about ±163840. With +20 at 0,
                // -196608 | 32768 gives -163840; with +20 nonzero, 131072 | 32768 gives 163840.
                // The sub-step advances and the same frame continues into the animation below.
                L15:
                c.V1 = a.ReadU16(c.S1 + 20u);
                a.WriteU32(c.S1 + 12u, c.V0);
                if (c.V1 == 0u) {
                    c.V0 = 4294770688u;
                } else {
                    c.V0 = 4294770688u;
                    c.V0 = 131072u;
                }
                c.V0 |= 32768u;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 += 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 += 13024u;
            c.A1 = c.S1;
            c.RA = 0x801DC55Cu;
            TE2_AnimateEntity(c, m);
            c.A0 = 0x80180000u;
            c.A0 += 12972u;
            c.RA = 0x801DC56Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61ACu);
            // Once Y velocity turns positive, func_801C6C0C receives 2. The dispatcher result is
            // not tested here.
            c.V0 = a.ReadU32(c.S1 + 12u);
            if ((int)c.V0 <= 0) goto L32;
            c.A0 = 2u;
            c.RA = 0x801DC584u;
            func_801C6C0C(c, m);
            goto L32;
            L16:
            c.A0 = 0x80180000u;
            c.A0 += 13040u;
            c.A1 = c.S1;
            c.RA = 0x801DC59Cu;
            TE2_AnimateEntity(c, m);
            c.A0 = 0x80180000u;
            c.A0 += 12972u;
            c.RA = 0x801DC5ACu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61ACu);
            c.V0 &= 1u;
            if (c.V0 == 0u) { c.V1 = 32u; goto L32; }
            c.V1 = 32u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            goto L29;
            L17:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 -= 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) goto L32;
            goto L22;
            L18:
            c.A0 = 0x80180000u;
            c.A0 += 13140u;
            c.A1 = c.S1;
            c.RA = 0x801DC5F8u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) goto L32;
            goto L22;
            // Sub-step 0 sets +86 to 43, sub-step 1 flips +20, and sub-step 2 sets +86 to 1 and
            // passes 3. The sub-step advances by one per frame.
            L19:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) { c.V1 = 43u; goto L20; }
                    c.V1 = 43u;
                    goto L32;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) { c.V0 = 1u; goto L21; }
                c.V0 = 1u;
                goto L32;
                L20:
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                goto L29;
            }
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = a.ReadU16(c.S1 + 20u);
            c.V1 += 1u;
            c.V0 ^= 1u;
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            goto L32;
            L21:
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            L22:
            c.A0 = 3u;
            c.RA = 0x801DC678u;
            func_801C6BEC(c, m);
            goto L32;
            // The unsigned < 5 test sends negative and large sub-steps to L32. The table word at
            // 0x801C1500 + 4 × sub-step is matched against the handler addresses below. Any other
            // address goes to Dispatcher.Call and returns from here.
            L23:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L32; }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At + 5376u);
            uint target = c.V0;
            if (target <= 0x801DC6C4u) {
                if (target == 0x801DC6ACu) goto L24;
                if (target == 0x801DC6C4u) goto L25;
            } else {
                if (target == 0x801DC6F8u) goto L26;
                if (target == 0x801DC724u) goto L27;
                if (target == 0x801DC804u) goto L30;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // This clears +60 and both velocities, advances the sub-step, and runs L25 on the same
            // frame.
            L24:
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 60u, (ushort)0u);
            a.WriteU32(c.S1 + 8u, 0u);
            a.WriteU32(c.S1 + 12u, 0u);
            c.V0 += 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            L25:
            c.A0 = 0x80180000u;
            c.A0 += 12972u;
            c.RA = 0x801DC6D4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61ACu);
            c.V0 &= 1u;
            if (c.V0 == 0u) { c.V0 = 4294967280u; goto L32; }
            c.V0 = 4294967280u;
            c.V1 = a.ReadU16(c.S1 + 46u);
            a.WriteU32(c.S1 + 132u, c.V0);
            a.WriteU16(c.S1 + 128u, (ushort)0u);
            c.V1 += 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            goto L32;
            L26:
            c.A0 = 0x80180000u;
            c.A0 += 13148u;
            c.A1 = c.S1;
            c.RA = 0x801DC708u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            // The mask keeps +128 at 0 or 1 while this animation runs, so L27 spawns on every
            // other frame. The count toward 33 only builds once in sub-step 3.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 &= 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            // On odd +128, a type-69 child is offset +132 in X and 32 along +6, with +48 = |+132|
            // + (+128 >> 1). For example, -8 and 5 give 8 + 2 = 10.
            L27:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 &= 1u;
            if (c.V0 != 0u) {
                c.A0 = 0x80080000u;
                c.A0 -= 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801DC748u;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 69u;
                } else {
                    c.A0 = 69u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801DC760u;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.A0 = a.ReadU16(c.S1 + 132u);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 += c.A0;
                    c.V1 += 32u;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S1 + 36u);
                    c.V0 += 1u;
                    a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S1 + 132u);
                    c.V0 = a.ReadU16(c.S1 + 128u);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 17);
                    c.V1 += c.V0;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                }
                // +132 steps by 8 on every odd frame, whether or not the allocation worked, and
                // wraps to -16 once above 16: -16, -8, 0, 8, 16, -16.
                c.V0 = a.ReadU32(c.S1 + 132u);
                c.V0 += 8u;
                a.WriteU32(c.S1 + 132u, c.V0);
                c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 4294967280u;
                } else {
                    c.V0 = 4294967280u;
                    a.WriteU32(c.S1 + 132u, c.V0);
                }
            }
            // +128 goes up by one every frame. The sub-step advances on a frame where the value
            // before the increment, read as signed 16-bit, is 33 or more.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V1 = c.V0 + 1u;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
            if (c.V0 != 0u) {
                a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                goto L32;
            }
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            L28:
            c.V0 = a.ReadU16(c.S1 + 46u);
            L29:
            c.V0 += 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L32;
            // This destroys this entity and the one at +188, then jumps to L33, so no hitbox
            // fields are written after the destroy calls.
            L30:
            c.A0 = c.S1;
            c.RA = 0x801DC80Cu;
            TE2_DestroyEntity(c, m);
            c.A0 = c.S1 + 188u;
            c.RA = 0x801DC814u;
            TE2_DestroyEntity(c, m);
            goto L33;
            // State 255 steps +86 by hand: bit 128 of the u16 at 0x80096F48 raises it and bit 32
            // lowers it. +48 and +46 latch those bits, so holding one moves +86 only once until
            // the bit clears.
            L31:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.A0 = 0x801C0000u;
            c.A0 += 5360u;
            c.RA = 0x801DC830u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 &= 128u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) goto L32;
                c.V0 = a.ReadU16(c.S1 + 86u);
                c.V1 = a.ReadU16(c.S1 + 48u);
                c.V0 += 1u;
                c.V1 |= 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                a.WriteU16(c.S1 + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 48u, (ushort)0u);
            }
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 &= 32u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S1 + 86u);
                    c.V1 = a.ReadU16(c.S1 + 46u);
                    c.V0 -= 1u;
                    c.V1 |= 1u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
            } else {
                a.WriteU16(c.S1 + 46u, (ushort)0u);
            }
            // The byte at 0x80183404 + (signed +86) picks a 4-byte entry at 0x801833A8. Its first
            // two bytes are sign-extended into +16 and +18, and the last two are copied into +70
            // and +71. For example, index 2 reads the entry at 0x801833B0, and a byte of 0xF8
            // stores -8.
            L32:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.At = 0x80180000u;
            c.At += c.V0;
            c.V0 = a.ReadU8(c.At + 13316u);
            c.V1 = 0x80180000u;
            c.V1 += 13224u;
            c.V0 <<= 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 += 1u;
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            c.V1 += 1u;
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = a.ReadU8(c.V1 + 1u);
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            L33:
            c.RA = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP += 48u;
        }
#endif
    }
}
