using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs func_8010FDF8, which nothing defines
        /// <summary>
        /// Dispatches on the halfword at 0x80073406 through a five-entry table at 0x800E18E0. S1
        /// carries the exit request: 0 stays in the step, 1 leaves it, 2 leaves it after animation
        /// 0x1C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepHighJump(CpuContext c, IMemory m)
        {
            var m2 = (PSMemory)(object)m;
            c.SP = c.SP - 0x20;
            m2.WriteU32(c.SP + 20, c.S1);
            // S1 must be cleared here because only some cases set it.
            c.S1 = 0x0;
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x2F6A;
            m2.WriteU32(c.SP + 24, c.RA);
            m2.WriteU32(c.SP + 16, c.S0);
            c.V0 = m2.ReadU16(c.V1 + 0x0);
            c.A0 = 0x2;
            // The counter at 0x80072F6A is incremented before any case reads it, even when
            // func_8010FDF8 stops the rest.
            c.V0 = (uint)((int)c.V0 + 0x1);
            m2.WriteU16(c.V1 + 0x0, (ushort)c.V0);
            c.RA = 0x80113ADC;
            func_8010FDF8(c, m);
            if (c.V0 == 0x0)
            {
                c.V1 = 0x80070000;
                c.V1 = m2.ReadU16(c.V1 + 0x3406);
                // Unsigned compare, so values of 5 or more skip the table and leave S1 at 0,
                // changing nothing else.
                c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
                if (c.V0 != 0x0)
                {
                    // Each table entry is a 4-byte address, so entry 3 is read from 0x800E18EC.
                    c.V0 = (uint)((int)c.V1 << 2);
                    c.At = 0x800E0000;
                    c.At = c.At + c.V0;
                    c.V0 = m2.ReadU32(c.At + 0x18E0);
                    switch (c.V0)
                    {
                        case 0x80113B18:
                            c.V0 = 0x80070000;
                            c.V0 = m2.ReadU32(c.V0 + 0x2F20);
                            c.V0 = c.V0 & 0x2;
                            if (c.V0 != 0x0)
                            {
                                c.A0 = 0x3;
                                c.RA = 0x80113B38;
                                func_801139CC(c, m);
                                c.V0 = 0x80070000;
                                // Read as signed, so 0x8000 and above count as below 5.
                                c.V0 = (uint)(short)m2.ReadU16(c.V0 + 0x2F6A);
                                c.V0 = (uint)((int)c.V0 < 0x5 ? 1 : 0);
                                if (c.V0 != 0x0)
                                {
                                    c.V0 = 0x3;
                                    c.At = 0x80070000;
                                    m2.WriteU16(c.At + 0x3406, (ushort)c.V0);
                                } else
                                {
                                    c.V0 = 0x3;
                                    c.V0 = 0x800;
                                    c.At = 0x80070000;
                                    m2.WriteU16(c.At + 0x33F6, (ushort)c.V0);
                                    c.V0 = 0x80070000;
                                    c.V0 = m2.ReadU8(c.V0 + 0x33F1);
                                    c.V1 = 0x2;
                                    c.At = 0x80070000;
                                    m2.WriteU16(c.At + 0x3406, (ushort)c.V1);
                                    c.At = 0x80070000;
                                    m2.WriteU16(c.At + 0x33FA, (ushort)c.V1);
                                    c.V1 = 0x80070000;
                                    c.V1 = m2.ReadU16(c.V1 + 0x33EC);
                                    c.At = 0x80070000;
                                    m2.WriteU16(c.At + 0x33F8, (ushort)0x0);
                                    // Sets bit 2 of 0x800733F1. The add-and-mask below flips the
                                    // low bit of 0x800733EC (0 to 1, 1 to 0) and drops any higher
                                    // bits.
                                    c.V0 = c.V0 | 0x4;
                                    c.V1 = (uint)((int)c.V1 + 0x1);
                                    c.V1 = c.V1 & 0x1;
                                    c.At = 0x80070000;
                                    m2.WriteU8(c.At + 0x33F1, (byte)c.V0);
                                    c.At = 0x80070000;
                                    m2.WriteU16(c.At + 0x33EC, (ushort)c.V1);
                                    c.A0 = 0x2B;
                                    c.RA = 0x80113BAC;
                                    SetPlayerAnim(c, m);
                                }
                                break;
                            }
                            c.V0 = 0x80070000;
                            c.V0 = (uint)(short)m2.ReadU16(c.V0 + 0x2F6A);
                            c.V0 = (uint)((int)c.V0 < 0x1D ? 1 : 0);
                            if (c.V0 != 0x0) break;
                            c.V0 = 0x1;
                            c.At = 0x80070000;
                            m2.WriteU16(c.At + 0x3406, (ushort)c.V0);
                            // 0xFFFA0000 is -6 shifted left by 16, as a signed word.
                            c.V0 = 0xFFFA0000;
                            c.At = 0x80070000;
                            m2.WriteU32(c.At + 0x33E4, c.V0);
                            c.A0 = 0x1B;
                            c.RA = 0x80113BFC;
                            SetPlayerAnim(c, m);
                            break;
                        case 0x80113C04:
                            c.V0 = 0x80070000;
                            c.V0 = m2.ReadU32(c.V0 + 0x2F20);
                            c.V0 = c.V0 & 0x2;
                            if (c.V0 == 0x0)
                            {
                                c.V0 = 0x2;
                            } else
                            {
                                c.V0 = 0x2;
                                c.At = 0x80070000;
                                m2.WriteU16(c.At + 0x3406, (ushort)c.V0);
                                c.A0 = 0x3;
                                c.RA = 0x80113C2C;
                                func_801139CC(c, m);
                                break;
                            }
                            c.V0 = 0x80070000;
                            c.V0 = c.V0 + 0x33E4;
                            c.V1 = m2.ReadU32(c.V0 + 0x0);
                            // Exit needs the word to exceed 0x8000 as a signed value; starting
                            // from 0xFFFA0000 that takes 18 additions.
                            c.V1 = (uint)((int)c.V1 + 0x6000);
                            m2.WriteU32(c.V0 + 0x0, c.V1);
                            c.V0 = 0x8000;
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 == 0x0) break;
                            c.S1 = 0x1;
                            break;
                        case 0x80113C64:
                            c.V0 = 0x2;
                            c.S0 = 0x80070000;
                            c.S0 = c.S0 + 0x33F1;
                            c.At = 0x80070000;
                            m2.WriteU16(c.At + 0x33F8, (ushort)0x0);
                            c.At = 0x80070000;
                            m2.WriteU16(c.At + 0x33FA, (ushort)c.V0);
                            c.V0 = m2.ReadU8(c.S0 + 0x0);
                            c.V1 = 0x80070000;
                            c.V1 = (uint)(short)m2.ReadU16(c.V1 + 0x2F6A);
                            c.V0 = c.V0 | 0x4;
                            c.V1 = (uint)((int)c.V1 < 0x39 ? 1 : 0);
                            if (c.V1 != 0x0)
                            {
                                m2.WriteU8(c.S0 + 0x0, (byte)c.V0);
                                break;
                            }
                            // With the counter at 0x39 or more, bit 2 stays set during
                            // SetPlayerAnim(0x2D) and is cleared again afterwards.
                            m2.WriteU8(c.S0 + 0x0, (byte)c.V0);
                            c.A0 = 0x2D;
                            c.RA = 0x80113CA4;
                            SetPlayerAnim(c, m);
                            c.V0 = 0x4;
                            c.At = 0x80070000;
                            m2.WriteU16(c.At + 0x33F6, (ushort)0x0);
                            c.At = 0x80070000;
                            m2.WriteU16(c.At + 0x3406, (ushort)c.V0);
                            c.V0 = m2.ReadU8(c.S0 + 0x0);
                            c.V1 = 0x80070000;
                            c.V1 = m2.ReadU16(c.V1 + 0x33EC);
                            c.V0 = c.V0 & 0xFB;
                            c.V1 = (uint)((int)c.V1 + 0x1);
                            c.V1 = c.V1 & 0x1;
                            m2.WriteU8(c.S0 + 0x0, (byte)c.V0);
                            c.At = 0x80070000;
                            m2.WriteU16(c.At + 0x33EC, (ushort)c.V1);
                            break;
                        case 0x80113CE4:
                            c.V0 = 0x80070000;
                            c.V0 = (uint)(short)m2.ReadU16(c.V0 + 0x2F6A);
                            c.V0 = (uint)((int)c.V0 < 0x15 ? 1 : 0);
                            if (c.V0 != 0x0) break;
                            c.S1 = 0x1;
                            break;
                        case 0x80113D04:
                            c.V0 = 0x80070000;
                            c.V0 = c.V0 + 0x33E4;
                            c.V1 = m2.ReadU32(c.V0 + 0x0);
                            c.A0 = 0x80070000;
                            c.A0 = (uint)(short)m2.ReadU16(c.A0 + 0x342A);
                            // 0x1000 is added on every pass. Only a negative halfword at
                            // 0x8007342A requests exit with S1 = 2.
                            c.V1 = (uint)((int)c.V1 + 0x1000);
                            if ((int)c.A0 >= 0)
                            {
                                m2.WriteU32(c.V0 + 0x0, c.V1);
                            } else
                            {
                                m2.WriteU32(c.V0 + 0x0, c.V1);
                                c.S1 = 0x2;
                            }
                            break;
                        default:
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                }
                // S1 of 1 or 2 writes 0x8100, 1 and 4 to the halfwords below; only 2 plays
                // animation 0x1C first.
                if (c.S1 == 0x0)
                {
                    c.V0 = c.S1 - 0x1;
                } else
                {
                    c.V0 = c.S1 - 0x1;
                    if (c.V0 == 0x0)
                    {
                        c.V0 = 0x8100;
                    } else
                    {
                        c.V0 = 0x8100;
                        c.A0 = 0x1C;
                        c.RA = 0x80113D40;
                        SetPlayerAnim(c, m);
                        c.V0 = 0x8100;
                    }
                    c.At = 0x80070000;
                    m2.WriteU16(c.At + 0x33EE, (ushort)c.V0);
                    c.V0 = 0x1;
                    c.At = 0x80070000;
                    m2.WriteU16(c.At + 0x3406, (ushort)c.V0);
                    c.V0 = 0x4;
                    c.At = 0x80070000;
                    m2.WriteU16(c.At + 0x3404, (ushort)c.V0);
                }
            }
            c.RA = m2.ReadU32(c.SP + 24);
            c.S1 = m2.ReadU32(c.SP + 20);
            c.S0 = m2.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x20;
        }
