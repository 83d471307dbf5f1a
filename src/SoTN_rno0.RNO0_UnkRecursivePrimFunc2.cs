/*
 * Splits a four-point record of 0x34 bytes into four smaller records. Each smaller record is
 * either stored in a linked chain of output nodes or passed, with the level count reduced by one,
 * to the routine at 0x801bff08. First the method builds three 3x3 grids in the caller's scratch
 * buffer. For each grid it copies four corner values from the source and fills the edges and
 * centre with rounded midpoints. It then copies the source into the buffer as a template, and four
 * passes each read four grid indices from the table at 0x80181a54 and patch the template's point
 * fields from the grids. The chain pointer is carried through the passes and returned, or 0 is
 * returned once the chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>
    /// Arguments arrive in A0 (source record), A1 (level count), A2 (first output node) and A3
    /// (scratch buffer), and V0 returns the next unused node. S0–S7, FP and RA are saved in a
    /// 0x40-byte frame and restored in the shared epilogue before return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Frame layout: 0x18..0x3c hold the saved registers, and 0x10 is a scratch slot that keeps
        // the level count across the dispatched call.
        c.SP = c.SP - 0x40;
        mem.WriteU32(c.SP + 0x2c, c.S5);
        // The arguments are moved out of A0–A3 because those registers are reused as pointers in
        // the copy loops and as outgoing arguments of the call.
        c.S5 = (c.A0);
        c.T4 = (c.A1);
        c.T3 = (c.A2);
        mem.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = (c.A3);
        mem.WriteU32(c.SP + 0x3c, c.RA);
        mem.WriteU32(c.SP + 0x38, c.FP);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x28, c.S4);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x1c, c.S1);
        // With no output node (A2 == 0) nothing is built. S0 is still saved here because the
        // shared epilogue restores it on every path, and the method returns 0.
        if (c.T3 != 0)
        {
            goto L10;
        }
        mem.WriteU32(c.SP + 0x18, c.S0);
        goto L1;
L10:
        mem.WriteU32(c.SP + 0x18, c.S0);
        // Scratch buffer layout from A3: [0,0x34) holds the record being built, [0x34,0x58) the S2
        // grid of nine 4-byte entries, [0x58,0x7c) the S3 grid of nine 16-bit pairs, and
        // [0x7c,0x90) the S1 grid of nine byte pairs. Everything from 0x90 on is handed to the
        // dispatched call as its own buffer.
        c.S4 = (c.S7);
        c.S7 = ((uint)(c.S7 + 0x34));
        c.S2 = (c.S7);
        // Each left/right pair moves one 32-bit word without needing alignment. Here the words at
        // source +4, +0x10, +0x1c and +0x28 become S2 grid corners 0, 2, 6 and 8, at offsets 0, 8,
        // 0x18 and 0x20.
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0x7);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x4);
        mem.WriteWordLeft(((uint)(c.S2 + 0x3)), (c.V0));
        mem.WriteWordRight(((uint)(c.S2 + 0x0)), (c.V0));
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0x13);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x10);
        mem.WriteWordLeft(((uint)(c.S2 + 0xb)), (c.V0));
        mem.WriteWordRight(((uint)(c.S2 + 0x8)), (c.V0));
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0x1f);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x1c);
        mem.WriteWordLeft(((uint)(c.S2 + 0x1b)), (c.V0));
        mem.WriteWordRight(((uint)(c.S2 + 0x18)), (c.V0));
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0x2b);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x28);
        mem.WriteWordLeft(((uint)(c.S2 + 0x23)), (c.V0));
        mem.WriteWordRight(((uint)(c.S2 + 0x20)), (c.V0));
        // S7 steps past both 0x24-byte grids and the 0x14-byte S1 area, ending at buffer+0x90.
        c.S7 = ((uint)(c.S7 + 0x24));
        c.S3 = (c.S7);
        c.S7 = ((uint)(c.S7 + 0x24));
        c.S1 = (c.S7);
        c.S7 = ((uint)(c.S7 + 0x14));
        // These set up the template copy at L17: A3 is the destination, A2 the source, and T0 the
        // source end at +0x30.
        c.A3 = (c.S4);
        c.A2 = (c.S5);
        c.T0 = ((uint)(c.S5 + 0x30));
        // Every S2 midpoint is the rounded byte average (a + b + 1) >> 1 of two neighbours, done
        // for bytes 0–2 only. Top edge entry 1 (offset 4) comes from entries 0 and 2; for example,
        // bytes 10 and 13 give (10 + 13 + 1) >> 1 = 12.
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0x0)));
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x8)));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x9)));
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x1)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x4)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0x2)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0xa)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x5)), ((byte)(c.V1)));
        // Bottom edge entry 7 (offset 0x1c) comes from corners 6 and 8.
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x18)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x20)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x6)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0x19)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x21)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x1c)), ((byte)(c.V1)));
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x1a)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x22)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x1d)), ((byte)(c.V0)));
        // Left edge entry 3 (offset 0xc) comes from corners 0 and 6.
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0x0)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x18)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x1e)), ((byte)(c.V1)));
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x1)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x19)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0xc)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0x2)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x1a)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0xd)), ((byte)(c.V1)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0xe)), ((byte)(c.V0)));
        // Right edge entry 5 (offset 0x14) comes from corners 2 and 8.
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0x8)));
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x20)));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x21)));
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x9)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x14)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0xa)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x22)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x15)), ((byte)(c.V1)));
        // Centre entry 4 (offset 0x10) averages the edge entries 3 and 5, so it has to follow
        // their computation.
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0xc)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0x14)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x16)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0x15)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S2 + 0xd)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x10)), ((byte)(c.V1)));
        c.V1 = mem.ReadU8(((uint)(c.S2 + 0x16)));
        c.A0 = ((uint)(c.A0 + c.V0));
        c.A0 = ((uint)(c.A0 + 0x1));
        c.V0 = mem.ReadU8(((uint)(c.S2 + 0xe)));
        c.A0 = ((uint)(((int)c.A0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x11)), ((byte)(c.A0)));
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S2 + 0x12)), ((byte)(c.V0)));
        // S1 corners are the byte pairs at source +0xc, +0x18, +0x24 and +0x30, stored to entries
        // 0, 2, 6 and 8 (offsets 0, 4, 0xc, 0x10). Storing back as bytes keeps only the low 8
        // bits, so the sign extension does not change the stored values.
        c.V0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0xc)))));
        c.V1 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0xd)))));
        mem.WriteU8(((uint)(c.S1 + 0x0)), ((byte)(c.V0)));
        mem.WriteU8(((uint)(c.S1 + 0x1)), ((byte)(c.V1)));
        c.V0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0x18)))));
        c.V1 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0x19)))));
        mem.WriteU8(((uint)(c.S1 + 0x4)), ((byte)(c.V0)));
        mem.WriteU8(((uint)(c.S1 + 0x5)), ((byte)(c.V1)));
        c.V0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0x24)))));
        c.V1 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0x25)))));
        mem.WriteU8(((uint)(c.S1 + 0xc)), ((byte)(c.V0)));
        mem.WriteU8(((uint)(c.S1 + 0xd)), ((byte)(c.V1)));
        c.V0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0x30)))));
        c.V1 = ((uint)((sbyte)mem.ReadU8(((uint)(c.S5 + 0x31)))));
        mem.WriteU8(((uint)(c.S1 + 0x10)), ((byte)(c.V0)));
        mem.WriteU8(((uint)(c.S1 + 0x11)), ((byte)(c.V1)));
        // S1 values are read back with ReadU8, so this averaging is unsigned: 250 and 4 give (250
        // + 4 + 1) >> 1 = 127. Edge entries 1 (offset 2) and 7 (offset 0xe) are filled first.
        c.V0 = mem.ReadU8(((uint)(c.S1 + 0x0)));
        c.V1 = mem.ReadU8(((uint)(c.S1 + 0x4)));
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0x5)));
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V1 = mem.ReadU8(((uint)(c.S1 + 0x1)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0x2)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S1 + 0xc)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0x10)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0x3)), ((byte)(c.V1)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0xe)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S1 + 0xd)));
        c.V1 = mem.ReadU8(((uint)(c.S1 + 0x11)));
        // Next come left entry 3 (offset 6) from 0 and 0xc and right entry 5 (offset 0xa) from 4
        // and 0x10. Then centre entry 4 (offset 8) is averaged from entries 3 and 5.
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0xc)));
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V1 = mem.ReadU8(((uint)(c.S1 + 0x0)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0xf)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S1 + 0x1)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0xd)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0x6)), ((byte)(c.V1)));
        c.V1 = mem.ReadU8(((uint)(c.S1 + 0x4)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0x10)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0x7)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S1 + 0x5)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0x11)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0xa)), ((byte)(c.V1)));
        c.V1 = mem.ReadU8(((uint)(c.S1 + 0x6)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0xa)));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0xb)), ((byte)(c.V0)));
        c.V0 = mem.ReadU8(((uint)(c.S1 + 0x7)));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = mem.ReadU8(((uint)(c.S1 + 0xb)));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0x8)), ((byte)(c.V1)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU8(((uint)(c.S1 + 0x9)), ((byte)(c.V0)));
        // S3 corners are the words at source +8, +0x14, +0x20 and +0x2c, copied to entries 0, 2, 6
        // and 8.
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0xb);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x8);
        mem.WriteWordLeft(((uint)(c.S3 + 0x3)), (c.V0));
        mem.WriteWordRight(((uint)(c.S3 + 0x0)), (c.V0));
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0x17);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x14);
        mem.WriteWordLeft(((uint)(c.S3 + 0xb)), (c.V0));
        mem.WriteWordRight(((uint)(c.S3 + 0x8)), (c.V0));
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0x23);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x20);
        mem.WriteWordLeft(((uint)(c.S3 + 0x1b)), (c.V0));
        mem.WriteWordRight(((uint)(c.S3 + 0x18)), (c.V0));
        c.V0 = mem.ReadWordLeft((c.V0), c.S5 + 0x2f);
        c.V0 = mem.ReadWordRight((c.V0), c.S5 + 0x2c);
        mem.WriteWordLeft(((uint)(c.S3 + 0x23)), (c.V0));
        mem.WriteWordRight(((uint)(c.S3 + 0x20)), (c.V0));
        // The two 16-bit halves of each S3 entry are averaged separately as signed values with an
        // arithmetic shift, so rounding is toward positive infinity. For example, -3 and 4 give (1
        // + 1) >> 1 = 1, and -3 and -4 give -6 >> 1 = -3. The sums are formed in 32 bits, so two
        // 16-bit inputs cannot overflow.
        c.V1 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x0)))));
        c.V0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x8)))));
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0xa)))));
        c.V1 = ((uint)(c.V1 + c.V0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.V0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x2)))));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x4)), ((ushort)(c.V1)));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x6)), ((ushort)(c.V0)));
        // This follows the same order as the other grids: bottom entry 7, left entry 3 and right
        // entry 5, then centre entry 4 from entries 3 and 5.
        c.V0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x18)))));
        c.V1 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x20)))));
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x22)))));
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V1 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x1a)))));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x1c)), ((ushort)(c.V0)));
        c.V0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x0)))));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x18)))));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x1e)), ((ushort)(c.V1)));
        c.V1 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x2)))));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x1a)))));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0xc)), ((ushort)(c.V0)));
        c.V0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x8)))));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x20)))));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0xe)), ((ushort)(c.V1)));
        c.V1 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0xa)))));
        c.V0 = ((uint)(c.V0 + c.A0));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x22)))));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x14)), ((ushort)(c.V0)));
        c.V0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x14)))));
        c.V1 = ((uint)(c.V1 + c.A0));
        c.V1 = ((uint)(c.V1 + 0x1));
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0xc)))));
        c.V1 = ((uint)(((int)c.V1) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x16)), ((ushort)(c.V1)));
        c.V1 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0x16)))));
        c.A0 = ((uint)(c.A0 + c.V0));
        c.A0 = ((uint)(c.A0 + 0x1));
        c.V0 = ((uint)((short)mem.ReadU16(((uint)(c.S3 + 0xe)))));
        c.A0 = ((uint)(((int)c.A0) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x10)), ((ushort)(c.A0)));
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0 + 0x1));
        c.V0 = ((uint)(((int)c.V0) >> 1));
        mem.WriteU16(((uint)(c.S3 + 0x12)), ((ushort)(c.V0)));
// Copies the source's 0x34 bytes into buffer[0,0x34) as a template. Three 16-byte passes cover
// 0..0x2f and stop when A2 reaches source+0x30, and the trailing word is copied after the loop.
// Poll runs pending interrupts once per pass.
L17:
        ZalriVel.Runtime.Interrupts.Poll(c, mem);
        c.V0 = (mem.ReadU32(((uint)(c.A2 + 0x0))));
        c.V1 = (mem.ReadU32(((uint)(c.A2 + 0x4))));
        c.A0 = (mem.ReadU32(((uint)(c.A2 + 0x8))));
        c.A1 = (mem.ReadU32(((uint)(c.A2 + 0xc))));
        mem.WriteU32(((uint)(c.A3 + 0x0)), (c.V0));
        mem.WriteU32(((uint)(c.A3 + 0x4)), (c.V1));
        mem.WriteU32(((uint)(c.A3 + 0x8)), (c.A0));
        mem.WriteU32(((uint)(c.A3 + 0xc)), (c.A1));
        c.A2 = ((uint)(c.A2 + 0x10));
        if (c.A2 == c.T0)
        {
            goto afterLoop;
        }
        c.A3 = ((uint)(c.A3 + 0x10));
        goto L17;
// A3 still points at the last 16-byte block, so it must advance before the trailing word at +0x30
// is stored.
afterLoop:
        c.A3 = ((uint)(c.A3 + 0x10));
        c.V0 = (mem.ReadU32(((uint)(c.A2 + 0x0))));
        mem.WriteU32(((uint)(c.A3 + 0x0)), (c.V0));
        // S0 walks the index table, S6 counts passes from 0 to 4, and FP marks buffer+0x30 as the
        // block-copy end for the node store.
        c.S0 = ((uint)(0x80180000u));
        c.S0 = ((uint)(c.S0 + 0x1a54));
        c.S6 = ((uint)(0x0));
        c.FP = ((uint)(c.S4 + 0x30));
L8:
        ZalriVel.Runtime.Interrupts.Poll(c, mem);
        // Reads four signed 16-bit grid indices. S0 moves 8 bytes per pass in total, with the last
        // 2 added on either branch after the record is built.
        c.A0 = ((uint)((short)mem.ReadU16(((uint)(c.S0 + 0x0)))));
        c.S0 = ((uint)(c.S0 + 0x2));
        c.A1 = ((uint)((short)mem.ReadU16(((uint)(c.S0 + 0x0)))));
        c.S0 = ((uint)(c.S0 + 0x2));
        c.A2 = ((uint)((short)mem.ReadU16(((uint)(c.S0 + 0x0)))));
        c.S0 = ((uint)(c.S0 + 0x2));
        c.V1 = ((uint)((short)mem.ReadU16(((uint)(c.S0 + 0x0)))));
        // Index i selects S1 entry i at S1 + 2*i; for example, index 4 reads the S1 centre at
        // offset 8. The pair is written to record +0xc, +0x18, +0x24 and +0x30, the same places
        // the S1 corners were read from.
        c.V0 = ((uint)(c.A0 << 1));
        c.V0 = ((uint)(c.V0 + c.S1));
        c.A3 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x0)))));
        c.T0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x1)))));
        mem.WriteU8(((uint)(c.S4 + 0xc)), ((byte)(c.A3)));
        mem.WriteU8(((uint)(c.S4 + 0xd)), ((byte)(c.T0)));
        c.V0 = ((uint)(c.A1 << 1));
        c.V0 = ((uint)(c.V0 + c.S1));
        c.A3 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x0)))));
        c.T0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x1)))));
        mem.WriteU8(((uint)(c.S4 + 0x18)), ((byte)(c.A3)));
        mem.WriteU8(((uint)(c.S4 + 0x19)), ((byte)(c.T0)));
        c.V0 = ((uint)(c.A2 << 1));
        c.V0 = ((uint)(c.V0 + c.S1));
        c.A3 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x0)))));
        c.T0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x1)))));
        mem.WriteU8(((uint)(c.S4 + 0x24)), ((byte)(c.A3)));
        mem.WriteU8(((uint)(c.S4 + 0x25)), ((byte)(c.T0)));
        c.V0 = ((uint)(c.V1 << 1));
        c.V0 = ((uint)(c.V0 + c.S1));
        c.A3 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x0)))));
        c.T0 = ((uint)((sbyte)mem.ReadU8(((uint)(c.V0 + 0x1)))));
        mem.WriteU8(((uint)(c.S4 + 0x30)), ((byte)(c.A3)));
        mem.WriteU8(((uint)(c.S4 + 0x31)), ((byte)(c.T0)));
        // The indices are scaled by 4 to pick S3 entries (index 4 gives offset 0x10, the centre),
        // which are written to record +8, +0x14, +0x20 and +0x2c. The scaled values in A0–A2 and
        // V1 are reused for the S2 lookups below.
        c.A0 = ((uint)(c.A0 << 2));
        c.V0 = ((uint)(c.A0 + c.S3));
        c.A3 = mem.ReadWordLeft((c.A3), c.V0 + 0x3);
        c.A3 = mem.ReadWordRight((c.A3), c.V0 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0xb)), (c.A3));
        mem.WriteWordRight(((uint)(c.S4 + 0x8)), (c.A3));
        c.A1 = ((uint)(c.A1 << 2));
        c.V0 = ((uint)(c.A1 + c.S3));
        c.A3 = mem.ReadWordLeft((c.A3), c.V0 + 0x3);
        c.A3 = mem.ReadWordRight((c.A3), c.V0 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0x17)), (c.A3));
        mem.WriteWordRight(((uint)(c.S4 + 0x14)), (c.A3));
        c.A2 = ((uint)(c.A2 << 2));
        c.V0 = ((uint)(c.A2 + c.S3));
        c.A3 = mem.ReadWordLeft((c.A3), c.V0 + 0x3);
        c.A3 = mem.ReadWordRight((c.A3), c.V0 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0x23)), (c.A3));
        mem.WriteWordRight(((uint)(c.S4 + 0x20)), (c.A3));
        c.V1 = ((uint)(c.V1 << 2));
        c.V0 = ((uint)(c.V1 + c.S3));
        c.A3 = mem.ReadWordLeft((c.A3), c.V0 + 0x3);
        c.A3 = mem.ReadWordRight((c.A3), c.V0 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0x2f)), (c.A3));
        mem.WriteWordRight(((uint)(c.S4 + 0x2c)), (c.A3));
        // The same scaled offsets into the S2 grid fill record +4, +0x10, +0x1c and +0x28.
        c.A0 = ((uint)(c.A0 + c.S2));
        c.V0 = mem.ReadWordLeft((c.V0), c.A0 + 0x3);
        c.V0 = mem.ReadWordRight((c.V0), c.A0 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0x7)), (c.V0));
        mem.WriteWordRight(((uint)(c.S4 + 0x4)), (c.V0));
        c.A1 = ((uint)(c.A1 + c.S2));
        c.V0 = mem.ReadWordLeft((c.V0), c.A1 + 0x3);
        c.V0 = mem.ReadWordRight((c.V0), c.A1 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0x13)), (c.V0));
        mem.WriteWordRight(((uint)(c.S4 + 0x10)), (c.V0));
        c.A2 = ((uint)(c.A2 + c.S2));
        c.V0 = mem.ReadWordLeft((c.V0), c.A2 + 0x3);
        c.V0 = mem.ReadWordRight((c.V0), c.A2 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0x1f)), (c.V0));
        mem.WriteWordRight(((uint)(c.S4 + 0x1c)), (c.V0));
        c.V1 = ((uint)(c.V1 + c.S2));
        c.V0 = mem.ReadWordLeft((c.V0), c.V1 + 0x3);
        c.V0 = mem.ReadWordRight((c.V0), c.V1 + 0x0);
        mem.WriteWordLeft(((uint)(c.S4 + 0x2b)), (c.V0));
        mem.WriteWordRight(((uint)(c.S4 + 0x28)), (c.V0));
        // Byte 3 of the S2 midpoints is never computed above, and byte 7 of the record is restored
        // here from the source.
        c.V0 = mem.ReadU8(((uint)(c.S5 + 0x7)));
        mem.WriteU8(((uint)(c.S4 + 0x7)), ((byte)(c.V0)));
        // At level 1 the record goes straight into the current chain node, and any other level
        // passes it to the dispatched call.
        c.V0 = ((uint)(0x1));
        if (c.T4 != c.V0)
        {
            c.S0 = ((uint)(c.S0 + 0x2));
            goto L9;
        }
        c.S0 = ((uint)(c.S0 + 0x2));
        // The node's first word is read before the block copy overwrites it and is written back
        // afterwards. The node therefore keeps its link word, while its bytes 4..0x33 take the
        // record's bytes 4..0x33.
        c.T0 = (mem.ReadU32(((uint)(c.T3 + 0x0))));
        c.A3 = (c.T3);
        c.A2 = (c.S4);
// This is the same 16-byte block copy as L17, from buffer[0] into the node; it stops when A2
// reaches buffer+0x30 and copies the trailing word after the loop.
L12:
        ZalriVel.Runtime.Interrupts.Poll(c, mem);
        c.V0 = (mem.ReadU32(((uint)(c.A2 + 0x0))));
        c.V1 = (mem.ReadU32(((uint)(c.A2 + 0x4))));
        c.A0 = (mem.ReadU32(((uint)(c.A2 + 0x8))));
        c.A1 = (mem.ReadU32(((uint)(c.A2 + 0xc))));
        mem.WriteU32(((uint)(c.A3 + 0x0)), (c.V0));
        mem.WriteU32(((uint)(c.A3 + 0x4)), (c.V1));
        mem.WriteU32(((uint)(c.A3 + 0x8)), (c.A0));
        mem.WriteU32(((uint)(c.A3 + 0xc)), (c.A1));
        c.A2 = ((uint)(c.A2 + 0x10));
        if (c.A2 == c.FP)
        {
            goto afterLoop2;
        }
        c.A3 = ((uint)(c.A3 + 0x10));
        goto L12;
afterLoop2:
        c.A3 = ((uint)(c.A3 + 0x10));
        c.V0 = (mem.ReadU32(((uint)(c.A2 + 0x0))));
        mem.WriteU32(((uint)(c.A3 + 0x0)), (c.V0));
        mem.WriteU32(((uint)(c.T3 + 0x0)), (c.T0));
        // Moves to the next node through the saved link. A null link ends the method at once with
        // 0, even if fewer than four records have been produced.
        c.T3 = (c.T0);
        if (c.T3 != 0)
        {
            goto L2;
        }
        c.S6 = ((uint)(c.S6 + 0x1));
L1:
        c.V0 = ((uint)(0x0));
        goto L4;
// At deeper levels the record at buffer[0] becomes the new source and the level drops by one. The
// current node is passed on, and buffer+0x90 is given as the callee's scratch area, so this
// method's grids stay intact for its later passes.
L9:
        c.A0 = (c.S4);
        c.A1 = ((uint)(c.T4 - 0x1));
        c.A2 = (c.T3);
        c.A3 = (c.S7);
        // T4 is parked at SP+0x10 because the call may overwrite it, and the remaining passes
        // still need the level count.
        mem.WriteU32(((uint)(c.SP + 0x10)), (c.T4));
        c.RA = ((uint)(0x801c05bcu));
        // RA holds the return address given to the dispatched routine at 0x801bff08.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 0x801bff08);
        // The callee's V0 becomes the node for the next pass; if it is 0, a later level-1 pass
        // would load its link from address 0.
        c.T3 = (c.V0);
        c.T4 = (mem.ReadU32(((uint)(c.SP + 0x10))));
// Runs four passes in total. After the fourth pass the method returns the current node pointer,
// which may be 0 if the last dispatched call returned 0.
L2:
        c.S6 = ((uint)(c.S6 + 0x1));
        c.V0 = ((uint)((int)c.S6 < 0x4 ? 1 : 0));
        if (c.V0 != 0)
        {
            goto L8;
        }
        c.V0 = (c.T3);
// This epilogue is shared by every exit: it restores the saved registers and releases the
// 0x40-byte frame, with V0 already set on each path.
L4:
        c.RA = (mem.ReadU32(((uint)(c.SP + 0x3c))));
        c.FP = (mem.ReadU32(((uint)(c.SP + 0x38))));
        c.S7 = (mem.ReadU32(((uint)(c.SP + 0x34))));
        c.S6 = (mem.ReadU32(((uint)(c.SP + 0x30))));
        c.S5 = (mem.ReadU32(((uint)(c.SP + 0x2c))));
        c.S4 = (mem.ReadU32(((uint)(c.SP + 0x28))));
        c.S3 = (mem.ReadU32(((uint)(c.SP + 0x24))));
        c.S2 = (mem.ReadU32(((uint)(c.SP + 0x20))));
        c.S1 = (mem.ReadU32(((uint)(c.SP + 0x1c))));
        c.S0 = (mem.ReadU32(((uint)(c.SP + 0x18))));
        c.SP = ((uint)(c.SP + 0x40));
    }
}
