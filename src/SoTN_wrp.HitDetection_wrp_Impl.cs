/*
 * Runs one collision and hit pass over two fixed tables of 188-byte records, using the CpuContext
 * fields as registers and the PSMemory image as storage. A first loop walks 48 source records from
 * 0x800733D8 and writes, for each one, a 4-byte flag slot at 0x1F800000 and a 16-byte box (x, x
 * extent, y, y extent) at 0x1F8000C0. A second loop walks 128 target records from 0x800762D8,
 * ticks down their cooldown bytes, and tests each eligible target against those boxes, stopping at
 * the first source that overlaps. A hit is applied to the target or to the record linked at its
 * +92: cooldowns are set, a value from an indirect routine is added to or subtracted from the
 * signed halfword at +62, and effect and drop records are spawned; when that halfword is zero or
 * falls to zero the defeat path runs. A closing pass steps the effect nodes claimed during hits
 * until they return to state 8, and the collection loop has to run first because its slots and
 * boxes are the only geometry the tests read.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

using System.Runtime.CompilerServices;


public static partial class SoTN_wrp
{
    /// <summary>
    /// Function <c>HitDetection_wrp_Impl()</c>
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_wrp_Impl(CpuContext c, IMemory m)
    {
        // The IMemory argument is cast to PSMemory for the whole method, so passing any other
        // implementation throws InvalidCastException here before anything is written.
        PSMemory memory = (PSMemory)m;
        // Reserves a 96-byte frame. The saved registers go to SP+56..SP+92, and the low slots hold
        // locals that must survive the calls below: SP+16 the target y, SP+24 a 16-bit scratch
        // later reused for the hit kind, SP+32 the target x extent minus one, SP+40 the current
        // target record pointer, and SP+48 the hit result byte.
        c.SP -= 96;
        // A2 walks the 48 flag slots, 4 bytes each, from 0x1F800000, and S4 walks the matching
        // 16-byte boxes that start right after them: 0x1F800000 + 48 * 4 = 0x1F8000C0.
        c.A2 = 0x1F800000;
        // S4 is saved ahead of the other registers because the very next line overwrites it with
        // the box pointer.
        memory.WriteU32(c.SP + 72, c.S4);
        c.S4 = 0x1F800000;
        c.S4 = (c.S4 | 0xC0);
        // A3 becomes 0x800733D8, the first source record. Records are 188 bytes apart and the loop
        // stops at 0x80075718, so (0x75718 - 0x733D8) / 188 = 0x2340 / 188 = 48 records are
        // visited, one slot and one box per record.
        c.A3 = 0x80070000;
        c.A3 = (c.A3 + 0x33D8);
        // V0 is set to 1 just before the test, so the else branch and its loop always run.
        c.V0 = 1;
        memory.WriteU32(c.SP + 92, c.RA);
        memory.WriteU32(c.SP + 88, c.FP);
        memory.WriteU32(c.SP + 84, c.S7);
        memory.WriteU32(c.SP + 80, c.S6);
        memory.WriteU32(c.SP + 76, c.S5);
        memory.WriteU32(c.SP + 68, c.S3);
        memory.WriteU32(c.SP + 64, c.S2);
        memory.WriteU32(c.SP + 60, c.S1);
        memory.WriteU32(c.SP + 56, c.S0);
        if (c.V0 == 0)
        {
            memory.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            // The record pointer is kept in the frame slot SP+40 and reloaded at the end of each
            // pass; the second loop reads the same slot to get its current target.
            memory.WriteU32(c.SP + 40, c.A3);
            // A1 = record + 71, so the field reads below use negative offsets from it: A1-11 is
            // +60, A1-69 is +2, A1-51 is +20, A1-55 is +16, A1-65 is +6, A1-53 is +18, A1-1 is
            // +70, and A1 itself is +71.
            c.A1 = (c.A3 + 71);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The unsigned halfword at +60 is the record's flag word. It is copied into this
                // record's slot whatever its value, so the second loop can test the same bits by
                // slot index without touching the record again.
                c.V0 = memory.ReadU16(c.A1 - 11);
                if (c.V0 == 0)
                {
                    memory.WriteU32(c.A2, c.V0);
                }
                else
                {
                    memory.WriteU32(c.A2, c.V0);
                    // Records with bit 0x80 set keep their nonzero slot but get no box written.
                    // The second loop checks that bit first and treats such a source as a hit
                    // without any overlap test.
                    c.V0 = (c.V0 & 0x80);
                    if (c.V0 == 0)
                    {
                        // The sign-extended +2 is stored as the box x at once, then overwritten
                        // with +2 minus or plus the signed +16 offset, the sign chosen by whether
                        // the halfword at +20 is nonzero.
                        c.V1 = (uint)(short)memory.ReadU16(c.A1 - 69);
                        memory.WriteU32(c.S4, c.V1);
                        c.V0 = memory.ReadU16(c.A1 - 51);
                        // Example: +2 = 100 and +16 = 8 give x = 92 when +20 is nonzero, and x =
                        // 108 when +20 is zero.
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(short)memory.ReadU16(c.A1 - 55);
                            c.V0 = (c.V1 - c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)(short)memory.ReadU16(c.A1 - 55);
                            c.V0 = (c.V0 + c.V1);
                        }
                        memory.WriteU32(c.S4, c.V0);
                        // The y is +6 plus +18, both sign-extended. V1 is then reused, so by the
                        // box store it holds the x extent byte rather than +18.
                        c.A0 = (uint)(short)memory.ReadU16(c.A1 - 65);
                        c.V1 = (uint)(short)memory.ReadU16(c.A1 - 53);
                        c.V0 = memory.ReadU32(c.S4);
                        c.V0 = (c.V0 + 0x20);
                        // The unsigned compare x + 32 < 0x141 accepts x from -32 to 288 in one
                        // test: an x below -32 wraps to a huge value and fails, for example x =
                        // -40 gives 0xFFFFFFF8.
                        c.V0 = (c.V0 < 0x141) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.S3 = (c.A0 + c.V1);
                        }
                        else
                        {
                            c.S3 = (c.A0 + c.V1);
                            c.V0 = (c.S3 + 0x20);
                            // The same single unsigned compare for y: y + 32 < 0x121 accepts y
                            // from -32 to 256.
                            c.V0 = (c.V0 < 0x121) ? 1U : 0U;
                            if (c.V0 != 0)
                            {
                                // Byte +70 is used as the x extent and byte +71 as the y extent; a
                                // box is stored only when both are nonzero, otherwise the record
                                // takes the same path as one that failed the range checks.
                                c.V1 = memory.ReadU8(c.A1 - 1);
                                if (c.V1 != 0)
                                {
                                    c.V0 = memory.ReadU8(c.A1);
                                    if (c.V0 != 0)
                                    {
                                        goto StoreHitbox;
                                    }
                                }
                            }
                        }
                        // A record that is out of range or has a zero extent gets its slot cleared
                        // to 0, so no flag bit can match it in the second loop, even though its
                        // box memory may keep older data.
                        memory.WriteU32(c.A2, 0);
                        goto SkipHitbox;
                    // Fills the rest of the box: S4+0 already holds x, then S4+4 the x extent,
                    // S4+8 the y and S4+12 the y extent, leaving S4 on the next box.
                    StoreHitbox:
                        c.S4 = (c.S4 + 4);
                        memory.WriteU32(c.S4, c.V1);
                        c.S4 = (c.S4 + 4);
                        memory.WriteU32(c.S4, c.S3);
                        c.V0 = memory.ReadU8(c.A1);
                        c.S4 = (c.S4 + 4);
                        memory.WriteU32(c.S4, c.V0);
                        c.S4 = (c.S4 + 4);
                        goto NextHitboxSlot;
                    }
                }
            // Every path that did not fill a box advances S4 by a full 16 bytes, so box i always
            // stays aligned with slot i.
            SkipHitbox:
                c.S4 = (c.S4 + 16);
            NextHitboxSlot:
                c.A2 = (c.A2 + 4);
                // A1, the slot pointer A2 and the record pointer move in step, 188 bytes per
                // record and 4 bytes per slot. The loop ends once the next record address reaches
                // 0x80075718.
                c.A1 = (c.A1 + 188);
                c.A3 = memory.ReadU32(c.SP + 40);
                c.V0 = 0x80070000;
                c.V0 = (c.V0 + 0x5718);
                c.A3 = (c.A3 + 188);
                c.V0 = (c.A3 < c.V0) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                memory.WriteU32(c.SP + 40, c.A3);
            }
            memory.WriteU32(c.SP + 40, c.A3);
        }
        // The second table holds 128 records of 188 bytes from 0x800762D8 up to 0x8007C0D8:
        // (0x7C0D8 - 0x762D8) / 188 = 0x5E00 / 188 = 128. Each record is checked as a target
        // against the source boxes just collected.
        c.A3 = 0x80070000;
        c.A3 = (c.A3 + 0x62D8);
        c.V0 = 1;
        if (c.V0 == 0)
        {
            memory.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            memory.WriteU32(c.SP + 40, c.A3);
            // S7 = target + 62 is the base for the target's fields: S7-2 is +60, S7+8 and S7+9 are
            // the extent bytes +70 and +71, S7-10 is the word +52, S7+2 is +64, S7+4 is +66, S7+6
            // is +68, S7+10 is +72 and S7+30 is +92.
            c.S7 = (c.A3 + 62);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // S5 keeps the target's +60 flags for the rest of the pass. Bits 0x3E select which
                // source slots may hit it, bit 1 enables the test against source record 0, and
                // bits 8 and 0x20 pick variants later. A target with zero flags is not examined at
                // all.
                c.S5 = memory.ReadU16(c.S7 - 2);
                if (c.S5 != 0)
                {
                    // Both extent bytes must be nonzero for the target to be tested; otherwise it
                    // goes straight to the next record.
                    c.V0 = memory.ReadU8(c.S7 + 8);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU8(c.S7 + 9);
                        if (c.V0 != 0)
                        {
                            // Bit 0x100 of the +52 word excludes the target: it goes straight to
                            // the next record, and its cooldown bytes are not ticked either.
                            c.V0 = memory.ReadU32(c.S7 - 10);
                            c.V0 = (c.V0 & 0x100);
                            if (c.V0 != 0)
                            {
                                c.S0 = 0;
                            }
                            else
                            {
                                // Eleven cooldown bytes at +109..+119 are ticked down by one per
                                // pass and stop at zero. They are indexed by a source's +58 value
                                // and block repeat hits from that source further down.
                                c.S0 = 0;
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    // The record base is reread from SP+40 on every pass because
                                    // A3 carries other values elsewhere in this method.
                                    c.A3 = memory.ReadU32(c.SP + 40);
                                    c.V0 = (c.S0 & 0xFFFF);
                                    c.V1 = (c.A3 + c.V0);
                                    // V1 = target + (S0 & 0xFFFF). A nonzero byte at V1+109 is
                                    // read again and decremented, so a byte holding 3 reaches 0
                                    // after three passes of the outer loop.
                                    c.V0 = memory.ReadU8(c.V1 + 109);
                                    if (c.V0 == 0)
                                    {
                                        c.S0 = (c.S0 + 1);
                                    }
                                    else
                                    {
                                        c.S0 = (c.S0 + 1);
                                        c.V0 = memory.ReadU8(c.V1 + 109);
                                        c.V0 = (c.V0 - 1);
                                        memory.WriteU8(c.V1 + 109, (byte)c.V0);
                                    }
                                    // S0 runs from 0 to 10, which covers the eleven bytes.
                                    c.V0 = (c.S0 & 0xFFFF);
                                    c.V0 = (c.V0 < 0xB) ? 1U : 0U;
                                } while (c.V0 != 0);
                                // The target x is computed as in the source loop: +2 plus or minus
                                // +16, chosen by +20. S6 keeps it from here on, until the defeat
                                // path reuses S6.
                                c.V0 = memory.ReadU16(c.S7 - 42);
                                c.S6 = memory.ReadU16(c.S7 - 60);
                                if (c.V0 == 0)
                                {
                                    goto AddOffsetX;
                                }
                                c.V0 = memory.ReadU16(c.S7 - 46);
                                c.V0 = (c.S6 - c.V0);
                                goto HaveOffsetX;
                            // Reached only from the source loop when the matching source has bit
                            // 0x80 in its slot. No overlap is tested: the result byte at SP+48
                            // becomes 0xFF (the low byte of A3) and the target's +68 gets the
                            // source's +106 with bit 0x80 masked off.
                            StoreAttackerFlags:
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = memory.ReadU16(c.FP + 106);
                                memory.WriteU8(c.SP + 48, (byte)c.A3);
                                c.V0 = (c.V0 & 0x7F);
                                memory.WriteU16(c.S7 + 6, (ushort)c.V0);
                                goto CheckPlayerContact;
                            AddOffsetX:
                                c.V0 = memory.ReadU16(c.S7 - 46);
                                c.V0 = (c.S6 + c.V0);
                            HaveOffsetX:
                                c.S6 = c.V0;
                                // (S6 + 31) & 0xFFFF < 0x13F accepts target x from -31 to 287.
                                // Masking to 16 bits makes a negative halfword wrap: 0xFFE5 (-27)
                                // plus 31 gives 4, which passes.
                                c.V0 = (c.S6 + 0x1F);
                                c.V0 = (c.V0 & 0xFFFF);
                                // The target y, +6 plus +18, is kept at SP+16 as a halfword so it
                                // survives the calls below; it is stored before the x check so
                                // every later path can read it.
                                c.A0 = memory.ReadU16(c.S7 - 56);
                                c.V1 = memory.ReadU16(c.S7 - 44);
                                c.V0 = (c.V0 < 0x13F) ? 1U : 0U;
                                c.A0 = (c.A0 + c.V1);
                                if (c.V0 == 0)
                                {
                                    memory.WriteU16(c.SP + 16, (ushort)c.A0);
                                    goto NextEntity;
                                }
                                memory.WriteU16(c.SP + 16, (ushort)c.A0);
                                // The y must lie in -31..255, using the same masked unsigned
                                // compare.
                                c.V0 = (c.A0 + 0x1F);
                                c.V0 = (c.V0 & 0xFFFF);
                                c.V0 = (c.V0 < 0x11F) ? 1U : 0U;
                                if (c.V0 == 0)
                                {
                                    c.S2 = (c.S5 & 0x3E);
                                    goto NextEntity;
                                }
                                // S2 = target flags & 0x3E. These bits are matched against each
                                // source slot, so a target with none of them set skips the source
                                // loop and can only be hit by record 0.
                                c.S2 = (c.S5 & 0x3E);
                                // SP+48 is cleared as the hit result for this target; only a hit
                                // writes a nonzero value into it.
                                memory.WriteU8(c.SP + 48, 0);
                                c.V0 = memory.ReadU8(c.S7 + 9);
                                c.V1 = memory.ReadU8(c.S7 + 8);
                                // Both target extents are reduced by one: S3 = y extent - 1, and x
                                // extent - 1 is stored at SP+32. With the overlap test below, a
                                // separation of exactly the summed extents therefore misses.
                                c.S3 = (c.V0 - 1);
                                c.V1 = (c.V1 - 1);
                                if (c.S2 == 0)
                                {
                                    memory.WriteU32(c.SP + 32, c.V1);
                                }
                                else
                                {
                                    memory.WriteU32(c.SP + 32, c.V1);
                                    // The source loop starts at slot 1 (0x1F800004), box 1
                                    // (0x1F8000D0) and record 1 (0x80073494 = 0x800733D8 + 188);
                                    // source record 0 is tested separately after this loop. FP
                                    // walks the source records.
                                    c.A2 = 0x1F800000;
                                    c.A2 = (c.A2 | 4);
                                    c.S4 = 0x1F800000;
                                    c.FP = 0x80070000;
                                    c.FP = (c.FP + 0x3494);
                                    // V0 is set to 1 again, so the else branch with the source
                                    // loop always runs.
                                    c.V0 = 1;
                                    if (c.V0 == 0)
                                    {
                                        c.S4 = (c.S4 | 0xD0);
                                    }
                                    else
                                    {
                                        c.S4 = (c.S4 | 0xD0);
                                        // S1 = source + 72. Offsets used below: S1-14 is the
                                        // source's +58, S1+34 is +106, S1-20 is +52, S1+112 is
                                        // +184, and S1 itself is +72.
                                        c.S1 = (c.FP + 72);
                                        while (true)
                                        {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            // The slot holds the source's flag word, or 0. A
                                            // source is only a candidate when it shares at least
                                            // one bit of 0x3E with the target.
                                            c.V1 = memory.ReadU32(c.A2);
                                            c.V0 = (c.S2 & 0xFFFF);
                                            c.V0 = (c.V0 & c.V1);
                                            if (c.V0 != 0)
                                            {
                                                // The target's cooldown byte for this source sits at
                                                // target + 109 + source[+58]. While it is nonzero
                                                // the source is skipped and its whole box is stepped
                                                // over.
                                                c.V0 = memory.ReadU16(c.S1 - 14);
                                                c.A3 = memory.ReadU32(c.SP + 40);
                                                c.V0 = (c.A3 + c.V0);
                                                c.V0 = memory.ReadU8(c.V0 + 109);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = (c.V1 & 0x80);
                                                }
                                                else
                                                {
                                                    c.V0 = (c.V1 & 0x80);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A3 = 0xFF;
                                                        goto StoreAttackerFlags;
                                                    }
                                                    c.A3 = 0xFF;
                                                    // x overlap test: with E = box x extent + target x
                                                    // extent - 1, dx + E is truncated to 16 bits through
                                                    // SP+24 and compared unsigned with 2 * E. Example: E
                                                    // = 20 and dx = -25 give 0xFFFB, above 40, so it
                                                    // misses; dx = 15 gives 35 and passes.
                                                    c.V0 = memory.ReadU16(c.S4);
                                                    c.S4 = (c.S4 + 4);
                                                    c.V1 = memory.ReadU32(c.S4);
                                                    c.A3 = memory.ReadU32(c.SP + 32);
                                                    c.V1 = (c.A3 + c.V1);
                                                    c.V0 = (c.V0 - c.S6);
                                                    c.V0 = (c.V0 + c.V1);
                                                    memory.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = memory.ReadU16(c.SP + 24);
                                                    c.V1 = (c.V1 << 1);
                                                    c.V0 = (c.V1 < c.V0) ? 1U : 0U;
                                                    if (c.V0 != 0)
                                                    {
                                                        // On an x miss S4 stands at box + 8; the shared exit
                                                        // below adds the remaining 8.
                                                        c.S4 = (c.S4 + 4);
                                                    }
                                                    else
                                                    {
                                                        c.S4 = (c.S4 + 4);
                                                        // The same test on y, using the box y and y extent
                                                        // against the target y at SP+16 and S3.
                                                        c.V0 = memory.ReadU16(c.S4);
                                                        c.S4 = (c.S4 + 4);
                                                        c.V1 = memory.ReadU32(c.S4);
                                                        c.A3 = memory.ReadU16(c.SP + 16);
                                                        c.V1 = (c.S3 + c.V1);
                                                        c.V0 = (c.V0 - c.A3);
                                                        c.V0 = (c.V0 + c.V1);
                                                        memory.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = memory.ReadU16(c.SP + 24);
                                                        c.V1 = (c.V1 << 1);
                                                        c.V0 = (c.V1 < c.V0) ? 1U : 0U;
                                                        if (c.V0 != 0)
                                                        {
                                                            // On a y miss S4 already stands at box + 16, the
                                                            // next box, so the exit adds nothing more.
                                                            c.S4 = (c.S4 + 4);
                                                        }
                                                        else
                                                        {
                                                            // Both axes overlap. S4 now points 16 bytes past
                                                            // this source's box, the same position the record-0
                                                            // path leaves, and the midpoint code below steps
                                                            // back from it.
                                                            c.S4 = (c.S4 + 4);
                                                            // S0 = the source's +106 & 0x7F, the hit kind that
                                                            // is stored into the target's +68.
                                                            c.A0 = memory.ReadU16(c.S1 + 34);
                                                            // When both the source's and the target's +52 words
                                                            // have bit 0x100000, the hit is recorded but the
                                                            // source's +72 and +184 are left untouched.
                                                            c.V0 = memory.ReadU32(c.S1 - 20);
                                                            c.V1 = memory.ReadU32(c.S7 - 10);
                                                            c.V0 = (c.V0 & c.V1);
                                                            c.V1 = 0x100000;
                                                            c.V0 = (c.V0 & c.V1);
                                                            if (c.V0 != 0)
                                                            {
                                                                c.S0 = (c.A0 & 0x7F);
                                                            }
                                                            else
                                                            {
                                                                c.S0 = (c.A0 & 0x7F);
                                                                c.A3 = memory.ReadU32(c.SP + 40);
                                                                c.V0 = (c.S5 & 8);
                                                                if (c.V0 == 0)
                                                                {
                                                                    // The source's +184 gets the target's address, and
                                                                    // its +72 becomes 3 when the target has flag 8,
                                                                    // otherwise 1.
                                                                    memory.WriteU32(c.S1 + 112, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    memory.WriteU32(c.S1 + 112, c.A3);
                                                                    c.A3 = 3;
                                                                    memory.WriteU8(c.S1, (byte)c.A3);
                                                                    goto AfterAttackerState;
                                                                }
                                                                c.V0 = 1;
                                                                memory.WriteU8(c.S1, (byte)c.V0);
                                                            // Kinds 3 and 4 are checked against the target's +52
                                                            // bits 0x8000 and 0x4000. On a match the routine
                                                            // whose address is stored at 0x8003C7DC is called
                                                            // with A0 = 0x611 and the source's +72 is
                                                            // overwritten with 2.
                                                            AfterAttackerState:
                                                                c.V0 = (c.S0 & 0xFFFF);
                                                                c.A3 = 3;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = (c.S0 & 0xFFFF);
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = (c.S0 & 0xFFFF);
                                                                    // Kind 3 needs bit 0x8000 of the target's +52;
                                                                    // without it control jumps to the kind-4 test, which
                                                                    // then fails because the kind is 3.
                                                                    c.V0 = memory.ReadU32(c.S7 - 10);
                                                                    c.V0 = (c.V0 & 0x8000);
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.V0 = 4;
                                                                        goto CheckElementFour;
                                                                    }
                                                                    c.V0 = 4;
                                                                    c.V0 = 0x80040000;
                                                                    c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                                    c.A0 = 0x611;
                                                                    c.RA = 0x801889D8;
                                                                    // Call dispatches to the address just loaded from
                                                                    // memory, so the callee is whatever was stored at
                                                                    // 0x8003C7DC at run time; RA is set to a fixed
                                                                    // return address before every call in this method.
                                                                    Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    memory.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = (c.S0 & 0xFFFF);
                                                                }
                                                                c.V0 = 4;
                                                            CheckElementFour:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 0xFF;
                                                                    goto StoreHitResult;
                                                                }
                                                                c.A3 = 0xFF;
                                                                // Kind 4 needs bit 0x4000 of the target's +52.
                                                                c.V0 = memory.ReadU32(c.S7 - 10);
                                                                c.V0 = (c.V0 & 0x4000);
                                                                if (c.V0 == 0)
                                                                {
                                                                    goto StoreHitResult;
                                                                }
                                                                c.V0 = 0x80040000;
                                                                c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                                c.A0 = 0x611;
                                                                c.RA = 0x80188A18;
                                                                Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                memory.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 0xFF;
                                                        // The target's +68 gets the kind and SP+48 becomes
                                                        // 0xFF, then the source loop is left at once, so
                                                        // only the first overlapping source in table order
                                                        // is applied to this target.
                                                        StoreHitResult:
                                                            memory.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                            memory.WriteU8(c.SP + 48, (byte)c.A3);
                                                            goto CheckPlayerContact;
                                                        }
                                                        // After a y miss the next slot is taken; S4 is
                                                        // already on the next box.
                                                        c.A2 = (c.A2 + 4);
                                                        goto NextAttacker;
                                                    }
                                                    // After an x miss the next slot is taken and S4
                                                    // moves from box + 8 to the next box.
                                                    c.A2 = (c.A2 + 4);
                                                    c.S4 = (c.S4 + 8);
                                                    goto NextAttacker;
                                                }
                                            }
                                            // Sources with no shared flag bit or an active
                                            // cooldown skip their whole box.
                                            c.A2 = (c.A2 + 4);
                                            c.S4 = (c.S4 + 16);
                                        // FP stops at 0x80075718, so sources 1 to 47 are checked
                                        // here.
                                        NextAttacker:
                                            c.FP = (c.FP + 188);
                                            c.V0 = 0x80070000;
                                            c.V0 = (c.V0 + 0x5718);
                                            c.V0 = (c.FP < c.V0) ? 1U : 0U;
                                            if (c.V0 == 0)
                                            {
                                                break;
                                            }
                                            c.S1 = (c.S1 + 188);
                                        }
                                        c.S1 = (c.S1 + 188);
                                    }
                                }
                            // Source record 0 (0x800733D8) is tested only when the target's flag
                            // bit 1 is set. If SP+48 is already nonzero from the source loop, the
                            // hit is applied at once and record 0 is not tested.
                            CheckPlayerContact:
                                c.V0 = (c.S5 & 1);
                                if (c.V0 != 0)
                                {
                                    c.V0 = memory.ReadU8(c.SP + 48);
                                    if (c.V0 != 0)
                                    {
                                        c.A2 = 0x1F800000;
                                        goto ApplyHit;
                                    }
                                    c.A2 = 0x1F800000;
                                    // FP now points at source record 0, so every source field read
                                    // below, and in the hit code, comes from record 0.
                                    c.FP = 0x80070000;
                                    c.FP = (c.FP + 0x33D8);
                                    c.V0 = 0x80070000;
                                    // 0x80073412 is record 0's +58, so this reads the target's
                                    // cooldown byte for record 0; a nonzero byte skips the test.
                                    c.V0 = memory.ReadU16(c.V0 + 0x3412);
                                    c.A3 = memory.ReadU32(c.SP + 40);
                                    c.S4 = 0x1F800000;
                                    c.V0 = (c.A3 + c.V0);
                                    c.V0 = memory.ReadU8(c.V0 + 109);
                                    if (c.V0 != 0)
                                    {
                                        c.S4 = (c.S4 | 0xC0);
                                    }
                                    else
                                    {
                                        c.S4 = (c.S4 | 0xC0);
                                        // Slot 0 must have bit 1 set. The box test uses box 0 at
                                        // 0x1F8000C0, with its x and y extents read directly from
                                        // 0x1F8000C4 and 0x1F8000CC.
                                        c.V0 = memory.ReadU32(c.A2);
                                        c.V0 = (c.V0 & 1);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = memory.ReadU16(c.S4);
                                            c.S4 = 0x1F800000;
                                            c.V1 = 0x1F800000;
                                            c.V1 = memory.ReadU32(c.V1 + 0xC4);
                                            c.A3 = memory.ReadU32(c.SP + 32);
                                            c.V1 = (c.A3 + c.V1);
                                            c.V0 = (c.V0 - c.S6);
                                            c.V0 = (c.V0 + c.V1);
                                            memory.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = memory.ReadU16(c.SP + 24);
                                            c.V1 = (c.V1 << 1);
                                            c.V0 = (c.V1 < c.V0) ? 1U : 0U;
                                            if (c.V0 != 0)
                                            {
                                                c.S4 = (c.S4 | 0xC8);
                                            }
                                            else
                                            {
                                                c.S4 = (c.S4 | 0xC8);
                                                c.V0 = memory.ReadU16(c.S4);
                                                c.S4 = 0x1F800000;
                                                c.V1 = 0x1F800000;
                                                c.V1 = memory.ReadU32(c.V1 + 0xCC);
                                                c.A3 = memory.ReadU16(c.SP + 16);
                                                c.V1 = (c.S3 + c.V1);
                                                c.V0 = (c.V0 - c.A3);
                                                c.V0 = (c.V0 + c.V1);
                                                memory.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = memory.ReadU16(c.SP + 24);
                                                c.V1 = (c.V1 << 1);
                                                c.V0 = (c.V1 < c.V0) ? 1U : 0U;
                                                if (c.V0 != 0)
                                                {
                                                    // After these lines S4 = 0x1F8000D0, box 0 + 16,
                                                    // matching where the source loop leaves S4 after a
                                                    // hit.
                                                    c.S4 = (c.S4 | 0xD0);
                                                }
                                                else
                                                {
                                                    c.S4 = (c.S4 | 0xD0);
                                                    // If the target's signed +64 is nonzero and record
                                                    // 0's signed +62 (at 0x80073416) is smaller, record
                                                    // 0 is updated with this target: its +184, its +72
                                                    // and its +68 and +62.
                                                    c.V1 = (uint)(short)memory.ReadU16(c.S7 + 2);
                                                    if (c.V1 != 0)
                                                    {
                                                        c.V0 = 0x80070000;
                                                        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x3416);
                                                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = (c.S5 & 8);
                                                        }
                                                        else
                                                        {
                                                            c.V0 = (c.S5 & 8);
                                                            c.A3 = memory.ReadU32(c.SP + 40);
                                                            c.At = 0x80070000;
                                                            // 0x80073490 is record 0's +184 and 0x800733F8 its
                                                            // +72. The +72 gets 3 when the target has flag 8,
                                                            // otherwise 1, and then the target's +66 and +64 are
                                                            // copied into record 0's +68 and +62.
                                                            memory.WriteU32(c.At + 0x3490, c.A3);
                                                            if (c.V0 == 0)
                                                            {
                                                                c.A3 = 3;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3;
                                                                c.At = 0x80070000;
                                                                memory.WriteU8(c.At + 0x3420, (byte)c.A3);
                                                                goto CopyPlayerHitPosition;
                                                            }
                                                            c.V0 = 1;
                                                            c.At = 0x80070000;
                                                            memory.WriteU8(c.At + 0x3420, (byte)c.V0);
                                                        CopyPlayerHitPosition:
                                                            c.V0 = memory.ReadU16(c.S7 + 4);
                                                            memory.WriteU16(c.FP + 68, (ushort)c.V0);
                                                            c.V0 = memory.ReadU16(c.S7 + 2);
                                                            memory.WriteU16(c.FP + 62, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Any overlap with record 0 counts as a hit: SP+48 =
                                                    // 0xFF, the target's +68 = record 0's +106 & 0x7F,
                                                    // and the target's +72 = 0x80.
                                                    c.A3 = 0xFF;
                                                    memory.WriteU8(c.SP + 48, (byte)c.A3);
                                                    c.V1 = memory.ReadU16(c.FP + 106);
                                                    c.V0 = 0x80;
                                                    memory.WriteU8(c.S7 + 10, (byte)c.V0);
                                                    c.V1 = (c.V1 & 0x7F);
                                                    memory.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Without a hit the target is done. From here on FP is the source
                                // that hit, either record 0 or the record the source loop stopped
                                // on.
                                c.V0 = memory.ReadU8(c.SP + 48);
                                if (c.V0 == 0)
                                {
                                    goto NextEntity;
                                }
                            ApplyHit:
                                c.A0 = memory.ReadU32(c.S7 + 30);
                                if (c.A0 == 0)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = memory.ReadU16(c.S7 + 6);
                                    memory.WriteU16(c.S3 + 68, (ushort)c.V0);
                                    c.V0 = memory.ReadU8(c.S7 + 10);
                                    memory.WriteU8(c.S3 + 72, (byte)c.V0);
                                    goto HaveTarget;
                                }
                                c.S3 = memory.ReadU32(c.SP + 40);
                            HaveTarget:
                                c.V0 = memory.ReadU32(c.S3 + 52);
                                c.V0 = (c.V0 & 0x100);
                                if (c.V0 == 0)
                                {
                                    c.V0 = memory.ReadU8(c.SP + 48);
                                    if (c.V0 != 0)
                                    {
                                        // The kind (the source's +106 & 0x7F) is saved at SP+24
                                        // and read again on the defeat path. Kind 2, or kind 6 on
                                        // a target with flag 0x20, spawns an effect record.
                                        c.V0 = memory.ReadU16(c.FP + 106);
                                        c.V0 = (c.V0 & 0x7F);
                                        memory.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V1 = memory.ReadU16(c.SP + 24);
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
                                                c.V0 = (c.S5 & 0x20);
                                                goto AfterHitEffect;
                                            }
                                            c.V0 = (c.S5 & 0x20);
                                            if (c.V0 == 0)
                                            {
                                                goto AfterHitEffect;
                                            }
                                        }
                                        // AllocEntity_wrp is given A0 = 0x8007A958 and A1 =
                                        // 0x8007C0D8. A zero result skips
                                        // CreateEntityFromEntity_wrp, so nothing is spawned.
                                        c.A0 = 0x80080000;
                                        c.A0 = (c.A0 - 0x56A8);
                                        c.A1 = (c.A0 + 0x1780);
                                        c.RA = 0x80188C64;
                                        AllocEntity_wrp(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 7;
                                        }
                                        else
                                        {
                                            // CreateEntityFromEntity_wrp gets 7 in A0, the target
                                            // from SP+40 in A1 and the claimed record in A2.
                                            c.A0 = 7;
                                            c.A1 = memory.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 0x80188C7C;
                                            CreateEntityFromEntity_wrp(c, m);
                                        }
                                    AfterHitEffect:
                                        c.V0 = memory.ReadU16(c.S3 + 58);
                                        c.V0 = (c.V0 << 1);
                                        c.At = 0x80180000;
                                        c.At = (c.At + c.V0);
                                        c.S5 = memory.ReadU16(c.At + 0x6BC);
                                        if (c.S5 == 0)
                                        {
                                            c.V0 = 0xFFFF;
                                        }
                                        else
                                        {
                                            c.V0 = 0xFFFF;
                                            c.V0 = (c.S5 + c.V0);
                                            c.A1 = (c.V0 & 7);
                                            c.A0 = 1;
                                            c.V0 = (c.V0 & 0xFFFF);
                                            c.V0 = (c.V0 >> 3);
                                            c.At = 0x80040000;
                                            c.At = (c.At + c.V0);
                                            c.V1 = memory.ReadU8(c.At - 0x4084);
                                            c.A0 = (c.A0 << (int)(c.A1 & 31));
                                            c.V1 = (c.V1 | c.A0);
                                            c.At = 0x80040000;
                                            c.At = (c.At + c.V0);
                                            memory.WriteU8(c.At - 0x4084, (byte)c.V1);
                                        }
                                        // Runs when byte 0x80097973 has bit 1 and S3's +52 lacks
                                        // 0x1000000. If the word at 0x80097410 is nonzero, the
                                        // routine stored at 0x8003C7B4 is called with the word at
                                        // 0x80097414 and 0x80097410 is cleared; then
                                        // BottomCornerText_wrp gets the first word of S3's table
                                        // entry and A1 = 0.
                                        c.V0 = 0x80090000;
                                        c.V0 = memory.ReadU8(c.V0 + 0x7973);
                                        c.V0 = (c.V0 & 2);
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = 0x1000000;
                                        }
                                        else
                                        {
                                            c.S1 = 0x1000000;
                                            c.V0 = memory.ReadU32(c.S3 + 52);
                                            c.V0 = (c.V0 & c.S1);
                                            if (c.V0 == 0)
                                            {
                                                c.S0 = 0x80090000;
                                                c.S0 = (c.S0 + 0x7410);
                                                c.V0 = memory.ReadU32(c.S0);
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 0x80090000;
                                                    c.A0 = memory.ReadU32(c.A0 + 0x7414);
                                                    c.V0 = 0x80040000;
                                                    c.V0 = memory.ReadU32(c.V0 - 0x384C);
                                                    c.RA = 0x80188D34;
                                                    Call(c, m, c.V0);
                                                    memory.WriteU32(c.S0, 0);
                                                }
                                                c.V1 = memory.ReadU16(c.S3 + 58);
                                                // (v << 2) + v, then << 3, is v * 40: the table
                                                // whose address is stored at 0x8003C808 has 40-byte
                                                // entries, indexed by S3's +58.
                                                c.V0 = (c.V1 << 2);
                                                c.V0 = (c.V0 + c.V1);
                                                c.V1 = 0x80040000;
                                                c.V1 = memory.ReadU32(c.V1 - 0x37F8);
                                                c.V0 = (c.V0 << 3);
                                                c.V0 = (c.V0 + c.V1);
                                                c.A0 = memory.ReadU32(c.V0);
                                                c.A1 = 0;
                                                c.RA = 0x80188D64;
                                                BottomCornerText_wrp(c, m);
                                                // Setting bit 0x1000000 on S3's +52 keeps this block
                                                // from running again for the same record.
                                                c.V0 = memory.ReadU32(c.S3 + 52);
                                                c.V0 = (c.V0 | c.S1);
                                                memory.WriteU32(c.S3 + 52, c.V0);
                                            }
                                        }
                                        // A target with flag 8 hit by a source whose +60 has bit 4
                                        // goes straight to the defeat path and skips the damage
                                        // steps.
                                        c.V0 = memory.ReadU16(c.S7 - 2);
                                        c.V0 = (c.V0 & 8);
                                        if (c.V0 == 0)
                                        {
                                            // SP+48 is cleared on both branches so it can receive
                                            // the result byte chosen below; the ring updates later
                                            // copy it into each record's +73.
                                            memory.WriteU8(c.SP + 48, 0);
                                        }
                                        else
                                        {
                                            memory.WriteU8(c.SP + 48, 0);
                                            c.V0 = memory.ReadU16(c.FP + 60);
                                            c.V0 = (c.V0 & 4);
                                            if (c.V0 != 0)
                                            {
                                                goto EntityDefeated;
                                            }
                                        }
                                        // A signed +62 of zero on S3 goes straight to the defeat
                                        // path. A damage value is only computed when the source's
                                        // signed +64 is nonzero.
                                        c.V0 = (uint)(short)memory.ReadU16(c.S3 + 62);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (uint)(short)memory.ReadU16(c.FP + 64);
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = 0;
                                            }
                                            else
                                            {
                                                c.S5 = 0;
                                                c.V0 = memory.ReadU16(c.FP + 60);
                                                c.V0 = (c.V0 & 0x80);
                                                if (c.V0 == 0)
                                                {
                                                    // Unless the source's +60 has bit 0x80, S6 and SP+16
                                                    // become the midpoint of the target and box
                                                    // positions, with S4 - 16 read as the box x and S4 -
                                                    // 8 as the box y. Adding the sign bit before halving
                                                    // rounds toward zero: x 100 and 60 give 80.
                                                    c.S4 = (c.S4 - 16);
                                                    c.V0 = memory.ReadU16(c.S4);
                                                    c.S4 = (c.S4 + 8);
                                                    c.A3 = memory.ReadU16(c.SP + 16);
                                                    c.V0 = (c.S6 + c.V0);
                                                    c.V0 = (c.V0 << 16);
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = (c.V0 >> 31);
                                                    c.V1 = (c.V1 + c.V0);
                                                    c.V0 = memory.ReadU16(c.S4);
                                                    c.S6 = (c.V1 >> 1);
                                                    c.V0 = (c.A3 + c.V0);
                                                    c.V0 = (c.V0 << 16);
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = (c.V0 >> 31);
                                                    c.V1 = (c.V1 + c.V0);
                                                    c.V1 = (c.V1 >> 1);
                                                    memory.WriteU16(c.SP + 16, (ushort)c.V1);
                                                }
                                                // The effect list head is 0x80086FEC + 52 * the word
                                                // at 0x800973F8; the shifts compute v * 52 as ((v *
                                                // 3) * 4 + v) * 4. The walk follows the word at +0
                                                // of each node until it is 0.
                                                c.V0 = 0x80090000;
                                                c.V0 = memory.ReadU32(c.V0 + 0x73F8);
                                                c.V1 = (c.V0 << 1);
                                                c.V1 = (c.V1 + c.V0);
                                                c.V1 = (c.V1 << 2);
                                                c.V1 = (c.V1 + c.V0);
                                                c.V1 = (c.V1 << 2);
                                                c.V0 = 0x80080000;
                                                c.V0 = (c.V0 + 0x6FEC);
                                                c.S0 = (c.V1 + c.V0);
                                                if (c.S0 != 0)
                                                {
                                                    do
                                                    {
                                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                        // The first node whose +50 is 8 is claimed: +14 =
                                                        // 0x199, four coordinate pairs around a jittered
                                                        // point, step counter +19 = 0, +38 = one more than
                                                        // the larger +36 of source and target, and +50 = 2.
                                                        c.V1 = memory.ReadU16(c.S0 + 50);
                                                        c.V0 = 8;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 0x199;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 0x199;
                                                            memory.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                            c.RA = 0x80188E64;
                                                            Random_wrp(c, m);
                                                            // x jitter: (Random & 7) - 13 is an offset of
                                                            // -13..-6 from S6; the pairs at +8/+32 get x - 3 and
                                                            // those at +20/+44 get x + 29, a 32-unit span.
                                                            c.V0 = (c.V0 & 7);
                                                            c.V0 = (c.V0 - 13);
                                                            c.V0 = (c.S6 + c.V0);
                                                            c.V1 = (c.V0 - 3);
                                                            c.V0 = (c.V0 + 29);
                                                            memory.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                            memory.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                            memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                            memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                            c.RA = 0x80188E8C;
                                                            Random_wrp(c, m);
                                                            // y jitter is (Random & 7) - 10, an offset of
                                                            // -10..-3 from SP+16; +10/+22 get y - 3 and +34/+46
                                                            // get y + 29.
                                                            c.V0 = (c.V0 & 7);
                                                            c.A3 = memory.ReadU16(c.SP + 16);
                                                            c.V0 = (c.V0 - 10);
                                                            memory.WriteU8(c.S0 + 19, 0);
                                                            c.V0 = (c.A3 + c.V0);
                                                            c.V1 = (c.V0 - 3);
                                                            c.V0 = (c.V0 + 29);
                                                            memory.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                            memory.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                            memory.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                            memory.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                            c.V1 = memory.ReadU16(c.FP + 36);
                                                            c.V0 = memory.ReadU16(c.S7 - 26);
                                                            // Unsigned halfword compare, so +38 = max(source
                                                            // +36, target +36) + 1; for example 5 and 7 give 8.
                                                            c.V0 = (c.V0 < c.V1) ? 1U : 0U;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = memory.ReadU16(c.FP + 36);
                                                                c.V0 = (c.V0 + 1);
                                                            }
                                                            else
                                                            {
                                                                c.V0 = memory.ReadU16(c.S7 - 26);
                                                                c.V0 = (c.V0 + 1);
                                                            }
                                                            memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                            c.V0 = 2;
                                                            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                            // Only one node is claimed per hit.
                                                            break;
                                                        }
                                                        // Next node through the word at +0; a 0 link ends
                                                        // the walk without claiming anything.
                                                        c.S0 = memory.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }
                                                // No damage value is computed when the source's +64
                                                // is zero or S3's +62 is 0x7FFF; S5 stays 0 and
                                                // control reaches the no-damage path.
                                                c.V0 = (uint)(short)memory.ReadU16(c.FP + 64);
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 0x7FFF;
                                                }
                                                else
                                                {
                                                    c.A3 = 0x7FFF;
                                                    c.V0 = (uint)(short)memory.ReadU16(c.S3 + 62);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0;
                                                        goto MaskDamage;
                                                    }
                                                    c.S5 = 0;
                                                    c.A0 = memory.ReadU32(c.SP + 40);
                                                    c.V0 = 0x80040000;
                                                    // The damage value comes from the routine whose
                                                    // address is stored at 0x8003C828, called with the
                                                    // target in A0 and the source in A1; its V0 becomes
                                                    // S5. A source whose +60 equals 4 has it forced to
                                                    // 0.
                                                    c.V0 = memory.ReadU32(c.V0 - 0x37D8);
                                                    c.A1 = c.FP;
                                                    c.RA = 0x80188F40;
                                                    Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = memory.ReadU16(c.FP + 60);
                                                    c.V0 = 4;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0;
                                                    }
                                                    // When byte 0x8009796F has bit 1, S3's +52 lacks
                                                    // 0x4000000 and the value is nonzero, a record is
                                                    // claimed with AllocEntity_wrp from 0x8007D858 with
                                                    // A1 = 0x8007EFD8 and filled with the hit point and
                                                    // value.
                                                    c.V0 = 0x80090000;
                                                    c.V0 = memory.ReadU8(c.V0 + 0x796F);
                                                    c.V0 = (c.V0 & 2);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = 0x4000000;
                                                        goto MaskDamage;
                                                    }
                                                    c.V1 = 0x4000000;
                                                    c.V0 = memory.ReadU32(c.S3 + 52);
                                                    c.V0 = (c.V0 & c.V1);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = (c.S5 & 0xFFFF);
                                                        goto MaskDamage;
                                                    }
                                                    c.V0 = (c.S5 & 0xFFFF);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = (c.S5 & 0xFFFF);
                                                        goto CheckDamageKind;
                                                    }
                                                    c.V1 = (c.S5 & 0xFFFF);
                                                    c.A0 = 0x80080000;
                                                    c.A0 = (c.A0 - 0x27A8);
                                                    c.A1 = (c.A0 + 0x1780);
                                                    c.RA = 0x80188F9C;
                                                    AllocEntity_wrp(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.V1 = (c.S5 & 0xFFFF);
                                                        goto CheckDamageKind;
                                                    }
                                                    c.V1 = (c.S5 & 0xFFFF);
                                                    c.A0 = c.S1;
                                                    c.RA = 0x80188FB0;
                                                    // The claimed record is passed to DestroyEntity_wrp
                                                    // before its fields are written; then +38 = 4, +2
                                                    // and +6 get the hit point and +48 the value.
                                                    DestroyEntity_wrp(c, m);
                                                    c.V0 = 4;
                                                    memory.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                    c.V0 = 0x80190000;
                                                    c.V0 = (c.V0 - 0x68CC);
                                                    // +40 gets 0x80189734, that is 0x80190000 - 0x68CC.
                                                    memory.WriteU32(c.S1 + 40, c.V0);
                                                    memory.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                    c.A3 = memory.ReadU16(c.SP + 16);
                                                    memory.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                    memory.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                    goto MaskDamage;
                                                }
                                                c.S5 = 0;
                                            }
                                        // S5's low 16 bits decide what happens: exactly 0xC000
                                        // marks S3's +72 with 0x20 and deals nothing; other values
                                        // with 0x8000 set add S5 & 0x3FFF to +62; all other values
                                        // subtract S5 & 0x3FFF.
                                        MaskDamage:
                                            c.V1 = (c.S5 & 0xFFFF);
                                        CheckDamageKind:
                                            c.V0 = 0xC000;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = (c.S5 & 0x8000);
                                            }
                                            else
                                            {
                                                c.V0 = (c.S5 & 0x8000);
                                                if (c.V0 == 0)
                                                {
                                                    // With bit 0x8000 set the result byte SP+48 becomes
                                                    // 9. Otherwise the source's +66 bits above 0x3F
                                                    // choose it: the first of ten halfword masks at
                                                    // 0x801809F0 that shares a bit selects byte i at
                                                    // 0x80180A04.
                                                    c.A3 = 9;
                                                }
                                                else
                                                {
                                                    c.A3 = 9;
                                                    memory.WriteU8(c.SP + 48, (byte)c.A3);
                                                    goto TestDamage;
                                                }
                                                c.S2 = memory.ReadU16(c.FP + 66);
                                                c.V0 = (c.S2 & 0xFFC0);
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0;
                                                    goto TestDamage;
                                                }
                                                c.S0 = 0;
                                                c.A0 = 0x80180000;
                                                c.A0 = (c.A0 + 0x9F0);
                                                c.V1 = (c.S0 & 0xFFFF);
                                                while (true)
                                                {
                                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                    // Example: if only mask 2 matches, S0 ends at 3
                                                    // while V1 still holds 2, so byte 0x80180A06 is
                                                    // used. If no mask matches, SP+48 stays 0.
                                                    c.V0 = (c.V1 << 1);
                                                    c.V0 = (c.V0 + c.A0);
                                                    c.V0 = memory.ReadU16(c.V0);
                                                    c.V0 = (c.S2 & c.V0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S0 = (c.S0 + 1);
                                                        goto FoundHitType;
                                                    }
                                                    c.S0 = (c.S0 + 1);
                                                    c.V0 = (c.S0 & 0xFFFF);
                                                    c.V0 = (c.V0 < 0xA) ? 1U : 0U;
                                                    if (c.V0 == 0)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = (c.S0 & 0xFFFF);
                                                }
                                                c.V1 = (c.S0 & 0xFFFF);
                                                c.V0 = (c.S5 & 0xFFFF);
                                                // No mask matched: V0 = S5 & 0xFFFF and control goes
                                                // straight to the value test.
                                                goto HaveDamageValue;
                                            FoundHitType:
                                                c.At = 0x80180000;
                                                c.At = (c.At + c.V1);
                                                c.V1 = memory.ReadU8(c.At + 0xA04);
                                                memory.WriteU8(c.SP + 48, (byte)c.V1);
                                                goto TestDamage;
                                            }
                                            // The 0xC000 case: flag 0x20 on S3's +72 and S5 = 0,
                                            // which leads to the no-damage path.
                                            c.V0 = memory.ReadU8(c.S3 + 72);
                                            c.S5 = 0;
                                            c.V0 = (c.V0 | 0x20);
                                            memory.WriteU8(c.S3 + 72, (byte)c.V0);
                                        TestDamage:
                                            c.V0 = (c.S5 & 0xFFFF);
                                        // A zero value goes to the no-damage path; anything else
                                        // is added or subtracted below.
                                        HaveDamageValue:
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = (c.S5 & 0x8000);
                                                goto NoDamage;
                                            }
                                            c.V0 = (c.S5 & 0x8000);
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = (c.S5 & 0x3FFF);
                                            }
                                            else
                                            {
                                                // Additive case: +62 += S5 & 0x3FFF, then clamped to
                                                // the signed cap at +4 of S3's 40-byte table entry.
                                                // Example: 50 + 20 = 70 with a cap of 60 stores 60.
                                                // It skips the subtractive steps and goes straight
                                                // to CheckHealth.
                                                c.V0 = (c.S5 & 0x3FFF);
                                                c.V1 = memory.ReadU16(c.S3 + 62);
                                                c.A0 = memory.ReadU16(c.S3 + 58);
                                                c.V1 = (c.V1 + c.V0);
                                                c.V0 = (c.A0 << 2);
                                                c.V0 = (c.V0 + c.A0);
                                                c.V0 = (c.V0 << 3);
                                                memory.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                c.A0 = 0x80040000;
                                                c.A0 = memory.ReadU32(c.A0 - 0x37F8);
                                                c.V1 = (c.V1 << 16);
                                                c.V0 = (c.V0 + c.A0);
                                                c.S2 = memory.ReadU16(c.V0 + 4);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = ((int)c.S2 < (int)c.V1) ? 1U : 0U;
                                                if (c.V1 == 0)
                                                {
                                                    goto CheckHealth;
                                                }
                                                memory.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                goto CheckHealth;
                                            }
                                            // Subtractive case. When S3's +52 has bit 0x10, the
                                            // routine at 0x8003C7DC is called with 0x705 if the
                                            // word at 0x8003C9A0 is nonzero, else with 0x62E if
                                            // the source's +106 has bit 0x80, else with 0x678.
                                            c.V0 = memory.ReadU32(c.S3 + 52);
                                            c.V0 = (c.V0 & 0x10);
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = (c.S5 & 0x3FFF);
                                            }
                                            else
                                            {
                                                c.S5 = (c.S5 & 0x3FFF);
                                                c.V0 = 0x80040000;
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
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = memory.ReadU16(c.FP + 106);
                                                c.V0 = (c.V0 & 0x80);
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 0x62E;
                                                }
                                                else
                                                {
                                                    c.A0 = 0x62E;
                                                    c.V0 = 0x80040000;
                                                    c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = 0x80040000;
                                                c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                c.A0 = 0x678;
                                            // All three choices meet here with the selected value
                                            // in A0 and the routine address in V0.
                                            PlayHitSound:
                                                c.RA = 0x80189140;
                                                Call(c, m, c.V0);
                                            }
                                            // A +62 of 0x7FFE is never reduced. Otherwise +72 gets
                                            // 3 when +62 < 2 * damage, 2 when +62 < 4 * damage,
                                            // else 1, and then the damage is subtracted. Example:
                                            // +62 = 30 and damage 20 give 3 and leave 10.
                                            c.V1 = (uint)(short)memory.ReadU16(c.S3 + 62);
                                            c.V0 = 0x7FFE;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = (c.S5 & 0xFFFF);
                                            }
                                            else
                                            {
                                                c.A0 = (c.S5 & 0xFFFF);
                                                c.V0 = (c.A0 << 1);
                                                c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = memory.ReadU8(c.S3 + 72);
                                                    c.V0 = (c.V0 | 3);
                                                }
                                                else
                                                {
                                                    c.V0 = (c.A0 << 2);
                                                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = memory.ReadU8(c.S3 + 72);
                                                        c.V0 = (c.V0 | 2);
                                                    }
                                                    else
                                                    {
                                                        c.V0 = memory.ReadU8(c.S3 + 72);
                                                        c.V0 = (c.V0 | 1);
                                                    }
                                                }
                                                memory.WriteU8(c.S3 + 72, (byte)c.V0);
                                                c.V0 = memory.ReadU16(c.S3 + 62);
                                                c.V0 = (c.V0 - c.S5);
                                                memory.WriteU16(c.S3 + 62, (ushort)c.V0);
                                            }
                                            // A source whose +66 has bit 0x40 hitting an S3 whose
                                            // +60 has bit 0x10 spawns a kind-13 record at the hit
                                            // point.
                                            c.V0 = memory.ReadU16(c.FP + 66);
                                            c.V0 = (c.V0 & 0x40);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = memory.ReadU16(c.S3 + 60);
                                                c.V0 = (c.V0 & 0x10);
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 0x80080000;
                                                    c.A0 = (c.A0 - 0x56A8);
                                                    c.A1 = (c.A0 + 0x1780);
                                                    c.RA = 0x801891E0;
                                                    AllocEntity_wrp(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.A0 = 13;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13;
                                                        c.A1 = memory.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 0x801891F8;
                                                        CreateEntityFromEntity_wrp(c, m);
                                                        // The new record's +48 becomes 1 when the target's
                                                        // signed +2 is below the signed hit x in S6; +2 and
                                                        // +6 get the hit point and +36 = 0xC0.
                                                        c.V0 = (c.S6 << 16);
                                                        c.V1 = (uint)(short)memory.ReadU16(c.S7 - 60);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
                                                        if (c.V1 == 0)
                                                        {
                                                            c.V0 = 1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1;
                                                            memory.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                        }
                                                        memory.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = memory.ReadU16(c.SP + 16);
                                                        c.V0 = 0xC0;
                                                        memory.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        memory.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                        // A signed +62 of zero or less falls through to the defeat
                                        // path below. Otherwise every record in S3's ring, linked
                                        // through +96, gets the cooldown and hit marks.
                                        CheckHealth:
                                            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 62);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                // A1 = the source's +58 indexes each record's
                                                // cooldown bytes. Each byte is set to the source's
                                                // byte +73, plus one for records at a higher address
                                                // than S3.
                                                c.A1 = memory.ReadU16(c.FP + 58);
                                                c.A2 = 0x400000;
                                                c.V1 = (c.S1 + c.A1);
                                                while (true)
                                                {
                                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                    c.A0 = memory.ReadU8(c.FP + 73);
                                                    c.V0 = (c.S3 < c.S1) ? 1U : 0U;
                                                    if (c.V0 == 0)
                                                    {
                                                        memory.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        memory.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        c.V0 = (c.A0 + 1);
                                                        memory.WriteU8(c.V1 + 109, (byte)c.V0);
                                                    }
                                                    // Unless the target's +52 has bit 0x400000, each
                                                    // record in the ring copies the source's +88.
                                                    c.V0 = memory.ReadU32(c.S7 - 10);
                                                    c.V0 = (c.V0 & c.A2);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = memory.ReadU16(c.FP + 88);
                                                        memory.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                    }
                                                    // A zero +106 is reloaded from +22 only when the low
                                                    // four bits of +52 are clear; then +73 gets the
                                                    // result byte from SP+48 and +52 gets those four
                                                    // bits set.
                                                    c.V0 = memory.ReadU16(c.S1 + 106);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = memory.ReadU32(c.S1 + 52);
                                                        c.V0 = (c.V0 & 0xF);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = memory.ReadU16(c.S1 + 22);
                                                            memory.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = memory.ReadU32(c.S1 + 52);
                                                    c.A3 = memory.ReadU8(c.SP + 48);
                                                    c.V0 = (c.V0 | 0xF);
                                                    memory.WriteU8(c.S1 + 73, (byte)c.A3);
                                                    memory.WriteU32(c.S1 + 52, c.V0);
                                                    // The walk ends at a null link, which goes to
                                                    // NextEntity, or when it comes back to S3; both
                                                    // finish this target.
                                                    c.S1 = memory.ReadU32(c.S1 + 96);
                                                    if (c.S1 == 0)
                                                    {
                                                        goto NextEntity;
                                                    }
                                                    if (c.S1 == c.S3)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = (c.S1 + c.A1);
                                                }
                                                c.V1 = (c.S1 + c.A1);
                                                // Same effect as NextEntity: S7 advances here and
                                                // AdvanceEntity does the rest.
                                                c.S7 = (c.S7 + 188);
                                                goto AdvanceEntity;
                                            }
                                        }
                                    // PreventEntityFromRespawning_wrp is called with S3, then S6
                                    // is repointed to S3's 40-byte table entry, so S6 no longer
                                    // holds the hit x after this.
                                    EntityDefeated:
                                        c.A0 = c.S3;
                                        c.RA = 0x801892E8;
                                        PreventEntityFromRespawning_wrp(c, m);
                                        c.V0 = memory.ReadU16(c.S3 + 58);
                                        c.A0 = 0x80040000;
                                        c.A0 = memory.ReadU32(c.A0 - 0x37F8);
                                        c.V1 = (c.V0 << 2);
                                        c.V1 = (c.V1 + c.V0);
                                        c.V1 = (c.V1 << 3);
                                        c.V0 = memory.ReadU8(c.S3 + 72);
                                        c.V0 = (c.V0 & 0x80);
                                        // Unless S3's +72 has bit 0x80, the routine at 0x8003C848
                                        // is called with the entry's +24 halfword in A0 and +22 in
                                        // A1. For records whose +52 has bit 0x1000 the word at
                                        // 0x80097BF4 is then incremented.
                                        if (c.V0 != 0)
                                        {
                                            c.S6 = (c.V1 + c.A0);
                                        }
                                        else
                                        {
                                            c.S6 = (c.V1 + c.A0);
                                            c.A0 = memory.ReadU16(c.S6 + 24);
                                            c.A1 = memory.ReadU16(c.S6 + 22);
                                            c.V0 = 0x80040000;
                                            c.V0 = memory.ReadU32(c.V0 - 0x37B8);
                                            c.RA = 0x80189330;
                                            Call(c, m, c.V0);
                                            c.V0 = memory.ReadU32(c.S3 + 52);
                                            c.V0 = (c.V0 & 0x1000);
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = 0xF0000;
                                            }
                                            else
                                            {
                                                c.V0 = 0xF0000;
                                                c.A0 = 0x80090000;
                                                c.A0 = (c.A0 + 0x7BF4);
                                                c.V1 = memory.ReadU32(c.A0);
                                                c.V0 = (c.V0 | 0x423E);
                                                // Signed compare with 0xF423E, so the counter stops
                                                // at 999999 (0xF423F): 999998 becomes 999999, and
                                                // 999999 is left alone.
                                                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = (c.V1 + 1);
                                                }
                                                else
                                                {
                                                    c.V0 = (c.V1 + 1);
                                                    memory.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 0xC00 of +52's low halfword pick one of the bytes
                                        // 0x801809DD..0x801809DF through bits >> 10. The routine
                                        // at 0x8003C878 is called with that byte, and a drop is
                                        // made only when rand() & 0xFF is below its result,
                                        // compared signed.
                                        c.V0 = memory.ReadU16(c.S3 + 52);
                                        c.S0 = (c.V0 & 0xC00);
                                        if (c.S0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 0x80189380;
                                            // rand() from SoTN_main returns in V0; its low byte is
                                            // kept in S0 across the next call.
                                            SoTN_main.rand(c, m);
                                            c.V1 = (c.S0 >> 10);
                                            c.At = 0x80180000;
                                            c.At = (c.At + c.V1);
                                            c.A0 = memory.ReadU8(c.At + 0x9DC);
                                            c.V1 = 0x80040000;
                                            c.V1 = memory.ReadU32(c.V1 - 0x3788);
                                            c.S0 = (c.V0 & 0xFF);
                                            c.RA = 0x801893A4;
                                            Call(c, m, c.V1);
                                            c.S0 = ((int)c.S0 < (int)c.V0) ? 1U : 0U;
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A0 = 0x80080000;
                                                c.A0 = (c.A0 - 0x56A8);
                                                c.A1 = (c.A0 + 0x1780);
                                                c.RA = 0x801893C0;
                                                AllocEntity_wrp(c, m);
                                                c.S1 = c.V0;
                                                // No record was claimed: S5 is cleared and no drop
                                                // is made.
                                                if (c.S1 == 0)
                                                {
                                                    c.S5 = 0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0;
                                                    // Kind 5, saved at SP+24, picks from (threshold, id)
                                                    // halfword pairs at 0x80180A50: the first pair whose
                                                    // threshold is not below rand() & 0xFFF gives the
                                                    // id. Example: r = 0x300 with thresholds 0x200 and
                                                    // 0x600 skips the first pair and takes the second
                                                    // id.
                                                    c.V1 = memory.ReadU16(c.SP + 24);
                                                    c.V0 = 5;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 0x80180000;
                                                        c.S0 = (c.S0 + 0xA50);
                                                        c.RA = 0x801893EC;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = (c.V0 & 0xFFF);
                                                        // Each miss steps 4 bytes to the next pair; the
                                                        // final +2 lands on the id of the first pair whose
                                                        // threshold is not below r.
                                                        while (true)
                                                        {
                                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                            c.V0 = memory.ReadU16(c.S0);
                                                            c.V0 = (c.V0 < c.V1) ? 1U : 0U;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.S0 = (c.S0 + 2);
                                                                break;
                                                            }
                                                            c.S0 = (c.S0 + 2);
                                                            c.S0 = (c.S0 + 2);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other kinds call the routine at 0x8003C87C with
                                                        // the entry. Result bit 0x40 takes the id from entry
                                                        // +26 (0x173 becomes 0x16A when the word at
                                                        // 0x8003BDE0 is 0) and otherwise S5 from 0x801806BC;
                                                        // bit 0x20 takes entry +28; else the result indexes
                                                        // halfwords at 0x80180A10.
                                                        c.V0 = 0x80040000;
                                                        c.V0 = memory.ReadU32(c.V0 - 0x3784);
                                                        c.A0 = c.S6;
                                                        c.RA = 0x80189420;
                                                        Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = (c.V1 & 0x40);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            c.S2 = memory.ReadU16(c.S6 + 26);
                                                            c.V0 = 0x173;
                                                            c.V1 = (c.S2 & 0xFFFF);
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 0x80040000;
                                                                c.V0 = memory.ReadU32(c.V0 - 0x4220);
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.S2 = 0x16A;
                                                                    goto HaveDropId;
                                                                }
                                                            }
                                                            c.V0 = memory.ReadU16(c.S3 + 58);
                                                            c.V0 = (c.V0 << 1);
                                                            c.At = 0x80180000;
                                                            c.At = (c.At + c.V0);
                                                            c.S5 = memory.ReadU16(c.At + 0x6BC);
                                                            c.V0 = (c.S2 & 0xFFFF);
                                                            goto CheckDropKind;
                                                        }
                                                        c.V0 = (c.V1 & 0x20);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = (c.S2 & 0xFFFF);
                                                            goto LookupDropTable;
                                                        }
                                                        c.V0 = (c.S2 & 0xFFFF);
                                                        c.S2 = memory.ReadU16(c.S6 + 28);
                                                        c.V0 = (c.S2 & 0xFFFF);
                                                        goto CheckDropKind;
                                                    }
                                                    c.S2 = memory.ReadU16(c.S0);
                                                    c.V0 = (c.S2 & 0xFFFF);
                                                    goto CheckDropKind;
                                                LookupDropTable:
                                                    c.V0 = (c.V0 << 1);
                                                    c.At = 0x80180000;
                                                    c.At = (c.At + c.V0);
                                                    c.S2 = memory.ReadU16(c.At + 0xA10);
                                                HaveDropId:
                                                    c.V0 = (c.S2 & 0xFFFF);
                                                // Ids below 0x80 create kind 3 with the id
                                                // unchanged; larger ids create kind 10 with 0x80
                                                // removed, so 0x85 becomes kind 10 with id 5. The
                                                // new record gets the id in +48 and S5 in +148.
                                                CheckDropKind:
                                                    c.V0 = (c.V0 < 0x80) ? 1U : 0U;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 3;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 3;
                                                        c.S2 = (c.S2 - 0x80);
                                                        c.A0 = 10;
                                                    }
                                                    c.A1 = memory.ReadU32(c.SP + 40);
                                                    c.A2 = c.S1;
                                                    c.RA = 0x801894DC;
                                                    CreateEntityFromEntity_wrp(c, m);
                                                    // V1 = 0xFFFC0000 | 0x8000 = 0xFFFC8000, written as
                                                    // a word to the new record's +12.
                                                    c.V1 = 0xFFFC0000;
                                                    c.V1 = (c.V1 | 0x8000);
                                                    c.V0 = (c.S5 & 0xFFFF);
                                                    memory.WriteU32(c.S1 + 148, c.V0);
                                                    memory.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                    memory.WriteU32(c.S1 + 12, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Every record in S3's ring gets +52 |= 0x10C100 with bit
                                        // 0x20000000 cleared, +106 reloaded from +22 when zero,
                                        // +73 set to the result byte, and the low four bits of +52
                                        // set.
                                        c.A1 = 0x100000;
                                        c.A1 = (c.A1 | 0xC100);
                                        c.A0 = 0xDFFF0000;
                                        c.A0 = (c.A0 | 0xFFFF);
                                        do
                                        {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            c.V0 = memory.ReadU32(c.S1 + 52);
                                            c.V1 = memory.ReadU16(c.S1 + 106);
                                            c.V0 = (c.V0 | c.A1);
                                            c.V0 = (c.V0 & c.A0);
                                            if (c.V1 != 0)
                                            {
                                                memory.WriteU32(c.S1 + 52, c.V0);
                                            }
                                            else
                                            {
                                                memory.WriteU32(c.S1 + 52, c.V0);
                                                c.V0 = memory.ReadU16(c.S1 + 22);
                                                memory.WriteU16(c.S1 + 106, (ushort)c.V0);
                                            }
                                            c.V0 = memory.ReadU32(c.S1 + 52);
                                            c.A3 = memory.ReadU8(c.SP + 48);
                                            c.V0 = (c.V0 | 0xF);
                                            memory.WriteU8(c.S1 + 73, (byte)c.A3);
                                            memory.WriteU32(c.S1 + 52, c.V0);
                                            // Leaves through NextEntity at a null link, or, once
                                            // back at S3, advances S7 itself and goes to
                                            // AdvanceEntity.
                                            c.S1 = memory.ReadU32(c.S1 + 96);
                                            if (c.S1 == 0)
                                            {
                                                goto NextEntity;
                                            }
                                        } while (c.S1 != c.S3);
                                        c.S7 = (c.S7 + 188);
                                        goto AdvanceEntity;
                                    // A zero value still marks the hit: +72 gets 0x10 when its low
                                    // four bits are clear, and a record whose +52 has bit 0x10
                                    // calls the routine at 0x8003C7DC with 0x611 when the source's
                                    // +64 is nonzero.
                                    NoDamage:
                                        c.V1 = memory.ReadU8(c.S3 + 72);
                                        c.V0 = (c.V1 & 0xF);
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (c.V1 | 0x10);
                                        }
                                        else
                                        {
                                            c.V0 = (c.V1 | 0x10);
                                            memory.WriteU8(c.S3 + 72, (byte)c.V0);
                                        }
                                        c.V0 = memory.ReadU32(c.S3 + 52);
                                        c.V0 = (c.V0 & 0x10);
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)memory.ReadU16(c.FP + 64);
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 0x80040000;
                                                c.V0 = memory.ReadU32(c.V0 - 0x3824);
                                                c.A0 = 0x611;
                                                c.RA = 0x801895B0;
                                                Call(c, m, c.V0);
                                            }
                                        }
                                        // Cooldowns are set on the ring as on the damage path,
                                        // except that when the target's +62 is 0x7FFF, records
                                        // whose own +62 is not 0x7FFF are skipped.
                                        c.A1 = memory.ReadU16(c.FP + 58);
                                        do
                                        {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            // S7 points at the target's +62 here, so this compares
                                            // the target's value while the next read uses each
                                            // ring record's own +62.
                                            c.V1 = (uint)(short)memory.ReadU16(c.S7);
                                            c.A3 = 0x7FFF;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 62);
                                                if (c.V0 != c.V1)
                                                {
                                                    goto NextPart;
                                                }
                                            }
                                            c.V1 = (c.S1 + c.A1);
                                            c.A0 = memory.ReadU8(c.FP + 73);
                                            c.V0 = (c.S3 < c.S1) ? 1U : 0U;
                                            if (c.V0 == 0)
                                            {
                                                memory.WriteU8(c.V1 + 109, (byte)c.A0);
                                            }
                                            else
                                            {
                                                memory.WriteU8(c.V1 + 109, (byte)c.A0);
                                                c.V0 = (c.A0 + 1);
                                                memory.WriteU8(c.V1 + 109, (byte)c.V0);
                                            }
                                        // Stops at a null link or back at S3, then falls through
                                        // to NextEntity.
                                        NextPart:
                                            c.S1 = memory.ReadU32(c.S1 + 96);
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            // S7 moves in step with the target pointer; NextEntity adds 188 for the paths that did
            // not already do it.
            NextEntity:
                c.S7 = (c.S7 + 188);
            AdvanceEntity:
                c.A3 = memory.ReadU32(c.SP + 40);
                c.V0 = 0x80080000;
                c.V0 = (c.V0 - 0x3F28);
                c.A3 = (c.A3 + 188);
                c.V0 = (c.A3 < c.V0) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                memory.WriteU32(c.SP + 40, c.A3);
            }
            memory.WriteU32(c.SP + 40, c.A3);
        }
        // A final pass over the same effect list used for spawning: every node not in state 8
        // takes its step from +19, writes bytes from two step-indexed tables into its corner byte
        // pairs, and counts up. A node whose next step would be 7 returns to state 8, so steps
        // 0..6 are shown.
        c.V0 = 0x80090000;
        c.V0 = memory.ReadU32(c.V0 + 0x73F8);
        c.V1 = (c.V0 << 1);
        c.V1 = (c.V1 + c.V0);
        c.V1 = (c.V1 << 2);
        c.V1 = (c.V1 + c.V0);
        c.V1 = (c.V1 << 2);
        c.V0 = 0x80080000;
        c.V0 = (c.V0 + 0x6FEC);
        c.S0 = (c.V1 + c.V0);
        if (c.S0 == 0)
        {
            c.A1 = 8;
        }
        else
        {
            c.A1 = 8;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S0 + 50);
                if (c.V0 != c.A1)
                {
                    c.A3 = memory.ReadU8(c.S0 + 19);
                    // SP+48 is reused here as scratch for the step value.
                    memory.WriteU8(c.SP + 48, (byte)c.A3);
                    c.A0 = memory.ReadU8(c.SP + 48);
                    c.At = 0x80180000;
                    c.At = (c.At + c.A0);
                    // Bytes from 0x801809E0 + step go to +12 and +36, with that value + 0x20 to
                    // +24 and +48; bytes from 0x801809E8 + step go to +13 and +25, with + 0x20 to
                    // +37 and +49.
                    c.V0 = memory.ReadU8(c.At + 0x9E0);
                    c.V1 = (c.V0 + 0x20);
                    memory.WriteU8(c.S0 + 36, (byte)c.V0);
                    memory.WriteU8(c.S0 + 12, (byte)c.V0);
                    memory.WriteU8(c.S0 + 48, (byte)c.V1);
                    memory.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.At = 0x80180000;
                    c.At = (c.At + c.A0);
                    c.V0 = memory.ReadU8(c.At + 0x9E8);
                    c.A3 = (c.A3 + 1);
                    memory.WriteU8(c.SP + 48, (byte)c.A3);
                    c.V1 = (c.V0 + 0x20);
                    memory.WriteU8(c.S0 + 25, (byte)c.V0);
                    memory.WriteU8(c.S0 + 13, (byte)c.V0);
                    memory.WriteU8(c.S0 + 49, (byte)c.V1);
                    memory.WriteU8(c.S0 + 37, (byte)c.V1);
                    c.V0 = memory.ReadU8(c.SP + 48);
                    // Example: step 6 writes its bytes, then 7 is not below 7, so +50 becomes 8
                    // while +19 stays 6.
                    c.V0 = (c.V0 < 0x7) ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        memory.WriteU16(c.S0 + 50, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = memory.ReadU8(c.SP + 48);
                        memory.WriteU8(c.S0 + 19, (byte)c.A3);
                    }
                }
                c.S0 = memory.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Restores the saved registers from the same slots the prologue used and releases the
        // 96-byte frame.
        c.RA = memory.ReadU32(c.SP + 92);
        c.FP = memory.ReadU32(c.SP + 88);
        c.S7 = memory.ReadU32(c.SP + 84);
        c.S6 = memory.ReadU32(c.SP + 80);
        c.S5 = memory.ReadU32(c.SP + 76);
        c.S4 = memory.ReadU32(c.SP + 72);
        c.S3 = memory.ReadU32(c.SP + 68);
        c.S2 = memory.ReadU32(c.SP + 64);
        c.S1 = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP += 96;
    }
}
