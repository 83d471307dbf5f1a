/*
 * Two register-level routines over a CPU context and emulated memory. The first spills S0–S2 and
 * RA to a 32-byte stack frame and calls 0x801C16F0 on the record in A2. It then fills that record
 * from A0, from a word table and from the record in A1. The second tests two halfwords of the A0
 * record against fixed halfwords and returns 1 or 0 in V0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntityFromEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Callee-saved registers are spilled before the call and restored before returning, so
            // the caller sees them unchanged.
            c.SP -= 32;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801BFD24;
            Dispatcher.Call(c, m, 0x801C16F0);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 0xffff;
            // The low 16 bits of A0 times 4 index a word table at 0x80180658; for example, A0 = 3
            // reads 0x80180664.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 0x658);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE5_EntityIsNearPlayer(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
            c.V1 = mem.ReadU16(c.A0 + 0x2);
            c.V0 = c.V0 - c.V1;
            // The shift pair sign-extends the 16-bit difference; for example, 100 minus 110 gives
            // -10, whose absolute value 10 is below 17, so the second test runs.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 17) ?  1u : 0u;
            // Returns V0 = 0 early when the first distance is 17 or more.
            if (c.V0 == 0)
            {
                c.V0 = 0x00000000;
            return;
            }
            c.V0 = 0x00000000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x2E8E);
            c.V1 = mem.ReadU16(c.A0 + 0x6);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // V0 ends as 1 only when the second distance is also below 33.
            c.V0 = ((int)c.V0 < 33) ?  1u : 0u;
        }
    }
}
