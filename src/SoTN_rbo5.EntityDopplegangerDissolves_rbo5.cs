/*
 * Runs one frame of a dissolve effect for the entity whose address arrives in A0 and is kept in
 * S2. The entity's step counter at offset 44 picks a handler through a jump table: a setup
 * handler, an image-capture handler, a flicker handler and a dissolve handler, plus a shared tail.
 * Setup lays out a chain of 36 four-corner primitives as a 6-by-6 grid. The flicker and dissolve
 * handlers edit 4-bit pixels in a buffer and upload it with LoadImage. Entity fields 124, 126 and
 * 128 carry a counter, a pixel cursor and a table row from one handler to the next.
 */
#pragma warning disable 0162 // unreachable code
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Memory.PSMemory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rbo5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDopplegangerDissolves_rbo5(CpuContext c, IMemory m) {
            var ms = (PSMemory)m;
            // Opens an 88-byte stack frame. The callee-saved registers go at SP+48..84, SP+32
            // holds the signed row height, and SP+40 is spill space for T1.
            c.SP -= 88;
            ms.WriteU32(c.SP + 56, c.S2);
            // S2 keeps the entity pointer until the primitive pass at L_00001A00. That pass reuses
            // S2 for the rcos step once the entity fields are no longer read.
            c.S2 = c.A0;
            c.V1 = 2147942400;
            c.V1 = ms.ReadU8(c.V1 + 25476);
            c.V0 = 56;
            ms.WriteU32(c.SP + 84, c.RA);
            ms.WriteU32(c.SP + 80, c.FP);
            ms.WriteU32(c.SP + 76, c.S7);
            ms.WriteU32(c.SP + 72, c.S6);
            ms.WriteU32(c.SP + 68, c.S5);
            ms.WriteU32(c.SP + 64, c.S4);
            ms.WriteU32(c.SP + 60, c.S3);
            ms.WriteU32(c.SP + 52, c.S1);
            ms.WriteU32(c.SP + 48, c.S0);
            // When the byte at the global offset 25476 equals 56, the step-override check below is
            // skipped and the current step is dispatched unchanged.
            if (c.V1 == c.V0) goto L_000014D4;
            c.V0 = ms.ReadU16(c.S2 + 44);
            c.V0 -= 2;
            // This is an unsigned compare, so steps 0 and 1 wrap to large values and fail. Only
            // steps 2 and 3 (the flicker states) pass. For example, step 3 gives 1 < 2.
            c.V0 = (c.V0 < 2) ? 1u : 0;
            if (c.V0 != 0) goto L_000014B8;
            c.V0 = 4;
            goto L_000014D4;
            L_000014B8:
            c.V0 = 4;
            // Forcing step 4 begins dissolving. LoadImage first uploads the pixel buffer at A1 to
            // the rectangle at A0.
            c.A0 = 2149056512;
            c.A0 += 8300;
            c.A1 = 2149384192;
            c.A1 += 14316;
            ms.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.RA = 0x801CF934;
            SoTN_main.LoadImage(c, m);
            c.S3 = 0;
            c.RA = 0x801CF93C;
            // The low byte of rand seeds the pixel cursor at 126. The countdown at 124 starts at
            // 48, which is the number of dissolve passes before the count reaches zero.
            SoTN_main.rand(c, m);
            c.V1 = ms.ReadU32(c.S2 + 100);
            c.V0 &= 0xFF;
            ms.WriteU16(c.S2 + 126, (ushort)c.V0);
            c.V0 = 48;
            ms.WriteU16(c.S2 + 124, (ushort)c.V0);
            // Computes the address of the primitive chain head as index*52 from a base. Tracing
            // the shifts: v<<1 plus v is 3v, <<2 gives 12v, plus v gives 13v, and <<2 gives 52v.
            // For index 2 this is 104.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.S1 = c.V0 + c.V1;
            // Walks exactly 36 nodes, following the link word at offset 0 of each node, and clears
            // bit 3 of each node's halfword at 50.
            L_000014C0:
            Interrupts.Poll(c, m);
            c.V0 = ms.ReadU16(c.S1 + 50);
            c.S3 += 1;
            c.V0 = c.V0 & 0xFFF7;
            ms.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = (int)c.S3 < 36 ? 1u : 0;
            c.S1 = ms.ReadU32(c.S1);
            if (c.V0 != 0) goto L_000014C0;
            L_000014D4:
            c.V1 = ms.ReadU16(c.S2 + 44);
            // Steps of 5 or more go straight to the shared tail without running a handler.
            c.V0 = (c.V1 < 5) ? 1u : 0;
            if (c.V0 != 0) goto L_000014DC;
            c.V0 = c.V1 << 2;
            goto L_00001C80;
            L_000014DC:
            c.V0 = c.V1 << 2;
            // Loads the handler address from the jump table entry for this step and compares it
            // with the known handler labels. An address matching none of them is passed to the
            // dispatcher.
            c.At = 2149253120;
            c.At += c.V0;
            c.V0 = ms.ReadU32(c.At + 12960);
            if (c.V0 == 2149382588) goto L_00001524;
            if (c.V0 == 2149383388) goto L_000015E8;
            if (c.V0 == 2149383428) goto L_000015FC;
            if (c.V0 == 2149383484) goto L_000015B0;
            if (c.V0 == 2149383820) goto L_00001540;
            Dispatcher.Call(c, m, c.V0);
            return;
            L_00001524:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = ms.ReadU32(c.V0 - 14408);
            c.A1 = 36;
            c.RA = 0x801CF9D4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            ms.WriteU32(c.S2 + 100, c.V0);
            // A result of -1 means no chain was obtained. The frame then ends with only the
            // register restore: the step is not advanced, so setup retries on the next frame.
            if (c.V0 == c.V1) goto L_00001D00;
            c.V0 = 142606336;
            ms.WriteU32(c.S2 + 52, c.V0);
            ms.WriteU16(c.S2 + 124, (ushort)0);
            c.RA = 0x801CF9F8;
            // Picks a random row 0..7 of the 8-byte table at +8308 and stores it at 128. Column
            // 124 was just zeroed, so offset 126 receives table[row*8 + 0].
            SoTN_main.rand(c, m);
            c.V0 &= 7;
            c.A0 = 2149056512;
            c.A0 += 8308;
            ms.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 <<= 3;
            c.V1 = (uint)(short)ms.ReadU16(c.S2 + 124);
            c.V0 += c.A0;
            c.V0 += c.V1;
            c.V0 = ms.ReadU8(c.V0);
            ms.WriteU16(c.S2 + 126, (ushort)c.V0);
            // Copies three halfwords from the globals into entity offsets 2, 6 and 20. The value
            // at offset 20 later chooses the mirrored layout.
            c.A1 = 2147942400;
            c.A1 = ms.ReadU16(c.A1 + 25306);
            ms.WriteU16(c.S2 + 2, (ushort)c.A1);
            c.T1 = 2147942400;
            c.T1 = ms.ReadU16(c.T1 + 25310);
            ms.WriteU16(c.S2 + 6, (ushort)c.T1);
            c.V0 = 2147942400;
            c.V0 = ms.ReadU16(c.V0 + 25324);
            ms.WriteU16(c.S2 + 20, (ushort)c.V0);
            // Two table lookups, each masked to 15 bits and scaled by 4, turn the global at 25390
            // into A2 (a halfword record) and A3 (a byte record). The grid size comes from these.
            c.V0 = 2147942400;
            c.V0 = ms.ReadU16(c.V0 + 25390);
            c.V0 &= 32767;
            c.V0 <<= 2;
            c.At = 2149253120;
            c.At += c.V0;
            c.A2 = ms.ReadU32(c.At + 2896);
            c.V0 = ms.ReadU16(c.A2);
            c.V0 &= 32767;
            c.V0 <<= 2;
            c.At = 2149056512;
            c.At += c.V0;
            c.A3 = ms.ReadU32(c.At + 17460);
            // The constant built here makes HI hold floor(x/6) once the sign correction is
            // applied. S5 becomes the cell width, from byte 0 of A3 with 252..255 read as -4..-1.
            // For example, byte 30 gives 30/6 = 5.
            c.A0 = 715784192;
            c.V1 = ms.ReadU8(c.A3);
            c.A0 |= 43691;
            c.V1 += 4;
            c.V1 &= 255;
            c.V1 -= 4;
            c.LO = (uint)(((int)c.V1 * (int)c.A0) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.V1 * (int)c.A0) >> 32);
            // FP becomes the cell height, byte 1 of A3 divided by 6. A byte of 255 is read as -1,
            // giving 0.
            c.V0 = ms.ReadU8(c.A3 + 1);
            c.V0 += 1;
            c.T0 = c.HI;
            c.V0 &= 255;
            c.V0 -= 1;
            c.LO = (uint)(((int)c.V0 * (int)c.A0) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.V0 * (int)c.A0) >> 32);
            c.S4 = c.A1;
            c.A2 += 2;
            // A1 becomes the halfword at A2+4 plus byte 3 of A3, and A0 becomes the halfword at
            // A2+2 plus byte 2. These offset the grid's origin from the positions copied to
            // offsets 2 and 6.
            c.A1 = ms.ReadU16(c.A2 + 2);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.S5 = c.T0 - c.V1;
            c.A0 = ms.ReadU8(c.A3 + 3);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.A1 += c.A0;
            c.A0 = ms.ReadU8(c.A3 + 2);
            c.V1 = c.HI;
            c.FP = c.V1 - c.V0;
            c.V0 = ms.ReadU16(c.A2);
            c.V1 = ms.ReadU16(c.S2 + 20);
            // A non-zero offset 20 subtracts the horizontal offset and lays the columns out
            // leftward. Zero adds the offset and lays them out rightward.
            if (c.V1 != 0) goto L_00001088;
            c.A0 += c.V0;
            goto L_00001080;
            L_00001088:
            c.A0 += c.V0;
            c.S4 -= c.A0;
            goto L_00001084;
            L_00001080:
            c.S4 += c.A0;
            L_00001084:
            c.V0 = c.T1 + c.A1;
            c.T1 = c.V0;
            c.S3 = 0;
            // S7 is the width sign-extended from 16 bits. The height is sign-extended the same way
            // and kept at SP+32, because the registers holding it are reused inside the loop.
            c.V0 = c.S5 << 16;
            c.S7 = (uint)((int)c.V0 >> 16);
            c.S6 = 0x2AAAAAAB;
            c.V0 = c.FP << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            ms.WriteU32(c.SP + 32, (uint)c.V0);
            c.V1 = ms.ReadU32(c.S2 + 100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.S1 = c.V0 + c.V1;
            L_00001160:
            Interrupts.Poll(c, m);
            // For primitive i, the quotient i/6 is the row and i - 6*row is the column. In the
            // mirrored case x0 = S4 - col*width + 1 and x1 = x0 - width. For example, i = 8 gives
            // row 1 and column 2.
            c.V0 = ms.ReadU16(c.S2 + 20);
            c.LO = (uint)(((int)c.S3 * (int)c.S6) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.S3 * (int)c.S6) >> 32);
            if (c.V0 == 0) goto L_000011A0;
            c.V0 = (uint)((int)c.S3 >> 31);
            c.V1 = c.HI;
            c.V1 -= c.V0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 1;
            c.V0 = c.S3 - c.V0;
            c.LO = (uint)(((int)c.S7 * (int)c.V0) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.S7 * (int)c.V0) >> 32);
            c.V0 = c.LO;
            c.V0 = c.S4 - c.V0;
            c.V0 += 1;
            c.V1 = c.V0 - c.S5;
            goto L_000011D0;
            L_000011A0:
            c.V0 = (uint)((int)c.S3 >> 31);
            c.V1 = c.HI;
            c.V1 -= c.V0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 1;
            c.V0 = c.S3 - c.V0;
            c.LO = (uint)(((int)c.S7 * (int)c.V0) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.S7 * (int)c.V0) >> 32);
            c.V0 = c.LO;
            c.V0 = c.S4 + c.V0;
            c.V1 = c.S5 + c.V0;
            L_000011D0:
            ms.WriteU16(c.S1 + 32, (ushort)c.V0);
            ms.WriteU16(c.S1 + 8, (ushort)c.V0);
            ms.WriteU16(c.S1 + 44, (ushort)c.V1);
            ms.WriteU16(c.S1 + 20, (ushort)c.V1);
            c.LO = (uint)(((int)c.S3 * (int)c.S6) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.S3 * (int)c.S6) >> 32);
            c.V1 = (uint)((int)c.S3 >> 31);
            c.V0 = c.HI;
            c.T2 = ms.ReadU32(c.SP + 32);
            c.V0 -= c.V1;
            c.LO = (uint)(((int)c.T2 * (int)c.V0) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.T2 * (int)c.V0) >> 32);
            c.S0 = c.V0 << 1;
            c.V0 = c.S0 + c.V0;
            c.V0 <<= 1;
            c.V0 = c.S3 - c.V0;
            c.T2 = 1;
            c.V1 = c.LO;
            // y0 = origin + row*height and y1 = y0 + height. y0 is written to offsets 10 and 22,
            // y1 to offsets 34 and 46.
            c.A0 = c.T1 + c.V1;
            c.A1 = c.FP + c.A0;
            c.V1 = c.T2 + c.V1;
            c.LO = (uint)(((int)c.S7 * (int)c.V0) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.S7 * (int)c.V0) >> 32);
            c.V0 = c.FP + c.V1;
            c.T2 = 4;
            ms.WriteU16(c.S1 + 22, (ushort)c.A0);
            ms.WriteU16(c.S1 + 10, (ushort)c.A0);
            ms.WriteU16(c.S1 + 46, (ushort)c.A1);
            ms.WriteU16(c.S1 + 34, (ushort)c.A1);
            // The v bytes follow the same rows: 1 + row*height at offsets 13 and 25, plus height
            // at offsets 37 and 49.
            ms.WriteU8(c.S1 + 25, (byte)c.V1);
            ms.WriteU8(c.S1 + 13, (byte)c.V1);
            ms.WriteU8(c.S1 + 49, (byte)c.V0);
            ms.WriteU8(c.S1 + 37, (byte)c.V0);
            // The u bytes are 4 + col*width - 0x80 at offsets 12 and 36, plus width at offsets 24
            // and 48. The width is added without regard to mirroring.
            c.V0 = c.LO;
            c.V0 = c.T2 + c.V0;
            c.V0 -= 0x80;
            c.V1 = c.S5 + c.V0;
            ms.WriteU8(c.S1 + 36, (byte)c.V0);
            ms.WriteU8(c.S1 + 12, (byte)c.V0);
            ms.WriteU8(c.S1 + 48, (byte)c.V1);
            ms.WriteU8(c.S1 + 24, (byte)c.V1);
            // T1 holds the y origin and is spilled around rand, because the call may change it.
            ms.WriteU32(c.SP + 40, c.T1);
            c.RA = 0x801CFC74;
            // S0 is 2*row, so byte 5 becomes a start delay of 2*row + 0..3 frames. Lower rows
            // start moving later.
            SoTN_main.rand(c, m);
            c.V0 &= 3;
            c.S0 += c.V0;
            c.V0 = 16;
            // A0 = 7*i becomes the initial angle byte at offset 40.
            c.A0 = c.S3 << 3;
            c.A0 -= c.S3;
            ms.WriteU8(c.S1 + 5, (byte)c.S0);
            ms.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = ms.ReadU16(c.V0 + 25326);
            c.S3 += 1;
            c.V0 &= 32767;
            ms.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V1 = 2147942400;
            c.V1 = ms.ReadU16(c.V1 + 25340);
            // Offset 50 is set to 10, and offset 38 is the global at 25340 plus 2. The loop runs
            // exactly 36 times, and the step then advances by one.
            c.V0 = 10;
            ms.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = (int)c.S3 < 36 ? 1u : 0;
            ms.WriteU8(c.S1 + 40, (byte)c.A0);
            c.V1 += 2;
            ms.WriteU16(c.S1 + 38, (ushort)c.V1);
            c.S1 = ms.ReadU32(c.S1);
            c.T1 = ms.ReadU32(c.SP + 40);
            if (c.V0 != 0) goto L_00001160;
            goto L_00001618;
            L_000015E8:
            c.A0 = 2149056512;
            c.A0 += 8292;
            c.A1 = 2149384192;
            c.A1 += 14316;
            c.RA = 0x801CFCF4;
            SoTN_main.StoreImage(c, m);
            c.V0 = ms.ReadU16(c.S2 + 44);
            c.V0 += 1;
            ms.WriteU16(c.S2 + 44, (ushort)c.V0);
            L_000015FC:
            c.V0 = 2147942400;
            c.V0 += 25390;
            c.V1 = ms.ReadU16(c.V0);
            c.A0 = 2149384192;
            c.A0 = ms.ReadU32(c.A0 + 17164);
            c.V1 |= 32768;
            c.A0 &= 61440;
            if (c.A0 != 0) goto L_00001610;
            ms.WriteU16(c.V0, (ushort)c.V1);
            goto L_00001C80;
            L_00001610:
            ms.WriteU16(c.V0, (ushort)c.V1);
            L_00001618:
            c.V0 = ms.ReadU16(c.S2 + 44);
            c.V0 += 1;
            ms.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_00001C80;
            L_000015B0:
            c.V1 = 2147942400;
            c.V1 += 25390;
            c.S1 = 2149384192;
            c.S1 += 14316;
            c.V0 = ms.ReadU16(c.V1);
            c.A0 = 2149056512;
            c.A0 += 8308;
            c.V0 |= 32768;
            ms.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = (uint)(short)ms.ReadU16(c.S2 + 128);
            c.V1 = (uint)(short)ms.ReadU16(c.S2 + 124);
            c.V0 <<= 3;
            c.V0 += c.A0;
            c.V0 += c.V1;
            c.V1 = ms.ReadU8(c.V0);
            c.S3 = 0;
            // The base byte address is buffer + ((v>>1)&7) + (v>>4)*32. For example, v = 37 gives
            // 2 + 64 = 66.
            c.V0 = c.V1 >> 1;
            c.V0 &= 7;
            c.S0 = c.V0 + c.S1;
            c.V0 = c.V1 >> 4;
            c.V0 <<= 5;
            c.S0 += c.V0;
            ms.WriteU16(c.S2 + 126, (ushort)c.V1);
            L_00001668:
            Interrupts.Poll(c, m);
            c.RA = 0x801CFDA0;
            SoTN_main.rand(c, m);
            // Each of the 16 cells is touched only when rand&3 is non-zero. The byte address is
            // base + (k&3)*8 + (k>>2)*512.
            c.V0 &= 3;
            if (c.V0 == 0) goto L_000017A0;
            c.V0 = ms.ReadU16(c.S2 + 126);
            c.V0 &= 1;
            if (c.V0 == 0) goto L_00001700;
            // A non-zero byte has one nibble set to 1, chosen by bit 0 of the cursor (1 selects
            // the low nibble). The other nibble is kept.
            c.V0 = c.S3 & 3;
            c.V1 = (uint)((int)c.S3 >> 2);
            c.V1 <<= 9;
            c.V0 <<= 3;
            c.V0 += c.S0;
            c.V1 += c.V0;
            c.V0 = ms.ReadU8(c.V1);
            if (c.V0 == 0) goto L_000017A0;
            c.V0 = ms.ReadU8(c.V1);
            c.V0 &= 240;
            c.V0 |= 1;
            ms.WriteU8(c.V1, (byte)c.V0);
            goto L_000017A0;
            L_00001700:
            c.V0 = c.S3 & 3;
            c.V1 = (uint)((int)c.S3 >> 2);
            c.V1 <<= 9;
            c.V0 <<= 3;
            c.V0 += c.S0;
            c.V1 += c.V0;
            c.V0 = ms.ReadU8(c.V1);
            if (c.V0 == 0) goto L_000017A0;
            c.V0 = ms.ReadU8(c.V1);
            c.V0 &= 15;
            c.V0 |= 16;
            ms.WriteU8(c.V1, (byte)c.V0);
            L_000017A0:
            c.S3 += 1;
            c.V0 = (int)c.S3 < 16 ? 1u : 0;
            if (c.V0 != 0) goto L_00001668;
            // Uploads the changed buffer to the rectangle at +8292.
            c.A0 = 2149056512;
            c.A0 += 8292;
            c.A1 = c.S1;
            c.RA = 0x801CFE50;
            SoTN_main.LoadImage(c, m);
            // The column advances; after 8 frames it wraps to 0, the row moves to (row+1)&7, and
            // the step goes back to 2.
            c.V0 = ms.ReadU16(c.S2 + 124);
            c.V1 = 8;
            c.V0 += 1;
            ms.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) goto L_00001C80;
            c.V1 = 2;
            c.V0 = ms.ReadU16(c.S2 + 128);
            ms.WriteU16(c.S2 + 124, (ushort)0);
            ms.WriteU16(c.S2 + 44, (ushort)c.V1);
            c.V0 += 1;
            c.V0 &= 7;
            ms.WriteU16(c.S2 + 128, (ushort)c.V0);
            goto L_00001C80;
            L_00001540:
            c.V1 = 2147942400;
            c.V1 = ms.ReadU16(c.V1 + 25348);
            c.V0 = 17;
            if (c.V1 == c.V0) goto L_00001568;
            c.V0 = 2149384192;
            c.V0 = ms.ReadU16(c.V0 + 17322);
            if (c.V0 == 0) goto L_00001560;
            c.V0 = 0xAAAA0000;
            goto L_00001800;
            L_00001560:
            c.V0 = 0xAAAA0000;
            L_00001568:
            c.V0 = 2147745792;
            c.V0 = ms.ReadU32(c.V0 - 13928);
            c.V1 = 1;
            c.At = 2149056512;
            ms.WriteU32(c.At + 1468, c.V1);
            c.V0 = c.V0 & 1;
            c.A0 = 0;
            if (c.V0 == 0) goto L_00001A00;
            goto L_00001818;
            L_00001800:
            c.A0 = 2147745792;
            c.A0 = ms.ReadU32(c.A0 - 13928);
            c.V0 = c.V0 | 43691;
            c.LO = (uint)(((ulong)c.A0 * (ulong)c.V0) & 0xFFFFFFFF);
            c.HI = (uint)(((ulong)c.A0 * (ulong)c.V0) >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            if (c.A0 == c.V0) goto L_00001C80;
            c.A0 = 0;
            L_00001818:
            c.S1 = 2149384192;
            c.S1 += 14316;
            L_00001824:
            Interrupts.Poll(c, m);
            // Six passes each clear 16 pixels. The cursor at 126 gives the base in the same way as
            // the flicker state, since (v<<1)&480 equals (v>>4)*32 for a byte v.
            c.V1 = ms.ReadU16(c.S2 + 126);
            c.S3 = 0;
            c.V0 = c.V1 >> 1;
            c.V0 &= 7;
            c.S0 = c.V0 + c.S1;
            c.V1 <<= 1;
            c.V1 &= 480;
            c.S0 += c.V1;
            L_00001848:
            Interrupts.Poll(c, m);
            // Bit 0 set clears the low nibble; bit 0 clear clears the high nibble.
            c.V0 = ms.ReadU16(c.S2 + 126);
            c.V0 &= 1;
            if (c.V0 == 0) goto L_00001898;
            c.V0 = c.S3 & 3;
            c.V1 = (uint)((int)c.S3 >> 2);
            c.V1 <<= 9;
            c.V0 <<= 3;
            c.V0 += c.S0;
            c.V1 += c.V0;
            c.V0 = ms.ReadU8(c.V1);
            c.V0 &= 240;
            goto L_000018C8;
            L_00001898:
            c.V0 = c.S3 & 3;
            c.V1 = (uint)((int)c.S3 >> 2);
            c.V1 <<= 9;
            c.V0 <<= 3;
            c.V0 += c.S0;
            c.V1 += c.V0;
            c.V0 = ms.ReadU8(c.V1);
            c.V0 &= 15;
            L_000018C8:
            ms.WriteU8(c.V1, (byte)c.V0);
            c.S3 += 1;
            c.V0 = (int)c.S3 < 16 ? 1u : 0;
            if (c.V0 != 0) goto L_00001848;
            // The cursor steps by 35, modulo 256, for each pass. For example, 37 becomes 72, so
            // the next pass hits a different cell.
            c.V0 = ms.ReadU16(c.S2 + 126);
            c.A0 += 1;
            c.V0 += 35;
            c.V0 &= 255;
            ms.WriteU16(c.S2 + 126, (ushort)c.V0);
            c.V0 = (int)c.A0 < 6 ? 1u : 0;
            if (c.V0 != 0) goto L_00001824;
            // Uploads the buffer to the rectangle at +8300 and decrements the countdown at 124.
            // While it stays above zero, the frame goes on to move the pieces.
            c.A0 = 2149056512;
            c.A0 += 8300;
            c.A1 = c.S1;
            c.RA = 0x801CFFC4;
            SoTN_main.LoadImage(c, m);
            c.V0 = ms.ReadU16(c.S2 + 124);
            c.V0 -= 1;
            ms.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 17;
            // Once the countdown is zero or less, falling mode destroys the entity at once. Target
            // mode keeps running until the countdown drops below -31, then stores 2 at +1468
            // before destroying.
            if ((int)c.A0 > 0) goto L_00001A00;
            c.V1 = 2147942400;
            c.V1 = ms.ReadU16(c.V1 + 25348);
            if (c.V1 == c.V0) goto L_00001950;
            c.V0 = 2149384192;
            c.V0 = ms.ReadU16(c.V0 + 17322);
            if (c.V0 == 0) goto L_00001950;
            c.V0 = (int)c.A0 < -31 ? 1u : 0;
            goto L_00001970;
            L_00001950:
            c.V0 = (int)c.A0 < -31 ? 1u : 0;
            if (c.V0 == 0) goto L_00001A00;
            c.V0 = 2;
            c.At = 2149056512;
            ms.WriteU32(c.At + 1468, c.V0);
            L_00001970:
            c.A0 = c.S2;
            c.RA = 0x801D0024;
            DestroyEntity_rbo5(c, m);
            goto L_00001D00;
            L_00001A00:
            c.V0 = ms.ReadU32(c.S2 + 100);
            c.S3 = 0;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 2148007936;
            c.V0 += 28652;
            c.S1 = c.V1 + c.V0;
            L_00001A28:
            Interrupts.Poll(c, m);
            // A piece whose active byte at 4 is zero counts down its delay at 5. When the delay
            // reaches zero it becomes active, gets a speed byte of rand&3 - 8 (248..251 as a
            // byte), and gets a timer of 32 - 2*row at 16.
            c.V0 = ms.ReadU8(c.S1 + 4);
            if (c.V0 != 0) goto L_00001A80;
            c.V0 = ms.ReadU8(c.S1 + 5);
            c.V0 -= 1;
            ms.WriteU8(c.S1 + 5, (byte)c.V0);
            c.V0 &= 255;
            if (c.V0 != 0) goto L_00001B60;
            c.V0 = ms.ReadU8(c.S1 + 4);
            c.V0 += 1;
            ms.WriteU8(c.S1 + 4, (byte)c.V0);
            c.RA = 0x801D0094;
            SoTN_main.rand(c, m);
            c.V1 = 0x2AAAAAAB;
            c.LO = (uint)(((int)c.S3 * (int)c.V1) & 0xFFFFFFFF);
            c.HI = (uint)(((long)(int)c.S3 * (int)c.V1) >> 32);
            c.V0 &= 3;
            c.V0 -= 8;
            ms.WriteU8(c.S1 + 6, (byte)c.V0);
            c.V0 = (uint)((int)c.S3 >> 31);
            c.V1 = c.HI;
            c.V1 -= c.V0;
            c.V1 <<= 1;
            c.V0 = 32;
            c.V0 -= c.V1;
            ms.WriteU8(c.S1 + 16, (byte)c.V0);
            goto L_00001B60;
            L_00001A80:
            c.V0 = 17;
            c.V1 = 2147942400;
            c.V1 = ms.ReadU16(c.V1 + 25348);
            if (c.V1 == c.V0) goto L_00001A9C;
            c.V0 = 2149384192;
            c.V0 = ms.ReadU16(c.V0 + 17322);
            if (c.V0 != 0) goto L_00001AC0;
            L_00001A9C:
            c.A0 = (uint)(short)ms.ReadU16(c.S1 + 10);
            c.V0 = (uint)(short)ms.ReadU16(c.S1 + 34);
            c.A1 = (uint)(short)ms.ReadU16(c.S1 + 8);
            c.V1 = (uint)(short)ms.ReadU16(c.S1 + 20);
            c.A0 += c.V0;
            c.V0 = c.A0 >> 31;
            c.A0 += c.V0;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.V0 = 2149384192;
            c.V0 = ms.ReadU32(c.V0 + 17348);
            c.A1 += c.V1;
            c.A0 -= c.V0;
            c.V0 = c.A1 >> 31;
            c.A1 += c.V0;
            c.V0 = 2149384192;
            c.V0 = ms.ReadU32(c.V0 + 17344);
            c.A1 = (uint)((int)c.A1 >> 1);
            c.A1 = c.V0 - c.A1;
            c.RA = 0x801D0140;
            SoTN_main.ratan2(c, m);
            // Offset 40 stores the angle divided by 16. It moves 128 units toward the target per
            // frame but stays put when an upward step would pass it. For example, stored 10 is
            // 160; with a target of 1000, 288 is still below, so 18 is stored.
            c.S0 = ms.ReadU8(c.S1 + 40);
            c.V1 = c.V0;
            c.S0 <<= 4;
            c.V0 = c.S0 - c.V1;
            if ((int)c.V0 < 0) goto L_00001B9C;
            goto L_00001BAC;
            L_00001B9C:
            c.S0 += 128;
            c.V0 = c.S0 - c.V1;
            L_00001BAC:
            if ((int)c.V0 <= 0) goto L_00001BB8;
            c.S0 -= 128;
            L_00001BB8:
            c.S0 &= 4095;
            c.A0 = c.S0;
            c.RA = 0x801D0178;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Shifting rcos and rsin results right by 11 gives a per-frame step of about -2..2.
            // For example, rcos(0) = 4096 gives 2.
            c.S2 = (uint)((int)c.V0 >> 11);
            c.RA = 0x801D0184;
            SoTN_main.rsin(c, m);
            c.V1 = ms.ReadU16(c.S1 + 8);
            c.A0 = ms.ReadU16(c.S1 + 20);
            c.S0 = (uint)((int)c.S0 >> 4);
            ms.WriteU8(c.S1 + 40, (byte)c.S0);
            // The cos step is added to all four x values and the sin step subtracted from all four
            // y values, which translates the piece.
            c.A0 += c.S2;
            ms.WriteU16(c.S1 + 20, (ushort)c.A0);
            c.A0 = ms.ReadU16(c.S1 + 44);
            c.V1 += c.S2;
            ms.WriteU16(c.S1 + 8, (ushort)c.V1);
            c.V1 = ms.ReadU16(c.S1 + 32);
            c.A0 += c.S2;
            ms.WriteU16(c.S1 + 44, (ushort)c.A0);
            c.A0 = (uint)((int)c.V0 >> 11);
            c.V0 = ms.ReadU16(c.S1 + 10);
            c.V1 += c.S2;
            ms.WriteU16(c.S1 + 32, (ushort)c.V1);
            c.V1 = ms.ReadU16(c.S1 + 22);
            c.V0 -= c.A0;
            ms.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = ms.ReadU16(c.S1 + 34);
            c.V1 -= c.A0;
            ms.WriteU16(c.S1 + 22, (ushort)c.V1);
            c.V1 = ms.ReadU16(c.S1 + 46);
            c.V0 -= c.A0;
            c.V1 -= c.A0;
            goto L_00001B58;
            L_00001AC0:
            c.V0 = ms.ReadU8(c.S1 + 16);
            if (c.V0 != 0) goto L_00001AD0;
            c.V0 = 8;
            ms.WriteU16(c.S1 + 50, (ushort)c.V0);
            goto L_00001AD4;
            L_00001AD0:
            c.V0 = 8;
            c.V0 = ms.ReadU8(c.S1 + 16);
            c.V0 -= 1;
            ms.WriteU8(c.S1 + 16, (byte)c.V0);
            L_00001AD4:
            c.V1 = ms.ReadU8(c.S1 + 6);
            c.V0 = c.V1 - 48;
            c.V0 &= 255;
            c.V0 = (c.V0 < 161) ? 1u : 0;
            if (c.V0 != 0) goto L_00001B40;
            c.V0 = c.V1 + 2;
            ms.WriteU8(c.S1 + 6, (byte)c.V0);
            c.V1 = ms.ReadU8(c.S1 + 6);
            L_00001B40:
            c.V0 = ms.ReadU16(c.S1 + 10);
            c.A0 = ms.ReadU16(c.S1 + 22);
            c.V1 <<= 24;
            c.V1 = (uint)((int)c.V1 >> 28);
            c.V0 = c.V1 + c.V0;
            ms.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.V0 = ms.ReadU16(c.S1 + 34);
            c.A0 = c.V1 + c.A0;
            ms.WriteU16(c.S1 + 22, (ushort)c.A0);
            c.A0 = ms.ReadU16(c.S1 + 46);
            c.V0 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A0;
            L_00001B58:
            ms.WriteU16(c.S1 + 34, (ushort)c.V0);
            ms.WriteU16(c.S1 + 46, (ushort)c.V1);
            L_00001B60:
            c.S1 = ms.ReadU32(c.S1);
            c.S3 += 1;
            c.V0 = (int)c.S3 < 36 ? 1u : 0;
            if (c.V0 != 0) goto L_00001A28;
            L_00001C80:
            c.V1 = 2147942400;
            c.V1 = ms.ReadU16(c.V1 + 25348);
            c.V0 = 17;
            if (c.V1 != c.V0) goto L_0000196C;
            c.V0 = 1;
            goto L_00001988;
            L_0000196C:
            c.V0 = 1;
            c.V0 = 2149384192;
            c.V0 = ms.ReadU16(c.V0 + 17322);
            if (c.V0 != 0) goto L_0000197C;
            c.A0 = 1;
            c.V0 = 1;
            goto L_00001988;
            L_0000197C:
            c.A0 = 1;
            goto L_00001990;
            L_00001988:
            c.At = 2149056512;
            ms.WriteU32(c.At + 1468, c.V0);
            c.A0 = 1;
            L_00001990:
            c.A1 = 1;
            c.RA = 0x801D02C4;
            func_us_801C4954(c, m);
            L_00001D00:
            c.RA = ms.ReadU32(c.SP + 84);
            c.FP = ms.ReadU32(c.SP + 80);
            c.S7 = ms.ReadU32(c.SP + 76);
            c.S6 = ms.ReadU32(c.SP + 72);
            c.S5 = ms.ReadU32(c.SP + 68);
            c.S4 = ms.ReadU32(c.SP + 64);
            c.S3 = ms.ReadU32(c.SP + 60);
            c.S2 = ms.ReadU32(c.SP + 56);
            c.S1 = ms.ReadU32(c.SP + 52);
            c.S0 = ms.ReadU32(c.SP + 48);
            c.SP += 88;
        }
    }
}
