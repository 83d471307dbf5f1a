/*
 * Two routines reset a target entity and set it up from an id, and a third tests whether an entity
 * lies within a fixed distance of two global halfwords. The setup routines clear the target, store
 * the id at offset 0x26 and store a word looked up by id at 0x28. They then copy the halfwords at
 * offsets 2 and 6 from a source entity. The first routine finds that source through a global
 * pointer, and the second takes it as an argument.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static unsafe partial class SoTN_rno2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        // Arguments move into callee-saved S0/S1 so they survive the DestroyEntity_rno2 call.
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        c.A0 = c.S1;
        // RA is given the return address a jump-and-link would leave; the caller's RA was saved at
        // SP+0x18 and is restored at the end.
        c.RA = 0x801B9388;
        DestroyEntity_rno2(c, m);
        mem.WriteU16(c.S1 + 0x26, (ushort)c.S0);
        c.S0 &= 0xFFFF;
        // Table entries are 4 bytes, so id 3 reads the word at 0x8018075C.
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = mem.ReadU32(c.At + 0x750);
        c.V1 = 0x80070000;
        // 0x80070000 - 0x3C48 is 0x8006C3B8, which holds the source entity pointer.
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        mem.WriteU32(c.S1 + 0x28, c.V0);
        c.V0 = mem.ReadU16(c.V1 + 0x2);
        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 0x6);
        mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntityFromEntity(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x18, c.S2);
        // Here the source entity comes from A1 and the target from A2.
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801B9404;
        DestroyEntity_rno2(c, m);
        mem.WriteU16(c.S1 + 0x26, (ushort)c.S0);
        c.S0 &= 0xFFFF;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = mem.ReadU32(c.At + 0x750);
        mem.WriteU32(c.S1 + 0x28, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x2);
        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x6);
        mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B9458(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DA);
        c.V1 = mem.ReadU16(c.A0 + 0x2);
        c.V0 -= c.V1;
        c.V0 <<= 16;
        // The shift pair sign-extends the 16-bit difference; 5 - 20 gives -15, whose absolute
        // value 15 passes the next test.
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The first axis passes when the distance is 16 or less; otherwise V0 returns 0.
        c.V0 = ((int)c.V0 < 0x11) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DE);
        c.V1 = mem.ReadU16(c.A0 + 0x6);
        c.V0 -= c.V1;
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The second axis allows up to 32, and V0 holds the final 1 or 0.
        c.V0 = ((int)c.V0 < 0x21) ? 1u : 0u;
    }
}
