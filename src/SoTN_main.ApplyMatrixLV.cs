/*
 * Fixed-point matrix helpers that move 3x3 matrices and vectors between emulated memory (PSMemory)
 * and the Gte register file. The loaders write control registers 0-4 (rotation), 5-7
 * (translation), 8-15 or 16-23, and the readers copy the same blocks back to 32-byte buffers.
 * PushMatrix and PopMatrix keep a depth counter at 0x8002DF0C and a LIFO array of 32-byte slots
 * just above it, so a pop restores exactly what the last push saved. The scale routines work in
 * 4.12 fixed point: each product is shifted right by 12, so 4096 means 1.0. Arguments come in
 * A0-A2, and results go to memory and sometimes to V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using Context = ZalriVel.Runtime.Context;
namespace Recompiled;

public static partial class SoTN_main
{
    /// <summary>
    /// Multiplies the rotation matrix at A0 by the vector of three 32-bit integers at A1 and writes
    /// three 32-bit results to A2, returning A2 in V0. Each component is split into a high part and
    /// a 15-bit low part, so no Gte input needs more than 16 bits; each half is multiplied
    /// separately and the two sums are added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ApplyMatrixLV(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = ps.ReadU32(c.A0);
    c.T1 = ps.ReadU32((c.A0 + 0x4u));
    c.T2 = ps.ReadU32((c.A0 + 0x8u));
    c.T3 = ps.ReadU32((c.A0 + 0xCu));
    c.T4 = ps.ReadU32((c.A0 + 0x10u));
    // The five words at A0 hold nine packed 16-bit entries; they become control registers 0-4, the
    // matrix that both MvmvaOp calls below read.
    Gte.WriteControl(0, c.T0, 0x80017818u);
    Gte.WriteControl(1, c.T1, 0x8001781Cu);
    Gte.WriteControl(2, c.T2, 0x80017820u);
    Gte.WriteControl(3, c.T3, 0x80017824u);
    Gte.WriteControl(4, c.T4, 0x80017828u);
    c.T0 = ps.ReadU32(c.A1);
    c.T1 = ps.ReadU32((c.A1 + 0x4u));
    c.T2 = ps.ReadU32((c.A1 + 0x8u));
    // The split keeps value = high*32768 + low with both halves taking the sign of the value.
    // Example: -40000 is negated to 40000, giving high 1 and low 7232, which are negated to -1 and
    // -7232; -32768 - 7232 = -40000.
    if (( (int)c.T0 >= 0 )) {
        c.T3 = (uint)(((int)c.T0) >> 15);
        c.T0 &= 0x7FFFu;
    }
    else {
        c.T3 = (uint)(((int)c.T0) >> 15);
        c.T0 = (uint)(0 - c.T0);
        c.T3 = (uint)(((int)c.T0) >> 15);
        c.T0 &= 0x7FFFu;
        c.T3 = (uint)(0 - c.T3);
        c.T0 = (uint)(0 - c.T0);
    }
    if (( (int)c.T1 >= 0 )) {
        c.T4 = (uint)(((int)c.T1) >> 15);
        c.T1 &= 0x7FFFu;
    }
    else {
        c.T4 = (uint)(((int)c.T1) >> 15);
        c.T1 = (uint)(0 - c.T1);
        c.T4 = (uint)(((int)c.T1) >> 15);
        c.T1 &= 0x7FFFu;
        c.T4 = (uint)(0 - c.T4);
        c.T1 = (uint)(0 - c.T1);
    }
    if (( (int)c.T2 >= 0 )) {
        c.T5 = (uint)(((int)c.T2) >> 15);
        c.T2 &= 0x7FFFu;
    }
    else {
        c.T5 = (uint)(((int)c.T2) >> 15);
        c.T2 = (uint)(0 - c.T2);
        c.T5 = (uint)(((int)c.T2) >> 15);
        c.T2 &= 0x7FFFu;
        c.T5 = (uint)(0 - c.T5);
        c.T2 = (uint)(0 - c.T2);
    }
    Gte.Write(9, c.T3);
    Gte.Write(10, c.T4);
    Gte.Write(11, c.T5);
    Gte.MvmvaOp(0, false, 0, 3, 3);
    c.T3 = Gte.Read(25);
    c.T4 = Gte.Read(26);
    c.T5 = Gte.Read(27);
    Gte.Write(9, c.T0);
    Gte.Write(10, c.T1);
    Gte.Write(11, c.T2);
    // The low parts run with argument 12 instead of 0, so this run's sums come back already
    // divided by 4096.
    Gte.MvmvaOp(12, false, 0, 3, 3);
    // The high results count units of 32768 but were not divided by 4096, and 32768/4096 = 8, so a
    // left shift by 3 puts them on the same scale as the low results. Example: high 1 with entry
    // 4096 gives 4096<<3 = 32768, the same as 32768*4096>>12.
    if (( (int)c.T3 >= 0 )) {
        c.T3 <<= 3;
    }
    else {
        c.T3 = (uint)(0 - c.T3);
        c.T3 <<= 3;
        c.T3 = (uint)(0 - c.T3);
    }
    if (( (int)c.T4 >= 0 )) {
        c.T4 <<= 3;
    }
    else {
        c.T4 = (uint)(0 - c.T4);
        c.T4 <<= 3;
        c.T4 = (uint)(0 - c.T4);
    }
    if (( (int)c.T5 >= 0 )) {
        c.T5 <<= 3;
    }
    else {
        c.T5 = (uint)(0 - c.T5);
        c.T5 <<= 3;
        c.T5 = (uint)(0 - c.T5);
    }
    c.T0 = Gte.Read(25);
    c.T1 = Gte.Read(26);
    c.T2 = Gte.Read(27);
    // Adding the scaled high sums to the low sums gives the full product; the addition wraps
    // modulo 2^32 if the sum overflows.
    c.T0 += c.T3;
    c.T1 += c.T4;
    c.T2 += c.T5;
    ps.WriteU32(c.A2, c.T0);
    ps.WriteU32((c.A2 + 0x4u), c.T1);
    ps.WriteU32((c.A2 + 0x8u), c.T2);
    c.V0 = c.A2;
    }

    /// <summary>
    /// Runs the tail of the ApplyMatrixLV sequence. It expects T3 to be already scaled, T4 to hold
    /// a magnitude (it is shifted and then negated unconditionally), T5 to hold an unscaled high
    /// result, A2 to hold the output address, and Gte registers 25-27 to hold the low-part sums.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8001790C(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m; c.T4 <<= 3;
    c.T4 = (uint)(0 - c.T4);
    if (( (int)c.T5 >= 0 )) {
        c.T5 <<= 3;
    }
    else {
        c.T5 = (uint)(0 - c.T5);
        c.T5 <<= 3;
        c.T5 = (uint)(0 - c.T5);
    }
    c.T0 = Gte.Read(25);
    c.T1 = Gte.Read(26);
    c.T2 = Gte.Read(27);
    c.T0 += c.T3;
    c.T1 += c.T4;
    c.T2 += c.T5;
    ps.WriteU32(c.A2, c.T0);
    ps.WriteU32((c.A2 + 0x4u), c.T1);
    ps.WriteU32((c.A2 + 0x8u), c.T2);
    c.V0 = c.A2;
    }

    /// <summary>
    /// Multiplies the vector at A0 (two words: three packed 16-bit components) by the current
    /// rotation matrix, using argument 12. It stores the three 32-bit results from Gte registers
    /// 9-11 to A1, A1+4 and A1+8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ApplyRotMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = ps.ReadU32(c.A0);
    c.T1 = ps.ReadU32((c.A0 + 0x4u));
    Gte.Write(0, c.T0);
    Gte.Write(1, c.T1);
    Gte.MvmvaOp(12, false, 0, 0, 3);
    uint ir1 = Gte.Read(9);
    ps.WriteU32(c.A1, ir1);
    uint ir2 = Gte.Read(10);
    ps.WriteU32((c.A1 + 0x4u), ir2);
    uint ir3 = Gte.Read(11);
    ps.WriteU32((c.A1 + 0x8u), ir3);
    // V0 is taken from A2, not from A1, which received the output.
    c.V0 = c.A2;
    }

    /// <summary>
    /// Scales each row of the packed matrix at A0 in place by one 32-bit factor from A1: row 0 by
    /// A1[0], row 1 by A1[1], row 2 by A1[2]. Each entry becomes entry*factor&gt;&gt;12, so a
    /// factor of 4096 leaves the matrix unchanged, and 2048 turns 4096 into 2048. Returns A0 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleMatrixL(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = ps.ReadU32(c.A0);
    c.T3 = ps.ReadU32(c.A1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T3; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T4 = ps.ReadU32((c.A1 + 0x4u));
    c.T5 = ps.ReadU32((c.A1 + 0x8u));
    // The next packed word is loaded before the current one is written back, so each read sees the
    // unscaled entry.
    c.T0 = ps.ReadU32((c.A0 + 0x4u));
    c.V0 = c.A0;
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    // The mask keeps the low lane within 16 bits, so the OR with the shifted high lane below does
    // not disturb it.
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T3; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32(c.A0, c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T3; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T0 = ps.ReadU32((c.A0 + 0x8u));
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T4; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0x4u), c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T4; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T0 = ps.ReadU32((c.A0 + 0xCu));
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T4; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0x8u), c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T0 = ps.ReadU32((c.A0 + 0x10u));
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0xCu), c.T1);
    // The ninth entry fills the last word alone; it is stored unmasked, so the word's upper
    // halfword receives the sign bits of the scaled value.
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    ps.WriteU32((c.A0 + 0x10u), c.T1);
    }

    /// <summary>
    /// Saves the Gte rotation and translation (control 0-7) into the next 32-byte slot, located at
    /// 0x8002DF10 plus the depth counter, then adds 0x20 to the counter. The limit 0x280 allows 20
    /// slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PushMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T6 = unchecked((uint)0x80030000);
    c.T6 = ps.ReadU32((c.T6 - 0x20F4u));
    // The comparison is signed, so a counter that has gone negative also counts as room to push.
    c.At = (((int)c.T6 < 0x280 ) ? 1u : 0u);
    if (( c.At != 0 )) {
        c.At = unchecked((uint)0x80030000);
    }
    else {
        c.At = unchecked((uint)0x80030000);
        // When the stack is full, RA is parked at 0x8002DF00 across the printf call and reloaded
        // afterwards; the function returns without changing the counter or the Gte.
        ps.WriteU32((c.At - 0x2100u), c.RA);
        c.A0 = unchecked((uint)0x80030000);
        c.A0 -= 0x1E70u;
        c.RA = unchecked((uint)0x80017AE0);
        printf(c, m);
        c.RA = unchecked((uint)0x80030000);
        c.RA = ps.ReadU32((c.RA - 0x2100u));
        return;
    }
    c.T7 = unchecked((uint)0x80030000);
    c.T7 += c.T6;
    c.T7 -= 0x20F0u;
    c.T0 = Gte.ReadControl(0);
    c.T1 = Gte.ReadControl(1);
    ps.WriteU32(c.T7, c.T0);
    ps.WriteU32((c.T7 + 0x4u), c.T1);
    c.T0 = Gte.ReadControl(2);
    c.T1 = Gte.ReadControl(3);
    ps.WriteU32((c.T7 + 0x8u), c.T0);
    ps.WriteU32((c.T7 + 0xCu), c.T1);
    c.T0 = Gte.ReadControl(4);
    ps.WriteU32((c.T7 + 0x10u), c.T0);
    c.T0 = Gte.ReadControl(5);
    c.T1 = Gte.ReadControl(6);
    c.T2 = Gte.ReadControl(7);
    ps.WriteU32((c.T7 + 0x14u), c.T0);
    ps.WriteU32((c.T7 + 0x18u), c.T1);
    ps.WriteU32((c.T7 + 0x1Cu), c.T2);
    // The counter is stored back only after all eight words are written, so a slot is counted once
    // it is complete.
    c.T6 += 0x20u;
    c.At = unchecked((uint)0x80030000);
    ps.WriteU32((c.At - 0x20F4u), c.T6);
    }

    /// <summary>
    /// Reverses PushMatrix: it lowers the depth counter by 0x20 first, then reloads control
    /// registers 0-7 from that slot. Pushes and pops must therefore pair up in LIFO order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PopMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T6 = unchecked((uint)0x80030000);
    c.T6 = ps.ReadU32((c.T6 - 0x20F4u));
    // A counter of zero or below means nothing was pushed; that path only calls printf, with RA
    // saved at 0x8002DF00, and leaves the Gte unchanged.
    if (( (int)c.T6 > 0x0 )) {
        c.At = unchecked((uint)0x80030000);
    }
    else {
        c.At = unchecked((uint)0x80030000);
        ps.WriteU32((c.At - 0x2100u), c.RA);
        c.A0 = unchecked((uint)0x80030000);
        c.A0 -= 0x1E3Fu;
        c.RA = unchecked((uint)0x80017B7C);
        printf(c, m);
        c.RA = unchecked((uint)0x80030000);
        c.RA = ps.ReadU32((c.RA - 0x2100u));
        return;
    }
    // Decrementing before the reads makes the counter point at the last filled slot, not at the
    // free slot above it.
    c.T6 -= 0x20u;
    c.At = unchecked((uint)0x80030000);
    ps.WriteU32((c.At - 0x20F4u), c.T6);
    c.T7 = unchecked((uint)0x80030000);
    c.T7 += c.T6;
    c.T7 -= 0x20F0u;
    c.T0 = ps.ReadU32(c.T7);
    c.T1 = ps.ReadU32((c.T7 + 0x4u));
    Gte.WriteControl(0, c.T0, 0x80017BB0u);
    Gte.WriteControl(1, c.T1, 0x80017BB4u);
    c.T0 = ps.ReadU32((c.T7 + 0x8u));
    c.T1 = ps.ReadU32((c.T7 + 0xCu));
    Gte.WriteControl(2, c.T0, 0x80017BC0u);
    Gte.WriteControl(3, c.T1, 0x80017BC4u);
    c.T0 = ps.ReadU32((c.T7 + 0x10u));
    Gte.WriteControl(4, c.T0, 0x80017BD0u);
    c.T0 = ps.ReadU32((c.T7 + 0x14u));
    c.T1 = ps.ReadU32((c.T7 + 0x18u));
    c.T2 = ps.ReadU32((c.T7 + 0x1Cu));
    Gte.WriteControl(5, c.T0, 0x80017BE4u);
    Gte.WriteControl(6, c.T1, 0x80017BE8u);
    Gte.WriteControl(7, c.T2, 0x80017BECu);
    }

    /// <summary>
    /// Copies the current rotation (control 0-4) and translation (control 5-7) to the 32-byte
    /// buffer at A0, in the layout PushMatrix uses for its slots, with the translation at offset
    /// 0x14.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReadRotMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = Gte.ReadControl(0);
    c.T1 = Gte.ReadControl(1);
    c.T2 = Gte.ReadControl(2);
    c.T3 = Gte.ReadControl(3);
    c.T4 = Gte.ReadControl(4);
    ps.WriteU32(c.A0, c.T0);
    ps.WriteU32((c.A0 + 0x4u), c.T1);
    ps.WriteU32((c.A0 + 0x8u), c.T2);
    ps.WriteU32((c.A0 + 0xCu), c.T3);
    ps.WriteU32((c.A0 + 0x10u), c.T4);
    c.T0 = Gte.ReadControl(5);
    c.T1 = Gte.ReadControl(6);
    c.T2 = Gte.ReadControl(7);
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    }

    /// <summary>
    /// Stores a translation into the buffer at A0: T0, which the caller must already hold, goes to
    /// offset 0x14, and control registers 6 and 7 go to offsets 0x18 and 0x1C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80017C24(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T1 = Gte.ReadControl(6);
    c.T2 = Gte.ReadControl(7);
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    }

    /// <summary>
    /// Writes T0-T2, as already set by the caller, to the translation fields at A0+0x14 through
    /// A0+0x1C, and reads no Gte register.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80017C2C(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    }

    /// <summary>
    /// Copies Gte control registers 8-15 to A0, using the same 32-byte, eight-word layout as
    /// ReadRotMatrix.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReadLightMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = Gte.ReadControl(8);
    c.T1 = Gte.ReadControl(9);
    c.T2 = Gte.ReadControl(10);
    c.T3 = Gte.ReadControl(11);
    c.T4 = Gte.ReadControl(12);
    ps.WriteU32(c.A0, c.T0);
    ps.WriteU32((c.A0 + 0x4u), c.T1);
    ps.WriteU32((c.A0 + 0x8u), c.T2);
    ps.WriteU32((c.A0 + 0xCu), c.T3);
    ps.WriteU32((c.A0 + 0x10u), c.T4);
    c.T0 = Gte.ReadControl(13);
    c.T1 = Gte.ReadControl(14);
    c.T2 = Gte.ReadControl(15);
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    }

    /// <summary>
    /// Writes the caller's T0 to A0+0x14 and control registers 14 and 15 to offsets 0x18 and 0x1C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80017C6C(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T1 = Gte.ReadControl(14);
    c.T2 = Gte.ReadControl(15);
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    }

    /// <summary>
    /// Stores T0-T2 unchanged to A0+0x14, A0+0x18 and A0+0x1C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80017C74(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    }

    /// <summary>
    /// Copies Gte control registers 16-23 to A0, using the same 32-byte layout as the other
    /// readers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReadColorMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = Gte.ReadControl(16);
    c.T1 = Gte.ReadControl(17);
    c.T2 = Gte.ReadControl(18);
    c.T3 = Gte.ReadControl(19);
    c.T4 = Gte.ReadControl(20);
    ps.WriteU32(c.A0, c.T0);
    ps.WriteU32((c.A0 + 0x4u), c.T1);
    ps.WriteU32((c.A0 + 0x8u), c.T2);
    ps.WriteU32((c.A0 + 0xCu), c.T3);
    ps.WriteU32((c.A0 + 0x10u), c.T4);
    c.T0 = Gte.ReadControl(21);
    c.T1 = Gte.ReadControl(22);
    c.T2 = Gte.ReadControl(23);
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    }

    /// <summary>
    /// Overwrites the translation words (offset 0x14) of the matrix buffer at A0 with the three
    /// words at A1, leaves the rotation untouched, and returns A0 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TransMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = ps.ReadU32(c.A1);
    c.T1 = ps.ReadU32((c.A1 + 0x4u));
    c.T2 = ps.ReadU32((c.A1 + 0x8u));
    ps.WriteU32((c.A0 + 0x14u), c.T0);
    ps.WriteU32((c.A0 + 0x18u), c.T1);
    ps.WriteU32((c.A0 + 0x1Cu), c.T2);
    c.V0 = c.A0;
    }

    /// <summary>
    /// Like ScaleMatrixL, but the factor follows the column: entry [r][c] is multiplied by A1[c].
    /// So word 0 uses factors 0 and 1, word 1 uses factors 2 and 0, and so on through the nine
    /// packed entries. Each product is shifted right 12 and stored in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleMatrix(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
    c.T0 = ps.ReadU32(c.A0);
    c.T3 = ps.ReadU32(c.A1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T3; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T4 = ps.ReadU32((c.A1 + 0x4u));
    c.T5 = ps.ReadU32((c.A1 + 0x8u));
    c.T0 = ps.ReadU32((c.A0 + 0x4u));
    c.V0 = c.A0;
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T4; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32(c.A0, c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T0 = ps.ReadU32((c.A0 + 0x8u));
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T3; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0x4u), c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T4; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T0 = ps.ReadU32((c.A0 + 0xCu));
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0x8u), c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T3; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T0 = ps.ReadU32((c.A0 + 0x10u));
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T4; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0xCu), c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    // As in ScaleMatrixL, the final entry is written as a full word, so its upper halfword holds
    // the sign extension of the result.
    ps.WriteU32((c.A0 + 0x10u), c.T1);
    }

    /// <summary>
    /// Continues the ScaleMatrix sequence partway through word 2. It expects T1 to hold the scaled
    /// entry [1][1], T2 to hold entry [1][2], T0 to hold packed word 3, and T3-T5 to hold the three
    /// column factors.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80017DB8(Context.CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m; c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0x8u), c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T3; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = (uint)(((int)c.T0) >> 16);
    c.T0 = ps.ReadU32((c.A0 + 0x10u));
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    c.T1 &= 0xFFFFu;
    { ulong _p = (ulong)c.T2 * (ulong)c.T4; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T2 = c.LO;
    c.T2 = (uint)(((int)c.T2) >> 12);
    c.T2 = c.T2 << 16;
    c.T1 |= c.T2;
    ps.WriteU32((c.A0 + 0xCu), c.T1);
    c.T1 = (uint)(( c.T0 & 0xFFFFu ) << 16);
    c.T1 = (uint)(((int)c.T1) >> 16);
    { ulong _p = (ulong)c.T1 * (ulong)c.T5; c.LO = (uint)_p; c.HI = (uint)(_p >> 32); };
    c.T1 = c.LO;
    c.T1 = (uint)(((int)c.T1) >> 12);
    ps.WriteU32((c.A0 + 0x10u), c.T1);
    }
}
