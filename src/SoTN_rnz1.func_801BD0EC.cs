/*
 * Fills a block of fields at A3 (passed in A0) from argument A1, a limit A2 and the record pointed
 * to from 0x80070000-15432, writing each value into two field slots. The start value A1-96 is
 * clipped so it never falls below A2, and the width grows by however much was clipped. V0 is left
 * holding the start, or 0 when clipped.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BD0EC(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A3 = c.A0;
            c.V0 = 2u;
            c.V1 = 2147942400u;
            c.V1 = p.ReadU32(c.V1 - 15432u);
            c.A0 = c.A1;
            p.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.V1 + 2u);
            c.A1 = c.A1 - 96u;
            // The shared record's +2 halfword minus 8 goes to +32 and +8, and the same halfword
            // plus 8 goes to +44 and +20.
            c.V0 = c.V0 - 8u;
            p.WriteU16(c.A3 + 32u, (ushort)(c.V0));
            p.WriteU16(c.A3 + 8u, (ushort)(c.V0));
            c.V1 = p.ReadU16(c.V1 + 2u);
            c.V0 = 112u;
            p.WriteU8(c.A3 + 49u, (byte)(c.V0));
            p.WriteU8(c.A3 + 37u, (byte)(c.V0));
            // This is a signed comparison of A1-96 against A2.
            c.V0 = ((int)c.A1 < (int)c.A2) ? 1u : 0u;
            p.WriteU16(c.A3 + 46u, (ushort)(c.A0));
            p.WriteU16(c.A3 + 34u, (ushort)(c.A0));
            c.V1 = c.V1 + 8u;
            p.WriteU16(c.A3 + 44u, (ushort)(c.V1));
            p.WriteU16(c.A3 + 20u, (ushort)(c.V1));
            if (c.V0 == 0u)
            {
                c.V0 = 16u;
                p.WriteU8(c.A3 + 25u, (byte)(c.V0));
                p.WriteU8(c.A3 + 13u, (byte)(c.V0));
                c.V0 = c.A1;
            }
            else
            {
                // Clipped case, with A1=200 and A2=120: the start 104 is below 120, so the width
                // becomes 120-104+16=32 and the start becomes 120; the width is stored as one byte
                // and wraps above 255.
                c.A1 = c.A2 - c.A1;
                c.V0 = c.A1 + 16u;
                c.A1 = 0u;
                p.WriteU8(c.A3 + 25u, (byte)(c.V0));
                p.WriteU8(c.A3 + 13u, (byte)(c.V0));
                c.V0 = c.A2;
            }
            p.WriteU16(c.A3 + 22u, (ushort)(c.V0));
            p.WriteU16(c.A3 + 10u, (ushort)(c.V0));
            // V0 ends as the sign-extended low half of A1: 0 when clipped, otherwise A1-96 (for
            // example, 204 when A1=300).
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }
    }
}
