/*
 * Three update routines for entities work on a CPU register context and a memory object through
 * PSMemory. Each takes its entity pointer in A0, keeps it in a saved register, and saves and
 * restores the registers it uses on its own stack frame. EntityBoneHalberd picks a handler from an
 * eight-entry pointer table using the halfword at offset 44, with sub-steps kept in the halfword
 * at offset 46. Its last handler spawns up to nine part entities whose fields come from data
 * tables that sit next to each other. EntityBoneHalberdParts runs a byte countdown per part, and
 * EntityBoneHalberdAttack copies fields from the entity 188 bytes before it, which is the slot the
 * first handler fills.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_dai {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneHalberd(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves a 48-byte frame. S0–S5 and RA are stored at offsets 16–40 and reloaded at
            // L_8002C514, where every inline handler ends.
            c.SP = (uint)(c.SP - 48u);
            a.WriteU32((uint)(c.SP + 20u), c.S1);
            // S1 holds the entity pointer for the whole method, so it survives the calls below
            // that overwrite A0.
            c.S1 = c.A0;
            a.WriteU32((uint)(c.SP + 40u), c.RA);
            a.WriteU32((uint)(c.SP + 36u), c.S5);
            a.WriteU32((uint)(c.SP + 32u), c.S4);
            a.WriteU32((uint)(c.SP + 28u), c.S3);
            a.WriteU32((uint)(c.SP + 24u), c.S2);
            a.WriteU32((uint)(c.SP + 16u), c.S0);
            // When bit 0x100 of the word at offset 52 is set, offset 44 is overwritten with 6
            // before the lookup, so table entry 6 runs instead of the stored index.
            c.V0 = a.ReadU32((uint)(c.S1 + 52u));
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 == 0u) {
                c.V0 = 6u;
                goto L_8002BBEC;
            }
            c.V0 = 6u;
            a.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
L_8002BBEC:
            c.V1 = a.ReadU16((uint)(c.S1 + 44u));
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_8002C514;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU32((uint)(c.At + 352u));
            uint funcPtr = c.V0;
            // The fetched address is compared with the eight locations this method handles itself,
            // and a match jumps to that label instead of making a call.
            if (funcPtr <= 2149396692u) {
                if (funcPtr <= 2149396544u) {
                    if (funcPtr == 2149396492u) goto L_8002BBF0;
                    if (funcPtr == 2149396544u) goto L_8002BC40;
                } else {
                    if (funcPtr == 2149396588u) goto L_8002BC8C;
                    if (funcPtr == 2149396692u) goto L_8002BDA4;
                }
            } else if (funcPtr <= 2149396900u) {
                if (funcPtr == 2149396812u) goto L_8002BEE4;
                if (funcPtr == 2149396900u) goto L_8002BF54;
            } else {
                if (funcPtr == 2149397424u) goto L_8002C344;
                if (funcPtr == 2149397704u) goto L_8002C04C;
            }
            // Any other table value is called through the dispatcher by address.
            Dispatcher.Call(c, m, c.V0);
            return;
L_8002BBF0:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2600u);
            c.RA = 2149396508u;
            InitializeEntity_dai(c, m);
            c.A0 = 51u;
            c.A1 = (uint)(c.S1 + 188u);
            c.V0 = 64u;
            a.WriteU8((uint)(c.S1 + 124u), (byte)c.V0);
            a.WriteU8((uint)(c.S1 + 128u), (byte)0);
            a.WriteU8((uint)(c.S1 + 132u), (byte)0);
            c.RA = 2149396536u;
            CreateEntityFromCurrentEntity_dai(c, m);
            goto L_8002C514;
// Offset 44 advances by one only when UnkCollisionFunc3_dai returns nonzero; otherwise the same
// handler runs again on the next call.
L_8002BC40:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7772u);
            c.RA = 2149396560u;
            UnkCollisionFunc3_dai(c, m);
            if (c.V0 == 0u) goto L_8002C514;
            c.V0 = a.ReadU16((uint)(c.S1 + 44u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
            goto L_8002C514;
// When AnimateEntity_dai returns zero, offset 20 is set to 1 if the low bit from
// GetSideToPlayer_dai is 0, and to 0 if it is 1.
L_8002BC8C:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7488u);
            c.A1 = c.S1;
            c.RA = 2149396604u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u) goto L_8002BD20;
            c.RA = 2149396620u;
            GetSideToPlayer_dai(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
L_8002BD20:
            c.V0 = a.ReadU8((uint)(c.S1 + 20u));
            a.WriteU8((uint)(c.S1 + 128u), (byte)c.V0);
            c.V0 = a.ReadU8((uint)(c.S1 + 128u));
            if (c.V0 != 0u) {
                c.V0 = 32768u;
                goto L_8002BD44;
            }
            c.V0 = 32768u;
            c.V0 = 4294934528u;
L_8002BD44:
            a.WriteU32((uint)(c.S1 + 8u), c.V0);
            // A signed dispatcher result below 76 switches offset 44 to 3. BoneHalberdMove runs on
            // both outcomes.
            c.RA = 2149396672u;
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
                goto L_8002BD6C;
            }
            c.V0 = 3u;
            a.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
L_8002BD6C:
            c.RA = 2149396804u;
            BoneHalberdMove(c, m);
            goto L_8002C514;
L_8002BDA4:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7520u);
            c.A1 = c.S1;
            c.RA = 2149396708u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u) goto L_8002BE44;
            c.RA = 2149396724u;
            GetSideToPlayer_dai(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
L_8002BE44:
            c.V0 = a.ReadU8((uint)(c.S1 + 20u));
            c.V0 = (uint)(c.V0 ^ 1u);
            a.WriteU8((uint)(c.S1 + 128u), (byte)c.V0);
            c.V0 = a.ReadU8((uint)(c.S1 + 128u));
            if (c.V0 != 0u) {
                c.V0 = 32768u;
                goto L_8002BE68;
            }
            c.V0 = 32768u;
            c.V0 = 4294934528u;
L_8002BE68:
            a.WriteU32((uint)(c.S1 + 8u), c.V0);
            c.RA = 2149396780u;
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2u;
                goto L_8002BEC8;
            } else {
                c.V0 = 2u;
                a.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
            }
L_8002BEC8:
            c.RA = 2149396804u;
            BoneHalberdMove(c, m);
            goto L_8002C514;
L_8002BEE4:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7536u);
            c.A1 = c.S1;
            c.RA = 2149396828u;
            AnimateEntity_dai(c, m);
            c.S0 = c.V0;
            // A word of 5 at offset 80 plays sound 1722, and 18 plays sound 1582. The word is read
            // again after the first call, so the second test sees the value as it stands then.
            c.V1 = a.ReadU32((uint)(c.S1 + 80u));
            c.V0 = 5u;
            if (c.V1 != c.V0) {
                c.V0 = 18u;
                goto L_8002BF04;
            }
            c.V0 = 18u;
            c.A0 = 1722u;
            c.RA = 2149396856u;
            PlaySfxPositional_dai(c, m);
            c.V1 = a.ReadU32((uint)(c.S1 + 80u));
            c.V0 = 18u;
L_8002BF04:
            if (c.V1 != c.V0) {
                c.V0 = (uint)(c.S0 & 255u);
                goto L_8002BF3C;
            }
            c.V0 = (uint)(c.S0 & 255u);
            c.A0 = 1582u;
            c.RA = 2149396880u;
            PlaySfxPositional_dai(c, m);
            c.V0 = (uint)(c.S0 & 255u);
L_8002BF3C:
            if (c.V0 != 0u) goto L_8002C514;
            goto L_8002C2B0;
L_8002BF54:
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_8002C004;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) goto L_8002C514;
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L_8002C148;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) goto L_8002C514;
                goto L_8002C2B0;
            }
            c.RA = 2149396976u;
            GetSideToPlayer_dai(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 46u));
            c.V1 = 192u;
            a.WriteU16((uint)(c.S1 + 140u), (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            goto L_8002C514;
L_8002C004:
            c.RA = 2149397020u;
            GetSideToPlayer_dai(c, m);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7504u);
            c.A1 = c.S1;
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
            c.RA = 2149397048u;
            AnimateEntity_dai(c, m);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7788u);
            c.RA = 2149397064u;
            UnkCollisionFunc2_dai(c, m);
            c.V1 = a.ReadU16((uint)(c.S1 + 20u));
            if (c.V1 == 0u) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.V0 = 131072u;
                goto L_8002C040;
            }
            c.V0 = 4294836224u;
L_8002C040:
            a.WriteU32((uint)(c.S1 + 8u), c.V0);
            // Bit 0x80 of the UnkCollisionFunc2_dai result, or offset 140 reaching zero in its low
            // 16 bits, calls SetSubStep_dai with 3. Starting from the 192 loaded in sub-step 0,
            // the count alone takes 192 passes.
            c.V0 = (uint)(c.A0 & 128u);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16((uint)(c.S1 + 140u));
                c.V0 = (uint)(c.V0 - 1u);
                a.WriteU16((uint)(c.S1 + 140u), (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                if (c.V0 != 0u) goto L_8002C118;
            }
            c.A0 = 3u;
            c.RA = 2149397144u;
            SetSubStep_dai(c, m);
L_8002C118:
            c.RA = 2149397152u;
            Dispatcher.Call(c, m, 2149357216u);
            c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
            if (c.V0 == 0u) goto L_8002C514;
            c.RA = 2149397172u;
            Random_dai(c, m);
            c.A0 = 2u;
            c.V0 = (uint)(c.V0 & 3u);
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.S1 + 140u), (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU16((uint)(c.S1 + 82u), (ushort)c.V0);
            c.V0 = 14u;
            a.WriteU16((uint)(c.S1 + 80u), (ushort)c.V0);
            c.RA = 2149397208u;
            SetSubStep_dai(c, m);
            goto L_8002C514;
L_8002C148:
            c.V1 = a.ReadU32((uint)(c.S1 + 80u));
            c.V0 = 5u;
            if (c.V1 != c.V0) {
                c.V0 = 18u;
                goto L_8002C1B4;
            }
            c.V0 = 18u;
            c.A0 = 1722u;
            c.RA = 2149397240u;
            PlaySfxPositional_dai(c, m);
            c.V1 = a.ReadU32((uint)(c.S1 + 80u));
            c.V0 = 18u;
L_8002C1B4:
            if (c.V1 != c.V0) goto L_8002C1E8;
            c.A0 = 1582u;
            c.RA = 2149397264u;
            PlaySfxPositional_dai(c, m);
L_8002C1E8:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7536u);
            c.A1 = c.S1;
            c.RA = 2149397280u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u) goto L_8002C514;
            // Each zero return turns toward the player, writes 2 and 0 to offsets 80 and 82, and
            // decrements offset 140. For example, a count of 3 from Random_dai needs three zero
            // returns before SetSubStep_dai is called with 3.
            c.RA = 2149397296u;
            GetSideToPlayer_dai(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.S1 + 140u));
            c.V1 = 2u;
            a.WriteU16((uint)(c.S1 + 80u), (ushort)c.V1);
            a.WriteU16((uint)(c.S1 + 82u), (ushort)0);
            c.V0 = (uint)(c.V0 - 1u);
            a.WriteU16((uint)(c.S1 + 140u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto L_8002C514;
            c.A0 = 3u;
            c.RA = 2149397352u;
            SetSubStep_dai(c, m);
            goto L_8002C514;
L_8002C2B0:
            c.A0 = 3u;
            c.RA = 2149397368u;
            SetStep_dai(c, m);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7764u);
            c.V1 = a.ReadU8((uint)(c.S1 + 132u));
            c.V0 = a.ReadU16((uint)(c.S1 + 48u));
            c.V1 = (uint)(c.V1 + 1u);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            a.WriteU8((uint)(c.S1 + 132u), (byte)c.V1);
            c.V1 = (uint)(c.V1 & 3u);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU8((uint)(c.V0));
            a.WriteU8((uint)(c.S1 + 124u), (byte)c.V0);
            goto L_8002C514;
L_8002C344:
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_8002C4C8;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) goto L_8002C514;
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) goto L_8002C514;
                goto L_8002C490;
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7596u);
            c.A1 = c.S1;
            c.RA = 2149397500u;
            AnimateEntity_dai(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if (c.V0 != 0u) goto L_8002C514;
            // The direction comes from byte 128 and is flipped when the low two bits from
            // Random_dai are zero. A nonzero direction stores 0x20000 at offset 8, and zero stores
            // 0xFFFE0000.
            c.S0 = a.ReadU8((uint)(c.S1 + 128u));
            c.RA = 2149397524u;
            Random_dai(c, m);
            c.V0 = (uint)(c.V0 & 3u);
            if (c.V0 != 0u) {
                c.V0 = (uint)(c.S0 & 255u);
                goto L_8002C448;
            }
            c.V0 = (uint)(c.S0 & 255u);
            c.S0 = (uint)(c.S0 ^ 1u);
            c.V0 = (uint)(c.S0 & 255u);
L_8002C448:
            if (c.V0 != 0u) {
                c.V0 = 131072u;
                goto L_8002C468;
            } else {
                c.V0 = 131072u;
                c.V0 = 4294836224u;
            }
L_8002C468:
            a.WriteU32((uint)(c.S1 + 8u), c.V0);
            c.V1 = a.ReadU16((uint)(c.S1 + 46u));
            // Offset 12 gets 0xFFFD0000 (-196608 signed), offsets 80 and 82 are cleared, and the
            // sub-step advances to 1.
            c.V0 = 4294770688u;
            a.WriteU32((uint)(c.S1 + 12u), c.V0);
            a.WriteU16((uint)(c.S1 + 80u), (ushort)0);
            a.WriteU16((uint)(c.S1 + 82u), (ushort)0);
            c.V1 = (uint)(c.V1 + 1u);
            a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V1);
            goto L_8002C514;
L_8002C490:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7608u);
            c.A1 = c.S1;
            c.RA = 2149397680u;
            AnimateEntity_dai(c, m);
            if (c.V0 != 0u) goto L_8002C514;
            c.A0 = 3u;
            c.RA = 2149397696u;
            SetStep_dai(c, m);
            goto L_8002C514;
L_8002C4C8:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7772u);
            c.RA = 2149397608u;
            UnkCollisionFunc3_dai(c, m);
            if (c.V0 != 0u) {
                c.A0 = 1608u;
                c.RA = 2149397624u;
                PlaySfxPositional_dai(c, m);
                c.V0 = a.ReadU16((uint)(c.S1 + 46u));
                c.V0 = (uint)(c.V0 + 1u);
                a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7796u);
            c.A1 = 2u;
            c.RA = 2149397656u;
            CheckFieldCollision_dai(c, m);
            goto L_8002C514;
L_8002C04C:
            c.S2 = 0u;
            c.S5 = 2148007936u;
            c.S5 = (uint)(c.S5 - 10152u);
            c.S4 = 0u;
            c.S3 = 2149056512u;
            c.S3 = (uint)(c.S3 + 7724u);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = (uint)(c.S5 + 6016u);
                c.RA = 2149397740u;
                AllocEntity_dai(c, m);
                c.S0 = c.V0;
                // A zero result ends spawning early, so fewer than nine parts may be made; the
                // calls after the loop still run.
                if (c.S0 == 0u) {
                    c.A0 = 52u;
                    goto L_8002C19C;
                }
                c.A0 = 52u;
                c.A1 = c.S0;
                c.RA = 2149397760u;
                // Each part gets its index in offset 48, the parent's offset 20, and the byte at
                // base+7640 + index in offset 136, which EntityBoneHalberdParts counts down.
                CreateEntityFromCurrentEntity_dai(c, m);
                c.V0 = a.ReadU16((uint)(c.S1 + 20u));
                a.WriteU16((uint)(c.S0 + 48u), (ushort)c.S2);
                a.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.S2);
                c.V0 = a.ReadU8((uint)(c.At + 7640u));
                a.WriteU8((uint)(c.S0 + 136u), (byte)c.V0);
                // The table halfword is subtracted from offset 2 when the parent's offset 20 is
                // nonzero and added when it is zero. Offset 6 always adds the matching entry from
                // base+7744.
                c.V0 = a.ReadU16((uint)(c.S1 + 20u));
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16((uint)(c.S0 + 2u));
                    c.V1 = a.ReadU16((uint)(c.S3));
                    c.V0 = (uint)(c.V0 - c.V1);
                } else {
                    c.V0 = a.ReadU16((uint)(c.S0 + 2u));
                    c.V1 = a.ReadU16((uint)(c.S3));
                    c.V0 = (uint)(c.V0 + c.V1);
                }
                a.WriteU16((uint)(c.S0 + 2u), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S0 + 6u));
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.S4);
                c.V1 = a.ReadU16((uint)(c.At + 7744u));
                c.S4 = (uint)(c.S4 + 2u);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = c.S2 << 2;
                a.WriteU16((uint)(c.S0 + 6u), (ushort)c.V0);
                // Offsets 8 and 12 take words from base+7652 and base+7688 at index × 4. The
                // tables at 7640, 7652, 7688, 7724 and 7744 are spaced to hold nine entries each.
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.V1);
                c.V0 = a.ReadU32((uint)(c.At + 7652u));
                a.WriteU32((uint)(c.S0 + 8u), c.V0);
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.V1);
                c.V0 = a.ReadU32((uint)(c.At + 7688u));
                c.S2 = (uint)(c.S2 + 1u);
                a.WriteU32((uint)(c.S0 + 12u), c.V0);
                // The loop stops once the index reaches 9, that is, after nine parts.
                c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = (uint)(c.S3 + 2u);
            }
            c.S3 = (uint)(c.S3 + 2u);
L_8002C19C:
            c.A0 = (uint)(c.S1 + 188u);
            c.RA = 2149397936u;
            Dispatcher.Call(c, m, 2149356448u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((uint)(c.V0 - 14372u));
            c.A0 = 1578u;
            c.RA = 2149397956u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149397964u;
            Dispatcher.Call(c, m, 2149356448u);
L_8002C514:
            c.RA = a.ReadU32((uint)(c.SP + 40u));
            c.S5 = a.ReadU32((uint)(c.SP + 36u));
            c.S4 = a.ReadU32((uint)(c.SP + 32u));
            c.S3 = a.ReadU32((uint)(c.SP + 28u));
            c.S2 = a.ReadU32((uint)(c.SP + 24u));
            c.S1 = a.ReadU32((uint)(c.SP + 20u));
            c.S0 = a.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 48u);
        }

        /// <summary>
        /// Updates one spawned part. While offset 44 is nonzero it runs the countdown in byte 136;
        /// when offset 44 is zero it runs the initialization branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneHalberdParts(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 24u);
            a.WriteU32((uint)(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 20u), c.RA);
            c.V0 = a.ReadU16((uint)(c.S0 + 44u));
            if (c.V0 != 0u) {
                // The byte decrement wraps, so a start of 0 becomes 255. For example, a start of 3
                // gives two calls that move the part, and the third call resets it.
                c.V0 = a.ReadU8((uint)(c.S0 + 136u));
                c.V0 = (uint)(c.V0 - 1u);
                a.WriteU8((uint)(c.S0 + 136u), (byte)c.V0);
                c.V0 = (uint)(c.V0 & 255u);
                if (c.V0 == 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    // Offset 48, the spawn index, selects the halfword at base+7620 + 2 × index
                    // that is added to offset 30 on each call, before FallEntity_dai and
                    // MoveEntity_dai.
                    c.V0 = a.ReadU16((uint)(c.S0 + 48u));
                    c.V1 = a.ReadU16((uint)(c.S0 + 30u));
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = a.ReadU16((uint)(c.At + 7620u));
                    c.V1 = (uint)(c.V1 + c.V0);
                    a.WriteU16((uint)(c.S0 + 30u), (ushort)c.V1);
                    c.RA = 2149398104u;
                    FallEntity_dai(c, m);
                    c.RA = 2149398112u;
                    MoveEntity_dai(c, m);
                    goto L_8002C2F4;
                }
                // When the count runs out, this writes 2 to offset 38 and 2149384192 - 18892 to
                // offset 40, and clears offsets 48 and 44, so the next call takes the
                // initialization branch with index 0.
                a.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
                c.V0 = 2149384192u;
                c.V0 = (uint)(c.V0 - 18892u);
                a.WriteU32((uint)(c.S0 + 40u), c.V0);
                a.WriteU16((uint)(c.S0 + 48u), (ushort)0);
                a.WriteU16((uint)(c.S0 + 44u), (ushort)0);
            } else {
                // Initialization sets byte 25 to 4, ORs 0xC0202000 into the word at offset 52,
                // clears offset 60, and stores offset 48 + 32 in offset 86; for example, part
                // index 5 gives 37.
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 2600u);
                c.RA = 2149398164u;
                InitializeEntity_dai(c, m);
                c.A0 = 3223322624u;
                c.A0 = (uint)(c.A0 | 8192u);
                c.V0 = a.ReadU32((uint)(c.S0 + 52u));
                c.V1 = 4u;
                a.WriteU8((uint)(c.S0 + 25u), (byte)c.V1);
                c.V1 = a.ReadU16((uint)(c.S0 + 20u));
                c.V0 = (uint)(c.V0 | c.A0);
                a.WriteU32((uint)(c.S0 + 52u), c.V0);
                c.V0 = a.ReadU16((uint)(c.S0 + 48u));
                a.WriteU16((uint)(c.S0 + 60u), (ushort)0);
                c.V0 = (uint)(c.V0 + 32u);
                // With offset 20 nonzero, the word at offset 8 is negated in two's complement, so
                // 0x20000 becomes 0xFFFE0000.
                if (c.V1 == 0u) {
                    a.WriteU16((uint)(c.S0 + 86u), (ushort)c.V0);
                } else {
                    a.WriteU16((uint)(c.S0 + 86u), (ushort)c.V0);
                    c.V0 = a.ReadU32((uint)(c.S0 + 8u));
                    c.V0 = (uint)(0u - c.V0);
                    a.WriteU32((uint)(c.S0 + 8u), c.V0);
                }
            }
L_8002C2F4:
            c.RA = a.ReadU32((uint)(c.SP + 20u));
            c.S0 = a.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Follows the entity 188 bytes before this one, the slot the first handler of
        /// EntityBoneHalberd fills. On each call it copies that entity's fields and selects values
        /// for offsets 16, 18, 70 and 71 from an eight-entry table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneHalberdAttack(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 24u);
            a.WriteU32((uint)(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 20u), c.RA);
            c.V0 = a.ReadU16((uint)(c.S0 + 44u));
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 2612u);
                c.RA = 2149398300u;
                InitializeEntity_dai(c, m);
                c.V0 = 1u;
                a.WriteU16((uint)(c.S0 + 60u), (ushort)c.V0);
            }
            // The words at that entity's offsets 0 and 4 and its halfword at offset 20 are copied
            // into the same offsets here.
            c.V0 = a.ReadU32((uint)(c.S0 - 188u));
            c.V1 = a.ReadU32((uint)(c.S0 - 184u));
            a.WriteU32((uint)(c.S0), c.V0);
            a.WriteU32((uint)(c.S0 + 4u), c.V1);
            // The signed halfword at that entity's offset 86, minus 13, is the table index.
            c.V1 = (uint)(short)a.ReadU16((uint)(c.S0 - 102u));
            c.V0 = a.ReadU16((uint)(c.S0 - 168u));
            c.V1 = (uint)(c.V1 - 13u);
            // An index below 0, or of 8 or more, becomes 0. For example, 15 gives index 2 and the
            // entry at base+7824, while 10 or 25 both give entry 0.
            if ((int)c.V1 >= 0) {
                a.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
            } else {
                a.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                c.V1 = 0u;
            }
            c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.V1 << 3;
            } else {
                c.V0 = c.V1 << 3;
                c.V1 = 0u;
                c.V0 = c.V1 << 3;
            }
            // Each entry at base+7808 is eight bytes: halfwords for offsets 16 and 18, and the
            // bytes at entry positions 4 and 6 for offsets 70 and 71.
            c.V1 = 2149056512u;
            c.V1 = (uint)(c.V1 + 7808u);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = a.ReadU16((uint)(c.V0));
            c.V0 = (uint)(c.V0 + 2u);
            a.WriteU16((uint)(c.S0 + 16u), (ushort)c.V1);
            c.V1 = a.ReadU16((uint)(c.V0));
            c.V0 = (uint)(c.V0 + 2u);
            a.WriteU16((uint)(c.S0 + 18u), (ushort)c.V1);
            c.V1 = a.ReadU8((uint)(c.V0));
            a.WriteU8((uint)(c.S0 + 70u), (byte)c.V1);
            c.V0 = a.ReadU8((uint)(c.V0 + 2u));
            // Unless the halfword at the other entity's offset 38 equals 50, the routine at
            // 2149356448 is called with this entity.
            c.V1 = a.ReadU16((uint)(c.S0 - 150u));
            a.WriteU8((uint)(c.S0 + 71u), (byte)c.V0);
            c.V0 = 50u;
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149398448u;
                Dispatcher.Call(c, m, 2149356448u);
            }
            c.RA = a.ReadU32((uint)(c.SP + 20u));
            c.S0 = a.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 24u);
        }
    }
}
