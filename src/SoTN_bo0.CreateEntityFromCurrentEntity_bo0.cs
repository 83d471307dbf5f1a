/*
 * Translated MIPS routines that work on fixed-layout records in emulated memory, with arguments
 * and results passed through CpuContext registers. Both creation routines take an id in A0 and a
 * target record, and run DestroyEntity_bo0 on the target. They then store the id's low 16 bits at
 * +0x26 and, at +0x28, a word looked up from a table indexed by that id. Last, they copy the
 * halfwords at +0x02 and +0x06 from a source record, which is either a pointer loaded from a fixed
 * global or the record passed in A1. func_801BE844 returns 1 in V0 when the record in A0 lies near
 * two global halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_bo0(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;

        // Reserves a 32-byte frame in which the saved registers and RA are kept, so the caller's
        // values can be restored before SP is released.
        ctx.SP -= 32;

        mem.WriteU32(ctx.SP + 20, ctx.S1);
        ctx.S1 = ctx.A1;

        mem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.S0 = ctx.A0;

        mem.WriteU32(ctx.SP + 24, ctx.RA);

        ctx.A0 = ctx.S1;
        // RA holds the guest return address for the callee, so the caller's RA must already be
        // saved at SP+24.
        ctx.RA = 0x801BE774;
        DestroyEntity_bo0(ctx, memory);

        mem.WriteU16(ctx.S1 + 0x26, (ushort)(ctx.S0));

        // Masking and shifting turn the id into a 4-byte table offset; for example, id 5 gives
        // 0x14, so the word is read from 0x800604D8.
        ctx.S0 &= 0xffff;
        ctx.S0 <<= 2;

        ctx.At = 0x8006_0000;
        ctx.At += ctx.S0;

        ctx.V0 = mem.ReadU32(ctx.At + 0x4c4);

        ctx.V1 = 0x800b_0000;
        ctx.V1 = mem.ReadU32(ctx.V1 - 0x3c48);

        mem.WriteU32(ctx.S1 + 0x28, ctx.V0);

        ctx.V0 = mem.ReadU16(ctx.V1 + 0x02);
        mem.WriteU16(ctx.S1 + 0x02, (ushort)(ctx.V0));

        ctx.V0 = mem.ReadU16(ctx.V1 + 0x06);
        mem.WriteU16(ctx.S1 + 0x06, (ushort)(ctx.V0));
        ctx.RA = mem.ReadU32(ctx.SP + 24);
        ctx.S1 = mem.ReadU32(ctx.SP + 20);
        ctx.S0 = mem.ReadU32(ctx.SP + 16);

        ctx.SP += 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_bo0(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;

        ctx.SP -= 32;

        mem.WriteU32(ctx.SP + 24, ctx.S2);
        ctx.S2 = ctx.A1;

        mem.WriteU32(ctx.SP + 20, ctx.S1);
        ctx.S1 = ctx.A2;

        mem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.S0 = ctx.A0;

        mem.WriteU32(ctx.SP + 28, ctx.RA);

        ctx.A0 = ctx.S1;
        ctx.RA = 0x801BE7F0;
        DestroyEntity_bo0(ctx, memory);

        mem.WriteU16(ctx.S1 + 0x26, (ushort)(ctx.S0));

        ctx.S0 &= 0xffff;
        ctx.S0 <<= 2;

        ctx.At = 0x8006_0000;
        ctx.At += ctx.S0;

        ctx.V0 = mem.ReadU32(ctx.At + 0x4c4);

        mem.WriteU32(ctx.S1 + 0x28, ctx.V0);

        ctx.V0 = mem.ReadU16(ctx.S2 + 0x02);
        mem.WriteU16(ctx.S1 + 0x02, (ushort)(ctx.V0));

        ctx.V0 = mem.ReadU16(ctx.S2 + 0x06);
        mem.WriteU16(ctx.S1 + 0x06, (ushort)(ctx.V0));
        ctx.RA = mem.ReadU32(ctx.SP + 28);
        ctx.S2 = mem.ReadU32(ctx.SP + 24);
        ctx.S1 = mem.ReadU32(ctx.SP + 20);
        ctx.S0 = mem.ReadU32(ctx.SP + 16);

        ctx.SP += 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BE844(CpuContext ctx, IMemory memory)
    {
        var mem = (PSMemory)memory;

        ctx.V0 = 0x800b_0000;
        ctx.V0 = mem.ReadU16(ctx.V0 + 0x33da);

        ctx.V1 = mem.ReadU16(ctx.A0 + 0x02);

        ctx.V0 -= ctx.V1;
        ctx.V0 <<= 16;
        // Sign-extending the low 16 bits makes the difference behave as 16-bit; for example,
        // global 100 minus field 120 gives -20, which is negated to 20.
        ctx.V0 = ((uint)((int)ctx.V0 >> 16));
        if ((int) ctx.V0 < 0)
        {
            ctx.V0 = 0 - ctx.V0;
        }

        ctx.V0 <<= 16;
        ctx.V0 = ((uint)((int)ctx.V0 >> 16));
        // Passes only for distances of 16 or less; otherwise V0 is 0 and the +0x06 axis is never
        // checked.
        ctx.V0 = ((int) (ctx.V0) < 0x11) ? 1u : 0;

        if (ctx.V0 == 0)
        {
            ctx.V0 = 0;
            return;
        }
        ctx.V0 = 0;

        ctx.V0 = 0x800b_0000;
        ctx.V0 = mem.ReadU16(ctx.V0 + 0x33de);

        ctx.V1 = mem.ReadU16(ctx.A0 + 0x06);

        ctx.V0 -= ctx.V1;
        ctx.V0 <<= 16;
        ctx.V0 = ((uint)((int)ctx.V0 >> 16));
        if ((int) ctx.V0 < 0)
        {
            ctx.V0 = 0 - ctx.V0;
        }

        ctx.V0 <<= 16;
        ctx.V0 = ((uint)((int)ctx.V0 >> 16));
        // V0 ends as 1 only when the +0x06 distance is also 32 or less.
        ctx.V0 = ((int) (ctx.V0) < 0x21) ? 1u : 0;
    }
}
