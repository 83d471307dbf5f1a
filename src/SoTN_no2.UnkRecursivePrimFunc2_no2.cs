/*
 * Subdivides a 52-byte record with four 12-byte corner groups into four smaller records,
 * recursively, and writes the results into a linked chain of output slots. Each call builds three
 * 3x3 grids in scratch memory from the record's four corners, filling the edge entries and the
 * centre with rounded averages. It then reads four index quadruples from a fixed table and, for
 * each one, assembles a new record from the selected grid entries. At depth 1 each new record is
 * copied into the current output slot; at greater depth it goes to a recursive call with depth
 * minus one and scratch 144 bytes further on. The call returns the next unused slot, or 0 once a
 * zero link is reached, and that value is passed through every later step.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using static System.Math;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        /// <summary>
        /// Takes a source record address in A0, a depth in A1, the first output slot in A2 and a
        /// scratch base in A3, and returns in V0 the next unused slot or 0; depth n fills 4^n
        /// slots, e.g. depth 2 fills 16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_no2(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 64-byte frame: offsets 24..60 hold the saved S0–S7, FP and RA, and offset
            // 16 keeps the depth across the recursive call.
            c.SP = c.SP - 64U;
            a.WriteU32(c.SP + 44U, c.S5);
            // Parameters move out of A0–A3 because those registers are reused as temporaries and
            // as the recursive call's arguments.
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            a.WriteU32(c.SP + 52U, c.S7);
            c.S7 = c.A3;
            a.WriteU32(c.SP + 60U, c.RA);
            a.WriteU32(c.SP + 56U, c.FP);
            a.WriteU32(c.SP + 48U, c.S6);
            a.WriteU32(c.SP + 40U, c.S4);
            a.WriteU32(c.SP + 36U, c.S3);
            a.WriteU32(c.SP + 32U, c.S2);
            a.WriteU32(c.SP + 28U, c.S1);
            // A zero output slot means the chain is used up: the call returns 0 at once without
            // touching scratch, which is how a zero passes through the remaining sibling calls of
            // a parent.
            if (c.T3 == 0U)
            {
                a.WriteU32(c.SP + 24U, c.S0);
                goto L_80015DA8;
            }
            a.WriteU32(c.SP + 24U, c.S0);
            // Scratch layout per level, relative to S4: 0..51 working record, 52..87 grid of
            // 4-byte entries (S2), 88..123 grid of two 16-bit halves (S3), 124..141 grid of byte
            // pairs (S1), and from 144 (S7) the scratch handed to the child call.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52U;
            c.S2 = c.S7;
            // Copies the first word of each corner group (source offsets 4, 16, 28, 40) into
            // entries 0, 2, 6 and 8, the corners of a row-major 3x3 grid; each Left/Right pair
            // moves one 32-bit word that need not be 4-byte aligned.
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 7U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 4U);
            a.WriteWordLeft(c.S2 + 3U, c.V0);
            a.WriteWordRight(c.S2, c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 19U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 16U);
            a.WriteWordLeft(c.S2 + 11U, c.V0);
            a.WriteWordRight(c.S2 + 8U, c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 31U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 28U);
            a.WriteWordLeft(c.S2 + 27U, c.V0);
            a.WriteWordRight(c.S2 + 24U, c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 43U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 40U);
            a.WriteWordLeft(c.S2 + 35U, c.V0);
            a.WriteWordRight(c.S2 + 32U, c.V0);
            c.S7 = c.S7 + 36U;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36U;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20U;
            c.A3 = c.S4;
            c.A2 = c.S5;
            // T0 is source+48, the end test of the 16-byte copy loop below; A2 and A3 are that
            // loop's source and destination.
            c.T0 = c.S5 + 48U;
            // Non-corner entries are filled per byte for the first three bytes of each word as (a
            // + b + 1) >> 1, a mean rounded half up; e.g. 10 and 13 give 24 >> 1 = 12. The fourth
            // byte of those entries is never written here.
            c.V0 = a.ReadU8(c.S2);
            c.V1 = a.ReadU8(c.S2 + 8U);
            c.A0 = a.ReadU8(c.S2 + 9U);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.V1 = a.ReadU8(c.S2 + 1U);
            c.V0 = (uint)((int)c.V0 >> 1);
            // Entry 1 is the mean of corners 0 and 2.
            a.WriteU8(c.S2 + 4U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 2U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S2 + 10U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S2 + 5U, (byte)c.V1);
            c.V1 = a.ReadU8(c.S2 + 24U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = a.ReadU8(c.S2 + 32U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S2 + 6U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 25U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S2 + 33U);
            c.V1 = (uint)((int)c.V1 >> 1);
            // Entry 7 is the mean of corners 6 and 8.
            a.WriteU8(c.S2 + 28U, (byte)c.V1);
            c.V1 = a.ReadU8(c.S2 + 26U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = a.ReadU8(c.S2 + 34U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S2 + 29U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S2 + 24U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S2 + 30U, (byte)c.V1);
            c.V1 = a.ReadU8(c.S2 + 1U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = a.ReadU8(c.S2 + 25U);
            c.V0 = (uint)((int)c.V0 >> 1);
            // Entry 3 is the mean of corners 0 and 6.
            a.WriteU8(c.S2 + 12U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 2U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S2 + 26U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S2 + 13U, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S2 + 14U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 8U);
            c.V1 = a.ReadU8(c.S2 + 32U);
            c.A0 = a.ReadU8(c.S2 + 33U);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.V1 = a.ReadU8(c.S2 + 9U);
            c.V0 = (uint)((int)c.V0 >> 1);
            // Entry 5 is the mean of corners 2 and 8.
            a.WriteU8(c.S2 + 20U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 10U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S2 + 34U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S2 + 21U, (byte)c.V1);
            // The centre entry 4 is the mean of entries 3 and 5, so those must already be stored;
            // it reads back the bytes just written.
            c.V1 = a.ReadU8(c.S2 + 12U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = a.ReadU8(c.S2 + 20U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S2 + 22U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 21U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S2 + 13U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S2 + 16U, (byte)c.V1);
            c.V1 = a.ReadU8(c.S2 + 22U);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1U;
            c.V0 = a.ReadU8(c.S2 + 14U);
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU8(c.S2 + 17U, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S2 + 18U, (byte)c.V0);
            // Byte-pair grid corners come from the last two bytes of each corner group (source
            // offsets 12/13, 24/25, 36/37, 48/49); the sign extension has no effect because only
            // the low byte is stored.
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 12U);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 13U);
            a.WriteU8(c.S1, (byte)c.V0);
            a.WriteU8(c.S1 + 1U, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 24U);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 25U);
            a.WriteU8(c.S1 + 4U, (byte)c.V0);
            a.WriteU8(c.S1 + 5U, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 36U);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 37U);
            a.WriteU8(c.S1 + 12U, (byte)c.V0);
            a.WriteU8(c.S1 + 13U, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 48U);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 49U);
            a.WriteU8(c.S1 + 16U, (byte)c.V0);
            a.WriteU8(c.S1 + 17U, (byte)c.V1);
            // Same edge-then-centre averaging on each byte of a pair: entries 1, 3, 5 and 7 at +2,
            // +6, +10 and +14, then the centre at +8 from 3 and 5. Bytes are read unsigned, so 200
            // and 255 give 456 >> 1 = 228.
            c.V0 = a.ReadU8(c.S1);
            c.V1 = a.ReadU8(c.S1 + 4U);
            c.A0 = a.ReadU8(c.S1 + 5U);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.V1 = a.ReadU8(c.S1 + 1U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S1 + 2U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 12U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S1 + 16U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S1 + 3U, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S1 + 14U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 13U);
            c.V1 = a.ReadU8(c.S1 + 17U);
            c.A0 = a.ReadU8(c.S1 + 12U);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.V1 = a.ReadU8(c.S1);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S1 + 15U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 1U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S1 + 13U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S1 + 6U, (byte)c.V1);
            c.V1 = a.ReadU8(c.S1 + 4U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = a.ReadU8(c.S1 + 16U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S1 + 7U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 5U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S1 + 17U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S1 + 10U, (byte)c.V1);
            c.V1 = a.ReadU8(c.S1 + 6U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = a.ReadU8(c.S1 + 10U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S1 + 11U, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 7U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = a.ReadU8(c.S1 + 11U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(c.S1 + 8U, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(c.S1 + 9U, (byte)c.V0);
            // The halves grid takes the second word of each corner group (source offsets 8, 20,
            // 32, 44), seen as two signed 16-bit values per entry.
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 11U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 8U);
            a.WriteWordLeft(c.S3 + 3U, c.V0);
            a.WriteWordRight(c.S3, c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 23U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 20U);
            a.WriteWordLeft(c.S3 + 11U, c.V0);
            a.WriteWordRight(c.S3 + 8U, c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 35U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 32U);
            a.WriteWordLeft(c.S3 + 27U, c.V0);
            a.WriteWordRight(c.S3 + 24U, c.V0);
            c.V0 = a.ReadWordLeft(c.V0, c.S5 + 47U);
            c.V0 = a.ReadWordRight(c.V0, c.S5 + 44U);
            a.WriteWordLeft(c.S3 + 35U, c.V0);
            a.WriteWordRight(c.S3 + 32U, c.V0);
            // Halves are sign-extended and the shift is arithmetic, so odd sums round toward minus
            // infinity after adding 1: -5 and 2 give -2 >> 1 = -1, and -4 and -1 give -4 >> 1 =
            // -2.
            c.V1 = (uint)(short)a.ReadU16(c.S3);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 8U);
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 10U);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1U;
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 2U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 4U, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 6U, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 24U);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 32U);
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 34U);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 26U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 28U, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 24U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 30U, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 2U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 26U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 12U, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 8U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 32U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 14U, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 10U);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1U;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 34U);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 20U, (ushort)c.V0);
            // The centre halves come from entries 3 and 5, read back after their stores at +12/+14
            // and +20/+22.
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 20U);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1U;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 12U);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 22U, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 22U);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1U;
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 14U);
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU16(c.S3 + 16U, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1U;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 18U, (ushort)c.V0);
            // Copies the 52-byte source record into the working record in three 16-byte passes,
            // then one last word after the loop; bytes the grids never cover, such as 14–15 or
            // 50–51, keep their source values in every sub-record.
            L_80015264:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4U);
            c.A0 = a.ReadU32(c.A2 + 8U);
            c.A1 = a.ReadU32(c.A2 + 12U);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4U, c.V1);
            a.WriteU32(c.A3 + 8U, c.A0);
            a.WriteU32(c.A3 + 12U, c.A1);
            c.A2 = c.A2 + 16U;
            // The loop ends only when the source pointer lands exactly on source+48; the
            // destination advances only when another pass follows, which is why it gets a separate
            // +16 after the loop.
            if (c.A2 == c.T0)
            {
                goto L_80015474;
            }
            c.A3 = c.A3 + 16U;
            goto L_80015264;
            L_80015474:
            c.A3 = c.A3 + 16U;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            // S0 walks a fixed table of 16-bit indices, 8 bytes per pass with the last 2-byte step
            // taken at the branch below; S6 counts the passes from 0 to 4, and FP is the end test
            // for copying the working record out.
            c.S0 = 0x80180000U;
            c.S0 = c.S0 + 6676U;
            c.S6 = 0U;
            c.FP = c.S4 + 48U;
            L_80015778:
            Interrupts.Poll(c, m);
            // Each index picks one grid entry for one corner of the sub-record; index 4, for
            // instance, reads S1+8, S3+16 and S2+16, the three centre entries.
            c.A0 = (uint)(short)a.ReadU16(c.S0);
            c.S0 = c.S0 + 2U;
            c.A1 = (uint)(short)a.ReadU16(c.S0);
            c.S0 = c.S0 + 2U;
            c.A2 = (uint)(short)a.ReadU16(c.S0);
            c.S0 = c.S0 + 2U;
            c.V1 = (uint)(short)a.ReadU16(c.S0);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.S1;
            // Byte pairs go to working-record offsets 12/13, 24/25, 36/37 and 48/49.
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1U);
            a.WriteU8(c.S4 + 12U, (byte)c.A3);
            a.WriteU8(c.S4 + 13U, (byte)c.T0);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1U);
            a.WriteU8(c.S4 + 24U, (byte)c.A3);
            a.WriteU8(c.S4 + 25U, (byte)c.T0);
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1U);
            a.WriteU8(c.S4 + 36U, (byte)c.A3);
            a.WriteU8(c.S4 + 37U, (byte)c.T0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1U);
            a.WriteU8(c.S4 + 48U, (byte)c.A3);
            a.WriteU8(c.S4 + 49U, (byte)c.T0);
            // The indices become 4-byte offsets here and are reused below with S2, so one index
            // picks matching entries from both word grids.
            c.A0 = c.A0 << 2;
            c.V0 = c.A0 + c.S3;
            // Half-pair words land at record offsets 8, 20, 32 and 44.
            c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3U);
            c.A3 = a.ReadWordRight(c.A3, c.V0);
            a.WriteWordLeft(c.S4 + 11U, c.A3);
            a.WriteWordRight(c.S4 + 8U, c.A3);
            c.A1 = c.A1 << 2;
            c.V0 = c.A1 + c.S3;
            c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3U);
            c.A3 = a.ReadWordRight(c.A3, c.V0);
            a.WriteWordLeft(c.S4 + 23U, c.A3);
            a.WriteWordRight(c.S4 + 20U, c.A3);
            c.A2 = c.A2 << 2;
            c.V0 = c.A2 + c.S3;
            c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3U);
            c.A3 = a.ReadWordRight(c.A3, c.V0);
            a.WriteWordLeft(c.S4 + 35U, c.A3);
            a.WriteWordRight(c.S4 + 32U, c.A3);
            c.V1 = c.V1 << 2;
            c.V0 = c.V1 + c.S3;
            c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3U);
            c.A3 = a.ReadWordRight(c.A3, c.V0);
            a.WriteWordLeft(c.S4 + 47U, c.A3);
            a.WriteWordRight(c.S4 + 44U, c.A3);
            // Entries of the 4-byte grid land at record offsets 4, 16, 28 and 40.
            c.A0 = c.A0 + c.S2;
            c.V0 = a.ReadWordLeft(c.V0, c.A0 + 3U);
            c.V0 = a.ReadWordRight(c.V0, c.A0);
            a.WriteWordLeft(c.S4 + 7U, c.V0);
            a.WriteWordRight(c.S4 + 4U, c.V0);
            c.A1 = c.A1 + c.S2;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3U);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            a.WriteWordLeft(c.S4 + 19U, c.V0);
            a.WriteWordRight(c.S4 + 16U, c.V0);
            c.A2 = c.A2 + c.S2;
            c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3U);
            c.V0 = a.ReadWordRight(c.V0, c.A2);
            a.WriteWordLeft(c.S4 + 31U, c.V0);
            a.WriteWordRight(c.S4 + 28U, c.V0);
            c.V1 = c.V1 + c.S2;
            c.V0 = a.ReadWordLeft(c.V0, c.V1 + 3U);
            c.V0 = a.ReadWordRight(c.V0, c.V1);
            a.WriteWordLeft(c.S4 + 43U, c.V0);
            a.WriteWordRight(c.S4 + 40U, c.V0);
            // The word stored at offset 4 also overwrote byte 7, which averaged entries never
            // compute; reloading it from the source keeps that byte equal to the source record's
            // byte 7.
            c.V0 = a.ReadU8(c.S5 + 7U);
            a.WriteU8(c.S4 + 7U, (byte)c.V0);
            // At depth 1 the sub-record is written out; any other depth subdivides it again
            // through the recursive call.
            c.V0 = 1U;
            if (c.T4 != c.V0)
            {
                // The extra 2 completes the 8-byte step to the next table row on both paths.
                c.S0 = c.S0 + 2U;
                goto L_800159E0;
            }
            c.S0 = c.S0 + 2U;
            // The slot's first word is saved before the copy because it links to the next slot;
            // writing it back afterwards keeps the chain while the other 48 bytes take the new
            // record.
            c.T0 = a.ReadU32(c.T3);
            c.A3 = c.T3;
            c.A2 = c.S4;
            L_80015928:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4U);
            c.A0 = a.ReadU32(c.A2 + 8U);
            c.A1 = a.ReadU32(c.A2 + 12U);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4U, c.V1);
            a.WriteU32(c.A3 + 8U, c.A0);
            a.WriteU32(c.A3 + 12U, c.A1);
            c.A2 = c.A2 + 16U;
            if (c.A2 == c.FP)
            {
                goto L_80015A3C;
            }
            c.A3 = c.A3 + 16U;
            goto L_80015928;
            L_80015A3C:
            c.A3 = c.A3 + 16U;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.T3, c.T0);
            // Moves on to the linked slot; a zero link ends this call with return value 0 even if
            // passes remain, and every further call that gets that 0 returns at once.
            c.T3 = c.T0;
            if (c.T3 != 0U)
            {
                c.S6 = c.S6 + 1U;
                goto L_800159C4;
            }
            c.S6 = c.S6 + 1U;
            L_80015DA8:
            c.V0 = 0U;
            goto L_80015DEC;
            L_800159E0:
            c.A0 = c.S4;
            c.A1 = c.T4 - 1U;
            c.A2 = c.T3;
            c.A3 = c.S7;
            // T4 is stored at SP+16 because the callee reuses T4 for its own depth.
            a.WriteU32(c.SP + 16U, c.T4);
            // RA is set for the callee to save and restore; this call's own RA is reloaded from
            // the frame on exit.
            c.RA = 0x801C19ACU;
            UnkRecursivePrimFunc2_no2(c, m);
            // The child returns the next free slot (or 0), so the following sibling sub-records
            // continue the chain where the child stopped.
            c.T3 = c.V0;
            c.T4 = a.ReadU32(c.SP + 16U);
            c.S6 = c.S6 + 1U;
            L_800159C4:
            c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
            if (c.V0 != 0U)
            {
                c.V0 = c.T3;
                goto L_80015778;
            }
            // V0 returns the current slot pointer, the first slot this call did not fill.
            c.V0 = c.T3;
            L_80015DEC:
            c.RA = a.ReadU32(c.SP + 60U);
            c.FP = a.ReadU32(c.SP + 56U);
            c.S7 = a.ReadU32(c.SP + 52U);
            c.S6 = a.ReadU32(c.SP + 48U);
            c.S5 = a.ReadU32(c.SP + 44U);
            c.S4 = a.ReadU32(c.SP + 40U);
            c.S3 = a.ReadU32(c.SP + 36U);
            c.S2 = a.ReadU32(c.SP + 32U);
            c.S1 = a.ReadU32(c.SP + 28U);
            c.S0 = a.ReadU32(c.SP + 24U);
            c.SP = c.SP + 64U;
        }
    }
}
