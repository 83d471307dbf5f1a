/*
 * Two routines act on records in emulated memory through a CpuContext register file, taking
 * arguments in A0–A2 and returning in V0. The first passes the A2 record to TE4_DestroyEntity,
 * then writes A0's low halfword and a table word chosen by it into that record, and copies the
 * halfwords at offsets 2 and 6 from the A1 record. The second sets V0 to 1 only when two signed
 * 16-bit distances to halfwords at fixed addresses are both small.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_CreateEntityFromEntity(CpuContext c, IMemory m) {
        var rm = (PSMemory)m;
        // S0–S2 and RA go into a 32-byte frame because the call below may overwrite them; all four
        // are restored before return.
        c.SP = c.SP - 32;
        rm.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        rm.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        rm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        rm.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801C0DF0;
        TE4_DestroyEntity(c, m);
        rm.WriteU16(c.S1 + 38, (ushort)(c.S0));
        // The index is cut to 16 bits and scaled by four to pick a 32-bit word; index 3 reads
        // offset 0x754 + 12.
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = rm.ReadU32(c.At + 0x754);
        rm.WriteU32(c.S1 + 40, c.V0);
        c.V0 = rm.ReadU16(c.S2 + 2);
        rm.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = rm.ReadU16(c.S2 + 6);
        rm.WriteU16(c.S1 + 6, (ushort)(c.V0));
        c.RA = rm.ReadU32(c.SP + 28);
        c.S2 = rm.ReadU32(c.SP + 24);
        c.S1 = rm.ReadU32(c.SP + 20);
        c.S0 = rm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityIsNearPlayer(CpuContext c, IMemory m) {
        var rm = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = rm.ReadU16(c.V0 + 0x2E8A);
        c.V1 = rm.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        // The shift pair sign-extends the difference to 16 bits, so 0 - 1 becomes -1 rather than
        // 65535.
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A distance of 16 or less passes; the second check, at offset 6, allows up to 32.
        c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 0x80070000;
        c.V0 = rm.ReadU16(c.V0 + 0x2E8E);
        c.V1 = rm.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // V0 is 1 only if both checks pass; the early return leaves 0.
        c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
    }
}
