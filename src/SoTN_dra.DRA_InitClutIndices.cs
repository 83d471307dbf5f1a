/*
 * Builds graphics lookup tables and runs a small queue of pending graphics loads on an emulated
 * CPU context. All state lives in guest memory reached through PSMemory. DRA_InitClutIndices fills
 * a 768-entry halfword table from GetClut results. ResetPendingGfxLoad frees 16 twelve-byte slots
 * at 0x80072FA0 and fills 64 halfwords with 0xFFFF; LoadGfxAsync looks up a descriptor and claims
 * a free slot. LoadPendingGfx later walks the slots, sending states 1-3 straight to LoadTPage and
 * decompressing state-4 entries with DecompressData first, at most four per call. DecompressData
 * drives DecompressReadNibble and DecompressWriteNibble, which share read and write pointers and
 * half-byte flags at 0x80130000 + 30072..30084 that DecompressData resets before each run.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Fills 768 consecutive halfwords from 0x8003C104 (0x80040000 - 16124) with GetClut
        /// results for three 16x16 grids of coordinates. The grids use x 512..752, then 0..240,
        /// then 256..496, each with y 240..255 and x stepping by 16. S3 is the running entry index
        /// across all three passes, so entry 0 is (512,240), entry 16 is (512,241) and entry 256 is
        /// (0,240). S0-S4 and RA are kept in a 40-byte stack frame and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DRA_InitClutIndices(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.SP = c.SP - 40;
            pm.WriteU32(c.SP + 28, c.S3);
            c.S3 = 0;
            pm.WriteU32(c.SP + 24, c.S2);
            c.S2 = 240;
            pm.WriteU32(c.SP + 32, c.S4);
            c.S4 = 0x80040000;
            c.S4 = c.S4 - 16124;
            pm.WriteU32(c.SP + 36, c.RA);
            pm.WriteU32(c.SP + 20, c.S1);
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = 512;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // S1 is recomputed from S3 at the start of each row. The inner loop bumps S3 for
                // every column but the last, and the step after it adds that last one, so S3 rises
                // by exactly 16 per row and matches the 2-byte steps of S1.
                c.V0 = c.S3 << 1;
                c.S1 = c.V0 + c.S4;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.A1 = c.S2;
                    c.RA = 0x800EADC0;
                    // GetClut gets x in A0 and y in A1; only the low 16 bits of its V0 result are
                    // stored.
                    SoTN_main.GetClut(c, m);
                    pm.WriteU16(c.S1, (ushort)c.V0);
                    c.S1 = c.S1 + 2;
                    // x steps by 16, so starting at 512 gives 16 columns before reaching 768.
                    c.S0 = c.S0 + 16;
                    c.V0 = unchecked((uint)(((int)(c.S0) < 768) ? 1 : 0));
                    if (c.V0 == 0) break;
                    c.S3 = c.S3 + 1;
                }
                c.S3 = c.S3 + 1;
                c.S2 = c.S2 + 1;
                c.V0 = unchecked((uint)(((int)(c.S2) < 256) ? 1 : 0));
                if (c.V0 == 0) break;
                c.S0 = 512;
            }
            c.S0 = 512;
            c.S2 = 240;
            c.S4 = 0x80040000;
            c.S4 = c.S4 - 16124;
            // The second pass covers x 0..240, continuing the table at entry 256 because S3 is not
            // reset.
            c.S0 = 0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.S3 << 1;
                c.S1 = c.V0 + c.S4;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.A1 = c.S2;
                    c.RA = 0x800EAE0C;
                    SoTN_main.GetClut(c, m);
                    pm.WriteU16(c.S1, (ushort)c.V0);
                    c.S1 = c.S1 + 2;
                    c.S0 = c.S0 + 16;
                    c.V0 = unchecked((uint)(((int)(c.S0) < 256) ? 1 : 0));
                    if (c.V0 == 0) break;
                    c.S3 = c.S3 + 1;
                }
                c.S3 = c.S3 + 1;
                c.S2 = c.S2 + 1;
                c.V0 = unchecked((uint)(((int)(c.S2) < 256) ? 1 : 0));
                if (c.V0 == 0) break;
                c.S0 = 0;
            }
            c.S0 = 0;
            c.S2 = 240;
            c.S4 = 0x80040000;
            c.S4 = c.S4 - 16124;
            // The third pass covers x 256..496, filling entries 512..767.
            c.S0 = 256;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.S3 << 1;
                c.S1 = c.V0 + c.S4;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.A1 = c.S2;
                    c.RA = 0x800EAE58;
                    SoTN_main.GetClut(c, m);
                    pm.WriteU16(c.S1, (ushort)c.V0);
                    c.S1 = c.S1 + 2;
                    c.S0 = c.S0 + 16;
                    c.V0 = unchecked((uint)(((int)(c.S0) < 512) ? 1 : 0));
                    if (c.V0 == 0) break;
                    c.S3 = c.S3 + 1;
                }
                c.S3 = c.S3 + 1;
                c.S2 = c.S2 + 1;
                c.V0 = unchecked((uint)(((int)(c.S2) < 256) ? 1 : 0));
                if (c.V0 == 0) break;
                c.S0 = 256;
            }
            c.S0 = 256;
            // Restores the caller's registers from the frame in the reverse of the save layout and
            // drops the 40 bytes.
            c.RA = pm.ReadU32(c.SP + 36);
            c.S4 = pm.ReadU32(c.SP + 32);
            c.S3 = pm.ReadU32(c.SP + 28);
            c.S2 = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = (c.SP + 40) + (0);
        }

        /// <summary>
        /// Writes 0xFFFF into 64 consecutive halfwords from 0x801374F8 (0x80130000 + 29944), as two
        /// loops of 32. The first loop ends at offset 30006 and the second starts at 30008, so
        /// together they cover one unbroken run. V0 counts 31 down to -1, giving 32 stores per
        /// loop. It uses no stack and calls nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EAEA4(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.V1 = 0x80130000;
            c.V1 = c.V1 + 29944;
            c.A0 = 65535;
            c.V0 = 0x1F;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                pm.WriteU16(c.V1, (ushort)c.A0);
                c.V0 = c.V0 - 1;
                if ((int)c.V0 < 0) break;
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            c.V1 = 0x80130000;
            c.V1 = c.V1 + 30008;
            c.A0 = 65535;
            c.V0 = 0x1F;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                pm.WriteU16(c.V1, (ushort)c.A0);
                c.V0 = c.V0 - 1;
                if ((int)c.V0 < 0) break;
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
        }

        /// <summary>
        /// Marks all 16 load slots free by zeroing the state halfword at offset 4 of each 12-byte
        /// slot from 0x80072FA0, which is the field LoadGfxAsync tests and LoadPendingGfx
        /// dispatches on. It then calls func_800EAEA4 to refill its 0xFFFF run. Only RA is saved,
        /// in a 24-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetPendingGfxLoad(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.RA);
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 12192;
            c.V0 = 15;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                pm.WriteU16(c.V1 + 4, (ushort)(0));
                c.V0 = c.V0 - 1;
                if ((int)c.V0 < 0) break;
                c.V1 = c.V1 + 12;
            }
            c.V1 = c.V1 + 12;
            c.RA = 0x800EAF18;
            func_800EAEA4(c, m);
            c.RA = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Takes a 16-bit id in A0 and queues its descriptor in the first free slot. V0 returns -1
        /// when the descriptor's first word is 0 or 0xFFFFFFFF. After a slot is claimed it returns
        /// the data pointer (descriptor + 4), and it returns 0 when all 16 slots are busy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadGfxAsync(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            // Bit 15 picks the table. When clear, a fixed word table at 0x800A3B5C (0x800A0000 +
            // 15196) is indexed by id. When set, a table whose base pointer is stored at
            // 0x8003C798 is indexed by id & 0x7FFF; id 0x8003 reads that table's fourth word.
            c.V0 = c.A0 & 32768;
            if (c.V0 == 0) {
                c.V0 = c.A0 & 32767;
                // Because bit 15 is clear on this path, id << 2 is the same byte offset as the
                // masked index times four.
                c.V0 = c.A0 << 2;
                c.At = 0x800A0000;
                c.At = c.At + c.V0;
                c.A1 = pm.ReadU32(c.At + 15196);
            } else {
                c.V0 = c.A0 & 32767;
                c.V1 = 0x80040000;
                c.V1 = pm.ReadU32(c.V1 - 14440);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A1 = pm.ReadU32(c.V0 + 0);
            }
            // A first word of 0 or all ones means there is nothing to load; both cases return -1
            // with the slots untouched.
            c.V1 = pm.ReadU32(c.A1 + 0);
            if (c.V1 == 0) {
                c.V0 = 0xFFFFFFFF;
                return;
            }
            c.V0 = 0xFFFFFFFF;
            if (c.V1 == c.V0) return;
            c.V1 = 0;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 12192;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = pm.ReadU16(c.A0 + 4);
                // A slot is free when its state halfword is 0. Claiming it stores descriptor + 4
                // at offset 0, zeroes offsets 6 and 8, and copies the descriptor's first halfword
                // into the state. That value decides how LoadPendingGfx treats the slot: 1-3
                // direct, 4 compressed, higher values skipped.
                if (c.V0 == 0) {
                    c.V1 = c.V1 + 1;
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = pm.ReadU16(c.A1 + 0);
                    c.V0 = c.A1 + 4;
                    pm.WriteU16(c.A0 + 6, (ushort)(0));
                    pm.WriteU16(c.A0 + 8, (ushort)(0));
                    pm.WriteU32(c.A0, c.V0);
                    pm.WriteU16(c.A0 + 4, (ushort)(c.V1));
                    return;
                }
                c.V1 = c.V1 + 1;
                // After 16 busy slots the loop ends with V0 = 0, the full-queue result.
                c.V0 = unchecked((uint)(((int)(c.V1) < 16) ? 1 : 0));
                if (c.V0 == 0) break;
                c.A0 = c.A0 + 12;
            }
            c.A0 = c.A0 + 12;
        }

        /// <summary>
        /// Appends the nibble in A0 to the output at the write pointer (0x80130000 + 30076), low
        /// half first. With the half flag at 30084 clear, it stores A0 as the whole byte and sets
        /// the flag. With the flag set, it adds A0 &lt;&lt; 4 to that byte, clears the flag and
        /// advances the pointer, so writing 3 then 10 leaves byte 0xA3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecompressWriteNibble(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.V1 = c.A0;
            c.V0 = 0x80130000;
            c.V0 = pm.ReadU32(c.V0 + 30084);
            if (c.V0 != 0) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                c.V1 = 0x80130000;
                c.V1 = pm.ReadU32(c.V1 + 30076);
                c.V0 = 1;
                c.At = 0x80130000;
                pm.WriteU32(c.At + 30084, c.V0);
                pm.WriteU8(c.V1, unchecked((byte)(c.A0)));
                return;
            }
            c.A0 = 0x80130000;
            c.A0 = pm.ReadU32(c.A0 + 30076);
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30084, 0);
            c.V0 = pm.ReadU8(c.A0 + 0);
            c.V1 = c.V1 << 4;
            c.V0 = c.V0 + c.V1;
            pm.WriteU8(c.A0 + 0, unchecked((byte)(c.V0)));
            c.V0 = 0x80130000;
            c.V0 = pm.ReadU32(c.V0 + 30076);
            c.V0 = c.V0 + 1;
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30076, c.V0);
        }

        /// <summary>
        /// Returns in V0 the next nibble from the input at the read pointer (0x80130000 + 30072),
        /// high half first, the reverse of the writer's order. With the flag at 30080 clear, it
        /// returns byte &gt;&gt; 4 and sets the flag without moving. With the flag set, it returns
        /// byte &amp; 15, clears the flag and advances by one, so byte 0xA3 yields 10 then 3. The
        /// result is always 0..15.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecompressReadNibble(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.V0 = 0x80130000;
            c.V0 = pm.ReadU32(c.V0 + 30080);
            if (c.V0 != 0) {
                c.V1 = 1;
            } else {
                c.V1 = 1;
                c.V0 = 0x80130000;
                c.V0 = pm.ReadU32(c.V0 + 30072);
                c.At = 0x80130000;
                pm.WriteU32(c.At + 30080, c.V1);
                c.V0 = pm.ReadU8(c.V0 + 0);
                c.V0 = c.V0 >> 4;
                return;
            }
            c.V0 = 0x80130000;
            c.V0 = pm.ReadU32(c.V0 + 30072);
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30080, 0);
            c.V1 = pm.ReadU8(c.V0 + 0);
            c.V0 = c.V0 + 1;
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30072, c.V0);
            c.V0 = c.V1 & 15;
        }

        /// <summary>
        /// Decodes a nibble-coded stream at A1 into a buffer at A0 and returns in V0 how many bytes
        /// the output ran past 8192, or 0. The first 8 source bytes are a header; the nibble stream
        /// starts right after them. Each command nibble selects a handler through the word table at
        /// 0x800DC1E8 (0x800E0000 - 15896), and each handler is matched by the address stored
        /// there. Saved registers sit in a 104-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecompressData(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.SP = c.SP - 104;
            pm.WriteU32(c.SP + 92, c.S3);
            c.S3 = c.A0;
            c.A0 = c.SP + 16;
            c.V1 = 0;
            pm.WriteU32(c.SP + 96, c.RA);
            pm.WriteU32(c.SP + 88, c.S2);
            pm.WriteU32(c.SP + 84, c.S1);
            pm.WriteU32(c.SP + 80, c.S0);
            // Header bytes are zero-extended into the 8 words at SP+16 so the header-lookup
            // handler can index them by command value.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = pm.ReadU8(c.A1 + 0);
                c.A1 = c.A1 + 1;
                c.V1 = c.V1 + 1;
                pm.WriteU32(c.A0 + 0, c.V0);
                c.V0 = unchecked((uint)(((int)(c.V1) < 8) ? 1 : 0));
                if (c.V0 == 0) break;
                c.A0 = c.A0 + 4;
            }
            c.A0 = c.A0 + 4;
            // The four words here are the only state the nibble helpers use, so both flags and
            // both pointers must be set before the first read or write.
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30080, 0);
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30084, 0);
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30072, c.A1);
            c.At = 0x80130000;
            pm.WriteU32(c.At + 30076, c.S3);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 0x800EB100;
                DecompressReadNibble(c, m);
                c.V1 = c.V0 & 255;
                c.V0 = unchecked((uint)((c.V1 < 16) ? 1 : 0));
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    continue;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x800E0000;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At - 15896);
                uint target = c.V0;
                // This handler marks the end of the stream.
                if (target == 0x800EB2D0) break;
                // Long zero run: two nibbles a and b give a*16 + b + 19 zeros, from 19 to 274. For
                // example, a = 1 and b = 2 writes 37 zeros.
                if (target == 0x800EB128) {
                    c.S0 = 0;
                    c.RA = 0x800EB130;
                    DecompressReadNibble(c, m);
                    c.S1 = c.V0 & 255;
                    c.RA = 0x800EB138;
                    DecompressReadNibble(c, m);
                    c.V1 = c.V0 & 255;
                    c.V0 = c.S1 << 4;
                    c.V0 = c.V0 + c.V1;
                    c.S2 = c.V0 + 19;
                    if (c.S2 == 0) continue;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = 0;
                        c.RA = 0x800EB158;
                        DecompressWriteNibble(c, m);
                        c.S0 = c.S0 + 1;
                        c.V0 = unchecked((uint)(((int)(c.S0) < (int)(c.S2)) ? 1 : 0));
                        if (c.V0 == 0) break;
                    }
                    continue;
                }
                // Doubled nibble: reads one value and writes it twice.
                if (target == 0x800EB170) {
                    c.RA = 0x800EB178;
                    DecompressReadNibble(c, m);
                    c.S0 = c.V0 & 255;
                    c.A0 = c.S0;
                    c.RA = 0x800EB184;
                    DecompressWriteNibble(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x800EB18C;
                    DecompressWriteNibble(c, m);
                    continue;
                }
                // Literal copy through fall-through entry points: the first entry copies three
                // nibbles, the second two, the third one.
                if (target == 0x800EB194 || target == 0x800EB1A4 || target == 0x800EB1B4) {
                    if (target == 0x800EB194) {
                        c.RA = 0x800EB19C;
                        DecompressReadNibble(c, m);
                        c.A0 = c.V0 & 255;
                        c.RA = 0x800EB1A4;
                        DecompressWriteNibble(c, m);
                    }
                    if (target == 0x800EB194 || target == 0x800EB1A4) {
                        c.RA = 0x800EB1AC;
                        DecompressReadNibble(c, m);
                        c.A0 = c.V0 & 255;
                        c.RA = 0x800EB1B4;
                        DecompressWriteNibble(c, m);
                    }
                    c.RA = 0x800EB1BC;
                    DecompressReadNibble(c, m);
                    c.A0 = c.V0 & 255;
                    c.RA = 0x800EB1C4;
                    DecompressWriteNibble(c, m);
                    continue;
                }
                // Short run: a value nibble, then a count nibble n, writes the value n + 3 times.
                // Value 7 with n = 2 writes 7 five times.
                if (target == 0x800EB1CC) {
                    c.S0 = 0;
                    c.RA = 0x800EB1D4;
                    DecompressReadNibble(c, m);
                    c.S1 = c.V0 & 255;
                    c.RA = 0x800EB1DC;
                    DecompressReadNibble(c, m);
                    c.V1 = c.V0 & 255;
                    c.S2 = c.V1 + 3;
                    if (c.S2 == 0) continue;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S1 & 255;
                        c.RA = 0x800EB1F4;
                        DecompressWriteNibble(c, m);
                        c.S0 = c.S0 + 1;
                        c.V0 = unchecked((uint)(((int)(c.S0) < (int)(c.S2)) ? 1 : 0));
                        if (c.V0 == 0) break;
                    }
                    continue;
                }
                // Short zero run: a count nibble n writes n + 3 zeros, from 3 to 18.
                if (target == 0x800EB20C) {
                    c.S0 = 0;
                    c.RA = 0x800EB214;
                    DecompressReadNibble(c, m);
                    c.S1 = c.V0 & 255;
                    c.S2 = c.S1 + 3;
                    if (c.S2 == 0) continue;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = 0;
                        c.RA = 0x800EB22C;
                        DecompressWriteNibble(c, m);
                        c.S0 = c.S0 + 1;
                        c.V0 = unchecked((uint)(((int)(c.S0) < (int)(c.S2)) ? 1 : 0));
                        if (c.V0 == 0) break;
                    }
                    continue;
                }
                // Header lookup: SP + v*4 - 12 equals SP + 16 + (v - 7)*4, so the byte index is
                // the command nibble minus 7, and command 9 reads header byte 2. The byte's high
                // half picks what happens to its low half: 0x20 writes it twice, 0x10 once, 0x60
                // writes low + 3 zeros, and any other high half writes nothing.
                if (target == 0x800EB244) {
                    c.V0 = c.V1 << 2;
                    c.V0 = c.SP + c.V0;
                    c.S1 = pm.ReadU32(c.V0 - 12);
                    c.V0 = 32;
                    c.V1 = c.S1 & 240;
                    if (c.V1 == c.V0) {
                        c.V0 = unchecked((uint)(((int)(c.V1) < 33) ? 1 : 0));
                        c.A0 = c.S1 & 15;
                        c.RA = 0x800EB294;
                        DecompressWriteNibble(c, m);
                        c.A0 = c.S1 & 15;
                        c.RA = 0x800EB29C;
                        DecompressWriteNibble(c, m);
                        continue;
                    }
                    c.V0 = unchecked((uint)(((int)(c.V1) < 33) ? 1 : 0));
                    if (c.V0 != 0) {
                        c.V0 = 16;
                        if (c.V1 != c.V0) continue;
                        c.A0 = c.S1 & 15;
                        c.RA = 0x800EB29C;
                        DecompressWriteNibble(c, m);
                        continue;
                    }
                    c.V0 = 16;
                    c.V0 = 96;
                    if (c.V1 != c.V0) {
                        c.V0 = c.S1 & 15;
                        continue;
                    }
                    c.V0 = c.S1 & 15;
                    c.S2 = c.V0 + 3;
                    if (c.S2 == 0) {
                        c.S0 = 0;
                        continue;
                    }
                    c.S0 = 0;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = 0;
                        c.RA = 0x800EB2B8;
                        DecompressWriteNibble(c, m);
                        c.S0 = c.S0 + 1;
                        c.V0 = unchecked((uint)(((int)(c.S0) < (int)(c.S2)) ? 1 : 0));
                        if (c.V0 == 0) break;
                    }
                    continue;
                }
                // Any other table entry is handed to the dispatcher with its address in V0, and
                // the method returns straight after.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
            // Overflow check: written = write pointer - A0. If A0 + 8192 < pointer (unsigned), V0
            // = written - 8192, so 8200 bytes written gives 8 and exactly 8192 gives 0.
            c.V1 = 0x80130000;
            c.V1 = pm.ReadU32(c.V1 + 30076);
            c.V0 = c.S3 + 8192;
            c.V0 = unchecked((uint)((c.V0 < c.V1) ? 1 : 0));
            if (c.V0 != 0) {
                c.V0 = c.V1 - c.S3;
                c.V0 = c.V0 + 8192;
            } else {
                c.V0 = c.V1 - c.S3;
                c.V0 = 0;
            }
            c.RA = pm.ReadU32(c.SP + 96);
            c.S3 = pm.ReadU32(c.SP + 92);
            c.S2 = pm.ReadU32(c.SP + 88);
            c.S1 = pm.ReadU32(c.SP + 84);
            c.S0 = pm.ReadU32(c.SP + 80);
            c.SP = (c.SP + 104) + (0);
        }

        /// <summary>
        /// Walks all 16 slots once, with the counter kept at SP+288, the slot pointer in FP and its
        /// state halfword in S7, and acts on each slot by state. States 1-3 send every 12-byte
        /// entry of the slot's list straight to LoadTPage and then free the slot. State 4
        /// decompresses entries into 8 KiB buffers and uploads them, using at most four buffers per
        /// call across all slots (counted in S6). States 0 and above 4 are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadPendingGfx(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.SP = c.SP - 336;
            pm.WriteU32(c.SP + 320, c.S6);
            c.S6 = 0;
            pm.WriteU32(c.SP + 328, c.FP);
            c.FP = 0x80070000;
            c.FP = c.FP + 12192;
            pm.WriteU32(c.SP + 324, c.S7);
            c.S7 = c.FP + 4;
            pm.WriteU32(c.SP + 332, c.RA);
            pm.WriteU32(c.SP + 316, c.S5);
            pm.WriteU32(c.SP + 312, c.S4);
            pm.WriteU32(c.SP + 308, c.S3);
            pm.WriteU32(c.SP + 304, c.S2);
            pm.WriteU32(c.SP + 300, c.S1);
            pm.WriteU32(c.SP + 296, c.S0);
            pm.WriteU32(c.SP + 288, 0);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = pm.ReadU16(c.S7 + 0);
                c.V0 = unchecked((uint)(((int)(c.V1) < 4) ? 1 : 0));
                if (c.V0 != 0) {
                    // Entries are 12 bytes. Word 0 gives A3 (high half) and the fifth stack
                    // argument (low half), word 1 the sixth and seventh, and word 2 goes to A0. A
                    // list ends at an entry whose first word is 0xFFFFFFFF; a list that starts
                    // with one sends nothing but still frees the slot.
                    if (c.V1 != 0) {
                        c.T0 = 0xFFFFFFFF;
                        c.S1 = pm.ReadU32(c.FP + 0);
                        c.V0 = pm.ReadU32(c.S1 + 0);
                        if (c.V0 == c.T0) {
                            c.S4 = 0xFFFFFFFF;
                        } else {
                            c.S4 = 0xFFFFFFFF;
                            c.S0 = c.S1 + 8;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A2 = 0;
                                c.S2 = pm.ReadU32(c.S1 + 0);
                                c.S1 = c.S1 + 12;
                                c.S3 = pm.ReadU32(c.S0 - 4);
                                c.A1 = pm.ReadU16(c.S7 + 0);
                                c.A0 = pm.ReadU32(c.S0 + 0);
                                // A1 is the state minus one, so states 1, 2 and 3 pass 0, 1 and 2;
                                // A2 is 0.
                                c.A1 = c.A1 - 1;
                                c.A3 = c.S2 >> 16;
                                c.V0 = c.S2 & 65535;
                                pm.WriteU32(c.SP + 16, c.V0);
                                c.V0 = c.S3 >> 16;
                                pm.WriteU32(c.SP + 20, c.V0);
                                c.V0 = c.S3 & 65535;
                                pm.WriteU32(c.SP + 24, c.V0);
                                c.RA = 0x800EB3E4;
                                SoTN_main.LoadTPage(c, m);
                                c.V0 = pm.ReadU32(c.S1 + 0);
                                if (c.V0 == c.S4) break;
                                c.S0 = c.S0 + 12;
                            }
                            c.S0 = c.S0 + 12;
                        }
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        pm.WriteU16(c.S7, (ushort)(0));
                        c.S7 = c.S7 + 12;
                    } else {
                        c.T0 = 0xFFFFFFFF;
                        c.S7 = c.S7 + 12;
                    }
                } else {
                    c.V0 = 4;
                    // Compressed entries: S6 picks the buffer at 0x8007EFE4 (0x80080000 - 4124) +
                    // S6 * 8192, so the four buffers sit 0x2000 apart.
                    if (c.V1 == c.V0) {
                        c.V0 = unchecked((uint)(((int)(c.S6) < 4) ? 1 : 0));
                        c.S1 = pm.ReadU32(c.FP + 0);
                        if (c.V0 == 0) {
                            c.V1 = c.S6 << 13;
                        } else {
                            c.V1 = c.S6 << 13;
                            c.S5 = c.S1 + 8;
                            bool entryDone = false;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = 0x80080000;
                                c.V0 = c.V0 - 4124;
                                c.S4 = c.V1 + c.V0;
                                c.A0 = c.S4;
                                c.S2 = pm.ReadU32(c.S1 + 0);
                                c.S0 = pm.ReadU32(c.S5 + 0);
                                c.S3 = pm.ReadU32(c.S5 - 4);
                                c.A1 = c.S0;
                                c.RA = 0x800EB430;
                                DecompressData(c, m);
                                // A nonzero overflow from DecompressData formats a message into
                                // the stack buffer at SP+32, using the format at 0x800DC228, the
                                // source pointer and the overflow count, and passes it to
                                // DebugInputWait_dra. The upload below still runs.
                                if (c.V0 == 0) {
                                    c.S1 = c.S1 + 12;
                                } else {
                                    c.S1 = c.S1 + 12;
                                    c.A0 = c.SP + 32;
                                    c.A1 = 0x800E0000;
                                    c.A1 = c.A1 - 15832;
                                    c.A2 = c.S0;
                                    c.A3 = c.V0;
                                    c.RA = 0x800EB450;
                                    SoTN_main.sprintf(c, m);
                                    c.A0 = c.SP + 32;
                                    c.RA = 0x800EB458;
                                    DebugInputWait_dra(c, m);
                                }
                                // The decompressed buffer, not the source, goes to LoadTPage, with
                                // A1 and A2 both 0 and words 0 and 1 packed the same way as on the
                                // direct path.
                                c.A0 = c.S4;
                                c.A1 = 0;
                                c.A2 = 0;
                                c.A3 = c.S2 >> 16;
                                c.V0 = c.S2 & 65535;
                                pm.WriteU32(c.SP + 16, c.V0);
                                c.V0 = c.S3 >> 16;
                                pm.WriteU32(c.SP + 20, c.V0);
                                c.V0 = c.S3 & 65535;
                                pm.WriteU32(c.SP + 24, c.V0);
                                c.RA = 0x800EB484;
                                SoTN_main.LoadTPage(c, m);
                                // Storing the advanced entry pointer back into the slot lets a
                                // slot cut off by the four-buffer limit keep state 4 and resume at
                                // its next entry on a later call.
                                pm.WriteU32(c.FP + 0, c.S1);
                                c.V0 = pm.ReadU32(c.S1 + 0);
                                c.T0 = 0xFFFFFFFF;
                                // When the list ends the slot is freed. S6 is only counted when
                                // more entries follow, so finishing a list does not use up a
                                // buffer index and the next slot's first entry reuses the same
                                // one.
                                if (c.V0 == c.T0) {
                                    c.S5 = c.S5 + 12;
                                    entryDone = true;
                                    break;
                                }
                                c.S5 = c.S5 + 12;
                                c.S6 = c.S6 + 1;
                                c.V0 = unchecked((uint)(((int)(c.S6) < 4) ? 1 : 0));
                                if (c.V0 == 0) break;
                                c.V1 = c.S6 << 13;
                            }
                            if (entryDone) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                pm.WriteU16(c.S7, (ushort)(0));
                            } else {
                                c.V1 = c.S6 << 13;
                            }
                        }
                        c.S7 = c.S7 + 12;
                    } else {
                        c.V0 = unchecked((uint)(((int)(c.S6) < 4) ? 1 : 0));
                        c.S7 = c.S7 + 12;
                    }
                }
                c.T0 = pm.ReadU32(c.SP + 288);
                // FP moves to the next slot in step with S7; the loop stops after the sixteenth
                // slot.
                c.FP = c.FP + 12;
                c.T0 = c.T0 + 1;
                c.V0 = unchecked((uint)(((int)(c.T0) < 16) ? 1 : 0));
                if (c.V0 == 0) break;
                pm.WriteU32(c.SP + 288, c.T0);
            }
            pm.WriteU32(c.SP + 288, c.T0);
            c.RA = pm.ReadU32(c.SP + 332);
            c.FP = pm.ReadU32(c.SP + 328);
            c.S7 = pm.ReadU32(c.SP + 324);
            c.S6 = pm.ReadU32(c.SP + 320);
            c.S5 = pm.ReadU32(c.SP + 316);
            c.S4 = pm.ReadU32(c.SP + 312);
            c.S3 = pm.ReadU32(c.SP + 308);
            c.S2 = pm.ReadU32(c.SP + 304);
            c.S1 = pm.ReadU32(c.SP + 300);
            c.S0 = pm.ReadU32(c.SP + 296);
            c.SP = (c.SP + 336) + (0);
        }

        /// <summary>
        /// Reshapes its arguments for LoadTPage. With A0 pointing at a record, it passes record + 4
        /// as A0, keeps A1 and sets A2 to 0. The incoming A2 moves into A3, the incoming A3 becomes
        /// the fifth stack argument, and the record's bytes 0 and 1 become the sixth and seventh.
        /// Only RA is saved, in a 40-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800EB4F8(CpuContext c, IMemory m) {
            var pm = (PSMemory)m;
            c.SP = c.SP - 40;
            pm.WriteU32(c.SP + 16, c.A3);
            c.A3 = c.A2;
            pm.WriteU32(c.SP + 32, c.RA);
            c.V0 = pm.ReadU8(c.A0 + 0);
            c.A2 = 0;
            pm.WriteU32(c.SP + 20, c.V0);
            c.V0 = pm.ReadU8(c.A0 + 1);
            c.A0 = c.A0 + 4;
            pm.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x800EB524;
            SoTN_main.LoadTPage(c, m);
            c.RA = pm.ReadU32(c.SP + 32);
            c.SP = (c.SP + 40) + (0);
        }

    }
}
