/*
 * Runs one pass of overlap tests between two fixed arrays of 0xBC-byte records and applies what
 * they find. A first loop scans the 48 records at 0x800733D8 and writes a flag word per record at
 * 0x1F800000 and a 16-byte box (x, width, y, height) per record at 0x1F8000C0. A second loop walks
 * the 128 records at 0x800762D8: it ticks each record's 11 countdown bytes and tests its box
 * against those tables. On a hit it adds to or subtracts from a halfword at +0x3E of the record
 * (or of the record its +0x5C points to), may spawn new records, and marks the records linked
 * through +0x60. A last loop steps every claimed node of a linked list; the first loop must run
 * before the second because the second reads only the tables it builds.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        /// <summary>
        /// Works only through the register file in c and memory, with no return value. It saves
        /// S0–S7, FP and RA on a 0x60-byte frame and restores them before returning, so callers see
        /// those registers unchanged. Other registers such as A0–A3, V0, V1 and At are left holding
        /// whatever the last step put there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_top_Impl(CpuContext c, IMemory m)
        {
            // The cast means this method only works with a PSMemory; any other IMemory
            // implementation makes it throw InvalidCastException before anything else runs.
            PSMemory memory = (PSMemory)m;
            // Frame layout used throughout: +0x10 holds the current y as a halfword, +0x18 is a
            // scratch halfword (box-test sums, later the attacker's 7-bit value), +0x20 holds
            // width minus one, +0x28 holds the current record base, +0x30 is the result byte, and
            // +0x38 to +0x5C hold the saved registers.
            c.SP -= 0x60;
            // A2 walks the flag-word table, one 32-bit word per record, starting at entry 0.
            c.A2 = 0x1F800000;
            // S4 is saved before anything else because the next line starts using it as the
            // box-table cursor.
            memory.WriteU32(c.SP + 0x48, c.S4);
            // S4 walks the box table at 0x1F8000C0, 16 bytes per record; it starts where the 48
            // flag words end, since 48 × 4 = 0xC0 bytes.
            c.S4 = 0x1F800000;
            c.S4 |= 0xC0;
            // A3 is the base of the first array; its running value lives in stack slot +0x28
            // because A3 is also used as scratch later.
            c.A3 = 0x80070000;
            c.A3 += 0x33D8;
            c.V0 = 0x1;
            // Saves the registers this method overwrites; the epilogue reloads them from the same
            // slots, so the order here does not matter but the offsets must match.
            memory.WriteU32(c.SP + 0x5C, c.RA);
            memory.WriteU32(c.SP + 0x58, c.FP);
            memory.WriteU32(c.SP + 0x54, c.S7);
            memory.WriteU32(c.SP + 0x50, c.S6);
            memory.WriteU32(c.SP + 0x4C, c.S5);
            memory.WriteU32(c.SP + 0x44, c.S3);
            memory.WriteU32(c.SP + 0x40, c.S2);
            memory.WriteU32(c.SP + 0x3C, c.S1);
            memory.WriteU32(c.SP + 0x38, c.S0);
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 0x28, c.A3);
            }
            else
            {
                memory.WriteU32(c.SP + 0x28, c.A3);
                // A1 points 0x47 bytes into the record, so the reads below use negative offsets:
                // A1-0xB is +0x3C, A1-0x45 is +0x2, A1-0x37 is +0x10, A1-0x33 is +0x14, A1-0x41 is
                // +0x6, A1-0x35 is +0x12, A1-1 is +0x46 and A1 itself is +0x47.
                c.A1 = c.A3 + 0x47;
                while (true)
                {
                    // Interrupts.Poll is called once at the top of every loop iteration in this
                    // method, with the same c and m as the method.
                    Interrupts.Poll(c, m);
                    // The +0x3C halfword is stored as this record's flag word whether it is zero
                    // or not. A zero word means no box is built, and every later test skips the
                    // entry because it ANDs the word with a nonzero mask.
                    c.V0 = memory.ReadU16(c.A1 - 0xB);
                    if (c.V0 == 0)
                    {
                        memory.WriteU32(c.A2, c.V0);
                    }
                    else
                    {
                        memory.WriteU32(c.A2, c.V0);
                        // A record whose flag word has bit 0x80 keeps that nonzero word but gets
                        // no box. The second loop treats such an entry as hitting at once, without
                        // any box test.
                        c.V0 &= 0x80;
                        if (c.V0 == 0)
                        {
                            // The sign-extended x from +0x2 is written first and then overwritten
                            // by the adjusted x below, so only the adjusted value remains in the
                            // table.
                            c.V1 = (uint)(short)memory.ReadU16(c.A1 - 0x45);
                            memory.WriteU32(c.S4, c.V1);
                            c.V0 = memory.ReadU16(c.A1 - 0x33);
                            // The +0x14 halfword picks the sign of the +0x10 offset: nonzero
                            // subtracts it, zero adds it. Example: x 100 and offset 8 give 92 when
                            // +0x14 is set and 108 when it is clear.
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(short)memory.ReadU16(c.A1 - 0x37);
                                c.V0 = c.V1 - c.V0;
                            }
                            else
                            {
                                c.V0 = (uint)(short)memory.ReadU16(c.A1 - 0x37);
                                c.V0 = c.V0 + c.V1;
                            }
                            memory.WriteU32(c.S4, c.V0);
                            // y is +0x6 plus +0x12, both sign-extended; it goes only into the box,
                            // not back into the record.
                            c.A0 = (uint)(short)memory.ReadU16(c.A1 - 0x41);
                            c.V1 = (uint)(short)memory.ReadU16(c.A1 - 0x35);
                            c.V0 = memory.ReadU32(c.S4);
                            // Adding 0x20 and comparing unsigned against 0x141 checks both ends of
                            // the range in one test. x from -0x20 to 0x120 passes: -0x20 gives 0
                            // and 0x120 gives 0x140, while -0x21 wraps to 0xFFFFFFFF and fails.
                            c.V0 += 0x20;
                            c.V0 = (c.V0 < 0x141) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.S3 = c.A0 + c.V1;
                            }
                            else
                            {
                                c.S3 = c.A0 + c.V1;
                                // The same one-compare range test for y: -0x20 through 0x100
                                // passes, anything else leaves the record without a box.
                                c.V0 = c.S3 + 0x20;
                                c.V0 = (c.V0 < 0x121) ? 1u : 0u;
                                if (c.V0 != 0)
                                {
                                    // Both size bytes at +0x46 and +0x47 must be nonzero; a record
                                    // with either size zero gets no box even when it is in range.
                                    c.V1 = memory.ReadU8(c.A1 - 0x1);
                                    if (c.V1 != 0)
                                    {
                                        c.V0 = memory.ReadU8(c.A1);
                                        if (c.V0 != 0) goto store_hitbox;
                                    }
                                }
                            }
                            // An out-of-range or zero-size record gets its flag word cleared. The
                            // second loop then skips this entry, even though its box slot still
                            // holds whatever was written there before.
                            memory.WriteU32(c.A2, 0);
                            goto skip_hitbox;
                        // Box layout: +0 adjusted x, +4 the width byte from +0x46, +8 y, +0xC the
                        // height byte from +0x47, each as a 32-bit word. S4 ends 0x10 past the box
                        // start, so skip_hitbox is bypassed to avoid advancing it twice.
                        store_hitbox:
                            c.S4 = c.S4 + 4;
                            memory.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4;
                            memory.WriteU32(c.S4, c.S3);
                            // The height byte is read again rather than reusing V0, because V0 was
                            // overwritten by the range tests above.
                            c.V0 = memory.ReadU8(c.A1);
                            c.S4 = c.S4 + 4;
                            memory.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4;
                            goto next_hitbox;
                        }
                    }
                // Keeps S4 in step with A2 when no box is written, so box i always sits at
                // 0x1F8000C0 + 0x10·i and flag word i at 0x1F800000 + 4·i.
                skip_hitbox:
                    c.S4 += 0x10;
                next_hitbox:
                    c.A2 += 0x4;
                    // All three cursors advance together: the flag pointer by 4, the field pointer
                    // by one record, and the base (through its stack slot) by one record.
                    c.A1 += 0xBC;
                    // The base is reloaded from the stack because A3 is not kept in a register
                    // across the loop.
                    c.A3 = memory.ReadU32(c.SP + 0x28);
                    c.V0 = 0x80070000;
                    c.V0 += 0x5718;
                    c.A3 += 0xBC;
                    // The loop stops once the next base reaches 0x80075718. (0x80075718 −
                    // 0x800733D8) / 0xBC = 48 records, indices 0–47, which exactly fills the
                    // 0xC0-byte flag table.
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    memory.WriteU32(c.SP + 0x28, c.A3);
                }
                memory.WriteU32(c.SP + 0x28, c.A3);
            }
            // Second array: 128 records of 0xBC bytes from 0x800762D8 up to 0x8007C0D8, the limit
            // tested at advance_entity. Its base is again kept in stack slot +0x28.
            c.A3 = 0x80070000;
            c.A3 += 0x62D8;
            c.V0 = 0x1;
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 0x28, c.A3);
            }
            else
            {
                memory.WriteU32(c.SP + 0x28, c.A3);
                // S7 is base+0x3E for the whole of a record's handling. Offsets map as: S7-0x2 →
                // +0x3C, S7-0xA → +0x34, S7-0x3C → +0x2, S7-0x38 → +0x6, S7-0x2E → +0x10, S7-0x2C
                // → +0x12, S7-0x2A → +0x14, S7-0x1A → +0x24, S7+2 → +0x40, S7+4 → +0x42, S7+6 →
                // +0x44, S7+8/9 → +0x46/+0x47, S7+0xA → +0x48, S7+0x1E → +0x5C.
                c.S7 = c.A3 + 0x3E;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // S5 keeps this record's +0x3C halfword for the tests below. Bits 0x3E select
                    // which bits of an attacker's flag word count, bit 0x1 allows the test against
                    // entry 0, and bit 0x8 picks marker 3 instead of 1. Bit 0x20 gates one spawn.
                    // S5 is reused for the amount once resolve_hit runs.
                    c.S5 = memory.ReadU16(c.S7 - 0x2);
                    if (c.S5 != 0)
                    {
                        // A record is skipped entirely this pass, including its countdown ticks,
                        // if its +0x3C is zero, either size byte is zero, or its +0x34 has bit
                        // 0x100.
                        c.V0 = memory.ReadU8(c.S7 + 0x8);
                        if (c.V0 != 0)
                        {
                            c.V0 = memory.ReadU8(c.S7 + 0x9);
                            if (c.V0 != 0)
                            {
                                // Bit 0x100 of +0x34 is tested before the countdowns, so a record
                                // with it set keeps its countdown values frozen.
                                c.V0 = memory.ReadU32(c.S7 - 0xA);
                                c.V0 &= 0x100;
                                if (c.V0 != 0)
                                {
                                    c.S0 = 0;
                                }
                                else
                                {
                                    c.S0 = 0;
                                    // Ticks the 11 countdown bytes at +0x6D…+0x77 down by one
                                    // each, leaving zeros at zero. A slot index comes from an
                                    // attacker's +0x3A; while the slot is nonzero, that attacker
                                    // cannot hit this record.
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        // The base is reread from +0x28 on each pass because A3
                                        // serves only as scratch.
                                        c.A3 = memory.ReadU32(c.SP + 0x28);
                                        c.V0 = c.S0 & 0xFFFF;
                                        c.V1 = c.A3 + c.V0;
                                        // The slot index is masked to 16 bits and added to the
                                        // base, so slot i lives at base + 0x6D + i.
                                        c.V0 = memory.ReadU8(c.V1 + 0x6D);
                                        if (c.V0 == 0)
                                        {
                                            c.S0++;
                                        }
                                        else
                                        {
                                            c.S0++;
                                            c.V0 = memory.ReadU8(c.V1 + 0x6D);
                                            c.V0--;
                                            memory.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                        }
                                        c.V0 = c.S0 & 0xFFFF;
                                        // The loop runs for i = 0 through 10 and stops when i
                                        // reaches 0xB, so it visits exactly 11 slots.
                                        c.V0 = (c.V0 < 0xB) ? 1u : 0u;
                                    } while (c.V0 != 0);
                                    // This is the same facing-dependent x adjustment as in the
                                    // first loop, but it uses unsigned 16-bit reads. The masks
                                    // below handle wraparound.
                                    c.V0 = memory.ReadU16(c.S7 - 0x2A);
                                    c.S6 = memory.ReadU16(c.S7 - 0x3C);
                                    // With +0x14 zero the code jumps forward to add the offset;
                                    // with it set, it subtracts and jumps to store_enemy_x.
                                    if (c.V0 == 0) goto add_hitbox_offset;
                                    c.V0 = memory.ReadU16(c.S7 - 0x2E);
                                    c.V0 = c.S6 - c.V0;
                                    goto store_enemy_x;
                                // Reached from the attacker scan when the attacker's flag word has
                                // bit 0x80, so no box test is made. The result byte becomes 0xFF,
                                // and the attacker's +0x6A low seven bits go into this record's
                                // +0x44.
                                record_hit_kind:
                                    Interrupts.Poll(c, m);
                                    c.V0 = memory.ReadU16(c.FP + 0x6A);
                                    // The result byte is stored from A3, which the jumping branch
                                    // set to 0xFF just before.
                                    memory.WriteU8(c.SP + 0x30, (byte)c.A3);
                                    c.V0 &= 0x7F;
                                    memory.WriteU16(c.S7 + 0x6, (ushort)c.V0);
                                    goto check_player_hit;
                                // Path for +0x14 equal to zero: x = +0x2 plus +0x10.
                                add_hitbox_offset:
                                    c.V0 = memory.ReadU16(c.S7 - 0x2E);
                                    c.V0 = c.S6 + c.V0;
                                // S6 now holds this record's x for the rest of its handling, until
                                // entity_killed reuses S6 for a table pointer.
                                store_enemy_x:
                                    c.S6 = c.V0;
                                    // x range test on 16 bits: (x + 0x1F) & 0xFFFF < 0x13F accepts
                                    // -0x1F through 0x11F. A record outside that range is skipped
                                    // without any hit test.
                                    c.V0 = c.S6 + 0x1F;
                                    c.V0 &= 0xFFFF;
                                    // y = +0x6 + +0x12, computed in unsigned 32 bits and kept as a
                                    // halfword.
                                    c.A0 = memory.ReadU16(c.S7 - 0x38);
                                    c.V1 = memory.ReadU16(c.S7 - 0x2C);
                                    c.V0 = (c.V0 < 0x13F) ? 1u : 0u;
                                    // The sum is stored at stack +0x10 as a halfword in both
                                    // branches, because the midpoint code, entry-0 test and spawns
                                    // all read it from there.
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0)
                                    {
                                        // x out of range: only the y halfword is stored, and the
                                        // record goes straight to next_entity.
                                        memory.WriteU16(c.SP + 0x10, (ushort)c.A0);
                                        goto next_entity;
                                    }
                                    memory.WriteU16(c.SP + 0x10, (ushort)c.A0);
                                    // The y range test accepts -0x1F through 0xFF, because (y +
                                    // 0x1F) & 0xFFFF must be below 0x11F.
                                    c.V0 = c.A0 + 0x1F;
                                    c.V0 &= 0xFFFF;
                                    c.V0 = (c.V0 < 0x11F) ? 1u : 0u;
                                    if (c.V0 == 0)
                                    {
                                        // S2 = S5 & 0x3E is the mask checked against each
                                        // attacker's flag word. Zero means no box attacker is
                                        // tried and only entry 0 (via bit 0x1) can hit.
                                        c.S2 = c.S5 & 0x3E;
                                        goto next_entity;
                                    }
                                    c.S2 = c.S5 & 0x3E;
                                    // The result byte starts at zero. Any nonzero value later
                                    // means a hit was found; it is also copied into +0x49 of
                                    // marked records.
                                    memory.WriteU8(c.SP + 0x30, 0);
                                    c.V0 = memory.ReadU8(c.S7 + 0x9);
                                    c.V1 = memory.ReadU8(c.S7 + 0x8);
                                    // Size minus one: S3 is height−1 and stack +0x20 holds
                                    // width−1. Because of the −1, two boxes whose edges just touch
                                    // count as apart. The overlap rule becomes |d| < sum of the
                                    // sizes.
                                    c.S3 = c.V0 - 1;
                                    c.V1--;
                                    // When S2 is zero the attacker scan is not entered, but
                                    // width−1 is still stored because check_player_hit reads it.
                                    if (c.S2 == 0)
                                    {
                                        memory.WriteU32(c.SP + 0x20, c.V1);
                                    }
                                    else
                                    {
                                        memory.WriteU32(c.SP + 0x20, c.V1);
                                        // The attacker scan starts at entry 1: flag word
                                        // 0x1F800004, box 0x1F8000D0 and record 0x80073494 (=
                                        // 0x800733D8 + 0xBC). Entry 0 is tested only at
                                        // check_player_hit.
                                        c.A2 = 0x1F800000;
                                        c.A2 |= 0x4;
                                        c.S4 = 0x1F800000;
                                        c.FP = 0x80070000;
                                        c.FP += 0x3494;
                                        c.V0 = 0x1;
                                        if (c.V0 == 0)
                                        {
                                            c.S4 |= 0xD0;
                                        }
                                        else
                                        {
                                            c.S4 |= 0xD0;
                                            // S1 is the attacker's base + 0x48, so S1-0xE is
                                            // +0x3A, S1-0x14 is +0x34, S1+0x22 is +0x6A and
                                            // S1+0x70 is +0xB8; S1 itself is the attacker's +0x48
                                            // marker byte.
                                            c.S1 = c.FP + 0x48;
                                            while (true)
                                            {
                                                Interrupts.Poll(c, m);
                                                // V1 keeps the attacker's flag word for the bit-0x80
                                                // test further down.
                                                c.V1 = memory.ReadU32(c.A2);
                                                c.V0 = c.S2 & 0xFFFF;
                                                // An attacker counts only if its flag word shares a
                                                // bit with S2; an entry cleared in the first loop
                                                // never matches.
                                                c.V0 &= c.V1;
                                                if (c.V0 != 0)
                                                {
                                                    // The countdown slot is chosen by the attacker's
                                                    // +0x3A. While that slot is nonzero in this record,
                                                    // the attacker is passed over.
                                                    c.V0 = memory.ReadU16(c.S1 - 0xE);
                                                    c.A3 = memory.ReadU32(c.SP + 0x28);
                                                    c.V0 = c.A3 + c.V0;
                                                    // The base is taken from stack +0x28, so the slot
                                                    // belongs to the record being tested, not to the
                                                    // attacker.
                                                    c.V0 = memory.ReadU8(c.V0 + 0x6D);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.V1 & 0x80;
                                                    }
                                                    else
                                                    {
                                                        // Flag bit 0x80 means the entry has no box, so it
                                                        // hits at once via record_hit_kind with A3 = 0xFF as
                                                        // the result byte.
                                                        c.V0 = c.V1 & 0x80;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.A3 = 0xFF;
                                                            goto record_hit_kind;
                                                        }
                                                        c.A3 = 0xFF;
                                                        // Interval test on x. With V1 = (width−1) + attacker
                                                        // width and dx = attacker x − x, the two overlap
                                                        // when dx + V1, as an unsigned halfword, is at most
                                                        // 2·V1. Example: sizes 8 and 6 give V1 = 13 and a
                                                        // bound of 26. dx = 10 gives 23 (overlap), dx = 14
                                                        // gives 27 (apart), and dx = −14 wraps to 0xFFFF
                                                        // (apart).
                                                        c.V0 = memory.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = memory.ReadU32(c.S4);
                                                        c.A3 = memory.ReadU32(c.SP + 0x20);
                                                        c.V1 = c.A3 + c.V1;
                                                        // Box x is read as a halfword, so only the low 16
                                                        // bits of the 32-bit table word take part.
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        // The store and reload through the stack halfword
                                                        // truncate the sum to 16 bits; that is what lets
                                                        // negative sums wrap above the bound.
                                                        memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                        c.V0 = memory.ReadU16(c.SP + 0x18);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            // x missed: S4 now sits at box+8, so the +8 further
                                                            // down completes the 16-byte step to the next box.
                                                            c.S4 = c.S4 + 4;
                                                        }
                                                        else
                                                        {
                                                            c.S4 = c.S4 + 4;
                                                            // The same interval test on y, using height−1 (S3),
                                                            // the attacker's height and the y halfword at stack
                                                            // +0x10.
                                                            c.V0 = memory.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4;
                                                            c.V1 = memory.ReadU32(c.S4);
                                                            c.A3 = memory.ReadU16(c.SP + 0x10);
                                                            // V1 is the sum of height−1 and the attacker's
                                                            // height; doubled below, it becomes the upper bound.
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                            c.V0 = memory.ReadU16(c.SP + 0x18);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                            if (c.V0 != 0)
                                                            {
                                                                // y missed: after this add S4 is at box+0x10, the
                                                                // next box, so only the flag pointer still has to
                                                                // advance.
                                                                c.S4 = c.S4 + 4;
                                                            }
                                                            else
                                                            {
                                                                // Both intervals overlap. S4 now points at the next
                                                                // box, and the midpoint code after resolve_hit
                                                                // rewinds it by 0x10 to reach this one.
                                                                c.S4 = c.S4 + 4;
                                                                // A0 takes the attacker's +0x6A; its low seven bits
                                                                // are the value written to this record's +0x44.
                                                                c.A0 = memory.ReadU16(c.S1 + 0x22);
                                                                // When both this record and the attacker have bit
                                                                // 0x100000 in +0x34, the hit is recorded without
                                                                // setting the attacker's marker byte or its +0xB8
                                                                // pointer, and without any call.
                                                                c.V0 = memory.ReadU32(c.S1 - 0x14);
                                                                c.V1 = memory.ReadU32(c.S7 - 0xA);
                                                                c.V0 &= c.V1;
                                                                c.V1 = 0x100000;
                                                                c.V0 &= c.V1;
                                                                if (c.V0 != 0)
                                                                {
                                                                    c.S0 = c.A0 & 0x7F;
                                                                }
                                                                else
                                                                {
                                                                    c.S0 = c.A0 & 0x7F;
                                                                    c.A3 = memory.ReadU32(c.SP + 0x28);
                                                                    // The attacker's +0xB8 gets this record's base, and
                                                                    // its +0x48 marker byte gets 3 if S5 bit 0x8 is set,
                                                                    // else 1.
                                                                    c.V0 = c.S5 & 0x8;
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        memory.WriteU32(c.S1 + 0x70, c.A3);
                                                                    }
                                                                    else
                                                                    {
                                                                        memory.WriteU32(c.S1 + 0x70, c.A3);
                                                                        c.A3 = 0x3;
                                                                        memory.WriteU8(c.S1, (byte)c.A3);
                                                                        goto hit_type_set;
                                                                    }
                                                                    c.V0 = 0x1;
                                                                    memory.WriteU8(c.S1, (byte)c.V0);
                                                                // Value 3 with this record's +0x34 bit 0x8000, or
                                                                // value 4 with bit 0x4000, calls the function
                                                                // pointer stored at 0x8003C7DC with A0 = 0x611. It
                                                                // then overwrites the attacker's marker byte with 2.
                                                                hit_type_set:
                                                                    c.V0 = c.S0 & 0xFFFF;
                                                                    c.A3 = 0x3;
                                                                    // Any value other than 3 skips the bit-0x8000 test
                                                                    // and goes on to the value-4 check with V1 holding
                                                                    // the value.
                                                                    if (c.V0 != c.A3)
                                                                    {
                                                                        c.V1 = c.S0 & 0xFFFF;
                                                                    }
                                                                    else
                                                                    {
                                                                        c.V1 = c.S0 & 0xFFFF;
                                                                        c.V0 = memory.ReadU32(c.S7 - 0xA);
                                                                        c.V0 &= 0x8000;
                                                                        if (c.V0 == 0)
                                                                        {
                                                                            c.V0 = 0x4;
                                                                            // V0 = 4 is loaded before the jump because
                                                                            // check_hit_kind_4 compares V1 against V0.
                                                                            goto check_hit_kind_4;
                                                                        }
                                                                        c.V0 = 0x4;
                                                                        c.V0 = 0x80040000;
                                                                        c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                                        c.A0 = 0x611;
                                                                        // RA is loaded with a fixed constant before each
                                                                        // call in this method; the callee receives it
                                                                        // through the shared CpuContext.
                                                                        c.RA = 2149244448;
                                                                        // Dispatcher.Call goes to whatever address V0 holds,
                                                                        // read from memory just above; A0 carries the 0x611
                                                                        // argument.
                                                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 0x2;
                                                                        memory.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = c.S0 & 0xFFFF;
                                                                    }
                                                                    c.V0 = 0x4;
                                                                check_hit_kind_4:
                                                                    if (c.V1 != c.V0)
                                                                    {
                                                                        c.A3 = 0xFF;
                                                                        goto store_hit_result;
                                                                    }
                                                                    c.A3 = 0xFF;
                                                                    // Value 4 calls only when this record's +0x34 has
                                                                    // bit 0x4000; otherwise it falls to store_hit_result
                                                                    // unchanged.
                                                                    c.V0 = memory.ReadU32(c.S7 - 0xA);
                                                                    c.V0 &= 0x4000;
                                                                    if (c.V0 == 0) goto store_hit_result;
                                                                    c.V0 = 0x80040000;
                                                                    c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                                    c.A0 = 0x611;
                                                                    c.RA = 2149244512;
                                                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 0x2;
                                                                    memory.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = 0xFF;
                                                            // The attacker's 7-bit value goes to +0x44 and the
                                                            // result byte becomes 0xFF. The scan ends at the
                                                            // first attacker that hits, so later entries are not
                                                            // tested for this record.
                                                            store_hit_result:
                                                                memory.WriteU16(c.S7 + 0x6, (ushort)c.S0);
                                                                memory.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                                goto check_player_hit;
                                                            }
                                                            // After a y miss, S4 already points at the next box,
                                                            // so only the flag pointer moves here.
                                                            c.A2 = c.A2 + 4;
                                                            goto next_attack;
                                                        }
                                                        c.A2 = c.A2 + 4;
                                                        // After an x miss, S4 is at box+8, so it needs this
                                                        // +8 to reach the next box.
                                                        c.S4 += 0x8;
                                                        goto next_attack;
                                                    }
                                                }
                                                c.A2 = c.A2 + 4;
                                                c.S4 += 0x10;
                                            // The end test uses the attacker record base against
                                            // the same 0x80075718 limit as the first loop, so
                                            // entries 1–47 are visited.
                                            next_attack:
                                                c.FP = c.FP + 0xBC;
                                                c.V0 = 0x80070000;
                                                c.V0 = c.V0 + 0x5718;
                                                c.V0 = (c.FP < c.V0) ? 1u : 0u;
                                                if (c.V0 == 0) break;
                                                // S1 tracks FP at +0x48, so both advance by one
                                                // record.
                                                c.S1 = c.S1 + 0xBC;
                                            }
                                            c.S1 = c.S1 + 0xBC;
                                        }
                                    }
                                // Entry 0 is tested only if S5 bit 0x1 is set. If an attacker has
                                // already set the result byte, the code goes straight to
                                // resolve_hit without testing entry 0.
                                check_player_hit:
                                    c.V0 = c.S5 & 0x1;
                                    if (c.V0 != 0)
                                    {
                                        // A nonzero result byte here means the attacker scan
                                        // already hit; FP still points at that attacker.
                                        c.V0 = memory.ReadU8(c.SP + 0x30);
                                        if (c.V0 != 0)
                                        {
                                            c.A2 = 0x1F800000;
                                            goto resolve_hit;
                                        }
                                        c.A2 = 0x1F800000;
                                        // FP becomes entry 0's record, so everything after
                                        // resolve_hit reads entry 0's fields as the attacker's.
                                        c.FP = 0x80070000;
                                        c.FP += 0x33D8;
                                        c.V0 = 0x80070000;
                                        // 0x80073412 is entry 0's +0x3A, the countdown slot
                                        // checked against this record just as for other attackers.
                                        c.V0 = memory.ReadU16(c.V0 + 0x3412);
                                        c.A3 = memory.ReadU32(c.SP + 0x28);
                                        c.S4 = 0x1F800000;
                                        c.V0 = c.A3 + c.V0;
                                        // A nonzero slot blocks entry 0, and the record then ends
                                        // with a zero result byte.
                                        c.V0 = memory.ReadU8(c.V0 + 0x6D);
                                        if (c.V0 != 0)
                                        {
                                            c.S4 |= 0xC0;
                                        }
                                        else
                                        {
                                            c.S4 |= 0xC0;
                                            // Entry 0 also needs flag bit 0x1 and must pass the
                                            // same two interval tests against box 0 at 0x1F8000C0:
                                            // x at +0xC0, width +0xC4, y +0xC8, height +0xCC.
                                            c.V0 = memory.ReadU32(c.A2);
                                            c.V0 &= 0x1;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = memory.ReadU16(c.S4);
                                                c.S4 = 0x1F800000;
                                                c.V1 = 0x1F800000;
                                                // Box 0's width word, read directly since S4 was
                                                // reset to the table base.
                                                c.V1 = memory.ReadU32(c.V1 + 0xC4);
                                                c.A3 = memory.ReadU32(c.SP + 0x20);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                c.V0 = memory.ReadU16(c.SP + 0x18);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                if (c.V0 != 0)
                                                {
                                                    c.S4 |= 0xC8;
                                                }
                                                else
                                                {
                                                    c.S4 |= 0xC8;
                                                    c.V0 = memory.ReadU16(c.S4);
                                                    c.S4 = 0x1F800000;
                                                    c.V1 = 0x1F800000;
                                                    // Box 0's height word, paired with height−1 in S3.
                                                    c.V1 = memory.ReadU32(c.V1 + 0xCC);
                                                    c.A3 = memory.ReadU16(c.SP + 0x10);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                                    c.V0 = memory.ReadU16(c.SP + 0x18);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S4 |= 0xD0;
                                                    }
                                                    else
                                                    {
                                                        c.S4 |= 0xD0;
                                                        // Entry 0's fields are written only when this
                                                        // record's +0x40 is nonzero and greater, in a signed
                                                        // compare, than entry 0's +0x3E. Then entry 0's
                                                        // +0xB8, +0x48 marker, +0x44 and +0x3E are written,
                                                        // and +0x44 and +0x3E take this record's +0x42 and
                                                        // +0x40.
                                                        c.V1 = (uint)(short)memory.ReadU16(c.S7 + 0x2);
                                                        if (c.V1 != 0)
                                                        {
                                                            c.V0 = 0x80070000;
                                                            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x3416);
                                                            // The signed compare means a negative +0x3E at entry
                                                            // 0 is always exceeded by any positive +0x40.
                                                            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = c.S5 & 0x8;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = c.S5 & 0x8;
                                                                c.A3 = memory.ReadU32(c.SP + 0x28);
                                                                c.At = 0x80070000;
                                                                // 0x80073490 is entry 0's +0xB8; it gets this
                                                                // record's base.
                                                                memory.WriteU32(c.At + 0x3490, c.A3);
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.A3 = 0x3;
                                                                }
                                                                else
                                                                {
                                                                    c.A3 = 0x3;
                                                                    c.At = 0x80070000;
                                                                    memory.WriteU8(c.At + 0x3420, (byte)c.A3);
                                                                    goto player_hit_type_set;
                                                                }
                                                                c.V0 = 0x1;
                                                                c.At = 0x80070000;
                                                                memory.WriteU8(c.At + 0x3420, (byte)c.V0);
                                                            player_hit_type_set:
                                                                c.V0 = memory.ReadU16(c.S7 + 0x4);
                                                                // FP+0x44 and FP+0x3E are entry 0's fields, since FP
                                                                // was set to its record above.
                                                                memory.WriteU16(c.FP + 0x44, (ushort)c.V0);
                                                                c.V0 = memory.ReadU16(c.S7 + 0x2);
                                                                memory.WriteU16(c.FP + 0x3E, (ushort)c.V0);
                                                            }
                                                        }
                                                        // On any overlap with entry 0, the result byte
                                                        // becomes 0xFF, this record's +0x48 byte is set to
                                                        // 0x80, and +0x44 takes entry 0's +0x6A low seven
                                                        // bits.
                                                        c.A3 = 0xFF;
                                                        memory.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                        c.V1 = memory.ReadU16(c.FP + 0x6A);
                                                        c.V0 = 0x80;
                                                        // Writing 0x80 replaces the whole +0x48 byte,
                                                        // clearing any bits set by earlier passes.
                                                        memory.WriteU8(c.S7 + 0xA, (byte)c.V0);
                                                        c.V1 &= 0x7F;
                                                        memory.WriteU16(c.S7 + 0x6, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    c.V0 = memory.ReadU8(c.SP + 0x30);
                                    // No hit from any source, so the record is done.
                                    if (c.V0 == 0) goto next_entity;
                                // If +0x5C holds a nonzero pointer, results apply to that record
                                // instead (S3), after copying +0x44 and the +0x48 byte into it;
                                // otherwise S3 is this record. Fields read through S7 still come
                                // from this record.
                                resolve_hit:
                                    c.A0 = memory.ReadU32(c.S7 + 0x1E);
                                    if (c.A0 == 0)
                                    {
                                        c.S3 = c.A0;
                                    }
                                    else
                                    {
                                        c.S3 = c.A0;
                                        c.V0 = memory.ReadU16(c.S7 + 0x6);
                                        // The copy happens before any effect, so the linked target
                                        // sees the 7-bit value and marker chosen above.
                                        memory.WriteU16(c.S3 + 0x44, (ushort)c.V0);
                                        c.V0 = memory.ReadU8(c.S7 + 0xA);
                                        memory.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                        goto check_entity_flags;
                                    }
                                    c.S3 = memory.ReadU32(c.SP + 0x28);
                                check_entity_flags:
                                    c.V0 = memory.ReadU32(c.S3 + 0x34);
                                    c.V0 &= 0x100;
                                    if (c.V0 == 0)
                                    {
                                        // Only this path is reached with a nonzero result byte, so
                                        // the branch below runs for every hit.
                                        c.V0 = memory.ReadU8(c.SP + 0x30);
                                        if (c.V0 != 0)
                                        {
                                            // The attacker's 7-bit value is kept at stack +0x18;
                                            // entity_killed reads it back to choose how a drop is
                                            // picked.
                                            c.V0 = memory.ReadU16(c.FP + 0x6A);
                                            c.V0 &= 0x7F;
                                            memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
                                            c.V1 = memory.ReadU16(c.SP + 0x18);
                                            c.V0 = 0x2;
                                            // Value 2 always spawns a record here, and value 6
                                            // spawns one only when S5 bit 0x20 is set; other
                                            // values go straight to apply_damage.
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = 0x6;
                                            }
                                            else
                                            {
                                                c.V0 = 0x6;
                                                if (c.V1 != c.V0)
                                                {
                                                    c.V0 = c.S5 & 0x20;
                                                    goto apply_damage;
                                                }
                                                c.V0 = c.S5 & 0x20;
                                                if (c.V0 == 0) goto apply_damage;
                                            }
                                            // AllocEntity_top gets the range 0x8007A958 up to
                                            // 0x8007C0D8, the last 32 records of the second array.
                                            // A zero result means none was free, and the spawn is
                                            // skipped.
                                            c.A0 = 0x80080000;
                                            c.A0 -= 0x56A8;
                                            // A1 = A0 + 0x1780 is the end of the range: 0x1780 /
                                            // 0xBC = 32 records.
                                            c.A1 = c.A0 + 0x1780;
                                            c.RA = 2149245100;
                                            AllocEntity_top(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0)
                                            {
                                                c.A0 = 0x7;
                                            }
                                            else
                                            {
                                                c.A0 = 0x7;
                                                c.A1 = memory.ReadU32(c.SP + 0x28);
                                                c.A2 = c.S1;
                                                c.RA = 2149245124;
                                                // CreateEntityFromEntity_top gets A0 = 7, A1 = this
                                                // record's base and A2 = the new record.
                                                CreateEntityFromEntity_top(c, m);
                                            }
                                        // The target's +0x3A indexes a halfword table at
                                        // 0x80180E74. A nonzero entry n sets bit n−1 of the byte
                                        // array at 0x8003BF7C. Example: n = 10 gives index 9, so
                                        // byte 1 gets mask 0x02.
                                        apply_damage:
                                            c.V0 = memory.ReadU16(c.S3 + 0x3A);
                                            c.V0 = c.V0 << 1;
                                            c.At = 0x80180000;
                                            c.At = c.At + c.V0;
                                            // Entry 0 of this table leaves the bit array
                                            // untouched.
                                            c.S5 = memory.ReadU16(c.At + 0xE74);
                                            if (c.S5 == 0)
                                            {
                                                c.V0 = 0xFFFF;
                                            }
                                            else
                                            {
                                                c.V0 = 0xFFFF;
                                                c.V0 = c.S5 + c.V0;
                                                // The low three bits of n−1 pick the bit within the
                                                // byte, and the rest (after >> 3) picks the byte.
                                                c.A1 = c.V0 & 0x7;
                                                c.A0 = 0x1;
                                                c.V0 &= 0xFFFF;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 0x80040000;
                                                c.At = c.At + c.V0;
                                                c.V1 = memory.ReadU8(c.At - 0x4084);
                                                // The shift amount is masked to five bits, as the
                                                // hardware shift does.
                                                c.A0 = c.A0 << (int)(c.A1 & 0x1F);
                                                c.V1 |= c.A0;
                                                c.At = 0x80040000;
                                                c.At = c.At + c.V0;
                                                memory.WriteU8(c.At - 0x4084, (byte)c.V1);
                                            }
                                            // When byte 0x80097973 has bit 0x2 and the target's
                                            // +0x34 lacks bit 0x1000000, BottomCornerText_top is
                                            // called once for that target. Setting the bit
                                            // afterwards stops later hits from calling it again.
                                            c.V0 = 0x80090000;
                                            c.V0 = memory.ReadU8(c.V0 + 0x7973);
                                            c.V0 &= 0x2;
                                            if (c.V0 == 0)
                                            {
                                                c.S1 = 0x1000000;
                                            }
                                            else
                                            {
                                                c.S1 = 0x1000000;
                                                c.V0 = memory.ReadU32(c.S3 + 0x34);
                                                c.V0 &= c.S1;
                                                // S1 keeps the 0x1000000 mask so it can be OR-ed
                                                // into +0x34 after the call.
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0x80090000;
                                                    c.S0 += 0x7410;
                                                    // A nonzero word at 0x80097410 is passed, together
                                                    // with the word at 0x80097414 as A0, through the
                                                    // pointer at 0x8003C7B4, and is then cleared.
                                                    c.V0 = memory.ReadU32(c.S0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 0x80090000;
                                                        c.A0 = memory.ReadU32(c.A0 + 0x7414);
                                                        c.V0 = 0x80040000;
                                                        c.V0 = memory.ReadU32(c.V0 - 0x384C);
                                                        c.RA = 2149245308;
                                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        memory.WriteU32(c.S0, 0);
                                                    }
                                                    // The target's +0x3A indexes a table of 40-byte
                                                    // entries whose base is read from 0x8003C808. 40·n
                                                    // is built as ((n·4 + n)·8). Example: n = 3 gives
                                                    // offset 120. The entry's first word is passed as
                                                    // A0.
                                                    c.V1 = memory.ReadU16(c.S3 + 0x3A);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 0x80040000;
                                                    c.V1 = memory.ReadU32(c.V1 - 0x37F8);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = memory.ReadU32(c.V0);
                                                    c.A1 = 0;
                                                    c.RA = 2149245356;
                                                    // A1 = 0 is the second argument to
                                                    // BottomCornerText_top.
                                                    BottomCornerText_top(c, m);
                                                    c.V0 = memory.ReadU32(c.S3 + 0x34);
                                                    // The target's +0x34 is reread after the call, so
                                                    // the bit is OR-ed into its current value.
                                                    c.V0 |= c.S1;
                                                    memory.WriteU32(c.S3 + 0x34, c.V0);
                                                }
                                            }
                                            // If this record's +0x3C has bit 0x8 and the
                                            // attacker's +0x3C has bit 0x4, the amount is skipped
                                            // and the target goes straight to entity_killed. The
                                            // result byte is cleared either way before it is
                                            // worked out again below.
                                            c.V0 = memory.ReadU16(c.S7 - 0x2);
                                            c.V0 &= 0x8;
                                            if (c.V0 == 0)
                                            {
                                                memory.WriteU8(c.SP + 0x30, 0);
                                            }
                                            else
                                            {
                                                memory.WriteU8(c.SP + 0x30, 0);
                                                c.V0 = memory.ReadU16(c.FP + 0x3C);
                                                c.V0 &= 0x4;
                                                if (c.V0 != 0) goto entity_killed;
                                            }
                                            // A target whose signed +0x3E is already zero skips
                                            // this block and falls through to entity_killed.
                                            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x3E);
                                            if (c.V0 != 0)
                                            {
                                                // An attacker +0x40 of zero leaves S5 = 0, which
                                                // ends in no_damage.
                                                c.V0 = (uint)(short)memory.ReadU16(c.FP + 0x40);
                                                if (c.V0 == 0)
                                                {
                                                    c.S5 = 0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0;
                                                    // Unless the attacker's +0x3C has bit 0x80, the
                                                    // position becomes the midpoint of this record and
                                                    // the matched box. S4 is rewound 0x10 to the box
                                                    // start, and each sum is halved with (v + sign bit)
                                                    // >> 1. Example: x 100 and box x 60 give 80; −5 and
                                                    // 0 leave −2 in the low halfword.
                                                    c.V0 = memory.ReadU16(c.FP + 0x3C);
                                                    c.V0 &= 0x80;
                                                    if (c.V0 == 0)
                                                    {
                                                        // S4 is rewound from the next box back to the box
                                                        // that matched, or to box 0 after the entry-0 test.
                                                        c.S4 -= 0x10;
                                                        c.V0 = memory.ReadU16(c.S4);
                                                        c.S4 += 0x8;
                                                        c.A3 = memory.ReadU16(c.SP + 0x10);
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = memory.ReadU16(c.S4);
                                                        // The shift is logical on a 32-bit value, so only
                                                        // the low halfword of S6 holds the signed result;
                                                        // each later use truncates or sign-extends from 16
                                                        // bits.
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        memory.WriteU16(c.SP + 0x10, (ushort)c.V1);
                                                    }
                                                    // This is the head of a node list: the word at
                                                    // 0x800973F8 times 52 (built as ((v·3)·4 + v)·4),
                                                    // plus 0x80086FEC. Example: 2 gives 0x80087054.
                                                    // Nodes link through their first word, and a zero
                                                    // link ends the walk.
                                                    c.V0 = 0x80090000;
                                                    c.V0 = memory.ReadU32(c.V0 + 0x73F8);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 0x80080000;
                                                    c.V0 = c.V0 + 0x6FEC;
                                                    // A zero head skips the node search entirely.
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0)
                                                    {
                                                        do
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            // Claims the first node whose +0x32 is 8: it fills
                                                            // the node's coordinate halfwords around the
                                                            // position with random offsets, zeroes its step byte
                                                            // +0x13 and sets +0x32 to 2. Only one node is
                                                            // claimed per hit.
                                                            c.V1 = memory.ReadU16(c.S0 + 0x32);
                                                            c.V0 = 0x8;
                                                            // Nodes with any other +0x32 value are passed over.
                                                            if (c.V1 != c.V0)
                                                            {
                                                                c.V0 = 0x199;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 0x199;
                                                                memory.WriteU16(c.S0 + 0xE, (ushort)c.V0);
                                                                c.RA = 2149245612;
                                                                // The x is S6 + (Random_top & 7) − 0xD, an offset of
                                                                // −13…−6. The node spans from that x−3 to x+0x1D, 32
                                                                // units, written to +0x20/+0x8 and +0x2C/+0x14.
                                                                Random_top(c, m);
                                                                c.V0 &= 0x7;
                                                                c.V0 -= 0xD;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 0x1D;
                                                                memory.WriteU16(c.S0 + 0x20, (ushort)c.V1);
                                                                memory.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                                                                memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                                                memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                                                c.RA = 2149245652;
                                                                // The y uses the same pattern with an offset of
                                                                // −10…−3, from the y at stack +0x10, written to
                                                                // +0x16/+0xA and +0x2E/+0x22.
                                                                Random_top(c, m);
                                                                c.V0 &= 0x7;
                                                                c.A3 = memory.ReadU16(c.SP + 0x10);
                                                                c.V0 -= 0xA;
                                                                memory.WriteU8(c.S0 + 0x13, 0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 0x1D;
                                                                memory.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                                                                memory.WriteU16(c.S0 + 0xA, (ushort)c.V1);
                                                                memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                                                                memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                                                                // +0x26 gets one more than the larger of the
                                                                // attacker's +0x24 and this record's +0x24.
                                                                c.V1 = memory.ReadU16(c.FP + 0x24);
                                                                c.V0 = memory.ReadU16(c.S7 - 0x1A);
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 != 0)
                                                                {
                                                                    c.V0 = memory.ReadU16(c.FP + 0x24);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                else
                                                                {
                                                                    c.V0 = memory.ReadU16(c.S7 - 0x1A);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                // The node's +0x26 is a halfword, so the +1 wraps at
                                                                // 0xFFFF.
                                                                memory.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                                                                c.V0 = 0x2;
                                                                memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                                                break;
                                                            }
                                                            // The walk follows the node's first word until it is
                                                            // zero.
                                                            c.S0 = memory.ReadU32(c.S0);
                                                        } while (c.S0 != 0);
                                                    }
                                                    c.V0 = (uint)(short)memory.ReadU16(c.FP + 0x40);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A3 = 0x7FFF;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 0x7FFF;
                                                        // A target whose +0x3E is 0x7FFF takes no amount
                                                        // from this path.
                                                        c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x3E);
                                                        if (c.V0 == c.A3)
                                                        {
                                                            c.S5 = 0;
                                                            goto damage_resolved;
                                                        }
                                                        c.S5 = 0;
                                                        // The amount comes from the pointer at 0x8003C828,
                                                        // called with this record's base and the attacker.
                                                        // The result's low 14 bits are the amount; a value
                                                        // of exactly 0xC000, and bit 0x8000, are handled
                                                        // separately below.
                                                        c.A0 = memory.ReadU32(c.SP + 0x28);
                                                        c.V0 = 0x80040000;
                                                        c.V0 = memory.ReadU32(c.V0 - 0x37D8);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149245832;
                                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        // S5 now holds the call's result in place of the
                                                        // +0x3C flags; later uses of those flags reread
                                                        // +0x3C.
                                                        c.S5 = c.V0;
                                                        c.V1 = memory.ReadU16(c.FP + 0x3C);
                                                        c.V0 = 0x4;
                                                        // An attacker +0x3C equal to 4 zeroes the amount.
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S5 = 0;
                                                        }
                                                        // With byte 0x8009796F bit 0x2 set, the target
                                                        // lacking +0x34 bit 0x4000000, and a nonzero amount,
                                                        // a record is allocated from 0x8007D858 up to
                                                        // 0x8007EFD8 (32 records). It gets 4 at +0x26, the
                                                        // word 0x801AEB7C at +0x28, the position at
                                                        // +0x2/+0x6 and the amount at +0x30.
                                                        c.V0 = 0x80090000;
                                                        c.V0 = memory.ReadU8(c.V0 + 0x796F);
                                                        c.V0 &= 0x2;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V1 = 0x4000000;
                                                            goto damage_resolved;
                                                        }
                                                        c.V1 = 0x4000000;
                                                        // A target that already has bit 0x4000000 skips this
                                                        // spawn.
                                                        c.V0 = memory.ReadU32(c.S3 + 0x34);
                                                        c.V0 &= c.V1;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V0 = c.S5 & 0xFFFF;
                                                            goto damage_resolved;
                                                        }
                                                        c.V0 = c.S5 & 0xFFFF;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V1 = c.S5 & 0xFFFF;
                                                            goto check_damage_kind;
                                                        }
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        c.A0 = 0x80080000;
                                                        c.A0 -= 0x27A8;
                                                        // The end of this range is again 0x1780 bytes past
                                                        // its start.
                                                        c.A1 = c.A0 + 0x1780;
                                                        c.RA = 2149245924;
                                                        AllocEntity_top(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0)
                                                        {
                                                            c.V1 = c.S5 & 0xFFFF;
                                                            goto check_damage_kind;
                                                        }
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149245944;
                                                        // DestroyEntity_top runs on the newly allocated
                                                        // record before its fields are written.
                                                        DestroyEntity_top(c, m);
                                                        c.V0 = 0x4;
                                                        // The fields are written after that call, so they
                                                        // are not touched by it.
                                                        memory.WriteU16(c.S1 + 0x26, (ushort)c.V0);
                                                        c.V0 = 0x801B0000;
                                                        c.V0 -= 0x1484;
                                                        memory.WriteU32(c.S1 + 0x28, c.V0);
                                                        memory.WriteU16(c.S1 + 0x2, (ushort)c.S6);
                                                        c.A3 = memory.ReadU16(c.SP + 0x10);
                                                        // The full 16-bit result goes to +0x30, flag bits
                                                        // included.
                                                        memory.WriteU16(c.S1 + 0x30, (ushort)c.S5);
                                                        memory.WriteU16(c.S1 + 0x6, (ushort)c.A3);
                                                        goto damage_resolved;
                                                    }
                                                    c.S5 = 0;
                                                }
                                            damage_resolved:
                                                c.V1 = c.S5 & 0xFFFF;
                                            check_damage_kind:
                                                c.V0 = 0xC000;
                                                // A result of exactly 0xC000 sets bit 0x20 of the
                                                // target's +0x48 byte and becomes a zero amount.
                                                if (c.V1 == c.V0)
                                                {
                                                    c.V0 = c.S5 & 0x8000;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S5 & 0x8000;
                                                    // With bit 0x8000 set, the result byte is 9;
                                                    // otherwise it is looked up from the attacker's
                                                    // +0x42 below.
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A3 = 0x9;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 0x9;
                                                        memory.WriteU8(c.SP + 0x30, (byte)c.A3);
                                                        goto check_damage_amount;
                                                    }
                                                    // If any of bits 0xFFC0 of the attacker's +0x42 is
                                                    // set, the first of 10 halfword masks at 0x801811A8
                                                    // that matches selects a byte from 0x801811BC as the
                                                    // result byte. Example: a match at index 2 takes the
                                                    // byte at 0x801811BE. With no match, the byte stays
                                                    // 0.
                                                    c.S2 = memory.ReadU16(c.FP + 0x42);
                                                    // When none of those bits is set, no lookup is made
                                                    // and the result byte stays 0.
                                                    c.V0 = c.S2 & 0xFFC0;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.S0 = 0;
                                                        goto check_damage_amount;
                                                    }
                                                    c.S0 = 0;
                                                    c.A0 = 0x80180000;
                                                    c.A0 += 0x11A8;
                                                    c.V1 = c.S0 & 0xFFFF;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        // Mask i is the halfword at 0x801811A8 + 2·i.
                                                        c.V0 = memory.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S0++;
                                                            goto store_element;
                                                        }
                                                        c.S0++;
                                                        c.V0 = c.S0 & 0xFFFF;
                                                        c.V0 = (c.V0 < 0xA) ? 1u : 0u;
                                                        // The loop gives up after index 9.
                                                        if (c.V0 == 0) break;
                                                        c.V1 = c.S0 & 0xFFFF;
                                                    }
                                                    c.V1 = c.S0 & 0xFFFF;
                                                    c.V0 = c.S5 & 0xFFFF;
                                                    goto test_damage;
                                                store_element:
                                                    c.At = 0x80180000;
                                                    c.At = c.At + c.V1;
                                                    // The byte table is indexed by the same i as the
                                                    // mask table, one byte per entry.
                                                    c.V1 = memory.ReadU8(c.At + 0x11BC);
                                                    memory.WriteU8(c.SP + 0x30, (byte)c.V1);
                                                    goto check_damage_amount;
                                                }
                                                c.V0 = memory.ReadU8(c.S3 + 0x48);
                                                c.S5 = 0;
                                                // S5 is cleared so the 0xC000 case takes the
                                                // no_damage path.
                                                c.V0 |= 0x20;
                                                memory.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                            check_damage_amount:
                                                c.V0 = c.S5 & 0xFFFF;
                                            // A zero amount goes to no_damage.
                                            test_damage:
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = c.S5 & 0x8000;
                                                    goto no_damage;
                                                }
                                                c.V0 = c.S5 & 0x8000;
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = c.S5 & 0x3FFF;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S5 & 0x3FFF;
                                                    // Bit 0x8000 adds the low 14 bits to the target's
                                                    // +0x3E instead of subtracting, then caps the value
                                                    // at the halfword at +0x4 of the target's 40-byte
                                                    // table entry, using a signed compare. Example: 50 +
                                                    // 30 with a cap of 60 stores 60.
                                                    c.V1 = memory.ReadU16(c.S3 + 0x3E);
                                                    c.A0 = memory.ReadU16(c.S3 + 0x3A);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    memory.WriteU16(c.S3 + 0x3E, (ushort)c.V1);
                                                    c.A0 = 0x80040000;
                                                    c.A0 = memory.ReadU32(c.A0 - 0x37F8);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = memory.ReadU16(c.V0 + 0x4);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    // The cap is loaded unsigned, but the sum is
                                                    // sign-extended from 16 bits, so a sum past 0x7FFF
                                                    // reads as negative and is not capped.
                                                    c.V1 = ((int)c.S2 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V1 == 0) goto check_hit_points;
                                                    // The cap is written only when the new value exceeds
                                                    // it; otherwise the stored sum stays.
                                                    memory.WriteU16(c.S3 + 0x3E, (ushort)c.S2);
                                                    goto check_hit_points;
                                                }
                                                // On the subtracting path, when the target's +0x34
                                                // has bit 0x10, one call is made through 0x8003C7DC.
                                                // It passes 0x705 if the word at 0x8003C9A0 is
                                                // nonzero, else 0x62E if the attacker's +0x6A has
                                                // bit 0x80, else 0x678.
                                                c.V0 = memory.ReadU32(c.S3 + 0x34);
                                                c.V0 &= 0x10;
                                                if (c.V0 == 0)
                                                {
                                                    c.S5 &= 0x3FFF;
                                                }
                                                else
                                                {
                                                    c.S5 &= 0x3FFF;
                                                    c.V0 = 0x80040000;
                                                    // The word at 0x8003C9A0 takes priority over the
                                                    // attacker's bit.
                                                    c.V0 = memory.ReadU32(c.V0 - 0x3660);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A0 = 0x705;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0x705;
                                                        c.V0 = 0x80040000;
                                                        c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                        goto play_hit_sound;
                                                    }
                                                    c.V0 = memory.ReadU16(c.FP + 0x6A);
                                                    c.V0 &= 0x80;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A0 = 0x62E;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0x62E;
                                                        c.V0 = 0x80040000;
                                                        c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                        goto play_hit_sound;
                                                    }
                                                    c.V0 = 0x80040000;
                                                    c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                    c.A0 = 0x678;
                                                play_hit_sound:
                                                    c.RA = 2149246344;
                                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                                // A +0x3E of 0x7FFE is never reduced. Otherwise a
                                                // level goes into the low bits of +0x48: 3 when the
                                                // value is below twice the amount, 2 when below four
                                                // times, else 1. The amount is then subtracted.
                                                // Example: 30 with amount 10 gives level 2 and
                                                // leaves 20.
                                                c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0x3E);
                                                c.V0 = 0x7FFE;
                                                if (c.V1 == c.V0)
                                                {
                                                    c.A0 = c.S5 & 0xFFFF;
                                                }
                                                else
                                                {
                                                    c.A0 = c.S5 & 0xFFFF;
                                                    c.V0 = c.A0 << 1;
                                                    // Both compares are signed, so a negative current
                                                    // value always takes level 3.
                                                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = memory.ReadU8(c.S3 + 0x48);
                                                        c.V0 |= 0x3;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V0 = memory.ReadU8(c.S3 + 0x48);
                                                            c.V0 |= 0x2;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = memory.ReadU8(c.S3 + 0x48);
                                                            c.V0 |= 0x1;
                                                        }
                                                    }
                                                    // The level is OR-ed into the existing byte, so bits
                                                    // from earlier hits stay set.
                                                    memory.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                                    c.V0 = memory.ReadU16(c.S3 + 0x3E);
                                                    c.V0 = c.V0 - c.S5;
                                                    memory.WriteU16(c.S3 + 0x3E, (ushort)c.V0);
                                                }
                                                // Attacker +0x42 bit 0x40 together with target +0x3C
                                                // bit 0x10 spawns a record (A0 = 0xD) in the
                                                // 0x8007A958 range at the position. That record gets
                                                // +0x24 = 0xC0, and +0x30 = 1 when the position x is
                                                // greater than this record's x.
                                                c.V0 = memory.ReadU16(c.FP + 0x42);
                                                c.V0 &= 0x40;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = memory.ReadU16(c.S3 + 0x3C);
                                                    c.V0 &= 0x10;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 0x80080000;
                                                        c.A0 -= 0x56A8;
                                                        c.A1 = c.A0 + 0x1780;
                                                        c.RA = 2149246504;
                                                        AllocEntity_top(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0)
                                                        {
                                                            c.A0 = 0xD;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 0xD;
                                                            c.A1 = memory.ReadU32(c.SP + 0x28);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149246528;
                                                            CreateEntityFromEntity_top(c, m);
                                                            // Both x values are sign-extended from 16 bits
                                                            // before the signed compare.
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short)memory.ReadU16(c.S7 - 0x3C);
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                            if (c.V1 == 0)
                                                            {
                                                                c.V0 = 0x1;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 0x1;
                                                                memory.WriteU16(c.S1 + 0x30, (ushort)c.V0);
                                                            }
                                                            memory.WriteU16(c.S1 + 0x2, (ushort)c.S6);
                                                            c.A3 = memory.ReadU16(c.SP + 0x10);
                                                            c.V0 = 0xC0;
                                                            memory.WriteU16(c.S1 + 0x6, (ushort)c.A3);
                                                            // +0x24 is set after CreateEntityFromEntity_top
                                                            // returns, so this value replaces whatever the
                                                            // creation left there.
                                                            memory.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                            // A value of zero or below goes to entity_killed;
                                            // above zero, the code marks the target's linked
                                            // records.
                                            check_hit_points:
                                                c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x3E);
                                                if ((int)c.V0 <= 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    // Walks the chain through +0x60 from the target.
                                                    // Each record's countdown slot (index = attacker
                                                    // +0x3A) gets the attacker's +0x49 byte, one more
                                                    // for records at higher addresses than the target.
                                                    // It stops at a null link or when the chain returns
                                                    // to the target.
                                                    c.A1 = memory.ReadU16(c.FP + 0x3A);
                                                    c.A2 = 0x400000;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = memory.ReadU8(c.FP + 0x49);
                                                        // The address compare is unsigned; the target itself
                                                        // gets the plain byte.
                                                        c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                        if (c.V0 == 0)
                                                        {
                                                            memory.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                        }
                                                        else
                                                        {
                                                            memory.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                            c.V0 = c.A0 + 1;
                                                            memory.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                                        }
                                                        // Unless this record's +0x34 has bit 0x400000, +0x58
                                                        // is copied from the attacker.
                                                        c.V0 = memory.ReadU32(c.S7 - 0xA);
                                                        c.V0 &= c.A2;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = memory.ReadU16(c.FP + 0x58);
                                                            memory.WriteU16(c.S1 + 0x58, (ushort)c.V0);
                                                        }
                                                        // +0x6A is refilled from +0x16 only when it is zero
                                                        // and the low four bits of +0x34 are clear. After
                                                        // that the four bits are set and +0x49 takes the
                                                        // result byte.
                                                        c.V0 = memory.ReadU16(c.S1 + 0x6A);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = memory.ReadU32(c.S1 + 0x34);
                                                            c.V0 &= 0xF;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = memory.ReadU16(c.S1 + 0x16);
                                                                memory.WriteU16(c.S1 + 0x6A, (ushort)c.V0);
                                                            }
                                                        }
                                                        c.V0 = memory.ReadU32(c.S1 + 0x34);
                                                        c.A3 = memory.ReadU8(c.SP + 0x30);
                                                        c.V0 = c.V0 | 0xF;
                                                        memory.WriteU8(c.S1 + 0x49, (byte)c.A3);
                                                        memory.WriteU32(c.S1 + 0x34, c.V0);
                                                        // A null link ends the record at next_entity, which
                                                        // advances S7 there.
                                                        c.S1 = memory.ReadU32(c.S1 + 0x60);
                                                        if (c.S1 == 0) goto next_entity;
                                                        if (c.S1 == c.S3) break;
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                    // S7 is advanced here because advance_entity skips
                                                    // next_entity's add.
                                                    c.S7 = c.S7 + 0xBC;
                                                    goto advance_entity;
                                                }
                                            }
                                        // Reached when the target's value is zero or below, or
                                        // straight from the bit-0x8/0x4 test.
                                        // PreventEntityFromRespawning_top gets the target.
                                        entity_killed:
                                            c.A0 = c.S3;
                                            c.RA = 2149246768;
                                            PreventEntityFromRespawning_top(c, m);
                                            // From here S6 holds the target's 40-byte table entry,
                                            // not an x value.
                                            c.V0 = memory.ReadU16(c.S3 + 0x3A);
                                            c.A0 = 0x80040000;
                                            c.A0 = memory.ReadU32(c.A0 - 0x37F8);
                                            // The offset is 40·n, built as ((n·4 + n)·8) from the
                                            // target's +0x3A.
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            c.V0 = memory.ReadU8(c.S3 + 0x48);
                                            c.V0 &= 0x80;
                                            // Unless the +0x48 byte has bit 0x80, the entry's
                                            // +0x18 and +0x16 halfwords are passed as A0 and A1 to
                                            // the pointer at 0x8003C848.
                                            if (c.V0 != 0)
                                            {
                                                c.S6 = c.V1 + c.A0;
                                            }
                                            else
                                            {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = memory.ReadU16(c.S6 + 0x18);
                                                c.A1 = memory.ReadU16(c.S6 + 0x16);
                                                c.V0 = 0x80040000;
                                                c.V0 = memory.ReadU32(c.V0 - 0x37B8);
                                                c.RA = 2149246840;
                                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                c.V0 = memory.ReadU32(c.S3 + 0x34);
                                                c.V0 &= 0x1000;
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = 0xF0000;
                                                }
                                                else
                                                {
                                                    c.V0 = 0xF0000;
                                                    // With +0x34 bit 0x1000, the word at 0x80097BF4 is
                                                    // incremented up to 999,999. 0xF423E is 999,998, and
                                                    // a value above it is left alone.
                                                    c.A0 = 0x80090000;
                                                    c.A0 += 0x7BF4;
                                                    c.V1 = memory.ReadU32(c.A0);
                                                    c.V0 |= 0x423E;
                                                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.V1 + 1;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 + 1;
                                                        memory.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 0xC00 of +0x34 (n = bits >> 10, so 1…3) pick a
                                            // byte from 0x80181194 + n, which goes through the
                                            // pointer at 0x8003C878. A roll of rand & 0xFF below
                                            // that result, in a signed compare, spawns a drop.
                                            c.V0 = memory.ReadU16(c.S3 + 0x34);
                                            c.S0 = c.V0 & 0xC00;
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.RA = 2149246920;
                                                // rand is called before the pointer call, and its
                                                // result is kept in S0 across that call.
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 0xA;
                                                c.At = 0x80180000;
                                                c.At = c.At + c.V1;
                                                // The byte is read at 0x80181194 + n, so entry 0 is
                                                // never used.
                                                c.A0 = memory.ReadU8(c.At + 0x1194);
                                                c.V1 = 0x80040000;
                                                c.V1 = memory.ReadU32(c.V1 - 0x3788);
                                                c.S0 = c.V0 & 0xFF;
                                                c.RA = 2149246956;
                                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                                                // A roll not below the result spawns nothing.
                                                c.S0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                                                if (c.S0 == 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    c.A0 = 0x80080000;
                                                    c.A0 -= 0x56A8;
                                                    c.A1 = c.A0 + 0x1780;
                                                    c.RA = 2149246984;
                                                    // The drop is allocated from the same 32-record
                                                    // range as the other spawns; a zero result skips it.
                                                    AllocEntity_top(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.S5 = 0;
                                                    }
                                                    else
                                                    {
                                                        c.S5 = 0;
                                                        // Attacker value 5 (kept at stack +0x18) rolls rand
                                                        // & 0xFFF against a table of (threshold, value)
                                                        // halfword pairs at 0x80181208. It takes the value
                                                        // of the first pair whose threshold is not below the
                                                        // roll. Example: roll 0x500 with pairs (0x400, a),
                                                        // (0x800, b) gives b.
                                                        c.V1 = memory.ReadU16(c.SP + 0x18);
                                                        c.V0 = 0x5;
                                                        if (c.V1 == c.V0)
                                                        {
                                                            c.S0 = 0x80180000;
                                                            c.S0 = c.S0 + 0x1208;
                                                            c.RA = 2149247028;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 0xFFF;
                                                            while (true)
                                                            {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = memory.ReadU16(c.S0);
                                                                // A threshold below the roll moves on by a whole
                                                                // pair, 4 bytes; a match moves S0 by 2, onto the
                                                                // value.
                                                                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.S0 = c.S0 + 2;
                                                                    break;
                                                                }
                                                                c.S0 = c.S0 + 2;
                                                                c.S0 = c.S0 + 2;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Otherwise the pointer at 0x8003C87C is called with
                                                            // the table entry. Bit 0x40 of its result takes the
                                                            // drop from entry +0x1A, bit 0x20 takes it from
                                                            // entry +0x1C, and with neither the result indexes
                                                            // the halfword table at 0x801811C8.
                                                            c.V0 = 0x80040000;
                                                            c.V0 = memory.ReadU32(c.V0 - 0x3784);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149247080;
                                                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 0x40;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.S2 = c.V1;
                                                            }
                                                            else
                                                            {
                                                                c.S2 = c.V1;
                                                                c.S2 = memory.ReadU16(c.S6 + 0x1A);
                                                                c.V0 = 0x173;
                                                                c.V1 = c.S2 & 0xFFFF;
                                                                // A drop of 0x173 becomes 0x16A when the word at
                                                                // 0x8003BDE0 is zero.
                                                                if (c.V1 == c.V0)
                                                                {
                                                                    c.V0 = 0x80040000;
                                                                    c.V0 = memory.ReadU32(c.V0 - 0x4220);
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.S2 = 0x16A;
                                                                        goto drop_chosen;
                                                                    }
                                                                }
                                                                // Only the bit-0x40 path loads the +0x94 value, from
                                                                // the table at 0x80180E74 also read in apply_damage;
                                                                // every other path leaves it 0.
                                                                c.V0 = memory.ReadU16(c.S3 + 0x3A);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 0x80180000;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = memory.ReadU16(c.At + 0xE74);
                                                                c.V0 = c.S2 & 0xFFFF;
                                                                goto spawn_drop;
                                                            }
                                                            c.V0 = c.V1 & 0x20;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = c.S2 & 0xFFFF;
                                                                goto pick_drop_from_table;
                                                            }
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            // The bit-0x20 path uses entry +0x1C directly, with
                                                            // no further substitution.
                                                            c.S2 = memory.ReadU16(c.S6 + 0x1C);
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            goto spawn_drop;
                                                        }
                                                        c.S2 = memory.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 0xFFFF;
                                                        goto spawn_drop;
                                                    pick_drop_from_table:
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 0x80180000;
                                                        c.At = c.At + c.V0;
                                                        // Table index = the call's result, two bytes per
                                                        // entry.
                                                        c.S2 = memory.ReadU16(c.At + 0x11C8);
                                                    drop_chosen:
                                                        c.V0 = c.S2 & 0xFFFF;
                                                    // Values below 0x80 create with A0 = 3; 0x80 and
                                                    // above create with A0 = 0xA and have 0x80 removed.
                                                    // Example: 0x85 creates with 0xA and +0x30 = 5.
                                                    spawn_drop:
                                                        c.V0 = (c.V0 < 0x80) ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.A0 = 0x3;
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 0x3;
                                                            // The A0 = 3 just above is overwritten here, so only
                                                            // 0xA reaches the call.
                                                            c.S2 = c.S2 - 0x80;
                                                            c.A0 = 0xA;
                                                        }
                                                        c.A1 = memory.ReadU32(c.SP + 0x28);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149247268;
                                                        CreateEntityFromEntity_top(c, m);
                                                        // +0xC gets 0xFFFC8000, formed as 0xFFFC0000 |
                                                        // 0x8000.
                                                        c.V1 = 0xFFFC0000;
                                                        c.V1 = c.V1 | 0x8000;
                                                        c.V0 = c.S5 & 0xFFFF;
                                                        // +0x94 gets the zero-extended halfword; +0x30 gets
                                                        // the drop value with any 0x80 removed.
                                                        memory.WriteU32(c.S1 + 0x94, c.V0);
                                                        memory.WriteU16(c.S1 + 0x30, (ushort)c.S2);
                                                        memory.WriteU32(c.S1 + 0xC, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // Each record in the target's +0x60 chain gets +0x34 =
                                            // (v | 0x10C100) & 0xDFFFFFFF, then its low four bits
                                            // set. Its +0x6A is refilled from +0x16 when zero, and
                                            // its +0x49 takes the result byte.
                                            c.A1 = 0x100000;
                                            c.A1 = c.A1 | 0xC100;
                                            c.A0 = 0xDFFF0000;
                                            c.A0 = c.A0 | 0xFFFF;
                                            do
                                            {
                                                Interrupts.Poll(c, m);
                                                c.V0 = memory.ReadU32(c.S1 + 0x34);
                                                c.V1 = memory.ReadU16(c.S1 + 0x6A);
                                                // OR then AND: bits 0x100000, 0x8000, 0x4000 and
                                                // 0x100 are set, and bit 0x20000000 is cleared.
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0)
                                                {
                                                    memory.WriteU32(c.S1 + 0x34, c.V0);
                                                }
                                                else
                                                {
                                                    memory.WriteU32(c.S1 + 0x34, c.V0);
                                                    c.V0 = memory.ReadU16(c.S1 + 0x16);
                                                    memory.WriteU16(c.S1 + 0x6A, (ushort)c.V0);
                                                }
                                                c.V0 = memory.ReadU32(c.S1 + 0x34);
                                                c.A3 = memory.ReadU8(c.SP + 0x30);
                                                c.V0 = c.V0 | 0xF;
                                                memory.WriteU8(c.S1 + 0x49, (byte)c.A3);
                                                memory.WriteU32(c.S1 + 0x34, c.V0);
                                                // The walk ends at a null link (via next_entity) or
                                                // when it returns to the target; the target is
                                                // always processed first.
                                                c.S1 = memory.ReadU32(c.S1 + 0x60);
                                                if (c.S1 == 0) goto next_entity;
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 0xBC;
                                            goto advance_entity;
                                        no_damage:
                                            c.V1 = memory.ReadU8(c.S3 + 0x48);
                                            // Sets bit 0x10 of the target's +0x48 byte only when
                                            // its low four bits are zero.
                                            c.V0 = c.V1 & 0xF;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = c.V1 | 0x10;
                                            }
                                            else
                                            {
                                                c.V0 = c.V1 | 0x10;
                                                memory.WriteU8(c.S3 + 0x48, (byte)c.V0);
                                            }
                                            // With the target's +0x34 bit 0x10 and a nonzero
                                            // attacker +0x40, the 0x8003C7DC pointer is called
                                            // with 0x611.
                                            c.V0 = memory.ReadU32(c.S3 + 0x34);
                                            c.V0 &= 0x10;
                                            if (c.V0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short)memory.ReadU16(c.FP + 0x40);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = 0x80040000;
                                                    c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                    c.A0 = 0x611;
                                                    c.RA = 2149247480;
                                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // This is the same countdown marking over the chain as
                                            // after the subtraction, with one difference. When
                                            // this record's +0x3E is 0x7FFF, only chain records
                                            // whose +0x3E is also 0x7FFF are marked.
                                            c.A1 = memory.ReadU16(c.FP + 0x3A);
                                            do
                                            {
                                                Interrupts.Poll(c, m);
                                                // S7 still points at this record's +0x3E, not the
                                                // target's.
                                                c.V1 = (uint)(short)memory.ReadU16(c.S7);
                                                c.A3 = 0x7FFF;
                                                if (c.V1 == c.A3)
                                                {
                                                    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x3E);
                                                    if (c.V0 != c.V1) goto next_linked;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = memory.ReadU8(c.FP + 0x49);
                                                // Records at higher addresses than the target get
                                                // the attacker's +0x49 byte plus one.
                                                c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                if (c.V0 == 0)
                                                {
                                                    memory.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                }
                                                else
                                                {
                                                    memory.WriteU8(c.V1 + 0x6D, (byte)c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    memory.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                                                }
                                            // The walk stops at a null link or on returning to the
                                            // target.
                                            next_linked:
                                                c.S1 = memory.ReadU32(c.S1 + 0x60);
                                            } while (c.S1 != 0 && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                // next_entity advances S7 itself; branches that already did so jump to
                // advance_entity.
                next_entity:
                    c.S7 += 0xBC;
                advance_entity:
                    c.A3 = memory.ReadU32(c.SP + 0x28);
                    c.V0 = 0x80080000;
                    c.V0 = c.V0 - 0x3F28;
                    c.A3 = c.A3 + 0xBC;
                    // (0x8007C0D8 − 0x800762D8) / 0xBC = 128 records.
                    c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    memory.WriteU32(c.SP + 0x28, c.A3);
                }
                memory.WriteU32(c.SP + 0x28, c.A3);
            }
            // This is the same list head as the claim code above; every node whose +0x32 is not 8
            // is advanced one step, including nodes claimed earlier in this pass.
            c.V0 = 0x80090000;
            c.V0 = memory.ReadU32(c.V0 + 0x73F8);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            // A zero head skips the step loop.
            if (c.S0 == 0)
            {
                c.A1 = 0x8;
            }
            else
            {
                c.A1 = 0x8;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.S0 + 0x32);
                    if (c.V0 != c.A1)
                    {
                        // The step byte +0x13 (0…6) indexes bytes at 0x80181198 and 0x801811A0.
                        // Each is written to two byte fields and, plus 0x20, to two more.
                        c.A3 = memory.ReadU8(c.S0 + 0x13);
                        memory.WriteU8(c.SP + 0x30, (byte)c.A3);
                        c.A0 = memory.ReadU8(c.SP + 0x30);
                        c.At = 0x80180000;
                        c.At = c.At + c.A0;
                        c.V0 = memory.ReadU8(c.At + 0x1198);
                        c.V1 = c.V0 + 0x20;
                        memory.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        memory.WriteU8(c.S0 + 0xC, (byte)c.V0);
                        memory.WriteU8(c.S0 + 0x30, (byte)c.V1);
                        memory.WriteU8(c.S0 + 0x18, (byte)c.V1);
                        c.At = 0x80180000;
                        c.At = c.At + c.A0;
                        c.V0 = memory.ReadU8(c.At + 0x11A0);
                        // The incremented step goes through the stack byte, so it wraps at 0xFF.
                        c.A3 = c.A3 + 1;
                        memory.WriteU8(c.SP + 0x30, (byte)c.A3);
                        c.V1 = c.V0 + 0x20;
                        memory.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        memory.WriteU8(c.S0 + 0xD, (byte)c.V0);
                        memory.WriteU8(c.S0 + 0x31, (byte)c.V1);
                        memory.WriteU8(c.S0 + 0x25, (byte)c.V1);
                        // After step 6 the count reaches 7 and +0x32 returns to 8, freeing the
                        // node. A claimed node is therefore stepped 7 times, the first in the same
                        // pass that claimed it.
                        c.V0 = memory.ReadU8(c.SP + 0x30);
                        c.V0 = (c.V0 < 0x7) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            memory.WriteU16(c.S0 + 0x32, (ushort)c.A1);
                        }
                        else
                        {
                            c.A3 = memory.ReadU8(c.SP + 0x30);
                            memory.WriteU8(c.S0 + 0x13, (byte)c.A3);
                        }
                    }
                    // The walk ends at the first zero link.
                    c.S0 = memory.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Restores the registers saved in the prologue and releases the 0x60-byte frame.
            c.RA = memory.ReadU32(c.SP + 0x5C);
            c.FP = memory.ReadU32(c.SP + 0x58);
            c.S7 = memory.ReadU32(c.SP + 0x54);
            c.S6 = memory.ReadU32(c.SP + 0x50);
            c.S5 = memory.ReadU32(c.SP + 0x4C);
            c.S4 = memory.ReadU32(c.SP + 0x48);
            c.S3 = memory.ReadU32(c.SP + 0x44);
            c.S2 = memory.ReadU32(c.SP + 0x40);
            c.S1 = memory.ReadU32(c.SP + 0x3C);
            c.S0 = memory.ReadU32(c.SP + 0x38);
            c.SP += 0x60;
            return;
        }
    }
}
