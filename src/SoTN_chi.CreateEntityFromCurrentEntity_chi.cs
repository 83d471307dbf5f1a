/*
 * Three routines that work on an emulated CPU register context and memory, taking arguments in
 * A0–A2 and returning results in V0. The two creation routines pass the target entity to
 * DestroyEntity_chi. They then store the low 16 bits of A0 at offset 38, store a table word chosen
 * by that value at offset 40, and copy the halfwords at offsets 2 and 6 from a source entity.
 * EntityIsNearPlayer_chi compares those two halfwords of the entity in A0 against two fixed
 * halfwords in memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_chi {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_chi(CpuContext ctx, IMemory mem) {
        PSMemory m = (PSMemory)mem;
        // The 32-byte frame holds the saved S0, S1 and RA, which are restored before SP is put
        // back.
        ctx.SP = ctx.SP - 32u;
        m.WriteU32(ctx.SP + 20u, ctx.S1);
        ctx.S1 = ctx.A1;
        m.WriteU32(ctx.SP + 16u, ctx.S0);
        ctx.S0 = ctx.A0;
        m.WriteU32(ctx.SP + 24u, ctx.RA);
        ctx.A0 = ctx.S1;
        ctx.RA = 0x801A050Cu;
        DestroyEntity_chi(ctx, mem);
        m.WriteU16(ctx.S1 + 38u, (ushort)ctx.S0);
        // The id is masked to 16 bits and multiplied by 4 to index 32-bit entries, so id 3 reads
        // the word at 0x80180000 + 1368 + 12.
        ctx.S0 = ctx.S0 & 65535;
        ctx.S0 = ctx.S0 << 2;
        ctx.At = 0x80180000u;
        ctx.At = ctx.At + ctx.S0;
        ctx.V0 = m.ReadU32(ctx.At + 1368u);
        ctx.V1 = 0x80070000u;
        // The source entity is the address stored in this word, not an argument.
        ctx.V1 = m.ReadU32(ctx.V1 - 15432u);
        m.WriteU32(ctx.S1 + 40u, ctx.V0);
        ctx.V0 = m.ReadU16(ctx.V1 + 2u);
        m.WriteU16(ctx.S1 + 2u, (ushort)ctx.V0);
        ctx.V0 = m.ReadU16(ctx.V1 + 6u);
        m.WriteU16(ctx.S1 + 6u, (ushort)ctx.V0);
        ctx.RA = m.ReadU32(ctx.SP + 24u);
        ctx.S1 = m.ReadU32(ctx.SP + 20u);
        ctx.S0 = m.ReadU32(ctx.SP + 16u);
        ctx.SP = ctx.SP + 32u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_chi(CpuContext ctx, IMemory mem) {
        PSMemory m = (PSMemory)mem;
        ctx.SP = ctx.SP - 32u;
        m.WriteU32(ctx.SP + 24u, ctx.S2);
        // Here the source entity comes from A1 and the target from A2.
        ctx.S2 = ctx.A1;
        m.WriteU32(ctx.SP + 20u, ctx.S1);
        ctx.S1 = ctx.A2;
        m.WriteU32(ctx.SP + 16u, ctx.S0);
        ctx.S0 = ctx.A0;
        m.WriteU32(ctx.SP + 28u, ctx.RA);
        ctx.A0 = ctx.S1;
        ctx.RA = 0x801A0588u;
        DestroyEntity_chi(ctx, mem);
        m.WriteU16(ctx.S1 + 38u, (ushort)ctx.S0);
        ctx.S0 = ctx.S0 & 65535;
        ctx.S0 = ctx.S0 << 2;
        ctx.At = 0x80180000u;
        ctx.At = ctx.At + ctx.S0;
        ctx.V0 = m.ReadU32(ctx.At + 1368u);
        m.WriteU32(ctx.S1 + 40u, ctx.V0);
        ctx.V0 = m.ReadU16(ctx.S2 + 2u);
        m.WriteU16(ctx.S1 + 2u, (ushort)ctx.V0);
        ctx.V0 = m.ReadU16(ctx.S2 + 6u);
        m.WriteU16(ctx.S1 + 6u, (ushort)ctx.V0);
        ctx.RA = m.ReadU32(ctx.SP + 28u);
        ctx.S2 = m.ReadU32(ctx.SP + 24u);
        ctx.S1 = m.ReadU32(ctx.SP + 20u);
        ctx.S0 = m.ReadU32(ctx.SP + 16u);
        ctx.SP = ctx.SP + 32u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_chi(CpuContext ctx, IMemory mem) {
        PSMemory m = (PSMemory)mem;
        ctx.V0 = 0x80070000u;
        ctx.V0 = m.ReadU16(ctx.V0 + 13274u);
        ctx.V1 = m.ReadU16(ctx.A0 + 2u);
        ctx.V0 = ctx.V0 - ctx.V1;
        ctx.V0 = ctx.V0 << 16;
        // Shifting left 16 and then arithmetically right 16 sign-extends the difference, so 100
        // minus 120 gives -20, which is negated to 20 and fails the test below.
        ctx.V0 = unchecked((uint)(((int)ctx.V0) >> 16));
        if (((int)ctx.V0) < 0) {
            ctx.V0 = 0u - ctx.V0;
        }
        ctx.V0 = ctx.V0 << 16;
        ctx.V0 = unchecked((uint)(((int)ctx.V0) >> 16));
        // V0 is 1 only when the first distance is below 17 and the second is below 33; otherwise
        // it is 0.
        ctx.V0 = (((int)ctx.V0) < 17) ? 1u : 0u;
        if (ctx.V0 == 0) {
            ctx.V0 = 0u;
            return;
        }
        ctx.V0 = 0u;
        ctx.V0 = 0x80070000u;
        ctx.V0 = m.ReadU16(ctx.V0 + 13278u);
        ctx.V1 = m.ReadU16(ctx.A0 + 6u);
        ctx.V0 = ctx.V0 - ctx.V1;
        ctx.V0 = ctx.V0 << 16;
        ctx.V0 = unchecked((uint)(((int)ctx.V0) >> 16));
        if (((int)ctx.V0) < 0) {
            ctx.V0 = 0u - ctx.V0;
        }
        ctx.V0 = ctx.V0 << 16;
        ctx.V0 = unchecked((uint)(((int)ctx.V0) >> 16));
        ctx.V0 = (((int)ctx.V0) < 33) ? 1u : 0u;
        return;
    }
}
}
