/*
 * Runs one frame for the record passed in A0, branching on the halfword at +44. While +44 is zero
 * it calls InitializeEntity_bo4 with 0x801803BC and sets its starting fields. Otherwise it
 * increments a counter at +82 and lowers the 32-bit value at +4 by 16384. Once that counter
 * reaches 37, it passes the record to the routine at 0x801b9dd4. S0 and RA are kept in a 0x18-byte
 * frame so the record pointer survives the calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_bo4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 != 0U) goto L_8001c298;
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 956;
            c.RA = 0x801beac0U;
            InitializeEntity_bo4(c, m);
            c.V0 = 33136;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 5;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V1 = 48;
            // Only bits 4–7 of +48 choose the variant. If any of them is set, +22 gets 33173 and
            // +24 ends at 16; otherwise +24 gets 48.
            c.V0 = c.V0 & 240;
            if (c.V0 != 0U) goto L_8001c23c;
            mem.WriteU8(c.S0 + 24, (byte)c.V1);
            goto L_8001c244;
        L_8001c298:
            c.V0 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 82, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 4);
            c.V1 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.V0 - 16384;
            // Both parities subtract 16384 from +4. Only even counts also bump +86, so +86 grows
            // once every two frames.
            c.V1 = c.V1 & 1;
            if (c.V1 == 0U) goto L_8001c2e8;
            mem.WriteU32(c.S0 + 4, c.V0);
            goto L_8001c2f0;
        L_8001c23c:
            mem.WriteU8(c.S0 + 24, (byte)c.V1);
            c.V0 = 33173;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 16;
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
        L_8001c244:
            c.V0 = mem.ReadU16(c.S0 + 48);
            // When the high byte of +48 is nonzero it seeds +36; for example 0x0300 gives 3, then
            // 11 after the +8 below. When the byte is zero, +36 keeps its prior value and still
            // gains 8.
            c.V0 = c.V0 & 65280;
            if (c.V0 != 0U) goto L_8001c270;
            c.V0 = c.V0 >> 8;
            goto L_8001c278;
        L_8001c2e8:
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 86);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
        L_8001c2f0:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            // The counter is read as a signed halfword, so only values from 37 up to 0x7FFF reach
            // the 0x801b9dd4 call. Values of 0x8000 and above count as negative and do not.
            c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
            if (c.V0 != 0U) goto L_8001c2ac;
            c.A0 = c.S0;
            c.RA = 0x801beb7cU;
            Dispatcher.Call(c, m, 0x801b9dd4U);
            goto L_8001c2ac;
        L_8001c270:
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        L_8001c278:
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        L_8001c2ac:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x18;
        }
    }
}
