/*
 * Builds four new 52-byte records from one source record and writes the results, possibly several
 * levels deep, into a chain of output slots. Registers carry the inputs: A0 points at the source
 * record, A1 is a depth count, A2 is the first output slot and A3 is a scratch workspace; V0
 * returns the result. Each call fills three 3×3 grids in the workspace with corner values taken
 * from the source and rounded averages between them. It then assembles four sub-records, each from
 * four grid points chosen by a fixed index table, and either calls itself on each one or copies it
 * into the current slot. Output slots are linked through their first word, and the return value is
 * the next unused slot, or 0 once the chain ends.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_wrp {
    /// <summary>
    /// Uses a 64-byte stack frame. The nested call needs a fresh 144-byte workspace at each level,
    /// so a depth of 3 uses 432 bytes from the initial A3 onward. Four groups of 12 bytes in the
    /// source, at +4, +16, +28 and +40, each feed one corner of every grid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_wrp(CpuContext cpu, IMemory memory) {
        // S0–S7, FP and RA are saved at SP+24..60 and reloaded at exit, so the caller sees them
        // unchanged. SP+16 holds the depth across the nested call.
        cpu.SP = (uint)(cpu.SP - 64);
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 44), cpu.S5);
        // S5 keeps the source record pointer for the whole call, because later steps read it again
        // after A0 has been reused.
        cpu.S5 = cpu.A0;
        // T4 is the remaining depth and T3 is the current output slot. The nested call and the
        // leaf copy both overwrite argument registers, so these values are moved out of A1 and A2.
        cpu.T4 = cpu.A1;
        cpu.T3 = cpu.A2;
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 52), cpu.S7);
        // S7 is the workspace cursor. It is advanced past each area below and ends at the
        // workspace handed to the nested call.
        cpu.S7 = cpu.A3;
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 60), cpu.RA);
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 56), cpu.FP);
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 48), cpu.S6);
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 40), cpu.S4);
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 36), cpu.S3);
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 32), cpu.S2);
        ((PSMemory)memory).WriteU32((uint)(cpu.SP + 28), cpu.S1);
        // A zero output slot returns 0 at once and leaves the workspace untouched. This guard is
        // also how a chain that has already ended passes 0 through later nested calls. S0 is saved
        // on both paths.
        if (cpu.T3 == 0) {
            ((PSMemory)memory).WriteU32((uint)(cpu.SP + 24), cpu.S0);
            cpu.V0 = 0;
        } else {
            ((PSMemory)memory).WriteU32((uint)(cpu.SP + 24), cpu.S0);
            // Workspace layout, with W as the incoming A3: W..W+51 is the sub-record being built
            // (S4), W+52 is the 4-byte-cell grid (S2), W+88 is the halfword-pair grid (S3) and
            // W+124 is the byte-pair grid (S1).
            cpu.S4 = cpu.S7;
            cpu.S7 = (uint)(cpu.S7 + 52);
            cpu.S2 = cpu.S7;
            // The left/right read pair assembles one 32-bit word from an address that need not be
            // 4-aligned. The left half reads at offset+3 and the right half at the offset. These
            // four copies fill cells 0, 2, 6 and 8 (byte offsets 0, 8, 24 and 32) of a row-major
            // 3×3 grid of 4-byte cells.
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 7));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 4));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S2 + 3), cpu.V0);
            ((PSMemory)memory).WriteWordRight(cpu.S2, cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 19));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 16));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S2 + 11), cpu.V0);
            ((PSMemory)memory).WriteWordRight((uint)(cpu.S2 + 8), cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 31));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 28));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S2 + 27), cpu.V0);
            ((PSMemory)memory).WriteWordRight((uint)(cpu.S2 + 24), cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 43));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 40));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S2 + 35), cpu.V0);
            ((PSMemory)memory).WriteWordRight((uint)(cpu.S2 + 32), cpu.V0);
            // Sets S3 = W+88, S1 = W+124 and leaves S7 = W+144 as the nested call's workspace.
            cpu.S7 = (uint)(cpu.S7 + 36);
            cpu.S3 = cpu.S7;
            cpu.S7 = (uint)(cpu.S7 + 36);
            cpu.S1 = cpu.S7;
            cpu.S7 = (uint)(cpu.S7 + 20);
            // Sets up the source, destination and end pointer for the 52-byte template copy after
            // the grids. T0 = source+48 marks where its 16-byte chunk loop stops.
            cpu.A3 = cpu.S4;
            cpu.A2 = cpu.S5;
            cpu.T0 = (uint)(cpu.S5 + 48);
            // Each midpoint byte is (a+b+1)>>1, which rounds halves up. For example, 10 and 13
            // give (23+1)>>1 = 12. Only the first three bytes of a midpoint cell are written, so
            // its fourth byte keeps whatever was already in the workspace.
            cpu.V0 = (uint)((PSMemory)memory).ReadU8(cpu.S2);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 8));
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 9));
            cpu.V0 = (uint)(cpu.V0 + cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 1));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 4), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 2));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 10));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 5), (byte)cpu.V1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 24));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 32));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 6), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 25));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 33));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 28), (byte)cpu.V1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 26));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 34));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 29), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8(cpu.S2);
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 24));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 30), (byte)cpu.V1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 1));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 25));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 12), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 2));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 26));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 13), (byte)cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 14), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 8));
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 32));
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 33));
            cpu.V0 = (uint)(cpu.V0 + cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 9));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 20), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 10));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 34));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 21), (byte)cpu.V1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 12));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 20));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 22), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 21));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 13));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 16), (byte)cpu.V1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 22));
            cpu.A0 = (uint)(cpu.A0 + cpu.V0);
            cpu.A0 = (uint)(cpu.A0 + 1);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S2 + 14));
            cpu.A0 = (uint)(((int)cpu.A0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 17), (byte)cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S2 + 18), (byte)cpu.V0);
            // Byte pairs at source +12/+13, +24/+25, +36/+37 and +48/+49 become corner cells 0, 2,
            // 6 and 8 of the 2-byte-cell grid (offsets 0, 4, 12 and 16). They are read
            // sign-extended, but only the low byte is stored.
            cpu.V0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 12)));
            cpu.V1 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 13)));
            ((PSMemory)memory).WriteU8(cpu.S1, (byte)cpu.V0);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 1), (byte)cpu.V1);
            cpu.V0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 24)));
            cpu.V1 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 25)));
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 4), (byte)cpu.V0);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 5), (byte)cpu.V1);
            cpu.V0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 36)));
            cpu.V1 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 37)));
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 12), (byte)cpu.V0);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 13), (byte)cpu.V1);
            cpu.V0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 48)));
            cpu.V1 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 49)));
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 16), (byte)cpu.V0);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 17), (byte)cpu.V1);
            // The midpoints use the same rounded byte average, read back unsigned. The order is
            // cell 1 (offset 2) from 0 and 2, cell 7 (offset 14) from 6 and 8, cell 3 (offset 6)
            // from 0 and 6, and cell 5 (offset 10) from 2 and 8.
            cpu.V0 = (uint)((PSMemory)memory).ReadU8(cpu.S1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 4));
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 5));
            cpu.V0 = (uint)(cpu.V0 + cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 1));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 2), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 12));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 16));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 3), (byte)cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 14), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 13));
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 17));
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 12));
            cpu.V0 = (uint)(cpu.V0 + cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8(cpu.S1);
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 15), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 1));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 13));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 6), (byte)cpu.V1);
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 4));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 16));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 7), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 5));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 17));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 10), (byte)cpu.V1);
            // Centre cell 4 (offset 8) is built from cells 3 and 5, which were stored just above
            // at offsets 6/7 and 10/11.
            cpu.V1 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 6));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 10));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 11), (byte)cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 7));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S1 + 11));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 8), (byte)cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU8((uint)(cpu.S1 + 9), (byte)cpu.V0);
            // Words at source +8, +20, +32 and +44 fill corners 0, 2, 6 and 8 of the third grid.
            // Each of its cells holds two 16-bit halves averaged separately.
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 11));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 8));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S3 + 3), cpu.V0);
            ((PSMemory)memory).WriteWordRight(cpu.S3, cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 23));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 20));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S3 + 11), cpu.V0);
            ((PSMemory)memory).WriteWordRight((uint)(cpu.S3 + 8), cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 35));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 32));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S3 + 27), cpu.V0);
            ((PSMemory)memory).WriteWordRight((uint)(cpu.S3 + 24), cpu.V0);
            cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.S5 + 47));
            cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, (uint)(cpu.S5 + 44));
            ((PSMemory)memory).WriteWordLeft((uint)(cpu.S3 + 35), cpu.V0);
            ((PSMemory)memory).WriteWordRight((uint)(cpu.S3 + 32), cpu.V0);
            // The halves are sign-extended and shifted arithmetically, so negative sums round
            // toward positive infinity. For example, -3 and 0 give (-3+0+1)>>1 = -1. Results are
            // truncated to 16 bits on store.
            cpu.V1 = (uint)((short)((PSMemory)memory).ReadU16(cpu.S3));
            cpu.V0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 8)));
            cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 10)));
            cpu.V1 = (uint)(cpu.V1 + cpu.V0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.V0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 2)));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 4), (ushort)cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 6), (ushort)cpu.V0);
            cpu.V0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 24)));
            cpu.V1 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 32)));
            cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 34)));
            cpu.V0 = (uint)(cpu.V0 + cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V1 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 26)));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 28), (ushort)cpu.V0);
            cpu.V0 = (uint)((short)((PSMemory)memory).ReadU16(cpu.S3));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 24)));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 30), (ushort)cpu.V1);
            cpu.V1 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 2)));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 26)));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 12), (ushort)cpu.V0);
            cpu.V0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 8)));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 32)));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 14), (ushort)cpu.V1);
            cpu.V1 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 10)));
            cpu.V0 = (uint)(cpu.V0 + cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 34)));
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 20), (ushort)cpu.V0);
            // Reads back cells 5 and 3, written just above, so the centre halves at +16 and +18
            // can be averaged from them.
            cpu.V0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 20)));
            cpu.V1 = (uint)(cpu.V1 + cpu.A0);
            cpu.V1 = (uint)(cpu.V1 + 1);
            cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 12)));
            cpu.V1 = (uint)(((int)cpu.V1) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 22), (ushort)cpu.V1);
            cpu.V1 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 22)));
            cpu.A0 = (uint)(cpu.A0 + cpu.V0);
            cpu.A0 = (uint)(cpu.A0 + 1);
            cpu.V0 = (uint)((short)((PSMemory)memory).ReadU16((uint)(cpu.S3 + 14)));
            cpu.A0 = (uint)(((int)cpu.A0) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 16), (ushort)cpu.A0);
            cpu.V0 = (uint)(cpu.V0 + cpu.V1);
            cpu.V0 = (uint)(cpu.V0 + 1);
            cpu.V0 = (uint)(((int)cpu.V0) >> 1);
            ((PSMemory)memory).WriteU16((uint)(cpu.S3 + 18), (ushort)cpu.V0);
            // Copies the whole source record into the sub-record area as a template, so any field
            // that is not overwritten for each sub-record carries over. A2 steps through S5, S5+16
            // and S5+32, then equals T0 at S5+48 and breaks after 48 bytes.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(cpu, memory);
                cpu.V0 = (uint)((PSMemory)memory).ReadU32(cpu.A2);
                cpu.V1 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.A2 + 4));
                cpu.A0 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.A2 + 8));
                cpu.A1 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.A2 + 12));
                ((PSMemory)memory).WriteU32(cpu.A3, cpu.V0);
                ((PSMemory)memory).WriteU32((uint)(cpu.A3 + 4), cpu.V1);
                ((PSMemory)memory).WriteU32((uint)(cpu.A3 + 8), cpu.A0);
                ((PSMemory)memory).WriteU32((uint)(cpu.A3 + 12), cpu.A1);
                cpu.A2 = (uint)(cpu.A2 + 16);
                if (cpu.A2 == cpu.T0) break;
                cpu.A3 = (uint)(cpu.A3 + 16);
            }
            // Copies the 52nd-byte word. A3 stopped one chunk short at the break, so it is
            // advanced first.
            cpu.A3 = (uint)(cpu.A3 + 16);
            cpu.V0 = (uint)((PSMemory)memory).ReadU32(cpu.A2);
            ((PSMemory)memory).WriteU32(cpu.A3, cpu.V0);
            // S0 points at a fixed table of signed 16-bit grid indices, four per sub-record, read
            // in order across the passes. S6 counts passes and FP = W+48 is the end marker for the
            // leaf copy.
            cpu.S0 = 2149056512;
            cpu.S0 = (uint)(cpu.S0 + 4220);
            cpu.S6 = 0;
            cpu.FP = (uint)(cpu.S4 + 48);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(cpu, memory);
                // Reads four indices. S0 is left on the fourth entry, and both branches below add
                // 2 so that the next pass starts 8 bytes further on.
                cpu.A0 = (uint)((short)((PSMemory)memory).ReadU16(cpu.S0));
                cpu.S0 = (uint)(cpu.S0 + 2);
                cpu.A1 = (uint)((short)((PSMemory)memory).ReadU16(cpu.S0));
                cpu.S0 = (uint)(cpu.S0 + 2);
                cpu.A2 = (uint)((short)((PSMemory)memory).ReadU16(cpu.S0));
                cpu.S0 = (uint)(cpu.S0 + 2);
                cpu.V1 = (uint)((short)((PSMemory)memory).ReadU16(cpu.S0));
                // Each index (0–8 for the nine cells) doubled and added to S1 gives a byte-pair
                // cell. The four pairs land at record +12, +24, +36 and +48, keeping the source's
                // 12-byte spacing.
                cpu.V0 = (uint)(cpu.A0 << 1);
                cpu.V0 = (uint)(cpu.V0 + cpu.S1);
                cpu.A3 = (uint)((sbyte)((PSMemory)memory).ReadU8(cpu.V0));
                cpu.T0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.V0 + 1)));
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 12), (byte)cpu.A3);
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 13), (byte)cpu.T0);
                cpu.V0 = (uint)(cpu.A1 << 1);
                cpu.V0 = (uint)(cpu.V0 + cpu.S1);
                cpu.A3 = (uint)((sbyte)((PSMemory)memory).ReadU8(cpu.V0));
                cpu.T0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.V0 + 1)));
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 24), (byte)cpu.A3);
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 25), (byte)cpu.T0);
                cpu.V0 = (uint)(cpu.A2 << 1);
                cpu.V0 = (uint)(cpu.V0 + cpu.S1);
                cpu.A3 = (uint)((sbyte)((PSMemory)memory).ReadU8(cpu.V0));
                cpu.T0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.V0 + 1)));
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 36), (byte)cpu.A3);
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 37), (byte)cpu.T0);
                cpu.V0 = (uint)(cpu.V1 << 1);
                cpu.V0 = (uint)(cpu.V0 + cpu.S1);
                cpu.A3 = (uint)((sbyte)((PSMemory)memory).ReadU8(cpu.V0));
                cpu.T0 = (uint)((sbyte)((PSMemory)memory).ReadU8((uint)(cpu.V0 + 1)));
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 48), (byte)cpu.A3);
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 49), (byte)cpu.T0);
                // The indices are now scaled by 4 and stay scaled, so the same offsets serve both
                // 4-byte grids. This block copies halfword-pair cells to record +8, +20, +32 and
                // +44.
                cpu.A0 = (uint)(cpu.A0 << 2);
                cpu.V0 = (uint)(cpu.A0 + cpu.S3);
                cpu.A3 = (uint)((PSMemory)memory).ReadWordLeft(cpu.A3, (uint)(cpu.V0 + 3));
                cpu.A3 = (uint)((PSMemory)memory).ReadWordRight(cpu.A3, cpu.V0);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 11), cpu.A3);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 8), cpu.A3);
                cpu.A1 = (uint)(cpu.A1 << 2);
                cpu.V0 = (uint)(cpu.A1 + cpu.S3);
                cpu.A3 = (uint)((PSMemory)memory).ReadWordLeft(cpu.A3, (uint)(cpu.V0 + 3));
                cpu.A3 = (uint)((PSMemory)memory).ReadWordRight(cpu.A3, cpu.V0);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 23), cpu.A3);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 20), cpu.A3);
                cpu.A2 = (uint)(cpu.A2 << 2);
                cpu.V0 = (uint)(cpu.A2 + cpu.S3);
                cpu.A3 = (uint)((PSMemory)memory).ReadWordLeft(cpu.A3, (uint)(cpu.V0 + 3));
                cpu.A3 = (uint)((PSMemory)memory).ReadWordRight(cpu.A3, cpu.V0);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 35), cpu.A3);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 32), cpu.A3);
                cpu.V1 = (uint)(cpu.V1 << 2);
                cpu.V0 = (uint)(cpu.V1 + cpu.S3);
                cpu.A3 = (uint)((PSMemory)memory).ReadWordLeft(cpu.A3, (uint)(cpu.V0 + 3));
                cpu.A3 = (uint)((PSMemory)memory).ReadWordRight(cpu.A3, cpu.V0);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 47), cpu.A3);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 44), cpu.A3);
                // The same scaled indices, added to S2, copy 4-byte cells to record +4, +16, +28
                // and +40.
                cpu.A0 = (uint)(cpu.A0 + cpu.S2);
                cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.A0 + 3));
                cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, cpu.A0);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 7), cpu.V0);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 4), cpu.V0);
                cpu.A1 = (uint)(cpu.A1 + cpu.S2);
                cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.A1 + 3));
                cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, cpu.A1);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 19), cpu.V0);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 16), cpu.V0);
                cpu.A2 = (uint)(cpu.A2 + cpu.S2);
                cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.A2 + 3));
                cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, cpu.A2);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 31), cpu.V0);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 28), cpu.V0);
                cpu.V1 = (uint)(cpu.V1 + cpu.S2);
                cpu.V0 = (uint)((PSMemory)memory).ReadWordLeft(cpu.V0, (uint)(cpu.V1 + 3));
                cpu.V0 = (uint)((PSMemory)memory).ReadWordRight(cpu.V0, cpu.V1);
                ((PSMemory)memory).WriteWordLeft((uint)(cpu.S4 + 43), cpu.V0);
                ((PSMemory)memory).WriteWordRight((uint)(cpu.S4 + 40), cpu.V0);
                // The word written at +4 replaced byte +7 with the chosen cell's fourth byte. That
                // byte is never set for midpoint cells, so it is reloaded from the source.
                cpu.V0 = (uint)((PSMemory)memory).ReadU8((uint)(cpu.S5 + 7));
                ((PSMemory)memory).WriteU8((uint)(cpu.S4 + 7), (byte)cpu.V0);
                // A depth of 1 is the base case and copies the sub-record into the output chain.
                // Any other depth calls this method again on the sub-record with the depth lowered
                // by one.
                cpu.V0 = 1;
                if (cpu.T4 != cpu.V0) {
                    // Passes the new sub-record as the source, the current slot as the output and
                    // W+144 as a fresh workspace. This keeps the grids of this level intact for
                    // the later passes.
                    cpu.S0 = (uint)(cpu.S0 + 2);
                    cpu.A0 = cpu.S4;
                    cpu.A1 = (uint)(cpu.T4 - 1);
                    cpu.A2 = cpu.T3;
                    cpu.A3 = cpu.S7;
                    ((PSMemory)memory).WriteU32((uint)(cpu.SP + 16), cpu.T4);
                    // RA gets a fixed value before the direct nested call. The saved RA is
                    // reloaded at exit, so this value does not leak to the caller.
                    cpu.RA = 2149127296;
                    UnkRecursivePrimFunc2_wrp(cpu, memory);
                    // The nested call's result becomes the next output slot. If it is 0, each
                    // remaining nested call at this level returns 0 through the guard at entry.
                    cpu.T3 = cpu.V0;
                    cpu.T4 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 16));
                    cpu.S6 = (uint)(cpu.S6 + 1);
                } else {
                    // In the leaf case, T0 takes the link held in the slot's first word before the
                    // copy overwrites it.
                    cpu.S0 = (uint)(cpu.S0 + 2);
                    cpu.T0 = (uint)((PSMemory)memory).ReadU32(cpu.T3);
                    cpu.A3 = cpu.T3;
                    cpu.A2 = cpu.S4;
                    // Copies the 52-byte sub-record into the slot using the same 48-byte chunk
                    // loop plus one final word, stopping when A2 reaches FP.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(cpu, memory);
                        cpu.V0 = (uint)((PSMemory)memory).ReadU32(cpu.A2);
                        cpu.V1 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.A2 + 4));
                        cpu.A0 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.A2 + 8));
                        cpu.A1 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.A2 + 12));
                        ((PSMemory)memory).WriteU32(cpu.A3, cpu.V0);
                        ((PSMemory)memory).WriteU32((uint)(cpu.A3 + 4), cpu.V1);
                        ((PSMemory)memory).WriteU32((uint)(cpu.A3 + 8), cpu.A0);
                        ((PSMemory)memory).WriteU32((uint)(cpu.A3 + 12), cpu.A1);
                        cpu.A2 = (uint)(cpu.A2 + 16);
                        if (cpu.A2 == cpu.FP) break;
                        cpu.A3 = (uint)(cpu.A3 + 16);
                    }
                    cpu.A3 = (uint)(cpu.A3 + 16);
                    cpu.V0 = (uint)((PSMemory)memory).ReadU32(cpu.A2);
                    ((PSMemory)memory).WriteU32(cpu.A3, cpu.V0);
                    ((PSMemory)memory).WriteU32(cpu.T3, cpu.T0);
                    cpu.T3 = cpu.T0;
                    cpu.S6 = (uint)(cpu.S6 + 1);
                    // A zero link means the chain has ended. The method leaves the main loop at
                    // once and returns 0, and any remaining passes at this level are skipped.
                    if (cpu.T3 == 0) {
                        cpu.V0 = 0;
                        break;
                    }
                }
                // Runs four passes, one per table group. With a long enough chain, depth d writes
                // 4^d records, for example 16 at depth 2. The slot after the last one written is
                // returned.
                cpu.V0 = (uint)((((int)cpu.S6) < 4) ? 1 : 0);
                if (cpu.V0 == 0) {
                    cpu.V0 = cpu.T3;
                    break;
                }
                cpu.V0 = cpu.T3;
            }
        }
        // Reloads the saved registers and pops the 64-byte frame. V0 is left untouched.
        cpu.RA = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 60));
        cpu.FP = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 56));
        cpu.S7 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 52));
        cpu.S6 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 48));
        cpu.S5 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 44));
        cpu.S4 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 40));
        cpu.S3 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 36));
        cpu.S2 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 32));
        cpu.S1 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 28));
        cpu.S0 = (uint)((PSMemory)memory).ReadU32((uint)(cpu.SP + 24));
        cpu.SP = (uint)(cpu.SP + 64);
    }
}
