/*
 * Four routines over fixed memory addresses that share `CpuContext` registers and a stack in
 * `PSMemory`, with results returned in `V0`. The room update reads two signed scroll values and
 * calls the edge-spawning routines with a screen-edge coordinate in `A0`. The two create routines
 * reset an entity slot, then fill it from an id-indexed table and a source entity's halfwords at
 * +2 and +6. The proximity check compares an entity's +2 and +6 halfwords with two fixed
 * halfwords.
 */
namespace Recompiled;

public static partial class SoTN_te1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_UpdateRoomPosition_mad_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Horizontal step: a nonzero word at 0x800973B4 picks a side by its sign; zero skips to
        // the vertical step.
        c.V0 = 0x80090000u << 0;
        c.V0 = mem.ReadU32(c.V0 + 0x73B4);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        // `S0` holds the 0x80072B34 base because callee-saved registers survive the spawn calls,
        // so +0x0E can still be read from it after the horizontal call.
        c.S0 = 0x80070000u << 0;
        c.S0 = c.S0 + 0x2B34;
        if (c.V0 != 0u)
        {
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU16(c.A0 + 0x2B3E);
            // Nonzero and not positive means negative, so this is the left side. Example: a
            // halfword of 0x0010 gives 0x10 - 0x40 = 0xFFFFFFD0, and the shift pair sign-extends
            // it to -48.
            if (((int)c.V0) <= 0)
            {
                c.A0 = c.A0 - 0x40u;
                c.A0 = (uint)((int)(c.A0 << 16) >> 16);
                c.RA = (uint)0x801C1C20;
                TE1_CreateEntitiesToTheLeft(c, m);
            }
            else
            {
                // Right edge is 0x140 past the halfword, for example 0x0100 + 0x140 = 0x0240,
                // again sign-extended from 16 bits.
                c.A0 = c.A0 + 0x140u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = (uint)0x801C1C08;
                TE1_CreateEntitiesToTheRight(c, m);
            }
        }
        else
        {
            // `RA` is saved on both paths so the shared epilogue can restore it.
            mem.WriteU32(c.SP + 20u, c.RA);
        }
        c.V0 = 0x80090000u << 0;
        // Vertical step mirrors the horizontal one with the word at 0x800973B8. A negative value
        // calls `TE1_CreateEntitiesBelow` at -0x40, and a positive value calls
        // `TE1_CreateEntitiesAbove` at +0x120.
        c.V0 = mem.ReadU32(c.V0 + 0x73B8);
        if (c.V0 != 0u)
        {
            c.A0 = mem.ReadU16(c.S0 + 0x0Eu);
            if (((int)c.V0) <= 0)
            {
                c.A0 = c.A0 - 0x40u;
                c.A0 = (uint)((int)(c.A0 << 16) >> 16);
                c.RA = (uint)0x801C1C68;
                TE1_CreateEntitiesBelow(c, m);
            }
            else
            {
                c.A0 = c.A0 + 0x120u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = (uint)0x801C1C50;
                TE1_CreateEntitiesAbove(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_CreateEntityFromCurrentEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // `A0` is the id, `A1` the target slot; both move to callee-saved `S0`/`S1` so they
        // outlive the destroy call.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = (uint)0x801C1C9C;
        // The slot is reset first, so the writes that follow are not undone by it.
        TE1_DestroyEntity(c, m);
        mem.WriteU16(c.S1 + 0x26u, (ushort)c.S0);
        c.S0 = c.S0 & 0xFFFFu;
        // Id times 4 indexes a word table at 0x801807D4. Example: id 5 reads 0x801807E8 into
        // +0x28.
        c.S0 = c.S0 << 2;
        c.At = 0x80180000u << 0;
        c.At = (uint)(c.At + c.S0);
        c.V0 = mem.ReadU32(c.At + 0x7D4);
        c.V1 = 0x80070000u << 0;
        // The source entity is the pointer stored at 0x8006C26C; only its +2 and +6 halfwords are
        // copied.
        c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
        mem.WriteU32(c.S1 + 0x28u, c.V0);
        c.V0 = mem.ReadU16(c.V1 + 0x0002);
        mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 0x0006);
        mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_CreateEntityFromEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Same steps as `TE1_CreateEntityFromCurrentEntity`, except the source entity comes from
        // `A1` and the target slot from `A2`.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = (uint)0x801C1D18;
        TE1_DestroyEntity(c, m);
        mem.WriteU16(c.S1 + 0x26u, (ushort)c.S0);
        c.S0 = c.S0 & 0xFFFFu;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000u << 0;
        c.At = (uint)(c.At + c.S0);
        c.V0 = mem.ReadU32(c.At + 0x7D4);
        mem.WriteU32(c.S1 + 0x28u, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x0002);
        mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x0006);
        mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_EntityIsNearPlayer(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.V0 = 0x80070000u << 0;
        c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
        c.V1 = mem.ReadU16(c.A0 + 0x0002);
        // Differences are sign-extended to 16 bits before the absolute value. Example: 100 - 90 =
        // 10, which is below 0x11, so the +6 test runs next.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (((int)c.V0) < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 0x11u) ? 1u : 0u);
        if (c.V0 == 0)
        {
            // Failing the first test returns 0 without reading the second pair.
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2E8E);
        c.V1 = mem.ReadU16(c.A0 + 0x0006);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (((int)c.V0) < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // `V0` ends as 1 only when the +6 difference is below 0x21, i.e. at most 32; 40 gives 0.
        c.V0 = (((int)c.V0 < 0x21u) ? 1u : 0u);
    }
}
