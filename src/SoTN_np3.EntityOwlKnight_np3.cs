/*
 * Advances a step-driven state machine for the entity record whose address arrives in A0 and stays
 * in S1 for the whole call. Every field is reached through PSMemory at fixed offsets from that
 * address, and some offsets are negative, which lands them in the memory from S1 - 0xBC upward.
 * Bits 0x8 of +0x80 and 0x100 of +0x34 are checked first and may request a step. The step halfword
 * at +0x2C then picks a case through a jump table, and one case picks again by the substep at
 * +0x2E. The cases animate, adjust the word at +0x8 and request steps through SetStep_np3 or
 * SetSubStep_np3; all but the destroying case then run a shared tail that copies a table record
 * into +0x10, +0x12, +0x46 and +0x47.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_np3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOwlKnight_np3(CpuContext c, IMemory m) {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // before any state changes.
            var ps = (PSMemory)m;
            // Stack frame of 0x30 bytes: 0x20 to 0x2C hold saved registers, and 0x10 to 0x18 carry
            // the fifth to seventh arguments for EntityGreyPuffSpawner_np3, the slots the MIPS o32
            // convention places above the four register arguments.
            c.SP -= 0x30u;
            ps.WriteU32(c.SP + 0x24, c.S1);
            // S1 is callee-saved, so the entity address survives every helper call below, while A0
            // is reused for arguments.
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x2C, c.RA);
            ps.WriteU32(c.SP + 0x28, c.S2);
            ps.WriteU32(c.SP + 0x20, c.S0);
            // When bit 0x8 of +0x80 is set and bit 0x100 of +0x34 is clear, SetStep_np3 gets 0xD
            // and bit 0x8 is cleared; the XOR clears it only because it was just seen set. With
            // both bits set, control goes straight to L_Hit.
            c.V0 = ps.ReadU16(c.S1 + 0x80);
            c.V0 &= 0x8u;
            if (c.V0 == 0) goto L_CheckHit;
            c.V0 = ps.ReadU32(c.S1 + 0x34);
            c.V0 &= 0x100u;
            if (c.V0 != 0) goto L_Hit;
            c.A0 = 0xDu;
            c.RA = 0x801CC328;
            SetStep_np3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x80);
            c.V0 ^= 0x8u;
            ps.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
        L_CheckHit:
            c.V0 = ps.ReadU32(c.S1 + 0x34);
            c.V0 &= 0x100u;
            if (c.V0 == 0) goto L_Step;
        L_Hit:
            c.V0 = ps.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V0 < 0x11u ? 1 : 0);
            if (c.V0 == 0) goto L_Step;
            // S1 + 0xBC is the address the setup case passes to CreateEntityFromEntity_np3, and
            // here it goes to DestroyEntity_np3.
            c.A0 = c.S1 + 0xBC;
            c.RA = 0x801CC368;
            DestroyEntity_np3(c, m);
            // No call sits between this load and PlaySfxPositional_np3, so A0 still holds 0x795
            // there. S1 - 0x3C is offset 0x80 counted from S1 - 0xBC; bit 0x20 is set there, +0x3C
            // gets 0 and +0x82 gets 0x60.
            c.A0 = 0x795u;
            c.V0 = ps.ReadU16(c.S1 - 0x3Cu);
            c.V1 = 0x60u;
            ps.WriteU16(c.S1 + 0x3C, (ushort)(0));
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V1));
            c.V0 |= 0x20u;
            ps.WriteU16(c.S1 - 0x3Cu, (ushort)(c.V0));
            c.RA = 0x801CC388;
            PlaySfxPositional_np3(c, m);
            c.A0 = 0x11u;
            c.RA = 0x801CC390;
            SetStep_np3(c, m);
        L_Step:
            c.V1 = ps.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V1 < 0x21u ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_0x801CD4B4;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At += c.V0;
            c.V0 = ps.ReadU32(c.At + 0x214C);
            // A table word that matches no label goes to Dispatcher.Call, and the method returns
            // right after it.
            switch (c.V0) {
                case 0x801CC3BC: goto L_0x801CC3BC;
                case 0x801CC408: goto L_0x801CC408;
                case 0x801CC42C: goto L_0x801CC42C;
                case 0x801CC4D8: goto L_0x801CC4D8;
                case 0x801CC580: goto L_0x801CC580;
                case 0x801CC5BC: goto L_0x801CC5BC;
                case 0x801CC630: goto L_0x801CC630;
                case 0x801CC6DC: goto L_0x801CC6DC;
                case 0x801CC724: goto L_0x801CC724;
                case 0x801CC888: goto L_0x801CC888;
                case 0x801CC950: goto L_0x801CC950;
                case 0x801CCB4C: goto L_0x801CCB4C;
                case 0x801CCD4C: goto L_0x801CCD4C;
                case 0x801CCE3C: goto L_0x801CCE3C;
                case 0x801CD128: goto L_0x801CD128;
                case 0x801CD178: goto L_0x801CD178;
                case 0x801CD320: goto L_0x801CD320;
                case 0x801CD3E0: goto L_0x801CD3E0;
                case 0x801CD410: goto L_0x801CD410;
                case 0x801CD4B4: goto L_0x801CD4B4;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L_0x801CC3BC:
            c.A0 = 0x80180000u;
            c.A0 += 0xB14u;
            c.RA = 0x801CC3CC;
            InitializeEntity_np3(c, m);
            c.A0 = 0x46u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBC;
            c.RA = 0x801CC3DC;
            CreateEntityFromEntity_np3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x24);
            c.V1 = 0xFFFFFFFFu;
            ps.WriteU16(c.S1 + 0x10, (ushort)(c.V1));
            c.V0 -= 0x2u;
            ps.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
            c.RA = 0x801CC3F4;
            // GetSideToPlayer_np3's low bit is inverted before it is stored at +0x14, so 0 becomes
            // 1 and 1 becomes 0. The same value goes to offset 0x14 counted from S1 - 0xBC. Many
            // cases below repeat this pattern.
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V0 ^= 0x1u;
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            ps.WriteU16(c.S1 - 0xA8u, (ushort)(c.V0));
            goto L_0x801CD4B4;
        L_0x801CC408:
            c.A0 = 0x80180000u;
            c.A0 += 0x2758u;
            c.RA = 0x801CC418;
            UnkCollisionFunc3_np3(c, m);
            c.V0 &= 0x1u;
            if (c.V0 != 0) goto L_SetStep2;
            goto L_0x801CD4B4;
        L_0x801CC42C:
            c.A0 = 0x80180000u;
            c.A0 += 0x2770u;
            c.A1 = c.S1;
            c.RA = 0x801CC43C;
            AnimateEntity_np3(c, m);
            c.RA = 0x801CC444;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V1 = ps.ReadU16(c.S1 + 0x2E);
            c.V0 ^= 0x1u;
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            ps.WriteU16(c.S1 - 0xA8u, (ushort)(c.V0));
            if (c.V1 == 0) goto L_IdleCheckPlayer;
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L_0x801CD4B4;
            goto L_IdleTurn;
        L_IdleCheckPlayer:
            c.RA = 0x801CC478;
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x68 ? 1 : 0);
            if (c.V0 == 0) goto L_0x801CD4B4;
            c.RA = 0x801CC494;
            GetDistanceToPlayerY_np3(c, m);
            c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
            if (c.V0 == 0) goto L_0x801CD4B4;
            c.V1 = ps.ReadU16(c.S1 + 0x2E);
            c.V0 = ps.ReadU16(c.S1 - 0x3Cu);
            c.V1 += 0x1u;
            c.V0 |= 0x1u;
            ps.WriteU16(c.S1 - 0x3Cu, (ushort)(c.V0));
            ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
            goto L_0x801CD4B4;
        L_IdleTurn:
            c.V1 = ps.ReadU16(c.S1 + 0x80);
            c.V0 = c.V1 & 0x2u;
            if (c.V0 == 0) {
                c.V0 = c.V1 ^ 0x2u;
                goto L_0x801CD4B4;
            }
            c.V0 = c.V1 ^ 0x2u;
            goto L_Flip;
        L_0x801CC4D8:
            c.A0 = 0x80180000u;
            c.A0 += 0x2778u;
            c.A1 = c.S1;
            c.RA = 0x801CC4E8;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0) {
                c.A0 = 0xCu;
                c.RA = 0x801CC4F8;
                SetStep_np3(c, m);
            }
            // On substep 0, with the halfword at +0x50 equal to 4, the gap between the halfword at
            // S1 - 0xBA and the one at 0x800733DA sets bit 0x4 at S1 - 0x3C when it is under 0x51,
            // and bit 0x2 otherwise. A sound call follows and the substep becomes 1.
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            if (c.V0 != 0) {
                c.V0 = 4u;
                goto L_0x801CD4B4;
            }
            c.V0 = 4u;
            c.V1 = ps.ReadU16(c.S1 + 0x50);
            if (c.V1 != c.V0) goto L_0x801CD4B4;
            c.V0 = ps.ReadU16(c.S1 - 0xBAu);
            // The gap is made absolute by testing its bit 15, then sign-extended again. For 0x100
            // minus 0x130 the low half is 0xFFD0; it is negated to 0x30, which is 48 and under
            // 0x51, so bit 0x4 is chosen.
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 0x33DA);
            c.V1 = c.V0 - c.V1;
            c.V0 = c.V1 << 16;
            c.S0 = c.V1;
            if ((int)c.V0 < 0) c.S0 = 0u - c.V1;
            c.V0 = c.S0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x51 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = ps.ReadU16(c.S1 - 0x3Cu);
                c.V0 |= 0x2u;
            } else {
                c.V0 = ps.ReadU16(c.S1 - 0x3Cu);
                c.V0 |= 0x4u;
            }
            ps.WriteU16(c.S1 - 0x3Cu, (ushort)(c.V0));
            c.A0 = 0x792u;
            c.RA = 0x801CC574;
            PlaySfxPositional_np3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            c.V0 += 0x1u;
            goto L_StoreSubstep;
        L_0x801CC580:
            c.RA = 0x801CC588;
            GetDistanceToPlayerX_np3(c, m);
            c.S0 = c.V0;
            c.RA = 0x801CC590;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V0 ^= 0x1u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.S0 = (uint)((int)c.S0 < 0x40 ? 1 : 0);
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            if (c.S0 == 0) goto L_SetStepB;
            c.A0 = 4u;
            c.RA = 0x801CC5B4;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CC5BC:
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) {
                c.A0 = 0x60Au;
                c.RA = 0x801CC5D4;
                PlaySfxPositional_np3(c, m);
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 += 0x1u;
                ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x27C8u;
            c.A1 = c.S1;
            c.RA = 0x801CC5F4;
            AnimateEntity_np3(c, m);
            // After the animation from 0x801827C8 returns 0, +0x14 is refreshed. An X distance
            // under 0x51 then requests step 8, and anything else step 0xA.
            if (c.V0 != 0) goto L_0x801CD4B4;
            c.RA = 0x801CC604;
            GetDistanceToPlayerX_np3(c, m);
            c.S0 = c.V0;
            c.RA = 0x801CC60C;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V0 ^= 0x1u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.S0 = (uint)((int)c.S0 < 0x51 ? 1 : 0);
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            if (c.S0 == 0) goto L_SetStepA;
            goto L_SetStep8;
        L_0x801CC630:
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) {
                c.A0 = 0x60Au;
                c.RA = 0x801CC648;
                PlaySfxPositional_np3(c, m);
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 += 0x1u;
                ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2820u;
            c.A1 = c.S1;
            c.RA = 0x801CC668;
            AnimateEntity_np3(c, m);
            // When the animation from 0x80182820 ends, a distance of 0x91 or more sets bit 0x8 at
            // S1 - 0x3C and requests step 6. When nearer, a set bit 0x2 of +0x80 is cleared and
            // step 3 requested through L_Flip; a clear bit leads to step 0xB.
            if (c.V0 != 0) goto L_0x801CD4B4;
            c.RA = 0x801CC678;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V0 ^= 0x1u;
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            c.RA = 0x801CC688;
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x91 ? 1 : 0);
            c.A0 = 6u;
            if (c.V0 == 0) {
                c.V0 = ps.ReadU16(c.S1 - 0x3Cu);
                c.V0 |= 0x8u;
                ps.WriteU16(c.S1 - 0x3Cu, (ushort)(c.V0));
                c.RA = 0x801CC6B0;
                SetStep_np3(c, m);
                goto L_0x801CD4B4;
            }
            c.V1 = ps.ReadU16(c.S1 + 0x80);
            c.V0 = c.V1 & 0x2u;
            if (c.V0 != 0) {
                c.V0 = c.V1 ^ 0x2u;
                goto L_Flip;
            }
            c.V0 = c.V1 ^ 0x2u;
        L_SetStepB:
            c.A0 = 0xBu;
            c.RA = 0x801CC6D4;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CC6DC:
            c.A0 = 0x80180000u;
            c.A0 += 0x2788u;
            c.A1 = c.S1;
            c.RA = 0x801CC6EC;
            AnimateEntity_np3(c, m);
            c.RA = 0x801CC6F4;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V1 = ps.ReadU16(c.S1 + 0x80);
            c.V0 ^= 0x1u;
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            c.V0 = c.V1 & 0x1u;
            if (c.V0 == 0) {
                c.V0 = c.V1 ^ 0x1u;
                goto L_0x801CD4B4;
            }
            c.V0 = c.V1 ^ 0x1u;
            ps.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
        L_SetStep2:
            c.A0 = 2u;
            c.RA = 0x801CC71C;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CC724:
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) {
                c.RA = 0x801CC73C;
                GetSideToPlayer_np3(c, m);
                c.V0 &= 0x1u;
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 ^= 0x1u;
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                ps.WriteU32(c.S1 + 0x8, 0u);
                c.V1 += 0x1u;
                ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2800u;
            c.A1 = c.S1;
            c.RA = 0x801CC768;
            AnimateEntity_np3(c, m);
            // When the animation from 0x80182800 ends, an X distance under 0x49 picks step 0xA,
            // and anything else picks 5. A set bit 0x10 of +0x80 then makes a second request for
            // 0xA, which replaces the far choice.
            if (c.V0 == 0) {
                c.RA = 0x801CC778;
                GetDistanceToPlayerX_np3(c, m);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x49 ? 1 : 0);
                c.A0 = 0xAu;
                if (c.V0 == 0) c.A0 = 5u;
                c.RA = 0x801CC798;
                SetStep_np3(c, m);
                c.V0 = ps.ReadU16(c.S1 + 0x80);
                c.V0 &= 0x10u;
                if (c.V0 != 0) {
                    c.A0 = 0xAu;
                    c.RA = 0x801CC7B4;
                    SetStep_np3(c, m);
                }
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CC7C4;
            UnkCollisionFunc2_np3(c, m);
            // The word at +0x8 loses a sixteenth, with 15 added to negatives so the shift rounds
            // toward zero. For example, -0x30000 loses -0x3000 and becomes -0x2D000. Any result
            // whose magnitude is at most 0x7FFF is snapped to 0.
            c.V0 = ps.ReadU32(c.S1 + 0x8);
            c.V1 = c.V0;
            if ((int)c.V0 < 0) c.V1 = c.V0 + 0xFu;
            c.V1 = (uint)((int)c.V1 >> 4);
            c.V1 = c.V0 - c.V1;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            if ((int)c.V1 < 0) c.V1 = 0u - c.V1;
            c.V0 = 0x7FFFu;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) ps.WriteU32(c.S1 + 0x8, 0u);
            // +0x50 is read here as a 32-bit word, so the halfword at +0x52 also takes part in the
            // compare with 7. On a match, two sound calls run and +0x8 becomes -0x30000, or
            // -0x50000 when bit 0x10 of +0x80 is set.
            c.V1 = ps.ReadU32(c.S1 + 0x50);
            c.V0 = 7u;
            if (c.V1 != c.V0) goto L_0x801CD4B4;
            c.A0 = 0x6C7u;
            c.RA = 0x801CC81C;
            PlaySfxPositional_np3(c, m);
            c.A0 = 0x616u;
            c.RA = 0x801CC824;
            PlaySfxPositional_np3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x80);
            c.V1 = 0xFFFD0000u;
            c.V0 &= 0x10u;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            if (c.V0 != 0) {
                c.V0 = 0xFFFB0000u;
                ps.WriteU32(c.S1 + 0x8, c.V0);
            }
            // EntityGreyPuffSpawner_np3 gets A0 = S1, A1 = 5, A2 = 3 and A3 = 0xC or -0xC, with
            // stack slots 0x10 = 0x20, 0x14 = 0 and 0x18 = -4 or 4. With +0x14 nonzero,
            // L_PuffSpawnFlip also negates +0x8 after the call, so -0x30000 becomes 0x30000.
            c.V0 = ps.ReadU16(c.S1 + 0x14);
            c.A0 = c.S1;
            if (c.V0 != 0) {
                c.A1 = 5u;
                c.A2 = 3u;
                c.A3 = 0xCu;
                c.V0 = 0x20u;
                ps.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 0xFFFFFFFCu;
                goto L_PuffSpawnFlip;
            }
            c.A1 = 5u;
            c.A2 = 3u;
            c.A3 = 0xFFFFFFF4u;
            c.V0 = 0x20u;
            ps.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 4u;
            goto L_PuffSpawn;
        L_0x801CC888:
            c.A0 = 0x80180000u;
            c.A0 += 0x2834u;
            c.A1 = c.S1;
            c.RA = 0x801CC898;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0) {
                c.A0 = 0xAu;
                c.RA = 0x801CC8A8;
                SetStep_np3(c, m);
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CC8B8;
            UnkCollisionFunc2_np3(c, m);
            c.V0 = ps.ReadU32(c.S1 + 0x8);
            c.V1 = c.V0;
            if ((int)c.V0 < 0) c.V1 = c.V0 + 0x7u;
            c.V1 = (uint)((int)c.V1 >> 3);
            c.V1 = c.V0 - c.V1;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            if ((int)c.V1 < 0) c.V1 = 0u - c.V1;
            c.V0 = 0x7FFFu;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) ps.WriteU32(c.S1 + 0x8, 0u);
            c.V1 = ps.ReadU32(c.S1 + 0x50);
            c.V0 = 5u;
            if (c.V1 != c.V0) goto L_0x801CD4B4;
            c.A0 = 0x6C7u;
            c.RA = 0x801CC910;
            PlaySfxPositional_np3(c, m);
            c.A0 = 0x793u;
            c.RA = 0x801CC918;
            PlaySfxPositional_np3(c, m);
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            c.V0 = 0xFFFA0000u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            c.A0 = c.S1;
            c.A1 = 5u;
            c.A2 = 3u;
            if (c.V1 != 0) {
                c.A3 = 0x10u;
                goto L_PuffRight;
            }
            c.A3 = 0xFFFFFFF0u;
            goto L_PuffLeftArgs;
        L_0x801CC950:
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) {
                c.RA = 0x801CC968;
                Dispatcher.Call(c, m, 0x801B90BCu);
                c.V0 &= 0x3u;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.V0 = ps.ReadU16(c.At + 0x290C);
                ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
                c.RA = 0x801CC984;
                GetSideToPlayer_np3(c, m);
                c.V0 &= 0x1u;
                c.V0 ^= 0x1u;
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S1 + 0x80);
                c.V1 = 1u;
                c.V0 &= 0x10u;
                ps.WriteU8(c.S1 + 0x8C, (byte)(c.V1));
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU16(c.S1 + 0x82);
                    ps.WriteU8(c.S1 + 0x8C, (byte)(0));
                    c.V0 = c.V0 >> 2;
                    ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
                }
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 += 0x1u;
                ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            }
            // +0x8C picks the animation table: 0x801827EC when nonzero, 0x801827D8 when zero. Only
            // the low byte of AnimateEntity_np3's result is tested.
            c.V0 = ps.ReadU8(c.S1 + 0x8C);
            c.A0 = 0x80180000u;
            c.A0 += 0x27D8u;
            if (c.V0 != 0) {
                c.A0 = 0x80180000u;
                c.A0 += 0x27ECu;
            }
            c.A1 = c.S1;
            c.RA = 0x801CC9E8;
            AnimateEntity_np3(c, m);
            c.A0 = c.V0;
            c.V0 = c.A0 & 0xFFu;
            if (c.V0 == 0) {
                c.RA = 0x801CCA00;
                GetSideToPlayer_np3(c, m);
                c.V0 &= 0x1u;
                c.V0 ^= 0x1u;
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CCA1C;
            UnkCollisionFunc2_np3(c, m);
            // The sign of +0x8 comes from comparing +0x14 with +0x8C: different gives 0x8000 and
            // equal gives -0x8000. With +0x8C nonzero a sixteenth is then removed, rounding toward
            // zero, so -0x8000 becomes -0x7800.
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            c.V0 = ps.ReadU8(c.S1 + 0x8C);
            if (c.V1 != c.V0) c.V0 = 0x8000u;
            else c.V0 = 0xFFFF8000u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x8C);
            if (c.V0 != 0) {
                c.V1 = ps.ReadU32(c.S1 + 0x8);
                c.V0 = c.V1;
                if ((int)c.V1 < 0) c.V0 = c.V1 + 0xFu;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - c.V0;
                ps.WriteU32(c.S1 + 0x8, c.V0);
            }
            c.RA = 0x801CCA70;
            // An X distance of 0x81 or more clears +0x8C. If it was set, +0x50 is first replaced
            // by 9 minus itself: 3 becomes 6, and 10 wraps to 0xFFFF.
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = ps.ReadU8(c.S1 + 0x8C);
                if (c.V0 == 0) {
                    c.V0 = 9u;
                } else {
                    c.V0 = 9u;
                    c.V1 = ps.ReadU16(c.S1 + 0x50);
                    c.V0 -= c.V1;
                    ps.WriteU16(c.S1 + 0x50, (ushort)(c.V0));
                }
                ps.WriteU8(c.S1 + 0x8C, (byte)(0));
            }
            // The countdown at +0x82 is stored and tested as 16 bits. From 0 it wraps to 0xFFFF,
            // so the case ends only when the countdown goes from 1 to 0.
            c.V0 = ps.ReadU16(c.S1 + 0x82);
            c.V0 -= 0x1u;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            c.V0 &= 0xFFFFu;
            if (c.V0 != 0) goto L_0x801CD4B4;
            // When the countdown ends, an X distance under 0x49 (kept in S0) requests step 8, and
            // anything else 5. With bit 0x10 of +0x80 set a second request follows: 7 under 0x48,
            // 8 from 0x48 to 0x70, and 0xA from 0x71 up.
            c.RA = 0x801CCACC;
            GetDistanceToPlayerX_np3(c, m);
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x49 ? 1 : 0);
            c.A0 = 8u;
            if (c.V0 == 0) c.A0 = 5u;
            c.RA = 0x801CCAF0;
            SetStep_np3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x80);
            c.V0 &= 0x10u;
            if (c.V0 == 0) {
                c.V0 = c.S0 << 16;
                goto L_0x801CD4B4;
            }
            c.V0 = c.S0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 0x71 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)((int)c.V1 < 0x48 ? 1 : 0);
                goto L_StepChoose;
            }
            c.V0 = (uint)((int)c.V1 < 0x48 ? 1 : 0);
        L_SetStepA:
            c.A0 = 0xAu;
            c.RA = 0x801CCB1C;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_StepChoose:
            if (c.V0 != 0) {
                c.A0 = 7u;
                c.RA = 0x801CCB34;
                SetStep_np3(c, m);
                goto L_0x801CD4B4;
            }
        L_SetStep8:
            c.A0 = 8u;
            c.RA = 0x801CCB44;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CCB4C:
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) {
                c.RA = 0x801CCB64;
                Dispatcher.Call(c, m, 0x801B90BCu);
                c.V0 &= 0x3u;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.V0 = ps.ReadU16(c.At + 0x290C);
                ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
                c.RA = 0x801CCB80;
                GetSideToPlayer_np3(c, m);
                c.V0 &= 0x1u;
                c.V0 ^= 0x1u;
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                c.V1 = 1u;
                ps.WriteU8(c.S1 + 0x8C, (byte)(c.V1));
                c.V0 += 0x1u;
                ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CCBB0;
            UnkCollisionFunc2_np3(c, m);
            c.V0 = ps.ReadU8(c.S1 + 0x8C);
            c.A0 = 0x80180000u;
            c.A0 += 0x2794u;
            if (c.V0 != 0) {
                c.A0 = 0x80180000u;
                c.A0 += 0x27A8u;
            }
            c.A1 = c.S1;
            c.RA = 0x801CCBD4;
            AnimateEntity_np3(c, m);
            c.A0 = c.V0;
            c.V0 = c.A0 & 0xFFu;
            if (c.V0 == 0) {
                c.RA = 0x801CCBEC;
                GetSideToPlayer_np3(c, m);
                c.V0 &= 0x1u;
                c.V0 ^= 0x1u;
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            }
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            c.V0 = ps.ReadU8(c.S1 + 0x8C);
            if (c.V1 != c.V0) c.V0 = 0x8000u;
            else c.V0 = 0xFFFF8000u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x8C);
            if (c.V0 != 0) {
                c.V1 = ps.ReadU32(c.S1 + 0x8);
                c.V0 = c.V1;
                if ((int)c.V1 < 0) c.V0 = c.V1 + 0xFu;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - c.V0;
                ps.WriteU32(c.S1 + 0x8, c.V0);
            }
            c.RA = 0x801CCC4C;
            GetDistanceToPlayerX_np3(c, m);
            // +0x8C changes with hysteresis: from 0x71 up it becomes 0, under 0x40 it becomes 1,
            // and in between it keeps its value. A change also replaces +0x50 with 9 minus itself.
            // S0 and S2 are callee-saved, so the distance tests survive the calls below.
            c.A0 = ps.ReadU8(c.S1 + 0x8C);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S0 < 0x71 ? 1 : 0);
            c.S2 = (uint)((int)c.S0 < 0x40 ? 1 : 0);
            if (c.V0 == 0) c.A0 = 0u;
            if (c.S2 != 0) c.A0 = 1u;
            c.V1 = ps.ReadU8(c.S1 + 0x8C);
            c.V0 = c.A0 & 0xFFu;
            if (c.V1 == c.V0) {
                c.V0 = 9u;
            } else {
                c.V0 = 9u;
                c.V1 = ps.ReadU16(c.S1 + 0x50);
                c.V0 -= c.V1;
                ps.WriteU16(c.S1 + 0x50, (ushort)(c.V0));
            }
            c.V0 = ps.ReadU16(c.S1 + 0x82);
            ps.WriteU8(c.S1 + 0x8C, (byte)(c.A0));
            c.V0 -= 0x1u;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            c.V0 &= 0xFFFFu;
            if (c.V0 != 0) goto L_0x801CD4B4;
            // When the countdown ends, +0x14 is refreshed. A distance of 0xA1 or more sets bit 0x8
            // at S1 - 0x3C and requests step 6, and one under 0x40 requests 0xF. Otherwise a set
            // bit 0x2 goes through L_Flip to step 3, and a clear one restarts the countdown at
            // 0x20.
            c.RA = 0x801CCCB8;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V0 ^= 0x1u;
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            c.V0 = (uint)((int)c.S0 < 0xA1 ? 1 : 0);
            if (c.V0 == 0) {
                c.RA = 0x801CCCD8;
                GetSideToPlayer_np3(c, m);
                c.A0 = 6u;
                c.V0 &= 0x1u;
                c.V1 = ps.ReadU16(c.S1 - 0x3Cu);
                c.V0 ^= 0x1u;
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.V1 |= 0x8u;
                ps.WriteU16(c.S1 - 0x3Cu, (ushort)(c.V1));
                c.RA = 0x801CCCF8;
                SetStep_np3(c, m);
                goto L_0x801CD4B4;
            }
            if (c.S2 != 0) {
                c.A0 = 0xFu;
                c.RA = 0x801CCD10;
                SetStep_np3(c, m);
                goto L_0x801CD4B4;
            }
            c.V1 = ps.ReadU16(c.S1 + 0x80);
            c.V0 = c.V1 & 0x2u;
            if (c.V0 == 0) {
                c.V0 = c.V1 ^ 0x2u;
                goto L_ResetTimer;
            }
            c.V0 = c.V1 ^ 0x2u;
        L_Flip:
            ps.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
            c.A0 = 3u;
            c.RA = 0x801CCD38;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_ResetTimer:
            c.V0 = 0x20u;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            goto L_0x801CD4B4;
        L_0x801CCD4C:
            c.A0 = 0x80180000u;
            c.A0 += 0x2860u;
            c.A1 = c.S1;
            c.RA = 0x801CCD5C;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0) {
                c.A0 = 0xAu;
                c.RA = 0x801CCD6C;
                SetStep_np3(c, m);
            }
            c.V1 = ps.ReadU32(c.S1 + 0x50);
            c.V0 = 5u;
            if (c.V1 == c.V0) {
                c.A0 = 0x60Au;
                c.RA = 0x801CCD84;
                PlaySfxPositional_np3(c, m);
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CCD94;
            UnkCollisionFunc2_np3(c, m);
            c.V0 = ps.ReadU32(c.S1 + 0x8);
            c.V1 = c.V0;
            if ((int)c.V0 < 0) c.V1 = c.V0 + 0xFu;
            c.V1 = (uint)((int)c.V1 >> 4);
            c.V1 = c.V0 - c.V1;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            if ((int)c.V1 < 0) c.V1 = 0u - c.V1;
            c.V0 = 0x7FFFu;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) ps.WriteU32(c.S1 + 0x8, 0u);
            c.V1 = ps.ReadU32(c.S1 + 0x50);
            c.V0 = 0xBu;
            if (c.V1 != c.V0) goto L_0x801CD4B4;
            c.A0 = 0x793u;
            c.RA = 0x801CCDEC;
            PlaySfxPositional_np3(c, m);
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            c.V0 = 0xFFFD0000u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            c.A0 = c.S1;
            c.A1 = 5u;
            c.A2 = 3u;
            if (c.V1 != 0) {
                c.A3 = 0xCu;
                c.V0 = 0x20u;
                ps.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 0xFFFFFFFCu;
                goto L_PuffSpawnFlip;
            }
            c.A3 = 0xFFFFFFF4u;
            c.V0 = 0x20u;
            ps.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 4u;
            goto L_PuffSpawn;
        L_0x801CCE3C:
            c.V1 = ps.ReadU16(c.S1 + 0x2E);
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_0x801CD4B4;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At += c.V0;
            c.V0 = ps.ReadU32(c.At + 0x21D4);
            switch (c.V0) {
                case 0x801CCE68: goto L_0x801CCE68;
                case 0x801CCEBC: goto L_0x801CCEBC;
                case 0x801CCF14: goto L_0x801CCF14;
                case 0x801CCFF8: goto L_0x801CCFF8;
                case 0x801CD098: goto L_0x801CD098;
                case 0x801CD0EC: goto L_0x801CD0EC;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L_0x801CCE68:
            c.V0 = ps.ReadU16(c.S1 + 0x80);
            c.V0 &= 0x4u;
            if (c.V0 == 0) {
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 += 0x1u;
                goto L_StoreSubstep;
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2820u;
            c.RA = 0x801CCE98;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0) goto L_0x801CD4B4;
            c.V1 = ps.ReadU16(c.S1 + 0x2E);
            c.V0 = ps.ReadU32(c.S1 + 0x34);
            c.V1 += 0x1u;
            c.V0 ^= 0x4u;
            ps.WriteU32(c.S1 + 0x34, c.V0);
            ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
            goto L_0x801CD4B4;
        L_0x801CCEBC:
            c.V0 = ps.ReadU16(c.S1 - 0xBAu);
            c.V1 = ps.ReadU16(c.S1 + 0x2);
            c.V0 -= c.V1;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0) {
                c.V0 = 0xFFFE0000u;
                c.V0 |= 0x8000u;
                ps.WriteU32(c.S1 + 0x8, c.V0);
                ps.WriteU16(c.S1 + 0x14, (ushort)(0));
                goto L_MoveTimer;
            }
            c.V0 = 0x10000u;
            c.V0 |= 0x8000u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = 1u;
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
        L_MoveTimer:
            c.V0 = ps.ReadU16(c.S1 + 0x2E);
            c.V1 = 0x200u;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V1));
            c.V0 += 0x1u;
        L_StoreSubstep:
            ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            goto L_0x801CD4B4;
        L_0x801CCF14:
            c.A0 = 0x80180000u;
            // In substep 2, bit 0x80 in the collision result cuts the countdown to 1. If +0x14
            // already equals the inverted side and the X distance, as a full signed word, is under
            // 0x28, then +0x50, +0x52 and +0x8 are cleared and the substep advances.
            c.A0 += 0x27BCu;
            c.A1 = c.S1;
            c.RA = 0x801CCF24;
            AnimateEntity_np3(c, m);
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CCF34;
            UnkCollisionFunc2_np3(c, m);
            c.V0 &= 0x80u;
            if (c.V0 != 0) ps.WriteU16(c.S1 + 0x82, (ushort)(1));
            c.V0 = 1u;
            c.RA = 0x801CCF4C;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            c.V0 ^= 0x1u;
            if (c.V1 == c.V0) {
                c.RA = 0x801CCF68;
                GetDistanceToPlayerX_np3(c, m);
                c.V0 = (uint)((int)c.V0 < 0x28 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU16(c.S1 + 0x2E);
                    ps.WriteU16(c.S1 + 0x50, (ushort)(0));
                    ps.WriteU16(c.S1 + 0x52, (ushort)(0));
                    ps.WriteU32(c.S1 + 0x8, 0u);
                    c.V0 += 0x1u;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                }
            }
            // An absolute 16-bit gap under 0xC (0x105 against 0x100 gives 5), or a countdown that
            // reached 0, resets the countdown to 0x100. It also sets bit 0x10 at S1 - 0x3C and
            // calls SetSubStep_np3 with 4, even after the advance made above.
            c.V0 = ps.ReadU16(c.S1 + 0x82);
            c.A0 = ps.ReadU16(c.S1 - 0xBAu);
            c.V1 = ps.ReadU16(c.S1 + 0x2);
            c.V0 -= 0x1u;
            c.A0 -= c.V1;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            c.V0 = c.A0 << 16;
            c.V1 = c.A0;
            if ((int)c.V0 < 0) c.V1 = 0u - c.A0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0xC ? 1 : 0);
            c.A0 = 4u;
            if (c.V0 == 0) {
                c.V0 = ps.ReadU16(c.S1 + 0x82);
                if (c.V0 != 0) goto L_0x801CD4B4;
            }
            c.V0 = ps.ReadU16(c.S1 - 0x3Cu);
            c.V1 = 0x100u;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V1));
            c.V0 |= 0x10u;
            ps.WriteU16(c.S1 - 0x3Cu, (ushort)(c.V0));
            c.RA = 0x801CCFF0;
            SetSubStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CCFF8:
            c.A0 = 0x80180000u;
            c.A0 += 0x284Cu;
            c.A1 = c.S1;
            c.RA = 0x801CD008;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0) {
                ps.WriteU16(c.S1 + 0x50, (ushort)(0));
                ps.WriteU16(c.S1 + 0x52, (ushort)(0));
                ps.WriteU16(c.S1 + 0x2E, (ushort)(1));
            }
            c.V0 = 1u;
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CD02C;
            UnkCollisionFunc2_np3(c, m);
            c.V0 = ps.ReadU32(c.S1 + 0x8);
            c.V1 = c.V0;
            if ((int)c.V0 < 0) c.V1 = c.V0 + 0x7u;
            c.V1 = (uint)((int)c.V1 >> 3);
            c.V1 = c.V0 - c.V1;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            if ((int)c.V1 < 0) c.V1 = 0u - c.V1;
            c.V0 = 0x7FFFu;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) ps.WriteU32(c.S1 + 0x8, 0u);
            c.V1 = ps.ReadU32(c.S1 + 0x50);
            c.V0 = 5u;
            if (c.V1 != c.V0) {
                c.V0 = 0xFFFA0000u;
                goto L_0x801CD4B4;
            }
            c.V0 = 0xFFFA0000u;
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            ps.WriteU32(c.S1 + 0x8, c.V0);
            if (c.V1 == 0) goto L_0x801CD4B4;
            c.V0 = 0x60000u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            goto L_0x801CD4B4;
        L_0x801CD098:
            c.A0 = 0x80180000u;
            c.A0 += 0x28A0u;
            c.A1 = c.S1;
            c.RA = 0x801CD0A8;
            AnimateEntity_np3(c, m);
            c.V1 = ps.ReadU32(c.S1 + 0x50);
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.A0 = 0x794u;
                c.RA = 0x801CD0C0;
                PlaySfxPositional_np3(c, m);
            }
            c.V0 = ps.ReadU16(c.S1 + 0x82);
            c.V0 -= 0x1u;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            c.V0 &= 0xFFFFu;
            if (c.V0 != 0) goto L_0x801CD4B4;
            c.A0 = 5u;
            c.RA = 0x801CD0E4;
            SetSubStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CD0EC:
            c.A0 = 0x80180000u;
            c.A0 += 0x28ACu;
            c.A1 = c.S1;
            c.RA = 0x801CD0FC;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0) goto L_0x801CD4B4;
            c.RA = 0x801CD10C;
            GetSideToPlayer_np3(c, m);
            c.V0 &= 0x1u;
            c.V0 ^= 0x1u;
            ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            c.A0 = 0x10u;
            c.RA = 0x801CD120;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CD128:
            c.A0 = 0x80180000u;
            c.A0 += 0x2834u;
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0xFC);
            c.A1 = c.S1;
            c.V0 = c.V0 << 1;
            ps.WriteU16(c.S1 + 0xFC, (ushort)(c.V0));
            c.RA = 0x801CD144;
            AnimateEntity_np3(c, m);
            if (c.V0 != 0) {
                c.A0 = 0xAu;
                goto L_0x801CD4B4;
            }
            c.A0 = 0xAu;
            c.V1 = ps.ReadU16(c.S1 + 0xFC);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S1 + 0xFC, (ushort)(c.V0));
            c.RA = 0x801CD170;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CD178:
            c.V1 = ps.ReadU16(c.S1 + 0x2E);
            c.V0 = 1u;
            if (c.V1 != 0) {
                if (c.V1 != c.V0) goto L_0x801CD4B4;
                goto L_DashAttack;
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2794u;
            c.A1 = c.S1;
            c.RA = 0x801CD1A8;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0) {
                c.RA = 0x801CD1B8;
                GetSideToPlayer_np3(c, m);
                c.V0 &= 0x1u;
                c.V0 ^= 0x1u;
                ps.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            }
            c.V0 = ps.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0) c.V0 = 0x8000u;
            else c.V0 = 0xFFFF8000u;
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801CD1E8;
            UnkCollisionFunc2_np3(c, m);
            c.RA = 0x801CD1F0;
            GetDistanceToPlayerX_np3(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x50 ? 1 : 0);
            if (c.V0 == 0) goto L_0x801CD4B4;
            c.A0 = 1u;
            c.RA = 0x801CD20C;
            SetSubStep_np3(c, m);
            goto L_0x801CD4B4;
        L_DashAttack:
            c.A0 = 0x80180000u;
            c.A0 += 0x2888u;
            c.A1 = c.S1;
            c.RA = 0x801CD224;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0) {
                c.A0 = 0xAu;
                c.RA = 0x801CD234;
                SetStep_np3(c, m);
            }
            c.A0 = 0x80180000u;
            c.A0 += 0x2768u;
            c.RA = 0x801CD244;
            UnkCollisionFunc2_np3(c, m);
            c.V0 = ps.ReadU32(c.S1 + 0x8);
            c.V1 = c.V0;
            if ((int)c.V0 < 0) c.V1 = c.V0 + 0x7u;
            c.V1 = (uint)((int)c.V1 >> 3);
            c.V1 = c.V0 - c.V1;
            ps.WriteU32(c.S1 + 0x8, c.V1);
            if ((int)c.V1 < 0) c.V1 = 0u - c.V1;
            c.V0 = 0x7FFFu;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) ps.WriteU32(c.S1 + 0x8, 0u);
            c.V1 = ps.ReadU32(c.S1 + 0x50);
            c.V0 = 5u;
            if (c.V1 != c.V0) goto L_0x801CD4B4;
            c.A0 = 0x6C7u;
            c.RA = 0x801CD29C;
            PlaySfxPositional_np3(c, m);
            c.A0 = 0x793u;
            c.RA = 0x801CD2A4;
            PlaySfxPositional_np3(c, m);
            c.V1 = ps.ReadU16(c.S1 + 0x14);
            c.V0 = 0xFFF80000u;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            if (c.V1 == 0) goto L_PuffLeft;
            c.A0 = c.S1;
            c.A1 = 5u;
            c.A2 = 3u;
            c.A3 = 0x20u;
        // Expects A0 to A3 to be loaded already. It fills slot 0x10 with 0x20, picks -6 for slot
        // 0x18, then falls into the negating spawn.
        L_PuffRight:
            c.V0 = 0x20u;
            ps.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0xFFFFFFFAu;
        // After EntityGreyPuffSpawner_np3 returns, +0x8 is negated. Callers therefore store the
        // value meant for +0x14 = 0 and rely on this flip for the other side.
        L_PuffSpawnFlip:
            ps.WriteU32(c.SP + 0x14, 0u);
            ps.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801CD2DC;
            EntityGreyPuffSpawner_np3(c, m);
            c.V0 = ps.ReadU32(c.S1 + 0x8);
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.S1 + 0x8, c.V0);
            goto L_0x801CD4B4;
        L_PuffLeft:
            c.A0 = c.S1;
            c.A1 = 5u;
            c.A2 = 3u;
            c.A3 = 0xFFFFFFE0u;
        L_PuffLeftArgs:
            c.V0 = 0x20u;
            ps.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 6u;
        // Spawn path without negation, reached only when +0x14 is 0.
        L_PuffSpawn:
            ps.WriteU32(c.SP + 0x14, 0u);
            ps.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801CD318;
            EntityGreyPuffSpawner_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CD320:
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3668u);
            c.V0 &= 0x7u;
            if (c.V0 == 0) {
                c.A0 = 0x65Eu;
                c.RA = 0x801CD340;
                PlaySfxPositional_np3(c, m);
                // AllocEntity_np3 gets A0 = 0x8007D858 and A1 = A0 + 0x1780. A zero result skips
                // the setup of the new entity.
                c.A0 = 0x80080000u;
                c.A0 -= 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801CD350;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                c.A0 = 6u;
                if (c.S0 != 0) {
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801CD368;
                    CreateEntityFromEntity_np3(c, m);
                    c.RA = 0x801CD370;
                    // Each offset is (r & 0x1F) - 0x10, where r is the V0 result of the routine at
                    // 0x801B90BC, giving -16 to +15. One offset is added to +0x2 of the new entity
                    // and a second to its +0x6.
                    Dispatcher.Call(c, m, 0x801B90BCu);
                    c.V1 = ps.ReadU16(c.S0 + 0x2);
                    c.V0 &= 0x1Fu;
                    c.V1 -= 0x10u;
                    c.V1 += c.V0;
                    ps.WriteU16(c.S0 + 0x2, (ushort)(c.V1));
                    c.RA = 0x801CD388;
                    Dispatcher.Call(c, m, 0x801B90BCu);
                    c.V1 = ps.ReadU16(c.S0 + 0x6);
                    c.V0 &= 0x1Fu;
                    c.V1 -= 0x10u;
                    c.V1 += c.V0;
                    ps.WriteU16(c.S0 + 0x6, (ushort)(c.V1));
                }
            }
            // Animates with 0x801828A0 each call. When +0x82 counts down to 0, the sound routine
            // gets 0x672 and step 0x12 is requested.
            c.A0 = 0x80180000u;
            c.A0 += 0x28A0u;
            c.A1 = c.S1;
            c.RA = 0x801CD3AC;
            AnimateEntity_np3(c, m);
            c.V0 = ps.ReadU16(c.S1 + 0x82);
            c.V0 -= 0x1u;
            ps.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
            c.V0 &= 0xFFFFu;
            if (c.V0 != 0) goto L_0x801CD4B4;
            c.A0 = 0x672u;
            c.RA = 0x801CD3D0;
            PlaySfxPositional_np3(c, m);
            c.A0 = 0x12u;
            c.RA = 0x801CD3D8;
            SetStep_np3(c, m);
            goto L_0x801CD4B4;
        L_0x801CD3E0:
            c.RA = 0x801CD3E8;
            // A zero low byte from OwlKnightDeathAnim_np3 sends control to the tail. A nonzero
            // byte sets bit 0x40 at S1 - 0x3C, destroys the entity at S1 and jumps past the tail,
            // so nothing more is written into it.
            OwlKnightDeathAnim_np3(c, m);
            c.V0 &= 0xFFu;
            c.A0 = c.S1;
            if (c.V0 == 0) goto L_0x801CD4B4;
            c.V0 = ps.ReadU16(c.S1 - 0x3Cu);
            c.V0 |= 0x40u;
            // A0 was set to S1 before the test, so A0 - 0x3C is the same address as S1 - 0x3C, and
            // A0 is ready for DestroyEntity_np3.
            ps.WriteU16(c.A0 - 0x3Cu, (ushort)(c.V0));
            c.RA = 0x801CD408;
            DestroyEntity_np3(c, m);
            goto L_Return;
        L_0x801CD410:
            c.A1 = (uint)(short)ps.ReadU16(c.S1 + 0x56);
            c.A0 = 0x801B0000u;
            c.A0 += 0x20DCu;
            c.RA = 0x801CD424;
            SoTN_main.FntPrint(c, m);
            // Edge-triggered count: with bit 0x80 of the halfword at 0x80097498 set and the latch
            // +0x30 clear, +0x56 rises by one and the latch is set. A set bit with the latch
            // already set changes nothing and also skips the bit 0x20 check. A clear bit resets
            // the latch.
            c.V0 = 0x80090000u;
            c.V0 = ps.ReadU16(c.V0 + 0x7498);
            c.V0 &= 0x80u;
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0) goto L_0x801CD4B4;
                c.V0 = ps.ReadU16(c.S1 + 0x56);
                c.V1 = ps.ReadU16(c.S1 + 0x30);
                c.V0 += 0x1u;
                c.V1 |= 0x1u;
                ps.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                ps.WriteU16(c.S1 + 0x30, (ushort)(c.V1));
            } else {
                ps.WriteU16(c.S1 + 0x30, (ushort)(0));
            }
            // Bit 0x20 works the same way, with +0x2E as the latch, and lowers +0x56 by one.
            c.V0 = 0x80090000u;
            c.V0 = ps.ReadU16(c.V0 + 0x7498);
            c.V0 &= 0x20u;
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S1 + 0x2E);
                if (c.V0 == 0) {
                    c.V0 = ps.ReadU16(c.S1 + 0x56);
                    c.V1 = ps.ReadU16(c.S1 + 0x2E);
                    c.V0 -= 0x1u;
                    c.V1 |= 0x1u;
                    ps.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                }
            } else {
                ps.WriteU16(c.S1 + 0x2E, (ushort)(0));
            }
        L_0x801CD4B4:
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x56);
            c.At = 0x80180000u;
            c.At += c.V0;
            c.V0 = ps.ReadU8(c.At + 0x28C9);
            c.V1 = 0x80180000u;
            c.V1 += 0x28B8u;
            c.V0 -= 0x7u;
            if ((int)c.V0 < 0) c.V0 = 0u;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            // The first two record bytes are sign-extended into +0x10 and +0x12 (0xF8 becomes
            // 0xFFF8). The last two are copied unchanged into +0x46 and +0x47.
            c.V0 = ps.ReadU8(c.V1);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            ps.WriteU16(c.S1 + 0x10, (ushort)(c.V0));
            c.V0 = ps.ReadU8(c.V1);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            ps.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
            c.V0 = ps.ReadU8(c.V1);
            ps.WriteU8(c.S1 + 0x46, (byte)(c.V0));
            c.V0 = ps.ReadU8(c.V1 + 0x1u);
            ps.WriteU8(c.S1 + 0x47, (byte)(c.V0));
        L_Return:
            c.RA = ps.ReadU32(c.SP + 0x2C);
            c.S2 = ps.ReadU32(c.SP + 0x28);
            c.S1 = ps.ReadU32(c.SP + 0x24);
            c.S0 = ps.ReadU32(c.SP + 0x20);
            c.SP += 0x30u;
        }
    }
}
