/*
 * Fills the record in A2 from an id in A0 and a source record in A1. It first passes the
 * destination to the routine at 0x801b9dd4, then stores the id and copies a word looked up for
 * that id from the table at 0x8018032C. It also copies several halfwords from the source and sets
 * +52 to 0xCD002000. The callee-saved S0–S2 carry the three arguments across that first call.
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
        public static void MakeEntityFromId_bo4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801bec84U;
            // This call comes before any store, so the fields written afterwards are what the
            // destination holds on return.
            Dispatcher.Call(c, m, 0x801b9dd4U);
            mem.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 = c.S0 & 65535;
            // Only the low 16 bits of the id index the table, at four bytes per entry; id 3 reads
            // the word at 0x8018032C + 12 = 0x80180338.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000U;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 812);
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 2);
            mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 90);
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36);
            c.V1 = 0xcd000000U;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 84);
            c.V1 = c.V1 | 8192;
            mem.WriteU32(c.S1 + 52, c.V1);
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 22);
            // When bit 15 of the source's +22 is set, the destination takes the source's +106
            // instead of its +22.
            c.V0 = c.V1 & 32768;
            if (c.V0 != 0U) goto L_8001c734;
            mem.WriteU16(c.S1 + 22, (ushort)c.V1);
            goto L_8001c73c;
        L_8001c734:
            c.V0 = mem.ReadU16(c.S2 + 106);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        L_8001c73c:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x20;
        }
    }
}
