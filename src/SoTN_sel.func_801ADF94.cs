/*
 * Draws file-select panels from save-slot data stored as two 0x3A8-byte blocks starting at
 * 0x801BC8E0. Each block holds 15-word arrays: slot codes at offset 0, and further per-slot values
 * at 0x12C, 0x168, 0x1A4, 0x1E0, 0x21C and 0x258. Each block also has a status word at offset
 * 0x3A4. func_801ADF94 divides a global slot number by 15 to get a block and a slot. It draws a
 * panel, then either a message or that slot's place name and numbers, then handles each block in
 * turn as a 5-row by 3-column grid or as a status marker. func_801AE6D0 draws the same place name
 * and numbers for a slot number read from memory, at fixed positions. Both follow the MIPS
 * convention over CpuContext: arguments in A0–A3, extra arguments as words from SP+0x10, and saved
 * registers restored before return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_sel {
        /// <summary>
        /// Bits 0x7F of A0 form a mode kept in T2 and at SP+0x28, and bit 0x80 is kept in FP. A1
        /// picks a vertical offset S6 = A1*56 for the panel and the slot text. A mode of zero or
        /// below skips the selected-slot section. A clear 0x80 bit adds three 8x8 images before the
        /// block loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ADF94(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The 112-byte frame stores callee-saved registers at 0x48–0x6C and outgoing extra
            // arguments at 0x10–0x24. Slots 0x28, 0x30, 0x38 and 0x40 hold values that must
            // survive the calls.
            c.SP -= 112;
            c.T1 = c.A0;
            // 0x88888889 is the multiply-high constant for signed division by 15, applied to T0 in
            // the braced block below.
            c.V1 = 0x88880000U;
            c.V1 |= 0x8889U;
            // S6 = (A1*8 - A1)*8 = A1*56; for A1 = 2, S6 = 0x70 and the panel y (S6+0x58) is 0xC8.
            c.V0 = c.A1 << 3;
            c.V0 -= c.A1;
            mem.WriteU32(c.SP + 0x60, c.S6);
            c.S6 = c.V0 << 3;
            c.A1 = 0x68;
            c.A2 = c.S6 + 0x58;
            c.A3 = 0xB0;
            c.V0 = 0x50;
            mem.WriteU32(c.SP + 0x64, c.S7);
            // Base of a table of 52-byte entries; S7 is later reused as the grid x coordinate.
            c.S7 = 0x80080000U + 0x6FEC;
            // Global slot number; the braced block turns it into block S5 and slot S0.
            c.T0 = mem.ReadU32(0x801D0000U + 0x6B04);
            c.T2 = c.T1 & 0x7F;
            mem.WriteU32(c.SP + 0x68, c.FP);
            c.LO = (uint)((long)((int)c.T0) * (long)((int)c.V1));
            c.HI = (uint)(((long)((int)c.T0) * (long)((int)c.V1)) >> 32);
            c.V1 = 0x801C0000U;
            c.V1 = mem.ReadU32(c.V1 - 0x5090);
            c.FP = c.T1 & 0x80;
            mem.WriteU32(c.SP + 0x6C, c.RA);
            mem.WriteU32(c.SP + 0x5C, c.S5);
            mem.WriteU32(c.SP + 0x58, c.S4);
            mem.WriteU32(c.SP + 0x54, c.S3);
            mem.WriteU32(c.SP + 0x50, c.S2);
            mem.WriteU32(c.SP + 0x4C, c.S1);
            mem.WriteU32(c.SP + 0x48, c.S0);
            // Extra arguments for SetTexturedPrimRect_sel: 0x50, 0 and 0.
            mem.WriteU32(c.SP + 0x10, c.V0);
            mem.WriteU32(c.SP + 0x14, 0x0);
            mem.WriteU32(c.SP + 0x18, 0x0);
            // The mode is spilled because calls may overwrite T2; every later use reloads it from
            // SP+0x28.
            mem.WriteU32(c.SP + 0x28, c.T2);
            // Index from 0x801BAF70 times 52, built as ((3n*4)+n)*4; index 3 gives 156, so A0 =
            // 0x80087088.
            c.A0 = c.V1 << 1;
            c.A0 += c.V1;
            c.A0 <<= 2;
            c.A0 += c.V1;
            c.A0 <<= 2;
            c.A0 += c.S7;
            // This may be a mod.
            {
                // The high product plus T0 shifted by 3, minus the sign bit, is T0/15 rounded
                // toward zero; S0 = T0 - 15*S5, so T0 = 22 gives block 1, slot 7.
                c.V1 = unchecked((uint)((int)c.T0 >> 31));
                c.V0 = c.HI;
                c.V0 += c.T0;
                c.V0 = unchecked((uint)((int)c.V0 >> 3));
                c.S5 = c.V0 - c.V1;
                c.V0 = c.S5 << 4;
                c.V0 -= c.S5;
                c.S0 = c.T0 - c.V0;
            }
            c.RA = 0x801AE058;
            SetTexturedPrimRect_sel(c, m);
            c.T2 = mem.ReadU32(c.SP + 0x28);
            // With mode <= 0 nothing is drawn for the selected slot and control reaches block_17;
            // the V0 set here is not read afterwards.
            if ((int)(c.T2) <= (int)(0x0)) {
                c.V0 = c.S5 << 3;
            } else {
                // S2 = S5*936 (0x3A8), built through 7, 29, 117 and 936 times S5, so block 1
                // starts 0x3A8 bytes after block 0.
                c.V0 = c.S5 << 3;
                c.V0 -= c.S5;
                c.V0 <<= 2;
                c.V0 += c.S5;
                c.V0 <<= 2;
                c.V0 += c.S5;
                c.S2 = c.V0 << 3;
                c.At = 0x801C0000U;
                c.At += c.S2;
                // 0x801BCC84 is 0x3A4 bytes past 0x801BC8E0, so this is the status word at the end
                // of the selected block.
                c.V1 = mem.ReadU32(c.At - 0x337C);
                c.V0 = 0xFFFFFFFD;
                // Status -3, or mode 3, calls func_801ACBE4 with 8 for 0xC and 0x10 and then draws
                // the string at 0x801A77A0 at x 0x80 through block_14.
                if (c.V1 == c.V0) {
                    c.A0 = 0xC;
                } else {
                    c.A0 = 0xC;
                    c.V0 = 0x3;
                    if (c.T2 != c.V0) {
                        // S3 = slot*4, the byte offset of this slot inside each 15-word array.
                        c.S3 = c.S0 << 2;
                        goto block_8;
                    }
                    c.S3 = c.S0 << 2;
                }
                c.A1 = 0x8;
                c.RA = 0x801AE0AC;
                func_801ACBE4(c, m);
                c.A0 = 0x10;
                c.A1 = 0x8;
                c.RA = 0x801AE0B8;
                func_801ACBE4(c, m);
                goto block_14;
                block_8:;
                // S4 is the base of block 0; S1 is the slot code from the offset-0 array of the
                // selected block.
                c.S4 = 0x801C0000U;
                c.S4 -= 0x3720;
                c.V0 = c.S2 + c.S4;
                c.V0 = c.S3 + c.V0;
                c.S1 = mem.ReadU32(c.V0);
                if ((int)(c.S1) < (int)(0x0)) {
                    c.A0 = 0xC;
                } else {
                    c.A0 = 0xC;
                    c.A1 = c.S6;
                    c.RA = 0x801AE0E8;
                    // On this path func_801ACBE4 gets 0 as its second argument, where the message
                    // paths pass 8.
                    func_801AC084(c, m);
                    c.A0 = 0xC;
                    c.A1 = 0x0;
                    c.RA = 0x801AE0F4;
                    func_801ACBE4(c, m);
                    c.A0 = 0x10;
                    c.A1 = 0x0;
                    c.RA = 0x801AE100;
                    func_801ACBE4(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S0;
                    // Sets the halfword at offset 0xA of the 52-byte entry indexed by the word at
                    // 0x801BAF98 to S6+0x60.
                    c.V1 = 0x801C0000U;
                    c.V1 = mem.ReadU32(c.V1 - 0x5068);
                    c.A2 = 0x6;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = c.V0 + c.S7;
                    c.V0 = c.S6 + 0x60;
                    mem.WriteU16(c.V1 + 0xA, (ushort)c.V0);
                    c.RA = 0x801AE138;
                    // func_801ACFBC gets block, slot and 6; PrintFileSelectPlaceName then gets
                    // block, slot and y S6+0x70.
                    func_801ACFBC(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S0;
                    c.A2 = c.S6 + 0x70;
                    c.RA = 0x801AE148;
                    PrintFileSelectPlaceName(c, m);
                    // Each draw loads its value from S4 + array offset + S2 + S3, with x in A1, y
                    // in A2 and A3 = 1. The 0x12C and 0x1E0 arrays use func_801B2BD4 and the 0x258
                    // and 0x21C arrays use func_801B2C70, all on row S6+0x90. The 0x168 array goes
                    // on row S6+0x98.
                    c.A1 = 0x94;
                    c.S0 = c.S6 + 0x90;
                    c.A2 = c.S0;
                    c.V0 = c.S4 + 0x12C;
                    c.V0 = c.S2 + c.V0;
                    c.V0 = c.S3 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    c.A3 = 0x1;
                    c.RA = 0x801AE16C;
                    func_801B2BD4(c, m);
                    c.A1 = 0xC8;
                    c.A2 = c.S0;
                    c.V0 = c.S4 + 0x1E0;
                    c.V0 = c.S2 + c.V0;
                    c.V0 = c.S3 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    c.A3 = 0x1;
                    c.RA = 0x801AE18C;
                    func_801B2BD4(c, m);
                    c.A1 = 0xE0;
                    c.A2 = c.S0;
                    c.V0 = c.S4 + 0x258;
                    c.V0 = c.S2 + c.V0;
                    c.V0 = c.S3 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    c.A3 = 0x1;
                    c.RA = 0x801AE1AC;
                    func_801B2C70(c, m);
                    c.A1 = 0xF8;
                    c.A2 = c.S0;
                    c.V0 = c.S4 + 0x21C;
                    c.V0 = c.S2 + c.V0;
                    c.V0 = c.S3 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    c.A3 = 0x1;
                    c.RA = 0x801AE1CC;
                    func_801B2C70(c, m);
                    c.A1 = 0xB4;
                    c.S0 = c.S6 + 0x98;
                    c.A2 = c.S0;
                    c.V0 = c.S4 + 0x168;
                    c.V0 = c.S2 + c.V0;
                    c.V0 = c.S3 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    c.A3 = 0x1;
                    c.RA = 0x801AE1F0;
                    func_801B2BD4(c, m);
                    // The 0x1A4 value is multiplied by 1000 by shifts: 32n-n = 31n, then 124n,
                    // 125n and 1000n.
                    c.V1 = 0x11640000U;
                    c.V0 = c.S4 + 0x1A4;
                    c.V0 = c.S2 + c.V0;
                    c.V0 = c.S3 + c.V0;
                    c.T0 = mem.ReadU32(c.V0);
                    c.V1 |= 0x8D51U;
                    c.V0 = c.T0 << 5;
                    c.V0 -= c.T0;
                    c.V0 <<= 2;
                    c.V0 += c.T0;
                    c.V0 <<= 3;
                    // Multiply-high by 0x11648D51, shift right by 6 and subtract the sign: this is
                    // truncating division by 942. A second multiply-high by 0x66666667 with shift
                    // 2 then splits by 10. For a raw value of 471, 471000/942 = 500, which draws
                    // 50 and 0.
                    c.LO = (uint)((long)((int)(c.V0)) * (long)((int)c.V1));
                    c.HI = (uint)(((long)((int)(c.V0)) * (long)((int)c.V1)) >> 32);
                    c.A0 = 0x66660000U;
                    c.A0 |= 0x6667U;
                    c.V0 = unchecked((uint)((int)c.V0 >> 31));
                    c.V1 = c.HI;
                    c.V1 = unchecked((uint)((int)c.V1 >> 6));
                    c.T0 = c.V1 - c.V0;
                    c.LO = (uint)((long)((int)c.T0) * (long)((int)c.A0));
                    c.HI = (uint)(((long)((int)c.T0) * (long)((int)c.A0)) >> 32);
                    c.A1 = 0xE8;
                    c.A2 = c.S0;
                    c.A3 = 0x1;
                    c.V1 = unchecked((uint)((int)c.T0 >> 31));
                    c.V0 = c.HI;
                    c.V0 = unchecked((uint)((int)c.V0 >> 2));
                    // The quotient is first placed in S1 and copied to A0 before S1 is overwritten
                    // with the remainder T0 - 10*quotient. The quotient goes to x 0xE8 and the
                    // remainder to x 0xF8 after the func_801B27A8 call.
                    c.S1 = c.V0 - c.V1;
                    c.A0 = c.S1;
                    c.V0 = c.A0 << 2;
                    c.V0 += c.A0;
                    c.V0 <<= 1;
                    c.S1 = c.T0 - c.V0;
                    c.RA = 0x801AE270;
                    func_801B2BD4(c, m);
                    // func_801B27A8 gets (0xF0, S6+0x9C, 8, 4) plus six extra words: 0xE0, 0x8C,
                    // 0x200, 0xC, 1 and 0x80.
                    c.A0 = 0xF0;
                    c.A1 = c.S6 + 0x9C;
                    c.A2 = 0x8;
                    c.A3 = 0x4;
                    c.V0 = 0xE0;
                    mem.WriteU32(c.SP + 0x10, c.V0);
                    c.V0 = 0x8C;
                    mem.WriteU32(c.SP + 0x14, c.V0);
                    c.V0 = 0x200;
                    mem.WriteU32(c.SP + 0x18, c.V0);
                    c.V0 = 0xC;
                    mem.WriteU32(c.SP + 0x1C, c.V0);
                    c.V0 = 0x1;
                    mem.WriteU32(c.SP + 0x20, c.V0);
                    c.V0 = 0x80;
                    mem.WriteU32(c.SP + 0x24, c.V0);
                    c.RA = 0x801AE2B4;
                    func_801B27A8(c, m);
                    c.A0 = c.S1;
                    c.A1 = 0xF8;
                    c.A2 = c.S0;
                    c.A3 = 0x1;
                    c.RA = 0x801AE2C8;
                    func_801B2BD4(c, m);
                    // Skips the shared message code, which the detail path does not need.
                    goto block_17;
                }
                c.A1 = 0x8;
                c.RA = 0x801AE2D8;
                func_801ACBE4(c, m);
                c.A0 = 0x10;
                c.A1 = 0x8;
                c.RA = 0x801AE2E4;
                func_801ACBE4(c, m);
                // Code -2 draws the string at 0x801A77AC at x 0xA0. Otherwise mode 2 draws the one
                // at 0x801A77B4 at x 0x88, and anything else draws 0x801A77A0 at x 0x80. Every
                // message is at y S6+0x78.
                c.V0 = 0xFFFFFFFE;
                if (c.S1 != c.V0) {
                    c.V0 = 0x2;
                } else {
                    c.V0 = 0x2;
                    c.A0 = 0x801A0000U;
                    c.A0 += 0x77AC;
                    c.A1 = 0xA0;
                    goto block_15;
                }
                c.T2 = mem.ReadU32(c.SP + 0x28);
                if (c.T2 != c.V0) {
                    // This value is replaced by 0x80 at block_14 when the mode is not 2.
                    c.A1 = 0x88;
                } else {
                    c.A1 = 0x88;
                    c.A0 = 0x801A0000U;
                    c.A0 += 0x77B4;
                    c.A2 = c.S6 + 0x78;
                    goto block_16;
                }
                block_14:;
                c.A0 = 0x801A0000U;
                c.A0 += 0x77A0;
                c.A1 = 0x80;
                block_15:;
                c.A2 = c.S6 + 0x78;
                block_16:;
                c.A3 = 0x1;
                c.RA = 0x801AE338;
                // The single draw shared by every message path of the selected slot.
                DrawString16x16(c, m);
            }
            block_17:;
            // FP still holds bit 0x80 of the first argument. When it is clear, three images taken
            // from the pointers at 0x801803A8, 0x801803AC and 0x801803B0 are drawn at x 0x34, 16
            // pixels apart vertically.
            if (c.FP == 0x0) {
                c.S5 = 0x0;
                c.A1 = 0x34;
                c.A2 = 0xB4;
                c.A0 = 0x80180000U;
                c.A0 = mem.ReadU32(c.A0 + 0x3A8);
                c.A3 = 0x1;
                c.RA = 0x801AE358;
                DrawImages8x8(c, m);
                c.A1 = 0x34;
                c.A2 = 0xC4;
                c.A0 = 0x80180000U;
                c.A0 = mem.ReadU32(c.A0 + 0x3AC);
                c.A3 = 0x1;
                c.RA = 0x801AE370;
                DrawImages8x8(c, m);
                c.A1 = 0x34;
                c.A2 = 0xD4;
                c.A0 = 0x80180000U;
                c.A0 = mem.ReadU32(c.A0 + 0x3B0);
                c.A3 = 0x1;
                c.RA = 0x801AE388;
                DrawImages8x8(c, m);
            } else {
                c.S5 = 0x0;
            }
            // Loop state for the two blocks. S7 is the grid x base and FP is the image x. SP+0x30
            // is the text x offset, SP+0x38 points at the block's slot codes, and SP+0x40 is the
            // block byte offset. Each block adds 0x100 to the x values and 0x3A8 to the addresses.
            c.S7 = 0x20;
            c.T2 = 0x801C0000U;
            c.T2 -= 0x3720;
            c.FP = 0x1E;
            mem.WriteU32(c.SP + 0x30, 0x0);
            mem.WriteU32(c.SP + 0x38, c.T2);
            mem.WriteU32(c.SP + 0x40, 0x0);
            while (true) {
                // Polled once per block, and again on every inner grid step.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.T2 = mem.ReadU32(c.SP + 0x40);
                c.At = 0x801C0000U;
                c.At += c.T2;
                // Status word of the current block, at offset 0x3A4 as above.
                c.V1 = mem.ReadU32(c.At - 0x337C);
                c.V0 = 0xFFFFFFFE;
                // Status -2 draws two images at (FP, 0x6C) and (FP, 0x74). Status -1 draws two
                // strings, and -3 draws one image. Any other value, including zero or above and
                // values below -3, draws the slot grid at block_30.
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(((int)c.V1 < -1) ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)c.V1 < -1) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 0xFFFFFFFD;
                    } else {
                        c.V0 = 0xFFFFFFFD;
                        if (c.V1 == c.V0) {
                            c.A2 = 0x6C;
                            goto block_29;
                        }
                        c.A2 = 0x6C;
                        c.S2 = 0x0;
                        goto block_30;
                    }
                    // Only values of -1 or above reach here; -1 draws the strings and larger
                    // values fall to the grid.
                    c.V0 = 0xFFFFFFFF;
                    if (c.V1 != c.V0) {
                        c.S2 = 0x0;
                        goto block_30;
                    }
                    c.S2 = 0x0;
                    c.A0 = 0x801A0000U;
                    c.A0 += 0x77BC;
                    c.T2 = mem.ReadU32(c.SP + 0x30);
                    c.A2 = 0x58;
                    c.A3 = 0x1;
                    // The first string's x is 0x30 plus the block offset, and the second uses S7
                    // (0x20 plus the block offset).
                    c.A1 = c.T2 + 0x30;
                    c.RA = 0x801AE400;
                    DrawString16x16(c, m);
                    c.A0 = 0x801A0000U;
                    c.A0 += 0x77C0;
                    c.A1 = c.S7;
                    c.A2 = 0x68;
                    c.A3 = 0x1;
                    c.RA = 0x801AE418;
                    DrawString16x16(c, m);
                    // Every per-block path adds 0x100 to S7 before block_39, so block 1's grid
                    // starts at x 0x120.
                    c.S7 = c.S7 + 0x100;
                    goto block_39;
                }
                // Status -2 path: two images from the pointers at 0x801803B8 and 0x801803CC.
                c.A1 = c.FP;
                c.A2 = 0x6C;
                c.A0 = 0x80180000U;
                c.A0 = mem.ReadU32(c.A0 + 0x3B8);
                c.A3 = 0x1;
                c.RA = 0x801AE438;
                DrawImages8x8(c, m);
                c.A1 = c.FP;
                c.A2 = 0x74;
                c.A0 = 0x80180000U;
                c.A0 = mem.ReadU32(c.A0 + 0x3CC);
                c.A3 = 0x1;
                c.RA = 0x801AE450;
                DrawImages8x8(c, m);
                c.S7 = c.S7 + 0x100;
                goto block_39;
                block_29:;
                c.A3 = 0x1;
                c.T2 = mem.ReadU32(c.SP + 0x30);
                c.A0 = 0x80180000U;
                c.A0 = mem.ReadU32(c.A0 + 0x3C8);
                // Status -3 path: one image from the pointer at 0x801803C8, at x 0x36 plus the
                // block offset.
                c.A1 = c.T2 + 0x36;
                c.RA = 0x801AE470;
                DrawImages8x8(c, m);
                c.S7 = c.S7 + 0x100;
                goto block_39;
                block_30:;
                c.V0 = 0x55550000U;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 |= 0x5556U;
                    // Multiply-high by 0x55555556 gives row = S2/3; column = S2 - 3*row, y = 0x90
                    // - 16*row and x = S7 + 24*column. For S2 = 7 this is row 2, column 1, y 0x70,
                    // and x 0x38 in block 0. Rows run from y 0x90 up to 0x50.
                    c.LO = (uint)((long)((int)(c.S2)) * (long)((int)c.V0));
                    c.HI = (uint)(((long)((int)(c.S2)) * (long)((int)c.V0)) >> 32);
                    c.V0 = c.S2 << 2;
                    c.V1 = unchecked((uint)((int)c.S2 >> 31));
                    c.T2 = mem.ReadU32(c.SP + 0x38);
                    c.A0 = 0x801C0000U;
                    // The column at 0x801BC3D8 counts across both blocks: column + 3*block, so
                    // block 1's columns are 3 to 5.
                    c.A0 = mem.ReadU32(c.A0 - 0x3C28);
                    c.V0 += c.T2;
                    c.S1 = mem.ReadU32(c.V0);
                    c.V0 = c.HI;
                    c.A1 = unchecked((uint)(c.V0 - c.V1));
                    c.V1 = c.A1 << 4;
                    c.V0 = 0x90;
                    c.S6 = c.V0 - c.V1;
                    c.V1 = c.A1 << 1;
                    c.V1 += c.A1;
                    c.V1 = c.S2 - c.V1;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 3;
                    c.S4 = c.V0 + c.S7;
                    c.V0 = c.S5 << 1;
                    c.V0 += c.S5;
                    c.V1 += c.V0;
                    // S3 (the ninth argument) is 0 on every path. S0 (the tenth) is 0x40 unless
                    // this cell is the selected one.
                    if (c.V1 != c.A0) {
                        c.S3 = 0x0;
                    } else {
                        c.S3 = 0x0;
                        c.T2 = mem.ReadU32(c.SP + 0x28);
                        c.V0 = 0x3;
                        // Mode 3 keeps 0x40 even for the selected column.
                        if (c.T2 == c.V0) {
                            c.S0 = 0x40;
                            goto block_35;
                        }
                        c.S0 = 0x40;
                        c.V0 = 0x801C0000U;
                        // The selected row is read from 0x801BC3DC; a different row keeps 0x40.
                        c.V0 = mem.ReadU32(c.V0 - 0x3C24);
                        if (c.A1 != c.V0) {
                            goto block_35;
                        }
                        // V0 is preloaded with -2 because block_36 compares S1 against it. Mode <=
                        // 0, or a nonzero word at 0x801BAF10, keeps 0x40.
                        if ((int)(c.T2) <= (int)(0x0)) {
                            c.V0 = 0xFFFFFFFE;
                            goto block_36;
                        }
                        c.V0 = 0xFFFFFFFE;
                        c.V0 = 0x801C0000U;
                        c.V0 = mem.ReadU32(c.V0 - 0x50F0);
                        if (c.V0 != 0x0) {
                            c.V0 = 0xFFFFFFFE;
                            goto block_36;
                        }
                        c.V0 = 0xFFFFFFFE;
                        // The low 4 bits of the counter at 0x8003C998 are used directly when bit
                        // 0x10 is set and inverted (15 - n) otherwise. S0 = n*8 + 0x80 therefore
                        // rises and falls between 0x80 and 0xF8 over 32 counts. For example, 0x13
                        // gives 0x98 and 0x03 gives 0xE0.
                        c.V1 = 0x80040000U;
                        c.V1 = mem.ReadU32(c.V1 - 0x3668);
                        c.V0 = c.V1 & 0x10;
                        if (c.V0 == 0x0) {
                            c.V0 = 0xF;
                        } else {
                            c.V0 = 0xF;
                            c.S0 = c.V1 & 0xF;
                            goto block_34;
                        }
                        c.V1 = c.V1 & 0xF;
                        c.S0 = c.V0 - c.V1;
                        block_34:;
                        c.V0 = c.S0 << 3;
                        c.S0 = c.V0 + 0x80;
                        goto block_35;
                    }
                    c.S0 = 0x40;
                    block_35:;
                    c.V0 = 0xFFFFFFFE;
                    block_36:;
                    // Codes -2 and -3 draw a 16x16 rectangle at (S4, S6) with extra words
                    // 0x90/0x80 and 0x80/0x80 respectively, followed by 0x200, 0xC, S3 and S0.
                    if (c.S1 != c.V0) {
                        c.V0 = 0xFFFFFFFD;
                    } else {
                        c.V0 = 0xFFFFFFFD;
                        c.A0 = c.S4;
                        c.A1 = c.S6;
                        c.A2 = 0x10;
                        c.A3 = 0x10;
                        c.V0 = 0x90;
                        c.T2 = 0x80;
                        mem.WriteU32(c.SP + 0x10, c.V0);
                        c.V0 = 0x200;
                        mem.WriteU32(c.SP + 0x18, c.V0);
                        c.V0 = 0xC;
                        mem.WriteU32(c.SP + 0x14, c.T2);
                        mem.WriteU32(c.SP + 0x1C, c.V0);
                        mem.WriteU32(c.SP + 0x20, c.S3);
                        mem.WriteU32(c.SP + 0x24, c.S0);
                        c.RA = 0x801AE5A4;
                        func_801B27A8(c, m);
                        // V0 is reset to -3 because the call may overwrite it before the next
                        // comparison.
                        c.V0 = 0xFFFFFFFD;
                    }
                    if (c.S1 == c.V0) {
                        c.A0 = c.S4;
                        c.A1 = c.S6;
                        c.A2 = 0x10;
                        c.A3 = 0x10;
                        c.T2 = 0x80;
                        mem.WriteU32(c.SP + 0x10, c.T2);
                        c.V0 = 0x200;
                        mem.WriteU32(c.SP + 0x18, c.V0);
                        c.V0 = 0xC;
                        mem.WriteU32(c.SP + 0x14, c.T2);
                        mem.WriteU32(c.SP + 0x1C, c.V0);
                        mem.WriteU32(c.SP + 0x20, c.S3);
                        mem.WriteU32(c.SP + 0x24, c.S0);
                        c.RA = 0x801AE5E8;
                        func_801B27A8(c, m);
                    }
                    // For codes of zero or above, the extra words are code*16, (the word at
                    // 0x801BAF08 mod 3)*16, code + 0x220 and 0x16. For code 5 and a word of 7,
                    // they are 0x50, 0x10, 0x225 and 0x16.
                    if ((int)(c.S1) < (int)(0x0)) {
                        c.S2 = c.S2 + 0x1;
                    } else {
                        c.S2 = c.S2 + 0x1;
                        c.V0 = 0x55550000U;
                        c.V0 |= 0x5556U;
                        c.A0 = c.S4;
                        c.T0 = 0x801C0000U;
                        c.T0 = mem.ReadU32(c.T0 - 0x50F8);
                        c.A1 = c.S6;
                        c.LO = (uint)((long)((int)c.T0) * (long)((int)c.V0));
                        c.HI = (uint)(((long)((int)c.T0) * (long)((int)c.V0)) >> 32);
                        c.A2 = 0x10;
                        c.A3 = 0x10;
                        mem.WriteU32(c.SP + 0x20, c.S3);
                        mem.WriteU32(c.SP + 0x24, c.S0);
                        c.V0 = c.S1 << 4;
                        mem.WriteU32(c.SP + 0x10, c.V0);
                        c.V0 = c.S1 + 0x220;
                        mem.WriteU32(c.SP + 0x18, c.V0);
                        c.V0 = 0x16;
                        mem.WriteU32(c.SP + 0x1C, c.V0);
                        c.V0 = unchecked((uint)((int)c.T0 >> 31));
                        c.V1 = c.HI;
                        c.V1 = c.V1 - c.V0;
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.T0 -= c.V0;
                        c.T0 <<= 4;
                        mem.WriteU32(c.SP + 0x14, c.T0);
                        c.RA = 0x801AE658;
                        func_801B27A8(c, m);
                    }
                    // Fifteen slots per block, indices 0 to 14.
                    c.V0 = (uint)(((int)c.S2 < 15) ? 1 : 0);
                    if (c.V0 == 0x0) {
                        break;
                    }
                    c.V0 = 0x55550000U;
                }
                c.V0 = 0x55550000U;
                c.S7 = c.S7 + 0x100;
                block_39:;
                // Advances every per-block value before checking the block count.
                c.T2 = mem.ReadU32(c.SP + 0x30);
                c.FP = c.FP + 0x100;
                c.T2 = c.T2 + 0x100;
                mem.WriteU32(c.SP + 0x30, c.T2);
                c.T2 = mem.ReadU32(c.SP + 0x38);
                c.S5 = c.S5 + 0x1;
                c.T2 = c.T2 + 0x3A8;
                mem.WriteU32(c.SP + 0x38, c.T2);
                c.T2 = mem.ReadU32(c.SP + 0x40);
                // Only blocks 0 and 1 are processed.
                c.V0 = (uint)(((int)c.S5 < 2) ? 1 : 0);
                c.T2 = c.T2 + 0x3A8;
                if (c.V0 == 0x0) {
                    break;
                }
                mem.WriteU32(c.SP + 0x40, c.T2);
            }
            // The SP+0x40 update skipped by the break is completed here.
            mem.WriteU32(c.SP + 0x40, c.T2);
            // Restores the callee-saved registers saved on entry and releases the frame.
            c.RA = mem.ReadU32(c.SP + 0x6C);
            c.FP = mem.ReadU32(c.SP + 0x68);
            c.S7 = mem.ReadU32(c.SP + 0x64);
            c.S6 = mem.ReadU32(c.SP + 0x60);
            c.S5 = mem.ReadU32(c.SP + 0x5C);
            c.S4 = mem.ReadU32(c.SP + 0x58);
            c.S3 = mem.ReadU32(c.SP + 0x54);
            c.S2 = mem.ReadU32(c.SP + 0x50);
            c.S1 = mem.ReadU32(c.SP + 0x4C);
            c.S0 = mem.ReadU32(c.SP + 0x48);
            c.SP += 112;
        }
        /// <summary>
        /// Reads a global slot number from 0x801BC3EC instead of its arguments and splits it by 15
        /// as in func_801ADF94. It draws a panel from a pointer stored in the 52-byte table, then
        /// the place name and numbers at fixed y 0x48, 0x68 and 0x70.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AE6D0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 64;
            c.V0 = 0x88880000U;
            mem.WriteU32(c.SP + 0x30, c.S2);
            c.S2 = 0x801C0000U;
            // S1 = number/15, S2 = number%15, and S0 = S1*0x3A8; for 17 this gives block 1, slot 2
            // and S0 = 0x3A8.
            c.S2 = mem.ReadU32(c.S2 - 0x3C14);
            c.V0 |= 0x8889U;
            c.LO = (uint)((long)((int)(c.S2)) * (long)((int)c.V0));
            c.HI = (uint)(((long)((int)(c.S2)) * (long)((int)c.V0)) >> 32);
            c.A0 = 0x12;
            c.A1 = 0x11;
            mem.WriteU32(c.SP + 0x3C, c.RA);
            mem.WriteU32(c.SP + 0x38, c.S4);
            mem.WriteU32(c.SP + 0x34, c.S3);
            mem.WriteU32(c.SP + 0x2C, c.S1);
            mem.WriteU32(c.SP + 0x28, c.S0);
            c.V0 = unchecked((uint)((int)c.S2 >> 31));
            c.S1 = c.HI;
            c.S1 += c.S2;
            c.S1 = unchecked((uint)((int)c.S1 >> 3));
            c.S1 -= c.V0;
            c.V0 = c.S1 << 4;
            c.V0 -= c.S1;
            c.S2 = c.S2 - c.V0;
            c.S0 = c.S1 << 3;
            c.S0 -= c.S1;
            c.S0 <<= 2;
            c.S0 += c.S1;
            c.S0 <<= 2;
            c.S0 += c.S1;
            c.S0 <<= 3;
            c.RA = 0x801AE748;
            // Called with 0x12 and 0x11 before the panel is drawn.
            func_801ACBE4(c, m);
            c.V0 = 0x55550000U;
            c.V0 |= 0x5556U;
            c.A1 = 0xA8;
            c.A3 = 0x30;
            c.S4 = 0x80;
            c.A2 = 0x801C0000U;
            // A2 = (the word at 0x801BAF08 mod 3) + 0x7F, via the 0x55555556 multiply-high; a word
            // of 8 gives 0x81.
            c.A2 = mem.ReadU32(c.A2 - 0x50F8);
            c.V1 = 0x801C0000U;
            c.V1 = mem.ReadU32(c.V1 - 0x5058);
            c.LO = (uint)((long)((int)(c.A2)) * (long)((int)c.V0));
            c.HI = (uint)(((long)((int)(c.A2)) * (long)((int)c.V0)) >> 32);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.At = 0x80080000U;
            c.At += c.V0;
            // Unlike func_801ADF94, which passes an entry's address, this loads the word stored at
            // the entry chosen by 0x801BAFA8. That word serves as the first argument and as the
            // base for the halfword write at +0x32.
            c.S3 = mem.ReadU32(c.At + 0x6FEC);
            c.V0 = 0x10;
            // Extra arguments for SetTexturedPrimRect_sel: 0x10, 0xB0 and 0x80.
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0xB0;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = unchecked((uint)((int)c.A2 >> 31));
            mem.WriteU32(c.SP + 0x18, c.S4);
            c.A0 = c.S3;
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.A2 = c.A2 - c.V0;
            c.A2 = c.A2 + 0x7F;
            c.RA = 0x801AE7C8;
            SetTexturedPrimRect_sel(c, m);
            c.A0 = 0x13;
            c.A1 = 0x0;
            // The halfword at offset 0x32 of that entry is cleared after the call.
            mem.WriteU16(c.S3 + 0x32, (ushort)0);
            c.RA = 0x801AE7D8;
            func_801ACBE4(c, m);
            c.A0 = 0x14;
            c.A1 = 0x0;
            c.RA = 0x801AE7E4;
            func_801ACBE4(c, m);
            // func_801ACFBC gets block, slot and 0xA, and the place name is printed at y 0x48.
            c.A0 = c.S1;
            c.A1 = c.S2;
            c.A2 = 0xA;
            c.RA = 0x801AE7F4;
            func_801ACFBC(c, m);
            c.A0 = c.S1;
            c.A1 = c.S2;
            c.A2 = 0x48;
            c.RA = 0x801AE804;
            PrintFileSelectPlaceName(c, m);
            c.A1 = 0x94;
            c.A2 = 0x68;
            c.S1 = 0x801C0000U;
            c.S1 -= 0x3720;
            // S2 becomes slot*4, indexing each 15-word array; S1 holds the base 0x801BC8E0.
            c.S2 = c.S2 << 2;
            c.V0 = c.S1 + 0x12C;
            c.V0 = c.S0 + c.V0;
            c.V0 = c.S2 + c.V0;
            c.A0 = mem.ReadU32(c.V0);
            c.A3 = 0x1;
            c.RA = 0x801AE830;
            func_801B2BD4(c, m);
            c.A1 = 0xC8;
            c.A2 = 0x68;
            c.V0 = c.S1 + 0x1E0;
            c.V0 = c.S0 + c.V0;
            c.V0 = c.S2 + c.V0;
            c.A0 = mem.ReadU32(c.V0);
            c.A3 = 0x1;
            c.RA = 0x801AE850;
            func_801B2BD4(c, m);
            c.A1 = 0xE0;
            c.A2 = 0x68;
            c.V0 = c.S1 + 0x258;
            c.V0 = c.S0 + c.V0;
            c.V0 = c.S2 + c.V0;
            c.A0 = mem.ReadU32(c.V0);
            c.A3 = 0x1;
            c.RA = 0x801AE870;
            func_801B2C70(c, m);
            c.A1 = 0xF8;
            c.A2 = 0x68;
            c.V0 = c.S1 + 0x21C;
            c.V0 = c.S0 + c.V0;
            c.V0 = c.S2 + c.V0;
            c.A0 = mem.ReadU32(c.V0);
            c.A3 = 0x1;
            c.RA = 0x801AE890;
            func_801B2C70(c, m);
            c.A1 = 0xB4;
            c.A2 = 0x70;
            c.V0 = c.S1 + 0x168;
            c.V0 = c.S0 + c.V0;
            c.V0 = c.S2 + c.V0;
            c.A0 = mem.ReadU32(c.V0);
            c.A3 = 0x1;
            c.RA = 0x801AE8B0;
            func_801B2BD4(c, m);
            // Same value*1000/942 and split by 10 as in func_801ADF94; here S0 ends as the
            // remainder drawn at x 0xF8.
            c.V1 = 0x11640000U;
            c.S1 = c.S1 + 0x1A4;
            c.S0 = c.S0 + c.S1;
            c.S2 = c.S2 + c.S0;
            c.S2 = mem.ReadU32(c.S2);
            c.V1 |= 0x8D51U;
            c.V0 = c.S2 << 5;
            c.V0 -= c.S2;
            c.V0 <<= 2;
            c.V0 += c.S2;
            c.V0 <<= 3;
            c.LO = (uint)((long)((int)(c.V0)) * (long)((int)c.V1));
            c.HI = (uint)(((long)((int)(c.V0)) * (long)((int)c.V1)) >> 32);
            c.A0 = 0x66660000U;
            c.A0 |= 0x6667U;
            c.V0 = unchecked((uint)((int)c.V0 >> 31));
            c.V1 = c.HI;
            c.V1 = unchecked((uint)((int)c.V1 >> 6));
            c.S2 = c.V1 - c.V0;
            c.LO = (uint)((long)((int)c.S2) * (long)((int)c.A0));
            c.HI = (uint)(((long)((int)c.S2) * (long)((int)c.A0)) >> 32);
            c.A1 = 0xE8;
            c.A2 = 0x70;
            c.A3 = 0x1;
            c.V1 = unchecked((uint)((int)c.S2 >> 31));
            c.V0 = c.HI;
            c.V0 = unchecked((uint)((int)c.V0 >> 2));
            c.S0 = c.V0 - c.V1;
            c.A0 = c.S0;
            c.V0 = c.A0 << 2;
            c.V0 += c.A0;
            c.V0 <<= 1;
            c.S0 = c.S2 - c.V0;
            c.RA = 0x801AE930;
            func_801B2BD4(c, m);
            // Same func_801B27A8 call as in func_801ADF94, here at fixed y 0x74.
            c.A0 = 0xF0;
            c.A1 = 0x74;
            c.A2 = 0x8;
            c.A3 = 0x4;
            c.V0 = 0xE0;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x8C;
            mem.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x200;
            mem.WriteU32(c.SP + 0x18, c.V0);
            c.V0 = 0xC;
            mem.WriteU32(c.SP + 0x1C, c.V0);
            c.V0 = 0x1;
            mem.WriteU32(c.SP + 0x20, c.V0);
            mem.WriteU32(c.SP + 0x24, c.S4);
            c.RA = 0x801AE970;
            func_801B27A8(c, m);
            c.A0 = c.S0;
            c.A1 = 0xF8;
            c.A2 = 0x70;
            c.A3 = 0x1;
            c.RA = 0x801AE984;
            func_801B2BD4(c, m);
            // Restores the saved registers and releases the 64-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.S4 = mem.ReadU32(c.SP + 0x38);
            c.S3 = mem.ReadU32(c.SP + 0x34);
            c.S2 = mem.ReadU32(c.SP + 0x30);
            c.S1 = mem.ReadU32(c.SP + 0x2C);
            c.S0 = mem.ReadU32(c.SP + 0x28);
            c.SP += 64;
        }
    }
}
