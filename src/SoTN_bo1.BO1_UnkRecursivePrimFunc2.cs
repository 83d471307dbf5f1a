/*
 * Splits one 0x34-byte source record into four quarter records, either recursively or into a
 * linked destination list. It does this by midpoint interpolation over a 3x3 grid built from the
 * record's four corners. A0 is the source record and A1 a depth count. A2 is the head of a
 * destination list whose entries start with a link word, and A3 is a scratch area. The first three
 * corner fields each get a 3x3 grid in scratch; a fixed table of four index quadruples then picks
 * grid points for each quarter. At depth 1 each quarter is copied into the next list entry;
 * otherwise it is split again with depth minus one. V0 returns the next unused list entry, or 0
 * once the list runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO1_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        // All memory access below goes through the PSMemory view, including the unaligned
        // left/right word helpers.
        var r = (PSMemory)m;
        // Opens a 0x40-byte frame: S0–S7, FP and RA are saved at 0x18–0x3C and restored before
        // returning, and SP+0x10 is kept free to hold T4 across the recursive call.
        c.SP -= 0x40;
        r.WriteU32(c.SP + 0x2C, c.S5);
        // S5 keeps the source record, T4 the depth and T3 the current list entry for the rest of
        // the call; T3 and T4 are reloaded after recursion because the callee overwrites them.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        r.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = c.A3;
        r.WriteU32(c.SP + 0x3C, c.RA);
        r.WriteU32(c.SP + 0x38, c.FP);
        r.WriteU32(c.SP + 0x30, c.S6);
        r.WriteU32(c.SP + 0x28, c.S4);
        r.WriteU32(c.SP + 0x24, c.S3);
        r.WriteU32(c.SP + 0x20, c.S2);
        r.WriteU32(c.SP + 0x1C, c.S1);
        r.WriteU32(c.SP + 0x18, c.S0);
        // With no list entry left there is nothing to write into, so the call returns 0 without
        // reading the source.
        if (c.T3 == 0x0)
        {
            c.V0 = 0x0;
        }
        else
        {
            // Scratch layout from A3: S4 gets a 0x34-byte working record, S2 a 0x24-byte grid of
            // 4-byte entries, S3 another 0x24-byte grid of 4-byte entries and S1 a 0x14-byte grid
            // of 2-byte entries. S7 finally points 0xA8 bytes in, where the next recursion level's
            // scratch starts, so levels never overlap.
            c.S4 = c.S7;
            c.S7 += 0x34;
            c.S2 = c.S7;
            // Each left/right pair assembles one 32-bit word from a possibly unaligned address.
            // The source words at 4, 0x10, 0x1C and 0x28 become grid points 0, 2, 6 and 8 (offsets
            // 0, 8, 0x18, 0x20), indexing the grid row-major as 3x3.
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0x7);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x4);
            r.WriteWordLeft(c.S2 + 0x3, c.V0);
            r.WriteWordRight(c.S2, c.V0);
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0x13);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x10);
            r.WriteWordLeft(c.S2 + 0xB, c.V0);
            r.WriteWordRight(c.S2 + 0x8, c.V0);
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0x1F);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x1C);
            r.WriteWordLeft(c.S2 + 0x1B, c.V0);
            r.WriteWordRight(c.S2 + 0x18, c.V0);
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0x2B);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x28);
            r.WriteWordLeft(c.S2 + 0x23, c.V0);
            r.WriteWordRight(c.S2 + 0x20, c.V0);
            c.S7 += 0x24;
            c.S3 = c.S7;
            c.S7 += 0x24;
            c.S1 = c.S7;
            c.S7 += 0x14;
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 0x30;
            // Fills edge midpoints 1, 7, 3 and 5 and then the centre 4 by averaging the first
            // three bytes of two entries with rounding up: (a+b+1)>>1, so 200 and 101 give 151.
            // The fourth byte of each new entry is not computed here.
            c.V0 = r.ReadU8(c.S2);
            c.V1 = r.ReadU8(c.S2 + 0x8);
            c.A0 = r.ReadU8(c.S2 + 0x9);
            c.V0 += c.V1;
            c.V0 += 0x1;
            c.V1 = r.ReadU8(c.S2 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0x4, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 0x2);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0xA);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S2 + 0x5, (byte)c.V1);
            c.V1 = r.ReadU8(c.S2 + 0x18);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x20);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0x6, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 0x19);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x21);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S2 + 0x1C, (byte)c.V1);
            c.V1 = r.ReadU8(c.S2 + 0x1A);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0x1D, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S2 + 0x1E, (byte)c.V1);
            c.V1 = r.ReadU8(c.S2 + 0x1);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x19);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0xC, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 0x2);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x1A);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S2 + 0xD, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0xE, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 0x8);
            c.V1 = r.ReadU8(c.S2 + 0x20);
            c.A0 = r.ReadU8(c.S2 + 0x21);
            c.V0 += c.V1;
            c.V0 += 0x1;
            c.V1 = r.ReadU8(c.S2 + 0x9);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0x14, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 0xA);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x22);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S2 + 0x15, (byte)c.V1);
            // The centre (0x10) averages points 3 and 5, so it must come after 0xC and 0x14 are
            // written; 0x14 is read straight after its own store.
            c.V1 = r.ReadU8(c.S2 + 0xC);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0x14);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0x16, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 0x15);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S2 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S2 + 0x10, (byte)c.V1);
            c.V1 = r.ReadU8(c.S2 + 0x16);
            c.A0 += c.V0;
            c.A0 += 0x1;
            c.V0 = r.ReadU8(c.S2 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            r.WriteU8(c.S2 + 0x11, (byte)c.A0);
            c.V0 += c.V1;
            c.V0 += 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S2 + 0x12, (byte)c.V0);
            // The byte pairs at source 0xC/0xD, 0x18/0x19, 0x24/0x25 and 0x30/0x31 become corners
            // 0, 2, 6 and 8 of the 2-byte grid at S1 (offsets 0, 4, 0xC, 0x10).
            c.V0 = (uint)(sbyte)r.ReadU8(c.S5 + 0xC);
            c.V1 = (uint)(sbyte)r.ReadU8(c.S5 + 0xD);
            r.WriteU8(c.S1, (byte)c.V0);
            r.WriteU8(c.S1 + 0x1, (byte)c.V1);
            c.V0 = (uint)(sbyte)r.ReadU8(c.S5 + 0x18);
            c.V1 = (uint)(sbyte)r.ReadU8(c.S5 + 0x19);
            r.WriteU8(c.S1 + 0x4, (byte)c.V0);
            r.WriteU8(c.S1 + 0x5, (byte)c.V1);
            c.V0 = (uint)(sbyte)r.ReadU8(c.S5 + 0x24);
            c.V1 = (uint)(sbyte)r.ReadU8(c.S5 + 0x25);
            r.WriteU8(c.S1 + 0xC, (byte)c.V0);
            r.WriteU8(c.S1 + 0xD, (byte)c.V1);
            c.V0 = (uint)(sbyte)r.ReadU8(c.S5 + 0x30);
            c.V1 = (uint)(sbyte)r.ReadU8(c.S5 + 0x31);
            r.WriteU8(c.S1 + 0x10, (byte)c.V0);
            r.WriteU8(c.S1 + 0x11, (byte)c.V1);
            // Same rounded averaging for the 2-byte grid, this time with unsigned bytes: points 1
            // and 7 from the top and bottom corners, 3 and 5 from the left and right corners, and
            // the centre (offsets 8 and 9) last from 3 and 5.
            c.V0 = r.ReadU8(c.S1);
            c.V1 = r.ReadU8(c.S1 + 0x4);
            c.A0 = r.ReadU8(c.S1 + 0x5);
            c.V0 += c.V1;
            c.V0 += 0x1;
            c.V1 = r.ReadU8(c.S1 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S1 + 0x2, (byte)c.V0);
            c.V0 = r.ReadU8(c.S1 + 0xC);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S1 + 0x10);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S1 + 0x3, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S1 + 0xE, (byte)c.V0);
            c.V0 = r.ReadU8(c.S1 + 0xD);
            c.V1 = r.ReadU8(c.S1 + 0x11);
            c.A0 = r.ReadU8(c.S1 + 0xC);
            c.V0 += c.V1;
            c.V0 += 0x1;
            c.V1 = r.ReadU8(c.S1);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S1 + 0xF, (byte)c.V0);
            c.V0 = r.ReadU8(c.S1 + 0x1);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S1 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S1 + 0x6, (byte)c.V1);
            c.V1 = r.ReadU8(c.S1 + 0x4);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = r.ReadU8(c.S1 + 0x10);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = r.ReadU8(c.S1 + 0x5);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S1 + 0x11);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S1 + 0xA, (byte)c.V1);
            c.V1 = r.ReadU8(c.S1 + 0x6);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = r.ReadU8(c.S1 + 0xA);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S1 + 0xB, (byte)c.V0);
            c.V0 = r.ReadU8(c.S1 + 0x7);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = r.ReadU8(c.S1 + 0xB);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU8(c.S1 + 0x8, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU8(c.S1 + 0x9, (byte)c.V0);
            // The source words at 8, 0x14, 0x20 and 0x2C become corners of the S3 grid, which is
            // treated as pairs of signed halfwords per entry.
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0xB);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x8);
            r.WriteWordLeft(c.S3 + 0x3, c.V0);
            r.WriteWordRight(c.S3, c.V0);
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0x17);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x14);
            r.WriteWordLeft(c.S3 + 0xB, c.V0);
            r.WriteWordRight(c.S3 + 0x8, c.V0);
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0x23);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x20);
            r.WriteWordLeft(c.S3 + 0x1B, c.V0);
            r.WriteWordRight(c.S3 + 0x18, c.V0);
            c.V0 = r.ReadWordLeft(c.V0, c.S5 + 0x2F);
            c.V0 = r.ReadWordRight(c.V0, c.S5 + 0x2C);
            r.WriteWordLeft(c.S3 + 0x23, c.V0);
            r.WriteWordRight(c.S3 + 0x20, c.V0);
            // Halfwords are sign-extended before averaging, and the arithmetic shift rounds toward
            // minus infinity. For example, -3 and 4 give (1+1)>>1 = 1, while -5 and -2 give
            // (-6)>>1 = -3.
            c.V1 = (uint)(short)r.ReadU16(c.S3);
            c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x8);
            c.A0 = (uint)(short)r.ReadU16(c.S3 + 0xA);
            c.V1 += c.V0;
            c.V1 += 0x1;
            c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x2);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU16(c.S3 + 0x4, (ushort)c.V1);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU16(c.S3 + 0x6, (ushort)c.V0);
            c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)(short)r.ReadU16(c.S3 + 0x20);
            c.A0 = (uint)(short)r.ReadU16(c.S3 + 0x22);
            c.V0 += c.V1;
            c.V0 += 0x1;
            c.V1 = (uint)(short)r.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
            c.V0 = (uint)(short)r.ReadU16(c.S3);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = (uint)(short)r.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU16(c.S3 + 0x1E, (ushort)c.V1);
            c.V1 = (uint)(short)r.ReadU16(c.S3 + 0x2);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = (uint)(short)r.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU16(c.S3 + 0xC, (ushort)c.V0);
            c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x8);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = (uint)(short)r.ReadU16(c.S3 + 0x20);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU16(c.S3 + 0xE, (ushort)c.V1);
            c.V1 = (uint)(short)r.ReadU16(c.S3 + 0xA);
            c.V0 += c.A0;
            c.V0 += 0x1;
            c.A0 = (uint)(short)r.ReadU16(c.S3 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            // The centre again needs points 3 and 5 first; 0x14 is read immediately after it is
            // stored, and 0x16 likewise after the next store.
            c.V0 = (uint)(short)r.ReadU16(c.S3 + 0x14);
            c.V1 += c.A0;
            c.V1 += 0x1;
            c.A0 = (uint)(short)r.ReadU16(c.S3 + 0xC);
            c.V1 = (uint)((int)c.V1 >> 1);
            r.WriteU16(c.S3 + 0x16, (ushort)c.V1);
            c.V1 = (uint)(short)r.ReadU16(c.S3 + 0x16);
            c.A0 += c.V0;
            c.A0 += 0x1;
            c.V0 = (uint)(short)r.ReadU16(c.S3 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            r.WriteU16(c.S3 + 0x10, (ushort)c.A0);
            c.V0 += c.V1;
            c.V0 += 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            r.WriteU16(c.S3 + 0x12, (ushort)c.V0);
            // Copies the whole 0x34-byte source record into the working record at S4 in 16-byte
            // steps. It stops after the step whose end reaches source+0x30, so offsets 0–0x2F are
            // copied here.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU32(c.A2);
                c.V1 = r.ReadU32(c.A2 + 0x4);
                c.A0 = r.ReadU32(c.A2 + 0x8);
                c.A1 = r.ReadU32(c.A2 + 0xC);
                r.WriteU32(c.A3, c.V0);
                r.WriteU32(c.A3 + 0x4, c.V1);
                r.WriteU32(c.A3 + 0x8, c.A0);
                r.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 += 0x10;
                if (c.A2 == c.T0) break;
                c.A3 += 0x10;
            } while (true);
            // The last word (0x30–0x33) is copied separately, completing the 0x34 bytes; the
            // per-quarter fields below are then patched over this copy.
            c.A3 += 0x10;
            c.V0 = r.ReadU32(c.A2);
            r.WriteU32(c.A3, c.V0);
            // S0 walks a table of four 8-byte entries at a fixed address, and every recursion
            // level restarts at the same entry. S6 counts the quarters done, and FP marks where
            // the 16-byte loop must stop when copying the working record out.
            c.S0 = 0x80180000;
            c.S0 += 0x16D8;
            c.S6 = 0x0;
            c.FP = c.S4 + 0x30;
            do
            {
                Interrupts.Poll(c, m);
                // Each table entry holds four signed halfword grid indices, one per corner of the
                // quarter. S0 is left on the fourth index and moved past it in either branch
                // below.
                c.A0 = (uint)(short)r.ReadU16(c.S0);
                c.S0 += 0x2;
                c.A1 = (uint)(short)r.ReadU16(c.S0);
                c.S0 += 0x2;
                c.A2 = (uint)(short)r.ReadU16(c.S0);
                c.S0 += 0x2;
                c.V1 = (uint)(short)r.ReadU16(c.S0);
                // In the 2-byte grid an index i lives at S1 + i*2, so index 4 (the centre) reads
                // offsets 8 and 9.
                c.V0 = (uint)((int)c.A0 << 1);
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)r.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)r.ReadU8(c.V0 + 0x1);
                r.WriteU8(c.S4 + 0xC, (byte)c.A3);
                r.WriteU8(c.S4 + 0xD, (byte)c.T0);
                c.V0 = (uint)((int)c.A1 << 1);
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)r.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)r.ReadU8(c.V0 + 0x1);
                r.WriteU8(c.S4 + 0x18, (byte)c.A3);
                r.WriteU8(c.S4 + 0x19, (byte)c.T0);
                c.V0 = (uint)((int)c.A2 << 1);
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)r.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)r.ReadU8(c.V0 + 0x1);
                r.WriteU8(c.S4 + 0x24, (byte)c.A3);
                r.WriteU8(c.S4 + 0x25, (byte)c.T0);
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)r.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)r.ReadU8(c.V0 + 0x1);
                r.WriteU8(c.S4 + 0x30, (byte)c.A3);
                r.WriteU8(c.S4 + 0x31, (byte)c.T0);
                // In the two 4-byte grids index i lives at i*4, so index 4 reads S3+0x10 for the
                // halfword pair placed at working offsets 8, 0x14, 0x20 and 0x2C.
                c.A0 = (uint)((int)c.A0 << 2);
                c.V0 = c.A0 + c.S3;
                c.A3 = r.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = r.ReadWordRight(c.A3, c.V0);
                r.WriteWordLeft(c.S4 + 0xB, c.A3);
                r.WriteWordRight(c.S4 + 0x8, c.A3);
                c.A1 = (uint)((int)c.A1 << 2);
                c.V0 = c.A1 + c.S3;
                c.A3 = r.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = r.ReadWordRight(c.A3, c.V0);
                r.WriteWordLeft(c.S4 + 0x17, c.A3);
                r.WriteWordRight(c.S4 + 0x14, c.A3);
                c.A2 = (uint)((int)c.A2 << 2);
                c.V0 = c.A2 + c.S3;
                c.A3 = r.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = r.ReadWordRight(c.A3, c.V0);
                r.WriteWordLeft(c.S4 + 0x23, c.A3);
                r.WriteWordRight(c.S4 + 0x20, c.A3);
                c.V1 = (uint)((int)c.V1 << 2);
                c.V0 = c.V1 + c.S3;
                c.A3 = r.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = r.ReadWordRight(c.A3, c.V0);
                r.WriteWordLeft(c.S4 + 0x2F, c.A3);
                r.WriteWordRight(c.S4 + 0x2C, c.A3);
                // A0–V1 already hold index*4 from the S3 lookups, so adding S2 reuses them for the
                // byte-triple grid, whose entries go to working offsets 4, 0x10, 0x1C and 0x28.
                c.A0 += c.S2;
                c.V0 = r.ReadWordLeft(c.V0, c.A0 + 0x3);
                c.V0 = r.ReadWordRight(c.V0, c.A0);
                r.WriteWordLeft(c.S4 + 0x7, c.V0);
                r.WriteWordRight(c.S4 + 0x4, c.V0);
                c.A1 += c.S2;
                c.V0 = r.ReadWordLeft(c.V0, c.A1 + 0x3);
                c.V0 = r.ReadWordRight(c.V0, c.A1);
                r.WriteWordLeft(c.S4 + 0x13, c.V0);
                r.WriteWordRight(c.S4 + 0x10, c.V0);
                c.A2 += c.S2;
                c.V0 = r.ReadWordLeft(c.V0, c.A2 + 0x3);
                c.V0 = r.ReadWordRight(c.V0, c.A2);
                r.WriteWordLeft(c.S4 + 0x1F, c.V0);
                r.WriteWordRight(c.S4 + 0x1C, c.V0);
                c.V1 += c.S2;
                c.V0 = r.ReadWordLeft(c.V0, c.V1 + 0x3);
                c.V0 = r.ReadWordRight(c.V0, c.V1);
                r.WriteWordLeft(c.S4 + 0x2B, c.V0);
                r.WriteWordRight(c.S4 + 0x28, c.V0);
                // The grid entries' fourth bytes are not interpolated, so byte 7 of the working
                // record is reset from the source after its word was overwritten.
                c.V0 = r.ReadU8(c.S5 + 0x7);
                r.WriteU8(c.S4 + 0x7, (byte)c.V0);
                c.V0 = 0x1;
                // Only at depth 1 are quarters written out; any other depth splits the quarter
                // again.
                if (c.T4 != c.V0)
                {
                    c.S0 += 0x2;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 0x1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // T4 is not preserved by the call, so it is spilled to SP+0x10; the callee
                    // reads the working record S4 as its source and uses the scratch past S7.
                    r.WriteU32(c.SP + 0x10, c.T4);
                    // RA is set as the call's return address before invoking the recursive call
                    // directly.
                    c.RA = 0x801ABEC8;
                    BO1_UnkRecursivePrimFunc2(c, m);
                    // The callee returns the next unused list entry, which replaces T3 so later
                    // quarters continue filling from there.
                    c.T3 = c.V0;
                    c.T4 = r.ReadU32(c.SP + 0x10);
                    c.S6 += 0x1;
                }
                else
                {
                    c.S0 += 0x2;
                    // The entry's first word is read before the copy because the copy overwrites
                    // it.
                    c.T0 = r.ReadU32(c.T3);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = r.ReadU32(c.A2);
                        c.V1 = r.ReadU32(c.A2 + 0x4);
                        c.A0 = r.ReadU32(c.A2 + 0x8);
                        c.A1 = r.ReadU32(c.A2 + 0xC);
                        r.WriteU32(c.A3, c.V0);
                        r.WriteU32(c.A3 + 0x4, c.V1);
                        r.WriteU32(c.A3 + 0x8, c.A0);
                        r.WriteU32(c.A3 + 0xC, c.A1);
                        c.A2 += 0x10;
                        if (c.A2 == c.FP) break;
                        c.A3 += 0x10;
                    } while (true);
                    c.A3 += 0x10;
                    c.V0 = r.ReadU32(c.A2);
                    r.WriteU32(c.A3, c.V0);
                    // Restoring the first word keeps the list linked, and T3 then moves to the
                    // entry it points to.
                    r.WriteU32(c.T3, c.T0);
                    c.T3 = c.T0;
                    c.S6 += 0x1;
                    // When the link is 0 the list is exhausted and the call returns 0 at once,
                    // even if fewer than four quarters were written.
                    if (c.T3 == 0x0)
                    {
                        c.V0 = 0x0;
                        break;
                    }
                }
                // After four quarters the call returns the current list position; until then V0
                // mirrors T3 and the loop continues with the next table entry.
                c.V0 = (uint)((int)c.S6 < 0x4 ? 1 : 0);
                if (c.V0 == 0x0)
                {
                    c.V0 = c.T3;
                    break;
                }
                c.V0 = c.T3;
            } while (true);
        }
        // Restores the saved registers and releases the frame; V0 carries the result to the
        // caller.
        c.RA = r.ReadU32(c.SP + 0x3C);
        c.FP = r.ReadU32(c.SP + 0x38);
        c.S7 = r.ReadU32(c.SP + 0x34);
        c.S6 = r.ReadU32(c.SP + 0x30);
        c.S5 = r.ReadU32(c.SP + 0x2C);
        c.S4 = r.ReadU32(c.SP + 0x28);
        c.S3 = r.ReadU32(c.SP + 0x24);
        c.S2 = r.ReadU32(c.SP + 0x20);
        c.S1 = r.ReadU32(c.SP + 0x1C);
        c.S0 = r.ReadU32(c.SP + 0x18);
        c.SP += 0x40;
    }
}
