/*
 * Reads a 16-byte record picked by the low 16 bits of A0 and uses it with two halfword globals to
 * shift the value in A1. It stores the shifted value and the span left to the record's limit as
 * two halfwords at A3. It scales that span by a divisor from a second halfword table and tests the
 * result against A2. V0 returns 0 on every early exit and otherwise a 16-bit value built from A3
 * and A2.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B7BF8(CpuContext c, IMemory m)
        {
            var a = (PSMemory)(object)m;
            c.A0 = c.A0 << 16;
            // Sign-extends the low halfword and multiplies by 16, so index 3 gives offset 48 and
            // 0xFFFF gives -16 from the record table at 0x80181060.
            c.A0 = (uint)((int)c.A0 >> 12);
            c.V0 = 0x80180000u;
            c.V0 = c.V0 + 4192u;
            c.A0 = c.A0 + c.V0;
            c.V1 = a.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            c.T0 = a.ReadU16(c.A0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 12488u);
            c.A0 = c.A0 + 2u;
            // A1 becomes A1 - (global halfword - record halfword 0) + record halfword 1.
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 + c.T0;
            c.V0 = c.A1 << 16;
            // Bit 15 set means the value is negative as a halfword, so nothing is stored and V0
            // ends as 0.
            if ((int)c.V0 < 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                a.WriteU16(c.A3, (ushort)c.V1);
                // The span is record halfword 1 minus the shifted value, sign-extended. A zero or
                // negative span stores only the first halfword.
                c.V0 = c.T0 - c.A1;
                c.A1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                if ((int)c.V1 <= 0)
                {
                    c.A3 = c.A3 + 2u;
                }
                else
                {
                    c.A3 = c.A3 + 2u;
                    a.WriteU16(c.A3, (ushort)c.A1);
                    // Record halfword 2 indexes the halfword table at 0x80181E68. A zero entry
                    // there gives a quotient of 0 instead of dividing.
                    c.V0 = (uint)(short)a.ReadU16(c.A0);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(short)a.ReadU16(c.At + 7784u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.A0 + 2u;
                        c.A1 = 0u;
                    }
                    else
                    {
                        c.A0 = c.A0 + 2u;
                        if (c.V0 != 0u)
                        {
                            // Follows MIPS div, with the quotient in LO and the remainder in HI.
                            // The 0x80000000 / -1 case is set directly because C# division would
                            // throw on it.
                            if (c.V1 == 0x80000000u && c.V0 == uint.MaxValue)
                            {
                                c.LO = 0x80000000u;
                                c.HI = 0u;
                            }
                            else
                            {
                                c.LO = (uint)((int)c.V1 / (int)c.V0);
                                c.HI = (uint)((int)c.V1 % (int)c.V0);
                            }
                        }
                        // These Break calls reproduce the divide checks for a zero divisor and for
                        // the overflowing case.
                        if (c.V0 == 0u)
                        {
                            Bios.Break(c, m);
                        }
                        c.At = uint.MaxValue;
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
                    c.T0 = 0x80070000u;
                    c.T0 = c.T0 + 12492u;
                    c.V0 = a.ReadU16(c.T0);
                    c.V1 = a.ReadU16(c.A0);
                    c.V0 = c.V0 - c.V1;
                    // A3 = quotient + (halfword at 0x800730CC - record halfword 3).
                    c.A3 = c.A1 + c.V0;
                    c.V0 = c.A3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.A2 << 16;
                    c.A1 = (uint)((int)c.V1 >> 16);
                    // Both sides are compared as signed 16-bit values.
                    c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.A0 = c.A0 + 2u;
                        c.V1 = (uint)(short)a.ReadU16(c.A0);
                        // Reads a full 32-bit word at 0x800730CC, subtracts signed record halfword
                        // 4, and compares the result as a signed 32-bit value.
                        c.V0 = a.ReadU32(c.T0);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0xFFFF8000u;
                        }
                        else
                        {
                            c.V0 = 0xFFFF8000u;
                            // For example, A3 0x150 and A2 0x100 give 0x150 + 0xFFFF8000 - 0x100,
                            // which masks to 0x8050.
                            c.V0 = c.A3 + c.V0;
                            c.V0 = c.V0 - c.A2;
                            c.V0 = c.V0 & 0xFFFFu;
                            return;
                        }
                    }
                }
            }
            // This is the shared zero result for all the paths above that do not return early.
            c.V0 = 0u;
        }
    }
}
