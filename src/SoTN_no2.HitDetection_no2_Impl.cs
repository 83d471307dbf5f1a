/*
 * Runs one pass of box-overlap tests between two fixed tables of 0xBC-byte records and applies the
 * result of each overlap to the records involved. A first loop builds two arrays at 0x1F800000
 * from the 48 records starting at 0x800733D8: one 32-bit word per record, and one 16-byte box per
 * record. A second loop walks 128 records from 0x800762D8, ticks down each record's eleven
 * countdown bytes, and tests its box against records 1 to 47 of the first table and, failing that,
 * record 0. A hit leaves a code byte in SP+0x30 and the hitting record in FP. Later steps use them
 * to change the 16-bit value at +0x3E of a target record, flag the ring of records linked through
 * +0x60, create records through CreateEntityFromEntity_no2, and tear the target down when the
 * value reaches zero or less. A last walk over a linked list steps any node that a hit started
 * during the pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// Works on a guest register set and guest memory. RA, FP and S0-S7 are spilled into a
    /// 0x60-byte frame on entry, then reloaded and the frame released at the end. Registers a
    /// caller relies on therefore come back unchanged, while V0, V1, A0-A3 and At keep whatever the
    /// last step left in them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_no2_Impl(CpuContext c, IMemory m)
    {
        // A direct cast, so an IMemory that is not a PSMemory makes the method throw
        // InvalidCastException before it writes anything.
        var p = (PSMemory)m;

        // Frame slots: SP+0x10 holds the scanned record's 16-bit y. SP+0x18 is 16-bit scratch for
        // the overlap tests and later holds the hitter's +0x6A value. SP+0x20 holds the scanned
        // box byte +0x46 minus one. SP+0x28 holds the current base of whichever table is being
        // walked. The byte at SP+0x30 holds the hit code. Offsets 0x38 to 0x5C hold the saved
        // registers.
        c.SP -= 0x60;
        // A2 walks an array of 32-bit words at 0x1F800000, one per first-table record. S4 walks
        // 16-byte boxes starting at 0x1F8000C0, which is exactly 48 * 4 bytes later, so the box
        // array begins right after the last word.
        c.A2 = 0x1F800000u;
        p.WriteU32(c.SP + 0x0048, c.S4);
        c.S4 = 0x1F800000u;
        c.S4 |= 0x000000C0u;
        // First table: 0xBC-byte records from 0x800733D8 up to 0x80075718, which is 0x2340 / 0xBC
        // = 48 records. The loop below runs once per record and has no empty case.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 0x33D8u;
        c.V0 = 1;
        p.WriteU32(c.SP + 0x005C, c.RA);
        p.WriteU32(c.SP + 0x0058, c.FP);
        p.WriteU32(c.SP + 0x0054, c.S7);
        p.WriteU32(c.SP + 0x0050, c.S6);
        p.WriteU32(c.SP + 0x004C, c.S5);
        p.WriteU32(c.SP + 0x0044, c.S3);
        p.WriteU32(c.SP + 0x0040, c.S2);
        p.WriteU32(c.SP + 0x003C, c.S1);
        p.WriteU32(c.SP + 0x0038, c.S0);
        if (c.V0 == 0)
        {
            p.WriteU32(c.SP + 0x0028, c.A3);
        }
        else
        {
            p.WriteU32(c.SP + 0x0028, c.A3);
            // A1 points 0x47 bytes into the record, so the offsets below map to fields as follows:
            // A1-0x0B is +0x3C, A1-0x45 is +0x02, A1-0x33 is +0x14, A1-0x37 is +0x10, A1-0x41 is
            // +0x06, A1-0x35 is +0x12, A1-1 is +0x46 and A1 itself is +0x47.
            c.A1 = c.A3 + 0x0047;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The 16-bit value at +0x3C is copied into this record's word whether or not a box
                // gets built. A zero value builds no box, and the second loop's mask test then
                // never matches this record.
                c.V0 = p.ReadU16(c.A1 - 0x000B);
                if (c.V0 == 0)
                {
                    p.WriteU32(c.A2, c.V0);
                }
                else
                {
                    p.WriteU32(c.A2, c.V0);
                    // A record whose value has bit 0x80 set keeps its nonzero word but gets no
                    // box. The second loop treats such a word as a hit without any overlap test
                    // (see SetHitEffect).
                    c.V0 = c.V0 & 0x00000080;
                    if (c.V0 == 0)
                    {
                        // x is the signed 16-bit value at +0x02 moved by the signed offset at
                        // +0x10. The offset is subtracted when the 16-bit value at +0x14 is
                        // nonzero and added otherwise, so 100 and 8 give 92 or 108. The first
                        // write to *S4 is replaced by the second.
                        c.V1 = (uint)(int)(short)p.ReadU16(c.A1 - 0x0045);
                        p.WriteU32(c.S4, c.V1);
                        c.V0 = p.ReadU16(c.A1 - 0x0033);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(int)(short)p.ReadU16(c.A1 - 0x0037);
                            c.V0 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(int)(short)p.ReadU16(c.A1 - 0x0037);
                            c.V0 = c.V0 + c.V1;
                        }
                        p.WriteU32(c.S4, c.V0);
                        c.A0 = (uint)(int)(short)p.ReadU16(c.A1 - 0x0041);
                        c.V1 = (uint)(int)(short)p.ReadU16(c.A1 - 0x0035);
                        c.V0 = p.ReadU32(c.S4);
                        // Adding 0x20 and comparing unsigned against 0x141 accepts x from -32 to
                        // 288 in one test, because a smaller x wraps to a huge unsigned value. For
                        // example, x = -40 gives 0xFFFFFFF8, which fails.
                        c.V0 = c.V0 + 0x00000020;
                        c.V0 = (uint)((c.V0 < unchecked(0x141u)) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.S3 = c.A0 + c.V1;
                        }
                        else
                        {
                            // y is the sum of the signed values at +0x06 and +0x12. The same
                            // wrap-around test, with 0x121, keeps it within -32..256.
                            c.S3 = c.A0 + c.V1;
                            c.V0 = c.S3 + 0x00000020;
                            c.V0 = (uint)((c.V0 < unchecked(0x121u)) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                // Both box bytes, +0x46 and +0x47, must be nonzero. The overlap
                                // tests in the second loop add them as half-extents, so a zero in
                                // either leaves no usable box.
                                c.V1 = p.ReadU8(c.A1 - 0x0001);
                                if (c.V1 != 0)
                                {
                                    c.V0 = p.ReadU8(c.A1);
                                    if (c.V0 != 0)
                                    {
                                        goto StoreHitbox;
                                    }
                                }
                            }
                        }
                        // Any rejection clears the word, so later mask tests skip this record even
                        // though its +0x3C was nonzero. The box slot keeps whatever had been
                        // written to it.
                        p.WriteU32(c.A2, 0);
                        goto SkipHitbox;
// Box layout is four 32-bit slots: x, the byte at +0x46, y, and the byte at +0x47. S4 finishes 16
// bytes further on, at the next record's box.
StoreHitbox:
                        c.S4 = c.S4 + 0x00000004;
                        p.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 0x00000004;
                        p.WriteU32(c.S4, c.S3);
                        c.V0 = p.ReadU8(c.A1);
                        c.S4 = c.S4 + 0x00000004;
                        p.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 0x00000004;
                        goto NextPlayerHitbox;
                    }
                }
SkipHitbox:
                c.S4 = c.S4 + 0x00000010;
NextPlayerHitbox:
                c.A2 = c.A2 + 0x00000004;
                c.A1 = c.A1 + 0x000000BC;
                // The record base survives only in SP+0x28, so it is reloaded rather than kept in
                // a register. The loop stops once the next base would reach 0x80075718.
                c.A3 = p.ReadU32(c.SP + 0x0028);
                c.V0 = 0x80070000u;
                c.V0 = c.V0 + 0x5718u;
                c.A3 = c.A3 + 0x000000BC;
                c.V0 = (uint)((c.A3 < c.V0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                p.WriteU32(c.SP + 0x0028, c.A3);
            }
            p.WriteU32(c.SP + 0x0028, c.A3);
        }
        // Second table: 0xBC-byte records from 0x800762D8 up to 0x8007C0D8, which is 0x5E00 / 0xBC
        // = 128 records. From here SP+0x28 tracks this table's current base.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 0x62D8u;
        c.V0 = 1;
        if (c.V0 == 0)
        {
            p.WriteU32(c.SP + 0x0028, c.A3);
        }
        else
        {
            p.WriteU32(c.SP + 0x0028, c.A3);
            // S7 points 0x3E bytes into the scanned record and advances with it. So S7-0x02 is
            // +0x3C, S7+0x08 and S7+0x09 are the box bytes +0x46 and +0x47, S7-0x0A is +0x34,
            // S7-0x3C is +0x02, S7+0x02 is +0x40, S7+0x06 is +0x44, S7+0x0A is +0x48 and S7+0x1E
            // is +0x5C.
            c.S7 = c.A3 + 0x003E;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 holds the scanned record's 16-bit flags from +0x3C until MarkEnemySeen reuses
                // it. Zero flags, a zero box byte, or bit 0x100 of the 32-bit value at +0x34 each
                // skip the record entirely, including its countdown.
                c.S5 = p.ReadU16(c.S7 - 0x0002);
                if (c.S5 != 0)
                {
                    c.V0 = p.ReadU8(c.S7 + 0x0008);
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU8(c.S7 + 0x0009);
                        if (c.V0 != 0)
                        {
                            c.V0 = p.ReadU32(c.S7 - 0x000A);
                            c.V0 = c.V0 & 0x00000100;
                            if (c.V0 != 0)
                            {
                                c.S0 = 0;
                            }
                            else
                            {
                                c.S0 = 0;
                                // Eleven countdown bytes at +0x6D..+0x77 each drop by one per pass
                                // until they reach zero, then stay there. The byte at index k is
                                // later read with k taken from a first-table record's +0x3A; while
                                // it is nonzero, that record cannot hit this one.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = p.ReadU32(c.SP + 0x0028);
                                    c.V0 = c.S0 & 0xFFFF;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = p.ReadU8(c.V1 + 0x006D);
                                    if (c.V0 == 0)
                                    {
                                        c.S0 = c.S0 + 1;
                                    }
                                    else
                                    {
                                        c.S0 = c.S0 + 1;
                                        c.V0 = p.ReadU8(c.V1 + 0x006D);
                                        c.V0 = c.V0 - 1;
                                        p.WriteU8(c.V1 + 0x006D, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 0xFFFF;
                                    c.V0 = (uint)((c.V0 < 11) ? 1 : 0);
                                }
                                while (c.V0 != 0);
                                // Same x rule as the first loop, using the fields at +0x14, +0x10
                                // and +0x02. The result stays in S6 for the overlap tests and the
                                // later midpoint.
                                c.V0 = p.ReadU16(c.S7 - 0x002A);
                                c.S6 = p.ReadU16(c.S7 - 0x003C);
                                if (c.V0 == 0) goto AddHitboxOffset;
                                c.V0 = p.ReadU16(c.S7 - 0x002E);
                                c.V0 = c.S6 - c.V0;
                                goto StoreHitboxX;
// Reached only from the attacker loop, when the attacker's word has bit 0x80. No box test is made:
// the attacker's +0x6A masked to 7 bits goes to the scanned +0x44 and the hit code becomes 0xFF.
// FP, A2 and S4 stay at that attacker.
SetHitEffect:
                                Interrupts.Poll(c, m);
                                c.V0 = p.ReadU16(c.FP + 0x006A);
                                p.WriteU8(c.SP + 0x0030, (byte)c.A3);
                                c.V0 = c.V0 & 0x0000007F;
                                p.WriteU16(c.S7 + 0x0006, (ushort)c.V0);
                                goto CheckPlayerHit;
AddHitboxOffset:
                                c.V0 = p.ReadU16(c.S7 - 0x002E);
                                c.V0 = c.S6 + c.V0;
StoreHitboxX:
                                c.S6 = c.V0;
                                // 16-bit window test: (x + 0x1F) & 0xFFFF below 0x13F accepts x
                                // from -31 to 287. This is one step narrower on each side than the
                                // first loop's -32..288.
                                c.V0 = c.S6 + 0x0000001F;
                                c.V0 = c.V0 & 0x0000FFFF;
                                c.A0 = p.ReadU16(c.S7 - 0x0038);
                                c.V1 = p.ReadU16(c.S7 - 0x002C);
                                c.V0 = (uint)((c.V0 < unchecked(0x13Fu)) ? 1 : 0);
                                // y, the sum of +0x06 and +0x12, lives only in its 16-bit stack
                                // slot because A0 is reused for call arguments below. It is
                                // written on both paths, even when x was rejected.
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0)
                                {
                                    p.WriteU16(c.SP + 0x0010, (ushort)c.A0);
                                    goto NextEntity;
                                }
                                p.WriteU16(c.SP + 0x0010, (ushort)c.A0);
                                // y must fall within -31..255, that is (y + 0x1F) & 0xFFFF below
                                // 0x11F. A miss on either axis moves on to the next scanned
                                // record.
                                c.V0 = c.A0 + 0x0000001F;
                                c.V0 = c.V0 & 0x0000FFFF;
                                c.V0 = (uint)((c.V0 < unchecked(0x11Fu)) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    // S2 keeps bits 1-5 (mask 0x3E) of the flags. An attacker's
                                    // word must share one of these bits to be tested. With none
                                    // set, the attacker loop is skipped and only record 0 can hit.
                                    c.S2 = c.S5 & 0x0000003E;
                                    goto NextEntity;
                                }
                                c.S2 = c.S5 & 0x0000003E;
                                // The hit code is cleared before any test. A nonzero byte here
                                // after the tests is the only signal that a hit happened.
                                p.WriteU8(c.SP + 0x0030, 0);
                                c.V0 = p.ReadU8(c.S7 + 0x0009);
                                c.V1 = p.ReadU8(c.S7 + 0x0008);
                                // S3 holds box byte +0x47 minus one and SP+0x20 holds +0x46 minus
                                // one. With sum = own byte - 1 + other byte, the test rejects when
                                // 2 * sum < (u16)(dx + sum), so a hit needs |dx| <= sum. For
                                // example, bytes 4 and 8 give sum 11: dx = 11 hits and dx = 12
                                // misses.
                                c.S3 = c.V0 - 0x00000001;
                                c.V1 = c.V1 - 0x00000001;
                                if (c.S2 == 0)
                                {
                                    p.WriteU32(c.SP + 0x0020, c.V1);
                                }
                                else
                                {
                                    p.WriteU32(c.SP + 0x0020, c.V1);
                                    // Attackers start at index 1: word 0x1F800004, box 0x1F8000D0
                                    // and record 0x80073494 = 0x800733D8 + 0xBC. Record 0 is left
                                    // for the separate test at CheckPlayerHit.
                                    c.A2 = 0x1F800000u;
                                    c.A2 = c.A2 | 0x00000004;
                                    c.S4 = 0x1F800000u;
                                    c.FP = 0x80070000u;
                                    c.FP = c.FP + 0x3494u;
                                    c.V0 = 1;
                                    if (c.V0 == 0)
                                    {
                                        c.S4 = c.S4 | 0x000000D0u;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 0x000000D0u;
                                        // S1 runs 0x48 bytes into the attacker record, so S1-0x0E
                                        // is +0x3A, S1-0x14 is +0x34, S1+0x22 is +0x6A and S1+0x70
                                        // is +0xB8. S1 advances by 0xBC in step with FP.
                                        c.S1 = c.FP + 0x0048;
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // V1 keeps the attacker's word for the bit 0x80 test
                                            // further down.
                                            c.V1 = p.ReadU32(c.A2);
                                            c.V0 = c.S2 & 0xFFFF;
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0)
                                            {
                                                // The attacker's 16-bit +0x3A picks which of the
                                                // scanned record's countdown bytes applies. A
                                                // nonzero byte skips this attacker, but the loop
                                                // goes on to the next one.
                                                c.V0 = p.ReadU16(c.S1 - 0x000E);
                                                c.A3 = p.ReadU32(c.SP + 0x0028);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = p.ReadU8(c.V0 + 0x006D);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 & 0x00000080;
                                                }
                                                else
                                                {
                                                    // A matching attacker whose word has bit 0x80, a
                                                    // record that got no box in the first loop, hits
                                                    // without any overlap test.
                                                    c.V0 = c.V1 & 0x00000080;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A3 = 0xFF;
                                                        goto SetHitEffect;
                                                    }
                                                    c.A3 = 0xFF;
                                                    // x overlap test against this attacker. Take
                                                    // attacker x 100 with byte 8, and scanned x 110 with
                                                    // byte 4: sum is 11 and 100 - 110 + 11 = 1, which is
                                                    // not above 22, so x overlaps. At scanned x 120 the
                                                    // value is -9, stored as 0xFFF7, and the attacker is
                                                    // rejected.
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 0x00000004;
                                                    c.V1 = p.ReadU32(c.S4);
                                                    c.A3 = p.ReadU32(c.SP + 0x0020);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // Writing and re-reading the 16-bit slot truncates
                                                    // the difference to 16 bits. This turns a small
                                                    // negative value into one larger than 2 * sum, so
                                                    // one unsigned compare covers both sides.
                                                    p.WriteU16(c.SP + 0x0018, (ushort)c.V0);
                                                    c.V0 = p.ReadU16(c.SP + 0x0018);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S4 = c.S4 + 0x00000004;
                                                    }
                                                    else
                                                    {
                                                        c.S4 = c.S4 + 0x00000004;
                                                        // Same test on y, using the box's y slot, the box
                                                        // byte plus S3, and the scanned y from SP+0x10.
                                                        c.V0 = p.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 0x00000004;
                                                        c.V1 = p.ReadU32(c.S4);
                                                        c.A3 = p.ReadU16(c.SP + 0x0010);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        p.WriteU16(c.SP + 0x0018, (ushort)c.V0);
                                                        c.V0 = p.ReadU16(c.SP + 0x0018);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S4 = c.S4 + 0x00000004;
                                                        }
                                                        else
                                                        {
                                                            // After both axes pass, S4 has moved 16 bytes and
                                                            // points at the next box. S4 - 0x10 is therefore
                                                            // this attacker's box when the midpoint step runs
                                                            // later.
                                                            c.S4 = c.S4 + 0x00000004;
                                                            // When both the attacker's and the scanned record's
                                                            // 32-bit +0x34 have bit 0x100000, the state writes
                                                            // below are skipped. Only the 7-bit value from the
                                                            // attacker's +0x6A and code 255 are stored.
                                                            c.A0 = p.ReadU16(c.S1 + 0x0022);
                                                            c.V0 = p.ReadU32(c.S1 - 0x0014);
                                                            c.V1 = p.ReadU32(c.S7 - 0x000A);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 0x00100000;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.S0 = c.A0 & 0x0000007F;
                                                            }
                                                            else
                                                            {
                                                                c.S0 = c.A0 & 0x0000007F;
                                                                // The attacker's +0xB8 receives the scanned record's
                                                                // base address. Its byte at +0x48 becomes 3 if the
                                                                // scanned flags have bit 0x08, and 1 otherwise.
                                                                c.A3 = p.ReadU32(c.SP + 0x0028);
                                                                c.V0 = c.S5 & 0x00000008;
                                                                if (c.V0 == 0)
                                                                {
                                                                    p.WriteU32(c.S1 + 0x0070, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    p.WriteU32(c.S1 + 0x0070, c.A3);
                                                                    c.A3 = 3;
                                                                    p.WriteU8(c.S1, (byte)c.A3);
                                                                    goto AfterHitState;
                                                                }
                                                                c.V0 = 1;
                                                                p.WriteU8(c.S1, (byte)c.V0);
AfterHitState:
                                                                c.V0 = c.S0 & 0xFFFF;
                                                                c.A3 = 3;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 0xFFFF;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & 0xFFFF;
                                                                    c.V0 = p.ReadU32(c.S7 - 0x000A);
                                                                    c.V0 = c.V0 & 0x00008000;
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.V0 = 4;
                                                                        goto CheckElement4;
                                                                    }
                                                                    c.V0 = 4;
                                                                    c.V0 = 0x80040000u;
                                                                    c.V0 = p.ReadU32(c.V0 - 0x3824u);
                                                                    c.A0 = 0x00000611u;
                                                                    c.RA = 0x801B8F04u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    p.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 0xFFFF;
                                                                }
                                                                c.V0 = 4;
// For a value of 4, the same call and the same +0x48 = 2 happen when the scanned +0x34 has bit
// 0x4000 instead. Every other value goes straight to StoreHitParams.
CheckElement4:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255;
                                                                    goto StoreHitParams;
                                                                }
                                                                c.A3 = 255;
                                                                c.V0 = p.ReadU32(c.S7 - 0x000A);
                                                                c.V0 = c.V0 & 0x00004000;
                                                                if (c.V0 == 0) goto StoreHitParams;
                                                                c.V0 = 0x80040000u;
                                                                c.V0 = p.ReadU32(c.V0 - 0x3824u);
                                                                c.A0 = 0x00000611u;
                                                                c.RA = 0x801B8F44u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                p.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255;
// The 7-bit value goes to the scanned record's +0x44, the hit code becomes 255, and control leaves
// the attacker loop. So only the first matching attacker in table order is applied to a record per
// pass.
StoreHitParams:
                                                            p.WriteU16(c.S7 + 0x0006, (ushort)c.S0);
                                                            p.WriteU8(c.SP + 0x0030, (byte)c.A3);
                                                            goto CheckPlayerHit;
                                                        }
                                                        c.A2 = c.A2 + 0x00000004;
                                                        goto NextAttacker;
                                                    }
                                                    c.A2 = c.A2 + 0x00000004;
                                                    c.S4 = c.S4 + 0x00000008;
                                                    goto NextAttacker;
                                                }
                                            }
                                            // Each way out of an attacker without a hit adds 4 to
                                            // A2 and 16 in total to S4. An x miss adds 4 + 4 + 8,
                                            // a y miss adds 4 + 4 + 4 + 4, and a mask or countdown
                                            // miss adds 16 here at once.
                                            c.A2 = c.A2 + 0x00000004;
                                            c.S4 = c.S4 + 0x00000010;
NextAttacker:
                                            c.FP = c.FP + 0x000000BC;
                                            c.V0 = 0x80070000u;
                                            c.V0 = c.V0 + 0x5718u;
                                            c.V0 = (uint)((c.FP < c.V0) ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                break;
                                            }
                                            c.S1 = c.S1 + 0x000000BC;
                                        }
                                        c.S1 = c.S1 + 0x000000BC;
                                    }
                                }
CheckPlayerHit:
                                c.V0 = c.S5 & 0x00000001;
                                if (c.V0 != 0)
                                {
                                    c.V0 = p.ReadU8(c.SP + 0x0030);
                                    if (c.V0 != 0)
                                    {
                                        c.A2 = 0x1F800000u;
                                        goto ApplyHit;
                                    }
                                    c.A2 = 0x1F800000u;
                                    // 0x80073412 is record 0's +0x3A and picks a countdown byte as
                                    // it does for other attackers. Record 0's word must have bit
                                    // 0x01, rather than share a bit with the S2 mask.
                                    c.FP = 0x80070000u;
                                    c.FP = c.FP + 0x33D8u;
                                    c.V0 = 0x80070000u;
                                    c.V0 = p.ReadU16(c.V0 + 0x3412u);
                                    c.A3 = p.ReadU32(c.SP + 0x0028);
                                    c.S4 = 0x1F800000u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = p.ReadU8(c.V0 + 0x006D);
                                    if (c.V0 != 0)
                                    {
                                        c.S4 = c.S4 | 0x000000C0u;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 0x000000C0u;
                                        c.V0 = p.ReadU32(c.A2);
                                        c.V0 = c.V0 & 0x00000001;
                                        if (c.V0 != 0)
                                        {
                                            // Overlap test against record 0's box: x at
                                            // 0x1F8000C0, its byte at 0x1F8000C4, y at 0x1F8000C8
                                            // and its byte at 0x1F8000CC. On a full overlap S4
                                            // ends at 0x1F8000D0, so S4 - 0x10 is record 0's box
                                            // for the midpoint step.
                                            c.V0 = p.ReadU16(c.S4);
                                            c.S4 = 0x1F800000u;
                                            c.V1 = 0x1F800000u;
                                            c.V1 = p.ReadU32(c.V1 + 0x00C4u);
                                            c.A3 = p.ReadU32(c.SP + 0x0020);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            p.WriteU16(c.SP + 0x0018, (ushort)c.V0);
                                            c.V0 = p.ReadU16(c.SP + 0x0018);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                            if (c.V0 != 0)
                                            {
                                                c.S4 = c.S4 | 0x000000C8u;
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 | 0x000000C8u;
                                                c.V0 = p.ReadU16(c.S4);
                                                c.S4 = 0x1F800000u;
                                                c.V1 = 0x1F800000u;
                                                c.V1 = p.ReadU32(c.V1 + 0x00CCu);
                                                c.A3 = p.ReadU16(c.SP + 0x0010);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                p.WriteU16(c.SP + 0x0018, (ushort)c.V0);
                                                c.V0 = p.ReadU16(c.SP + 0x0018);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.S4 = c.S4 | 0x000000D0u;
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | 0x000000D0u;
                                                    // Applies when the scanned record's signed +0x40 is
                                                    // nonzero and record 0's signed +0x3E (0x80073416)
                                                    // is below it. Record 0 then gets the scanned base
                                                    // in +0xB8 (0x80073490), and 3 or 1 in +0x48
                                                    // (0x80073420) according to flag bit 0x08. The
                                                    // scanned +0x42 and +0x40 are copied into its +0x44
                                                    // and +0x3E.
                                                    c.V1 = (uint)(int)(short)p.ReadU16(c.S7 + 0x0002);
                                                    if (c.V1 != 0)
                                                    {
                                                        c.V0 = 0x80070000u;
                                                        c.V0 = (uint)(int)(short)p.ReadU16(c.V0 + 0x3416u);
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S5 & 0x00000008;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 0x00000008;
                                                            c.A3 = p.ReadU32(c.SP + 0x0028);
                                                            c.At = 0x80070000u;
                                                            p.WriteU32(c.At + 0x3490u, c.A3);
                                                            if (c.V0 == 0)
                                                            {
                                                                c.A3 = 3;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3;
                                                                c.At = 0x80070000u;
                                                                p.WriteU8(c.At + 0x3420u, (byte)c.A3);
                                                                goto StoreHitPosition;
                                                            }
                                                            c.V0 = 1;
                                                            c.At = 0x80070000u;
                                                            p.WriteU8(c.At + 0x3420u, (byte)c.V0);
StoreHitPosition:
                                                            c.V0 = p.ReadU16(c.S7 + 0x0004);
                                                            p.WriteU16(c.FP + 0x0044, (ushort)c.V0);
                                                            c.V0 = p.ReadU16(c.S7 + 0x0002);
                                                            p.WriteU16(c.FP + 0x003E, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Every overlap with record 0 sets hit code 255,
                                                    // whatever +0x40 held. It also sets the scanned byte
                                                    // +0x48 to 128 and the scanned +0x44 to record 0's
                                                    // +0x6A masked to 7 bits.
                                                    c.A3 = 255;
                                                    p.WriteU8(c.SP + 0x0030, (byte)c.A3);
                                                    c.V1 = p.ReadU16(c.FP + 0x006A);
                                                    c.V0 = 128;
                                                    p.WriteU8(c.S7 + 0x000A, (byte)c.V0);
                                                    c.V1 = c.V1 & 0x0000007F;
                                                    p.WriteU16(c.S7 + 0x0006, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // A zero code means nothing hit this record, so the loop moves on
                                // to the next one.
                                c.V0 = p.ReadU8(c.SP + 0x0030);
                                if (c.V0 == 0) goto NextEntity;
ApplyHit:
                                c.A0 = p.ReadU32(c.S7 + 0x001E);
                                if (c.A0 == 0)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = p.ReadU16(c.S7 + 0x0006);
                                    p.WriteU16(c.S3 + 0x0044, (ushort)c.V0);
                                    c.V0 = p.ReadU8(c.S7 + 0x000A);
                                    p.WriteU8(c.S3 + 0x0048, (byte)c.V0);
                                    goto CheckInvincible;
                                }
                                c.S3 = p.ReadU32(c.SP + 0x0028);
CheckInvincible:
                                c.V0 = p.ReadU32(c.S3 + 0x0034);
                                c.V0 = c.V0 & 0x00000100;
                                if (c.V0 == 0)
                                {
                                    c.V0 = p.ReadU8(c.SP + 0x0030);
                                    if (c.V0 != 0)
                                    {
                                        // SP+0x18 changes role here: it now holds the hitter's
                                        // +0x6A masked to 7 bits. Nothing below rewrites it, so
                                        // KillEntity later reads this same value.
                                        c.V0 = p.ReadU16(c.FP + 0x006A);
                                        c.V0 = c.V0 & 0x0000007F;
                                        p.WriteU16(c.SP + 0x0018, (ushort)c.V0);
                                        c.V1 = p.ReadU16(c.SP + 0x0018);
                                        c.V0 = 2;
                                        // Creation below happens when that value is 2, or when it
                                        // is 6 and the scanned flags have bit 0x20. Other values
                                        // go straight to MarkEnemySeen.
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6;
                                        }
                                        else
                                        {
                                            c.V0 = 6;
                                            if (c.V1 != c.V0)
                                            {
                                                c.V0 = c.S5 & 0x00000020;
                                                goto MarkEnemySeen;
                                            }
                                            c.V0 = c.S5 & 0x00000020;
                                            if (c.V0 == 0) goto MarkEnemySeen;
                                        }
                                        // The call at 0x801BC39C receives the bounds A0 =
                                        // 0x8007A958 and A1 = 0x8007C0D8, which are records 96 to
                                        // 127 of the second table ((0x8007A958 - 0x800762D8) /
                                        // 0xBC = 96). A nonzero V0 is passed as a record, along
                                        // with A0 = 7 and the scanned base, to
                                        // CreateEntityFromEntity_no2.
                                        c.A0 = 0x80080000u;
                                        c.A0 = c.A0 - 0x56A8u;
                                        c.A1 = c.A0 + 0x1780u;
                                        c.RA = 0x801B9190u;
                                        Dispatcher.Call(c, m, 0x801BC39Cu);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 7;
                                        }
                                        else
                                        {
                                            c.A0 = 7;
                                            c.A1 = p.ReadU32(c.SP + 0x0028);
                                            c.A2 = c.S1;
                                            c.RA = 0x801B91A8u;
                                            CreateEntityFromEntity_no2(c, m);
                                        }
MarkEnemySeen:
                                        c.V0 = p.ReadU16(c.S3 + 0x003A);
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80180000u;
                                        c.At = c.At + c.V0;
                                        c.S5 = p.ReadU16(c.At + 0x1054u);
                                        if (c.S5 == 0)
                                        {
                                            c.V0 = 0xFFFF;
                                        }
                                        else
                                        {
                                            c.V0 = 0xFFFF;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 0x00000007;
                                            c.A0 = 1;
                                            c.V0 = c.V0 & 0x0000FFFF;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 0x80040000u;
                                            c.At = c.At + c.V0;
                                            c.V1 = p.ReadU8(c.At - 0x4084u);
                                            c.A0 = c.A0 << (int)c.A1;
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 0x80040000u;
                                            c.At = c.At + c.V0;
                                            p.WriteU8(c.At - 0x4084u, (byte)c.V1);
                                        }
                                        // When bit 0x02 of the byte at 0x80097973 is set, each
                                        // target passes through this block at most once. The guard
                                        // is bit 0x01000000 of its +0x34, which is set at the end
                                        // of the block.
                                        c.V0 = 0x80090000u;
                                        c.V0 = p.ReadU8(c.V0 + 0x7973u);
                                        c.V0 = c.V0 & 0x00000002;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = 0x01000000u;
                                        }
                                        else
                                        {
                                            c.S1 = 0x01000000u;
                                            c.V0 = p.ReadU32(c.S3 + 0x0034);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0)
                                            {
                                                // A nonzero word at 0x80097410 triggers a call
                                                // through the pointer at 0x8003C7B4 with the word at
                                                // 0x80097414, after which the word is cleared.
                                                c.S0 = 0x80090000u;
                                                c.S0 = c.S0 + 0x7410u;
                                                c.V0 = p.ReadU32(c.S0);
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 0x80090000u;
                                                    c.A0 = p.ReadU32(c.A0 + 0x7414u);
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = p.ReadU32(c.V0 - 0x384Cu);
                                                    c.RA = 0x801B9260u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    p.WriteU32(c.S0, 0);
                                                }
                                                // Entries of the table whose address is stored at
                                                // 0x8003C808 are 40 bytes long ((id * 4 + id) << 3).
                                                // For id 3, the first word at offset 120 goes to
                                                // BottomCornerText_no2 with A1 = 0.
                                                c.V1 = p.ReadU16(c.S3 + 0x003A);
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 0x80040000u;
                                                c.V1 = p.ReadU32(c.V1 - 0x37F8u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = p.ReadU32(c.V0);
                                                c.A1 = 0;
                                                c.RA = 0x801B9290u;
                                                BottomCornerText_no2(c, m);
                                                c.V0 = p.ReadU32(c.S3 + 0x0034);
                                                c.V0 = c.V0 | c.S1;
                                                p.WriteU32(c.S3 + 0x0034, c.V0);
                                            }
                                        }
                                        // The hit code is cleared on both paths. When the scanned
                                        // flags have bit 0x08 and the hitter's 16-bit +0x3C has
                                        // bit 0x04, the target goes straight to KillEntity with
                                        // code 0.
                                        c.V0 = p.ReadU16(c.S7 - 0x0002);
                                        c.V0 = c.V0 & 0x00000008;
                                        if (c.V0 == 0)
                                        {
                                            p.WriteU8(c.SP + 0x0030, 0);
                                        }
                                        else
                                        {
                                            p.WriteU8(c.SP + 0x0030, 0);
                                            c.V0 = p.ReadU16(c.FP + 0x003C);
                                            c.V0 = c.V0 & 0x00000004;
                                            if (c.V0 != 0) goto KillEntity;
                                        }
                                        // A target whose signed +0x3E is already zero skips the
                                        // damage steps and goes to KillEntity.
                                        c.V0 = (uint)(int)(short)p.ReadU16(c.S3 + 0x003E);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (uint)(int)(short)p.ReadU16(c.FP + 0x0040);
                                            // A hitter with a zero signed +0x40 leaves S5 = 0.
                                            // After the code lookup at CheckDamageKind, that path
                                            // ends in NoDamage.
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = 0;
                                            }
                                            else
                                            {
                                                c.S5 = 0;
                                                c.V0 = p.ReadU16(c.FP + 0x003C);
                                                c.V0 = c.V0 & 0x00000080;
                                                // The midpoint step runs only when the hitter's
                                                // +0x3C lacks bit 0x80, the bit that sends attackers
                                                // through SetHitEffect without moving S4. So it runs
                                                // only after a box test has left S4 one box past the
                                                // hitter, and S4 - 0x10 and S4 - 8 are the hitter's
                                                // x and y slots.
                                                if (c.V0 == 0)
                                                {
                                                    c.S4 = c.S4 - 0x00000010;
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 0x00000008;
                                                    c.A3 = p.ReadU16(c.SP + 0x0010);
                                                    // S6 and the y slot become the halves of own +
                                                    // hitter coordinate. Adding the sign bit before the
                                                    // shift rounds toward zero in the low 16 bits: x 100
                                                    // and 120 give 110, and a sum of -5 gives 0xFFFE,
                                                    // which is -2.
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    p.WriteU16(c.SP + 0x0010, (ushort)c.V1);
                                                }
                                                // Picks one of several list heads spaced 52 bytes
                                                // apart: the word at 0x800973F8 times 52 (built as
                                                // ((v * 3) * 4 + v) * 4), plus 0x80086FEC. For
                                                // example, 2 gives 0x80087054. Nodes link through
                                                // their first word, and a zero link ends the walk.
                                                c.V0 = 0x80090000u;
                                                c.V0 = p.ReadU32(c.V0 + 0x73F8u);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 0x80080000u;
                                                c.V0 = c.V0 + 0x6FECu;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0)
                                                {
                                                    // Only the first node whose 16-bit +0x32 is 8 is
                                                    // taken. It gets +0x0E = 0x199 and state 2, and the
                                                    // walk stops, so one hit starts at most one node.
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V1 = p.ReadU16(c.S0 + 0x0032);
                                                        c.V0 = 0x00000008;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 0x00000199;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 0x00000199;
                                                            p.WriteU16(c.S0 + 0x000E, (ushort)c.V0);
                                                            c.RA = 0x801B9390u;
                                                            // The low three bits (0..7) of each value returned
                                                            // by the call at 0x801B8714 shift the node around
                                                            // the midpoint. With S6 = 100 and 5, the base is 100
                                                            // + 5 - 13 = 92: +0x20 and +0x08 get 89, and +0x2C
                                                            // and +0x14 get 121, a 32-wide span. y uses an
                                                            // offset of -10 the same way.
                                                            Dispatcher.Call(c, m, 0x801B8714u);
                                                            c.V0 = c.V0 & 0x00000007;
                                                            c.V0 = c.V0 - 0x0000000D;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 0x00000003;
                                                            c.V0 = c.V0 + 0x0000001D;
                                                            p.WriteU16(c.S0 + 0x0020, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 0x0008, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
                                                            p.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
                                                            c.RA = 0x801B93B8u;
                                                            Dispatcher.Call(c, m, 0x801B8714u);
                                                            c.V0 = c.V0 & 0x00000007;
                                                            c.A3 = p.ReadU16(c.SP + 0x0010);
                                                            c.V0 = c.V0 - 0x0000000A;
                                                            p.WriteU8(c.S0 + 0x0013, 0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 0x00000003;
                                                            c.V0 = c.V0 + 0x0000001D;
                                                            p.WriteU16(c.S0 + 0x0016, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 0x000A, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 0x002E, (ushort)c.V0);
                                                            p.WriteU16(c.S0 + 0x0022, (ushort)c.V0);
                                                            // +0x26 becomes one more than the larger of the
                                                            // hitter's +0x24 and the scanned record's +0x24.
                                                            // Equal values take the scanned one, which gives the
                                                            // same result.
                                                            c.V1 = p.ReadU16(c.FP + 0x0024);
                                                            c.V0 = p.ReadU16(c.S7 - 0x001A);
                                                            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = p.ReadU16(c.FP + 0x0024);
                                                                c.V0 = c.V0 + 0x00000001;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = p.ReadU16(c.S7 - 0x001A);
                                                                c.V0 = c.V0 + 0x00000001;
                                                            }
                                                            p.WriteU16(c.S0 + 0x0026, (ushort)c.V0);
                                                            c.V0 = 0x00000002;
                                                            p.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = p.ReadU32(c.S0);
                                                    }
                                                    while (c.S0 != 0);
                                                }
                                                // With a nonzero hitter +0x40 and a target +0x3E
                                                // other than 0x7FFF, the call through the pointer at
                                                // 0x8003C828 receives the scanned base and the
                                                // hitter and returns the amount in S5. A hitter
                                                // +0x3C equal to 4 forces the amount back to 0.
                                                c.V0 = (uint)(int)(short)p.ReadU16(c.FP + 0x0040);
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 0x00007FFF;
                                                }
                                                else
                                                {
                                                    c.A3 = 0x00007FFF;
                                                    c.V0 = (uint)(int)(short)p.ReadU16(c.S3 + 0x003E);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0;
                                                        goto AfterDamage;
                                                    }
                                                    c.S5 = 0;
                                                    c.A0 = p.ReadU32(c.SP + 0x0028);
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = p.ReadU32(c.V0 - 0x37D8u);
                                                    c.A1 = c.FP;
                                                    c.RA = 0x801B946Cu;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = p.ReadU16(c.FP + 0x003C);
                                                    c.V0 = 4;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0;
                                                    }
                                                    // Requires bit 0x02 of the byte at 0x8009796F, a
                                                    // target lacking bit 0x04000000 in +0x34, and a
                                                    // nonzero S5. A record is then sought within
                                                    // 0x8007D858..0x8007EFD8 (32 records of 0xBC). If
                                                    // found, it goes through DestroyEntity_no2 and then
                                                    // gets +0x26 = 4, +0x28 = 0x801B9C60, the midpoint
                                                    // in +0x02 and +0x06, and S5 in +0x30.
                                                    c.V0 = 0x80090000u;
                                                    c.V0 = p.ReadU8(c.V0 + 0x796Fu);
                                                    c.V0 = c.V0 & 0x00000002;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = 0x04000000;
                                                        goto AfterDamage;
                                                    }
                                                    c.V1 = 0x04000000;
                                                    c.V0 = p.ReadU32(c.S3 + 0x0034);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.S5 & 0xFFFF;
                                                        goto AfterDamage;
                                                    }
                                                    c.V0 = c.S5 & 0xFFFF;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        goto CheckDamageKind;
                                                    }
                                                    c.V1 = c.S5 & 0xFFFF;
                                                    c.A0 = 0x80080000u;
                                                    c.A0 = c.A0 - 0x27A8u;
                                                    c.A1 = c.A0 + 0x1780u;
                                                    c.RA = 0x801B94C8u;
                                                    Dispatcher.Call(c, m, 0x801BC39Cu);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.V1 = c.S5 & 0xFFFF;
                                                        goto CheckDamageKind;
                                                    }
                                                    c.V1 = c.S5 & 0xFFFF;
                                                    c.A0 = c.S1;
                                                    c.RA = 0x801B94DCu;
                                                    DestroyEntity_no2(c, m);
                                                    c.V0 = 4;
                                                    p.WriteU16(c.S1 + 0x0026, (ushort)c.V0);
                                                    c.V0 = 0x801C0000u;
                                                    c.V0 = c.V0 - 0x63A0u;
                                                    p.WriteU32(c.S1 + 0x0028, c.V0);
                                                    p.WriteU16(c.S1 + 0x0002, (ushort)c.S6);
                                                    c.A3 = p.ReadU16(c.SP + 0x0010);
                                                    p.WriteU16(c.S1 + 0x0030, (ushort)c.S5);
                                                    p.WriteU16(c.S1 + 0x0006, (ushort)c.A3);
                                                    goto AfterDamage;
                                                }
                                                c.S5 = 0;
                                            }
AfterDamage:
                                            c.V1 = c.S5 & 0xFFFF;
CheckDamageKind:
                                            c.V0 = 0x0000C000;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 0x00008000;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 0x00008000;
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 9;
                                                }
                                                else
                                                {
                                                    c.A3 = 9;
                                                    p.WriteU8(c.SP + 0x0030, (byte)c.A3);
                                                    goto CheckDamageAmount;
                                                }
                                                // Only bits above 0x3F of the hitter's +0x42 count.
                                                // The first of ten 16-bit masks at 0x80181388 that
                                                // shares a bit picks the code byte at 0x8018139C +
                                                // i; a match at i = 1, for example, uses 0x8018139D.
                                                // No match leaves the code at 0.
                                                c.S2 = p.ReadU16(c.FP + 0x0042);
                                                c.V0 = c.S2 & 0xFFC0;
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0;
                                                    goto CheckDamageAmount;
                                                }
                                                c.S0 = 0;
                                                c.A0 = 0x80180000u;
                                                c.A0 = c.A0 + 0x1388u;
                                                c.V1 = c.S0 & 0xFFFF;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = p.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S0 = c.S0 + 1;
                                                        goto FoundElement;
                                                    }
                                                    c.S0 = c.S0 + 1;
                                                    c.V0 = c.S0 & 0xFFFF;
                                                    c.V0 = (uint)((c.V0 < 10) ? 1 : 0);
                                                    if (c.V0 == 0)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 0xFFFF;
                                                }
                                                c.V1 = c.S0 & 0xFFFF;
                                                c.V0 = c.S5 & 0xFFFF;
                                                goto TestDamage;
FoundElement:
                                                c.At = 0x80180000u;
                                                c.At = c.At + c.V1;
                                                c.V1 = p.ReadU8(c.At + 0x139Cu);
                                                p.WriteU8(c.SP + 0x0030, (byte)c.V1);
                                                goto CheckDamageAmount;
                                            }
                                            // Reached only for S5 = 0xC000.
                                            c.V0 = p.ReadU8(c.S3 + 0x0048);
                                            c.S5 = 0;
                                            c.V0 = c.V0 | 0x00000020;
                                            p.WriteU8(c.S3 + 0x0048, (byte)c.V0);
CheckDamageAmount:
                                            c.V0 = c.S5 & 0xFFFF;
// Zero damage goes to NoDamage. Bit 0x8000 adds the low 14 bits to the target's +0x3E, capped at
// the 16-bit value at offset 4 of its 40-byte entry, so 90 + 20 with cap 100 gives 100. That path
// then jumps straight to PropagateHit.
TestDamage:
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 0x00008000;
                                                goto NoDamage;
                                            }
                                            c.V0 = c.S5 & 0x00008000;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 0x00003FFF;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 0x00003FFF;
                                                c.V1 = p.ReadU16(c.S3 + 0x003E);
                                                c.A0 = p.ReadU16(c.S3 + 0x003A);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                // The raised value is stored before the cap check.
                                                // The check compares the zero-extended cap with the
                                                // sign-extended sum, so a sum past 0x7FFF reads as
                                                // negative and is kept.
                                                p.WriteU16(c.S3 + 0x003E, (ushort)c.V1);
                                                c.A0 = 0x80040000u;
                                                c.A0 = p.ReadU32(c.A0 - 0x37F8u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = p.ReadU16(c.V0 + 0x0004);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0) goto PropagateHit;
                                                p.WriteU16(c.S3 + 0x003E, (ushort)c.S2);
                                                goto PropagateHit;
                                            }
                                            // When the target's +0x34 has bit 0x10, a call through
                                            // the pointer at 0x8003C7DC follows. A0 is 0x705 if
                                            // the word at 0x8003C9A0 is nonzero, else 0x62E if the
                                            // hitter's +0x6A has bit 0x80, else 0x678. S5 is cut
                                            // to 14 bits on both paths.
                                            c.V0 = p.ReadU32(c.S3 + 0x0034);
                                            c.V0 = c.V0 & 0x00000010;
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = c.S5 & 0x00003FFF;
                                            }
                                            else
                                            {
                                                c.S5 = c.S5 & 0x00003FFF;
                                                c.V0 = 0x80040000u;
                                                c.V0 = p.ReadU32(c.V0 - 0x3660u);
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 0x00000705;
                                                }
                                                else
                                                {
                                                    c.A0 = 0x00000705;
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = p.ReadU32(c.V0 - 0x3824u);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = p.ReadU16(c.FP + 0x006A);
                                                c.V0 = c.V0 & 0x00000080;
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 0x0000062E;
                                                }
                                                else
                                                {
                                                    c.A0 = 0x0000062E;
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = p.ReadU32(c.V0 - 0x3824u);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = 0x80040000u;
                                                c.V0 = p.ReadU32(c.V0 - 0x3824u);
                                                c.A0 = 0x00000678;
PlayHitSound:
                                                c.RA = 0x801B966Cu;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A target +0x3E of 0x7FFE is never lowered. Otherwise
                                            // the bits ORed into +0x48 grade the hit against the
                                            // value before subtraction: below twice the damage
                                            // gives 3, below four times gives 2, and anything else
                                            // gives 1. With damage 20, values 30, 70 and 100 give
                                            // grades 3, 2 and 1 and end at 10, 50 and 80.
                                            c.V1 = (uint)(int)(short)p.ReadU16(c.S3 + 0x003E);
                                            c.V0 = 0x00007FFE;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 0xFFFF;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5 & 0xFFFF;
                                                c.V0 = c.A0 << 1;
                                                // The compares are signed and the damage is at least
                                                // 1 here, so a +0x3E already below zero always
                                                // grades 3.
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = p.ReadU8(c.S3 + 0x0048);
                                                    c.V0 = c.V0 | 0x00000003;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = p.ReadU8(c.S3 + 0x0048);
                                                        c.V0 = c.V0 | 0x00000002;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = p.ReadU8(c.S3 + 0x0048);
                                                        c.V0 = c.V0 | 0x00000001;
                                                    }
                                                }
                                                p.WriteU8(c.S3 + 0x0048, (byte)c.V0);
                                                c.V0 = p.ReadU16(c.S3 + 0x003E);
                                                c.V0 = c.V0 - c.S5;
                                                p.WriteU16(c.S3 + 0x003E, (ushort)c.V0);
                                            }
                                            // Applies with bit 0x40 of the hitter's +0x42 and bit
                                            // 0x10 of the target's +0x3C. A record from
                                            // 0x8007A958..0x8007C0D8 is created with A0 = 13 and
                                            // placed at the midpoint with +0x24 = 192. It also
                                            // gets +0x30 = 1 when the scanned +0x02 is below the
                                            // midpoint x as signed 16-bit values.
                                            c.V0 = p.ReadU16(c.FP + 0x0042);
                                            c.V0 = c.V0 & 0x00000040;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = p.ReadU16(c.S3 + 0x003C);
                                                c.V0 = c.V0 & 0x00000010;
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 0x80080000u;
                                                    c.A0 = c.A0 - 0x56A8u;
                                                    c.A1 = c.A0 + 0x1780u;
                                                    c.RA = 0x801B970Cu;
                                                    Dispatcher.Call(c, m, 0x801BC39Cu);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.A0 = 13;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13;
                                                        c.A1 = p.ReadU32(c.SP + 0x0028);
                                                        c.A2 = c.S1;
                                                        c.RA = 0x801B9724u;
                                                        CreateEntityFromEntity_no2(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(int)(short)p.ReadU16(c.S7 - 0x003C);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0)
                                                        {
                                                            c.V0 = 1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1;
                                                            p.WriteU16(c.S1 + 0x0030, (ushort)c.V0);
                                                        }
                                                        p.WriteU16(c.S1 + 0x0002, (ushort)c.S6);
                                                        c.A3 = p.ReadU16(c.SP + 0x0010);
                                                        c.V0 = 192;
                                                        p.WriteU16(c.S1 + 0x0006, (ushort)c.A3);
                                                        p.WriteU16(c.S1 + 0x0024, (ushort)c.V0);
                                                    }
                                                }
                                            }
PropagateHit:
                                            c.V0 = (uint)(int)(short)p.ReadU16(c.S3 + 0x003E);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A1 = p.ReadU16(c.FP + 0x003A);
                                                c.A2 = 0x00400000;
                                                c.V1 = c.S1 + c.A1;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    // The countdown byte at index hitter +0x3A gets the
                                                    // hitter's byte +0x49, plus one for ring members at
                                                    // higher addresses than the target. With +0x49 = 10,
                                                    // the target and lower members get 10 and higher
                                                    // members get 11.
                                                    c.A0 = p.ReadU8(c.FP + 0x0049);
                                                    c.V0 = (uint)((c.S3 < c.S1) ? 1 : 0);
                                                    if (c.V0 == 0)
                                                    {
                                                        p.WriteU8(c.V1 + 0x006D, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        p.WriteU8(c.V1 + 0x006D, (byte)c.A0);
                                                        c.V0 = c.A0 + 0x00000001;
                                                        p.WriteU8(c.V1 + 0x006D, (byte)c.V0);
                                                    }
                                                    // The hitter's +0x58 is copied unless the scanned
                                                    // record's +0x34 has bit 0x400000. A zero +0x6A is
                                                    // restored from +0x16 only while the low four bits
                                                    // of +0x34 are clear. Those bits are then set to 0xF
                                                    // and the hit code is stored in +0x49.
                                                    c.V0 = p.ReadU32(c.S7 - 0x000A);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = p.ReadU16(c.FP + 0x0058);
                                                        p.WriteU16(c.S1 + 0x0058, (ushort)c.V0);
                                                    }
                                                    c.V0 = p.ReadU16(c.S1 + 0x006A);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = p.ReadU32(c.S1 + 0x0034);
                                                        c.V0 = c.V0 & 0x0000000F;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = p.ReadU16(c.S1 + 0x0016);
                                                            p.WriteU16(c.S1 + 0x006A, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = p.ReadU32(c.S1 + 0x0034);
                                                    c.A3 = p.ReadU8(c.SP + 0x0030);
                                                    c.V0 = c.V0 | 0x0000000F;
                                                    p.WriteU8(c.S1 + 0x0049, (byte)c.A3);
                                                    p.WriteU32(c.S1 + 0x0034, c.V0);
                                                    // AdvanceEntity skips NextEntity's own S7 step, so
                                                    // S7 is moved here. A zero link leaves through
                                                    // NextEntity, which makes the same move.
                                                    c.S1 = p.ReadU32(c.S1 + 0x0060);
                                                    if (c.S1 == 0) goto NextEntity;
                                                    if (c.S1 == c.S3)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 0x000000BC;
                                                goto AdvanceEntity;
                                            }
                                        }
KillEntity:
                                        c.A0 = c.S3;
                                        c.RA = 0x801B9814u;
                                        PreventEntityFromRespawning_no2(c, m);
                                        c.V0 = p.ReadU16(c.S3 + 0x003A);
                                        c.A0 = 0x80040000u;
                                        c.A0 = p.ReadU32(c.A0 - 0x37F8u);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        // Unless the target's +0x48 has bit 0x80, the call through
                                        // the pointer at 0x8003C848 receives the entry's 16-bit
                                        // +0x18 and +0x16.
                                        c.V0 = p.ReadU8(c.S3 + 0x0048);
                                        c.V0 = c.V0 & 0x00000080;
                                        if (c.V0 != 0)
                                        {
                                            c.S6 = c.V1 + c.A0;
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = p.ReadU16(c.S6 + 0x0018);
                                            c.A1 = p.ReadU16(c.S6 + 0x0016);
                                            c.V0 = 0x80040000u;
                                            c.V0 = p.ReadU32(c.V0 - 0x37B8u);
                                            c.RA = 0x801B985Cu;
                                            Dispatcher.Call(c, m, c.V0);
                                            // With bit 0x1000 in the target's +0x34, the word at
                                            // 0x80097BF4 is incremented only while it is at most
                                            // 0xF423E (999998), so it stops at 999999.
                                            c.V0 = p.ReadU32(c.S3 + 0x0034);
                                            c.V0 = c.V0 & 0x00001000;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = 0x000F0000;
                                            }
                                            else
                                            {
                                                c.V0 = 0x000F0000;
                                                c.A0 = 0x80090000u;
                                                c.A0 = c.A0 + 0x7BF4u;
                                                c.V1 = p.ReadU32(c.A0);
                                                c.V0 = c.V0 | 0x0000423Eu;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 + 0x00000001;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 0x00000001;
                                                    p.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10-11 of the target's +0x34 choose a byte from
                                        // 0x80181374 (index 1 to 3), which is passed through the
                                        // pointer at 0x8003C878. A drop follows when the low byte
                                        // of V0 after SoTN_main.rand is below the returned V0, for
                                        // example 40 against 64. If both bits are zero, this step
                                        // is skipped.
                                        c.V0 = p.ReadU16(c.S3 + 0x0034);
                                        c.S0 = c.V0 & 0x00000C00;
                                        if (c.S0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 0x801B98ACu;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 0x80180000u;
                                            c.At = c.At + c.V1;
                                            c.A0 = p.ReadU8(c.At + 0x1374u);
                                            c.V1 = 0x80040000u;
                                            c.V1 = p.ReadU32(c.V1 - 0x3788u);
                                            c.S0 = c.V0 & 0xFF;
                                            c.RA = 0x801B98D0u;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                // The dropped record comes from the last 32 records
                                                // of the second table. When none is returned, no
                                                // drop is made and S1 goes back to the target.
                                                c.A0 = 0x80080000u;
                                                c.A0 = c.A0 - 0x56A8u;
                                                c.A1 = c.A0 + 0x1780u;
                                                c.RA = 0x801B98ECu;
                                                Dispatcher.Call(c, m, 0x801BC39Cu);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0)
                                                {
                                                    c.S5 = 0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0;
                                                    // A hitter value of 5 (held in SP+0x18) picks from
                                                    // pairs of 16-bit values at 0x801813E8. The first
                                                    // pair whose first value is not below rand & 0xFFF
                                                    // wins, and its second value is the id. For example,
                                                    // 0x300 against first values 0x100 and 0x400 picks
                                                    // the second pair.
                                                    c.V1 = p.ReadU16(c.SP + 0x0018);
                                                    c.V0 = 5;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 0x80180000u;
                                                        c.S0 = c.S0 + 0x13E8u;
                                                        c.RA = 0x801B9918u;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 0x00000FFF;
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = p.ReadU16(c.S0);
                                                            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                                                            if (c.V0 == 0)
                                                            {
                                                                c.S0 = c.S0 + 0x00000002;
                                                                break;
                                                            }
                                                            c.S0 = c.S0 + 0x00000002;
                                                            c.S0 = c.S0 + 0x00000002;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other values call through the pointer at
                                                        // 0x8003C87C with the entry address. Result bit 0x40
                                                        // takes the entry's +0x1A and, except when 0x173
                                                        // becomes 0x16A because the word at 0x8003BDE0 is
                                                        // zero, looks up S5 in the 0x80181054 table. Bit
                                                        // 0x20 takes the entry's +0x1C. Otherwise the result
                                                        // indexes 16-bit ids at 0x801813A8.
                                                        c.V0 = 0x80040000u;
                                                        c.V0 = p.ReadU32(c.V0 - 0x3784u);
                                                        c.A0 = c.S6;
                                                        c.RA = 0x801B994Cu;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 0x00000040;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            c.S2 = p.ReadU16(c.S6 + 0x001A);
                                                            c.V0 = 0x00000173;
                                                            c.V1 = c.S2 & 0xFFFF;
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 0x80040000u;
                                                                c.V0 = p.ReadU32(c.V0 - 0x4220u);
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.S2 = 0x0000016A;
                                                                    goto MaskDropId;
                                                                }
                                                            }
                                                            c.V0 = p.ReadU16(c.S3 + 0x003A);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 0x80180000u;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = p.ReadU16(c.At + 0x1054u);
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            goto SpawnDrop;
                                                        }
                                                        c.V0 = c.V1 & 0x00000020;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S2 & 0xFFFF;
                                                            goto PickDropFromTable;
                                                        }
                                                        c.V0 = c.S2 & 0xFFFF;
                                                        c.S2 = p.ReadU16(c.S6 + 0x001C);
                                                        c.V0 = c.S2 & 0xFFFF;
                                                        goto SpawnDrop;
                                                    }
                                                    c.S2 = p.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 0xFFFF;
                                                    goto SpawnDrop;
PickDropFromTable:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 0x80180000u;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = p.ReadU16(c.At + 0x13A8u);
MaskDropId:
                                                    c.V0 = c.S2 & 0xFFFF;
// Ids below 128 are created with A0 = 3. Larger ids use A0 = 10 and id - 128, so 0x16A becomes
// 234. The new record then gets S5 in +0x94, the id in +0x30, and 0xFFFC8000 (-0x38000 as a signed
// word) in +0x0C.
SpawnDrop:
                                                    c.V0 = (uint)((c.V0 < 128) ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 3;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 3;
                                                        c.S2 = c.S2 - 0x00000080;
                                                        c.A0 = 10;
                                                    }
                                                    c.A1 = p.ReadU32(c.SP + 0x0028);
                                                    c.A2 = c.S1;
                                                    c.RA = 0x801B9A08u;
                                                    CreateEntityFromEntity_no2(c, m);
                                                    c.V1 = 0xFFFC0000u;
                                                    c.V1 = c.V1 | 0x00008000;
                                                    c.V0 = c.S5 & 0xFFFF;
                                                    p.WriteU32(c.S1 + 0x0094, c.V0);
                                                    p.WriteU16(c.S1 + 0x0030, (ushort)c.S2);
                                                    p.WriteU32(c.S1 + 0x000C, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Final ring update for a removed target. Each member's
                                        // +0x34 gets bits 0x0010C100 set and bit 0x20000000
                                        // cleared, a zero +0x6A is restored from +0x16, the low
                                        // four bits of +0x34 are set, and the hit code is stored
                                        // in +0x49.
                                        c.A1 = 0x00100000;
                                        c.A1 = c.A1 | 0x0000C100;
                                        c.A0 = 0xDFFF0000u;
                                        c.A0 = c.A0 | 0x0000FFFF;
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = p.ReadU32(c.S1 + 0x0034);
                                            c.V1 = p.ReadU16(c.S1 + 0x006A);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0)
                                            {
                                                p.WriteU32(c.S1 + 0x0034, c.V0);
                                            }
                                            else
                                            {
                                                p.WriteU32(c.S1 + 0x0034, c.V0);
                                                c.V0 = p.ReadU16(c.S1 + 0x0016);
                                                p.WriteU16(c.S1 + 0x006A, (ushort)c.V0);
                                            }
                                            c.V0 = p.ReadU32(c.S1 + 0x0034);
                                            c.A3 = p.ReadU8(c.SP + 0x0030);
                                            c.V0 = c.V0 | 0x0000000F;
                                            p.WriteU8(c.S1 + 0x0049, (byte)c.A3);
                                            p.WriteU32(c.S1 + 0x0034, c.V0);
                                            c.S1 = p.ReadU32(c.S1 + 0x0060);
                                            if (c.S1 == 0) goto NextEntity;
                                        }
                                        while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 0x000000BC;
                                        goto AdvanceEntity;
NoDamage:
                                        c.V1 = p.ReadU8(c.S3 + 0x0048);
                                        c.V0 = c.V1 & 0x0000000F;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = c.V1 | 0x00000010;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 0x00000010;
                                            p.WriteU8(c.S3 + 0x0048, (byte)c.V0);
                                        }
                                        // The call with A0 = 0x611 runs only for targets whose
                                        // +0x34 has bit 0x10 and hitters with a nonzero +0x40.
                                        c.V0 = p.ReadU32(c.S3 + 0x0034);
                                        c.V0 = c.V0 & 0x00000010;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(int)(short)p.ReadU16(c.FP + 0x0040);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 0x80040000u;
                                                c.V0 = p.ReadU32(c.V0 - 0x3824u);
                                                c.A0 = 0x00000611u;
                                                c.RA = 0x801B9ADCu;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Ring walk that sets the countdown bytes as PropagateHit
                                        // does. When the scanned record's own +0x3E is 0x7FFF,
                                        // members whose +0x3E differs from it are skipped.
                                        c.A1 = p.ReadU16(c.FP + 0x003A);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(int)(short)p.ReadU16(c.S7);
                                            c.A3 = 0x00007FFF;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(int)(short)p.ReadU16(c.S1 + 0x003E);
                                                if (c.V0 != c.V1) goto NextLinkedPart;
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = p.ReadU8(c.FP + 0x0049);
                                            c.V0 = (uint)((c.S3 < c.S1) ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                p.WriteU8(c.V1 + 0x006D, (byte)c.A0);
                                            }
                                            else
                                            {
                                                p.WriteU8(c.V1 + 0x006D, (byte)c.A0);
                                                c.V0 = c.A0 + 0x00000001;
                                                p.WriteU8(c.V1 + 0x006D, (byte)c.V0);
                                            }
NextLinkedPart:
                                            c.S1 = p.ReadU32(c.S1 + 0x0060);
                                        }
                                        while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
NextEntity:
                c.S7 = c.S7 + 0x000000BC;
AdvanceEntity:
                c.A3 = p.ReadU32(c.SP + 0x0028);
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x3F28u;
                c.A3 = c.A3 + 0x000000BC;
                c.V0 = (uint)((c.A3 < c.V0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                p.WriteU32(c.SP + 0x0028, c.A3);
            }
            p.WriteU32(c.SP + 0x0028, c.A3);
        }
        // After both tables, the list chosen by 0x800973F8 is walked again. Each node not in state
        // 8 copies entries from the byte tables at 0x80181378 and 0x80181380, indexed by its step
        // byte +0x13, into its corner bytes, with 0x20 added for the far side.
        c.V0 = 0x80090000u;
        c.V0 = p.ReadU32(c.V0 + 0x73F8u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0)
        {
            c.A1 = 8;
        }
        else
        {
            c.A1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 0x0032);
                if (c.V0 != c.A1)
                {
                    // SP+0x30 is reused here as scratch for the step byte and no longer holds a
                    // hit code.
                    c.A3 = p.ReadU8(c.S0 + 0x0013);
                    p.WriteU8(c.SP + 0x0030, (byte)c.A3);
                    c.A0 = p.ReadU8(c.SP + 0x0030);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A0;
                    c.V0 = p.ReadU8(c.At + 0x1378u);
                    c.V1 = c.V0 + 0x00000020;
                    p.WriteU8(c.S0 + 0x0024, (byte)c.V0);
                    p.WriteU8(c.S0 + 0x000C, (byte)c.V0);
                    p.WriteU8(c.S0 + 0x0030, (byte)c.V1);
                    p.WriteU8(c.S0 + 0x0018, (byte)c.V1);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A0;
                    c.V0 = p.ReadU8(c.At + 0x1380u);
                    // The step byte counts up toward 7: steps 0 to 6 read the tables. Once it
                    // reaches 7, +0x32 returns to 8, the state the hit code looks for, while +0x13
                    // keeps 6 until a hit resets it to 0.
                    c.A3 = c.A3 + 0x00000001;
                    p.WriteU8(c.SP + 0x0030, (byte)c.A3);
                    c.V1 = c.V0 + 0x00000020;
                    p.WriteU8(c.S0 + 0x0019, (byte)c.V0);
                    p.WriteU8(c.S0 + 0x000D, (byte)c.V0);
                    p.WriteU8(c.S0 + 0x0031, (byte)c.V1);
                    p.WriteU8(c.S0 + 0x0025, (byte)c.V1);
                    c.V0 = p.ReadU8(c.SP + 0x0030);
                    c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        p.WriteU16(c.S0 + 0x0032, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = p.ReadU8(c.SP + 0x0030);
                        p.WriteU8(c.S0 + 0x0013, (byte)c.A3);
                    }
                }
                c.S0 = p.ReadU32(c.S0);
            }
            while (c.S0 != 0);
        }
        // Restores the registers saved on entry and releases the frame. Registers that were not
        // saved keep whatever the last step left in them.
        c.RA = p.ReadU32(c.SP + 0x005C);
        c.FP = p.ReadU32(c.SP + 0x0058);
        c.S7 = p.ReadU32(c.SP + 0x0054);
        c.S6 = p.ReadU32(c.SP + 0x0050);
        c.S5 = p.ReadU32(c.SP + 0x004C);
        c.S4 = p.ReadU32(c.SP + 0x0048);
        c.S3 = p.ReadU32(c.SP + 0x0044);
        c.S2 = p.ReadU32(c.SP + 0x0040);
        c.S1 = p.ReadU32(c.SP + 0x003C);
        c.S0 = p.ReadU32(c.SP + 0x0038);
        c.SP = c.SP + 0x60;
    }
}
