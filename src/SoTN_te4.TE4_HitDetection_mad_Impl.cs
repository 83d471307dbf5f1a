/*
 * Tests boxes between two arrays of 188-byte entries: 48 entries from 2147942400+11912 and 128
 * entries from 2147942400+23944. A first pass stores a flag word for each first-array entry at
 * 528482304 and a 16-byte box record for it from 528482304+192. It zeroes the flag word of any
 * entry that is out of range or has no size. A second pass ticks down each second-array entry's
 * cooldown bytes, rebuilds its box and tests it against the first-array boxes whose flag words
 * share bits with its own; the first hit is applied to the entry named at +92, or to the entry
 * itself, by changing +62, spawning entities, making calls through stored addresses and writing
 * cooldowns over the ring linked through +96. Afterwards a node list, whose head is chosen by the
 * word at 2148073472+28328, is stepped forward, and SP+40 carries the current second-array entry
 * across every call.
 */
namespace Recompiled {
    public static partial class SoTN_te4 {
        /// <summary>
        /// All state lives in the CpuContext registers and in the PSMemory cast from m. RA, FP and
        /// S0–S7 are saved at SP+56..92 and restored at the end. SP+16, +24, +32, +40 and +48 hold
        /// locals that must survive the calls made below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_HitDetection_mad_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves the 96-byte frame; it is released by the matching add at the very end.
            c.SP = c.SP - 96;
            // A2 walks the 48 flag words at 528482304 and S6 walks the 48 sixteen-byte box records
            // that start 192 bytes later. Both advance one slot per first-array entry, so slot i
            // always belongs to entry i.
            c.A2 = 528482304;
            mem.WriteU32(c.SP + 80, c.S6);
            c.S6 = 528482304;
            c.S6 = (uint)(c.S6 | 192);
            // A3 is the first entry of the first array. The loop stops once A3 reaches
            // 2147942400+20936, so it covers 48 entries (9024 / 188). The current entry is kept at
            // SP+40 because A3 is not preserved through the body.
            c.A3 = 2147942400;
            c.A3 = (uint)(c.A3 + 11912);
            c.V0 = 1;
            mem.WriteU32(c.SP + 92, c.RA);
            mem.WriteU32(c.SP + 88, c.FP);
            mem.WriteU32(c.SP + 84, c.S7);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // V0 was just set to 1, so this branch is not taken and the first loop always runs.
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 40, c.A3);
                goto L31;
            }
            mem.WriteU32(c.SP + 40, c.A3);
            // A1 points 71 bytes into the entry: A1-69 is +2, A1-65 is +6, A1-55 is +16, A1-53 is
            // +18, A1-51 is +20, A1-11 is +60, A1-1 is +70 and A1 itself is +71.
            c.A1 = (uint)(c.A3 + 71);
        // Interrupts.Poll runs at the head of every loop pass in this method, including the inner
        // scans and the list walks.
        L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The +60 halfword is copied into the entry's flag slot even when it is zero. A zero
            // value, or one with bit 128, leaves the box record unwritten but still skips its 16
            // bytes. A bit-128 entry keeps its flag word, and the second pass counts a match on it
            // as a hit without any box test.
            c.V0 = mem.ReadU16(c.A1 - 11);
            if (c.V0 == 0) {
                mem.WriteU32(c.A2, c.V0);
                goto L4;
            }
            mem.WriteU32(c.A2, c.V0);
            c.V0 = (uint)(c.V0 & 128);
            if (c.V0 != 0) {
                goto L4;
            }
            // Horizontal centre: the signed +2 value shifted by the signed +16 value, added when
            // +20 is zero and subtracted otherwise. Example: +2 = 100 and +16 = 8 give 108 with
            // +20 zero, and 92 with +20 nonzero.
            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69);
            mem.WriteU32(c.S6, c.V1);
            c.V0 = mem.ReadU16(c.A1 - 51);
            if (c.V0 == 0) {
                c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55);
                c.V0 = (uint)(c.V1 + c.V0);
            }
            else {
                c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55);
                c.V0 = (uint)(c.V1 - c.V0);
            }
            mem.WriteU32(c.S6, c.V0);
            // Vertical centre is +6 plus +18, both sign-extended.
            c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53);
            c.V0 = mem.ReadU32(c.S6);
            // Adding 32 and comparing unsigned below 321 accepts X from -32 to 288 in one test,
            // because values below -32 wrap to very large unsigned numbers.
            c.V0 = (uint)(c.V0 + 32);
            c.V0 = c.V0 < 321 ? 1u : 0;
            if (c.V0 == 0) {
                c.S3 = (uint)(c.A0 + c.V1);
                goto L3;
            }
            c.S3 = (uint)(c.A0 + c.V1);
            // The same test for Y accepts -32 to 256.
            c.V0 = (uint)(c.S3 + 32);
            c.V0 = c.V0 < 289 ? 1u : 0;
            if (c.V0 == 0) {
                goto L3;
            }
            // The +70 and +71 bytes must both be nonzero; they become the horizontal and vertical
            // sizes in the record.
            c.V1 = mem.ReadU8(c.A1 - 1);
            if (c.V1 == 0) {
                goto L3;
            }
            c.V0 = mem.ReadU8(c.A1 + 0);
            if (c.V0 != 0) {
                goto L2;
            }
        // An entry that fails a range or size check has its flag word zeroed, so the second pass
        // can never match it, and its box slot is skipped.
        L3:
            mem.WriteU32(c.A2, 0);
            goto L4;
        // Record layout, four bytes per field: X, the +70 size, Y, the +71 size. X is already at
        // offset 0 because it was stored before S6 moved.
        L2:
            c.S6 = (uint)(c.S6 + 4);
            mem.WriteU32(c.S6, c.V1);
            c.S6 = (uint)(c.S6 + 4);
            mem.WriteU32(c.S6, c.S3);
            c.V0 = mem.ReadU8(c.A1 + 0);
            c.S6 = (uint)(c.S6 + 4);
            mem.WriteU32(c.S6, c.V0);
            c.S6 = (uint)(c.S6 + 4);
            goto L6;
        L4:
            c.S6 = (uint)(c.S6 + 16);
        // Both paths arrive here with S6 at the next record; A2 and the entry pointers then move
        // one slot.
        L6:
            c.A2 = (uint)(c.A2 + 4);
            c.A1 = (uint)(c.A1 + 188);
            // A3 is reloaded from SP+40, advanced by 188 and compared against the end address.
            c.A3 = mem.ReadU32(c.SP + 40);
            c.V0 = 2147942400;
            c.V0 = (uint)(c.V0 + 20936);
            c.A3 = (uint)(c.A3 + 188);
            c.V0 = c.A3 < c.V0 ? 1u : 0;
            if (c.V0 == 0) {
                goto L28;
            }
            mem.WriteU32(c.SP + 40, c.A3);
            goto L0;
        L28:
            mem.WriteU32(c.SP + 40, c.A3);
        // The second array holds 128 entries from 2147942400+23944 up to 2148007936-17528 (24064 /
        // 188). The same 188-byte stride is used.
        L31:
            c.A3 = 2147942400;
            c.A3 = (uint)(c.A3 + 23944);
            c.V0 = 1;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 40, c.A3);
                goto L56;
            }
            mem.WriteU32(c.SP + 40, c.A3);
            // S7 points 62 bytes into the entry: S7-60 is +2, S7-56 is +6, S7-46 is +16, S7-44 is
            // +18, S7-42 is +20, S7-26 is +36, S7-10 is +52, S7-2 is +60, S7 is +62, S7+2 is +64,
            // S7+4 is +66, S7+6 is +68, S7+8 is +70, S7+9 is +71, S7+10 is +72 and S7+30 is +92.
            c.S7 = (uint)(c.A3 + 62);
        L32:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // S5 keeps this entry's +60 flag word. The entry is skipped without any change, not
            // even cooldown ticking, if the flags are zero, if +70 or +71 is zero, or if +52 has
            // bit 256.
            c.S5 = mem.ReadU16(c.S7 - 2);
            if (c.S5 == 0) {
                goto L29;
            }
            c.V0 = mem.ReadU8(c.S7 + 8);
            if (c.V0 == 0) {
                goto L29;
            }
            c.V0 = mem.ReadU8(c.S7 + 9);
            if (c.V0 == 0) {
                goto L29;
            }
            c.V0 = mem.ReadU32(c.S7 - 10);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0) {
                c.S0 = 0;
                goto L29;
            }
            c.S0 = 0;
        // Ticks down the eleven cooldown bytes at +109..+119 by one each pass, stopping at zero
        // instead of wrapping.
        L34:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A3 = mem.ReadU32(c.SP + 40);
            c.V0 = (uint)(c.S0 & 65535);
            c.V1 = (uint)(c.A3 + c.V0);
            c.V0 = mem.ReadU8(c.V1 + 109);
            if (c.V0 != 0) {
                goto L36;
            }
            c.S0 = (uint)(c.S0 + 1);
            goto L38;
        L36:
            c.S0 = (uint)(c.S0 + 1);
            c.V0 = mem.ReadU8(c.V1 + 109);
            c.V0 = (uint)(c.V0 - 1);
            mem.WriteU8(c.V1 + 109, (byte)c.V0);
        L38:
            c.V0 = (uint)(c.S0 & 65535);
            c.V0 = c.V0 < 11 ? 1u : 0;
            if (c.V0 != 0) {
                goto L34;
            }
            // Same centre calculation as the first pass, with +20 choosing whether +16 is
            // subtracted or added. S4 keeps X and SP+16 keeps Y.
            c.V0 = mem.ReadU16(c.S7 - 42);
            c.S4 = mem.ReadU16(c.S7 - 60);
            if (c.V0 == 0) {
                goto L39;
            }
            c.V0 = mem.ReadU16(c.S7 - 46);
            c.V0 = (uint)(c.S4 - c.V0);
            goto L41;
        // Reached from the inner scan when a matching first-array entry has bit 128 in its flag
        // word. There is no overlap test: SP+48 becomes 255 and +68 gets that entry's +106 masked
        // to 7 bits.
        L40:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.FP + 106);
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            c.V0 = (uint)(c.V0 & 127);
            mem.WriteU16(c.S7 + 6, (ushort)c.V0);
            goto L55;
        L39:
            c.V0 = mem.ReadU16(c.S7 - 46);
            c.V0 = (uint)(c.S4 + c.V0);
        L41:
            c.S4 = c.V0;
            // Adding 31 and masking to 16 bits before the unsigned compare accepts X from -31 to
            // 287, and below it Y from -31 to 255. An entry outside either range is skipped for
            // this call.
            c.V0 = (uint)(c.S4 + 31);
            c.V0 = (uint)(c.V0 & 65535);
            c.A0 = mem.ReadU16(c.S7 - 56);
            c.V1 = mem.ReadU16(c.S7 - 44);
            c.V0 = c.V0 < 319 ? 1u : 0;
            c.A0 = (uint)(c.A0 + c.V1);
            if (c.V0 == 0) {
                mem.WriteU16(c.SP + 16, (ushort)c.A0);
                goto L29;
            }
            mem.WriteU16(c.SP + 16, (ushort)c.A0);
            c.V0 = (uint)(c.A0 + 31);
            c.V0 = (uint)(c.V0 & 65535);
            c.V0 = c.V0 < 287 ? 1u : 0;
            if (c.V0 == 0) {
                // S2 keeps flag bits 1 to 5 (mask 62); only first-array entries whose flag words
                // share one of these bits are tested. If S2 is zero, the scan is skipped.
                c.S2 = (uint)(c.S5 & 62);
                goto L29;
            }
            c.S2 = (uint)(c.S5 & 62);
            // SP+48 is the result byte. It stays 0 when there is no hit; the hit paths set it, and
            // it is later copied into +73 of the affected entries.
            mem.WriteU8(c.SP + 48, (byte)0);
            c.V0 = mem.ReadU8(c.S7 + 9);
            c.V1 = mem.ReadU8(c.S7 + 8);
            // The sizes are stored less one, so the tests below accept centre distances strictly
            // below the sum of the two sizes.
            c.S3 = (uint)(c.V0 - 1);
            c.V1 = (uint)(c.V1 - 1);
            if (c.S2 == 0) {
                mem.WriteU32(c.SP + 32, c.V1);
                goto L55;
            }
            mem.WriteU32(c.SP + 32, c.V1);
            // The scan starts at flag slot 1, box record 1 and the second first-array entry, so it
            // covers 47 entries. Entry 0 is checked separately after L55.
            c.A2 = 528482304;
            c.A2 = (uint)(c.A2 | 4);
            c.S6 = 528482304;
            c.FP = 2147942400;
            c.FP = (uint)(c.FP + 12100);
            c.V0 = 1;
            if (c.V0 == 0) {
                c.S6 = (uint)(c.S6 | 208);
                goto L55;
            }
            c.S6 = (uint)(c.S6 | 208);
            c.S1 = (uint)(c.FP + 72);
        L45:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A source entry is tried only if its flag word shares a bit with S2.
            c.V1 = mem.ReadU32(c.A2);
            c.V0 = (uint)(c.S2 & 65535);
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 == 0) {
                goto L48;
            }
            // The source's +58 halfword picks which of this entry's eleven cooldown bytes applies.
            // A nonzero cooldown skips that source.
            c.V0 = mem.ReadU16(c.S1 - 14);
            c.A3 = mem.ReadU32(c.SP + 40);
            c.V0 = (uint)(c.A3 + c.V0);
            c.V0 = mem.ReadU8(c.V0 + 109);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V1 & 128);
                goto L48;
            }
            c.V0 = (uint)(c.V1 & 128);
            if (c.V0 != 0) {
                c.A3 = 255;
                goto L40;
            }
            c.A3 = 255;
            // X overlap: r = record size + this size - 1, and d = record X - S4 + r truncated to
            // 16 bits. The boxes overlap when d <= 2r, that is |dx| <= r. Example: record X 100
            // size 8 against S4 110 size 4 gives r 11 and d 1, so they overlap. With S4 130, d
            // would be -19 and wrap to 65517, so they miss.
            c.V0 = mem.ReadU16(c.S6);
            c.S6 = (uint)(c.S6 + 4);
            c.V1 = mem.ReadU32(c.S6);
            c.A3 = mem.ReadU32(c.SP + 32);
            c.V1 = (uint)(c.A3 + c.V1);
            c.V0 = (uint)(c.V0 - c.S4);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16(c.SP + 24, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24);
            c.V1 = (uint)(c.V1 << 1);
            c.V0 = c.V1 < c.V0 ? 1u : 0;
            if (c.V0 != 0) {
                c.S6 = (uint)(c.S6 + 4);
                goto L46;
            }
            c.S6 = (uint)(c.S6 + 4);
            // The same test on Y, using SP+16 and S3; both tests must pass.
            c.V0 = mem.ReadU16(c.S6);
            c.S6 = (uint)(c.S6 + 4);
            c.V1 = mem.ReadU32(c.S6);
            c.A3 = mem.ReadU16(c.SP + 16);
            c.V1 = (uint)(c.S3 + c.V1);
            c.V0 = (uint)(c.V0 - c.A3);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16(c.SP + 24, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24);
            c.V1 = (uint)(c.V1 << 1);
            c.V0 = c.V1 < c.V0 ? 1u : 0;
            if (c.V0 != 0) {
                c.S6 = (uint)(c.S6 + 4);
                goto L47;
            }
            c.S6 = (uint)(c.S6 + 4);
            // A hit. If both the source's and this entry's +52 words have bit 1048576, only the
            // 7-bit +106 value is recorded (via L43), with nothing written to the source.
            c.A0 = mem.ReadU16(c.S1 + 34);
            c.V0 = mem.ReadU32(c.S1 - 20);
            c.V1 = mem.ReadU32(c.S7 - 10);
            c.V0 = (uint)(c.V0 & c.V1);
            c.V1 = 1048576;
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0) {
                c.S0 = (uint)(c.A0 & 127);
                goto L43;
            }
            c.S0 = (uint)(c.A0 & 127);
            // Otherwise the source stores this entry's address at +184 and sets its +72 byte to 3
            // when flag bit 8 is set, else 1.
            c.A3 = mem.ReadU32(c.SP + 40);
            c.V0 = (uint)(c.S5 & 8);
            if (c.V0 == 0) {
                mem.WriteU32(c.S1 + 112, c.A3);
                goto L50;
            }
            mem.WriteU32(c.S1 + 112, c.A3);
            c.A3 = 3;
            mem.WriteU8(c.S1, (byte)c.A3);
            goto L51;
        L50:
            c.V0 = 1;
            mem.WriteU8(c.S1, (byte)c.V0);
        L51:
            c.V0 = (uint)(c.S0 & 65535);
            c.A3 = 3;
            if (c.V0 != c.A3) {
                c.V1 = (uint)(c.S0 & 65535);
                goto L53;
            }
            c.V1 = (uint)(c.S0 & 65535);
            c.V0 = mem.ReadU32(c.S7 - 10);
            c.V0 = (uint)(c.V0 & 32768);
            if (c.V0 == 0) {
                c.V0 = 4;
                goto L54;
            }
            c.V0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14632);
            c.A0 = 1553;
            c.RA = 2149314320;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 2;
            mem.WriteU8(c.S1, (byte)c.V0);
            c.V1 = (uint)(c.S0 & 65535);
        L53:
            c.V0 = 4;
        L54:
            if (c.V1 != c.V0) {
                c.A3 = 255;
                goto L52;
            }
            c.A3 = 255;
            c.V0 = mem.ReadU32(c.S7 - 10);
            c.V0 = (uint)(c.V0 & 16384);
            if (c.V0 == 0) {
                goto L52;
            }
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14632);
            c.A0 = 1553;
            c.RA = 2149314384;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 2;
            mem.WriteU8(c.S1, (byte)c.V0);
        L43:
            c.A3 = 255;
        // Box hits end here: +68 gets the 7-bit value, SP+48 is 255, and the scan stops at this
        // first hit.
        L52:
            mem.WriteU16(c.S7 + 6, (ushort)c.S0);
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            goto L55;
        // The three miss exits advance S6 by different amounts because the flag, X and Y tests
        // leave it at different points. In every case it ends 16 bytes past the record start.
        L47:
            c.A2 = (uint)(c.A2 + 4);
            goto L49;
        L46:
            c.A2 = (uint)(c.A2 + 4);
            c.S6 = (uint)(c.S6 + 8);
            goto L49;
        L48:
            c.A2 = (uint)(c.A2 + 4);
            c.S6 = (uint)(c.S6 + 16);
        // FP moves to the next first-array entry, and S1 stays 72 bytes into it; the scan ends
        // after the last entry.
        L49:
            c.FP = (uint)(c.FP + 188);
            c.V0 = 2147942400;
            c.V0 = (uint)(c.V0 + 20936);
            c.V0 = c.FP < c.V0 ? 1u : 0;
            if (c.V0 == 0) {
                goto L44;
            }
            c.S1 = (uint)(c.S1 + 188);
            goto L45;
        L44:
            c.S1 = (uint)(c.S1 + 188);
        // Entry 0 is tried only when this entry's flag bit 1 is set and no hit has been found.
        // Entry 0's flag word must also have bit 1, and the cooldown slot picked by its +58 must
        // be zero.
        L55:
            c.V0 = (uint)(c.S5 & 1);
            if (c.V0 == 0) {
                goto L70;
            }
            c.V0 = mem.ReadU8(c.SP + 48);
            if (c.V0 != 0) {
                c.A2 = 528482304;
                goto L59;
            }
            // From here FP is entry 0, so later steps that read FP use entry 0 as the source.
            c.A2 = 528482304;
            c.FP = 2147942400;
            c.FP = (uint)(c.FP + 11912);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 11970);
            c.A3 = mem.ReadU32(c.SP + 40);
            c.S6 = 528482304;
            c.V0 = (uint)(c.A3 + c.V0);
            c.V0 = mem.ReadU8(c.V0 + 109);
            if (c.V0 != 0) {
                c.S6 = (uint)(c.S6 | 192);
                goto L70;
            }
            c.S6 = (uint)(c.S6 | 192);
            c.V0 = mem.ReadU32(c.A2);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) {
                goto L70;
            }
            // Same overlap tests as the scan, reading record 0 directly at 528482304+192..204.
            c.V0 = mem.ReadU16(c.S6);
            c.S6 = 528482304;
            c.V1 = 528482304;
            c.V1 = mem.ReadU32(c.V1 + 196);
            c.A3 = mem.ReadU32(c.SP + 32);
            c.V1 = (uint)(c.A3 + c.V1);
            c.V0 = (uint)(c.V0 - c.S4);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16(c.SP + 24, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24);
            c.V1 = (uint)(c.V1 << 1);
            c.V0 = c.V1 < c.V0 ? 1u : 0;
            if (c.V0 != 0) {
                c.S6 = (uint)(c.S6 | 200);
                goto L70;
            }
            c.S6 = (uint)(c.S6 | 200);
            c.V0 = mem.ReadU16(c.S6);
            c.S6 = 528482304;
            c.V1 = 528482304;
            c.V1 = mem.ReadU32(c.V1 + 204);
            c.A3 = mem.ReadU16(c.SP + 16);
            c.V1 = (uint)(c.S3 + c.V1);
            c.V0 = (uint)(c.V0 - c.A3);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16(c.SP + 24, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24);
            c.V1 = (uint)(c.V1 << 1);
            c.V0 = c.V1 < c.V0 ? 1u : 0;
            if (c.V0 != 0) {
                c.S6 = (uint)(c.S6 | 208);
                goto L70;
            }
            c.S6 = (uint)(c.S6 | 208);
            // Only when this entry's +64 is nonzero does entry 0 get this entry's address at +184,
            // 3 or 1 at +72 by flag bit 8, and copies of this entry's +66 and +64 at +68 and +62.
            c.V0 = (uint)(short)mem.ReadU16(c.S7 + 2);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S5 & 8);
                goto L68;
            }
            c.V0 = (uint)(c.S5 & 8);
            c.A3 = mem.ReadU32(c.SP + 40);
            c.At = 2147942400;
            mem.WriteU32(c.At + 12096, c.A3);
            if (c.V0 == 0) {
                c.A3 = 3;
                goto L67;
            }
            c.A3 = 3;
            c.At = 2147942400;
            mem.WriteU8(c.At + 11984, (byte)c.A3);
            goto L66;
        L67:
            c.V0 = 1;
            c.At = 2147942400;
            mem.WriteU8(c.At + 11984, (byte)c.V0);
        L66:
            c.V0 = mem.ReadU16(c.S7 + 4);
            mem.WriteU16(c.FP + 68, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S7 + 2);
            mem.WriteU16(c.FP + 62, (ushort)c.V0);
        // A hit with entry 0 sets SP+48 to 255, this entry's +72 to 128, and its +68 to entry 0's
        // 7-bit +106.
        L68:
            c.A3 = 255;
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            c.V1 = mem.ReadU16(c.FP + 106);
            c.V0 = 128;
            mem.WriteU8(c.S7 + 10, (byte)c.V0);
            c.V1 = (uint)(c.V1 & 127);
            mem.WriteU16(c.S7 + 6, (ushort)c.V1);
        // With no hit the entry is finished. Otherwise FP is the source entry for all later steps.
        L70:
            c.V0 = mem.ReadU8(c.SP + 48);
            if (c.V0 == 0) {
                goto L29;
            }
        // S3 is the entry that takes the effects: the address at +92 if it is nonzero, after +68
        // and +72 are copied into it; otherwise this entry itself. Bit 256 of S3's +52 stops
        // processing here.
        L59:
            c.A0 = mem.ReadU32(c.S7 + 30);
            if (c.A0 == 0) {
                c.S3 = (uint)(c.A0);
                goto L58;
            }
            c.S3 = (uint)(c.A0);
            c.V0 = mem.ReadU16(c.S7 + 6);
            mem.WriteU16(c.S3 + 68, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S7 + 10);
            mem.WriteU8(c.S3 + 72, (byte)c.V0);
            goto L60;
        L58:
            c.S3 = mem.ReadU32(c.SP + 40);
        L60:
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0) {
                goto L29;
            }
            c.V0 = mem.ReadU8(c.SP + 48);
            if (c.V0 == 0) {
                goto L29;
            }
            // SP+24 keeps the source's 7-bit +106 value for the spawn choice after L142.
            c.V0 = mem.ReadU16(c.FP + 106);
            c.V0 = (uint)(c.V0 & 127);
            mem.WriteU16(c.SP + 24, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.SP + 24);
            c.V0 = 2;
            // Value 2, or value 6 with flag bit 32, spawns an entity. TE4_AllocEntity gets the
            // range 2148007936-23544 to +6016, and a nonzero result is filled by
            // TE4_CreateEntityFromEntity with A0 = 7 from this entry.
            if (c.V1 == c.V0) {
                c.V0 = 6;
                goto L72;
            }
            c.V0 = 6;
            if (c.V1 != c.V0) {
                c.V0 = (uint)(c.S5 & 32);
                goto L73;
            }
            c.V0 = (uint)(c.S5 & 32);
            if (c.V0 == 0) {
                goto L73;
            }
        L72:
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 23544);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149314948;
            TE4_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) {
                goto L74;
            }
            c.A0 = 7;
            goto L73;
        L74:
            c.A0 = 7;
            c.A1 = mem.ReadU32(c.SP + 40);
            c.A2 = c.S1;
            c.RA = 2149314972;
            TE4_CreateEntityFromEntity(c, m);
        // The halfword table at 2149056512+3436, indexed by S3's +58, holds a bit number plus one.
        // A nonzero value sets that bit in the byte array at 2147745792-16632. Example: 10 sets
        // bit 1 of byte 1.
        L73:
            c.V0 = mem.ReadU16(c.S3 + 58);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V0);
            c.S5 = mem.ReadU16(c.At + 3436);
            if (c.S5 == 0) {
                c.V0 = 65535;
                goto L75;
            }
            c.V0 = 65535;
            c.V0 = (uint)(c.S5 + c.V0);
            c.A1 = (uint)(c.V0 & 7);
            c.A0 = 1;
            c.V0 = (uint)(c.V0 & 65535);
            c.V0 = (uint)(c.V0 >> 3);
            c.At = 2147745792;
            c.At = (uint)(c.At + c.V0);
            c.V1 = mem.ReadU8(c.At - 16632);
            c.A0 = (uint)(c.A0 << ((int)c.A1 & 31));
            c.V1 = (uint)(c.V1 | c.A0);
            c.At = 2147745792;
            c.At = (uint)(c.At + c.V0);
            mem.WriteU8(c.At - 16632, (byte)c.V1);
        // This block needs bit 2 of the byte at 2148073472+29727, and S3's +52 must lack bit
        // 16777216; setting that bit afterwards stops it repeating for S3. A nonzero word at
        // 2148073472+28352 is passed to the address stored at 2147745792-14672, with A0 taken from
        // the word after it, and then cleared.
        L75:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU8(c.V0 + 29727);
            c.V0 = (uint)(c.V0 & 2);
            if (c.V0 == 0) {
                c.S1 = 16777216;
                goto L79;
            }
            c.S1 = 16777216;
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = (uint)(c.V0 & c.S1);
            if (c.V0 != 0) {
                goto L79;
            }
            c.S0 = 2148073472;
            c.S0 = (uint)(c.S0 + 28352);
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 == 0) {
                goto L77;
            }
            c.A0 = 2148073472;
            c.A0 = mem.ReadU32(c.A0 + 28356);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14672);
            c.RA = 2149315156;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S0, 0);
        L77:
            c.V1 = mem.ReadU16(c.S3 + 58);
            // S3's 40-byte record in the table pointed to by 2147745792-14588 sits at (v*4 + v) *
            // 8, with v = +58. For example, v = 3 gives offset 120; its first word goes to the
            // call at 2149325728.
            c.V0 = (uint)(c.V1 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14588);
            c.V0 = (uint)(c.V0 << 3);
            c.V0 = (uint)(c.V0 + c.V1);
            c.A0 = mem.ReadU32(c.V0);
            c.A1 = 0;
            c.RA = 2149315204;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325728);
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = (uint)(c.V0 | c.S1);
            mem.WriteU32(c.S3 + 52, c.V0);
        // SP+48 is reset and reused as an effect code. L80 is taken directly when flag bit 8 is
        // set together with bit 4 of the source's +60, or when S3's +62 is zero.
        L79:
            c.V0 = mem.ReadU16(c.S7 - 2);
            c.V0 = (uint)(c.V0 & 8);
            if (c.V0 != 0) {
                mem.WriteU8(c.SP + 48, (byte)0);
                c.V0 = mem.ReadU16(c.FP + 60);
                c.V0 = (uint)(c.V0 & 4);
                if (c.V0 != 0) {
                    goto L80;
                }
            }
            else {
                mem.WriteU8(c.SP + 48, (byte)0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
            if (c.V0 == 0) {
                goto L80;
            }
            // A zero source +64 skips the damage call. From here S5 holds the damage value instead
            // of the flags.
            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
            if (c.V0 == 0) {
                c.S5 = 0;
                goto L90;
            }
            c.S5 = 0;
            // Unless the source's +60 has bit 128, S4 and SP+16 become midpoints between this
            // entry's centre and the source box, read back 16 bytes before S6. Adding the sign bit
            // before the shift makes the low 16 bits round toward zero. Example: 100 and 51 give
            // 75; a sum of -3 gives -1.
            c.V0 = mem.ReadU16(c.FP + 60);
            c.V0 = (uint)(c.V0 & 128);
            if (c.V0 != 0) {
                goto L83;
            }
            c.S6 = (uint)(c.S6 - 16);
            c.V0 = mem.ReadU16(c.S6);
            c.S6 = (uint)(c.S6 + 8);
            c.A3 = mem.ReadU16(c.SP + 16);
            c.V0 = (uint)(c.S4 + c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(c.V0 >> 31);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = mem.ReadU16(c.S6);
            c.S4 = (uint)(c.V1 >> 1);
            c.V0 = (uint)(c.A3 + c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(c.V0 >> 31);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 >> 1);
            mem.WriteU16(c.SP + 16, (ushort)c.V1);
        // The list head is 2148007936+27292 plus 52 times the word at 2148073472+28328, computed
        // as ((v*3)*4 + v)*4. Nodes link through their first word.
        L83:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 28328);
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = 2148007936;
            c.V0 = (uint)(c.V0 + 27292);
            c.S0 = (uint)(c.V1 + c.V0);
            if (c.S0 == 0) {
                goto L103;
            }
        // The first node whose +50 is 8 is claimed: +14 = 409, four corner pairs, +19 = 0, +38 set
        // and +50 = 2. If no node has 8, the list is left unchanged.
        L86:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU16(c.S0 + 50);
            c.V0 = 8;
            if (c.V1 == c.V0) {
                goto L87;
            }
            c.V0 = 409;
            goto L85;
        L87:
            c.V0 = 409;
            mem.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.RA = 2149315460;
            Random_te4(c, m);
            c.V0 = (uint)(c.V0 & 7);
            // X jitter is (V0 & 7) - 13, so the base x lies 6 to 13 below S4. Corners at +8/+32
            // are x-3 and at +20/+44 are x+29. Example: S4 100 and a masked value of 5 give x 92,
            // with corners 89 and 121.
            c.V0 = (uint)(c.V0 - 13);
            c.V0 = (uint)(c.S4 + c.V0);
            c.V1 = (uint)(c.V0 - 3);
            c.V0 = (uint)(c.V0 + 29);
            mem.WriteU16(c.S0 + 32, (ushort)c.V1);
            mem.WriteU16(c.S0 + 8, (ushort)c.V1);
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.RA = 2149315500;
            Random_te4(c, m);
            c.V0 = (uint)(c.V0 & 7);
            c.A3 = mem.ReadU16(c.SP + 16);
            // Y jitter is (V0 & 7) - 10, placing the base y 3 to 10 below SP+16. Corners at
            // +10/+22 are y-3 and at +34/+46 are y+29.
            c.V0 = (uint)(c.V0 - 10);
            mem.WriteU8(c.S0 + 19, (byte)0);
            c.V0 = (uint)(c.A3 + c.V0);
            c.V1 = (uint)(c.V0 - 3);
            c.V0 = (uint)(c.V0 + 29);
            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            // +38 gets one more than the larger of the source's +36 and this entry's +36.
            c.V1 = mem.ReadU16(c.FP + 36);
            c.V0 = mem.ReadU16(c.S7 - 26);
            c.V0 = c.V0 < c.V1 ? 1u : 0;
            if (c.V0 == 0) {
                goto L88;
            }
            c.V0 = mem.ReadU16(c.FP + 36);
            c.V0 = (uint)(c.V0 + 1);
            goto L89;
        L88:
            c.V0 = mem.ReadU16(c.S7 - 26);
            c.V0 = (uint)(c.V0 + 1);
        L89:
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L103;
        L85:
            c.S0 = mem.ReadU32(c.S0);
            if (c.S0 != 0) {
                goto L86;
            }
        // The address at 2147745792-14556 is called with A0 = this entry and A1 = the source, and
        // V0 becomes the damage. The call is skipped when the source +64 is zero or S3's +62 is
        // 32767. The damage is forced to 0 when the source +60 equals 4.
        L103:
            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
            if (c.V0 == 0) {
                c.A3 = 32767;
                c.S5 = 0;
                goto L90;
            }
            c.A3 = 32767;
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
            if (c.V0 == c.A3) {
                c.S5 = 0;
                goto L90;
            }
            c.S5 = 0;
            c.A0 = mem.ReadU32(c.SP + 40);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14556);
            c.A1 = c.FP;
            c.RA = 2149315680;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.S5 = c.V0;
            c.V1 = mem.ReadU16(c.FP + 60);
            c.V0 = 4;
            if (c.V1 != c.V0) {
                goto L92;
            }
            c.S5 = 0;
        // When bit 2 of the byte at 2148073472+29723 is set, S3's +52 lacks bit 67108864 and the
        // damage is nonzero, an entity from the range 2148007936-11512 is allocated. It goes
        // through TE4_DestroyEntity, then gets +38 = 4, +40 = 2149318656-964, the midpoint at
        // +2/+6 and the damage at +48.
        L92:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU8(c.V0 + 29723);
            c.V0 = (uint)(c.V0 & 2);
            if (c.V0 == 0) {
                c.V1 = 67108864;
                goto L90;
            }
            c.V1 = 67108864;
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.S5 & 65535);
                goto L90;
            }
            c.V0 = (uint)(c.S5 & 65535);
            if (c.V0 == 0) {
                c.V1 = (uint)(c.S5 & 65535);
                goto L91;
            }
            c.V1 = (uint)(c.S5 & 65535);
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 11512);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149315772;
            TE4_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.V1 = (uint)(c.S5 & 65535);
                goto L91;
            }
            c.V1 = (uint)(c.S5 & 65535);
            c.A0 = c.S1;
            c.RA = 2149315792;
            TE4_DestroyEntity(c, m);
            c.V0 = 4;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 = (uint)(c.V0 - 964);
            mem.WriteU32(c.S1 + 40, c.V0);
            mem.WriteU16(c.S1 + 2, (ushort)c.S4);
            c.A3 = mem.ReadU16(c.SP + 16);
            mem.WriteU16(c.S1 + 48, (ushort)c.S5);
            mem.WriteU16(c.S1 + 6, (ushort)c.A3);
        // Damage exactly 49152 sets bit 32 of S3's +72 and clears the damage. Any other value with
        // bit 32768 makes the result 9. Otherwise bits 6 to 15 of the source's +66 are matched
        // against masks at 2149056512+4056.
        L90:
            c.V1 = (uint)(c.S5 & 65535);
        L91:
            c.V0 = 49152;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.S5 & 32768);
                goto L98;
            }
            c.V0 = (uint)(c.S5 & 32768);
            if (c.V0 == 0) {
                c.A3 = 9;
                goto L94;
            }
            c.A3 = 9;
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            goto L105;
        L94:
            c.S2 = mem.ReadU16(c.FP + 66);
            c.V0 = (uint)(c.S2 & 65472);
            if (c.V0 == 0) {
                c.S0 = 0;
                goto L105;
            }
            c.S0 = 0;
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 4056);
            c.V1 = (uint)(c.S0 & 65535);
        // Up to ten masks are tried, and the first match takes its result byte from
        // 2149056512+4076. Example: a match only on the third mask leaves S0 at 2 and loads the
        // byte at 4076+2.
        L93:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = mem.ReadU16(c.V0);
            c.V0 = (uint)(c.S2 & c.V0);
            if (c.V0 != 0) {
                c.S0 = (uint)(c.S0 + 1);
                goto L96;
            }
            c.S0 = (uint)(c.S0 + 1);
            c.V0 = (uint)(c.S0 & 65535);
            c.V0 = c.V0 < 10 ? 1u : 0;
            if (c.V0 == 0) {
                goto L95;
            }
            c.V1 = (uint)(c.S0 & 65535);
            goto L93;
        L95:
            c.V1 = (uint)(c.S0 & 65535);
            c.V0 = (uint)(c.S5 & 65535);
            goto L106;
        L96:
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V1);
            c.V1 = mem.ReadU8(c.At + 4076);
            mem.WriteU8(c.SP + 48, (byte)c.V1);
            goto L105;
        L98:
            c.V0 = mem.ReadU8(c.S3 + 72);
            c.S5 = 0;
            c.V0 = (uint)(c.V0 | 32);
            mem.WriteU8(c.S3 + 72, (byte)c.V0);
        // Zero damage goes to L107. With bit 32768 set, the low 14 bits are added to S3's +62
        // instead of subtracted.
        L105:
            c.V0 = (uint)(c.S5 & 65535);
        L106:
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S5 & 32768);
                goto L107;
            }
            c.V0 = (uint)(c.S5 & 32768);
            if (c.V0 == 0) {
                c.V0 = (uint)(c.S5 & 16383);
                goto L118;
            }
            // The sum is capped, by signed compare, at the halfword at +4 of S3's table record.
            // Example: 50 + 30 with a cap of 60 stores 60.
            c.V0 = (uint)(c.S5 & 16383);
            c.V1 = mem.ReadU16(c.S3 + 62);
            c.A0 = mem.ReadU16(c.S3 + 58);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = (uint)(c.A0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 3);
            mem.WriteU16(c.S3 + 62, (ushort)c.V1);
            c.A0 = 2147745792;
            c.A0 = mem.ReadU32(c.A0 - 14588);
            c.V1 = (uint)(c.V1 << 16);
            c.V0 = (uint)(c.V0 + c.A0);
            c.S2 = mem.ReadU16(c.V0 + 4);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1u : 0);
            if (c.V1 == 0) {
                goto L116;
            }
            mem.WriteU16(c.S3 + 62, (ushort)c.S2);
            goto L116;
        // If S3's +52 has bit 16, the address at 2147745792-14632 is called with A0 = 1584 when
        // the source's +106 has bit 128, else with 1755.
        L118:
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = (uint)(c.V0 & 16);
            if (c.V0 == 0) {
                c.S5 = (uint)(c.S5 & 16383);
                goto L122;
            }
            c.S5 = (uint)(c.S5 & 16383);
            c.V0 = mem.ReadU16(c.FP + 106);
            c.V0 = (uint)(c.V0 & 128);
            if (c.V0 == 0) {
                c.A0 = 1584;
                goto L119;
            }
            c.A0 = 1584;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14632);
            goto L120;
        L119:
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14632);
            c.A0 = 1755;
        L120:
            c.RA = 2149316156;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // A value of 32766 at S3's +62 is left unchanged here. Otherwise +72 gets low bits 3, 2 or
        // 1 when the value is below twice the damage, below four times it, or at least four times
        // it, and then the damage is subtracted. Example: 30 with damage 10 gives 2 and leaves 20.
        L122:
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62);
            c.V0 = 32766;
            if (c.V1 == c.V0) {
                c.A0 = (uint)(c.S5 & 65535);
                goto L127;
            }
            c.A0 = (uint)(c.S5 & 65535);
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0);
            if (c.V0 == 0) {
                goto L123;
            }
            c.V0 = mem.ReadU8(c.S3 + 72);
            c.V0 = (uint)(c.V0 | 3);
            goto L126;
        L123:
            c.V0 = (uint)(c.A0 << 2);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0);
            if (c.V0 == 0) {
                goto L125;
            }
            c.V0 = mem.ReadU8(c.S3 + 72);
            c.V0 = (uint)(c.V0 | 2);
            goto L126;
        L125:
            c.V0 = mem.ReadU8(c.S3 + 72);
            c.V0 = (uint)(c.V0 | 1);
        L126:
            mem.WriteU8(c.S3 + 72, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 62);
            c.V0 = (uint)(c.V0 - c.S5);
            mem.WriteU16(c.S3 + 62, (ushort)c.V0);
        // If the source's +66 has bit 64 and S3's +60 has bit 16, another entity is created with
        // A0 = 13. Its +48 is 1 when this entry's +2 is below S4, and it gets S4, SP+16 and +36 =
        // 192.
        L127:
            c.V0 = mem.ReadU16(c.FP + 66);
            c.V0 = (uint)(c.V0 & 64);
            if (c.V0 == 0) {
                goto L116;
            }
            c.V0 = mem.ReadU16(c.S3 + 60);
            c.V0 = (uint)(c.V0 & 16);
            if (c.V0 == 0) {
                goto L116;
            }
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 23544);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149316316;
            TE4_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) {
                goto L128;
            }
            c.A0 = 13;
            goto L116;
        L128:
            c.A0 = 13;
            c.A1 = mem.ReadU32(c.SP + 40);
            c.A2 = c.S1;
            c.RA = 2149316340;
            TE4_CreateEntityFromEntity(c, m);
            c.V0 = (uint)(c.S4 << 16);
            c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0);
            if (c.V1 != 0) {
                goto L130;
            }
            c.V0 = 1;
            goto L129;
        L130:
            c.V0 = 1;
            mem.WriteU16(c.S1 + 48, (ushort)c.V0);
        L129:
            mem.WriteU16(c.S1 + 2, (ushort)c.S4);
            c.A3 = mem.ReadU16(c.SP + 16);
            c.V0 = 192;
            mem.WriteU16(c.S1 + 6, (ushort)c.A3);
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
        // A positive +62 on S3 walks the ring linked through +96 from S3 until it returns to S3 or
        // reaches 0. Each entry gets the source's +73 written into the cooldown slot picked by the
        // source's +58, plus one when its address is above S3. It also gets the source's +88
        // unless this entry's +52 has bit 4194304, and +106 from +22 when +106 and the low four
        // bits of +52 are zero. Finally its +52 gets low bits 15 and +73 gets SP+48.
        L116:
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
            if ((int)c.V0 <= 0) {
                c.S1 = (uint)(c.S3);
                goto L80;
            }
            c.S1 = (uint)(c.S3);
            c.A1 = mem.ReadU16(c.FP + 58);
            c.A2 = 4194304;
            c.V1 = (uint)(c.S1 + c.A1);
        L132:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = mem.ReadU8(c.FP + 73);
            c.V0 = c.S3 < c.S1 ? 1u : 0;
            if (c.V0 != 0) {
                goto L134;
            }
            mem.WriteU8(c.V1 + 109, (byte)c.A0);
            goto L135;
        L134:
            mem.WriteU8(c.V1 + 109, (byte)c.A0);
            c.V0 = (uint)(c.A0 + 1);
            mem.WriteU8(c.V1 + 109, (byte)c.V0);
        L135:
            c.V0 = mem.ReadU32(c.S7 - 10);
            c.V0 = (uint)(c.V0 & c.A2);
            if (c.V0 != 0) {
                goto L138;
            }
            c.V0 = mem.ReadU16(c.FP + 88);
            mem.WriteU16(c.S1 + 88, (ushort)c.V0);
        L138:
            c.V0 = mem.ReadU16(c.S1 + 106);
            if (c.V0 != 0) {
                goto L136;
            }
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = (uint)(c.V0 & 15);
            if (c.V0 != 0) {
                goto L136;
            }
            c.V0 = mem.ReadU16(c.S1 + 22);
            mem.WriteU16(c.S1 + 106, (ushort)c.V0);
        L136:
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.A3 = mem.ReadU8(c.SP + 48);
            c.V0 = (uint)(c.V0 | 15);
            mem.WriteU8(c.S1 + 73, (byte)c.A3);
            mem.WriteU32(c.S1 + 52, c.V0);
            // Returning to S3 steps S7 here and jumps to L30, which is the same as passing through
            // L29.
            c.S1 = mem.ReadU32(c.S1 + 96);
            if (c.S1 == 0) {
                goto L29;
            }
            if (c.S1 != c.S3) {
                c.V1 = (uint)(c.S1 + c.A1);
                goto L132;
            }
            c.V1 = (uint)(c.S1 + c.A1);
            c.S7 = (uint)(c.S7 + 188);
            goto L30;
        // Taken when S3's +62 is zero or at most zero, or in the flag-8 case above.
        // TE4_PreventEntityFromRespawning gets S3, and S4 becomes S3's 40-byte table record.
        L80:
            c.A0 = c.S3;
            c.RA = 2149316580;
            TE4_PreventEntityFromRespawning(c, m);
            c.V0 = mem.ReadU16(c.S3 + 58);
            c.A0 = 2147745792;
            c.A0 = mem.ReadU32(c.A0 - 14588);
            c.V1 = (uint)(c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 3);
            // Unless S3's +72 has bit 128, the address at 2147745792-14524 is called with the
            // record's +24 and +22. If S3's +52 also has bit 4096, the word at 2148073472+30368 is
            // incremented only while it is at most 999998 (983040 | 16958), so it stops at 999999.
            c.V0 = mem.ReadU8(c.S3 + 72);
            c.V0 = (uint)(c.V0 & 128);
            if (c.V0 != 0) {
                c.S4 = (uint)(c.V1 + c.A0);
                goto L142;
            }
            c.S4 = (uint)(c.V1 + c.A0);
            c.A0 = mem.ReadU16(c.S4 + 24);
            c.A1 = mem.ReadU16(c.S4 + 22);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14524);
            c.RA = 2149316652;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = (uint)(c.V0 & 4096);
            if (c.V0 == 0) {
                c.V0 = 983040;
                goto L142;
            }
            c.V0 = 983040;
            c.A0 = 2148073472;
            c.A0 = (uint)(c.A0 + 30368);
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = (uint)(c.V0 | 16958);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0);
            if (c.V0 == 0) {
                goto L140;
            }
            c.V0 = (uint)(c.V1 + 1);
            goto L142;
        L140:
            c.V0 = (uint)(c.V1 + 1);
            mem.WriteU32(c.A0, c.V0);
        // Bits 1024 and 2048 of S3's +52 give a level from 1 to 3, which picks a threshold byte at
        // 2149056512+4036+level. A SoTN_main.rand byte below that threshold spawns one entity.
        // Example: a threshold of 64 passes for 0..63.
        L142:
            c.V0 = mem.ReadU16(c.S3 + 52);
            c.S0 = (uint)(c.V0 & 3072);
            if (c.S0 == 0) {
                c.S1 = (uint)(c.S3);
                goto L160;
            }
            c.S1 = (uint)(c.S3);
            c.RA = 2149316732;
            SoTN_main.rand(c, m);
            c.V1 = (uint)(c.S0 >> 10);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V1);
            c.V1 = mem.ReadU8(c.At + 4036);
            c.V0 = (uint)(c.V0 & 255);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0);
            if (c.V0 == 0) {
                c.A1 = 1048576;
                goto L139;
            }
            c.A1 = 1048576;
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 23544);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149316780;
            TE4_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 != 0) {
                goto L145;
            }
            c.V0 = 5;
            goto L147;
        // If SP+24 is 5, a 12-bit rand value walks (limit, value) halfword pairs from
        // 2149056512+4152 until a limit is not below it, and that pair's value is used. Example:
        // pairs (100, a) and (3000, b) with 1500 give b.
        L145:
            c.V0 = 5;
            c.V1 = mem.ReadU16(c.SP + 24);
            if (c.V1 != c.V0) {
                goto L148;
            }
            c.S0 = 2149056512;
            c.S0 = (uint)(c.S0 + 4152);
            c.RA = 2149316824;
            SoTN_main.rand(c, m);
            c.V1 = (uint)(c.V0 & 4095);
        L150:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = c.V0 < c.V1 ? 1u : 0;
            if (c.V0 == 0) {
                c.S0 = (uint)(c.S0 + 2);
                goto L149;
            }
            c.S0 = (uint)(c.S0 + 2);
            c.S0 = (uint)(c.S0 + 2);
            goto L150;
        L149:
            c.S2 = mem.ReadU16(c.S0);
            c.V0 = (uint)(c.S2 & 65535);
            goto L155;
        // Otherwise a rand byte b is checked against the record's +30 and +32. If b is below +30,
        // +26 is used and the table-3436 bit is set in the array at 2147745792-16600. If b minus
        // +30 is below +32, +28 is used. Otherwise a second rand picks one of 32 halfwords at
        // 2149056512+4088.
        L148:
            c.RA = 2149316864;
            SoTN_main.rand(c, m);
            c.V1 = mem.ReadU16(c.S4 + 30);
            c.A0 = (uint)(c.V0 & 255);
            c.V1 = c.A0 < c.V1 ? 1u : 0;
            if (c.V1 == 0) {
                goto L151;
            }
            c.V0 = mem.ReadU16(c.S3 + 58);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V0);
            c.S5 = mem.ReadU16(c.At + 3436);
            c.S2 = mem.ReadU16(c.S4 + 26);
            if (c.S5 == 0) {
                c.V0 = 65535;
                goto L153;
            }
            c.V0 = 65535;
            c.V0 = (uint)(c.S5 + c.V0);
            c.A1 = (uint)(c.V0 & 7);
            c.A0 = 1;
            c.V0 = (uint)(c.V0 & 65535);
            c.V0 = (uint)(c.V0 >> 3);
            c.At = 2147745792;
            c.At = (uint)(c.At + c.V0);
            c.V1 = mem.ReadU8(c.At - 16600);
            c.A0 = (uint)(c.A0 << ((int)c.A1 & 31));
            c.V1 = (uint)(c.V1 | c.A0);
            c.At = 2147745792;
            c.At = (uint)(c.At + c.V0);
            mem.WriteU8(c.At - 16600, (byte)c.V1);
            c.V0 = (uint)(c.S2 & 65535);
            goto L155;
        L151:
            c.V0 = mem.ReadU16(c.S4 + 30);
            c.V1 = mem.ReadU16(c.S4 + 32);
            c.S2 = (uint)(c.A0 - c.V0);
            c.V0 = (uint)(c.S2 & 65535);
            c.V0 = c.V0 < c.V1 ? 1u : 0;
            if (c.V0 == 0) {
                goto L152;
            }
            c.S2 = mem.ReadU16(c.S4 + 28);
            c.V0 = (uint)(c.S2 & 65535);
            goto L155;
        L152:
            c.RA = 2149317040;
            SoTN_main.rand(c, m);
            c.V0 = (uint)(c.V0 & 31);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.V0);
            c.S2 = mem.ReadU16(c.At + 4088);
        L153:
            c.V0 = (uint)(c.S2 & 65535);
        // Values of 128 or more use A0 = 10 and have 128 removed; lower values use A0 = 3. The new
        // entity gets the value at +48 and 4294705152 | 32768 at +12.
        L155:
            c.V0 = c.V0 < 128 ? 1u : 0;
            if (c.V0 == 0) {
                goto L157;
            }
            c.A0 = 3;
            goto L158;
        L157:
            c.A0 = 3;
            c.S2 = (uint)(c.S2 - 128);
            c.A0 = 10;
        L158:
            c.A1 = mem.ReadU32(c.SP + 40);
            c.A2 = c.S1;
            c.RA = 2149317100;
            TE4_CreateEntityFromEntity(c, m);
            c.V0 = 4294705152;
            c.V0 = (uint)(c.V0 | 32768);
            mem.WriteU16(c.S1 + 48, (ushort)c.S2);
            mem.WriteU32(c.S1 + 12, c.V0);
        // S1 restarts at S3, so the ring walk below covers S3 and its +96 chain.
        L147:
            c.S1 = (uint)(c.S3);
        L160:
            c.A1 = 1048576;
        // Each ring entry's +52 gets bits 1048576 | 49408 set, and the bits outside 3758030848 |
        // 65535 cleared. It then gets the same +106, +52 and +73 updates as in the positive walk.
        L139:
            c.A1 = (uint)(c.A1 | 49408);
            c.A0 = 3758030848;
            c.A0 = (uint)(c.A0 | 65535);
        L161:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = mem.ReadU16(c.S1 + 106);
            c.V0 = (uint)(c.V0 | c.A1);
            c.V0 = (uint)(c.V0 & c.A0);
            if (c.V1 != 0) {
                mem.WriteU32(c.S1 + 52, c.V0);
                goto L162;
            }
            mem.WriteU32(c.S1 + 52, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 22);
            mem.WriteU16(c.S1 + 106, (ushort)c.V0);
        L162:
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.A3 = mem.ReadU8(c.SP + 48);
            c.V0 = (uint)(c.V0 | 15);
            mem.WriteU8(c.S1 + 73, (byte)c.A3);
            mem.WriteU32(c.S1 + 52, c.V0);
            c.S1 = mem.ReadU32(c.S1 + 96);
            if (c.S1 == 0) {
                goto L29;
            }
            if (c.S1 != c.S3) {
                goto L161;
            }
            c.S7 = (uint)(c.S7 + 188);
            goto L30;
        // With no damage, S3's +72 gets bit 16 only if its low four bits are zero. If S3's +52 has
        // bit 16 and the source's +64 is nonzero, the address at 2147745792-14632 is called with
        // A0 = 1553.
        L107:
            c.V1 = mem.ReadU8(c.S3 + 72);
            c.V0 = (uint)(c.V1 & 15);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V1 | 16);
                goto L174;
            }
            c.V0 = (uint)(c.V1 | 16);
            mem.WriteU8(c.S3 + 72, (byte)c.V0);
        L174:
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.V0 = (uint)(c.V0 & 16);
            if (c.V0 == 0) {
                c.S1 = (uint)(c.S3);
                goto L175;
            }
            c.S1 = (uint)(c.S3);
            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
            if (c.V0 == 0) {
                goto L175;
            }
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14632);
            c.A0 = 1553;
            c.RA = 2149317304;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L175:
            c.A1 = mem.ReadU16(c.FP + 58);
        // This ring walk writes only the cooldown slot. When this entry's +62 is 32767, ring
        // members whose +62 differs from 32767 are skipped.
        L176:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S7);
            c.A3 = 32767;
            if (c.V1 != c.A3) {
                goto L177;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62);
            if (c.V0 != c.V1) {
                goto L178;
            }
        L177:
            c.V1 = (uint)(c.S1 + c.A1);
            c.A0 = mem.ReadU8(c.FP + 73);
            c.V0 = c.S3 < c.S1 ? 1u : 0;
            if (c.V0 != 0) {
                goto L179;
            }
            mem.WriteU8(c.V1 + 109, (byte)c.A0);
            goto L178;
        L179:
            mem.WriteU8(c.V1 + 109, (byte)c.A0);
            c.V0 = (uint)(c.A0 + 1);
            mem.WriteU8(c.V1 + 109, (byte)c.V0);
        L178:
            c.S1 = mem.ReadU32(c.S1 + 96);
            if (c.S1 == 0) {
                goto L29;
            }
            if (c.S1 != c.S3) {
                goto L176;
            }
        // Moves to the next second-array entry; SP+40 tracks it across all the calls above.
        L29:
            c.S7 = (uint)(c.S7 + 188);
        L30:
            c.A3 = mem.ReadU32(c.SP + 40);
            c.V0 = 2148007936;
            c.V0 = (uint)(c.V0 - 17528);
            c.A3 = (uint)(c.A3 + 188);
            c.V0 = c.A3 < c.V0 ? 1u : 0;
            if (c.V0 == 0) {
                goto L214;
            }
            mem.WriteU32(c.SP + 40, c.A3);
            goto L32;
        L214:
            mem.WriteU32(c.SP + 40, c.A3);
        // After both passes, each list node whose +50 is not 8 advances a step count at +19. The
        // step indexes byte tables at 2149056512+4040 (for +12/+36, with 32 added for +24/+48) and
        // +4048 (for +13/+25, with 32 added for +37/+49). After step 6, +50 becomes 8, which makes
        // the node claimable at L86.
        L56:
            c.V0 = 2148073472;
            c.V0 = mem.ReadU32(c.V0 + 28328);
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = 2148007936;
            c.V0 = (uint)(c.V0 + 27292);
            c.S0 = (uint)(c.V1 + c.V0);
            if (c.S0 == 0) {
                c.A1 = 8;
                goto L57;
            }
            c.A1 = 8;
        L180:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0 + 50);
            if (c.V0 == c.A1) {
                goto L184;
            }
            c.A3 = mem.ReadU8(c.S0 + 19);
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            c.A0 = mem.ReadU8(c.SP + 48);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.A0);
            c.V0 = mem.ReadU8(c.At + 4040);
            c.V1 = (uint)(c.V0 + 32);
            mem.WriteU8(c.S0 + 36, (byte)c.V0);
            mem.WriteU8(c.S0 + 12, (byte)c.V0);
            mem.WriteU8(c.S0 + 48, (byte)c.V1);
            mem.WriteU8(c.S0 + 24, (byte)c.V1);
            c.At = 2149056512;
            c.At = (uint)(c.At + c.A0);
            c.V0 = mem.ReadU8(c.At + 4048);
            c.A3 = (uint)(c.A3 + 1);
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            c.V1 = (uint)(c.V0 + 32);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            mem.WriteU8(c.S0 + 13, (byte)c.V0);
            mem.WriteU8(c.S0 + 49, (byte)c.V1);
            mem.WriteU8(c.S0 + 37, (byte)c.V1);
            c.V0 = mem.ReadU8(c.SP + 48);
            c.V0 = c.V0 < 7 ? 1u : 0;
            if (c.V0 != 0) {
                goto L182;
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.A1);
            goto L184;
        L182:
            c.A3 = mem.ReadU8(c.SP + 48);
            mem.WriteU8(c.S0 + 19, (byte)c.A3);
        L184:
            c.S0 = mem.ReadU32(c.S0);
            if (c.S0 != 0) {
                goto L180;
            }
        // Restores the saved registers and releases the 96-byte frame.
        L57:
            c.RA = mem.ReadU32(c.SP + 92);
            c.FP = mem.ReadU32(c.SP + 88);
            c.S7 = mem.ReadU32(c.SP + 84);
            c.S6 = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = (uint)(c.SP + 96);
        }
    }
}
