/*
 * Tests whether one entry of a table of 16-byte records, chosen by the signed 16-bit index in A0,
 * falls within limits. Each record field is compared against global values at fixed addresses. On
 * passing the range checks, two halfwords are written through the pointer in A3. A nonzero V0 is
 * returned only if two further comparisons against A2 also pass; every failed check returns 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6940(CpuContext c, IMemory m)
        {
            PSMemory b = (PSMemory)m;
            // Shifting left 16 and arithmetically right 12 sign-extends the index and multiplies
            // it by 16; for example A0 = 2 gives offset 32.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 12);
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 4348u;
            c.A0 = c.A0 + c.V0;
            c.V1 = b.ReadU16(c.A0 + 0u);
            c.A0 = c.A0 + 2u;
            c.T0 = b.ReadU16(c.A0 + 0u);
            c.V0 = 2147942400u;
            c.V0 = b.ReadU16(c.V0 + 12488u);
            c.A0 = c.A0 + 2u;
            // A1 becomes A1 minus (global halfword minus record halfword 0) plus record halfword
            // 1; a negative 16-bit result returns 0 before anything is written.
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 + c.T0;
            c.V0 = (uint)((int)c.A1 << 16);
            c.V1 = c.A1;
            if ((int)c.V0 < 0)
                goto L_801C6A54;
            b.WriteU16(c.A3 + 0u, (ushort)c.V1);
            // The second value written is record halfword 1 minus the first value; zero or
            // negative returns 0 after only the first halfword is stored.
            c.V0 = c.T0 - c.A1;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.A3 = c.A3 + 2u;
            if ((int)c.V1 <= 0)
                goto L_801C6A54;
            b.WriteU16(c.A3 + 0u, (ushort)c.A1);
            // Record halfword 2 indexes a signed halfword table whose entry divides that second
            // value; a zero entry skips the division and leaves A1 = 0.
            c.V0 = (uint)(short)b.ReadU16(c.A0 + 0u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)b.ReadU16(c.At + 10804u);
            c.A0 = c.A0 + 2u;
            if (c.V0 == 0u)
            {
                c.A1 = 0u;
                goto L_801C69C8;
            }
            if (c.V0 != 0u)
            {
                if (c.V1 == 2147483648u && c.V0 == 4294967295u)
                {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                }
                else
                {
                    c.LO = (uint)((int)c.V1 / (int)c.V0);
                    c.HI = (uint)((int)c.V1 % (int)c.V0);
                }
            }
            // Bios.Break is called for a zero divisor or for -2147483648 divided by -1; otherwise
            // the quotient in LO becomes A1.
            if (c.V0 == 0u) Bios.Break(c, m);
            c.At = 4294967295u;
            if (c.V0 != c.At)
            {
                c.At = 2147483648u;
                goto L_801C69C0;
            }
            c.At = 2147483648u;
            if (c.V1 != c.At)
                goto L_801C69C0;
            Bios.Break(c, m);
            L_801C69C0:
            c.V0 = c.LO;
            c.A1 = c.V0 + 0u;
            L_801C69C8:
            c.T0 = 2147942400u;
            c.T0 = c.T0 + 12492u;
            c.V0 = b.ReadU16(c.T0 + 0u);
            c.V1 = b.ReadU16(c.A0 + 0u);
            c.V0 = c.V0 - c.V1;
            c.A3 = c.A1 + c.V0;
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.A2 << 16;
            c.A1 = (uint)((int)c.V1 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            c.A0 = c.A0 + 2u;
            if (c.V0 != 0u)
                goto L_801C6A54;
            // Reads the full word at the same address minus signed record halfword 4; unless that
            // is below A2, 0 is returned.
            c.V1 = (uint)(short)b.ReadU16(c.A0 + 0u);
            c.V0 = b.ReadU32(c.T0 + 0u);
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0u)
                goto L_801C6A54;
            // Returns (A3 - 32768 - A2) & 65535; for example A3 = 100 and A2 = 40 give 32828, and
            // A3 equal to A2 gives 32768.
            c.V0 = 4294934528u;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 65535u;
            return;
            // Any halfwords already written through A3 remain when 0 is returned.
            L_801C6A54:
            c.V0 = 0u;
        }
    }
}
