/*
 * Four routines act on the object whose address is stored at 0x8006C26C, using a shared CpuContext
 * register set and memory. The first two make two indirect calls through function pointers kept in
 * memory, differing only in A1, then pass that object to TE1_DestroyEntity. The third only
 * destroys it, and the fourth writes two halfword fields into it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C52A4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        // Reserves a 0x18-byte frame; RA is saved at SP+0x10 because each later call overwrites
        // RA, and it is restored from there before SP is released.
        c.SP -= (uint)0x18;
        c.V0 = (uint)0x80040000;
        // The uint add wraps: 0x80040000 + 0xFFFFC6D8 = 0x8003C6D8, so the call target is read
        // from that address.
        c.V0 = mem.ReadU32(c.V0 + ((uint)0xFFFFC6D8));
        mem.WriteU32(c.SP + (uint)0x10, (uint)c.RA);
        c.A0 = (uint)0x670;
        c.RA = (uint)0x801C52BC;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = (uint)0x5;
        c.V0 = (uint)0x80040000;
        c.V0 = mem.ReadU32(c.V0 + ((uint)0xFFFFC744));
        c.A1 = (uint)0x4000;
        c.RA = (uint)0x801C52D4;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = (uint)0x80070000;
        // Same wrap: 0x80070000 + 0xFFFFC26C reads the pointer at 0x8006C26C, which becomes
        // TE1_DestroyEntity's argument in A0.
        c.A0 = mem.ReadU32(c.A0 + ((uint)0xFFFFC26C));
        c.RA = (uint)0x801C52E4;
        SoTN_te1.TE1_DestroyEntity(c, m);


        c.RA = mem.ReadU32(c.SP + (uint)0x10);
        c.SP += (uint)0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C52F4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.SP -= (uint)0x18;
        c.V0 = (uint)0x80040000;
        c.V0 = mem.ReadU32(c.V0 + ((uint)0xFFFFC6D8));
        mem.WriteU32(c.SP + (uint)0x10, (uint)c.RA);
        c.A0 = (uint)0x670;
        c.RA = (uint)0x801C530C;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = (uint)0x5;
        c.V0 = (uint)0x80040000;
        c.V0 = mem.ReadU32(c.V0 + ((uint)0xFFFFC744));
        // Only this value differs from func_801C52A4, which passes 0x4000.
        c.A1 = (uint)0x8000;
        c.RA = (uint)0x801C5324;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = (uint)0x80070000;
        c.A0 = mem.ReadU32(c.A0 + ((uint)0xFFFFC26C));
        c.RA = (uint)0x801C5334;
        SoTN_te1.TE1_DestroyEntity(c, m);


        c.RA = mem.ReadU32(c.SP + (uint)0x10);
        c.SP += (uint)0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C5344(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.A0 = (uint)0x80070000;
        c.A0 = mem.ReadU32(c.A0 + ((uint)0xFFFFC26C));
        c.SP -= (uint)0x18;
        mem.WriteU32(c.SP + (uint)0x10, (uint)c.RA);
        c.RA = (uint)0x801C535C;
        SoTN_te1.TE1_DestroyEntity(c, m);


        c.RA = mem.ReadU32(c.SP + (uint)0x10);
        c.SP += (uint)0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C536C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        c.V0 = (uint)0x80070000;
        c.V0 = mem.ReadU32(c.V0 + ((uint)0xFFFFC26C));
        c.V1 = (uint)0x3;
        // The low 16 bits of V1 are stored, so offsets 0x2C and 0x30 get 3 and 4; no frame is set
        // up since nothing is called.
        mem.WriteU16(c.V0 + (uint)0x2C, (ushort)((c.V1 >> 0) & 0xFFFF));
        c.V1 = (uint)0x4;
        mem.WriteU16(c.V0 + (uint)0x30, (ushort)((c.V1 >> 0) & 0xFFFF));
    }
}
