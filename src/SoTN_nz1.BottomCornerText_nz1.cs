/*
 * Two routines of a partial class, both working through a CpuContext register set, with PSMemory
 * for loads and stores and arguments in A0–A3. BottomCornerText_nz1 copies an escaped byte string
 * into a 64-byte stack buffer and measures it. It then calls a routine read through a fixed
 * pointer to obtain a record index. It fills the four fixed records of a linked chain that starts
 * at that index, plus one record per non-zero byte. func_801C4144_nz1 uses a signed 16-bit index
 * into a 16-byte-per-entry halfword table to test A1 and A2 against bounds, writing up to two
 * halfwords at A3 and returning a 16-bit value in V0, or 0.
 */
namespace Recompiled
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_nz1
    {
        /// <summary>
        /// Takes the source pointer in A0 and a flag in the low byte of A1, which is kept in S1 for
        /// the whole method. It keeps S0 as a running width (+8 per non-zero byte, +4 per zero
        /// byte) and T5 as the count of non-zero bytes. If the called routine returns -1, nothing
        /// is filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_nz1(CpuContext c, IMemory m)
        {

            PSMemory mem = (PSMemory)m;
            // Reserves a 0x60-byte frame: a 64-byte buffer at SP+0x10..0x4F, then saved S0, S1 and
            // RA at 0x50, 0x54 and 0x58.
            c.SP -= 0x60u;
            mem.WriteU32(c.SP + 0x54u, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 0x10u;
            mem.WriteU32(c.SP + 0x50u, c.S0);
            c.S0 = 0u;
            c.T5 = 0u;
            c.V0 = 0x3fu;
            mem.WriteU32(c.SP + 0x58u, c.RA);
            // V0 counts down from 63 and the loop exits only when it drops below zero, so exactly
            // 64 bytes are zeroed.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1, (byte)(0u));
                c.V0 -= 0x1u;
                if ((int)c.V0 < 0) break;
                c.A1 += 0x1u;
            }
            c.A1 += 0x1u;
            c.A1 = c.SP + 0x10u;
            c.V0 = 0xffu;
            // Copies bytes until the pair 0xFF 0x00, which is consumed and not copied. 0xFF
            // followed by any other byte copies that byte. Source 0x21 0x00 0x22 0xFF 0x00 gives
            // buffer 21 00 22, T5 = 2 and S0 = 8+4+8 = 20.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A0);
                if (c.V1 != c.V0)
                {
                    c.A0 += 0x1u;
                }
                else
                {
                    c.A0 += 0x1u;
                    c.V1 = mem.ReadU8(c.A0);
                    if (c.V1 == 0x0u)
                    {
                        c.A0 += 0x1u;
                        break;
                    }
                    c.A0 += 0x1u;
                }
                mem.WriteU8(c.A1, (byte)(c.V1));
                // Zero bytes copied from the source count toward the width only; T5 counts
                // non-zero bytes alone.
                if (c.V1 == 0x0u)
                {
                    c.A1 += 0x1u;
                    c.S0 += 0x4u;
                }
                else
                {
                    c.A1 += 0x1u;
                    c.T5 += 0x1u;
                    c.S0 += 0x8u;
                }
            }
            // A1 passes the non-zero count plus 4, the number of records this method fills: four
            // fixed ones and one per non-zero byte.
            c.A1 = c.T5 & 0xffffu;
            c.A0 = 0x6u;
            // Loads a code address from 0x80040000-0x3848 and calls it with A0 = 6. RA is set
            // first so the dispatcher can resume here.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 += 0x4u;
            c.RA = 0x801B74F4u;
            Dispatcher.Call(c, m, c.V0);
            // The low 16 bits of the result are sign-extended and stored to 0x80097414 before the
            // -1 test, so a failed call is recorded there too.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 0x7414u, c.V1);
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                // The shifts and adds compute 52 * V1 (0x34 bytes per record). With V1 = 2, T4 =
                // 0x80086FEC + 0x68 = 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 += 0x6fecu;
                c.T4 = c.V0 + c.V1;
                c.V0 = 0x3u;
                mem.WriteU8(c.T4 + 0x7u, (byte)(c.V0));
                c.V0 = c.S1 & 0xffu;
                // Clears the byte triples at offsets 4, 0x10, 0x1C and 0x28 of the first record,
                // which are spaced 12 bytes apart.
                mem.WriteU8(c.T4 + 0x28u, (byte)(0u));
                mem.WriteU8(c.T4 + 0x1cu, (byte)(0u));
                mem.WriteU8(c.T4 + 0x10u, (byte)(0u));
                mem.WriteU8(c.T4 + 0x4u, (byte)(0u));
                mem.WriteU8(c.T4 + 0x29u, (byte)(0u));
                mem.WriteU8(c.T4 + 0x1du, (byte)(0u));
                mem.WriteU8(c.T4 + 0x11u, (byte)(0u));
                mem.WriteU8(c.T4 + 0x5u, (byte)(0u));
                mem.WriteU8(c.T4 + 0x2au, (byte)(0u));
                mem.WriteU8(c.T4 + 0x1eu, (byte)(0u));
                mem.WriteU8(c.T4 + 0x12u, (byte)(0u));
                // With a zero flag, 0x5F goes into the second byte of the first two triples.
                // Otherwise 0xAF goes into their third byte.
                if (c.V0 == 0x0u)
                {
                    mem.WriteU8(c.T4 + 0x6u, (byte)(0u));
                    c.V0 = 0x5fu;
                    mem.WriteU8(c.T4 + 0x11u, (byte)(c.V0));
                    mem.WriteU8(c.T4 + 0x5u, (byte)(c.V0));
                }
                else
                {
                    mem.WriteU8(c.T4 + 0x6u, (byte)(0u));
                    c.V0 = 0xafu;
                    mem.WriteU8(c.T4 + 0x12u, (byte)(c.V0));
                    mem.WriteU8(c.T4 + 0x6u, (byte)(c.V0));
                }
                c.V0 = c.S1 & 0xffu;
                // A zero flag right-aligns: T5 = 0xD4 - S0, so V1 = T5 + S0 is always 0xD4. With
                // S0 = 20, T5 = 192. A non-zero flag starts at T5 = 7 and widens S0 by 4, so V1 =
                // 31 when S0 = 20.
                if (c.V0 == 0x0u)
                {
                    c.T5 = 0x7u;
                    c.V0 = 0xd4u;
                    c.T5 = c.V0 - c.S0;
                }
                else
                {
                    c.T5 = 0x7u;
                    c.S0 += 0x4u;
                }
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 0x20u;
                c.T2 = c.T5 + 0xau;
                c.T3 = c.V1 + 0x18u;
                mem.WriteU16(c.T4 + 0x2cu, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0x14u, (ushort)(c.V0));
                c.V0 = 0xd0u;
                mem.WriteU16(c.T4 + 0x16u, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0xau, (ushort)(c.V0));
                c.V0 = 0xdfu;
                mem.WriteU16(c.T4 + 0x2eu, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0x22u, (ushort)(c.V0));
                c.V0 = 0x1eeu;
                mem.WriteU16(c.T4 + 0x26u, (ushort)(c.V0));
                c.V0 = 0x11u;
                c.A1 = 0x1fu;
                c.A0 = 0x197u;
                mem.WriteU16(c.T4 + 0x32u, (ushort)(c.V0));
                // V0 takes T5 - 6 here, before T5 is advanced by 16 to become the x value for the
                // first per-byte record.
                c.V0 = c.T5 - 0x6u;
                c.T1 = 0xcbu;
                c.T0 = 0x10u;
                c.A2 = 0x18u;
                c.A3 = 0x1efu;
                mem.WriteU16(c.T4 + 0x20u, (ushort)(c.T5));
                mem.WriteU16(c.T4 + 0x8u, (ushort)(c.T5));
                c.T5 += 0x10u;
                // The word at offset 0 of each record links to the next one, and each following
                // block fills the record the link points to.
                c.T4 = mem.ReadU32(c.T4);
                // V1 becomes T5 + S0 + 0x16 for the third record's field 8, while the second
                // record gets T5 - 6 there.
                c.V1 += 0x16u;
                mem.WriteU16(c.T4 + 0x8u, (ushort)(c.V0));
                c.V0 = 0x80u;
                mem.WriteU16(c.T4 + 0x1au, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 0xeu, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 0xau, (ushort)(c.T1));
                mem.WriteU8(c.T4 + 0xcu, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xdu, (byte)(0u));
                mem.WriteU8(c.T4 + 0x18u, (byte)(c.T0));
                mem.WriteU8(c.T4 + 0x19u, (byte)(c.A2));
                mem.WriteU16(c.T4 + 0x26u, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 0x32u, (ushort)(0u));
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 0xa8u;
                mem.WriteU16(c.T4 + 0x1au, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 0xeu, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 0x8u, (ushort)(c.V1));
                mem.WriteU16(c.T4 + 0xau, (ushort)(c.T1));
                mem.WriteU8(c.T4 + 0xcu, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xdu, (byte)(0u));
                mem.WriteU8(c.T4 + 0x18u, (byte)(c.T0));
                mem.WriteU8(c.T4 + 0x19u, (byte)(c.A2));
                mem.WriteU16(c.T4 + 0x26u, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 0x32u, (ushort)(0u));
                c.T4 = mem.ReadU32(c.T4);
                c.V0 = 0x4u;
                mem.WriteU8(c.T4 + 0x7u, (byte)(c.V0));
                c.V0 = 0xcdu;
                mem.WriteU16(c.T4 + 0x16u, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0xau, (ushort)(c.V0));
                c.V0 = 0xe1u;
                mem.WriteU16(c.T4 + 0x2eu, (ushort)(c.V0));
                mem.WriteU16(c.T4 + 0x22u, (ushort)(c.V0));
                c.V0 = 0x98u;
                mem.WriteU8(c.T4 + 0x24u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xcu, (byte)(c.V0));
                c.V0 = 0x9cu;
                mem.WriteU8(c.T4 + 0x30u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0x18u, (byte)(c.V0));
                c.V0 = 0x2u;
                mem.WriteU8(c.T4 + 0x19u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0xdu, (byte)(c.V0));
                c.V0 = 0x16u;
                mem.WriteU16(c.T4 + 0x1au, (ushort)(c.A1));
                mem.WriteU16(c.T4 + 0xeu, (ushort)(c.A0));
                mem.WriteU16(c.T4 + 0x20u, (ushort)(c.T2));
                mem.WriteU16(c.T4 + 0x8u, (ushort)(c.T2));
                mem.WriteU16(c.T4 + 0x2cu, (ushort)(c.T3));
                mem.WriteU16(c.T4 + 0x14u, (ushort)(c.T3));
                mem.WriteU8(c.T4 + 0x31u, (byte)(c.V0));
                mem.WriteU8(c.T4 + 0x25u, (byte)(c.V0));
                mem.WriteU16(c.T4 + 0x26u, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 0x32u, (ushort)(0u));
                c.T4 = mem.ReadU32(c.T4);
                // A null link after the four fixed records skips the per-byte pass.
                if (c.T4 == 0x0u)
                {
                    c.A1 = c.SP + 0x10u;
                }
                else
                {
                    c.A1 = c.SP + 0x10u;
                    c.T1 = 0x1eu;
                    c.T0 = 0x196u;
                    c.A0 = 0x8u;
                    c.A3 = 0x1f0u;
                    c.A2 = 0xd4u;
                    // Walks the buffer from its start. A zero byte advances T5 by 4 without using
                    // a record. The loop ends only when a link reads zero, not at the end of the
                    // text.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1);
                        if (c.V1 == 0x0u)
                        {
                            c.A1 += 0x1u;
                            c.T5 += 0x4u;
                        }
                        else
                        {
                            c.A1 += 0x1u;
                            mem.WriteU16(c.T4 + 0x8u, (ushort)(c.T5));
                            // Splits each byte into nibbles: the low nibble times 8 goes to byte
                            // 0xC, and the high nibble, shifted right by 1, to byte 0xD. 0x2B
                            // gives 0x58 and 0x10.
                            c.V0 = c.V1 & 0xfu;
                            c.V0 = c.V0 << 3;
                            mem.WriteU8(c.T4 + 0xcu, (byte)(c.V0));
                            c.V0 = c.V1 & 0xf0u;
                            c.V0 = c.V0 >> 1;
                            mem.WriteU16(c.T4 + 0x1au, (ushort)(c.T1));
                            mem.WriteU16(c.T4 + 0xeu, (ushort)(c.T0));
                            mem.WriteU8(c.T4 + 0xdu, (byte)(c.V0));
                            mem.WriteU8(c.T4 + 0x19u, (byte)(c.A0));
                            mem.WriteU8(c.T4 + 0x18u, (byte)(c.A0));
                            mem.WriteU16(c.T4 + 0x26u, (ushort)(c.A3));
                            mem.WriteU16(c.T4 + 0x32u, (ushort)(0u));
                            mem.WriteU16(c.T4 + 0xau, (ushort)(c.A2));
                            c.T4 = mem.ReadU32(c.T4);
                            c.T5 += 0x8u;
                        }
                    } while (c.T4 != 0x0u);
                }
                // Stores 0x130 to 0x80097410 only when a record index was obtained.
                c.V0 = 0x130u;
                c.At = 0x80090000u;
                mem.WriteU32(c.At + 0x7410u, c.V0);
            }
            // Restores RA, S1 and S0 and releases the frame on both paths.
            c.RA = mem.ReadU32(c.SP + 0x58u);
            c.S1 = mem.ReadU32(c.SP + 0x54u);
            c.S0 = mem.ReadU32(c.SP + 0x50u);
            c.SP += 0x60u;
        }

        /// <summary>
        /// Returns in V0 either 0 or a masked offset that depends on two bounds tests. As a side
        /// effect it may store one or two halfwords at A3 and advance A3 by 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4144_nz1(CpuContext c, IMemory m)
        {

            PSMemory mem = (PSMemory)m;
            // Sign-extends the low 16 bits of A0 and multiplies them by 16. A0 = 3 selects the
            // entry at 0x801810D0 + 0x30.
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 12);
            c.V0 = 0x80180000u;
            c.V0 += 0x10d0u;
            c.A0 += c.V0;
            // The entry's first halfword is subtracted from A1. If the 16-bit result d is
            // negative, the method returns 0 and stores nothing.
            c.V0 = mem.ReadU16(c.A0);
            c.A0 += 0x2u;
            c.A1 -= c.V0;
            c.V0 = c.A1 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            if ((int)c.V1 < 0)
            {
                c.T0 = c.A1;
            }
            else
            {
                c.T0 = c.A1;
                // Stores d at A3. The halfword stored next, at A3+2, is entry[1] - d, but only if
                // its signed low 16 bits are above zero.
                mem.WriteU16(c.A3, (ushort)(c.T0));
                c.A3 += 0x2u;
                c.V0 = mem.ReadU16(c.A0);
                c.V0 -= c.A1;
                c.A1 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 <= 0)
                {
                    c.A0 += 0x2u;
                }
                else
                {
                    c.A0 += 0x2u;
                    mem.WriteU16(c.A3, (ushort)(c.A1));
                    c.V0 = (uint)(short)mem.ReadU16(c.A0);
                    c.V0 <<= 1;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    // The signed entry[2], doubled, indexes a halfword table at 0x80181E34 that
                    // supplies the divisor D. A zero D makes the quotient 0.
                    c.V0 = (uint)(short)mem.ReadU16(c.At + 0x1e34u);
                    if (c.V0 == 0x0u)
                    {
                        c.A0 += 0x2u;
                        c.A1 = 0x0u;
                    }
                    else
                    {
                        c.A0 += 0x2u;
                        if (c.V0 != 0x0u)
                        {
                            // V1 is a sign-extended 16-bit value, so the 0x80000000 / -1 case and
                            // the break paths it guards do not arise here. The quotient is d / D,
                            // truncated toward zero.
                            if (c.V1 == 0x80000000u && c.V0 == 0xffffffffu)
                            {
                                c.LO = 0x80000000u;
                                c.HI = 0x0u;
                            }
                            else
                            {
                                c.LO = (uint)((int)c.V1 / (int)c.V0);
                                c.HI = (uint)((int)c.V1 % (int)c.V0);
                            }
                        }
                        if (c.V0 == 0)
                        {
                            Bios.Break(c, m);
                        }
                        c.At = 0xffffffffu;
                        if (c.V0 != c.At)
                        {
                            c.At = 0x80000000u;
                        }
                        else
                        {
                            c.At = 0x80000000u;
                            if (c.V1 == c.At)
                            {
                                Bios.Break(c, m);
                            }
                        }
                        c.V0 = c.LO;
                        c.A1 = c.V0;
                    }
                    // The lower bound is entry[3] minus the quotient. If the signed A2 is below
                    // it, the method returns 0.
                    c.V0 = mem.ReadU16(c.A0);
                    c.V1 = c.A2 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.A1 = c.V0 - c.A1;
                    c.V0 = c.A1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.A0 += 0x2u;
                    }
                    else
                    {
                        c.A0 += 0x2u;
                        c.V0 = (uint)(short)mem.ReadU16(c.A0);
                        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                        // The signed A2 must also be below entry[4], or the result is 0.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0xffff8000u;
                        }
                        else
                        {
                            c.V0 = 0xffff8000u;
                            // The result is (A2 - 0x8000 - lower bound) & 0xFFFF. With entry[3] =
                            // 0x50, quotient 0x10, A2 = 0x60 and entry[4] = 0x80, this gives (0x60
                            // - 0x8000 - 0x40) & 0xFFFF = 0x8020.
                            c.V0 = c.A2 + c.V0;
                            c.V0 = c.V0 - c.A1;
                            c.V0 = c.V0 & 0xffffu;
                            return;
                        }
                    }
                }
            }
            // Every failed test reaches here, including the upper-bound failure, whose earlier V0
            // value is overwritten.
            c.V0 = 0x0u;
        }
    }
}
