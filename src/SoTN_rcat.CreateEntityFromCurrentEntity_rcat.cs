/*
 * Three routines operate on entity records in emulated memory through a CpuContext register set
 * and PSMemory. The two create routines reset a target entity with DestroyEntity_rcat, store a
 * 16-bit id at offset 38, put a table word chosen by that id at offset 40, and copy the halfwords
 * at offsets 2 and 6 from a source entity. EntityIsNearPlayer_rcat compares an entity's halfwords
 * at 2 and 6 with two halfwords at fixed addresses and leaves 1 or 0 in V0.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rcat
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_rcat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Save callee-saved registers.
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the target entity from A1 and S0 keeps the id from A0 across the
        // DestroyEntity_rcat call, which receives the target in A0.
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 2149279208u;
        DestroyEntity_rcat(c, m);
        a.WriteU16(c.S1 + 38, (ushort)(c.S0));
        c.S0 = c.S0 & 65535;
        // Only the low 16 bits of the id index the table, scaled by 4 for 32-bit entries; id 3
        // reads the word at 2149056512 + 3792 + 12.
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 3792);
        c.V1 = 2147942400u;
        // The source entity here is a pointer read from memory rather than an argument.
        c.V1 = a.ReadU32(c.V1 - 15432);
        a.WriteU32(c.S1 + 40, c.V0);
        c.V0 = a.ReadU16(c.V1 + 2);
        a.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.V1 + 6);
        a.WriteU16(c.S1 + 6, (ushort)(c.V0));
        // Restore callee-saved registers.
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_rcat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Save callee-saved registers.
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 24, c.S2);
        // In this variant A1 is the source entity, A2 the target and A0 the id.
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 2149279332u;
        DestroyEntity_rcat(c, m);
        a.WriteU16(c.S1 + 38, (ushort)(c.S0));
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 3792);
        a.WriteU32(c.S1 + 40, c.V0);
        c.V0 = a.ReadU16(c.S2 + 2);
        a.WriteU16(c.S1 + 2, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 6);
        a.WriteU16(c.S1 + 6, (ushort)(c.V0));
        // Restore callee-saved registers.
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_rcat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13274);
        c.V1 = a.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        // Sign-extending the 16-bit difference gives a signed distance; 10 - 20 becomes -10, then
        // 10 after negation, which passes the check below.
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
        c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)17) ? 1u : 0u;
        // Failing the first comparison returns 0 without checking offset 6.
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 13278);
        c.V1 = a.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
        c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // V0 is 1 only when both distances are at most 16 and 32 respectively.
        c.V0 = ((int)c.V0 < (int)33) ? 1u : 0u;
    }

};
