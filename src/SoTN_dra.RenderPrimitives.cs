/*
 * Builds packets for 1280 records and links each one into a table of list heads. Word 0 of the
 * area at 528482304 holds the table base, and words 4 to 32 hold the next free slot of eight
 * pools; each slot is a pool offset plus a global count times the packet size. The counts are
 * checked against per-pool caps. While a countdown word is nonzero, the call emits at most one
 * fixed packet and skips the record walk. Otherwise each visible record picks a builder by its
 * type byte through a table of jump targets, and some of those builders also call SetDrawMode or
 * SetDrawEnv.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Takes all input from the register context and memory and returns nothing in V0. Its work
        /// shows only in memory: packets in the pools, table links and updated counts. m must be a
        /// PSMemory, because the first statement casts it and a C# cast throws InvalidCastException
        /// for any other type. S0 to S7, FP and RA are saved in the frame and restored at L11 on
        /// the normal exit. S1, S3 and FP are given fixed addresses that every builder below relies
        /// on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenderPrimitives(CpuContext c, IMemory m) {
            // g is the typed view of m used for every load and store here; the helpers called
            // later receive c and m, so they see the same registers and memory.
            var g = (PSMemory)m;
            // Reserves a 176-byte frame. SP+16 holds the fifth argument for SetDrawMode, and SP+24
            // to SP+115 holds a 92-byte copy handed to SetDrawEnv. SP+120 is the record index,
            // SP+128 a saved halfword offset, and SP+136 to SP+172 the saved registers. L11 gives
            // back the same 176 bytes.
            c.SP = c.SP - 176;
            g.WriteU32(c.SP + 168, c.FP);
            // FP becomes 528482304 plus 296, the address of a four-halfword record that is filled
            // just below with 0, 0, 255 and 255. The address itself is passed to every SetDrawMode
            // call through SP+16, so those values must be in place before the first call; nothing
            // else in this method changes them.
            c.FP = 528482304;
            c.FP = c.FP | 296;
            g.WriteU32(c.SP + 140, c.S1);
            // S1 gets the same base and becomes base plus 36 at the countdown test. From then on
            // it is the scratch buffer where each packet is assembled before being copied into its
            // pool slot. In every builder S1+3 holds a length byte and S1+7 a code byte.
            c.S1 = 528482304;
            // 66548, 81908 and 86004 are the offsets of three pools from the pool base in A0. The
            // other five pool offsets (15476, 55412, 64628, 3188 and 116) are written inline where
            // their cursors are computed.
            c.A1 = 65536;
            c.A1 = c.A1 | 1012;
            c.A2 = 65536;
            c.A2 = c.A2 | 16372;
            c.A3 = 65536;
            c.A3 = c.A3 | 20468;
            // A0 is the pool base, loaded from the global pointer at 2147942400 minus 15492. Every
            // cursor below is this base plus a fixed offset plus count times size, so the cursors
            // hold only for the buffer this pointer names during this call. L7 rereads the same
            // pointer.
            c.A0 = 2147942400;
            c.A0 = g.ReadU32(c.A0 - 15492);
            c.V0 = 255;
            // The callee registers are stored at SP+136 to SP+172 here and come back from the same
            // slots at L11.
            g.WriteU32(c.SP + 172, c.RA);
            g.WriteU32(c.SP + 164, c.S7);
            g.WriteU32(c.SP + 160, c.S6);
            g.WriteU32(c.SP + 156, c.S5);
            g.WriteU32(c.SP + 152, c.S4);
            g.WriteU32(c.SP + 148, c.S3);
            g.WriteU32(c.SP + 144, c.S2);
            g.WriteU32(c.SP + 136, c.S0);
            g.WriteU16(c.FP, (ushort)(0));
            // V1 is the count for the 52-byte pool, read from 2148073472 plus 31024; L3 raises
            // this same word by one for each packet it adds.
            c.V1 = 2148073472;
            c.V1 = g.ReadU32(c.V1 + 31024);
            c.S3 = 528482304;
            c.At = 528482304;
            // The four halfwords of the FP record become 0, 0, 255 and 255. The stores go through
            // the fixed address rather than through FP, but hit the same bytes.
            g.WriteU16(c.At + 298, (ushort)(0));
            c.At = 528482304;
            g.WriteU16(c.At + 300, (ushort)(c.V0));
            c.At = 528482304;
            g.WriteU16(c.At + 302, (ushort)(c.V0));
            // Word 0 of the base area is the table base, pool base plus 1140. Every link step
            // below reads this word and indexes it by the record's halfword at S0 times 4, so
            // index 5 touches the entry 20 bytes in. The countdown path links into entry 0.
            c.V0 = c.A0 + 1140;
            g.WriteU32(c.S3, c.V0);
            // This shift-and-add chain multiplies the count by 52: 2V plus V is 3V, times 4 is
            // 12V, plus V is 13V, and times 4 is 52V. With a count of 3 the cursor lands at pool
            // base plus 15476 plus 156. L3 writes its 52-byte packets there and then adds 52 to
            // word 4 and one to the count, keeping cursor and count in step.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 15476;
            // The next counts are loaded ahead of their arithmetic. T0 keeps the count of the
            // 16-byte pool, because the countdown path tests it again below.
            c.V1 = 2148073472;
            c.V1 = g.ReadU32(c.V1 + 31028);
            c.T0 = 2148073472;
            c.T0 = g.ReadU32(c.T0 + 31044);
            c.V0 = c.V0 + c.A0;
            c.At = 528482304;
            g.WriteU32(c.At + 4, c.V0);
            // Count times 36 (8V plus V is 9V, times 4) plus 55412 gives the next 36-byte slot,
            // stored in word 8 and filled by L2.
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 55412;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2148073472;
            c.V1 = g.ReadU32(c.V1 + 31032);
            c.V0 = c.V0 + c.A0;
            c.At = 528482304;
            g.WriteU32(c.At + 8, c.V0);
            // Count times 40 (4V plus V is 5V, times 8) plus 64628 gives the next 40-byte slot,
            // stored in word 12 for L4.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V1 = 64628;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2148073472;
            c.V1 = g.ReadU32(c.V1 + 31036);
            c.V0 = c.V0 + c.A0;
            c.At = 528482304;
            g.WriteU32(c.At + 12, c.V0);
            // Count times 20 (5V times 4) plus the 66548 in A1 gives the next 20-byte slot for L1,
            // stored in word 16; after this A1 is free for other uses.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.A0;
            c.At = 528482304;
            g.WriteU32(c.At + 16, c.V0);
            // T0 times 16 plus 81908 gives the next 16-byte slot, stored in word 20. The result
            // also stays in A1, because the countdown path writes through A1 directly instead of
            // reloading word 20 first.
            c.V0 = c.T0 << 4;
            c.V0 = c.V0 + c.A2;
            c.V1 = 2148073472;
            c.V1 = g.ReadU32(c.V1 + 31020);
            c.A1 = c.V0 + c.A0;
            c.At = 528482304;
            g.WriteU32(c.At + 20, c.A1);
            // Count times 12 plus 3188 gives the next 12-byte slot, stored in word 24. SetDrawMode
            // fills this pool, and its count at 31020 is tested against 1024 before each trailing
            // mode packet.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 3188;
            c.V1 = 2148073472;
            c.V1 = g.ReadU32(c.V1 + 31048);
            c.V0 = c.V0 + c.A0;
            c.At = 528482304;
            g.WriteU32(c.At + 24, c.V0);
            // Count times 20 plus 86004 gives the next 20-byte slot for L5, stored in word 28.
            // This pool has the same packet size as word 16 but keeps its own count and a cap of
            // 512.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A3;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2148073472;
            c.V1 = g.ReadU32(c.V1 + 31052);
            // A3 now addresses the countdown word at 2147745792 minus 16136. It is read once here
            // and decremented at the end of the countdown path.
            c.A3 = 2147745792;
            c.A3 = c.A3 - 16136;
            c.At = 528482304;
            g.WriteU32(c.At + 28, c.V0);
            c.V0 = g.ReadU32(c.A3);
            // Count times 64 (a shift by 6) plus 116 gives the next 64-byte slot for L7, stored in
            // word 32.
            c.V1 = c.V1 << 6;
            c.V1 = c.V1 + 116;
            c.V1 = c.V1 + c.A0;
            c.At = 528482304;
            g.WriteU32(c.At + 32, c.V1);
            // A zero countdown word goes on to the record walk. A nonzero word takes the other
            // arm, which emits one fixed packet, or nothing when the 16-byte pool already holds
            // 256 or more. Both outcomes leave through L11 without visiting any record.
            if (c.V0 == 0) {
                c.S1 = c.S1 | 36;
            } else {
                c.S1 = c.S1 | 36;
                // This is an unsigned test of the 16-byte pool count against 256. At 256 or more
                // the method returns without touching the countdown word, so the same test runs
                // again on the next call.
                c.V0 = (c.T0 < 256) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A2 = 4278190080;
                    goto L11;
                }
                c.A2 = 4278190080;
                // Fills the next 16-byte slot in place through A1. AND 253 clears bit 1 of its
                // code byte, the bit that L0 sets for flag bit 1, so 98 would become 96. The other
                // bits keep whatever the slot already held.
                c.V0 = g.ReadU8(c.A1 + 7);
                c.V0 = c.V0 & 253;
                g.WriteU8(c.A1 + 7, (byte)c.V0);
                c.V1 = 528482304;
                c.V1 = g.ReadU32(c.V1 + 20);
                // The bytes at 2147745792 minus 16148, minus 16144 and minus 16140 go to slot
                // bytes 4, 5 and 6. These are the bytes that L0 fills from a record's three bytes
                // at S0 minus 34 to minus 32. Word 20 is reread before each store but holds the
                // same value throughout.
                c.V0 = 2147745792;
                c.V0 = g.ReadU8(c.V0 - 16148);
                g.WriteU8(c.V1 + 4, (byte)c.V0);
                c.V1 = 528482304;
                c.V1 = g.ReadU32(c.V1 + 20);
                c.V0 = 2147745792;
                c.V0 = g.ReadU8(c.V0 - 16144);
                g.WriteU8(c.V1 + 5, (byte)c.V0);
                c.V1 = 528482304;
                c.V1 = g.ReadU32(c.V1 + 20);
                c.V0 = 2147745792;
                c.V0 = g.ReadU8(c.V0 - 16140);
                g.WriteU8(c.V1 + 6, (byte)c.V0);
                c.V0 = 528482304;
                c.V0 = g.ReadU32(c.V0 + 20);
                // A1 is rebuilt as the low-24-bit mask 16777215 (16711680 OR 65535) for the link
                // step, now that the slot pointer it held is no longer needed.
                c.A1 = 16711680;
                // Halfwords 8 and 10 get 0, and halfwords 12 and 14 get 256 and 240. This matches
                // the L0 layout, where 8 and 10 take a position and 12 and 14 the two size bytes.
                g.WriteU16(c.V0 + 8, (ushort)(0));
                c.V0 = 528482304;
                c.V0 = g.ReadU32(c.V0 + 20);
                c.A1 = c.A1 | 65535;
                g.WriteU16(c.V0 + 10, (ushort)(0));
                c.V1 = 528482304;
                c.V1 = g.ReadU32(c.V1 + 20);
                c.V0 = 256;
                g.WriteU16(c.V1 + 12, (ushort)(c.V0));
                c.V1 = 528482304;
                c.V1 = g.ReadU32(c.V1 + 20);
                c.V0 = 240;
                g.WriteU16(c.V1 + 14, (ushort)(c.V0));
                // Splices the packet onto the front of the list at table entry 0. The slot's first
                // word keeps its top byte and takes the entry's low 24 bits; the entry then keeps
                // its own top byte and takes the slot address's low 24 bits. If the entry held
                // 0x00801000 and the slot is at 0x80905000, the slot word ends in 0x801000 and the
                // entry becomes 0x00905000.
                c.A0 = 528482304;
                c.A0 = g.ReadU32(c.A0 + 20);
                c.V0 = g.ReadU32(c.S3);
                c.V1 = g.ReadU32(c.A0);
                c.V0 = g.ReadU32(c.V0);
                c.V1 = c.V1 & c.A2;
                c.V0 = c.V0 & c.A1;
                c.V1 = c.V1 | c.V0;
                g.WriteU32(c.A0, c.V1);
                c.A0 = g.ReadU32(c.S3);
                c.V0 = 528482304;
                c.V0 = g.ReadU32(c.V0 + 20);
                c.V1 = g.ReadU32(c.A0);
                c.V0 = c.V0 & c.A1;
                c.V1 = c.V1 & c.A2;
                c.V1 = c.V1 | c.V0;
                g.WriteU32(c.A0, c.V1);
                // One slot is now used: the 16-byte count goes up by one, the countdown word goes
                // down by one, and the jump to L11 restores registers and returns. So while the
                // countdown is nonzero and the pool has room, each call adds exactly one such
                // packet and walks no records.
                c.V0 = 2148073472;
                c.V0 = g.ReadU32(c.V0 + 31044);
                c.V1 = g.ReadU32(c.A3);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 - 1;
                c.At = 2148073472;
                g.WriteU32(c.At + 31044, c.V0);
                g.WriteU32(c.A3, c.V1);
                goto L11;
            }
            // From here on A1 records whether the last record that reached a builder had bit 16 of
            // its type byte set. It starts at 0, is recomputed at L8 and L9, and is left alone by
            // skipped records. When it is 1, a record with flag bit 1024 gets no leading mode
            // packet.
            c.A1 = 0;
            // The record index lives at SP+120 rather than in a register, because the builders
            // reuse every temporary register.
            g.WriteU32(c.SP + 120, 0);
            // S4 and S5 are the low-24-bit and top-byte masks that every link step in the loop
            // uses without reloading them.
            c.S4 = 16711680;
            c.S4 = c.S4 | 65535;
            c.S5 = 4278190080;
            // S0 walks the records, starting at 2148007936 plus 28690 and moving 52 bytes per
            // record at L10. Fields are read from minus 34 to plus 13 around S0: minus 31 is the
            // type byte, the halfword at 0 is the table index, and plus 12 is the flag halfword.
            c.S0 = 2148007936;
            c.S0 = c.S0 + 28690;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A zero type byte marks an empty record and falls through to L10. Values 1 to 22
                // choose a builder below.
                c.S7 = g.ReadU8(c.S0 - 31);
                if (c.S7 != 0) {
                    // Flag bit 8 hides the record: only bit 4 is computed before falling through
                    // to L10. Otherwise S2 becomes 1 when flag bit 4 is clear and 0 when it is
                    // set, and builders L1 to L5 copy S2 into bit 0 of the code byte.
                    c.A0 = g.ReadU16(c.S0 + 12);
                    c.V0 = c.A0 & 8;
                    if (c.V0 != 0) {
                        c.V0 = c.A0 & 4;
                    } else {
                        c.V0 = c.A0 & 4;
                        // When the global word at 2148073472 plus 29676 is nonzero, only records
                        // with flag bit 128 go on and the rest are skipped. When the word is zero,
                        // bit 128 is not consulted here.
                        c.V1 = 2148073472;
                        c.V1 = g.ReadU32(c.V1 + 29676);
                        if (c.V1 == 0) {
                            c.S2 = (c.V0 < 1) ? 1u : 0u;
                        } else {
                            c.S2 = (c.V0 < 1) ? 1u : 0u;
                            c.V0 = c.A0 & 128;
                            if (c.V0 == 0) {
                                goto L10;
                            }
                        }
                        // Range test on the first X position. Adding 512 and keeping 16 bits maps
                        // signed values minus 512 to 512 onto 0 to 1024, so the unsigned test
                        // below 1025 accepts exactly that band. For example, 65000 (minus 536)
                        // becomes 65512 and is rejected, while 65024 (minus 512) wraps to 0 and
                        // passes. A rejected record skips to L10.
                        c.V0 = g.ReadU16(c.S0 - 30);
                        c.V0 = c.V0 + 512;
                        c.V0 = c.V0 & 65535;
                        c.V0 = (c.V0 < 1025) ? 1u : 0u;
                        if (c.V0 != 0) {
                            // The same band test runs on the first Y position, and a record must
                            // pass both to be drawn. When either test fails the record reaches L10
                            // without passing L8, so A1 keeps its value from the last drawn
                            // record.
                            c.V0 = g.ReadU16(c.S0 - 28);
                            c.V0 = c.V0 + 512;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (c.V0 < 1025) ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.V0 = c.A0 & 1024;
                            } else {
                                // Flag bit 1024 sets S6 to 1. S6 later becomes the A2 argument of
                                // the trailing SetDrawMode and, for L3 and L4, the only condition
                                // for emitting it. If A1 is also 0, a mode packet is built and
                                // linked here, before the record's own packet.
                                c.V0 = c.A0 & 1024;
                                if (c.V0 != 0) {
                                    if (c.A1 != 0) {
                                        c.S6 = 1;
                                    } else {
                                        c.S6 = 1;
                                        c.A1 = 0;
                                        // SetDrawMode fills the next 12-byte slot from word 24,
                                        // with A1, A2 and A3 all 0 and the FP record as the
                                        // stacked fifth argument.
                                        c.A2 = 0;
                                        c.A0 = g.ReadU32(c.S3 + 24);
                                        c.A3 = 0;
                                        g.WriteU32(c.SP + 16, c.FP);
                                        c.RA = 2148459104;
                                        SoTN_main.SetDrawMode(c, m);
                                        // Links the new mode packet at the record's table index
                                        // with the same splice as the countdown path. The packet's
                                        // first word takes the entry's low 24 bits, then the entry
                                        // takes the packet address's low 24 bits, and each keeps
                                        // its own top byte.
                                        c.V0 = g.ReadU16(c.S0);
                                        c.V1 = g.ReadU32(c.S3);
                                        c.A0 = g.ReadU32(c.S3 + 24);
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.V1;
                                        c.V1 = g.ReadU32(c.A0);
                                        c.V0 = g.ReadU32(c.V0);
                                        c.V1 = c.V1 & c.S5;
                                        c.V0 = c.V0 & c.S4;
                                        c.V1 = c.V1 | c.V0;
                                        g.WriteU32(c.A0, c.V1);
                                        c.A0 = g.ReadU16(c.S0);
                                        c.V0 = g.ReadU32(c.S3);
                                        c.A0 = c.A0 << 2;
                                        c.A0 = c.A0 + c.V0;
                                        c.V1 = g.ReadU32(c.A0);
                                        c.V0 = g.ReadU32(c.S3 + 24);
                                        c.V1 = c.V1 & c.S5;
                                        c.V0 = c.V0 & c.S4;
                                        c.V1 = c.V1 | c.V0;
                                        g.WriteU32(c.A0, c.V1);
                                        // One 12-byte slot is used: word 24 moves up by 12 and the
                                        // count at 31020 by one, so the next SetDrawMode call gets
                                        // a fresh slot.
                                        c.A0 = 2148073472;
                                        c.A0 = c.A0 + 31020;
                                        c.V0 = g.ReadU32(c.S3 + 24);
                                        c.V1 = g.ReadU32(c.A0);
                                        c.V0 = c.V0 + 12;
                                        c.V1 = c.V1 + 1;
                                        g.WriteU32(c.S3 + 24, c.V0);
                                        g.WriteU32(c.A0, c.V1);
                                    }
                                } else {
                                    // Without flag bit 1024, S6 is 0. L3 and L4 then add no
                                    // trailing mode packet, and the other builders pass 0 as A2.
                                    c.S6 = 0;
                                }
                                // Type bytes 1 to 22 map to table slots 0 to 21. The unsigned test
                                // sends 23 and above to L8, which only updates A1. The table of
                                // 32-bit targets sits at 2148401152 minus 15816 with four bytes
                                // per type, so type 3 reads the word 8 bytes in.
                                c.V1 = c.S7 - 1;
                                c.V0 = (c.V1 < 22) ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V0 = c.V1 << 2;
                                } else {
                                    c.V0 = c.V1 << 2;
                                    c.At = 2148401152;
                                    c.At = c.At + c.V0;
                                    c.V0 = g.ReadU32(c.At - 15816);
                                    // The loaded value is matched against known targets by a
                                    // binary search over fixed constants. Several targets fall
                                    // through into one another, for example L16 into L17, L18 and
                                    // L19, so a target picks both a block and a starting A1.
                                    var b1 = c.V0;
                                    if (b1 <= 2148464840) {
                                        if (b1 <= 2148464284) {
                                            if (b1 <= 2148463200) {
                                                if (b1 <= 2148460208) {
                                                    if (b1 == 2148459268) {
                                                        goto L0;
                                                    }
                                                    if (b1 == 2148459680) {
                                                        goto L1;
                                                    }
                                                    if (b1 == 2148460208) {
                                                        goto L2;
                                                    }
                                                } else if (b1 <= 2148461800) {
                                                    if (b1 == 2148460940) {
                                                        goto L3;
                                                    }
                                                    if (b1 == 2148461800) {
                                                        goto L4;
                                                    }
                                                } else {
                                                    if (b1 == 2148462548) {
                                                        goto L5;
                                                    }
                                                    if (b1 == 2148463200) {
                                                        goto L7;
                                                    }
                                                }
                                            } else if (b1 <= 2148464140) {
                                                if (b1 == 2148463624) {
                                                    goto L8;
                                                }
                                                if (b1 == 2148464024) {
                                                    goto L12;
                                                }
                                                if (b1 == 2148464140) {
                                                    goto L13;
                                                }
                                            } else if (b1 <= 2148464204) {
                                                if (b1 == 2148464200) {
                                                    goto L14;
                                                }
                                                if (b1 == 2148464204) {
                                                    goto L15;
                                                }
                                            } else {
                                                if (b1 == 2148464280) {
                                                    goto L16;
                                                }
                                                if (b1 == 2148464284) {
                                                    goto L17;
                                                }
                                            }
                                        } else if (b1 <= 2148464508) {
                                            if (b1 <= 2148464380) {
                                                if (b1 == 2148464288) {
                                                    goto L18;
                                                }
                                                if (b1 == 2148464292) {
                                                    goto L19;
                                                }
                                                if (b1 == 2148464380) {
                                                    goto L22;
                                                }
                                            } else if (b1 <= 2148464444) {
                                                if (b1 == 2148464440) {
                                                    goto L23;
                                                }
                                                if (b1 == 2148464444) {
                                                    goto L24;
                                                }
                                            } else {
                                                if (b1 == 2148464504) {
                                                    goto L25;
                                                }
                                                if (b1 == 2148464508) {
                                                    goto L26;
                                                }
                                            }
                                        } else if (b1 <= 2148464576) {
                                            if (b1 == 2148464512) {
                                                goto L27;
                                            }
                                            if (b1 == 2148464516) {
                                                goto L28;
                                            }
                                            if (b1 == 2148464576) {
                                                goto L29;
                                            }
                                        } else if (b1 <= 2148464760) {
                                            if (b1 == 2148464700) {
                                                goto L31;
                                            }
                                            if (b1 == 2148464760) {
                                                goto L32;
                                            }
                                        } else {
                                            if (b1 == 2148464764) {
                                                goto L33;
                                            }
                                            if (b1 == 2148464840) {
                                                goto L34;
                                            }
                                        }
                                    } else if (b1 <= 2148465276) {
                                        if (b1 <= 2148465088) {
                                            if (b1 <= 2148464852) {
                                                if (b1 == 2148464844) {
                                                    goto L35;
                                                }
                                                if (b1 == 2148464848) {
                                                    goto L36;
                                                }
                                                if (b1 == 2148464852) {
                                                    goto L37;
                                                }
                                            } else if (b1 <= 2148465004) {
                                                if (b1 == 2148464932) {
                                                    goto L38;
                                                }
                                                if (b1 == 2148465004) {
                                                    goto L39;
                                                }
                                            } else {
                                                if (b1 == 2148465008) {
                                                    goto L40;
                                                }
                                                if (b1 == 2148465088) {
                                                    goto L41;
                                                }
                                            }
                                        } else if (b1 <= 2148465100) {
                                            if (b1 == 2148465092) {
                                                goto L42;
                                            }
                                            if (b1 == 2148465096) {
                                                goto L43;
                                            }
                                            if (b1 == 2148465100) {
                                                goto L44;
                                            }
                                        } else if (b1 <= 2148465212) {
                                            if (b1 == 2148465180) {
                                                goto L45;
                                            }
                                            if (b1 == 2148465212) {
                                                goto L46;
                                            }
                                        } else {
                                            if (b1 == 2148465244) {
                                                goto L47;
                                            }
                                            if (b1 == 2148465276) {
                                                goto L48;
                                            }
                                        }
                                    } else if (b1 <= 2148465420) {
                                        if (b1 <= 2148465352) {
                                            if (b1 == 2148465308) {
                                                goto L49;
                                            }
                                            if (b1 == 2148465320) {
                                                goto L50;
                                            }
                                            if (b1 == 2148465352) {
                                                goto L51;
                                            }
                                        } else if (b1 <= 2148465396) {
                                            if (b1 == 2148465384) {
                                                goto L52;
                                            }
                                            if (b1 == 2148465396) {
                                                goto L53;
                                            }
                                        } else {
                                            if (b1 == 2148465408) {
                                                goto L54;
                                            }
                                            if (b1 == 2148465420) {
                                                goto L55;
                                            }
                                        }
                                    } else if (b1 <= 2148465496) {
                                        if (b1 == 2148465432) {
                                            goto L56;
                                        }
                                        if (b1 == 2148465464) {
                                            goto L57;
                                        }
                                        if (b1 == 2148465496) {
                                            goto L58;
                                        }
                                    } else if (b1 <= 2148465560) {
                                        if (b1 == 2148465528) {
                                            goto L59;
                                        }
                                        if (b1 == 2148465560) {
                                            goto L60;
                                        }
                                    } else {
                                        if (b1 == 2148465600) {
                                            goto L62;
                                        }
                                        if (b1 == 2148465636) {
                                            goto L65;
                                        }
                                    }
                                    // A value that matches no target is passed to Dispatcher.Call,
                                    // and the method returns right after without going through
                                    // L11.
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                    return;
                                    // L0 builds a 16-byte packet: word 0 is the link, bytes 4 to 6
                                    // are three record bytes, byte 7 is the code, halfwords 8 and
                                    // 10 are a position, and 12 and 14 are two sizes. The byte at
                                    // offset 3 is the packet length in words minus one, here 3.
                                    // The other builders follow the same rule: 4 for 20 bytes, 8
                                    // for 36, 9 for 40 and 12 for 52.
                                    L0: ;
                                    c.V0 = 3;
                                    g.WriteU8(c.S1 + 3, (byte)c.V0);
                                    c.V0 = 2148073472;
                                    // The code byte 96 is written before the capacity test either
                                    // way. If the 16-byte pool already holds 256 packets, nothing
                                    // else is built and control goes to L8.
                                    c.V0 = g.ReadU32(c.V0 + 31044);
                                    c.V1 = 96;
                                    c.V0 = (c.V0 < 256) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        g.WriteU8(c.S1 + 7, (byte)c.V1);
                                        goto L8;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V1);
                                    // Flag bit 1 raises the code byte from 96 to 98; the value 98
                                    // is loaded on both arms but stored only when the bit is set.
                                    // Unlike L1 to L5, L0 leaves bit 0 of the code byte alone and
                                    // ignores S2.
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 == 0) {
                                        c.V0 = 98;
                                    } else {
                                        c.V0 = 98;
                                        g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    }
                                    // The three bytes at S0 minus 34 to minus 32 go to bytes 4 to
                                    // 6; every builder from L0 to L5 starts with these same three
                                    // bytes.
                                    c.V0 = g.ReadU8(c.S0 - 34);
                                    g.WriteU8(c.S1 + 4, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 33);
                                    g.WriteU8(c.S1 + 5, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 32);
                                    g.WriteU8(c.S1 + 6, (byte)c.V0);
                                    // Mask 8320 covers flag bits 128 and 8192. If either is set,
                                    // the position is copied as it is. Otherwise the halfwords at
                                    // 2147942400 minus 15460 and minus 15456 are added to X and Y
                                    // and the sums are cut to 16 bits. With X at 100 and an X
                                    // offset of 16, 116 is stored.
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 8320;
                                    if (c.V0 != 0) {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                    } else {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15460);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15456);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                    }
                                    // The two size bytes at S0 minus 26 and minus 25 are widened
                                    // to halfwords 12 and 14, so each size lies in 0 to 255. The
                                    // slot address from word 20 is read here, ahead of the copy.
                                    c.V0 = g.ReadU8(c.S0 - 26);
                                    g.WriteU16(c.S1 + 12, (ushort)(c.V0));
                                    c.V0 = g.ReadU8(c.S0 - 25);
                                    c.V1 = g.ReadU32(c.S3 + 20);
                                    g.WriteU16(c.S1 + 14, (ushort)(c.V0));
                                    // Copies the finished 16 bytes from the scratch buffer into
                                    // the slot from word 20. The link word copied along with them
                                    // is then replaced by the splice that follows.
                                    c.V0 = g.ReadU32(c.S1);
                                    c.A0 = g.ReadU32(c.S1 + 4);
                                    c.A1 = g.ReadU32(c.S1 + 8);
                                    c.A2 = g.ReadU32(c.S1 + 12);
                                    g.WriteU32(c.V1, c.V0);
                                    g.WriteU32(c.V1 + 4, c.A0);
                                    g.WriteU32(c.V1 + 8, c.A1);
                                    g.WriteU32(c.V1 + 12, c.A2);
                                    // Splices the slot onto the list at the record's table index
                                    // in the same way as the countdown path. Slot word 0 keeps its
                                    // top byte and takes the entry's low 24 bits, then the entry
                                    // takes the slot address's low 24 bits.
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 20);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 20);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    // One 16-byte slot is used: word 20 advances by 16 and the
                                    // count at 31044 by one together, so a cursor computed from
                                    // the count on a later call starts where this one stopped.
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31044;
                                    c.V0 = g.ReadU32(c.S3 + 20);
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = c.V0 + 16;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 20, c.V0);
                                    // A type byte with bit 16 set skips the trailing mode packet
                                    // and goes to L9, which sets A1 to 1. A following record with
                                    // flag bit 1024 then gets no leading mode packet either.
                                    c.V0 = c.S7 & 16;
                                    if (c.V0 != 0) {
                                        g.WriteU32(c.A0, c.V1);
                                        goto L9;
                                    }
                                    g.WriteU32(c.A0, c.V1);
                                    // The trailing mode packet needs room in the 12-byte pool. At
                                    // 1024 or more it is skipped and control goes to L8, where A1
                                    // is recomputed.
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31020);
                                    c.V0 = (c.V0 < 1024) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.A1 = 0;
                                        goto L8;
                                    }
                                    c.A1 = 0;
                                    // Sets the arguments for the trailing SetDrawMode at L6: A0 is
                                    // the next 12-byte slot, A1 is 0, A2 is the S6 flag, A3 is the
                                    // record's flag bits under mask 96, and the FP record goes at
                                    // SP+16. A flag halfword of 100 gives A3 = 100 AND 96 = 96.
                                    c.A0 = g.ReadU32(c.S3 + 24);
                                    c.A3 = g.ReadU16(c.S0 + 12);
                                    c.A2 = c.S6;
                                    g.WriteU32(c.SP + 16, c.FP);
                                    c.A3 = c.A3 & 96;
                                    goto L6;
                                    // L1 builds a 20-byte packet with two byte triples at 4 and 12
                                    // and two points at halfwords 8, 10 and 16, 18. It uses word
                                    // 16, with the count at 31036 and a cap of 256. The code byte
                                    // is 80, or 82 with flag bit 1.
                                    L1: ;
                                    c.V0 = 4;
                                    g.WriteU8(c.S1 + 3, (byte)c.V0);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31036);
                                    c.V1 = 80;
                                    c.V0 = (c.V0 < 256) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        g.WriteU8(c.S1 + 7, (byte)c.V1);
                                        goto L8;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V1);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 == 0) {
                                        c.V0 = 82;
                                    } else {
                                        c.V0 = 82;
                                        g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    }
                                    // S2 from the flag test sets or clears bit 0 of the code byte:
                                    // with flag bit 4 clear, S2 is 1 and turns 82 into 83; with it
                                    // set, the bit is cleared. L2 to L5 repeat this step.
                                    if (c.S2 != 0) {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 | 1;
                                    } else {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 & 254;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 34);
                                    g.WriteU8(c.S1 + 4, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 33);
                                    g.WriteU8(c.S1 + 5, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 32);
                                    g.WriteU8(c.S1 + 6, (byte)c.V0);
                                    // A record holds up to four vertices, 12 bytes apart. The byte
                                    // triples are at S0 minus 34, minus 22, minus 10 and plus 2,
                                    // the positions at minus 30, minus 18, minus 6 and plus 6, and
                                    // the byte pairs at minus 26, minus 14, minus 2 and plus 10.
                                    // L1 uses the first two triples and positions.
                                    c.V0 = g.ReadU8(c.S0 - 22);
                                    g.WriteU8(c.S1 + 12, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 21);
                                    g.WriteU8(c.S1 + 13, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 20);
                                    g.WriteU8(c.S1 + 14, (byte)c.V0);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 8320;
                                    // Both points follow L0's rule: they are copied raw when flag
                                    // bits 128 or 8192 are set, and otherwise each X adds the
                                    // offset at minus 15460 and each Y the offset at minus 15456.
                                    if (c.V0 != 0) {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        g.WriteU16(c.S1 + 16, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        g.WriteU16(c.S1 + 18, (ushort)(c.V0));
                                    } else {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        c.A0 = 2147942400;
                                        c.A0 = g.ReadU16(c.A0 - 15460);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15456);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 16, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 18, (ushort)(c.V0));
                                    }
                                    // Copies the 20 bytes from the scratch buffer to the slot from
                                    // word 16: four words, then a fifth at offset 16.
                                    c.V0 = g.ReadU32(c.S3 + 16);
                                    c.V1 = g.ReadU32(c.S1);
                                    c.A0 = g.ReadU32(c.S1 + 4);
                                    c.A1 = g.ReadU32(c.S1 + 8);
                                    c.A2 = g.ReadU32(c.S1 + 12);
                                    g.WriteU32(c.V0, c.V1);
                                    g.WriteU32(c.V0 + 4, c.A0);
                                    g.WriteU32(c.V0 + 8, c.A1);
                                    g.WriteU32(c.V0 + 12, c.A2);
                                    c.V1 = g.ReadU32(c.S1 + 16);
                                    g.WriteU32(c.V0 + 16, c.V1);
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 16);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 16);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    // One 20-byte slot is used from word 16 and the count at
                                    // 31036. The tail from here to L6 matches L0's, so bit 16 of
                                    // the type byte and the 1024 cap decide whether a trailing
                                    // mode packet is added.
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31036;
                                    c.V0 = g.ReadU32(c.S3 + 16);
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = c.V0 + 20;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 16, c.V0);
                                    c.V0 = c.S7 & 16;
                                    if (c.V0 != 0) {
                                        g.WriteU32(c.A0, c.V1);
                                        goto L9;
                                    }
                                    g.WriteU32(c.A0, c.V1);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31020);
                                    c.V0 = (c.V0 < 1024) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.A1 = 0;
                                        goto L8;
                                    }
                                    c.A1 = 0;
                                    c.A0 = g.ReadU32(c.S3 + 24);
                                    c.A3 = g.ReadU16(c.S0 + 12);
                                    c.A2 = c.S6;
                                    g.WriteU32(c.SP + 16, c.FP);
                                    c.A3 = c.A3 & 96;
                                    goto L6;
                                    // L2 builds a 36-byte packet with four vertices: byte triples
                                    // at 4, 12, 20 and 28 and points at 8, 16, 24 and 32. It uses
                                    // word 8, with the count at 31028 and a cap of 256. The code
                                    // byte is 56, or 58 with flag bit 1.
                                    L2: ;
                                    c.V0 = 8;
                                    g.WriteU8(c.S1 + 3, (byte)c.V0);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31028);
                                    c.V1 = 56;
                                    c.V0 = (c.V0 < 256) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        g.WriteU8(c.S1 + 7, (byte)c.V1);
                                        goto L8;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V1);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 == 0) {
                                        c.V0 = 58;
                                    } else {
                                        c.V0 = 58;
                                        g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    }
                                    if (c.S2 != 0) {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 | 1;
                                    } else {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 & 254;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 34);
                                    g.WriteU8(c.S1 + 4, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 33);
                                    g.WriteU8(c.S1 + 5, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 32);
                                    g.WriteU8(c.S1 + 6, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 22);
                                    g.WriteU8(c.S1 + 12, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 21);
                                    g.WriteU8(c.S1 + 13, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 20);
                                    g.WriteU8(c.S1 + 14, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 10);
                                    g.WriteU8(c.S1 + 20, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 9);
                                    g.WriteU8(c.S1 + 21, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 8);
                                    g.WriteU8(c.S1 + 22, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 2);
                                    g.WriteU8(c.S1 + 28, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 3);
                                    g.WriteU8(c.S1 + 29, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 4);
                                    g.WriteU8(c.S1 + 30, (byte)c.V0);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 8320;
                                    // The four points are copied raw or shifted by the same rule
                                    // as in L0: each X adds the halfword at minus 15460 and each Y
                                    // the one at minus 15456.
                                    if (c.V0 != 0) {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        g.WriteU16(c.S1 + 16, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        g.WriteU16(c.S1 + 18, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 6);
                                        g.WriteU16(c.S1 + 24, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 4);
                                        g.WriteU16(c.S1 + 26, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 6);
                                        g.WriteU16(c.S1 + 32, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 8);
                                        g.WriteU16(c.S1 + 34, (ushort)(c.V0));
                                    } else {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        c.A0 = 2147942400;
                                        c.A0 = g.ReadU16(c.A0 - 15460);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15456);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 16, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 18, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 6);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 24, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 4);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 26, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 6);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 32, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 8);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 34, (ushort)(c.V0));
                                    }
                                    // Copies 36 bytes in 16-byte passes, with A2 walking the
                                    // scratch buffer and stopping when it reaches S1 plus 32. Pass
                                    // one moves bytes 0 to 15 and pass two bytes 16 to 31, which
                                    // ends the loop. A3 is not advanced on the last pass, so the
                                    // step after the loop moves it on by 16 for the final word at
                                    // offset 32.
                                    c.A3 = g.ReadU32(c.S3 + 8);
                                    c.A2 = c.S1;
                                    c.T0 = c.S1 + 32;
                                    while (true) {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.V0 = g.ReadU32(c.A2);
                                        c.V1 = g.ReadU32(c.A2 + 4);
                                        c.A0 = g.ReadU32(c.A2 + 8);
                                        c.A1 = g.ReadU32(c.A2 + 12);
                                        g.WriteU32(c.A3, c.V0);
                                        g.WriteU32(c.A3 + 4, c.V1);
                                        g.WriteU32(c.A3 + 8, c.A0);
                                        g.WriteU32(c.A3 + 12, c.A1);
                                        c.A2 = c.A2 + 16;
                                        if (c.A2 == c.T0) {
                                            break;
                                        }
                                        c.A3 = c.A3 + 16;
                                    }
                                    c.A3 = c.A3 + 16;
                                    c.V0 = g.ReadU32(c.A2);
                                    g.WriteU32(c.A3, c.V0);
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 8);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 8);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    // One 36-byte slot is used from word 8 and the count at 31028,
                                    // followed by the same trailing mode tail as L0.
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31028;
                                    c.V0 = g.ReadU32(c.S3 + 8);
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = c.V0 + 36;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 8, c.V0);
                                    c.V0 = c.S7 & 16;
                                    if (c.V0 != 0) {
                                        g.WriteU32(c.A0, c.V1);
                                        goto L9;
                                    }
                                    g.WriteU32(c.A0, c.V1);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31020);
                                    c.V0 = (c.V0 < 1024) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.A1 = 0;
                                        goto L8;
                                    }
                                    c.A1 = 0;
                                    c.A0 = g.ReadU32(c.S3 + 24);
                                    c.A3 = g.ReadU16(c.S0 + 12);
                                    c.A2 = c.S6;
                                    g.WriteU32(c.SP + 16, c.FP);
                                    c.A3 = c.A3 & 96;
                                    goto L6;
                                    // L3 builds a 52-byte packet of four vertices, 12 bytes each
                                    // from offset 4: a byte triple, a point, two bytes and a
                                    // halfword. It uses word 4, with the count at 31024 and a cap
                                    // of 768. The code byte is 60, or 62 with flag bit 1.
                                    L3: ;
                                    c.V0 = 12;
                                    g.WriteU8(c.S1 + 3, (byte)c.V0);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31024);
                                    c.V1 = 60;
                                    c.V0 = (c.V0 < 768) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        g.WriteU8(c.S1 + 7, (byte)c.V1);
                                        goto L8;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V1);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 == 0) {
                                        c.V0 = 62;
                                    } else {
                                        c.V0 = 62;
                                        g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    }
                                    if (c.S2 != 0) {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 | 1;
                                    } else {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 & 254;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 34);
                                    g.WriteU8(c.S1 + 4, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 33);
                                    g.WriteU8(c.S1 + 5, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 32);
                                    g.WriteU8(c.S1 + 6, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 22);
                                    g.WriteU8(c.S1 + 16, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 21);
                                    g.WriteU8(c.S1 + 17, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 20);
                                    g.WriteU8(c.S1 + 18, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 10);
                                    g.WriteU8(c.S1 + 28, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 9);
                                    g.WriteU8(c.S1 + 29, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 8);
                                    g.WriteU8(c.S1 + 30, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 2);
                                    g.WriteU8(c.S1 + 40, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 3);
                                    g.WriteU8(c.S1 + 41, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 4);
                                    g.WriteU8(c.S1 + 42, (byte)c.V0);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 8320;
                                    if (c.V0 != 0) {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        g.WriteU16(c.S1 + 20, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        g.WriteU16(c.S1 + 22, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 6);
                                        g.WriteU16(c.S1 + 32, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 4);
                                        g.WriteU16(c.S1 + 34, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 6);
                                        g.WriteU16(c.S1 + 44, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 8);
                                        g.WriteU16(c.S1 + 46, (ushort)(c.V0));
                                    } else {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        c.A0 = 2147942400;
                                        c.A0 = g.ReadU16(c.A0 - 15460);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15456);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 20, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 22, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 6);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 32, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 4);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 34, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 6);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 44, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 + 8);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 46, (ushort)(c.V0));
                                    }
                                    // The byte pairs for the four vertices come from S0 minus 26,
                                    // minus 14, minus 2 and plus 10, and land at 12, 24, 36 and
                                    // 48.
                                    c.V0 = g.ReadU8(c.S0 - 26);
                                    g.WriteU8(c.S1 + 12, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 25);
                                    g.WriteU8(c.S1 + 13, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 14);
                                    g.WriteU8(c.S1 + 24, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 13);
                                    g.WriteU8(c.S1 + 25, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 2);
                                    g.WriteU8(c.S1 + 36, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 1);
                                    g.WriteU8(c.S1 + 37, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 10);
                                    g.WriteU8(c.S1 + 48, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 + 11);
                                    c.A3 = c.S1;
                                    g.WriteU8(c.S1 + 49, (byte)c.V0);
                                    // Halfword 26 is the record's halfword at S0 minus 12 plus its
                                    // flag bits under mask 96; with 300 there and flags of 100, it
                                    // becomes 300 plus 96, which is 396. L5 passes this same sum
                                    // to SetDrawMode as A3.
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V1 = g.ReadU16(c.S0 - 12);
                                    c.V0 = c.V0 & 96;
                                    c.V1 = c.V1 + c.V0;
                                    g.WriteU16(c.S1 + 26, (ushort)(c.V1));
                                    // Halfword 14 comes from a halfword table at 2147745792 minus
                                    // 16124, indexed by the record's halfword at S0 minus 24;
                                    // index 5 reads 10 bytes in. L4 and L5 use the same lookup.
                                    c.V0 = g.ReadU16(c.S0 - 24);
                                    c.A2 = g.ReadU32(c.S3 + 4);
                                    c.V0 = c.V0 << 1;
                                    c.At = 2147745792;
                                    c.At = c.At + c.V0;
                                    c.V0 = g.ReadU16(c.At - 16124);
                                    // Copies 52 bytes: three 16-byte passes end when A3 reaches S1
                                    // plus 48, and then one more word is moved. Here A3 is the
                                    // source and A2 the destination, the reverse of L2's loop.
                                    c.T0 = c.S1 + 48;
                                    g.WriteU16(c.S1 + 14, (ushort)(c.V0));
                                    while (true) {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.V0 = g.ReadU32(c.A3);
                                        c.V1 = g.ReadU32(c.A3 + 4);
                                        c.A0 = g.ReadU32(c.A3 + 8);
                                        c.A1 = g.ReadU32(c.A3 + 12);
                                        g.WriteU32(c.A2, c.V0);
                                        g.WriteU32(c.A2 + 4, c.V1);
                                        g.WriteU32(c.A2 + 8, c.A0);
                                        g.WriteU32(c.A2 + 12, c.A1);
                                        c.A3 = c.A3 + 16;
                                        if (c.A3 == c.T0) {
                                            break;
                                        }
                                        c.A2 = c.A2 + 16;
                                    }
                                    c.A2 = c.A2 + 16;
                                    c.V0 = g.ReadU32(c.A3);
                                    g.WriteU32(c.A2, c.V0);
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 4);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 4);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    // One 52-byte slot is used from word 4 and the count at 31024.
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31024;
                                    c.V0 = g.ReadU32(c.S3 + 4);
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = c.V0 + 52;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 4, c.V0);
                                    // For L3 and L4, the trailing mode packet depends only on flag
                                    // bit 1024 (S6 nonzero) and on room in the 12-byte pool, not
                                    // on bit 16 of the type byte. A3 is 0 and A2 is S6, which is 1
                                    // whenever this call is reached.
                                    if (c.S6 == 0) {
                                        g.WriteU32(c.A0, c.V1);
                                        goto L8;
                                    }
                                    g.WriteU32(c.A0, c.V1);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31020);
                                    c.V0 = (c.V0 < 1024) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.A1 = 0;
                                        goto L8;
                                    }
                                    c.A1 = 0;
                                    c.A2 = c.S6;
                                    c.A0 = g.ReadU32(c.S3 + 24);
                                    c.A3 = 0;
                                    g.WriteU32(c.SP + 16, c.FP);
                                    goto L6;
                                    // L4 builds a 40-byte packet with three vertices in L3's
                                    // 12-byte layout. It uses word 12, with the count at 31032 and
                                    // a cap of 48. The code byte is 52, or 54 with flag bit 1.
                                    L4: ;
                                    c.V0 = 9;
                                    g.WriteU8(c.S1 + 3, (byte)c.V0);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31032);
                                    c.V1 = 52;
                                    c.V0 = (c.V0 < 48) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        g.WriteU8(c.S1 + 7, (byte)c.V1);
                                        goto L8;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V1);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 == 0) {
                                        c.V0 = 54;
                                    } else {
                                        c.V0 = 54;
                                        g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    }
                                    if (c.S2 != 0) {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 | 1;
                                    } else {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 & 254;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 34);
                                    g.WriteU8(c.S1 + 4, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 33);
                                    g.WriteU8(c.S1 + 5, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 32);
                                    g.WriteU8(c.S1 + 6, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 22);
                                    g.WriteU8(c.S1 + 16, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 21);
                                    g.WriteU8(c.S1 + 17, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 20);
                                    g.WriteU8(c.S1 + 18, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 10);
                                    g.WriteU8(c.S1 + 28, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 9);
                                    g.WriteU8(c.S1 + 29, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 8);
                                    g.WriteU8(c.S1 + 30, (byte)c.V0);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 8320;
                                    if (c.V0 != 0) {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        g.WriteU16(c.S1 + 20, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        g.WriteU16(c.S1 + 22, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 6);
                                        g.WriteU16(c.S1 + 32, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 4);
                                        g.WriteU16(c.S1 + 34, (ushort)(c.V0));
                                    } else {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        c.A0 = 2147942400;
                                        c.A0 = g.ReadU16(c.A0 - 15460);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15456);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 18);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 20, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 16);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 22, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 6);
                                        c.V0 = c.V0 + c.A0;
                                        g.WriteU16(c.S1 + 32, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 4);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 34, (ushort)(c.V0));
                                    }
                                    // The byte pairs for the three vertices go to 12, 24 and 36,
                                    // and halfword 26 gets the same sum of the minus-12 halfword
                                    // and the flags under mask 96 as in L3.
                                    c.V0 = g.ReadU8(c.S0 - 26);
                                    g.WriteU8(c.S1 + 12, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 25);
                                    g.WriteU8(c.S1 + 13, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 14);
                                    g.WriteU8(c.S1 + 24, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 13);
                                    g.WriteU8(c.S1 + 25, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 2);
                                    g.WriteU8(c.S1 + 36, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 1);
                                    c.A3 = c.S1;
                                    g.WriteU8(c.S1 + 37, (byte)c.V0);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V1 = g.ReadU16(c.S0 - 12);
                                    c.V0 = c.V0 & 96;
                                    c.V1 = c.V1 + c.V0;
                                    g.WriteU16(c.S1 + 26, (ushort)(c.V1));
                                    c.V0 = g.ReadU16(c.S0 - 24);
                                    c.A2 = g.ReadU32(c.S3 + 12);
                                    c.V0 = c.V0 << 1;
                                    c.At = 2147745792;
                                    c.At = c.At + c.V0;
                                    c.V0 = g.ReadU16(c.At - 16124);
                                    // Copies 40 bytes: two 16-byte passes end when A3 reaches S1
                                    // plus 32, and two words at offsets 32 and 36 complete it.
                                    c.T0 = c.S1 + 32;
                                    g.WriteU16(c.S1 + 14, (ushort)(c.V0));
                                    while (true) {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.V0 = g.ReadU32(c.A3);
                                        c.V1 = g.ReadU32(c.A3 + 4);
                                        c.A0 = g.ReadU32(c.A3 + 8);
                                        c.A1 = g.ReadU32(c.A3 + 12);
                                        g.WriteU32(c.A2, c.V0);
                                        g.WriteU32(c.A2 + 4, c.V1);
                                        g.WriteU32(c.A2 + 8, c.A0);
                                        g.WriteU32(c.A2 + 12, c.A1);
                                        c.A3 = c.A3 + 16;
                                        if (c.A3 == c.T0) {
                                            break;
                                        }
                                        c.A2 = c.A2 + 16;
                                    }
                                    c.A2 = c.A2 + 16;
                                    c.V0 = g.ReadU32(c.A3);
                                    c.V1 = g.ReadU32(c.A3 + 4);
                                    g.WriteU32(c.A2, c.V0);
                                    g.WriteU32(c.A2 + 4, c.V1);
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 12);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 12);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    // One 40-byte slot is used from word 12 and the count at
                                    // 31032, followed by the same tail as L3.
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31032;
                                    c.V0 = g.ReadU32(c.S3 + 12);
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = c.V0 + 40;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 12, c.V0);
                                    if (c.S6 == 0) {
                                        g.WriteU32(c.A0, c.V1);
                                        goto L8;
                                    }
                                    g.WriteU32(c.A0, c.V1);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31020);
                                    c.V0 = (c.V0 < 1024) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.A1 = 0;
                                        goto L8;
                                    }
                                    c.A1 = 0;
                                    c.A2 = c.S6;
                                    c.A0 = g.ReadU32(c.S3 + 24);
                                    c.A3 = 0;
                                    g.WriteU32(c.SP + 16, c.FP);
                                    goto L6;
                                    // L5 builds a 20-byte packet from one vertex: a triple at 4, a
                                    // point at 8, a byte pair at 12, the looked-up halfword at 14,
                                    // and the bytes at S0 minus 14 and minus 13 widened to
                                    // halfwords 16 and 18. It uses word 28, with the count at
                                    // 31048 and a cap of 512. The code byte is 100, or 102 with
                                    // flag bit 1.
                                    L5: ;
                                    c.V0 = 4;
                                    g.WriteU8(c.S1 + 3, (byte)c.V0);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31048);
                                    c.V1 = 100;
                                    c.V0 = (c.V0 < 512) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        g.WriteU8(c.S1 + 7, (byte)c.V1);
                                        goto L8;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V1);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 == 0) {
                                        c.V0 = 102;
                                    } else {
                                        c.V0 = 102;
                                        g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    }
                                    if (c.S2 != 0) {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 | 1;
                                    } else {
                                        c.V0 = g.ReadU8(c.S1 + 7);
                                        c.V0 = c.V0 & 254;
                                    }
                                    g.WriteU8(c.S1 + 7, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 34);
                                    g.WriteU8(c.S1 + 4, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 33);
                                    g.WriteU8(c.S1 + 5, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 32);
                                    g.WriteU8(c.S1 + 6, (byte)c.V0);
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 8320;
                                    if (c.V0 != 0) {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                    } else {
                                        c.V0 = g.ReadU16(c.S0 - 30);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15460);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 8, (ushort)(c.V0));
                                        c.V0 = g.ReadU16(c.S0 - 28);
                                        c.V1 = 2147942400;
                                        c.V1 = g.ReadU16(c.V1 - 15456);
                                        c.V0 = c.V0 + c.V1;
                                        g.WriteU16(c.S1 + 10, (ushort)(c.V0));
                                    }
                                    c.V0 = g.ReadU8(c.S0 - 26);
                                    g.WriteU8(c.S1 + 12, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 25);
                                    g.WriteU8(c.S1 + 13, (byte)c.V0);
                                    c.V0 = g.ReadU8(c.S0 - 14);
                                    g.WriteU16(c.S1 + 16, (ushort)(c.V0));
                                    c.V0 = g.ReadU8(c.S0 - 13);
                                    g.WriteU16(c.S1 + 18, (ushort)(c.V0));
                                    c.V0 = g.ReadU16(c.S0 - 24);
                                    // V1 takes the slot address from word 28 before the 20 bytes
                                    // are copied there, four words and then one more.
                                    c.V1 = g.ReadU32(c.S3 + 28);
                                    c.V0 = c.V0 << 1;
                                    c.At = 2147745792;
                                    c.At = c.At + c.V0;
                                    c.V0 = g.ReadU16(c.At - 16124);
                                    g.WriteU16(c.S1 + 14, (ushort)(c.V0));
                                    c.V0 = g.ReadU32(c.S1);
                                    c.A0 = g.ReadU32(c.S1 + 4);
                                    c.A1 = g.ReadU32(c.S1 + 8);
                                    c.A2 = g.ReadU32(c.S1 + 12);
                                    g.WriteU32(c.V1, c.V0);
                                    g.WriteU32(c.V1 + 4, c.A0);
                                    g.WriteU32(c.V1 + 8, c.A1);
                                    g.WriteU32(c.V1 + 12, c.A2);
                                    c.V0 = g.ReadU32(c.S1 + 16);
                                    g.WriteU32(c.V1 + 16, c.V0);
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 28);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 28);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    // One 20-byte slot is used from word 28 and the count at
                                    // 31048; the trailing mode tail then follows L0's rules.
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31048;
                                    c.V0 = g.ReadU32(c.S3 + 28);
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = c.V0 + 20;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 28, c.V0);
                                    c.V0 = c.S7 & 16;
                                    if (c.V0 != 0) {
                                        g.WriteU32(c.A0, c.V1);
                                        goto L9;
                                    }
                                    g.WriteU32(c.A0, c.V1);
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31020);
                                    c.V0 = (c.V0 < 1024) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.A1 = 0;
                                        goto L8;
                                    }
                                    c.A1 = 0;
                                    // Unlike L0 to L2, the A3 passed to SetDrawMode here is the
                                    // record's halfword at S0 minus 12 plus its flag bits under
                                    // mask 96.
                                    c.A0 = g.ReadU32(c.S3 + 24);
                                    c.V0 = g.ReadU16(c.S0 - 12);
                                    c.A3 = g.ReadU16(c.S0 + 12);
                                    c.A2 = c.S6;
                                    g.WriteU32(c.SP + 16, c.FP);
                                    c.A3 = c.A3 & 96;
                                    c.A3 = c.V0 + c.A3;
                                    // L6 is the shared trailing mode step. SetDrawMode fills the
                                    // next 12-byte slot with the arguments the builder set, the
                                    // slot is linked at the record's table index, and word 24 and
                                    // the count at 31020 advance. V0 is set to bit 16 of the type
                                    // byte so that L9 can refresh A1.
                                    L6: ;
                                    c.RA = 2148463076;
                                    SoTN_main.SetDrawMode(c, m);
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 24);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 24);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.V0 = g.ReadU32(c.S3 + 24);
                                    c.V1 = 2148073472;
                                    c.V1 = g.ReadU32(c.V1 + 31020);
                                    c.V0 = c.V0 + 12;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 24, c.V0);
                                    c.At = 2148073472;
                                    g.WriteU32(c.At + 31020, c.V1);
                                    c.V0 = c.S7 & 16;
                                    goto L9;
                                    // L7 copies a 64-byte block, named by the word at S0 minus 22,
                                    // into the next slot from word 32. Its count at 31052 has a
                                    // cap of 16; when the pool is full, only A1 is updated at L9.
                                    L7: ;
                                    c.V0 = 2148073472;
                                    c.V0 = g.ReadU32(c.V0 + 31052);
                                    c.V0 = (c.V0 < 16) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.V0 = c.S7 & 16;
                                        goto L9;
                                    }
                                    c.V0 = c.S7 & 16;
                                    // With flag bit 4096, the halfword at offset 12 of the buffer
                                    // named by the pool-base pointer is saved at SP+128. It is
                                    // also written into halfwords 12 and 32 of the source block
                                    // itself, which changes that block in place.
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.S2 = g.ReadU32(c.S0 - 22);
                                    c.V0 = c.V0 & 4096;
                                    if (c.V0 != 0) {
                                        c.V0 = 2147942400;
                                        c.V0 = g.ReadU32(c.V0 - 15492);
                                        c.V0 = g.ReadU16(c.V0 + 12);
                                        g.WriteU16(c.SP + 128, (ushort)(c.V0));
                                        g.WriteU16(c.S2 + 12, (ushort)(c.V0));
                                        g.WriteU16(c.S2 + 32, (ushort)(c.V0));
                                    }
                                    // With flag bit 2048, 92 bytes from offset 4 of that same
                                    // buffer are copied to SP+24: five 16-byte passes end when A2
                                    // reaches the buffer plus 84, then three words follow. Byte
                                    // SP+48, which is offset 24 of the copy, is cleared.
                                    // SetDrawEnv then gets the source block in A0 and the copy in
                                    // A1.
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 2048;
                                    if (c.V0 != 0) {
                                        c.V0 = 2147942400;
                                        c.V0 = g.ReadU32(c.V0 - 15492);
                                        c.A3 = c.SP + 24;
                                        c.A2 = c.V0 + 4;
                                        c.T0 = c.V0 + 84;
                                        while (true) {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            c.V0 = g.ReadU32(c.A2);
                                            c.V1 = g.ReadU32(c.A2 + 4);
                                            c.A0 = g.ReadU32(c.A2 + 8);
                                            c.A1 = g.ReadU32(c.A2 + 12);
                                            g.WriteU32(c.A3, c.V0);
                                            g.WriteU32(c.A3 + 4, c.V1);
                                            g.WriteU32(c.A3 + 8, c.A0);
                                            g.WriteU32(c.A3 + 12, c.A1);
                                            c.A2 = c.A2 + 16;
                                            if (c.A2 == c.T0) {
                                                break;
                                            }
                                            c.A3 = c.A3 + 16;
                                        }
                                        c.A3 = c.A3 + 16;
                                        c.V0 = g.ReadU32(c.A2);
                                        c.V1 = g.ReadU32(c.A2 + 4);
                                        c.A0 = g.ReadU32(c.A2 + 8);
                                        g.WriteU32(c.A3, c.V0);
                                        g.WriteU32(c.A3 + 4, c.V1);
                                        g.WriteU32(c.A3 + 8, c.A0);
                                        g.WriteU8(c.SP + 48, (byte)0);
                                        c.A0 = c.S2;
                                        c.A1 = c.SP + 24;
                                        c.RA = 2148463400;
                                        SoTN_main.SetDrawEnv(c, m);
                                    }
                                    // The 64 bytes are copied in exactly four passes, ending when
                                    // A2 reaches the block plus 64, so no tail word follows.
                                    c.A3 = g.ReadU32(c.S3 + 32);
                                    c.A2 = c.S2;
                                    c.T0 = c.A2 + 64;
                                    while (true) {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.V0 = g.ReadU32(c.A2);
                                        c.V1 = g.ReadU32(c.A2 + 4);
                                        c.A0 = g.ReadU32(c.A2 + 8);
                                        c.A1 = g.ReadU32(c.A2 + 12);
                                        g.WriteU32(c.A3, c.V0);
                                        g.WriteU32(c.A3 + 4, c.V1);
                                        g.WriteU32(c.A3 + 8, c.A0);
                                        g.WriteU32(c.A3 + 12, c.A1);
                                        c.A2 = c.A2 + 16;
                                        if (c.A2 == c.T0) {
                                            break;
                                        }
                                        c.A3 = c.A3 + 16;
                                    }
                                    c.A3 = c.A3 + 16;
                                    // With flag bit 4096, the saved halfword is added to halfwords
                                    // 4 and 8 of the copied packet, not the source. The flag is
                                    // reread from the record, and SP+128 was stored under this
                                    // same bit above.
                                    c.V0 = g.ReadU16(c.S0 + 12);
                                    c.V0 = c.V0 & 4096;
                                    if (c.V0 != 0) {
                                        c.S2 = g.ReadU32(c.S3 + 32);
                                        c.T1 = g.ReadU16(c.SP + 128);
                                        c.V0 = g.ReadU16(c.S2 + 4);
                                        c.V1 = g.ReadU16(c.S2 + 8);
                                        c.V0 = c.T1 + c.V0;
                                        c.V1 = c.T1 + c.V1;
                                        g.WriteU16(c.S2 + 4, (ushort)(c.V0));
                                        g.WriteU16(c.S2 + 8, (ushort)(c.V1));
                                    }
                                    c.V0 = g.ReadU16(c.S0);
                                    c.V1 = g.ReadU32(c.S3);
                                    c.A0 = g.ReadU32(c.S3 + 32);
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.V0);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    c.A0 = g.ReadU16(c.S0);
                                    c.V0 = g.ReadU32(c.S3);
                                    c.A0 = c.A0 << 2;
                                    c.A0 = c.A0 + c.V0;
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = g.ReadU32(c.S3 + 32);
                                    c.V1 = c.V1 & c.S5;
                                    c.V0 = c.V0 & c.S4;
                                    c.V1 = c.V1 | c.V0;
                                    g.WriteU32(c.A0, c.V1);
                                    // One 64-byte slot is used from word 32 and the count at
                                    // 31052; control then falls into L8.
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31052;
                                    c.V0 = g.ReadU32(c.S3 + 32);
                                    c.V1 = g.ReadU32(c.A0);
                                    c.V0 = c.V0 + 64;
                                    c.V1 = c.V1 + 1;
                                    g.WriteU32(c.S3 + 32, c.V0);
                                    g.WriteU32(c.A0, c.V1);
                                }
                                // L8 and L9 end every builder: A1 becomes 1 when the type byte has
                                // bit 16 set and 0 otherwise. The next record's leading mode
                                // packet is emitted only if A1 is 0. Paths that jump straight to
                                // L9 have already put that bit in V0.
                                L8: ;
                                c.V0 = c.S7 & 16;
                                L9: ;
                                c.A1 = (0 < c.V0) ? 1u : 0u;
                            }
                        }
                    }
                }
                // L10 moves to the next record: the index kept at SP+120 goes up by one and S0 by
                // 52. The signed test stops the loop once the index reaches 1280, so exactly 1280
                // records are visited.
                L10: ;
                c.T1 = g.ReadU32(c.SP + 120);
                c.S0 = c.S0 + 52;
                c.T1 = c.T1 + 1;
                c.V0 = ((int)c.T1 < 1280) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                g.WriteU32(c.SP + 120, c.T1);
            }
            g.WriteU32(c.SP + 120, c.T1);
            // L11 is the normal exit: it restores the ten saved registers from the frame and
            // releases the 176 bytes. The countdown path also leaves through here.
            L11: ;
            c.RA = g.ReadU32(c.SP + 172);
            c.FP = g.ReadU32(c.SP + 168);
            c.S7 = g.ReadU32(c.SP + 164);
            c.S6 = g.ReadU32(c.SP + 160);
            c.S5 = g.ReadU32(c.SP + 156);
            c.S4 = g.ReadU32(c.SP + 152);
            c.S3 = g.ReadU32(c.SP + 148);
            c.S2 = g.ReadU32(c.SP + 144);
            c.S1 = g.ReadU32(c.SP + 140);
            c.S0 = g.ReadU32(c.SP + 136);
            c.SP = c.SP + 176;
            return;
            // The labelled blocks from here on are reached only through the type table above. Each
            // sets the word at S0 to a status value, may adjust the words at S0+20 to S0+32, and
            // ends at L65. L12 writes status 1 when A3 is nonzero. Otherwise it calls
            // CheckCollision with A1 = T1 plus the word at S0+24 minus 1, A2 = SP+16 for the
            // result, and A3 = 1.
            L12: ;
            if (c.A3 != 0) {
                c.V0 = 1;
                goto L30;
            }
            c.V0 = 1;
            c.A2 = c.SP + 16;
            c.A1 = g.ReadU32(c.S0 + 24);
            c.A3 = 1;
            c.A1 = c.T1 + c.A1;
            c.A1 = c.A1 - 1;
            c.RA = 2148464056;
            CheckCollision(c, m);
            // If the result word at SP+16 has bit 32768, the status is that word with bits 0 and 1
            // set. When its bit 0 is also set, S0+24 first becomes S0+24 minus 1 plus the word at
            // SP+40. Without bit 32768 the status is 32771, which is 32768 plus 3.
            c.V1 = g.ReadU32(c.SP + 16);
            c.V0 = c.V1 & 32768;
            if (c.V0 == 0) {
                c.V0 = c.V1 & 1;
            } else {
                c.V0 = c.V1 & 1;
                if (c.V0 != 0) {
                    c.V0 = g.ReadU32(c.S0 + 24);
                    c.V1 = g.ReadU32(c.SP + 40);
                    c.V0 = c.V0 - 1;
                    c.V0 = c.V0 + c.V1;
                    g.WriteU32(c.S0 + 24, c.V0);
                }
                c.V0 = g.ReadU32(c.SP + 16);
                c.V0 = c.V0 | 3;
                g.WriteU32(c.SP + 16, c.V0);
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            c.V0 = 32771;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L13 adds the words at S0+28 and S0+32 as signed values. Below 16, both S0+24 and
            // S0+20 take the sum minus 15 and the status is 32769; otherwise the status is 32768.
            // For example, 4 and 5 give 9, so minus 6 is stored.
            L13: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V1 = c.V0 + c.V1;
            c.V0 = ((int)c.V1 < 16) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 - 15;
            } else {
                c.V0 = c.V1 - 15;
                g.WriteU32(c.S0 + 24, c.V0);
                g.WriteU32(c.S0 + 20, c.V0);
                c.V0 = 32769;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            c.V0 = 32768;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L14 enters L15 with A1 = 16, while L15 itself uses A1 as it stands. The sum A1 +
            // S0+28 + 2 × S0+32 is tested unsigned below 32, so a negative sum counts as large. On
            // a pass, S0+20 gets the sum minus 31, the status is 36865, and L20 sets S0+24. On a
            // fail the status is 36864. With 16, 2 and 5, 28 passes, S0+20 gets minus 3, and S0+24
            // gets 9 + 5 − 15 = minus 1.
            L14: ;
            c.A1 = 16;
            L15: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = c.A1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V1 = c.V0 + c.V1;
            c.V0 = (c.V1 < 32) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 - 31;
            } else {
                c.V0 = c.V1 - 31;
                g.WriteU32(c.S0 + 20, c.V0);
                c.V0 = g.ReadU32(c.S0 + 28);
                c.V1 = 36865;
                g.WriteU32(c.S0, c.V1);
                c.V1 = g.ReadU32(c.S0 + 32);
                c.V0 = c.A1 + c.V0;
                c.V0 = c.V0 >> 1;
                goto L20;
            }
            c.V0 = 36864;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L16 to L19 fall through one another, each adding 16 to A1, so entering at L16 adds
            // 48, L17 adds 32, L18 adds 16, and L19 uses A1 unchanged. The sum A1 + S0+28 + 4 ×
            // S0+32 is tested unsigned below 64. On a pass, S0+20 gets the sum minus 63 and the
            // status is 40961; on a fail, L21 sets 40960.
            L16: ;
            c.A1 = 16;
            L17: ;
            c.A1 = c.A1 + 16;
            L18: ;
            c.A1 = c.A1 + 16;
            L19: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = c.A1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = (c.V1 < 64) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 - 63;
                goto L21;
            }
            c.V0 = c.V1 - 63;
            g.WriteU32(c.S0 + 20, c.V0);
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = 40961;
            g.WriteU32(c.S0, c.V1);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = c.A1 + c.V0;
            c.V0 = c.V0 >> 2;
            // L20 is shared by L15 and L19. V0 holds A1 + S0+28 shifted right by 1 or 2, and V1
            // the word at S0+32; their sum minus 15 goes to S0+24.
            L20: ;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 - 15;
            g.WriteU32(c.S0 + 24, c.V0);
            goto L65;
            L21: ;
            c.V0 = 40960;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L22 compares S0+28 and S0+32 as signed values. If S0+28 is smaller, the status is
            // 49152. Otherwise S0+24 gets S0+32 minus S0+28, S0+28 gets the negation of that, and
            // the status is 49153. With 7 and 3, S0+24 becomes minus 4 and S0+28 becomes 4.
            L22: ;
            c.A0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 49152;
            } else {
                c.V0 = 49152;
                c.V0 = c.V1 - c.A0;
                g.WriteU32(c.S0 + 24, c.V0);
                c.V0 = 0u - c.V0;
                g.WriteU32(c.S0 + 28, c.V0);
                c.V0 = 49153;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L23 sets A1 to 16 and runs into L24, which tests A1 + S0+28 unsigned against twice
            // S0+32. Below it the status is 53248. Otherwise S0+24 becomes S0+32 minus that sum
            // shifted right by 1, and the status is 53249. With A1 at 16, 4 and 8, 20 is not below
            // 16, so S0+24 = 8 − 10 = minus 2.
            L23: ;
            c.A1 = 16;
            L24: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.A0 = g.ReadU32(c.S0 + 32);
            c.V1 = c.A1 + c.V0;
            c.V0 = c.A0 << 1;
            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 53248;
            } else {
                c.V0 = 53248;
                c.V0 = c.V1 >> 1;
                c.V0 = c.A0 - c.V0;
                g.WriteU32(c.S0 + 24, c.V0);
                c.V0 = 53249;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L25 to L28 build A1 as L16 to L19 do and compare A1 + S0+28 unsigned with four times
            // S0+32. Below it the status is 57344. Otherwise S0+24 becomes S0+32 minus the sum
            // shifted right by 2, and the status is 57345.
            L25: ;
            c.A1 = 16;
            L26: ;
            c.A1 = c.A1 + 16;
            L27: ;
            c.A1 = c.A1 + 16;
            L28: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.A0 = g.ReadU32(c.S0 + 32);
            c.V1 = c.A1 + c.V0;
            c.V0 = c.A0 << 2;
            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 57344;
            } else {
                c.V0 = 57344;
                c.V0 = c.V1 >> 2;
                c.V0 = c.A0 - c.V0;
                g.WriteU32(c.S0 + 24, c.V0);
                c.V0 = 57345;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L29 mirrors L12: with A3 nonzero it writes status 1 through L30. Otherwise
            // CheckCollision gets A1 = T1 + S0+32 + 1, A2 = SP+56 and A3 = 1. If the result word
            // has bit 2048, the status is that word with bits 0 and 1 set. When its bit 0 is set,
            // S0+32 first becomes S0+32 + 1 plus the word at SP+88. Without bit 2048 the status is
            // 2051.
            L29: ;
            if (c.A3 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.A2 = c.SP + 56;
                c.A1 = g.ReadU32(c.S0 + 32);
                c.A3 = 1;
                c.A1 = c.T1 + c.A1;
                c.A1 = c.A1 + 1;
                c.RA = 2148464608;
                CheckCollision(c, m);
                c.V1 = g.ReadU32(c.SP + 56);
                c.V0 = c.V1 & 2048;
                if (c.V0 == 0) {
                    c.V0 = c.V1 & 1;
                } else {
                    c.V0 = c.V1 & 1;
                    if (c.V0 != 0) {
                        c.V0 = g.ReadU32(c.S0 + 32);
                        c.V1 = g.ReadU32(c.SP + 88);
                        c.V0 = c.V0 + 1;
                        c.V0 = c.V0 + c.V1;
                        g.WriteU32(c.S0 + 32, c.V0);
                    }
                    c.V0 = g.ReadU32(c.SP + 56);
                    c.V0 = c.V0 | 3;
                    g.WriteU32(c.SP + 56, c.V0);
                    g.WriteU32(c.S0, c.V0);
                    goto L65;
                }
                c.V0 = 2051;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            L30: ;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L31 compares S0+32 with S0+28 as signed values. If S0+32 is smaller, the status is
            // 2048. Otherwise S0+20 takes S0+28 minus S0+32, S0+32 takes the negation of that, and
            // the status is 2049. With 3 and 7, S0+20 becomes minus 4 and S0+32 becomes 4.
            L31: ;
            c.A0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 2048;
            } else {
                c.V0 = 2048;
                c.V0 = c.A0 - c.V1;
                g.WriteU32(c.S0 + 20, c.V0);
                c.V0 = 0u - c.V0;
                g.WriteU32(c.S0 + 32, c.V0);
                c.V0 = 2049;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L32 sets A1 to 16 for L33, which compares twice S0+32 unsigned with A1 + S0+28. If
            // it is smaller, the status is 6144. Otherwise S0+20 takes (A1 + S0+28) minus twice
            // S0+32, and S0+32 takes that difference negated and halved toward zero: adding the
            // sign bit before the arithmetic shift turns minus 7 into minus 3 and 7 into 3. The
            // status is then 6145.
            L32: ;
            c.A1 = 16;
            L33: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.A0 = c.A1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V0 = (c.V1 < c.A0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 6144;
            } else {
                c.V0 = 6144;
                c.V0 = c.A0 - c.V1;
                g.WriteU32(c.S0 + 20, c.V0);
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                g.WriteU32(c.S0 + 32, c.V0);
                c.V0 = 6145;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L34 to L37 build A1 as L16 does and compare four times S0+32 with A1 + S0+28, with
            // statuses 10240 and 10241. In the else case, S0+32 takes the negated difference
            // divided by 4 toward zero. A negative value gets 3 added before the arithmetic shift,
            // so minus 5 becomes minus 2 and then minus 1.
            L34: ;
            c.A1 = 16;
            L35: ;
            c.A1 = c.A1 + 16;
            L36: ;
            c.A1 = c.A1 + 16;
            L37: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.A0 = c.A1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = (c.V1 < c.A0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 10240;
            } else {
                c.V0 = 10240;
                c.V0 = c.A0 - c.V1;
                g.WriteU32(c.S0 + 20, c.V0);
                c.V0 = 0u - c.V0;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                g.WriteU32(c.S0 + 32, c.V0);
                c.V0 = 10241;
                g.WriteU32(c.S0, c.V0);
                goto L65;
            }
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L38 adds S0+28 and S0+32 as signed values. Below 15 the status is 18432. Otherwise
            // it is 18433, and both S0+32 and S0+28 become S0+24 plus 15 plus S0+20.
            L38: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = c.V0 + c.V1;
            c.V0 = ((int)c.V0 < 15) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 18432;
            } else {
                c.V0 = 18432;
                c.V0 = 18433;
                g.WriteU32(c.S0, c.V0);
                c.V0 = g.ReadU32(c.S0 + 24);
                c.V1 = g.ReadU32(c.S0 + 20);
                c.V0 = c.V0 + 15;
                c.V0 = c.V0 + c.V1;
                g.WriteU32(c.S0 + 32, c.V0);
                g.WriteU32(c.S0 + 28, c.V0);
                goto L65;
            }
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L39 sets A1 to 16 for L40, which tests A1 + S0+28 + 2 × S0+32 unsigned below 30. The
            // passing arm loads 22529 into V1 but stores 22528. Otherwise the status is 22529, and
            // L64 stores at S0+32 the value (A1 + S0+20 − 15) shifted right by 1, plus S0+24 plus
            // 15.
            L39: ;
            c.A1 = 16;
            L40: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = c.A1 + c.V0;
            c.V1 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = (c.V0 < 30) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 22529;
            } else {
                c.V1 = 22529;
                c.V0 = g.ReadU32(c.S0 + 20);
                g.WriteU32(c.S0, c.V1);
                c.V1 = g.ReadU32(c.S0 + 24);
                c.V0 = c.A1 + c.V0;
                c.V0 = c.V0 - 15;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 + 15;
                c.V0 = c.V0 + c.V1;
                goto L64;
            }
            c.V0 = 22528;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L41 to L44 build A1 as L16 does and test A1 + S0+28 + 4 × S0+32 unsigned below 60.
            // Below gives status 26624. Otherwise the status is 26625, and S0+32 becomes (A1 +
            // S0+20 − 45) shifted right by 2, plus S0+24 plus 15.
            L41: ;
            c.A1 = 16;
            L42: ;
            c.A1 = c.A1 + 16;
            L43: ;
            c.A1 = c.A1 + 16;
            L44: ;
            c.V0 = g.ReadU32(c.S0 + 28);
            c.V1 = g.ReadU32(c.S0 + 32);
            c.V0 = c.A1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = (c.V0 < 60) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 26625;
            } else {
                c.V1 = 26625;
                c.V0 = g.ReadU32(c.S0 + 20);
                g.WriteU32(c.S0, c.V1);
                c.V1 = g.ReadU32(c.S0 + 24);
                c.V0 = c.A1 + c.V0;
                c.V0 = c.V0 - 45;
                c.V0 = c.V0 >> 2;
                c.V1 = c.V1 + 15;
                c.V0 = c.V0 + c.V1;
                goto L64;
            }
            c.V0 = 26624;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L45 to L62 are short status setters keyed on whether S0+32, as a signed value, is
            // below 8. When the test goes the way a block wants, the status is written and either
            // S0+24 gains 8 at L61 or S0+32 loses 8 at L63; otherwise control goes to L65 with the
            // status unchanged. L45 acts below 8 with status 3, so S0+32 = 5 gives status 3.
            L45: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 3;
                goto L65;
            }
            c.V1 = 3;
            c.V0 = g.ReadU32(c.S0 + 24);
            g.WriteU32(c.S0, c.V1);
            goto L61;
            // L46 is the other half of L45: at 8 or more it sets status 3 and takes 8 from S0+32,
            // so 12 becomes 4.
            L46: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 3;
                goto L65;
            }
            c.V1 = 3;
            c.V0 = g.ReadU32(c.S0 + 32);
            g.WriteU32(c.S0, c.V1);
            goto L63;
            // L47 and L48 pair the same way with status 1: L47 acts below 8 and raises S0+24,
            // while L48 acts at 8 or more and lowers S0+32.
            L47: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 1;
                goto L65;
            }
            c.V1 = 1;
            c.V0 = g.ReadU32(c.S0 + 24);
            g.WriteU32(c.S0, c.V1);
            goto L61;
            L48: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 1;
                goto L65;
            }
            c.V1 = 1;
            c.V0 = g.ReadU32(c.S0 + 32);
            g.WriteU32(c.S0, c.V1);
            goto L63;
            // L49 and L52 to L55 set a fixed status of 4, 19, 32, 3 or 8, with no test and no
            // field change.
            L49: ;
            c.V0 = 4;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L50 and L51 act below 8, setting status 4 or 8 and adding 8 to S0+24.
            L50: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 4;
                goto L65;
            }
            c.V1 = 4;
            c.V0 = g.ReadU32(c.S0 + 24);
            g.WriteU32(c.S0, c.V1);
            goto L61;
            L51: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 8;
                goto L65;
            }
            c.V1 = 8;
            c.V0 = g.ReadU32(c.S0 + 24);
            g.WriteU32(c.S0, c.V1);
            goto L61;
            L52: ;
            c.V0 = 19;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            L53: ;
            c.V0 = 32;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            L54: ;
            c.V0 = 3;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            L55: ;
            c.V0 = 8;
            g.WriteU32(c.S0, c.V0);
            goto L65;
            // L56 and L57 act at 8 or more, setting status 8 or 4 and taking 8 from S0+32.
            L56: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 8;
                goto L65;
            }
            c.V1 = 8;
            c.V0 = g.ReadU32(c.S0 + 32);
            g.WriteU32(c.S0, c.V1);
            goto L63;
            L57: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 4;
                goto L65;
            }
            c.V1 = 4;
            c.V0 = g.ReadU32(c.S0 + 32);
            g.WriteU32(c.S0, c.V1);
            goto L63;
            // L58 and L59 form a pair with status 65, and L60 and L62 one with status 129. The
            // first of each pair acts below 8 and raises S0+24; the second acts at 8 or more and
            // lowers S0+32.
            L58: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 65;
                goto L65;
            }
            c.V1 = 65;
            c.V0 = g.ReadU32(c.S0 + 24);
            g.WriteU32(c.S0, c.V1);
            goto L61;
            L59: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 65;
                goto L65;
            }
            c.V1 = 65;
            c.V0 = g.ReadU32(c.S0 + 32);
            g.WriteU32(c.S0, c.V1);
            goto L63;
            L60: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = 129;
                goto L65;
            }
            c.V1 = 129;
            c.V0 = g.ReadU32(c.S0 + 24);
            g.WriteU32(c.S0, c.V1);
            // L61 is the shared tail that adds 8 to the value just loaded from S0+24 and stores it
            // back.
            L61: ;
            c.V0 = c.V0 + 8;
            g.WriteU32(c.S0 + 24, c.V0);
            goto L65;
            L62: ;
            c.V0 = g.ReadU32(c.S0 + 32);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V1 = 129;
                goto L65;
            }
            c.V1 = 129;
            c.V0 = g.ReadU32(c.S0 + 32);
            g.WriteU32(c.S0, c.V1);
            // L63 takes 8 from the value loaded from S0+32. L64 then stores V0 at S0+32, both for
            // this path and for the results of L40 and L44.
            L63: ;
            c.V0 = c.V0 - 8;
            L64: ;
            g.WriteU32(c.S0 + 32, c.V0);
            // L65 ends every labelled block: RA and S0 come back from SP+100 and SP+96, SP moves
            // up by 104, and no other register is restored here.
            L65: ;
            c.RA = g.ReadU32(c.SP + 100);
            c.S0 = g.ReadU32(c.SP + 96);
            c.SP = c.SP + 104;
        }
    }
}
