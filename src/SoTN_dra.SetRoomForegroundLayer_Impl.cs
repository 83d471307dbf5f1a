/*
 * Sets up room layer state from descriptor records and manages a pool of 0x34-byte records that
 * start at 0x80086FEC, all through emulated registers and PSMemory reads and writes. Arguments
 * arrive in A0/A1, results leave in V0, and saved S registers and RA are kept on the emulated
 * stack. The layer routines copy fields of a descriptor into fixed RAM fields, unpacking a word
 * that holds four 6-bit fields. Each pool record uses +0 as a link to the next record and the byte
 * at +7 as its tag, where 0 means free. The allocators tag free records and link them into chains,
 * and FreePrimitives walks a chain to untag it; the 16-entry table at 0x800974AC is claimed by
 * func_800EDB08 and released through FreePrimitives.
 */
using Recompiled;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_dra {
    /// <summary>
    /// Copies the foreground descriptor whose address arrives in A0 into fixed fields around
    /// 0x80073084 and the halfwords at 0x8003C708.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetRoomForegroundLayer_Impl(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A1 = c.A0;
        c.V1 = 0x80040000;
        c.V1 = c.V1 - 0x38F8;
        a.WriteU16(c.V1 + 0, 0x0);
        // The word at +4 gates the rest: when it is zero, only 0x8003C708, 0x8013AED0, 0x800730A0
        // and 0x80073088 are written, and every other field keeps its earlier value.
        c.V0 = a.ReadU32(c.A1 + 0x4);
        c.A2 = 0x1;
        c.At = 0x80140000;
        // This sets the flag at 0x8013AED0 to 1, and the 0x10 bit test further down is the only
        // place that clears it again.
        a.WriteU32(c.At - 0x5130, c.A2);
        c.At = 0x80070000;
        a.WriteU32(c.At + 0x30A0, 0x0);
        c.At = 0x80070000;
        a.WriteU32(c.At + 0x3088, c.V0);
        if (c.V0 != 0) {
            c.V0 = a.ReadU32(c.A1 + 0x0);
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x3084, c.V0);
            c.V0 = a.ReadU16(c.A1 + 0xC);
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x309C, c.V0);
            c.V0 = a.ReadU8(c.A1 + 0xB);
            // When bit 0x40 of the byte at +0xB is set, 0x309C is replaced with 0x60, the whole
            // flag byte goes to 0x8003C708, its two neighbours are zeroed, and the halfword at
            // +0xC goes to 0x8003C70E.
            c.V0 = c.V0 & 0x40;
            if (c.V0 == 0) {
                c.V0 = 0x60;
            } else {
                c.V0 = 0x60;
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x309C, c.V0);
                c.V0 = a.ReadU8(c.A1 + 0xB);
                c.At = 0x80040000;
                a.WriteU16(c.At - 0x38F6, 0x0);
                c.At = 0x80040000;
                a.WriteU16(c.At - 0x38F4, 0x0);
                a.WriteU16(c.V1 + 0, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.A1 + 0xC);
                c.At = 0x80040000;
                a.WriteU16(c.At - 0x38F2, (ushort)(c.V0));
            }
            // Bit 0x20 repeats the 0x60 override and the byte copy without touching the
            // neighbours. If both bits are set, the same byte is written twice.
            c.V0 = a.ReadU8(c.A1 + 0xB);
            c.V0 = c.V0 & 0x20;
            if (c.V0 == 0) {
                c.V0 = 0x60;
            } else {
                c.V0 = 0x60;
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x309C, c.V0);
                c.V0 = a.ReadU8(c.A1 + 0xB);
                a.WriteU16(c.V1 + 0, (ushort)(c.V0));
            }
            c.V0 = a.ReadU8(c.A1 + 0xB);
            c.V0 = c.V0 & 0x10;
            if (c.V0 == 0) {
                c.V0 = 0x60;
            } else {
                c.V0 = 0x60;
                c.At = 0x80070000;
                a.WriteU32(c.At + 0x309C, c.V0);
                c.At = 0x80140000;
                a.WriteU32(c.At - 0x5130, 0x0);
            }
            c.V0 = a.ReadU16(c.A1 + 0xE);
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30A0, c.V0);
            // The word at +8 packs four 6-bit fields at bits 0, 6, 12 and 18, which are stored at
            // 0x30B0, 0x30B4, 0x30B8 and 0x30BC.
            c.V1 = a.ReadU32(c.A1 + 0x8);
            c.V1 = c.V1 & 0x3F;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30B0, c.V1);
            c.A0 = a.ReadU32(c.A1 + 0x8);
            c.A0 = c.A0 >> 6;
            c.A0 = c.A0 & 0x3F;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30B4, c.A0);
            c.V0 = a.ReadU32(c.A1 + 0x8);
            c.V0 = c.V0 >> 12;
            c.V0 = c.V0 & 0x3F;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30B8, c.V0);
            // The span is the third field minus the first, plus 1. For +8 = 0x83000 the fields are
            // 0, 0, 3 and 2, giving a width of 4.
            c.V0 = c.V0 - c.V1;
            c.V1 = a.ReadU32(c.A1 + 0x8);
            c.V0 = c.V0 + 0x1;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30A4, c.V0);
            // Shifting by 8 multiplies by 256, so a width of 4 is stored as 0x400 at 0x30C8.
            c.V0 = c.V0 << 8;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30C4, 0x0);
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30C0, 0x0);
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30C8, c.V0);
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30AC, c.A2);
            c.V1 = c.V1 >> 18;
            c.V1 = c.V1 & 0x3F;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30BC, c.V1);
            // The height is the fourth field minus the second, plus 1: 2 - 0 + 1 = 3 for the
            // example, stored as 0x300 at 0x30CC.
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 + 0x1;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30A8, c.V1);
            c.V1 = c.V1 << 8;
            c.At = 0x80070000;
            a.WriteU32(c.At + 0x30CC, c.V1);
        }
    }

    /// <summary>
    /// Runs the pre-hook, then the copy, then the post-hook. A false result from the pre-hook skips
    /// both the copy and the post-hook.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetRoomBackgroundLayer(CpuContext c, IMemory m) {
        if (!PreHook.Run(LevelEventHooks.PreBackgroundLayer, c, m)) return;
        SetRoomBackgroundLayer_Impl(c, m);
        LevelEventHooks.PostBackgroundLayer(c, m);
    }

    /// <summary>
    /// A0 is a slot index and A1 a descriptor pointer. Slots are 0x30 bytes apart from 0x800730D8,
    /// and A0 is replaced by the slot offset, so the caller sees it changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetRoomBackgroundLayer_Impl(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // The offset is A0 * 3 * 16, so slot 1 gives 0x30 and slot 2 gives 0x60.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.A0 = c.V0 << 4;
        c.At = 0x80070000;
        c.At = c.At + c.A0;
        // The field at +0x30F4 is zeroed before the gate, so a descriptor with a zero word at +4
        // still leaves it at 0.
        a.WriteU32(c.At + 0x30F4, 0x0);
        c.V0 = a.ReadU32(c.A1 + 0x4);
        c.At = 0x80070000;
        c.At = c.At + c.A0;
        a.WriteU32(c.At + 0x30DC, c.V0);
        c.V0 = a.ReadU32(c.A1 + 0x0);
        c.At = 0x80070000;
        c.At = c.At + c.A0;
        // This reads back the value just stored from +4 and uses it as the gate for the remaining
        // fields.
        c.V1 = a.ReadU32(c.At + 0x30DC);
        c.At = 0x80070000;
        c.At = c.At + c.A0;
        a.WriteU32(c.At + 0x30D8, c.V0);
        if (c.V1 != 0) {
            c.V0 = a.ReadU16(c.A1 + 0xC);
            c.At = 0x80070000;
            c.At = c.At + c.A0;
            a.WriteU32(c.At + 0x30F0, c.V0);
            c.V0 = a.ReadU16(c.A1 + 0xE);
            c.At = 0x80070000;
            c.At = c.At + c.A0;
            a.WriteU32(c.At + 0x30F4, c.V0);
            // The field layout is the same as the foreground word, but only the two spans are
            // kept, without the raw fields or the x256 copies.
            c.V1 = a.ReadU32(c.A1 + 0x8);
            c.V0 = c.V1 >> 12;
            c.V0 = c.V0 & 0x3F;
            c.V1 = c.V1 & 0x3F;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 0x1;
            c.At = 0x80070000;
            c.At = c.At + c.A0;
            a.WriteU32(c.At + 0x30F8, c.V0);
            c.V1 = a.ReadU32(c.A1 + 0x8);
            c.V0 = c.V1 >> 18;
            c.V0 = c.V0 & 0x3F;
            c.V1 = c.V1 >> 6;
            c.V1 = c.V1 & 0x3F;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 0x1;
            c.At = 0x80070000;
            c.At = c.At + c.A0;
            a.WriteU32(c.At + 0x30FC, c.V0);
            c.V1 = a.ReadU8(c.A1 + 0xB);
            c.V0 = 0x1;
            c.At = 0x80070000;
            c.At = c.At + c.A0;
            a.WriteU32(c.At + 0x3100, c.V0);
            c.At = 0x80070000;
            c.At = c.At + c.A0;
            a.WriteU32(c.At + 0x3104, c.V1);
        }
    }

    /// <summary>
    /// Both pre-hooks must return true for the load and the post-hook to run. The second pre-hook
    /// is not reached when the first returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadRoomLayer(CpuContext c, IMemory m) {
        if (!PreHook.Run(LevelEventHooks.PreLoadRoomLayer, c, m)) return;
        if (!PreHook.Run(WidescreenPatch.MarkRoomLoaded, c, m)) return;
        LoadRoomLayer_Impl(c, m);
        LevelEventHooks.PostLoadRoomLayer(c, m);
    }

    /// <summary>
    /// A0 indexes a table of 8-byte pairs, whose address is read from 0x8003C794. The first word of
    /// a pair is the foreground descriptor and the second is the background descriptor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadRoomLayer_Impl(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x386C);
        // A 0x18-byte frame keeps S0 and RA across the two calls, and both are restored before
        // returning.
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        // S0 = index * 8 survives the calls, so index 2 gives 0x10: the foreground pointer is at
        // table+0x10 and the background pointer at table+0x14.
        c.S0 = c.A0 << 3;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = c.S0 + c.V0;
        c.A0 = a.ReadU32(c.V0 + 0x0);
        c.RA = 0x800EDA1C;
        SetRoomForegroundLayer(c, m);
        c.V0 = 0x80040000;
        // V0 was overwritten by the foreground call, so the table pointer is loaded again.
        c.V0 = a.ReadU32(c.V0 - 0x386C);
        c.S0 = c.S0 + c.V0;
        c.A1 = a.ReadU32(c.S0 + 0x4);
        // The background descriptor always goes into slot 0.
        c.A0 = 0x0;
        c.RA = 0x800EDA38;
        SetRoomBackgroundLayer(c, m);
        // The loop zeroes +0x30F4 in slots 1 through 15: A0 runs from 1 to 15 while V1 steps 0x30
        // to 0x2D0, and the loop ends when A0 reaches 16.
        c.A0 = 0x1;
        c.V1 = 0x30;
        while (true) {
            Interrupts.Poll(c, m);
            c.At = 0x80070000;
            c.At = c.At + c.V1;
            a.WriteU32(c.At + 0x30F4, 0x0);
            c.A0 = c.A0 + 0x1;
            c.V0 = (uint)((int)c.A0 < 0x10 ? 1 : 0);
            if (c.V0 == 0) break;
            c.V1 = c.V1 + 0x30;
        }
        // V1 is left at 0x300 on return.
        c.V1 = c.V1 + 0x30;
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Zeroes 13 words, which is 0x34 bytes or exactly one pool record, including the link at +0
    /// and the tag at +7. A0 ends at start+0x34.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyPrimitive(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A1 = 0xD;
        c.V1 = 0x0;
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU32(c.A0 + 0x0, 0x0);
            c.V1 = c.V1 + 0x1;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 0x4;
        }
        c.A0 = c.A0 + 0x4;
    }

    /// <summary>
    /// Clears 0x500 records from 0x80086FEC. This matches the range AllocPrimitivesReverse scans
    /// and is wider than the 0x400 records that AllocPrimitives and func_800EDB58 search.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyAllPrimitives(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // The 0x20-byte frame keeps S0, S1 and RA because DestroyPrimitive is called each round.
        c.SP = c.SP - 0x20;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = 0x0;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = 0x80080000;
        c.S0 = c.S0 + 0x6FEC;
        a.WriteU32(c.SP + 0x18, c.RA);
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x800EDAB8;
            DestroyPrimitive(c, m);
            a.WriteU8(c.S0 + 0x7, 0x0);
            c.S1 = c.S1 + 0x1;
            c.V0 = (uint)((int)c.S1 < 0x500 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S0 = c.S0 + 0x34;
        }
        c.S0 = c.S0 + 0x34;
        c.RA = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Zeroes the first word of 16 entries spaced 0x40 bytes apart from 0x800974AC. V0 counts from
    /// 15 down to 0, and the loop stops once it goes negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800EDAE4(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V1 = 0x80090000;
        c.V1 = c.V1 + 0x74AC;
        c.V0 = 0xF;
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU32(c.V1 + 0x0, 0x0);
            c.V0 = c.V0 - 0x1;
            if ((int)c.V0 < 0) break;
            c.V1 = c.V1 + 0x40;
        }
        c.V1 = c.V1 + 0x40;
    }

    /// <summary>
    /// Finds the first of the 16 entries at 0x800974AC whose first word is zero and claims it with
    /// 1. It then tags the record at A0 with 7, stores the entry address at record+0x10, and
    /// returns that address in V0; if every entry is in use it returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800EDB08(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V1 = 0x80090000;
        c.V1 = c.V1 + 0x74AC;
        c.A1 = 0x0;
        c.A2 = 0x1;
        c.A3 = 0x7;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.V1 + 0x0);
            if (c.V0 != 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                a.WriteU32(c.V0 + 0x0, c.A2);
                a.WriteU8(c.A0 + 0x7, (byte)(c.A3));
                a.WriteU32(c.A0 + 0x10, c.V0);
                return;
            }
            c.A1 = c.A1 + 0x1;
            c.V0 = (uint)((int)c.A1 < 0x10 ? 1 : 0);
            if (c.V0 == 0) break;
            c.V1 = c.V1 + 0x40;
        }
        c.V1 = c.V1 + 0x40;
        c.V0 = 0x0;
    }

    /// <summary>
    /// A0 is a tag and A1 a count. Looks through the first 0x400 records for the first run of count
    /// consecutive free records, then tags and links them as one chain.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800EDB58(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x38;
        a.WriteU32(c.SP + 0x24, c.S3);
        c.S3 = c.A1;
        a.WriteU32(c.SP + 0x30, c.S6);
        c.S6 = c.A0;
        c.V1 = c.S3;
        a.WriteU32(c.SP + 0x28, c.S4);
        c.S4 = 0x0;
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = 0x0;
        a.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = 0x80080000;
        c.S0 = c.S0 + 0x6FEC;
        a.WriteU32(c.SP + 0x34, c.RA);
        a.WriteU32(c.SP + 0x2C, c.S5);
        a.WriteU32(c.SP + 0x20, c.S2);
        bool found = false;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S0 + 0x7);
            if (c.V0 == 0) {
                // V1 holds how many more free records the run still needs, and the match ends when
                // it reaches zero.
                c.V1 = c.V1 - 0x1;
                if (c.V1 == 0) {
                    c.V0 = c.S4 << 1;
                    found = true;
                    break;
                }
                c.V0 = c.S4 << 1;
            } else {
                // A used record restarts the count and moves the candidate start S4 to the next
                // index. With a count of 2, record 0 used and records 1 and 2 free, the result is
                // 1.
                c.V1 = c.V1 - 0x1;
                c.S4 = c.S1 + 0x1;
                c.V1 = c.S3;
            }
            c.S1 = c.S1 + 0x1;
            c.V0 = (uint)((int)c.S1 < 0x400 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S0 = c.S0 + 0x34;
        }
        // If the scan ends without a match, V0 is -1 and no records change, unless the remaining
        // count is already zero.
        if (!found) {
            c.S0 = c.S0 + 0x34;
            if (c.V1 != 0) {
                c.V0 = 0xFFFFFFFF;
            } else {
                c.V0 = 0xFFFFFFFF;
                c.V0 = c.S4 << 1;
                found = true;
            }
        }
        if (found) {
            // This computes S4 * 52 through shifts and adds: for S4 = 3, it goes 6, 9, 36, 39,
            // 156.
            c.V0 = c.V0 + c.S4;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S4;
            c.V1 = c.V0 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if ((int)c.S3 <= 0x0) {
                c.S1 = 0x0;
            } else {
                c.S1 = 0x0;
                c.S5 = c.V1;
                c.S2 = 0x0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x800EDC0C;
                    DestroyPrimitive(c, m);
                    c.V0 = 0x80080000;
                    c.V0 = c.V0 + 0x6FEC;
                    // Each record's link is set to the address of the record after it: pool +
                    // start + i*0x34 + 0x34.
                    c.V0 = c.S2 + c.V0;
                    c.S2 = c.S2 + 0x34;
                    c.S1 = c.S1 + 0x1;
                    c.V0 = c.S5 + c.V0;
                    c.V0 = c.V0 + 0x34;
                    // The tag is written after DestroyPrimitive because that call zeroes the byte
                    // at +7.
                    a.WriteU8(c.S0 + 0x7, (byte)(c.S6));
                    a.WriteU32(c.S0 + 0x0, c.V0);
                    c.V0 = (uint)((int)c.S1 < (int)c.S3 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S0 = c.S0 + 0x34;
                }
                c.S0 = c.S0 + 0x34;
            }
            // Returns the start index, sign-extended from 16 bits.
            c.V0 = c.S4 << 16;
            c.V1 = a.ReadU8(c.S0 - 0x2D);
            c.V0 = (uint)((int)c.V0 >> 16);
            // S0 now points one past the run. The last record's link is zeroed to end the chain,
            // and bit 0x10 of its tag is cleared.
            a.WriteU32(c.S0 - 0x34, 0x0);
            c.V1 = c.V1 & 0xEF;
            a.WriteU8(c.S0 - 0x2D, (byte)(c.V1));
        }
        c.RA = a.ReadU32(c.SP + 0x34);
        c.S6 = a.ReadU32(c.SP + 0x30);
        c.S5 = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x38;
    }

    /// <summary>
    /// A0 is a tag and A1 a count. Takes the first free record among the first 0x400, then
    /// recursively allocates the rest and links each record to the next. Returns the head index, or
    /// -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocPrimitives(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x28;
        a.WriteU32(c.SP + 0x20, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 0x1C, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = 0x0;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = 0x80080000;
        c.S1 = c.S1 + 0x6FEC;
        a.WriteU32(c.SP + 0x10, c.S0);
        // S0 tracks the tag byte (+7) of the record that S1 points to.
        c.S0 = c.S1 + 0x7;
        a.WriteU32(c.SP + 0x24, c.RA);
        bool done = false;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S0 + 0x0);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x800EDCCC;
                DestroyPrimitive(c, m);
                c.V0 = 0x1;
                if (c.S4 == c.V0) {
                    // A count of 1 ends the chain, so this record's link is set to 0.
                    a.WriteU8(c.S0 + 0x0, (byte)(c.S3));
                    c.V0 = 0x800A0000;
                    // The word at 0x800A2438 is raised to this index when it is smaller. Only the
                    // final record of a chain ever updates it.
                    c.V0 = a.ReadU32(c.V0 + 0x2438);
                    c.V0 = (uint)((int)c.V0 < (int)c.S2 ? 1 : 0);
                    if (c.V0 == 0) {
                        a.WriteU32(c.S1 + 0x0, 0x0);
                        c.V0 = c.S2 << 16;
                    } else {
                        a.WriteU32(c.S1 + 0x0, 0x0);
                        c.At = 0x800A0000;
                        a.WriteU32(c.At + 0x2438, c.S2);
                        c.V0 = c.S2 << 16;
                    }
                    c.V0 = (uint)((int)c.V0 >> 16);
                } else {
                    // The record is tagged before recursing so the inner scan skips it. This only
                    // works when the tag's low byte is nonzero, since a tag byte of 0 reads as
                    // free.
                    a.WriteU8(c.S0 + 0x0, (byte)(c.S3));
                    c.A0 = c.S3 & 0xFF;
                    c.A1 = c.S4 - 0x1;
                    c.RA = 0x800EDD14;
                    AllocPrimitives(c, m);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    // If the inner call returns -1, this record is untagged and V0 stays -1. Each
                    // level does the same, so a failed chain leaves every record free.
                    if (c.V1 == c.V0) {
                        a.WriteU8(c.S0 + 0x0, (byte)(0x0));
                    } else {
                        // The link is set to pool + index*52, so an inner result of 2 links to
                        // 0x80087054.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S1 + 0x0, c.V0);
                        // Each level returns its own index, so the outermost call returns the head
                        // of the chain.
                        c.V0 = c.S2 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                    }
                }
                done = true;
                break;
            }
            c.S2 = c.S2 + 0x1;
            c.S0 = c.S0 + 0x34;
            c.V0 = (uint)((int)c.S2 < 0x400 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S1 = c.S1 + 0x34;
        }
        if (!done) {
            // After 0x400 records with no free one, the result is -1.
            c.S1 = c.S1 + 0x34;
            c.V0 = 0xFFFFFFFF;
        }
        c.RA = a.ReadU32(c.SP + 0x24);
        c.S4 = a.ReadU32(c.SP + 0x20);
        c.S3 = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }

    /// <summary>
    /// Works like AllocPrimitives but scans downward from record 0x4FF to record 0, covering 0x500
    /// records. It does not update 0x800A2438.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocPrimitivesReverse(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x28;
        a.WriteU32(c.SP + 0x20, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 0x1C, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 0x14, c.S1);
        // 0x800973B8 is 0x80086FEC + 0x4FF * 0x34, the address of the last record.
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 0x73B8;
        a.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = 0x4FF;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.S1 + 0x7;
        a.WriteU32(c.SP + 0x24, c.RA);
        bool done = false;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S0 + 0x0);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x800EDDE8;
                DestroyPrimitive(c, m);
                c.V0 = 0x1;
                if (c.S4 != c.V0) {
                    c.A0 = c.S3 & 0xFF;
                    c.A1 = c.S4 - 0x1;
                    a.WriteU8(c.S0 + 0x0, (byte)(c.S3));
                    c.RA = 0x800EDE0C;
                    AllocPrimitivesReverse(c, m);
                    // The inner result is sign-extended and turned into a record address with the
                    // same *52 chain used in AllocPrimitives.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000;
                    c.V0 = c.V0 + 0x6FEC;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU32(c.S1 + 0x0, c.V1);
                } else {
                    c.A0 = c.S3 & 0xFF;
                    a.WriteU8(c.S0 + 0x0, (byte)(c.S3));
                    // A count of 1 ends the chain with a zero link.
                    a.WriteU32(c.S1 + 0x0, 0x0);
                }
                c.V0 = c.S2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                done = true;
                break;
            }
            c.S2 = c.S2 - 0x1;
            c.S0 = c.S0 - 0x34;
            // The loop stops after index 0 has been checked.
            if ((int)c.S2 < 0) break;
            c.S1 = c.S1 - 0x34;
        }
        if (!done) {
            c.S1 = c.S1 - 0x34;
            c.V0 = 0xFFFFFFFF;
        }
        c.RA = a.ReadU32(c.SP + 0x24);
        c.S4 = a.ReadU32(c.SP + 0x20);
        c.S3 = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }

    /// <summary>
    /// A0 is the index of a chain's head. Walks the links from that record, untagging each one,
    /// until a link of 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FreePrimitives(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // The record address is pool + index*52; for index 2 that is 0x80087054.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.V1 = c.V0 + c.V1;
        if (c.V1 != 0) {
            c.A0 = 0x7;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.V1 + 0x7);
                // Tag 7 marks a record bound by func_800EDB08. Zeroing the word at the address
                // stored at +0x10 frees that table entry so it can be claimed again.
                if (c.V0 == c.A0) {
                    c.V0 = a.ReadU32(c.V1 + 0x10);
                    a.WriteU32(c.V0 + 0x0, 0x0);
                }
                // Only the tag is cleared. The link is left in place and is read next to move to
                // the following record.
                a.WriteU8(c.V1 + 0x7, (byte)(0x0));
                c.V1 = a.ReadU32(c.V1 + 0x0);
            } while (c.V1 != 0);
        }
    }
}
}
