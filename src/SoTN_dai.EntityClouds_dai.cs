/*
 * Both methods run guest routines on a shared register context `c` and guest memory `m`. Arguments
 * arrive in A0–A3 and on the guest stack, callee-saved registers are spilled to a guest stack
 * frame on entry and restored before return, and other routines are reached through static calls
 * or `Dispatcher.Call` with an address. EntityClouds_dai takes an entity pointer, links it to a
 * chain of 52-byte nodes on its setup pass, then on each call advances several entity fields,
 * builds 52-byte template records in a fixed work area, projects grids of cells through the GTE
 * and copies each accepted record into the next chain node. StainedGlassBlendPalette writes a
 * series of 16-entry, 15-bit colour rows that blend step by step from one source row toward a
 * single target colour, and uploads each row with LoadImage. The two methods share nothing but
 * guest memory.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai
{
    /// <summary>
    /// The entity pointer arrives in A0 and is kept in S1 throughout. Nothing is returned in
    /// registers; the results are writes to the entity, to the work area at 528482304, to two
    /// global byte triplets and to the node chain whose head is stored at entity+124.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityClouds_dai(CpuContext c, IMemory m)
    {
        // The unaligned word accessors used below belong to PSMemory, so any other IMemory makes
        // this cast throw InvalidCastException.
        PSMemory PS_M = (PSMemory)m;
        // The frame is 56 bytes: S0 at +16, S1..S7 at +20..+44, FP at +48 and RA at +52. The
        // epilogue at L2 reads the same slots back, so every exit has to pass through L2.
        c.SP = (uint)(c.SP - 56);
        PS_M.WriteU32((uint)(c.SP + 20), c.S1);
        // S1 is saved first so that it can hold the entity pointer for the rest of the routine.
        c.S1 = c.A0;
        PS_M.WriteU32((uint)(c.SP + 52), c.RA);
        PS_M.WriteU32((uint)(c.SP + 48), c.FP);
        PS_M.WriteU32((uint)(c.SP + 44), c.S7);
        PS_M.WriteU32((uint)(c.SP + 40), c.S6);
        PS_M.WriteU32((uint)(c.SP + 36), c.S5);
        PS_M.WriteU32((uint)(c.SP + 32), c.S4);
        PS_M.WriteU32((uint)(c.SP + 28), c.S3);
        PS_M.WriteU32((uint)(c.SP + 24), c.S2);
        PS_M.WriteU32((uint)(c.SP + 16), c.S0);
        // A zero halfword at entity+44 selects the setup branch. Any other value goes straight to
        // the per-call updates further down.
        c.V0 = PS_M.ReadU16((uint)(c.S1 + 44));
        if (c.V0 != 0)
        {
            c.S2 = 528482304u;
        }
        else
        {
            c.S2 = 528482304u;
            // InitializeEntity_dai receives a fixed guest address, the base plus 2408, in A0.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2408);
            c.RA = 2149419832u;
            InitializeEntity_dai(c, m);
            c.A0 = 4u;
            // Calls through a function pointer read from guest memory, with A0 = 4 and A1 = 96.
            // Only the low 16 bits of the returned V0 are used, sign-extended.
            c.V0 = 2147745792u;
            c.V0 = PS_M.ReadU32((uint)(c.V0 - 14368));
            c.A1 = 96u;
            c.RA = 2149419856u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            // A result of -1 (0xFFFF before sign extension) calls the routine at 2149356448 with
            // the entity in A0, and the method returns without touching the chain or the work
            // area.
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.S1;
                c.RA = 2149419884u;
                Dispatcher.Call(c, m, 2149356448u);
                goto L2;
            }
            // Multiplies the index i by 52 with shifts and adds ((2i+i)<<2 = 12i, +i = 13i, <<2 =
            // 52i) and adds the array base, so index 3 gives base + 156. The index is stored at
            // entity+100 and the node address at entity+124.
            c.V0 = c.A0 << 1;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652);
            c.T5 = (uint)(c.V0 + c.V1);
            c.V0 = PS_M.ReadU32((uint)(c.S1 + 52));
            c.V1 = 8388608u;
            PS_M.WriteU32((uint)(c.S1 + 100), c.A0);
            PS_M.WriteU32((uint)(c.S1 + 124), c.T5);
            // Sets bit 23 (0x800000) in the word at entity+52; both branches perform the write.
            c.V0 = c.V0 | c.V1;
            if (c.T5 == 0)
            {
                PS_M.WriteU32((uint)(c.S1 + 52), c.V0);
            }
            else
            {
                PS_M.WriteU32((uint)(c.S1 + 52), c.V0);
                // Walks the chain through the next pointer at node offset 0 until it reads zero,
                // writing 15 at +26, 192 at +14 and 8 at +50 of each node. A zero first node skips
                // the walk.
                c.A0 = 15;
                c.V1 = 192;
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    PS_M.WriteU16((uint)(c.T5 + 26), (ushort)(c.A0 & 0xFFFF));
                    PS_M.WriteU16((uint)(c.T5 + 14), (ushort)(c.V1 & 0xFFFF));
                    PS_M.WriteU16((uint)(c.T5 + 50), (ushort)(c.V0 & 0xFFFF));
                    c.T5 = PS_M.ReadU32((uint)(c.T5));
                } while (c.T5 != 0);
            }
            c.S2 = 528482304u;
        }
        // Per-call part, reached by both paths that do not return early. T0 walks a source table
        // of 8-byte entries from base+9260, A3 tracks T0+6, and A2 starts 80 bytes into the work
        // area at 528482304.
        c.T0 = 2149056512u;
        c.T0 = (uint)(c.T0 + 9260);
        c.T9 = 0;
        c.T2 = 15;
        c.T1 = 192;
        c.A3 = (uint)(c.T0 + 6);
        c.A2 = 528482304u;
        c.A2 = (uint)(c.A2 | 80);
        c.V1 = 65536u;
        c.A1 = 327680u;
        // Advances entity words by fixed amounts on every call, wrapping on overflow: +132 by
        // 0x10000, +140 by 0x20000, +136 and +152 by 0x50000, and +144 by 0x30000. The word at
        // +148 is read and written back unchanged. On little-endian PlayStation memory, the upper
        // halves at +134, +142, +150, +138, +146 and +154 therefore move by 1, 2, 0, 5, 3 and 5
        // per call, and the layer loop below reads exactly these halfwords.
        c.V0 = PS_M.ReadU32((uint)(c.S1 + 132));
        c.A0 = PS_M.ReadU32((uint)(c.S1 + 148));
        c.V0 = (uint)(c.V0 + c.V1);
        PS_M.WriteU32((uint)(c.S1 + 132), c.V0);
        c.V0 = PS_M.ReadU32((uint)(c.S1 + 140));
        c.V1 = 131072u;
        PS_M.WriteU32((uint)(c.S1 + 148), c.A0);
        c.A0 = 196608u;
        c.V0 = (uint)(c.V0 + c.V1);
        PS_M.WriteU32((uint)(c.S1 + 140), c.V0);
        c.V0 = PS_M.ReadU32((uint)(c.S1 + 136));
        c.V1 = PS_M.ReadU32((uint)(c.S1 + 152));
        c.V0 = (uint)(c.V0 + c.A1);
        PS_M.WriteU32((uint)(c.S1 + 136), c.V0);
        c.V0 = PS_M.ReadU32((uint)(c.S1 + 144));
        c.V1 = (uint)(c.V1 + c.A1);
        PS_M.WriteU32((uint)(c.S1 + 152), c.V1);
        c.V1 = 40;
        c.V0 = (uint)(c.V0 + c.A0);
        c.A0 = 48;
        PS_M.WriteU32((uint)(c.S1 + 144), c.V0);
        c.V0 = 64;
        // Stores the same byte triplet 48, 40, 64 at two fixed global addresses.
        c.At = 2147745792u;
        PS_M.WriteU8((uint)(c.At - 13531), (byte)(c.A0 & 0xFF));
        c.At = 2147745792u;
        PS_M.WriteU8((uint)(c.At - 13530), (byte)(c.V1 & 0xFF));
        c.At = 2147745792u;
        PS_M.WriteU8((uint)(c.At - 13529), (byte)(c.V0 & 0xFF));
        c.At = 2147811328u;
        PS_M.WriteU8((uint)(c.At + 17177), (byte)(c.A0 & 0xFF));
        c.At = 2147811328u;
        PS_M.WriteU8((uint)(c.At + 17178), (byte)(c.V1 & 0xFF));
        c.At = 2147811328u;
        PS_M.WriteU8((uint)(c.At + 17179), (byte)(c.V0 & 0xFF));
        // Runs seven iterations (T9 0..6). Each one fills template record k at work+32+52k with 15
        // at +26 and 192 at +14, and copies source halfwords 0, 2, 4 and 6 of entry k into +12,
        // +24, +36 and +48.
        while (true)
        {
            Interrupts.Poll(c, m);
            PS_M.WriteU16((uint)(c.A2 - 22), (ushort)(c.T2 & 0xFFFF));
            PS_M.WriteU16((uint)(c.A2 - 34), (ushort)(c.T1 & 0xFFFF));
            c.V0 = PS_M.ReadU16((uint)(c.T0));
            PS_M.WriteU16((uint)(c.A2 - 36), (ushort)(c.V0 & 0xFFFF));
            c.V0 = PS_M.ReadU16((uint)(c.A3 - 4));
            c.T0 = (uint)(c.T0 + 8);
            PS_M.WriteU16((uint)(c.A2 - 24), (ushort)(c.V0 & 0xFFFF));
            c.V0 = PS_M.ReadU16((uint)(c.A3 - 2));
            c.T9 = (uint)(c.T9 + 1);
            PS_M.WriteU16((uint)(c.A2 - 12), (ushort)(c.V0 & 0xFFFF));
            c.V0 = PS_M.ReadU16((uint)(c.A3));
            c.A3 = (uint)(c.A3 + 8);
            PS_M.WriteU16((uint)(c.A2), (ushort)(c.V0 & 0xFFFF));
            // The exit test comes before the A2 step, so the step is repeated once after the loop
            // to match.
            c.V0 = ((int)c.T9 < 7) ? 1u : 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.A2 = (uint)(c.A2 + 52);
        }
        c.A2 = (uint)(c.A2 + 52);
        // Copies four 8-byte blocks from base+9316, +9324, +9332 and +9340 to work+480, +488, +496
        // and +504. Each word is assembled with a left/right pair, so neither address needs 4-byte
        // alignment. Later, work+480..+500 feed RTPT as three vectors and work+504 feeds RTPS.
        c.S5 = 528482304u;
        c.S5 = (uint)(c.S5 | 480);
        c.A1 = 2149056512u;
        c.A1 = (uint)(c.A1 + 9316);
        c.V0 = PS_M.ReadWordLeft(c.V0, (uint)(c.A1 + 3));
        c.V0 = PS_M.ReadWordRight(c.V0, c.A1);
        c.V1 = PS_M.ReadWordLeft(c.V1, (uint)(c.A1 + 7));
        c.V1 = PS_M.ReadWordRight(c.V1, (uint)(c.A1 + 4));
        PS_M.WriteWordLeft((uint)(c.S5 + 3), c.V0);
        PS_M.WriteWordRight(c.S5, c.V0);
        PS_M.WriteWordLeft((uint)(c.S5 + 7), c.V1);
        PS_M.WriteWordRight((uint)(c.S5 + 4), c.V1);
        c.A1 = 2149056512u;
        c.A1 = (uint)(c.A1 + 9324);
        c.A0 = 528482304u;
        c.A0 = (uint)(c.A0 | 488);
        c.V0 = PS_M.ReadWordLeft(c.V0, (uint)(c.A1 + 3));
        c.V0 = PS_M.ReadWordRight(c.V0, c.A1);
        c.V1 = PS_M.ReadWordLeft(c.V1, (uint)(c.A1 + 7));
        c.V1 = PS_M.ReadWordRight(c.V1, (uint)(c.A1 + 4));
        PS_M.WriteWordLeft((uint)(c.A0 + 3), c.V0);
        PS_M.WriteWordRight(c.A0, c.V0);
        PS_M.WriteWordLeft((uint)(c.A0 + 7), c.V1);
        PS_M.WriteWordRight((uint)(c.A0 + 4), c.V1);
        c.A1 = 2149056512u;
        c.A1 = (uint)(c.A1 + 9332);
        c.A0 = 528482304u;
        c.A0 = (uint)(c.A0 | 496);
        c.V0 = PS_M.ReadWordLeft(c.V0, (uint)(c.A1 + 3));
        c.V0 = PS_M.ReadWordRight(c.V0, c.A1);
        c.V1 = PS_M.ReadWordLeft(c.V1, (uint)(c.A1 + 7));
        c.V1 = PS_M.ReadWordRight(c.V1, (uint)(c.A1 + 4));
        PS_M.WriteWordLeft((uint)(c.A0 + 3), c.V0);
        PS_M.WriteWordRight(c.A0, c.V0);
        PS_M.WriteWordLeft((uint)(c.A0 + 7), c.V1);
        PS_M.WriteWordRight((uint)(c.A0 + 4), c.V1);
        c.A1 = 2149056512u;
        c.A1 = (uint)(c.A1 + 9340);
        c.A0 = 528482304u;
        c.A0 = (uint)(c.A0 | 504);
        c.V0 = PS_M.ReadWordLeft(c.V0, (uint)(c.A1 + 3));
        c.V0 = PS_M.ReadWordRight(c.V0, c.A1);
        c.V1 = PS_M.ReadWordLeft(c.V1, (uint)(c.A1 + 7));
        c.V1 = PS_M.ReadWordRight(c.V1, (uint)(c.A1 + 4));
        PS_M.WriteWordLeft((uint)(c.A0 + 3), c.V0);
        PS_M.WriteWordRight(c.A0, c.V0);
        PS_M.WriteWordLeft((uint)(c.A0 + 7), c.V1);
        PS_M.WriteWordRight((uint)(c.A0 + 4), c.V1);
        // S0 points at work+704, two words whose first three bytes are recomputed for each row
        // below. Only their fourth bytes (+707 and +711) are set here, to 4.
        c.S0 = 528482304u;
        c.S0 = (uint)(c.S0 | 704);
        c.V0 = 4;
        c.At = 528482304u;
        PS_M.WriteU8((uint)(c.At + 707), (byte)(c.V0 & 0xFF));
        c.At = 528482304u;
        PS_M.WriteU8((uint)(c.At + 711), (byte)(c.V0 & 0xFF));
        // Prepares the GTE before any projection. SetGeomScreen gets 256 and SetGeomOffset gets
        // (128, 160). RotMatrix reads the vector at base+9564 and is given the work area start
        // (S2) as its output, and SetRotMatrix then loads from that same address.
        c.A0 = 256;
        c.RA = 2149420464u;
        SoTN_main.SetGeomScreen(c, m);
        c.A0 = 128;
        c.A1 = 160;
        c.RA = 2149420476u;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = 2149056512u;
        c.A0 = (uint)(c.A0 + 9564);
        c.A1 = c.S2;
        c.RA = 2149420492u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S2;
        c.RA = 2149420500u;
        SoTN_main.SetRotMatrix(c, m);
        // Outer loop over three layers (T9 0..2). S4 walks 8-byte entries at base+9540: word 0
        // points to a byte grid of 8 columns per row, +4 is a signed halfword for GTE control
        // register 6, and +6 is a halfword copied into every accepted record. S2 walks entity+134
        // in steps of 8. T5 resumes the node chain from entity+124.
        c.S4 = 2149056512u;
        c.S4 = (uint)(c.S4 + 9540);
        c.S2 = (uint)(c.S1 + 134);
        c.T9 = 0;
        c.S7 = 524288;
        c.S6 = 8;
        c.S3 = (uint)(c.S4 + 4);
        c.T5 = PS_M.ReadU32((uint)(c.S1 + 124));
        while (true)
        {
            Interrupts.Poll(c, m);
            // T7 is the entity halfword at +2 plus the layer's halfword, both sign-extended,
            // reduced to the remainder modulo 2048 with the sign of the dividend. Adding 2047
            // before the arithmetic shift makes the division truncate toward zero. For example,
            // 5000 gives 5000 - 4096 = 904, while -100 gives (-100+2047)>>11 = 0, so -100 stays as
            // it is.
            c.V1 = (uint)(short)PS_M.ReadU16((uint)(c.S1 + 2));
            c.V0 = (uint)(short)PS_M.ReadU16((uint)(c.S2));
            c.T7 = (uint)(c.V1 + c.V0);
            if ((int)c.T7 >= 0)
            {
                c.V0 = c.T7;
            }
            else
            {
                c.V0 = c.T7;
                c.V0 = (uint)(c.T7 + 2047);
            }
            c.V0 = (uint)((int)c.V0 >> 11);
            c.V0 = c.V0 << 11;
            c.T7 = (uint)(c.T7 - c.V0);
            c.T0 = (uint)(short)PS_M.ReadU16((uint)(c.S3));
            c.FP = PS_M.ReadU16((uint)(c.S3 + 2));
            Gte.WriteControl(6, c.T0, 2149420580u);
            // Inner loop over eight rows (T8 0..7). GTE control registers 5, 6 and 7 form the
            // translation vector, so each cell is projected with x from T6, y from the layer entry
            // and z from the row.
            c.T8 = 0;
            do
            {
                Interrupts.Poll(c, m);
                // The halfword is read unsigned and split into q = h>>8 and r = h&255. Control
                // register 7 gets T8*256 + 448 - r, so rows sit 256 apart and slide by r within a
                // step.
                c.T2 = PS_M.ReadU16((uint)(c.S2 + 4));
                c.V0 = c.T8 << 8;
                c.T0 = (uint)(c.V0 + 448);
                if ((int)c.T2 >= 0)
                {
                    c.V1 = c.T2;
                }
                else
                {
                    c.V1 = c.T2;
                    c.V1 = (uint)(c.T2 + 255);
                }
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.V1 << 8;
                c.V0 = (uint)(c.T2 - c.V0);
                c.T0 = (uint)(c.T0 - c.V0);
                Gte.WriteControl(7, c.T0, 2149420628u);
                // The grid row is (T8 + q) mod 8, so the 8-row pattern repeats as q grows.
                c.V1 = (uint)(c.T8 + c.V1);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = (uint)(c.V1 + 7);
                }
                c.T2 = (uint)((int)c.V0 >> 3);
                c.V0 = c.T2 << 3;
                c.T2 = (uint)(c.V1 - c.V0);
                // Computes d = T8*256 - r. The channels 0x80000 - 160d, 0x80000 - 176d and 0x80000
                // - 128d, shifted right by 12, go to S0 bytes 0..2. The same values minus 0xA000,
                // 0xB000 and 0x8000 go to bytes 4..6, which equals the first triplet for d + 256.
                // For d = 0 this gives 128,128,128 and 118,117,120; each byte is truncated to 8
                // bits.
                c.T0 = (uint)(c.T0 - 448);
                c.V0 = c.T0 << 2;
                c.V0 = (uint)(c.V0 + c.T0);
                c.V0 = c.V0 << 5;
                c.T1 = (uint)(c.S7 - c.V0);
                c.A0 = 4294901760u;
                c.A0 = (uint)(c.A0 | 24576);
                c.A3 = (uint)((int)c.T1 >> 12);
                c.A0 = (uint)(c.T1 + c.A0);
                c.V0 = c.T0 << 1;
                c.V0 = (uint)(c.V0 + c.T0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 - c.T0);
                c.V0 = c.V0 << 4;
                c.T1 = (uint)(c.S7 - c.V0);
                c.V1 = 4294901760u;
                c.V1 = (uint)(c.V1 | 20480);
                c.A1 = (uint)((int)c.T1 >> 12);
                c.V1 = (uint)(c.T1 + c.V1);
                c.V0 = c.T0 << 7;
                c.T1 = (uint)(c.S7 - c.V0);
                // Each row starts with T6 = T7, column T3 = 0 and direction T4 = -1. The first L0
                // pass therefore lands on column 7 with T6 = T7 - 256, and the sweep then moves
                // left by 256 per cell.
                c.T6 = c.T7;
                c.T3 = 0;
                c.T4 = 4294967295u;
                c.A0 = (uint)((int)c.A0 >> 12);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.A2 = PS_M.ReadU32((uint)(c.S4));
                c.V0 = (uint)((int)c.T1 >> 12);
                PS_M.WriteU8((uint)(c.S0 + 2), (byte)(c.V0 & 0xFF));
                c.V0 = 4294934528u;
                c.V0 = (uint)(c.T1 + c.V0);
                c.V0 = (uint)((int)c.V0 >> 12);
                PS_M.WriteU8((uint)(c.S0 + 6), (byte)(c.V0 & 0xFF));
                c.V0 = c.T2 << 3;
                PS_M.WriteU8((uint)(c.S0), (byte)(c.A3 & 0xFF));
                PS_M.WriteU8((uint)(c.S0 + 4), (byte)(c.A0 & 0xFF));
                PS_M.WriteU8((uint)(c.S0 + 1), (byte)(c.A1 & 0xFF));
                PS_M.WriteU8((uint)(c.S0 + 5), (byte)(c.V1 & 0xFF));
                // T2 is the chosen 8-byte row in the grid whose address is the layer's word at S4.
                c.T2 = (uint)(c.V0 + c.A2);
                L0:
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // T3 moves by T4 and wraps with &7, while T6 moves by 256 per step without
                    // wrapping, so the 8-column pattern repeats across the screen. A zero grid
                    // byte is an empty cell: the offset still advances and the sweep moves on.
                    c.T3 = (uint)(c.T3 + c.T4);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.T3 = c.T3 & 7;
                        c.V0 = (uint)(c.T2 + c.T3);
                        c.T0 = PS_M.ReadU8((uint)c.V0);
                        c.V0 = c.T4 << 8;
                        if (c.T0 == 0)
                        {
                            c.T6 = (uint)(c.T6 + c.V0);
                            goto L0;
                        }
                        c.T6 = (uint)(c.T6 + c.V0);
                        // For a non-zero cell value v, control register 5 gets T6 and RTPS
                        // projects the vector at work+504. Its data register 14 goes to +44 of
                        // template record v at work+32+52v, whose +50 is first set to 4. RTPT then
                        // projects the three vectors at work+480.
                        Gte.WriteControl(5, c.T6, 2149420844u);
                        c.V0 = (uint)(c.S5 + 24);
                        Gte.Write(0, PS_M.ReadU32((uint)c.V0));
                        Gte.Write(1, PS_M.ReadU32((uint)(c.V0 + 4)));
                        Gte.Rtps(12, false);
                        c.V1 = 528482304u;
                        c.V1 = (uint)(c.V1 | 32);
                        c.V0 = c.T0 << 1;
                        c.V0 = (uint)(c.V0 + c.T0);
                        c.V0 = c.V0 << 2;
                        c.V0 = (uint)(c.V0 + c.T0);
                        c.A0 = c.V0 << 2;
                        c.V0 = 4;
                        c.V1 = (uint)(c.A0 + c.V1);
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        PS_M.WriteU16((uint)(c.At + 82), (ushort)(c.V0 & 0xFFFF));
                        c.V0 = (uint)(c.V1 + 44);
                        PS_M.WriteU32((uint)c.V0, Gte.Read(14));
                        Gte.Write(0, PS_M.ReadU32((uint)c.S5));
                        Gte.Write(1, PS_M.ReadU32((uint)(c.S5 + 4)));
                        Gte.Write(2, PS_M.ReadU32((uint)(c.S5 + 8)));
                        Gte.Write(3, PS_M.ReadU32((uint)(c.S5 + 12)));
                        Gte.Write(4, PS_M.ReadU32((uint)(c.S5 + 16)));
                        Gte.Write(5, PS_M.ReadU32((uint)(c.S5 + 20)));
                        Gte.Rtpt(12, false);
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        // A negative halfword at record+46, the upper half of the word just stored
                        // at +44, rejects the cell with 8 at +50 and abandons the whole row. L1
                        // only tests T8, so the row count is advanced here.
                        c.V0 = (uint)(short)PS_M.ReadU16((uint)(c.At + 78));
                        if ((int)c.V0 < 0)
                        {
                            c.At = 528482304u;
                            c.At = (uint)(c.A0 + c.At);
                            PS_M.WriteU16((uint)(c.At + 82), (ushort)(c.S6 & 0xFFFF));
                            c.T8 = (uint)(c.T8 + 1);
                            goto L1;
                        }
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        // A negative halfword at record+44 also rejects the cell. While sweeping
                        // left, this ends the left sweep: T4 becomes +1, T3 = 7 and T6 = T7 - 256,
                        // so the next L0 pass reaches column 0 with offset T7 and continues
                        // rightward from the start. While sweeping right, it just moves to the
                        // next column.
                        c.V0 = (uint)(short)PS_M.ReadU16((uint)(c.At + 76));
                        if ((int)c.V0 < 0)
                        {
                            c.At = 528482304u;
                            c.At = (uint)(c.A0 + c.At);
                            PS_M.WriteU16((uint)(c.At + 82), (ushort)(c.S6 & 0xFFFF));
                            if ((int)c.T4 >= 0)
                            {
                                c.T3 = (uint)(c.T3 + c.T4);
                                continue;
                            }
                            c.T3 = (uint)(c.T3 + c.T4);
                            c.T4 = (uint)(c.T4 + 2);
                            c.T6 = (uint)(c.T7 - 256);
                            c.T3 = 7;
                            goto L0;
                        }
                        // For a cell that is still accepted, the S0 word goes to record+4 and +16,
                        // the S0+4 word to +28 and +40, and the layer halfword to +38. The three
                        // RTPT results (data registers 12..14) go to +8, +20 and +32.
                        c.V0 = PS_M.ReadU32((uint)c.S0);
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        PS_M.WriteU32((uint)(c.At + 48), c.V0);
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        PS_M.WriteU32((uint)(c.At + 36), c.V0);
                        c.V0 = PS_M.ReadU32((uint)(c.S0 + 4));
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        PS_M.WriteU16((uint)(c.At + 70), (ushort)(c.FP & 0xFFFF));
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        PS_M.WriteU32((uint)(c.At + 72), c.V0);
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        PS_M.WriteU32((uint)(c.At + 60), c.V0);
                        PS_M.WriteU32((uint)(c.V1 + 8), Gte.Read(12));
                        PS_M.WriteU32((uint)(c.V1 + 20), Gte.Read(13));
                        PS_M.WriteU32((uint)(c.V1 + 32), Gte.Read(14));
                        c.At = 528482304u;
                        c.At = (uint)(c.A0 + c.At);
                        // The signed halfword at record+32 must be below 257. Otherwise the cell
                        // is rejected with 8 at +50. A rightward sweep then ends, because break
                        // leaves both column loops and the row advances, while a leftward sweep
                        // moves on to the next column.
                        c.V0 = (uint)(short)PS_M.ReadU16((uint)(c.At + 64));
                        c.V0 = ((int)c.V0 < 257) ? 1u : 0;
                        if (c.V0 != 0)
                        {
                            c.A3 = c.T5;
                        }
                        else
                        {
                            c.A3 = c.T5;
                            c.At = 528482304u;
                            c.At = (uint)(c.A0 + c.At);
                            PS_M.WriteU16((uint)(c.At + 82), (ushort)(c.S6 & 0xFFFF));
                            if ((int)c.T4 > 0)
                            {
                                c.T3 = (uint)(c.T3 + c.T4);
                                break;
                            }
                            c.T3 = (uint)(c.T3 + c.T4);
                            continue;
                        }
                        // Copies the 52-byte record into the current chain node. T0 saves the
                        // node's next pointer first, the loop moves 48 bytes in 16-byte steps, and
                        // one more word makes 52. The saved pointer is then written back over node
                        // offset 0 so the chain stays linked. T5 advances, and when the chain runs
                        // out the method returns through L2 at once.
                        c.T0 = PS_M.ReadU32((uint)(c.T5));
                        c.A2 = c.V1;
                        c.T1 = (uint)(c.A2 + 48);
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = PS_M.ReadU32((uint)c.A2);
                            c.V1 = PS_M.ReadU32((uint)(c.A2 + 4));
                            c.A0 = PS_M.ReadU32((uint)(c.A2 + 8));
                            c.A1 = PS_M.ReadU32((uint)(c.A2 + 12));
                            PS_M.WriteU32((uint)c.A3, c.V0);
                            PS_M.WriteU32((uint)(c.A3 + 4), c.V1);
                            PS_M.WriteU32((uint)(c.A3 + 8), c.A0);
                            PS_M.WriteU32((uint)(c.A3 + 12), c.A1);
                            c.A2 = (uint)(c.A2 + 16);
                            if (c.A2 == c.T1)
                            {
                                break;
                            }
                            c.A3 = (uint)(c.A3 + 16);
                        }
                        c.A3 = (uint)(c.A3 + 16);
                        c.V0 = PS_M.ReadU32((uint)c.A2);
                        PS_M.WriteU32((uint)c.A3, c.V0);
                        PS_M.WriteU32((uint)c.T5, c.T0);
                        c.T5 = c.T0;
                        if (c.T5 == 0)
                        {
                            c.T3 = (uint)(c.T3 + c.T4);
                            goto L2;
                        }
                        c.T3 = (uint)(c.T3 + c.T4);
                    }
                    break;
                }
                // Reached when a rightward sweep breaks out. The rejected-row path jumps past this
                // increment because it has already counted the row.
                c.T8 = (uint)(c.T8 + 1);
                L1:
                c.V0 = ((int)c.T8 < 8) ? 1u : 0;
            } while (c.V0 != 0);
            // Moves to the next layer: S3 and S4 advance one 8-byte entry and S2 advances 8. The
            // step after the loop repeats the one skipped by the break.
            c.T9 = (uint)(c.T9 + 1);
            c.S3 = (uint)(c.S3 + 8);
            c.S4 = (uint)(c.S4 + 8);
            c.V0 = ((int)c.T9 < 3) ? 1u : 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.S2 = (uint)(c.S2 + 8);
        }
        c.S2 = (uint)(c.S2 + 8);
        // Nodes still left after all three layers get 8 at +50, the same value rejected records
        // carry. Nodes filled on this call hold the 4 copied from their record.
        if (c.T5 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            do
            {
                Interrupts.Poll(c, m);
                PS_M.WriteU16((uint)(c.T5 + 50), (ushort)(c.V0 & 0xFFFF));
                c.T5 = PS_M.ReadU32((uint)(c.T5));
            } while (c.T5 != 0);
        }
        // Common exit: restores each saved register from its slot and pops the 56-byte frame. Both
        // early returns jump here.
        L2:
        c.RA = PS_M.ReadU32((uint)(c.SP + 52));
        c.FP = PS_M.ReadU32((uint)(c.SP + 48));
        c.S7 = PS_M.ReadU32((uint)(c.SP + 44));
        c.S6 = PS_M.ReadU32((uint)(c.SP + 40));
        c.S5 = PS_M.ReadU32((uint)(c.SP + 36));
        c.S4 = PS_M.ReadU32((uint)(c.SP + 32));
        c.S3 = PS_M.ReadU32((uint)(c.SP + 28));
        c.S2 = PS_M.ReadU32((uint)(c.SP + 24));
        c.S1 = PS_M.ReadU32((uint)(c.SP + 20));
        c.S0 = PS_M.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)(c.SP + 56);
    }

    /// <summary>
    /// Arguments: A0 points at a halfword read into the local rectangle, A1 is a source row index
    /// (low 16 bits, times 32 bytes), A2 is the first destination row index, and A3 is the step
    /// count n. The fifth argument points at three 8-bit channel bytes. For each step s = 0..n-1,
    /// the method writes one blended row with target weight s/n. With n &lt;= 0, only the channel
    /// shift below takes place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StainedGlassBlendPalette(CpuContext c, IMemory m)
    {
        PSMemory PS_M = (PSMemory)m;
        c.SP = (uint)(c.SP - 104);
        PS_M.WriteU32((uint)(c.SP + 64), c.S0);
        // The fifth argument sits 16 bytes into the caller's frame, as the MIPS o32 convention
        // places it, hence 104 + 16 = 120.
        c.S0 = PS_M.ReadU32((uint)(c.SP + 120));
        PS_M.WriteU32((uint)(c.SP + 76), c.S3);
        c.S3 = c.A3;
        PS_M.WriteU32((uint)(c.SP + 72), c.S2);
        c.S2 = c.A2;
        PS_M.WriteU32((uint)(c.SP + 96), c.RA);
        PS_M.WriteU32((uint)(c.SP + 92), c.S7);
        PS_M.WriteU32((uint)(c.SP + 88), c.S6);
        PS_M.WriteU32((uint)(c.SP + 84), c.S5);
        PS_M.WriteU32((uint)(c.SP + 80), c.S4);
        PS_M.WriteU32((uint)(c.SP + 68), c.S1);
        // Locals: SP+16..+47 hold the 16 halfwords of one output row. SP+48..+55 hold four
        // halfwords passed to LoadImage: x (+48), y (+50), width 16 (+52) and height 1 (+54).
        c.V1 = PS_M.ReadU16((uint)c.A0);
        c.V0 = 16;
        PS_M.WriteU16((uint)(c.SP + 52), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 1;
        c.S1 = 0;
        c.A1 = (c.A1 & 65535) << 5;
        PS_M.WriteU16((uint)(c.SP + 54), (ushort)(c.V0 & 0xFFFF));
        PS_M.WriteU16((uint)(c.SP + 48), (ushort)(c.V1 & 0xFFFF));
        // The three channel bytes are shifted right by 3 in place, turning 0..255 into 0..31. The
        // caller's bytes stay changed after return.
        c.V0 = PS_M.ReadU8((uint)(c.S0));
        c.V1 = PS_M.ReadU8((uint)(c.S0 + 2));
        c.V0 = (uint)((Int32)c.V0 >> 3);
        PS_M.WriteU8((uint)(c.S0), (byte)(c.V0 & 0xFF));
        c.V0 = PS_M.ReadU8((uint)(c.S0 + 1));
        c.V1 = (uint)((Int32)c.V1 >> 3);
        PS_M.WriteU8((uint)(c.S0 + 2), (byte)(c.V1 & 0xFF));
        c.V0 = (uint)((Int32)c.V0 >> 3);
        PS_M.WriteU8((uint)(c.S0 + 1), (byte)(c.V0 & 0xFF));
        // Base of the colour table. S6 = base + source row * 32 is fixed, and destination rows are
        // written at base + (A2 & 0xFFFF) * 32 and upward.
        c.V0 = 2147942400u;
        c.V0 = (uint)(c.V0 - 13364);
        if ((Int32)c.S3 <= 0)
        {
            c.S6 = (uint)(c.A1 + c.V0);
        }
        else
        {
            c.S6 = (uint)(c.A1 + c.V0);
            c.S5 = (uint)(c.SP + 16);
            c.S7 = 4096;
            c.S4 = (uint)c.V0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Weight w = (s << 12) / n in 1/4096 units, truncated. For n = 4 this gives 0,
                // 1024, 2048 and 3072, and the complement 4096 - w goes to the source. The
                // division uses the guest's quotient and remainder registers and their traps, and
                // n is already positive here.
                c.V0 = (uint)(c.S1 << 12);
                {
                    Int32 __n = (Int32)c.V0, __d = (Int32)c.S3;
                    if (__d != 0)
                    {
                        if (__n == Int32.MinValue && __d == -1) { c.LO = unchecked((uint)Int32.MinValue); c.HI = 0; }
                        else { c.LO = (uint)(__n / __d); c.HI = (uint)(__n % __d); }
                    }
                }
                if (c.S3 == 0) { Bios.Break(c, m); }
                c.At = 4294967295u;
                if (c.S3 != c.At)
                {
                    c.At = 2147483648u;
                }
                else
                {
                    c.At = 2147483648u;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m); /* div 0x80000000 / -1 */
                    }
                }
                c.T4 = c.LO;
                c.T7 = 0;
                c.V0 = c.S2 & 65535u;
                c.T6 = c.V0 << 5;
                c.T3 = c.S5;
                c.T2 = c.S6;
                c.T5 = (uint)(c.S7 - c.T4);
                // Sixteen entries per row (T7 0..15): T2 reads the source row, T3 fills the local
                // buffer, and T6 tracks the destination offset.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.T1 = PS_M.ReadU16((uint)c.T2);
                    c.V0 = c.T1 & 32767u;
                    // An entry whose low 15 bits are zero is copied unchanged into the buffer
                    // only; the table's destination entry is left as it was.
                    if (c.V0 != 0)
                    {
                        // Each 5-bit channel becomes (c_src*(4096-w) + c_target*w) >> 12. Bits 0-4
                        // blend with byte 0, bits 5-9 with byte 1 and bits 10-14 with byte 2, and
                        // bit 15 is kept. For example, red 31 toward 0 at w = 1024 gives 31*3072
                        // >> 12 = 23. The products fit in 32 bits, so only LO is used.
                        c.A1 = (uint)(c.T1 & 31);
                        c.LO = unchecked((uint)((Int64)(Int32)c.A1 * (Int64)(Int32)c.T5)); c.HI = (uint)(((Int64)(Int32)c.A1 * (Int64)(Int32)c.T5) >> 32);
                        c.A1 = c.LO;
                        c.V0 = PS_M.ReadU8((uint)(c.S0));
                        c.LO = unchecked((uint)((Int64)(Int32)c.V0 * (Int64)(Int32)c.T4)); c.HI = (uint)(((Int64)(Int32)c.V0 * (Int64)(Int32)c.T4) >> 32);
                        c.V1 = PS_M.ReadU16((uint)c.T2);
                        c.A3 = c.LO;
                        c.V0 = (uint)((uint)c.V1 >> 5);
                        c.A0 = c.V0 & 31;
                        c.LO = unchecked((uint)((Int64)(Int32)c.A0 * (Int64)(Int32)c.T5)); c.HI = (uint)(((Int64)(Int32)c.A0 * (Int64)(Int32)c.T5) >> 32);
                        c.A0 = c.LO;
                        c.V0 = PS_M.ReadU8((uint)(c.S0 + 1));
                        c.LO = unchecked((uint)((Int64)(Int32)c.V0 * (Int64)(Int32)c.T4)); c.HI = (uint)(((Int64)(Int32)c.V0 * (Int64)(Int32)c.T4) >> 32);
                        c.A2 = c.LO;
                        c.V1 = (uint)((uint)c.V1 >> 10);
                        c.T0 = c.V1 & 31;
                        c.LO = unchecked((uint)((Int64)(Int32)c.T0 * (Int64)(Int32)c.T5)); c.HI = (uint)(((Int64)(Int32)c.T0 * (Int64)(Int32)c.T5) >> 32);
                        c.V1 = c.LO;
                        c.V0 = PS_M.ReadU8((uint)(c.S0 + 2));
                        c.LO = unchecked((uint)((Int64)(Int32)c.V0 * (Int64)(Int32)c.T4)); c.HI = (uint)(((Int64)(Int32)c.V0 * (Int64)(Int32)c.T4) >> 32);
                        c.A1 = (uint)(c.A1 + c.A3);
                        c.A1 = c.A1 >> 12;
                        c.A0 = (uint)(c.A0 + c.A2);
                        c.A0 = c.A0 >> 12;
                        c.V0 = c.LO;
                        c.V1 = (uint)(c.V1 + c.V0);
                        c.T0 = c.V1 >> 12;
                        c.V0 = c.T1 & 32768u;
                        c.V0 = (uint)(c.V0 | c.A1);
                        c.V1 = c.A0 << 5;
                        c.V0 = (uint)(c.V0 | c.V1);
                        c.V1 = c.T0 << 10;
                        c.V0 = (uint)(c.V0 | c.V1);
                        c.V1 = (uint)(c.T6 + c.S4);
                        // The blended value goes both to the local buffer and to the destination
                        // row of the table.
                        PS_M.WriteU16((uint)c.T3, (ushort)(c.V0 & 0xFFFF));
                        PS_M.WriteU16((uint)c.V1, (ushort)(c.V0 & 0xFFFF));
                    }
                    else
                    {
                        c.A1 = (uint)(c.T1 & 31);
                        PS_M.WriteU16((uint)c.T3, (ushort)(c.T1 & 0xFFFF));
                    }
                    c.T6 = (uint)(c.T6 + 2);
                    c.T3 = (uint)(c.T3 + 2);
                    c.T7 = (uint)(c.T7 + 1);
                    c.V0 = ((Int32)c.T7 < 16) ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.T2 = (uint)(c.T2 + 2);
                }
                c.T2 = (uint)(c.T2 + 2);
                // Upload position for destination row r = A2 & 0xFFFF: with a = r - 512, q = a /
                // 16 truncated toward zero (adding 15 for negatives), y = 240 + q and x = 256 + (a
                // - 16q) * 16. For example, r = 530 gives a = 18 and q = 1, so x = 288 and y =
                // 241.
                c.V1 = c.S2 & 65535u;
                c.A0 = (uint)(c.V1 - 512);
                if ((Int32)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = (uint)(c.V1 - 497);
                }
                c.V0 = (uint)((Int32)c.V0 >> 4);
                c.V1 = (uint)(c.V0 + 240);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.A0 - c.V0);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.V0 + 256);
                // LoadImage receives the rectangle and the local buffer. The buffer is refilled on
                // the next step, after this call returns.
                c.A0 = (uint)(c.SP + 48);
                c.A1 = (uint)(c.SP + 16);
                PS_M.WriteU16((uint)(c.SP + 50), (ushort)(c.V1 & 0xFFFF));
                PS_M.WriteU16((uint)(c.SP + 48), (ushort)(c.V0 & 0xFFFF));
                c.RA = 2149421908u;
                SoTN_main.LoadImage(c, m);
                // S2 moves to the next destination row while S6 stays on the same source row, so
                // each step blends from the original source rather than from the previous step.
                c.S1 = (uint)(c.S1 + 1);
                c.V0 = ((Int32)c.S1 < (Int32)c.S3) ? 1u : 0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = (uint)(c.S2 + 1);
            }
            c.S2 = (uint)(c.S2 + 1);
        }
        // Restores the saved registers and pops the 104-byte frame; the n <= 0 path comes here
        // directly.
        c.RA = PS_M.ReadU32((uint)(c.SP + 96));
        c.S7 = PS_M.ReadU32((uint)(c.SP + 92));
        c.S6 = PS_M.ReadU32((uint)(c.SP + 88));
        c.S5 = PS_M.ReadU32((uint)(c.SP + 84));
        c.S4 = PS_M.ReadU32((uint)(c.SP + 80));
        c.S3 = PS_M.ReadU32((uint)(c.SP + 76));
        c.S2 = PS_M.ReadU32((uint)(c.SP + 72));
        c.S1 = PS_M.ReadU32((uint)(c.SP + 68));
        c.S0 = PS_M.ReadU32((uint)(c.SP + 64));
        c.SP = (uint)(c.SP + 104);
    }
}
