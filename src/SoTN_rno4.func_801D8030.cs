/*
 * Runs one update of an entity whose record arrives in A0 and is kept in S1. The 16-bit step at
 * +44 selects a code address from a nine-word table at a fixed address. Each handled step ends at
 * case_8, which copies a four-byte frame entry selected by +86 into +16, +18, +70 and +71; step
 * values of 9 or more do only that copy. Several steps read or bump bytes in a record located 188
 * × (+48 + 1) bytes below this one. The countdown in case_7 instead spawns an entity, plays a
 * sound and destroys this one, skipping the copy.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D8030(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 16U, c.S0);
            // If bit 256 of +52 is set and the step is below 8, func_801CE23C is called with 8
            // before the dispatch. The step is reread after that call.
            c.V0 = a.ReadU32(c.S1 + 52U);
            c.V0 = c.V0 & 256U;
            if (c.V0 != 0U) {
                c.V0 = a.ReadU16(c.S1 + 44U);
                c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.A0 = 8U;
                    c.RA = 2149417076U;
                    func_801CE23C(c, m);
                }
            }
            c.V1 = a.ReadU16(c.S1 + 44U);
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            // Steps of 9 and above skip the table and fall to case_8. Below 9, the word at a fixed
            // address plus step × 4 is matched against the known block addresses. An unmatched
            // word is called through the dispatcher, and this method returns at once.
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149318656U;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 18344U);
                switch (c.V0) {
                    case 2149417120U: goto case_0;
                    case 2149417144U: goto case_1;
                    case 2149417188U: goto case_2;
                    case 2149417532U: goto case_3;
                    case 2149417584U: goto case_4;
                    case 2149417868U: goto case_7;
                    case 2149418024U: goto case_8;
                    default: Call(c, m, c.V0); return;
                }
                case_0:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2972U;
                c.RA = 2149417136U;
                RNO4_InitializeEntity(c, m);
                a.WriteU16(c.S1 + 86U, (ushort)(0U));
                goto case_8;
                case_1:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 9196U;
                c.RA = 2149417160U;
                RNO4_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U) {
                    goto case_8;
                }
                c.A0 = 2U;
                c.RA = 2149417180U;
                func_801CE23C(c, m);
                goto case_8;
                case_2:
                c.V0 = a.ReadU16(c.S1 + 46U);
                if (c.V0 == 0U) {
                    c.V0 = a.ReadU16(c.S1 + 48U);
                    c.V0 = c.V0 << 5;
                    c.S0 = c.V0 - 112U;
                    if ((int)c.S0 > 0) {
                        c.S0 = c.V0 - 88U;
                        goto after_1;
                    }
                    c.S0 = c.V0 - 88U;
                    c.S0 = c.V0 - 136U;
                    after_1:
                    c.RA = 2149417240U;
                    Random_rno4(c, m);
                    c.A0 = c.S0 - 31U;
                    c.V0 = c.V0 & 63U;
                    c.V1 = a.ReadU16(c.S1 + 46U);
                    c.S0 = c.A0 + c.V0;
                    a.WriteU16(c.S1 + 148U, (ushort)(c.S0));
                    c.V1 = c.V1 + 1U;
                    a.WriteU16(c.S1 + 46U, (ushort)(c.V1));
                }
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 9472U;
                c.A1 = c.S1;
                c.RA = 2149417284U;
                RNO4_AnimateEntity(c, m);
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 9212U;
                c.RA = 2149417300U;
                RNO4_UnkCollisionFunc2(c, m);
                // S0 starts as the signed 16-bit value at a fixed address minus the signed +2. A0
                // keeps +2 for the subtraction below.
                c.V0 = 2147942400U;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274U);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2U);
                c.S0 = c.V0 - c.A0;
                if ((int)c.S0 >= 0) {
                    c.V0 = c.S0;
                } else {
                    c.V0 = c.S0;
                    c.V0 = 0U - c.V0;
                }
                // If that distance is 25 or more in magnitude, the target changes. The shifts
                // build 188 × +48 (×3, << 4, − n, << 2), and the value at offset +2 of the record
                // 188 × (+48 + 1) bytes below is read; with +48 = 1 that record is 376 bytes
                // below. S0 becomes that value + signed +148 − +2.
                c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V1 = a.ReadU16(c.S1 + 48U);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.S1 - c.V0;
                    c.V1 = (uint)(short)a.ReadU16(c.S0 - 186U);
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 148U);
                    c.S0 = c.V1 + c.V0;
                    c.S0 = c.S0 - c.A0;
                }
                // If |S0| is below 2, func_801CE23C is called with 5. Otherwise +8 is set to |S0|
                // << 12 with the sign of S0, so S0 = −10 gives −40960.
                if ((int)c.S0 >= 0) {
                    c.V1 = c.S0;
                } else {
                    c.V1 = c.S0;
                    c.V1 = 0U - c.V1;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.A0 = 5U;
                    c.RA = 2149417428U;
                    func_801CE23C(c, m);
                } else {
                    if ((int)c.S0 > 0) {
                        c.V0 = c.V1 << 12;
                    } else {
                        c.V0 = c.V1 << 12;
                        c.V0 = 0U - c.V0;
                    }
                    a.WriteU32(c.S1 + 8U, c.V0);
                }
                // A nonzero byte at +147 is consumed: it is cleared here, byte +147 of the same
                // lower record is incremented, and func_801CE23C is called with 3.
                c.V0 = a.ReadU8(c.S1 + 147U);
                if (c.V0 == 0U) {
                    c.A0 = 3U;
                    goto case_8;
                }
                c.A0 = 3U;
                c.V0 = a.ReadU16(c.S1 + 48U);
                a.WriteU8(c.S1 + 147U, (byte)(0U));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + 188U;
                c.S0 = c.S1 - c.V1;
                c.V0 = a.ReadU8(c.S0 + 147U);
                c.V0 = c.V0 + 1U;
                a.WriteU8(c.S0 + 147U, (byte)(c.V0));
                c.RA = 2149417524U;
                func_801CE23C(c, m);
                goto case_8;
                case_3:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 9344U;
                c.A1 = c.S1;
                c.RA = 2149417548U;
                RNO4_AnimateEntity(c, m);
                if (c.V0 != 0U) {
                    goto case_8;
                }
                c.A0 = 3U;
                c.RA = 2149417564U;
                func_801CE23C(c, m);
                c.V0 = 1U;
                a.WriteU16(c.S1 + 46U, (ushort)(c.V0));
                c.V0 = 8U;
                a.WriteU16(c.S1 + 80U, (ushort)(c.V0));
                goto case_8;
                case_4:
                c.V1 = a.ReadU16(c.S1 + 46U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto case_6;
                        }
                    } else {
                        c.V0 = 2U;
                        if (c.V1 != c.V0) {
                            goto case_6;
                        }
                        goto case_5;
                    }
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 9472U;
                    c.A1 = c.S1;
                    c.RA = 2149417660U;
                    RNO4_AnimateEntity(c, m);
                    // Sub-step 0: a nonzero byte at +144 is cleared and reported once to
                    // func_801CE25C with 1.
                    c.V0 = a.ReadU8(c.S1 + 144U);
                    if (c.V0 == 0U) {
                        goto case_6;
                    }
                    a.WriteU8(c.S1 + 144U, (byte)(0U));
                    c.A0 = 1U;
                    c.RA = 2149417688U;
                    func_801CE25C(c, m);
                    goto case_6;
                }
                // Sub-step 1: func_801CE25C is called with 2 when the animation returns 0, and
                // sound 1746 plays when the 32-bit value at +80 equals 10.
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 9372U;
                c.A1 = c.S1;
                c.RA = 2149417712U;
                RNO4_AnimateEntity(c, m);
                if (c.V0 == 0U) {
                    c.A0 = 2U;
                    c.RA = 2149417728U;
                    func_801CE25C(c, m);
                }
                c.V1 = a.ReadU32(c.S1 + 80U);
                c.V0 = 10U;
                if (c.V1 != c.V0) {
                    goto case_6;
                }
                c.A0 = 1746U;
                c.RA = 2149417752U;
                RNO4_PlaySfxPositional(c, m);
                goto case_6;
                case_5:
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 9440U;
                c.A1 = c.S1;
                c.RA = 2149417776U;
                RNO4_AnimateEntity(c, m);
                if (c.V0 == 0U) {
                    c.A0 = 2U;
                    c.RA = 2149417792U;
                    func_801CE23C(c, m);
                }
                case_6:
                c.V0 = a.ReadU8(c.S1 + 72U);
                c.V0 = c.V0 & 128U;
                if (c.V0 == 0U) {
                    goto case_8;
                }
                c.V0 = a.ReadU16(c.S1 + 48U);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + 188U;
                c.S0 = c.S1 - c.V1;
                c.V0 = a.ReadU8(c.S0 + 145U);
                c.V0 = c.V0 + 1U;
                a.WriteU8(c.S0 + 145U, (byte)(c.V0));
                goto case_8;
                case_7:
                c.V0 = a.ReadU16(c.S1 + 46U);
                if (c.V0 == 0U) {
                    c.V1 = a.ReadU16(c.S1 + 46U);
                    c.V0 = a.ReadU16(c.S1 + 48U);
                    c.V1 = c.V1 + 1U;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + 1U;
                    a.WriteU16(c.S1 + 140U, (ushort)(c.V0));
                    a.WriteU16(c.S1 + 46U, (ushort)(c.V1));
                }
                c.V0 = a.ReadU16(c.S1 + 140U);
                c.V0 = c.V0 - 1U;
                a.WriteU16(c.S1 + 140U, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0U) {
                    goto case_8;
                }
                // On expiry, an entity is requested from the fixed range. If one is obtained, it
                // is built from this entity with 2, given +48 = 2, and has its +6 lowered by 12.
                // Sound 1621 plays and this entity is destroyed whether or not the allocation
                // succeeded.
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149417956U;
                RNO4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U) {
                    c.A0 = 2U;
                    goto after_2;
                }
                c.A0 = 2U;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149417980U;
                RNO4_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 6U);
                c.V1 = 2U;
                a.WriteU16(c.S0 + 48U, (ushort)(c.V1));
                c.V0 = c.V0 - 12U;
                a.WriteU16(c.S0 + 6U, (ushort)(c.V0));
                after_2:
                c.A0 = 1621U;
                c.RA = 2149418008U;
                RNO4_PlaySfxPositional(c, m);
                c.A0 = c.S1;
                c.RA = 2149418016U;
                DestroyEntity_rno4(c, m);
                // case_8 is skipped because this record has just been destroyed.
                goto case_9;
            }
            case_8:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86U);
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 9506U);
            c.V1 = 2149056512U;
            c.V1 = c.V1 + 9524U;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1U;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 16U, (ushort)(c.V0));
            c.V0 = a.ReadU8(c.V1);
            c.V1 = c.V1 + 1U;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            a.WriteU16(c.S1 + 18U, (ushort)(c.V0));
            c.V0 = a.ReadU8(c.V1);
            a.WriteU8(c.S1 + 70U, (byte)(c.V0));
            c.V0 = a.ReadU8(c.V1 + 1U);
            a.WriteU8(c.S1 + 71U, (byte)(c.V0));
            case_9:
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
        }
    }
}
