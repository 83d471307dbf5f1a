/*
 * Emulated routines that act on records linked through a pointer at offset 0, taking arguments in
 * A0 and A1 of the shared CpuContext and leaving results in V0, with all field access going
 * through PSMemory. The toggle routine inverts a flag byte at 0x2B on the first record, then walks
 * the chain, alternating that flag and bit 3 of the halfword at 0x32. The reset routine clears
 * flags on a record and many fields on the record it links to; the two setup routines either call
 * it first or write similar values directly. The last routine lowers twelve bytes in four groups,
 * clamping each at zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_PrimToggleVisibility(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The first record's flag is inverted before the walk: zero becomes 1 and any nonzero
            // value becomes 0.
            c.V0 = a.ReadU8(0x2Bu + c.A0);
            // Reserves an 8-byte emulated stack frame that is never read or written; both return
            // paths release it.
            c.SP -= 0x8;
            if (c.V0 == 0u)
            {
                c.V0 = 0x1;
                a.WriteU8(0x2Bu + c.A0, (byte)c.V0);
            }
            else
            {
                a.WriteU8(0x2Bu + c.A0, (byte)0);
            }
            // A1 is a signed record count; zero or a negative count skips the walk and returns the
            // first record in V0.
            if ((int)c.A1 <= 0)
            {
                c.V1 = 0x0;
            }
            else
            {
                c.V1 = 0x0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(0x2Bu + c.A0);
                    // A zero flag sets bit 3 (0x8) of the halfword at 0x32 and makes A2 equal 1; a
                    // nonzero flag clears that bit and makes A2 equal 0.
                    if (c.V0 == 0u)
                    {
                        c.A2 = 0x0;
                        c.V0 = a.ReadU16(0x32u + c.A0);
                        c.A2 = 0x1;
                        c.V0 = c.V0 | 0x8u;
                    }
                    else
                    {
                        c.A2 = 0x0;
                        c.V0 = a.ReadU16(0x32u + c.A0);
                        c.V0 = c.V0 & 0xFFF7u;
                    }
                    a.WriteU16(0x32u + c.A0, (ushort)c.V0);
                    // Follows the link at offset 0; a null link ends the walk early and returns 0
                    // in V0.
                    c.A0 = a.ReadU32(0x0u + c.A0);
                    if (c.A0 == 0u)
                    {
                        c.V1 += 0x1;
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = 0x0;
                        c.SP += 0x8;
                        return;
                    }
                    c.V1 += 0x1;
                    c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                    // The next record's flag becomes the inverse of this one's, so flags alternate
                    // along the chain. For example, if the first flag toggles to 1, bit 3 is
                    // cleared on the first record, set on the second and cleared on the third.
                    // After A1 records, the record that follows is returned in V0.
                    a.WriteU8(0x2Bu + c.A0, (byte)c.A2);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                }
            }
            c.V0 = c.A0;
            c.SP += 0x8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_PrimResetNext(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Clears flag bytes 0x13, 0x1F and 0x2B on the record in A0, then zeroes halfwords and
            // bytes on the record that its offset-0 link points to. The link is read again before
            // every write, and V0 ends holding it.
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU8(0x13u + c.A0, (byte)0u);
            a.WriteU8(0x1Fu + c.A0, (byte)0u);
            a.WriteU8(0x2Bu + c.A0, (byte)0u);
            a.WriteU16(0x14u + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x16u + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0xAu + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x8u + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0xEu + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0xCu + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x12u + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x10u + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x18u + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x1Au + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x1Cu + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x1Eu + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU8(0x24u + c.V0, (byte)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU8(0x25u + c.V0, (byte)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU8(0x28u + c.V0, (byte)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU8(0x2Au + c.V0, (byte)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x20u + c.V0, (ushort)0u);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x22u + c.V0, (ushort)0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UnkPolyFunc2(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Saves S0 and RA in a 24-byte emulated stack frame because the nested call may change
            // them; both are restored before returning.
            c.SP -= 0x18;
            a.WriteU32(0x10u + c.SP, c.S0);
            a.WriteU32(0x14u + c.SP, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801B0C98u;
            RBO6_PrimResetNext(c, m);
            // After the reset, this record's flag becomes 8. On the linked record, the flag
            // becomes 1, the byte at 0x7 becomes 2 and the halfword at 0x32 becomes 0xA.
            c.V1 = a.ReadU32(0x0u + c.S0);
            c.V0 = 0x8u;
            a.WriteU8(0x2Bu + c.S0, (byte)c.V0);
            c.V0 = 0x1u;
            a.WriteU8(0x2Bu + c.V1, (byte)c.V0);
            c.V1 = a.ReadU32(0x0u + c.S0);
            c.V0 = 0x2u;
            a.WriteU8(0x7u + c.V1, (byte)c.V0);
            c.V1 = a.ReadU32(0x0u + c.S0);
            c.V0 = 0xAu;
            a.WriteU16(0x32u + c.V1, (ushort)c.V0);
            c.RA = a.ReadU32(0x14u + c.SP);
            c.S0 = a.ReadU32(0x10u + c.SP);
            c.SP += 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0CD8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Does not reset first. Clears the 0x2B flag on this record and on its linked record,
            // stores 8 in the halfword at 0x32 of both, and stores 4 in the linked record's byte
            // at 0x7. A1 is overwritten with 8.
            c.V0 = a.ReadU32(0x0u + c.A0);
            c.A1 = 0x8u;
            a.WriteU8(0x2Bu + c.A0, (byte)0u);
            a.WriteU16(0x32u + c.A0, (ushort)c.A1);
            a.WriteU8(0x2Bu + c.V0, (byte)0u);
            c.V1 = a.ReadU32(0x0u + c.A0);
            c.V0 = 0x4u;
            a.WriteU8(0x7u + c.V1, (byte)c.V0);
            c.V0 = a.ReadU32(0x0u + c.A0);
            a.WriteU16(0x32u + c.V0, (ushort)c.A1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0D04_rbo6(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A2 = 0x0u;
            // Starts at A0+4 and covers four groups of three bytes spaced 12 apart: +4..+6,
            // +0x10..+0x12, +0x1C..+0x1E and +0x28..+0x2A. Only the low byte of A1 is used as the
            // amount.
            c.A0 = 0x4u + c.A0;
            c.T0 = 0x0u;
            c.A1 = c.A1 & 0xFFu;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = 0x3u + c.A0;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(0x0u + c.V1);
                    // Bytes range from 0 to 255, so the signed test clamps negative results to 0.
                    // For example, 0x30 less 0x10 stores 0x20 and marks A2, while 0x08 less 0x10
                    // stores 0.
                    c.V0 = c.V0 - c.A1;
                    if ((int)c.V0 >= 0)
                    {
                        c.A2 = c.A2 | 0x1u;
                    }
                    else
                    {
                        c.V0 = 0x0u;
                    }
                    a.WriteU8(0x0u + c.V1, (byte)c.V0);
                    c.V1 += 0x1u;
                    c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
                } while (c.V0 != 0u);
                c.T0 += 0x1u;
                c.V0 = ((int)c.T0 < 4) ? 1u : 0u;
                c.A0 = 0xCu + c.A0;
                if (c.V0 == 0u)
                {
                    break;
                }
            }
            // Returns 1 if any byte was at least the amount before subtracting, so a zero amount
            // always returns 1. Otherwise it returns 0, which means every byte is now zero.
            c.V0 = c.A2;
        }
    }
}
