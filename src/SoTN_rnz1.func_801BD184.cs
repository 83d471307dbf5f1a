/*
 * Drives a record through a state byte at +19. State 0 sets start values and a random launch
 * direction, then falls straight through into state 1. State 1 moves the record by two 16.16
 * velocities, adds 8192 to the second velocity each call, and lowers the bytes at +4, +5 and +6.
 * Any other state returns without changes. A countdown at +40, starting at 16, sets +50 to 8 and
 * clears +43 when it reaches zero. S0–S2 and RA are saved in a 40-byte frame whose words at +16
 * and +20 also act as scratch space for splitting positions.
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
        public static void func_801BD184(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 40u;
            p.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            p.WriteU32(c.SP + 36u, c.RA);
            p.WriteU32(c.SP + 28u, c.S1);
            p.WriteU32(c.SP + 24u, c.S0);
            c.V1 = p.ReadU8(c.S2 + 19u);
            c.V0 = 1u;
            if (c.V1 == 0u || c.V1 == c.V0)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 128u;
                    p.WriteU8(c.S2 + 4u, (byte)(c.V0));
                    p.WriteU8(c.S2 + 5u, (byte)(c.V0));
                    c.V0 = 192u;
                    p.WriteU8(c.S2 + 6u, (byte)(c.V0));
                    c.V1 = 2147942400u;
                    c.V1 = p.ReadU32(c.V1 - 15432u);
                    c.V0 = 2u;
                    p.WriteU16(c.S2 + 50u, (ushort)(c.V0));
                    p.WriteU16(c.S2 + 20u, (ushort)0u);
                    p.WriteU16(c.S2 + 22u, (ushort)0u);
                    // The halfword at +6 of the record pointed to from 0x80070000-15432, plus 12,
                    // seeds +10.
                    c.V0 = p.ReadU16(c.V1 + 6u);
                    c.V0 = c.V0 + 12u;
                    p.WriteU16(c.S2 + 10u, (ushort)(c.V0));
                    c.RA = 2149306876u;
                    Random_rnz1(c, m);
                    // Random & 31, plus 32, gives a magnitude from 32 to 63.
                    c.S1 = c.V0 & 31u;
                    c.S1 = c.S1 + 32u;
                    c.RA = 2149306888u;
                    Random_rnz1(c, m);
                    // The angle is Random*6 + 2304, built by a shift, an add and a shift; for
                    // example, 10 gives 2364. It is then cut to a signed 16-bit value before rcos
                    // and rsin.
                    c.S0 = c.V0 << 1;
                    c.S0 = c.S0 + c.V0;
                    c.S0 = c.S0 << 1;
                    c.S0 = c.S0 + 2304u;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149306920u;
                    SoTN_main.rcos(c, m);
                    // Only the low 32 bits of the signed product are kept: magnitude times cosine
                    // goes to +32, and magnitude times sine goes to +44.
                    long product = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    p.WriteU32(c.S2 + 32u, c.V0);
                    c.RA = 2149306940u;
                    SoTN_main.rsin(c, m);
                    product = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = 1u;
                    // The state becomes 1 and the countdown 16; because state 0 falls through,
                    // this first call already takes one step of motion.
                    p.WriteU8(c.S2 + 19u, (byte)(c.V0));
                    c.V0 = 16u;
                    p.WriteU8(c.S2 + 40u, (byte)(c.V0));
                    c.V0 = c.LO;
                    p.WriteU32(c.S2 + 44u, c.V0);
                }
                c.V0 = (uint)(short)p.ReadU16(c.S2 + 8u);
                c.A0 = p.ReadU16(c.S2 + 20u);
                c.V1 = (uint)(short)p.ReadU16(c.S2 + 10u);
                // Each coordinate is rebuilt as a 16.16 value, with the signed whole part from +8
                // (or +10) in the high half and the fraction from +20 (or +22) in the low half.
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 16;
                p.WriteU32(c.SP + 16u, c.V0);
                c.A1 = p.ReadU32(c.S2 + 32u);
                c.A0 = p.ReadU16(c.S2 + 22u);
                c.V0 = c.V0 + c.A1;
                p.WriteU32(c.SP + 16u, c.V0);
                // Reading the halfwords at SP+18 and SP+16 splits the sum back into whole and
                // fraction parts, since the high half of a little-endian word sits at the higher
                // address.
                c.V0 = p.ReadU16(c.SP + 18u);
                c.V1 = c.V1 + c.A0;
                p.WriteU32(c.SP + 20u, c.V1);
                c.A1 = p.ReadU32(c.S2 + 44u);
                c.A0 = p.ReadU16(c.SP + 16u);
                c.V1 = c.V1 + c.A1;
                p.WriteU16(c.S2 + 8u, (ushort)(c.V0));
                p.WriteU16(c.S2 + 20u, (ushort)(c.A0));
                p.WriteU32(c.SP + 20u, c.V1);
                c.V0 = p.ReadU16(c.SP + 22u);
                c.V1 = p.ReadU16(c.SP + 20u);
                p.WriteU16(c.S2 + 10u, (ushort)(c.V0));
                c.V0 = p.ReadU32(c.S2 + 44u);
                p.WriteU16(c.S2 + 22u, (ushort)(c.V1));
                c.V1 = p.ReadU8(c.S2 + 4u);
                // The second velocity grows by 8192, one eighth of a whole unit in 16.16, on every
                // call.
                c.V0 = c.V0 + 8192u;
                p.WriteU32(c.S2 + 44u, c.V0);
                c.V0 = p.ReadU8(c.S2 + 5u);
                // Adding 251, 251, 247 and 255 to bytes subtracts 5, 5, 9 and 1 modulo 256; over
                // the 16 counted calls, +4 and +5 fall from 128 to 48 and +6 falls from 192 to 48.
                c.V1 = c.V1 + 251u;
                p.WriteU8(c.S2 + 4u, (byte)(c.V1));
                c.V1 = p.ReadU8(c.S2 + 40u);
                c.V0 = c.V0 + 251u;
                p.WriteU8(c.S2 + 5u, (byte)(c.V0));
                c.V0 = p.ReadU8(c.S2 + 6u);
                c.V1 = c.V1 + 255u;
                p.WriteU8(c.S2 + 40u, (byte)(c.V1));
                c.V1 = p.ReadU8(c.S2 + 40u);
                c.V0 = c.V0 + 247u;
                p.WriteU8(c.S2 + 6u, (byte)(c.V0));
                // The counter is read again after the store, so the branch fires on the call that
                // takes it from 1 to 0.
                if (c.V1 == 0u)
                {
                    c.V0 = 8u;
                    p.WriteU16(c.S2 + 50u, (ushort)(c.V0));
                    p.WriteU8(c.S2 + 43u, (byte)0u);
                }
            }
            c.RA = p.ReadU32(c.SP + 36u);
            c.S2 = p.ReadU32(c.SP + 32u);
            c.S1 = p.ReadU32(c.SP + 28u);
            c.S0 = p.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
            return;
        }
    }
}