#endif
#if false // Left out of the build (see README): needs HandleDamage, itself left out
        /// <summary>
        /// Returns 0 when HandleDamage gives anything but 4. A result of 4 switches to step 0x10,
        /// runs PlayerStepKill and returns -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80113D7C(CpuContext c, IMemory m)
        {
            var m2 = (PSMemory)(object)m;
            c.SP = c.SP - 0x30;
            c.V0 = c.A0 << 16;
            // HandleDamage gets a buffer at SP+0x10. The word at SP+24, offset 8 in it, is read
            // back afterwards for CreateHPNumMove.
            c.A0 = c.SP + 0x10;
            c.A1 = 0x2;
            // The low halfword of A0 is sign-extended and halved toward zero; adding the sign bit
            // first makes -5 give -2 rather than -3.
            c.A2 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.A2 = c.A2 + c.V0;
            c.A2 = (uint)((int)c.A2 >> 1);
            c.A3 = 0x1;
            m2.WriteU32(c.SP + 40, c.RA);
            m2.WriteU32(c.SP + 36, c.S1);
            m2.WriteU32(c.SP + 32, c.S0);
            c.RA = 0x80113DB0;
            HandleDamage(c, m);
            c.A1 = 0x0;
            c.A0 = m2.ReadU32(c.SP + 24);
            c.S0 = c.V0;
            c.RA = 0x80113DC0;
            CreateHPNumMove(c, m);
            c.RA = 0x80113DC8;
            func_800FE8F0(c, m);
            c.V0 = 0x4;
            if (c.S0 != c.V0)
            {
                c.V0 = 0x4;
                c.At = 0x80070000;
                m2.WriteU16(c.At + 0x2F04, (ushort)c.V0);
                c.V0 = 0x8166;
                c.At = 0x80070000;
                m2.WriteU16(c.At + 0x2F60, (ushort)c.V0);
                c.RA = 0x80113DF0;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 0x1;
                // rand's low bit picks the sound id from one of two adjacent halfwords, at
                // 0x800ACF8A or 0x800ACF8C.
                c.V0 = c.V0 << 1;
                c.At = 0x800B0000;
                c.At = c.At + c.V0;
                c.A0 = (uint)(short)m2.ReadU16(c.At - 0x3076);
                c.RA = 0x80113E0C;
                PlaySfx(c, m);
                c.V0 = 0x0;
            } else
            {
                c.V0 = 0x4;
                c.S0 = 0x80070000;
                // Both halfwords are read before SetPlayerStep, so PlayerStepKill receives them as
                // they were on entry, sign-extended from 16 bits.
                c.S0 = m2.ReadU16(c.S0 + 0x3404);
                c.S1 = 0x80070000;
                c.S1 = m2.ReadU16(c.S1 + 0x3406);
                c.A0 = 0x10;
                // The first eight bytes of the buffer are zeroed before it goes to PlayerStepKill.
                m2.WriteU32(c.SP + 16, 0x0);
                m2.WriteU32(c.SP + 20, 0x0);
                c.RA = 0x80113E34;
                SetPlayerStep(c, m);
                c.A0 = c.SP + 0x10;
                c.S0 = c.S0 << 16;
                c.A1 = (uint)((int)c.S0 >> 16);
                c.S1 = c.S1 << 16;
                c.A2 = (uint)((int)c.S1 >> 16);
                c.RA = 0x80113E4C;
                PlayerStepKill(c, m);
                c.V0 = 0xFFFFFFFF;
            }
            c.RA = m2.ReadU32(c.SP + 40);
            c.S1 = m2.ReadU32(c.SP + 36);
            c.S0 = m2.ReadU32(c.SP + 32);
            c.SP = c.SP + 0x30;
        }
