/*
 * Draws zero-terminated byte strings into a scratch buffer in emulated memory and uploads them
 * through SoTN_main.LoadTPage. A per-slot table makes sure a slot is redrawn only when the string
 * pointer given for it changes. The word at 0x80190000-0x5030 is a shared write cursor: the
 * clearing and drawing routines fill bytes at it and then move it forward, so the clear must run
 * before the draw. Small wrappers set two bases at 0x80190000-0x502C and -0x5028, which are added
 * to LoadTPage's A3 argument and to its first stack argument. One renderer copies fixed-size
 * cells, the other packs trimmed cells into a 0x90-byte-wide area, and two helpers write rectangle
 * corners into a primitive.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using Recompiled.Translation;

namespace Recompiled
{
    public static partial class SoTN_sel {

        /// <summary>
        /// Takes a slot number in A0 and zeroes that slot's entry in the table at
        /// 0x80190000-0x3C68, indexed by A0*4. It then calls func_801B1EF4 with the slot's low
        /// byte, zero-fills 0x800 bytes at the shared cursor and uploads them with LoadTPage,
        /// passing func_801B1EF4's low byte as the first stack argument. The cursor ends 0x800
        /// bytes further on, so the next draw does not write over the cleared bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1F4C(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
	    // The frame is 0x28 bytes: RA is kept at SP+0x20, and the LoadTPage arguments past the
	    // fourth go in SP+0x10, 0x14 and 0x18.
	    c.SP -= 0x28;
    	    c.A2 = c.A0;
	    c.V0 = c.A2 << 0x2;
	    memory.WriteU32(0x20 + c.SP, c.RA);
	    c.At = 0x80190000;
	    c.At = c.At + c.V0;
	    // The entry address is 0x8018C398 plus slot*4, so slot 2 clears the word at 0x8018C3A0.
	    memory.WriteU32((uint)(c.At - 0x3C68),0);
		c.A0 = c.A2 & 0xFF;
	    c.RA = 0x801B1F70;
	    func_801B1EF4(c, m);
	    // Only the low byte of func_801B1EF4's result is kept; it is saved in A2 before the loop
	    // and later stored as the first stack argument.
	    c.A2 = c.V0 & 0xFF;
	    c.A1 = 0;
	    c.A0 = 0x80190000;
	    // A0 captures the cursor before the fill, so LoadTPage receives the start of the zeroed
	    // block even though the loop moves the stored cursor.
	    c.A0 = memory.ReadU32(c.A0 - 0x5030);
	    // Each pass writes one zero byte and bumps the stored cursor by one; A1 counts up to
	    // 0x800, so exactly 2048 bytes are cleared.
	    do
        {
            Interrupts.Poll(c, m);
	        c.V0 = 0x80190000;
	        c.V0 = memory.ReadU32(c.V0 - 0x5030);
	        c.A1 = c.A1 + 0x1;
	        c.V1 = c.V0 + 0x1;
	        c.At = 0x80190000;
	        memory.WriteU32(c.At - 0x5030, c.V1);
	        memory.WriteU8(c.V0, 0);
	        c.V0 = (int)c.A1 < 0x800 ? 1u : 0u;
	    } while (c.V0 != 0u);
		// The LoadTPage arguments are A1 = 0, A2 = 0 and A3 = 0x180, then on the stack
		// func_801B1EF4's byte, 0x100 and 0x10.
		c.V0 = 0x100;
	    memory.WriteU32(0x14 + c.SP, c.V0);
	    c.V0 = 0x10;
	    c.A1 = 0;
	    memory.WriteU32(0x10 + c.SP, c.A2);
	    c.A2 = 0;
	    c.A3 = 0x180;
	    memory.WriteU32(0x18 + c.SP, c.V0);
	    c.RA = 0x801B1FC8;
        SoTN_main.LoadTPage(c, m);
	    c.RA = memory.ReadU32(0x20 + c.SP);
	    c.SP = c.SP + 0x28;
	    return;
        }

        /// <summary>
        /// Renders the string at A0 for slot A1 as fixed cells. Each character is two bytes
        /// combined as high*256+low, so bytes 0x82 0x60 give 0x8260. That code and 3 go to the
        /// function whose pointer is stored at 0x80040000-0x3800, and the 0x60 bytes at the
        /// returned address are copied to the cursor and uploaded. An empty string (first byte 0)
        /// draws nothing and leaves the cursor unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B1FD8(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
	    c.SP = c.SP - 0x38;
	    memory.WriteU32(0x20 + c.SP, c.S0);
	    c.S0 = c.A0;
	    c.A0 = c.A1 & 0xFF;
	    memory.WriteU32(0x30 + c.SP, c.RA);
	    memory.WriteU32(0x2C + c.SP, c.S3);
	    memory.WriteU32(0x28 + c.SP, c.S2);
	    memory.WriteU32(0x24 + c.SP, c.S1);
	    c.RA = 0x801B1FFC;
	    func_801B1EF4(c, m);
	    c.S1 = 0;
	    c.V1 = memory.ReadU8(c.S0);
	    // S2 holds func_801B1EF4's low byte, which is added to the 0x5028 base for every cell of
	    // this string.
	    c.S2 = c.V0 & 0xFF;
	    if (c.V1 != 0u)
        {
	        // S3 = 0x80086FE4: once the cursor is at or above this address (unsigned compare),
	        // drawing stops before another cell is written.
	        c.S3 = 0x80080000;
	        c.S3 = c.S3 + 0x6FE4;
	        while (true)
            {
                Interrupts.Poll(c, m);
	            c.V0 = 0x80190000;
	            c.V0 = memory.ReadU32(c.V0 - 0x5030);
	            c.V0 = c.V0 < c.S3 ? 1u : 0u;
	            if (c.V0 == 0u)
                {
                    c.A1 = 0x3;
		            break;
	            }
                c.A1 = 0x3;
	            c.A0 = memory.ReadU8(c.S0);
	            // Two bytes are consumed per character, so the terminator test after the upload
	            // reads the byte after the pair; the zero must fall on a pair boundary to be seen.
	            c.S0 = c.S0 + 0x1;
	            c.V1 = memory.ReadU8(c.S0);
	            c.S0 = c.S0 + 0x1;
	            c.V0 = 0x80040000;
	            c.V0 = memory.ReadU32(c.V0 - 0x3800);
	            c.A0 = c.A0 << 0x8;
	            c.A0 = c.A0 + c.V1;
	            c.RA = 0x801B2054;
	            // Dispatcher.Call runs the emulated address in V0 with A0 = character code and A1
	            // = 3; V0 comes back as the address of the cell data.
	            Dispatcher.Call(c, memory, c.V0);
	            c.A1 = c.V0;
	            c.A0 = 0;
	            // Copies 0x60 bytes from the returned cell data to cursor+0 through cursor+0x5F
	            // without moving the cursor yet.
	            do
                {
                    Interrupts.Poll(c, m);
	                c.V0 = 0x80190000;
	                c.V0 = memory.ReadU32(c.V0 - 0x5030);
	                c.V1 = memory.ReadU8(c.A1);
	                c.V0 = c.V0 + c.A0;
	                c.A0 = c.A0 + 0x1;
	                memory.WriteU8(c.V0, (byte)c.V1);
	                c.V0 = (int)c.A0 < 0x60 ? 1u : 0u;
	                c.A1 = c.A1 + 0x1;
	            } while (c.V0 != 0u);
	            c.A1 = 0;
	            c.V0 = 0xC;
	            memory.WriteU32(0x14 + c.SP, c.V0);
	            c.V0 = 0x10;
	            // A0 is the cursor again, which is the start of the copied cell. A3 is the 0x502C
	            // base plus S1, and the stack holds the 0x5028 base plus S2, then 0xC and 0x10.
	            c.A0 = 0x80190000;
	            c.A0 = memory.ReadU32(c.A0 - 0x5030);
	            c.A2 = 0;
                memory.WriteU32(0x18 + c.SP, c.V0);
	            c.V0 = 0x80190000;
	            c.V0 = memory.ReadU32(c.V0 - 0x5028);
	            c.A3 = 0x80190000;
	            c.A3 = memory.ReadU32(c.A3 - 0x502C);
	            c.V0 = c.S2 + c.V0;
	            c.A3 = c.S1 + c.A3;
	            memory.WriteU32(0x10 + c.SP, c.V0);
	            c.RA = 0x801B20C0;
	            SoTN_main.LoadTPage(c, m);
	            // The cursor moves past the 0x60 bytes only after the upload, so the next cell
	            // lands right behind this one.
	            c.V0 = 0x80190000;
	            c.V0 = memory.ReadU32(c.V0 - 0x5030);
	            c.V0 = c.V0 + 0x60;
	            c.At = 0x80190000;
	            memory.WriteU32(c.At - 0x5030, c.V0);
	            c.V0 = memory.ReadU8(c.S0);
	            // S1 steps by 3 per cell, so the third character is drawn with A3 = base + 6.
	            c.S1 = c.S1 + 0x3;
	            if (c.V0 == 0u)
                {
                    c.S1 = c.S1 + 0x3;
		            break;
	            }
	        }
	    }
        c.RA = memory.ReadU32(0x30 + c.SP);
	    c.S3 = memory.ReadU32(0x2C + c.SP);
	    c.S2 = memory.ReadU32(0x28 + c.SP);
	    c.S1 = memory.ReadU32(0x24 + c.SP);
	    c.S0 = memory.ReadU32(0x20 + c.SP);
	    c.SP = c.SP + 0x38;
	    return;
        }

        /// <summary>
        /// Renders the string at A0 for slot A1 into one packed area of 16 rows of 0x90 bytes at
        /// the cursor, then uploads it once. Bit 0x100 of A1 becomes an A3 offset of 0x40; bit
        /// 0x200 adds 32 more and is cleared before the low byte goes to func_801B1EF4. Each
        /// character's cell of 16 rows by 6 bytes is fetched through the pointer at
        /// 0x80040000-0x3800, shifted left past empty columns, measured, and copied at the running
        /// byte offset S3. Drawing stops at the terminator or once S3 reaches 0x90, and the cursor
        /// then moves on by 0x900.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B2108(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;   
	    c.SP = c.SP - 0x48;
	    memory.WriteU32(0x24 + c.SP, c.S1);
	    c.S1 = c.A0;
	    memory.WriteU32(0x30 + c.SP, c.S4);
	    c.S4 = c.A1;
	    memory.WriteU32(0x34 + c.SP, c.S5);
	    // S5 = 0x90 is both the row stride of the packed area and the limit for the horizontal
	    // offset S3.
	    c.S5 = 0x90;
        c.A1 = 0x0;
	    c.V1 = 0x900;
	    memory.WriteU32(0x44 + c.SP, c.RA);
	    memory.WriteU32(0x40 + c.SP, c.FP);
	    memory.WriteU32(0x3C + c.SP, c.S7);
	    memory.WriteU32(0x38 + c.SP, c.S6);
	    memory.WriteU32(0x2C + c.SP, c.S3);
	    memory.WriteU32(0x28 + c.SP, c.S2);
	    memory.WriteU32(0x20 + c.SP, c.S0);
	    // Zero-fills 0x900 bytes (16 rows of 0x90) at the cursor without advancing it, so the
	    // cells below are written over this cleared area.
	    do
        {
            Interrupts.Poll(c, m);
	        c.V0 = 0x80190000;
	        c.V0 = memory.ReadU32(c.V0 - 0x5030);
	        c.V0 = c.V0 + c.A1;
	        c.A1 = c.A1 + 0x1;
	        memory.WriteU8(c.V0, 0);
	        c.V0 = (int)c.A1 < (int)c.V1 ? 1u : 0u;
	    } while (c.V0 != 0u);
	    // For A1 = 0x305, S6 becomes 0x40 + 32 = 0x60 and S4 becomes 0x105, and the slot byte 0x05
	    // goes to func_801B1EF4.
	    c.V0 = c.S4 >> 0x2;
	    c.S6 = c.V0 & 0x40;
	    c.V0 = c.S4 & 0x200;
	    c.S3 = 0;
	    if (c.V0 != 0u) {
	        c.S6 = c.S6 + 32u;
	        c.V0 = 0xfffffdff;
	        c.S4 = c.S4 & c.V0;
	    }
        c.A0 = c.S4 & 255u;
	    c.RA = 0x801B2190;
	    func_801B1EF4(c, m);
	    c.V1 = memory.ReadU8(c.S1);
	    c.S4 = c.V0 & 0xFF;
	    if (c.V1 != 0u) {
	        // FP holds 32 (the space byte) and S7 holds 16 (the row count) for the comparisons
	        // below; S2 is the extra gap added after the current character.
	        c.FP = 32;
	        c.S7 = 16;
	        c.S2 = 0;
	        while (true)
            {
                Interrupts.Poll(c, m);
	            // Character mapping: 'a'-'z' add 0x8220 (97 gives 0x8281) and 'A'-'Z' add 0x821F
	            // (65 gives 0x8260). A space becomes 0x8140 with a gap of 2, and any other byte
	            // starts a two-byte code built from this byte and the next.
	            c.S0 = memory.ReadU8(c.S1);
	            c.V0 = c.S0 - 97u;
	            // The compare is unsigned, so bytes below 97 wrap to large values and one test
	            // checks the whole range.
	            c.V0 = c.V0 < 26u ? 1u : 0u;
	            c.S1 = c.S1 + 0x1;
	            if (c.V0 != 0u) {
	                c.V0 = 0x8220;
	                c.A0 = c.S0 + c.V0;
	            } else {
	                c.V0 = c.S0 - 65u;
	                c.V0 = c.V0 < 26u ? 1u : 0u;
	                if (c.V0 != 0u) {
	                    c.V0 = 0x821F;
	                    c.A0 = c.S0 + c.V0;
	                } else {
	                    c.V0 = 0x821F;
	                    c.A0 = c.S0 & 0xFF;
	                    if (c.A0 == c.FP) {
	                        c.A0 = c.A0 << 0x8;
	                        c.A0 = 0x8140;
	                        c.S2 = 2;
	                    } else {
	                        c.A0 = c.A0 << 0x8;
	                        c.V0 = memory.ReadU8(c.S1);
	                        c.A0 = c.A0 + c.V0;
	                        c.V0 = 0x8168;
	                        c.S1 = c.S1 + 0x1;
	                        // After the code 0x8168, two further bytes of the string are skipped.
	                        if (c.A0 == c.V0) {
	                            c.S1 = c.S1 + 0x2;
	                        }
	                        c.V0 = 0x8140;
	                        // A two-byte 0x8140 is treated like a plain space: S0 is set to 32 so
	                        // the column trimming below is skipped, and the gap is 2.
	                        if (c.A0 == c.V0) {
	                            c.S0 = 32;
	                            c.S2 = 2;
	                        }
	                    }
	                }
	            }
	            c.V0 = 0x80040000;
	            c.V0 = memory.ReadU32(c.V0 - 0x3800);
	            c.A1 = 0x3;
	            c.RA = 0x801B2240;
	            Dispatcher.Call(c, memory, c.V0);
	            // A2 points at the fetched cell of 16 rows of 6 bytes, which is read and modified
	            // in place below.
	            c.A2 = c.V0;
	            c.T0 = c.S0 & 0xFF;
	            // For non-space characters, while the first byte of all 16 rows is zero, every row
	            // is shifted left one byte and its last byte is zeroed. A cell whose first column
	            // already has a nonzero byte is left as is.
	            while (true)
                {
                    Interrupts.Poll(c, m);
	                if (c.T0 == c.FP) {
	                    c.A1 = 0;
	                    break;
	                }
	                c.A1 = 0;
	                c.V1 = c.A2;
	                // Counts rows from the top until one has a nonzero first byte; A1 reaches 16
	                // only when the whole column is empty.
	                while (true)
                    {
                        Interrupts.Poll(c, m);
	                    c.V0 = memory.ReadU8(c.V1);
	                    if (c.V0 != 0u) {
		                    break;
	                    }
	                    c.A1 = c.A1 + 0x1;
	                    c.V0 = (int)c.A1 < 16 ? 1u : 0u;
	                    c.V1 = c.V1 + 6u;
	                    if (c.V0 == 0u) {
		                    break;
	                    }
	                }
	                if (c.A1 != c.S7) {
	                    c.A1 = 0;
	                    break;
	                }
	                c.A1 = 0;
	                c.A3 = 0;
	                do
                    {
                        Interrupts.Poll(c, m);
	                    c.A0 = c.A2 + c.A3;
	                    c.V1 = 0;
	                    do
                        {
                            Interrupts.Poll(c, m);
	                        c.V0 = memory.ReadU8(c.A0 + 1u);
	                        c.V1 = c.V1 + 0x1;
	                        memory.WriteU8(c.A0, (byte)c.V0);
	                        c.V0 = (int)c.V1 < 5 ? 1u : 0u;
	                        c.A0 = c.A0 + 1u;
	                    } while (c.V0 != 0u);
	                    memory.WriteU8(c.A0, 0);
	                    c.A1 = c.A1 + 0x1;
	                    c.V0 = (int)c.A1 < 16 ? 1u : 0u;
	                    c.A3 = c.A3 + 0x6;
	                } while (c.V0 != 0u);
	            }
	            // Finds in A3 the highest column index (0 to 5) that holds a nonzero byte in any
	            // row; an empty cell leaves 0.
	            c.A1 = 0;
	            c.A3 = 0;
	            c.A0 = 0;
	            do
                {
                    Interrupts.Poll(c, m);
	                c.V1 = 0;
	                c.T0 = c.A0;
	                c.V0 = c.T0 + c.V1;
	                while (true)
                    {
                        Interrupts.Poll(c, m);
	                    c.V0 = c.A2 + c.V0;
	                    c.V0 = memory.ReadU8(c.V0);
	                    bool pixelSet = c.V0 != 0u;
	                    c.V0 = (int)c.A3 < (int)c.V1 ? 1u : 0u;
	                    if (pixelSet && c.V0 != 0u) {
	                        c.A3 = c.V1;
	                    }
	                    c.V1 = c.V1 + 0x1;
	                    c.V0 = (int)c.V1 < 6 ? 1u : 0u;
	                    if (c.V0 == 0u) {
	                        c.V0 = c.T0 + c.V1;
		                    break;
	                    }
                        c.V0 = c.T0 + c.V1;
	                }
	                c.A1 = c.A1 + 0x1;
	                c.V0 = (int)c.A1 < 16 ? 1u : 0u;
	                c.A0 = c.A0 + 0x6;
	            } while (c.V0 != 0u);
	            // Scans that last column for a row whose byte has its high nibble set; if one is
	            // found, A1 stays below 16.
	            c.A1 = 0;
	            c.V1 = c.A3;
	            while (true)
                {
                    Interrupts.Poll(c, m);
	                c.V0 = c.A2 + c.V1;
	                c.V0 = memory.ReadU8(c.V0);
	                c.V0 = c.V0 & 0xF0;
	                if (c.V0 != 0u) {
		                break;
	                }
	                c.A1 = c.A1 + 0x1;
	                c.V0 = (int)c.A1 < 16 ? 1u : 0u;
	                c.V1 = c.V1 + 0x6;
	                if (c.V0 == 0u) {
		                break;
	                }
	            }
	            // The width in A3 is the last column, plus one if that column's high nibble is
	            // used, plus one more while the result is still below 6. Last column 3 with the
	            // high nibble set gives 5, and last column 5 gives 6 either way.
	            c.V0 = (int)c.A3 < 6 ? 1u : 0u;
	            if (c.A1 != c.S7) {
	                c.A3 = c.A3 + 0x1;
	                c.V0 = (int)c.A3 < 6 ? 1u : 0u;
	            }
	            c.A1 = 0;
	            if (c.V0 != 0u) {
	                c.A3 = c.A3 + 0x1;
	            }
	            // Copies the 16 rows of 6 bytes into the area at cursor + S3 + row*0x90; T0 steps
	            // by the 0x90 stride while A2 walks the cell in order. The next cell starts at
	            // least one column past this one's last nonzero column, so it overwrites only this
	            // cell's zero trailing bytes.
	            c.T0 = c.S3;
	            do
                {
                    Interrupts.Poll(c, m);
	                c.V1 = memory.ReadU8(c.A2);
	                c.A2 = c.A2 + 0x1;
	                c.V0 = 0x80190000;
	                c.V0 = memory.ReadU32(c.V0 - 0x5030);
	                c.A1 = c.A1 + 0x1;
	                c.A0 = c.T0 + c.V0;
	                memory.WriteU8(c.A0, (byte)c.V1);
	                c.A0 = c.A0 + 0x1;
	                c.V0 = memory.ReadU8(c.A2);
	                c.A2 = c.A2 + 0x1;
	                c.T0 = c.T0 + c.S5;
	                memory.WriteU8(c.A0, (byte)c.V0);
	                c.A0 = c.A0 + 0x1;
	                c.V0 = memory.ReadU8(c.A2);
	                c.A2 = c.A2 + 0x1;
	                memory.WriteU8(c.A0, (byte)c.V0);
	                c.A0 = c.A0 + 0x1;
	                c.V0 = memory.ReadU8(c.A2);
	                c.A2 = c.A2 + 0x1;
	                memory.WriteU8(c.A0, (byte)c.V0);
	                c.A0 = c.A0 + 0x1;
	                c.V0 = memory.ReadU8(c.A2);
	                c.A2 = c.A2 + 0x1;
	                memory.WriteU8(c.A0, (byte)c.V0);
	                c.V0 = memory.ReadU8(c.A2);
	                memory.WriteU8((uint)(c.A0 + 0x1), (byte)c.V0);
	                c.V0 = (int)c.A1 < 16 ? 1u : 0u;
	                c.A2 = c.A2 + 0x1;
	            } while (c.V0 != 0u);
	            // S3 advances by width plus gap, so a letter of width 5 moves it from 10 to 15.
	            // The loop stops once S3 reaches 0x90 (signed compare) or the next byte is zero.
	            c.V0 = c.A3 + c.S2;
	            c.S3 = c.S3 + c.V0;
	            c.V0 = (int)c.S3 < (int)c.S5 ? 1u : 0u;
	            if (c.V0 == 0u) {
		            break;
	            }
	            c.V0 = memory.ReadU8(c.S1);
	            c.S2 = 0;
	            if (c.V0 == 0u) {
		            break;
	            }
	        }
	    }
        // One upload covers the whole line: A0 is the cursor and A3 is the 0x502C base plus S6.
        // The stack holds the 0x5028 base plus the slot byte, then 0x120 and 0x10.
        c.A1 = 0;
	    c.V0 = c.S5 << 1;
	    memory.WriteU32(0x14 + c.SP, c.V0);
	    c.V0 = 0x10;
	    c.A0 = 0x80190000;
	    c.A0 = memory.ReadU32(c.A0 - 0x5030);
	    c.A2 = 0;
	    memory.WriteU32(0x18 + c.SP, c.V0);
	    c.V0 = 0x80190000;
	    c.V0 = memory.ReadU32(c.V0 - 0x5028);
        c.A3 = 0x80190000;
	    c.A3 = memory.ReadU32(c.A3 - 0x502C);
	    c.V0 = c.S4 + c.V0;
	    c.A3 = c.S6 + c.A3;
	    memory.WriteU32(0x10 + c.SP, c.V0);
	    c.RA = 0x801B2440;
	    SoTN_main.LoadTPage(c, m);
	    // The cursor moves by 0x90<<4 = 0x900, exactly the area cleared at the start.
	    c.V1 = 0x80190000;
	    c.V1 = memory.ReadU32(c.V1 - 0x5030);
	    c.V0 = c.S5 << 4;
	    c.V0 = c.V0 + c.V1;
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x5030, c.V0);
	    c.RA = memory.ReadU32(0x44 + c.SP);
	    c.FP = memory.ReadU32(0x40 + c.SP);
	    c.S7 = memory.ReadU32(0x3C + c.SP);
	    c.S6 = memory.ReadU32(0x38 + c.SP);
	    c.S5 = memory.ReadU32(0x34 + c.SP);
	    c.S4 = memory.ReadU32(0x30 + c.SP);
	    c.S3 = memory.ReadU32(0x2C + c.SP);
	    c.S2 = memory.ReadU32(0x28 + c.SP);
	    c.S1 = memory.ReadU32(0x24 + c.SP);
	    c.S0 = memory.ReadU32(0x20 + c.SP);
	    c.SP = c.SP + 0x48;
        return;
        }

        /// <summary>
        /// Runs the TextPatches.MenuText pre-hook with the same context and memory; when
        /// PreHook.Run returns false, func_801B248C_Impl does not run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B248C(CpuContext c, IMemory m)
        {
	    if (!PreHook.Run(TextPatches.MenuText, c, m))
        {
		    return;
	    }
        func_801B248C_Impl(c, m);
        }

        /// <summary>
        /// Redraws slot A1 with string A0 through func_801B1FD8 only when the slot's table entry
        /// holds a different pointer, so passing the same pointer again draws nothing. On a change,
        /// it clears the slot with func_801B1F4C, which also zeroes that entry, then stores A0
        /// there and draws; storing before the clear would lose the pointer. The whole A1, flag
        /// bits included, forms the index. A changed string behind an unchanged pointer is not
        /// redrawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B248C_Impl(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
	    c.SP = c.SP - 0x20;
	    memory.WriteU32(c.SP + 0x14, c.S1);
	    c.S1 = c.A1;
	    c.V0 = 0x80190000;
	    // 15464 is 0x3C68, so this is the same table that func_801B1F4C clears.
	    c.V0 = c.V0 - 15464;
	    c.V1 = c.S1 << 2;
	    memory.WriteU32(c.SP + 0x18, c.S2);
	    c.S2 = c.V1 + c.V0;
	    memory.WriteU32(c.SP + 0x1C, c.RA);
	    memory.WriteU32(c.SP + 0x10, c.S0);
	    c.V0 = memory.ReadU32(c.S2);
	    c.S0 = c.A0;
	    if (c.V0 != c.S0) 
        {
		    c.A0 = c.S1;
		    c.RA = 0x801B24CC;

		    func_801B1F4C(c, m);
		    memory.WriteU32(c.S2, c.S0);
		    c.A0 = c.S0;
		    c.A1 = c.S1;
		    c.RA = 0x801B24DC;
		    func_801B1FD8(c, m);
	    }
	    c.RA = memory.ReadU32(0x1C + c.SP);
	    c.S2 = memory.ReadU32(0x18 + c.SP);
	    c.S1 = memory.ReadU32(0x14 + c.SP);
	    c.S0 = memory.ReadU32(0x10 + c.SP);
	    c.SP = c.SP + 0x20;
        }

        /// <summary>
        /// Applies the same pre-hook gate as func_801B248C, in front of the packed-renderer path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B24F8(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(TextPatches.MenuText, c, m))
            {
                return;
            }
            func_801B24F8_Impl(c, m);
        }

        /// <summary>
        /// Performs the same cache check on the same table as func_801B248C_Impl but draws with
        /// func_801B2108. Because the table is shared, a slot drawn by one path is not redrawn when
        /// the other path asks for the same pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B24F8_Impl(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
	    c.SP = c.SP - 0x20;
	    memory.WriteU32(c.SP + 0x14, c.S1);
	    c.S1 = c.A1;
	    c.V0 = 0x80190000;
	    c.V0 = c.V0 - 15464;
	    c.V1 = c.S1 << 2;
	    memory.WriteU32(c.SP + 0x18, c.S2);
	    c.S2 = c.V1 + c.V0;
	    memory.WriteU32(c.SP + 0x1C, c.RA);
	    memory.WriteU32(c.SP + 0x10, c.S0);
	    c.V0 = memory.ReadU32(c.S2);
	    c.S0 = c.A0;
	    if (c.V0 != c.S0)
        {
		    c.A0 = c.S1;
		    c.RA = 0x801B2538;
		    func_801B1F4C(c, m);
		    memory.WriteU32(c.S2, c.S0);
		    c.A0 = c.S0;
		    c.A1 = c.S1;
		    c.RA = 0x801B2548;
		    func_801B2108(c, m);
	    }
	    c.RA = memory.ReadU32(0x1C + c.SP);
	    c.S2 = memory.ReadU32(0x18 + c.SP);
	    c.S1 = memory.ReadU32(0x14 + c.SP);
	    c.S0 = memory.ReadU32(0x10 + c.SP);
	    c.SP = c.SP + 0x20;
        }
        /// <summary>
        /// Sets the 0x502C base to 0x3C0 and the 0x5028 base to 0x100, then takes the cached
        /// fixed-cell path with A0 and A1 unchanged. The bases stay in memory after the return, so
        /// later callers of the _Impl routines use whatever a wrapper set last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B2564(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V0 = 0x3C0;
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x502C, c.V0);
	    c.V0 = 0x100;
	    memory.WriteU32(c.SP + 16, c.RA);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x5028, c.V0);
        c.RA = 0x801B258C;
	    func_801B248C(c, m);
	    c.RA = memory.ReadU32(0x10 + c.SP);
	    c.SP = c.SP + 24;
	    return;
        }

        /// <summary>
        /// Uses the same bases as func_801B2564 (0x3C0 and 0x100) but takes the cached packed path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B259C(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V0 = 0x3C0;
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x502C, c.V0);
	    c.V0 = 0x100;
	    memory.WriteU32(c.SP + 16, c.RA);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x5028, c.V0);

        c.RA = 0x801B25C4;
        func_801B24F8(c, m);
	    c.RA = memory.ReadU32(0x10 + c.SP);
	    c.SP = c.SP + 24;
	    return;
        }
        /// <summary>
        /// Sets the bases to 0x180 and 0, then takes the cached fixed-cell path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B25D4(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V0 = 0x180;
	    memory.WriteU32(c.SP + 16, c.RA);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x502C, c.V0);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x5028, 0);
	    c.RA = 0x801B25F8;
	    func_801B248C(c, m);
	    c.RA = memory.ReadU32(0x10 + c.SP);
	    c.SP = c.SP + 24;
	    return;
        }
        
        /// <summary>
        /// Sets the bases to 0x180 and 0, then takes the cached packed path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B2608(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V0 = 0x180;
	    memory.WriteU32(c.SP + 16, c.RA);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x502C, c.V0);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x5028, 0);
	    c.RA = 0x801B262C;

	    func_801B24F8(c, m);
	    c.RA = memory.ReadU32(0x10 + c.SP);
	    c.SP = c.SP + 24;
	    return;
        }
        
        /// <summary>
        /// Sets the bases to 0x180 and 0, then calls func_801B1FD8 directly. With no pre-hook,
        /// cache check or slot clear, the string is drawn on every call and the cursor advances
        /// each time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B263C(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
        c.SP = c.SP - 24;
        c.V0 = 0x180;
	    memory.WriteU32(c.SP + 16, c.RA);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x502C, c.V0);
	    c.At = 0x80190000;
	    memory.WriteU32(c.At - 0x5028, 0);
	    c.RA = 0x801B2660;
	    func_801B1FD8(c, m);
	    c.RA = memory.ReadU32(0x10 + c.SP);
	    c.SP = c.SP + 24;
	    return;
        }
        
        
        /// <summary>
        /// Writes four halfword coordinate pairs 0xC bytes apart starting at A0+8: (A1, A2),
        /// (A1+A3, A2), (A1, A2+h) and (A1+A3, A2+h), where h is the word at SP+0x10. A1=10, A2=20,
        /// A3=30 and h=5 give (10,20), (40,20), (10,25) and (40,25). Values are truncated to 16
        /// bits, and no other bytes of the primitive are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetPrimRect_sel(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
	    memory.WriteU16(c.A0 + 0x8, (ushort) c.A1);
	    memory.WriteU16(c.A0 + 0xa, (ushort) c.A2);
	    c.V0 = memory.ReadU32(c.SP + 0x10);

	    c.A3 = c.A1 + c.A3;
	    memory.WriteU16(c.A0 + 0x14, (ushort) c.A3);
	    memory.WriteU16(c.A0 + 0x16, (ushort) c.A2);
	    memory.WriteU16(c.A0 + 0x20, (ushort) c.A1);
	    memory.WriteU16(c.A0 + 0x2c, (ushort) c.A3);
	    c.A2 = c.A2 + c.V0;
	    memory.WriteU16(c.A0 + 0x22, (ushort) c.A2);
	    memory.WriteU16(c.A0 + 0x2e, (ushort) c.A2);
        }
        
        /// <summary>
        /// Writes the same four coordinate pairs as SetPrimRect_sel, plus a byte pair at offsets
        /// 0xC, 0x18, 0x24 and 0x30. These pairs hold (u, v), (u+A3, v), (u, v+h) and (u+A3, v+h),
        /// where h, u and v are the words at SP+0x10, 0x14 and 0x18. The byte pairs are truncated
        /// to 8 bits, so u=250 with A3=10 stores 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTexturedPrimRect_sel(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
	    c.V0 = c.A1 + c.A3;
	    memory.WriteU16(c.A0 + 0x8, (ushort) c.A1);
	    memory.WriteU16(c.A0 + 0xa, (ushort) c.A2);
	    memory.WriteU16(c.A0 + 0x14, (ushort) c.V0);
	    memory.WriteU16(c.A0 + 0x16, (ushort) c.A2);
	    memory.WriteU16(c.A0 + 0x20, (ushort) c.A1);
	    memory.WriteU16(c.A0 + 0x2c, (ushort) c.V0);
	    c.A1 = memory.ReadU32(c.SP + 0x10);
	    c.V1 = memory.ReadU32(c.SP + 0x14);
	    c.V0 = memory.ReadU32(c.SP + 0x18);
	    c.A2 = c.A2 + c.A1;
	    c.A3 = c.V1 + c.A3;
	    memory.WriteU8(c.A0 + 0xd, (byte) c.V0);
	    memory.WriteU8(c.A0 + 0x19, (byte) c.V0);
	    c.V0 = c.V0 + c.A1;
	    memory.WriteU16(c.A0 + 0x22, (ushort) c.A2);
	    memory.WriteU16(c.A0 + 0x2e, (ushort) c.A2);
	    memory.WriteU8(c.A0 + 0xc, (byte) c.V1);
	    memory.WriteU8(c.A0 + 0x18, (byte) c.A3);
	    memory.WriteU8(c.A0 + 0x24, (byte) c.V1);
	    memory.WriteU8(c.A0 + 0x25, (byte) c.V0);
	    memory.WriteU8(c.A0 + 0x30, (byte) c.A3);
	    memory.WriteU8(c.A0 + 0x31, (byte) c.V0);
        }

    }
}
