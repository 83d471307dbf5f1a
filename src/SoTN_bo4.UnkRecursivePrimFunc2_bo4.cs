/*
 * Splits one 52-byte source record, which holds four corner entries, into four smaller records by
 * linear interpolation on 3x3 grids. It then either writes each quarter into a linked list of
 * output nodes or hands it to the routine at 0x801BF594 with a depth one lower. The work happens
 * in a caller-supplied scratch area: the quarter record is built at its start, three interpolation
 * grids follow it, and the space past them goes to the nested call. A table of 16-bit grid indices
 * at 0x80180000 + 4252 picks which grid points form each quarter. The result is the next unused
 * output node, or 0 once the list runs out or no node was given.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_bo4(CpuContext c, IMemory m) {
        // The memory interface is cast to the concrete type that offers the byte, half, word and
        // unaligned word accessors used below.
        PSMemory mem = (PSMemory)m;
        
        // Reserves a 64-byte frame: the ten saved registers fill offsets 24..63, and offset 16
        // holds the depth across the nested call.
        c.SP -= 64;
        mem.WriteU32(c.SP + 44, c.S5);
        // Arguments: A0 is the source record (kept in S5), A1 the depth (T4), A2 the current
        // output node (T3) and A3 the scratch area (S7); T4 is spilled around the call and T3 is
        // replaced by its result.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        mem.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        mem.WriteU32(c.SP + 60, c.RA);
        mem.WriteU32(c.SP + 56, c.FP);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 28, c.S1);
        // With no output node there is nothing to fill, so it returns 0 at once; S0 is saved on
        // both paths because the shared epilogue reloads it.
        if (c.T3 == 0) {
            mem.WriteU32(c.SP + 24, c.S0);
            goto L1;
        }
        mem.WriteU32(c.SP + 24, c.S0);
        // S4 keeps the scratch base, where each quarter record is assembled; S2, S3 and S1 point
        // to grids at scratch+52, +88 and +124, and S7 ends at scratch+144 for the nested call.
        c.S4 = c.S7;
        c.S7 += 52;
        c.S2 = c.S7;
        // Each left/right pair is one word move that tolerates unaligned addresses, yielding the
        // whole word at the lower offset. Source words at +4, +16, +28 and +40 become cells 0, 2,
        // 6 and 8 of a 3x3 grid of 4-byte cells addressed as index*4.
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 7);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 4);
        mem.WriteWordLeft(c.S2 + 3, c.V0);
        mem.WriteWordRight(c.S2, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 19);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 16);
        mem.WriteWordLeft(c.S2 + 11, c.V0);
        mem.WriteWordRight(c.S2 + 8, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 31);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 28);
        mem.WriteWordLeft(c.S2 + 27, c.V0);
        mem.WriteWordRight(c.S2 + 24, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 43);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 40);
        mem.WriteWordLeft(c.S2 + 35, c.V0);
        mem.WriteWordRight(c.S2 + 32, c.V0);
        c.S7 += 36;
        c.S3 = c.S7;
        c.S7 += 36;
        c.S1 = c.S7;
        c.S7 += 20;
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 48;
        // Fills edge midpoints byte by byte for the low three bytes of each cell: cell 1 from 0
        // and 2, cell 7 from 6 and 8, cell 3 from 0 and 6, cell 5 from 2 and 8; the fourth byte of
        // those cells is not written.
        c.V0 = mem.ReadU8(c.S2);
        c.V1 = mem.ReadU8(c.S2 + 8);
        c.A0 = mem.ReadU8(c.S2 + 9);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = mem.ReadU8(c.S2 + 1);
        // Rounded average (a + b + 1) >> 1: bytes 10 and 13 give 12, and the sum never exceeds
        // 511, so the shift on the signed view is exact.
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 4, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 2);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S2 + 10);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 5, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 24);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S2 + 32);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 6, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 25);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S2 + 33);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 28, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 26);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S2 + 34);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 29, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S2 + 24);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 30, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S2 + 25);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 12, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 2);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S2 + 26);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 13, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 14, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 8);
        c.V1 = mem.ReadU8(c.S2 + 32);
        c.A0 = mem.ReadU8(c.S2 + 33);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = mem.ReadU8(c.S2 + 9);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 20, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 10);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S2 + 34);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 21, (byte)c.V1);
        // Centre cell 4 is averaged from cells 3 and 5, so it depends on the edge midpoints having
        // been written first.
        c.V1 = mem.ReadU8(c.S2 + 12);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S2 + 20);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 22, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 21);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S2 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 16, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 22);
        c.A0 += c.V0;
        c.A0 += 1;
        c.V0 = mem.ReadU8(c.S2 + 14);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU8(c.S2 + 17, (byte)c.A0);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 18, (byte)c.V0);
        // A second grid of 2-byte cells (index*2) gets its corners from the source byte pairs at
        // +12, +24, +36 and +48.
        c.V0 = mem.ReadU8(c.S5 + 12);
        // The sign extension only affects the register; just the low byte is stored, and the
        // averages below re-read the bytes unsigned.
        c.V0 = (uint)(sbyte)c.V0;
        c.V1 = mem.ReadU8(c.S5 + 13);
        c.V1 = (uint)(sbyte)c.V1;
        mem.WriteU8(c.S1, (byte)c.V0);
        mem.WriteU8(c.S1 + 1, (byte)c.V1);
        c.V0 = mem.ReadU8(c.S5 + 24);
        c.V0 = (uint)(sbyte)c.V0;
        c.V1 = mem.ReadU8(c.S5 + 25);
        c.V1 = (uint)(sbyte)c.V1;
        mem.WriteU8(c.S1 + 4, (byte)c.V0);
        mem.WriteU8(c.S1 + 5, (byte)c.V1);
        c.V0 = mem.ReadU8(c.S5 + 36);
        c.V0 = (uint)(sbyte)c.V0;
        c.V1 = mem.ReadU8(c.S5 + 37);
        c.V1 = (uint)(sbyte)c.V1;
        mem.WriteU8(c.S1 + 12, (byte)c.V0);
        mem.WriteU8(c.S1 + 13, (byte)c.V1);
        c.V0 = mem.ReadU8(c.S5 + 48);
        c.V0 = (uint)(sbyte)c.V0;
        c.V1 = mem.ReadU8(c.S5 + 49);
        c.V1 = (uint)(sbyte)c.V1;
        mem.WriteU8(c.S1 + 16, (byte)c.V0);
        mem.WriteU8(c.S1 + 17, (byte)c.V1);
        // Same midpoint order as the first grid: cells 1 and 7 across, cells 3 and 5 down, then
        // cell 4 from cells 3 and 5, each byte rounded up.
        c.V0 = mem.ReadU8(c.S1);
        c.V1 = mem.ReadU8(c.S1 + 4);
        c.A0 = mem.ReadU8(c.S1 + 5);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = mem.ReadU8(c.S1 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 2, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 12);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S1 + 16);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 3, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 14, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 13);
        c.V1 = mem.ReadU8(c.S1 + 17);
        c.A0 = mem.ReadU8(c.S1 + 12);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = mem.ReadU8(c.S1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 15, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 1);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S1 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 6, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S1 + 4);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S1 + 16);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 5);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S1 + 17);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 10, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S1 + 6);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = mem.ReadU8(c.S1 + 10);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 11, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 7);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = mem.ReadU8(c.S1 + 11);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 8, (byte)c.V1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 9, (byte)c.V0);
        // The third grid holds 4-byte cells made of two signed 16-bit halves, with corners from
        // source words at +8, +20, +32 and +44.
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 11);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 8);
        mem.WriteWordLeft(c.S3 + 3, c.V0);
        mem.WriteWordRight(c.S3, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 23);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 20);
        mem.WriteWordLeft(c.S3 + 11, c.V0);
        mem.WriteWordRight(c.S3 + 8, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 35);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 32);
        mem.WriteWordLeft(c.S3 + 27, c.V0);
        mem.WriteWordRight(c.S3 + 24, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 47);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 44);
        mem.WriteWordLeft(c.S3 + 35, c.V0);
        mem.WriteWordRight(c.S3 + 32, c.V0);
        // Halves are sign-extended before averaging, so the arithmetic shift rounds toward
        // positive infinity: -3 and 0 give (-3 + 0 + 1) >> 1 = -1.
        c.V1 = (uint)(short)mem.ReadU16(c.S3);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10);
        c.V1 += c.V0;
        c.V1 += 1;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 4, (ushort)c.V1);
        c.V0 += c.A0;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 6, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 28, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 30, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 12, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 14, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10);
        c.V0 += c.A0;
        c.V0 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 20, (ushort)c.V0);
        // Cell 5's first half is read back from memory right after being stored, because the
        // centre average needs it.
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20);
        c.V1 += c.A0;
        c.V1 += 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 22, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22);
        c.A0 += c.V0;
        c.A0 += 1;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S3 + 16, (ushort)c.A0);
        c.V0 += c.V1;
        c.V0 += 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 18, (ushort)c.V0);
        // Copies the whole 52-byte source record to the scratch base: three 16-byte passes stop
        // when A2 reaches source+48, and the last word moves after the loop. This gives the record
        // the fields that the per-quarter steps leave alone.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 += 16;
        }
        c.A3 += 16;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        // S0 walks the index table, four entries per quarter; S6 counts quarters, and FP marks
        // scratch+48 as the stop point of the output copy loop.
        c.S0 = 0x80180000 + 4252;
        c.S6 = 0;
        c.FP = c.S4 + 48;
        L0:
        Interrupts.Poll(c, m);
        // Loads this quarter's four grid indices; the pointer is advanced past the fourth on both
        // branches below, so each pass consumes 8 bytes of the table.
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.S0 += 2;
        c.A1 = (uint)(short)mem.ReadU16(c.S0);
        c.S0 += 2;
        c.A2 = (uint)(short)mem.ReadU16(c.S0);
        c.S0 += 2;
        c.V1 = (uint)(short)mem.ReadU16(c.S0);
        // Index times 2 addresses the 2-byte grid; the pairs land at record offsets 12, 24, 36 and
        // 48, since the four vertices sit 12 bytes apart.
        c.V0 = c.A0 << 1;
        c.V0 += c.S1;
        c.A3 = mem.ReadU8(c.V0);
        c.A3 = (uint)(sbyte)c.A3;
        c.T0 = mem.ReadU8(c.V0 + 1);
        c.T0 = (uint)(sbyte)c.T0;
        mem.WriteU8(c.S4 + 12, (byte)c.A3);
        mem.WriteU8(c.S4 + 13, (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 += c.S1;
        c.A3 = mem.ReadU8(c.V0);
        c.A3 = (uint)(sbyte)c.A3;
        c.T0 = mem.ReadU8(c.V0 + 1);
        c.T0 = (uint)(sbyte)c.T0;
        mem.WriteU8(c.S4 + 24, (byte)c.A3);
        mem.WriteU8(c.S4 + 25, (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 += c.S1;
        c.A3 = mem.ReadU8(c.V0);
        c.A3 = (uint)(sbyte)c.A3;
        c.T0 = mem.ReadU8(c.V0 + 1);
        c.T0 = (uint)(sbyte)c.T0;
        mem.WriteU8(c.S4 + 36, (byte)c.A3);
        mem.WriteU8(c.S4 + 37, (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 += c.S1;
        c.A3 = mem.ReadU8(c.V0);
        c.A3 = (uint)(sbyte)c.A3;
        c.T0 = mem.ReadU8(c.V0 + 1);
        c.T0 = (uint)(sbyte)c.T0;
        mem.WriteU8(c.S4 + 48, (byte)c.A3);
        mem.WriteU8(c.S4 + 49, (byte)c.T0);
        // Index times 4 addresses the 16-bit-pair grid, filling offsets 8, 20, 32 and 44; the
        // shifted indices are kept so they also address the first grid, e.g. index 4 gives offset
        // 16 in both.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0);
        mem.WriteWordLeft(c.S4 + 11, c.A3);
        mem.WriteWordRight(c.S4 + 8, c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0);
        mem.WriteWordLeft(c.S4 + 23, c.A3);
        mem.WriteWordRight(c.S4 + 20, c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0);
        mem.WriteWordLeft(c.S4 + 35, c.A3);
        mem.WriteWordRight(c.S4 + 32, c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0);
        mem.WriteWordLeft(c.S4 + 47, c.A3);
        mem.WriteWordRight(c.S4 + 44, c.A3);
        // Reusing index*4 on the first grid fills offsets 4, 16, 28 and 40 of the quarter record.
        c.A0 += c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A0);
        mem.WriteWordLeft(c.S4 + 7, c.V0);
        mem.WriteWordRight(c.S4 + 4, c.V0);
        c.A1 += c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        mem.WriteWordLeft(c.S4 + 19, c.V0);
        mem.WriteWordRight(c.S4 + 16, c.V0);
        c.A2 += c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A2);
        mem.WriteWordLeft(c.S4 + 31, c.V0);
        mem.WriteWordRight(c.S4 + 28, c.V0);
        c.V1 += c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.V1);
        mem.WriteWordLeft(c.S4 + 43, c.V0);
        mem.WriteWordRight(c.S4 + 40, c.V0);
        // The word copy into offset 4 also replaced byte 7 with the grid cell's fourth byte, so
        // byte 7 is reset from the source record.
        c.V0 = mem.ReadU8(c.S5 + 7);
        mem.WriteU8(c.S4 + 7, (byte)c.V0);
        c.V0 = 1;
        // At depth 1 this quarter is written straight into the output node; any other depth passes
        // it to the nested call.
        if (c.T4 != c.V0) {
            c.S0 += 2;
            goto L2;
        }
        c.S0 += 2;
        // The node's first word is read before the copy and written back after it, so the 52-byte
        // copy leaves that word intact, and it then serves as the link to the next node.
        c.T0 = mem.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            if (c.A2 == c.FP) {
                break;
            }
            c.A3 += 16;
        }
        c.A3 += 16;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.T3, c.T0);
        // Moves to the next node; a zero link ends the routine with 0 even if quarters remain.
        c.T3 = c.T0;
        if (c.T3 != 0) {
            c.S6 += 1;
            goto L3;
        }
        c.S6 += 1;
        L1:
        c.V0 = 0;
        goto L4;
        L2:
        c.A0 = c.S4;
        c.A1 = c.T4 - 1;
        c.A2 = c.T3;
        c.A3 = c.S7;
        mem.WriteU32(c.SP + 16, c.T4);
        c.RA = 0x801BFC48;
        Dispatcher.Call(c, m, 0x801BF594);
        // The call's result becomes the current node for the next quarter.
        c.T3 = c.V0;
        c.T4 = mem.ReadU32(c.SP + 16);
        c.S6 += 1;
        L3:
        c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.T3;
            goto L0;
        }
        c.V0 = c.T3;
        L4:
        c.RA = mem.ReadU32(c.SP + 60);
        c.FP = mem.ReadU32(c.SP + 56);
        c.S7 = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP += 64;
    }
}
