/*
 * Entity helpers working on emulated CPU registers and memory: two routines clear a destination
 * entity through DestroyEntity_rwrp, then fill it from a 16-bit id and a source entity. A third
 * routine tests whether an entity's halfwords at offsets 2 and 6 lie near halfwords at fixed
 * addresses. Arguments arrive in A0–A2, results go in V0, and saved registers are restored before
 * returning.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_rwrp {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_rwrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149107712u;
        // A1 is the destination and is passed as A0; S0 and S1 carry the id and destination across
        // the call.
        DestroyEntity_rwrp(c, m);
        a.WriteU16(c.S1 + 38u, (ushort)c.S0);
        // The id is stored before masking; the table index uses its low 16 bits times 4, so id 5
        // reads base+992+20.
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 992u);
        c.V1 = 2147942400u;
        // The source entity is the pointer held at a fixed address rather than an argument.
        c.V1 = a.ReadU32(c.V1 - 15432u);
        a.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = a.ReadU16(c.V1 + 2u);
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 6u);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_rwrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 24u, c.S2);
        // Here A1 is the source and A2 the destination, which is cleared first.
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149107836u;
        DestroyEntity_rwrp(c, m);
        a.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 992u);
        a.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = a.ReadU16(c.S2 + 2u);
        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6u);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_rwrp(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13274u);
        c.V1 = a.ReadU16(c.A0 + 2u);
        // The difference is cut to 16 bits, sign-extended and made absolute: 100 minus 110 gives
        // -10, which becomes 10, and 10 < 17 passes.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
        // Returns 0 early, so the second pair is never checked.
        if (c.V0 == 0u) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13278u);
        c.V1 = a.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
    }

}
