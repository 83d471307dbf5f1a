/*
 * Multiplies 3x3 matrices of 16-bit entries on the GTE, using a layout of five 32-bit words where
 * each word holds two consecutive row-major entries and the fifth word holds the last entry alone.
 * One matrix sits in control registers 0-4. Each column of the other matrix is packed into data
 * registers 0 and 1 and run through one MvmvaOp, and the column's three products are read back
 * from data registers 9-11. Reads of one column's products are interleaved with loading the next
 * column, so each read of registers 9-11 must stay before the next MvmvaOp that overwrites them.
 * The variants differ in where the left matrix comes from (memory, caller registers, or what the
 * GTE already holds), where the product goes (memory or back into control registers 0-4), and
 * whether translations are combined.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;
#nullable enable
#pragma warning disable CS0649

public static partial class SoTN_main {
    /// <summary>
    /// Takes the left matrix already packed in T0-T4 rather than from memory and multiplies it by
    /// the matrix at A1. It writes nine entries plus a translation at offsets 20, 24 and 28 to A2,
    /// and returns A2 in V0. The translation is the left matrix times A1's translation plus the
    /// three words at A0+20. A2 may equal A1, because every read of an A1 word happens before A2
    /// writes that offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800172D0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        Gte.WriteControl(0, c.T0, 2147578576u);
        Gte.WriteControl(1, c.T1, 2147578580u);
        Gte.WriteControl(2, c.T2, 2147578584u);
        Gte.WriteControl(3, c.T3, 2147578588u);
        Gte.WriteControl(4, c.T4, 2147578592u);
        // Column 0 of A1: the entry at offset 0 goes in the low half, and the entry at offset 6
        // (the high half of the word at 4) goes in the high half. The word at 12 supplies the
        // entry at offset 12 as the third component.
        c.T0 = mem.ReadU16(c.A1 + 0u);
        c.T1 = mem.ReadU32(c.A1 + 4u);
        c.T2 = mem.ReadU32(c.A1 + 12u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        // Multiplies the control-register matrix by this column; the three products in registers
        // 9-11 become column 0 of the result.
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 2u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        // Column 1 uses the entries at offsets 2, 8 and 14. The entry at 14 is read as a lone
        // halfword, so it is sign-extended here to fill the register.
        c.T2 = (uint)(short)mem.ReadU16(c.A1 + 14u);
        c.T1 = c.T1 << 16;
        c.T0 = c.T0 | c.T1;
        // Column 0's products are saved now, before the next MvmvaOp replaces them.
        c.T3 = Gte.Read(9);
        c.T4 = Gte.Read(10);
        c.T5 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        // Column 2 uses the entries at offsets 4, 10 (high half of the word at 8) and 16.
        c.T0 = mem.ReadU16(c.A1 + 4u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = mem.ReadU32(c.A1 + 16u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        c.T6 = Gte.Read(9);
        c.T7 = Gte.Read(10);
        c.T8 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        // Repacks row 0 with entry (0,0) low and (0,1) high. The mask keeps a negative low entry's
        // sign bits out of the high half: (0,0) = -1 reads as 0xFFFFFFFF and becomes 0x0000FFFF,
        // so with (0,1) = 2 the word is 0x0002FFFF.
        c.T3 = c.T3 & 65535u;
        c.T6 = c.T6 << 16;
        c.T6 = c.T6 | c.T3;
        mem.WriteU32(c.A2 + 0u, c.T6);
        // Row 2's first two entries: (2,0) low and (2,1) high, stored at offset 12.
        c.T5 = c.T5 & 65535u;
        c.T8 = c.T8 << 16;
        c.T8 = c.T8 | c.T5;
        mem.WriteU32(c.A2 + 12u, c.T8);
        c.T0 = Gte.Read(9);
        c.T1 = Gte.Read(10);
        // The third product of column 2 is entry (2,2), which fills the word at offset 16 by
        // itself.
        uint val_dc = Gte.Read(11);
        mem.WriteU32(c.A2 + 16u, val_dc);
        // Packs A1's translation words into a vector. The words at 20 and 24 keep only their low
        // halves, so a word of 0x00012345 contributes 0x2345.
        c.T5 = mem.ReadU16(c.A1 + 20u);
        c.T6 = mem.ReadU32(c.A1 + 24u);
        c.T2 = mem.ReadU32(c.A1 + 28u);
        c.T6 = c.T6 << 16;
        c.T5 = c.T5 | c.T6;
        Gte.Write(0, c.T5);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        // These remaining row words are packed while the translation product is pending: word 4 is
        // (0,2) low and (1,0) high, and word 8 is (1,1) low and (1,2) high.
        c.T4 = c.T4 << 16;
        c.T0 = c.T0 & 65535u;
        c.T0 = c.T0 | c.T4;
        mem.WriteU32(c.A2 + 4u, c.T0);
        c.T7 = c.T7 & 65535u;
        c.T1 = c.T1 << 16;
        c.T1 = c.T1 | c.T7;
        mem.WriteU32(c.A2 + 8u, c.T1);
        // Reads the MAC registers 25-27 instead of 9-11, so the rotated translation is not limited
        // to 16 bits before A0's translation is added.
        c.T0 = Gte.Read(25);
        c.T1 = Gte.Read(26);
        c.T2 = Gte.Read(27);
        c.T3 = mem.ReadU32(c.A0 + 20u);
        c.T4 = mem.ReadU32(c.A0 + 24u);
        c.T5 = mem.ReadU32(c.A0 + 28u);
        // Unsigned 32-bit adds, which wrap on overflow.
        c.T0 = c.T0 + c.T3;
        c.T1 = c.T1 + c.T4;
        c.T2 = c.T2 + c.T5;
        mem.WriteU32(c.A2 + 20u, c.T0);
        mem.WriteU32(c.A2 + 24u, c.T1);
        mem.WriteU32(c.A2 + 28u, c.T2);
        c.V0 = c.A2;
    }

    /// <summary>
    /// Loads the five words at A0 into control registers 0-4, multiplies by the matrix at A1, and
    /// writes only the five rotation words to A2, returning A2. Offsets from 20 up in A2 are
    /// untouched. All A0 and A1 reads finish before the first write, so A2 may equal either input.
    /// The GTE matrix still holds A0's values afterward.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MulMatrix0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.T0 = mem.ReadU32(c.A0 + 0u);
        c.T1 = mem.ReadU32(c.A0 + 4u);
        c.T2 = mem.ReadU32(c.A0 + 8u);
        c.T3 = mem.ReadU32(c.A0 + 12u);
        c.T4 = mem.ReadU32(c.A0 + 16u);
        Gte.WriteControl(0, c.T0, 2147578928u);
        Gte.WriteControl(1, c.T1, 2147578932u);
        Gte.WriteControl(2, c.T2, 2147578936u);
        Gte.WriteControl(3, c.T3, 2147578940u);
        Gte.WriteControl(4, c.T4, 2147578944u);
        c.T0 = mem.ReadU16(c.A1 + 0u);
        c.T1 = mem.ReadU32(c.A1 + 4u);
        c.T2 = mem.ReadU32(c.A1 + 12u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 2u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = (uint)(short)mem.ReadU16(c.A1 + 14u);
        c.T1 = c.T1 << 16;
        c.T0 = c.T0 | c.T1;
        c.T3 = Gte.Read(9);
        c.T4 = Gte.Read(10);
        c.T5 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 4u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = mem.ReadU32(c.A1 + 16u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        c.T6 = Gte.Read(9);
        c.T7 = Gte.Read(10);
        c.T8 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T3 = c.T3 & 65535u;
        c.T6 = c.T6 << 16;
        c.T6 = c.T6 | c.T3;
        mem.WriteU32(c.A2 + 0u, c.T6);
        c.T5 = c.T5 & 65535u;
        c.T8 = c.T8 << 16;
        c.T8 = c.T8 | c.T5;
        mem.WriteU32(c.A2 + 12u, c.T8);
        // No translation step follows, so column 2's products are read immediately and (2,2) is
        // stored last.
        c.T0 = Gte.Read(9);
        c.T1 = Gte.Read(10);
        c.T0 = c.T0 & 65535u;
        c.T4 = c.T4 << 16;
        c.T0 = c.T0 | c.T4;
        mem.WriteU32(c.A2 + 4u, c.T0);
        c.T7 = c.T7 & 65535u;
        c.T1 = c.T1 << 16;
        c.T1 = c.T1 | c.T7;
        mem.WriteU32(c.A2 + 8u, c.T1);
        uint val_1a8 = Gte.Read(11);
        mem.WriteU32(c.A2 + 16u, val_1a8);
        c.V0 = c.A2;
    }

    /// <summary>
    /// Begins with an MvmvaOp and no setup. The caller must already have put the left matrix in
    /// control registers 0-4 and column 0 of the matrix at A1 in data registers 0-1. From there it
    /// finishes the same product as MulMatrix0, writes it to A2, and returns A2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80017468(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 2u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = (uint)(short)mem.ReadU16(c.A1 + 14u);
        c.T1 = c.T1 << 16;
        c.T0 = c.T0 | c.T1;
        c.T3 = Gte.Read(9);
        c.T4 = Gte.Read(10);
        c.T5 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 4u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = mem.ReadU32(c.A1 + 16u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        c.T6 = Gte.Read(9);
        c.T7 = Gte.Read(10);
        c.T8 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T3 = c.T3 & 65535u;
        c.T6 = c.T6 << 16;
        c.T6 = c.T6 | c.T3;
        mem.WriteU32(c.A2 + 0u, c.T6);
        c.T5 = c.T5 & 65535u;
        c.T8 = c.T8 << 16;
        c.T8 = c.T8 | c.T5;
        mem.WriteU32(c.A2 + 12u, c.T8);
        c.T0 = Gte.Read(9);
        c.T1 = Gte.Read(10);
        c.T0 = c.T0 & 65535u;
        c.T4 = c.T4 << 16;
        c.T0 = c.T0 | c.T4;
        mem.WriteU32(c.A2 + 4u, c.T0);
        c.T7 = c.T7 & 65535u;
        c.T1 = c.T1 << 16;
        c.T1 = c.T1 | c.T7;
        mem.WriteU32(c.A2 + 8u, c.T1);
        uint val_498 = Gte.Read(11);
        mem.WriteU32(c.A2 + 16u, val_498);
        c.V0 = c.A2;
    }

    /// <summary>
    /// Multiplies whatever matrix is already in control registers 0-4 by the matrix at A0 and
    /// writes the five rotation words to A1, returning A1. The control registers are used but not
    /// changed. A1 may equal A0, since all A0 reads precede the writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MulRotMatrix0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.T0 = mem.ReadU16(c.A0 + 0u);
        c.T1 = mem.ReadU32(c.A0 + 4u);
        c.T2 = mem.ReadU32(c.A0 + 12u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A0 + 2u);
        c.T1 = mem.ReadU32(c.A0 + 8u);
        c.T2 = (uint)(short)mem.ReadU16(c.A0 + 14u);
        c.T1 = c.T1 << 16;
        c.T0 = c.T0 | c.T1;
        c.T3 = Gte.Read(9);
        c.T4 = Gte.Read(10);
        c.T5 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A0 + 4u);
        c.T1 = mem.ReadU32(c.A0 + 8u);
        c.T2 = mem.ReadU32(c.A0 + 16u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        c.T6 = Gte.Read(9);
        c.T7 = Gte.Read(10);
        c.T8 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T3 = c.T3 & 65535u;
        c.T6 = c.T6 << 16;
        c.T6 = c.T6 | c.T3;
        mem.WriteU32(c.A1 + 0u, c.T6);
        c.T5 = c.T5 & 65535u;
        c.T8 = c.T8 << 16;
        c.T8 = c.T8 | c.T5;
        mem.WriteU32(c.A1 + 12u, c.T8);
        c.T0 = Gte.Read(9);
        c.T1 = Gte.Read(10);
        c.T0 = c.T0 & 65535u;
        c.T4 = c.T4 << 16;
        c.T0 = c.T0 | c.T4;
        mem.WriteU32(c.A1 + 4u, c.T0);
        c.T7 = c.T7 & 65535u;
        c.T1 = c.T1 << 16;
        c.T1 = c.T1 | c.T7;
        mem.WriteU32(c.A1 + 8u, c.T1);
        uint val_5ac = Gte.Read(11);
        mem.WriteU32(c.A1 + 16u, val_5ac);
        c.V0 = c.A1;
    }

    /// <summary>
    /// Computes the same product as MulRotMatrix0 but writes it back over the matrix at A0 and
    /// returns A0. This in-place update works because the last read of A0 (offset 16, for column 2)
    /// comes before the first write.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MulRotMatrix(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.T0 = mem.ReadU32(c.A0 + 0u);
        c.T1 = mem.ReadU32(c.A0 + 4u);
        c.T2 = mem.ReadU32(c.A0 + 12u);
        // Masking the full word at 0 yields the same entry that the halfword read gives in the
        // other variants.
        c.T0 = c.T0 & 65535u;
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A0 + 2u);
        c.T1 = mem.ReadU32(c.A0 + 8u);
        c.T2 = (uint)(short)mem.ReadU16(c.A0 + 14u);
        c.T1 = c.T1 << 16;
        c.T0 = c.T0 | c.T1;
        c.T3 = Gte.Read(9);
        c.T4 = Gte.Read(10);
        c.T5 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A0 + 4u);
        c.T1 = mem.ReadU32(c.A0 + 8u);
        c.T2 = mem.ReadU32(c.A0 + 16u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        c.T6 = Gte.Read(9);
        c.T7 = Gte.Read(10);
        c.T8 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T3 = c.T3 & 65535u;
        c.T6 = c.T6 << 16;
        c.T6 = c.T6 | c.T3;
        mem.WriteU32(c.A0 + 0u, c.T6);
        c.T5 = c.T5 & 65535u;
        c.T8 = c.T8 << 16;
        c.T8 = c.T8 | c.T5;
        mem.WriteU32(c.A0 + 12u, c.T8);
        c.T0 = Gte.Read(9);
        c.T1 = Gte.Read(10);
        c.T0 = c.T0 & 65535u;
        c.T4 = c.T4 << 16;
        c.T0 = c.T0 | c.T4;
        mem.WriteU32(c.A0 + 4u, c.T0);
        c.T7 = c.T7 & 65535u;
        c.T1 = c.T1 << 16;
        c.T1 = c.T1 | c.T7;
        mem.WriteU32(c.A0 + 8u, c.T1);
        uint val_94 = Gte.Read(11);
        mem.WriteU32(c.A0 + 16u, val_94);
        c.V0 = c.A0;
    }

    /// <summary>
    /// Loads A0 into control registers 0-4 and multiplies by the matrix at A1. It then replaces
    /// control registers 0-4 with the product instead of storing it, so later GTE work uses A0
    /// times A1. No memory is written, and V0 gets A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetMulMatrix(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.T0 = mem.ReadU32(c.A0 + 0u);
        c.T1 = mem.ReadU32(c.A0 + 4u);
        c.T2 = mem.ReadU32(c.A0 + 8u);
        c.T3 = mem.ReadU32(c.A0 + 12u);
        c.T4 = mem.ReadU32(c.A0 + 16u);
        Gte.WriteControl(0, c.T0, 2147579656u);
        Gte.WriteControl(1, c.T1, 2147579660u);
        Gte.WriteControl(2, c.T2, 2147579664u);
        Gte.WriteControl(3, c.T3, 2147579668u);
        Gte.WriteControl(4, c.T4, 2147579672u);
        c.T0 = mem.ReadU16(c.A1 + 0u);
        c.T1 = mem.ReadU32(c.A1 + 4u);
        c.T2 = mem.ReadU32(c.A1 + 12u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 2u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = (uint)(short)mem.ReadU16(c.A1 + 14u);
        c.T1 = c.T1 << 16;
        c.T0 = c.T0 | c.T1;
        c.T3 = Gte.Read(9);
        c.T4 = Gte.Read(10);
        c.T5 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 4u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = mem.ReadU32(c.A1 + 16u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        c.T6 = Gte.Read(9);
        c.T7 = Gte.Read(10);
        c.T8 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        // Rows are repacked only in registers.
        c.T3 = c.T3 & 65535u;
        c.T6 = c.T6 << 16;
        c.T6 = c.T6 | c.T3;
        c.T5 = c.T5 & 65535u;
        c.T8 = c.T8 << 16;
        c.T8 = c.T8 | c.T5;
        c.T0 = Gte.Read(9);
        c.T1 = Gte.Read(10);
        c.T2 = Gte.Read(11);
        c.T0 = c.T0 & 65535u;
        c.T4 = c.T4 << 16;
        c.T0 = c.T0 | c.T4;
        c.T7 = c.T7 & 65535u;
        c.T1 = c.T1 << 16;
        c.T1 = c.T1 | c.T7;
        // The product goes in row-major word order: T6 to register 0, T0 to 1, T1 to 2, T8 to 3
        // and T2 to 4.
        Gte.WriteControl(0, c.T6, 2147579876u);
        Gte.WriteControl(1, c.T0, 2147579880u);
        Gte.WriteControl(2, c.T1, 2147579884u);
        Gte.WriteControl(3, c.T8, 2147579888u);
        Gte.WriteControl(4, c.T2, 2147579892u);
        c.V0 = c.A0;
    }

    /// <summary>
    /// Writes only control registers 1-4 from T1-T4, so control register 0 must already hold the
    /// first word of the left matrix. The rest matches SetMulMatrix: the product ends in control
    /// registers 0-4, and V0 gets A0 even though A0 is not otherwise read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8001770C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        Gte.WriteControl(1, c.T1, 2147579660u);
        Gte.WriteControl(2, c.T2, 2147579664u);
        Gte.WriteControl(3, c.T3, 2147579668u);
        Gte.WriteControl(4, c.T4, 2147579672u);
        c.T0 = mem.ReadU16(c.A1 + 0u);
        c.T1 = mem.ReadU32(c.A1 + 4u);
        c.T2 = mem.ReadU32(c.A1 + 12u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 2u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = (uint)(short)mem.ReadU16(c.A1 + 14u);
        c.T1 = c.T1 << 16;
        c.T0 = c.T0 | c.T1;
        c.T3 = Gte.Read(9);
        c.T4 = Gte.Read(10);
        c.T5 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T0 = mem.ReadU16(c.A1 + 4u);
        c.T1 = mem.ReadU32(c.A1 + 8u);
        c.T2 = mem.ReadU32(c.A1 + 16u);
        c.At = 4294901760u;
        c.T1 = c.T1 & c.At;
        c.T0 = c.T0 | c.T1;
        c.T6 = Gte.Read(9);
        c.T7 = Gte.Read(10);
        c.T8 = Gte.Read(11);
        Gte.Write(0, c.T0);
        Gte.Write(1, c.T2);
        Gte.MvmvaOp(12u, false, 0, 0, 3);
        c.T3 = c.T3 & 65535u;
        c.T6 = c.T6 << 16;
        c.T6 = c.T6 | c.T3;
        c.T5 = c.T5 & 65535u;
        c.T8 = c.T8 << 16;
        c.T8 = c.T8 | c.T5;
        c.T0 = Gte.Read(9);
        c.T1 = Gte.Read(10);
        // Entry (2,2) is taken whole and later fills control register 4 alone.
        c.T2 = Gte.Read(11);
        c.T0 = c.T0 & 65535u;
        c.T4 = c.T4 << 16;
        c.T0 = c.T0 | c.T4;
        c.T7 = c.T7 & 65535u;
        c.T1 = c.T1 << 16;
        c.T1 = c.T1 | c.T7;
        Gte.WriteControl(0, c.T6, 2147579876u);
        Gte.WriteControl(1, c.T0, 2147579880u);
        Gte.WriteControl(2, c.T1, 2147579884u);
        Gte.WriteControl(3, c.T8, 2147579888u);
        Gte.WriteControl(4, c.T2, 2147579892u);
        c.V0 = c.A0;
    }
}
