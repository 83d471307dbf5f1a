/*
 * Splits one 52-byte record into four smaller records and writes them into a chain of output
 * slots, recursing when more than one level is asked for. It reads a source record (A0), a depth
 * (A1), the first output slot (A2) and a scratch area (A3). From the record's four per-corner
 * fields it builds three 3x3 grids in scratch: the corner entries are copied and the edge and
 * centre entries are rounded averages. On each of four passes it reads four grid indices from a
 * fixed table and assembles a sub-record from those entries. At depth 1 it copies the sub-record
 * into the current slot and follows that slot's first word to the next slot; at greater depths it
 * passes the sub-record to a recursive call one level down. V0 returns the next unused slot, or 0
 * once the chain runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
        {
			PSMemory memory = (PSMemory)m;
			// Frame layout: SP+24 to SP+60 hold S0 to S7, FP and RA. SP+16 holds the depth while
			// the recursive call runs.
			c.SP -= 64;
			memory.WriteU32(c.SP + 44, c.S5);
			// S5 is the source record, T4 the depth, T3 the current output slot and S7 the scratch
			// cursor. These stay in registers because the argument registers are reused below.
			c.S5 = c.A0;
			c.T4 = c.A1;
			c.T3 = c.A2;
			memory.WriteU32(c.SP + 52, c.S7);
			c.S7 = c.A3;
			memory.WriteU32(c.SP + 60, c.RA);
			memory.WriteU32(c.SP + 56, c.FP);
			memory.WriteU32(c.SP + 48, c.S6);
			memory.WriteU32(c.SP + 40, c.S4);
			memory.WriteU32(c.SP + 36, c.S3);
			memory.WriteU32(c.SP + 32, c.S2);
			memory.WriteU32(c.SP + 28, c.S1);
			// A zero slot pointer returns 0 at once, before any scratch is written. Recursive
			// calls depend on this: after the chain is used up, each later child returns at once.
			if (c.T3 == 0) {
			memory.WriteU32(c.SP + 24, c.S0);
			goto L_fc64; // X add-inc |
			}
			memory.WriteU32(c.SP + 24, c.S0);
			// S4 is this level's scratch base. The first 52 bytes hold the sub-record, and the
			// grid that S2 points to starts at S4+52, so the two never overlap.
			c.S4 = c.S7;
			c.S7 += 52;
			c.S2 = c.S7;
			// Each Left/Right pair moves one 32-bit word that need not be 4-byte aligned. Words at
			// source offsets 4, 16, 28 and 40 (a 12-byte stride) go into grid entries 0, 2, 6 and
			// 8. The grid is 3x3 with 4-byte entries at offsets 0, 8, 24 and 32.
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 7);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 4);
			memory.WriteWordLeft(c.S2 + 3, c.V0);
			memory.WriteWordRight(c.S2 + 0, c.V0);
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 19);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 16);
			memory.WriteWordLeft(c.S2 + 11, c.V0);
			memory.WriteWordRight(c.S2 + 8, c.V0);
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 31);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 28);
			memory.WriteWordLeft(c.S2 + 27, c.V0);
			memory.WriteWordRight(c.S2 + 24, c.V0);
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 43);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 40);
			memory.WriteWordLeft(c.S2 + 35, c.V0);
			memory.WriteWordRight(c.S2 + 32, c.V0);
			c.S7 += 36;
			c.S3 = c.S7;
			c.S7 += 36;
			c.S1 = c.S7;
			c.S7 += 20;
			c.A3 = c.S4;
			c.A2 = c.S5;
			c.T0 = c.S5 + 48;
			// Only three bytes of each entry are interpolated, each as (a+b+1)>>1. For example, 10
			// and 15 give 26>>1 = 13, so halves round up. The fourth byte of the edge and centre
			// entries is never set here.
			c.V0 = memory.ReadU8(c.S2 + 0);
			c.V1 = memory.ReadU8(c.S2 + 8);
			c.A0 = memory.ReadU8(c.S2 + 9);
			c.V0 += c.V1;
			c.V0 += 1;
			c.V1 = memory.ReadU8(c.S2 + 1);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 4, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 2);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S2 + 10);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S2 + 5, (byte)c.V1);
			c.V1 = memory.ReadU8(c.S2 + 24);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = memory.ReadU8(c.S2 + 32);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 6, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 25);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S2 + 33);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S2 + 28, (byte)c.V1);
			c.V1 = memory.ReadU8(c.S2 + 26);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = memory.ReadU8(c.S2 + 34);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 29, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 0);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S2 + 24);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S2 + 30, (byte)c.V1);
			c.V1 = memory.ReadU8(c.S2 + 1);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = memory.ReadU8(c.S2 + 25);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 12, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 2);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S2 + 26);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S2 + 13, (byte)c.V1);
			c.V0 += c.A0;
			c.V0 += 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 14, (byte)c.V0);
			// The centre entry (offset 16) is built from entries 3 and 5 (offsets 12 and 20).
			// Those must already be written, which is why it comes last.
			c.V0 = memory.ReadU8(c.S2 + 8);
			c.V1 = memory.ReadU8(c.S2 + 32);
			c.A0 = memory.ReadU8(c.S2 + 33);
			c.V0 += c.V1;
			c.V0 += 1;
			c.V1 = memory.ReadU8(c.S2 + 9);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 20, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 10);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S2 + 34);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S2 + 21, (byte)c.V1);
			c.V1 = memory.ReadU8(c.S2 + 12);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = memory.ReadU8(c.S2 + 20);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 22, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 21);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S2 + 13);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S2 + 16, (byte)c.V1);
			c.V1 = memory.ReadU8(c.S2 + 22);
			c.A0 += c.V0;
			c.A0 += 1;
			c.V0 = memory.ReadU8(c.S2 + 14);
			c.A0 = (uint)((int)c.A0 >> 1);
			memory.WriteU8(c.S2 + 17, (byte)c.A0);
			c.V0 += c.V1;
			c.V0 += 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S2 + 18, (byte)c.V0);
			// The S1 grid has 2-byte entries: corners at offsets 0, 4, 12 and 16, taken from
			// source bytes 12/13, 24/25, 36/37 and 48/49. Sign-extended reads are truncated back
			// to bytes when stored.
			c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 12);
			c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 13);
			memory.WriteU8(c.S1 + 0, (byte)c.V0);
			memory.WriteU8(c.S1 + 1, (byte)c.V1);
			c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 24);
			c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 25);
			memory.WriteU8(c.S1 + 4, (byte)c.V0);
			memory.WriteU8(c.S1 + 5, (byte)c.V1);
			c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 36);
			c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 37);
			memory.WriteU8(c.S1 + 12, (byte)c.V0);
			memory.WriteU8(c.S1 + 13, (byte)c.V1);
			c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 48);
			c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 49);
			memory.WriteU8(c.S1 + 16, (byte)c.V0);
			memory.WriteU8(c.S1 + 17, (byte)c.V1);
			// This uses the same rounded byte average as the S2 grid, so the order matters in the
			// same way. Offsets 8/9, the centre entry, use entries 3 (offsets 6/7) and 5 (offsets
			// 10/11), which are written just before.
			c.V0 = memory.ReadU8(c.S1 + 0);
			c.V1 = memory.ReadU8(c.S1 + 4);
			c.A0 = memory.ReadU8(c.S1 + 5);
			c.V0 += c.V1;
			c.V0 += 1;
			c.V1 = memory.ReadU8(c.S1 + 1);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S1 + 2, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S1 + 12);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S1 + 16);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S1 + 3, (byte)c.V1);
			c.V0 += c.A0;
			c.V0 += 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S1 + 14, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S1 + 13);
			c.V1 = memory.ReadU8(c.S1 + 17);
			c.A0 = memory.ReadU8(c.S1 + 12);
			c.V0 += c.V1;
			c.V0 += 1;
			c.V1 = memory.ReadU8(c.S1 + 0);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S1 + 15, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S1 + 1);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S1 + 13);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S1 + 6, (byte)c.V1);
			c.V1 = memory.ReadU8(c.S1 + 4);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = memory.ReadU8(c.S1 + 16);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S1 + 7, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S1 + 5);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S1 + 17);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S1 + 10, (byte)c.V1);
			c.V1 = memory.ReadU8(c.S1 + 6);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = memory.ReadU8(c.S1 + 10);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S1 + 11, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S1 + 7);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = memory.ReadU8(c.S1 + 11);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU8(c.S1 + 8, (byte)c.V1);
			c.V0 += c.A0;
			c.V0 += 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU8(c.S1 + 9, (byte)c.V0);
			// The S3 grid takes the words at source offsets 8, 20, 32 and 44. Each entry is
			// treated as two signed 16-bit halves.
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 11);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 8);
			memory.WriteWordLeft(c.S3 + 3, c.V0);
			memory.WriteWordRight(c.S3 + 0, c.V0);
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 23);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 20);
			memory.WriteWordLeft(c.S3 + 11, c.V0);
			memory.WriteWordRight(c.S3 + 8, c.V0);
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 35);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 32);
			memory.WriteWordLeft(c.S3 + 27, c.V0);
			memory.WriteWordRight(c.S3 + 24, c.V0);
			c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 47);
			c.V0 = memory.ReadWordRight(c.V0, c.S5 + 44);
			memory.WriteWordLeft(c.S3 + 35, c.V0);
			memory.WriteWordRight(c.S3 + 32, c.V0);
			// The halves are read sign-extended and shifted arithmetically, so negative values
			// round toward positive infinity. For example, -3 and 0 give -2>>1 = -1.
			c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0);
			c.V0 = (uint)(short)memory.ReadU16(c.S3 + 8);
			c.A0 = (uint)(short)memory.ReadU16(c.S3 + 10);
			c.V1 += c.V0;
			c.V1 += 1;
			c.V0 = (uint)(short)memory.ReadU16(c.S3 + 2);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU16(c.S3 + 4, (ushort)c.V1);
			c.V0 += c.A0;
			c.V0 += 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU16(c.S3 + 6, (ushort)c.V0);
			c.V0 = (uint)(short)memory.ReadU16(c.S3 + 24);
			c.V1 = (uint)(short)memory.ReadU16(c.S3 + 32);
			c.A0 = (uint)(short)memory.ReadU16(c.S3 + 34);
			c.V0 += c.V1;
			c.V0 += 1;
			c.V1 = (uint)(short)memory.ReadU16(c.S3 + 26);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU16(c.S3 + 28, (ushort)c.V0);
			c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = (uint)(short)memory.ReadU16(c.S3 + 24);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU16(c.S3 + 30, (ushort)c.V1);
			c.V1 = (uint)(short)memory.ReadU16(c.S3 + 2);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = (uint)(short)memory.ReadU16(c.S3 + 26);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU16(c.S3 + 12, (ushort)c.V0);
			c.V0 = (uint)(short)memory.ReadU16(c.S3 + 8);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = (uint)(short)memory.ReadU16(c.S3 + 32);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU16(c.S3 + 14, (ushort)c.V1);
			c.V1 = (uint)(short)memory.ReadU16(c.S3 + 10);
			c.V0 += c.A0;
			c.V0 += 1;
			c.A0 = (uint)(short)memory.ReadU16(c.S3 + 34);
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU16(c.S3 + 20, (ushort)c.V0);
			// Offset 20 is read back right after it is stored. The centre halves at offsets 16 and
			// 18 depend on entries 3 and 5 being complete.
			c.V0 = (uint)(short)memory.ReadU16(c.S3 + 20);
			c.V1 += c.A0;
			c.V1 += 1;
			c.A0 = (uint)(short)memory.ReadU16(c.S3 + 12);
			c.V1 = (uint)((int)c.V1 >> 1);
			memory.WriteU16(c.S3 + 22, (ushort)c.V1);
			c.V1 = (uint)(short)memory.ReadU16(c.S3 + 22);
			c.A0 += c.V0;
			c.A0 += 1;
			c.V0 = (uint)(short)memory.ReadU16(c.S3 + 14);
			c.A0 = (uint)((int)c.A0 >> 1);
			memory.WriteU16(c.S3 + 16, (ushort)c.A0);
			c.V0 += c.V1;
			c.V0 += 1;
			c.V0 = (uint)((int)c.V0 >> 1);
			memory.WriteU16(c.S3 + 18, (ushort)c.V0);
			// Copies the source record into S4 in 16-byte steps. A2 meets T0 = S5+48 after three
			// passes (48 bytes), and the word after the loop brings the total to 52 bytes.
			while (true) {
			Interrupts.Poll(c, m);
			c.V0 = memory.ReadU32(c.A2);
			c.V1 = memory.ReadU32(c.A2 + 4);
			c.A0 = memory.ReadU32(c.A2 + 8);
			c.A1 = memory.ReadU32(c.A2 + 12);
			memory.WriteU32(c.A3, c.V0);
			memory.WriteU32(c.A3 + 4, c.V1);
			memory.WriteU32(c.A3 + 8, c.A0);
			memory.WriteU32(c.A3 + 12, c.A1);
			c.A2 += 16;
			if (c.A2 == c.T0) break; // final |
			c.A3 += 16;
			}
			c.A3 += 16;
			c.V0 = memory.ReadU32(c.A2);
			memory.WriteU32(c.A3, c.V0);
			// S0 walks a table of signed 16-bit grid indices, four per pass. S6 counts the passes,
			// and FP = S4+48 is the end mark for the leaf copy loop.
			c.S0 = 0x80180000;
			c.S0 += 8648;
			c.S6 = 0;
			c.FP = c.S4 + 48;
			L_Recursive: // recursive_while1 |
			Interrupts.Poll(c, m);
			// Only three of the four reads advance S0 here. The fourth advance (+2) happens in
			// both branches below, so S0 moves 8 bytes per pass.
			c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0);
			c.S0 += 2;
			c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0);
			c.S0 += 2;
			c.A2 = (uint)(short)memory.ReadU16(c.S0 + 0);
			c.S0 += 2;
			c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0);
			// Each index is scaled by 2 into S1, by 4 into S3 and by 4 into S2. The fields picked
			// go into the sub-record at the same offsets they came from in the source.
			c.V0 = c.A0 << 1;
			c.V0 += c.S1;
			c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1);
			memory.WriteU8(c.S4 + 12, (byte)c.A3);
			memory.WriteU8(c.S4 + 13, (byte)c.T0);
			c.V0 = c.A1 << 1;
			c.V0 += c.S1;
			c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1);
			memory.WriteU8(c.S4 + 24, (byte)c.A3);
			memory.WriteU8(c.S4 + 25, (byte)c.T0);
			c.V0 = c.A2 << 1;
			c.V0 += c.S1;
			c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1);
			memory.WriteU8(c.S4 + 36, (byte)c.A3);
			memory.WriteU8(c.S4 + 37, (byte)c.T0);
			c.V0 = c.V1 << 1;
			c.V0 += c.S1;
			c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0);
			c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 1);
			memory.WriteU8(c.S4 + 48, (byte)c.A3);
			memory.WriteU8(c.S4 + 49, (byte)c.T0);
			c.A0 = c.A0 << 2;
			c.V0 = c.A0 + c.S3;
			c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0);
			memory.WriteWordLeft(c.S4 + 11, c.A3);
			memory.WriteWordRight(c.S4 + 8, c.A3);
			c.A1 = c.A1 << 2;
			c.V0 = c.A1 + c.S3;
			c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0);
			memory.WriteWordLeft(c.S4 + 23, c.A3);
			memory.WriteWordRight(c.S4 + 20, c.A3);
			c.A2 = c.A2 << 2;
			c.V0 = c.A2 + c.S3;
			c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0);
			memory.WriteWordLeft(c.S4 + 35, c.A3);
			memory.WriteWordRight(c.S4 + 32, c.A3);
			c.V1 = c.V1 << 2;
			c.V0 = c.V1 + c.S3;
			c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
			c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0);
			memory.WriteWordLeft(c.S4 + 47, c.A3);
			memory.WriteWordRight(c.S4 + 44, c.A3);
			c.A0 = c.A0 + c.S2;
			c.V0 = memory.ReadWordLeft(c.V0, c.A0 + 3);
			c.V0 = memory.ReadWordRight(c.V0, c.A0 + 0);
			memory.WriteWordLeft(c.S4 + 7, c.V0);
			memory.WriteWordRight(c.S4 + 4, c.V0);
			c.A1 = c.A1 + c.S2;
			c.V0 = memory.ReadWordLeft(c.V0, c.A1 + 3);
			c.V0 = memory.ReadWordRight(c.V0, c.A1 + 0);
			memory.WriteWordLeft(c.S4 + 19, c.V0);
			memory.WriteWordRight(c.S4 + 16, c.V0);
			c.A2 = c.A2 + c.S2;
			c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 3);
			c.V0 = memory.ReadWordRight(c.V0, c.A2 + 0);
			memory.WriteWordLeft(c.S4 + 31, c.V0);
			memory.WriteWordRight(c.S4 + 28, c.V0);
			c.V1 = c.V1 + c.S2;
			c.V0 = memory.ReadWordLeft(c.V0, c.V1 + 3);
			c.V0 = memory.ReadWordRight(c.V0, c.V1 + 0);
			memory.WriteWordLeft(c.S4 + 43, c.V0);
			memory.WriteWordRight(c.S4 + 40, c.V0);
			// Source byte 7 overwrites sub-record byte 7. That byte came from the grid word at
			// S4+4, whose fourth byte is not interpolated.
			c.V0 = memory.ReadU8(c.S5 + 7);
			memory.WriteU8(c.S4 + 7, (byte)c.V0);
			c.V0 = 1;
			// Depth 1 writes the sub-record out here; any other depth hands it to the recursive
			// call. For example, depth 2 gives four calls at depth 1, each filling four slots, for
			// 16 slots in all.
			if (c.T4 != c.V0) {
			c.S0 += 2;
			goto L_fbc0; // X add-inc |
			}
			c.S0 += 2;
			// The slot's first word is read before the copy overwrites it. It holds the pointer to
			// the next slot and is stored back afterward.
			c.T0 = memory.ReadU32(c.T3);
			c.A3 = c.T3;
			c.A2 = c.S4;
			// This copies 52 bytes from S4 to the slot, with the same 48-plus-4 pattern as the
			// earlier copy.
			while (true) {
			Interrupts.Poll(c, m);
			c.V0 = memory.ReadU32(c.A2);
			c.V1 = memory.ReadU32(c.A2 + 4);
			c.A0 = memory.ReadU32(c.A2 + 8);
			c.A1 = memory.ReadU32(c.A2 + 12);
			memory.WriteU32(c.A3, c.V0);
			memory.WriteU32(c.A3 + 4, c.V1);
			memory.WriteU32(c.A3 + 8, c.A0);
			memory.WriteU32(c.A3 + 12, c.A1);
			c.A2 += 16;
			if (c.A2 == c.FP) break; // final |
			c.A3 += 16;
			}
			c.A3 += 16;
			c.V0 = memory.ReadU32(c.A2);
			memory.WriteU32(c.A3, c.V0);
			// Restores the link word, then moves T3 to the next slot in the chain.
			memory.WriteU32(c.T3, c.T0);
			c.T3 = c.T0;
			// If the chain continues, the pass count is checked. If the next slot is 0, the method
			// returns 0 at once and skips the remaining passes.
			if (c.T3 != 0) {
			c.S6 += 1;
			goto L_fbf4; // X add-inc |
			}
			c.S6 += 1;
			L_fc64: // X continuous |
			c.V0 = 0;
			goto L_fc68; // X continuous |
			L_fbc0: // X set-inc |
			c.A0 = c.S4;
			c.A1 = c.T4 - 1;
			c.A2 = c.T3;
			c.A3 = c.S7;
			// T4 is stored in the frame because the child overwrites T4 with its own depth. It is
			// reloaded right after the call.
			memory.WriteU32(c.SP + 16, c.T4);
			c.RA = 0x801A3024;
			RBO8_UnkRecursivePrimFunc2(c, m); // call-recursive |
			// The child returns the next free slot, or 0. That value becomes the slot used on this
			// level's next pass.
			c.T3 = c.V0;
			c.T4 = memory.ReadU32(c.SP + 16);
			c.S6 += 1;
			L_fbf4: // X set-inc |
			c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
			if (c.V0 != 0) {
			c.V0 = c.T3;
			goto L_Recursive; // X continuous |
			}
			c.V0 = c.T3;
			L_fc68: // recursive_end |
			c.RA = memory.ReadU32(c.SP + 60);
			c.FP = memory.ReadU32(c.SP + 56);
			c.S7 = memory.ReadU32(c.SP + 52);
			c.S6 = memory.ReadU32(c.SP + 48);
			c.S5 = memory.ReadU32(c.SP + 44);
			c.S4 = memory.ReadU32(c.SP + 40);
			c.S3 = memory.ReadU32(c.SP + 36);
			c.S2 = memory.ReadU32(c.SP + 32);
			c.S1 = memory.ReadU32(c.SP + 28);
			c.S0 = memory.ReadU32(c.SP + 24);
			c.SP += 64;
			return;
        }
    }
}
