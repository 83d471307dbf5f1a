/*
 * Splits a four-corner patch into four smaller ones. It takes four 8-byte vertex entries and a
 * 52-byte record with byte pairs at offsets 12, 24, 36 and 48, and expands both into 3x3 grids
 * whose middle entries are rounded averages of the corners. For each of four index quadruples read
 * from a fixed table, it calls RotTransPers4 on the chosen vertices and copies the matching byte
 * pairs into a working record. When the level count is 1 and the call's result is positive, the
 * record is written to the list node T3 points at and T3 follows that node's first word. Otherwise
 * a further call is dispatched with the count reduced by one and a fresh scratch area. V0 returns
 * the list pointer, or 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz0 {
    /// <summary>
    /// A0..A3 hold the addresses of the four corner vertex entries. The caller's stack slots
    /// supply, in order: the source record, the level count, the list pointer and the scratch base.
    /// All saved registers are restored before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc1_nz0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // After this 128-byte frame is reserved, the caller's stack arguments sit at SP+144
        // (source record), +148 (count), +152 (list pointer) and +156 (scratch base).
        c.SP -= 128u;
        c.T0 = c.A0;
        c.T3 = a.ReadU32(c.SP + 152u);
        c.T4 = a.ReadU32(c.SP + 156u);
        c.T5 = a.ReadU32(c.SP + 144u);
        c.T1 = c.A1;
        a.WriteU32(c.SP + 124u, c.RA);
        a.WriteU32(c.SP + 120u, c.FP);
        a.WriteU32(c.SP + 116u, c.S7);
        a.WriteU32(c.SP + 112u, c.S6);
        a.WriteU32(c.SP + 108u, c.S5);
        a.WriteU32(c.SP + 104u, c.S4);
        a.WriteU32(c.SP + 100u, c.S3);
        a.WriteU32(c.SP + 96u, c.S2);
        a.WriteU32(c.SP + 92u, c.S1);
        // With a zero list pointer nothing is built and V0 becomes 0. S0 is stored on both paths
        // because L4 reloads all ten saved registers.
        if (c.T3 == 0u) {
            a.WriteU32(c.SP + 88u, c.S0);
            goto L1;
        }
        a.WriteU32(c.SP + 88u, c.S0);
        // The scratch base is laid out as follows. The first 52 bytes hold the working record. The
        // 72 bytes from base+52 (S5) hold a 3x3 grid of 8-byte vertices. From base+124 (S6) comes
        // a 3x3 grid of 2-byte pairs. Base+144 (T4) starts the next level's area: 124 + 18 = 142,
        // rounded up to 144.
        c.T2 = c.T4;
        c.T4 = c.T4 + 52u;
        c.S5 = c.T4;
        c.T4 = c.T4 + 72u;
        // Each left/right pair assembles one word with no alignment requirement. The four inputs
        // fill grid entries 0, 2, 6 and 8 (offsets 0, 16, 48, 64), which are the corners.
        c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.T0);
        c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.T0 + 4u);
        a.WriteWordLeft(c.S5 + 3u, c.V0);
        a.WriteWordRight(c.S5, c.V0);
        a.WriteWordLeft(c.S5 + 7u, c.V1);
        a.WriteWordRight(c.S5 + 4u, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.T1);
        c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.T1 + 4u);
        a.WriteWordLeft(c.S5 + 19u, c.V0);
        a.WriteWordRight(c.S5 + 16u, c.V0);
        a.WriteWordLeft(c.S5 + 23u, c.V1);
        a.WriteWordRight(c.S5 + 20u, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.A2);
        c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.A2 + 4u);
        a.WriteWordLeft(c.S5 + 51u, c.V0);
        a.WriteWordRight(c.S5 + 48u, c.V0);
        a.WriteWordLeft(c.S5 + 55u, c.V1);
        a.WriteWordRight(c.S5 + 52u, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.A3);
        c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.A3 + 4u);
        a.WriteWordLeft(c.S5 + 67u, c.V0);
        a.WriteWordRight(c.S5 + 64u, c.V0);
        a.WriteWordLeft(c.S5 + 71u, c.V1);
        a.WriteWordRight(c.S5 + 68u, c.V1);
        c.S6 = c.T4;
        c.T4 = c.T4 + 20u;
        // The copy loop below moves data from the source record (A2) into the working record (A3),
        // and T0 marks its end at source+48.
        c.A3 = c.T2;
        c.A2 = c.T5;
        c.T0 = c.A2 + 48u;
        // Each component is computed as (a + b + 1) >> 1 on sign-extended shorts with an
        // arithmetic shift. For example, 3 and 4 give 4, and -3 and -4 give -3. Only the first
        // three shorts of a midpoint are written. Entry 1 comes from entries 0 and 2, entry 7 from
        // 6 and 8, entry 3 from 0 and 6, and entry 5 from 2 and 8.
        c.V0 = (uint)(short)a.ReadU16(c.S5);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 16u);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 18u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 2u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 8u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 4u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 20u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 10u, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 48u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 64u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 12u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 50u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 66u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 56u, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 52u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 68u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 58u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 48u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 60u, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 2u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 50u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 24u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 4u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 52u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 26u, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 28u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 16u);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 64u);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 66u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 18u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 40u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 20u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 68u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 42u, (ushort)c.V1);
        // The centre, entry 4 at offsets 32 to 36, is averaged from entries 3 and 5. Those entries
        // must therefore be stored before these reads.
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 24u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 40u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 44u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 42u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 26u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 32u, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 44u);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1u;
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 28u);
        c.A0 = (uint)((int)c.A0 >> 1);
        a.WriteU16(c.S5 + 34u, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 36u, (ushort)c.V0);
        // The byte pairs at source offsets 12, 24, 36 and 48 become the corners of the byte grid
        // at offsets 0, 4, 12 and 16. Reading as sbyte and writing back as byte stores the same
        // bits.
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12u);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13u);
        a.WriteU8(c.S6, (byte)c.V0);
        a.WriteU8(c.S6 + 1u, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24u);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25u);
        a.WriteU8(c.S6 + 4u, (byte)c.V0);
        a.WriteU8(c.S6 + 5u, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36u);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37u);
        a.WriteU8(c.S6 + 12u, (byte)c.V0);
        a.WriteU8(c.S6 + 13u, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48u);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49u);
        a.WriteU8(c.S6 + 16u, (byte)c.V0);
        a.WriteU8(c.S6 + 17u, (byte)c.V1);
        // Midpoints are averaged here as unsigned bytes; for example, 200 and 255 give 456 >> 1 =
        // 228. Entries 1, 7, 3 and 5 come first, and the centre at offsets 8 and 9 is taken from
        // entries 3 and 5, just as in the vertex grid.
        c.V0 = a.ReadU8(c.S6);
        c.V1 = a.ReadU8(c.S6 + 4u);
        c.A0 = a.ReadU8(c.S6 + 5u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = a.ReadU8(c.S6 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 2u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 12u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 16u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 3u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 14u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 13u);
        c.V1 = a.ReadU8(c.S6 + 17u);
        c.A0 = a.ReadU8(c.S6 + 12u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = a.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 15u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 1u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 13u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 6u, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 4u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU8(c.S6 + 16u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 7u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 5u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 17u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 10u, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 6u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = a.ReadU8(c.S6 + 10u);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 11u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 7u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = a.ReadU8(c.S6 + 11u);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 8u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 9u, (byte)c.V0);
        // The loop copies three 16-byte blocks until A2 reaches source+48, then copies one last
        // word, 52 bytes in all. A3 advances only when the loop continues, so the +16 after the
        // break lands on base+48.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        // S4 walks a fixed table of signed shorts, four per pass (8 bytes). Each short is used as
        // an index into both grids.
        c.S4 = 2149056512u;
        c.S4 = c.S4 + 8000u;
        // SP+48 counts passes from 0 to 3. SP+56 keeps base+48 as the end bound of the output
        // copy, because T6 is reused for other values.
        a.WriteU32(c.SP + 48u, 0u);
        c.T6 = c.T2 + 48u;
        a.WriteU32(c.SP + 56u, c.T6);
        L0:
        Interrupts.Poll(c, m);
        c.S0 = (uint)(short)a.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        c.S1 = (uint)(short)a.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        c.S2 = (uint)(short)a.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        c.S3 = (uint)(short)a.ReadU16(c.S4);
        c.S4 = c.S4 + 2u;
        // These are the stack arguments for RotTransPers4: record addresses base+8, +20, +32 and
        // +44, which sit four bytes before each byte pair copied afterwards, plus the local slots
        // SP+40 and SP+44. T2 to T4 are parked at SP+72 to SP+80 so they can be reloaded after the
        // call.
        c.V0 = c.T2 + 8u;
        a.WriteU32(c.SP + 16u, c.V0);
        c.V0 = c.T2 + 20u;
        a.WriteU32(c.SP + 20u, c.V0);
        c.V0 = c.T2 + 32u;
        a.WriteU32(c.SP + 24u, c.V0);
        c.V0 = c.T2 + 44u;
        a.WriteU32(c.SP + 28u, c.V0);
        c.V0 = c.SP + 40u;
        a.WriteU32(c.SP + 32u, c.V0);
        c.V0 = c.SP + 44u;
        a.WriteU32(c.SP + 36u, c.V0);
        a.WriteU32(c.SP + 72u, c.T2);
        a.WriteU32(c.SP + 76u, c.T3);
        a.WriteU32(c.SP + 80u, c.T4);
        // Index times 8 selects a vertex entry; for example, index 4 gives S5+32, the centre. The
        // addresses for S0 and S1 are also kept at SP+68 and SP+64 for a later dispatched call.
        c.V0 = c.S0 << 3;
        c.T1 = c.S5 + c.V0;
        c.A0 = c.T1;
        c.V0 = c.S1 << 3;
        c.T0 = c.S5 + c.V0;
        c.A1 = c.T0;
        c.V0 = c.S2 << 3;
        c.FP = c.S5 + c.V0;
        c.A2 = c.FP;
        c.V0 = c.S3 << 3;
        c.S7 = c.S5 + c.V0;
        c.A3 = c.S7;
        a.WriteU32(c.SP + 64u, c.T0);
        a.WriteU32(c.SP + 68u, c.T1);
        c.RA = 2149326652u;
        SoTN_main.RotTransPers4(c, m);
        // Index times 2 selects a byte pair; for example, index 4 gives S6+8. These pairs replace
        // the working record's pairs at offsets 12, 24, 36 and 48.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = a.ReadU32(c.SP + 72u);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1u);
        a.WriteU8(c.T2 + 12u, (byte)c.V1);
        a.WriteU8(c.T2 + 13u, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1u);
        a.WriteU8(c.T2 + 24u, (byte)c.V1);
        a.WriteU8(c.T2 + 25u, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1u);
        a.WriteU8(c.T2 + 36u, (byte)c.V1);
        a.WriteU8(c.T2 + 37u, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1u);
        a.WriteU8(c.T2 + 48u, (byte)c.V1);
        a.WriteU8(c.T2 + 49u, (byte)c.A0);
        // V1 holds RotTransPers4's return value. It is tested only on the path where the count
        // equals 1.
        c.V1 = c.V0;
        c.V0 = 1u;
        c.T0 = a.ReadU32(c.SP + 64u);
        c.T1 = a.ReadU32(c.SP + 68u);
        c.T3 = a.ReadU32(c.SP + 76u);
        c.T6 = a.ReadU32(c.SP + 148u);
        c.T4 = a.ReadU32(c.SP + 80u);
        // A count other than 1 always takes the dispatched path. A count of 1 writes output only
        // when the returned value is positive; otherwise this pass is skipped and T3 stays as it
        // is.
        if (c.T6 != c.V0) {
            c.A0 = c.T1;
            goto L2;
        }
        c.A0 = c.T1;
        if ((int)c.V1 <= 0) {
            c.A3 = c.T3;
            goto L3;
        }
        c.A3 = c.T3;
        // The first word of the destination node is read before the 52-byte copy and written back
        // afterward, so the node keeps its link. T3 then moves on to that link. A zero link makes
        // the whole method return 0 at L1, even if passes remain.
        c.T0 = a.ReadU32(c.T3);
        c.A2 = c.T2;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            a.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            c.T6 = a.ReadU32(c.SP + 56u);
            if (c.A2 == c.T6) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0u) {
            goto L3;
        }
        L1:
        c.V0 = 0u;
        goto L4;
        L2:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = a.ReadU32(c.SP + 148u);
        c.A3 = c.S7;
        a.WriteU32(c.SP + 16u, c.T2);
        a.WriteU32(c.SP + 24u, c.T3);
        a.WriteU32(c.SP + 28u, c.T4);
        a.WriteU32(c.SP + 72u, c.T2);
        a.WriteU32(c.SP + 80u, c.T4);
        c.V0 = c.T6 - 1u;
        a.WriteU32(c.SP + 20u, c.V0);
        c.RA = 2149326940u;
        Dispatcher.Call(c, m, 2149325528u);
        c.T3 = c.V0;
        c.T4 = a.ReadU32(c.SP + 80u);
        c.T2 = a.ReadU32(c.SP + 72u);
        L3:
        c.T6 = a.ReadU32(c.SP + 48u);
        c.T6 = c.T6 + 1u;
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
        if (c.V0 != 0u) {
            a.WriteU32(c.SP + 48u, c.T6);
            goto L0;
        }
        a.WriteU32(c.SP + 48u, c.T6);
        c.V0 = c.T3;
        L4:
        c.RA = a.ReadU32(c.SP + 124u);
        c.FP = a.ReadU32(c.SP + 120u);
        c.S7 = a.ReadU32(c.SP + 116u);
        c.S6 = a.ReadU32(c.SP + 112u);
        c.S5 = a.ReadU32(c.SP + 108u);
        c.S4 = a.ReadU32(c.SP + 104u);
        c.S3 = a.ReadU32(c.SP + 100u);
        c.S2 = a.ReadU32(c.SP + 96u);
        c.S1 = a.ReadU32(c.SP + 92u);
        c.S0 = a.ReadU32(c.SP + 88u);
        c.SP += 128u;
    }
}
