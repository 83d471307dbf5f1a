/*
 * Splits a source block with four corners into four smaller blocks, recursing until the depth
 * reaches 1, and writes each leaf block into the next node of a linked list. Each call builds a
 * 3x3 grid for each of three per-corner fields: the four source corners, rounded averages at the
 * edge midpoints and an averaged centre. For each of four sub-blocks, a fixed table of halfword
 * grid indices picks four grid points, which are written into a 52-byte copy of the source. At
 * depth 1 each sub-block is copied into a list node, keeping the node's first word as the link;
 * deeper calls pass it to a recursive call. V0 returns the list head left after the work, or 0
 * once the list runs out.
 */
using System.Runtime.CompilerServices;
using System.Numerics;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo7 {
/// <summary>
/// A0 points to a 52-byte source block, A1 is the remaining depth (1 means write leaves), A2 is the
/// list head and A3 is scratch. Each level uses 144 bytes of scratch and hands A3+144 to the level
/// below, so depth n touches 144·n bytes and uses up to 4^n nodes (depth 2 uses 16).
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO7_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // The 64-byte frame holds S0–S7, FP and RA at offsets 24..60; SP+16 keeps the depth across the
    // recursive call.
    c.SP -= 64u;
    mem.WriteU32(c.SP + 44u, c.S5);

    // Source, depth and list head move into S5, T4 and T3 because the A registers are reused as
    // temporaries below.
    c.S5 = c.A0;
    c.T4 = c.A1;
    c.T3 = c.A2;

    mem.WriteU32(c.SP + 52u, c.S7);
    c.S7 = c.A3;
    mem.WriteU32(c.SP + 60u, c.RA);
    mem.WriteU32(c.SP + 56u, c.FP);
    mem.WriteU32(c.SP + 48u, c.S6);
    mem.WriteU32(c.SP + 40u, c.S4);
    mem.WriteU32(c.SP + 36u, c.S3);
    mem.WriteU32(c.SP + 32u, c.S2);
    mem.WriteU32(c.SP + 28u, c.S1);
    // Branch if: T3 == 0
    if (c.T3 == 0x00000000u) {
        mem.WriteU32(c.SP + 24u, c.S0);
        goto L1;
    }
    mem.WriteU32(c.SP + 24u, c.S0);
    // Scratch layout: S4+0..51 is the sub-block being built. S2=S4+52 is a grid of 4-byte values.
    // S3=S4+88 is a grid of two signed halfwords per point. S1=S4+124 is a grid of byte pairs.
    // S7=S4+144 is the next level's scratch.
    c.S4 = c.S7;
    c.S7 = c.S7 + 52;
    c.S2 = c.S7;
    // Corner i's 4-byte value sits at S5+4+12i and goes to grid point k=0,2,6,8 at S2+4k (row k/3,
    // column k%3). Each left/right pair moves one 32-bit word that need not be 4-aligned.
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
    c.S7 = c.S7 + 36;
    c.S3 = c.S7;
    c.S7 = c.S7 + 36;
    c.S1 = c.S7;

    c.S7 = c.S7 + 20;

    c.A3 = c.S4;
    c.A2 = c.S5;
    c.T0 = c.S5 + 48;
    // Midpoints are (a+b+1)>>1 on just the first three bytes of each entry; for example 10 and 15
    // give 26>>1 = 13. The fourth byte of a midpoint is never written and keeps whatever the
    // scratch held.
    c.V0 = mem.ReadU8(c.S2);
    c.V1 = mem.ReadU8(c.S2 + 8);
    c.A0 = mem.ReadU8(c.S2 + 9);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.V1 = mem.ReadU8(c.S2 + 1);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 4, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S2 + 2);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S2 + 10);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S2 + 5, (byte)c.V1);
    c.V1 = mem.ReadU8(c.S2 + 24);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = mem.ReadU8(c.S2 + 32);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 6, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S2 + 25);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S2 + 33);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S2 + 28, (byte)c.V1);
    c.V1 = mem.ReadU8(c.S2 + 26);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = mem.ReadU8(c.S2 + 34);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 29, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S2);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S2 + 24);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S2 + 30, (byte)c.V1);
    c.V1 = mem.ReadU8(c.S2 + 1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = mem.ReadU8(c.S2 + 25);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 12, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S2 + 2);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S2 + 26);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S2 + 13, (byte)c.V1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 14, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S2 + 8);
    c.V1 = mem.ReadU8(c.S2 + 32);
    c.A0 = mem.ReadU8(c.S2 + 33);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.V1 = mem.ReadU8(c.S2 + 9);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 20, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S2 + 10);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S2 + 34);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S2 + 21, (byte)c.V1);
    // The centre (offset 16) is averaged from the left (12) and right (20) midpoints, so it must
    // come after those two are written.
    c.V1 = mem.ReadU8(c.S2 + 12);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = mem.ReadU8(c.S2 + 20);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 22, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S2 + 21);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S2 + 13);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S2 + 16, (byte)c.V1);
    c.V1 = mem.ReadU8(c.S2 + 22);
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 + 1;
    c.V0 = mem.ReadU8(c.S2 + 14);
    c.A0 = (uint)((int)c.A0 >> 1);
    mem.WriteU8(c.S2 + 17, (byte)c.A0);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S2 + 18, (byte)c.V0);
    // Corner i's byte pair at S5+12+12i goes to S1+2k for k=0,2,6,8. The sign extension is dropped
    // again by the byte store, and the averaging below reads the bytes as unsigned.
    c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 12);
    c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 13);
    mem.WriteU8(c.S1, (byte)c.V0);
    mem.WriteU8(c.S1 + 1, (byte)c.V1);
    c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 24);
    c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 25);
    mem.WriteU8(c.S1 + 4, (byte)c.V0);
    mem.WriteU8(c.S1 + 5, (byte)c.V1);
    c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 36);
    c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 37);
    mem.WriteU8(c.S1 + 12, (byte)c.V0);
    mem.WriteU8(c.S1 + 13, (byte)c.V1);
    c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 48);
    c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 49);
    mem.WriteU8(c.S1 + 16, (byte)c.V0);
    mem.WriteU8(c.S1 + 17, (byte)c.V1);
    // Per-byte averages fill the top (2), bottom (14), left (6) and right (10) pairs, then the
    // centre (8) from left and right.
    c.V0 = mem.ReadU8(c.S1);
    c.V1 = mem.ReadU8(c.S1 + 4);
    c.A0 = mem.ReadU8(c.S1 + 5);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.V1 = mem.ReadU8(c.S1 + 1);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S1 + 2, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S1 + 12);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S1 + 16);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S1 + 3, (byte)c.V1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S1 + 14, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S1 + 13);
    c.V1 = mem.ReadU8(c.S1 + 17);
    c.A0 = mem.ReadU8(c.S1 + 12);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.V1 = mem.ReadU8(c.S1);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S1 + 15, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S1 + 1);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S1 + 13);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S1 + 6, (byte)c.V1);
    c.V1 = mem.ReadU8(c.S1 + 4);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = mem.ReadU8(c.S1 + 16);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S1 + 7, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S1 + 5);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S1 + 17);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S1 + 10, (byte)c.V1);
    c.V1 = mem.ReadU8(c.S1 + 6);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = mem.ReadU8(c.S1 + 10);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S1 + 11, (byte)c.V0);
    c.V0 = mem.ReadU8(c.S1 + 7);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = mem.ReadU8(c.S1 + 11);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU8(c.S1 + 8, (byte)c.V1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU8(c.S1 + 9, (byte)c.V0);
    // Corner i's pair of halfwords at S5+8+12i goes to S3+4k for k=0,2,6,8.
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
    // The halves are read sign-extended and shifted arithmetically, so -5 and 2 give (-3+1)>>1 =
    // -1.
    c.V1 = (uint)(short)mem.ReadU16(c.S3);
    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10);
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 + 1;
    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU16(c.S3 + 4, (ushort)c.V1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU16(c.S3 + 6, (ushort)c.V0);
    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24);
    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32);
    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU16(c.S3 + 28, (ushort)c.V0);
    c.V0 = (uint)(short)mem.ReadU16(c.S3);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU16(c.S3 + 30, (ushort)c.V1);
    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU16(c.S3 + 12, (ushort)c.V0);
    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU16(c.S3 + 14, (ushort)c.V1);
    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1;
    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU16(c.S3 + 20, (ushort)c.V0);
    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1;
    c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12);
    c.V1 = (uint)((int)c.V1 >> 1);
    mem.WriteU16(c.S3 + 22, (ushort)c.V1);
    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22);
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 + 1;
    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14);
    c.A0 = (uint)((int)c.A0 >> 1);
    mem.WriteU16(c.S3 + 16, (ushort)c.A0);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.V0 = (uint)((int)c.V0 >> 1);
    mem.WriteU16(c.S3 + 18, (ushort)c.V0);
    // Copies all 52 source bytes to S4, 16 per pass until A2 reaches S5+48 and then one last word.
    // Fields the grids don't overwrite are therefore inherited by every sub-block. Poll runs once
    // per pass.
    do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 4);
        c.A0 = mem.ReadU32(c.A2 + 8);
        c.A1 = mem.ReadU32(c.A2 + 12);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4, c.V1);
        mem.WriteU32(c.A3 + 8, c.A0);
        mem.WriteU32(c.A3 + 12, c.A1);
        c.A2 = c.A2 + 16;
        // Branch if: A2 == T0
        if (c.A2 == (uint)c.T0) {
            break;
        }
        c.A3 = c.A3 + 16;
    } while (true);
    c.A3 = c.A3 + 16;
    c.V0 = mem.ReadU32(c.A2);
    mem.WriteU32(c.A3, c.V0);
    // S0 walks a fixed table of signed halfword grid indices, four per sub-block and 8 bytes per
    // pass (three +2 steps in the body and one at the depth branch). S6 counts sub-blocks 0..3.
    c.S0 = 2149056512u;
    c.S0 = c.S0 + 4500;
    c.S6 = 0x00000000u;
    c.FP = c.S4 + 48;
    L0:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A0 = (uint)(short)mem.ReadU16(c.S0);
    c.S0 = c.S0 + 2;
    c.A1 = (uint)(short)mem.ReadU16(c.S0);
    c.S0 = c.S0 + 2;
    c.A2 = (uint)(short)mem.ReadU16(c.S0);
    c.S0 = c.S0 + 2;
    c.V1 = (uint)(short)mem.ReadU16(c.S0);
    // Grid index k (0..8) selects the byte pair at S1+2k, which is written to S4+12+12j for
    // sub-block corner j; for example k=4 reads the centre at S1+8.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.S1;
    c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
    c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
    mem.WriteU8(c.S4 + 12, (byte)c.A3);
    mem.WriteU8(c.S4 + 13, (byte)c.T0);
    c.V0 = c.A1 << 1;
    c.V0 = c.V0 + c.S1;
    c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
    c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
    mem.WriteU8(c.S4 + 24, (byte)c.A3);
    mem.WriteU8(c.S4 + 25, (byte)c.T0);
    c.V0 = c.A2 << 1;
    c.V0 = c.V0 + c.S1;
    c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
    c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
    mem.WriteU8(c.S4 + 36, (byte)c.A3);
    mem.WriteU8(c.S4 + 37, (byte)c.T0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.S1;
    c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
    c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
    mem.WriteU8(c.S4 + 48, (byte)c.A3);
    mem.WriteU8(c.S4 + 49, (byte)c.T0);
    // Each index times 4 selects the halfword pair at S3+4k for S4+8+12j. The same scaled index
    // plus S2 then picks the 4-byte value for S4+4+12j.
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
    c.A0 = c.A0 + c.S2;
    c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3);
    c.V0 = mem.ReadWordRight(c.V0, c.A0);
    mem.WriteWordLeft(c.S4 + 7, c.V0);
    mem.WriteWordRight(c.S4 + 4, c.V0);
    c.A1 = c.A1 + c.S2;
    c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
    c.V0 = mem.ReadWordRight(c.V0, c.A1);
    mem.WriteWordLeft(c.S4 + 19, c.V0);
    mem.WriteWordRight(c.S4 + 16, c.V0);
    c.A2 = c.A2 + c.S2;
    c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
    c.V0 = mem.ReadWordRight(c.V0, c.A2);
    mem.WriteWordLeft(c.S4 + 31, c.V0);
    mem.WriteWordRight(c.S4 + 28, c.V0);
    c.V1 = c.V1 + c.S2;
    c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3);
    c.V0 = mem.ReadWordRight(c.V0, c.V1);
    mem.WriteWordLeft(c.S4 + 43, c.V0);
    mem.WriteWordRight(c.S4 + 40, c.V0);
    // Byte 7, the fourth byte of corner 0's 4-byte value, is reset from the source because
    // midpoints leave that byte unwritten.
    c.V0 = mem.ReadU8(c.S5 + 7);
    mem.WriteU8(c.S4 + 7, (byte)c.V0);
    c.V0 = 0x00000001u;
    // Branch if: T4 != V0
    if (c.T4 != (uint)c.V0) {
        c.S0 = c.S0 + 2;
        goto L2;
    }
    c.S0 = c.S0 + 2;
    // The node's link word is read before the copy overwrites the node with S4's 52 bytes. It is
    // written back afterwards and becomes the new list head.
    c.T0 = mem.ReadU32(c.T3);
    c.A3 = c.T3;
    c.A2 = c.S4;


    do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 4);
        c.A0 = mem.ReadU32(c.A2 + 8);
        c.A1 = mem.ReadU32(c.A2 + 12);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4, c.V1);
        mem.WriteU32(c.A3 + 8, c.A0);
        mem.WriteU32(c.A3 + 12, c.A1);
        c.A2 = c.A2 + 16;
        // Branch if: A2 == FP
        if (c.A2 == (uint)c.FP) {
            break;
        }
        c.A3 = c.A3 + 16;
    } while (true);
    c.A3 = c.A3 + 16;
    c.V0 = mem.ReadU32(c.A2);
    mem.WriteU32(c.A3, c.V0);
    mem.WriteU32(c.T3, c.T0);
    c.T3 = c.T0;
    // Branch if: T3 != 0x00000000
    if (c.T3 != 0x00000000u) {
        c.S6 = c.S6 + 1;
        goto L3;
    }
    c.S6 = c.S6 + 1;
    L1:
    c.V0 = 0x00000000u;
    goto L4;
    L2:
    c.A0 = c.S4;
    // Recurses on the sub-block with depth-1 and the current list head. It passes scratch at
    // S4+144 so the callee doesn't overwrite this level's grids. T4 is stored at SP+16 because the
    // callee reuses T4.
    c.A1 = c.T4 - 1;
    c.A2 = c.T3;
    c.A3 = c.S7;
    mem.WriteU32(c.SP + 16, c.T4);
    // RA is loaded with a fixed return address; the callee saves and restores it in its own frame.
    c.RA = 0x8019F160u;
    RBO7_UnkRecursivePrimFunc2(c, mem);
    // The callee returns the next unused node, which becomes this level's list head; if it is 0,
    // later recursive calls return 0 at once.
    c.T3 = c.V0;
    c.T4 = mem.ReadU32(c.SP + 16);
    c.S6 = c.S6 + 1;
    L3:
    c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
    // Branch if: V0 != 0x00000000
    if (c.V0 != 0x00000000u) {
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
    c.SP = c.SP + 64;
}
}
