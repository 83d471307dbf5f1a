/*
 * Splits a 52-byte record with four corner groups into four sub-records and writes each one out. A
 * sub-record is either passed to the routine at 2149327032 with a lower level count or, at level
 * one, copied into a chain of linked output buffers. Inputs arrive as A0 = source record, A1 =
 * level count, A2 = first output buffer and A3 = scratch area. The corner fields are expanded into
 * three 3x3 grids in scratch, each midpoint a rounded average of two neighbours. A fixed table of
 * grid indices then picks the corners of each sub-record, and V0 returns the next output buffer,
 * or 0 once the chain ends.
 */
using System.Text.Json;
using System.Buffers;
using System.Buffers.Binary;
using System.Numerics;
using System.IO.Compression;
using System.Collections.Concurrent;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_nz0(CpuContext c, IMemory m) { var memory = (PSMemory)m;
// Reserves a 64-byte frame: SP+24..SP+60 hold S0–S7, FP and RA until the end, and SP+16 keeps the
// level count across the call further down.
c.SP = c.SP - 64u;
memory.WriteU32(c.SP + 44u, c.S5);
c.S5 = c.A0;
c.T4 = c.A1;
c.T3 = c.A2;
memory.WriteU32(c.SP + 52u, c.S7);
c.S7 = c.A3;
memory.WriteU32(c.SP + 60u, c.RA);
memory.WriteU32(c.SP + 56u, c.FP);
memory.WriteU32(c.SP + 48u, c.S6);
memory.WriteU32(c.SP + 40u, c.S4);
memory.WriteU32(c.SP + 36u, c.S3);
memory.WriteU32(c.SP + 32u, c.S2);
memory.WriteU32(c.SP + 28u, c.S1);
memory.WriteU32(c.SP + 24u, c.S0);
// A zero output pointer skips all work and returns 0.
if(c.T3 != 0u)
{
// Scratch layout from S4: bytes 0–51 hold the sub-record being built, 52–87 the 4-byte grid (S2),
// 88–123 the halfword-pair grid (S3) and 124–141 the byte-pair grid (S1). S7 ends at S4+144 and is
// handed to the callee as its own scratch.
c.S4 = c.S7;
c.S7 = c.S7 + 52u;
c.S2 = c.S7;
// The 4-byte fields at source +4, +16, +28 and +40 (one per corner group, stride 12) become
// entries 0, 2, 6 and 8 of a 3x3 grid with 12-byte rows. The left/right pairs tolerate unaligned
// addresses.
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 7u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 4u);
memory.WriteWordLeft(c.S2 + 3u, c.V0);
memory.WriteWordRight(c.S2 + 0u, c.V0);
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 19u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 16u);
memory.WriteWordLeft(c.S2 + 11u, c.V0);
memory.WriteWordRight(c.S2 + 8u, c.V0);
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 31u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 28u);
memory.WriteWordLeft(c.S2 + 27u, c.V0);
memory.WriteWordRight(c.S2 + 24u, c.V0);
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 43u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 40u);
memory.WriteWordLeft(c.S2 + 35u, c.V0);
memory.WriteWordRight(c.S2 + 32u, c.V0);
c.S7 = c.S7 + 36u;
c.S3 = c.S7;
c.S7 = c.S7 + 36u;
c.S1 = c.S7;
c.S7 = c.S7 + 20u;
c.A3 = c.S4;
c.A2 = c.S5;
c.T0 = c.S5 + 48u;
// Fills the grid midpoints: entry 1 from 0 and 2, 7 from 6 and 8, 3 from 0 and 6, 5 from 2 and 8.
// Only bytes 0–2 of each entry are averaged as (a+b+1)>>1, so 10 and 13 give 12, and byte 3 of new
// entries is left unwritten.
c.V0 = memory.ReadU8(c.S2 + 0u);
c.V1 = memory.ReadU8(c.S2 + 8u);
c.A0 = memory.ReadU8(c.S2 + 9u);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.V1 = memory.ReadU8(c.S2 + 1u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 4u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S2 + 2u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S2 + 10u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S2 + 5u, (byte)c.V1);
c.V1 = memory.ReadU8(c.S2 + 24u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = memory.ReadU8(c.S2 + 32u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 6u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S2 + 25u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S2 + 33u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S2 + 28u, (byte)c.V1);
c.V1 = memory.ReadU8(c.S2 + 26u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = memory.ReadU8(c.S2 + 34u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 29u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S2 + 0u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S2 + 24u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S2 + 30u, (byte)c.V1);
c.V1 = memory.ReadU8(c.S2 + 1u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = memory.ReadU8(c.S2 + 25u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 12u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S2 + 2u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S2 + 26u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S2 + 13u, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 14u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S2 + 8u);
c.V1 = memory.ReadU8(c.S2 + 32u);
c.A0 = memory.ReadU8(c.S2 + 33u);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.V1 = memory.ReadU8(c.S2 + 9u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 20u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S2 + 10u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S2 + 34u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S2 + 21u, (byte)c.V1);
// The centre entry 4 is averaged from the new entries 3 and 5, so those stores must come first.
c.V1 = memory.ReadU8(c.S2 + 12u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = memory.ReadU8(c.S2 + 20u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 22u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S2 + 21u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S2 + 13u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S2 + 16u, (byte)c.V1);
c.V1 = memory.ReadU8(c.S2 + 22u);
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 + 1u;
c.V0 = memory.ReadU8(c.S2 + 14u);
c.A0 = c.A0 >> 1;
memory.WriteU8(c.S2 + 17u, (byte)c.A0);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S2 + 18u, (byte)c.V0);
// The byte-pair grid uses 2-byte entries in 6-byte rows, and the pairs at source +12, +24, +36 and
// +48 become entries 0, 2, 6 and 8. The byte stores drop the sign extension.
c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 12u);
c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 13u);
memory.WriteU8(c.S1 + 0u, (byte)c.V0);
memory.WriteU8(c.S1 + 1u, (byte)c.V1);
c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 24u);
c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 25u);
memory.WriteU8(c.S1 + 4u, (byte)c.V0);
memory.WriteU8(c.S1 + 5u, (byte)c.V1);
c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 36u);
c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 37u);
memory.WriteU8(c.S1 + 12u, (byte)c.V0);
memory.WriteU8(c.S1 + 13u, (byte)c.V1);
c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 48u);
c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 49u);
memory.WriteU8(c.S1 + 16u, (byte)c.V0);
memory.WriteU8(c.S1 + 17u, (byte)c.V1);
// Midpoints follow the same order as the 4-byte grid, but these bytes are read unsigned, so
// averages stay in 0–255: 200 and 255 give 228.
c.V0 = memory.ReadU8(c.S1 + 0u);
c.V1 = memory.ReadU8(c.S1 + 4u);
c.A0 = memory.ReadU8(c.S1 + 5u);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.V1 = memory.ReadU8(c.S1 + 1u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S1 + 2u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S1 + 12u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S1 + 16u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S1 + 3u, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S1 + 14u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S1 + 13u);
c.V1 = memory.ReadU8(c.S1 + 17u);
c.A0 = memory.ReadU8(c.S1 + 12u);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.V1 = memory.ReadU8(c.S1 + 0u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S1 + 15u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S1 + 1u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S1 + 13u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S1 + 6u, (byte)c.V1);
c.V1 = memory.ReadU8(c.S1 + 4u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = memory.ReadU8(c.S1 + 16u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S1 + 7u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S1 + 5u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S1 + 17u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S1 + 10u, (byte)c.V1);
c.V1 = memory.ReadU8(c.S1 + 6u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = memory.ReadU8(c.S1 + 10u);
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S1 + 11u, (byte)c.V0);
c.V0 = memory.ReadU8(c.S1 + 7u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = memory.ReadU8(c.S1 + 11u);
c.V1 = c.V1 >> 1;
memory.WriteU8(c.S1 + 8u, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.V0 = c.V0 >> 1;
memory.WriteU8(c.S1 + 9u, (byte)c.V0);
// The words at source +8, +20, +32 and +44 become entries 0, 2, 6 and 8 of the halfword-pair grid,
// which has the same 12-byte rows.
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 11u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 8u);
memory.WriteWordLeft(c.S3 + 3u, c.V0);
memory.WriteWordRight(c.S3 + 0u, c.V0);
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 23u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 20u);
memory.WriteWordLeft(c.S3 + 11u, c.V0);
memory.WriteWordRight(c.S3 + 8u, c.V0);
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 35u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 32u);
memory.WriteWordLeft(c.S3 + 27u, c.V0);
memory.WriteWordRight(c.S3 + 24u, c.V0);
c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 47u);
c.V0 = memory.ReadWordRight(c.V0, c.S5 + 44u);
memory.WriteWordLeft(c.S3 + 35u, c.V0);
memory.WriteWordRight(c.S3 + 32u, c.V0);
// Each halfword is sign-extended and halved with an arithmetic shift, so ties round upward even
// for negatives: -3 and 0 give (-3+0+1)>>1 = -1.
c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0u);
c.V0 = (uint)(short)memory.ReadU16(c.S3 + 8u);
c.A0 = (uint)(short)memory.ReadU16(c.S3 + 10u);
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 + 1u;
c.V0 = (uint)(short)memory.ReadU16(c.S3 + 2u);
c.V1 = (uint)((int)c.V1 >> 1);
memory.WriteU16(c.S3 + 4u, (ushort)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.V0 = (uint)((int)c.V0 >> 1);
memory.WriteU16(c.S3 + 6u, (ushort)c.V0);
c.V0 = (uint)(short)memory.ReadU16(c.S3 + 24u);
c.V1 = (uint)(short)memory.ReadU16(c.S3 + 32u);
c.A0 = (uint)(short)memory.ReadU16(c.S3 + 34u);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.V1 = (uint)(short)memory.ReadU16(c.S3 + 26u);
c.V0 = (uint)((int)c.V0 >> 1);
memory.WriteU16(c.S3 + 28u, (ushort)c.V0);
c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = (uint)(short)memory.ReadU16(c.S3 + 24u);
c.V1 = (uint)((int)c.V1 >> 1);
memory.WriteU16(c.S3 + 30u, (ushort)c.V1);
c.V1 = (uint)(short)memory.ReadU16(c.S3 + 2u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = (uint)(short)memory.ReadU16(c.S3 + 26u);
c.V0 = (uint)((int)c.V0 >> 1);
memory.WriteU16(c.S3 + 12u, (ushort)c.V0);
c.V0 = (uint)(short)memory.ReadU16(c.S3 + 8u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = (uint)(short)memory.ReadU16(c.S3 + 32u);
c.V1 = (uint)((int)c.V1 >> 1);
memory.WriteU16(c.S3 + 14u, (ushort)c.V1);
c.V1 = (uint)(short)memory.ReadU16(c.S3 + 10u);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1u;
c.A0 = (uint)(short)memory.ReadU16(c.S3 + 34u);
c.V0 = (uint)((int)c.V0 >> 1);
memory.WriteU16(c.S3 + 20u, (ushort)c.V0);
// The centre halfwords are built from entries 3 and 5 just stored, as in the byte grids.
c.V0 = (uint)(short)memory.ReadU16(c.S3 + 20u);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1u;
c.A0 = (uint)(short)memory.ReadU16(c.S3 + 12u);
c.V1 = (uint)((int)c.V1 >> 1);
memory.WriteU16(c.S3 + 22u, (ushort)c.V1);
c.V1 = (uint)(short)memory.ReadU16(c.S3 + 22u);
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 + 1u;
c.V0 = (uint)(short)memory.ReadU16(c.S3 + 14u);
c.A0 = (uint)((int)c.A0 >> 1);
memory.WriteU16(c.S3 + 16u, (ushort)c.A0);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1u;
c.V0 = (uint)((int)c.V0 >> 1);
memory.WriteU16(c.S3 + 18u, (ushort)c.V0);
// Copies the whole 52-byte source into the scratch sub-record: three 16-byte blocks until A2
// reaches source+48, then one last word. Any field the grids do not overwrite, such as bytes 0–3,
// keeps its source value.
while(true)
{
ZalriVel.Runtime.Interrupts.Poll(c, memory);
c.V0 = memory.ReadU32(c.A2 + 0u);
c.V1 = memory.ReadU32(c.A2 + 4u);
c.A0 = memory.ReadU32(c.A2 + 8u);
c.A1 = memory.ReadU32(c.A2 + 12u);
memory.WriteU32(c.A3 + 0u, c.V0);
memory.WriteU32(c.A3 + 4u, c.V1);
memory.WriteU32(c.A3 + 8u, c.A0);
memory.WriteU32(c.A3 + 12u, c.A1);
c.A2 = c.A2 + 16u;
if(c.A2 == c.T0) break;
c.A3 = c.A3 + 16u;
}
// The loop exits with A3 still on the last block, so it steps once more before the final word
// lands at S4+48.
c.A3 = c.A3 + 16u;
c.V0 = memory.ReadU32(c.A2 + 0u);
memory.WriteU32(c.A3 + 0u, c.V0);
// S0 walks a table holding four signed halfword grid indices per sub-record, 8 bytes each (three
// +2 steps here and one in each branch below). S6 counts finished sub-records, and FP is where the
// 52-byte copy loop stops.
c.S0 = 2149056512u;
c.S0 = c.S0 + 8032u;
c.S6 = 0u;
c.FP = c.S4 + 48u;
while(true)
{
ZalriVel.Runtime.Interrupts.Poll(c, memory);
c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0u);
c.S0 = c.S0 + 2u;
c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0u);
c.S0 = c.S0 + 2u;
c.A2 = (uint)(short)memory.ReadU16(c.S0 + 0u);
c.S0 = c.S0 + 2u;
c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0u);
// Byte-pair entries are 2 bytes apart, so each index is doubled: index 4 reads S1+8, the centre.
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.S1;
c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0u);
c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1u);
memory.WriteU8(c.S4 + 12u, (byte)c.A3);
memory.WriteU8(c.S4 + 13u, (byte)c.T0);
c.V0 = c.A1 << 1;
c.V0 = c.V0 + c.S1;
c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0u);
c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1u);
memory.WriteU8(c.S4 + 24u, (byte)c.A3);
memory.WriteU8(c.S4 + 25u, (byte)c.T0);
c.V0 = c.A2 << 1;
c.V0 = c.V0 + c.S1;
c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0u);
c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1u);
memory.WriteU8(c.S4 + 36u, (byte)c.A3);
memory.WriteU8(c.S4 + 37u, (byte)c.T0);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.S1;
c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0u);
c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1u);
memory.WriteU8(c.S4 + 48u, (byte)c.A3);
memory.WriteU8(c.S4 + 49u, (byte)c.T0);
// Multiplying by 4 turns an index into a byte offset in either 12-byte-row grid, and the shifted
// values are reused for the 4-byte grid below.
c.A0 = c.A0 << 2;
c.V0 = c.A0 + c.S3;
c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3u);
c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0u);
memory.WriteWordLeft(c.S4 + 11u, c.A3);
memory.WriteWordRight(c.S4 + 8u, c.A3);
c.A1 = c.A1 << 2;
c.V0 = c.A1 + c.S3;
c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3u);
c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0u);
memory.WriteWordLeft(c.S4 + 23u, c.A3);
memory.WriteWordRight(c.S4 + 20u, c.A3);
c.A2 = c.A2 << 2;
c.V0 = c.A2 + c.S3;
c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3u);
c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0u);
memory.WriteWordLeft(c.S4 + 35u, c.A3);
memory.WriteWordRight(c.S4 + 32u, c.A3);
c.V1 = c.V1 << 2;
c.V0 = c.V1 + c.S3;
c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3u);
c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0u);
memory.WriteWordLeft(c.S4 + 47u, c.A3);
memory.WriteWordRight(c.S4 + 44u, c.A3);
c.A0 = c.A0 + c.S2;
c.V0 = memory.ReadWordLeft(c.V0, c.A0 + 3u);
c.V0 = memory.ReadWordRight(c.V0, c.A0 + 0u);
memory.WriteWordLeft(c.S4 + 7u, c.V0);
memory.WriteWordRight(c.S4 + 4u, c.V0);
c.A1 = c.A1 + c.S2;
c.V0 = memory.ReadWordLeft(c.V0, c.A1 + 3u);
c.V0 = memory.ReadWordRight(c.V0, c.A1 + 0u);
memory.WriteWordLeft(c.S4 + 19u, c.V0);
memory.WriteWordRight(c.S4 + 16u, c.V0);
c.A2 = c.A2 + c.S2;
c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 3u);
c.V0 = memory.ReadWordRight(c.V0, c.A2 + 0u);
memory.WriteWordLeft(c.S4 + 31u, c.V0);
memory.WriteWordRight(c.S4 + 28u, c.V0);
c.V1 = c.V1 + c.S2;
c.V0 = memory.ReadWordLeft(c.V0, c.V1 + 3u);
c.V0 = memory.ReadWordRight(c.V0, c.V1 + 0u);
memory.WriteWordLeft(c.S4 + 43u, c.V0);
memory.WriteWordRight(c.S4 + 40u, c.V0);
// Byte 3 of the first 4-byte field is reset from the source, because midpoint entries never had
// that byte written.
c.V0 = memory.ReadU8(c.S5 + 7u);
memory.WriteU8(c.S4 + 7u, (byte)c.V0);
c.V0 = 1u;
// Above level one, the sub-record goes to the routine at 2149327032 with level-1, the current
// output pointer and the scratch past the grids. Its V0 becomes the new output pointer.
if(c.T4 != c.V0)
{
c.S0 = c.S0 + 2u;
c.A0 = c.S4;
c.A1 = c.T4 - 1u;
c.A2 = c.T3;
c.A3 = c.S7;
// T4 is a temporary register, so it is parked in the frame across the call and reloaded
// afterwards.
memory.WriteU32(c.SP + 16u, c.T4);
c.RA = 2149328748u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 2149327032u);
c.T3 = c.V0;
c.T4 = memory.ReadU32(c.SP + 16u);
c.S6 = c.S6 + 1u;
}
else
{
// At level one the 52-byte sub-record is copied over the buffer at T3. The buffer's first word is
// saved in T0 beforehand and written back after the copy, so the link to the next buffer survives.
c.S0 = c.S0 + 2u;
c.T0 = memory.ReadU32(c.T3 + 0u);
c.A3 = c.T3;
c.A2 = c.S4;
while(true)
{
ZalriVel.Runtime.Interrupts.Poll(c, memory);
c.V0 = memory.ReadU32(c.A2 + 0u);
c.V1 = memory.ReadU32(c.A2 + 4u);
c.A0 = memory.ReadU32(c.A2 + 8u);
c.A1 = memory.ReadU32(c.A2 + 12u);
memory.WriteU32(c.A3 + 0u, c.V0);
memory.WriteU32(c.A3 + 4u, c.V1);
memory.WriteU32(c.A3 + 8u, c.A0);
memory.WriteU32(c.A3 + 12u, c.A1);
c.A2 = c.A2 + 16u;
if(c.A2 == c.FP) break;
c.A3 = c.A3 + 16u;
}
c.A3 = c.A3 + 16u;
c.V0 = memory.ReadU32(c.A2 + 0u);
memory.WriteU32(c.A3 + 0u, c.V0);
memory.WriteU32(c.T3 + 0u, c.T0);
// Follows the link. A zero link ends the whole routine with V0 = 0, even if fewer than four
// sub-records are done.
c.T3 = c.T0;
c.S6 = c.S6 + 1u;
if(c.T3 == 0u)
{
c.V0 = 0u;
break;
}
}
// Stops after four sub-records and returns the output pointer now in T3, which is 0 if the last
// call returned 0.
c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
if(c.V0 != 0u)
{
c.V0 = c.T3;
continue;
}
c.V0 = c.T3;
break;
}
}
else
{
c.V0 = 0u;
}
// Restores the saved registers and releases the frame; V0 carries the result.
c.RA = memory.ReadU32(c.SP + 60u);
c.FP = memory.ReadU32(c.SP + 56u);
c.S7 = memory.ReadU32(c.SP + 52u);
c.S6 = memory.ReadU32(c.SP + 48u);
c.S5 = memory.ReadU32(c.SP + 44u);
c.S4 = memory.ReadU32(c.SP + 40u);
c.S3 = memory.ReadU32(c.SP + 36u);
c.S2 = memory.ReadU32(c.SP + 32u);
c.S1 = memory.ReadU32(c.SP + 28u);
c.S0 = memory.ReadU32(c.SP + 24u);
c.SP = c.SP + 64u;
}
    }
}
