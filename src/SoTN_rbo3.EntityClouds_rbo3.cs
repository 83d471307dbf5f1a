/*
 * Runs one per-frame update for the entity whose pointer arrives in A0 and is kept in S1. On the
 * first call, chosen by a zero halfword at +44, it sets the entity up and asks a routine reached
 * through a function pointer for a signed 16-bit index, destroying the entity if it gets -1.
 * Otherwise it ties the entity to a linked list of 52-byte nodes in a fixed table. Each surviving
 * call then steps five entity words, rebuilds seven template slots and four vertices in scratch
 * memory, and sets the projection and rotation. It then scans three layers of eight rows of an
 * 8-column byte map, projecting each nonzero cell through the GTE and copying accepted cells'
 * slots into successive list nodes. Saved registers and SP are restored on every exit, the destroy
 * path included.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rbo3
{
    /// <summary>
    /// Works purely on register state in c and memory in m. m must be a PSMemory, because the cast
    /// on entry throws InvalidCastException for any other implementation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityClouds_rbo3(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        // Reserves a 56-byte frame and saves RA, FP and S0 to S7 at offsets 16 to 52, so the
        // caller sees them unchanged whichever path is taken.
        c.SP = c.SP - 56;
        // S1 must be saved before the next line overwrites it with the entity pointer; swapping
        // the two lines would save the pointer instead of the caller's value.
        mm.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mm.WriteU32(c.SP + 52, c.RA);
        mm.WriteU32(c.SP + 48, c.FP);
        mm.WriteU32(c.SP + 44, c.S7);
        mm.WriteU32(c.SP + 40, c.S6);
        mm.WriteU32(c.SP + 36, c.S5);
        mm.WriteU32(c.SP + 32, c.S4);
        mm.WriteU32(c.SP + 28, c.S3);
        mm.WriteU32(c.SP + 24, c.S2);
        mm.WriteU32(c.SP + 16, c.S0);
        // destroyed skips all later work after DestroyEntity; listEnded unwinds the nested loops
        // as soon as the node list runs out.
        bool destroyed = false;
        bool listEnded = false;
        // A zero halfword at entity +44 selects the one-time setup branch; any nonzero value goes
        // straight to the per-frame work.
        c.V0 = mm.ReadU16(c.S1 + 44);
        if (c.V0 != 0u)
        {
            // S2 holds the scratch address that later receives the rotation matrix, and both
            // branches load the same value.
            c.S2 = 528482304;
        }
        else
        {
            c.S2 = 528482304;
            // Setup call, with a fixed table address in A0.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1092;
            c.RA = (uint)(2149184328);
            InitializeEntity_rbo3(c, m);
            // Calls through a function pointer read from a fixed memory word, with A0 = 4 and A1 =
            // 96, and uses the V0 it returns as an index.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mm.ReadU32(c.V0 - 14368);
            c.A1 = 96;
            c.RA = (uint)(2149184352);
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result: 0xFFFF becomes -1 (failure), while
            // 0x0005 stays 5.
            c.V0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S1;
                c.RA = (uint)(2149184380);
                // On failure the entity is destroyed, and the flag skips everything up to the
                // register restore.
                DestroyEntity_rbo3(c, m);
                destroyed = true;
            }
            if (!destroyed)
            {
                // Multiplies the index by 52 with shifts. For index 3, V0 goes 6, 9, 36, 39, 156.
                // Adding the table base gives the head of a list of 52-byte nodes, each linking to
                // the next through its word 0.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.T5 = c.V0 + c.V1;
                c.V0 = mm.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                // Stores the index at +100 and the list head at +124; the head is reloaded from
                // +124 on every later frame.
                mm.WriteU32(c.S1 + 100, c.A0);
                mm.WriteU32(c.S1 + 124, c.T5);
                // Sets bit 23 (0x800000) in the flags word at +52; the write happens whether or
                // not the list is empty.
                c.V0 = c.V0 | c.V1;
                // The stamping loop below writes before it tests the link, so it only runs for a
                // non-zero head.
                if (c.T5 == 0u)
                {
                    mm.WriteU32(c.S1 + 52, c.V0);
                }
                else
                {
                    mm.WriteU32(c.S1 + 52, c.V0);
                    c.A0 = 15;
                    c.V1 = 192;
                    c.V0 = 8;
                    // Stamps each node with 15 at +26, 192 at +14 and 8 at +50, the same defaults
                    // the template slots get below, until a zero link ends the list.
                    while(true)
                    {
                        Interrupts.Poll(c, m);
                        mm.WriteU16(c.T5 + 26, (ushort)c.A0);
                        mm.WriteU16(c.T5 + 14, (ushort)c.V1);
                        mm.WriteU16(c.T5 + 50, (ushort)c.V0);
                        c.T5 = mm.ReadU32(c.T5);
                        if (c.T5 == 0u)
                        {
                            break;
                        }
                    }
                }
                c.S2 = 528482304;
            }
        }
        if (!destroyed)
        {
            // Sets up the slot rebuild: T0 and A3 (T0 + 6) walk a table of 8-byte entries
            // together, T9 counts slots, and A2 starts 48 bytes into slot 0, which sits 32 bytes
            // into scratch.
            c.T0 = 2149056512;
            c.T0 = c.T0 + 4828;
            c.T9 = 0;
            c.T2 = 15;
            c.T1 = 192;
            c.A3 = c.T0 + 6;
            c.A2 = 528482304;
            c.A2 = c.A2 | 80;
            c.V1 = 65536;
            c.A1 = 327680;
            // Adds fixed steps each frame: 0x10000 to +132, 0x20000 to +140, 0x50000 to +136 and
            // +152, and 0x30000 to +144, as wrapping 32-bit sums. The main loop later reads
            // halfwords two bytes into these words.
            c.V0 = mm.ReadU32(c.S1 + 132);
            c.A0 = mm.ReadU32(c.S1 + 148);
            c.V0 = c.V0 + c.V1;
            mm.WriteU32(c.S1 + 132, c.V0);
            c.V0 = mm.ReadU32(c.S1 + 140);
            c.V1 = 131072;
            mm.WriteU32(c.S1 + 148, c.A0);
            c.A0 = 196608;
            c.V0 = c.V0 + c.V1;
            mm.WriteU32(c.S1 + 140, c.V0);
            c.V0 = mm.ReadU32(c.S1 + 136);
            c.V1 = mm.ReadU32(c.S1 + 152);
            c.V0 = c.V0 + c.A1;
            mm.WriteU32(c.S1 + 136, c.V0);
            c.V0 = mm.ReadU32(c.S1 + 144);
            c.V1 = c.V1 + c.A1;
            mm.WriteU32(c.S1 + 152, c.V1);
            c.V1 = 16;
            c.V0 = c.V0 + c.A0;
            c.A0 = 32;
            mm.WriteU32(c.S1 + 144, c.V0);
            c.V0 = 96;
            // Stores 32, 16 and 96 into two runs of three consecutive bytes at fixed addresses.
            c.At = 2147745792;
            mm.WriteU8(c.At - 13531, (byte)c.A0);
            c.At = 2147745792;
            mm.WriteU8(c.At - 13530, (byte)c.V1);
            c.At = 2147745792;
            mm.WriteU8(c.At - 13529, (byte)c.V0);
            c.At = 2147811328;
            mm.WriteU8(c.At + 17177, (byte)c.A0);
            c.At = 2147811328;
            mm.WriteU8(c.At + 17178, (byte)c.V1);
            c.At = 2147811328;
            mm.WriteU8(c.At + 17179, (byte)c.V0);
            // Each pass copies one table entry's four halfwords to slot offsets 12, 24, 36 and 48,
            // and sets 192 at +14 and 15 at +26. The test stops after the seventh slot (slots 0 to
            // 6), before A2 moves on.
            while(true)
            {
                Interrupts.Poll(c, m);
                mm.WriteU16(c.A2 - 22, (ushort)c.T2);
                mm.WriteU16(c.A2 - 34, (ushort)c.T1);
                c.V0 = mm.ReadU16(c.T0);
                mm.WriteU16(c.A2 - 36, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.A3 - 4);
                c.T0 = c.T0 + 8;
                mm.WriteU16(c.A2 - 24, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.A3 - 2);
                c.T9 = c.T9 + 1;
                mm.WriteU16(c.A2 - 12, (ushort)c.V0);
                c.V0 = mm.ReadU16(c.A3);
                c.A3 = c.A3 + 8;
                mm.WriteU16(c.A2, (ushort)c.V0);
                c.V0 = ((int)c.T9 < 7) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 52;
            }
            c.A2 = c.A2 + 52;
            // Copies four 8-byte entries from a fixed table into scratch at S5 (offsets 480, 488,
            // 496, 504). Each word uses a left/right partial load and store pair, so neither
            // address needs 4-byte alignment. The first three entries are the RTPT vertices and
            // the fourth is the RTPS point.
            c.S5 = 528482304;
            c.S5 = c.S5 | 480;
            c.A1 = 2149056512;
            c.A1 = c.A1 + 4884;
            c.V0 = mm.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mm.ReadWordRight(c.V0, c.A1);
            c.V1 = mm.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mm.ReadWordRight(c.V1, c.A1 + 4);
            mm.WriteWordLeft(c.S5 + 3, c.V0);
            mm.WriteWordRight(c.S5, c.V0);
            mm.WriteWordLeft(c.S5 + 7, c.V1);
            mm.WriteWordRight(c.S5 + 4, c.V1);
            c.A1 = 2149056512;
            c.A1 = c.A1 + 4892;
            c.A0 = 528482304;
            c.A0 = c.A0 | 488;
            c.V0 = mm.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mm.ReadWordRight(c.V0, c.A1);
            c.V1 = mm.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mm.ReadWordRight(c.V1, c.A1 + 4);
            mm.WriteWordLeft(c.A0 + 3, c.V0);
            mm.WriteWordRight(c.A0, c.V0);
            mm.WriteWordLeft(c.A0 + 7, c.V1);
            mm.WriteWordRight(c.A0 + 4, c.V1);
            c.A1 = 2149056512;
            c.A1 = c.A1 + 4900;
            c.A0 = 528482304;
            c.A0 = c.A0 | 496;
            c.V0 = mm.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mm.ReadWordRight(c.V0, c.A1);
            c.V1 = mm.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mm.ReadWordRight(c.V1, c.A1 + 4);
            mm.WriteWordLeft(c.A0 + 3, c.V0);
            mm.WriteWordRight(c.A0, c.V0);
            mm.WriteWordLeft(c.A0 + 7, c.V1);
            mm.WriteWordRight(c.A0 + 4, c.V1);
            c.A1 = 2149056512;
            c.A1 = c.A1 + 4908;
            c.A0 = 528482304;
            c.A0 = c.A0 | 504;
            c.V0 = mm.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mm.ReadWordRight(c.V0, c.A1);
            c.V1 = mm.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = mm.ReadWordRight(c.V1, c.A1 + 4);
            mm.WriteWordLeft(c.A0 + 3, c.V0);
            mm.WriteWordRight(c.A0, c.V0);
            mm.WriteWordLeft(c.A0 + 7, c.V1);
            mm.WriteWordRight(c.A0 + 4, c.V1);
            // S0 points at two scratch words whose low three bytes are refilled per row; byte 3 of
            // each is fixed at 4 here.
            c.S0 = 528482304;
            c.S0 = c.S0 | 704;
            c.V0 = 4;
            c.At = 528482304;
            mm.WriteU8(c.At + 707, (byte)c.V0);
            c.At = 528482304;
            mm.WriteU8(c.At + 711, (byte)c.V0);
            // Sets the projection before any GTE use: distance 256 and offset (128, 96). RotMatrix
            // then builds a matrix from the vector at a fixed table address into scratch at S2,
            // and SetRotMatrix loads it.
            c.A0 = 256;
            c.RA = (uint)(2149184960);
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 128;
            c.A1 = 96;
            c.RA = (uint)(2149184972);
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 5132;
            c.A1 = c.S2;
            c.RA = (uint)(2149184988);
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S2;
            c.RA = (uint)(2149184996);
            SoTN_main.SetRotMatrix(c, m);
            // T9 counts three layers. S4 and S3 (S4 + 4) walk two 8-byte-stride table columns, and
            // S2 walks entity halfwords from +134 in steps of 8. S7 = 0x80000 is the ramp base and
            // S6 = 8 the reject mark. T5 is the list cursor that each accepted cell advances.
            c.S4 = 2149056512;
            c.S4 = c.S4 + 5108;
            c.S2 = c.S1 + 134;
            c.T9 = 0;
            c.S7 = 524288;
            c.S6 = 8;
            c.S3 = c.S4 + 4;
            c.T5 = mm.ReadU32(c.S1 + 124);
            while(true)
            {
                Interrupts.Poll(c, m);
                // The layer start T7 is entity halfword +2 plus the layer's halfword, reduced by a
                // truncating remainder of 2048. A sum of 2100 gives 52; a sum of -100 gives (-100
                // + 2047) >> 11 = 0, so T7 stays -100 and keeps the sign.
                c.V1 = (uint)(short)(mm.ReadU16(c.S1 + 2));
                c.V0 = (uint)(short)(mm.ReadU16(c.S2));
                c.T7 = c.V1 + c.V0;
                if ((int)c.T7 >= 0)
                {
                    c.V0 = c.T7;
                }
                else
                {
                    c.V0 = c.T7;
                    c.V0 = c.T7 + 2047;
                }
                c.V0 = (uint)((int)c.V0 >> 11);
                c.V0 = (uint)(c.V0 << 11);
                c.T7 = c.T7 - c.V0;
                // The layer's signed halfword goes to GTE control register 6 for the whole layer.
                // FP takes the unsigned halfword after it and is later stored at +38 of each
                // accepted slot.
                c.T0 = (uint)(short)(mm.ReadU16(c.S3));
                c.FP = mm.ReadU16(c.S3 + 2);
                Gte.WriteControl(6, c.T0, (uint)(2149185076));
                c.T8 = 0;
                do
                {
                    Interrupts.Poll(c, m);
                    // Splits the layer's second halfword into T2/256 and T2%256. Control register
                    // 7 gets T8*256 + 448 - T2%256, and the map row is (T8 + T2/256) mod 8. With
                    // T8 = 2 and T2 = 0x0305 that gives 512 + 448 - 5 = 955 and row 5.
                    c.T2 = mm.ReadU16(c.S2 + 4);
                    c.V0 = (uint)(c.T8 << 8);
                    c.T0 = c.V0 + 448;
                    if ((int)c.T2 >= 0)
                    {
                        c.V1 = c.T2;
                    }
                    else
                    {
                        c.V1 = c.T2;
                        c.V1 = c.T2 + 255;
                    }
                    c.V1 = (uint)((int)c.V1 >> 8);
                    c.V0 = (uint)(c.V1 << 8);
                    c.V0 = c.T2 - c.V0;
                    c.T0 = c.T0 - c.V0;
                    Gte.WriteControl(7, c.T0, (uint)(2149185124));
                    c.V1 = c.T8 + c.V1;
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 7;
                    }
                    c.T2 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.T2 << 3;
                    c.T2 = c.V1 - c.V0;
                    // With d = T8*256 - T2%256, bytes 0 to 2 at S0 get (0x80000 - 160d, -176d,
                    // -128d) >> 12. Bytes 4 to 6 get the same values less 40960, 45056 and 32768
                    // before the shift, that is 10, 11 and 8 lower. With d = 0, the bytes are
                    // 128,128,128 and 118,117,120.
                    c.T0 = c.T0 - 448;
                    c.V0 = c.T0 << 2;
                    c.V0 = c.V0 + c.T0;
                    c.V0 = c.V0 << 5;
                    c.T1 = c.S7 - c.V0;
                    c.A0 = 4294901760;
                    c.A0 = c.A0 | 24576;
                    c.A3 = (uint)((int)c.T1 >> 12);
                    c.A0 = c.T1 + c.A0;
                    c.V0 = c.T0 << 1;
                    c.V0 = c.V0 + c.T0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.T0;
                    c.V0 = c.V0 << 4;
                    c.T1 = c.S7 - c.V0;
                    c.V1 = 4294901760;
                    c.V1 = c.V1 | 20480;
                    c.A1 = (uint)((int)c.T1 >> 12);
                    c.V1 = c.T1 + c.V1;
                    c.V0 = c.T0 << 7;
                    c.T1 = c.S7 - c.V0;
                    // T6 starts at T7, T3 at 0 and T4 at -1, so the first pass runs leftward. A2
                    // is the layer's byte-map pointer, and T2 becomes its row start, row*8 + A2.
                    c.T6 = c.T7;
                    c.T3 = 0;
                    c.T4 = 4294967295;
                    c.A0 = (uint)((int)c.A0 >> 12);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.A2 = mm.ReadU32(c.S4);
                    c.V0 = (uint)((int)c.T1 >> 12);
                    mm.WriteU8(c.S0 + 2, (byte)c.V0);
                    c.V0 = 4294934528;
                    c.V0 = c.T1 + c.V0;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    mm.WriteU8(c.S0 + 6, (byte)c.V0);
                    c.V0 = c.T2 << 3;
                    mm.WriteU8(c.S0, (byte)c.A3);
                    mm.WriteU8(c.S0 + 4, (byte)c.A0);
                    mm.WriteU8(c.S0 + 1, (byte)c.A1);
                    mm.WriteU8(c.S0 + 5, (byte)c.V1);
                    c.T2 = c.V0 + c.A2;
                    bool skipIncrement = false;
                    // Each entry steps T3 by T4 before the read, so the first cell read is column
                    // (0 - 1) & 7 = 7; a restart returns here to take the next column.
                    while(true)
                    {
                        Interrupts.Poll(c, m);
                        c.T3 = c.T3 + c.T4;
                        bool restart = false;
                        while(true)
                        {
                            Interrupts.Poll(c, m);
                            // The column wraps with & 7 while T6 keeps moving by ±256 per column,
                            // so the 8-byte row repeats along the strip. A zero byte only moves T6
                            // on.
                            c.T3 = c.T3 & 7;
                            c.V0 = c.T2 + c.T3;
                            c.T0 = mm.ReadU8(c.V0);
                            c.V0 = (uint)(c.T4 << 8);
                            if (c.T0 == 0u)
                            {
                                c.T6 = c.T6 + c.V0;
                                restart = true;
                                break;
                            }
                            c.T6 = c.T6 + c.V0;
                            // For a nonzero cell, RTPS projects the fourth vertex with T6 in
                            // control register 5, and the result goes to slot +44.
                            Gte.WriteControl(5, c.T6, (uint)(2149185340));
                            c.V0 = c.S5 + 24;
                            uint pivotXY = mm.ReadU32(c.V0);
                            Gte.Write(0, pivotXY);
                            uint pivotZ = mm.ReadU32(c.V0 + 4);
                            Gte.Write(1, pivotZ);
                            Gte.Rtps(12, false);
                            // A nonzero byte c picks the scratch slot at 32 + c*52: c = 2 gives A0
                            // = 104 and a slot at 136. Its +50 halfword is set to 4 now and to 8
                            // if the cell is rejected.
                            c.V1 = 528482304;
                            c.V1 = c.V1 | 32;
                            c.V0 = c.T0 << 1;
                            c.V0 = c.V0 + c.T0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.T0;
                            c.A0 = c.V0 << 2;
                            c.V0 = 4;
                            c.V1 = c.A0 + c.V1;
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            mm.WriteU16(c.At + 82, (ushort)c.V0);
                            c.V0 = c.V1 + 44;
                            uint projected = Gte.Read(14);
                            mm.WriteU32(c.V0, projected);
                            // RTPT projects the three vertices at S5; the results are stored to
                            // slot +8, +20 and +32 once the earlier tests pass.
                            uint vertex0XY = mm.ReadU32(c.S5);
                            Gte.Write(0, vertex0XY);
                            uint vertex0Z = mm.ReadU32(c.S5 + 4);
                            Gte.Write(1, vertex0Z);
                            uint vertex1XY = mm.ReadU32(c.S5 + 8);
                            Gte.Write(2, vertex1XY);
                            uint vertex1Z = mm.ReadU32(c.S5 + 12);
                            Gte.Write(3, vertex1Z);
                            uint vertex2XY = mm.ReadU32(c.S5 + 16);
                            Gte.Write(4, vertex2XY);
                            uint vertex2Z = mm.ReadU32(c.S5 + 20);
                            Gte.Write(5, vertex2Z);
                            Gte.Rtpt(12, false);
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            // A negative high half of the RTPS result (slot +46) marks the slot
                            // and abandons the row. The row is counted here, so skipIncrement
                            // stops it from being counted again.
                            c.V0 = (uint)(short)(mm.ReadU16(c.At + 78));
                            if ((int)c.V0 < 0)
                            {
                                c.At = 528482304;
                                c.At = c.A0 + c.At;
                                mm.WriteU16(c.At + 82, (ushort)c.S6);
                                c.T8 = c.T8 + 1;
                                skipIncrement = true;
                                break;
                            }
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            // A negative low half (slot +44) skips the column while scanning
                            // rightward. On the leftward pass it turns the scan: T4 becomes +1 and
                            // T3 becomes 7, so the next step lands on column 0, and T6 restarts at
                            // T7 - 256, which puts column 0 at T7.
                            c.V0 = (uint)(short)(mm.ReadU16(c.At + 76));
                            if ((int)c.V0 < 0)
                            {
                                c.At = 528482304;
                                c.At = c.A0 + c.At;
                                mm.WriteU16(c.At + 82, (ushort)c.S6);
                                if ((int)c.T4 >= 0)
                                {
                                    c.T3 = c.T3 + c.T4;
                                    continue;
                                }
                                c.T3 = c.T3 + c.T4;
                                c.T4 = c.T4 + 2;
                                c.T6 = c.T7 - 256;
                                c.T3 = 7;
                                restart = true;
                                break;
                            }
                            // For an accepted cell, the first S0 word goes to slot +4 and +16, the
                            // second to +28 and +40, and FP to +38.
                            c.V0 = mm.ReadU32(c.S0);
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            mm.WriteU32(c.At + 48, c.V0);
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            mm.WriteU32(c.At + 36, c.V0);
                            c.V0 = mm.ReadU32(c.S0 + 4);
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            mm.WriteU16(c.At + 70, (ushort)c.FP);
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            mm.WriteU32(c.At + 72, c.V0);
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            mm.WriteU32(c.At + 60, c.V0);
                            uint screen0 = Gte.Read(12);
                            mm.WriteU32(c.V1 + 8, screen0);
                            uint screen1 = Gte.Read(13);
                            mm.WriteU32(c.V1 + 20, screen1);
                            uint screen2 = Gte.Read(14);
                            mm.WriteU32(c.V1 + 32, screen2);
                            c.At = 528482304;
                            c.At = c.A0 + c.At;
                            // The low half of the third RTPT result (slot +32) must be below 257.
                            // Otherwise the slot is marked: a rightward pass ends the row, and a
                            // leftward pass just moves on a column.
                            c.V0 = (uint)(short)(mm.ReadU16(c.At + 64));
                            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.A3 = c.T5;
                            }
                            else
                            {
                                c.A3 = c.T5;
                                c.At = 528482304;
                                c.At = c.A0 + c.At;
                                mm.WriteU16(c.At + 82, (ushort)c.S6);
                                if ((int)c.T4 > 0)
                                {
                                    c.T3 = c.T3 + c.T4;
                                    break;
                                }
                                c.T3 = c.T3 + c.T4;
                                continue;
                            }
                            // Copies the 52-byte slot into the current node as three 16-byte
                            // blocks plus one word. The node's link word is saved in T0 first and
                            // written back, because the copy overwrites offset 0.
                            c.T0 = mm.ReadU32(c.T5);
                            c.A2 = c.V1;
                            c.T1 = c.A2 + 48;
                            while(true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = mm.ReadU32(c.A2);
                                c.V1 = mm.ReadU32(c.A2 + 4);
                                c.A0 = mm.ReadU32(c.A2 + 8);
                                c.A1 = mm.ReadU32(c.A2 + 12);
                                mm.WriteU32(c.A3, c.V0);
                                mm.WriteU32(c.A3 + 4, c.V1);
                                mm.WriteU32(c.A3 + 8, c.A0);
                                mm.WriteU32(c.A3 + 12, c.A1);
                                c.A2 = c.A2 + 16;
                                if (c.A2 == c.T1)
                                {
                                    break;
                                }
                                c.A3 = c.A3 + 16;
                            }
                            c.A3 = c.A3 + 16;
                            c.V0 = mm.ReadU32(c.A2);
                            mm.WriteU32(c.A3, c.V0);
                            // Advances the cursor to the saved link. A zero link stops the whole
                            // scan at once through listEnded.
                            mm.WriteU32(c.T5, c.T0);
                            c.T5 = c.T0;
                            if (c.T5 == 0u)
                            {
                                c.T3 = c.T3 + c.T4;
                                listEnded = true;
                                break;
                            }
                            c.T3 = c.T3 + c.T4;
                        }
                        if (!restart)
                        {
                            break;
                        }
                    }
                    if (listEnded)
                    {
                        break;
                    }
                    // A row is counted once, either here or at the negative-high-half reject,
                    // never both.
                    if (!skipIncrement)
                    {
                        c.T8 = c.T8 + 1;
                    }
                    c.V0 = ((int)c.T8 < 8) ? 1u : 0u;
                } while (c.V0 != 0);
                if (listEnded)
                {
                    break;
                }
                // Moves to the next layer: the two table pointers and the entity halfword pointer
                // each step 8 bytes, three layers in all.
                c.T9 = c.T9 + 1;
                c.S3 = c.S3 + 8;
                c.S4 = c.S4 + 8;
                c.V0 = ((int)c.T9 < 3) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 8;
            }
            // If the map runs out before the list, every remaining node gets the same mark 8 at
            // +50 that rejected slots get.
            if (!listEnded)
            {
                c.S2 = c.S2 + 8;
                if (c.T5 == 0u)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    while(true)
                    {
                        Interrupts.Poll(c, m);
                        mm.WriteU16(c.T5 + 50, (ushort)c.V0);
                        c.T5 = mm.ReadU32(c.T5);
                        if (c.T5 == 0u)
                        {
                            break;
                        }
                    }
                }
            }
        }
        // Restores the registers saved on entry and releases the 56-byte frame.
        c.RA = mm.ReadU32(c.SP + 52);
        c.FP = mm.ReadU32(c.SP + 48);
        c.S7 = mm.ReadU32(c.SP + 44);
        c.S6 = mm.ReadU32(c.SP + 40);
        c.S5 = mm.ReadU32(c.SP + 36);
        c.S4 = mm.ReadU32(c.SP + 32);
        c.S3 = mm.ReadU32(c.SP + 28);
        c.S2 = mm.ReadU32(c.SP + 24);
        c.S1 = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
    }
}