#endif
        /// <summary>
        /// Stores 0x2E plus rand % 3 at 0x80073484 and returns rand % 16, both taken from the
        /// sign-extended low halfword of rand's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80113E68_dra(CpuContext c, IMemory m)
        {
            var m2 = (PSMemory)(object)m;
            c.SP = c.SP - 0x18;
            m2.WriteU32(c.SP + 16, c.RA);
            c.RA = 0x80113E98;
            SoTN_main.rand(c, m);
            c.V1 = 0x55550000;
            c.V1 = c.V1 | 0x5556;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            {
                // Multiplying by 0x55555556 and keeping HI gives A0/3 rounded down. Subtracting
                // the sign word (0 or -1) below turns that into truncation toward zero, so 100
                // gives 33 and -100 gives -33.
                long hilo=(long)(int)c.A0*(long)(int)c.V1;
                c.LO=(uint)hilo;
                c.HI=(uint)(hilo>>32);
            }
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            // A0 minus three times the quotient is the remainder with the dividend's sign. For 100
            // it is 1, so 0x2F is stored; a negative dividend can store 0x2C or 0x2D.
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 + 0x2E;
            c.At = 0x80070000;
            m2.WriteU8(c.At + 0x3484, (byte)c.V0);
            if ((int)c.A0 >= 0)
            {
                c.A1 = c.A0;
            } else
            {
                // Adding 15 before the shift makes negative values round toward zero. The result
                // below is therefore A0 % 16 with the dividend's sign: 100 gives 4, -100 gives -4.
                c.A1 = c.A0;
                c.A1 = c.A0 + 0xF;
            }
            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 << 16;
            // Returned in V0 as a sign-extended halfword between -15 and 15.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.RA = m2.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x18;
        }
