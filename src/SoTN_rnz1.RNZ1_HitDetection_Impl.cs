/*
 * Tests the active records of a 128-record range (188 bytes each, starting 25304 bytes past
 * 2147942400) for rectangle overlap against a 48-record range (starting 13272 bytes past the same
 * base), then applies the result to the tested record or to the record it points to. A first pass
 * copies each 48-range record's +60 flags into a word table at 528482304 and its x, y and the
 * bytes at +70 and +71 into 16-byte slots right after that table, zeroing the table word when a
 * check fails. The second pass reads only that table and those slots for the 48-range side, so the
 * first pass must finish before it starts. Stack slots SP+16, SP+24, SP+32, SP+40 and SP+48 carry
 * y, scratch, an extent, the current record address and the hit value across the labels and calls.
 * A last pass steps every node of a 52-byte linked list whose +50 halfword is not 8.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Dispatch = ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rnz1 {
        /// <summary>
        /// Works only through the CpuContext registers and memory, takes nothing else and leaves
        /// all results in memory; callers pass arguments and get values through registers and
        /// memory, not through C# parameters or a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_HitDetection_Impl(CpuContext c, IMemory m) {
            // The explicit cast means any IMemory that is not a PSMemory throws
            // InvalidCastException here, before any register or memory is touched.
            PSMemory ps = (PSMemory)m;
            // Reserves a 96-byte frame: SP+56 to SP+92 hold the saved registers, SP+16 to SP+48
            // hold loop state that must survive the calls below, so the frame has to exist before
            // any of those writes.
            c.SP = c.SP - 96u;
            // A2 walks the word table at 528482304, one word per 48-range record, moving in step
            // with A1 (the record) and S4 (its slot).
            c.A2 = 528482304;
            ps.WriteU32(c.SP + 72, c.S4);
            // S4 starts 192 bytes into the same area: 48 table words take 48 × 4 = 192 bytes, so
            // the 16-byte slots begin right after the last table word and slot n pairs with word
            // n.
            c.S4 = 528482304;
            c.S4 = c.S4 | 192;
            // A3 is the first 48-range record; each pass adds 188 and the loop stops when the
            // address is no longer below base + 22296, which gives (22296 - 13272) / 188 = 48
            // records.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 13272;
            c.V0 = 1;
            // RA, FP and S0 to S7 are saved because the passes below reuse all of them and make
            // calls; they are reloaded from the same offsets at the end.
            ps.WriteU32(c.SP + 92, c.RA);
            ps.WriteU32(c.SP + 88, c.FP);
            ps.WriteU32(c.SP + 84, c.S7);
            ps.WriteU32(c.SP + 80, c.S6);
            ps.WriteU32(c.SP + 76, c.S5);
            ps.WriteU32(c.SP + 68, c.S3);
            ps.WriteU32(c.SP + 64, c.S2);
            ps.WriteU32(c.SP + 60, c.S1);
            ps.WriteU32(c.SP + 56, c.S0);
            if (c.V0 == 0) {
                ps.WriteU32(c.SP + 40, c.A3);
            } else {
                // SP+40 holds the current record address because A3 is reused as scratch; the loop
                // bottom reloads it from here before stepping.
                ps.WriteU32(c.SP + 40, c.A3);
                // A1 points 71 bytes into the record, so A1-11 is +60, A1-69 is +2, A1-55 is +16,
                // A1-51 is +20, A1-65 is +6, A1-53 is +18, A1-1 is +70 and A1 itself is +71.
                c.A1 = c.A3 + 71;
                while (true) {
                    // Interrupts.Poll is called at the head of every loop iteration in this
                    // method, so long scans never run without a poll between records.
                    Interrupts.Poll(c, m);
                    // The +60 halfword goes into the table even when it is zero, so a zero word
                    // later means there is nothing to test for this record.
                    c.V0 = ps.ReadU16(c.A1 - 11);
                    if (c.V0 == 0) {
                        ps.WriteU32(c.A2, c.V0);
                    } else {
                        ps.WriteU32(c.A2, c.V0);
                        // With bit 128 set the flag word stays in the table but no slot is
                        // written; the second pass handles such a match on a path that never reads
                        // the slot.
                        c.V0 = c.V0 & 128;
                        if (c.V0 == 0) {
                            // The sign-extended +2 value is written first and then overwritten by
                            // the adjusted x, so the slot's first word ends up holding the value
                            // computed below.
                            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 69);
                            ps.WriteU32(c.S4, c.V1);
                            c.V0 = ps.ReadU16(c.A1 - 51);
                            // A nonzero +20 halfword mirrors the +16 offset: x = (+2) - (+16)
                            // instead of (+2) + (+16). Example: +2 = 100 and +16 = 12 give 88 when
                            // +20 is set and 112 when it is clear.
                            if (c.V0 != 0) {
                                c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
                                c.V0 = c.V1 - c.V0;
                            } else {
                                c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55);
                                c.V0 = c.V0 + c.V1;
                            }
                            ps.WriteU32(c.S4, c.V0);
                            // The y value is the sum of the sign-extended +6 and +18 halfwords,
                            // kept in S3 so it can be stored into the slot later.
                            c.A0 = (uint)(short)ps.ReadU16(c.A1 - 65);
                            c.V1 = (uint)(short)ps.ReadU16(c.A1 - 53);
                            c.V0 = ps.ReadU32(c.S4);
                            // Adding 32 and comparing unsigned against 321 tests -32 <= x <= 288
                            // in one step. Example: x = -40 wraps to a huge unsigned value and
                            // fails, x = 288 gives 320 and passes, x = 289 gives 321 and fails.
                            c.V0 = c.V0 + 32;
                            c.V0 = (c.V0 < 321) ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.S3 = c.A0 + c.V1;
                            } else {
                                c.S3 = c.A0 + c.V1;
                                // The same unsigned trick with 289 requires -32 <= y <= 256.
                                c.V0 = c.S3 + 32;
                                c.V0 = (c.V0 < 289) ? 1u : 0u;
                                if (c.V0 != 0) {
                                    // Both bytes at +70 and +71 must also be nonzero before the
                                    // slot is filled; a zero in either one counts as a failed
                                    // check.
                                    c.V1 = ps.ReadU8(c.A1 - 1);
                                    if (c.V1 != 0) {
                                        c.V0 = ps.ReadU8(c.A1 + 0);
                                        if (c.V0 != 0) {
                                            goto L_8003F7B4;
                                        }
                                    }
                                }
                            }
                            // Any failed check clears this record's table word, so the second pass
                            // will never match it even though its +60 flags were nonzero.
                            ps.WriteU32(c.A2, 0);
                            goto L_8003F7D8;
                        // A filled slot holds four words: adjusted x, the +70 byte, y and the +71
                        // byte. S4 ends 16 bytes further on, the same step the skip path takes at
                        // L_8003F7D8, which keeps slot n paired with table word n.
                        L_8003F7B4:
                            c.S4 = c.S4 + 4;
                            ps.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4;
                            ps.WriteU32(c.S4, c.S3);
                            c.V0 = ps.ReadU8(c.A1 + 0);
                            c.S4 = c.S4 + 4;
                            ps.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4;
                            goto L_8003F7E4;
                        }
                    }
                // Zero flags, bit 128 and failed checks all land here and skip a full slot without
                // writing it, so such a slot keeps whatever bytes it held before.
                L_8003F7D8:
                    c.S4 = c.S4 + 16;
                L_8003F7E4:
                    c.A2 = c.A2 + 4;
                    c.A1 = c.A1 + 188;
                    // The loop end reloads the record address from SP+40, steps it by 188 and
                    // leaves once it reaches base + 22296; the store back to SP+40 only happens
                    // for a record that will be processed.
                    c.A3 = ps.ReadU32(c.SP + 40);
                    c.V0 = 2147942400;
                    c.V0 = c.V0 + 22296;
                    c.A3 = c.A3 + 188;
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    ps.WriteU32(c.SP + 40, c.A3);
                }
                ps.WriteU32(c.SP + 40, c.A3);
            }
            // Second pass: A3 starts at the first of 128 records, 25304 bytes past the base; the
            // bound 2148007936 - 16168 lies 24064 bytes further on, and 24064 / 188 = 128.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 25304;
            c.V0 = 1;
            if (c.V0 == 0) {
                ps.WriteU32(c.SP + 40, c.A3);
            } else {
                ps.WriteU32(c.SP + 40, c.A3);
                // S7 points 62 bytes into the current record, so S7-2 is +60, S7-10 is +52, S7+0
                // is +62, S7+2 is +64, S7+4 is +66, S7+6 is +68, S7+8 and S7+9 are +70 and +71,
                // S7+10 is +72 and S7+30 is +92. Each path that reaches L_8003FE98 moves it by 188
                // exactly once, in step with SP+40.
                c.S7 = c.A3 + 62;
                while (true) {
                    Interrupts.Poll(c, m);
                    // S5 holds this record's +60 flags until it is reused at L_8003FD28: bits 1 to
                    // 5 choose which 48-range records to test, bit 0 asks for the test against
                    // record 0, and bits 3 and 5 steer later choices.
                    c.S5 = ps.ReadU16(c.S7 - 2);
                    if (c.S5 != 0) {
                        // A record with a zero +70 or +71 byte is skipped entirely, and its
                        // countdown bytes are not decremented this time.
                        c.V0 = ps.ReadU8(c.S7 + 8);
                        if (c.V0 != 0) {
                            c.V0 = ps.ReadU8(c.S7 + 9);
                            if (c.V0 != 0) {
                                // Bit 256 of +52 also skips the record without decrementing
                                // anything; S0 is cleared on both paths before the countdown loop.
                                c.V0 = ps.ReadU32(c.S7 - 10);
                                c.V0 = c.V0 & 256;
                                if (c.V0 != 0) {
                                    c.S0 = 0;
                                } else {
                                    c.S0 = 0;
                                    // Counts down the 11 bytes at +109 to +119 of this record,
                                    // each stopping at zero. These bytes are set by the ring walks
                                    // below, indexed by a 48-range record's +58, and while one is
                                    // nonzero that 48-range record cannot register a new hit here.
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A3 = ps.ReadU32(c.SP + 40);
                                        // S0 is compared as a 16-bit value: it runs 0 to 10 and
                                        // the loop leaves when it reaches 11.
                                        c.V0 = c.S0 & 65535;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = ps.ReadU8(c.V1 + 109);
                                        if (c.V0 == 0) {
                                            c.S0 = c.S0 + 1;
                                        } else {
                                            c.S0 = c.S0 + 1;
                                            c.V0 = ps.ReadU8(c.V1 + 109);
                                            c.V0 = c.V0 - 1;
                                            ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                        }
                                        c.V0 = c.S0 & 65535;
                                        c.V0 = (c.V0 < 11) ? 1u : 0u;
                                    } while (c.V0 != 0);
                                    // This record's x is built from +2, +16 and +20 exactly as in
                                    // the first pass, but kept in S6 as an unsigned value whose
                                    // low 16 bits are what the range test and later uses read.
                                    c.V0 = ps.ReadU16(c.S7 - 42);
                                    c.S6 = ps.ReadU16(c.S7 - 60);
                                    if (c.V0 == 0) {
                                        goto L_8003F948;
                                    }
                                    c.V0 = ps.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 - c.V0;
                                    goto L_8003F94C;
                                // Reached from the scan when a matching 48-range record has flag
                                // bit 128: no overlap is tested, the hit value at SP+48 becomes
                                // 255 from A3, and this record's +68 takes that record's +106
                                // masked to its low 7 bits.
                                L_8003F920:
                                    Interrupts.Poll(c, m);
                                    c.V0 = ps.ReadU16(c.FP + 106);
                                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                                    c.V0 = c.V0 & 127;
                                    ps.WriteU16(c.S7 + 6, (ushort)c.V0);
                                    goto L_8003FA70;
                                L_8003F948:
                                    c.V0 = ps.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 + c.V0;
                                L_8003F94C:
                                    c.S6 = c.V0;
                                    // (x + 31) & 0xFFFF < 319 accepts x from -31 to 287 as a
                                    // 16-bit value; anything else jumps to L_8003FC50 and the
                                    // record is done.
                                    c.V0 = c.S6 + 31;
                                    c.V0 = c.V0 & 65535;
                                    c.A0 = ps.ReadU16(c.S7 - 56);
                                    c.V1 = ps.ReadU16(c.S7 - 44);
                                    c.V0 = (c.V0 < 319) ? 1u : 0u;
                                    // The y sum of +6 and +18 is stored at SP+16 because A0 is
                                    // overwritten by the calls further down, and every later y use
                                    // reads it back from there.
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0) {
                                        ps.WriteU16(c.SP + 16, (ushort)c.A0);
                                        goto L_8003FC50;
                                    }
                                    ps.WriteU16(c.SP + 16, (ushort)c.A0);
                                    // The same 16-bit test with 287 requires -31 <= y <= 255;
                                    // failing it also ends this record.
                                    c.V0 = c.A0 + 31;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (c.V0 < 287) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.S2 = c.S5 & 62;
                                        goto L_8003FC50;
                                    }
                                    // S2 keeps only bits 1 to 5 of the flags; a zero S2 skips the
                                    // scan, and bit 0 is dealt with separately at L_8003FA70.
                                    c.S2 = c.S5 & 62;
                                    // SP+48 is reset for each tested record and becomes nonzero
                                    // only when a hit is recorded; the branches after the scan all
                                    // key on it.
                                    ps.WriteU8(c.SP + 48, (byte)0);
                                    c.V0 = ps.ReadU8(c.S7 + 9);
                                    c.V1 = ps.ReadU8(c.S7 + 8);
                                    // S3 = byte +71 minus 1 and SP+32 = byte +70 minus 1; these
                                    // are added to a slot's +12 and +4 words to form the y and x
                                    // overlap bounds.
                                    c.S3 = c.V0 - 1;
                                    c.V1 = c.V1 - 1;
                                    if (c.S2 == 0) {
                                        ps.WriteU32(c.SP + 32, c.V1);
                                    } else {
                                        ps.WriteU32(c.SP + 32, c.V1);
                                        // The scan starts at table word 1, slot 1 (208 = 192 + 16)
                                        // and 48-range record 1 (13272 + 188 = 13460), so record 0
                                        // is never tested here; FP is that record and S1 = FP +
                                        // 72, making S1-14 its +58, S1+34 its +106, S1-20 its +52
                                        // and S1+112 its +184.
                                        c.A2 = 528482304;
                                        c.A2 = c.A2 | 4;
                                        c.S4 = 528482304;
                                        c.FP = 2147942400;
                                        c.FP = c.FP + 13460;
                                        c.V0 = 1;
                                        if (c.V0 == 0) {
                                            c.S4 = c.S4 | 208;
                                        } else {
                                            c.S4 = c.S4 | 208;
                                            c.S1 = c.FP + 72;
                                            while (true) {
                                                Interrupts.Poll(c, m);
                                                // A table word matches when it shares any bit with
                                                // S2; a cleared word never matches, so records that
                                                // failed the first pass are passed over.
                                                c.V1 = ps.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0) {
                                                    // The counter byte at this record's +109 plus the
                                                    // 48-range record's +58 decides whether the pair is
                                                    // blocked; a nonzero value skips it, and the
                                                    // countdown loop above is what eventually releases
                                                    // it.
                                                    c.V0 = ps.ReadU16(c.S1 - 14);
                                                    c.A3 = ps.ReadU32(c.SP + 40);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = ps.ReadU8(c.V0 + 109);
                                                    if (c.V0 != 0) {
                                                        c.V0 = c.V1 & 128;
                                                    } else {
                                                        c.V0 = c.V1 & 128;
                                                        if (c.V0 != 0) {
                                                            c.A3 = 255;
                                                            goto L_8003F920;
                                                        }
                                                        c.A3 = 255;
                                                        // Horizontal overlap: with s = slot +4 word + (+70 -
                                                        // 1), the value slot.x - x + s must not exceed 2s.
                                                        // Example: slot.x 100, x 110, +4 word 8 and byte +70
                                                        // 6 give s = 13 and value 3, which is at most 26, so
                                                        // they overlap; slot.x 130 gives 33 and fails.
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = ps.ReadU32(c.S4);
                                                        c.A3 = ps.ReadU32(c.SP + 32);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        // Writing the difference through SP+24 and reading
                                                        // it back truncates it to 16 bits, so a negative
                                                        // result such as slot.x 80 (-17) becomes 65519 and
                                                        // fails the unsigned compare instead of passing.
                                                        ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = ps.ReadU16(c.SP + 24);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0) {
                                                            // A failed x test leaves S4 at slot + 8; the +8
                                                            // added before L_8003FA50 brings it to slot + 16,
                                                            // keeping slots in step with table words.
                                                            c.S4 = c.S4 + 4;
                                                        } else {
                                                            c.S4 = c.S4 + 4;
                                                            // The vertical test repeats the same form with slot
                                                            // +8 (y), slot +12 and S3 (+71 - 1) against the y
                                                            // saved at SP+16.
                                                            c.V0 = ps.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4;
                                                            c.V1 = ps.ReadU32(c.S4);
                                                            c.A3 = ps.ReadU16(c.SP + 16);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                            c.V0 = ps.ReadU16(c.SP + 24);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                            if (c.V0 != 0) {
                                                                c.S4 = c.S4 + 4;
                                                            } else {
                                                                c.S4 = c.S4 + 4;
                                                                // On overlap S0 becomes the 48-range record's +106
                                                                // masked to 7 bits. When both records have bit 20
                                                                // (1048576) of +52 set, nothing is written to the
                                                                // 48-range record and the hit is recorded directly.
                                                                c.A0 = ps.ReadU16(c.S1 + 34);
                                                                c.V0 = ps.ReadU32(c.S1 - 20);
                                                                c.V1 = ps.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576;
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0) {
                                                                    c.S0 = c.A0 & 127;
                                                                } else {
                                                                    c.S0 = c.A0 & 127;
                                                                    // Otherwise the 48-range record gets this record's
                                                                    // address at +184, and its +72 byte becomes 3 when
                                                                    // flag bit 3 (8) is set, otherwise 1.
                                                                    c.A3 = ps.ReadU32(c.SP + 40);
                                                                    c.V0 = c.S5 & 8;
                                                                    if (c.V0 == 0) {
                                                                        ps.WriteU32(c.S1 + 112, c.A3);
                                                                    } else {
                                                                        ps.WriteU32(c.S1 + 112, c.A3);
                                                                        c.A3 = 3;
                                                                        ps.WriteU8(c.S1 + 0, (byte)c.A3);
                                                                        goto L_8003FBF0;
                                                                    }
                                                                    c.V0 = 1;
                                                                    ps.WriteU8(c.S1 + 0, (byte)c.V0);
                                                                L_8003FBF0:
                                                                    c.V0 = c.S0 & 65535;
                                                                    c.A3 = 3;
                                                                    if (c.V0 != c.A3) {
                                                                        c.V1 = c.S0 & 65535;
                                                                    } else {
                                                                        c.V1 = c.S0 & 65535;
                                                                        c.V0 = ps.ReadU32(c.S7 - 10);
                                                                        c.V0 = c.V0 & 32768;
                                                                        if (c.V0 == 0) {
                                                                            c.V0 = 4;
                                                                            goto L_8003FC14;
                                                                        }
                                                                        c.V0 = 4;
                                                                        // V0 is loaded with a pointer read from memory,
                                                                        // which Dispatcher.Call receives as its target; RA
                                                                        // is set just before each call in this method in the
                                                                        // same way.
                                                                        c.V0 = 2147745792;
                                                                        c.V0 = ps.ReadU32(c.V0 - 14372);
                                                                        c.A0 = 1553;
                                                                        c.RA = 2149242512u;
                                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2;
                                                                        ps.WriteU8(c.S1 + 0, (byte)c.V0);
                                                                        c.V1 = c.S0 & 65535;
                                                                    }
                                                                    c.V0 = 4;
                                                                L_8003FC14:
                                                                    if (c.V1 != c.V0) {
                                                                        c.A3 = 255;
                                                                        goto L_8003FBC8;
                                                                    }
                                                                    c.A3 = 255;
                                                                    c.V0 = ps.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 16384;
                                                                    if (c.V0 == 0) {
                                                                        goto L_8003FBC8;
                                                                    }
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = ps.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    c.RA = 2149242576u;
                                                                    Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    ps.WriteU8(c.S1 + 0, (byte)c.V0);
                                                                }
                                                                c.A3 = 255;
                                                            // Every overlap outcome ends here: this record's +68
                                                            // takes S0 and SP+48 becomes 255, and the jump out
                                                            // of the scan means only the first overlapping
                                                            // record counts.
                                                            L_8003FBC8:
                                                                ps.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                                ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                                goto L_8003FA70;
                                                            }
                                                            // A failed y test has already moved S4 the full 16
                                                            // bytes, so only the table cursor advances here.
                                                            c.A2 = c.A2 + 4;
                                                            goto L_8003FA50;
                                                        }
                                                        c.A2 = c.A2 + 4;
                                                        c.S4 = c.S4 + 8;
                                                        goto L_8003FA50;
                                                    }
                                                }
                                                // A table word that shares no bit with S2 skips a
                                                // whole slot; a blocked pair arrives here too with
                                                // S4 still at the slot start.
                                                c.A2 = c.A2 + 4;
                                                c.S4 = c.S4 + 16;
                                            L_8003FA50:
                                                c.FP = c.FP + 188;
                                                c.V0 = 2147942400;
                                                c.V0 = c.V0 + 22296;
                                                c.V0 = (c.FP < c.V0) ? 1u : 0u;
                                                if (c.V0 == 0) {
                                                    break;
                                                }
                                                c.S1 = c.S1 + 188;
                                            }
                                            c.S1 = c.S1 + 188;
                                        }
                                    }
                                L_8003FA70:
                                    c.V0 = c.S5 & 1;
                                    if (c.V0 != 0) {
                                        c.V0 = ps.ReadU8(c.SP + 48);
                                        if (c.V0 != 0) {
                                            c.A2 = 528482304;
                                            goto L_8003FC8C;
                                        }
                                        c.A2 = 528482304;
                                        // FP becomes 48-range record 0, and its +58 halfword (read
                                        // at 13330 = 13272 + 58) indexes this record's counter
                                        // bytes as in the scan.
                                        c.FP = 2147942400;
                                        c.FP = c.FP + 13272;
                                        c.V0 = 2147942400;
                                        c.V0 = ps.ReadU16(c.V0 + 13330);
                                        c.A3 = ps.ReadU32(c.SP + 40);
                                        c.S4 = 528482304;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = ps.ReadU8(c.V0 + 109);
                                        if (c.V0 != 0) {
                                            c.S4 = c.S4 | 192;
                                        } else {
                                            c.S4 = c.S4 | 192;
                                            // Record 0 is only tested when bit 0 of table word 0
                                            // is set; that word is 0 when record 0 failed the
                                            // first pass.
                                            c.V0 = ps.ReadU32(c.A2);
                                            c.V0 = c.V0 & 1;
                                            if (c.V0 != 0) {
                                                // The same two overlap tests run against slot 0,
                                                // read at 528482304 + 192, +196, +200 and +204; S4
                                                // is left at offset 208, 16 bytes past slot 0, the
                                                // position a matched slot leaves it in the scan.
                                                c.V0 = ps.ReadU16(c.S4);
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = ps.ReadU32(c.V1 + 196);
                                                c.A3 = ps.ReadU32(c.SP + 32);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = ps.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                if (c.V0 != 0) {
                                                    c.S4 = c.S4 | 200;
                                                } else {
                                                    c.S4 = c.S4 | 200;
                                                    c.V0 = ps.ReadU16(c.S4);
                                                    c.S4 = 528482304;
                                                    c.V1 = 528482304;
                                                    c.V1 = ps.ReadU32(c.V1 + 204);
                                                    c.A3 = ps.ReadU16(c.SP + 16);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = ps.ReadU16(c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        c.S4 = c.S4 | 208;
                                                    } else {
                                                        c.S4 = c.S4 | 208;
                                                        // When this record's +64 is nonzero and, as signed,
                                                        // larger than record 0's +62, record 0 gets this
                                                        // record's address at +184, its +72 set to 3 or 1 by
                                                        // flag bit 3, and copies of +66 into +68 and +64
                                                        // into +62.
                                                        c.V1 = (uint)(short)ps.ReadU16(c.S7 + 2);
                                                        if (c.V1 != 0) {
                                                            c.V0 = 2147942400;
                                                            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13334);
                                                            c.V0 = (((int)c.V0 < (int)c.V1)) ? 1u : 0u;
                                                            if (c.V0 == 0) {
                                                                c.V0 = c.S5 & 8;
                                                            } else {
                                                                c.V0 = c.S5 & 8;
                                                                c.A3 = ps.ReadU32(c.SP + 40);
                                                                c.At = 2147942400;
                                                                ps.WriteU32(c.At + 13456, c.A3);
                                                                if (c.V0 == 0) {
                                                                    c.A3 = 3;
                                                                } else {
                                                                    c.A3 = 3;
                                                                    c.At = 2147942400;
                                                                    ps.WriteU8(c.At + 13344, (byte)c.A3);
                                                                    goto L_8003FD98;
                                                                }
                                                                c.V0 = 1;
                                                                c.At = 2147942400;
                                                                ps.WriteU8(c.At + 13344, (byte)c.V0);
                                                            L_8003FD98:
                                                                c.V0 = ps.ReadU16(c.S7 + 4);
                                                                ps.WriteU16(c.FP + 68, (ushort)c.V0);
                                                                c.V0 = ps.ReadU16(c.S7 + 2);
                                                                ps.WriteU16(c.FP + 62, (ushort)c.V0);
                                                            }
                                                        }
                                                        // An overlap with record 0 records hit value 255,
                                                        // sets this record's +72 byte to 128 and its +68 to
                                                        // record 0's +106 masked to 7 bits, whether or not
                                                        // the +64 comparison above passed.
                                                        c.A3 = 255;
                                                        ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                        c.V1 = ps.ReadU16(c.FP + 106);
                                                        c.V0 = 128;
                                                        ps.WriteU8(c.S7 + 10, (byte)c.V0);
                                                        c.V1 = c.V1 & 127;
                                                        ps.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // With no hit from the scan or the record-0 test, the record
                                    // needs nothing more and the loop moves on.
                                    c.V0 = ps.ReadU8(c.SP + 48);
                                    if (c.V0 == 0) {
                                        goto L_8003FC50;
                                    }
                                L_8003FC8C:
                                    c.A0 = ps.ReadU32(c.S7 + 30);
                                    if (c.A0 == 0) {
                                        c.S3 = c.A0;
                                    } else {
                                        c.S3 = c.A0;
                                        c.V0 = ps.ReadU16(c.S7 + 6);
                                        ps.WriteU16(c.S3 + 68, (ushort)c.V0);
                                        c.V0 = ps.ReadU8(c.S7 + 10);
                                        ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                        goto L_8003FCAC;
                                    }
                                    c.S3 = ps.ReadU32(c.SP + 40);
                                L_8003FCAC:
                                    c.V0 = ps.ReadU32(c.S3 + 52);
                                    c.V0 = c.V0 & 256;
                                    if (c.V0 == 0) {
                                        c.V0 = ps.ReadU8(c.SP + 48);
                                        if (c.V0 != 0) {
                                            // SP+24 is reused for FP's +106 masked to 7 bits; FP
                                            // is the matched 48-range record or record 0. Value 2,
                                            // or value 6 together with flag bit 5 (32), allocates
                                            // and creates a new record from the tested one.
                                            c.V0 = ps.ReadU16(c.FP + 106);
                                            c.V0 = c.V0 & 127;
                                            ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V1 = ps.ReadU16(c.SP + 24);
                                            c.V0 = 2;
                                            if (c.V1 == c.V0) {
                                                c.V0 = 6;
                                            } else {
                                                c.V0 = 6;
                                                if (c.V1 != c.V0) {
                                                    c.V0 = c.S5 & 32;
                                                    goto L_8003FD28;
                                                }
                                                c.V0 = c.S5 & 32;
                                                if (c.V0 == 0) {
                                                    goto L_8003FD28;
                                                }
                                            }
                                            // RNZ1_AllocEntity gets A0 = 2148007936 - 22184 and A1
                                            // = A0 + 6016; a zero result in V0 skips
                                            // RNZ1_CreateEntityFromEntity, which otherwise gets A0
                                            // = 7, the tested record and the new one.
                                            c.A0 = 2148007936;
                                            c.A0 = c.A0 - 22184;
                                            c.A1 = c.A0 + 6016;
                                            c.RA = 2149243164u;
                                            RNZ1_AllocEntity(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0) {
                                                c.A0 = 7;
                                            } else {
                                                c.A0 = 7;
                                                c.A1 = ps.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149243188u;
                                                RNZ1_CreateEntityFromEntity(c, m);
                                            }
                                        L_8003FD28:
                                            c.V0 = ps.ReadU16(c.S3 + 58);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V0;
                                            c.S5 = ps.ReadU16(c.At + 4984);
                                            if (c.S5 == 0) {
                                                c.V0 = 65535;
                                            } else {
                                                // A nonzero value n sets bit (n - 1) & 7 of byte (n
                                                // - 1) >> 3 in the byte array at 2147745792 - 16516.
                                                // Example: n = 10 gives 9, so byte 1, bit 1; n = 0
                                                // sets nothing.
                                                c.V0 = 65535;
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7;
                                                c.A0 = 1;
                                                c.V0 = c.V0 & 65535;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 2147745792;
                                                c.At = c.At + c.V0;
                                                c.V1 = ps.ReadU8(c.At - 16516);
                                                c.A0 = c.A0 << ((int)c.A1 & 31);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792;
                                                c.At = c.At + c.V0;
                                                ps.WriteU8(c.At - 16516, (byte)c.V1);
                                            }
                                            // When byte 2148073472 + 31091 has bit 1 and the
                                            // target's +52 lacks bit 24 (16777216), the block
                                            // runs, then sets that bit, so later hits on the same
                                            // target skip it.
                                            c.V0 = 2148073472;
                                            c.V0 = ps.ReadU8(c.V0 + 31091);
                                            c.V0 = c.V0 & 2;
                                            if (c.V0 == 0) {
                                                c.S1 = 16777216;
                                            } else {
                                                c.S1 = 16777216;
                                                c.V0 = ps.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0) {
                                                    // A nonzero word at 2148073472 + 29712 is acted on
                                                    // first: the pointer at 2147745792 - 14412 is called
                                                    // with A0 from +29716, and the word is then cleared.
                                                    c.S0 = 2148073472;
                                                    c.S0 = c.S0 + 29712;
                                                    c.V0 = ps.ReadU32(c.S0);
                                                    if (c.V0 != 0) {
                                                        c.A0 = 2148073472;
                                                        c.A0 = ps.ReadU32(c.A0 + 29716);
                                                        c.V0 = 2147745792;
                                                        c.V0 = ps.ReadU32(c.V0 - 14412);
                                                        c.RA = 2149243372u;
                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        ps.WriteU32(c.S0, 0);
                                                    }
                                                    // RNZ1_BottomCornerText gets a word from a table of
                                                    // 40-byte entries whose base pointer sits at
                                                    // 2147745792 - 14328; the index is the target's +58,
                                                    // multiplied as (4n + n) × 8 = 40n, and A1 = 0.
                                                    c.V1 = ps.ReadU16(c.S3 + 58);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792;
                                                    c.V1 = ps.ReadU32(c.V1 - 14328);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = ps.ReadU32(c.V0);
                                                    c.A1 = 0;
                                                    c.RA = 2149243420u;
                                                    RNZ1_BottomCornerText(c, m);
                                                    c.V0 = ps.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 | c.S1;
                                                    ps.WriteU32(c.S3 + 52, c.V0);
                                                }
                                            }
                                            // The hit value is reset to 0; when the tested
                                            // record's flag bit 3 is set and FP's +60 has bit 2
                                            // (4), all amount handling is skipped and control goes
                                            // to L_8003FEB4.
                                            c.V0 = ps.ReadU16(c.S7 - 2);
                                            c.V0 = c.V0 & 8;
                                            if (c.V0 == 0) {
                                                ps.WriteU8(c.SP + 48, (byte)0);
                                            } else {
                                                ps.WriteU8(c.SP + 48, (byte)0);
                                                c.V0 = ps.ReadU16(c.FP + 60);
                                                c.V0 = c.V0 & 4;
                                                if (c.V0 != 0) {
                                                    goto L_8003FEB4;
                                                }
                                            }
                                            // A zero +62 on the target goes straight to
                                            // L_8003FEB4; a zero +64 on FP leaves the amount S5 at
                                            // 0.
                                            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                            if (c.V0 != 0) {
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                                                if (c.V0 == 0) {
                                                    c.S5 = 0;
                                                } else {
                                                    c.S5 = 0;
                                                    c.V0 = ps.ReadU16(c.FP + 60);
                                                    c.V0 = c.V0 & 128;
                                                    // Unless FP's +60 has bit 7 (128), S6 and SP+16
                                                    // become midpoints of this record's and the matched
                                                    // slot's x and y. S4 sits 16 bytes past that slot,
                                                    // so -16 reads its x and -8 its y.
                                                    if (c.V0 == 0) {
                                                        c.S4 = c.S4 - 16;
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 8;
                                                        c.A3 = ps.ReadU16(c.SP + 16);
                                                        c.V0 = c.S6 + c.V0;
                                                        // Each sum is sign-extended from 16 bits and its
                                                        // sign bit added before halving, so the result
                                                        // rounds toward zero. Example: 100 and 120 give 110;
                                                        // -3 and 0 give (-3 + 1) >> 1, whose low 16 bits
                                                        // read as -1.
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = ps.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        ps.WriteU16(c.SP + 16, (ushort)c.V1);
                                                    }
                                                    // The list head is 2148007936 + 28652 plus 52 times
                                                    // the word at 2148073472 + 29688: the shifts compute
                                                    // (2n + n) × 4 + n = 13n, then × 4 = 52n. Example: n
                                                    // = 2 gives an offset of 104.
                                                    c.V0 = 2148073472;
                                                    c.V0 = ps.ReadU32(c.V0 + 29688);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 2148007936;
                                                    c.V0 = c.V0 + 28652;
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0) {
                                                        // Walks nodes through the next pointer at +0 and
                                                        // claims only the first whose +50 halfword is 8,
                                                        // then breaks; if no node is at 8, nothing is
                                                        // claimed.
                                                        do {
                                                            Interrupts.Poll(c, m);
                                                            c.V1 = ps.ReadU16(c.S0 + 50);
                                                            c.V0 = 8;
                                                            if (c.V1 != c.V0) {
                                                                c.V0 = 409;
                                                            } else {
                                                                c.V0 = 409;
                                                                // The claimed node gets +14 = 409 and is placed
                                                                // around S6: x0 = S6 + (rand & 7) - 13, so 6 to 13
                                                                // below S6; +8 and +32 get x0 - 3, +20 and +44 get
                                                                // x0 + 29. Example: S6 100 and rand & 7 = 5 give x0
                                                                // 92, so 89 and 121.
                                                                ps.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                                c.RA = 2149243676u;
                                                                Random_rnz1(c, m);
                                                                c.V0 = c.V0 & 7;
                                                                c.V0 = c.V0 - 13;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                ps.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                                c.RA = 2149243716u;
                                                                // The y placement is the same with an offset of -10
                                                                // to -3 from the y at SP+16: +10 and +22 get y0 - 3,
                                                                // +34 and +46 get y0 + 29, and +19 is reset to 0 as
                                                                // the counter the final pass steps.
                                                                Random_rnz1(c, m);
                                                                c.V0 = c.V0 & 7;
                                                                c.A3 = ps.ReadU16(c.SP + 16);
                                                                c.V0 = c.V0 - 10;
                                                                ps.WriteU8(c.S0 + 19, (byte)0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                ps.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                                ps.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                                ps.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                                // +38 gets one more than the larger of FP's +36 and
                                                                // the tested record's +36; on a tie the tested
                                                                // record's value is used, which is the same number.
                                                                c.V1 = ps.ReadU16(c.FP + 36);
                                                                c.V0 = ps.ReadU16(c.S7 - 26);
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 != 0) {
                                                                    c.V0 = ps.ReadU16(c.FP + 36);
                                                                    c.V0 = c.V0 + 1;
                                                                } else {
                                                                    c.V0 = ps.ReadU16(c.S7 - 26);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                                // State 2 takes the node out of the pool of 8s; the
                                                                // final pass steps it and sets it back to 8 after
                                                                // seven steps.
                                                                c.V0 = 2;
                                                                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = ps.ReadU32(c.S0);
                                                        } while (c.S0 != 0);
                                                    }
                                                    // A zero +64 on FP leaves the amount at 0; a target
                                                    // +62 of exactly 32767 also gives 0 and skips the
                                                    // amount call.
                                                    c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                                                    if (c.V0 == 0) {
                                                        c.A3 = 32767;
                                                    } else {
                                                        c.A3 = 32767;
                                                        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                                        if (c.V0 == c.A3) {
                                                            c.S5 = 0;
                                                            goto L_8003FFE4;
                                                        }
                                                        c.S5 = 0;
                                                        // The amount in S5 comes from the pointer at
                                                        // 2147745792 - 14296, called with A0 = the tested
                                                        // record and A1 = FP; FP's +60 being exactly 4
                                                        // forces it back to 0.
                                                        c.A0 = ps.ReadU32(c.SP + 40);
                                                        c.V0 = 2147745792;
                                                        c.V0 = ps.ReadU32(c.V0 - 14296);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149243896u;
                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = ps.ReadU16(c.FP + 60);
                                                        c.V0 = 4;
                                                        if (c.V1 == c.V0) {
                                                            c.S5 = 0;
                                                        }
                                                        // When byte 2148073472 + 31087 has bit 1, the target
                                                        // lacks bit 26 (67108864) of +52 and the amount is
                                                        // nonzero, a record is allocated from 2148007936 -
                                                        // 10152; a zero result skips the setup.
                                                        c.V0 = 2148073472;
                                                        c.V0 = ps.ReadU8(c.V0 + 31087);
                                                        c.V0 = c.V0 & 2;
                                                        if (c.V0 == 0) {
                                                            c.V1 = 67108864;
                                                            goto L_8003FFE4;
                                                        }
                                                        c.V1 = 67108864;
                                                        c.V0 = ps.ReadU32(c.S3 + 52);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0) {
                                                            c.V0 = c.S5 & 65535;
                                                            goto L_8003FFE4;
                                                        }
                                                        c.V0 = c.S5 & 65535;
                                                        if (c.V0 == 0) {
                                                            c.V1 = c.S5 & 65535;
                                                            goto L_800400B8;
                                                        }
                                                        c.V1 = c.S5 & 65535;
                                                        c.A0 = 2148007936;
                                                        c.A0 = c.A0 - 10152;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149243988u;
                                                        RNZ1_AllocEntity(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0) {
                                                            c.V1 = c.S5 & 65535;
                                                            goto L_800400B8;
                                                        }
                                                        c.V1 = c.S5 & 65535;
                                                        // The new record goes to DestroyEntity_rnz1 first,
                                                        // and only then gets +38 = 4, +40 = a fixed address,
                                                        // +2 = S6, +6 = y and +48 = the amount.
                                                        c.A0 = c.S1;
                                                        c.RA = 2149244008u;
                                                        DestroyEntity_rnz1(c, m);
                                                        c.V0 = 4;
                                                        ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                        c.V0 = 2149253120;
                                                        c.V0 = c.V0 - 7188;
                                                        ps.WriteU32(c.S1 + 40, c.V0);
                                                        ps.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = ps.ReadU16(c.SP + 16);
                                                        ps.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                        ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        goto L_8003FFE4;
                                                    }
                                                    c.S5 = 0;
                                                }
                                            L_8003FFE4:
                                                c.V1 = c.S5 & 65535;
                                            L_800400B8:
                                                c.V0 = 49152;
                                                if (c.V1 == c.V0) {
                                                    c.V0 = c.S5 & 32768;
                                                } else {
                                                    // Any other amount with bit 15 set records hit value
                                                    // 9 and moves on to L_8004026C.
                                                    c.V0 = c.S5 & 32768;
                                                    if (c.V0 == 0) {
                                                        c.A3 = 9;
                                                    } else {
                                                        c.A3 = 9;
                                                        ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                        goto L_8004026C;
                                                    }
                                                    // Otherwise FP's +66 picks the hit value; with none
                                                    // of bits 6 to 15 set (mask 65472) it stays 0.
                                                    c.S2 = ps.ReadU16(c.FP + 66);
                                                    c.V0 = c.S2 & 65472;
                                                    if (c.V0 == 0) {
                                                        c.S0 = 0;
                                                        goto L_8004026C;
                                                    }
                                                    c.S0 = 0;
                                                    // Scans ten halfword masks at 2149056512 + 5804; the
                                                    // first index i whose mask shares a bit with +66
                                                    // selects byte i from 2149056512 + 5824 as the hit
                                                    // value. Example: a match at i = 3 reads the byte at
                                                    // 5827. With no match the value stays 0.
                                                    c.A0 = 2149056512;
                                                    c.A0 = c.A0 + 5804;
                                                    c.V1 = c.S0 & 65535;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = ps.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0) {
                                                            c.S0 = c.S0 + 1;
                                                            goto L_80400F8;
                                                        }
                                                        c.S0 = c.S0 + 1;
                                                        c.V0 = c.S0 & 65535;
                                                        c.V0 = (c.V0 < 10) ? 1u : 0u;
                                                        if (c.V0 == 0) {
                                                            break;
                                                        }
                                                        c.V1 = c.S0 & 65535;
                                                    }
                                                    c.V1 = c.S0 & 65535;
                                                    c.V0 = c.S5 & 65535;
                                                    goto L_8004023C;
                                                L_80400F8:
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = ps.ReadU8(c.At + 5824);
                                                    ps.WriteU8(c.SP + 48, (byte)c.V1);
                                                    goto L_8004026C;
                                                }
                                                c.V0 = ps.ReadU8(c.S3 + 72);
                                                c.S5 = 0;
                                                c.V0 = c.V0 | 32;
                                                ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                            L_8004026C:
                                                c.V0 = c.S5 & 65535;
                                            // A zero amount sends the target to L_800400E0, which
                                            // only marks it and sets counter bytes.
                                            L_8004023C:
                                                if (c.V0 == 0) {
                                                    c.V0 = c.S5 & 32768;
                                                    goto L_800400E0;
                                                }
                                                // Bit 15 marks an amount to add: the low 14 bits go
                                                // onto the target's +62, and the sum is cut back to
                                                // the halfword at +4 of its 40-byte entry when that
                                                // is smaller (signed). Example: +62 = 50, amount
                                                // 32768 + 30 and a cap of 64 give 80, then 64.
                                                c.V0 = c.S5 & 32768;
                                                if (c.V0 == 0) {
                                                    c.V0 = c.S5 & 16383;
                                                } else {
                                                    c.V0 = c.S5 & 16383;
                                                    c.V1 = ps.ReadU16(c.S3 + 62);
                                                    c.A0 = ps.ReadU16(c.S3 + 58);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    ps.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                    c.A0 = 2147745792;
                                                    c.A0 = ps.ReadU32(c.A0 - 14328);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = ps.ReadU16(c.V0 + 4);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = (((int)c.S2 < (int)c.V1)) ? 1u : 0u;
                                                    if (c.V1 == 0) {
                                                        goto L_8004006C;
                                                    }
                                                    ps.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                    goto L_8004006C;
                                                }
                                                // Otherwise the low 14 bits are subtracted. With the
                                                // target's +52 bit 4 (16) set, the pointer at
                                                // 2147745792 - 14372 is called with A0 = 1797 if the
                                                // word at 2147745792 - 13920 is nonzero, else 1582
                                                // if FP's +106 has bit 7, else 1656.
                                                c.V0 = ps.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 16;
                                                if (c.V0 == 0) {
                                                    c.S5 = c.S5 & 16383;
                                                } else {
                                                    c.S5 = c.S5 & 16383;
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 13920);
                                                    if (c.V0 == 0) {
                                                        c.A0 = 1797;
                                                    } else {
                                                        c.A0 = 1797;
                                                        c.V0 = 2147745792;
                                                        c.V0 = ps.ReadU32(c.V0 - 14372);
                                                        goto L_800400FC;
                                                    }
                                                    c.V0 = ps.ReadU16(c.FP + 106);
                                                    c.V0 = c.V0 & 128;
                                                    if (c.V0 == 0) {
                                                        c.A0 = 1582;
                                                    } else {
                                                        c.A0 = 1582;
                                                        c.V0 = 2147745792;
                                                        c.V0 = ps.ReadU32(c.V0 - 14372);
                                                        goto L_800400FC;
                                                    }
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1656;
                                                L_800400FC:
                                                    c.RA = 2149244408u;
                                                    Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                                // A target +62 of 32766 is left unchanged. Otherwise
                                                // +72 is ORed with 3 when +62 < 2 × amount, 2 when <
                                                // 4 × amount, else 1, and +62 then drops by the
                                                // amount. Example with amount 20: 30 gives 3 and 10,
                                                // 70 gives 2 and 50, 100 gives 1 and 80.
                                                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                                c.V0 = 32766;
                                                if (c.V1 == c.V0) {
                                                    c.A0 = c.S5 & 65535;
                                                } else {
                                                    c.A0 = c.S5 & 65535;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = (((int)c.V1 < (int)c.V0)) ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        c.V0 = ps.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 3;
                                                    } else {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = (((int)c.V1 < (int)c.V0)) ? 1u : 0u;
                                                        if (c.V0 != 0) {
                                                            c.V0 = ps.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 2;
                                                        } else {
                                                            c.V0 = ps.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 1;
                                                        }
                                                    }
                                                    ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                                    c.V0 = ps.ReadU16(c.S3 + 62);
                                                    c.V0 = c.V0 - c.S5;
                                                    ps.WriteU16(c.S3 + 62, (ushort)c.V0);
                                                }
                                                // When FP's +66 has bit 6 (64) and the target's +60
                                                // has bit 4 (16), a record is created with A0 = 13;
                                                // its +48 is 1 when the tested record's +2 is below
                                                // S6, +2 and +6 take S6 and y, and +36 is 192.
                                                c.V0 = ps.ReadU16(c.FP + 66);
                                                c.V0 = c.V0 & 64;
                                                if (c.V0 != 0) {
                                                    c.V0 = ps.ReadU16(c.S3 + 60);
                                                    c.V0 = c.V0 & 16;
                                                    if (c.V0 != 0) {
                                                        c.A0 = 2148007936;
                                                        c.A0 = c.A0 - 22184;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149244568u;
                                                        RNZ1_AllocEntity(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0) {
                                                            c.A0 = 13;
                                                        } else {
                                                            c.A0 = 13;
                                                            c.A1 = ps.ReadU32(c.SP + 40);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149244592u;
                                                            RNZ1_CreateEntityFromEntity(c, m);
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short)ps.ReadU16(c.S7 - 60);
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = (((int)c.V1 < (int)c.V0)) ? 1u : 0u;
                                                            if (c.V1 == 0) {
                                                                c.V0 = 1;
                                                            } else {
                                                                c.V0 = 1;
                                                                ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                            }
                                                            ps.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                            c.A3 = ps.ReadU16(c.SP + 16);
                                                            c.V0 = 192;
                                                            ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                            L_8004006C:
                                                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62);
                                                if ((int)c.V0 <= 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    // Walks the target's ring of records linked through
                                                    // +96, starting at the target: each gets its counter
                                                    // byte for FP's +58 index set to FP's +73 byte, plus
                                                    // 1 for records at a higher address than the target.
                                                    c.S1 = c.S3;
                                                    c.A1 = ps.ReadU16(c.FP + 58);
                                                    c.A2 = 4194304;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = ps.ReadU8(c.FP + 73);
                                                        c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                        if (c.V0 == 0) {
                                                            ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        } else {
                                                            ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                            c.V0 = c.A0 + 1;
                                                            ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                                        }
                                                        // Unless the tested record's +52 has bit 22
                                                        // (4194304), each ring record's +88 is copied from
                                                        // FP.
                                                        c.V0 = ps.ReadU32(c.S7 - 10);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0) {
                                                            c.V0 = ps.ReadU16(c.FP + 88);
                                                            ps.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                        }
                                                        // A zero +106 is refilled from +22 only while the
                                                        // low four bits of +52 are clear; after that, +73
                                                        // takes the hit value and those four bits are all
                                                        // set.
                                                        c.V0 = ps.ReadU16(c.S1 + 106);
                                                        if (c.V0 == 0) {
                                                            c.V0 = ps.ReadU32(c.S1 + 52);
                                                            c.V0 = c.V0 & 15;
                                                            if (c.V0 == 0) {
                                                                c.V0 = ps.ReadU16(c.S1 + 22);
                                                                ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                            }
                                                        }
                                                        c.V0 = ps.ReadU32(c.S1 + 52);
                                                        c.A3 = ps.ReadU8(c.SP + 48);
                                                        c.V0 = c.V0 | 15;
                                                        ps.WriteU8(c.S1 + 73, (byte)c.A3);
                                                        ps.WriteU32(c.S1 + 52, c.V0);
                                                        // A null next pointer ends the walk at L_8003FC50; a
                                                        // return to the target ends it at L_8003FE98 after
                                                        // its own S7 step, so both exits advance S7 by 188
                                                        // exactly once.
                                                        c.S1 = ps.ReadU32(c.S1 + 96);
                                                        if (c.S1 == 0) {
                                                            goto L_8003FC50;
                                                        }
                                                        if (c.S1 == c.S3) {
                                                            break;
                                                        }
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 = c.S7 + 188;
                                                    goto L_8003FE98;
                                                }
                                            }
                                        L_8003FEB4:
                                            c.A0 = c.S3;
                                            c.RA = 2149244832u;
                                            RNZ1_PreventEntityFromRespawning(c, m);
                                            c.V0 = ps.ReadU16(c.S3 + 58);
                                            c.A0 = 2147745792;
                                            c.A0 = ps.ReadU32(c.A0 - 14328);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            c.V0 = ps.ReadU8(c.S3 + 72);
                                            c.V0 = c.V0 & 128;
                                            // Unless the target's +72 has bit 7, the pointer at
                                            // 2147745792 - 14264 is called with the entry's +24
                                            // halfword in A0 and its +22 halfword in A1.
                                            if (c.V0 != 0) {
                                                c.S6 = c.V1 + c.A0;
                                            } else {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = ps.ReadU16(c.S6 + 24);
                                                c.A1 = ps.ReadU16(c.S6 + 22);
                                                c.V0 = 2147745792;
                                                c.V0 = ps.ReadU32(c.V0 - 14264);
                                                c.RA = 2149244904u;
                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                // With +52 bit 12 (4096) set, the word at 2148073472
                                                // + 31732 is incremented only while it is at most
                                                // 983040 | 16958 = 999998, so it stops at 999999.
                                                // Example: 999998 becomes 999999, and 999999 stays.
                                                c.V0 = ps.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 4096;
                                                if (c.V0 == 0) {
                                                    c.V0 = 983040;
                                                } else {
                                                    c.V0 = 983040;
                                                    c.A0 = 2148073472;
                                                    c.A0 = c.A0 + 31732;
                                                    c.V1 = ps.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 16958;
                                                    c.V0 = (((int)c.V0 < (int)c.V1)) ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        c.V0 = c.V1 + 1;
                                                    } else {
                                                        c.V0 = c.V1 + 1;
                                                        ps.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10 and 11 of the low +52 halfword, shifted down
                                            // to 1 to 3, pick a byte from 2149056512 + 5784; that
                                            // byte goes to the pointer at 2147745792 - 14216, and
                                            // a record is created only when rand() & 255 is below
                                            // its result (signed).
                                            c.V0 = ps.ReadU16(c.S3 + 52);
                                            c.S0 = c.V0 & 3072;
                                            if (c.S0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.RA = 2149244984u;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.A0 = ps.ReadU8(c.At + 5784);
                                                c.V1 = 2147745792;
                                                c.V1 = ps.ReadU32(c.V1 - 14216);
                                                c.S0 = c.V0 & 255;
                                                c.RA = 2149245020u;
                                                Dispatch.Dispatcher.Call(c, m, c.V1);
                                                c.S0 = (((int)c.S0 < (int)c.V0)) ? 1u : 0u;
                                                if (c.S0 == 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 22184;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149245048u;
                                                    RNZ1_AllocEntity(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.S5 = 0;
                                                    } else {
                                                        c.S5 = 0;
                                                        // When SP+24 holds 5, a 12-bit random value r walks
                                                        // halfword pairs at 2149056512 + 5900, passing each
                                                        // pair whose first halfword is below r; the second
                                                        // halfword of the first other pair becomes S2.
                                                        // Example: thresholds 1000 and 3000 with r = 2000
                                                        // pick the second pair.
                                                        c.V1 = ps.ReadU16(c.SP + 24);
                                                        c.V0 = 5;
                                                        if (c.V1 == c.V0) {
                                                            c.S0 = 2149056512;
                                                            c.S0 = c.S0 + 5900;
                                                            c.RA = 2149245092u;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095;
                                                            while (true) {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = ps.ReadU16(c.S0);
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 == 0) {
                                                                    c.S0 = c.S0 + 2;
                                                                    break;
                                                                }
                                                                c.S0 = c.S0 + 2;
                                                                c.S0 = c.S0 + 2;
                                                            }
                                                        } else {
                                                            // Otherwise the pointer at 2147745792 - 14212 gets
                                                            // the entry in A0. A result with bit 6 uses the
                                                            // entry's +26 halfword (371 becomes 362 when the
                                                            // word at 2147745792 - 16928 is 0), bit 5 uses +28,
                                                            // and any other result indexes the halfword table at
                                                            // 2149056512 + 5836.
                                                            c.V0 = 2147745792;
                                                            c.V0 = ps.ReadU32(c.V0 - 14212);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149245144u;
                                                            Dispatch.Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64;
                                                            if (c.V0 == 0) {
                                                                c.S2 = c.V1;
                                                            } else {
                                                                c.S2 = c.V1;
                                                                c.S2 = ps.ReadU16(c.S6 + 26);
                                                                c.V0 = 371;
                                                                c.V1 = c.S2 & 65535;
                                                                if (c.V1 == c.V0) {
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = ps.ReadU32(c.V0 - 16928);
                                                                    if (c.V0 == 0) {
                                                                        c.S2 = 362;
                                                                        goto L_800405B0;
                                                                    }
                                                                }
                                                                // On the bit-6 path without the 362 substitution, S5
                                                                // is reloaded from the 4984 table by the target's
                                                                // +58, which later lands in the new record's +148.
                                                                c.V0 = ps.ReadU16(c.S3 + 58);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 2149056512;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = ps.ReadU16(c.At + 4984);
                                                                c.V0 = c.S2 & 65535;
                                                                goto L_80040500;
                                                            }
                                                            c.V0 = c.V1 & 32;
                                                            if (c.V0 == 0) {
                                                                c.V0 = c.S2 & 65535;
                                                                goto L_800404D8;
                                                            }
                                                            c.V0 = c.S2 & 65535;
                                                            c.S2 = ps.ReadU16(c.S6 + 28);
                                                            c.V0 = c.S2 & 65535;
                                                            goto L_80040500;
                                                        }
                                                        c.S2 = ps.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535;
                                                        goto L_80040500;
                                                    L_800404D8:
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = ps.ReadU16(c.At + 5836);
                                                    L_800405B0:
                                                        c.V0 = c.S2 & 65535;
                                                    L_80040500:
                                                        c.V0 = (c.V0 < 128) ? 1u : 0u;
                                                        if (c.V0 != 0) {
                                                            c.A0 = 3;
                                                        } else {
                                                            c.A0 = 3;
                                                            c.S2 = c.S2 - 128;
                                                            c.A0 = 10;
                                                        }
                                                        // The new record is built from the tested record (A1
                                                        // from SP+40); then +148 gets S5 zero-extended, +48
                                                        // the chosen value and +12 a fixed word.
                                                        c.A1 = ps.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149245332u;
                                                        RNZ1_CreateEntityFromEntity(c, m);
                                                        c.V1 = 4294705152;
                                                        c.V1 = c.V1 | 32768;
                                                        c.V0 = c.S5 & 65535;
                                                        ps.WriteU32(c.S1 + 148, c.V0);
                                                        ps.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                        ps.WriteU32(c.S1 + 12, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // The two masks set bits 8, 14, 15 and 20 and clear
                                            // bit 29 of +52 on every record of the target's ring.
                                            c.A1 = 1048576;
                                            c.A1 = c.A1 | 49408;
                                            c.A0 = 3758030848;
                                            c.A0 = c.A0 | 65535;
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V0 = ps.ReadU32(c.S1 + 52);
                                                c.V1 = ps.ReadU16(c.S1 + 106);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                // Here +106 is refilled from +22 whenever it is
                                                // zero, without the low-bit condition used on the
                                                // alive path.
                                                if (c.V1 != 0) {
                                                    ps.WriteU32(c.S1 + 52, c.V0);
                                                } else {
                                                    ps.WriteU32(c.S1 + 52, c.V0);
                                                    c.V0 = ps.ReadU16(c.S1 + 22);
                                                    ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                }
                                                // +73 takes the current hit value and the low four
                                                // bits of +52 are set; the walk ends at a null
                                                // pointer (L_8003FC50) or back at the target
                                                // (L_8003FE98 after the S7 step).
                                                c.V0 = ps.ReadU32(c.S1 + 52);
                                                c.A3 = ps.ReadU8(c.SP + 48);
                                                c.V0 = c.V0 | 15;
                                                ps.WriteU8(c.S1 + 73, (byte)c.A3);
                                                ps.WriteU32(c.S1 + 52, c.V0);
                                                c.S1 = ps.ReadU32(c.S1 + 96);
                                                if (c.S1 == 0) {
                                                    goto L_8003FC50;
                                                }
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188;
                                            goto L_8003FE98;
                                        L_800400E0:
                                            c.V1 = ps.ReadU8(c.S3 + 72);
                                            c.V0 = c.V1 & 15;
                                            if (c.V0 != 0) {
                                                c.V0 = c.V1 | 16;
                                            } else {
                                                c.V0 = c.V1 | 16;
                                                ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                            }
                                            // A target with +52 bit 4 (16) and a nonzero +64 on FP
                                            // triggers the same 1553 call used in the scan.
                                            c.V0 = ps.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 64);
                                                if (c.V0 != 0) {
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1553;
                                                    c.RA = 2149245544u;
                                                    Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // Sets the counter byte on each ring record as on the
                                            // alive path, except that when the tested record's +62
                                            // is 32767, only ring records whose own +62 is also
                                            // 32767 get it.
                                            c.A1 = ps.ReadU16(c.FP + 58);
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V1 = (uint)(short)ps.ReadU16(c.S7 + 0);
                                                c.A3 = 32767;
                                                if (c.V1 == c.A3) {
                                                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 62);
                                                    if (c.V0 != c.V1) {
                                                        goto L_80040334;
                                                    }
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = ps.ReadU8(c.FP + 73);
                                                c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                if (c.V0 == 0) {
                                                    ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                } else {
                                                    ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                                }
                                            L_80040334:
                                                c.S1 = ps.ReadU32(c.S1 + 96);
                                            } while (c.S1 != 0 && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                // Paths that did not already step S7 do so here, keeping it 62 bytes into the
                // record whose address is at SP+40.
                L_8003FC50:
                    c.S7 = c.S7 + 188;
                L_8003FE98:
                    c.A3 = ps.ReadU32(c.SP + 40);
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 16168;
                    c.A3 = c.A3 + 188;
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    ps.WriteU32(c.SP + 40, c.A3);
                }
                ps.WriteU32(c.SP + 40, c.A3);
            }
            // Rebuilds the same list head used for claiming a node: 52 times the word at
            // 2148073472 + 29688, added to 2148007936 + 28652.
            c.V0 = 2148073472;
            c.V0 = ps.ReadU32(c.V0 + 29688);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.A1 = 8;
            } else {
                c.A1 = 8;
                do {
                    Interrupts.Poll(c, m);
                    // Every node whose +50 is not 8 is stepped, including any just set to 2 in
                    // this call.
                    c.V0 = ps.ReadU16(c.S0 + 50);
                    if (c.V0 != c.A1) {
                        // The +19 counter i picks byte u from 2149056512 + 5788 and byte v from
                        // +5796: +12 and +36 get u, +24 and +48 get u + 32, +13 and +25 get v, +37
                        // and +49 get v + 32.
                        c.A3 = ps.ReadU8(c.S0 + 19);
                        ps.WriteU8(c.SP + 48, (byte)c.A3);
                        c.A0 = ps.ReadU8(c.SP + 48);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        c.V0 = ps.ReadU8(c.At + 5788);
                        c.V1 = c.V0 + 32;
                        ps.WriteU8(c.S0 + 36, (byte)c.V0);
                        ps.WriteU8(c.S0 + 12, (byte)c.V0);
                        ps.WriteU8(c.S0 + 48, (byte)c.V1);
                        ps.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        c.V0 = ps.ReadU8(c.At + 5796);
                        // The counter then rises; on reaching 7, +50 is set back to 8 while +19
                        // keeps 6, so a node claimed with counter 0 is stepped with indexes 0
                        // through 6, seven passes in all.
                        c.A3 = c.A3 + 1;
                        ps.WriteU8(c.SP + 48, (byte)c.A3);
                        c.V1 = c.V0 + 32;
                        ps.WriteU8(c.S0 + 25, (byte)c.V0);
                        ps.WriteU8(c.S0 + 13, (byte)c.V0);
                        ps.WriteU8(c.S0 + 49, (byte)c.V1);
                        ps.WriteU8(c.S0 + 37, (byte)c.V1);
                        c.V0 = ps.ReadU8(c.SP + 48);
                        c.V0 = (c.V0 < 7) ? 1u : 0u;
                        if (c.V0 == 0) {
                            ps.WriteU16(c.S0 + 50, (ushort)c.A1);
                        } else {
                            c.A3 = ps.ReadU8(c.SP + 48);
                            ps.WriteU8(c.S0 + 19, (byte)c.A3);
                        }
                    }
                    // The next pointer sits at +0; a null value ends the pass.
                    c.S0 = ps.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Restores RA, FP and S0 to S7 from the frame and releases the 96 bytes, so callers
            // find those registers as they were; V0, V1, A0 to A3 and At keep whatever the last
            // step left in them.
            c.RA = ps.ReadU32(c.SP + 92);
            c.FP = ps.ReadU32(c.SP + 88);
            c.S7 = ps.ReadU32(c.SP + 84);
            c.S6 = ps.ReadU32(c.SP + 80);
            c.S5 = ps.ReadU32(c.SP + 76);
            c.S4 = ps.ReadU32(c.SP + 72);
            c.S3 = ps.ReadU32(c.SP + 68);
            c.S2 = ps.ReadU32(c.SP + 64);
            c.S1 = ps.ReadU32(c.SP + 60);
            c.S0 = ps.ReadU32(c.SP + 56);
            c.SP = c.SP + 96;
        }
    }
}
