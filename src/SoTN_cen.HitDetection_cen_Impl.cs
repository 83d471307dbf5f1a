/*
 * Runs one pass of box-overlap hit handling over two fixed arrays of 0xBC-byte records, working
 * only through registers in the CpuContext and through memory. It first walks the 48 records from
 * 0x800733D8 and builds two tables: a word per record at 0x1F800000 holding its +0x3C bits, and a
 * 16-byte box per record at 0x1F8000C0. Then it walks the 128 records from 0x800762D8, ages each
 * one's per-source counters, and tests its box against those tables, taking the first source that
 * matches. A hit is routed to the record named at +0x5C or to the record itself, which then gets
 * an amount from a called function, optional spawned records, flag writes, and either counters set
 * along its +0x60 ring or the removal-and-drop path. Last, it steps every busy node of a linked
 * list of 52-byte nodes through seven frames of values from two byte tables.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cen
{
    /// <summary>
    /// Takes no C# arguments beyond the context and memory and returns nothing; all inputs and
    /// results pass through registers and memory. It opens a 0x60-byte stack frame, saves S0–S7, FP
    /// and RA, and restores them all at the end, so on return A0–A3, V0, V1 and At are the only
    /// registers left changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_cen_Impl(CpuContext c, IMemory m)
    {
        // The cast assumes the IMemory passed in is a PSMemory; any other implementation makes it
        // throw InvalidCastException before anything is written.
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x60;
        // A2 and S4 are the two write cursors of the first scan: A2 moves one flag word per record
        // from 0x1F800000 and S4 one 16-byte box per record from 0x1F8000C0. Forty-eight words
        // take 0xC0 bytes, so the box table begins exactly where the flag table ends.
        c.A2 = 0x1F800000;
        // S4 is stored before it is reused as the box cursor; the other callee-saved registers are
        // stored just below.
        mem.WriteU32(c.SP + 0x48, c.S4);
        c.S4 = 0x1F800000;
        c.S4 |= 0xC0;
        // A3 walks the first table from 0x800733D8 in 0xBC steps while it stays below 0x80075718;
        // the span is 0x2340 bytes, which is 48 records. Its current value is kept at SP+0x28
        // rather than in a register across the loop.
        c.A3 = 0x80070000;
        c.A3 += 0x33D8;
        c.V0 = 0x1;
        // SP+0x38 to SP+0x5C hold the saved registers; the lower slots are locals: SP+0x10 a
        // halfword y, SP+0x18 a halfword scratch, SP+0x20 a size word, SP+0x28 the current record
        // address and SP+0x30 the hit-result byte.
        mem.WriteU32(c.SP + 0x5C, c.RA);
        mem.WriteU32(c.SP + 0x58, c.FP);
        mem.WriteU32(c.SP + 0x54, c.S7);
        mem.WriteU32(c.SP + 0x50, c.S6);
        mem.WriteU32(c.SP + 0x4C, c.S5);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 0x28, c.A3);
        }
        else
        {
            mem.WriteU32(c.SP + 0x28, c.A3);
            // A1 is the record base plus 0x47, so the negative offsets below reach the record's
            // fields: A1-0xB is +0x3C, A1-0x45 is +0x02, A1-0x33 is +0x14, A1-0x37 is +0x10,
            // A1-0x41 is +0x06, A1-0x35 is +0x12, A1-1 is +0x46 and A1 itself is +0x47.
            c.A1 = c.A3 + 0x47;
            while (true)
            {
                // Interrupts.Poll is called at the top of each loop iteration throughout this
                // method, and once more at ImmediateHit.
                Interrupts.Poll(c, m);
                // The +0x3C halfword becomes the slot's flag word even when it is zero. A zero
                // word means no box is written and S4 just moves 0x10 on, and the later scans test
                // a slot's box only after its flag word shares a bit with the record being tested.
                c.V0 = mem.ReadU16((uint)(c.A1 - 0xB));
                if (c.V0 == 0)
                {
                    mem.WriteU32(c.A2, c.V0);
                }
                else
                {
                    mem.WriteU32(c.A2, c.V0);
                    // A record with flag bit 0x80 keeps its nonzero flag word but gets no box; the
                    // second scan treats such a source as a hit without any box test (see
                    // ImmediateHit).
                    c.V0 &= 0x80;
                    if (c.V0 == 0)
                    {
                        // x is the signed +0x02 halfword shifted by the signed +0x10 halfword:
                        // subtracted when +0x14 is nonzero, added when it is zero. For x 100 and
                        // offset 6 that gives 94 with +0x14 set and 106 without; the first store
                        // at S4 is overwritten by the second.
                        c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 - 0x45));
                        mem.WriteU32(c.S4, c.V1);
                        c.V0 = mem.ReadU16((uint)(c.A1 - 0x33));
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1 - 0x37));
                            c.V0 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1 - 0x37));
                            c.V0 = c.V0 + c.V1;
                        }
                        mem.WriteU32(c.S4, c.V0);
                        // A0 and V1 take the signed +0x06 and +0x12 halfwords; their sum is the
                        // box's y and is computed into S3 on both branches below.
                        c.A0 = (uint)(short)mem.ReadU16((uint)(c.A1 - 0x41));
                        c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 - 0x35));
                        c.V0 = mem.ReadU32(c.S4);
                        // Adding 0x20 and comparing unsigned against 0x141 accepts x from -32 to
                        // 288 in one test: x = -32 gives 0 and x = 288 gives 0x140, while x = -33
                        // wraps to 0xFFFFFFFF and fails.
                        c.V0 += 0x20;
                        c.V0 = (uint)(c.V0 < 0x141 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.S3 = c.A0 + c.V1;
                        }
                        else
                        {
                            c.S3 = c.A0 + c.V1;
                            // The same trick for y with 0x121 accepts -32 to 256.
                            c.V0 = c.S3 + 0x20;
                            c.V0 = (uint)(c.V0 < 0x121 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                // Both size bytes, +0x46 and +0x47, must be nonzero; V1 keeps the
                                // +0x46 byte for StoreBox, which reads +0x47 again.
                                c.V1 = mem.ReadU8((uint)(c.A1 - 0x1));
                                if (c.V1 != 0)
                                {
                                    c.V0 = mem.ReadU8(c.A1);
                                    if (c.V0 != 0) goto StoreBox;
                                }
                            }
                        }
                        // Any failed test clears the slot's flag word, so the later scans ignore
                        // this slot even though its +0x3C was nonzero.
                        mem.WriteU32(c.A2, 0);
                        goto SkipSlot;
                    // StoreBox fills the slot's 16 bytes as four words: x, the +0x46 byte, y, the
                    // +0x47 byte. S4 ends at the next slot, which is why it jumps past SkipSlot's
                    // own 0x10 advance.
                    StoreBox:
                        c.S4 += 0x4;
                        mem.WriteU32(c.S4, c.V1);
                        c.S4 += 0x4;
                        mem.WriteU32(c.S4, c.S3);
                        c.V0 = mem.ReadU8(c.A1);
                        c.S4 += 0x4;
                        mem.WriteU32(c.S4, c.V0);
                        c.S4 += 0x4;
                        goto NextSlot;
                    }
                }
            // Both paths move S4 by 0x10 per record, so slot n's box is always at 0x1F8000C0 +
            // 0x10n and its flag word at 0x1F800000 + 4n.
            SkipSlot:
                c.S4 += 0x10;
            NextSlot:
                c.A2 += 0x4;
                c.A1 += 0xBC;
                // The end test uses the reloaded SP+0x28 value plus 0xBC; the advanced address is
                // stored back only while it stays below 0x80075718.
                c.A3 = mem.ReadU32(c.SP + 0x28);
                c.V0 = 0x80070000;
                c.V0 += 0x5718;
                c.A3 += 0xBC;
                c.V0 = c.A3 < c.V0 ? 1u : 0u;
                if (c.V0 == 0) break;
                mem.WriteU32(c.SP + 0x28, c.A3);
            }
            mem.WriteU32(c.SP + 0x28, c.A3);
        }
        // The second scan walks 128 records from 0x800762D8 while the address stays below
        // 0x8007C0D8 (0x80080000 - 0x3F28), a span of 0x5E00 bytes; SP+0x28 again holds the
        // current base.
        c.A3 = 0x80070000;
        c.A3 += 0x62D8;
        c.V0 = 0x1;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 0x28, c.A3);
        }
        else
        {
            mem.WriteU32(c.SP + 0x28, c.A3);
            // S7 is the base plus 0x3E: S7-0x2 is +0x3C, S7-0xA the word at +0x34,
            // S7-0x2A/-0x3C/-0x2E/-0x38/-0x2C are +0x14/+0x02/+0x10/+0x06/+0x12, S7 is +0x3E,
            // S7+0x2/+0x4/+0x6 are +0x40/+0x42/+0x44, S7+0x8/+0x9 the size bytes, S7+0xA is +0x48
            // and S7+0x1E is +0x5C.
            c.S7 = c.A3 + 0x3E;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 holds this record's +0x3C bits until AfterHitEffect reuses it; a zero value
                // or a zero size byte sends the record straight to NextEnemy without aging its
                // counters.
                c.S5 = mem.ReadU16((uint)(c.S7 - 0x2));
                if (c.S5 != 0)
                {
                    c.V0 = mem.ReadU8((uint)(c.S7 + 0x8));
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU8((uint)(c.S7 + 0x9));
                        if (c.V0 != 0)
                        {
                            // Bit 0x100 in the +0x34 word also skips the whole visit, counters
                            // included.
                            c.V0 = mem.ReadU32((uint)(c.S7 - 0xA));
                            c.V0 &= 0x100;
                            if (c.V0 != 0)
                            {
                                c.S0 = 0;
                            }
                            else
                            {
                                // Eleven passes, S0 = 0 to 10, over the bytes at +0x6D..+0x77:
                                // each nonzero byte drops by one. A source's +0x3A halfword later
                                // picks one of these bytes, and a nonzero byte makes that source
                                // ignored for this record.
                                c.S0 = 0;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = mem.ReadU32(c.SP + 0x28);
                                    c.V0 = c.S0 & 0xFFFF;
                                    c.V1 = c.A3 + c.V0;
                                    // V1 is the record base plus the index, so V1 + 0x6D is
                                    // counter S0; the decrement happens only on a nonzero byte, so
                                    // a counter stops at 0 instead of wrapping to 0xFF.
                                    c.V0 = mem.ReadU8((uint)(c.V1 + 0x6D));
                                    if (c.V0 == 0)
                                    {
                                        c.S0 += 0x1;
                                    }
                                    else
                                    {
                                        c.S0 += 0x1;
                                        c.V0 = mem.ReadU8((uint)(c.V1 + 0x6D));
                                        c.V0 -= 0x1;
                                        mem.WriteU8((uint)(c.V1 + 0x6D), (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 0xFFFF;
                                    c.V0 = (uint)(c.V0 < 0xB ? 1 : 0);
                                } while (c.V0 != 0);
                                // The target x goes into S6 the same way as in the first scan,
                                // +0x02 minus +0x10 when +0x14 is nonzero and plus it otherwise,
                                // computed in 32 bits and masked where compared. The gotos jump
                                // over ImmediateHit, which is entered only through its own goto.
                                c.V0 = mem.ReadU16((uint)(c.S7 - 0x2A));
                                c.S6 = mem.ReadU16((uint)(c.S7 - 0x3C));
                                if (c.V0 == 0) goto AddOffset;
                                c.V0 = mem.ReadU16((uint)(c.S7 - 0x2E));
                                c.V0 = c.S6 - c.V0;
                                goto StoreX;
                            // Reached when a source's flag word has bit 0x80: the hit is taken
                            // without a box test. It stores 0xFF from A3 as the hit result, puts
                            // the source's +0x6A halfword masked to 0x7F into this record's +0x44,
                            // and joins CheckPlayer with FP still at that source.
                            ImmediateHit:
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16((uint)(c.FP + 0x6A));
                                mem.WriteU8((uint)(c.SP + 0x30), (byte)c.A3);
                                c.V0 &= 0x7F;
                                mem.WriteU16((uint)(c.S7 + 0x6), (ushort)c.V0);
                                goto CheckPlayer;
                            AddOffset:
                                c.V0 = mem.ReadU16((uint)(c.S7 - 0x2E));
                                c.V0 = c.S6 + c.V0;
                            StoreX:
                                c.S6 = c.V0;
                                // These range checks work in 16 bits: (x + 0x1F) & 0xFFFF < 0x13F
                                // accepts -31 to 287, one unit narrower on each side than the
                                // first scan. x = 0xFFE1 gives 0 and passes; 0xFFE0 gives 0xFFFF
                                // and fails.
                                c.V0 = c.S6 + 0x1F;
                                c.V0 &= 0xFFFF;
                                c.A0 = mem.ReadU16((uint)(c.S7 - 0x38));
                                c.V1 = mem.ReadU16((uint)(c.S7 - 0x2C));
                                c.V0 = (uint)(c.V0 < 0x13F ? 1 : 0);
                                // The target y (+0x06 plus +0x12) is kept as a halfword at SP+0x10
                                // because A0 is reused as a call argument later.
                                c.A0 += c.V1;
                                if (c.V0 == 0)
                                {
                                    mem.WriteU16((uint)(c.SP + 0x10), (ushort)c.A0);
                                    goto NextEnemy;
                                }
                                mem.WriteU16((uint)(c.SP + 0x10), (ushort)c.A0);
                                // y must satisfy (y + 0x1F) & 0xFFFF < 0x11F, that is -31 to 255;
                                // failing either range ends the visit at NextEnemy.
                                c.V0 = c.A0 + 0x1F;
                                c.V0 &= 0xFFFF;
                                c.V0 = (uint)(c.V0 < 0x11F ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    // S2 keeps only bits 0x02–0x20 of this record's +0x3C. A
                                    // source slot takes part only if its flag word shares one of
                                    // them, and a zero S2 skips the source scan entirely, leaving
                                    // only the record 0 test.
                                    c.S2 = c.S5 & 0x3E;
                                    goto NextEnemy;
                                }
                                c.S2 = c.S5 & 0x3E;
                                // The hit-result byte starts at zero for this record; any nonzero
                                // value later means a hit was found.
                                mem.WriteU8((uint)(c.SP + 0x30), 0);
                                c.V0 = mem.ReadU8((uint)(c.S7 + 0x9));
                                c.V1 = mem.ReadU8((uint)(c.S7 + 0x8));
                                // Sizes are kept minus one: S3 holds +0x47 - 1 for the y test and
                                // SP+0x20 holds +0x46 - 1 for the x test.
                                c.S3 = c.V0 - 0x1;
                                c.V1 -= 0x1;
                                if (c.S2 == 0)
                                {
                                    mem.WriteU32(c.SP + 0x20, c.V1);
                                }
                                else
                                {
                                    mem.WriteU32(c.SP + 0x20, c.V1);
                                    // The source scan starts at slot 1: A2 = 0x1F800004, S4 =
                                    // 0x1F8000D0 and FP = 0x80073494, which is 0x800733D8 + 0xBC,
                                    // so it covers records 1 to 47 of the first table. Record 0 is
                                    // never a source here; it is tested only in the CheckPlayer
                                    // step.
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
                                        // S1 is FP + 0x48 and moves with it, so S1-0xE is the
                                        // source's +0x3A, S1-0x14 its +0x34 word, S1+0x22 its
                                        // +0x6A, S1+0x0 its +0x48 byte and S1+0x70 its +0xB8 word.
                                        c.S1 = c.FP + 0x48;
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // A source takes part only when its flag word at A2
                                            // shares a bit with S2; slots cleared in the first
                                            // scan hold zero and never match.
                                            c.V1 = mem.ReadU32(c.A2);
                                            c.V0 = c.S2 & 0xFFFF;
                                            c.V0 &= c.V1;
                                            if (c.V0 != 0)
                                            {
                                                // The source's +0x3A halfword picks the counter byte
                                                // at this record's +0x6D + index; while that counter
                                                // is nonzero the source is skipped.
                                                c.V0 = mem.ReadU16((uint)(c.S1 - 0xE));
                                                c.A3 = mem.ReadU32(c.SP + 0x28);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = mem.ReadU8((uint)(c.V0 + 0x6D));
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 & 0x80;
                                                }
                                                else
                                                {
                                                    // A source whose flag word has bit 0x80 has no box,
                                                    // so it goes to ImmediateHit with A3 = 0xFF instead
                                                    // of the box test.
                                                    c.V0 = c.V1 & 0x80;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A3 = 0xFF;
                                                        goto ImmediateHit;
                                                    }
                                                    c.A3 = 0xFF;
                                                    // Overlap test on x with s = (target +0x46 - 1) +
                                                    // source +0x46: it forms d + s, where d is source x
                                                    // minus target x, and rejects when 2s is below it,
                                                    // so it passes for -s <= d <= s. For s = 18: d = -10
                                                    // gives 8 and passes, d = 20 gives 38 > 36 and
                                                    // fails, and d = -20 gives 0xFFFE and fails.
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 += 0x4;
                                                    c.V1 = mem.ReadU32(c.S4);
                                                    c.A3 = mem.ReadU32(c.SP + 0x20);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = (uint)(c.V0 - c.S6);
                                                    c.V0 += c.V1;
                                                    // The round trip through SP+0x18 cuts d + s to 16
                                                    // bits before the unsigned compare, which is what
                                                    // turns a negative sum into a large value that
                                                    // fails.
                                                    mem.WriteU16((uint)(c.SP + 0x18), (ushort)c.V0);
                                                    c.V0 = mem.ReadU16((uint)(c.SP + 0x18));
                                                    c.V1 <<= 1;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        // S4 advances in 4-byte steps inside the test. Each
                                                        // exit adds whatever is left, so S4 always ends 0x10
                                                        // further on, in step with A2's 4-byte move.
                                                        c.S4 += 0x4;
                                                    }
                                                    else
                                                    {
                                                        c.S4 += 0x4;
                                                        // The y test has the same form, using the source's y
                                                        // and +0x47 byte, the target y from SP+0x10 and S3 =
                                                        // target +0x47 - 1.
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 += 0x4;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU16((uint)(c.SP + 0x10));
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = (uint)(c.V0 - c.A3);
                                                        c.V0 += c.V1;
                                                        mem.WriteU16((uint)(c.SP + 0x18), (ushort)c.V0);
                                                        c.V0 = mem.ReadU16((uint)(c.SP + 0x18));
                                                        c.V1 <<= 1;
                                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S4 += 0x4;
                                                        }
                                                        else
                                                        {
                                                            c.S4 += 0x4;
                                                            // Both boxes overlap. S0 becomes the source's +0x6A
                                                            // halfword masked to 0x7F, the hit kind that
                                                            // StoreHitType writes into this record's +0x44.
                                                            c.A0 = mem.ReadU16((uint)(c.S1 + 0x22));
                                                            c.V0 = mem.ReadU32((uint)(c.S1 - 0x14));
                                                            c.V1 = mem.ReadU32((uint)(c.S7 - 0xA));
                                                            c.V0 &= c.V1;
                                                            // When both records have bit 0x100000 in their +0x34
                                                            // words, the source's own fields are left untouched
                                                            // and the flow goes straight to StoreHitType with A3
                                                            // = 0xFF.
                                                            c.V1 = 0x100000;
                                                            c.V0 &= c.V1;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.S0 = c.A0 & 0x7F;
                                                            }
                                                            else
                                                            {
                                                                // Otherwise the source stores this record's base
                                                                // address at its +0xB8 and gets its +0x48 byte set
                                                                // to 3 if this record's +0x3C has bit 0x08, or 1 if
                                                                // not.
                                                                c.S0 = c.A0 & 0x7F;
                                                                c.A3 = mem.ReadU32(c.SP + 0x28);
                                                                c.V0 = c.S5 & 0x8;
                                                                if (c.V0 == 0)
                                                                {
                                                                    mem.WriteU32((uint)(c.S1 + 0x70), c.A3);
                                                                }
                                                                else
                                                                {
                                                                    mem.WriteU32((uint)(c.S1 + 0x70), c.A3);
                                                                    c.A3 = 0x3;
                                                                    mem.WriteU8((uint)(c.S1 + 0x0), (byte)c.A3);
                                                                    goto CheckHitType;
                                                                }
                                                                c.V0 = 0x1;
                                                                mem.WriteU8((uint)(c.S1 + 0x0), (byte)c.V0);
                                                            CheckHitType:
                                                                c.V0 = c.S0 & 0xFFFF;
                                                                c.A3 = 0x3;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 0xFFFF;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & 0xFFFF;
                                                                    c.V0 = mem.ReadU32((uint)(c.S7 - 0xA));
                                                                    c.V0 &= 0x8000;
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.V0 = 0x4;
                                                                        goto CheckType4;
                                                                    }
                                                                    c.V0 = 0x4;
                                                                    c.V0 = 0x80040000;
                                                                    // 0x80040000 - 0x3824 is 0x8003C7DC; the word there
                                                                    // is read each time and used as the call target,
                                                                    // with A0 = 0x611.
                                                                    c.V0 = mem.ReadU32((uint)(c.V0 - 0x3824));
                                                                    c.A0 = 0x611;
                                                                    c.RA = 0x8019163C;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    // After the call the source's +0x48 byte is set to
                                                                    // 2, replacing the 1 or 3 written just before.
                                                                    c.V0 = 0x2;
                                                                    mem.WriteU8((uint)(c.S1 + 0x0), (byte)c.V0);
                                                                    c.V1 = c.S0 & 0xFFFF;
                                                                }
                                                                c.V0 = 0x4;
                                                            CheckType4:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 0xFF;
                                                                    goto StoreHitType;
                                                                }
                                                                c.A3 = 0xFF;
                                                                c.V0 = mem.ReadU32((uint)(c.S7 - 0xA));
                                                                c.V0 &= 0x4000;
                                                                if (c.V0 == 0) goto StoreHitType;
                                                                c.V0 = 0x80040000;
                                                                c.V0 = mem.ReadU32((uint)(c.V0 - 0x3824));
                                                                c.A0 = 0x611;
                                                                c.RA = 0x8019167C;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 0x2;
                                                                mem.WriteU8((uint)(c.S1 + 0x0), (byte)c.V0);
                                                            }
                                                            c.A3 = 0xFF;
                                                        // Writes the kind into this record's +0x44 and sets
                                                        // the hit result to 0xFF, then leaves the scan: the
                                                        // first matching source wins and later ones are not
                                                        // examined.
                                                        StoreHitType:
                                                            mem.WriteU16((uint)(c.S7 + 0x6), (ushort)c.S0);
                                                            mem.WriteU8((uint)(c.SP + 0x30), (byte)c.A3);
                                                            goto CheckPlayer;
                                                        }
                                                        // A y miss has already moved S4 to the box end, so
                                                        // only A2 advances here; an x miss adds 8 below for
                                                        // the same reason, and a skipped slot adds the full
                                                        // 0x10.
                                                        c.A2 += 0x4;
                                                        goto NextCollider;
                                                    }
                                                    c.A2 += 0x4;
                                                    c.S4 += 0x8;
                                                    goto NextCollider;
                                                }
                                            }
                                            c.A2 += 0x4;
                                            c.S4 += 0x10;
                                        // FP, S1, A2 and S4 move together by one record, one flag
                                        // word and one box; the scan stops once FP reaches
                                        // 0x80075718.
                                        NextCollider:
                                            c.FP += 0xBC;
                                            c.V0 = 0x80070000;
                                            c.V0 += 0x5718;
                                            c.V0 = c.FP < c.V0 ? 1u : 0u;
                                            if (c.V0 == 0) break;
                                            c.S1 += 0xBC;
                                        }
                                        c.S1 += 0xBC;
                                    }
                                }
                            // The record 0 test below runs only when this record's +0x3C has bit
                            // 0x01, against record 0 of the first table (0x800733D8) with slot 0's
                            // flag word and box. Records without that bit go straight to the
                            // hit-result check.
                            CheckPlayer:
                                c.V0 = c.S5 & 0x1;
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU8((uint)(c.SP + 0x30));
                                    if (c.V0 != 0)
                                    {
                                        // A hit already found in the source scan skips the record
                                        // 0 test and keeps FP at that source.
                                        c.A2 = 0x1F800000;
                                        goto ResolveTarget;
                                    }
                                    c.A2 = 0x1F800000;
                                    c.FP = 0x80070000;
                                    c.FP += 0x33D8;
                                    c.V0 = 0x80070000;
                                    // Record 0's own +0x3A halfword, read at 0x80073412, picks the
                                    // counter here; a nonzero counter skips the test.
                                    c.V0 = mem.ReadU16((uint)(c.V0 + 0x3412));
                                    c.A3 = mem.ReadU32(c.SP + 0x28);
                                    c.S4 = 0x1F800000;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8((uint)(c.V0 + 0x6D));
                                    if (c.V0 != 0)
                                    {
                                        c.S4 |= 0xC0;
                                    }
                                    else
                                    {
                                        c.S4 |= 0xC0;
                                        // Slot 0's flag word must have bit 0x01, the same bit this
                                        // record was required to have.
                                        c.V0 = mem.ReadU32(c.A2);
                                        c.V0 &= 0x1;
                                        if (c.V0 != 0)
                                        {
                                            // The same overlap test against box 0: x at
                                            // 0x1F8000C0, size at 0x1F8000C4, y at 0x1F8000C8 and
                                            // size at 0x1F8000CC. S4 is set to absolute addresses
                                            // at each step and ends at 0x1F8000D0 on a full hit,
                                            // just past box 0.
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S4 = 0x1F800000;
                                            c.V1 = 0x1F800000;
                                            c.V1 = mem.ReadU32((uint)(c.V1 + 0xC4));
                                            c.A3 = mem.ReadU32(c.SP + 0x20);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = (uint)(c.V0 - c.S6);
                                            c.V0 += c.V1;
                                            mem.WriteU16((uint)(c.SP + 0x18), (ushort)c.V0);
                                            c.V0 = mem.ReadU16((uint)(c.SP + 0x18));
                                            c.V1 <<= 1;
                                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                            if (c.V0 != 0)
                                            {
                                                c.S4 |= 0xC8;
                                            }
                                            else
                                            {
                                                c.S4 |= 0xC8;
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 0x1F800000;
                                                c.V1 = 0x1F800000;
                                                c.V1 = mem.ReadU32((uint)(c.V1 + 0xCC));
                                                c.A3 = mem.ReadU16((uint)(c.SP + 0x10));
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = (uint)(c.V0 - c.A3);
                                                c.V0 += c.V1;
                                                mem.WriteU16((uint)(c.SP + 0x18), (ushort)c.V0);
                                                c.V0 = mem.ReadU16((uint)(c.SP + 0x18));
                                                c.V1 <<= 1;
                                                c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                if (c.V0 != 0)
                                                {
                                                    c.S4 |= 0xD0;
                                                }
                                                else
                                                {
                                                    c.S4 |= 0xD0;
                                                    // When this record's signed +0x40 is nonzero and
                                                    // greater than record 0's signed +0x3E (0x80073416),
                                                    // record 0 gets this record's base at +0xB8
                                                    // (0x80073490), +0x48 set to 3 or 1 by bit 0x08 of
                                                    // this record's +0x3C, +0x44 from this record's
                                                    // +0x42, and +0x3E replaced by this record's +0x40.
                                                    c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7 + 0x2));
                                                    if (c.V1 != 0)
                                                    {
                                                        c.V0 = 0x80070000;
                                                        c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 0x3416));
                                                        // The compare is signed: a record with +0x40 of 3
                                                        // updates record 0 only while record 0's +0x3E is 2
                                                        // or less.
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S5 & 0x8;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 0x8;
                                                            c.A3 = mem.ReadU32(c.SP + 0x28);
                                                            c.At = 0x80070000;
                                                            mem.WriteU32((uint)(c.At + 0x3490), c.A3);
                                                            if (c.V0 == 0)
                                                            {
                                                                c.A3 = 0x3;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 0x3;
                                                                c.At = 0x80070000;
                                                                mem.WriteU8((uint)(c.At + 0x3420), (byte)c.A3);
                                                                goto StoreKnockback;
                                                            }
                                                            c.V0 = 0x1;
                                                            c.At = 0x80070000;
                                                            mem.WriteU8((uint)(c.At + 0x3420), (byte)c.V0);
                                                        StoreKnockback:
                                                            c.V0 = mem.ReadU16((uint)(c.S7 + 0x4));
                                                            mem.WriteU16((uint)(c.FP + 0x44), (ushort)c.V0);
                                                            c.V0 = mem.ReadU16((uint)(c.S7 + 0x2));
                                                            mem.WriteU16((uint)(c.FP + 0x3E), (ushort)c.V0);
                                                        }
                                                    }
                                                    // A box hit on record 0 always marks the hit,
                                                    // whether or not the writes above happened: result
                                                    // 0xFF, this record's +0x48 byte set to 0x80, and
                                                    // its +0x44 set to record 0's +0x6A masked to 0x7F.
                                                    // FP stays at record 0 as the source for the steps
                                                    // below.
                                                    c.A3 = 0xFF;
                                                    mem.WriteU8((uint)(c.SP + 0x30), (byte)c.A3);
                                                    c.V1 = mem.ReadU16((uint)(c.FP + 0x6A));
                                                    c.V0 = 0x80;
                                                    mem.WriteU8((uint)(c.S7 + 0xA), (byte)c.V0);
                                                    c.V1 &= 0x7F;
                                                    mem.WriteU16((uint)(c.S7 + 0x6), (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // With no hit from either test the visit ends here.
                                c.V0 = mem.ReadU8((uint)(c.SP + 0x30));
                                if (c.V0 == 0) goto NextEnemy;
                            ResolveTarget:
                                c.A0 = mem.ReadU32((uint)(c.S7 + 0x1E));
                                if (c.A0 == 0)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = mem.ReadU16((uint)(c.S7 + 0x6));
                                    mem.WriteU16((uint)(c.S3 + 0x44), (ushort)c.V0);
                                    c.V0 = mem.ReadU8((uint)(c.S7 + 0xA));
                                    mem.WriteU8((uint)(c.S3 + 0x48), (byte)c.V0);
                                    goto CheckTarget;
                                }
                                c.S3 = mem.ReadU32(c.SP + 0x28);
                            CheckTarget:
                                c.V0 = mem.ReadU32((uint)(c.S3 + 0x34));
                                c.V0 &= 0x100;
                                if (c.V0 == 0)
                                {
                                    c.V0 = mem.ReadU8((uint)(c.SP + 0x30));
                                    if (c.V0 != 0)
                                    {
                                        // SP+0x18 now holds the source's +0x6A masked to 0x7F and
                                        // keeps it until the drop step reads it again.
                                        c.V0 = mem.ReadU16((uint)(c.FP + 0x6A));
                                        c.V0 &= 0x7F;
                                        mem.WriteU16((uint)(c.SP + 0x18), (ushort)c.V0);
                                        c.V1 = mem.ReadU16((uint)(c.SP + 0x18));
                                        c.V0 = 0x2;
                                        // Kind 2 always spawns a helper record; kind 6 does so
                                        // only when this record's +0x3C has bit 0x20; other kinds
                                        // go to AfterHitEffect.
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
                                                goto AfterHitEffect;
                                            }
                                            c.V0 = c.S5 & 0x20;
                                            if (c.V0 == 0) goto AfterHitEffect;
                                        }
                                        c.A0 = 0x80080000;
                                        c.A0 -= 0x56A8;
                                        c.A1 = c.A0 + 0x1780;
                                        c.RA = 0x801918C8;
                                        // AllocEntity_cen gets the range 0x8007A958 to 0x8007C0D8,
                                        // which is the last 32 of the 128 records this scan walks;
                                        // a nonzero result is set up by CreateEntityFromEntity_cen
                                        // with A0 = 7, A1 = the current record and A2 = the new
                                        // one.
                                        AllocEntity_cen(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 0x7;
                                        }
                                        else
                                        {
                                            c.A0 = 0x7;
                                            c.A1 = mem.ReadU32(c.SP + 0x28);
                                            c.A2 = c.S1;
                                            c.RA = 0x801918E0;
                                            CreateEntityFromEntity_cen(c, m);
                                        }
                                    AfterHitEffect:
                                        c.V0 = mem.ReadU16((uint)(c.S3 + 0x3A));
                                        c.V0 <<= 1;
                                        c.At = 0x80180000;
                                        c.At += c.V0;
                                        // S5 is reused here and no longer holds this record's
                                        // +0x3C bits; later tests of those bits read +0x3C again
                                        // from memory.
                                        c.S5 = mem.ReadU16((uint)(c.At + 0x7E4));
                                        if (c.S5 == 0)
                                        {
                                            c.V0 = 0xFFFF;
                                        }
                                        else
                                        {
                                            c.V0 = 0xFFFF;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 0x7;
                                            c.A0 = 0x1;
                                            c.V0 &= 0xFFFF;
                                            c.V0 >>= 3;
                                            c.At = 0x80040000;
                                            c.At += c.V0;
                                            c.V1 = mem.ReadU8((uint)(c.At - 0x4084));
                                            c.A0 <<= (int)(c.A1 & 0x1F);
                                            c.V1 |= c.A0;
                                            c.At = 0x80040000;
                                            c.At += c.V0;
                                            mem.WriteU8((uint)(c.At - 0x4084), (byte)c.V1);
                                        }
                                        // This block runs when bit 0x02 of the byte at 0x80097973
                                        // is set and the taking record's +0x34 lacks bit
                                        // 0x1000000. If the word at 0x80097410 is nonzero, the
                                        // function at the word 0x8003C7B4 is called with the word
                                        // at 0x80097414, and 0x80097410 is then cleared.
                                        c.V0 = 0x80090000;
                                        c.V0 = mem.ReadU8((uint)(c.V0 + 0x7973));
                                        c.V0 &= 0x2;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = 0x1000000;
                                        }
                                        else
                                        {
                                            c.S1 = 0x1000000;
                                            c.V0 = mem.ReadU32((uint)(c.S3 + 0x34));
                                            c.V0 &= c.S1;
                                            if (c.V0 == 0)
                                            {
                                                c.S0 = 0x80090000;
                                                c.S0 += 0x7410;
                                                c.V0 = mem.ReadU32(c.S0);
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 0x80090000;
                                                    c.A0 = mem.ReadU32((uint)(c.A0 + 0x7414));
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32((uint)(c.V0 - 0x384C));
                                                    c.RA = 0x80191998;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    mem.WriteU32(c.S0, 0);
                                                }
                                                c.V1 = mem.ReadU16((uint)(c.S3 + 0x3A));
                                                // V1 * 5 << 3 is V1 * 40, the size of one entry in
                                                // the table whose base is the word at 0x8003C808;
                                                // for +0x3A = 3 the entry starts 120 bytes in, and
                                                // its first word goes to BottomCornerText_cen with
                                                // A1 = 0.
                                                c.V0 = c.V1 << 2;
                                                c.V0 += c.V1;
                                                c.V1 = 0x80040000;
                                                c.V1 = mem.ReadU32((uint)(c.V1 - 0x37F8));
                                                c.V0 <<= 3;
                                                c.V0 += c.V1;
                                                c.A0 = mem.ReadU32(c.V0);
                                                c.A1 = 0;
                                                c.RA = 0x801919C8;
                                                BottomCornerText_cen(c, m);
                                                c.V0 = mem.ReadU32((uint)(c.S3 + 0x34));
                                                // Setting bit 0x1000000 in +0x34 makes the text step
                                                // above run once per taking record.
                                                c.V0 |= c.S1;
                                                mem.WriteU32((uint)(c.S3 + 0x34), c.V0);
                                            }
                                        }
                                        // The hit-result byte is cleared here and rebuilt below
                                        // for the counter writes. When this record's +0x3C has bit
                                        // 0x08 and the source's +0x3C has bit 0x04, the taking
                                        // record goes straight to KillEnemy.
                                        c.V0 = mem.ReadU16((uint)(c.S7 - 0x2));
                                        c.V0 &= 0x8;
                                        if (c.V0 == 0)
                                        {
                                            mem.WriteU8((uint)(c.SP + 0x30), 0);
                                        }
                                        else
                                        {
                                            mem.WriteU8((uint)(c.SP + 0x30), 0);
                                            c.V0 = mem.ReadU16((uint)(c.FP + 0x3C));
                                            c.V0 &= 0x4;
                                            if (c.V0 != 0) goto KillEnemy;
                                        }
                                        // A zero signed +0x3E on the taking record also goes
                                        // straight to KillEnemy.
                                        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3 + 0x3E));
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP + 0x40));
                                            // A source with zero signed +0x40 leaves S5 at 0, so
                                            // the path reaches NoDamage through TestDamage,
                                            // possibly after the +0x42 table sets a hit result.
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = 0;
                                            }
                                            else
                                            {
                                                c.S5 = 0;
                                                c.V0 = mem.ReadU16((uint)(c.FP + 0x3C));
                                                c.V0 &= 0x80;
                                                // Unless the source's +0x3C has bit 0x80, the hit
                                                // point becomes the midpoint of the two boxes: S6 =
                                                // (target x + source x) / 2 and SP+0x10 = (target y
                                                // + source y) / 2. After a box-tested hit S4 sits
                                                // 0x10 past the source's box, so S4 - 0x10 is its x
                                                // and +0x8 later its y.
                                                if (c.V0 == 0)
                                                {
                                                    c.S4 -= 0x10;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 += 0x8;
                                                    c.A3 = mem.ReadU16((uint)(c.SP + 0x10));
                                                    c.V0 = c.S6 + c.V0;
                                                    // Each sum is taken in 16 bits, sign-extended, and
                                                    // the sign bit is added before shifting, so halving
                                                    // rounds toward zero: 100 + 121 = 221 gives 110, and
                                                    // a sum of -5 gives -2 in the low 16 bits.
                                                    c.V0 <<= 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 >>= 31;
                                                    c.V1 += c.V0;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 <<= 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 >>= 31;
                                                    c.V1 += c.V0;
                                                    c.V1 >>= 1;
                                                    mem.WriteU16((uint)(c.SP + 0x10), (ushort)c.V1);
                                                }
                                                // The list head is 0x80086FEC plus 52 times the word
                                                // at 0x800973F8 (v*2 + v, *4, + v, *4 = 52v). The
                                                // loop follows the word at +0 of each node and
                                                // claims the first node whose +0x32 halfword is 8.
                                                c.V0 = 0x80090000;
                                                c.V0 = mem.ReadU32((uint)(c.V0 + 0x73F8));
                                                c.V1 = c.V0 << 1;
                                                c.V1 += c.V0;
                                                c.V1 <<= 2;
                                                c.V1 += c.V0;
                                                c.V1 <<= 2;
                                                c.V0 = 0x80080000;
                                                c.V0 += 0x6FEC;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        // A node whose +0x32 isn't 8 is passed over; a zero
                                                        // link ends the search without claiming anything.
                                                        c.V1 = mem.ReadU16((uint)(c.S0 + 0x32));
                                                        c.V0 = 0x8;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 0x199;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 0x199;
                                                            mem.WriteU16((uint)(c.S0 + 0xE), (ushort)c.V0);
                                                            c.RA = 0x80191AC8;
                                                            // The claimed node gets +0x0E = 0x199 and four x
                                                            // values: left = S6 + r - 16 at +0x08 and +0x20,
                                                            // right = S6 + r + 16 at +0x14 and +0x2C, with r =
                                                            // Random_cen() & 7. For S6 100 and r 5 that is 89
                                                            // and 121.
                                                            Random_cen(c, m);
                                                            c.V0 &= 0x7;
                                                            c.V0 -= 0xD;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 0x3;
                                                            c.V0 += 0x1D;
                                                            mem.WriteU16((uint)(c.S0 + 0x20), (ushort)c.V1);
                                                            mem.WriteU16((uint)(c.S0 + 0x8), (ushort)c.V1);
                                                            mem.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
                                                            mem.WriteU16((uint)(c.S0 + 0x14), (ushort)c.V0);
                                                            c.RA = 0x80191AF0;
                                                            // A second random r sets top = y + r - 13 at +0x0A
                                                            // and +0x16 and bottom = y + r + 19 at +0x22 and
                                                            // +0x2E; +0x13 is cleared so the frame pass at the
                                                            // end starts this node at frame 0.
                                                            Random_cen(c, m);
                                                            c.V0 &= 0x7;
                                                            c.A3 = mem.ReadU16((uint)(c.SP + 0x10));
                                                            c.V0 -= 0xA;
                                                            mem.WriteU8((uint)(c.S0 + 0x13), 0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 0x3;
                                                            c.V0 += 0x1D;
                                                            mem.WriteU16((uint)(c.S0 + 0x16), (ushort)c.V1);
                                                            mem.WriteU16((uint)(c.S0 + 0xA), (ushort)c.V1);
                                                            mem.WriteU16((uint)(c.S0 + 0x2E), (ushort)c.V0);
                                                            mem.WriteU16((uint)(c.S0 + 0x22), (ushort)c.V0);
                                                            // +0x26 becomes one more than the larger of the
                                                            // source's and this record's +0x24 halfwords,
                                                            // compared unsigned; for 5 and 9 it is 10.
                                                            c.V1 = mem.ReadU16((uint)(c.FP + 0x24));
                                                            c.V0 = mem.ReadU16((uint)(c.S7 - 0x1A));
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = mem.ReadU16((uint)(c.FP + 0x24));
                                                                c.V0 += 0x1;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = mem.ReadU16((uint)(c.S7 - 0x1A));
                                                                c.V0 += 0x1;
                                                            }
                                                            mem.WriteU16((uint)(c.S0 + 0x26), (ushort)c.V0);
                                                            c.V0 = 0x2;
                                                            // +0x32 = 2 marks the node as taken and the break
                                                            // stops the search, so at most one node is claimed
                                                            // per hit.
                                                            mem.WriteU16((uint)(c.S0 + 0x32), (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = mem.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }
                                                // A source with nonzero signed +0x40 and a taking
                                                // record whose +0x3E is not 0x7FFF get the amount S5
                                                // from the function at the word 0x8003C828, called
                                                // with A0 = this record's base (not S3) and A1 = the
                                                // source.
                                                c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP + 0x40));
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 0x7FFF;
                                                }
                                                else
                                                {
                                                    c.A3 = 0x7FFF;
                                                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3 + 0x3E));
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0;
                                                        goto AfterDamage;
                                                    }
                                                    c.S5 = 0;
                                                    c.A0 = mem.ReadU32(c.SP + 0x28);
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32((uint)(c.V0 - 0x37D8));
                                                    c.A1 = c.FP;
                                                    c.RA = 0x80191BA4;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = mem.ReadU16((uint)(c.FP + 0x3C));
                                                    c.V0 = 0x4;
                                                    // A source whose +0x3C halfword equals exactly 4
                                                    // forces the amount to 0.
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0;
                                                    }
                                                    // When bit 0x02 of the byte at 0x8009796F is set,
                                                    // the taking record's +0x34 lacks bit 0x4000000 and
                                                    // the amount's low 16 bits are nonzero, a record is
                                                    // requested from 0x8007D858 to 0x8007EFD8; without
                                                    // one the flow goes on to CheckDamageFlags.
                                                    c.V0 = 0x80090000;
                                                    c.V0 = mem.ReadU8((uint)(c.V0 + 0x796F));
                                                    c.V0 &= 0x2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = 0x4000000;
                                                        goto AfterDamage;
                                                    }
                                                    c.V1 = 0x4000000;
                                                    c.V0 = mem.ReadU32((uint)(c.S3 + 0x34));
                                                    c.V0 &= c.V1;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.S5 & 0xFFFF;
                                                        goto AfterDamage;
                                                    }
                                                    c.V0 = c.S5 & 0xFFFF;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        goto CheckDamageFlags;
                                                    }
                                                    c.V1 = c.S5 & 0xFFFF;
                                                    c.A0 = 0x80080000;
                                                    c.A0 -= 0x27A8;
                                                    c.A1 = c.A0 + 0x1780;
                                                    c.RA = 0x80191C00;
                                                    AllocEntity_cen(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        goto CheckDamageFlags;
                                                    }
                                                    c.V1 = c.S5 & 0xFFFF;
                                                    c.A0 = c.S1;
                                                    c.RA = 0x80191C14;
                                                    // The new record is passed to DestroyEntity_cen
                                                    // first and then set up with +0x26 = 4, the word
                                                    // 0x80192398 at +0x28, the hit point at +0x02 and
                                                    // +0x06, and the amount at +0x30.
                                                    DestroyEntity_cen(c, m);
                                                    c.V0 = 0x4;
                                                    mem.WriteU16((uint)(c.S1 + 0x26), (ushort)c.V0);
                                                    c.V0 = 0x80190000;
                                                    c.V0 += 0x2398;
                                                    mem.WriteU32((uint)(c.S1 + 0x28), c.V0);
                                                    mem.WriteU16((uint)(c.S1 + 0x2), (ushort)c.S6);
                                                    c.A3 = mem.ReadU16((uint)(c.SP + 0x10));
                                                    mem.WriteU16((uint)(c.S1 + 0x30), (ushort)c.S5);
                                                    mem.WriteU16((uint)(c.S1 + 0x6), (ushort)c.A3);
                                                    goto AfterDamage;
                                                }
                                                c.S5 = 0;
                                            }
                                        AfterDamage:
                                            c.V1 = c.S5 & 0xFFFF;
                                        // The amount's top two bits act as flags over a 14-bit
                                        // value. Exactly 0xC000 sets bit 0x20 in the taking
                                        // record's +0x48 and zeroes the amount. Any other amount
                                        // with bit 0x8000 sets the hit result to 9.
                                        CheckDamageFlags:
                                            c.V0 = 0xC000;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 0x8000;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 0x8000;
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 0x9;
                                                }
                                                else
                                                {
                                                    c.A3 = 0x9;
                                                    mem.WriteU8((uint)(c.SP + 0x30), (byte)c.A3);
                                                    goto CheckRemaining;
                                                }
                                                // With bit 0x8000 clear, bits 0xFFC0 of the source's
                                                // +0x42 are matched against ten halfwords at
                                                // 0x80180B18; if none of those bits is set, or no
                                                // entry shares one, the hit result stays 0.
                                                c.S2 = mem.ReadU16((uint)(c.FP + 0x42));
                                                c.V0 = c.S2 & 0xFFC0;
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0;
                                                    goto CheckRemaining;
                                                }
                                                c.S0 = 0;
                                                c.A0 = 0x80180000;
                                                c.A0 += 0xB18;
                                                c.V1 = c.S0 & 0xFFFF;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 += c.A0;
                                                    c.V0 = mem.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S0 += 0x1;
                                                        goto StoreElementHit;
                                                    }
                                                    c.S0 += 0x1;
                                                    c.V0 = c.S0 & 0xFFFF;
                                                    c.V0 = (uint)(c.V0 < 0xA ? 1 : 0);
                                                    if (c.V0 == 0) break;
                                                    c.V1 = c.S0 & 0xFFFF;
                                                }
                                                c.V1 = c.S0 & 0xFFFF;
                                                c.V0 = c.S5 & 0xFFFF;
                                                goto TestDamage;
                                            StoreElementHit:
                                                c.At = 0x80180000;
                                                c.At += c.V1;
                                                c.V1 = mem.ReadU8((uint)(c.At + 0xB2C));
                                                mem.WriteU8((uint)(c.SP + 0x30), (byte)c.V1);
                                                goto CheckRemaining;
                                            }
                                            c.V0 = mem.ReadU8((uint)(c.S3 + 0x48));
                                            c.S5 = 0;
                                            c.V0 |= 0x20;
                                            mem.WriteU8((uint)(c.S3 + 0x48), (byte)c.V0);
                                        CheckRemaining:
                                            c.V0 = c.S5 & 0xFFFF;
                                        // A zero amount goes to NoDamage.
                                        TestDamage:
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 0x8000;
                                                goto NoDamage;
                                            }
                                            // With bit 0x8000 the low 14 bits are added to the
                                            // taking record's +0x3E and the sum is capped at the
                                            // halfword at +0x4 of its 40-byte entry: +0x3E 50 plus
                                            // 30 with a cap of 64 gives 64. This path skips the
                                            // call, the subtraction and the bit 0x40 spawn.
                                            c.V0 = c.S5 & 0x8000;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 0x3FFF;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 0x3FFF;
                                                c.V1 = mem.ReadU16((uint)(c.S3 + 0x3E));
                                                c.A0 = mem.ReadU16((uint)(c.S3 + 0x3A));
                                                c.V1 += c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 += c.A0;
                                                c.V0 <<= 3;
                                                mem.WriteU16((uint)(c.S3 + 0x3E), (ushort)c.V1);
                                                c.A0 = 0x80040000;
                                                c.A0 = mem.ReadU32((uint)(c.A0 - 0x37F8));
                                                c.V1 <<= 16;
                                                c.V0 += c.A0;
                                                c.S2 = mem.ReadU16((uint)(c.V0 + 0x4));
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0) goto PropagateToParts;
                                                mem.WriteU16((uint)(c.S3 + 0x3E), (ushort)c.S2);
                                                goto PropagateToParts;
                                            }
                                            // Otherwise the amount is cut to its low 14 bits. A
                                            // taking record with +0x34 bit 0x10 makes a call
                                            // through the word at 0x8003C7DC with A0 = 0x705 when
                                            // the word at 0x8003C9A0 is nonzero, else 0x62E when
                                            // the source's +0x6A has bit 0x80, else 0x678.
                                            c.V0 = mem.ReadU32((uint)(c.S3 + 0x34));
                                            c.V0 &= 0x10;
                                            if (c.V0 == 0)
                                            {
                                                c.S5 &= 0x3FFF;
                                            }
                                            else
                                            {
                                                c.S5 &= 0x3FFF;
                                                c.V0 = 0x80040000;
                                                c.V0 = mem.ReadU32((uint)(c.V0 - 0x3660));
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 0x705;
                                                }
                                                else
                                                {
                                                    c.A0 = 0x705;
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32((uint)(c.V0 - 0x3824));
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = mem.ReadU16((uint)(c.FP + 0x6A));
                                                c.V0 &= 0x80;
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 0x62E;
                                                }
                                                else
                                                {
                                                    c.A0 = 0x62E;
                                                    c.V0 = 0x80040000;
                                                    c.V0 = mem.ReadU32((uint)(c.V0 - 0x3824));
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = 0x80040000;
                                                c.V0 = mem.ReadU32((uint)(c.V0 - 0x3824));
                                                c.A0 = 0x678;
                                            PlayHitSound:
                                                c.RA = 0x80191DA4;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // Unless +0x3E is 0x7FFE, the amount is subtracted
                                            // from it and +0x48 gains 3 if +0x3E was below twice
                                            // the amount, 2 if below four times, else 1, all
                                            // signed. For +0x3E 30: amount 20 gives 3 and leaves
                                            // 10, 10 gives 2, 5 gives 1.
                                            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S3 + 0x3E));
                                            c.V0 = 0x7FFE;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 0xFFFF;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5 & 0xFFFF;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = mem.ReadU8((uint)(c.S3 + 0x48));
                                                    c.V0 |= 0x3;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = mem.ReadU8((uint)(c.S3 + 0x48));
                                                        c.V0 |= 0x2;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = mem.ReadU8((uint)(c.S3 + 0x48));
                                                        c.V0 |= 0x1;
                                                    }
                                                }
                                                mem.WriteU8((uint)(c.S3 + 0x48), (byte)c.V0);
                                                c.V0 = mem.ReadU16((uint)(c.S3 + 0x3E));
                                                c.V0 -= c.S5;
                                                mem.WriteU16((uint)(c.S3 + 0x3E), (ushort)c.V0);
                                            }
                                            // When the source's +0x42 has bit 0x40 and the taking
                                            // record's +0x3C has bit 0x10, another helper from
                                            // 0x8007A958..0x8007C0D8 is created with A0 = 0xD,
                                            // placed at the hit point with +0x24 = 0xC0.
                                            c.V0 = mem.ReadU16((uint)(c.FP + 0x42));
                                            c.V0 &= 0x40;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = mem.ReadU16((uint)(c.S3 + 0x3C));
                                                c.V0 &= 0x10;
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 0x80080000;
                                                    c.A0 -= 0x56A8;
                                                    c.A1 = c.A0 + 0x1780;
                                                    c.RA = 0x80191E44;
                                                    AllocEntity_cen(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.A0 = 0xD;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0xD;
                                                        c.A1 = mem.ReadU32(c.SP + 0x28);
                                                        c.A2 = c.S1;
                                                        c.RA = 0x80191E5C;
                                                        CreateEntityFromEntity_cen(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7 - 0x3C));
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        // The new helper's +0x30 is set to 1 only when this
                                                        // record's signed x at +0x02 is less than the
                                                        // hit-point x in S6; otherwise +0x30 is not written
                                                        // here.
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0)
                                                        {
                                                            c.V0 = 0x1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 0x1;
                                                            mem.WriteU16((uint)(c.S1 + 0x30), (ushort)c.V0);
                                                        }
                                                        mem.WriteU16((uint)(c.S1 + 0x2), (ushort)c.S6);
                                                        c.A3 = mem.ReadU16((uint)(c.SP + 0x10));
                                                        c.V0 = 0xC0;
                                                        mem.WriteU16((uint)(c.S1 + 0x6), (ushort)c.A3);
                                                        mem.WriteU16((uint)(c.S1 + 0x24), (ushort)c.V0);
                                                    }
                                                }
                                            }
                                        // A taking record whose signed +0x3E is still above zero
                                        // is not removed; zero or below falls through to
                                        // KillEnemy.
                                        PropagateToParts:
                                            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3 + 0x3E));
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A1 = mem.ReadU16((uint)(c.FP + 0x3A));
                                                c.A2 = 0x400000;
                                                c.V1 = c.S1 + c.A1;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = mem.ReadU8((uint)(c.FP + 0x49));
                                                    // Each ring member gets the counter picked by the
                                                    // source's +0x3A set to the source's +0x49 byte,
                                                    // plus one when the member's address is higher than
                                                    // S3's.
                                                    c.V0 = c.S3 < c.S1 ? 1u : 0u;
                                                    if (c.V0 == 0)
                                                    {
                                                        mem.WriteU8((uint)(c.V1 + 0x6D), (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        mem.WriteU8((uint)(c.V1 + 0x6D), (byte)c.A0);
                                                        c.V0 = c.A0 + 0x1;
                                                        mem.WriteU8((uint)(c.V1 + 0x6D), (byte)c.V0);
                                                    }
                                                    // Unless this record's +0x34 has bit 0x400000, each
                                                    // member also takes the source's +0x58. A member
                                                    // with zero +0x6A and no bits of 0x0F in +0x34 gets
                                                    // +0x6A from its +0x16.
                                                    c.V0 = mem.ReadU32((uint)(c.S7 - 0xA));
                                                    c.V0 &= c.A2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = mem.ReadU16((uint)(c.FP + 0x58));
                                                        mem.WriteU16((uint)(c.S1 + 0x58), (ushort)c.V0);
                                                    }
                                                    c.V0 = mem.ReadU16((uint)(c.S1 + 0x6A));
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = mem.ReadU32((uint)(c.S1 + 0x34));
                                                        c.V0 &= 0xF;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = mem.ReadU16((uint)(c.S1 + 0x16));
                                                            mem.WriteU16((uint)(c.S1 + 0x6A), (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = mem.ReadU32((uint)(c.S1 + 0x34));
                                                    c.A3 = mem.ReadU8((uint)(c.SP + 0x30));
                                                    c.V0 |= 0xF;
                                                    mem.WriteU8((uint)(c.S1 + 0x49), (byte)c.A3);
                                                    mem.WriteU32((uint)(c.S1 + 0x34), c.V0);
                                                    // Every member then gets the hit-result byte at
                                                    // +0x49 and bits 0x0F in +0x34. The +0x60 link leads
                                                    // on; a zero link ends at NextEnemy, and coming back
                                                    // to S3 ends at AdvanceEnemy after the same S7
                                                    // advance.
                                                    c.S1 = mem.ReadU32((uint)(c.S1 + 0x60));
                                                    if (c.S1 == 0) goto NextEnemy;
                                                    if (c.S1 == c.S3) break;
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 += 0xBC;
                                                goto AdvanceEnemy;
                                            }
                                        }
                                    // The taking record is passed to
                                    // PreventEntityFromRespawning_cen, and S6 is reused as the
                                    // address of its 40-byte entry in the table at the word
                                    // 0x8003C808.
                                    KillEnemy:
                                        c.A0 = c.S3;
                                        c.RA = 0x80191F4C;
                                        PreventEntityFromRespawning_cen(c, m);
                                        c.V0 = mem.ReadU16((uint)(c.S3 + 0x3A));
                                        c.A0 = 0x80040000;
                                        c.A0 = mem.ReadU32((uint)(c.A0 - 0x37F8));
                                        c.V1 = c.V0 << 2;
                                        c.V1 += c.V0;
                                        c.V1 <<= 3;
                                        c.V0 = mem.ReadU8((uint)(c.S3 + 0x48));
                                        c.V0 &= 0x80;
                                        // Unless the +0x48 byte has bit 0x80, the function at the
                                        // word 0x8003C848 is called with the entry's +0x18 and
                                        // +0x16 halfwords.
                                        if (c.V0 != 0)
                                        {
                                            c.S6 = c.V1 + c.A0;
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = mem.ReadU16((uint)(c.S6 + 0x18));
                                            c.A1 = mem.ReadU16((uint)(c.S6 + 0x16));
                                            c.V0 = 0x80040000;
                                            c.V0 = mem.ReadU32((uint)(c.V0 - 0x37B8));
                                            c.RA = 0x80191F94;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = mem.ReadU32((uint)(c.S3 + 0x34));
                                            c.V0 &= 0x1000;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = 0xF0000;
                                            }
                                            else
                                            {
                                                // For a record with +0x34 bit 0x1000, the word at
                                                // 0x80097BF4 goes up by one only while it is at most
                                                // 0xF423E (999998), so it stops at 999999: 999998
                                                // becomes 999999, and 999999 stays.
                                                c.V0 = 0xF0000;
                                                c.A0 = 0x80090000;
                                                c.A0 += 0x7BF4;
                                                c.V1 = mem.ReadU32(c.A0);
                                                c.V0 |= 0x423E;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 + 0x1;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 0x1;
                                                    mem.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 0xC00 of the halfword at +0x34 allow a drop. rand()
                                        // runs first and its low byte goes to S0; S0 >> 10 (1, 2
                                        // or 3) then picks a byte at 0x80180B04 + that, passed to
                                        // the function at the word 0x8003C878.
                                        c.V0 = mem.ReadU16((uint)(c.S3 + 0x34));
                                        c.S0 = c.V0 & 0xC00;
                                        if (c.S0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 0x80191FE4;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 0x80180000;
                                            c.At += c.V1;
                                            c.A0 = mem.ReadU8((uint)(c.At + 0xB04));
                                            c.V1 = 0x80040000;
                                            c.V1 = mem.ReadU32((uint)(c.V1 - 0x3788));
                                            c.S0 = c.V0 & 0xFF;
                                            c.RA = 0x80192008;
                                            Dispatcher.Call(c, m, c.V1);
                                            // The drop happens only when the random byte is below
                                            // the call's result, compared signed: 40 against 64
                                            // drops, 64 against 64 doesn't.
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                // The drop record comes from 0x8007A958..0x8007C0D8;
                                                // without one nothing more is set up. S5 starts at 0
                                                // and is written later to the new record's +0x94.
                                                c.A0 = 0x80080000;
                                                c.A0 -= 0x56A8;
                                                c.A1 = c.A0 + 0x1780;
                                                c.RA = 0x80192024;
                                                AllocEntity_cen(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0)
                                                {
                                                    c.S5 = 0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0;
                                                    c.V1 = mem.ReadU16((uint)(c.SP + 0x18));
                                                    c.V0 = 0x5;
                                                    // When the kind saved at SP+0x18 is 5, the value
                                                    // comes from pairs of halfwords at 0x80180B78:
                                                    // rand() & 0xFFF is compared with each pair's first
                                                    // halfword, and the second halfword of the first
                                                    // pair whose first is not below it is used. For
                                                    // 0x300 against (0x100, a), (0x400, b), b is chosen.
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 0x80180000;
                                                        c.S0 += 0xB78;
                                                        c.RA = 0x80192050;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 0xFFF;
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = mem.ReadU16(c.S0);
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.S0 += 0x2;
                                                                break;
                                                            }
                                                            c.S0 += 0x2;
                                                            c.S0 += 0x2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the function at the word 0x8003C87C is
                                                        // called with the 40-byte entry and its result
                                                        // chooses the source: bit 0x40 selects the entry's
                                                        // +0x1A halfword, and in that case S5 takes the
                                                        // 0x801807E4 table value for the record's +0x3A.
                                                        c.V0 = 0x80040000;
                                                        c.V0 = mem.ReadU32((uint)(c.V0 - 0x3784));
                                                        c.A0 = c.S6;
                                                        c.RA = 0x80192084;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 0x40;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            c.S2 = mem.ReadU16((uint)(c.S6 + 0x1A));
                                                            c.V0 = 0x173;
                                                            c.V1 = c.S2 & 0xFFFF;
                                                            // The value 0x173 is replaced by 0x16A when the word
                                                            // at 0x8003BDE0 is zero; that path skips the S5
                                                            // lookup.
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 0x80040000;
                                                                c.V0 = mem.ReadU32((uint)(c.V0 - 0x4220));
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.S2 = 0x16A;
                                                                    goto HaveDrop;
                                                                }
                                                            }
                                                            c.V0 = mem.ReadU16((uint)(c.S3 + 0x3A));
                                                            c.V0 <<= 1;
                                                            c.At = 0x80180000;
                                                            c.At += c.V0;
                                                            c.S5 = mem.ReadU16((uint)(c.At + 0x7E4));
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            goto SpawnDrop;
                                                        }
                                                        // Bit 0x20 selects the entry's +0x1C halfword; with
                                                        // neither bit the call's result is used as an index
                                                        // into halfwords at 0x80180B38.
                                                        c.V0 = c.V1 & 0x20;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            goto LookupDrop;
                                                        }
                                                        c.V0 = c.S2 & 0xFFFF;
                                                        c.S2 = mem.ReadU16((uint)(c.S6 + 0x1C));
                                                        c.V0 = c.S2 & 0xFFFF;
                                                        goto SpawnDrop;
                                                    }
                                                    c.S2 = mem.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 0xFFFF;
                                                    goto SpawnDrop;
                                                LookupDrop:
                                                    c.V0 <<= 1;
                                                    c.At = 0x80180000;
                                                    c.At += c.V0;
                                                    c.S2 = mem.ReadU16((uint)(c.At + 0xB38));
                                                HaveDrop:
                                                    c.V0 = c.S2 & 0xFFFF;
                                                // Values from 0x80 up are lowered by 0x80 and
                                                // created with A0 = 0xA, lower ones with A0 = 3:
                                                // 0x85 becomes 5 with 0xA, 0x10 stays 0x10 with 3.
                                                SpawnDrop:
                                                    c.V0 = (uint)(c.V0 < 0x80 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 0x3;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 0x3;
                                                        c.S2 -= 0x80;
                                                        c.A0 = 0xA;
                                                    }
                                                    c.A1 = mem.ReadU32(c.SP + 0x28);
                                                    c.A2 = c.S1;
                                                    c.RA = 0x80192140;
                                                    CreateEntityFromEntity_cen(c, m);
                                                    // The new record then gets S5 as a word at +0x94,
                                                    // the value at +0x30, and the word 0xFFFC8000 at
                                                    // +0x0C.
                                                    c.V1 = 0xFFFC0000;
                                                    c.V1 |= 0x8000;
                                                    c.V0 = c.S5 & 0xFFFF;
                                                    mem.WriteU32((uint)(c.S1 + 0x94), c.V0);
                                                    mem.WriteU16((uint)(c.S1 + 0x30), (ushort)c.S2);
                                                    mem.WriteU32((uint)(c.S1 + 0xC), c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Every member of the taking record's ring, from S3 along
                                        // the +0x60 links, gets +0x34 ORed with 0x10C100 and then
                                        // bit 0x20000000 cleared by the mask 0xDFFFFFFF, and +0x6A
                                        // filled from +0x16 when it is zero.
                                        c.A1 = 0x100000;
                                        c.A1 |= 0xC100;
                                        c.A0 = 0xDFFF0000;
                                        c.A0 |= 0xFFFF;
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = mem.ReadU32((uint)(c.S1 + 0x34));
                                            c.V1 = mem.ReadU16((uint)(c.S1 + 0x6A));
                                            c.V0 |= c.A1;
                                            c.V0 &= c.A0;
                                            if (c.V1 != 0)
                                            {
                                                mem.WriteU32((uint)(c.S1 + 0x34), c.V0);
                                            }
                                            else
                                            {
                                                mem.WriteU32((uint)(c.S1 + 0x34), c.V0);
                                                c.V0 = mem.ReadU16((uint)(c.S1 + 0x16));
                                                mem.WriteU16((uint)(c.S1 + 0x6A), (ushort)c.V0);
                                            }
                                            // Each member also gets the hit-result byte at +0x49
                                            // and bits 0x0F in +0x34; a zero link ends at
                                            // NextEnemy, and coming back to S3 ends the walk.
                                            c.V0 = mem.ReadU32((uint)(c.S1 + 0x34));
                                            c.A3 = mem.ReadU8((uint)(c.SP + 0x30));
                                            c.V0 |= 0xF;
                                            mem.WriteU8((uint)(c.S1 + 0x49), (byte)c.A3);
                                            mem.WriteU32((uint)(c.S1 + 0x34), c.V0);
                                            c.S1 = mem.ReadU32((uint)(c.S1 + 0x60));
                                            if (c.S1 == 0) goto NextEnemy;
                                        } while (c.S1 != c.S3);
                                        c.S7 += 0xBC;
                                        goto AdvanceEnemy;
                                    // When the taking record's +0x48 byte has no bits of 0x0F set,
                                    // bit 0x10 is added to it.
                                    NoDamage:
                                        c.V1 = mem.ReadU8((uint)(c.S3 + 0x48));
                                        c.V0 = c.V1 & 0xF;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = c.V1 | 0x10;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 0x10;
                                            mem.WriteU8((uint)(c.S3 + 0x48), (byte)c.V0);
                                        }
                                        c.V0 = mem.ReadU32((uint)(c.S3 + 0x34));
                                        c.V0 &= 0x10;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            // A record with +0x34 bit 0x10 hit by a source with
                                            // nonzero signed +0x40 makes the call through the word
                                            // at 0x8003C7DC with A0 = 0x611.
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP + 0x40));
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 0x80040000;
                                                c.V0 = mem.ReadU32((uint)(c.V0 - 0x3824));
                                                c.A0 = 0x611;
                                                c.RA = 0x80192214;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Walks the ring from S3 setting the source-picked counter
                                        // to the source's +0x49 byte, plus one above S3's address.
                                        // When this record's signed +0x3E is 0x7FFF, only members
                                        // whose own +0x3E is also 0x7FFF are set.
                                        c.A1 = mem.ReadU16((uint)(c.FP + 0x3A));
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                            c.A3 = 0x7FFF;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 0x3E));
                                                if (c.V0 != c.V1) goto NextPart;
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = mem.ReadU8((uint)(c.FP + 0x49));
                                            c.V0 = c.S3 < c.S1 ? 1u : 0u;
                                            if (c.V0 == 0)
                                            {
                                                mem.WriteU8((uint)(c.V1 + 0x6D), (byte)c.A0);
                                            }
                                            else
                                            {
                                                mem.WriteU8((uint)(c.V1 + 0x6D), (byte)c.A0);
                                                c.V0 = c.A0 + 0x1;
                                                mem.WriteU8((uint)(c.V1 + 0x6D), (byte)c.V0);
                                            }
                                        // The walk stops at a zero link or on coming back to S3,
                                        // then falls through to NextEnemy.
                                        NextPart:
                                            c.S1 = mem.ReadU32((uint)(c.S1 + 0x60));
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            // NextEnemy moves S7 with the record; paths that already moved it enter at
            // AdvanceEnemy.
            NextEnemy:
                c.S7 += 0xBC;
            AdvanceEnemy:
                c.A3 = mem.ReadU32(c.SP + 0x28);
                c.V0 = 0x80080000;
                c.V0 -= 0x3F28;
                c.A3 += 0xBC;
                c.V0 = c.A3 < c.V0 ? 1u : 0u;
                if (c.V0 == 0) break;
                mem.WriteU32(c.SP + 0x28, c.A3);
            }
            mem.WriteU32(c.SP + 0x28, c.A3);
        }
        // Final pass over the same 52-byte node list, from the head at 0x80086FEC plus 52 times
        // the word at 0x800973F8; nodes whose +0x32 is 8 are left alone.
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU32((uint)(c.V0 + 0x73F8));
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000;
        c.V0 += 0x6FEC;
        c.S0 = c.V1 + c.V0;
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
                c.V0 = mem.ReadU16((uint)(c.S0 + 0x32));
                if (c.V0 != c.A1)
                {
                    // Frame f from +0x13 reads b at 0x80180B08 + f and c at 0x80180B10 + f,
                    // writing b to +0x0C and +0x24, b + 0x20 to +0x18 and +0x30, c to +0x0D and
                    // +0x19, and c + 0x20 to +0x25 and +0x31.
                    c.A3 = mem.ReadU8((uint)(c.S0 + 0x13));
                    mem.WriteU8((uint)(c.SP + 0x30), (byte)c.A3);
                    c.A0 = mem.ReadU8((uint)(c.SP + 0x30));
                    c.At = 0x80180000;
                    c.At += c.A0;
                    c.V0 = mem.ReadU8((uint)(c.At + 0xB08));
                    c.V1 = c.V0 + 0x20;
                    mem.WriteU8((uint)(c.S0 + 0x24), (byte)c.V0);
                    mem.WriteU8((uint)(c.S0 + 0xC), (byte)c.V0);
                    mem.WriteU8((uint)(c.S0 + 0x30), (byte)c.V1);
                    mem.WriteU8((uint)(c.S0 + 0x18), (byte)c.V1);
                    c.At = 0x80180000;
                    c.At += c.A0;
                    c.V0 = mem.ReadU8((uint)(c.At + 0xB10));
                    // The frame then advances; on reaching 7 the node's +0x32 goes back to 8 and
                    // +0x13 keeps 6, so a node claimed at frame 0 uses frames 0 to 6 over seven
                    // calls before it can be claimed again.
                    c.A3 += 0x1;
                    mem.WriteU8((uint)(c.SP + 0x30), (byte)c.A3);
                    c.V1 = c.V0 + 0x20;
                    mem.WriteU8((uint)(c.S0 + 0x19), (byte)c.V0);
                    mem.WriteU8((uint)(c.S0 + 0xD), (byte)c.V0);
                    mem.WriteU8((uint)(c.S0 + 0x31), (byte)c.V1);
                    mem.WriteU8((uint)(c.S0 + 0x25), (byte)c.V1);
                    c.V0 = mem.ReadU8((uint)(c.SP + 0x30));
                    c.V0 = (uint)(c.V0 < 0x7 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        mem.WriteU16((uint)(c.S0 + 0x32), (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = mem.ReadU8((uint)(c.SP + 0x30));
                        mem.WriteU8((uint)(c.S0 + 0x13), (byte)c.A3);
                    }
                }
                // The word at +0 links to the next node, and a zero link ends the pass.
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Restores every saved register from the frame and releases its 0x60 bytes.
        c.RA = mem.ReadU32(c.SP + 0x5C);
        c.FP = mem.ReadU32(c.SP + 0x58);
        c.S7 = mem.ReadU32(c.SP + 0x54);
        c.S6 = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4C);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x60;
    }
}