#if false // Left out of the build (see README): needs func_8010FAF4_dra, which nothing defines
        /// <summary>
        /// Sets 0x8007342C to 1, clears several fields, copies 0x80097408 into 0x800733FC and
        /// clears bits 2 and 3 of 0x800733F1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80113EE0(CpuContext c, IMemory m)
        {
            var m2 = (PSMemory)(object)m;
            c.V0 = 0x1;
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x342C, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = m2.ReadU8(c.V0 + 0x33F1);
            c.V1 = 0x80090000;
            c.V1 = m2.ReadU16(c.V1 + 0x7408);
            c.SP = c.SP - 0x18;
            m2.WriteU32(c.SP + 16, c.RA);
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x342A, (ushort)0x0);
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x3428, (ushort)0x0);
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x33FE, (ushort)0x0);
            c.At = 0x80070000;
            m2.WriteU8(c.At + 0x33F0, (byte)0x0);
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x2F64, (ushort)0x0);
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x2F66, (ushort)0x0);
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x33F6, (ushort)0x0);
            c.At = 0x80070000;
            m2.WriteU16(c.At + 0x33FC, (ushort)c.V1);
            c.V1 = 0x80070000;
            c.V1 = m2.ReadU16(c.V1 + 0x3FBE);
            c.V0 = c.V0 & 0xF3;
            c.At = 0x80070000;
            m2.WriteU8(c.At + 0x33F1, (byte)c.V0);
            // func_8010FAF4_dra runs only when 0x80073FBE holds 0x22.
            c.V0 = 0x22;
            if (c.V1 == c.V0)
            {
                c.RA = 0x80113F8C;
                func_8010FAF4_dra(c, m);
            }
            c.RA = m2.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x18;
        }
