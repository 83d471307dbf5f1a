/*
 * Runs one update of an entity whose record address arrives in A0 and is kept in S2. The 16-bit
 * step at +44 chooses the work. Step 0 initializes the entity and then, in the same call, falls
 * into the step 1 movement code. That code calls a routine through a pointer read from a fixed
 * address and reacts to the result it writes into a stack buffer. Steps 2 and 3 count calls in
 * +140. Any path that sets bit 256 of +52 ends at the shared tail, which spawns another entity and
 * destroys this one.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO4_EntityVenusWeedDart(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 72-byte frame holds the saved S0–S2 and RA at +56..+68, plus a buffer at SP+16
            // that the indirect call below fills.
            c.SP = c.SP - 72U;
            a.WriteU32(c.SP + 64U, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 68U, c.RA);
            a.WriteU32(c.SP + 60U, c.S1);
            a.WriteU32(c.SP + 56U, c.S0);
            // Step dispatch: 0 runs the setup and then continues into the step 1 code; 1 skips the
            // setup; 2 goes to case_0, 3 to case_1, and any other value goes straight to the tail
            // at case_2.
            c.V1 = a.ReadU16(c.S2 + 44U);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0U) {
                    if (c.V1 != 0U) {
                        goto case_2;
                    }
                } else {
                    c.V0 = 2U;
                    if (c.V1 == c.V0) {
                        c.V0 = 3U;
                        goto case_0;
                    }
                    c.V0 = 3U;
                    if (c.V1 != c.V0) {
                        goto case_2;
                    }
                    goto case_1;
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2984U;
                c.RA = 2149418252U;
                RNO4_InitializeEntity(c, m);
                // Setup: S0 holds the signed 16-bit value at +30, which is the argument of every
                // rcos/rsin call in this method.
                c.S0 = (uint)(short)a.ReadU16(c.S2 + 30U);
                c.V0 = 55U;
                a.WriteU16(c.S2 + 86U, (ushort)(c.V0));
                c.V0 = 4U;
                a.WriteU8(c.S2 + 25U, (byte)(c.V0));
                c.A0 = c.S0;
                c.RA = 2149418280U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Each trig result is multiplied by 3 (a shift plus an add) and then shifted right
                // by 11; a result of 4096 gives 12288 >> 11 = 6, stored at +16.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 >> 11;
                a.WriteU16(c.S2 + 16U, (ushort)(c.V1));
                c.RA = 2149418304U;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 >> 11;
                a.WriteU16(c.S2 + 18U, (ushort)(c.V1));
                c.RA = 2149418328U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // The same trig results shifted right by 9 give the offset pair +148/+150, which
                // is later added to +2/+6 for the indirect call; 4096 becomes 8.
                c.V0 = c.V0 >> 9;
                a.WriteU16(c.S2 + 148U, (ushort)(c.V0));
                c.RA = 2149418344U;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 >> 9;
                a.WriteU16(c.S2 + 150U, (ushort)(c.V0));
                // +152 starts at 32768; each call scales it by the trig values to produce +8 and
                // +12.
                c.V0 = 32768U;
                a.WriteU32(c.S2 + 152U, c.V0);
            }
            c.RA = 2149418368U;
            Call(c, m, 2149374384U);
            c.S0 = (uint)(short)a.ReadU16(c.S2 + 30U);
            c.S1 = a.ReadU32(c.S2 + 152U);
            c.A0 = c.S0;
            c.RA = 2149418384U;
            SoTN_main.rcos(c, m);
            // The 64-bit product passes through LO/HI, and only its low 32 bits are used,
            // arithmetic-shifted right by 12: with +152 = 32768 and a cosine of 4096, 134217728 >>
            // 12 = 32768 goes into +8.
            long b = (long)((int)c.S1) * (long)((int)c.V0);
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S2 + 8U, c.V0);
            c.RA = 2149418408U;
            SoTN_main.rsin(c, m);
            long e = (long)((int)c.S1) * (long)((int)c.V0);
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
            // Between the rsin multiply and the read of its product, +152 grows by +156, and +156
            // grows by (+48 + 1) << 11, which is 2048 per call when +48 = 0. Because +152 adds the
            // old +156, its growth lags one call behind.
            c.V0 = a.ReadU32(c.S2 + 152U);
            c.A0 = a.ReadU32(c.S2 + 156U);
            c.V1 = a.ReadU16(c.S2 + 48U);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 1U;
            a.WriteU32(c.S2 + 152U, c.V0);
            c.V0 = a.ReadU32(c.S2 + 156U);
            c.V1 = c.V1 << 11;
            c.V1 = c.V1 + c.V0;
            a.WriteU32(c.S2 + 156U, c.V1);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S2 + 12U, c.V0);
            // Both growth values are capped with signed compares, +156 at 65536 and +152 at
            // 393216; a value above its cap after the addition is replaced by the cap.
            c.V0 = 65536U;
            c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V1 != 0U) {
                a.WriteU32(c.S2 + 156U, c.V0);
            }
            c.V0 = a.ReadU32(c.S2 + 152U);
            c.V1 = 393216U;
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0U) {
                // A2 is set on both paths because the indirect call receives SP+16 as its output
                // buffer.
                c.A2 = c.SP + 16U;
                goto case_3;
            }
            c.A2 = c.SP + 16U;
            a.WriteU32(c.S2 + 152U, c.V1);
            case_3:
            c.A3 = 0U;
            // Arguments: A0 = signed +2 plus signed +148, A1 = signed +6 plus signed +150, A3 = 0.
            // The function pointer is reread from a fixed address on every call.
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 2U);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6U);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 150U);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 148U);
            c.A1 = c.V0 + c.A1;
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 14404U);
            c.A0 = c.V1 + c.A0;
            c.RA = 2149418552U;
            Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16U);
            // When bit 0 of the first buffer word is set, sound 1610 plays. +6 then moves by the
            // 16-bit value at SP+40 if +12 is positive, or by the one at SP+48 if it is negative,
            // and by neither if it is zero. Finally +60 is cleared, +140 is set to the 32 that
            // case_1 counts down, and func_801CE23C is called with 3.
            c.V0 = c.V0 & 1U;
            if (c.V0 != 0U) {
                c.A0 = 1610U;
                c.RA = 2149418580U;
                RNO4_PlaySfxPositional(c, m);
                c.V0 = a.ReadU32(c.S2 + 12U);
                if ((int)c.V0 > 0) {
                    c.V0 = a.ReadU16(c.S2 + 6U);
                    c.V1 = a.ReadU16(c.SP + 40U);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S2 + 6U, (ushort)(c.V0));
                    c.V0 = a.ReadU32(c.S2 + 12U);
                }
                if ((int)c.V0 >= 0) {
                    c.A0 = 3U;
                    goto case_4;
                }
                c.A0 = 3U;
                c.V0 = a.ReadU16(c.S2 + 6U);
                c.V1 = a.ReadU16(c.SP + 48U);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S2 + 6U, (ushort)(c.V0));
                case_4:
                c.V0 = 32U;
                a.WriteU16(c.S2 + 60U, (ushort)(0U));
                a.WriteU16(c.S2 + 140U, (ushort)(c.V0));
                c.RA = 2149418668U;
                func_801CE23C(c, m);
            }
            // When bit 7 of byte +72 is set, +148/+150 are recomputed as the point held at two
            // fixed addresses minus +2/+6. case_0 later subtracts this same offset from that
            // point. +140 and +60 restart at 0, and func_801CE23C is called with 2.
            c.V0 = a.ReadU8(c.S2 + 72U);
            c.V0 = c.V0 & 128U;
            if (c.V0 == 0U) {
                c.A0 = 2U;
                goto case_2;
            }
            c.A0 = 2U;
            c.V0 = 2147942400U;
            c.V0 = a.ReadU16(c.V0 + 13274U);
            c.V1 = a.ReadU16(c.S2 + 2U);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S2 + 148U, (ushort)(c.V0));
            c.V0 = 2147942400U;
            c.V0 = a.ReadU16(c.V0 + 13278U);
            c.V1 = a.ReadU16(c.S2 + 6U);
            a.WriteU16(c.S2 + 140U, (ushort)(0U));
            a.WriteU16(c.S2 + 60U, (ushort)(0U));
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S2 + 150U, (ushort)(c.V0));
            c.RA = 2149418744U;
            func_801CE23C(c, m);
            goto case_2;
            // case_0 (step 2): while bit 15 of +22 is clear, +22 is set to +140 + 565 capped at
            // 579, and +140 increments. For example, +140 = 15 gives 580, which is stored as 579,
            // so +22 stops changing once +140 reaches 14.
            case_0:
            c.V0 = a.ReadU16(c.S2 + 22U);
            c.V0 = c.V0 & 32768U;
            if (c.V0 == 0U) {
                c.V0 = a.ReadU16(c.S2 + 140U);
                c.V1 = c.V0 + 565U;
                a.WriteU16(c.S2 + 22U, (ushort)(c.V1));
                c.V1 = a.ReadU16(c.S2 + 22U);
                c.V0 = c.V0 + 1U;
                c.V1 = (uint)(c.V1 < 580 ? 1 : 0);
                if (c.V1 != 0U) {
                    a.WriteU16(c.S2 + 140U, (ushort)(c.V0));
                } else {
                    a.WriteU16(c.S2 + 140U, (ushort)(c.V0));
                    c.V0 = 579U;
                    a.WriteU16(c.S2 + 22U, (ushort)(c.V0));
                }
            }
            // Once the signed +140 reaches 49, bit 256 of +52 is set, so the tail replaces and
            // destroys this entity.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 140U);
            c.V0 = (uint)((int)c.V0 < 49 ? 1 : 0);
            if (c.V0 == 0U) {
                c.V0 = a.ReadU32(c.S2 + 52U);
                c.V0 = c.V0 | 256U;
                a.WriteU32(c.S2 + 52U, c.V0);
            }
            // +2 and +6 are rewritten on every call as the fixed point minus the stored offset,
            // the inverse of how the offset was captured.
            c.V0 = 2147942400U;
            c.V0 = a.ReadU16(c.V0 + 13274U);
            c.V1 = a.ReadU16(c.S2 + 148U);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S2 + 2U, (ushort)(c.V0));
            c.V0 = 2147942400U;
            c.V0 = a.ReadU16(c.V0 + 13278U);
            c.V1 = a.ReadU16(c.S2 + 150U);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S2 + 6U, (ushort)(c.V0));
            goto case_2;
            // case_1 (step 3): +140 decrements, and the << 16 test looks only at its low 16 bits.
            // Starting from 32, the flag is set on the 32nd call; a start of 0 wraps to 65535 and
            // does not set it.
            case_1:
            c.V0 = a.ReadU16(c.S2 + 140U);
            c.V0 = c.V0 - 1U;
            a.WriteU16(c.S2 + 140U, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 == 0U) {
                c.V0 = a.ReadU32(c.S2 + 52U);
                c.V0 = c.V0 | 256U;
                a.WriteU32(c.S2 + 52U, c.V0);
            }
            // Tail: if bit 256 of +52 is set, a new entity is requested from the range between a
            // fixed address and 6016 bytes past it. If the allocation returns 0, only the
            // destruction happens. Otherwise the new entity is built from this one with 2 and its
            // +48 is cleared. This entity is destroyed either way.
            case_2:
            c.V0 = a.ReadU32(c.S2 + 52U);
            c.V0 = c.V0 & 256U;
            if (c.V0 != 0U) {
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149418984U;
                RNO4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    c.A0 = 2U;
                    goto after_0;
                }
                c.A0 = 2U;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149419008U;
                RNO4_CreateEntityFromEntity(c, m);
                a.WriteU16(c.S0 + 48U, (ushort)(0U));
                after_0:
                c.A0 = c.S2;
                c.RA = 2149419020U;
                DestroyEntity_rno4(c, m);
            }
            // Restores RA and S0–S2 and releases the 72-byte frame.
            c.RA = a.ReadU32(c.SP + 68U);
            c.S2 = a.ReadU32(c.SP + 64U);
            c.S1 = a.ReadU32(c.SP + 60U);
            c.S0 = a.ReadU32(c.SP + 56U);
            c.SP = c.SP + 72U;
            return;
        }
    }
}
