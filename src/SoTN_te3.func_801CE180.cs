using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
#if false // Left out of the build (see README): needs TE3_UnkCollisionFunc3, which nothing defines
        /// <summary>
        /// Per-call update for one entity whose record is at A0 (kept in S2). The halfword at +44
        /// selects the state, the halfword at +46 is the step within a state, and +128 is a general
        /// countdown. Results are written back into the record and into entities it spawns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CE180(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves 168 bytes and saves RA and S0–S5 at SP+136..160. Every exit except the
            // jump-table default passes through block_23, which restores them. SP+16..115 is
            // scratch space for a rectangle and a 92-byte copy.
            c.SP = c.SP - 168u;
            a.WriteU32(c.SP + 144, c.S2);
            c.S2 = c.A0;
            // When bit 0x40000 (262144) of the word at 2147942400+10720 is set and +44 is below 9,
            // func_801BEB38 gets 9. States 9, 10 and 255 are never affected by this check.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 10720u);
            c.V1 = 262144u;
            a.WriteU32(c.SP + 160, c.RA);
            a.WriteU32(c.SP + 156, c.S5);
            a.WriteU32(c.SP + 152, c.S4);
            a.WriteU32(c.SP + 148, c.S3);
            a.WriteU32(c.SP + 140, c.S1);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) goto block_2; else goto block_1;

            block_2:
            a.WriteU32(c.SP + 136, c.S0);
            goto block_4;

            block_1:
            a.WriteU32(c.SP + 136, c.S0);
            c.V0 = a.ReadU16(c.S2 + 44u);
            c.V0 = ( c.V0 < 9u ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_4; else goto block_3;

            block_3:
            c.A0 = 9u;
            c.RA = 2149376468u;
            func_801BEB38(c, m);
            goto block_4;

            // When bit 0x100 of +52 is set and +44 is below 10, +60 is cleared, the call target
            // gets 1998, and then func_801BEB38 gets 10. This runs after the check above, so if
            // both fire in one call, 10 is passed last.
            block_4:
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) goto block_8; else goto block_5;

            block_5:
            c.V0 = a.ReadU16(c.S2 + 44u);
            c.V0 = ( c.V0 < 10u ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_8; else goto block_7;

            block_7:
            a.WriteU16(c.S2 + 60u, 0);
            c.A0 = 1998u;
            c.RA = 2149376520u;
            Dispatcher.Call(c, m, 2149333508u);
            c.A0 = 10u;
            c.RA = 2149376528u;
            func_801BEB38(c, m);
            goto block_8;

            // Maps +44 to a handler: 0 → block_26, 1 → block_27, 2 → block_15, 3 → block_20, 5 →
            // block_21, 6 → block_62, 7 → block_87, 8 → block_88, 9 → block_30, 10 → block_39, 255
            // → block_42. Any other value, including 4, goes straight to the tail.
            block_8:
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 6u;
            if (c.V1 == c.V0) goto block_9; else goto block_10;

            block_9:
            c.V0 = ( (int)c.V1 < 7 ) ? 1u : 0u;
            goto block_62;

            block_10:
            c.V0 = ( (int)c.V1 < 7 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_11; else goto block_12;

            block_12:
            c.A1 = 2u;
            if (c.V1 == c.A1) goto block_14; else goto block_13;

            block_14:
            c.V0 = ( (int)c.V1 < 3 ) ? 1u : 0u;
            goto block_15;

            block_13:
            c.V0 = ( (int)c.V1 < 3 ) ? 1u : 0u;
            if (c.V0 != 0u) goto block_16; else goto block_17;

            block_16:
            if (c.V1 == 0u) goto block_18; else goto block_19;

            block_18:
            c.V0 = 1u;
            goto block_26;

            block_19:
            c.V0 = 1u;
            if (c.V1 == c.V0) goto block_27; else goto block_25;

            // The values A0 = 3 and A1 = 2 set on this path, plus S0 = 1, survive into block_21.
            // State 5 compares +46 against them.
            block_17:
            c.A0 = 3u;
            if (c.V1 == c.A0) goto block_100; else goto block_101;

            block_100:
            c.V0 = 5u;
            goto block_20;

            block_101:
            c.V0 = 5u;
            if (c.V1 == c.V0) goto block_102; else goto block_103;

            block_102:
            c.S0 = 1u;
            goto block_21;

            block_103:
            c.S0 = 1u;
            goto block_25;

            // S0 = 9 set here is still live in state 8, where +80 is compared against it.
            block_11:
            c.A1 = 2u;
            c.S0 = 9u;
            if (c.V1 == c.S0) goto block_104; else goto block_105;

            block_104:
            c.V0 = ( (int)c.V1 < 10 ) ? 1u : 0u;
            goto block_30;

            block_105:
            c.V0 = ( (int)c.V1 < 10 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_106; else goto block_107;

            block_106:
            c.V0 = 7u;
            c.V0 = 10u;
            if (c.V1 == c.V0) goto block_108; else goto block_109;

            block_108:
            c.V0 = 255u;
            goto block_39;

            block_109:
            c.V0 = 255u;
            if (c.V1 == c.V0) goto block_42; else goto block_25;

            block_107:
            c.V0 = 7u;
            if (c.V1 == c.V0) goto block_110; else goto block_111;

            block_110:
            c.V0 = 8u;
            goto block_87;

            block_111:
            c.V0 = 8u;
            if (c.V1 == c.V0) goto block_88; else goto block_25;

            // State 0 sets +86 to 1 once and then runs state 1's code in the same call.
            block_26:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2504u;
            c.RA = 2149376708u;
            TE3_InitializeEntity(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            goto block_27;

            // Waits until bit 0 of TE3_UnkCollisionFunc3's result is set. It then stores the side
            // from TE3_GetSideToPlayer, XORed with 1, into +20 and passes 2 to func_801BEB38.
            block_27:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8560u;
            c.RA = 2149376732u;
            TE3_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto block_25; else goto block_43;

            block_43:
            c.RA = 2149376752u;
            TE3_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            goto block_96;

            // The first entry (+46 == 0) arms +128 with 64 and sets +46 to 1. +128 is compared
            // with 32 before it is decremented. So +20 flips on the 33rd call and the count
            // reaches 0 on the 64th, which passes 3 to func_801BEB38.
            block_15:
            c.V0 = a.ReadU16(c.S2 + 46u);
            if (c.V0 == 0u) goto block_44; else goto block_45;

            block_45:
            c.V1 = 64u;
            goto block_46;

            block_44:
            c.V1 = 64u;
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto block_46;

            block_46:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8620u;
            c.A1 = c.S2;
            c.RA = 2149376816u;
            TE3_AnimateEntity(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 128u);
            c.V0 = 32u;
            if (c.V1 == c.V0) goto block_47; else goto block_48;

            block_47:
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            goto block_48;

            block_48:
            c.S0 = a.ReadU16(c.S2 + 20u);
            c.RA = 2149376860u;
            TE3_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            // func_801BEB38 gets 5 only if +20 already equals the XORed side and
            // TE3_GetDistanceToPlayerX is below 72.
            if (c.S0 == c.V0) goto block_50; else goto block_49;

            block_50:
            c.RA = 2149376884u;
            TE3_GetDistanceToPlayerX(c, m);
            c.V0 = ( (int)c.V0 < 72 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_49; else goto block_51;

            block_51:
            c.A0 = 5u;
            c.RA = 2149376904u;
            func_801BEB38(c, m);
            goto block_49;

            // The shift keeps only the low 16 bits, matching the halfword just stored.
            block_49:
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = unchecked(c.V0 - 1u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto block_25; else goto block_52;

            block_52:
            c.A0 = 3u;
            c.RA = 2149376940u;
            func_801BEB38(c, m);
            goto block_25;

            // State 3 steps 0..6 index a table of 4-byte entries at 2149318656-27864 + 4*step. A
            // step of 7 or more runs only the tail.
            block_20:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = ( c.V1 < 7u ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_53; else goto block_54;

            block_53:
            c.V0 = c.V1 << 2;
            goto block_25;

            block_54:
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 27864u);
            // The loaded entry is matched against seven known block addresses. Any other value is
            // handed to Dispatcher and this method returns right away.
            switch (c.V0)
            {
                case 2149376992u:
                    goto block_55;
                case 2149377056u:
                    goto block_56;
                case 2149377088u:
                    goto block_57;
                case 2149377160u:
                    goto block_58;
                case 2149377268u:
                    goto block_59;
                case 2149377416u:
                    goto block_60;
                case 2149377464u:
                    goto block_61;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            // Step 0 waits for TE3_AnimateEntity to return 0. It then stores +6 plus the signed
            // halfword at 2147942400+11074, minus 32, into +156, and makes the call with 1.
            block_55:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8704u;
            c.A1 = c.S2;
            c.RA = 2149377008u;
            TE3_AnimateEntity(c, m);
            if (c.V0 != 0u) goto block_82; else goto block_83;

            block_82:
            c.A0 = 1u;
            goto block_25;

            block_83:
            c.A0 = 1u;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 11074u);
            c.V0 = c.V0 + c.V1;
            c.V0 = unchecked(c.V0 - 32u);
            a.WriteU32(c.S2 + 156u, c.V0);
            c.RA = 2149377048u;
            Dispatcher.Call(c, m, 2149313368u);
            goto block_25;

            // Step 1 sets +12 to -262144, clears +8, sets +86 to 21, and falls into step 2 in the
            // same call. Adding 12288 per call, +12 first becomes positive on the 22nd addition
            // (12288*22 = 270336).
            block_56:
            c.V0 = 4294705152u;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 21u;
            a.WriteU32(c.S2 + 8u, 0u);
            a.WriteU16(c.S2 + 86u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto block_57;

            // Advances when the offset (+6 plus the global halfword) minus +156 is zero or
            // negative. It also advances when +12 has become positive.
            block_57:
            c.RA = 2149377096u;
            func_801BE058(c, m);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.A1 = c.V0 + 12288u;
            a.WriteU32(c.S2 + 12u, c.A1);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 11074u);
            c.V1 = a.ReadU32(c.S2 + 156u);
            c.S3 = c.A0 + c.V0;
            c.S3 = unchecked(c.S3 - c.V1);
            if ((int)c.S3 > 0) goto block_79; else goto block_78;

            block_79:
            if ((int)c.A1 <= 0) goto block_25; else goto block_78;

            block_78:
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto block_22;

            // Moves +6 by one per call toward the target in +156. On an exact match it arms +128
            // with 128, zeroes +12 and advances.
            block_58:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8660u;
            c.A1 = c.S2;
            c.RA = 2149377176u;
            TE3_AnimateEntity(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 11074u);
            c.A0 = a.ReadU32(c.S2 + 156u);
            c.S3 = c.V0 + c.V1;
            c.S3 = unchecked(c.S3 - c.A0);
            if (c.S3 == 0u) goto block_73; else goto block_74;

            block_74:
            if ((int)c.S3 < 0) goto block_75; else goto block_76;

            block_76:
            c.V0 = unchecked(c.V0 - 1u);
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            goto block_25;

            block_75:
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            goto block_25;

            block_73:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 128u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            a.WriteU32(c.S2 + 12u, 0u);
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V1);
            goto block_25;

            // Bit 0x80 of TE3_UnkCollisionFunc2's result flips +20 before the speed is chosen. +8
            // then becomes 49152 when +20 is nonzero and -49152 (0xFFFF4000) when it is 0.
            block_59:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8660u;
            c.A1 = c.S2;
            c.RA = 2149377284u;
            TE3_AnimateEntity(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8552u;
            c.RA = 2149377300u;
            TE3_UnkCollisionFunc2(c, m);
            c.S5 = c.V0;
            c.V0 = c.S5 & 128u;
            if (c.V0 == 0u) goto block_64; else goto block_65;

            block_65:
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            goto block_64;

            block_64:
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V0 == 0u) goto block_66; else goto block_67;

            block_67:
            c.V0 = 49152u;
            goto block_68;

            block_66:
            c.V0 = 49152u;
            c.V0 = 4294901760u;
            c.V0 = c.V0 | 16384u;
            goto block_68;

            block_68:
            a.WriteU32(c.S2 + 8u, c.V0);
            // +128 is read signed and counts down to 0. After that, only a collision result of
            // exactly 1 makes the call with 5, and the step stays here until it does.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 128u);
            if (c.V0 == 0u) goto block_69; else goto block_70;

            block_70:
            c.V1 = c.V0;
            goto block_71;

            block_69:
            c.V1 = c.V0;
            c.V0 = 1u;
            if (c.S5 != c.V0) goto block_25; else goto block_72;

            block_72:
            c.A0 = 5u;
            c.RA = 2149377396u;
            Dispatcher.Call(c, m, 2149313368u);
            goto block_25;

            block_71:
            c.V0 = c.V1 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            goto block_25;

            // Step 5 sets +86 to 6 each call and makes the call with 6 once bit 0 of
            // TE3_UnkCollisionFunc3 is set.
            block_60:
            c.V0 = 6u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8560u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.RA = 2149377436u;
            TE3_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto block_25; else goto block_63;

            block_63:
            c.A0 = 6u;
            c.RA = 2149377456u;
            Dispatcher.Call(c, m, 2149313368u);
            goto block_25;

            // Step 6 passes TE3_AnimateEntity's result to block_97, which passes 2 to
            // func_801BEB38 once it is 0.
            block_61:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8792u;
            c.A1 = c.S2;
            c.RA = 2149377480u;
            TE3_AnimateEntity(c, m);
            goto block_97;

            // State 5 steps: +46 == 0 → block_117, 1 → block_120, 2 → block_123, 3 → block_124,
            // anything else → tail.
            block_21:
            c.V1 = a.ReadU16(c.S2 + 46u);
            if (c.V1 == c.S0) goto block_113; else goto block_114;

            block_113:
            c.V0 = ( (int)c.V1 < 2 ) ? 1u : 0u;
            goto block_120;

            block_114:
            c.V0 = ( (int)c.V1 < 2 ) ? 1u : 0u;
            if (c.V0 != 0u) goto block_115; else goto block_116;

            block_115:
            if (c.V1 != 0u) goto block_25; else goto block_117;

            block_116:
            if (c.V1 == c.A1) goto block_118; else goto block_119;

            block_118:
            c.V0 = 6u;
            goto block_123;

            block_119:
            c.V0 = 6u;
            if (c.V1 != c.A0) goto block_25; else goto block_124;

            // Sets +8 to 98304 (0x18000) when +20 is nonzero and -98304 (0xFFFE8000) when it is 0.
            // Also sets +12 = -262144 and +86 = 21, then runs step 1 in the same call.
            block_117:
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V0 == 0u) goto block_121; else goto block_122;

            block_122:
            c.V0 = 65536u;
            goto block_125;

            block_121:
            c.V0 = 65536u;
            c.V0 = 4294836224u;
            goto block_125;

            block_125:
            c.V0 = c.V0 | 32768u;
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = 4294705152u;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 21u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto block_120;

            // Like state 3 step 2, +12 gains 12288 per call and the step ends on the 22nd call,
            // once it turns positive.
            block_120:
            c.RA = 2149377616u;
            func_801BE058(c, m);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.V0 = c.V0 + 12288u;
            if ((int)c.V0 <= 0) goto block_126; else goto block_127;

            block_126:
            a.WriteU32(c.S2 + 12u, c.V0);
            goto block_25;

            // Byte +132 counts down once per landing. When it is 0, it is reloaded with 2 and
            // func_801BEB38 gets 7. Starting from 0, that happens on the 1st, 4th, 7th… landing.
            block_127:
            a.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = a.ReadU8(c.S2 + 132u);
            c.V0 = c.V0 + 1u;
            if (c.V1 != 0u) goto block_128; else goto block_129;

            block_129:
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            c.V0 = 2u;
            a.WriteU8(c.S2 + 132u, (byte)c.V0);
            c.A0 = 7u;
            c.RA = 2149377672u;
            func_801BEB38(c, m);
            goto block_25;

            block_128:
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S2 + 132u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S2 + 132u, (byte)c.V0);
            goto block_25;

            block_123:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8560u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.RA = 2149377716u;
            TE3_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto block_25; else goto block_130;

            block_130:
            c.A0 = 3u;
            c.RA = 2149377736u;
            Dispatcher.Call(c, m, 2149313368u);
            goto block_25;

            // Step 3 waits for the animation to end. It faces via TE3_GetSideToPlayer only when
            // TE3_GetDistanceToPlayerX is 65 or more, then makes the call with 0.
            block_124:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8792u;
            c.A1 = c.S2;
            c.RA = 2149377760u;
            TE3_AnimateEntity(c, m);
            if (c.V0 != 0u) goto block_25; else goto block_131;

            block_131:
            c.RA = 2149377776u;
            TE3_GetDistanceToPlayerX(c, m);
            c.V0 = ( (int)c.V0 < 65 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_132; else goto block_133;

            block_132:
            c.RA = 2149377796u;
            TE3_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            goto block_133;

            // When byte +132 is 1, func_801BEB38 gets 6 and byte +133 counts up. Every third time
            // it resets to 0 and 8 is passed instead.
            block_133:
            c.A0 = 0u;
            c.RA = 2149377816u;
            Dispatcher.Call(c, m, 2149313368u);
            c.V0 = a.ReadU8(c.S2 + 132u);
            if (c.V0 == c.S0) goto block_134; else goto block_135;

            block_134:
            c.A0 = 6u;
            c.RA = 2149377840u;
            func_801BEB38(c, m);
            c.V0 = a.ReadU8(c.S2 + 133u);
            c.V0 = c.V0 + 1u;
            a.WriteU8(c.S2 + 133u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            c.V0 = ( c.V0 < 3u ) ? 1u : 0u;
            if (c.V0 != 0u) goto block_25; else goto block_136;

            block_136:
            a.WriteU8(c.S2 + 133u, (byte)0);
            c.A0 = 8u;
            c.RA = 2149377884u;
            func_801BEB38(c, m);
            goto block_25;

            // Turns +20 away from the limits. When +20 is nonzero, it becomes 0 once x plus the
            // halfword at 2147942400+11070 exceeds the word at +11128 minus 128. When +20 is 0, it
            // becomes 1 once that sum is below the word at +11120 plus 128.
            block_135:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 11070u);
            c.A0 = a.ReadU16(c.S2 + 20u);
            if (c.A0 == 0u) goto block_137; else goto block_138;

            block_138:
            c.S4 = c.V0 + c.V1;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 11128u);
            c.V0 = c.V0 - 128u;
            c.V0 = ( (int)c.V0 < (int)c.S4 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_25; else goto block_139;

            block_139:
            a.WriteU16(c.S2 + 20u, 0);
            goto block_25;

            block_137:
            c.S4 = c.V0 + c.V1;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 11120u);
            c.V0 = c.V0 + 128u;
            c.V0 = ( (int)c.S4 < (int)c.V0 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_140; else goto block_141;

            block_140:
            c.V0 = 1u;
            goto block_25;

            block_141:
            c.V0 = 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            goto block_25;

            // State 7: when the animation ends, func_801BEB38 gets 5 and +46 is set to 2.
            block_87:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8672u;
            c.A1 = c.S2;
            c.RA = 2149378008u;
            TE3_AnimateEntity(c, m);
            if (c.V0 == 0u) goto block_142; else goto block_143;

            block_142:
            c.A0 = 5u;
            c.RA = 2149378024u;
            func_801BEB38(c, m);
            c.V0 = 2u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto block_143;

            // Spawns only on the call where the word at +80 is 8.
            block_143:
            c.V1 = a.ReadU32(c.S2 + 80u);
            c.V0 = 8u;
            if (c.V1 != c.V0) goto block_25; else goto block_144;

            // The halfwords at +11914 and +11918 are +2 and +6 of the record at 2147942400+11912.
            // S4 and S3 are those minus this entity's +2 and +6.
            block_144:
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 11912u;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 11914u);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 11918u);
            c.S4 = c.V1 - c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = a.ReadU16(c.S2 + 20u);
            if (c.V1 != 0u) goto block_145; else goto block_146;

            block_145:
            c.S3 = c.A0 - c.V0;
            goto block_147;

            block_146:
            c.S3 = c.A0 - c.V0;
            // With +20 equal to 0 the x difference is negated, so the angle mirrors with facing.
            c.S4 = 0u - c.S4;
            goto block_147;

            block_147:
            c.A0 = 0u - c.S3;
            c.A1 = c.S4;
            c.RA = 2149378116u;
            SoTN_main.ratan2(c, m);
            c.S1 = c.V0;
            // Only the low 16 bits of the ratan2 result are used, sign-extended, and then clamped
            // to -640..640. For example, 700 becomes 640 and -900 becomes -640. S1 keeps the
            // clamped value for the spawned entity's +30.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ( (int)c.V0 < 641 ) ? 1u : 0u;
            if (c.V0 != 0u) goto block_148; else goto block_149;

            block_148:
            c.V0 = c.S1 << 16;
            goto block_150;

            block_149:
            c.V0 = c.S1 << 16;
            c.S1 = 640u;
            c.V0 = c.S1 << 16;
            goto block_150;

            block_150:
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ( (int)c.V0 < -640 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_152; else goto block_151;

            block_151:
            c.S1 = 4294966656u;
            goto block_152;

            // Calls the function whose address is the word at 2147745792-14632, passing 1632.
            block_152:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            c.A0 = 1632u;
            c.RA = 2149378188u;
            Dispatcher.Call(c, m, c.V0);
            // Looks for a slot between S0+30080 and 6016 bytes further on. A return of 0 skips the
            // spawn for this call.
            c.A0 = c.S0 + 30080u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149378200u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto block_153; else goto block_154;

            block_153:
            c.A0 = 51u;
            goto block_25;

            block_154:
            c.A0 = 51u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149378224u;
            TE3_CreateEntityFromEntity(c, m);
            // The new type-51 entity copies +20, moves 16 along +20's direction, and moves up 22.
            // It takes the clamped angle in +30 and gets +36 one above this entity's.
            c.V0 = a.ReadU16(c.S2 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V0 == 0u) goto block_155; else goto block_156;

            block_156:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 16u;
            goto block_157;

            block_155:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - 16u;
            goto block_157;

            block_157:
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            a.WriteU16(c.S0 + 30u, (ushort)c.S1);
            c.V0 = c.V0 - 22u;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 36u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            goto block_25;

            block_62:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8720u;
            c.A1 = c.S2;
            c.RA = 2149378332u;
            TE3_AnimateEntity(c, m);
            if (c.V0 == 0u) goto block_85; else goto block_84;

            block_85:
            c.A0 = 5u;
            c.RA = 2149378348u;
            func_801BEB38(c, m);
            goto block_84;

            // Spawns only when +86 is 36 and +82 is 0.
            block_84:
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 86u);
            c.V0 = 36u;
            if (c.V1 != c.V0) goto block_25; else goto block_86;

            block_86:
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 82u);
            if (c.V0 != 0u) goto block_89; else goto block_90;

            block_89:
            c.A0 = 1632u;
            goto block_25;

            // Spawns three type-51 entities with +30 taken from three consecutive halfwords at
            // 2149056512+8816. A failed slot search still counts toward the three.
            block_90:
            c.A0 = 1632u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 23544u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 8816u;
            c.S3 = 0u;
            c.RA = 2149378412u;
            Dispatcher.Call(c, m, c.V0);
            while (true)
            {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 6016u;
            c.RA = 2149378424u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto block_91; else goto block_92;

            block_91:
            c.A0 = 51u;
            goto block_95;

            block_92:
            c.A0 = 51u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149378448u;
            TE3_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S2 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V0 == 0u) goto block_93; else goto block_94;

            block_94:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 16u;
            goto block_98;

            block_93:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - 16u;
            goto block_98;

            block_98:
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 20u;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 0u);
            a.WriteU16(c.S0 + 30u, (ushort)c.V0);
            goto block_95;

            block_95:
            c.S3 = c.S3 + 1u;
            c.V0 = ( (int)c.S3 < 3 ) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.S1 = c.S1 + 2u;
            }
            c.S1 = c.S1 + 2u;
            goto block_25;

            // State 8 spawns when +80 equals 9 (S0 from the state dispatch).
            block_88:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8576u;
            c.A1 = c.S2;
            c.RA = 2149378572u;
            TE3_AnimateEntity(c, m);
            if (c.V0 == 0u) goto block_158; else goto block_159;

            block_158:
            c.A0 = 2u;
            c.RA = 2149378588u;
            func_801BEB38(c, m);
            goto block_159;

            block_159:
            c.V0 = a.ReadU32(c.S2 + 80u);
            if (c.V0 != c.S0) goto block_25; else goto block_160;

            block_160:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            c.A0 = 1657u;
            c.RA = 2149378624u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 23544u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149378640u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto block_161; else goto block_162;

            block_161:
            c.A0 = 52u;
            goto block_25;

            // The type-52 entity is offset 32 along +20's direction and gets +36 one above this
            // entity's.
            block_162:
            c.A0 = 52u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149378664u;
            TE3_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S2 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 36u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V0 == 0u) goto block_163; else goto block_164;

            block_164:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 32u;
            goto block_165;

            block_163:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - 32u;
            goto block_165;

            block_165:
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            goto block_25;

            // State 9 steps: 0 waits on TE3_UnkCollisionFunc3 bit 0, 1 waits for the animation and
            // then makes the call with 2, 2 → block_172.
            block_30:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) goto block_166; else goto block_167;

            block_166:
            c.V0 = ( (int)c.V1 < 2 ) ? 1u : 0u;
            goto block_168;

            block_167:
            c.V0 = ( (int)c.V1 < 2 ) ? 1u : 0u;
            if (c.V0 != 0u) goto block_169; else goto block_170;

            block_169:
            if (c.V1 != 0u) goto block_25; else goto block_171;

            block_170:
            c.V0 = 2u;
            if (c.V1 != c.V0) goto block_25; else goto block_172;

            block_171:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8560u;
            c.RA = 2149378824u;
            TE3_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto block_25; else goto block_173;

            block_173:
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            goto block_22;

            block_168:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8636u;
            c.A1 = c.S2;
            c.RA = 2149378864u;
            TE3_AnimateEntity(c, m);
            if (c.V0 != 0u) goto block_25; else goto block_174;

            block_174:
            c.A0 = 2u;
            c.RA = 2149378880u;
            Dispatcher.Call(c, m, 2149313368u);
            goto block_25;

            // Step 2 rereads the global bit 0x40000 and passes 2 to func_801BEB38 only once that
            // bit is clear.
            block_172:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8652u;
            c.A1 = c.S2;
            c.RA = 2149378904u;
            TE3_AnimateEntity(c, m);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 10720u);
            c.V1 = 262144u;
            c.V0 = c.V0 & c.V1;
            goto block_97;

            // V0 here is either an animation result (state 3 step 6) or the masked global bit
            // (state 9 step 2).
            block_97:
            if (c.V0 != 0u) goto block_25; else goto block_96;

            block_96:
            c.A0 = 2u;
            c.RA = 2149378936u;
            func_801BEB38(c, m);
            goto block_25;

            // State 10 steps: 0 → block_180, 1 → block_177, 2 → block_200, 3 → block_201.
            block_39:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) goto block_175; else goto block_176;

            block_175:
            c.V0 = ( (int)c.V1 < 2 ) ? 1u : 0u;
            goto block_177;

            block_176:
            c.V0 = ( (int)c.V1 < 2 ) ? 1u : 0u;
            if (c.V0 != 0u) goto block_178; else goto block_179;

            block_178:
            if (c.V1 != 0u) goto block_25; else goto block_180;

            block_179:
            c.V0 = 2u;
            if (c.V1 == c.V0) goto block_181; else goto block_182;

            block_181:
            c.V0 = 3u;
            goto block_200;

            block_182:
            c.V0 = 3u;
            if (c.V1 != c.V0) goto block_25; else goto block_201;

            // Subtracting 9 and comparing unsigned below 10 accepts only 9..18. For example, 18
            // gives 9 and passes, while 8 wraps to 4294967295 and fails. Any +86 in that range
            // becomes 20.
            block_180:
            c.V0 = a.ReadU16(c.S2 + 86u);
            c.V0 = unchecked(c.V0 - 9u);
            c.V0 = ( c.V0 < 10u ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_183; else goto block_184;

            block_183:
            c.A0 = 4u;
            goto block_185;

            block_184:
            c.A0 = 4u;
            c.V0 = 20u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            goto block_185;

            // Calls the function at the word 2147745792-14668 with 4 and 8. A sign-extended result
            // of -1 resets +46 to 0 and goes straight to block_23, so step 0 runs again on the
            // next call.
            block_185:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14668u);
            c.A1 = 8u;
            c.RA = 2149379064u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) goto block_186; else goto block_187;

            block_187:
            c.V0 = c.A0 << 1;
            a.WriteU16(c.S2 + 46u, 0);
            goto block_23;

            // Computes 52 * index through shifts and adds: ((2i + i) << 2 + i) << 2 = 52i. For
            // index 2, S1 = base + 27292 + 104.
            block_186:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.S1 = c.V0 + c.V1;
            // Stores the index in +100 and the 52-byte record's address in +124, and sets bit
            // 0x800000 of +52.
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S2 + 100u, c.A0);
            a.WriteU32(c.S2 + 124u, c.S1);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52u, c.V0);
            // Calls the function at the word 2147745792-14600 with the record. A result of 0
            // destroys this entity.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14600u);
            c.A0 = c.S1;
            c.RA = 2149379164u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            if (c.T1 == 0u) goto block_188; else goto block_189;

            block_188:
            c.V0 = 7u;
            goto block_24;

            block_189:
            c.V0 = 7u;
            a.WriteU8(c.S1 + 7u, (byte)c.V0);
            c.V0 = 15u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_190; else goto block_191;

            block_190:
            c.A3 = c.SP + 24u;
            goto block_192;

            block_191:
            c.A3 = c.SP + 24u;
            c.V0 = 19u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            goto block_192;

            // Copies 92 bytes, starting 4 bytes past the pointer held at 2147942400-15820, into
            // SP+24..115. The loop moves 16 bytes per pass while A2 runs from base+4 to base+84:
            // five passes give 80 bytes. The three words after the loop add the last 12 bytes.
            block_192:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15820u);
            a.WriteU16(c.S1 + 50u, 0);
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true)
            {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2 + 0u);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU32(c.A3 + 0u, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = a.ReadU32(c.A2 + 0u);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            a.WriteU32(c.A3 + 0u, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            // Byte 24 of the copy is set to 1 here. The step 1 path sets that byte and byte 22 to
            // 0 instead.
            c.S0 = 1u;
            a.WriteU8(c.SP + 48u, (byte)c.S0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_193; else goto block_194;

            block_193:
            c.S3 = 256u;
            goto block_195;

            block_194:
            c.S3 = 256u;
            c.S3 = 384u;
            goto block_195;

            // Overwrites the start of the copy before SetDrawEnv gets it. SP+24..31 becomes the
            // four halfwords (0, 256 or 384, 128, 128) staged at SP+16. SP+32..35 becomes (0,
            // 256). The left/right word pairs move the two staged words unchanged.
            block_195:
            c.V0 = 128u;
            a.WriteU16(c.SP + 16u, 0);
            a.WriteU16(c.SP + 18u, (ushort)c.S3);
            a.WriteU16(c.SP + 20u, (ushort)c.V0);
            a.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.SP + 16u + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.SP + 16u + 0u);
            c.V1 = a.ReadWordLeft(c.V1, c.SP + 20u + 3u);
            c.V1 = a.ReadWordRight(c.V1, c.SP + 20u + 0u);
            a.WriteWordLeft(c.SP + 24u + 3u, c.V0);
            a.WriteWordRight(c.SP + 24u + 0u, c.V0);
            a.WriteWordLeft(c.SP + 28u + 3u, c.V1);
            a.WriteWordRight(c.SP + 28u + 0u, c.V1);
            c.A0 = c.T1;
            c.A1 = c.SP + 24u;
            c.V0 = 256u;
            a.WriteU16(c.SP + 32u, 0);
            a.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149379404u;
            SoTN_main.SetDrawEnv(c, m);
            // Each following record is reached through the word at its +0.
            c.S1 = a.ReadU32(c.S1 + 0u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14600u);
            c.A0 = c.S1;
            c.RA = 2149379428u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u) goto block_196; else goto block_197;

            block_196:
            c.V0 = 7u;
            goto block_24;

            block_197:
            c.V0 = 7u;
            a.WriteU8(c.S1 + 7u, (byte)c.V0);
            c.V0 = 18u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_198; else goto block_199;

            block_198:
            c.S3 = 127u;
            goto block_202;

            block_199:
            c.S3 = 127u;
            c.V0 = 22u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            goto block_202;

            block_202:
            c.V0 = 2048u;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = a.ReadU32(c.S1 + 0u);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_203; else goto block_204;

            block_203:
            a.WriteU32(c.S2 + 164u, c.S1);
            goto block_205;

            block_204:
            a.WriteU32(c.S2 + 164u, c.S1);
            c.S3 = 255u;
            goto block_205;

            // Builds a four-corner record 64 wide and 112 tall around the entity: x-32..x+32 and
            // y-72..y+40. The byte pairs at +12/+13, +24/+25, +36/+37 and +48/+49 span 0..63
            // across and (S3-112)..S3 down, which is also 112. For S3 = 127 that is 15..127; for
            // S3 = 255 it is 143..255.
            block_205:
            c.V1 = c.S3 - 112u;
            c.V0 = 4u;
            a.WriteU8(c.S1 + 7u, (byte)c.V0);
            c.V0 = 272u;
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 63u;
            a.WriteU8(c.S1 + 48u, (byte)c.V0);
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = c.S3;
            a.WriteU8(c.S1 + 36u, (byte)0);
            a.WriteU8(c.S1 + 12u, (byte)0);
            a.WriteU8(c.S1 + 25u, (byte)c.V1);
            a.WriteU8(c.S1 + 13u, (byte)c.V1);
            a.WriteU8(c.S1 + 49u, (byte)c.V0);
            a.WriteU8(c.S1 + 37u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.V1 = c.V0 - 32u;
            c.V0 = c.V0 + 32u;
            a.WriteU16(c.S1 + 32u, (ushort)c.V1);
            a.WriteU16(c.S1 + 8u, (ushort)c.V1);
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = c.V0 + 40u;
            c.V0 = c.V0 - 72u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            a.WriteU16(c.S1 + 34u, (ushort)c.V1);
            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
            a.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 36u);
            c.V0 = 2u;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            a.WriteU16(c.S1 + 38u, (ushort)c.V1);
            c.S1 = a.ReadU32(c.S1 + 0u);
            a.WriteU8(c.S1 + 7u, (byte)c.S0);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 128u;
            a.WriteU8(c.S1 + 12u, (byte)c.V0);
            a.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 17u;
            a.WriteU16(c.S1 + 8u, 0);
            a.WriteU8(c.S1 + 6u, (byte)0);
            a.WriteU8(c.S1 + 5u, (byte)0);
            a.WriteU8(c.S1 + 4u, (byte)0);
            // +10 becomes 128 when +48 is nonzero and 0 otherwise.
            c.V1 = ( 0u < c.V1 ) ? 1u : 0u;
            c.S3 = c.V1 << 7;
            a.WriteU16(c.S1 + 10u, (ushort)c.S3);
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_206; else goto block_207;

            block_206:
            c.V0 = 21u;
            goto block_208;

            block_207:
            c.V0 = 21u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            goto block_208;

            block_208:
            c.V0 = 81u;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = a.ReadU32(c.S1 + 0u);
            if (c.S1 == 0u) goto block_209; else goto block_210;

            block_209:
            c.V0 = 8u;
            goto block_211;

            // Every remaining record in the chain gets +50 = 8, stopping at a zero link.
            block_210:
            c.V0 = 8u;
            do
            {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = a.ReadU32(c.S1 + 0u);
            } while (c.S1 != 0u);
            goto block_211;

            block_211:
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 16u;
            if (c.V1 == 0u) goto block_212; else goto block_213;

            block_212:
            a.WriteU16(c.S2 + 36u, (ushort)c.V0);
            goto block_214;

            block_213:
            a.WriteU16(c.S2 + 36u, (ushort)c.V0);
            c.V0 = 20u;
            a.WriteU16(c.S2 + 36u, (ushort)c.V0);
            goto block_214;

            block_214:
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_215; else goto block_216;

            block_215:
            c.S3 = 128u;
            goto block_217;

            block_216:
            c.S3 = 128u;
            c.S3 = 256u;
            goto block_217;

            // Clears bit 0x08000000 of +52, sets +2 to 32, and sets +6 to 88 or 216 (128 or 256
            // minus 40).
            block_217:
            c.A1 = 4160684032u;
            c.A1 = c.A1 | 65535u;
            c.V0 = 32u;
            a.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = c.S3 - 40u;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.A0 = 2149056512u;
            c.A0 = a.ReadU16(c.A0 + 2510u);
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 & c.A1;
            a.WriteU16(c.S2 + 22u, (ushort)c.A0);
            a.WriteU32(c.S2 + 52u, c.V0);
            a.WriteU16(c.S2 + 46u, (ushort)c.V1);
            goto block_25;

            // Step 1 redoes the draw-environment setup for the record in +124, using the word at
            // its +16. It then sets +156 = 40 and +128 = 16.
            block_177:
            c.A3 = c.SP + 24u;
            c.S1 = a.ReadU32(c.S2 + 124u);
            c.V0 = 7u;
            a.WriteU16(c.S2 + 86u, 0);
            a.WriteU8(c.S1 + 7u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15820u);
            c.T1 = a.ReadU32(c.S1 + 16u);
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true)
            {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2 + 0u);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU32(c.A3 + 0u, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = a.ReadU32(c.A2 + 0u);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            a.WriteU32(c.A3 + 0u, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU8(c.SP + 48u, (byte)0);
            a.WriteU8(c.SP + 46u, (byte)0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_218; else goto block_219;

            block_218:
            c.S3 = 256u;
            goto block_220;

            block_219:
            c.S3 = 256u;
            c.S3 = 384u;
            goto block_220;

            block_220:
            c.V0 = 128u;
            a.WriteU16(c.SP + 16u, 0);
            a.WriteU16(c.SP + 18u, (ushort)c.S3);
            a.WriteU16(c.SP + 20u, (ushort)c.V0);
            a.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.SP + 16u + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.SP + 16u + 0u);
            c.V1 = a.ReadWordLeft(c.V1, c.SP + 20u + 3u);
            c.V1 = a.ReadWordRight(c.V1, c.SP + 20u + 0u);
            a.WriteWordLeft(c.SP + 24u + 3u, c.V0);
            a.WriteWordRight(c.SP + 24u + 0u, c.V0);
            a.WriteWordLeft(c.SP + 28u + 3u, c.V1);
            a.WriteWordRight(c.SP + 28u + 0u, c.V1);
            c.A0 = c.T1;
            c.A1 = c.SP + 24u;
            c.V0 = 256u;
            a.WriteU16(c.SP + 32u, 0);
            a.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149380092u;
            SoTN_main.SetDrawEnv(c, m);
            c.V0 = 15u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_221; else goto block_222;

            block_221:
            c.V1 = 16u;
            goto block_223;

            block_222:
            c.V1 = 16u;
            c.V0 = 19u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            goto block_223;

            block_223:
            c.V0 = 40u;
            a.WriteU16(c.S1 + 50u, 0);
            a.WriteU32(c.S2 + 156u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto block_200;

            // Calls the function at the word 2147745792-14632 with 1623 whenever the low 3 bits of
            // the word at 2147745792-14252 are 0.
            block_200:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u) goto block_224; else goto block_225;

            block_224:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            c.A0 = 1623u;
            c.RA = 2149380196u;
            Dispatcher.Call(c, m, c.V0);
            goto block_225;

            // S4 is 0..63. Particles spread across 64 units of x.
            block_225:
            c.S1 = a.ReadU32(c.S2 + 164u);
            c.RA = 2149380208u;
            Random_te3(c, m);
            c.S4 = c.V0 & 63u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.S3 = a.ReadU32(c.S2 + 156u);
            c.V0 = c.V0 & 15u;
            if (c.V0 == 0u) goto block_226; else goto block_227;

            // When the low 4 bits of that word are 0, a type-2 entity is placed. Its x is the
            // record's +8 plus S4, its y is the record's +34 plus +156 minus 48, and its +48 is 3.
            block_226:
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 23944u;
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 5496u;
            c.RA = 2149380260u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto block_228; else goto block_229;

            block_228:
            c.A0 = 2u;
            goto block_227;

            block_229:
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 2149380280u;
            TE3_CreateEntityFromCurrentEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 8u);
            c.V0 = c.V0 + c.S4;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 34u);
            c.V1 = 3u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 - 48u;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            goto block_227;

            // Each call tries one type-53 entity at x-32+S4 and y+4 plus +156, with +48 = 1 and
            // +36 = 16, or 20 when +48 is nonzero.
            block_227:
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 23944u;
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 5496u;
            c.RA = 2149380344u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto block_230; else goto block_231;

            block_230:
            c.A0 = 53u;
            goto block_232;

            block_231:
            c.A0 = 53u;
            c.A1 = c.S0;
            c.RA = 2149380364u;
            TE3_CreateEntityFromCurrentEntity(c, m);
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.V1 = c.S4 - 32u;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 6u);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S0 + 20u, (ushort)c.S5);
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V1 = c.V1 + c.S3;
            c.V1 = c.V1 + 4u;
            a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) goto block_233; else goto block_234;

            block_233:
            c.V0 = 20u;
            goto block_232;

            block_234:
            c.V0 = 20u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            goto block_232;

            // +128 counts down, is reloaded with 2 at zero, and +156 drops by 2 on each reload.
            // Starting from +156 = 40 and +128 = 16, the first drop comes after 16 calls. The
            // value passes below -40 on the 41st drop, after 16 + 40*2 = 96 calls. Then +128 = 64
            // and step 3 begins.
            block_232:
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = unchecked(c.V0 - 1u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto block_235; else goto block_236;

            block_235:
            c.V1 = 2u;
            goto block_25;

            block_236:
            c.V1 = 2u;
            c.V0 = a.ReadU32(c.S2 + 156u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 = c.V0 - 2u;
            a.WriteU32(c.S2 + 156u, c.V0);
            c.V0 = ( (int)c.V0 < -40 ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_237; else goto block_238;

            block_237:
            c.V1 = 64u;
            goto block_25;

            block_238:
            c.V1 = 64u;
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            goto block_22;

            block_22:
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto block_25;

            // Step 3 counts +128 from 64 to 0 and then destroys the entity.
            block_201:
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = unchecked(c.V0 - 1u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto block_25; else goto block_24;

            // After destruction control goes straight to block_23, so the tail writes nothing into
            // this entity.
            block_24:
            c.A0 = c.S2;
            c.RA = 2149380548u;
            TE3_DestroyEntity(c, m);
            goto block_23;

            // Debug state: prints +86 with FntPrint. Bits 128 and 32 of the halfword at
            // 2148073472+28488 raise and lower +86 by one, each once per set bit. The latches in
            // +48 and +46 clear only when the bit reads 0.
            block_42:
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 86u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 - 27880u;
            c.RA = 2149380576u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) goto block_239; else goto block_241;

            block_241:
            a.WriteU16(c.S2 + 48u, 0);
            goto block_242;

            block_239:
            c.V0 = a.ReadU16(c.S2 + 48u);
            if (c.V0 != 0u) goto block_25; else goto block_240;

            block_240:
            c.V0 = a.ReadU16(c.S2 + 86u);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            a.WriteU16(c.S2 + 48u, (ushort)c.V1);
            goto block_242;

            block_242:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u) goto block_243; else goto block_244;

            block_244:
            a.WriteU16(c.S2 + 46u, 0);
            goto block_25;

            block_243:
            c.V0 = a.ReadU16(c.S2 + 46u);
            if (c.V0 == 0u) goto block_245; else goto block_25;

            block_245:
            c.V0 = a.ReadU16(c.S2 + 86u);
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            a.WriteU16(c.S2 + 46u, (ushort)c.V1);
            goto block_25;

            // Shared tail for every state except the paths that go straight to block_23. The same
            // unsigned trick selects +86 values 11..14, which get (-18, 17, 22, 22) in +16, +18,
            // +70 and +71. Every other value gets (-1, 1, 19, 38). For example, +86 = 10 wraps and
            // fails.
            block_25:
            c.V0 = a.ReadU16(c.S2 + 86u);
            c.V0 = unchecked(c.V0 - 11u);
            c.V0 = ( c.V0 < 4u ) ? 1u : 0u;
            if (c.V0 == 0u) goto block_246; else goto block_247;

            block_247:
            c.V0 = 4294967278u;
            a.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V0 = 17u;
            a.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 22u;
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            goto block_99;

            block_246:
            c.V0 = 4294967278u;
            c.V0 = uint.MaxValue;
            a.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 19u;
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = 38u;
            goto block_99;

            block_99:
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            goto block_23;

            // Restores the registers saved at entry and releases the 168-byte frame.
            block_23:
            c.RA = a.ReadU32(c.SP + 160);
            c.S5 = a.ReadU32(c.SP + 156);
            c.S4 = a.ReadU32(c.SP + 152);
            c.S3 = a.ReadU32(c.SP + 148);
            c.S2 = a.ReadU32(c.SP + 144);
            c.S1 = a.ReadU32(c.SP + 140);
            c.S0 = a.ReadU32(c.SP + 136);
            c.SP = c.SP + 168u;
            return;
        }
#endif
    }
}