#endif
        /// <summary>
        /// Compares the position at 0x800733DA, shifted by the offset, with the entity whose
        /// pointer is stored at 0x80073490.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80113F7C(CpuContext c, IMemory m)
        {
            var m2 = (PSMemory)(object)m;
            c.A1 = 0x80070000;
            c.A1 = m2.ReadU32(c.A1 + 0x3490);
            c.V0 = m2.ReadU16(c.A1 + 0x14);
            // A nonzero halfword at A1+0x14 negates the target offset at A1+0x10. The halfword at
            // 0x800733EC does the same for the offset at 0x800733E8.
            if (c.V0 != 0x0)
            {
                c.V0 = m2.ReadU16(c.A1 + 0x10);
                c.A2 = 0x0 - c.V0;
            } else
            {
                c.A2 = m2.ReadU16(c.A1 + 0x10);
            }
            c.V0 = 0x80070000;
            c.V0 = m2.ReadU16(c.V0 + 0x33EC);
            if (c.V0 != 0x0)
            {
                c.V0 = 0x80070000;
                c.V0 = m2.ReadU16(c.V0 + 0x33E8);
                c.A0 = 0x0 - c.V0;
            } else
            {
                c.A0 = 0x80070000;
                c.A0 = m2.ReadU16(c.A0 + 0x33E8);
            }
            c.V0 = 0x80070000;
            c.V0 = m2.ReadU16(c.V0 + 0x33DA);
            c.V1 = m2.ReadU16(c.A1 + 0x2);
            // Example: offset 10, halfword at 0x800733DA 120, halfword at A1+2 100 and target
            // offset 20 give a difference of 10, inside the 16-unit window.
            c.V0 = (uint)((int)c.A0 + (int)c.V0);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - c.A2;
            c.V1 = c.V0;
            // Shifting up 16 bits and back keeps only the low halfword as a signed value, so the
            // unsigned reads above wrap like signed ones; 0xFFF0 becomes -16.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)((int)0x0 - (int)c.V0);
            }
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            if (c.V0 == 0x0)
            {
                c.V0 = c.V1 << 16;
            } else
            {
                // Within 16 units the sign of the word at A1+8 decides the result instead of the
                // distance. If that word is zero, the distance's sign is used again.
                c.V0 = c.V1 << 16;
                c.V0 = m2.ReadU32(c.A1 + 0x8);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.V1 << 16;
                }
            }
            c.At = 0x80070000;
            // 0x8007340A ends up 0 when the chosen value is negative and 1 otherwise, zero
            // included. V0 is 1 on both paths.
            if ((int)c.V0 < 0)
            {
                c.V0 = 0x1;
                m2.WriteU16(c.At + 0x340A, (ushort)0x0);
            } else
            {
                c.V0 = 0x1;
                m2.WriteU16(c.At + 0x340A, (ushort)c.V0);
            }
        }
    }
}
