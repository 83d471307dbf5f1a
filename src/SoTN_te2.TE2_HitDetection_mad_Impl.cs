/*
 * Detects and resolves overlaps between two ranges of 188-byte records. A first loop packs 48
 * records of the first range into flag words and 16-byte boxes in a buffer at 528482304. A second
 * loop walks 128 records of the second range and tests each one's box against that buffer. On a
 * hit it updates per-source counter bytes, adds to or subtracts from offset 62 of the record named
 * at offset 92 (or of the record itself), and spawns further records. When offset 62 reaches zero
 * it runs a drop roll and marks the linked ring. A last loop advances list nodes placed at hit
 * midpoints.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Dispatch = ZalriVel.Runtime.Dispatch;
using Interrupts = ZalriVel.Runtime.Interrupts;

public static partial class SoTN_te2
{


/// <summary>
/// All inputs come from memory and CpuContext rather than arguments. The method reserves a 96-byte
/// frame, saves RA, FP and S0–S7 in its upper 40 bytes, and restores them on the single exit at the
/// end, so every goto path below must reach that epilogue.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE2_HitDetection_mad_Impl(CpuContext c, IMemory m)
{
    // Every memory access goes through the PSMemory byte, half-word and word helpers. Stack slots
    // below the saved registers serve as locals: SP+16 holds a vertical position, SP+24 scratch
    // half-words and the hit kind, SP+32 a width minus one, SP+40 the current second-range record
    // and SP+48 the hit result byte.
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 96;
    // A2 walks the flag-word table at the base of the buffer, one 32-bit word per record; 48 words
    // fill bytes 0–191. S6 walks the box-slot table that starts right after it, at offset 192,
    // with 16 bytes per record.
    c.A2 = 528482304;
    a.WriteU32(c.SP + 80, c.S6);
    c.S6 = 528482304;
    c.S6 = c.S6 | 192;
    // A3 is the first record of the first range. The loop below steps it by 188 until it reaches
    // base+20936, which is (20936−11912)/188 = 48 records and matches the 48 flag words.
    c.A3 = 2147942400;
    c.A3 = c.A3 + 11912;
    c.V0 = 1;
    a.WriteU32(c.SP + 92, c.RA);
    a.WriteU32(c.SP + 88, c.FP);
    a.WriteU32(c.SP + 84, c.S7);
    a.WriteU32(c.SP + 76, c.S5);
    a.WriteU32(c.SP + 72, c.S4);
    a.WriteU32(c.SP + 68, c.S3);
    a.WriteU32(c.SP + 64, c.S2);
    a.WriteU32(c.SP + 60, c.S1);
    a.WriteU32(c.SP + 56, c.S0);
    // V0 was just set to 1, so control always takes the else branch, which holds the packing loop.
    if (c.V0 == 0)
    {
        a.WriteU32(c.SP + 40, c.A3);
    }
    else
    {
        a.WriteU32(c.SP + 40, c.A3);
        // A1 is biased by 71 so the offsets below land on record fields: A1−11 is offset 60, A1−69
        // offset 2, A1−51 offset 20, A1−55 offset 16, A1−65 offset 6, A1−53 offset 18, A1−1 offset
        // 70, and A1+0 offset 71.
        c.A1 = c.A3 + 71;
        while (true)
        {
            Interrupts.Poll(c, m);
            // The half-word at offset 60 is copied into this record's flag word whatever its
            // value. Zero leaves the slot untouched and moves on, so the flag tests of the second
            // loop can never select this record.
            c.V0 = a.ReadU16(c.A1 - 11);
            if (c.V0 == 0)
            {
                a.WriteU32(c.A2, c.V0);
            }
            else
            {
                a.WriteU32(c.A2, c.V0);
                // Flag bit 128 also skips the slot but leaves the nonzero flag word in place. The
                // attack loop below treats bit 128 as a hit without reading the slot, so no box is
                // needed for such records.
                c.V0 = c.V0 & 128;
                if (c.V0 == 0)
                {
                    // The horizontal position is the signed half at offset 2 minus the signed half
                    // at offset 16 when offset 20 is nonzero, and plus it otherwise. For example,
                    // 100 and 8 give 92 with offset 20 set, or 108 with it clear.
                    c.V1 = (uint)(short)a.ReadU16(c.A1 - 69);
                    a.WriteU32(c.S6, c.V1);
                    c.V0 = a.ReadU16(c.A1 - 51);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(short)a.ReadU16(c.A1 - 55);
                        c.V0 = c.V1 - c.V0;
                    }
                    else
                    {
                        c.V0 = (uint)(short)a.ReadU16(c.A1 - 55);
                        c.V0 = c.V0 + c.V1;
                    }
                    a.WriteU32(c.S6, c.V0);
                    // The vertical position is the signed half at offset 6 plus the signed half at
                    // offset 18, kept in S3 until the slot is written.
                    c.A0 = (uint)(short)a.ReadU16(c.A1 - 65);
                    c.V1 = (uint)(short)a.ReadU16(c.A1 - 53);
                    c.V0 = a.ReadU32(c.S6);
                    // Adding 32 and comparing unsigned against 321 accepts x from −32 to 288 in
                    // one test, because anything below −32 wraps to a huge unsigned value. For
                    // example, −40 wraps and fails, 288 gives 320 and passes, and 289 fails.
                    c.V0 = c.V0 + 32;
                    c.V0 = c.V0 < 321 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.S3 = c.A0 + c.V1;
                    }
                    else
                    {
                        c.S3 = c.A0 + c.V1;
                        // The vertical position uses the same trick: y+32 < 289 accepts −32
                        // through 256.
                        c.V0 = c.S3 + 32;
                        c.V0 = c.V0 < 289 ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            // The width byte (offset 70) and the height byte (offset 71) must both
                            // be nonzero for a box to be stored. A zero size or an off-range
                            // position clears the flag word instead, so the record cannot match
                            // during this call.
                            c.V1 = a.ReadU8(c.A1 - 1);
                            if (c.V1 != 0)
                            {
                                c.V0 = a.ReadU8(c.A1 + 0);
                                if (c.V0 != 0)
                                {
                                    goto StoreHitbox;
                                }
                            }
                        }
                    }
                    // Clearing the flag word makes later flag tests fail, even though x may
                    // already be written into the slot.
                    a.WriteU32(c.A2, 0);
                    goto SkipHitboxSlot;
                // The slot holds four words: x at +0 (stored above), width at +4, y at +8 and
                // height at +12. S6 ends at the start of the next slot, so S6 and A2 stay on the
                // same record index.
                StoreHitbox:
                    c.S6 = c.S6 + 4;
                    a.WriteU32(c.S6, c.V1);
                    c.S6 = c.S6 + 4;
                    a.WriteU32(c.S6, c.S3);
                    c.V0 = a.ReadU8(c.A1 + 0);
                    c.S6 = c.S6 + 4;
                    a.WriteU32(c.S6, c.V0);
                    c.S6 = c.S6 + 4;
                    goto NextHitboxEntity;
                }
            }
        // Both skip paths advance S6 by a whole slot. This keeps the slot index equal to the
        // flag-word index, even for records that store nothing.
        SkipHitboxSlot:
            c.S6 = c.S6 + 16;
        NextHitboxEntity:
            c.A2 = c.A2 + 4;
            // A1 and the address stacked at SP+40 both advance by the 188-byte record size. The
            // loop ends once the next address reaches base+20936.
            c.A1 = c.A1 + 188;
            c.A3 = a.ReadU32(c.SP + 40);
            c.V0 = 2147942400;
            c.V0 = c.V0 + 20936;
            c.A3 = c.A3 + 188;
            c.V0 = c.A3 < c.V0 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            a.WriteU32(c.SP + 40, c.A3);
        }
        a.WriteU32(c.SP + 40, c.A3);
    }
    // The second range starts at base+23944 and ends at base+48008 (2148007936−17528), which is
    // 128 records. S7 is biased by 62, so S7−2 is offset 60, S7−10 offset 52, S7+8 and S7+9
    // offsets 70 and 71, and S7+6, S7+10 and S7+30 offsets 68, 72 and 92.
    c.A3 = 2147942400;
    c.A3 = c.A3 + 23944;
    c.V0 = 1;
    if (c.V0 == 0)
    {
        a.WriteU32(c.SP + 40, c.A3);
    }
    else
    {
        a.WriteU32(c.SP + 40, c.A3);
        // S7 and the address at SP+40 advance together, so S7 always equals the current record
        // plus 62.
        c.S7 = c.A3 + 62;
        while (true)
        {
            Interrupts.Poll(c, m);
            // A record is handled only when its flag half at offset 60 is nonzero and its width
            // and height bytes at offsets 70 and 71 are nonzero. Any other record falls through to
            // AdvanceEnemy.
            c.S5 = a.ReadU16(c.S7 - 2);
            if (c.S5 != 0)
            {
                c.V0 = a.ReadU8(c.S7 + 8);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU8(c.S7 + 9);
                    if (c.V0 != 0)
                    {
                        c.V0 = a.ReadU32(c.S7 - 10);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            // Bit 256 set in the word at offset 52 skips the record entirely. The
                            // ring-marking loop near the end ORs this bit into every record it
                            // marks.
                            c.S0 = 0;
                        }
                        else
                        {
                            c.S0 = 0;
                            // This loop counts each of the 11 bytes at offsets 109–119 down by
                            // one, stopping at zero. The hit paths set these counters from a
                            // source record's byte at offset 73, and a nonzero counter blocks
                            // further hits from that source.
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.A3 = a.ReadU32(c.SP + 40);
                                c.V0 = c.S0 & 65535;
                                c.V1 = c.A3 + c.V0;
                                c.V0 = a.ReadU8(c.V1 + 109);
                                if (c.V0 == 0)
                                {
                                    c.S0 = c.S0 + 1;
                                }
                                else
                                {
                                    c.S0 = c.S0 + 1;
                                    c.V0 = a.ReadU8(c.V1 + 109);
                                    c.V0 = c.V0 - 1;
                                    a.WriteU8(c.V1 + 109, (byte)c.V0);
                                }
                                c.V0 = c.S0 & 65535;
                                c.V0 = c.V0 < 11 ? 1u : 0u;
                            }
                            while (c.V0 != 0);
                            // S4 mirrors the first-pass horizontal position (offset 2 minus or
                            // plus offset 16, chosen by offset 20), but in unsigned arithmetic
                            // masked to 16 bits. Adding 31 and comparing against 319 and 287
                            // accepts −31..287 horizontally and −31..255 vertically.
                            c.V0 = a.ReadU16(c.S7 - 42);
                            c.S4 = a.ReadU16(c.S7 - 60);
                            if (c.V0 == 0)
                            {
                                goto AddHitboxOffset;
                            }
                            c.V0 = a.ReadU16(c.S7 - 46);
                            c.V0 = c.S4 - c.V0;
                            goto StoreEnemyX;
                        // Reached from the attack loop when the matched flag word has bit 128,
                        // with A3 holding 255. The hit byte becomes 255 and offset 68 of this
                        // record gets the low 7 bits of the source's half at offset 106, without
                        // any box test.
                        RecordPlayerHit:
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16(c.FP + 106);
                            a.WriteU8(c.SP + 48, (byte)c.A3);
                            c.V0 = c.V0 & 127;
                            a.WriteU16(c.S7 + 6, (ushort)c.V0);
                            goto CheckPlayerContact;
                        AddHitboxOffset:
                            c.V0 = a.ReadU16(c.S7 - 46);
                            c.V0 = c.S4 + c.V0;
                        StoreEnemyX:
                            c.S4 = c.V0;
                            c.V0 = c.S4 + 31;
                            c.V0 = c.V0 & 65535;
                            c.A0 = a.ReadU16(c.S7 - 56);
                            c.V1 = a.ReadU16(c.S7 - 44);
                            c.V0 = c.V0 < 319 ? 1u : 0u;
                            // A0 becomes the vertical position: offset 6 plus offset 18. It is
                            // kept at SP+16 as a half-word for the overlap tests and midpoint
                            // averaging below.
                            c.A0 = c.A0 + c.V1;
                            if (c.V0 == 0)
                            {
                                a.WriteU16(c.SP + 16, (ushort)c.A0);
                                goto AdvanceEnemy;
                            }
                            a.WriteU16(c.SP + 16, (ushort)c.A0);
                            c.V0 = c.A0 + 31;
                            c.V0 = c.V0 & 65535;
                            c.V0 = c.V0 < 287 ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                // S2 keeps bits 2, 4, 8, 16 and 32 of the flag half (mask 62).
                                // These select which first-range flag words can match in the
                                // attack loop. A zero mask skips that loop and goes on to
                                // CheckPlayerContact.
                                c.S2 = c.S5 & 62;
                                goto AdvanceEnemy;
                            }
                            c.S2 = c.S5 & 62;
                            // The hit byte starts at zero, and only the hit paths set it. Width
                            // minus one is kept at SP+32 and height minus one in S3, so each
                            // overlap sum below is the two sizes added, less one.
                            a.WriteU8(c.SP + 48, 0);
                            c.V0 = a.ReadU8(c.S7 + 9);
                            c.V1 = a.ReadU8(c.S7 + 8);
                            c.S3 = c.V0 - 1;
                            c.V1 = c.V1 - 1;
                            if (c.S2 == 0)
                            {
                                a.WriteU32(c.SP + 32, c.V1);
                            }
                            else
                            {
                                a.WriteU32(c.SP + 32, c.V1);
                                // The attack loop starts at index 1 of both tables (flag word at
                                // base+4, slot at base+208) and at the first-range record 188
                                // bytes past the first. Index 0 is tested separately under
                                // CheckPlayerContact. S1 is FP+72, so S1−14, S1−20, S1+0, S1+34
                                // and S1+112 are offsets 58, 52, 72, 106 and 184 of that record.
                                c.A2 = 528482304;
                                c.A2 = c.A2 | 4;
                                c.S6 = 528482304;
                                c.FP = 2147942400;
                                c.FP = c.FP + 12100;
                                c.V0 = 1;
                                if (c.V0 == 0)
                                {
                                    c.S6 = c.S6 | 208;
                                }
                                else
                                {
                                    c.S6 = c.S6 | 208;
                                    c.S1 = c.FP + 72;
                                    while (true)
                                    {
                                        Interrupts.Poll(c, m);
                                        // A first-range record is a candidate only if its flag
                                        // word shares a bit with S2. This record's counter for
                                        // that source must also be zero; that counter is the byte
                                        // at offset 109 plus the source's half at offset 58. A
                                        // nonzero counter skips the source until the countdown
                                        // above reaches zero.
                                        c.V1 = a.ReadU32(c.A2 + 0);
                                        c.V0 = c.S2 & 65535;
                                        c.V0 = c.V0 & c.V1;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = a.ReadU16(c.S1 - 14);
                                            c.A3 = a.ReadU32(c.SP + 40);
                                            c.V0 = c.A3 + c.V0;
                                            c.V0 = a.ReadU8(c.V0 + 109);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = c.V1 & 128;
                                            }
                                            else
                                            {
                                                c.V0 = c.V1 & 128;
                                                // Bit 128 in the flag word counts as a hit without
                                                // reading the slot, since the first pass stores no
                                                // box for such records.
                                                if (c.V0 != 0)
                                                {
                                                    c.A3 = 255;
                                                    goto RecordPlayerHit;
                                                }
                                                c.A3 = 255;
                                                // Let d be the source x minus this x, and s the
                                                // source width plus this width minus one. The boxes
                                                // touch when −s ≤ d ≤ s, checked as one unsigned
                                                // compare of d+s against 2s. For example, x 100
                                                // against 110 with widths 8 and 10 gives s = 17 and
                                                // 7 ≤ 34, a hit. Source x 80 gives −13, which wraps
                                                // to 65523 and misses.
                                                c.V0 = a.ReadU16(c.S6 + 0);
                                                c.S6 = c.S6 + 4;
                                                c.V1 = a.ReadU32(c.S6 + 0);
                                                c.A3 = a.ReadU32(c.SP + 32);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S4;
                                                c.V0 = c.V0 + c.V1;
                                                // Storing the sum to SP+24 as a half-word and
                                                // reading it back truncates it to 16 bits before the
                                                // unsigned compare.
                                                a.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = a.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                // On a horizontal miss, S6 moves from the width word
                                                // to the next slot: +4 here and +8 at the join
                                                // below.
                                                if (c.V0 != 0)
                                                {
                                                    c.S6 = c.S6 + 4;
                                                }
                                                else
                                                {
                                                    c.S6 = c.S6 + 4;
                                                    // The vertical axis uses the same test, with the
                                                    // slot's y and height words, this record's vertical
                                                    // position from SP+16, and height minus one in S3.
                                                    c.V0 = a.ReadU16(c.S6 + 0);
                                                    c.S6 = c.S6 + 4;
                                                    c.V1 = a.ReadU32(c.S6 + 0);
                                                    c.A3 = a.ReadU16(c.SP + 16);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    a.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = a.ReadU16(c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                    // A vertical miss leaves S6 at the height word, and
                                                    // +4 here reaches the next slot.
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S6 = c.S6 + 4;
                                                    }
                                                    else
                                                    {
                                                        // On full overlap, S6 already sits at the next slot;
                                                        // the midpoint code steps back from there by 16. S0
                                                        // takes the low 7 bits of the source's half at
                                                        // offset 106 as the hit kind.
                                                        c.S6 = c.S6 + 4;
                                                        c.A0 = a.ReadU16(c.S1 + 34);
                                                        c.V0 = a.ReadU32(c.S1 - 20);
                                                        c.V1 = a.ReadU32(c.S7 - 10);
                                                        // When both records have bit 1048576 in their words
                                                        // at offset 52, the source's offsets 184 and 72 are
                                                        // left alone, and only the hit kind and hit byte are
                                                        // stored.
                                                        c.V0 = c.V0 & c.V1;
                                                        c.V1 = 1048576;
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S0 = c.A0 & 127;
                                                        }
                                                        else
                                                        {
                                                            c.S0 = c.A0 & 127;
                                                            // Otherwise the source gets this record's address at
                                                            // offset 184. Its byte at offset 72 becomes 3 when
                                                            // this record's flag bit 8 is set, or 1 otherwise.
                                                            c.A3 = a.ReadU32(c.SP + 40);
                                                            c.V0 = c.S5 & 8;
                                                            if (c.V0 == 0)
                                                            {
                                                                a.WriteU32(c.S1 + 112, c.A3);
                                                            }
                                                            else
                                                            {
                                                                a.WriteU32(c.S1 + 112, c.A3);
                                                                c.A3 = 3;
                                                                a.WriteU8(c.S1 + 0, (byte)c.A3);
                                                                goto AfterHitState;
                                                            }
                                                            c.V0 = 1;
                                                            a.WriteU8(c.S1 + 0, (byte)c.V0);
                                                        AfterHitState:
                                                            c.V0 = c.S0 & 65535;
                                                            c.A3 = 3;
                                                            if (c.V0 != c.A3)
                                                            {
                                                                c.V1 = c.S0 & 65535;
                                                            }
                                                            else
                                                            {
                                                                c.V1 = c.S0 & 65535;
                                                                c.V0 = a.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & 32768;
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.V0 = 4;
                                                                    goto CheckSecondEffect;
                                                                }
                                                                c.V0 = 4;
                                                                c.V0 = 2147745792;
                                                                c.V0 = a.ReadU32(c.V0 - 14632);
                                                                c.A0 = 1553;
                                                                c.RA = 2149328044;
                                                                // Both calls reuse the same pointer and argument and
                                                                // differ only in the RA value set just before them.
                                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                a.WriteU8(c.S1 + 0, (byte)c.V0);
                                                                c.V1 = c.S0 & 65535;
                                                            }
                                                            c.V0 = 4;
                                                        CheckSecondEffect:
                                                            if (c.V1 != c.V0)
                                                            {
                                                                c.A3 = 255;
                                                                goto StoreHitParams;
                                                            }
                                                            c.A3 = 255;
                                                            c.V0 = a.ReadU32(c.S7 - 10);
                                                            c.V0 = c.V0 & 16384;
                                                            if (c.V0 == 0)
                                                            {
                                                                goto StoreHitParams;
                                                            }
                                                            c.V0 = 2147745792;
                                                            c.V0 = a.ReadU32(c.V0 - 14632);
                                                            c.A0 = 1553;
                                                            c.RA = 2149328108;
                                                            Dispatch.Dispatcher.Call(c, m, c.V0);
                                                            c.V0 = 2;
                                                            a.WriteU8(c.S1 + 0, (byte)c.V0);
                                                        }
                                                        c.A3 = 255;
                                                    // Every hit from the attack loop ends here or at
                                                    // RecordPlayerHit and then leaves the loop. So at
                                                    // most one source from the loop is recorded per
                                                    // record per call, and later indexes are not tested.
                                                    StoreHitParams:
                                                        a.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                        a.WriteU8(c.SP + 48, (byte)c.A3);
                                                        goto CheckPlayerContact;
                                                    }
                                                    c.A2 = c.A2 + 4;
                                                    goto NextAttackEntity;
                                                }
                                                c.A2 = c.A2 + 4;
                                                c.S6 = c.S6 + 8;
                                                goto NextAttackEntity;
                                            }
                                        }
                                        // A flag word with no shared bits skips the whole slot,
                                        // keeping S6, A2 and FP on the same index.
                                        c.A2 = c.A2 + 4;
                                        c.S6 = c.S6 + 16;
                                    // FP and S1 step one record at a time. The loop stops at
                                    // base+20936, the same end as the first pass, so indexes 1
                                    // through 47 are tried.
                                    NextAttackEntity:
                                        c.FP = c.FP + 188;
                                        c.V0 = 2147942400;
                                        c.V0 = c.V0 + 20936;
                                        c.V0 = c.FP < c.V0 ? 1u : 0u;
                                        if (c.V0 == 0)
                                        {
                                            break;
                                        }
                                        c.S1 = c.S1 + 188;
                                    }
                                    c.S1 = c.S1 + 188;
                                }
                            }
                        CheckPlayerContact:
                            c.V0 = c.S5 & 1;
                            if (c.V0 != 0)
                            {
                                c.V0 = a.ReadU8(c.SP + 48);
                                if (c.V0 != 0)
                                {
                                    c.A2 = 528482304;
                                    goto ProcessHit;
                                }
                                c.A2 = 528482304;
                                // FP is repointed at first-range record 0, so the shared hit
                                // handling below reads that record's fields as the source. Its
                                // counter on this record is indexed by the half at base+11970,
                                // which is offset 58 of record 0.
                                c.FP = 2147942400;
                                c.FP = c.FP + 11912;
                                c.V0 = 2147942400;
                                c.V0 = a.ReadU16(c.V0 + 11970);
                                c.A3 = a.ReadU32(c.SP + 40);
                                c.S6 = 528482304;
                                c.V0 = c.A3 + c.V0;
                                c.V0 = a.ReadU8(c.V0 + 109);
                                if (c.V0 != 0)
                                {
                                    c.S6 = c.S6 | 192;
                                }
                                else
                                {
                                    c.S6 = c.S6 | 192;
                                    // Index 0 needs bit 1 in its flag word. The two overlap tests
                                    // match the attack loop's but read the slot words at fixed
                                    // addresses base+192 through base+204. S6 still ends at
                                    // base+208, the value stepping would give, so the midpoint
                                    // code can step back by 16.
                                    c.V0 = a.ReadU32(c.A2 + 0);
                                    c.V0 = c.V0 & 1;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = a.ReadU16(c.S6 + 0);
                                        c.S6 = 528482304;
                                        c.V1 = 528482304;
                                        c.V1 = a.ReadU32(c.V1 + 196);
                                        c.A3 = a.ReadU32(c.SP + 32);
                                        c.V1 = c.A3 + c.V1;
                                        c.V0 = c.V0 - c.S4;
                                        c.V0 = c.V0 + c.V1;
                                        a.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V0 = a.ReadU16(c.SP + 24);
                                        c.V1 = c.V1 << 1;
                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                        if (c.V0 != 0)
                                        {
                                            c.S6 = c.S6 | 200;
                                        }
                                        else
                                        {
                                            c.S6 = c.S6 | 200;
                                            c.V0 = a.ReadU16(c.S6 + 0);
                                            c.S6 = 528482304;
                                            c.V1 = 528482304;
                                            c.V1 = a.ReadU32(c.V1 + 204);
                                            c.A3 = a.ReadU16(c.SP + 16);
                                            c.V1 = c.S3 + c.V1;
                                            c.V0 = c.V0 - c.A3;
                                            c.V0 = c.V0 + c.V1;
                                            a.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = a.ReadU16(c.SP + 24);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                            if (c.V0 != 0)
                                            {
                                                c.S6 = c.S6 | 208;
                                            }
                                            else
                                            {
                                                c.S6 = c.S6 | 208;
                                                // When this record's signed half at offset 64 is
                                                // nonzero, record 0 receives several values. It gets
                                                // this record's address at offset 184, a byte of 3
                                                // or 1 at offset 72 (chosen by flag bit 8), and
                                                // copies of this record's halves at offsets 66 and
                                                // 64 into its offsets 68 and 62.
                                                c.V0 = (uint)(short)a.ReadU16(c.S7 + 2);
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = c.S5 & 8;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S5 & 8;
                                                    c.A3 = a.ReadU32(c.SP + 40);
                                                    c.At = 2147942400;
                                                    a.WriteU32(c.At + 12096, c.A3);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A3 = 3;
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 3;
                                                        c.At = 2147942400;
                                                        a.WriteU8(c.At + 11984, (byte)c.A3);
                                                        goto StorePlayerHitInfo;
                                                    }
                                                    c.V0 = 1;
                                                    c.At = 2147942400;
                                                    a.WriteU8(c.At + 11984, (byte)c.V0);
                                                StorePlayerHitInfo:
                                                    c.V0 = a.ReadU16(c.S7 + 4);
                                                    a.WriteU16(c.FP + 68, (ushort)c.V0);
                                                    c.V0 = a.ReadU16(c.S7 + 2);
                                                    a.WriteU16(c.FP + 62, (ushort)c.V0);
                                                }
                                                // On overlap, whatever offset 64 holds, the hit byte
                                                // becomes 255, this record's byte at offset 72
                                                // becomes 128, and its offset 68 gets the low 7 bits
                                                // of record 0's half at offset 106.
                                                c.A3 = 255;
                                                a.WriteU8(c.SP + 48, (byte)c.A3);
                                                c.V1 = a.ReadU16(c.FP + 106);
                                                c.V0 = 128;
                                                a.WriteU8(c.S7 + 10, (byte)c.V0);
                                                c.V1 = c.V1 & 127;
                                                a.WriteU16(c.S7 + 6, (ushort)c.V1);
                                            }
                                        }
                                    }
                                }
                            }
                            // With no hit from either test, this record is done.
                            c.V0 = a.ReadU8(c.SP + 48);
                            if (c.V0 == 0)
                            {
                                goto AdvanceEnemy;
                            }
                        ProcessHit:
                            c.A0 = a.ReadU32(c.S7 + 30);
                            if (c.A0 == 0)
                            {
                                c.S3 = c.A0;
                            }
                            else
                            {
                                c.S3 = c.A0;
                                c.V0 = a.ReadU16(c.S7 + 6);
                                a.WriteU16(c.S3 + 68, (ushort)c.V0);
                                c.V0 = a.ReadU8(c.S7 + 10);
                                a.WriteU8(c.S3 + 72, (byte)c.V0);
                                goto CheckTargetState;
                            }
                            c.S3 = a.ReadU32(c.SP + 40);
                        CheckTargetState:
                            c.V0 = a.ReadU32(c.S3 + 52);
                            c.V0 = c.V0 & 256;
                            if (c.V0 == 0)
                            {
                                c.V0 = a.ReadU8(c.SP + 48);
                                if (c.V0 != 0)
                                {
                                    // The hit kind is kept at SP+24 and read again at the drop
                                    // stage. Kind 2, or kind 6 with flag bit 32, allocates a
                                    // record from the 32-record (6016-byte) window starting at
                                    // 2148007936−23544. A returned record is set up by
                                    // TE2_CreateEntityFromEntity(7, this record, new record); a
                                    // zero return skips this step.
                                    c.V0 = a.ReadU16(c.FP + 106);
                                    c.V0 = c.V0 & 127;
                                    a.WriteU16(c.SP + 24, (ushort)c.V0);
                                    c.V1 = a.ReadU16(c.SP + 24);
                                    c.V0 = 2;
                                    if (c.V1 == c.V0)
                                    {
                                        c.V0 = 6;
                                    }
                                    else
                                    {
                                        c.V0 = 6;
                                        if (c.V1 != c.V0)
                                        {
                                            c.V0 = c.S5 & 32;
                                            goto MarkEnemyEncountered;
                                        }
                                        c.V0 = c.S5 & 32;
                                        if (c.V0 == 0)
                                        {
                                            goto MarkEnemyEncountered;
                                        }
                                    }
                                    c.A0 = 2148007936;
                                    c.A0 = c.A0 - 23544;
                                    c.A1 = c.A0 + 6016;
                                    c.RA = 2149328672;
                                    TE2_AllocEntity(c, m);
                                    c.S1 = c.V0;
                                    if (c.S1 == 0)
                                    {
                                        c.A0 = 7;
                                    }
                                    else
                                    {
                                        c.A0 = 7;
                                        c.A1 = a.ReadU32(c.SP + 40);
                                        c.A2 = c.S1;
                                        c.RA = 2149328696;
                                        TE2_CreateEntityFromEntity(c, m);
                                    }
                                MarkEnemyEncountered:
                                    c.V0 = a.ReadU16(c.S3 + 58);
                                    c.V0 = c.V0 << 1;
                                    c.At = 2149056512;
                                    c.At = c.At + c.V0;
                                    c.S5 = a.ReadU16(c.At + 3480);
                                    if (c.S5 == 0)
                                    {
                                        c.V0 = 65535;
                                    }
                                    else
                                    {
                                        c.V0 = 65535;
                                        c.V0 = c.S5 + c.V0;
                                        c.A1 = c.V0 & 7;
                                        c.A0 = 1;
                                        c.V0 = c.V0 & 65535;
                                        c.V0 = c.V0 >> 3;
                                        c.At = 2147745792;
                                        c.At = c.At + c.V0;
                                        c.V1 = a.ReadU8(c.At - 16632);
                                        c.A0 = c.A0 << ((int)c.A1 & 31);
                                        c.V1 = c.V1 | c.A0;
                                        c.At = 2147745792;
                                        c.At = c.At + c.V0;
                                        a.WriteU8(c.At - 16632, (byte)c.V1);
                                    }
                                    // When bit 2 of the byte at 2148073472+29727 is set and the
                                    // target lacks bit 16777216 at offset 52, this block shows
                                    // text once per target. If the word at 2148073472+28352 is
                                    // nonzero, the pointer at 2147745792−14672 is called with the
                                    // following word as A0, and the first word is cleared.
                                    c.V0 = 2148073472;
                                    c.V0 = a.ReadU8(c.V0 + 29727);
                                    c.V0 = c.V0 & 2;
                                    if (c.V0 == 0)
                                    {
                                        c.S1 = 16777216;
                                    }
                                    else
                                    {
                                        c.S1 = 16777216;
                                        c.V0 = a.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & c.S1;
                                        if (c.V0 == 0)
                                        {
                                            c.S0 = 2148073472;
                                            c.S0 = c.S0 + 28352;
                                            c.V0 = a.ReadU32(c.S0 + 0);
                                            if (c.V0 != 0)
                                            {
                                                c.A0 = 2148073472;
                                                c.A0 = a.ReadU32(c.A0 + 28356);
                                                c.V0 = 2147745792;
                                                c.V0 = a.ReadU32(c.V0 - 14672);
                                                c.RA = 2149328880;
                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                a.WriteU32(c.S0 + 0, 0);
                                            }
                                            // The target's entry in the table whose pointer sits
                                            // at 2147745792−14588 is 40 bytes: index 5v shifted
                                            // left 3 gives 40v. Its first word goes to
                                            // TE2_BottomCornerText with A1 = 0. Setting bit
                                            // 16777216 afterwards keeps this from repeating for
                                            // the same target.
                                            c.V1 = a.ReadU16(c.S3 + 58);
                                            c.V0 = c.V1 << 2;
                                            c.V0 = c.V0 + c.V1;
                                            c.V1 = 2147745792;
                                            c.V1 = a.ReadU32(c.V1 - 14588);
                                            c.V0 = c.V0 << 3;
                                            c.V0 = c.V0 + c.V1;
                                            c.A0 = a.ReadU32(c.V0 + 0);
                                            c.A1 = 0;
                                            c.RA = 2149328928;
                                            TE2_BottomCornerText(c, m);
                                            c.V0 = a.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 | c.S1;
                                            a.WriteU32(c.S3 + 52, c.V0);
                                        }
                                    }
                                    c.V0 = a.ReadU16(c.S7 - 2);
                                    c.V0 = c.V0 & 8;
                                    if (c.V0 == 0)
                                    {
                                        // The hit byte is reset to zero; from here on it carries
                                        // the value later copied to offset 73 of linked records.
                                        // Flag bit 8 of this record, combined with bit 4 at the
                                        // source's offset 60, bypasses the value work and goes
                                        // straight to EnemyDefeated.
                                        a.WriteU8(c.SP + 48, 0);
                                    }
                                    else
                                    {
                                        a.WriteU8(c.SP + 48, 0);
                                        c.V0 = a.ReadU16(c.FP + 60);
                                        c.V0 = c.V0 & 4;
                                        if (c.V0 != 0)
                                        {
                                            goto EnemyDefeated;
                                        }
                                    }
                                    c.V0 = (uint)(short)a.ReadU16(c.S3 + 62);
                                    if (c.V0 != 0)
                                    {
                                        // When the source's signed half at offset 64 is zero, S5
                                        // is set to zero and no amount is computed.
                                        c.V0 = (uint)(short)a.ReadU16(c.FP + 64);
                                        if (c.V0 == 0)
                                        {
                                            c.S5 = 0;
                                        }
                                        else
                                        {
                                            c.S5 = 0;
                                            c.V0 = a.ReadU16(c.FP + 60);
                                            c.V0 = c.V0 & 128;
                                            // Unless the source's offset 60 has bit 128, the spawn
                                            // point becomes the midpoint of the two boxes. S6
                                            // steps back 16 to the source slot's x, then forward 8
                                            // to its y. Each sum is sign-extended from 16 bits,
                                            // has its sign bit added so the shift rounds toward
                                            // zero, and is halved. For example, x 100 and 120 give
                                            // 110, and y 50 and 61 give 55.
                                            if (c.V0 == 0)
                                            {
                                                c.S6 = c.S6 - 16;
                                                c.V0 = a.ReadU16(c.S6 + 0);
                                                c.S6 = c.S6 + 8;
                                                c.A3 = a.ReadU16(c.SP + 16);
                                                c.V0 = c.S4 + c.V0;
                                                c.V0 = c.V0 << 16;
                                                c.V1 = (uint)((int)c.V0 >> 16);
                                                c.V0 = c.V0 >> 31;
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = a.ReadU16(c.S6 + 0);
                                                // S4 now holds the horizontal midpoint and SP+16 the
                                                // vertical one; both are used by every spawn that
                                                // follows for this hit.
                                                c.S4 = c.V1 >> 1;
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = c.V0 << 16;
                                                c.V1 = (uint)((int)c.V0 >> 16);
                                                c.V0 = c.V0 >> 31;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 >> 1;
                                                a.WriteU16(c.SP + 16, (ushort)c.V1);
                                            }
                                            // The list head is the global index at
                                            // 2148073472+28328 times 52, added to
                                            // 2148007936+27292. The factor comes from the shifts:
                                            // 2v+v, ×4, +v, ×4. Nodes link through their first
                                            // word.
                                            c.V0 = 2148073472;
                                            c.V0 = a.ReadU32(c.V0 + 28328);
                                            c.V1 = c.V0 << 1;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 2;
                                            c.V0 = 2148007936;
                                            c.V0 = c.V0 + 27292;
                                            c.S0 = c.V1 + c.V0;
                                            if (c.S0 != 0)
                                            {
                                                // The loop takes the first node whose half at offset
                                                // 50 is 8, the state the final loop writes when a
                                                // node finishes. It fills that node: offset 14 =
                                                // 409, four corner pairs at offsets 8/10, 20/22,
                                                // 32/34 and 44/46 forming a 32-unit square, byte 19
                                                // = 0 and state 2. Only one node is used per hit.
                                                do
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V1 = a.ReadU16(c.S0 + 50);
                                                    c.V0 = 8;
                                                    if (c.V1 != c.V0)
                                                    {
                                                        c.V0 = 409;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = 409;
                                                        a.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                        c.RA = 2149329184;
                                                        // For x jitter, Random_te2's low 3 bits minus 13 are
                                                        // added to the midpoint, so the left edge (value−3)
                                                        // lies 16 to 9 units left of it and the right edge
                                                        // 32 further. For example, random 5 and midpoint 110
                                                        // give 102, with edges 99 and 131.
                                                        Random_te2(c, m);
                                                        c.V0 = c.V0 & 7;
                                                        c.V0 = c.V0 - 13;
                                                        c.V0 = c.S4 + c.V0;
                                                        c.V1 = c.V0 - 3;
                                                        c.V0 = c.V0 + 29;
                                                        a.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                        a.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                        a.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                        c.RA = 2149329224;
                                                        // The y jitter subtracts 10 instead, so the top edge
                                                        // lies 13 to 6 units above the midpoint and the
                                                        // bottom edge 32 below that.
                                                        Random_te2(c, m);
                                                        c.V0 = c.V0 & 7;
                                                        c.A3 = a.ReadU16(c.SP + 16);
                                                        c.V0 = c.V0 - 10;
                                                        a.WriteU8(c.S0 + 19, 0);
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V1 = c.V0 - 3;
                                                        c.V0 = c.V0 + 29;
                                                        a.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                        a.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                        a.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                        a.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                        // Offset 38 gets one more than the larger of this
                                                        // record's and the source's halves at offset 36; for
                                                        // example, 5 and 7 give 8.
                                                        c.V1 = a.ReadU16(c.FP + 36);
                                                        c.V0 = a.ReadU16(c.S7 - 26);
                                                        c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V0 = a.ReadU16(c.FP + 36);
                                                            c.V0 = c.V0 + 1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = a.ReadU16(c.S7 - 26);
                                                            c.V0 = c.V0 + 1;
                                                        }
                                                        a.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                        c.V0 = 2;
                                                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                        // Leaving after the first free node means at most
                                                        // one node is started per hit; if none is in state
                                                        // 8, nothing is placed.
                                                        break;
                                                    }
                                                    c.S0 = a.ReadU32(c.S0 + 0);
                                                }
                                                while (c.S0 != 0);
                                            }
                                            // No value is computed when the target's signed offset
                                            // 62 equals 32767. Otherwise the pointer at
                                            // 2147745792−14556 is called with this record in A0
                                            // and the source in A1. Its result in S5: zero means
                                            // nothing happens, 49152 is a special case, bit 32768
                                            // means add, and the low 14 bits are the amount.
                                            c.V0 = (uint)(short)a.ReadU16(c.FP + 64);
                                            if (c.V0 == 0)
                                            {
                                                c.A3 = 32767;
                                            }
                                            else
                                            {
                                                c.A3 = 32767;
                                                c.V0 = (uint)(short)a.ReadU16(c.S3 + 62);
                                                if (c.V0 == c.A3)
                                                {
                                                    c.S5 = 0;
                                                    goto MaskDamageResult;
                                                }
                                                c.S5 = 0;
                                                c.A0 = a.ReadU32(c.SP + 40);
                                                c.V0 = 2147745792;
                                                c.V0 = a.ReadU32(c.V0 - 14556);
                                                c.A1 = c.FP;
                                                c.RA = 2149329404;
                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                c.S5 = c.V0;
                                                // A source whose offset 60 is exactly 4 gets a
                                                // result of zero.
                                                c.V1 = a.ReadU16(c.FP + 60);
                                                c.V0 = 4;
                                                if (c.V1 == c.V0)
                                                {
                                                    c.S5 = 0;
                                                }
                                                // When bit 2 of the byte at 2148073472+29723 is set,
                                                // the target lacks bit 67108864 at offset 52 and the
                                                // result is nonzero, one more record is allocated.
                                                // It comes from the window at 2148007936−11512 and
                                                // is passed to TE2_DestroyEntity before being
                                                // filled. It then gets 4 at offset 38, a fixed word
                                                // at offset 40, the midpoint at offsets 2 and 6, and
                                                // the raw result at offset 48.
                                                c.V0 = 2148073472;
                                                c.V0 = a.ReadU8(c.V0 + 29723);
                                                c.V0 = c.V0 & 2;
                                                if (c.V0 == 0)
                                                {
                                                    c.V1 = 67108864;
                                                    goto MaskDamageResult;
                                                }
                                                c.V1 = 67108864;
                                                c.V0 = a.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.S5 & 65535;
                                                    goto MaskDamageResult;
                                                }
                                                c.V0 = c.S5 & 65535;
                                                if (c.V0 == 0)
                                                {
                                                    c.V1 = c.S5 & 65535;
                                                    goto CheckDamageResult;
                                                }
                                                c.V1 = c.S5 & 65535;
                                                c.A0 = 2148007936;
                                                c.A0 = c.A0 - 11512;
                                                c.A1 = c.A0 + 6016;
                                                c.RA = 2149329496;
                                                TE2_AllocEntity(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0)
                                                {
                                                    c.V1 = c.S5 & 65535;
                                                    goto CheckDamageResult;
                                                }
                                                c.V1 = c.S5 & 65535;
                                                c.A0 = c.S1;
                                                c.RA = 2149329516;
                                                TE2_DestroyEntity(c, m);
                                                c.V0 = 4;
                                                a.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                c.V0 = 2149318656;
                                                c.V0 = c.V0 + 12760;
                                                a.WriteU32(c.S1 + 40, c.V0);
                                                a.WriteU16(c.S1 + 2, (ushort)c.S4);
                                                c.A3 = a.ReadU16(c.SP + 16);
                                                a.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                a.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                goto MaskDamageResult;
                                            }
                                            c.S5 = 0;
                                        }
                                    MaskDamageResult:
                                        c.V1 = c.S5 & 65535;
                                    CheckDamageResult:
                                        c.V0 = 49152;
                                        // A result of exactly 49152 (bits 32768 and 16384 set,
                                        // amount zero) sets bit 32 in the target's byte at offset
                                        // 72. It then clears the result and takes the NoDamage
                                        // path.
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = c.S5 & 32768;
                                        }
                                        else
                                        {
                                            // Any other result with bit 32768 sets the hit byte to
                                            // 9 and goes on to the add branch in TestDamageResult.
                                            c.V0 = c.S5 & 32768;
                                            if (c.V0 == 0)
                                            {
                                                c.A3 = 9;
                                            }
                                            else
                                            {
                                                c.A3 = 9;
                                                a.WriteU8(c.SP + 48, (byte)c.A3);
                                                goto ReloadDamageResult;
                                            }
                                            // Otherwise the hit byte depends on the source's half
                                            // at offset 66. If any of its bits 64 through 32768
                                            // (mask 65472) are set, the first of 10 masks at
                                            // 2149056512+4100 sharing a bit selects the byte at
                                            // 2149056512+4120 with the same index. No match leaves
                                            // the hit byte at 0.
                                            c.S2 = a.ReadU16(c.FP + 66);
                                            c.V0 = c.S2 & 65472;
                                            if (c.V0 == 0)
                                            {
                                                c.S0 = 0;
                                                goto ReloadDamageResult;
                                            }
                                            c.S0 = 0;
                                            c.A0 = 2149056512;
                                            c.A0 = c.A0 + 4100;
                                            c.V1 = c.S0 & 65535;
                                            while (true)
                                            {
                                                Interrupts.Poll(c, m);
                                                c.V0 = c.V1 << 1;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = a.ReadU16(c.V0 + 0);
                                                c.V0 = c.S2 & c.V0;
                                                if (c.V0 != 0)
                                                {
                                                    // The index passed to SetElementHit is the one just
                                                    // tested; V1 still holds it after S0 is incremented.
                                                    // For example, a first match at index 3 reads the
                                                    // byte at +4123.
                                                    c.S0 = c.S0 + 1;
                                                    goto SetElementHit;
                                                }
                                                c.S0 = c.S0 + 1;
                                                c.V0 = c.S0 & 65535;
                                                c.V0 = c.V0 < 10 ? 1u : 0u;
                                                if (c.V0 == 0)
                                                {
                                                    break;
                                                }
                                                c.V1 = c.S0 & 65535;
                                            }
                                            c.V1 = c.S0 & 65535;
                                            c.V0 = c.S5 & 65535;
                                            goto TestDamageResult;
                                        SetElementHit:
                                            c.At = 2149056512;
                                            c.At = c.At + c.V1;
                                            c.V1 = a.ReadU8(c.At + 4120);
                                            a.WriteU8(c.SP + 48, (byte)c.V1);
                                            goto ReloadDamageResult;
                                        }
                                        c.V0 = a.ReadU8(c.S3 + 72);
                                        c.S5 = 0;
                                        c.V0 = c.V0 | 32;
                                        a.WriteU8(c.S3 + 72, (byte)c.V0);
                                    ReloadDamageResult:
                                        c.V0 = c.S5 & 65535;
                                    TestDamageResult:
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = c.S5 & 32768;
                                            goto NoDamage;
                                        }
                                        c.V0 = c.S5 & 32768;
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = c.S5 & 16383;
                                        }
                                        else
                                        {
                                            c.V0 = c.S5 & 16383;
                                            c.V1 = a.ReadU16(c.S3 + 62);
                                            c.A0 = a.ReadU16(c.S3 + 58);
                                            c.V1 = c.V1 + c.V0;
                                            c.V0 = c.A0 << 2;
                                            c.V0 = c.V0 + c.A0;
                                            c.V0 = c.V0 << 3;
                                            a.WriteU16(c.S3 + 62, (ushort)c.V1);
                                            c.A0 = 2147745792;
                                            c.A0 = a.ReadU32(c.A0 - 14588);
                                            c.V1 = c.V1 << 16;
                                            c.V0 = c.V0 + c.A0;
                                            c.S2 = a.ReadU16(c.V0 + 4);
                                            c.V1 = (uint)((int)c.V1 >> 16);
                                            c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                            if (c.V1 == 0)
                                            {
                                                goto CheckEnemyAlive;
                                            }
                                            a.WriteU16(c.S3 + 62, (ushort)c.S2);
                                            goto CheckEnemyAlive;
                                        }
                                        // On the subtract path, S5 keeps only its low 14 bits as
                                        // the amount. If the target has bit 16 at offset 52, the
                                        // pointer at 2147745792−14632 is called with A0 = 1584
                                        // when the source's offset 106 has bit 128, or 1755
                                        // otherwise.
                                        c.V0 = a.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & 16;
                                        if (c.V0 == 0)
                                        {
                                            c.S5 = c.S5 & 16383;
                                        }
                                        else
                                        {
                                            c.S5 = c.S5 & 16383;
                                            c.V0 = a.ReadU16(c.FP + 106);
                                            c.V0 = c.V0 & 128;
                                            if (c.V0 == 0)
                                            {
                                                c.A0 = 1584;
                                            }
                                            else
                                            {
                                                c.A0 = 1584;
                                                c.V0 = 2147745792;
                                                c.V0 = a.ReadU32(c.V0 - 14632);
                                                goto PlayHitSound;
                                            }
                                            c.V0 = 2147745792;
                                            c.V0 = a.ReadU32(c.V0 - 14632);
                                            c.A0 = 1755;
                                        PlayHitSound:
                                            c.RA = 2149329880;
                                            Dispatch.Dispatcher.Call(c, m, c.V0);
                                        }
                                        // A target whose signed offset 62 is 32766 takes no
                                        // subtraction. Otherwise its byte at offset 72 is graded
                                        // against the value before subtraction. Below twice the
                                        // amount ORs in 3, below four times ORs in 2, and anything
                                        // else ORs in 1. For example, amount 20 with 30 gives 3,
                                        // with 60 gives 2 and with 100 gives 1. Then the amount is
                                        // subtracted.
                                        c.V1 = (uint)(short)a.ReadU16(c.S3 + 62);
                                        c.V0 = 32766;
                                        if (c.V1 == c.V0)
                                        {
                                            c.A0 = c.S5 & 65535;
                                        }
                                        else
                                        {
                                            c.A0 = c.S5 & 65535;
                                            c.V0 = c.A0 << 1;
                                            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = a.ReadU8(c.S3 + 72);
                                                c.V0 = c.V0 | 3;
                                            }
                                            else
                                            {
                                                c.V0 = c.A0 << 2;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = a.ReadU8(c.S3 + 72);
                                                    c.V0 = c.V0 | 2;
                                                }
                                                else
                                                {
                                                    c.V0 = a.ReadU8(c.S3 + 72);
                                                    c.V0 = c.V0 | 1;
                                                }
                                            }
                                            a.WriteU8(c.S3 + 72, (byte)c.V0);
                                            c.V0 = a.ReadU16(c.S3 + 62);
                                            c.V0 = c.V0 - c.S5;
                                            a.WriteU16(c.S3 + 62, (ushort)c.V0);
                                        }
                                        // Bit 64 at the source's offset 66, together with bit 16
                                        // at the target's offset 60, spawns a record from the
                                        // first window via TE2_CreateEntityFromEntity(13, …). The
                                        // new record is placed at the midpoint with 192 at offset
                                        // 36. Its offset 48 becomes 1 when this record's signed
                                        // offset 2 is left of the horizontal midpoint.
                                        c.V0 = a.ReadU16(c.FP + 66);
                                        c.V0 = c.V0 & 64;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = a.ReadU16(c.S3 + 60);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 != 0)
                                            {
                                                c.A0 = 2148007936;
                                                c.A0 = c.A0 - 23544;
                                                c.A1 = c.A0 + 6016;
                                                c.RA = 2149330040;
                                                TE2_AllocEntity(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0)
                                                {
                                                    c.A0 = 13;
                                                }
                                                else
                                                {
                                                    c.A0 = 13;
                                                    c.A1 = a.ReadU32(c.SP + 40);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149330064;
                                                    TE2_CreateEntityFromEntity(c, m);
                                                    c.V0 = c.S4 << 16;
                                                    c.V1 = (uint)(short)a.ReadU16(c.S7 - 60);
                                                    c.V0 = (uint)((int)c.V0 >> 16);
                                                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V1 == 0)
                                                    {
                                                        c.V0 = 1;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = 1;
                                                        a.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                    }
                                                    a.WriteU16(c.S1 + 2, (ushort)c.S4);
                                                    c.A3 = a.ReadU16(c.SP + 16);
                                                    c.V0 = 192;
                                                    a.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                    a.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                }
                                            }
                                        }
                                    CheckEnemyAlive:
                                        c.V0 = (uint)(short)a.ReadU16(c.S3 + 62);
                                        if ((int)c.V0 <= 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.A1 = a.ReadU16(c.FP + 58);
                                            c.A2 = 4194304;
                                            c.V1 = c.S1 + c.A1;
                                            while (true)
                                            {
                                                Interrupts.Poll(c, m);
                                                c.A0 = a.ReadU8(c.FP + 73);
                                                // Records at higher addresses than the target get
                                                // one extra count. This pass moves in ascending
                                                // address order, so those records may still have
                                                // their counters decremented later in this same
                                                // call.
                                                c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                if (c.V0 == 0)
                                                {
                                                    a.WriteU8(c.V1 + 109, (byte)c.A0);
                                                }
                                                else
                                                {
                                                    a.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    a.WriteU8(c.V1 + 109, (byte)c.V0);
                                                }
                                                // Unless this record has bit 4194304 at offset 52,
                                                // each linked record copies the source's half at
                                                // offset 88. A linked record with zero at offset 106
                                                // and no low-nibble bits at offset 52 takes offset
                                                // 22 into offset 106. Then the low 4 bits of offset
                                                // 52 are set and the hit byte is copied to offset
                                                // 73.
                                                c.V0 = a.ReadU32(c.S7 - 10);
                                                c.V0 = c.V0 & c.A2;
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = a.ReadU16(c.FP + 88);
                                                    a.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                }
                                                c.V0 = a.ReadU16(c.S1 + 106);
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = a.ReadU32(c.S1 + 52);
                                                    c.V0 = c.V0 & 15;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = a.ReadU16(c.S1 + 22);
                                                        a.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                    }
                                                }
                                                c.V0 = a.ReadU32(c.S1 + 52);
                                                c.A3 = a.ReadU8(c.SP + 48);
                                                c.V0 = c.V0 | 15;
                                                a.WriteU8(c.S1 + 73, (byte)c.A3);
                                                a.WriteU32(c.S1 + 52, c.V0);
                                                // Both exits of the walk advance S7 and the record
                                                // index. A null link goes through AdvanceEnemy; a
                                                // return to the target adds 188 here and joins at
                                                // CheckEnemyLoopEnd.
                                                c.S1 = a.ReadU32(c.S1 + 96);
                                                if (c.S1 == 0)
                                                {
                                                    goto AdvanceEnemy;
                                                }
                                                if (c.S1 == c.S3)
                                                {
                                                    break;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.S7 = c.S7 + 188;
                                            goto CheckEnemyLoopEnd;
                                        }
                                    }
                                EnemyDefeated:
                                    c.A0 = c.S3;
                                    c.RA = 2149330304;
                                    TE2_PreventEntityFromRespawning(c, m);
                                    c.V0 = a.ReadU16(c.S3 + 58);
                                    c.A0 = 2147745792;
                                    c.A0 = a.ReadU32(c.A0 - 14588);
                                    c.V1 = c.V0 << 2;
                                    c.V1 = c.V1 + c.V0;
                                    c.V1 = c.V1 << 3;
                                    c.V0 = a.ReadU8(c.S3 + 72);
                                    c.V0 = c.V0 & 128;
                                    // Unless the target's byte at offset 72 has bit 128, the
                                    // pointer at 2147745792−14524 is called with the entry's
                                    // halves at offsets 24 and 22. Targets with bit 4096 at offset
                                    // 52 also increment the word at 2148073472+30368. The signed
                                    // compare against 983040|16958 = 999998 keeps that word from
                                    // rising above 999999.
                                    if (c.V0 != 0)
                                    {
                                        c.S4 = c.V1 + c.A0;
                                    }
                                    else
                                    {
                                        c.S4 = c.V1 + c.A0;
                                        c.A0 = a.ReadU16(c.S4 + 24);
                                        c.A1 = a.ReadU16(c.S4 + 22);
                                        c.V0 = 2147745792;
                                        c.V0 = a.ReadU32(c.V0 - 14524);
                                        c.RA = 2149330376;
                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                        c.V0 = a.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & 4096;
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = 983040;
                                        }
                                        else
                                        {
                                            c.V0 = 983040;
                                            c.A0 = 2148073472;
                                            c.A0 = c.A0 + 30368;
                                            c.V1 = a.ReadU32(c.A0 + 0);
                                            c.V0 = c.V0 | 16958;
                                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = c.V1 + 1;
                                            }
                                            else
                                            {
                                                c.V0 = c.V1 + 1;
                                                a.WriteU32(c.A0 + 0, c.V0);
                                            }
                                        }
                                    }
                                    // Bits 1024 and 2048 of offset 52, shifted down by 10, index a
                                    // threshold byte at 2149056512+4080. A random byte below that
                                    // threshold allocates a drop record from the first window;
                                    // otherwise, or if allocation returns zero, only the marking
                                    // loop runs.
                                    c.V0 = a.ReadU16(c.S3 + 52);
                                    c.S0 = c.V0 & 3072;
                                    if (c.S0 == 0)
                                    {
                                        c.S1 = c.S3;
                                    }
                                    else
                                    {
                                        c.S1 = c.S3;
                                        c.RA = 2149330456;
                                        SoTN_main.rand(c, m);
                                        c.V1 = c.S0 >> 10;
                                        c.At = 2149056512;
                                        c.At = c.At + c.V1;
                                        c.V1 = a.ReadU8(c.At + 4080);
                                        c.V0 = c.V0 & 255;
                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                        if (c.V0 == 0)
                                        {
                                            c.A1 = 1048576;
                                            goto MarkEntitiesDead;
                                        }
                                        c.A1 = 1048576;
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - 23544;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149330504;
                                        TE2_AllocEntity(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0)
                                        {
                                            c.V0 = 5;
                                        }
                                        else
                                        {
                                            c.V0 = 5;
                                            // For hit kind 5, read back from SP+24, a 12-bit
                                            // random value walks the (threshold, item) half-word
                                            // pairs at 2149056512+4196. The item of the first pair
                                            // whose threshold is at least that value is taken. For
                                            // example, pairs (100, A) and (500, B) with value 300
                                            // give B.
                                            c.V1 = a.ReadU16(c.SP + 24);
                                            if (c.V1 == c.V0)
                                            {
                                                c.S0 = 2149056512;
                                                c.S0 = c.S0 + 4196;
                                                c.RA = 2149330548;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.V0 & 4095;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = a.ReadU16(c.S0 + 0);
                                                    c.V0 = c.V0 < c.V1 ? 1u : 0u;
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
                                                // Other kinds roll a random byte r. If r is below
                                                // entry offset 30, the item comes from offset 26,
                                                // and the same per-target value n from
                                                // 2149056512+3480 sets bit n−1 in the bitset at
                                                // 2147745792−16600. If r minus offset 30 is below
                                                // offset 32, the item comes from offset 28;
                                                // otherwise one of 32 half-words at 2149056512+4132
                                                // is picked at random. For example, with 10 and 5: r
                                                // 3 picks offset 26, r 12 offset 28, r 20 the table.
                                                c.RA = 2149330588;
                                                SoTN_main.rand(c, m);
                                                c.V1 = a.ReadU16(c.S4 + 30);
                                                c.A0 = c.V0 & 255;
                                                c.V1 = (uint)(c.A0 < c.V1 ? 1 : 0);
                                                if (c.V1 != 0)
                                                {
                                                    c.V0 = a.ReadU16(c.S3 + 58);
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V0;
                                                    c.S5 = a.ReadU16(c.At + 3480);
                                                    c.S2 = a.ReadU16(c.S4 + 26);
                                                    if (c.S5 == 0)
                                                    {
                                                        c.V0 = 65535;
                                                        goto ItemIdReady;
                                                    }
                                                    c.V0 = 65535;
                                                    c.V0 = c.S5 + c.V0;
                                                    c.A1 = c.V0 & 7;
                                                    c.A0 = 1;
                                                    c.V0 = c.V0 & 65535;
                                                    c.V0 = c.V0 >> 3;
                                                    c.At = 2147745792;
                                                    c.At = c.At + c.V0;
                                                    c.V1 = a.ReadU8(c.At - 16600);
                                                    c.A0 = c.A0 << ((int)c.A1 & 31);
                                                    c.V1 = c.V1 | c.A0;
                                                    c.At = 2147745792;
                                                    c.At = c.At + c.V0;
                                                    a.WriteU8(c.At - 16600, (byte)c.V1);
                                                    c.V0 = c.S2 & 65535;
                                                    goto SpawnDrop;
                                                }
                                                c.V0 = a.ReadU16(c.S4 + 30);
                                                c.V1 = a.ReadU16(c.S4 + 32);
                                                // The difference is masked to 16 bits before the
                                                // compare, so it is only reached when r is at least
                                                // offset 30 and stays small and positive.
                                                c.S2 = c.A0 - c.V0;
                                                c.V0 = c.S2 & 65535;
                                                c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                if (c.V0 == 0)
                                                {
                                                    goto RandomDropItem;
                                                }
                                                c.S2 = a.ReadU16(c.S4 + 28);
                                                c.V0 = c.S2 & 65535;
                                                goto SpawnDrop;
                                            }
                                            c.S2 = a.ReadU16(c.S0 + 0);
                                            c.V0 = c.S2 & 65535;
                                            goto SpawnDrop;
                                        RandomDropItem:
                                            c.RA = 2149330764;
                                            SoTN_main.rand(c, m);
                                            c.V0 = c.V0 & 31;
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V0;
                                            c.S2 = a.ReadU16(c.At + 4132);
                                        ItemIdReady:
                                            c.V0 = c.S2 & 65535;
                                        SpawnDrop:
                                            c.V0 = c.V0 < 128 ? 1u : 0u;
                                            if (c.V0 != 0)
                                            {
                                                c.A0 = 3;
                                            }
                                            else
                                            {
                                                c.A0 = 3;
                                                c.S2 = c.S2 - 128;
                                                c.A0 = 10;
                                            }
                                            c.A1 = a.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 2149330824;
                                            TE2_CreateEntityFromEntity(c, m);
                                            c.V0 = 4294705152;
                                            c.V0 = c.V0 | 32768;
                                            a.WriteU16(c.S1 + 48, (ushort)c.S2);
                                            a.WriteU32(c.S1 + 12, c.V0);
                                        }
                                        c.S1 = c.S3;
                                    }
                                    c.A1 = 1048576;
                                MarkEntitiesDead:
                                    c.A1 = c.A1 | 49408;
                                    c.A0 = 3758030848;
                                    c.A0 = c.A0 | 65535;
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        c.V0 = a.ReadU32(c.S1 + 52);
                                        c.V1 = a.ReadU16(c.S1 + 106);
                                        c.V0 = c.V0 | c.A1;
                                        c.V0 = c.V0 & c.A0;
                                        if (c.V1 != 0)
                                        {
                                            a.WriteU32(c.S1 + 52, c.V0);
                                        }
                                        else
                                        {
                                            a.WriteU32(c.S1 + 52, c.V0);
                                            c.V0 = a.ReadU16(c.S1 + 22);
                                            a.WriteU16(c.S1 + 106, (ushort)c.V0);
                                        }
                                        c.V0 = a.ReadU32(c.S1 + 52);
                                        c.A3 = a.ReadU8(c.SP + 48);
                                        c.V0 = c.V0 | 15;
                                        a.WriteU8(c.S1 + 73, (byte)c.A3);
                                        a.WriteU32(c.S1 + 52, c.V0);
                                        c.S1 = a.ReadU32(c.S1 + 96);
                                        if (c.S1 == 0)
                                        {
                                            goto AdvanceEnemy;
                                        }
                                    }
                                    while (c.S1 != c.S3);
                                    // Returning to the target ends the ring. Adding 188 here keeps
                                    // S7 in step, since CheckEnemyLoopEnd does not add to it.
                                    c.S7 = c.S7 + 188;
                                    goto CheckEnemyLoopEnd;
                                NoDamage:
                                    c.V1 = a.ReadU8(c.S3 + 72);
                                    c.V0 = c.V1 & 15;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = c.V1 | 16;
                                    }
                                    else
                                    {
                                        c.V0 = c.V1 | 16;
                                        a.WriteU8(c.S3 + 72, (byte)c.V0);
                                    }
                                    c.V0 = a.ReadU32(c.S3 + 52);
                                    c.V0 = c.V0 & 16;
                                    if (c.V0 == 0)
                                    {
                                        c.S1 = c.S3;
                                    }
                                    else
                                    {
                                        c.S1 = c.S3;
                                        c.V0 = (uint)(short)a.ReadU16(c.FP + 64);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = 2147745792;
                                            c.V0 = a.ReadU32(c.V0 - 14632);
                                            c.A0 = 1553;
                                            c.RA = 2149331028;
                                            Dispatch.Dispatcher.Call(c, m, c.V0);
                                        }
                                    }
                                    // The ring is then walked as in the alive case to set this
                                    // source's counters. When this record's signed offset 62 is
                                    // 32767, only linked records with that same value are updated.
                                    // The walk ends on a null link or on returning to the target.
                                    c.A1 = a.ReadU16(c.FP + 58);
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        c.V1 = (uint)(short)a.ReadU16(c.S7 + 0);
                                        c.A3 = 32767;
                                        if (c.V1 == c.A3)
                                        {
                                            c.V0 = (uint)(short)a.ReadU16(c.S1 + 62);
                                            if (c.V0 != c.V1)
                                            {
                                                goto NextLinkedEntity;
                                            }
                                        }
                                        c.V1 = c.S1 + c.A1;
                                        c.A0 = a.ReadU8(c.FP + 73);
                                        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                        if (c.V0 == 0)
                                        {
                                            a.WriteU8(c.V1 + 109, (byte)c.A0);
                                        }
                                        else
                                        {
                                            a.WriteU8(c.V1 + 109, (byte)c.A0);
                                            c.V0 = c.A0 + 1;
                                            a.WriteU8(c.V1 + 109, (byte)c.V0);
                                        }
                                    NextLinkedEntity:
                                        c.S1 = a.ReadU32(c.S1 + 96);
                                    }
                                    while (c.S1 != 0 && c.S1 != c.S3);
                                }
                            }
                        }
                    }
                }
            }
        AdvanceEnemy:
            c.S7 = c.S7 + 188;
        CheckEnemyLoopEnd:
            c.A3 = a.ReadU32(c.SP + 40);
            // The end bound 2148007936−17528 is base+48008, 128 records after base+23944.
            c.V0 = 2148007936;
            c.V0 = c.V0 - 17528;
            c.A3 = c.A3 + 188;
            c.V0 = c.A3 < c.V0 ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            a.WriteU32(c.SP + 40, c.A3);
        }
        a.WriteU32(c.SP + 40, c.A3);
    }
    // Walks the same list used at hit time. Each node not in state 8 reads its frame k from byte
    // 19. Bytes at 2149056512+4084 and +4092 indexed by k, plus those values plus 32, go into the
    // corner byte pairs 12/13, 24/25, 36/37 and 48/49. Then k+1 is stored, or state 8 is set once
    // k+1 reaches 7, which makes the node free for reuse.
    c.V0 = 2148073472;
    c.V0 = a.ReadU32(c.V0 + 28328);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936;
    c.V0 = c.V0 + 27292;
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
            c.V0 = a.ReadU16(c.S0 + 50);
            if (c.V0 != c.A1)
            {
                c.A3 = a.ReadU8(c.S0 + 19);
                // SP+48 is reused here as a byte-sized copy of k; the hit byte is no longer needed
                // at this point.
                a.WriteU8(c.SP + 48, (byte)c.A3);
                c.A0 = a.ReadU8(c.SP + 48);
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU8(c.At + 4084);
                c.V1 = c.V0 + 32;
                a.WriteU8(c.S0 + 36, (byte)c.V0);
                a.WriteU8(c.S0 + 12, (byte)c.V0);
                a.WriteU8(c.S0 + 48, (byte)c.V1);
                a.WriteU8(c.S0 + 24, (byte)c.V1);
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.V0 = a.ReadU8(c.At + 4092);
                c.A3 = c.A3 + 1;
                a.WriteU8(c.SP + 48, (byte)c.A3);
                c.V1 = c.V0 + 32;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                a.WriteU8(c.S0 + 13, (byte)c.V0);
                a.WriteU8(c.S0 + 49, (byte)c.V1);
                a.WriteU8(c.S0 + 37, (byte)c.V1);
                c.V0 = a.ReadU8(c.SP + 48);
                // Frames 0 through 6 are shown, so a node started at hit time stays active for
                // seven passes of this loop before returning to state 8.
                c.V0 = c.V0 < 7 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    a.WriteU16(c.S0 + 50, (ushort)c.A1);
                }
                else
                {
                    c.A3 = a.ReadU8(c.SP + 48);
                    a.WriteU8(c.S0 + 19, (byte)c.A3);
                }
            }
            c.S0 = a.ReadU32(c.S0 + 0);
        }
        while (c.S0 != 0);
    }
    // Restores the saved registers and releases the 96-byte frame; this is the single exit for
    // every path above.
    c.RA = a.ReadU32(c.SP + 92);
    c.FP = a.ReadU32(c.SP + 88);
    c.S7 = a.ReadU32(c.SP + 84);
    c.S6 = a.ReadU32(c.SP + 80);
    c.S5 = a.ReadU32(c.SP + 76);
    c.S4 = a.ReadU32(c.SP + 72);
    c.S3 = a.ReadU32(c.SP + 68);
    c.S2 = a.ReadU32(c.SP + 64);
    c.S1 = a.ReadU32(c.SP + 60);
    c.S0 = a.ReadU32(c.SP + 56);
    c.SP = c.SP + 96;
}

}
