/*
 * Runs one pass of overlap tests between two arrays of 188-byte records and applies the results. A
 * first loop copies each of 48 records' +60 word into a flag table at 528482304. For records that
 * pass its range checks, it also writes a 16-byte position and extent entry into a table 192 bytes
 * further on. A second loop walks 128 records, ticks down their eleven counters, and matches each
 * eligible record against those entries and against record 0. A match raises or lowers +62,
 * updates every member of the +96 ring, and may remove the target and spawn entities. A last walk
 * advances the short animations that hits start.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

using System.Runtime.CompilerServices;

public static partial class SoTN_bo3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_HitDetection_Impl(CpuContext c, IMemory m)
    {
        // The frame holds the callee-saved registers at SP+56..92 and the current record pointer
        // at SP+40. It also has four scratch slots: the halfword y at SP+16, a 16-bit temporary
        // and later the hit kind at SP+24, the record's x extent minus one at SP+32, and the hit
        // byte at SP+48.
        PSMemory mem = (PSMemory)m;
c.SP = c.SP - 96u;
// A2 walks the 48 flag words that start at 528482304, one 4-byte word per first-array record. S4
// walks the 16-byte entries that begin 192 bytes later, right after those words (48 × 4 = 192), so
// slot i and entry i both belong to record i.
c.A2 = 528482304u;
// S4 is stored before it is reused as the entry cursor. The remaining callee-saved registers
// follow, and the epilogue reloads every one of them from the same slots.
mem.WriteU32(c.SP + 72u, c.S4);
c.S4 = 528482304u;
c.S4 = c.S4 | 192u;
// A3 is the first-array cursor. The end bound used below is 2147942400+22296, so with a 188-byte
// stride the array covers (22296 − 13272) / 188 = 48 records.
c.A3 = 2147942400u;
c.A3 = c.A3 + 13272u;
c.V0 = 1u;
mem.WriteU32(c.SP + 92, c.RA);
mem.WriteU32(c.SP + 88, c.FP);
mem.WriteU32(c.SP + 84, c.S7);
mem.WriteU32(c.SP + 80, c.S6);
mem.WriteU32(c.SP + 76, c.S5);
mem.WriteU32(c.SP + 68, c.S3);
mem.WriteU32(c.SP + 64, c.S2);
mem.WriteU32(c.SP + 60, c.S1);
mem.WriteU32(c.SP + 56, c.S0);
// V0 is 1 here, so control continues into the scan. The cursor is stored to SP+40 on both arms
// because the loop reloads it from there.
if (c.V0 == 0u) {
    mem.WriteU32(c.SP + 40, c.A3);
} else {
    // A1 points 71 bytes into the current record. Relative to it, A1−11 is +60, A1−69 is +2, A1−51
    // is +20, A1−55 is +16, A1−65 is +6, A1−53 is +18, A1−1 is +70 and A1 itself is +71.
    mem.WriteU32(c.SP + 40, c.A3);
    c.A1 = c.A3 + 71u;
    while (true) {
        Interrupts.Poll(c, m);
        // The +60 word is copied into the record's flag slot even when it is zero. The second pass
        // reads these slots to decide which records can match, and a zero slot never shares a bit
        // with anything.
        c.V0 = mem.ReadU16(c.A1 - 11u);
        if (c.V0 == 0u) {
            mem.WriteU32(c.A2, c.V0);
        } else {
            mem.WriteU32(c.A2, c.V0);
            // A record whose +60 word has bit 128 keeps its nonzero flag word but gets no table
            // entry. The second pass matches such records without any position test, so they need
            // no entry.
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u) {
                // The entry's x is +2 adjusted by +16: the offset is added when +20 is zero and
                // subtracted otherwise. For +2 = 100 and +16 = 8, x is 108, or 92 when +20 is set.
                // The value is written twice to the same slot, first plain, then adjusted.
                c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
                mem.WriteU32(c.S4, c.V1);
                c.V0 = mem.ReadU16(c.A1 - 51u);
                if (c.V0 != 0u) {
                    c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                    c.V0 = c.V1 - c.V0;
                } else {
                    c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                    c.V0 = c.V0 + c.V1;
                }
                mem.WriteU32(c.S4, c.V0);
                c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
                c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
                c.V0 = mem.ReadU32(c.S4);
                c.V0 = c.V0 + 32u;
                // Adding 32 and comparing unsigned limits x to −32..288 in one test. x = −40 wraps
                // to a huge value and fails; x = 288 gives 320 < 321 and passes.
                c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                if (c.V0 == 0u) {
                    // y is +6 plus +18, kept in S3. The same trick with 289 limits it to −32..256.
                    c.S3 = c.A0 + c.V1;
                } else {
                    c.S3 = c.A0 + c.V1;
                    c.V0 = c.S3 + 32u;
                    c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                    if (c.V0 != 0u) {
                        // Both bytes +70 and +71 must be nonzero. They are the extents that the
                        // overlap test adds to the other record's, so a zero extent would make a
                        // degenerate box.
                        c.V1 = mem.ReadU8(c.A1 - 1u);
                        if (c.V1 != 0u) {
                            c.V0 = mem.ReadU8(c.A1);
                            if (c.V0 != 0u) {
                                goto l_0x80111b1c;
                            }
                        }
                    }
                }
                // A record that fails any range or extent check has its flag slot rewritten to 0,
                // so the second pass can never match it. Its entry is left unwritten.
                mem.WriteU32(c.A2, 0u);
                goto l_0x80111b30;
                l_0x80111b1c:
                c.S4 = c.S4 + 4u;
                mem.WriteU32(c.S4, c.V1);
                c.S4 = c.S4 + 4u;
                mem.WriteU32(c.S4, c.S3);
                c.V0 = mem.ReadU8(c.A1);
                c.S4 = c.S4 + 4u;
                mem.WriteU32(c.S4, c.V0);
                c.S4 = c.S4 + 4u;
                goto l_0x80111b34;
            }
        }
        // Skipped records still advance S4 by a whole entry, which keeps the entry cursor in step
        // with the flag cursor.
        l_0x80111b30:
        c.S4 = c.S4 + 16u;
        l_0x80111b34:
        c.A2 = c.A2 + 4u;
        c.A1 = c.A1 + 188u;
        // The cursor lives in the SP+40 slot rather than in a register. It is reloaded, advanced
        // by 188 and compared with the end bound, and it is stored back only when another
        // iteration follows.
        c.A3 = mem.ReadU32(c.SP + 40);
        c.V0 = 2147942400u;
        c.V0 = c.V0 + 22296u;
        c.A3 = c.A3 + 188u;
        c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
            break;
        }
        mem.WriteU32(c.SP + 40, c.A3);
    }
    mem.WriteU32(c.SP + 40, c.A3);
}
// Second loop: 128 records of 188 bytes, from 2147942400+25304 up to 2148007936−16168, since 24064
// / 188 = 128. SP+40 again holds the current record, which the calls and ring walks below read
// back from that slot.
c.A3 = 2147942400u;
c.A3 = c.A3 + 25304u;
c.V0 = 1u;
if (c.V0 == 0u) {
    mem.WriteU32(c.SP + 40, c.A3);
} else {
    mem.WriteU32(c.SP + 40, c.A3);
    // S7 points 62 bytes into the current record. From it, S7−2 is the +60 flags, S7+8 and S7+9
    // are the +70/+71 extents, S7−10 is +52, S7−60 is +2, S7+2 is +64, S7+6 is +68, S7+10 is +72
    // and S7+30 is +92.
    c.S7 = c.A3 + 62u;
    while (true) {
        Interrupts.Poll(c, m);
        // A record is considered only when its +60 word is nonzero, both extents are nonzero, and
        // bit 256 of its +52 word is clear. The removal path further down sets bit 256, so removed
        // records drop out of every later pass.
        c.S5 = mem.ReadU16(c.S7 - 2u);
        if (c.S5 != 0u) {
            c.V0 = mem.ReadU8(c.S7 + 8u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU8(c.S7 + 9u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(c.S7 - 10u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u) {
                        c.S0 = 0u;
                    } else {
                        c.S0 = 0u;
                        // Each considered record counts down its eleven bytes at +109..+119 once
                        // per pass, and a byte stops at zero. Byte +109+k is checked against a
                        // source whose +58 value is k, and it is set again after that source hits.
                        // While it is nonzero, the same source cannot match this record.
                        do {
                            Interrupts.Poll(c, m);
                            c.A3 = mem.ReadU32(c.SP + 40);
                            c.V0 = c.S0 & 65535u;
                            c.V1 = c.A3 + c.V0;
                            c.V0 = mem.ReadU8(c.V1 + 109u);
                            if (c.V0 == 0u) {
                                c.S0 = c.S0 + 1u;
                            } else {
                                c.S0 = c.S0 + 1u;
                                c.V0 = mem.ReadU8(c.V1 + 109u);
                                c.V0 = c.V0 - 1u;
                                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                            }
                            c.V0 = c.S0 & 65535u;
                            c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                        } while (c.V0 != 0u);
                        // The record's x is computed exactly as the first pass computes entry x:
                        // +2 plus or minus +16, chosen by +20. The result ends up in S6.
                        c.V0 = mem.ReadU16(c.S7 - 42u);
                        c.S6 = mem.ReadU16(c.S7 - 60u);
                        if (c.V0 == 0u) {
                            goto l_0x80111bf4;
                        }
                        c.V0 = mem.ReadU16(c.S7 - 46u);
                        c.V0 = c.S6 - c.V0;
                        goto l_0x80111c08;
                        // This block is reached from the inner scan when the matched source has
                        // bit 128 in its flag word. No overlap test is made: the hit byte becomes
                        // 255 and +68 takes the low 7 bits of the source's +106.
                        setHitEffect:
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.FP + 106u);
                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                        c.V0 = c.V0 & 127u;
                        mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
                        goto l_0x80111d5c;
                        l_0x80111bf4:
                        c.V0 = mem.ReadU16(c.S7 - 46u);
                        c.V0 = c.S6 + c.V0;
                        l_0x80111c08:
                        c.S6 = c.V0;
                        // The test (x+31) & 65535 < 319 keeps x in −31..287 as a 16-bit value, one
                        // unit narrower at each end than the first pass. A failing record goes
                        // straight to the loop tail.
                        c.V0 = c.S6 + 31u;
                        c.V0 = c.V0 & 65535u;
                        c.A0 = mem.ReadU16(c.S7 - 56u);
                        c.V1 = mem.ReadU16(c.S7 - 44u);
                        c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                        c.A0 = c.A0 + c.V1;
                        if (c.V0 == 0u) {
                            mem.WriteU16(c.SP + 16, (ushort)c.A0);
                            goto l_0x80111e80;
                        }
                        // y (+6 plus +18) is kept as a halfword at SP+16 and must lie in −31..255
                        // by the same masked test.
                        mem.WriteU16(c.SP + 16, (ushort)c.A0);
                        c.V0 = c.A0 + 31u;
                        c.V0 = c.V0 & 65535u;
                        c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                        if (c.V0 == 0u) {
                            // S2 holds bits 1–5 (mask 62) of the record's +60 word. Only
                            // first-array sources whose flag word shares one of these bits are
                            // tested, and with none set the inner scan is skipped. Bit 0 is
                            // handled separately against record 0.
                            c.S2 = c.S5 & 62u;
                            goto l_0x80111e80;
                        }
                        c.S2 = c.S5 & 62u;
                        // The hit byte at SP+48 starts at zero, meaning no match yet. SP+32 gets
                        // +70 − 1 and S3 gets +71 − 1, this record's extents less one, for the
                        // overlap sums.
                        mem.WriteU8(c.SP + 48, (byte)0);
                        c.V0 = mem.ReadU8(c.S7 + 9u);
                        c.V1 = mem.ReadU8(c.S7 + 8u);
                        c.S3 = c.V0 - 1u;
                        c.V1 = c.V1 - 1u;
                        if (c.S2 == 0u) {
                            mem.WriteU32(c.SP + 32, c.V1);
                        } else {
                            mem.WriteU32(c.SP + 32, c.V1);
                            // The inner scan starts at first-array record 1, with its flag slot at
                            // 528482304+4 and its entry at 528482304+208, so record 0 is never
                            // scanned here. S1 is the source's +72, so S1−14 is +58, S1−20 is +52,
                            // S1+34 is +106 and S1+112 is +184.
                            c.A2 = 528482304u;
                            c.A2 = c.A2 | 4u;
                            c.S4 = 528482304u;
                            c.FP = 2147942400u;
                            c.FP = c.FP + 13460u;
                            c.V0 = 1u;
                            if (c.V0 == 0u) {
                                c.S4 = c.S4 | 208u;
                            } else {
                                c.S4 = c.S4 | 208u;
                                c.S1 = c.FP + 72u;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V1 = mem.ReadU32(c.A2);
                                    c.V0 = c.S2 & 65535u;
                                    c.V0 = c.V0 & c.V1;
                                    if (c.V0 != 0u) {
                                        c.V0 = mem.ReadU16(c.S1 - 14u);
                                        // The counter at this record's +109 plus the source's +58
                                        // value must be zero. Otherwise the source matched too
                                        // recently and is passed over without a position test.
                                        c.A3 = mem.ReadU32(c.SP + 40);
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8(c.V0 + 109u);
                                        if (c.V0 != 0u) {
                                            c.V0 = c.V1 & 128u;
                                        } else {
                                            c.V0 = c.V1 & 128u;
                                            if (c.V0 != 0u) {
                                                c.A3 = 255u;
                                                goto setHitEffect;
                                            }
                                            c.A3 = 255u;
                                            // Overlap on x: let sum be the source extent plus own
                                            // extent − 1. The value (sourceX − x + sum), truncated
                                            // to 16 bits through SP+24, must not exceed 2 × sum,
                                            // which holds exactly when |sourceX − x| ≤ sum. With
                                            // sum 15 and sourceX 110, x = 100 gives 25 ≤ 30 and
                                            // passes, while x = 80 gives 45 > 30 and fails.
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S4 = c.S4 + 4u;
                                            c.V1 = mem.ReadU32(c.S4);
                                            c.A3 = mem.ReadU32(c.SP + 32);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = mem.ReadU16(c.SP + 24);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                            if (c.V0 != 0u) {
                                                // A failed x test leaves S4 at the entry's y word.
                                                // The extra 8 added on the shared exit brings it to
                                                // the next entry, so S4 stays in step with A2.
                                                c.S4 = c.S4 + 4u;
                                            } else {
                                                c.S4 = c.S4 + 4u;
                                                // The same test is run on y, using the halfword at
                                                // SP+16 and S3 (own +71 − 1) for the sum.
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = c.S4 + 4u;
                                                c.V1 = mem.ReadU32(c.S4);
                                                c.A3 = mem.ReadU16(c.SP + 16);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                // A failed y test has already moved S4 to the next
                                                // entry, so only A2 advances on that exit.
                                                if (c.V0 != 0u) {
                                                    c.S4 = c.S4 + 4u;
                                                } else {
                                                    // Overlap found: S4 now sits 16 bytes past this
                                                    // source's entry. The midpoint step further down
                                                    // relies on this when it steps back 16 to read the
                                                    // source's x and y.
                                                    c.S4 = c.S4 + 4u;
                                                    // S0 becomes the hit kind, the source's +106 masked
                                                    // to 7 bits. If both this record's and the source's
                                                    // +52 words have bit 1048576, only the kind and the
                                                    // hit byte are recorded and the source itself is
                                                    // left untouched.
                                                    c.A0 = mem.ReadU16(c.S1 + 34u);
                                                    c.V0 = mem.ReadU32(c.S1 - 20u);
                                                    c.V1 = mem.ReadU32(c.S7 - 10u);
                                                    c.V0 = c.V0 & c.V1;
                                                    c.V1 = 1048576u;
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0u) {
                                                        c.S0 = c.A0 & 127u;
                                                    } else {
                                                        c.S0 = c.A0 & 127u;
                                                        c.A3 = mem.ReadU32(c.SP + 40);
                                                        c.V0 = c.S5 & 8u;
                                                        if (c.V0 == 0u) {
                                                            // Otherwise the source is marked: its +184 word
                                                            // takes this record's address. Its +72 byte becomes
                                                            // 3 when this record's +60 has bit 8, else 1.
                                                            mem.WriteU32(c.S1 + 112u, c.A3);
                                                        } else {
                                                            mem.WriteU32(c.S1 + 112u, c.A3);
                                                            c.A3 = 3u;
                                                            mem.WriteU8(c.S1, (byte)c.A3);
                                                            goto l_0x80111d20;
                                                        }
                                                        c.V0 = 1u;
                                                        mem.WriteU8(c.S1, (byte)c.V0);
                                                        l_0x80111d20:
                                                        c.V0 = c.S0 & 65535u;
                                                        c.A3 = 3u;
                                                        // Kind 3 with bit 32768 in this record's +52, or
                                                        // kind 4 with bit 16384, calls the routine whose
                                                        // address is read from 2147745792−14372, with A0 =
                                                        // 1553. After the call the source's +72 byte is
                                                        // overwritten with 2.
                                                        if (c.V0 != c.A3) {
                                                            c.V1 = c.S0 & 65535u;
                                                        } else {
                                                            c.V1 = c.S0 & 65535u;
                                                            c.V0 = mem.ReadU32(c.S7 - 10u);
                                                            c.V0 = c.V0 & 32768u;
                                                            if (c.V0 == 0u) {
                                                                c.V0 = 4u;
                                                                goto l_0x80111d68;
                                                            }
                                                            c.V0 = 4u;
                                                            c.V0 = 2147745792u;
                                                            // The target address is loaded from memory at the
                                                            // moment of each such call. Whatever pointer sits at
                                                            // 2147745792−14372 at that time is what
                                                            // Dispatcher.Call runs.
                                                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                            c.A0 = 1553u;
                                                            c.RA = 2149215988u;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V0 = 2u;
                                                            mem.WriteU8(c.S1, (byte)c.V0);
                                                            c.V1 = c.S0 & 65535u;
                                                        }
                                                        c.V0 = 4u;
                                                        l_0x80111d68:
                                                        if (c.V1 != c.V0) {
                                                            c.A3 = 255u;
                                                            goto l_0x80111d8c;
                                                        }
                                                        c.A3 = 255u;
                                                        c.V0 = mem.ReadU32(c.S7 - 10u);
                                                        c.V0 = c.V0 & 16384u;
                                                        if (c.V0 == 0u) {
                                                            goto l_0x80111d8c;
                                                        }
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                        c.A0 = 1553u;
                                                        c.RA = 2149216052u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V0 = 2u;
                                                        mem.WriteU8(c.S1, (byte)c.V0);
                                                    }
                                                    c.A3 = 255u;
                                                    l_0x80111d8c:
                                                    mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                    mem.WriteU8(c.SP + 48, (byte)c.A3);
                                                    goto l_0x80111d5c;
                                                }
                                                c.A2 = c.A2 + 4u;
                                                goto l_0x80111d90;
                                            }
                                            c.A2 = c.A2 + 4u;
                                            c.S4 = c.S4 + 8u;
                                            goto l_0x80111d90;
                                        }
                                    }
                                    c.A2 = c.A2 + 4u;
                                    c.S4 = c.S4 + 16u;
                                    l_0x80111d90:
                                    c.FP = c.FP + 188u;
                                    c.V0 = 2147942400u;
                                    c.V0 = c.V0 + 22296u;
                                    c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.S1 = c.S1 + 188u;
                                }
                                c.S1 = c.S1 + 188u;
                            }
                        }
                        l_0x80111d5c:
                        c.V0 = c.S5 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU8(c.SP + 48);
                            if (c.V0 != 0u) {
                                c.A2 = 528482304u;
                                goto l_0x80111f48;
                            }
                            c.A2 = 528482304u;
                            // FP is pointed at record 0 so that the apply step reads source fields
                            // from it. S4 ends at 528482304+208 on the overlap path, 16 past
                            // record 0's entry, which gives the same layout an inner-scan hit
                            // leaves.
                            c.FP = 2147942400u;
                            c.FP = c.FP + 13272u;
                            c.V0 = 2147942400u;
                            // Record 0's +58 value, read at 2147942400+13330, selects the counter
                            // to check. Record 0's flag slot at 528482304 must also have bit 0 set
                            // before the x and y tests against entry 0 run.
                            c.V0 = mem.ReadU16(c.V0 + 13330u);
                            c.A3 = mem.ReadU32(c.SP + 40);
                            c.S4 = 528482304u;
                            c.V0 = c.A3 + c.V0;
                            c.V0 = mem.ReadU8(c.V0 + 109u);
                            if (c.V0 != 0u) {
                                c.S4 = c.S4 | 192u;
                            } else {
                                c.S4 = c.S4 | 192u;
                                c.V0 = mem.ReadU32(c.A2);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = mem.ReadU16(c.S4);
                                    c.S4 = 528482304u;
                                    c.V1 = 528482304u;
                                    c.V1 = mem.ReadU32(c.V1 + 196u);
                                    c.A3 = mem.ReadU32(c.SP + 32);
                                    c.V1 = c.A3 + c.V1;
                                    c.V0 = c.V0 - c.S6;
                                    c.V0 = c.V0 + c.V1;
                                    mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.SP + 24);
                                    c.V1 = c.V1 << 1;
                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                    if (c.V0 != 0u) {
                                        c.S4 = c.S4 | 200u;
                                    } else {
                                        c.S4 = c.S4 | 200u;
                                        c.V0 = mem.ReadU16(c.S4);
                                        c.S4 = 528482304u;
                                        c.V1 = 528482304u;
                                        c.V1 = mem.ReadU32(c.V1 + 204u);
                                        c.A3 = mem.ReadU16(c.SP + 16);
                                        c.V1 = c.S3 + c.V1;
                                        c.V0 = c.V0 - c.A3;
                                        c.V0 = c.V0 + c.V1;
                                        mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.SP + 24);
                                        c.V1 = c.V1 << 1;
                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                        if (c.V0 != 0u) {
                                            c.S4 = c.S4 | 208u;
                                        } else {
                                            c.S4 = c.S4 | 208u;
                                            // On overlap, a nonzero signed +64 on this record is
                                            // compared with record 0's signed +62 (at
                                            // 2147942400+13334). Only when +64 is larger is record
                                            // 0 marked: +184 gets this record's address, +72 gets
                                            // 3 or 1, and record 0's +68 and +62 take this
                                            // record's +66 and +64.
                                            c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
                                            if (c.V1 != 0u) {
                                                c.V0 = 2147942400u;
                                                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334u);
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S5 & 8u;
                                                } else {
                                                    c.V0 = c.S5 & 8u;
                                                    c.A3 = mem.ReadU32(c.SP + 40);
                                                    c.At = 2147942400u;
                                                    mem.WriteU32(c.At + 13456u, c.A3);
                                                    if (c.V0 == 0u) {
                                                        c.A3 = 3u;
                                                    } else {
                                                        c.A3 = 3u;
                                                        c.At = 2147942400u;
                                                        mem.WriteU8(c.At + 13344u, (byte)c.A3);
                                                        goto l_0x80111df4;
                                                    }
                                                    c.V0 = 1u;
                                                    c.At = 2147942400u;
                                                    mem.WriteU8(c.At + 13344u, (byte)c.V0);
                                                    l_0x80111df4:
                                                    c.V0 = mem.ReadU16(c.S7 + 4u);
                                                    mem.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.S7 + 2u);
                                                    mem.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                }
                                            }
                                            // Any overlap with record 0 sets the hit byte to 255,
                                            // this record's +72 byte to 128, and its +68 to the
                                            // low 7 bits of record 0's +106.
                                            c.A3 = 255u;
                                            mem.WriteU8(c.SP + 48, (byte)c.A3);
                                            c.V1 = mem.ReadU16(c.FP + 106u);
                                            c.V0 = 128u;
                                            mem.WriteU8(c.S7 + 10u, (byte)c.V0);
                                            c.V1 = c.V1 & 127u;
                                            mem.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                        }
                                    }
                                }
                            }
                        }
                        // A zero hit byte means no source matched, and the record goes to the loop
                        // tail.
                        c.V0 = mem.ReadU8(c.SP + 48);
                        if (c.V0 == 0u) {
                            goto l_0x80111e80;
                        }
                        l_0x80111f48:
                        c.A0 = mem.ReadU32(c.S7 + 30u);
                        if (c.A0 == 0u) {
                            c.S3 = c.A0;
                        } else {
                            c.S3 = c.A0;
                            c.V0 = mem.ReadU16(c.S7 + 6u);
                            mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
                            c.V0 = mem.ReadU8(c.S7 + 10u);
                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                            goto l_0x80111f70;
                        }
                        c.S3 = mem.ReadU32(c.SP + 40);
                        l_0x80111f70:
                        c.V0 = mem.ReadU32(c.S3 + 52u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU8(c.SP + 48);
                            if (c.V0 != 0u) {
                                // The source's kind is kept at SP+24, where the removal path later
                                // checks it for 5. Kind 2 always spawns an entity; kind 6 spawns
                                // one only when the hit record's +60 has bit 32.
                                c.V0 = mem.ReadU16(c.FP + 106u);
                                c.V0 = c.V0 & 127u;
                                mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                c.V1 = mem.ReadU16(c.SP + 24);
                                c.V0 = 2u;
                                if (c.V1 == c.V0) {
                                    c.V0 = 6u;
                                } else {
                                    c.V0 = 6u;
                                    if (c.V1 != c.V0) {
                                        c.V0 = c.S5 & 32u;
                                        goto afterHitSpawn;
                                    }
                                    c.V0 = c.S5 & 32u;
                                    if (c.V0 == 0u) {
                                        goto afterHitSpawn;
                                    }
                                }
                                // BO3_AllocEntity gets 2148007936−22184 and that value plus 6016.
                                // A nonzero result is passed as A2 to the routine at 2149223920,
                                // together with A0 = 7 and the hit record in A1. A zero result
                                // skips the call.
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 - 22184u;
                                c.A1 = c.A0 + 6016u;
                                c.RA = 2149216640u;
                                BO3_AllocEntity(c, m);
                                c.S1 = c.V0;
                                if (c.S1 == 0u) {
                                    c.A0 = 7u;
                                } else {
                                    c.A0 = 7u;
                                    c.A1 = mem.ReadU32(c.SP + 40);
                                    c.A2 = c.S1;
                                    c.RA = 2149216664u;
                                    Dispatcher.Call(c, m, 2149223920u);
                                }
                                afterHitSpawn:
                                c.V0 = mem.ReadU16(c.S3 + 58u);
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.S5 = mem.ReadU16(c.At + 4388u);
                                if (c.S5 == 0u) {
                                    c.V0 = 65535u;
                                } else {
                                    c.V0 = 65535u;
                                    c.V0 = c.S5 + c.V0;
                                    c.A1 = c.V0 & 7u;
                                    c.A0 = 1u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = c.V0 >> 3;
                                    c.At = 2147745792u;
                                    c.At = c.At + c.V0;
                                    c.V1 = mem.ReadU8(c.At - 16516u);
                                    c.A0 = c.A0 << ((int)c.A1 & 31);
                                    c.V1 = c.V1 | c.A0;
                                    c.At = 2147745792u;
                                    c.At = c.At + c.V0;
                                    mem.WriteU8(c.At - 16516u, (byte)c.V1);
                                }
                                // When bit 2 of the byte at 2148073472+31091 is set, a target
                                // without bit 16777216 in +52 gets one BO3_BottomCornerText call.
                                // The bit is then set on the target, so this happens only once per
                                // target.
                                c.V0 = 2148073472u;
                                c.V0 = mem.ReadU8(c.V0 + 31091u);
                                c.V0 = c.V0 & 2u;
                                if (c.V0 == 0u) {
                                    c.S1 = 16777216u;
                                } else {
                                    c.S1 = 16777216u;
                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                    c.V0 = c.V0 & c.S1;
                                    if (c.V0 == 0u) {
                                        c.S0 = 2148073472u;
                                        c.S0 = c.S0 + 29712u;
                                        // Before that call, a nonzero word at 2148073472+29712 is
                                        // handled first. The routine at the pointer from
                                        // 2147745792−14412 is called with the following word as
                                        // A0, and the word is then cleared.
                                        c.V0 = mem.ReadU32(c.S0);
                                        if (c.V0 != 0u) {
                                            c.A0 = 2148073472u;
                                            c.A0 = mem.ReadU32(c.A0 + 29716u);
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14412u);
                                            c.RA = 2149216848u;
                                            Dispatcher.Call(c, m, c.V0);
                                            mem.WriteU32(c.S0, 0u);
                                        }
                                        // A target's descriptor lies 40 × its +58 value past the
                                        // base pointer read from 2147745792−14328: shifting by 2
                                        // and adding gives 5×, then shifting by 3 gives 40×. The
                                        // descriptor's first word is passed here, and its +4 cap
                                        // and other fields are used further down.
                                        c.V1 = mem.ReadU16(c.S3 + 58u);
                                        c.V0 = c.V1 << 2;
                                        c.V0 = c.V0 + c.V1;
                                        c.V1 = 2147745792u;
                                        c.V1 = mem.ReadU32(c.V1 - 14328u);
                                        c.V0 = c.V0 << 3;
                                        c.V0 = c.V0 + c.V1;
                                        c.A0 = mem.ReadU32(c.V0);
                                        c.A1 = 0u;
                                        c.RA = 2149216896u;
                                        BO3_BottomCornerText(c, m);
                                        c.V0 = mem.ReadU32(c.S3 + 52u);
                                        c.V0 = c.V0 | c.S1;
                                        mem.WriteU32(c.S3 + 52u, c.V0);
                                    }
                                }
                                // The hit byte is cleared here. From now on it carries the effect
                                // value written into each ring member's +73. A hit record with bit
                                // 8 in +60, struck by a source with bit 4 in +60, goes straight to
                                // the removal path.
                                c.V0 = mem.ReadU16(c.S7 - 2u);
                                c.V0 = c.V0 & 8u;
                                if (c.V0 == 0u) {
                                    mem.WriteU8(c.SP + 48, (byte)0);
                                } else {
                                    mem.WriteU8(c.SP + 48, (byte)0);
                                    c.V0 = mem.ReadU16(c.FP + 60u);
                                    c.V0 = c.V0 & 4u;
                                    if (c.V0 != 0u) {
                                        goto l_0x801124b8;
                                    }
                                }
                                // A target whose signed +62 is already zero receives no change and
                                // goes directly to the removal path.
                                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                if (c.V0 != 0u) {
                                    // S5 will hold the amount. It is zero when the source's signed
                                    // +64 is zero.
                                    c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                    if (c.V0 == 0u) {
                                        c.S5 = 0u;
                                    } else {
                                        c.S5 = 0u;
                                        c.V0 = mem.ReadU16(c.FP + 60u);
                                        c.V0 = c.V0 & 128u;
                                        // For sources that have a table entry (bit 128 clear in
                                        // +60), the hit point moves to the midpoint of the two
                                        // positions. The sum is sign-extended from 16 bits, its
                                        // sign bit is added, and the result is halved. So 100 and
                                        // 61 give 80, and −3 and 0 give −1.
                                        if (c.V0 == 0u) {
                                            c.S4 = c.S4 - 16u;
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S4 = c.S4 + 8u;
                                            c.A3 = mem.ReadU16(c.SP + 16);
                                            c.V0 = c.S6 + c.V0;
                                            c.V0 = c.V0 << 16;
                                            c.V1 = (uint)((int)c.V0 >> 16);
                                            c.V0 = c.V0 >> 31;
                                            c.V1 = c.V1 + c.V0;
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S6 = c.V1 >> 1;
                                            c.V0 = c.A3 + c.V0;
                                            c.V0 = c.V0 << 16;
                                            c.V1 = (uint)((int)c.V0 >> 16);
                                            c.V0 = c.V0 >> 31;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 >> 1;
                                            mem.WriteU16(c.SP + 16, (ushort)c.V1);
                                        }
                                        // The node list head lies 52 × the index at
                                        // 2148073472+29688 past 2148007936+28652: the shifts and
                                        // adds make 13× and then 52×. The walk follows each node's
                                        // first word until that word is zero.
                                        c.V0 = 2148073472u;
                                        c.V0 = mem.ReadU32(c.V0 + 29688u);
                                        c.V1 = c.V0 << 1;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 2;
                                        c.V0 = 2148007936u;
                                        c.V0 = c.V0 + 28652u;
                                        c.S0 = c.V1 + c.V0;
                                        if (c.S0 != 0u) {
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V1 = mem.ReadU16(c.S0 + 50u);
                                                c.V0 = 8u;
                                                // The first node whose +50 halfword is 8 is claimed.
                                                // Its +50 becomes 2, and the final loop of this
                                                // method then steps it through its frames.
                                                if (c.V1 != c.V0) {
                                                    c.V0 = 409u;
                                                } else {
                                                    c.V0 = 409u;
                                                    mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                    c.RA = 2149217152u;
                                                    // Four corners are written. x is the hit x plus
                                                    // (Random_bo3 & 7) − 13, a shift of −13..−6; y is
                                                    // the hit y plus 0..7 − 10. The pairs +8/+10,
                                                    // +20/+22, +32/+34 and +44/+46 span x−3 to x+29 and
                                                    // y−3 to y+29, a 32-unit square.
                                                    Random_bo3(c, m);
                                                    c.V0 = c.V0 & 7u;
                                                    c.V0 = c.V0 - 13u;
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V1 = c.V0 - 3u;
                                                    c.V0 = c.V0 + 29u;
                                                    mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                    mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                    c.RA = 2149217192u;
                                                    Random_bo3(c, m);
                                                    c.V0 = c.V0 & 7u;
                                                    c.A3 = mem.ReadU16(c.SP + 16);
                                                    c.V0 = c.V0 - 10u;
                                                    mem.WriteU8(c.S0 + 19u, (byte)0);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V1 = c.V0 - 3u;
                                                    c.V0 = c.V0 + 29u;
                                                    mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                    mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                    mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                    mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                    // +38 becomes one more than the larger of the
                                                    // source's and this record's +36 halfwords. The +19
                                                    // frame byte was set to zero just above.
                                                    c.V1 = mem.ReadU16(c.FP + 36u);
                                                    c.V0 = mem.ReadU16(c.S7 - 26u);
                                                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.V0 = mem.ReadU16(c.FP + 36u);
                                                        c.V0 = c.V0 + 1u;
                                                    } else {
                                                        c.V0 = mem.ReadU16(c.S7 - 26u);
                                                        c.V0 = c.V0 + 1u;
                                                    }
                                                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                    c.V0 = 2u;
                                                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                    // Only one node is claimed per hit. If none has +50
                                                    // equal to 8, nothing is drawn.
                                                    break;
                                                }
                                                c.S0 = mem.ReadU32(c.S0);
                                            } while (c.S0 != 0u);
                                        }
                                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                        if (c.V0 == 0u) {
                                            c.A3 = 32767u;
                                        } else {
                                            c.A3 = 32767u;
                                            // The amount comes from a routine only when the
                                            // target's +62 is not 32767. The routine at the
                                            // pointer read from 2147745792−14296 gets the hit
                                            // record and the source; a source whose +60 equals 4
                                            // then forces the amount to zero.
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            if (c.V0 == c.A3) {
                                                c.S5 = 0u;
                                                goto l_0x801120b4;
                                            }
                                            c.S5 = 0u;
                                            c.A0 = mem.ReadU32(c.SP + 40);
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14296u);
                                            c.A1 = c.FP;
                                            c.RA = 2149217372u;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.S5 = c.V0;
                                            c.V1 = mem.ReadU16(c.FP + 60u);
                                            c.V0 = 4u;
                                            if (c.V1 == c.V0) {
                                                c.S5 = 0u;
                                            }
                                            // When bit 2 of the byte at 2148073472+31087 is set, a
                                            // nonzero amount on a target without bit 67108864 in
                                            // +52 spawns an entity. BO3_AllocEntity gets
                                            // 2148007936−10152 and that value plus 6016.
                                            c.V0 = 2148073472u;
                                            c.V0 = mem.ReadU8(c.V0 + 31087u);
                                            c.V0 = c.V0 & 2u;
                                            if (c.V0 == 0u) {
                                                c.V1 = 67108864u;
                                                goto l_0x801120b4;
                                            }
                                            c.V1 = 67108864u;
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0u) {
                                                c.V0 = c.S5 & 65535u;
                                                goto l_0x801120b4;
                                            }
                                            c.V0 = c.S5 & 65535u;
                                            if (c.V0 == 0u) {
                                                c.V1 = c.S5 & 65535u;
                                                goto checkDamageType;
                                            }
                                            c.V1 = c.S5 & 65535u;
                                            c.A0 = 2148007936u;
                                            c.A0 = c.A0 - 10152u;
                                            c.A1 = c.A0 + 6016u;
                                            c.RA = 2149217464u;
                                            BO3_AllocEntity(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u) {
                                                c.V1 = c.S5 & 65535u;
                                                goto checkDamageType;
                                            }
                                            c.V1 = c.S5 & 65535u;
                                            c.A0 = c.S1;
                                            c.RA = 2149217484u;
                                            // The new entity is passed to DestroyEntity_bo3, then
                                            // filled in: +38 = 4, +40 = 2149187584+31824, +2 and
                                            // +6 = the hit point, and +48 = the amount.
                                            DestroyEntity_bo3(c, m);
                                            c.V0 = 4u;
                                            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                            c.V0 = 2149187584u;
                                            c.V0 = c.V0 + 31824u;
                                            mem.WriteU32(c.S1 + 40u, c.V0);
                                            mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                            c.A3 = mem.ReadU16(c.SP + 16);
                                            mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                            mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                            goto l_0x801120b4;
                                        }
                                        c.S5 = 0u;
                                    }
                                    l_0x801120b4:
                                    c.V1 = c.S5 & 65535u;
                                    checkDamageType:
                                    c.V0 = 49152u;
                                    if (c.V1 == c.V0) {
                                        c.V0 = c.S5 & 32768u;
                                    } else {
                                        c.V0 = c.S5 & 32768u;
                                        if (c.V0 == 0u) {
                                            c.A3 = 9u;
                                        } else {
                                            c.A3 = 9u;
                                            mem.WriteU8(c.SP + 48, (byte)c.A3);
                                            goto l_0x80112220;
                                        }
                                        // If the source's +66 has any bit above 63, the first of
                                        // ten halfword masks at 2149056512+5208 that shares a bit
                                        // with it selects the byte at the same index from
                                        // 2149056512+5228 as the effect value. With no match the
                                        // effect stays 0.
                                        c.S2 = mem.ReadU16(c.FP + 66u);
                                        c.V0 = c.S2 & 65472u;
                                        if (c.V0 == 0u) {
                                            c.S0 = 0u;
                                            goto l_0x80112220;
                                        }
                                        c.S0 = 0u;
                                        c.A0 = 2149056512u;
                                        c.A0 = c.A0 + 5208u;
                                        c.V1 = c.S0 & 65535u;
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.V0 = c.V1 << 1;
                                            c.V0 = c.V0 + c.A0;
                                            c.V0 = mem.ReadU16(c.V0);
                                            c.V0 = c.S2 & c.V0;
                                            if (c.V0 != 0u) {
                                                c.S0 = c.S0 + 1u;
                                                goto l_0x801121c0;
                                            }
                                            c.S0 = c.S0 + 1u;
                                            c.V0 = c.S0 & 65535u;
                                            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                break;
                                            }
                                            c.V1 = c.S0 & 65535u;
                                        }
                                        c.V1 = c.S0 & 65535u;
                                        c.V0 = c.S5 & 65535u;
                                        goto damageKnown;
                                        l_0x801121c0:
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V1;
                                        // V1 still holds the index from before S0 was incremented,
                                        // so mask i and effect byte i stay paired.
                                        c.V1 = mem.ReadU8(c.At + 5228u);
                                        mem.WriteU8(c.SP + 48, (byte)c.V1);
                                        goto l_0x80112220;
                                    }
                                    c.V0 = mem.ReadU8(c.S3 + 72u);
                                    c.S5 = 0u;
                                    c.V0 = c.V0 | 32u;
                                    mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    l_0x80112220:
                                    c.V0 = c.S5 & 65535u;
                                    damageKnown:
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S5 & 32768u;
                                        goto noDamage;
                                    }
                                    // With bit 32768 set, the low 14 bits are added to +62, and
                                    // the sum is capped at the halfword at +4 of the target's
                                    // descriptor (signed compare). For example, +62 = 50 with
                                    // amount 32768+20 gives 70, which is cut to 64 when the cap is
                                    // 64.
                                    c.V0 = c.S5 & 32768u;
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S5 & 16383u;
                                    } else {
                                        c.V0 = c.S5 & 16383u;
                                        c.V1 = mem.ReadU16(c.S3 + 62u);
                                        c.A0 = mem.ReadU16(c.S3 + 58u);
                                        c.V1 = c.V1 + c.V0;
                                        c.V0 = c.A0 << 2;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 3;
                                        mem.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                        c.A0 = 2147745792u;
                                        c.A0 = mem.ReadU32(c.A0 - 14328u);
                                        c.V1 = c.V1 << 16;
                                        c.V0 = c.V0 + c.A0;
                                        c.S2 = mem.ReadU16(c.V0 + 4u);
                                        c.V1 = (uint)((int)c.V1 >> 16);
                                        c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                        if (c.V1 == 0u) {
                                            goto l_0x801123b8;
                                        }
                                        mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                        goto l_0x801123b8;
                                    }
                                    // Otherwise the low 14 bits are subtracted. A target with bit
                                    // 16 in +52 first gets the call at 2147745792−14372: with A0 =
                                    // 1797 when the word at 2147745792−13920 is nonzero, else 1582
                                    // if the source's +106 has bit 128, else 1656.
                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                    c.V0 = c.V0 & 16u;
                                    if (c.V0 == 0u) {
                                        c.S5 = c.S5 & 16383u;
                                    } else {
                                        c.S5 = c.S5 & 16383u;
                                        c.V0 = 2147745792u;
                                        c.V0 = mem.ReadU32(c.V0 - 13920u);
                                        if (c.V0 == 0u) {
                                            c.A0 = 1797u;
                                        } else {
                                            c.A0 = 1797u;
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                                            goto l_0x8011229c;
                                        }
                                        c.V0 = mem.ReadU16(c.FP + 106u);
                                        c.V0 = c.V0 & 128u;
                                        if (c.V0 == 0u) {
                                            c.A0 = 1582u;
                                        } else {
                                            c.A0 = 1582u;
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                                            goto l_0x8011229c;
                                        }
                                        c.V0 = 2147745792u;
                                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                                        c.A0 = 1656u;
                                        l_0x8011229c:
                                        c.RA = 2149217884u;
                                        Dispatcher.Call(c, m, c.V0);
                                    }
                                    // A target +62 of 32766 is left unchanged. Otherwise +72 gains
                                    // 3 when +62 is below twice the amount, 2 when below four
                                    // times, else 1, all as signed compares before the
                                    // subtraction. For example, +62 = 30 with amount 20 gives 3
                                    // and leaves 10; +62 = 100 gives 1 and leaves 80.
                                    c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                    c.V0 = 32766u;
                                    if (c.V1 == c.V0) {
                                        c.A0 = c.S5 & 65535u;
                                    } else {
                                        c.A0 = c.S5 & 65535u;
                                        c.V0 = c.A0 << 1;
                                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                        if (c.V0 != 0u) {
                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                            c.V0 = c.V0 | 3u;
                                        } else {
                                            c.V0 = c.A0 << 2;
                                            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                            if (c.V0 != 0u) {
                                                c.V0 = mem.ReadU8(c.S3 + 72u);
                                                c.V0 = c.V0 | 2u;
                                            } else {
                                                c.V0 = mem.ReadU8(c.S3 + 72u);
                                                c.V0 = c.V0 | 1u;
                                            }
                                        }
                                        mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        c.V0 = mem.ReadU16(c.S3 + 62u);
                                        c.V0 = c.V0 - c.S5;
                                        mem.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                    }
                                    // A source with bit 64 in +66 hitting a target with bit 16 in
                                    // +60 spawns one more entity. It is passed to the routine at
                                    // 2149223920 with A0 = 13.
                                    c.V0 = mem.ReadU16(c.FP + 66u);
                                    c.V0 = c.V0 & 64u;
                                    if (c.V0 != 0u) {
                                        c.V0 = mem.ReadU16(c.S3 + 60u);
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 != 0u) {
                                            c.A0 = 2148007936u;
                                            c.A0 = c.A0 - 22184u;
                                            c.A1 = c.A0 + 6016u;
                                            c.RA = 2149218044u;
                                            BO3_AllocEntity(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u) {
                                                c.A0 = 13u;
                                            } else {
                                                c.A0 = 13u;
                                                c.A1 = mem.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149218068u;
                                                Dispatcher.Call(c, m, 2149223920u);
                                                // The new entity's +48 becomes 1 when the hit
                                                // record's signed +2 is less than the hit x. It is
                                                // placed at the hit point with +36 = 192.
                                                c.V0 = c.S6 << 16;
                                                c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
                                                c.V0 = (uint)((int)c.V0 >> 16);
                                                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V1 == 0u) {
                                                    c.V0 = 1u;
                                                } else {
                                                    c.V0 = 1u;
                                                    mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                }
                                                mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                c.A3 = mem.ReadU16(c.SP + 16);
                                                c.V0 = 192u;
                                                mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                            }
                                        }
                                    }
                                    l_0x801123b8:
                                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                    if ((int)c.V0 <= 0) {
                                        c.S1 = c.S3;
                                    } else {
                                        c.S1 = c.S3;
                                        // Each member's counter at +109 plus the source's +58 gets
                                        // the source's +73 byte, one more for members above the
                                        // target in address. The outer loop walks upward and
                                        // decrements each record when it reaches it, so those
                                        // members can still lose one this pass.
                                        c.A1 = mem.ReadU16(c.FP + 58u);
                                        c.A2 = 4194304u;
                                        c.V1 = c.S1 + c.A1;
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.A0 = mem.ReadU8(c.FP + 73u);
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                            } else {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                c.V0 = c.A0 + 1u;
                                                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                            }
                                            // Unless the hit record's +52 has bit 4194304, +88
                                            // takes the source's +88.
                                            c.V0 = mem.ReadU32(c.S7 - 10u);
                                            c.V0 = c.V0 & c.A2;
                                            if (c.V0 == 0u) {
                                                c.V0 = mem.ReadU16(c.FP + 88u);
                                                mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                            }
                                            // A member whose +106 is zero and whose +52 low four
                                            // bits are clear gets +106 from its +22. After that
                                            // the low four bits of +52 are set and +73 takes the
                                            // effect value.
                                            c.V0 = mem.ReadU16(c.S1 + 106u);
                                            if (c.V0 == 0u) {
                                                c.V0 = mem.ReadU32(c.S1 + 52u);
                                                c.V0 = c.V0 & 15u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = mem.ReadU16(c.S1 + 22u);
                                                    mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                }
                                            }
                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                            c.A3 = mem.ReadU8(c.SP + 48);
                                            c.V0 = c.V0 | 15u;
                                            mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                            mem.WriteU32(c.S1 + 52u, c.V0);
                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                            // A zero link leaves through the normal loop tail.
                                            // Returning to the target advances S7 itself and joins
                                            // the tail after that step, so both exits move S7
                                            // exactly once.
                                            if (c.S1 == 0u) {
                                                goto l_0x80111e80;
                                            }
                                            if (c.S1 == c.S3) {
                                                break;
                                            }
                                            c.V1 = c.S1 + c.A1;
                                        }
                                        c.V1 = c.S1 + c.A1;
                                        c.S7 = c.S7 + 188u;
                                        goto l_0x80111e94;
                                    }
                                }
                                l_0x801124b8:
                                c.A0 = c.S3;
                                c.RA = 2149218308u;
                                BO3_PreventEntityFromRespawning(c, m);
                                c.V0 = mem.ReadU16(c.S3 + 58u);
                                c.A0 = 2147745792u;
                                c.A0 = mem.ReadU32(c.A0 - 14328u);
                                c.V1 = c.V0 << 2;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = c.V1 << 3;
                                // Unless the target's +72 has bit 128, the routine at the pointer
                                // from 2147745792−14264 is called with the descriptor's +24 and
                                // +22 halfwords.
                                c.V0 = mem.ReadU8(c.S3 + 72u);
                                c.V0 = c.V0 & 128u;
                                if (c.V0 != 0u) {
                                    c.S6 = c.V1 + c.A0;
                                } else {
                                    c.S6 = c.V1 + c.A0;
                                    c.A0 = mem.ReadU16(c.S6 + 24u);
                                    c.A1 = mem.ReadU16(c.S6 + 22u);
                                    c.V0 = 2147745792u;
                                    c.V0 = mem.ReadU32(c.V0 - 14264u);
                                    c.RA = 2149218380u;
                                    Dispatcher.Call(c, m, c.V0);
                                    // For targets with bit 4096 in +52, the word at
                                    // 2148073472+31732 is incremented only while it is at most
                                    // 999998 (983040 | 16958), so it stops at 999999. The compare
                                    // is signed.
                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                    c.V0 = c.V0 & 4096u;
                                    if (c.V0 == 0u) {
                                        c.V0 = 983040u;
                                    } else {
                                        c.V0 = 983040u;
                                        c.A0 = 2148073472u;
                                        c.A0 = c.A0 + 31732u;
                                        c.V1 = mem.ReadU32(c.A0);
                                        c.V0 = c.V0 | 16958u;
                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                        if (c.V0 != 0u) {
                                            c.V0 = c.V1 + 1u;
                                        } else {
                                            c.V0 = c.V1 + 1u;
                                            mem.WriteU32(c.A0, c.V0);
                                        }
                                    }
                                }
                                // Bits 1024 and 2048 of +52, shifted down by 10, give 1..3 and
                                // pick a byte from 2149056512+5188. The routine at
                                // 2147745792−14216 turns that byte into a threshold. A spawn
                                // happens only if the low byte of SoTN_main.rand, taken before the
                                // call, is below the threshold (signed compare).
                                c.V0 = mem.ReadU16(c.S3 + 52u);
                                c.S0 = c.V0 & 3072u;
                                if (c.S0 == 0u) {
                                    c.S1 = c.S3;
                                } else {
                                    c.S1 = c.S3;
                                    c.RA = 2149218460u;
                                    SoTN_main.rand(c, m);
                                    c.V1 = c.S0 >> 10;
                                    c.At = 2149056512u;
                                    c.At = c.At + c.V1;
                                    c.A0 = mem.ReadU8(c.At + 5188u);
                                    c.V1 = 2147745792u;
                                    c.V1 = mem.ReadU32(c.V1 - 14216u);
                                    c.S0 = c.V0 & 255u;
                                    c.RA = 2149218496u;
                                    Dispatcher.Call(c, m, c.V1);
                                    c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                    if (c.S0 == 0u) {
                                        c.S1 = c.S3;
                                    } else {
                                        c.S1 = c.S3;
                                        c.A0 = 2148007936u;
                                        c.A0 = c.A0 - 22184u;
                                        c.A1 = c.A0 + 6016u;
                                        c.RA = 2149218524u;
                                        BO3_AllocEntity(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u) {
                                            c.S5 = 0u;
                                        } else {
                                            c.S5 = 0u;
                                            // For hit kind 5, rand & 4095 picks from halfword
                                            // pairs at 2149056512+5304. The walk steps 4 bytes
                                            // while the first halfword is below the roll and takes
                                            // the second halfword of the first pair that reaches
                                            // it. With pairs (1000, a) and (4095, b), a roll of
                                            // 1500 yields b.
                                            c.V1 = mem.ReadU16(c.SP + 24);
                                            c.V0 = 5u;
                                            if (c.V1 == c.V0) {
                                                c.S0 = 2149056512u;
                                                c.S0 = c.S0 + 5304u;
                                                c.RA = 2149218568u;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.V0 & 4095u;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = mem.ReadU16(c.S0);
                                                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                    if (c.V0 == 0u) {
                                                        c.S0 = c.S0 + 2u;
                                                        break;
                                                    }
                                                    c.S0 = c.S0 + 2u;
                                                    c.S0 = c.S0 + 2u;
                                                }
                                            } else {
                                                // Otherwise the routine at 2147745792−14212 gets the
                                                // descriptor. Bit 64 of its result takes the
                                                // descriptor's +26; bit 32 takes +28; any other
                                                // result indexes the halfword table at
                                                // 2149056512+5240.
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14212u);
                                                c.A0 = c.S6;
                                                c.RA = 2149218620u;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V1 = c.V0;
                                                c.V0 = c.V1 & 64u;
                                                if (c.V0 == 0u) {
                                                    c.S2 = c.V1;
                                                } else {
                                                    c.S2 = c.V1;
                                                    c.S2 = mem.ReadU16(c.S6 + 26u);
                                                    c.V0 = 371u;
                                                    c.V1 = c.S2 & 65535u;
                                                    // A +26 value of 371 becomes 362 when the word at
                                                    // 2147745792−16928 is zero. In every other bit-64
                                                    // case, S5 also gets the target's entry from the
                                                    // +4388 table.
                                                    if (c.V1 == c.V0) {
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 16928u);
                                                        if (c.V0 == 0u) {
                                                            c.S2 = 362u;
                                                            goto l_0x80112628;
                                                        }
                                                    }
                                                    c.V0 = mem.ReadU16(c.S3 + 58u);
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V0;
                                                    c.S5 = mem.ReadU16(c.At + 4388u);
                                                    c.V0 = c.S2 & 65535u;
                                                    goto l_0x80112654;
                                                }
                                                c.V0 = c.V1 & 32u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S2 & 65535u;
                                                    goto l_0x80112620;
                                                }
                                                c.V0 = c.S2 & 65535u;
                                                c.S2 = mem.ReadU16(c.S6 + 28u);
                                                c.V0 = c.S2 & 65535u;
                                                goto l_0x80112654;
                                            }
                                            c.S2 = mem.ReadU16(c.S0);
                                            c.V0 = c.S2 & 65535u;
                                            goto l_0x80112654;
                                            l_0x80112620:
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.S2 = mem.ReadU16(c.At + 5240u);
                                            l_0x80112628:
                                            c.V0 = c.S2 & 65535u;
                                            l_0x80112654:
                                            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                            if (c.V0 != 0u) {
                                                c.A0 = 3u;
                                            } else {
                                                c.A0 = 3u;
                                                c.S2 = c.S2 - 128u;
                                                c.A0 = 10u;
                                            }
                                            c.A1 = mem.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 2149218808u;
                                            Dispatcher.Call(c, m, 2149223920u);
                                            c.V1 = 4294705152u;
                                            c.V1 = c.V1 | 32768u;
                                            c.V0 = c.S5 & 65535u;
                                            mem.WriteU32(c.S1 + 148u, c.V0);
                                            mem.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                            mem.WriteU32(c.S1 + 12u, c.V1);
                                        }
                                        c.S1 = c.S3;
                                    }
                                }
                                // Every ring member of a removed target has +52 ORed with 1048576
                                // | 49408, which includes the 256 bit that excludes it from later
                                // passes. It is then ANDed with 3758030848 | 65535, which clears
                                // only bit 536870912.
                                c.A1 = 1048576u;
                                c.A1 = c.A1 | 49408u;
                                c.A0 = 3758030848u;
                                c.A0 = c.A0 | 65535u;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU32(c.S1 + 52u);
                                    c.V1 = mem.ReadU16(c.S1 + 106u);
                                    c.V0 = c.V0 | c.A1;
                                    c.V0 = c.V0 & c.A0;
                                    // Here +106 is filled from +22 whenever it is zero, without
                                    // the +52 check used on the surviving path.
                                    if (c.V1 != 0u) {
                                        mem.WriteU32(c.S1 + 52u, c.V0);
                                    } else {
                                        mem.WriteU32(c.S1 + 52u, c.V0);
                                        c.V0 = mem.ReadU16(c.S1 + 22u);
                                        mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                    }
                                    c.V0 = mem.ReadU32(c.S1 + 52u);
                                    c.A3 = mem.ReadU8(c.SP + 48);
                                    c.V0 = c.V0 | 15u;
                                    mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                    mem.WriteU32(c.S1 + 52u, c.V0);
                                    // The walk ends on a zero link or on reaching the target
                                    // again. Both exits go to the loop tail with S7 advanced once.
                                    c.S1 = mem.ReadU32(c.S1 + 96u);
                                    if (c.S1 == 0u) {
                                        goto l_0x80111e80;
                                    }
                                } while (c.S1 != c.S3);
                                c.S7 = c.S7 + 188u;
                                goto l_0x80111e94;
                                noDamage:
                                c.V1 = mem.ReadU8(c.S3 + 72u);
                                c.V0 = c.V1 & 15u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.V1 | 16u;
                                } else {
                                    c.V0 = c.V1 | 16u;
                                    mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                }
                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                c.V0 = c.V0 & 16u;
                                if (c.V0 == 0u) {
                                    c.S1 = c.S3;
                                } else {
                                    c.S1 = c.S3;
                                    c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                    if (c.V0 != 0u) {
                                        c.V0 = 2147745792u;
                                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                                        c.A0 = 1553u;
                                        c.RA = 2149219020u;
                                        Dispatcher.Call(c, m, c.V0);
                                    }
                                }
                                // This ring walk still sets each member's counter for this source,
                                // so a zero-amount hit blocks repeats the same way.
                                c.A1 = mem.ReadU16(c.FP + 58u);
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                    c.A3 = 32767u;
                                    // When the hit record's own +62, read through S7, is 32767,
                                    // members whose +62 differs are skipped. Their counters are
                                    // left as they were.
                                    if (c.V1 == c.A3) {
                                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
                                        if (c.V0 != c.V1) {
                                            goto nextSegment;
                                        }
                                    }
                                    c.V1 = c.S1 + c.A1;
                                    c.A0 = mem.ReadU8(c.FP + 73u);
                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                    } else {
                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                        c.V0 = c.A0 + 1u;
                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }
                                    nextSegment:
                                    c.S1 = mem.ReadU32(c.S1 + 96u);
                                } while (c.S1 != 0u && c.S1 != c.S3);
                            }
                        }
                    }
                }
            }
        }
        // Loop tail shared by all paths: S7 moves by 188, and the SP+40 cursor is reloaded,
        // advanced and stored for as long as it stays below the end bound.
        l_0x80111e80:
        c.S7 = c.S7 + 188u;
        l_0x80111e94:
        c.A3 = mem.ReadU32(c.SP + 40);
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 16168u;
        c.A3 = c.A3 + 188u;
        c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
            break;
        }
        mem.WriteU32(c.SP + 40, c.A3);
    }
    mem.WriteU32(c.SP + 40, c.A3);
}
// Final pass over the same 52-byte node list as the hit path. Every node whose +50 is not 8
// advances a frame counter kept in its +19 byte.
c.V0 = 2148073472u;
c.V0 = mem.ReadU32(c.V0 + 29688u);
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V0 = 2148007936u;
c.V0 = c.V0 + 28652u;
c.S0 = c.V1 + c.V0;
if (c.S0 == 0u) {
    c.A1 = 8u;
} else {
    c.A1 = 8u;
    do {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 50u);
        if (c.V0 != c.A1) {
            // The counter is staged through the byte at SP+48. Frame k reads bytes at
            // 2149056512+5192+k and +5200+k and writes them, and the same values plus 32, into
            // +12/+13, +24/+25, +36/+37 and +48/+49, four bytes after each corner's coordinates.
            c.A3 = mem.ReadU8(c.S0 + 19u);
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            c.A0 = mem.ReadU8(c.SP + 48);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 5192u);
            c.V1 = c.V0 + 32u;
            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
            mem.WriteU8(c.S0 + 48u, (byte)c.V1);
            mem.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 5200u);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.SP + 48, (byte)c.A3);
            c.V1 = c.V0 + 32u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            mem.WriteU8(c.S0 + 49u, (byte)c.V1);
            mem.WriteU8(c.S0 + 37u, (byte)c.V1);
            c.V0 = mem.ReadU8(c.SP + 48);
            // Once the counter reaches 7 the node's +50 goes back to 8, freeing it for the next
            // claim. A node claimed at frame 0 therefore shows frames 0 through 6.
            c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
            } else {
                c.A3 = mem.ReadU8(c.SP + 48);
                mem.WriteU8(c.S0 + 19u, (byte)c.A3);
            }
        }
        // The walk follows each node's first word and stops at zero, the same link the hit path
        // uses.
        c.S0 = mem.ReadU32(c.S0);
    } while (c.S0 != 0u);
}
// The saved registers are restored from the slots they were written to, and the 96-byte frame is
// released.
c.RA = mem.ReadU32(c.SP + 92u);
c.FP = mem.ReadU32(c.SP + 88u);
c.S7 = mem.ReadU32(c.SP + 84u);
c.S6 = mem.ReadU32(c.SP + 80u);
c.S5 = mem.ReadU32(c.SP + 76u);
c.S4 = mem.ReadU32(c.SP + 72u);
c.S3 = mem.ReadU32(c.SP + 68u);
c.S2 = mem.ReadU32(c.SP + 64u);
c.S1 = mem.ReadU32(c.SP + 60u);
c.S0 = mem.ReadU32(c.SP + 56u);
c.SP = c.SP + 96u;
    }
}
