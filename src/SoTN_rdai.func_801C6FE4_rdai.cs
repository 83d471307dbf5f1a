/*
 * Per-call update for an entity that projects up to three passes of 8-column tile rows through the
 * GTE and writes the visible tiles into a linked list of 52-byte nodes. On the first call
 * (halfword at entity+44 is zero) it initializes the entity and obtains an index through a
 * function pointer. It then walks the node list that index locates and stamps default fields; if
 * the call returns -1 the entity is destroyed instead. Every call advances counters in the entity,
 * fills seven 52-byte template records and a 32-byte vertex block in scratch memory at 0x1F800000,
 * and sets the screen and rotation matrix. For each pass it projects rows of tiles and copies each
 * visible tile's template into the next list node, returning early when the list runs out; any
 * nodes left over get 8 at offset 50.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
// Recompiled MIPS functions.
// 0x801C6FE4
public static partial class SoTN_rdai {
/// <summary>
/// The entity pointer arrives in A0 and is kept in S1 throughout, and every exit goes through
/// RestoreFrame.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801C6FE4_rdai(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;

    // Reserves 56 bytes and saves S0–S7, FP and RA at SP+16..52 so RestoreFrame can put them back
    // on every return path.
    c.SP -= 56;
    // S1 is stored before it is overwritten with the entity pointer, so the caller's value
    // survives.
    a.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0;
    a.WriteU32(c.SP + 52, c.RA);
    a.WriteU32(c.SP + 48, c.FP);
    a.WriteU32(c.SP + 44, c.S7);
    a.WriteU32(c.SP + 40, c.S6);
    a.WriteU32(c.SP + 36, c.S5);
    a.WriteU32(c.SP + 32, c.S4);
    a.WriteU32(c.SP + 28, c.S3);
    a.WriteU32(c.SP + 24, c.S2);
    a.WriteU32(c.SP + 16, c.S0);
    // A zero halfword at entity+44 selects the first-call setup; any nonzero value goes straight
    // to the per-call work. S2 gets the scratch base in both branches because RotMatrix later uses
    // it as the matrix buffer.
    c.V0 = a.ReadU16(c.S1 + 44);
    if (c.V0 != 0) {
        c.S2 = 0x1F800000;
    } else {
        c.S2 = 0x1F800000;
        c.A0 = 0x80180000;
        c.A0 += 2072;
        c.RA = 0x801C7034;
        RDAI_InitializeEntity(c,m);
        c.A0 = 4;
        // Calls through the function pointer stored at 0x80040000-14368 with A0=4 and A1=96. Only
        // the low 16 bits of the result are kept, sign-extended, so 0xFFFF counts as -1.
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32((uint)((uint)c.V0 - 14368));
        c.A1 = 96;
        c.RA = 0x801C704C;
        Dispatcher.Call(c,m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // A result of -1 means no index was obtained, so the entity is destroyed and the function
        // returns without touching any list.
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A0 = c.S1;
            c.RA = 0x801C7068;
            DestroyEntity_rdai(c,m);
            RestoreFrame();
            return;
        }
        // Computes 52*index in steps: i*2+i = 3i, *4 = 12i, +i = 13i, *4 = 52i. For example, index
        // 3 gives 156, so the node starts 156 bytes past 0x80080000+28652.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 += 28652;
        c.T5 = (uint)((uint)c.V0 + (uint)c.V1);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        // The index is kept at entity+100 and the node address at entity+124; every later call
        // reads the list head back from +124.
        a.WriteU32(c.S1 + 100, c.A0);
        a.WriteU32(c.S1 + 124, c.T5);
        c.V0 = c.V0 | c.V1;
        // Walks the list through each node's first word (the next pointer) until it reads zero,
        // writing 15 at +26, 192 at +14 and 8 at +50 of every node. A zero head skips the walk.
        if (c.T5 == 0) {
            a.WriteU32(c.S1 + 52, c.V0);
        } else {
            a.WriteU32(c.S1 + 52, c.V0);
            c.A0 = 15;
            c.V1 = 192;
            c.V0 = 8;
            do {
                Interrupts.Poll(c,m);
                a.WriteU16(c.T5 + 26, (ushort)c.A0);
                a.WriteU16(c.T5 + 14, (ushort)c.V1);
                a.WriteU16(c.T5 + 50, (ushort)c.V0);
                c.T5 = a.ReadU32(c.T5);
            } while (c.T5 != 0);
        }
        c.S2 = 0x1F800000;
    }
    // T0 walks a table of four halfwords per 8-byte entry at 0x80180000+7128, with A3 trailing at
    // +6. A2 points 48 bytes into template record k, which starts at 0x1F800020 + 52*k; the tile
    // code later uses the same base.
    c.T0 = 0x80180000;
    c.T0 += 7128;
    c.T9 = 0;
    c.T2 = 15;
    c.T1 = 192;
    c.A3 = (uint)((uint)c.T0 + 6);
    c.A2 = 0x1F800000;
    c.A2 = c.A2 | 0x50;
    c.V1 = 0x10000;
    c.A1 = 0x50000;
    // The words at +132, +140, +136, +152 and +144 grow by 0x10000, 0x20000, 0x50000, 0x50000 and
    // 0x30000. Their upper halves at +134, +142, +138, +154 and +146 therefore rise by 1, 2, 5, 5
    // and 3 per call. The word at +148 is read and written back unchanged. The pass loop reads
    // these halves through S2.
    c.V0 = a.ReadU32(c.S1 + 132);
    c.A0 = a.ReadU32(c.S1 + 148);
    c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
    a.WriteU32(c.S1 + 132, c.V0);
    c.V0 = a.ReadU32(c.S1 + 140);
    c.V1 = 0x20000;
    a.WriteU32(c.S1 + 148, c.A0);
    c.A0 = 0x30000;
    c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
    a.WriteU32(c.S1 + 140, c.V0);
    c.V0 = a.ReadU32(c.S1 + 136);
    c.V1 = a.ReadU32(c.S1 + 152);
    c.V0 = (uint)((uint)c.V0 + (uint)c.A1);
    a.WriteU32(c.S1 + 136, c.V0);
    c.V0 = a.ReadU32(c.S1 + 144);
    c.V1 = (uint)((uint)c.V1 + (uint)c.A1);
    a.WriteU32(c.S1 + 152, c.V1);
    c.V1 = 16;
    c.V0 = (uint)((uint)c.V0 + (uint)c.A0);
    c.A0 = 32;
    a.WriteU32(c.S1 + 144, c.V0);
    c.V0 = 96;
    // Stores the bytes 32, 16 and 96 at three consecutive addresses from 0x80040000-13531, and
    // again from 0x80050000+17177.
    c.At = 0x80040000;
    a.WriteU8((uint)((uint)c.At - 13531), (byte)c.A0);
    c.At = 0x80040000;
    a.WriteU8((uint)((uint)c.At - 13530), (byte)c.V1);
    c.At = 0x80040000;
    a.WriteU8((uint)((uint)c.At - 13529), (byte)c.V0);
    c.At = 0x80050000;
    a.WriteU8((uint)((uint)c.At + 17177), (byte)c.A0);
    c.At = 0x80050000;
    a.WriteU8((uint)((uint)c.At + 17178), (byte)c.V1);
    c.At = 0x80050000;
    a.WriteU8((uint)((uint)c.At + 17179), (byte)c.V0);
    // Fills template records 0..6. Offsets +12, +24, +36 and +48 come from the table's four
    // halfwords, and +14 and +26 get 192 and 15, the same values stamped into list nodes. T9
    // counts seven passes.
    while (true) {
        Interrupts.Poll(c,m);
        a.WriteU16((uint)((uint)c.A2 - 22), (ushort)c.T2);
        a.WriteU16((uint)((uint)c.A2 - 34), (ushort)c.T1);
        c.V0 = a.ReadU16(c.T0);
        a.WriteU16((uint)((uint)c.A2 - 36), (ushort)c.V0);
        c.V0 = a.ReadU16((uint)((uint)c.A3 - 4));
        c.T0 = (uint)((uint)c.T0 + 8);
        a.WriteU16((uint)((uint)c.A2 - 24), (ushort)c.V0);
        c.V0 = a.ReadU16((uint)((uint)c.A3 - 2));
        c.T9 = (uint)((uint)c.T9 + 1);
        a.WriteU16((uint)((uint)c.A2 - 12), (ushort)c.V0);
        c.V0 = a.ReadU16(c.A3);
        c.A3 = (uint)((uint)c.A3 + 8);
        a.WriteU16(c.A2, (ushort)c.V0);
        c.V0 = (uint)((int)c.T9 < 7 ? 1 : 0);
        if (c.V0 == 0) {
            c.A2 = (uint)((uint)c.A2 + 52);
            break;
        }
        c.A2 = (uint)((uint)c.A2 + 52);
    }
    // Copies 32 bytes from 0x80180000+7184 to scratch 0x1F8001E0 in 8-byte blocks, using unaligned
    // word loads and stores. S5 keeps the destination: words 0..5 later feed the three-vertex
    // projection and words 6..7 the single-vertex one.
    c.S5 = 0x1F800000;
    c.S5 = c.S5 | 0x1E0;
    c.A1 = 0x80180000;
    c.A1 += 7184;
    c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.A1);
    c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
    a.WriteWordLeft(c.S5 + 3, c.V0);
    a.WriteWordRight(c.S5, c.V0);
    a.WriteWordLeft(c.S5 + 7, c.V1);
    a.WriteWordRight(c.S5 + 4, c.V1);
    c.A1 = 0x80180000;
    c.A1 += 7192;
    c.A0 = 0x1F800000;
    c.A0 = c.A0 | 0x1E8;
    c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.A1);
    c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
    a.WriteWordLeft(c.A0 + 3, c.V0);
    a.WriteWordRight(c.A0, c.V0);
    a.WriteWordLeft(c.A0 + 7, c.V1);
    a.WriteWordRight(c.A0 + 4, c.V1);
    c.A1 = 0x80180000;
    c.A1 += 7200;
    c.A0 = 0x1F800000;
    c.A0 = c.A0 | 0x1F0;
    c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.A1);
    c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
    a.WriteWordLeft(c.A0 + 3, c.V0);
    a.WriteWordRight(c.A0, c.V0);
    a.WriteWordLeft(c.A0 + 7, c.V1);
    a.WriteWordRight(c.A0 + 4, c.V1);
    c.A1 = 0x80180000;
    c.A1 += 7208;
    c.A0 = 0x1F800000;
    c.A0 = c.A0 | 0x1F8;
    c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
    c.V0 = a.ReadWordRight(c.V0, c.A1);
    c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
    c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
    a.WriteWordLeft(c.A0 + 3, c.V0);
    a.WriteWordRight(c.A0, c.V0);
    a.WriteWordLeft(c.A0 + 7, c.V1);
    a.WriteWordRight(c.A0 + 4, c.V1);
    // S0 points at two scratch words at 0x1F8002C0 whose top bytes are fixed at 4 here; the tile
    // loop rewrites only their low three bytes.
    c.S0 = 0x1F800000;
    c.S0 = c.S0 | 0x2C0;
    c.V0 = 4;
    c.At = 0x1F800000;
    a.WriteU8((uint)((uint)c.At + 707), (byte)c.V0);
    c.At = 0x1F800000;
    a.WriteU8((uint)((uint)c.At + 711), (byte)c.V0);
    // Sets screen distance 256 and offset (128, 96). RotMatrix builds a matrix at 0x1F800000 (S2)
    // from the angles at 0x80180000+7432, and SetRotMatrix then loads it into the GTE.
    c.A0 = 256;
    c.RA = 0x801C72AC;
    SoTN_main.SetGeomScreen(c,m);
    c.A0 = 128;
    c.A1 = 96;
    c.RA = 0x801C72B8;
    SoTN_main.SetGeomOffset(c,m);
    c.A0 = 0x80180000;
    c.A0 += 7432;
    c.A1 = c.S2;
    c.RA = 0x801C72C8;
    SoTN_main.RotMatrix(c,m);
    c.A0 = c.S2;
    c.RA = 0x801C72D0;
    SoTN_main.SetRotMatrix(c,m);
    // S4 walks 8-byte pass entries at 0x80180000+7408, each holding a row-table pointer at +0, a
    // signed halfword at +4 used as translation Y, and a halfword at +6 copied into records at
    // +38. S3 tracks S4+4, and S2 walks entity+134 in steps of 8 to read the counters raised
    // above. T9 is the pass index, S7 = 0x80000 the shading base, S6 = 8 the rejection marker, and
    // T5 the current list node.
    c.S4 = 0x80180000;
    c.S4 += 7408;
    c.S2 = (uint)((uint)c.S1 + 134);
    c.T9 = 0;
    c.S7 = 0x80000;
    c.S6 = 8;
    c.S3 = (uint)((uint)c.S4 + 4);
    c.T5 = a.ReadU32(c.S1 + 124);
    while (true) {
        Interrupts.Poll(c,m);
        // When the halfword at entity+48 is nonzero, only passes 0 and 1 run.
        c.V0 = a.ReadU16(c.S1 + 48);
        if (c.V0 != 0) {
            c.V0 = 2;
            if (c.T9 == c.V0) {
                break;
            }
        }
        // T7 is entity+2 plus the pass counter, reduced to a remainder of 2048 that keeps the sign
        // of the sum; the +2047 bias makes the shift truncate toward zero. For example, 2500 gives
        // 452 and -100 stays -100.
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
        c.V0 = (uint)(short)a.ReadU16(c.S2);
        c.T7 = (uint)((uint)c.V1 + (uint)c.V0);
        if ((int)c.T7 >= 0) {
            c.V0 = c.T7;
        } else {
            c.V0 = c.T7;
            c.V0 = (uint)((uint)c.T7 + 2047);
        }
        c.V0 = (uint)((int)c.V0 >> 11);
        c.V0 = c.V0 << 11;
        c.T7 = (uint)((uint)c.T7 - (uint)c.V0);
        c.T0 = (uint)(short)a.ReadU16(c.S3);
        c.FP = a.ReadU16((uint)((uint)c.S3 + 2));
        // GTE control register 6 is translation Y.
        Gte.WriteControl(6, c.T0, 0x801C733C);
        c.T8 = 0;
        // Each pass of this loop draws one row. T8 is the row number; it rises only when a row
        // ends, and rows stop once T8 reaches 8.
        do {
            Interrupts.Poll(c,m);
            // T2 is zero-extended, so the negative branch never runs. Its low byte sets
            // translation Z = 256*T8 + 448 - (T2 & 255); row 0 with T2 = 0x0530 gives 448 - 48 =
            // 400. Its high byte plus T8, modulo 8, picks which 8-byte row of the pass's table is
            // read; in the same example that is row 5.
            c.T2 = a.ReadU16((uint)((uint)c.S2 + 4));
            c.V0 = c.T8 << 8;
            c.T0 = (uint)((uint)c.V0 + 448);
            if ((int)c.T2 >= 0) {
                c.V1 = c.T2;
            } else {
                c.V1 = c.T2;
                c.V1 = (uint)((uint)c.T2 + 255);
            }
            c.V1 = (uint)((int)c.V1 >> 8);
            c.V0 = c.V1 << 8;
            c.V0 = (uint)((uint)c.T2 - (uint)c.V0);
            c.T0 = (uint)((uint)c.T0 - (uint)c.V0);
            Gte.WriteControl(7, c.T0, 0x801C736C);
            c.V1 = (uint)((uint)c.T8 + (uint)c.V1);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = (uint)((uint)c.V1 + 7);
            }
            c.T2 = (uint)((int)c.V0 >> 3);
            c.V0 = c.T2 << 3;
            c.T2 = (uint)((uint)c.V1 - (uint)c.V0);
            // With d = Z - 448, the six shade bytes are (0x80000 - k*d) >> 12 for k = 160, 176 and
            // 128, with 0xA000, 0xB000 and 0x8000 also subtracted in the second word. At d = 0 the
            // first word gets 128, 128, 128 and the second 118, 117, 120; larger d lowers them.
            c.T0 = (uint)((uint)c.T0 - 448);
            c.V0 = c.T0 << 2;
            c.V0 = (uint)((uint)c.V0 + (uint)c.T0);
            c.V0 = c.V0 << 5;
            c.T1 = (uint)((uint)c.S7 - (uint)c.V0);
            c.A0 = 0xFFFF0000;
            c.A0 = c.A0 | 0x6000;
            c.A3 = (uint)((int)c.T1 >> 12);
            c.A0 = (uint)((uint)c.T1 + (uint)c.A0);
            c.V0 = c.T0 << 1;
            c.V0 = (uint)((uint)c.V0 + (uint)c.T0);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)((uint)c.V0 - (uint)c.T0);
            c.V0 = c.V0 << 4;
            c.T1 = (uint)((uint)c.S7 - (uint)c.V0);
            c.V1 = 0xFFFF0000;
            c.V1 = c.V1 | 0x5000;
            c.A1 = (uint)((int)c.T1 >> 12);
            c.V1 = (uint)((uint)c.T1 + (uint)c.V1);
            c.V0 = c.T0 << 7;
            c.T1 = (uint)((uint)c.S7 - (uint)c.V0);
            // T6 is the tile's X translation and starts at T7. T3 is the column 0..7 and T4 the
            // step: -1 while scanning left, +1 after turning right. T2 now points at the chosen
            // row of eight tile numbers.
            c.T6 = c.T7;
            c.T3 = 0;
            c.T4 = 0xFFFFFFFF;
            c.A0 = (uint)((int)c.A0 >> 12);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.A2 = a.ReadU32(c.S4);
            c.V0 = (uint)((int)c.T1 >> 12);
            a.WriteU8((uint)((uint)c.S0 + 2), (byte)c.V0);
            c.V0 = 0xFFFF8000;
            c.V0 = (uint)((uint)c.T1 + (uint)c.V0);
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU8((uint)((uint)c.S0 + 6), (byte)c.V0);
            c.V0 = c.T2 << 3;
            a.WriteU8(c.S0, (byte)c.A3);
            a.WriteU8((uint)((uint)c.S0 + 4), (byte)c.A0);
            a.WriteU8((uint)((uint)c.S0 + 1), (byte)c.A1);
            a.WriteU8((uint)((uint)c.S0 + 5), (byte)c.V1);
            c.T2 = (uint)((uint)c.V0 + (uint)c.A2);
            bool restart;
            do {
                restart = false;
                Interrupts.Poll(c,m);
                // The first step turns T3 = 0 into -1, masked to column 7, with X = T7 - 256, so
                // the leftward scan begins one tile left of the start. Columns wrap modulo 8.
                c.T3 = (uint)((uint)c.T3 + (uint)c.T4);
                while (true) {
                    Interrupts.Poll(c,m);
                    c.T3 = c.T3 & 7;
                    c.V0 = (uint)((uint)c.T2 + (uint)c.T3);
                    c.T0 = a.ReadU8(c.V0);
                    c.V0 = c.T4 << 8;
                    // Tile number 0 is empty: X still moves one tile (256 units) and the next
                    // column is read.
                    if (c.T0 == 0) {
                        c.T6 = (uint)((uint)c.T6 + (uint)c.V0);
                        restart = true;
                        break;
                    }
                    c.T6 = (uint)((uint)c.T6 + (uint)c.V0);
                    // Translation X is set to T6. The single vertex at S5+24 is projected first,
                    // then the three at S5+0..20.
                    Gte.WriteControl(5, c.T6, 0x801C7444);
                    c.V0 = (uint)((uint)c.S5 + 24);
                    {
                        uint gteArg = a.ReadU32(c.V0);
                        Gte.Write(0, gteArg);
                    }
                    {
                        uint gteArg = a.ReadU32((uint)((uint)c.V0 + 4));
                        Gte.Write(1, gteArg);
                    }
                    Gte.Rtps(12, false);
                    c.V1 = 0x1F800000;
                    c.V1 = c.V1 | 0x20;
                    // A0 = 52*tile and V1 = 0x1F800020 + A0 is that tile's template record. The
                    // At-based offsets below are record offsets plus 32, so +82 is record+50 and
                    // +76/+78 are the X/Y halves stored at record+44.
                    c.V0 = c.T0 << 1;
                    c.V0 = (uint)((uint)c.V0 + (uint)c.T0);
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)((uint)c.V0 + (uint)c.T0);
                    c.A0 = c.V0 << 2;
                    c.V0 = 4;
                    c.V1 = (uint)((uint)c.A0 + (uint)c.V1);
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    // Record+50 is set to 4 before the edge tests; any rejection below overwrites
                    // it with 8.
                    a.WriteU16((uint)((uint)c.At + 82), (ushort)c.V0);
                    c.V0 = (uint)((uint)c.V1 + 44);
                    {
                        uint gteResult = Gte.Read(14);
                        a.WriteU32(c.V0, gteResult);
                    }
                    {
                        uint gteArg = a.ReadU32(c.S5);
                        Gte.Write(0, gteArg);
                    }
                    {
                        uint gteArg = a.ReadU32((uint)((uint)c.S5 + 4));
                        Gte.Write(1, gteArg);
                    }
                    {
                        uint gteArg = a.ReadU32((uint)((uint)c.S5 + 8));
                        Gte.Write(2, gteArg);
                    }
                    {
                        uint gteArg = a.ReadU32((uint)((uint)c.S5 + 12));
                        Gte.Write(3, gteArg);
                    }
                    {
                        uint gteArg = a.ReadU32((uint)((uint)c.S5 + 16));
                        Gte.Write(4, gteArg);
                    }
                    {
                        uint gteArg = a.ReadU32((uint)((uint)c.S5 + 20));
                        Gte.Write(5, gteArg);
                    }
                    Gte.Rtpt(12, false);
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    c.V0 = (uint)(short)a.ReadU16((uint)((uint)c.At + 78));
                    // A negative Y for the single vertex ends the row: the record is marked 8, T8
                    // advances, and control falls out to the row test.
                    if ((int)c.V0 < 0) {
                        c.At = 0x1F800000;
                        c.At = (uint)((uint)c.A0 + (uint)c.At);
                        a.WriteU16((uint)((uint)c.At + 82), (ushort)c.S6);
                        c.T8 = (uint)((uint)c.T8 + 1);
                        break;
                    }
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    c.V0 = (uint)(short)a.ReadU16((uint)((uint)c.At + 76));
                    // A negative X while scanning right skips the tile and the scan continues.
                    // Scanning left, the scan turns: T4 becomes +1, X resets to T7-256 and T3 to
                    // 7, so the restart step lands on column 0 at X = T7.
                    if ((int)c.V0 < 0) {
                        c.At = 0x1F800000;
                        c.At = (uint)((uint)c.A0 + (uint)c.At);
                        a.WriteU16((uint)((uint)c.At + 82), (ushort)c.S6);
                        if ((int)c.T4 >= 0) {
                            c.T3 = (uint)((uint)c.T3 + (uint)c.T4);
                            continue;
                        }
                        c.T3 = (uint)((uint)c.T3 + (uint)c.T4);
                        c.T4 = (uint)((uint)c.T4 + 2);
                        c.T6 = (uint)((uint)c.T7 - 256);
                        c.T3 = 7;
                        restart = true;
                        break;
                    }
                    // Fills the record: shade word 0 goes to +4 and +16, word 1 to +28 and +40,
                    // and the pass's halfword FP to +38. The three RTPT screen positions go to +8,
                    // +20 and +32.
                    c.V0 = a.ReadU32(c.S0);
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    a.WriteU32((uint)((uint)c.At + 48), c.V0);
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    a.WriteU32((uint)((uint)c.At + 36), c.V0);
                    c.V0 = a.ReadU32((uint)((uint)c.S0 + 4));
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    a.WriteU16((uint)((uint)c.At + 70), (ushort)c.FP);
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    a.WriteU32((uint)((uint)c.At + 72), c.V0);
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    a.WriteU32((uint)((uint)c.At + 60), c.V0);
                    {
                        uint gteResult = Gte.Read(12);
                        a.WriteU32((uint)((uint)c.V1 + 8), gteResult);
                    }
                    {
                        uint gteResult = Gte.Read(13);
                        a.WriteU32((uint)((uint)c.V1 + 20), gteResult);
                    }
                    {
                        uint gteResult = Gte.Read(14);
                        a.WriteU32((uint)((uint)c.V1 + 32), gteResult);
                    }
                    c.At = 0x1F800000;
                    c.At = (uint)((uint)c.A0 + (uint)c.At);
                    // An X of 257 or more for the third projected vertex (record+32) is past the
                    // right edge. Scanning right, this ends the row like the Y test; scanning
                    // left, the tile is just skipped.
                    c.V0 = (uint)(short)a.ReadU16((uint)((uint)c.At + 64));
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A3 = c.T5;
                    } else {
                        c.A3 = c.T5;
                        c.At = 0x1F800000;
                        c.At = (uint)((uint)c.A0 + (uint)c.At);
                        a.WriteU16((uint)((uint)c.At + 82), (ushort)c.S6);
                        if ((int)c.T4 > 0) {
                            c.T3 = (uint)((uint)c.T3 + (uint)c.T4);
                            c.T8 = (uint)((uint)c.T8 + 1);
                            break;
                        }
                        c.T3 = (uint)((uint)c.T3 + (uint)c.T4);
                        continue;
                    }
                    // For a visible tile, T0 saves the node's next pointer and 52 bytes of the
                    // record are copied into the node (three 16-byte blocks, then one word). The
                    // saved pointer is then written back over the node's first word so the list
                    // stays linked.
                    c.T0 = a.ReadU32(c.T5);
                    c.A2 = c.V1;
                    c.T1 = (uint)((uint)c.A2 + 48);
                    while (true) {
                        Interrupts.Poll(c,m);
                        c.V0 = a.ReadU32(c.A2);
                        c.V1 = a.ReadU32((uint)((uint)c.A2 + 4));
                        c.A0 = a.ReadU32((uint)((uint)c.A2 + 8));
                        c.A1 = a.ReadU32((uint)((uint)c.A2 + 12));
                        a.WriteU32(c.A3, c.V0);
                        a.WriteU32((uint)((uint)c.A3 + 4), c.V1);
                        a.WriteU32((uint)((uint)c.A3 + 8), c.A0);
                        a.WriteU32((uint)((uint)c.A3 + 12), c.A1);
                        c.A2 = (uint)((uint)c.A2 + 16);
                        if (c.A2 == c.T1) {
                            break;
                        }
                        c.A3 = (uint)((uint)c.A3 + 16);
                    }
                    c.A3 = (uint)((uint)c.A3 + 16);
                    c.V0 = a.ReadU32(c.A2);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.T5, c.T0);
                    c.T5 = c.T0;
                    // A null next pointer means every node is used, so the function returns at
                    // once and the remaining tiles go undrawn.
                    if (c.T5 == 0) {
                        c.T3 = (uint)((uint)c.T3 + (uint)c.T4);
                        RestoreFrame();
                        return;
                    }
                    c.T3 = (uint)((uint)c.T3 + (uint)c.T4);
                }
            } while (restart);
            c.V0 = (uint)((int)c.T8 < 8 ? 1 : 0);
        } while (c.V0 != 0);
        // Moves to the next pass: the table entry, its +4 halves and the entity counters all
        // advance by 8.
        c.T9 = (uint)((uint)c.T9 + 1);
        c.S3 = (uint)((uint)c.S3 + 8);
        c.S4 = (uint)((uint)c.S4 + 8);
        c.V0 = (uint)((int)c.T9 < 3 ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = (uint)((uint)c.S2 + 8);
            break;
        }
        c.S2 = (uint)((uint)c.S2 + 8);
    }
    // Nodes not filled this call get 8 at +50, the same value rejected tiles receive, so none
    // keeps a 4 copied on an earlier call.
    if (c.T5 == 0) {
        c.V0 = 8;
    } else {
        c.V0 = 8;
        do {
            Interrupts.Poll(c,m);
            a.WriteU16((uint)((uint)c.T5 + 50), (ushort)c.V0);
            c.T5 = a.ReadU32(c.T5);
        } while (c.T5 != 0);
    }
    RestoreFrame();

    // Shared epilogue for all three exits: it reloads the ten saved registers and pops the 56-byte
    // frame.
    void RestoreFrame() {
        c.RA = a.ReadU32(c.SP + 52);
        c.FP = a.ReadU32(c.SP + 48);
        c.S7 = a.ReadU32(c.SP + 44);
        c.S6 = a.ReadU32(c.SP + 40);
        c.S5 = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = (uint)((uint)c.SP + 56);
    }
}
}
}
