/*
 * Both creation routines clear a target entity with DestroyEntity_rno4, store a 16-bit id at
 * offset 38, copy a 32-bit word from a table indexed by that id to offset 40, and copy the
 * halfwords at offsets 2 and 6 from a source entity. The first creation routine reads its source
 * pointer from a fixed global, and the second takes it from A1. func_801CC94C sets V0 to 1 only
 * when an entity's halfwords at offsets 2 and 6 are both near two global halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;
public static partial class SoTN_rno4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // A0 and A1 are moved into S0 and S1 so they survive the call, which means the caller's S
        // registers and RA must be saved in this 32-byte frame and restored at the end.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        // RA holds the return address in memory-address form.
        c.RA = 2149369980u;
        DestroyEntity_rno4(c, m);
        mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
        // The id is masked to 16 bits and scaled by 4 to index 32-bit entries, so id 3 reads the
        // table word at offset 12.
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU32(c.At + 2396u);
        c.V1 = 2147942400u;
        // This global holds the pointer to the source entity whose offsets 2 and 6 are copied.
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        mem.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = mem.ReadU16(c.V1 + 2u);
        mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_CreateEntityFromEntity(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        // Unlike the first routine, the target comes from A2 and the source from A1.
        c.A0 = c.S1;
        c.RA = 2149370104u;
        DestroyEntity_rno4(c, m);
        mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU32(c.At + 2396u);
        mem.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2u);
        mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// /// 0x801CC94C - 0x801CC94C
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CC94C(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13274u);
        c.V1 = mem.ReadU16(c.A0 + 2u);
        // The difference is sign-extended from 16 bits, so 2 minus 5 gives -3 rather than a large
        // unsigned value.
        c.V0 = unchecked(c.V0 - c.V1);
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        // An absolute difference of 16 or less passes; 17 fails.
        c.V0 = unchecked((uint)((int)c.V0 < 17 ? 1 : 0));
        if (c.V0 == 0)
        {
            // V0 returns 0 early, and the offset 6 check runs only when the first check passed.
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13278u);
        c.V1 = mem.ReadU16(c.A0 + 6u);
        c.V0 = unchecked(c.V0 - c.V1);
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        // This check allows a difference of up to 32, so a difference of 32 returns 1 and 33
        // returns 0.
        c.V0 = unchecked((uint)((int)c.V0 < 33 ? 1 : 0));
    }
}
