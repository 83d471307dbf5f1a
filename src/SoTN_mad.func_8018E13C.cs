/*
 * Routines for one stage that work on a CpuContext register file and a PSMemory view: a random
 * tile scatter, a setup routine that randomizes table entries and updates flag bytes and
 * bit-fields, per-entity update handlers for background blocks, camera locking and breakables, a
 * byte-sized pseudo-random generator and a hooked update entry. Arguments pass in A0/A1 and
 * results in V0. Each routine that builds a frame saves RA and the S registers it uses at c.SP and
 * restores them before leaving. Callers rely on S registers surviving calls, for example S1
 * holding the entity across AnimateEntity_mad.
 */
namespace Recompiled;
using ZalriVel.Runtime;
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
#pragma warning disable CA1861

public static partial class SoTN_mad {
    /// <summary>
    /// Scatters the value 3 over a grid of 16-bit cells whose base is A0, with rows 32 bytes apart.
    /// Rows 10 through 15 are covered, 16 cells per row, and each cell is written only when rand
    /// returns an odd value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8018E13C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        // A 0x30-byte frame holds RA and S0–S5, because S5, S4, S3, S2, S1 and S0 are all used as
        // loop state across the rand calls.
        c.SP -= 0x30;
        a.WriteU32((c.SP + 0x24), c.S5);
        // S5 keeps the grid base, S2 is the row counter starting at 10, and S4 holds the constant
        // 3 that gets stored.
        c.S5 = c.A0;
        a.WriteU32((c.SP + 0x18), c.S2);
        c.S2 = 0xA;
        a.WriteU32((c.SP + 0x20), c.S4);
        c.S4 = 3;
        a.WriteU32((c.SP + 0x28), c.RA);
        a.WriteU32((c.SP + 0x1C), c.S3);
        a.WriteU32((c.SP + 0x14), c.S1);
        a.WriteU32((c.SP + 0x10), c.S0);
        c.S1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            // S3 is the row's byte offset: row 10 gives 10<<5 = 0x140.
            c.S3 = c.S2 << 5;
            // S0 walks the row in 2-byte steps from the base, so a cell's address is base + row*32
            // + column*2. Column 4 of row 10 is base + 0x148.
            c.S0 = c.S5;
            while (true) {
                Interrupts.Poll(c, m);
                c.RA = 0x8018E17C;
                SoTN_main.rand(c, m);
                // Only bit 0 of rand decides whether the cell is written, so roughly half the
                // cells receive 3 and the rest keep their old contents.
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.S1 += 1;
                } else {
                    c.S1 += 1;
                    c.V0 = c.S3 + c.S0;
                    a.WriteU16(c.V0, (ushort)c.S4);
                }
                // The column counter S1 advances on both branches, so each row visits exactly 16
                // cells before it breaks.
                c.V0 = (int)c.S1 < 0x10 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S0 += 2;
            }
            c.S0 += 2;
            c.S2 += 1;
            // Rows stop after 15. S1 is reset only when another row follows.
            c.V0 = (int)c.S2 < 0x10 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.S1 = 0;
        }
        c.S1 = 0;
        c.RA = a.ReadU32((c.SP + 0x28));
        c.S5 = a.ReadU32((c.SP + 0x24));
        c.S4 = a.ReadU32((c.SP + 0x20));
        c.S3 = a.ReadU32((c.SP + 0x1C));
        c.S2 = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x30;
    }

    /// <summary>
    /// Sets up randomized data for the stage. It scatters tiles through func_8018E13C, randomizes
    /// 16-bit fields in entries reached through the pointer table at 0x801802F8, updates per-slot
    /// bytes at 0x80181138 and bit-fields in objects from the pointer table at 0x80180200, and then
    /// runs four helpers on flagged even slots and two final passes on the same grid object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8018E1D4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        long product;

        // A0 is loaded twice: first the pointer stored at 0x801801F8, then the word it points to.
        // That word becomes the grid base for func_8018E13C and, later, the argument to the final
        // two calls.
        c.A0 = 0x80180000;
        c.A0 = a.ReadU32((c.A0 + 0x1F8));
        c.SP -= 0x30;
        a.WriteU32((c.SP + 0x28), c.RA);
        a.WriteU32((c.SP + 0x24), c.S5);
        a.WriteU32((c.SP + 0x20), c.S4);
        a.WriteU32((c.SP + 0x1C), c.S3);
        a.WriteU32((c.SP + 0x18), c.S2);
        a.WriteU32((c.SP + 0x14), c.S1);
        a.WriteU32((c.SP + 0x10), c.S0);
        c.A0 = a.ReadU32(c.A0);
        // S5 is zeroed here and becomes the outer loop counter after the scatter call returns.
        c.S5 = 0;
        c.RA = 0x8018E208;
        func_8018E13C(c, m);
        c.S0 = 0x80180000;
        c.S0 = c.S0 + 0x2F8;
        // S3 is the entry block named by the first table word. S4 points at the next word, and the
        // outer loop reads its pointers from there in 8-byte steps.
        c.S3 = a.ReadU32(c.S0);
        c.S4 = c.S0 + 4;
        c.RA = 0x8018E21C;
        SoTN_main.rand(c, m);
        // The high word of the product, shifted right by 6 and corrected by the sign, gives q =
        // V0/160. Subtracting ((q<<2)+q)<<5 = 160q leaves V0 mod 160. Adding 0x30 puts a
        // nonnegative result in 48..207, so 500 becomes 500-480+48 = 68.
        c.V1 = 0x66660000;
        c.V1 = c.V1 | 0x6667;
        product = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = (uint)((int)c.V0 >> 31);
        c.A0 = c.HI;
        c.A0 = (uint)((int)c.A0 >> 6);
        c.A0 = c.A0 - c.V1;
        c.V1 = c.A0 << 2;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 5;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 + 0x30;
        a.WriteU16((c.S3 + 0xA), (ushort)c.V0);
        c.RA = 0x8018E254;
        SoTN_main.rand(c, m);
        // Same scheme with a divisor of 112: adding HI to V0 and shifting by 6 gives q, and
        // ((q<<3)-q)<<4 = 112q. The stored value is 48..159 for a nonnegative rand result.
        c.V1 = 0x92490000;
        c.V1 = c.V1 | 0x2493;
        product = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = (uint)((int)c.V0 >> 31);
        c.S1 = a.ReadU16((c.S3 + 0x12));
        c.V1 = c.HI;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 6);
        c.V1 = c.V1 - c.A0;
        c.A0 = c.V1 << 3;
        c.A0 = c.A0 - c.V1;
        c.A0 = c.A0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 + 0x30;
        a.WriteU16((c.S3 + 0xC), (ushort)c.V0);
        c.RA = 0x8018E294;
        SoTN_main.rand(c, m);
        // This time the divisor is 23: q comes from (HI+V0)>>4, and ((q<<1)+q)<<3 - q = 23q. The
        // remainder 0..22 is added to the old high byte of the halfword at +0x12, which S1 read
        // before the call, so the low byte is replaced and the high byte is kept.
        c.V1 = 0xB2160000;
        c.V1 = c.V1 | 0x42C9;
        product = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A1 = c.S1 & 0xFF00;
        c.V1 = (uint)((int)c.V0 >> 31);
        c.A0 = c.HI;
        c.A0 = c.A0 + c.V0;
        c.A0 = (uint)((int)c.A0 >> 4);
        c.A0 = c.A0 - c.V1;
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 - c.A0;
        c.V0 = c.V0 - c.V1;
        c.S1 = c.A1 + c.V0;
        a.WriteU16((c.S3 + 0x12), (ushort)c.S1);
        // There are 8 outer passes, one for each further pointer taken from S4. Each pass fills 15
        // entries, 10 bytes apart, starting at that pointer plus 0xA.
        while (true) {
            Interrupts.Poll(c, m);
            c.S3 = a.ReadU32(c.S4);
            c.S0 = 0;
            c.S3 = c.S3 + 0xA;
            c.S2 = c.S3 + 8;
            while (true) {
                Interrupts.Poll(c, m);
                c.RA = 0x8018E2EC;
                SoTN_main.rand(c, m);
                // The halfword at entry+0xA gets 16 + 32*index, plus 32 more when rand bit 5 is
                // set. Index 3 gives 112 or 144.
                c.V0 = c.V0 & 0x20;
                c.V1 = c.S0 << 5;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x10;
                a.WriteU16(c.S3, (ushort)c.V0);
                c.RA = 0x8018E304;
                SoTN_main.rand(c, m);
                // The halfword at entry+0xC (S2-6) gets rand mod 160 plus 48, using the same
                // divide-by-160 sequence as above.
                c.V1 = 0x66660000;
                c.V1 = c.V1 | 0x6667;
                product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.S1 = a.ReadU16(c.S2);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.S1 = c.S1 & 0xFF00;
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 6);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 2;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 5;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 0x30;
                a.WriteU16((c.S2 - 6), (ushort)c.V0);
                // The divisor here is 39, giving q = (HI+V0)>>5 with 39q = ((q<<2)+q)<<3 - q. The
                // loop draws again whenever the remainder is 12, so the value added is in 0..38
                // but never 12.
                do {
                    Interrupts.Poll(c, m);
                    c.RA = 0x8018E348;
                    SoTN_main.rand(c, m);
                    c.V1 = 0xD20D0000;
                    c.V1 = c.V1 | 0x20D3;
                    product = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = (uint)((int)c.V0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 5);
                    c.A0 = c.V1 - c.A0;
                    c.V1 = c.A0 << 2;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.V1 = c.V1 - c.A0;
                    c.A0 = c.V0 - c.V1;
                    c.V0 = 0xC;
                } while (c.A0 == c.V0);
                // S1 already holds only the high byte of entry+0x12, so the sum sets the low byte.
                // A remainder of 5 under high byte 0x0300 stores 0x0305.
                c.S1 = c.S1 + c.A0;
                a.WriteU16(c.S2, (ushort)c.S1);
                c.S0 += 1;
                c.S2 += 0xA;
                c.V0 = (int)c.S0 < 0xF ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S3 += 0xA;
            }
            c.S3 += 0xA;
            c.S5 += 1;
            c.V0 = (int)c.S5 < 8 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.S4 += 8;
        }
        c.S4 += 8;
        c.S0 = 0;
        // T1 is the base of a byte array addressed at slot*8 + 8. T0 = 0xFFFC0FFF is a mask that
        // clears bits 12–17 of a word.
        c.T1 = 0x80180000;
        c.T1 = c.T1 + 0x1130;
        c.T0 = 0xFFFC0000;
        c.T0 = c.T0 | 0xFFF;
        c.A3 = 0x80180000;
        c.A3 = c.A3 + 0x200;
        c.A2 = 8;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = a.ReadU32(c.A3);
            // The loop covers 16 slots. A3 steps through the pointer table at 0x80180200, and A0
            // is the object whose word at +8 gets edited.
            c.V0 = c.S0 & 1;
            if (c.V0 != 0) {
                c.A1 = c.A2 + c.T1;
                a.WriteU8(c.A1, 0);
                c.V0 = a.ReadU32((c.A0 + 8));
                // For odd slots, four bytes are zeroed and four 6-bit fields at object+8 are
                // cleared one after another: bits 0–5, 6–11, 12–17 and 18–23.
                c.V1 = 0xFFFFFFC0;
                c.V0 = c.V0 & c.V1;
                a.WriteU32((c.A0 + 8), c.V0);
                a.WriteU8((c.A1 + 1), 0);
                c.V0 = a.ReadU32((c.A0 + 8));
                c.V1 = 0xFFFFF03F;
                c.V0 = c.V0 & c.V1;
                a.WriteU32((c.A0 + 8), c.V0);
                a.WriteU8((c.A1 + 2), 0);
                c.V0 = a.ReadU32((c.A0 + 8));
                c.V1 = 0xFF030000;
                c.V0 = c.V0 & c.T0;
                a.WriteU32((c.A0 + 8), c.V0);
                a.WriteU8((c.A1 + 3), 0);
                c.V0 = a.ReadU32((c.A0 + 8));
                c.V1 = c.V1 | 0xFFFF;
                c.V0 = c.V0 & c.V1;
                a.WriteU32((c.A0 + 8), c.V0);
            } else {
                // For even slots, the byte at +2 goes up by one and the 6-bit field in bits 12–17
                // goes up by one, with the rest of the word kept through the T0 mask.
                c.A1 = c.A2 + c.T1;
                c.V0 = a.ReadU8((c.A1 + 2));
                c.V0 = c.V0 + 1;
                a.WriteU8((c.A1 + 2), (byte)c.V0);
                c.V0 = a.ReadU32((c.A0 + 8));
                c.V1 = c.V0 & c.T0;
                // The field wraps with &0x3F, so a value of 63 becomes 0 instead of carrying into
                // bit 18.
                c.V0 = c.V0 >> 0xC;
                c.V0 = c.V0 & 0x3F;
                c.V0 = c.V0 + 1;
                c.V0 = c.V0 & 0x3F;
                c.V0 = c.V0 << 0xC;
                c.V1 = c.V1 | c.V0;
                a.WriteU32((c.A0 + 8), c.V1);
            }
            c.A3 = c.A3 + 8;
            c.S0 += 1;
            c.V0 = (int)c.S0 < 0x10 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A2 += 8;
        }
        c.A2 += 8;
        c.S0 = 0;
        c.S2 = 8;
        // This loop runs over the same 16 slots. It tests the byte that the previous loop left at
        // slot*8 + 0x80181138.
        while (true) {
            Interrupts.Poll(c, m);
            c.At = 0x80180000;
            c.At = c.At + c.S2;
            c.V0 = a.ReadU8((c.At + 0x1130));
            // Odd slots always fail this test because their byte was just zeroed. Only even slots
            // whose byte is nonzero reach the flag-building code.
            if (c.V0 == 0) {
                c.V0 = c.S0 << 3;
            } else {
                c.V0 = c.S0 << 3;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU32((c.At + 0x200));
                // A1 starts as 4 for slot 0 and otherwise as 0, and slot 12 also forces 4. Slots
                // divisible by 4 then add 8, and the others add 4.
                c.V0 = c.S0 < 1 ? 1u : 0u;
                c.A1 = c.V0 << 2;
                c.V0 = 0xC;
                c.S1 = a.ReadU32(c.A0);
                if (c.S0 != c.V0) {
                    c.V0 = c.S0 & 3;
                } else {
                    c.V0 = c.S0 & 3;
                    c.A1 = 4;
                }
                if (c.V0 != 0) {
                    c.A1 = c.A1 | 4;
                } else {
                    c.A1 = c.A1 | 8;
                }
                // Slots 6, 8 and 14 add bit 1, and slots 2, 4 and 10 add bit 2. The even slots
                // therefore produce 0→12, 2→6, 4→10, 6→5, 8→9, 10→6, 12→12 and 14→5.
                c.V0 = 6;
                if (c.S0 != c.V0) {
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    c.A1 = c.A1 | 1;
                }
                if (c.S0 != c.V0) {
                    c.V0 = 0xE;
                } else {
                    c.V0 = 0xE;
                    c.A1 = c.A1 | 1;
                }
                if (c.S0 != c.V0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.A1 = c.A1 | 1;
                }
                if (c.S0 != c.V0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    c.A1 = c.A1 | 2;
                }
                if (c.S0 != c.V0) {
                    c.V0 = 0xA;
                } else {
                    c.V0 = 0xA;
                    c.A1 = c.A1 | 2;
                }
                if (c.S0 == c.V0) {
                    c.A1 = c.A1 | 2;
                }
                c.A0 = c.S1;
                c.RA = 0x8018E534;
                // The first word of the slot's object (S1) goes to the routine at 0x8018DF0C
                // together with the flags in A1, and then to func_8018E090 four times in a row.
                Dispatcher.Call(c, m, 0x8018DF0C);
                c.A0 = c.S1;
                c.RA = 0x8018E53C;
                func_8018E090(c, m);
                c.A0 = c.S1;
                c.RA = 0x8018E544;
                func_8018E090(c, m);
                c.A0 = c.S1;
                c.RA = 0x8018E54C;
                func_8018E090(c, m);
                c.A0 = c.S1;
                c.RA = 0x8018E554;
                func_8018E090(c, m);
            }
            c.S0 += 1;
            c.V0 = (int)c.S0 < 0x10 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.S2 += 8;
        }
        c.S2 += 8;
        // The same double indirection as at entry is read again, and the grid object it yields
        // goes to func_8018D8C8 and then func_8018DC28.
        c.A0 = 0x80180000;
        c.A0 = a.ReadU32((c.A0 + 0x1F8));
        c.S1 = a.ReadU32(c.A0);
        c.A0 = c.S1;
        c.RA = 0x8018E55C;
        func_8018D8C8(c, m);
        c.A0 = c.S1;
        c.RA = 0x8018E564;
        func_8018DC28(c, m);
        c.RA = a.ReadU32((c.SP + 0x28));
        c.S5 = a.ReadU32((c.SP + 0x24));
        c.S4 = a.ReadU32((c.SP + 0x20));
        c.S3 = a.ReadU32((c.SP + 0x1C));
        c.S2 = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x30;
    }

    /// <summary>
    /// Per-frame handler for a background-block entity passed in A0. Its 16-bit parameter at +0x30
    /// picks a 20-byte record starting at 0x8018056C. On step 0 (halfword +0x2C) the entity is
    /// initialized and fields are copied from the record. On every call, the animation pointer at
    /// record+0x10 is run with AnimateEntity_mad.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MAD_EntityBackgroundBlock(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.SP -= 0x20;
        a.WriteU32((c.SP + 0x14), c.S1);
        c.S1 = c.A0;
        a.WriteU32((c.SP + 0x18), c.RA);
        a.WriteU32((c.SP + 0x10), c.S0);
        c.V1 = a.ReadU16((c.S1 + 0x30));
        c.A0 = a.ReadU16((c.S1 + 0x2C));
        // The parameter is multiplied by 20: ((p<<2)+p)<<2. Parameter 2 selects 0x8018056C + 40.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x56C;
        // S0 is computed on both branches because it is needed after the initialization as well.
        if (c.A0 != 0) {
            c.S0 = c.V0 + c.V1;
        } else {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x544;
            c.RA = 0x8018E5F4;
            InitializeEntity_mad(c, m);
            c.V0 = a.ReadU16(c.S0);
            a.WriteU16((c.S1 + 0x54), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0 + 2));
            a.WriteU16((c.S1 + 0x24), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0 + 4));
            a.WriteU16((c.S1 + 0x5A), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0 + 6));
            a.WriteU16((c.S1 + 0x16), (ushort)c.V0);
            // The bytes at record+8 and record+0xA go to entity +0x19 and +0x18. The byte at
            // record+9 is skipped.
            c.V0 = a.ReadU8((c.S0 + 8));
            a.WriteU8((c.S1 + 0x19), (byte)c.V0);
            c.V0 = a.ReadU8((c.S0 + 0xA));
            a.WriteU8((c.S1 + 0x18), (byte)c.V0);
            // A zero word at record+0xC leaves entity +0x34 as InitializeEntity_mad left it.
            c.V0 = a.ReadU32((c.S0 + 0xC));
            if (c.V0 != 0) {
                a.WriteU32((c.S1 + 0x34), c.V0);
            }
        }
        c.A0 = a.ReadU32((c.S0 + 0x10));
        c.A1 = c.S1;
        c.RA = 0x8018E65C;
        AnimateEntity_mad(c, m);
        c.RA = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x20;
    }

    /// <summary>
    /// Camera-lock entity handler. The parameter at +0x30 selects table rows, and the step at +0x2C
    /// decides between initialization and the per-frame camera update. In both cases the byte at
    /// +0x6D is cleared first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MAD_EntityLockCamera(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        bool updateCamera;

        c.SP -= 0x20;
        a.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        a.WriteU32((c.SP + 0x18), c.RA);
        a.WriteU32((c.SP + 0x14), c.S1);
        c.S1 = a.ReadU16((c.S0 + 0x30));
        c.V0 = a.ReadU16((c.S0 + 0x2C));
        if (c.V0 == 0) {
            a.WriteU8((c.S0 + 0x6D), 0);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x538;
            c.RA = 0x8018E7C4;
            InitializeEntity_mad(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU8((c.At + 0x5BC));
            // The byte at 0x801805BC+param becomes +0x7C. When it is zero, +0x46 is set to 0x10
            // and +0x47 comes from 0x801805B4+param. Otherwise these two roles are swapped.
            if (c.V0 == 0) {
                a.WriteU16((c.S0 + 0x7C), (ushort)c.V0);
                c.V0 = 0x10;
                a.WriteU8((c.S0 + 0x46), (byte)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU8((c.At + 0x5B4));
                a.WriteU8((c.S0 + 0x47), (byte)c.V0);
            } else {
                a.WriteU16((c.S0 + 0x7C), (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU8((c.At + 0x5B4));
                c.V0 = 0x10;
                a.WriteU8((c.S0 + 0x47), (byte)c.V0);
                a.WriteU8((c.S0 + 0x46), (byte)c.V1);
            }
        } else {
            a.WriteU8((c.S0 + 0x6D), 0);
            updateCamera = true;
            c.V1 = c.S1 & 0xFFFF;
            // The comparisons are signed tests on the 16-bit parameter. Values below 4 always
            // update the camera.
            c.V0 = (int)c.V1 < 4 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = (int)c.V1 < 6 ? 1u : 0u;
            } else {
                // Parameters 4 and 5 update only while the word at 0x80072B70 is zero.
                c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 6;
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32((c.V0 + 0x2B70));
                    updateCamera = c.V0 == 0;
                } else {
                    c.V0 = 6;
                    // Parameter 6 checks bit 0x10 of the halfword at 0x80096F40. If it is set, the
                    // handler writes 0 and 0x500 to 0x80072B70 and 0x80072B78, advances the step
                    // and skips the table update. Parameters above 6, or 6 with the bit clear,
                    // still update.
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80090000;
                        c.V0 = a.ReadU16((c.V0 + 0x6F40));
                        c.V0 = c.V0 & 0x10;
                        if (c.V0 == 0) {
                            c.V0 = 0x500;
                        } else {
                            c.V0 = 0x500;
                            c.At = 0x80070000;
                            a.WriteU32((c.At + 0x2B70), 0);
                            c.At = 0x80070000;
                            a.WriteU32((c.At + 0x2B78), c.V0);
                            c.V0 = a.ReadU16((c.S0 + 0x2C));
                            c.V0 = c.V0 + 1;
                            a.WriteU16((c.S0 + 0x2C), (ushort)c.V0);
                            updateCamera = false;
                        }
                    }
                }
            }
            if (updateCamera) {
                c.V0 = a.ReadU16((c.S0 + 0x44));
                // The update happens only when the halfword at +0x44 is nonzero.
                if (c.V0 != 0) {
                    c.RA = 0x8018E734;
                    GetSideToPlayer_mad(c, m);
                    // GetSideToPlayer_mad returns in V0. Depending on +0x7C, either bit 1 or bit 0
                    // of that result is turned into an offset of 0 or 4 halfwords.
                    c.V1 = a.ReadU16((c.S0 + 0x7C));
                    if (c.V1 != 0) {
                        c.V0 = c.V0 & 2;
                        c.V1 = c.V0 << 1;
                    } else {
                        c.V0 = c.V0 & 1;
                        c.V1 = c.V0 << 2;
                    }
                    // The halfword index is param*8 + side offset, so each parameter owns two
                    // groups of four halfwords. Parameter 1 with the offset set gives index 12,
                    // which is 0x801805C4 + 24.
                    c.V0 = c.S1 << 3;
                    c.S1 = c.V1 + c.V0;
                    c.V0 = c.S1 & 0xFFFF;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80180000;
                    c.V1 = c.V1 + 0x5C4;
                    c.V0 = c.V0 + c.V1;
                    // The four consecutive halfwords are written, zero-extended, to the words at
                    // 0x80072B70, B74, B78 and B7C.
                    c.V1 = a.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.At = 0x80070000;
                    a.WriteU32((c.At + 0x2B70), c.V1);
                    c.V1 = a.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.At = 0x80070000;
                    a.WriteU32((c.At + 0x2B74), c.V1);
                    c.V1 = a.ReadU16(c.V0);
                    c.At = 0x80070000;
                    a.WriteU32((c.At + 0x2B78), c.V1);
                    c.V0 = a.ReadU16((c.V0 + 2));
                    c.At = 0x80070000;
                    a.WriteU32((c.At + 0x2B7C), c.V0);
                }
            }
        }
        c.RA = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x20;
    }

    /// <summary>
    /// Stores V0 into byte +0x47 of the entity in S0 and then unwinds a 0x20-byte frame it never
    /// pushed. It can only run where SP, S0 and the stack slots match MAD_EntityLockCamera's
    /// layout: RA at +0x18, S1 at +0x14 and S0 at +0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8018E810_mad(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        a.WriteU8((c.S0 + 0x47), (byte)c.V0);
        c.RA = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x20;
    }

    /// <summary>
    /// Breakable-object entity handler. The top four bits of the parameter (+0x30 &gt;&gt; 12,
    /// range 0..15) index several tables. Step 0 initializes the entity. Later steps animate it
    /// and, once +0x44 is nonzero, make a new entity and hand the breakable to
    /// ReplaceBreakableWithItemDrop_mad.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakable_mad(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.SP -= 0x20;
        a.WriteU32((c.SP + 0x14), c.S1);
        c.S1 = c.A0;
        a.WriteU32((c.SP + 0x1C), c.RA);
        a.WriteU32((c.SP + 0x18), c.S2);
        a.WriteU32((c.SP + 0x10), c.S0);
        c.V0 = a.ReadU16((c.S1 + 0x30));
        c.V1 = a.ReadU16((c.S1 + 0x2C));
        if (c.V1 == 0) {
            // A parameter of 0x3005 gives index 3. The lower 12 bits play no part here.
            c.S0 = c.V0 >> 0xC;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x4F0;
            c.RA = 0x8018E8F4;
            InitializeEntity_mad(c, m);
            c.V0 = 0x80090000;
            // Entity +0x24 is set 0x14 below the halfword at 0x80096EB8.
            c.V0 = a.ReadU16((c.V0 + 0x6EB8));
            c.V0 = c.V0 - 0x14;
            a.WriteU16((c.S1 + 0x24), (ushort)c.V0);
            c.V0 = c.S0 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8((c.At + 0x684));
            a.WriteU8((c.S1 + 0x18), (byte)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8((c.At + 0x664));
            // The index is doubled here because 0x80180674 holds 16-bit values, while 0x80180684
            // and 0x80180664 are byte tables.
            c.V0 = c.V0 << 1;
            a.WriteU8((c.S1 + 0x47), (byte)c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16((c.At + 0x674));
            a.WriteU16((c.S1 + 0x54), (ushort)c.V0);
        } else {
            c.S0 = c.V0 >> 0xC;
            c.S2 = c.S0 & 0xFFFF;
            c.V0 = c.S2 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // The animation pointer comes from a 4-byte table at 0x80180644. S2 keeps the index
            // for the later byte lookup at 0x8018066C.
            c.A0 = a.ReadU32((c.At + 0x644));
            c.A1 = c.S1;
            c.RA = 0x8018E878;
            AnimateEntity_mad(c, m);
            c.V0 = a.ReadU16((c.S1 + 0x44));
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                // The call target is the word stored at 0x8003C6D8, and it is called with A0 =
                // 0x635.
                c.V0 = a.ReadU32((c.V0 - 0x3928));
                c.A0 = 0x635;
                c.RA = 0x8018E89C;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x2CF8;
                // AllocEntity_mad is given the range 0x8007D308 to 0x8007D308 + 0x1780.
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x8018E8AC;
                AllocEntity_mad(c, m);
                c.S0 = c.V0;
                // When allocation returns 0, creation and parameter setup are skipped, but
                // ReplaceBreakableWithItemDrop_mad still runs on the breakable.
                if (c.S0 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.RA = 0x8018E8C0;
                    CreateEntityFromCurrentEntity_mad(c, m);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V0 = a.ReadU8((c.At + 0x66C));
                    a.WriteU16((c.S0 + 0x30), (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x8018E8DC;
                ReplaceBreakableWithItemDrop_mad(c, m);
            }
        }
        c.RA = a.ReadU32((c.SP + 0x1C));
        c.S2 = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP += 0x20;
    }

    /// <summary>
    /// Byte-sized pseudo-random generator. It advances the 32-bit seed at 0x80097364 to
    /// seed*0x01010101 + 1 (mod 2^32) and returns the new seed's top byte in V0, range 0..255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_mad(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;

        c.V1 = 0x80090000;
        c.V1 = a.ReadU32((c.V1 + 0x7364));
        // (seed<<8)+seed is seed*257, and adding that value shifted left by 16 multiplies by
        // 65537, giving seed*0x01010101. A seed of 1 becomes 0x01010102.
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 0x10;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.At = 0x80090000;
        a.WriteU32((c.At + 0x7364), c.V0);
        // Only the top byte is returned, so the seed 0x01010102 yields 1 and a seed of 0 yields 0.
        c.V0 = c.V0 >> 0x18;
    }

    /// <summary>
    /// Update_mad_Impl runs only when PreHook.Run with WidescreenPatch.UpdateWide returns true. On
    /// false, nothing else happens in this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_mad(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;

        Update_mad_Impl(c, m);
    }
}
#pragma warning restore CA1861
