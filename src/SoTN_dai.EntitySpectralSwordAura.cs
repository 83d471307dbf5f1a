/*
 * Runs once per call for the entity whose address arrives in A0. On its first call, when the
 * halfword at +44 is zero, it initializes the entity and sets its fields. On every call it copies
 * two words from the object that +172 points to, raises the halfwords at +26 and +28 by 6 each,
 * and lowers the byte at +108 by 4. It then dispatches a call on the entity whenever that byte is
 * below 32.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_dai
        {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySpectralSwordAura(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Saves S0 and RA in a 24-byte stack frame, because the calls below overwrite RA; both
            // are restored before returning.
            c.SP -= 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 += 2732;
                c.RA = 2149412856;
                Recompiled.SoTN_dai.InitializeEntity_dai(c, m);
                c.V0 = 1;
                ps.WriteU16(c.S0 + 86, (ushort)(c.V0));
                c.V0 = 48;
                ps.WriteU8(c.S0 + 24, (byte)(c.V0));
                c.V0 = 256;
                ps.WriteU16(c.S0 + 28, (ushort)(c.V0));
                ps.WriteU16(c.S0 + 26, (ushort)(c.V0));
                c.V0 = 128;
                ps.WriteU8(c.S0 + 108, (byte)(c.V0));
                c.V0 = ps.ReadU16(c.S0 + 22);
                c.V1 = ps.ReadU8(c.S0 + 25);
                ps.WriteU16(c.S0 + 60, 0);
                c.V0 += 13;
                c.V1 |= 11;
                ps.WriteU16(c.S0 + 22, (ushort)(c.V0));
                ps.WriteU8(c.S0 + 25, (byte)(c.V1));
            }

            c.V1 = ps.ReadU32(c.S0 + 172);
            c.V0 = ps.ReadU32(c.V1);
            ps.WriteU32(c.S0, c.V0);
            c.A0 = ps.ReadU32(c.V1 + 4);
            c.V0 = ps.ReadU16(c.S0 + 26);
            c.V1 = ps.ReadU8(c.S0 + 108);
            c.V0 += 6;
            ps.WriteU16(c.S0 + 26, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S0 + 28);
            // Adding 252 and storing only the low byte subtracts 4, so starting from 128 the byte
            // first falls below 32 on the 25th call (128 - 100 = 28).
            c.V1 += 252;
            ps.WriteU8(c.S0 + 108, (byte)(c.V1));
            c.V1 = ps.ReadU8(c.S0 + 108);
            ps.WriteU32(c.S0 + 4, c.A0);
            c.V0 += 6;
            c.V1 = (uint)((c.V1 < 32) ? 1 : 0);
            if (c.V1 == 0) {
                ps.WriteU16(c.S0 + 28, (ushort)(c.V0));
            } else {
                ps.WriteU16(c.S0 + 28, (ushort)(c.V0));
                c.A0 = c.S0;
                c.RA = 2149413004;
                Dispatcher.Call(c, m, 2149356448);
            }

            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }


        }
}
