/*
 * Register-level routines that work on a CpuContext and a PSMemory: arguments arrive in A0–A3 and
 * in stack words from SP+16, results leave in V0, and RA and SP are saved and restored around
 * nested calls. Three helpers fill fields of a structure at A0, and the rest drive CD loading.
 * func_80107460 reads a 2048-byte sector into an eight-slot ring at 0x801EC000, indexed by the
 * word at 0x80130000+32620. Each copy callback drains the slot indexed by +32624, byte by byte,
 * into a destination picked by +32628, counting down +32652 and using +32656 as the remainder.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;


using static Recompiled.SoTN_main;

namespace Recompiled; 

public static partial class SoTN_dra {
    /// <summary>
    /// Calls DRA_SetPrimGrey with the caller's A0 left unchanged and A1 set to 128. The 24-byte
    /// frame exists only to keep RA across the nested call, and whatever DRA_SetPrimGrey leaves in
    /// V0 is still there on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801072DC(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;

        c.SP -= 24;
        u8mem.WriteU32(c.SP + 16, c.RA);
        c.A1 = 128;
        // RA is loaded with the address just past this call site, which is the value a callee that
        // saves and restores RA on its own frame carries back.
        c.RA = 0x801072EC;
        DRA_SetPrimGrey(c, m);
        c.RA = u8mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Zeroes twelve bytes of the structure at A0: three consecutive bytes at each of offsets 4,
    /// 12, 20 and 28, so the groups sit 8 bytes apart. Bytes 7, 15, 23, 31 and every other offset
    /// keep their values, and no register changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801072FC(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;

        u8mem.WriteU8(c.A0 + 4, 0);
        u8mem.WriteU8(c.A0 + 5, 0);
        u8mem.WriteU8(c.A0 + 6, 0);
        u8mem.WriteU8(c.A0 + 12, 0);
        u8mem.WriteU8(c.A0 + 13, 0);
        u8mem.WriteU8(c.A0 + 14, 0);
        u8mem.WriteU8(c.A0 + 20, 0);
        u8mem.WriteU8(c.A0 + 21, 0);
        u8mem.WriteU8(c.A0 + 22, 0);
        u8mem.WriteU8(c.A0 + 28, 0);
        u8mem.WriteU8(c.A0 + 29, 0);
        u8mem.WriteU8(c.A0 + 30, 0);
        return;
    }
    
    /// <summary>
    /// Writes four 16-bit corner pairs into the structure at A0, 12 bytes apart from offset 8: (A1,
    /// A2), (A1+A3, A2), (A1, A2+h), (A1+A3, A2+h). h is the fifth argument, read from the caller's
    /// stack word at SP+16 because this routine opens no frame. Example: A1=10, A2=20, A3=30, h=40
    /// gives (10,20), (40,20), (10,60), (40,60). Values are cut to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPrimRect_dra(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;

        u8mem.WriteU16(c.A0 + 8, (ushort)c.A1);
        u8mem.WriteU16(c.A0 + 10, (ushort)c.A2);
        c.V0 = u8mem.ReadU32(c.SP + 16);
        // A3 now holds the right edge x+w and is reused for offsets 20 and 44.
        c.A3 = c.A1 + c.A3;
        u8mem.WriteU16(c.A0 + 20, (ushort)c.A3);
        u8mem.WriteU16(c.A0 + 22, (ushort)c.A2);
        u8mem.WriteU16(c.A0 + 32, (ushort)c.A1);
        u8mem.WriteU16(c.A0 + 44, (ushort)c.A3);
        // A2 now holds the bottom edge y+h, written at offsets 34 and 46 so the last two corners
        // sit one height below the first two.
        c.A2 = c.A2 + c.V0;
        u8mem.WriteU16(c.A0 + 34, (ushort)c.A2);
        u8mem.WriteU16(c.A0 + 46, (ushort)c.A2);
        return;
    }
    
    /// <summary>
    /// Writes the same four corners as SetPrimRect_dra at offsets 8, 20, 32 and 44. Each corner
    /// gets a byte pair 4 bytes after it, built from stack words SP+16 (height h), SP+20 (b0) and
    /// SP+24 (b1): (b0,b1), (b0+w,b1), (b0,b1+h), (b0+w,b1+h). The byte rectangle therefore shares
    /// the width A3 and the height h. Example: x=10, y=20, w=30, h=40, b0=5, b1=6 gives pairs
    /// (5,6), (35,6), (5,46), (35,46).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetTexturedPrimRect_dra(CpuContext c, IMemory m) {
        PSMemory store = (PSMemory) m;

        c.V0 = c.A1 + c.A3;
        store.WriteU16(c.A0 + 8, (ushort)c.A1);
        store.WriteU16(c.A0 + 10, (ushort)c.A2);
        store.WriteU16(c.A0 + 20, (ushort)c.V0);
        store.WriteU16(c.A0 + 22, (ushort)c.A2);
        store.WriteU16(c.A0 + 32, (ushort)c.A1);
        store.WriteU16(c.A0 + 44, (ushort)c.V0);
        c.A1 = store.ReadU32(c.SP + 16);
        c.V1 = store.ReadU32(c.SP + 20);
        c.V0 = store.ReadU32(c.SP + 24);
        c.A2 = c.A2 + c.A1;
        // From here A3 holds b0+w, the right byte column. Sums above 255 wrap when stored, so
        // b0=250 with w=10 stores 4.
        c.A3 = c.V1 + c.A3;
        store.WriteU8(c.A0 + 13, (byte)c.V0);
        store.WriteU8(c.A0 + 25, (byte)c.V0);
        // V0 switches from b1 to b1+h only after b1 has been written to offsets 13 and 25, the top
        // row.
        c.V0 = c.V0 + c.A1;
        store.WriteU16(c.A0 + 34, (ushort)c.A2);
        store.WriteU16(c.A0 + 46, (ushort)c.A2);
        store.WriteU8(c.A0 + 12, (byte)c.V1);
        store.WriteU8(c.A0 + 24, (byte)c.A3);
        store.WriteU8(c.A0 + 36, (byte)c.V1);
        store.WriteU8(c.A0 + 37, (byte)c.V0);
        store.WriteU8(c.A0 + 48, (byte)c.A3);
        store.WriteU8(c.A0 + 49, (byte)c.V0);
        return;
    }
    
    /// <summary>
    /// Passes 0 first to CdReadyCallback and then to CdDataCallback, keeping RA on a 24-byte frame
    /// across both calls. The copy callbacks below make the same CdDataCallback(0) call when a
    /// transfer ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801073C0(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;

        c.SP = c.SP - 24;
        u8mem.WriteU32(c.SP + 16, c.RA);
        c.A0 = 0x00000 ;
        c.RA = 0x801073D0;
        CdReadyCallback(c, m);
        c.A0 = 0x00000 ;
        c.RA = 0x801073D8;
        CdDataCallback(c, m);
        c.RA = u8mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    
    /// <summary>
    /// Returns 1 in V0, and stores 1 in the word at 0x80130000+32668, only when three checks pass:
    /// CdSync(1, buffer) returns nonzero, CdLastCom returns neither 16 nor 17, and bit 0x10 of the
    /// buffer's first byte is set. Otherwise both V0 and that word end up 0. If CdSync returned
    /// nonzero but a later check failed, CdControlF is called with A0=1 and A1=0 first. If CdSync
    /// returned 0, no further call is made.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DRA_StreamDiskIsReady(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;
        bool ready = false;

        c.SP = c.SP - 32;
        u8mem.WriteU32(c.SP + 24, c.RA);
        c.A0 = 1;
        // CdSync's result buffer lives at SP+16 in this frame, below the saved RA at SP+24, and
        // only its first byte is examined.
        c.A1 = c.SP + 16;
        c.RA = 0x801073FC;
        CdSync(c, m);
        if (c.V0 != 0) {
            c.RA = 0x8010740C;
            CdLastCom(c, m);
            // Subtracting 16 and testing below 2 as unsigned picks exactly 16 and 17. Any smaller
            // value wraps to a large number (3 becomes 0xFFFFFFF3), so one compare covers the
            // whole range.
            c.V0 = c.V0 - 16;
            c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
            // A0 is set to 1 before the branch, so it is already the first argument when
            // CdControlF runs.
            c.A0 = 1;
            if (c.V0 == 0) {
                c.V0 = u8mem.ReadU8(c.SP + 16);
                c.V0 = c.V0 & 16;
                ready = c.V0 != 0;
                // V0 becomes 1 whether or not the bit was set. ready alone decides whether it
                // survives, because the not-ready path below replaces it with 0.
                c.V0 = 1;
            }
            if (!ready) {
                c.A1 = 0;
                c.RA = 0x80107438;
                CdControlF(c, m);
            }
        }
        // The word at 0x80130000+32668 ends up matching the value returned in V0.
        c.At = 0x80130000;
        if (ready) {
            u8mem.WriteU32(c.At + 32668, c.V0);
        } else {
            u8mem.WriteU32(c.At + 32668, 0);
            c.V0 = 0;
        }
        c.RA = u8mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
        return;
    }
    
    /// <summary>
    /// Reads one 2048-byte sector into the ring slot chosen by the word at 0x80130000+32620. The
    /// slot address is index×2048 + 0x801EC000 (0x801F0000-0x4000), so index 3 gives 0x801ED800. It
    /// is stored at +32636 before CdGetSector runs with that address and 512. The copy callbacks
    /// read the same eight slots through a separate index at +32624.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80107460(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;

        c.SP = c.SP - 24;
        c.V0 = 0x801F0000;
        c.V0 = c.V0 - 0x4000 ;
        c.A0 = 0x80130000;
        c.A0 = u8mem.ReadU32(c.A0 + 32620);
        u8mem.WriteU32(c.SP + 16, c.RA);
        c.A0 = c.A0 << 11;
        c.A0 = c.A0 + c.V0;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32636, c.A0);
        // CdGetSector counts its size in 32-bit words, so 512 covers exactly one 2048-byte slot.
        c.A1 = 512;
        c.RA = 0x80107490;
        CdGetSector(c, m);
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32620);
        // The index is reread after the call, incremented and masked with 7, so it cycles 0..7 and
        // slot 7 is followed by slot 0.
        c.V0 = c.V0 + 1;
        c.V0 = c.V0 & 7;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32620, c.V0);
        c.RA = u8mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Runs the stage copy first and the AfterStageCopy hook second, so the hook runs only after
    /// this call's bytes are in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopyStageOvlCallback(CpuContext c, IMemory m) {
        CopyStageOvlCallback_Impl(c, m);
        Translation.TextPatches.AfterStageCopy(c, m);
    }
    /// <summary>
    /// One step of a chunked copy, run once per sector. The count is 2048 while the sector counter
    /// at +32652 is nonzero, and the remainder word at +32656 once it reaches 0. Bytes go from the
    /// ring slot indexed by +32624 to base + index×2048, where the index comes from +32628 and the
    /// base is 0x801E8000 if the word at +32600 equals 4, else 0x80180000. Afterwards the slot
    /// index wraps modulo 8, the destination index grows by one and +32652 drops by one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopyStageOvlCallback_Impl(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;
        bool condition = false;

        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32652);
        c.SP = c.SP - 32;
        if (c.V0 == 0) {
            u8mem.WriteU32(c.SP + 24, c.RA);
            c.A2 = 0x80130000;
            c.A2 = u8mem.ReadU32(c.A2 + 32656);
        } else {
            u8mem.WriteU32(c.SP + 24, c.RA);
            c.A2 = 0x00800;
        }
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32600);
        c.V0 = 4;
        if (c.V1 != c.V0) {
            c.V0 = 0x80130000;
            c.V0 = u8mem.ReadU32(c.V0 + 32628);
            c.V1 = 0x80180000;
        } else {
            // 0x801E0000 | 0x8000 forms the base 0x801E8000.
            c.V1 = 0x801E0000;
            c.V0 = 0x80130000;
            c.V0 = u8mem.ReadU32(c.V0 + 32628);
            c.V1 = c.V1 | 0x8000 ;
        }
        // The destination is chunk index×2048 + base, so index 2 with base 0x80180000 gives
        // 0x80181000. It is rebuilt from +32628 on every call, not carried over from the pointer
        // the loop advances.
        c.V0 = c.V0 << 11;
        c.V0 = c.V0 + c.V1;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32644, c.V0);
        c.A0 = 0x00000 ;
        c.A1 = 0x80130000;
        // A1 points at +32640, which holds the source pointer; the destination pointer is the next
        // word, +32644, so the loop reaches both through A1+0 and A1+4.
        c.A1 = c.A1 + 32640;
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32624);
        c.V1 = 0x801F0000;
        c.V1 = c.V1 - 0x4000 ;
        c.V0 = c.V0 << 11;
        c.V0 = c.V0 + c.V1;
        u8mem.WriteU32(c.A1, c.V0);
        // A count of 0 or below, read as signed, copies nothing, but the indices and the sector
        // counter below still advance.
        if ((int)c.A2 > 0) {
            do {
                // Interrupts are polled once per byte, so pending interrupt work is serviced
                // during a copy of up to 2048 bytes.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 0x80130000;
                // Both pointers are reloaded and advanced in memory on each pass. On exit, +32640
                // and +32644 point one past the last byte read and written.
                c.V0 = u8mem.ReadU32(c.V0 + 32640);
                c.V1 = 0x80130000;
                c.V1 = u8mem.ReadU32(c.V1 + 32644);
                c.V0 = u8mem.ReadU8(c.V0 + 0);
                c.A0 = c.A0 + 1;
                u8mem.WriteU8(c.V1 + 0, (byte)c.V0);
                c.V0 = u8mem.ReadU32(c.A1 + 0);
                c.V1 = u8mem.ReadU32(c.A1 + 4);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                u8mem.WriteU32(c.A1 + 0, c.V0);
                c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
                u8mem.WriteU32(c.A1 + 4, c.V1);
            } while (c.V0 != 0);
        }
        c.V1 = 0x80130000;
        c.V1 = c.V1 + 32624;
        c.V0 = u8mem.ReadU32(c.V1 + 0);
        c.V0 = c.V0 + 1;
        // The ring read index wraps the same way as the write index in func_80107460, so 7 becomes
        // 0.
        c.V0 = c.V0 & 7;
        u8mem.WriteU32(c.V1 + 0, c.V0);
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32628);
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32652);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 - 1;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32628, c.V0);
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32652, c.V1);
        // The transfer ends when the counter goes negative, or lands on 0 with no remainder left.
        // Example: counter 1 with remainder 300 copies 2048 bytes and leaves 0 with 300 pending;
        // the next call copies 300 bytes, drops to -1 and ends. With remainder 0, the first call
        // already ends, so no empty step runs.
        condition = (int)c.V1 < 0;
        if (!condition && c.V1 == 0) {
            c.V0 = 0x80130000;
            c.V0 = u8mem.ReadU32(c.V0 + 32656);
            condition = c.V0 == 0;
        }
        // On completion, 1 is written to the word at +32632 and 0 is passed to CdDataCallback.
        if (condition) {
            c.V0 = 1;
            c.At = 0x80130000;
            u8mem.WriteU32(c.At + 32632, c.V0);
            c.A0 = 0x00000 ;
            c.RA = 0x80107604;
            CdDataCallback(c, m);
        }
        c.RA = u8mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Same order as the stage wrapper: the copy runs first, then AfterRicCopy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopyRicOvlCallback(CpuContext c, IMemory m) {
        CopyRicOvlCallback_Impl(c, m);
        Translation.TextPatches.AfterRicCopy(c, m);
    }
    /// <summary>
    /// Same step as CopyStageOvlCallback_Impl, with the same count and counter handling. The
    /// destination base is fixed at 0x8013C000 (0x80130000 | 0xC000), so chunk index k lands at
    /// 0x8013C000 + k×2048.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopyRicOvlCallback_Impl(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;
        bool condition = false;

        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32652);
        c.SP = c.SP - 32;
        if (c.V0 == 0) {
            u8mem.WriteU32(c.SP + 24, c.RA);
            c.A2 = 0x80130000;
            c.A2 = u8mem.ReadU32(c.A2 + 32656);
        } else {
            u8mem.WriteU32(c.SP + 24, c.RA);
            c.A2 = 0x00800;
        }
        c.A0 = 0x80130000;
        c.A0 = c.A0 | 0xC000 ;
        c.A3 = 0x80130000;
        c.A3 = c.A3 + 32644;
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32628);
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32624);
        c.V0 = c.V0 << 11;
        c.A1 = 0x00000 ;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 11;
        u8mem.WriteU32(c.A3, c.V0);
        c.V0 = 0x801F0000;
        c.V0 = c.V0 - 0x4000 ;
        c.V1 = c.V1 + c.V0;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32640, c.V1);
        if ((int)c.A2 > 0) {
            // A0 is the address of +32640, one word below the destination pointer, so A0+0 and
            // A0+4 are the source and destination pointers. A1 counts bytes up to the limit in A2.
            c.A0 = c.A3 - 0x00004 ;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 0x80130000;
                c.V0 = u8mem.ReadU32(c.V0 + 32640);
                c.V1 = 0x80130000;
                c.V1 = u8mem.ReadU32(c.V1 + 32644);
                c.V0 = u8mem.ReadU8(c.V0 + 0);
                c.A1 = c.A1 + 1;
                u8mem.WriteU8(c.V1 + 0, (byte)c.V0);
                c.V0 = u8mem.ReadU32(c.A0 + 0);
                c.V1 = u8mem.ReadU32(c.A0 + 4);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                u8mem.WriteU32(c.A0 + 0, c.V0);
                c.V0 = (uint)((int)c.A1 < (int)c.A2 ? 1 : 0);
                u8mem.WriteU32(c.A0 + 4, c.V1);
            } while (c.V0 != 0);
        }
        c.V1 = 0x80130000;
        c.V1 = c.V1 + 32624;
        c.V0 = u8mem.ReadU32(c.V1 + 0);
        c.V0 = c.V0 + 1;
        c.V0 = c.V0 & 7;
        u8mem.WriteU32(c.V1 + 0, c.V0);
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32628);
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32652);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 - 1;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32628, c.V0);
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32652, c.V1);
        // Same end test as the stage copy; on completion the flag at +32632 is set and 0 goes to
        // CdDataCallback.
        condition = (int)c.V1 < 0;
        if (!condition && c.V1 == 0) {
            c.V0 = 0x80130000;
            c.V0 = u8mem.ReadU32(c.V0 + 32656);
            condition = c.V0 == 0;
        }
        if (condition) {
            c.V0 = 1;
            c.At = 0x80130000;
            u8mem.WriteU32(c.At + 32632, c.V0);
            c.A0 = 0x00000 ;
            c.RA = 0x80107740;
            CdDataCallback(c, m);
        }
        c.RA = u8mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// The copy runs first, then AfterSupportCopy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopySupportOvlCallback(CpuContext c, IMemory m) {
        CopySupportOvlCallback_Impl(c, m);
        Translation.TextPatches.AfterSupportCopy(c, m);
    }
    /// <summary>
    /// Same chunked step, but the byte count is held in A3 instead of A2. The destination base is
    /// 0x80170000 when the word at +32600 is 15. Otherwise it is 0x8017D000 if the byte at +32662
    /// is nonzero and 0x8017A000 if it is zero. Index 1 from +32628 with base 0x8017A000 gives
    /// 0x8017A800.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopySupportOvlCallback_Impl(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;
        bool condition = false;

        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32652);
        c.SP = c.SP - 32;
        if (c.V0 == 0) {
            u8mem.WriteU32(c.SP + 24, c.RA);
            c.A3 = 0x80130000;
            c.A3 = u8mem.ReadU32(c.A3 + 32656);
        } else {
            u8mem.WriteU32(c.SP + 24, c.RA);
            c.A3 = 0x00800;
        }
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32600);
        c.V0 = 15;
        if (c.V1 == c.V0) {
            c.V0 = 0x80170000;
        } else {
            c.V0 = 0x80130000;
            c.V0 = u8mem.ReadU8(c.V0 + 32662);
            if (c.V0 != 0) {
                c.V0 = 0x80170000;
                c.V0 = c.V0 | 0xD000 ;
            } else {
                c.V0 = 0x80170000;
                c.V0 = c.V0 | 0xA000 ;
            }
        }
        // The base is stored at +32644 first, then read back through A2 and replaced with base
        // plus the chunk offset.
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32644, c.V0);
        c.A2 = 0x80130000;
        c.A2 = c.A2 + 32644;
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32628);
        c.A0 = u8mem.ReadU32(c.A2 + 0);
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32624);
        c.V0 = c.V0 << 11;
        c.A1 = 0x00000 ;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 11;
        u8mem.WriteU32(c.A2 + 0, c.V0);
        c.V0 = 0x801F0000;
        c.V0 = c.V0 - 0x4000 ;
        c.V1 = c.V1 + c.V0;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32640, c.V1);
        if ((int)c.A3 > 0) {
            // A0 points at +32640, so the source and destination pointers sit at A0+0 and A0+4,
            // and A1 counts bytes up to A3.
            c.A0 = c.A2 - 0x00004 ;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 0x80130000;
                c.V0 = u8mem.ReadU32(c.V0 + 32640);
                c.V1 = 0x80130000;
                c.V1 = u8mem.ReadU32(c.V1 + 32644);
                c.V0 = u8mem.ReadU8(c.V0 + 0);
                c.A1 = c.A1 + 1;
                u8mem.WriteU8(c.V1 + 0, (byte)c.V0);
                c.V0 = u8mem.ReadU32(c.A0 + 0);
                c.V1 = u8mem.ReadU32(c.A0 + 4);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                u8mem.WriteU32(c.A0 + 0, c.V0);
                c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
                u8mem.WriteU32(c.A0 + 4, c.V1);
            } while (c.V0 != 0);
        }
        c.V1 = 0x80130000;
        c.V1 = c.V1 + 32624;
        c.V0 = u8mem.ReadU32(c.V1 + 0);
        c.V0 = c.V0 + 1;
        c.V0 = c.V0 & 7;
        u8mem.WriteU32(c.V1 + 0, c.V0);
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32628);
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32652);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 - 1;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32628, c.V0);
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32652, c.V1);
        // Same end test as the other copy steps, with the same flag and CdDataCallback(0) on
        // completion.
        condition = (int)c.V1 < 0;
        if (!condition && c.V1 == 0) {
            c.V0 = 0x80130000;
            c.V0 = u8mem.ReadU32(c.V0 + 32656);
            condition = c.V0 == 0;
        }
        if (condition) {
            c.V0 = 1;
            c.At = 0x80130000;
            u8mem.WriteU32(c.At + 32632, c.V0);
            c.A0 = 0x00000 ;
            c.RA = 0x801078B4;
            CdDataCallback(c, m);
        }
        c.RA = u8mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
        return;
    }
    
    
    /// <summary>
    /// Same chunked step with destination base 0x8007EFE4 (0x80080000 - 0x101C). When the transfer
    /// ends, it neither sets +32632 nor clears the data callback. Instead it re-arms the counters:
    /// 20 sectors if the word at +32600 is 15 and 6 otherwise, a zero remainder and destination
    /// index 0. It then passes 0x80107750 to CdDataCallback and calls LoadTPage on the data at
    /// 0x8007EFE4, with arguments chosen by +32600.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801078C4(CpuContext c, IMemory m) {
        PSMemory u8mem = (PSMemory) m;
        bool condition = false;

        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32652);
        c.SP = c.SP - 56;
        // S0 and S1 are saved here because the last completion branch keeps values in them across
        // a LoadTPage call.
        u8mem.WriteU32(c.SP + 48, c.RA);
        u8mem.WriteU32(c.SP + 44, c.S1);
        if (c.V0 == 0) {
            u8mem.WriteU32(c.SP + 40, c.S0);
            c.A2 = 0x80130000;
            c.A2 = u8mem.ReadU32(c.A2 + 32656);
        } else {
            u8mem.WriteU32(c.SP + 40, c.S0);
            c.A2 = 0x00800;
        }
        c.A3 = 0x80130000;
        c.A3 = c.A3 + 32644;
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x101C;
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32628);
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32624);
        c.V0 = c.V0 << 11;
        c.A1 = 0x00000 ;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 11;
        u8mem.WriteU32(c.A3, c.V0);
        c.V0 = 0x801F0000;
        c.V0 = c.V0 - 0x4000 ;
        c.V1 = c.V1 + c.V0;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32640, c.V1);
        if ((int)c.A2 > 0) {
            c.A0 = c.A3 - 0x00004 ;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 0x80130000;
                c.V0 = u8mem.ReadU32(c.V0 + 32640);
                c.V1 = 0x80130000;
                c.V1 = u8mem.ReadU32(c.V1 + 32644);
                c.V0 = u8mem.ReadU8(c.V0 + 0);
                c.A1 = c.A1 + 1;
                u8mem.WriteU8(c.V1 + 0, (byte)c.V0);
                c.V0 = u8mem.ReadU32(c.A0 + 0);
                c.V1 = u8mem.ReadU32(c.A0 + 4);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                u8mem.WriteU32(c.A0 + 0, c.V0);
                c.V0 = (uint)((int)c.A1 < (int)c.A2 ? 1 : 0);
                u8mem.WriteU32(c.A0 + 4, c.V1);
            } while (c.V0 != 0);
        }
        c.V1 = 0x80130000;
        c.V1 = c.V1 + 32624;
        c.V0 = u8mem.ReadU32(c.V1 + 0);
        c.V0 = c.V0 + 1;
        c.V0 = c.V0 & 7;
        u8mem.WriteU32(c.V1 + 0, c.V0);
        c.V0 = 0x80130000;
        c.V0 = u8mem.ReadU32(c.V0 + 32628);
        c.V1 = 0x80130000;
        c.V1 = u8mem.ReadU32(c.V1 + 32652);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 - 1;
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32628, c.V0);
        c.At = 0x80130000;
        u8mem.WriteU32(c.At + 32652, c.V1);
        condition = (int)c.V1 < 0;
        if (!condition && c.V1 == 0) {
            c.V0 = 0x80130000;
            c.V0 = u8mem.ReadU32(c.V0 + 32656);
            condition = c.V0 == 0;
        }
        if (condition) {
            c.V1 = 0x80130000;
            c.V1 = u8mem.ReadU32(c.V1 + 32600);
            c.V0 = 15;
            if (c.V1 != c.V0) {
                c.V0 = 6;
            } else {
                c.V0 = 20;
            }
            c.At = 0x80130000;
            u8mem.WriteU32(c.At + 32652, c.V0);
            c.At = 0x80130000;
            // A zero remainder means the re-armed chain ends right after its last full sector, by
            // the end test above.
            u8mem.WriteU32(c.At + 32656, 0);
            c.A0 = 0x80100000;
            c.A0 = c.A0 + 0x7750 ;
            c.At = 0x80130000;
            u8mem.WriteU32(c.At + 32628, 0);
            c.RA = 0x80107A24;
            CdDataCallback(c, m);
            c.V1 = 0x80130000;
            c.V1 = u8mem.ReadU32(c.V1 + 32600);
            c.V0 = 12;
            // When +32600 is 12, there is one LoadTPage with A3=0x240 and stack words 0x100,
            // 0x100, 0x80. When it is 13, there is one with A3=0x240 and stack words 0x180, 0x100,
            // 0x80.
            if (c.V1 == c.V0) {
                c.V0 = 13;
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x101C;
                c.A1 = 0x00000 ;
                c.A2 = 0x00000 ;
                c.A3 = 0x00240 ;
                c.V0 = 0x00100 ;
                // Arguments beyond A3 go in the outgoing stack words at SP+16, SP+20 and SP+24.
                u8mem.WriteU32(c.SP + 16, c.V0);
                u8mem.WriteU32(c.SP + 20, c.V0);
                c.V0 = 0x00080 ;
                u8mem.WriteU32(c.SP + 24, c.V0);
            } else {
                c.V0 = 13;
                c.A1 = 0x00000 ;
                if (c.V1 == c.V0) {
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x101C;
                    c.A2 = 0x00000 ;
                    c.A3 = 0x00240 ;
                    c.V0 = 0x00180 ;
                    u8mem.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 0x00100 ;
                    u8mem.WriteU32(c.SP + 20, c.V0);
                    c.V0 = 0x00080 ;
                    u8mem.WriteU32(c.SP + 24, c.V0);
                } else {
                    // Any other value issues two LoadTPage calls: this one from 0x8007EFE4 and a
                    // second from 16384 bytes further on. S1 keeps the base and S0 the value 0x80
                    // across the first call, since argument and result registers are not preserved
                    // by the callee.
                    c.S1 = 0x80080000;
                    c.S1 = c.S1 - 0x101C;
                    c.A0 = c.S1;
                    c.A2 = 0x00000 ;
                    c.A3 = 0x002C0 ;
                    c.V0 = 0x00100 ;
                    c.S0 = 0x00080 ;
                    u8mem.WriteU32(c.SP + 16, c.V0);
                    u8mem.WriteU32(c.SP + 20, c.V0);
                    u8mem.WriteU32(c.SP + 24, c.S0);
                    c.RA = 0x80107AC4;
                    LoadTPage(c, m);
                    // The second call differs only in its source (base+16384) and its stack words
                    // 0x180, 0x80, 0x80; A3 stays 0x2C0.
                    c.A0 = c.S1 + 16384;
                    c.A1 = 0x00000 ;
                    c.A2 = 0x00000 ;
                    c.A3 = 0x002C0 ;
                    c.V0 = 0x00180 ;
                    u8mem.WriteU32(c.SP + 16, c.V0);
                    u8mem.WriteU32(c.SP + 20, c.S0);
                    u8mem.WriteU32(c.SP + 24, c.S0);
                }
            }
            // This call finishes every branch: it is the single load for 12 and 13, or the second
            // load otherwise.
            c.RA = 0x80107AEC;
            LoadTPage(c, m);
        }
        // S0 and S1 are restored whether or not the completion path ran.
        c.RA = u8mem.ReadU32(c.SP + 48);
        c.S1 = u8mem.ReadU32(c.SP + 44);
        c.S0 = u8mem.ReadU32(c.SP + 40);
        c.SP = c.SP + 56;
        return;
    }
    
}
