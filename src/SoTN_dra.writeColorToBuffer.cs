/*
 * Edits a packed image of 4 bits per pixel, two pixels per byte, both in main memory and in video
 * memory, one tile at a time. writeColorToBuffer and readColorFromBuffer address single pixels in
 * a small scratch buffer with 4-byte rows. The two copy routines move a tile between that buffer
 * and the image at a fixed base address. The blueprint routines fill the buffer, recolour it and
 * copy it back. The other routines read a 2x5 rectangle from video memory with StoreImage, wait
 * for it with DrawSync, patch pixels and upload the rectangle again with LoadTPage. Arguments and
 * results travel in CpuContext registers, so a caller reloads any argument register that a callee
 * overwrites.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Stores the colour in A3 at pixel (A1, A2) of the buffer at A0. The byte offset is A1/2 +
        /// A2*4, and the low bit of A1 picks the nibble: low for even x, high for odd x. Example:
        /// x=3, y=2 gives offset 1 + 8 = 9 and the high nibble. The other nibble is kept by
        /// masking, the colour is added in, and the sum is truncated to a byte. A2 is always
        /// overwritten, and A0 is overwritten for odd x.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeColorToBuffer(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            // A1>>31 is a logical shift that gives 1 only for negative x. Adding it before the
            // arithmetic shift makes the halving round toward zero, e.g. x=-3 gives (-3+1)>>1 = -1
            // rather than -2.
            c.V0 = c.A1 >> 31;
            c.V0 = c.A1 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.A2 = c.A2 << 2;
            c.A1 = c.A1 & 1;
            // Odd x falls through to the high-nibble write after the if; even x finishes inside
            // the else.
            if (c.A1 != 0) {
                c.V0 = c.V0 + c.A2;
            } else {
                c.V0 = c.V0 + c.A2;
                c.V1 = c.A0 + c.V0;
                c.V0 = ram.ReadU8(c.V1);
                // Keeps the odd pixel in the high nibble and adds the new colour into the cleared
                // low nibble.
                c.V0 = c.V0 & 240;
                c.V0 = c.V0 + c.A3;
                ram.WriteU8(c.V1, (byte)c.V0);
                return;
            }
            c.V0 = c.A0 + c.V0;
            c.V1 = ram.ReadU8(c.V0);
            // Building the high nibble reuses A0, so the buffer pointer is gone once this call
            // returns.
            c.A0 = c.A3 << 4;
            c.V1 = c.V1 & 15;
            c.V1 = c.V1 + c.A0;
            ram.WriteU8(c.V0, (byte)c.V1);
        }
        /// <summary>
        /// Returns in V0 the 4-bit colour at pixel (A1, A2) of the buffer at A0. It uses the same
        /// offset as writeColorToBuffer (A1/2 rounded toward zero, plus A2*4), so a value written
        /// there reads back unchanged. Even x reads the low nibble, odd x the high nibble. A2 is
        /// left scaled on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void readColorFromBuffer(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.V0 = c.A1 >> 31;
            c.V0 = c.A1 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.A2 = c.A2 << 2;
            c.A1 = c.A1 & 1;
            if (c.A1 == 0) {
                c.V0 = c.V0 + c.A2;
            } else {
                c.V0 = c.V0 + c.A2;
                c.V0 = c.A0 + c.V0;
                c.V0 = ram.ReadU8(c.V0);
                // Odd x: the high nibble is shifted down, e.g. byte 167 yields 10.
                c.V0 = c.V0 >> 4;
                return;
            }
            c.V0 = c.A0 + c.V0;
            c.V0 = ram.ReadU8(c.V0);
            // Even x: the low nibble, e.g. byte 167 yields 7.
            c.V0 = c.V0 & 15;
        }
        /// <summary>
        /// Copies a tile of the image into a 20-byte buffer at A2, as five rows of four bytes each,
        /// starting at a fixed base plus A0*2 + A1*512. An image row is 128 bytes, so one tile step
        /// is four pixels across and, with 512 = 4 rows, four rows down. Each copied block is 8
        /// pixels by 5 rows, so neighbouring tiles share edge pixels. Example: tile (3, 2) starts
        /// at base + 6 + 1024.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void copyMapTileColorsToBuffer(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.V0 = 2149449728u;
            c.A0 = c.A0 << 1;
            c.V0 = c.A0 + c.V0;
            c.A3 = 0;
            c.A1 = c.A1 << 9;
            c.T1 = c.V0 + c.A1;
            // Outer loop over five rows: T1 is the source row start and A3*4 is the destination
            // row offset.
            do {
                // Every loop in these routines polls interrupts once per iteration.
                Interrupts.Poll(c, ram);
                c.A0 = 0;
                c.T0 = c.A3 << 2;
                c.A1 = c.T1;
                do {
                    Interrupts.Poll(c, ram);
                    c.V0 = ram.ReadU8(c.A1);
                    c.V1 = c.T0 + c.A0;
                    c.A0 = c.A0 + 1;
                    c.V1 = c.A2 + c.V1;
                    ram.WriteU8(c.V1, (byte)c.V0);
                    // Leaves after the fourth byte; A1 is reset from T1 at the next row, so its
                    // advance only matters within a row.
                    c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.A1 + 1;
                } while (true);
                c.A1 = c.A1 + 1;
                c.A3 = c.A3 + 1;
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                // The next source row is 128 bytes further on; the buffer side moves 4 bytes
                // through A3.
                c.T1 = c.T1 + 128;
            } while (true);
            c.T1 = c.T1 + 128;
        }
        /// <summary>
        /// Reverse of copyMapTileColorsToBuffer with the same address arithmetic: writes the five
        /// 4-byte rows of the buffer at A2 back to the tile at base + A0*2 + A1*512. After a
        /// matching copy-in, only the pixels edited in the buffer change in the image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void copyBufferToMapTile(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.V0 = 2149449728u;
            c.A0 = c.A0 << 1;
            c.V0 = c.A0 + c.V0;
            c.A3 = 0;
            c.A1 = c.A1 << 9;
            c.T0 = c.V0 + c.A1;
            do {
                Interrupts.Poll(c, ram);
                c.V1 = 0;
                c.A1 = c.A3 << 2;
                c.A0 = c.T0;
                do {
                    Interrupts.Poll(c, ram);
                    // The source byte is buffer[A3*4 + V1]; A0 walks along the destination row.
                    c.V0 = c.A1 + c.V1;
                    c.V0 = c.A2 + c.V0;
                    c.V0 = ram.ReadU8(c.V0);
                    c.V1 = c.V1 + 1;
                    ram.WriteU8(c.A0, (byte)c.V0);
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.A0 + 1;
                } while (true);
                c.A0 = c.A0 + 1;
                c.A3 = c.A3 + 1;
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.T0 = c.T0 + 128;
            } while (true);
            c.T0 = c.T0 + 128;
        }
        /// <summary>
        /// Clears tile (A0, A1). It copies the tile into a stack buffer, writes colour 0 to columns
        /// 0..4 of rows 0..3, then copies the buffer back. Row 4, which is row 0 of the tile below,
        /// and columns 5..7 keep their colours. S0 to S3 and RA are saved in the 64-byte frame and
        /// restored at the end; S2 and S3 keep the tile coordinates across the calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void resetMapTileOnCastleBlueprint(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 64;
            ram.WriteU32(c.SP + 48, c.S2);
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 52, c.S3);
            c.S3 = c.A1;
            // The scratch buffer spans SP+16 to SP+35, just below the saved registers at SP+40.
            c.A2 = c.SP + 16;
            ram.WriteU32(c.SP + 56, c.RA);
            ram.WriteU32(c.SP + 44, c.S1);
            ram.WriteU32(c.SP + 40, c.S0);
            c.RA = 0x800F18EC;
            copyMapTileColorsToBuffer(c, ram);
            c.S1 = 0;
            do {
                Interrupts.Poll(c, ram);
                c.S0 = 0;
                // A0 is set before every write because writeColorToBuffer overwrites it for odd
                // columns.
                c.A0 = c.SP + 16;
                do {
                    Interrupts.Poll(c, ram);
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.A3 = 0;
                    c.RA = 0x800F1908;
                    writeColorToBuffer(c, ram);
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.SP + 16;
                } while (true);
                c.A0 = c.SP + 16;
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S2;
            } while (true);
            // Flushes the buffer back to the same tile held in S2 and S3.
            c.A0 = c.S2;
            c.A1 = c.S3;
            c.A2 = c.SP + 16;
            c.RA = 0x800F1934;
            copyBufferToMapTile(c, ram);
            c.RA = ram.ReadU32(c.SP + 56);
            c.S3 = ram.ReadU32(c.SP + 52);
            c.S2 = ram.ReadU32(c.SP + 48);
            c.S1 = ram.ReadU32(c.SP + 44);
            c.S0 = ram.ReadU32(c.SP + 40);
            c.SP = c.SP + 64;
        }
        /// <summary>
        /// Writes a pattern chosen by A2 into columns 0..4 of rows 0..3 of tile (A0, A1), using the
        /// same copy-in, edit, copy-back steps as resetMapTileOnCastleBlueprint. A2 = 2 sets all
        /// five columns to colour 1. A2 = 1 sets columns 1..3 to 1 and columns 0 and 4 to 0. Any
        /// other value sets columns 0..3 to 1 and column 4 to 0. Row 4 is left alone. S2, S3 and S4
        /// hold the mode and the coordinates across the calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void paintMapTileOnCastleBlueprint(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 64;
            ram.WriteU32(c.SP + 52, c.S3);
            c.S3 = c.A0;
            ram.WriteU32(c.SP + 56, c.S4);
            c.S4 = c.A1;
            ram.WriteU32(c.SP + 48, c.S2);
            c.S2 = c.A2;
            c.A2 = c.SP + 16;
            ram.WriteU32(c.SP + 60, c.RA);
            ram.WriteU32(c.SP + 44, c.S1);
            ram.WriteU32(c.SP + 40, c.S0);
            c.RA = 0x800F1984;
            copyMapTileColorsToBuffer(c, ram);
            c.S1 = 0;
            do {
                Interrupts.Poll(c, ram);
                c.S0 = 0;
                c.V0 = 1;
                do {
                    Interrupts.Poll(c, ram);
                    // Mode 1 clears the left column.
                    if (c.S2 == c.V0 && c.S0 == 0) {
                        c.V0 = 2;
                        c.A0 = c.SP + 16;
                        c.A1 = 0;
                        c.A2 = c.S1;
                        c.A3 = 0;
                    } else {
                        c.V0 = 2;
                        // Mode 2 fills every column with colour 1.
                        if (c.S2 == c.V0) {
                            c.V0 = 4;
                            c.A0 = c.SP + 16;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.A3 = 1;
                        } else {
                            c.V0 = 4;
                            c.A0 = c.SP + 16;
                            // Other modes, and mode 1 for columns 1..4, write colour 1 except in
                            // column 4, which is cleared.
                            if (c.S0 != c.V0) {
                                c.A1 = c.S0;
                                c.A2 = c.S1;
                                c.A3 = 1;
                            } else {
                                c.A1 = 4;
                                c.A2 = c.S1;
                                c.A3 = 0;
                            }
                        }
                    }
                    // S0 is advanced before the call, but A1 already holds the current column.
                    c.S0 = c.S0 + 1;
                    c.RA = 0x800F19F0;
                    writeColorToBuffer(c, ram);
                    c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 1;
                } while (true);
                c.V0 = 1;
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S3;
            } while (true);
            c.A0 = c.S3;
            c.A1 = c.S4;
            c.A2 = c.SP + 16;
            c.RA = 0x800F1A18;
            copyBufferToMapTile(c, ram);
            c.RA = ram.ReadU32(c.SP + 60);
            c.S4 = ram.ReadU32(c.SP + 56);
            c.S3 = ram.ReadU32(c.SP + 52);
            c.S2 = ram.ReadU32(c.SP + 48);
            c.S1 = ram.ReadU32(c.SP + 44);
            c.S0 = ram.ReadU32(c.SP + 40);
            c.SP = c.SP + 64;
        }
        /// <summary>
        /// Works on one fixed set of six tiles. With A0 nonzero, each tile is painted: (14, 43)
        /// with mode 0, (16, 43) with mode 1, and (43, 42), (44, 42), (45, 42), (48, 42) with mode
        /// 2. With A0 zero, the same six tiles are cleared instead. Only RA needs saving, since
        /// every argument is a constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void repaintMapTilesOnCastleBlueprint(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 24;
            if (c.A0 != 0) {
                ram.WriteU32(c.SP + 16, c.RA);
                c.A0 = 14;
                c.A1 = 43;
                c.A2 = 0;
                c.RA = 0x800F1AA8;
                paintMapTileOnCastleBlueprint(c, ram);
                
                c.A0 = 16;
                c.A1 = 43;
                c.A2 = 1;
                c.RA = 0x800F1AB8;
                paintMapTileOnCastleBlueprint(c, ram);
                
                c.A0 = 43;
                c.A1 = 42;
                c.A2 = 2;
                c.RA = 0x800F1AC8;
                paintMapTileOnCastleBlueprint(c, ram);
                
                c.A0 = 44;
                c.A1 = 42;
                c.A2 = 2;
                c.RA = 0x800F1AD8;
                paintMapTileOnCastleBlueprint(c, ram);
                
                c.A0 = 45;
                c.A1 = 42;
                c.A2 = 2;
                c.RA = 0x800F1AE8;
                paintMapTileOnCastleBlueprint(c, ram);
                
                c.A0 = 48;
                c.A1 = 42;
                c.A2 = 2;
                c.RA = 0x800F1AF8;
                paintMapTileOnCastleBlueprint(c, ram);
            } else {
                ram.WriteU32(c.SP + 16, c.RA);
                c.A0 = 14;
                c.A1 = 43;
                c.RA = 0x800F1A54;
                resetMapTileOnCastleBlueprint(c, ram);
                c.A0 = 16;
                c.A1 = 43;
                c.RA = 0x800F1A60;
                resetMapTileOnCastleBlueprint(c, ram);
                c.A0 = 43;
                c.A1 = 42;
                c.RA = 0x800F1A6C;
                resetMapTileOnCastleBlueprint(c, ram);
                c.A0 = 44;
                c.A1 = 42;
                c.RA = 0x800F1A78;
                resetMapTileOnCastleBlueprint(c, ram);
                c.A0 = 45;
                c.A1 = 42;
                c.RA = 0x800F1A84;
                resetMapTileOnCastleBlueprint(c, ram);
                c.A0 = 48;
                c.A1 = 42;
                c.RA = 0x800F1A90;
                resetMapTileOnCastleBlueprint(c, ram);
            }
            c.RA = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Merges tile (A0, A1) of the image in main memory into its picture in video memory. A 2x5
        /// rectangle in 16-bit units, which is 8x5 pixels at 4 bits, is read from (x+832, y*4+256)
        /// into SP+40. The tile is copied from main memory into SP+64. Pixels of the first buffer
        /// are then updated from the second over a 5x5 grid, in a way chosen by A2. The result is
        /// uploaded to the same rectangle with LoadTPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F1B08(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.V0 = 2148073472u;
            c.V0 = ram.ReadU32(c.V0 + 29856);
            c.SP = c.SP - 120;
            ram.WriteU32(c.SP + 100, c.S3);
            c.S3 = c.A0;
            ram.WriteU32(c.SP + 104, c.S4);
            c.S4 = c.A1;
            ram.WriteU32(c.SP + 108, c.S5);
            c.S5 = c.A2;
            ram.WriteU32(c.SP + 112, c.RA);
            ram.WriteU32(c.SP + 96, c.S2);
            ram.WriteU32(c.SP + 92, c.S1);
            // When bit 5 (value 32) of the word read above is set, both coordinates are mirrored
            // within 0..63, e.g. tile (10, 20) becomes (53, 43). Both the video and the
            // main-memory addresses below use the mirrored values.
            c.V0 = c.V0 & 32;
            if (c.V0 == 0) {
                ram.WriteU32(c.SP + 88, c.S0);
            } else {
                ram.WriteU32(c.SP + 88, c.S0);
                c.V0 = 63;
                c.S3 = c.V0 - c.S3;
                c.S4 = c.V0 - c.S4;
            }
            // The rectangle for StoreImage sits at SP+32 as four halfwords: x, y, width 2, height
            // 5. The 2*2*5 = 20 bytes it reads land at SP+40.
            c.A0 = c.SP + 32;
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.V0 = c.S3 + 832;
            ram.WriteU16(c.SP + 32, (ushort)c.V0);
            c.V0 = c.S4 << 2;
            c.V0 = c.V0 + 256;
            ram.WriteU16(c.SP + 34, (ushort)c.V0);
            c.V0 = 2;
            ram.WriteU16(c.SP + 36, (ushort)c.V0);
            c.V0 = 5;
            ram.WriteU16(c.SP + 38, (ushort)c.V0);
            c.RA = 0x800F1B84;
            SoTN_main.StoreImage(c, ram);
            c.A0 = 0;
            c.RA = 0x800F1B8C;
            // DrawSync(0) waits for the transfer to finish before the buffer at SP+40 is read.
            SoTN_main.DrawSync(c, ram);
            // Copies the tile from main memory into SP+64, with the addressing of
            // copyMapTileColorsToBuffer.
            c.V0 = 2149449728u;
            c.V1 = c.S3 << 1;
            c.V0 = c.V1 + c.V0;
            c.S1 = 0;
            c.A3 = c.SP + 64;
            c.V1 = c.S4 << 9;
            c.A2 = c.V0 + c.V1;
            do {
                Interrupts.Poll(c, ram);
                c.S0 = 0;
                c.A1 = c.S1 << 2;
                c.A0 = c.A2;
                do {
                    Interrupts.Poll(c, ram);
                    c.V0 = ram.ReadU8(c.A0);
                    c.V1 = c.A1 + c.S0;
                    c.S0 = c.S0 + 1;
                    c.V1 = c.A3 + c.V1;
                    ram.WriteU8(c.V1, (byte)c.V0);
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.A0 + 1;
                } while (true);
                c.A0 = c.A0 + 1;
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 128;
            } while (true);
            c.A2 = c.A2 + 128;
            c.S1 = 0;
            // Nonzero A2: only pixels that are 0 in the video copy change. They become 3 where the
            // main-memory pixel is set and 13 where it is 0.
            if (c.S5 != 0) {
                do {
                    Interrupts.Poll(c, ram);
                    c.S0 = 0;
                    c.A0 = c.S2;
                    do {
                        Interrupts.Poll(c, ram);
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x800F1CA4;
                        readColorFromBuffer(c, ram);
                        // A0 is pointed at the main-memory copy for the second read.
                        c.A0 = c.SP + 64;
                        if (c.V0 == 0) {
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x800F1CB8;
                            readColorFromBuffer(c, ram);
                            c.A0 = c.S2;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            if (c.V0 != 0) {
                                c.A3 = 3;
                            } else {
                                c.A3 = 13;
                            }
                            c.RA = 0x800F1CE4;
                            writeColorToBuffer(c, ram);
                        }
                        c.S0 = c.S0 + 1;
                        c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A0 = c.S2;
                    } while (true);
                    c.A0 = c.S2;
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = 0;
                } while (true);
            } else {
                do {
                    Interrupts.Poll(c, ram);
                    c.S0 = 0;
                    c.A0 = c.S2;
                    do {
                        Interrupts.Poll(c, ram);
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x800F1C00;
                        readColorFromBuffer(c, ram);
                        c.A3 = c.V0;
                        c.A0 = c.SP + 64;
                        if (c.A3 != 0) {
                            c.V0 = 13;
                        }
                        // Zero A2: pixels that are 0, 3 or 13 in the video copy take the
                        // main-memory colour, with 2 written as 1 and 0 written as 14. Any other
                        // colour already there is kept.
                        if (c.A3 == 0 || c.A3 == 3 || c.A3 == 13) {
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x800F1C2C;
                            readColorFromBuffer(c, ram);
                            c.A3 = c.V0;
                            c.V0 = 2;
                            if (c.A3 == c.V0) {
                                c.A3 = 1;
                            }
                            c.A0 = c.S2;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            if (c.A3 == 0) {
                                c.A3 = 14;
                            }
                            c.RA = 0x800F1C68;
                            writeColorToBuffer(c, ram);
                        }
                        c.S0 = c.S0 + 1;
                        c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A0 = c.S2;
                    } while (true);
                    c.A0 = c.S2;
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = 0;
                } while (true);
            }
            // LoadTPage(buffer, 0, 0, x, y, 8, 5): the arguments after the fourth go on the stack
            // at SP+16, SP+20 and SP+24. Mode 0 is 4-bit, so a width of 8 pixels matches the
            // 2-unit rectangle read earlier.
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = c.S3 + 832;
            c.V0 = c.S4 << 2;
            c.V0 = c.V0 + 256;
            ram.WriteU32(c.SP + 16, c.V0);
            c.V0 = 8;
            ram.WriteU32(c.SP + 20, c.V0);
            c.V0 = 5;
            ram.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x800F1D2C;
            SoTN_main.LoadTPage(c, ram);
            c.RA = ram.ReadU32(c.SP + 112);
            c.S5 = ram.ReadU32(c.SP + 108);
            c.S4 = ram.ReadU32(c.SP + 104);
            c.S3 = ram.ReadU32(c.SP + 100);
            c.S2 = ram.ReadU32(c.SP + 96);
            c.S1 = ram.ReadU32(c.SP + 92);
            c.S0 = ram.ReadU32(c.SP + 88);
            c.SP = c.SP + 120;
        }
        /// <summary>
        /// Patches one edge pixel of a tile directly in video memory. The 8x5-pixel block at
        /// (A0+832, A1*4+256) is read into SP+40. For direction A2 = 1, 2, 3 or 4, the colour one
        /// step in from the middle of row 0, column 0, row 4 or column 4 is copied onto that edge
        /// pixel. The block is then uploaded with LoadTPage. Any other A2 writes the block back
        /// unchanged. The coordinates are used as given, without mirroring.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawSecretPassageOnMap(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 88;
            ram.WriteU32(c.SP + 68, c.S1);
            c.S1 = c.A2;
            ram.WriteU32(c.SP + 76, c.S3);
            c.S3 = c.A0 + 832;
            c.A0 = c.SP + 32;
            ram.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.SP + 40;
            c.V0 = c.A1 << 2;
            c.A1 = c.S0;
            ram.WriteU32(c.SP + 72, c.S2);
            c.S2 = c.V0 + 256;
            c.V0 = 2;
            ram.WriteU16(c.SP + 36, (ushort)c.V0);
            c.V0 = 5;
            ram.WriteU32(c.SP + 80, c.RA);
            ram.WriteU16(c.SP + 32, (ushort)c.S3);
            ram.WriteU16(c.SP + 34, (ushort)c.S2);
            ram.WriteU16(c.SP + 38, (ushort)c.V0);
            c.RA = 0x800F1DA4;
            SoTN_main.StoreImage(c, ram);
            c.A0 = 0;
            c.RA = 0x800F1DAC;
            SoTN_main.DrawSync(c, ram);
            c.V0 = 1;
            // Direction 1 copies pixel (2,1) to (2,0); the colour read in V0 becomes the colour
            // written.
            if (c.S1 == c.V0) {
                c.A0 = c.S0;
                c.A1 = 2;
                c.A2 = 1;
                c.RA = 0x800F1DC8;
                readColorFromBuffer(c, ram);
                c.A0 = c.S0;
                c.A1 = 2;
                c.A2 = 0;
                c.A3 = c.V0;
                c.RA = 0x800F1DDC;
                writeColorToBuffer(c, ram);
            }
            c.V0 = 2;
            // Direction 2 copies (1,2) to (0,2).
            if (c.S1 == c.V0) {
                c.A0 = c.S0;
                c.A1 = 1;
                c.A2 = 2;
                c.RA = 0x800F1DF8;
                readColorFromBuffer(c, ram);
                c.A0 = c.S0;
                c.A1 = 0;
                c.A2 = 2;
                c.A3 = c.V0;
                c.RA = 0x800F1E0C;
                writeColorToBuffer(c, ram);
            }
            c.V0 = 3;
            // Direction 3 copies (2,3) to (2,4).
            if (c.S1 == c.V0) {
                c.A0 = c.S0;
                c.A1 = 2;
                c.A2 = 3;
                c.RA = 0x800F1E28;
                readColorFromBuffer(c, ram);
                c.A0 = c.S0;
                c.A1 = 2;
                c.A2 = 4;
                c.A3 = c.V0;
                c.RA = 0x800F1E3C;
                writeColorToBuffer(c, ram);
            }
            c.V0 = 4;
            // Direction 4 copies (3,2) to (4,2).
            if (c.S1 == c.V0) {
                c.A0 = c.S0;
                c.A1 = 3;
                c.A2 = 2;
                c.RA = 0x800F1E54;
                readColorFromBuffer(c, ram);
                c.A0 = c.S0;
                c.A1 = 4;
                c.A2 = 2;
                c.A3 = c.V0;
                c.RA = 0x800F1E68;
                writeColorToBuffer(c, ram);
            }
            // S3 and S2 still hold the rectangle's x and y, so the upload goes where the block was
            // read from.
            c.A0 = c.S0;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = c.S3;
            c.V0 = 8;
            ram.WriteU32(c.SP + 20, c.V0);
            c.V0 = 5;
            ram.WriteU32(c.SP + 16, c.S2);
            ram.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x800F1E90;
            SoTN_main.LoadTPage(c, ram);
            c.RA = ram.ReadU32(c.SP + 80);
            c.S3 = ram.ReadU32(c.SP + 76);
            c.S2 = ram.ReadU32(c.SP + 72);
            c.S1 = ram.ReadU32(c.SP + 68);
            c.S0 = ram.ReadU32(c.SP + 64);
            c.SP = c.SP + 88;
        }
        /// <summary>
        /// Walks a table of 5-byte entries (x, y, direction, key, second key) that ends at an entry
        /// whose first byte is 0, calling DrawSecretPassageOnMap for each entry that matches. The
        /// fifth byte is used as the key when bit 5 of the flag word is set, the fourth otherwise,
        /// and a key of 255 is never drawn. With A2 exactly 65535, an entry must match the
        /// (possibly mirrored) A0 and A1 and have a nonzero byte for its key in a flag array. Any
        /// other A2 matches every entry whose key equals A2, whatever its position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RevealSecretPassageOnMap(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.V0 = 2148073472u;
            c.V0 = ram.ReadU32(c.V0 + 29856);
            c.SP = c.SP - 40;
            ram.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            ram.WriteU32(c.SP + 28, c.S3);
            c.S3 = c.A2;
            ram.WriteU32(c.SP + 32, c.RA);
            c.V0 = c.V0 & 32;
            if (c.V0 == 0) {
                ram.WriteU32(c.SP + 16, c.S0);
            } else {
                ram.WriteU32(c.SP + 16, c.S0);
                c.V0 = 63;
                c.S1 = c.V0 - c.S1;
                c.S2 = c.V0 - c.S2;
            }
            // S0 walks the entries and passes all five bytes before any test, so each continue
            // starts on the next entry.
            c.S0 = 2148139008u;
            c.S0 = c.S0 + 11200;
            do {
                Interrupts.Poll(c, ram);
                c.V0 = ram.ReadU8(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = ram.ReadU8(c.S0);
                c.S0 = c.S0 + 1;
                c.A1 = ram.ReadU8(c.S0);
                c.S0 = c.S0 + 1;
                c.A2 = ram.ReadU8(c.S0);
                c.S0 = c.S0 + 1;
                c.V1 = ram.ReadU8(c.S0);
                c.S0 = c.S0 + 1;
                c.A3 = ram.ReadU8(c.S0);
                c.V0 = 2148073472u;
                c.V0 = ram.ReadU32(c.V0 + 29856);
                c.V0 = c.V0 & 32;
                // The flag word is read again for each entry.
                if (c.V0 == 0) {
                    c.S0 = c.S0 + 1;
                } else {
                    c.S0 = c.S0 + 1;
                    c.V1 = c.A3;
                }
                c.V0 = 255;
                if (c.V1 != c.V0) {
                    c.V0 = 65535;
                    // The comparison is on the full 32-bit value, so -1 sign-extended is not 65535
                    // and falls into the key test.
                    if (c.S3 != c.V0) {
                        if (c.S3 != c.V1) {
                            continue;
                        }
                    } else {
                        if (c.A0 != c.S1) {
                            continue;
                        }
                        if (c.A1 != c.S2) {
                            continue;
                        }
                        // The byte at a fixed base, plus the key, minus 16916; zero skips the
                        // entry.
                        c.At = 2147745792u;
                        c.At = c.At + c.V1;
                        c.V0 = ram.ReadU8(c.At - 16916);
                        if (c.V0 == 0) {
                            continue;
                        }
                    }
                    c.RA = 0x800F1F9C;
                    // A0, A1 and A2 still hold the entry's x, y and direction, which are exactly
                    // the arguments DrawSecretPassageOnMap takes.
                    DrawSecretPassageOnMap(c, ram);
                } else {
                    c.V0 = 65535;
                }
            } while (true);
            c.RA = ram.ReadU32(c.SP + 32);
            c.S3 = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Builds coordinates from two 32-bit words and passes them to RevealSecretPassageOnMap,
        /// with the caller's A0 moved into A2 as the filter. Each word is shifted right
        /// arithmetically by 8, dropping its low byte and keeping its sign, and a second word is
        /// added. Example: 6656 &gt;&gt; 8 = 26, and adding 5 gives 31. Mirroring is left to
        /// RevealSecretPassageOnMap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RevealSecretPassageAtPlayerPositionOnMap(CpuContext c, IMemory m) {
            PSMemory ram = (PSMemory)m;
            c.A2 = c.A0;
            c.A0 = 2148073472u;
            c.A0 = ram.ReadU32(c.A0 + 29680);
            c.A1 = 2148073472u;
            c.A1 = ram.ReadU32(c.A1 + 29684);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 12464);
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU32(c.V1 + 12468);
            c.SP = c.SP - 24;
            ram.WriteU32(c.SP + 16, c.RA);
            c.A0 = (uint)((int)c.A0 >> 8);
            c.A1 = (uint)((int)c.A1 >> 8);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.RA = 0x800F2004;
            RevealSecretPassageOnMap(c, ram);
            c.RA = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
