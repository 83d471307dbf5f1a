/*
 * Fills a destination entity record from an entity id and a source entity, and tests whether an
 * entity's halfwords at offsets 2 and 6 lie close to two halfwords held in memory. Both creation
 * methods take the id in A0, first pass the destination to DestroyEntity_rtop, then store the id,
 * a word looked up by id, and halfwords copied from the source. Results and arguments travel
 * through CpuContext registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rtop
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_rtop(CpuContext c, IMemory mem)
    {
        var m = (PSMemory)mem;
        // S0 and S1 hold the id and destination across the DestroyEntity_rtop call, so their
        // caller values are saved in this 32-byte frame and restored before return.
        c.SP -= 32;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801A4B8C;
        DestroyEntity_rtop(c, mem);
        m.WriteU16(c.S1 + 38, (ushort)c.S0);
        // Masks the id to 16 bits and scales it by 4 to index 32-bit entries: id 3 reads the word
        // at 0x80180000 + 1184 + 12.
        c.S0 &= 0xFFFF;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = m.ReadU32(c.At + 1184);
        c.V1 = 0x80070000;
        // The source entity pointer is read from a fixed memory word rather than passed in.
        c.V1 = m.ReadU32(c.V1 - 15432);
        m.WriteU32(c.S1 + 40, c.V0);
        c.V0 = m.ReadU16(c.V1 + 2);
        m.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = m.ReadU16(c.V1 + 6);
        m.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_rtop(CpuContext c, IMemory mem)
    {
        var m = (PSMemory)mem;
        c.SP -= 32;
        m.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801A4C08;
        DestroyEntity_rtop(c, mem);
        m.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 &= 0xFFFF;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = m.ReadU32(c.At + 1184);
        m.WriteU32(c.S1 + 40, c.V0);
        // Here the source pointer is the A1 argument, held in S2.
        c.V0 = m.ReadU16(c.S2 + 2);
        m.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 6);
        m.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_rtop(CpuContext c, IMemory mem)
    {
        var m = (PSMemory)mem;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU16(c.V0 + 13274);
        c.V1 = m.ReadU16(c.A0 + 2);
        c.V0 -= c.V1;
        // Sign-extends the 16-bit difference before taking its absolute value, so 5 minus 10 gives
        // -5, then 5.
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
        // Returns 0 when the first distance is 17 or more; otherwise V0 becomes 1 only if the
        // second distance is below 33.
        if (c.V0 == 0)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU16(c.V0 + 13278);
        c.V1 = m.ReadU16(c.A0 + 6);
        c.V0 -= c.V1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
    }
}
