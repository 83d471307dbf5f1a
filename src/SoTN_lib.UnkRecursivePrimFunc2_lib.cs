/*
 * Splits one four-vertex packet into four smaller packets, recursively, and writes the results
 * into a chain of destination packets. The 52-byte source holds a header word followed by four
 * 12-byte vertex records. Each record has a word at +4 whose first three bytes are interpolated, a
 * word of two signed 16-bit halves at +8, and a byte pair at +12. For each kind of field, the code
 * builds a 3x3 grid from rounded midpoints of the four corners, then follows a fixed index table
 * to assemble four sub-packets in scratch memory. At depth 1 each sub-packet is copied to the next
 * destination in the chain; deeper calls recurse, and the return value is the next unused
 * destination, or 0 once the chain has run out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
namespace Recompiled
{
    public static partial class SoTN_lib {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_lib(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Reserves a 64-byte frame: callee-saved registers go at +24..+60, and +16 holds the
            // depth across the recursive call because T4 is not preserved by the callee.
            c.SP = c.SP - 64;
            mem.WriteU32(c.SP + 44, c.S5);
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            mem.WriteU32(c.SP + 52, c.S7);
            c.S7 = c.A3;
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.FP);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 40, c.S4);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 28, c.S1);
            // A null destination returns 0 at once without building anything, so a child call
            // handed 0 by an exhausted chain also returns 0 immediately.
            if (c.T3 == 0)
            {
                mem.WriteU32(c.SP + 24, c.S0);
                goto LAB_00059168;
            }
            mem.WriteU32(c.SP + 24, c.S0);
            // S4 is this level's 52-byte working packet at the start of the scratch area. The
            // grids follow it: S2 at +52 and S3 at +88 each hold nine 4-byte entries, S1 at +124
            // holds nine 2-byte entries, and S7 at +144 is passed to the child level.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // Copies the corner words at source +4, +16, +28 and +40 into entries 0, 2, 6 and 8 of
            // the grid at S2. Each left/right read and write pair moves one 32-bit word that may
            // be unaligned.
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
            // Prepares the copy loop below, which copies from the source into S4 until the source
            // pointer reaches source+48.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;

            // The remaining S2 entries are filled byte by byte with rounded-up averages of the
            // first three bytes: each edge entry from its two corners, then the center from edges
            // 3 and 5. For example, 10 and 13 give (10+13+1)>>1 = 12. The fourth byte of a
            // computed entry is never written.
            c.V0 = mem.ReadU8(c.S2);
            c.V1 = mem.ReadU8(c.S2 + 8);
            c.A0 = mem.ReadU8(c.S2 + 9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 10);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 32);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 25);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S2 + 28, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 26);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 29, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 24);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S2 + 30, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 25);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 26);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 8);
            c.V1 = mem.ReadU8(c.S2 + 32);
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S2 + 9);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 20, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 10);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S2 + 21, (byte)c.V1);
            // The center (entry 4) reads edge entries 3 and 5, so it has to come after both of
            // them are stored.
            c.V1 = mem.ReadU8(c.S2 + 12);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 20);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 22, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 21);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 13);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S2 + 16, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = mem.ReadU8(c.S2 + 14);
            c.A0 = c.A0 >> 1;
            mem.WriteU8(c.S2 + 17, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S2 + 18, (byte)c.V0);
            // Copies the corner byte pairs at source +12, +24, +36 and +48 into entries 0, 2, 6
            // and 8 of the 2-byte grid at S1. The sign extension has no effect, because only the
            // low byte is stored.
            c.V0 = mem.ReadU8(c.S5 + 12);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = mem.ReadU8(c.S5 + 13);
            c.V1 = (uint)(sbyte)c.V1;
            mem.WriteU8(c.S1, (byte)c.V0);
            mem.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = mem.ReadU8(c.S5 + 24);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = mem.ReadU8(c.S5 + 25);
            c.V1 = (uint)(sbyte)c.V1;
            mem.WriteU8(c.S1 + 4, (byte)c.V0);
            mem.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = mem.ReadU8(c.S5 + 36);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = mem.ReadU8(c.S5 + 37);
            c.V1 = (uint)(sbyte)c.V1;
            mem.WriteU8(c.S1 + 12, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = mem.ReadU8(c.S5 + 48);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = mem.ReadU8(c.S5 + 49);
            c.V1 = (uint)(sbyte)c.V1;
            mem.WriteU8(c.S1 + 16, (byte)c.V0);
            mem.WriteU8(c.S1 + 17, (byte)c.V1);
            // These midpoints average unsigned bytes in 32-bit sums, so they cannot overflow: 255
            // and 254 give 255. Edges come first, then the center from entries 3 and 5.
            c.V0 = mem.ReadU8(c.S1);
            c.V1 = mem.ReadU8(c.S1 + 4);
            c.A0 = mem.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S1 + 1);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S1 + 2, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S1 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S1 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 13);
            c.V1 = mem.ReadU8(c.S1 + 17);
            c.A0 = mem.ReadU8(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S1);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S1 + 15, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 13);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S1 + 6, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 17);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S1 + 10, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S1 + 10);
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S1 + 11, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 11);
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.S1 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.S1 + 9, (byte)c.V0);
            // Copies the corner words at source +8, +20, +32 and +44 into entries 0, 2, 6 and 8 of
            // the grid at S3. Each word is treated as two signed 16-bit halves.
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
            // Both halves are sign-extended and the shift is arithmetic, so a negative result
            // rounds toward positive infinity. For example, -3 and 4 give 1, and -5 and -2 give
            // -3.
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = (uint)(short)c.V0;
            c.V1 = mem.ReadU16(c.S3 + 8);
            c.V1 = (uint)(short)c.V1;
            c.A0 = mem.ReadU16(c.S3 + 10);
            c.A0 = (uint)(short)c.A0;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU16(c.S3 + 2);
            c.V1 = (uint)(short)c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 4, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 24);
            c.V0 = (uint)(short)c.V0;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)c.A0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 6, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S3 + 26);
            c.V1 = (uint)(short)c.V1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU16(c.S3 + 34);
            c.A0 = (uint)(short)c.A0;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = (uint)(short)c.V0;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU16(c.S3 + 24);
            c.A0 = (uint)(short)c.A0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S3 + 2);
            c.V1 = (uint)(short)c.V1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU16(c.S3 + 26);
            c.A0 = (uint)(short)c.A0;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 8);
            c.V0 = (uint)(short)c.V0;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)c.A0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S3 + 10);
            c.V1 = (uint)(short)c.V1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU16(c.S3 + 34);
            c.A0 = (uint)(short)c.A0;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            // Entry 5 is read back right after it is stored, because the center at +16 and +18
            // averages entries 3 and 5.
            c.V0 = mem.ReadU16(c.S3 + 20);
            c.V0 = (uint)(short)c.V0;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU16(c.S3 + 12);
            c.A0 = (uint)(short)c.A0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V1 = (uint)(short)c.V1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = mem.ReadU16(c.S3 + 14);
            c.V0 = (uint)(short)c.V0;
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 18, (ushort)c.V0);

    // Copies the whole 52-byte source into the working packet: three 16-byte passes and then the
    // last word. This carries over the header and the halves at +14, +26, +38 and +50, which the
    // sub-packets inherit unchanged.
    loop_00058EE8:
            Interrupts.Poll(c,m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0)
            {
                goto LAB_00058F94;
            }
            c.A3 = c.A3 + 16;
            goto loop_00058EE8;

    LAB_00058F94:
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2);
            mem.WriteU32(c.A3, c.V0);
            // S0 walks a fixed table of signed 16-bit grid indices. Each sub-packet consumes five
            // halfwords (ten bytes): four are read here and the fifth is skipped on either branch.
            // S6 counts the four sub-packets.
            c.S0 = 2149056512;
            c.S0 = c.S0 + 9120;
            c.S6 = 0;
            // FP is the stop address (S4+48) for the depth-1 copy-out loop.
            c.FP = c.S4 + 48;

    loop_00058FB8:
            Interrupts.Poll(c,m);
            c.A0 = mem.ReadU16(c.S0);
            c.A0 = (uint)(short)c.A0;
            c.S0 = c.S0 + 2;
            c.A1 = mem.ReadU16(c.S0);
            c.A1 = (uint)(short)c.A1;
            c.S0 = c.S0 + 2;
            c.A2 = mem.ReadU16(c.S0);
            c.A2 = (uint)(short)c.A2;
            c.S0 = c.S0 + 2;
            c.V1 = mem.ReadU16(c.S0);
            c.V1 = (uint)(short)c.V1;
            // Index i selects byte pair i at S1+2i, 16-bit pair word i at S3+4i and word i at
            // S2+4i. For example, index 4 (the center) reads S1+8, S3+16 and S2+16.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = mem.ReadU8(c.V0);
            c.A3 = (uint)(sbyte)c.A3;
            c.T0 = mem.ReadU8(c.V0 + 1);
            c.T0 = (uint)(sbyte)c.T0;
            // The four selected byte pairs go into the vertex slots at +12, +24, +36 and +48 of
            // the working packet.
            mem.WriteU8(c.S4 + 12, (byte)c.A3);
            mem.WriteU8(c.S4 + 13, (byte)c.T0);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = mem.ReadU8(c.V0);
            c.A3 = (uint)(sbyte)c.A3;
            c.T0 = mem.ReadU8(c.V0 + 1);
            c.T0 = (uint)(sbyte)c.T0;
            mem.WriteU8(c.S4 + 24, (byte)c.A3);
            mem.WriteU8(c.S4 + 25, (byte)c.T0);
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = mem.ReadU8(c.V0);
            c.A3 = (uint)(sbyte)c.A3;
            c.T0 = mem.ReadU8(c.V0 + 1);
            c.T0 = (uint)(sbyte)c.T0;
            mem.WriteU8(c.S4 + 36, (byte)c.A3);
            mem.WriteU8(c.S4 + 37, (byte)c.T0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = mem.ReadU8(c.V0);
            c.A3 = (uint)(sbyte)c.A3;
            c.T0 = mem.ReadU8(c.V0 + 1);
            c.T0 = (uint)(sbyte)c.T0;
            mem.WriteU8(c.S4 + 48, (byte)c.A3);
            mem.WriteU8(c.S4 + 49, (byte)c.T0);
            // Each index is scaled by 4 here and the scaled value is reused for the S2 lookups
            // further down, so those later adds depend on this shift.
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
            // Restores byte +7 from the source, because the word just copied to +4 carries a grid
            // entry's fourth byte, which is unset for computed entries.
            c.V0 = mem.ReadU8(c.S5 + 7);
            mem.WriteU8(c.S4 + 7, (byte)c.V0);
            c.V0 = 1;
            // Depth 1 writes the sub-packet out; any other depth subdivides it again.
            if (c.T4 != c.V0)
            {
                goto LAB_000592C0;
            }
            c.S0 = c.S0 + 2;
            // Saves the destination's first word before the copy overwrites it, since that word
            // links to the next destination.
            c.T0 = mem.ReadU32(c.T3);
            c.A3 = c.T3;
            c.A2 = c.S4;

    loop_00059140:
            Interrupts.Poll(c,m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.FP)
            {
                goto LAB_000591BC;
            }
            c.A3 = c.A3 + 16;
            goto loop_00059140;

    LAB_000591BC:
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2);
            mem.WriteU32(c.A3, c.V0);
            // Puts the link back into the destination's first word and moves on to the linked
            // destination. A zero link ends the call with 0, even if sub-packets remain.
            mem.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0)
            {
                c.S6 = c.S6 + 1;
                goto LAB_000592E4;
            }
            c.S6 = c.S6 + 1;
    // Shared exit for a null destination at entry and for an exhausted chain at depth 1.
    LAB_00059168:
            c.V0 = 0;
            goto LAB_00059364;

    LAB_000592C0:
            c.S0 = c.S0 + 2;
            c.A0 = c.S4;
            // Recurses with the sub-packet as the source, depth minus one, the current destination
            // and the scratch area past this level's 144 bytes. This keeps the child from
            // overwriting S4 and the grids still needed for later sub-packets.
            c.A1 = c.T4 - 1;
            c.A2 = c.T3;
            c.A3 = c.S7;
            // Only T4 needs saving here; the callee restores S0 through S7 and FP itself, so the
            // grid pointers and the table position survive the call.
            mem.WriteU32(c.SP + 16, c.T4);
            c.RA = 0x801C5B44;
            UnkRecursivePrimFunc2_lib(c,m);
            // The child's result becomes this level's next destination. A 0 result makes every
            // later child call return immediately.
            c.T3 = c.V0;
            c.T4 = mem.ReadU32(c.SP + 16);
            c.S6 = c.S6 + 1;

    LAB_000592E4:
            c.V0 = (uint)(((int)c.S6 < (int)4) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.T3;
                goto loop_00058FB8;
            }
            c.V0 = c.T3;

    // Restores the saved registers and pops the frame; V0 already holds the result.
    LAB_00059364:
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
}
