/*
 * MIPS-style routines that run on an emulated CPU context and memory, keeping registers and stack
 * frames in that emulated state. CdRead2 sends two CdControl commands, and between them may set a
 * flag and pass two routine addresses to CdDataCallback and CdReadyCallback. data_ready_callback
 * marks an entry in a 32-byte-stride table, copies two fields from it into globals, and calls a
 * stored routine pointer if one is set. init_ring_status zeroes the first word of a range of
 * entries in that same table. The other methods save and restore RA around a single call, or
 * forward directly to LibCdStream.
 */
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;

namespace Recompiled;

public static partial class SoTN_main {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CdRead2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 0x20-byte frame holds S0 at +0x18 and RA at +0x1C. Offset +0x10 serves as the
        // one-byte parameter buffer passed to CdControl.
        c.SP -= 0x20u;
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = c.A0;
        // Command 14 takes A1 pointing at the buffer, which holds only the low 8 bits of the mode;
        // bits 0x100 and 0x20 are tested later from S0.
        c.A0 = 14u;
        c.A1 = c.SP + 0x10u;
        c.A2 = 0u;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        mem.WriteU8(c.SP + 0x10, (byte)c.S0);
        c.RA = 0x8001C290u;
        CdControl(c, m);
        // When bit 0x100 is set, bit 0x20 chooses the flag written at 0x80040000-14488: mode 0x100
        // writes 1 and mode 0x120 writes 0. When bit 0x100 is clear, neither the flag nor the
        // callbacks are touched.
        c.V0 = c.S0 & 0x100u;
        if (c.V0 == 0) {
            c.V0 = c.S0 & 0x20u;
        } else {
            c.V0 = c.S0 & 0x20u;
            if (c.V0 == 0) {
                c.V0 = 1u;
                c.At = 0x80040000u;
                mem.WriteU32(c.At - 14488u, c.V0);
            } else {
                c.V0 = 1u;
                c.At = 0x80040000u;
                mem.WriteU32(c.At - 14488u, 0u);
            }

            c.A0 = 0x80020000u;
            c.A0 = c.A0 - 15400u;
            c.RA = 0x8001C2CCu;
            CdDataCallback(c, m);
            c.A0 = 0x80020000u;
            c.A0 = c.A0 - 15616u;
            c.RA = 0x8001C2DCu;
            CdReadyCallback(c, m);
        }
        
        // Command 27 runs on both paths and has no parameter buffer.
        c.A0 = 27u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.RA = 0x8001C2ECu;
        CdControl(c, m);
        // RA and S0 are restored only after both CdControl calls, because those callees may
        // overwrite them.
        c.RA = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x20u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StCdInterrupt2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x8001C310u;
        StCdInterrupt(c, m);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StClearRing(CpuContext c, IMemory m) {
        LibCdStream.StClearRing(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StUnSetRing(CpuContext c, IMemory m) {
        LibCdStream.StUnSetRing(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void data_ready_callback(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 31064u);
        c.V1 = 0x800A0000u;
        c.V1 = mem.ReadU32(c.V1 - 30776u);
        c.SP = c.SP - 0x18u;
        mem.WriteU32(c.SP + 0x10, c.RA);
        // A 32-byte stride turns the index into an entry address, so index 3 gives base+0x60.
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.V1 = 2u;
        mem.WriteU16(c.V0 + 0u, (ushort)c.V1);
        c.A2 = 0x80040000u;
        c.A2 = c.A2 - 18812u;
        // The left/right pair copies bytes 28..31 of the entry to 0x80040000-18812 without
        // requiring either address to be word-aligned.
        c.V1 = mem.ReadWordLeft(c.V1, c.V0 + 31u);
        c.V1 = mem.ReadWordRight(c.V1, c.V0 + 28u);
        mem.WriteWordLeft(c.A2 + 3u, c.V1);
        mem.WriteWordRight(c.A2 + 0u, c.V1);
        // The word at entry+8 goes to the next word, at -18808, which is -18812 plus 4.
        c.V0 = mem.ReadU32(c.V0 + 8u);
        c.V1 = 0x80090000u;
        c.V1 = mem.ReadU32(c.V1 + 31060u);
        c.A0 = 0x80040000u;
        c.A0 = mem.ReadU32(c.A0 - 14148u);
        c.At = 0x80040000u;
        mem.WriteU32(c.At - 18808u, c.V0);
        c.At = 0x80090000u;
        // The word read from +31060 replaces the index at +31064.
        mem.WriteU32(c.At + 31064u, c.V1);
        // The pointer at -14148 is called through the Dispatcher only when it is nonzero. The word
        // at +12500 is cleared either way.
        if (c.A0 != 0) {
            c.RA = 0x8001C450u;
            Dispatcher.Call(c, m, c.A0);
        }
        
        c.At = 0x80070000u;
        mem.WriteU32(c.At + 12500u, 0u);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StGetBackloc(CpuContext c, IMemory m) {
        LibCdStream.StGetBackloc(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StSetStream(CpuContext c, IMemory m) {
        LibCdStream.StSetStream(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StFreeRing(CpuContext c, IMemory m) {
        LibCdStream.StFreeRing(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void init_ring_status(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 8u;
        // Zeroes A1 entries starting at index A0, so A0=2 and A1=3 clear the entries at base+0x40,
        // +0x60 and +0x80. A count of 0 writes nothing.
        if (c.A1 != 0) {
            c.A2 = 0u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = c.A2 + c.A0;
                c.A2 = c.A2 + 1u;
                c.V1 = 0x800A0000u;
                // The table base is re-read on every pass, and Interrupts.Poll runs before each
                // write.
                c.V1 = mem.ReadU32(c.V1 - 30776u);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.V0 + 0u, 0u);
                c.V0 = c.A2 < c.A1 ? 1u : 0u;
            } while (c.V0 != 0);
        } else {
            c.A2 = 0u;
        }
        
        c.SP = c.SP + 0x8u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StGetNext(CpuContext c, IMemory m) {
        LibCdStream.StGetNext(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StSetMask(CpuContext c, IMemory m) {
        LibCdStream.StSetMask(c, m);
    }
}
