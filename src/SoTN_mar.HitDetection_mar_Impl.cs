/*
 * Resolves contact between two entity ranges once per call, reading and writing guest registers
 * and guest memory through PSMemory. A first pass copies the +60 flags of 48 entities into a word
 * table, plus a 16-byte box for each entity that is on screen. A second pass then handles 128
 * targets one at a time: it counts down the target's eleven timer bytes, tests its box against
 * that table and against entity 0, and applies the first match. A hit runs through effect spawns,
 * a per-type bit set, optional text, the amount routine, heal or damage, updates along +96 links,
 * and a drop roll on defeat. A last walk advances busy spark nodes one frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_mar
{
    /// <summary>
    /// Each call rebuilds a box table for the 48 attacker entities and tests each of the 128 target
    /// entities against it. The first overlapping attacker per target is applied: timers, effects,
    /// the amount from the +64 routine, text, drops. Afterwards every busy spark node advances one
    /// frame. Works on guest registers and memory; the callee-saved registers are stored at
    /// SP+56..92 and restored at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_mar_Impl(CpuContext c, IMemory m)
    {
        // The frame is 96 bytes. A3 is reused as scratch, so SP+40 holds the current target
        // pointer across the scan. SP+32 holds the target width minus one and SP+16 the target box
        // y. SP+24 is 16-bit scratch that later keeps the attacker kind. The byte at SP+48 is the
        // hit result, where 0 means no hit yet.
        var ram = (PSMemory)m;
        // The 96-byte frame is taken before anything else and given back only by the final add of
        // 96. Every stack slot the body uses (16, 24, 32, 40 and 48) and the saved words at 56..92
        // lie inside it. SP is not changed in between, so all those offsets point at the same
        // memory for the whole call.
        c.SP = c.SP - 96u;
        // A2 walks 48 flag words, 4 bytes per attacker entity. S4 walks the box records that start
        // 192 bytes later (48 * 4), each 16 bytes: x, width, y, height as words. Both are rebuilt
        // on every call before any target is tested.
        c.A2 = 528482304u;
        // S4 is stored first, ahead of the other saved registers, because the very next statement
        // reuses it as the box-record cursor. The remaining registers keep their values until
        // their own saves below, so the order of those saves does not matter.
        ram.WriteU32(c.SP + 72u, c.S4);
        c.S4 = 528482304u;
        // 528482304 is a multiple of 256, so OR-ing 192 into it gives the same result as adding
        // 192. The second pass uses the same trick to form base+4 and base+208, and the entity-0
        // test uses it for base+200 and base+208.
        c.S4 = c.S4 | 192u;
        c.A3 = 2147942400u;
        // During the first pass, SP+40 holds the address of the current first-pass entity rather
        // than a target. The loop stores it at the start and reloads it at the bottom, then adds
        // 188 and compares the result with the end address. A3 only carries the value between
        // those points.
        c.A3 = c.A3 + 13272u;
        c.V0 = 1u;
        // Nine more registers go to fixed slots before the first loop. The body writes only SP+16,
        // 24, 32, 40 and 48, so these slots are never overwritten, and the reload at the end
        // returns each register to its value on entry.
        ram.WriteU32(c.SP + 92u, c.RA);
        ram.WriteU32(c.SP + 88u, c.FP);
        ram.WriteU32(c.SP + 84u, c.S7);
        ram.WriteU32(c.SP + 80u, c.S6);
        ram.WriteU32(c.SP + 76u, c.S5);
        ram.WriteU32(c.SP + 68u, c.S3);
        ram.WriteU32(c.SP + 64u, c.S2);
        ram.WriteU32(c.SP + 60u, c.S1);
        ram.WriteU32(c.SP + 56u, c.S0);
        if (c.V0 == 0u)
        {
            ram.WriteU32(c.SP + 40u, c.A3);
        }
        else
        {
            // The first pass runs from base+13272 up to base+22296 in 188-byte steps, 9024 / 188 =
            // 48 entities. A1 sits 71 bytes into each entity, so A1-11 is +60, A1-69 is +2, A1-55
            // is +16, A1-53 is +18, and A1-1 and A1 are the size bytes +70 and +71.
            ram.WriteU32(c.SP + 40u, c.A3);
            // A1 is stepped by 188 at the same point as SP+40, so it always sits 71 bytes into the
            // entity being read. Meanwhile A2 steps by 4 and S4 by 16. The three stay paired, so
            // flag word n and record n always belong to entity n.
            c.A1 = c.A3 + 71u;
            // The loop body runs 48 times whatever each entity holds. The only exit is the address
            // test at the bottom, and every branch reaches it, including the zero-flag branch.
            while (true)
            {
                Interrupts.Poll(c, m);
                // +60 is read as an unsigned 16-bit value, so every stored flag word has its upper
                // 16 bits clear. Only bits 0..15 can ever match a target mask, and the bit-128
                // test in the second pass reads this same stored word rather than +60 itself.
                c.V0 = ram.ReadU16(c.A1 - 11u);
                if (c.V0 == 0u)
                {
                    // A zero +60 is still written, which replaces whatever word this slot held
                    // from the previous call. No record field is written on this branch, and S4
                    // only moves on at L1.
                    ram.WriteU32(c.A2, c.V0);
                }
                else
                {
                    // The +60 flags are stored before any test so slot n always belongs to entity
                    // n. A zero word means that entity can hit nothing this call.
                    ram.WriteU32(c.A2, c.V0);
                    // Only bit 128 is tested here. The table keeps the full +60 value, so bits
                    // 1..5 stay available for matching against a target mask whether or not a box
                    // is written for the entity.
                    c.V0 = c.V0 & 128u;
                    // An entity with bit 128 keeps its flag word but gets no box written. The
                    // second pass checks that bit before it reads the box, so its stale record is
                    // never read.
                    if (c.V0 == 0u)
                    {
                        // The signed +2 is written to the record but overwritten by the final x a
                        // few statements later. Its real use is in V1, which has the +16 offset
                        // subtracted from or added to it.
                        c.V1 = (uint)(short)ram.ReadU16(c.A1 - 69u);
                        ram.WriteU32(c.S4, c.V1);
                        c.V0 = ram.ReadU16(c.A1 - 51u);
                        // A nonzero +20 mirrors the +16 offset. Example: +2 = 100 and +16 = 12
                        // give x = 88 when +20 is set, 112 otherwise.
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)(short)ram.ReadU16(c.A1 - 55u);
                            c.V0 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(short)ram.ReadU16(c.A1 - 55u);
                            c.V0 = c.V0 + c.V1;
                        }

                        // The x word is stored as a full 32-bit two's-complement value, so a
                        // negative x such as -20 is kept sign-extended. The range test reads the
                        // value back from the record rather than from a register.
                        ram.WriteU32(c.S4, c.V0);
                        // y has no direction choice: it is the signed +6 plus the signed +18.
                        // Example: +6 = 40 and +18 = 10 give y = 50. That value passes the y range
                        // test, because 50 + 32 = 82 is below 289.
                        c.A0 = (uint)(short)ram.ReadU16(c.A1 - 65u);
                        c.V1 = (uint)(short)ram.ReadU16(c.A1 - 53u);
                        // Worked values for the x test. x = -40 becomes -8, which as an unsigned
                        // 32-bit value is far above 321 and fails. x = 288 becomes 320 and passes,
                        // and x = 289 becomes 321 and fails.
                        c.V0 = ram.ReadU32(c.S4);
                        c.V0 = c.V0 + 32u;
                        // The unsigned compare keeps x in -32..288. Adding 32 maps that range onto
                        // 0..320, and anything lower wraps to a huge value.
                        c.V0 = c.V0 < 321u ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.S3 = c.A0 + c.V1;
                        }
                        else
                        {
                            c.S3 = c.A0 + c.V1;
                            c.V0 = c.S3 + 32u;
                            // Same test for y, allowed range -32..256.
                            c.V0 = c.V0 < 289u ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                // A zero width at +70 or a zero height at +71 sends the entity to
                                // the clearing step even when its position is in range. The width
                                // stays in V1 so it can be written after L0 without a second read.
                                // The height is read again there.
                                c.V1 = ram.ReadU8(c.A1 - 1u);
                                if (c.V1 != 0u)
                                {
                                    c.V0 = ram.ReadU8(c.A1);
                                    if (c.V0 != 0u)
                                    {
                                        goto L0;
                                    }
                                }
                            }
                        }

                        // Off-screen or zero-sized entities get their flag word cleared, so no
                        // target mask can match them in the second pass.
                        ram.WriteU32(c.A2, 0u);
                        // L1 adds the full 16 to S4, because only the x word of this record was
                        // written. The record keeps this call's x, but the flag word is now 0, so
                        // neither a target mask nor the entity-0 bit test can reach the record.
                        goto L1;

                        // Width, y and height follow x. S4 ends 16 bytes on, the same as the skip
                        // path, so record n always starts at 192 + 16n.
                        L0:
                        c.S4 = c.S4 + 4u;
                        ram.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4u;
                        // y goes into the third word and the height into the fourth, both as
                        // 32-bit values. The second pass reads x and y back with ReadU16, but
                        // reads width and height with ReadU32.
                        ram.WriteU32(c.S4, c.S3);
                        c.V0 = ram.ReadU8(c.A1);
                        c.S4 = c.S4 + 4u;
                        ram.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4u;
                        // Skipping L1 matters here. The four writes already moved S4 by 16, and
                        // adding another 16 would leave every later record one slot out of step
                        // with its flag word.
                        goto L2;
                    }
                }

                // Zero-flag, bit-128 and rejected entities all land here. Each needs exactly 16
                // added, because none of them advanced S4 earlier.
                L1:
                c.S4 = c.S4 + 16u;
                L2:
                c.A2 = c.A2 + 4u;
                // A1 is stepped but never compared. The loop bound is checked against the SP+40
                // copy, which advances by the same 188.
                c.A1 = c.A1 + 188u;
                c.A3 = ram.ReadU32(c.SP + 40u);
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 22296u;
                c.A3 = c.A3 + 188u;
                // The end address base+22296 is rebuilt on every iteration. The start is
                // base+13272, so the last entity read starts at base+22108. The next step gives
                // exactly base+22296, the unsigned less-than test fails, and the loop stops.
                c.V0 = c.A3 < c.V0 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }

                ram.WriteU32(c.SP + 40u, c.A3);
            }

            // After the loop, SP+40 holds base+22296, one step past the last entity. Nothing reads
            // it before the second pass stores its own start address there.
            ram.WriteU32(c.SP + 40u, c.A3);
        }

        // The second pass covers targets from base+25304 to base+49368 (the end is written as
        // 2148007936 - 16168), 24064 / 188 = 128 entities. S7 sits 62 bytes in, so S7-60 is +2,
        // S7-10 is +52, S7-2 is +60, S7+2 is +64, S7+6 is +68, S7+8/+9 are the size bytes +70/+71
        // and S7+10 is +72.
        c.A3 = 2147942400u;
        // The target range starts 3008 bytes (16 steps of 188) after the first-pass end, since
        // 25304 - 22296 = 3008. No entity is therefore both a first-pass entry and a target in the
        // same call.
        c.A3 = c.A3 + 25304u;
        c.V0 = 1u;
        if (c.V0 == 0u)
        {
            ram.WriteU32(c.SP + 40u, c.A3);
        }
        else
        {
            ram.WriteU32(c.SP + 40u, c.A3);
            // S7 and SP+40 advance together by 188 for every target. Plain exits add 188 to S7 at
            // L28, the ring exits add it just before jumping to L29, and L29 then steps SP+40. Any
            // new exit path must keep this pairing, or S7 would read fields from the wrong entity.
            c.S7 = c.A3 + 62u;
            // The body runs 128 times, once per target. Every path out of the per-target code
            // reaches L28 or L29, and the only break is the address test there.
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 is the target's +60 mask. Bit 0 lets entity 0 hit it, and bits 1..5 (mask 62)
                // are matched against the attacker flag words. Bit 3 (value 8) chooses 3 instead
                // of 1 for the attacker's +72 byte. Bit 5 (value 32) lets kind 6 spawn effect 7.
                c.S5 = ram.ReadU16(c.S7 - 2u);
                // The timer countdown also depends on these checks. A zero +60 mask, a zero width
                // at +70 or a zero height at +71 skips it. Only a target that passes all three and
                // has +52 bit 256 clear gets its timers decremented this call. A zero mask also
                // rules out the entity-0 test.
                if (c.S5 != 0u)
                {
                    c.V0 = ram.ReadU8(c.S7 + 8u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = ram.ReadU8(c.S7 + 9u);
                        if (c.V0 != 0u)
                        {
                            // A target with bit 256 in +52 is skipped entirely, including the
                            // countdown below, so its timers stay frozen.
                            c.V0 = ram.ReadU32(c.S7 - 10u);
                            c.V0 = c.V0 & 256u;
                            if (c.V0 != 0u)
                            {
                                c.S0 = 0u;
                            }
                            else
                            {
                                c.S0 = 0u;
                                // Counts down the eleven timers at +109..+119 once per call,
                                // stopping at zero. A nonzero timer blocks any attacker whose +58
                                // indexes that byte. The index is kept to 16 bits.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = ram.ReadU32(c.SP + 40u);
                                    c.V0 = c.S0 & 65535u;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = ram.ReadU8(c.V1 + 109u);
                                    // Example: a timer byte of 3 reads 2 after this call and 0
                                    // after three calls. From then on it stays 0, because only
                                    // nonzero bytes are decremented, so it never wraps to 255.
                                    if (c.V0 == 0u)
                                    {
                                        c.S0 = c.S0 + 1u;
                                    }
                                    else
                                    {
                                        c.S0 = c.S0 + 1u;
                                        c.V0 = ram.ReadU8(c.V1 + 109u);
                                        c.V0 = c.V0 - 1u;
                                        // The byte is read again rather than reusing V0. It is at
                                        // least 1 on this branch, so subtracting 1 cannot go below
                                        // 0 before the 8-bit write.
                                        ram.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }

                                    c.V0 = c.S0 & 65535u;
                                    // S0 goes from 1 to 11 over the iterations and the test stops
                                    // at 11, so exactly eleven bytes are visited, +109 through
                                    // +119.
                                    c.V0 = c.V0 < 11u ? 1u : 0u;
                                }
                                while (c.V0 != 0u);

                                // +20 decides between subtracting and adding +16 exactly as in the
                                // first pass. Target boxes and first-pass boxes therefore follow
                                // one x rule, and the overlap test compares like with like.
                                c.V0 = ram.ReadU16(c.S7 - 42u);
                                // Unlike the first pass, +2, +16, +6 and +18 are read unsigned
                                // here. The range tests, the overlap sums and the midpoint all
                                // work on the low 16 bits, where signed and unsigned reads give
                                // the same result.
                                c.S6 = ram.ReadU16(c.S7 - 60u);
                                if (c.V0 == 0u)
                                {
                                    goto L4;
                                }

                                c.V0 = ram.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 - c.V0;
                                goto L5;

                                // Reached only for an attacker flagged 128. It counts as a hit
                                // with no box test: the result is 255, and the target's +68 gets
                                // the attacker's +106 low 7 bits.
                                L3:
                                Interrupts.Poll(c, m);
                                // FP here is the first-pass entity whose stored flag word had bit
                                // 128. Its +106 supplies the kind in the same way a box hit does,
                                // so the target's +68 looks the same after either kind of hit.
                                c.V0 = ram.ReadU16(c.FP + 106u);
                                // A3 was set to 255 just before the jump, so the hit byte becomes
                                // 255, which also makes L10 skip the entity-0 test.
                                ram.WriteU8(c.SP + 48u, (byte)c.A3);
                                c.V0 = c.V0 & 127u;
                                ram.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                // Going to L10 also ends the scan, so entities after this one are
                                // not tested against the target in this call.
                                goto L10;

                                L4:
                                c.V0 = ram.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 + c.V0;
                                L5:
                                c.S6 = c.V0;
                                c.V0 = c.S6 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.A0 = ram.ReadU16(c.S7 - 56u);
                                c.V1 = ram.ReadU16(c.S7 - 44u);
                                // The target box x must be in -31..287, since (x+31) & 0xFFFF <
                                // 319. This range is one narrower on each side than in the first
                                // pass.
                                c.V0 = c.V0 < 319u ? 1u : 0u;
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0u)
                                {
                                    ram.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    // An out-of-range target leaves here with no hit handling. Its
                                    // timers were already counted down above, so the countdown
                                    // does not depend on the target being on screen.
                                    goto L28;
                                }

                                ram.WriteU16(c.SP + 16u, (ushort)c.A0);
                                c.V0 = c.A0 + 31u;
                                c.V0 = c.V0 & 65535u;
                                // The target box y must be in -31..255.
                                c.V0 = c.V0 < 287u ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    c.S2 = c.S5 & 62u;
                                    goto L28;
                                }

                                // S2 holds mask & 62, so bits 3 and 5 (values 8 and 32) take part
                                // in matching as well as having their own later roles. Bit 0 stays
                                // in S5 for the entity-0 test.
                                c.S2 = c.S5 & 62u;
                                // The hit byte must be 0 before the scan starts. L10 reads it to
                                // decide whether to test entity 0, and the code after that reads
                                // it to decide whether any hit happened.
                                ram.WriteU8(c.SP + 48u, (byte)0u);
                                c.V0 = ram.ReadU8(c.S7 + 9u);
                                c.V1 = ram.ReadU8(c.S7 + 8u);
                                // The target size enters the overlap test minus one. Boxes whose
                                // distance equals the full sum of sizes do not count.
                                c.S3 = c.V0 - 1u;
                                // Example: width 8 and height 16 give 7 at SP+32 and 15 in S3. A
                                // zero size cannot reach this point, because both bytes were
                                // tested nonzero above, so neither subtraction wraps.
                                c.V1 = c.V1 - 1u;
                                // With none of bits 1..5 set, the scan is skipped. Only entity 0
                                // can then hit the target, through mask bit 0.
                                if (c.S2 == 0u)
                                {
                                    ram.WriteU32(c.SP + 32u, c.V1);
                                }
                                else
                                {
                                    ram.WriteU32(c.SP + 32u, c.V1);
                                    // The attacker scan starts at index 1: flag words at base+4,
                                    // records at base+208, and the entity at base+13460, one step
                                    // past the first-pass start. Entity 0 is tested separately
                                    // through bit 0 of S5. S1 is FP+72, so S1-20 is the attacker's
                                    // +52, S1-14 its +58, S1+34 its +106 and S1+112 its +184.
                                    c.A2 = 528482304u;
                                    c.A2 = c.A2 | 4u;
                                    c.S4 = 528482304u;
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 13460u;
                                    c.V0 = 1u;
                                    if (c.V0 == 0u)
                                    {
                                        c.S4 = c.S4 | 208u;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 208u;
                                        // FP is stepped at the end of each iteration and S1 just
                                        // before the next one. Whenever the body runs, both point
                                        // into the same first-pass entity, so S1 offsets and FP
                                        // offsets name fields of one entity.
                                        c.S1 = c.FP + 72u;
                                        // Entities 1..47 are tried in address order until FP
                                        // reaches base+22296, the same end as the first pass, so
                                        // the lowest-index match wins.
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // V1 keeps the whole stored flag word. The bit-128
                                            // test below uses this copy, not a fresh read of +60,
                                            // so it sees the value from this call's first pass.
                                            c.V1 = ram.ReadU32(c.A2);
                                            // Example: a target mask of 0x0A gives S2 = 0x0A. It
                                            // matches entities whose flag word has bit 1 or bit 3
                                            // set and ignores one whose word is only 0x04.
                                            c.V0 = c.S2 & 65535u;
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0u)
                                            {
                                                // The attacker's +58 picks which of the target's
                                                // +109 timers guards against it. A nonzero timer
                                                // means this attacker is ignored.
                                                c.V0 = ram.ReadU16(c.S1 - 14u);
                                                // The timer index is the entity's +58, read as
                                                // unsigned 16 bits with no range check. For it to
                                                // select one of the eleven bytes counted down above,
                                                // +58 must be 0..10.
                                                c.A3 = ram.ReadU32(c.SP + 40u);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = ram.ReadU8(c.V0 + 109u);
                                                if (c.V0 != 0u)
                                                {
                                                    // A blocked entity falls through to the shared step
                                                    // at the end of the loop. That step adds 4 to A2 and
                                                    // 16 to S4, keeping them in step.
                                                    c.V0 = c.V1 & 128u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 & 128u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A3 = 255u;
                                                        goto L3;
                                                    }

                                                    // The record read begins at x. S4 must point at the
                                                    // first word of this entity's record here, which
                                                    // holds because every earlier entity advanced S4 by
                                                    // exactly 16.
                                                    c.A3 = 255u;
                                                    c.V0 = ram.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4u;
                                                    c.V1 = ram.ReadU32(c.S4);
                                                    c.A3 = ram.ReadU32(c.SP + 32u);
                                                    c.V1 = c.A3 + c.V1;
                                                    // Overlap on x in one unsigned compare. With sum =
                                                    // (target width - 1) + attacker width, the boxes
                                                    // overlap when dx + sum lies in 0..2*sum. Example:
                                                    // target x 100, width 8, attacker width 4 gives sum
                                                    // 11 and limit 22. Attacker x 110 gives 21, a hit; x
                                                    // 112 gives 23, a miss; x 88 gives -1, which wraps
                                                    // and misses.
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // The round trip through SP+24 cuts the sum to 16
                                                    // bits, so a negative value becomes large and fails
                                                    // the compare.
                                                    ram.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = ram.ReadU16(c.SP + 24u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S4 = c.S4 + 4u;
                                                    }
                                                    else
                                                    {
                                                        c.S4 = c.S4 + 4u;
                                                        c.V0 = ram.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = ram.ReadU32(c.S4);
                                                        c.A3 = ram.ReadU16(c.SP + 16u);
                                                        // Same test on y, using the target height minus one
                                                        // and the y saved at SP+16.
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        ram.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = ram.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S4 = c.S4 + 4u;
                                                        }
                                                        else
                                                        {
                                                            // Hit. S4 now points at the next record. The spark
                                                            // code later steps back 16 bytes from it to reach
                                                            // this attacker's x.
                                                            c.S4 = c.S4 + 4u;
                                                            // A0 gets the entity's +106. Its low 7 bits become
                                                            // the kind written into the target's +68 at L8 on
                                                            // every box hit, whichever branch follows.
                                                            c.A0 = ram.ReadU16(c.S1 + 34u);
                                                            c.V0 = ram.ReadU32(c.S1 - 20u);
                                                            c.V1 = ram.ReadU32(c.S7 - 10u);
                                                            // When both the attacker and the target have
                                                            // 0x100000 in +52, the hit is still recorded with
                                                            // result 255 and the kind. The attacker gets no back
                                                            // pointer and no +72 byte.
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576u;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.S0 = c.A0 & 127u;
                                                            }
                                                            else
                                                            {
                                                                c.S0 = c.A0 & 127u;
                                                                // Otherwise the attacker's +184 gets the target
                                                                // pointer. Its +72 byte becomes 1, or 3 when the
                                                                // mask has bit 8.
                                                                c.A3 = ram.ReadU32(c.SP + 40u);
                                                                c.V0 = c.S5 & 8u;
                                                                if (c.V0 == 0u)
                                                                {
                                                                    ram.WriteU32(c.S1 + 112u, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    ram.WriteU32(c.S1 + 112u, c.A3);
                                                                    c.A3 = 3u;
                                                                    ram.WriteU8(c.S1, (byte)c.A3);
                                                                    goto L6;
                                                                }

                                                                c.V0 = 1u;
                                                                ram.WriteU8(c.S1, (byte)c.V0);
                                                                L6:
                                                                c.V0 = c.S0 & 65535u;
                                                                c.A3 = 3u;
                                                                // Kind 3 against target +52 bit 0x8000, or kind 4
                                                                // against bit 0x4000, calls the routine whose
                                                                // address is stored at 2147745792-14372 with 1553.
                                                                // The attacker's +72 is then overwritten with 2.
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                    c.V0 = ram.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & 32768u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = 4u;
                                                                        goto L7;
                                                                    }

                                                                    c.V0 = 4u;
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = ram.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149111648u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    // The 2 is written only after the call returns. It
                                                                    // replaces the 1 or 3 stored just above, as well as
                                                                    // anything the call may have written to that byte.
                                                                    c.V0 = 2u;
                                                                    ram.WriteU8(c.S1, (byte)c.V0);
                                                                    // V1 is reloaded after the call so that the kind-4
                                                                    // test at L7 compares the kind, not a value the call
                                                                    // left behind. A kind of 3 never equals 4, so a
                                                                    // kind-3 hit makes no second call.
                                                                    c.V1 = c.S0 & 65535u;
                                                                }

                                                                c.V0 = 4u;
                                                                L7:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255u;
                                                                    goto L8;
                                                                }

                                                                c.A3 = 255u;
                                                                c.V0 = ram.ReadU32(c.S7 - 10u);
                                                                c.V0 = c.V0 & 16384u;
                                                                if (c.V0 == 0u)
                                                                {
                                                                    goto L8;
                                                                }

                                                                c.V0 = 2147745792u;
                                                                c.V0 = ram.ReadU32(c.V0 - 14372u);
                                                                c.A0 = 1553u;
                                                                c.RA = 2149111712u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2u;
                                                                ram.WriteU8(c.S1, (byte)c.V0);
                                                            }

                                                            // Kinds other than 3 and 4, kind 4 without target
                                                            // bit 0x4000, and the 0x100000 branch all reach L8
                                                            // with A3 = 255.
                                                            c.A3 = 255u;
                                                            // The first overlapping attacker in index order
                                                            // wins. The scan ends here, so at most one attacker
                                                            // applies per target per call.
                                                            L8:
                                                            ram.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                            ram.WriteU8(c.SP + 48u, (byte)c.A3);
                                                            goto L10;
                                                        }

                                                        c.A2 = c.A2 + 4u;
                                                        goto L9;
                                                    }

                                                    c.A2 = c.A2 + 4u;
                                                    c.S4 = c.S4 + 8u;
                                                    goto L9;
                                                }
                                            }

                                            // Every path through one attacker moves S4 by 16 bytes
                                            // in total: 16 here, 4+8 on an x miss, 4+4+4+4 on a y
                                            // miss or a hit. S4 must stay aligned with A2 and FP.
                                            c.A2 = c.A2 + 4u;
                                            c.S4 = c.S4 + 16u;
                                            L9:
                                            c.FP = c.FP + 188u;
                                            c.V0 = 2147942400u;
                                            c.V0 = c.V0 + 22296u;
                                            // This is the same bound as in the first pass, so
                                            // entity 47 at base+22108 is the last one tested. When
                                            // nothing matched, the break leaves with SP+48 still
                                            // 0.
                                            c.V0 = c.FP < c.V0 ? 1u : 0u;
                                            if (c.V0 == 0u)
                                            {
                                                break;
                                            }

                                            c.S1 = c.S1 + 188u;
                                        }

                                        c.S1 = c.S1 + 188u;
                                    }
                                }

                                // Every target that passed both range tests arrives here. It may
                                // come after a box hit, after a bit-128 hit, after a full scan
                                // with no hit, or with no scan at all because S2 is 0. Entity 0 is
                                // tested only when mask bit 0 is set and SP+48 is still 0.
                                L10:
                                c.V0 = c.S5 & 1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = ram.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        c.A2 = 528482304u;
                                        // A hit from the scan takes priority over entity 0, which
                                        // is not tested at all in that case.
                                        goto L12;
                                    }

                                    c.A2 = 528482304u;
                                    c.FP = 2147942400u;
                                    // FP is pointed at entity 0 so that, on an entity-0 hit, all
                                    // code after L12 reads entity 0's kind and its +60, +64, +66,
                                    // +58, +88 and +73. These are the same fields that code reads
                                    // from a scanned entity.
                                    c.FP = c.FP + 13272u;
                                    c.V0 = 2147942400u;
                                    // base+13330 is entity 0's +58. Entity 0 is therefore blocked
                                    // by the target's timer byte for that index, exactly like a
                                    // scanned entity.
                                    c.V0 = ram.ReadU16(c.V0 + 13330u);
                                    c.A3 = ram.ReadU32(c.SP + 40u);
                                    c.S4 = 528482304u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = ram.ReadU8(c.V0 + 109u);
                                    if (c.V0 != 0u)
                                    {
                                        c.S4 = c.S4 | 192u;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 192u;
                                        c.V0 = ram.ReadU32(c.A2);
                                        // Entity 0's stored flag word must have bit 0 set. A zero
                                        // word, written when entity 0 was off screen or had zero
                                        // size, fails this test.
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u)
                                        {
                                            // Entity 0 uses the first record: x at base+192, width
                                            // at +196, y at +200 and height at +204. The tests
                                            // match the scan's, but the addresses are fixed rather
                                            // than stepped through S4.
                                            c.V0 = ram.ReadU16(c.S4);
                                            c.S4 = 528482304u;
                                            c.V1 = 528482304u;
                                            c.V1 = ram.ReadU32(c.V1 + 196u);
                                            c.A3 = ram.ReadU32(c.SP + 32u);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            ram.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V0 = ram.ReadU16(c.SP + 24u);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                            if (c.V0 != 0u)
                                            {
                                                c.S4 = c.S4 | 200u;
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 | 200u;
                                                c.V0 = ram.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = ram.ReadU32(c.V1 + 204u);
                                                c.A3 = ram.ReadU16(c.SP + 16u);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                ram.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = ram.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.S4 = c.S4 | 208u;
                                                }
                                                else
                                                {
                                                    // S4 ends at base+208, one record past entity 0's.
                                                    // The midpoint code's step back of 16 therefore
                                                    // finds entity 0's x, just as it finds a scanned
                                                    // entity's x.
                                                    c.S4 = c.S4 | 208u;
                                                    // Entity 0 takes the target's values only when the
                                                    // target's +64 is nonzero and larger (signed) than
                                                    // entity 0's +62. It then gets the target pointer in
                                                    // +184, 1 or 3 in +72, and the target's +66 and +64
                                                    // in its +68 and +62. Otherwise entity 0 is
                                                    // unchanged, but the hit still counts.
                                                    c.V1 = (uint)(short)ram.ReadU16(c.S7 + 2u);
                                                    if (c.V1 != 0u)
                                                    {
                                                        c.V0 = 2147942400u;
                                                        // base+13334 is entity 0's +62. Example: an entity-0
                                                        // +62 of 3 with a target +64 of 5 copies the
                                                        // target's values. Equal values, or a larger +62,
                                                        // leave entity 0 as it was.
                                                        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13334u);
                                                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = c.S5 & 8u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 8u;
                                                            c.A3 = ram.ReadU32(c.SP + 40u);
                                                            c.At = 2147942400u;
                                                            ram.WriteU32(c.At + 13456u, c.A3);
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.A3 = 3u;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3u;
                                                                c.At = 2147942400u;
                                                                ram.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                goto L11;
                                                            }

                                                            c.V0 = 1u;
                                                            c.At = 2147942400u;
                                                            ram.WriteU8(c.At + 13344u, (byte)c.V0);
                                                            L11:
                                                            c.V0 = ram.ReadU16(c.S7 + 4u);
                                                            ram.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                            c.V0 = ram.ReadU16(c.S7 + 2u);
                                                            ram.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                        }
                                                    }

                                                    c.A3 = 255u;
                                                    ram.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    // A hit by entity 0 sets the target's +72 byte to
                                                    // exactly 128, dropping any bits it had.
                                                    c.V1 = ram.ReadU16(c.FP + 106u);
                                                    c.V0 = 128u;
                                                    ram.WriteU8(c.S7 + 10u, (byte)c.V0);
                                                    c.V1 = c.V1 & 127u;
                                                    // +68 gets entity 0's kind, as a scanned hit would.
                                                    // With a nonzero +92, L12 then forwards this +68
                                                    // together with the new +72 of 128.
                                                    ram.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }

                                // This point is reached after the entity-0 test, or straight from
                                // L10 when mask bit 0 is clear. A 0 here means no entity
                                // overlapped the target in this call.
                                c.V0 = ram.ReadU8(c.SP + 48u);
                                if (c.V0 == 0u)
                                {
                                    goto L28;
                                }

                                // From here, S3 is the entity that takes the effects. It is the
                                // target itself, or the entity in the target's +92 when that word
                                // is nonzero. Hit position, timers checked and range data still
                                // come from the target.
                                L12:
                                c.A0 = ram.ReadU32(c.S7 + 30u);
                                if (c.A0 == 0u)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = ram.ReadU16(c.S7 + 6u);
                                    // The linked entity gets copies of the target's +68 and +72.
                                    // The kind and the +72 bits set by the hit therefore reach the
                                    // entity that takes the effects.
                                    ram.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                    c.V0 = ram.ReadU8(c.S7 + 10u);
                                    ram.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    goto L13;
                                }

                                c.S3 = ram.ReadU32(c.SP + 40u);
                                // An S3 with +52 bit 256 takes no effects at all. The target's +68
                                // and +72 were already written, and copied through +92 when it was
                                // set.
                                L13:
                                c.V0 = ram.ReadU32(c.S3 + 52u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = ram.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        // SP+24 keeps the attacker kind (+106 low 7 bits) until
                                        // the drop code reads it. Nothing in between writes SP+24.
                                        c.V0 = ram.ReadU16(c.FP + 106u);
                                        c.V0 = c.V0 & 127u;
                                        ram.WriteU16(c.SP + 24u, (ushort)c.V0);
                                        // The kind is read back as 16 bits, so V1 holds 0..127,
                                        // and SP+24 keeps the same value for the drop code.
                                        c.V1 = ram.ReadU16(c.SP + 24u);
                                        // Kind 2, or kind 6 when mask bit 32 is set, spawns effect
                                        // 7 from the target into one of the 32 slots (6016 / 188)
                                        // starting at 2148007936-22184. With no free slot there is
                                        // no effect and no error.
                                        c.V0 = 2u;
                                        // Kind 6 tests mask bit 32 in S5, which still holds the
                                        // target's +60 at this point. S5 is reused right after
                                        // L14.
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6u;
                                        }
                                        else
                                        {
                                            c.V0 = 6u;
                                            if (c.V1 != c.V0)
                                            {
                                                c.V0 = c.S5 & 32u;
                                                goto L14;
                                            }

                                            c.V0 = c.S5 & 32u;
                                            if (c.V0 == 0u)
                                            {
                                                goto L14;
                                            }
                                        }

                                        // A0 and A1 give the start and end of the slot range
                                        // passed to AllocEntity_mar. Its V0 result is used as the
                                        // new entity, with 0 meaning no slot.
                                        c.A0 = 2148007936u;
                                        c.A0 = c.A0 - 22184u;
                                        c.A1 = c.A0 + 6016u;
                                        c.RA = 2149112300u;
                                        AllocEntity_mar(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u)
                                        {
                                            c.A0 = 7u;
                                        }
                                        else
                                        {
                                            c.A0 = 7u;
                                            // A1 is the target from SP+40, not S3. The effect is
                                            // created from the hit target even when the other
                                            // effects go to a +92 entity.
                                            c.A1 = ram.ReadU32(c.SP + 40u);
                                            c.A2 = c.S1;
                                            c.RA = 2149112324u;
                                            CreateEntityFromEntity_mar(c, m);
                                        }

                                        // S5 is reused here for a 16-bit value from the table at
                                        // 2149056512+1936, indexed by S3's +58. From this point
                                        // on, the target mask has to be read again from +60, as
                                        // the code below does.
                                        L14:
                                        c.V0 = ram.ReadU16(c.S3 + 58u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.S5 = ram.ReadU16(c.At + 1936u);
                                        if (c.S5 == 0u)
                                        {
                                            c.V0 = 65535u;
                                        }
                                        else
                                        {
                                            c.V0 = 65535u;
                                            // Adding 65535 and keeping 16 bits gives value - 1.
                                            // Its low three bits pick the bit, and the rest picks
                                            // the byte. Example: value 10 gives index 9, which
                                            // sets bit 1 (value 2) in the byte at offset 1. A
                                            // value of 0 sets nothing.
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7u;
                                            c.A0 = 1u;
                                            c.V0 = c.V0 & 65535u;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            c.V1 = ram.ReadU8(c.At - 16516u);
                                            c.A0 = c.A0 << ((int)c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            // The byte is read, ORed and written back, so bits set
                                            // by earlier hits stay. Nothing in this routine clears
                                            // them.
                                            ram.WriteU8(c.At - 16516u, (byte)c.V1);
                                        }

                                        // With bit 2 of the byte at 2148073472+31091 set, the type
                                        // text is shown once per entity. A pending handle in
                                        // +29712 goes first to the routine at 2147745792-14412 and
                                        // is cleared. Bit 0x1000000 of S3's +52 then marks the
                                        // text as shown.
                                        c.V0 = 2148073472u;
                                        c.V0 = ram.ReadU8(c.V0 + 31091u);
                                        c.V0 = c.V0 & 2u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = 16777216u;
                                        }
                                        else
                                        {
                                            c.S1 = 16777216u;
                                            c.V0 = ram.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0u)
                                            {
                                                c.S0 = 2148073472u;
                                                c.S0 = c.S0 + 29712u;
                                                c.V0 = ram.ReadU32(c.S0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148073472u;
                                                    // The word next to the pending one, at +29716, goes
                                                    // to the call in A0. The pending word is cleared
                                                    // only after the call returns.
                                                    c.A0 = ram.ReadU32(c.A0 + 29716u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ram.ReadU32(c.V0 - 14412u);
                                                    c.RA = 2149112508u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    ram.WriteU32(c.S0, 0u);
                                                }

                                                c.V1 = ram.ReadU16(c.S3 + 58u);
                                                // Type record = table + index * 40 (index*5, then
                                                // *8). Example: index 3 gives offset 120.
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792u;
                                                // The record table base is the word at
                                                // 2147745792-14328, read fresh each time. The same
                                                // base and the same +58 * 40 step also serve the
                                                // heal limit and the defeat path.
                                                c.V1 = ram.ReadU32(c.V1 - 14328u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                // Only the record's first word is passed, with A1 =
                                                // 0.
                                                c.A0 = ram.ReadU32(c.V0);
                                                c.A1 = 0u;
                                                c.RA = 2149112556u;
                                                BottomCornerText_mar(c, m);
                                                c.V0 = ram.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 | c.S1;
                                                ram.WriteU32(c.S3 + 52u, c.V0);
                                            }
                                        }

                                        // From here SP+48 holds the effect kind that ends up in
                                        // +73, and it starts at zero. Mask bit 8 together with
                                        // attacker +60 bit 4 skips the amount and goes straight to
                                        // the defeat path.
                                        c.V0 = ram.ReadU16(c.S7 - 2u);
                                        // Mask bit 8 is the same bit that chose 3 for +72.
                                        // Together with the hitting entity's +60 bit 4, it jumps
                                        // straight to L22. No amount, spark, number entity or
                                        // timer update is applied before the defeat path.
                                        c.V0 = c.V0 & 8u;
                                        if (c.V0 == 0u)
                                        {
                                            // SP+48 is reset on both branches, so the hit result
                                            // is gone from here on. The member walks later copy
                                            // this byte, which now holds the effect kind, into
                                            // each member's +73.
                                            ram.WriteU8(c.SP + 48u, (byte)0u);
                                        }
                                        else
                                        {
                                            ram.WriteU8(c.SP + 48u, (byte)0u);
                                            c.V0 = ram.ReadU16(c.FP + 60u);
                                            c.V0 = c.V0 & 4u;
                                            if (c.V0 != 0u)
                                            {
                                                goto L22;
                                            }
                                        }

                                        // The amount is applied only when both S3's +62 and the
                                        // attacker's +64 are nonzero.
                                        c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62u);
                                        // When S3's +62 is already 0, control skips the whole
                                        // amount block and goes to L22, the defeat path, with
                                        // effect kind 0 and no spark.
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = (uint)(short)ram.ReadU16(c.FP + 64u);
                                            if (c.V0 == 0u)
                                            {
                                                // With +62 nonzero but the hitting entity's +64
                                                // zero, S5 = 0 leads through the effect-kind choice
                                                // to L26, the path with no amount.
                                                c.S5 = 0u;
                                            }
                                            else
                                            {
                                                c.S5 = 0u;
                                                c.V0 = ram.ReadU16(c.FP + 60u);
                                                c.V0 = c.V0 & 128u;
                                                // The spark goes to the midpoint of the two boxes,
                                                // except for attackers flagged 128, which have no
                                                // box. The sum is sign-extended, gets one added when
                                                // negative, then is halved, so it rounds toward
                                                // zero. Example: 100 and 110 give 105; -3 and 0 give
                                                // -1.
                                                if (c.V0 == 0u)
                                                {
                                                    c.S4 = c.S4 - 16u;
                                                    c.V0 = ram.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 8u;
                                                    c.A3 = ram.ReadU16(c.SP + 16u);
                                                    c.V0 = c.S6 + c.V0;
                                                    // Shifting left by 16 and back sign-extends the
                                                    // 16-bit sum, and the shift right by 31 gives 1 only
                                                    // for a negative sum. Example: -3 gets 1 added to
                                                    // make -2, and the shift gives -1 in the low 16
                                                    // bits.
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = ram.ReadU16(c.S4);
                                                    // Only the low 16 bits of the midpoint are used
                                                    // later. The stores are 16-bit and the effect-13
                                                    // compare sign-extends from bit 15, so the upper
                                                    // bits left by the unsigned shift do not matter.
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    // The midpoint y replaces the target y at SP+16. The
                                                    // spark, the number entity and effect 13 all use the
                                                    // midpoint from here on.
                                                    ram.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                }

                                                // List head = 2148007936+28652 + 52 * the word at
                                                // 2148073472+29688 (3n, *4, +n, *4). Nodes are
                                                // linked through their first word and the list ends
                                                // at null.
                                                c.V0 = 2148073472u;
                                                c.V0 = ram.ReadU32(c.V0 + 29688u);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 2148007936u;
                                                c.V0 = c.V0 + 28652u;
                                                // Example: a word of 2 gives 2 * 52 = 104, so the
                                                // head is at 2148007936+28756.
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0u)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        // Only the first node whose +50 is 8 is taken. It is
                                                        // set to 2 so the animation loop at the end will
                                                        // pick it up. With no such node there is no spark.
                                                        c.V1 = ram.ReadU16(c.S0 + 50u);
                                                        c.V0 = 8u;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 409u;
                                                            // A taken node gets +14 = 409 before its coordinates
                                                            // are written. V0 holds 409 on both branches, but
                                                            // only this branch stores it.
                                                            ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                            c.RA = 2149112812u;
                                                            Random_mar(c, m);
                                                            // A random 0..7 is offset by -13 for x and -10 for
                                                            // y, and the corner words get value-3 and value+29.
                                                            // Example: x 100 with random 5 gives 92, so the
                                                            // corners are 89 and 121.
                                                            c.V0 = c.V0 & 7u;
                                                            c.V0 = c.V0 - 13u;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            // The two x values are 32 apart, and each goes to
                                                            // two positions: value - 3 to +8 and +32, and value
                                                            // + 29 to +20 and +44.
                                                            ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                            ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                            c.RA = 2149112852u;
                                                            Random_mar(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.A3 = ram.ReadU16(c.SP + 16u);
                                                            c.V0 = c.V0 - 10u;
                                                            // The node's frame byte +19 restarts at 0.
                                                            ram.WriteU8(c.S0 + 19u, (byte)0u);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            // y follows the same pattern at +10/+22 and +34/+46.
                                                            // Example: y 60 with random 2 gives 52, so the two
                                                            // values are 49 and 81.
                                                            ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                            ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                            ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                            // The node's +38 becomes one more than the larger of
                                                            // the attacker's and the target's +36.
                                                            c.V1 = ram.ReadU16(c.FP + 36u);
                                                            // The target's +36 is read through S7-26. On a tie
                                                            // the target's value is used, which gives the same
                                                            // +38 either way.
                                                            c.V0 = ram.ReadU16(c.S7 - 26u);
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.V0 = ram.ReadU16(c.FP + 36u);
                                                                c.V0 = c.V0 + 1u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = ram.ReadU16(c.S7 - 26u);
                                                                c.V0 = c.V0 + 1u;
                                                            }

                                                            ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                            c.V0 = 2u;
                                                            ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                            // The walk stops after one node, so each hit starts
                                                            // at most one spark.
                                                            break;
                                                        }

                                                        // Busy nodes (not 8) are passed over. A node whose
                                                        // animation ends this call is marked 8 only by the
                                                        // walk after the target loop, so it can be taken
                                                        // again no earlier than the next call.
                                                        c.S0 = ram.ReadU32(c.S0);
                                                    }
                                                    while (c.S0 != 0u);
                                                }

                                                c.V0 = (uint)(short)ram.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 32767u;
                                                }
                                                else
                                                {
                                                    // When S3's +62 is 32767, no amount is computed. The
                                                    // hit still goes through the effect-kind choice
                                                    // below.
                                                    c.A3 = 32767u;
                                                    c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62u);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0u;
                                                        // Jumping to L15 skips the amount call and the
                                                        // number entity. With S5 = 0, the flow then reaches
                                                        // L26.
                                                        goto L15;
                                                    }

                                                    c.S5 = 0u;
                                                    // The amount comes from the routine at
                                                    // 2147745792-14296, called with the target and the
                                                    // attacker. An attacker +60 of exactly 4 zeroes it
                                                    // only after the call.
                                                    c.A0 = ram.ReadU32(c.SP + 40u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ram.ReadU32(c.V0 - 14296u);
                                                    // A0 is the target and A1 is the hitting entity. S3
                                                    // is not passed, even when it differs from the
                                                    // target.
                                                    c.A1 = c.FP;
                                                    c.RA = 2149113032u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    // S5 keeps the full result. Later tests use S5 &
                                                    // 0xFFFF, bit 0x8000 and the low 14 bits (S5 &
                                                    // 16383).
                                                    c.S5 = c.V0;
                                                    c.V1 = ram.ReadU16(c.FP + 60u);
                                                    c.V0 = 4u;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0u;
                                                    }

                                                    // A nonzero amount spawns an entity from the 32-slot
                                                    // range at 2148007936-10152 when two conditions
                                                    // hold: bit 2 of the byte at +31087 is set and S3's
                                                    // +52 bit 0x4000000 is clear. The new entity is
                                                    // cleared by DestroyEntity_mar first. It then gets
                                                    // +38 = 4, the address 2149122048-6980 in +40, the
                                                    // hit point in +2/+6 and the amount in +48.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = ram.ReadU8(c.V0 + 31087u);
                                                    c.V0 = c.V0 & 2u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = 67108864u;
                                                        goto L15;
                                                    }

                                                    c.V1 = 67108864u;
                                                    c.V0 = ram.ReadU32(c.S3 + 52u);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.S5 & 65535u;
                                                        goto L15;
                                                    }

                                                    c.V0 = c.S5 & 65535u;
                                                    // A zero amount skips the allocation. V1 then
                                                    // already holds S5 & 0xFFFF for L16.
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto L16;
                                                    }

                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 10152u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149113124u;
                                                    AllocEntity_mar(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto L16;
                                                    }

                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149113144u;
                                                    // DestroyEntity_mar receives the new slot in A0
                                                    // before any field of it is written here.
                                                    DestroyEntity_mar(c, m);
                                                    c.V0 = 4u;
                                                    ram.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                    c.V0 = 2149122048u;
                                                    c.V0 = c.V0 - 6980u;
                                                    ram.WriteU32(c.S1 + 40u, c.V0);
                                                    ram.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                    c.A3 = ram.ReadU16(c.SP + 16u);
                                                    // +48 receives the raw 16 bits of S5, flag bits
                                                    // included, not the 14-bit amount.
                                                    ram.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                    ram.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                    goto L15;
                                                }

                                                c.S5 = 0u;
                                            }

                                            // Every amount outcome meets here with V1 = S5 &
                                            // 0xFFFF. A value of exactly 49152 takes its own
                                            // branch.
                                            L15:
                                            c.V1 = c.S5 & 65535u;
                                            L16:
                                            c.V0 = 49152u;
                                            if (c.V1 == c.V0)
                                            {
                                                // A value of exactly 49152 sets bit 32 in S3's +72
                                                // and becomes 0. It then takes the L26 path with
                                                // effect kind 0.
                                                c.V0 = c.S5 & 32768u;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 32768u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 9u;
                                                }
                                                else
                                                {
                                                    c.A3 = 9u;
                                                    // Any other value with bit 0x8000 stores effect kind
                                                    // 9, skips the mask table and later takes the heal
                                                    // branch.
                                                    ram.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    goto L18;
                                                }

                                                // The first of the ten 16-bit masks at
                                                // 2149056512+2756 that shares a bit with the
                                                // attacker's +66 selects the byte at +2776 with the
                                                // same index. A +66 without bits 6..15 (0xFFC0), or
                                                // one that matches no mask, leaves the kind 0.
                                                c.S2 = ram.ReadU16(c.FP + 66u);
                                                c.V0 = c.S2 & 65472u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = 0u;
                                                    goto L18;
                                                }

                                                c.S0 = 0u;
                                                c.A0 = 2149056512u;
                                                c.A0 = c.A0 + 2756u;
                                                c.V1 = c.S0 & 65535u;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    // Example: take a +66 of 0x0100, where masks 0..2
                                                    // share no bit with it and mask 3 holds 0x0100. That
                                                    // gives index 3, so the kind is the byte at +2779.
                                                    c.V0 = ram.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0u)
                                                    {
                                                        // S0 is stepped before the jump, but L17 indexes
                                                        // with V1, which still holds the index from before
                                                        // the step.
                                                        c.S0 = c.S0 + 1u;
                                                        goto L17;
                                                    }

                                                    c.S0 = c.S0 + 1u;
                                                    c.V0 = c.S0 & 65535u;
                                                    c.V0 = c.V0 < 10u ? 1u : 0u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        break;
                                                    }

                                                    c.V1 = c.S0 & 65535u;
                                                }

                                                // After ten masks with no match, the kind stays 0
                                                // and control goes to L19 with V0 = S5 & 0xFFFF.
                                                c.V1 = c.S0 & 65535u;
                                                c.V0 = c.S5 & 65535u;
                                                goto L19;
                                                L17:
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.V1 = ram.ReadU8(c.At + 2776u);
                                                ram.WriteU8(c.SP + 48u, (byte)c.V1);
                                                goto L18;
                                            }

                                            c.V0 = ram.ReadU8(c.S3 + 72u);
                                            c.S5 = 0u;
                                            c.V0 = c.V0 | 32u;
                                            ram.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            // SP+48 now holds the effect kind: 0, 9, or a byte
                                            // from +2776.
                                            L18:
                                            c.V0 = c.S5 & 65535u;
                                            L19:
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 32768u;
                                                goto L26;
                                            }

                                            c.V0 = c.S5 & 32768u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 16383u;
                                            }
                                            else
                                            {
                                                // Heal branch: any value with bit 0x8000, other than
                                                // exactly 49152, adds its low 14 bits to S3's +62
                                                // instead of subtracting them.
                                                c.V0 = c.S5 & 16383u;
                                                // The addition is clamped with a signed compare to
                                                // the type record's +4 value. Example: +62 = 90,
                                                // amount 30, limit 100 gives 100.
                                                c.V1 = ram.ReadU16(c.S3 + 62u);
                                                c.A0 = ram.ReadU16(c.S3 + 58u);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                ram.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                c.A0 = 2147745792u;
                                                c.A0 = ram.ReadU32(c.A0 - 14328u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = ram.ReadU16(c.V0 + 4u);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                // Example: +62 = 60, amount 20 and limit 100 give
                                                // 80, which is stored and kept.
                                                c.V1 = (int)c.S2 < (int)c.V1 ? 1u : 0u;
                                                if (c.V1 == 0u)
                                                {
                                                    goto L21;
                                                }

                                                ram.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                // A heal goes straight to L21. It skips the +52
                                                // bit-16 call, the +72 level bits and effect 13.
                                                goto L21;
                                            }

                                            // When S3's +52 has bit 16, the 14372 routine runs. It
                                            // gets 1797 if the word at 2147745792-13920 is
                                            // nonzero, else 1582 if the attacker's +106 has bit
                                            // 128, else 1656.
                                            c.V0 = ram.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0u)
                                            {
                                                // Bits 14 and 15 are not part of the amount: 0x4005
                                                // gives an amount of 5.
                                                c.S5 = c.S5 & 16383u;
                                            }
                                            else
                                            {
                                                c.S5 = c.S5 & 16383u;
                                                c.V0 = 2147745792u;
                                                c.V0 = ram.ReadU32(c.V0 - 13920u);
                                                // The argument depends first on the global word,
                                                // then on bit 128 of the hitting entity's +106.
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 1797u;
                                                }
                                                else
                                                {
                                                    c.A0 = 1797u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ram.ReadU32(c.V0 - 14372u);
                                                    goto L20;
                                                }

                                                c.V0 = ram.ReadU16(c.FP + 106u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 1582u;
                                                }
                                                else
                                                {
                                                    c.A0 = 1582u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ram.ReadU32(c.V0 - 14372u);
                                                    goto L20;
                                                }

                                                c.V0 = 2147745792u;
                                                c.V0 = ram.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1656u;
                                                L20:
                                                c.RA = 2149113544u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }

                                            // A +62 of 32766 takes no subtraction and no +72 bits.
                                            // Otherwise +72 gets 3 when +62 is below twice the
                                            // amount, 2 when below four times, else 1, and then
                                            // the amount is subtracted. Example with +62 = 50:
                                            // amount 30 gives 3, 20 gives 2, 10 gives 1. The
                                            // amount is at most 0x3FFF, so four times it stays
                                            // positive.
                                            c.V1 = (uint)(short)ram.ReadU16(c.S3 + 62u);
                                            c.V0 = 32766u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 65535u;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5 & 65535u;
                                                c.V0 = c.A0 << 1;
                                                // The compares are signed, and earlier code only
                                                // checks +62 for zero. A negative +62 is therefore
                                                // below any positive doubled amount and takes level
                                                // 3.
                                                c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = ram.ReadU8(c.S3 + 72u);
                                                    c.V0 = c.V0 | 3u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = ram.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 2u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = ram.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 1u;
                                                    }
                                                }

                                                // The level is ORed into +72. Bits set earlier in
                                                // the call, such as 128 from entity 0 or a forwarded
                                                // copy, remain.
                                                ram.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                c.V0 = ram.ReadU16(c.S3 + 62u);
                                                // Example: +62 = 25 with an amount of 30 gives 3 in
                                                // +72 and a +62 of -5. L21 then sends S3 to the
                                                // defeat path.
                                                c.V0 = c.V0 - c.S5;
                                                ram.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                            }

                                            // Attacker +66 bit 64 against S3 +60 bit 16 spawns
                                            // effect 13 at the hit point with +36 = 192. Its +48
                                            // is 1 only when the target's +2 is left of (signed
                                            // less than) the hit x.
                                            c.V0 = ram.ReadU16(c.FP + 66u);
                                            c.V0 = c.V0 & 64u;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = ram.ReadU16(c.S3 + 60u);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149113704u;
                                                    AllocEntity_mar(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.A0 = 13u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13u;
                                                        c.A1 = ram.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149113728u;
                                                        CreateEntityFromEntity_mar(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)ram.ReadU16(c.S7 - 60u);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                        if (c.V1 == 0u)
                                                        {
                                                            c.V0 = 1u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1u;
                                                            // +48 is written only when the condition holds.
                                                            // Otherwise it keeps whatever value
                                                            // CreateEntityFromEntity_mar left there.
                                                            ram.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                        }

                                                        ram.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = ram.ReadU16(c.SP + 16u);
                                                        c.V0 = 192u;
                                                        ram.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        ram.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                    }
                                                }
                                            }

                                            L21:
                                            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 62u);
                                            // A +62 at or below zero takes the defeat path. A
                                            // positive +62 only sets timers along the ring.
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                // A1 is the hitting entity's +58, the same index the
                                                // scan uses for its timer test. Each member's byte
                                                // for that index then blocks the same entity on
                                                // later calls while it is nonzero.
                                                c.A1 = ram.ReadU16(c.FP + 58u);
                                                c.A2 = 4194304u;
                                                c.V1 = c.S1 + c.A1;
                                                // S3 and the entities linked through +96 form a
                                                // ring, and each member's timer for the attacker's
                                                // +58 index gets the attacker's +73. Members at
                                                // higher addresses than S3 get one more, matching
                                                // the countdown the target loop gives them later in
                                                // this call. The chain must end in null or lead back
                                                // to S3, or the walk does not stop.
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = ram.ReadU8(c.FP + 73u);
                                                    c.V0 = c.S3 < c.S1 ? 1u : 0u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        ram.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        ram.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        c.V0 = c.A0 + 1u;
                                                        // The byte is written twice, and the second write
                                                        // (+73 + 1) is the one that stays. Example: +73 = 20
                                                        // gives 21 for members above S3 and 20 for S3 and
                                                        // members below it.
                                                        ram.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                    }

                                                    // Unless the target's +52 has bit 0x400000, each
                                                    // member copies the attacker's +88.
                                                    c.V0 = ram.ReadU32(c.S7 - 10u);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = ram.ReadU16(c.FP + 88u);
                                                        ram.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                    }

                                                    // A zero +106 is reloaded from +22 only while none
                                                    // of the low four +52 bits are set. Those four bits
                                                    // are then set on every member.
                                                    c.V0 = ram.ReadU16(c.S1 + 106u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = ram.ReadU32(c.S1 + 52u);
                                                        c.V0 = c.V0 & 15u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = ram.ReadU16(c.S1 + 22u);
                                                            ram.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                        }
                                                    }

                                                    c.V0 = ram.ReadU32(c.S1 + 52u);
                                                    c.A3 = ram.ReadU8(c.SP + 48u);
                                                    c.V0 = c.V0 | 15u;
                                                    // Each member's +73 gets SP+48, the effect kind
                                                    // chosen for this hit.
                                                    ram.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                    ram.WriteU32(c.S1 + 52u, c.V0);
                                                    c.S1 = ram.ReadU32(c.S1 + 96u);
                                                    if (c.S1 == 0u)
                                                    {
                                                        goto L28;
                                                    }

                                                    if (c.S1 == c.S3)
                                                    {
                                                        break;
                                                    }

                                                    c.V1 = c.S1 + c.A1;
                                                }

                                                c.V1 = c.S1 + c.A1;
                                                // Both exits from the ring step S7 by 188, so it
                                                // stays 62 bytes into the target that L29 moves
                                                // SP+40 to.
                                                c.S7 = c.S7 + 188u;
                                                goto L29;
                                            }
                                        }

                                        // The defeat path is reached in three ways. S3's +62 was
                                        // already 0 before any amount. Or mask bit 8 met the
                                        // hitting entity's +60 bit 4. Or +62 ended at or below 0
                                        // after the amount. It starts by calling
                                        // PreventEntityFromRespawning_mar with S3.
                                        L22:
                                        c.A0 = c.S3;
                                        c.RA = 2149113968u;
                                        PreventEntityFromRespawning_mar(c, m);
                                        c.V0 = ram.ReadU16(c.S3 + 58u);
                                        c.A0 = 2147745792u;
                                        c.A0 = ram.ReadU32(c.A0 - 14328u);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        // S6 is reused as the type record pointer. The hit x it
                                        // held is not needed after this point.
                                        c.V1 = c.V1 << 3;
                                        c.V0 = ram.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V0 & 128u;
                                        // +72 bit 128 skips the record call and the counter. A hit
                                        // from entity 0 sets the target's +72 to 128, and later
                                        // steps only OR into it, so such a hit always skips them.
                                        if (c.V0 != 0u)
                                        {
                                            c.S6 = c.V1 + c.A0;
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = ram.ReadU16(c.S6 + 24u);
                                            c.A1 = ram.ReadU16(c.S6 + 22u);
                                            c.V0 = 2147745792u;
                                            c.V0 = ram.ReadU32(c.V0 - 14264u);
                                            c.RA = 2149114040u;
                                            // The record call receives the record's +24 in A0 and
                                            // +22 in A1. The counter step after it also needs +52
                                            // bit 4096.
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = ram.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 4096u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = 983040u;
                                            }
                                            else
                                            {
                                                // The counter at 2148073472+31732 stops at 999999
                                                // (983040 | 16958 = 999998 is the last value still
                                                // incremented).
                                                c.V0 = 983040u;
                                                c.A0 = 2148073472u;
                                                c.A0 = c.A0 + 31732u;
                                                c.V1 = ram.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958u;
                                                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 + 1u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 1u;
                                                    ram.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }

                                        // Bits 10..11 of +52 pick byte 1..3 from 2149056512+2736.
                                        // The routine at 2147745792-14216 turns it into a
                                        // threshold, and a drop happens when rand & 255 is below
                                        // it (signed). A threshold of 64 lets 64 of the 256 values
                                        // through.
                                        c.V0 = ram.ReadU16(c.S3 + 52u);
                                        // Bits 10 and 11 give 1..3 after the shift, and 0 skips
                                        // the roll, so the byte at +2736 itself is never read.
                                        // Example: 0x0800 gives index 2, the byte at +2738.
                                        c.S0 = c.V0 & 3072u;
                                        if (c.S0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 2149114120u;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V1;
                                            c.A0 = ram.ReadU8(c.At + 2736u);
                                            c.V1 = 2147745792u;
                                            c.V1 = ram.ReadU32(c.V1 - 14216u);
                                            // S0 takes rand & 255 from V0 before the call, because
                                            // the call replaces V0 with the threshold. Example: a
                                            // threshold of 64 with a rand byte of 63 drops; 64
                                            // does not.
                                            c.S0 = c.V0 & 255u;
                                            c.RA = 2149114156u;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
                                            if (c.S0 == 0u)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A0 = 2148007936u;
                                                c.A0 = c.A0 - 22184u;
                                                c.A1 = c.A0 + 6016u;
                                                c.RA = 2149114184u;
                                                AllocEntity_mar(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0u)
                                                {
                                                    c.S5 = 0u;
                                                }
                                                else
                                                {
                                                    // S5 = 0 is the default for the drop's +148. Only
                                                    // the bit-64 branch replaces it.
                                                    c.S5 = 0u;
                                                    c.V1 = ram.ReadU16(c.SP + 24u);
                                                    c.V0 = 5u;
                                                    // Kind 5 draws from the pairs (limit, value) at
                                                    // 2149056512+2852. rand & 4095 takes the first pair
                                                    // whose limit is not below it, so the last limit
                                                    // must be at least 4095.
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 2149056512u;
                                                        c.S0 = c.S0 + 2852u;
                                                        c.RA = 2149114228u;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 4095u;
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = ram.ReadU16(c.S0);
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.S0 = c.S0 + 2u;
                                                                // S0 ends on the value half of the chosen pair.
                                                                // Example: limits 1000 and 4095 with r = 2000 skip
                                                                // the first pair and take the second pair's value.
                                                                break;
                                                            }

                                                            c.S0 = c.S0 + 2u;
                                                            c.S0 = c.S0 + 2u;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        c.V0 = 2147745792u;
                                                        c.V0 = ram.ReadU32(c.V0 - 14212u);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149114280u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        // Otherwise the routine at 2147745792-14212 decides.
                                                        // Bit 64 of its result takes the record's +26 and
                                                        // passes the type's flag index as S5; 371 becomes
                                                        // 362 with S5 = 0 while the word at 2147745792-16928
                                                        // is zero. Bit 32 takes the record's +28. Any other
                                                        // result indexes the 16-bit table at
                                                        // 2149056512+2788.
                                                        c.V0 = c.V1 & 64u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            // A result with both 64 and 32 set takes this
                                                            // branch, because bit 64 is tested first.
                                                            c.S2 = ram.ReadU16(c.S6 + 26u);
                                                            c.V0 = 371u;
                                                            c.V1 = c.S2 & 65535u;
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 2147745792u;
                                                                c.V0 = ram.ReadU32(c.V0 - 16928u);
                                                                if (c.V0 == 0u)
                                                                {
                                                                    c.S2 = 362u;
                                                                    goto L24;
                                                                }
                                                            }

                                                            c.V0 = ram.ReadU16(c.S3 + 58u);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 2149056512u;
                                                            c.At = c.At + c.V0;
                                                            // S5 comes from the same per-type table as the bit
                                                            // set at L14, and it ends up in the drop's +148.
                                                            c.S5 = ram.ReadU16(c.At + 1936u);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto L25;
                                                        }

                                                        c.V0 = c.V1 & 32u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = c.S2 & 65535u;
                                                            goto L23;
                                                        }

                                                        c.V0 = c.S2 & 65535u;
                                                        c.S2 = ram.ReadU16(c.S6 + 28u);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto L25;
                                                    }

                                                    c.S2 = ram.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 65535u;
                                                    goto L25;
                                                    L23:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = ram.ReadU16(c.At + 2788u);
                                                    L24:
                                                    c.V0 = c.S2 & 65535u;
                                                    // Values of 128 and up pick creation argument 10 and
                                                    // lose 128; lower values pick 3. Example: 130 gives
                                                    // 10 with 2, and 40 gives 3 with 40.
                                                    L25:
                                                    c.V0 = c.V0 < 128u ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A0 = 3u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 3u;
                                                        c.S2 = c.S2 - 128u;
                                                        c.A0 = 10u;
                                                    }

                                                    c.A1 = ram.ReadU32(c.SP + 40u);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149114468u;
                                                    CreateEntityFromEntity_mar(c, m);
                                                    // +12 gets 4294705152 | 32768 = 4294737920, which is
                                                    // negative as a signed word.
                                                    c.V1 = 4294705152u;
                                                    c.V1 = c.V1 | 32768u;
                                                    c.V0 = c.S5 & 65535u;
                                                    // +148 gets S5 in 16 bits, which is 0 unless the
                                                    // bit-64 branch loaded the per-type value. +48 gets
                                                    // the chosen value after any 128 was removed.
                                                    ram.WriteU32(c.S1 + 148u, c.V0);
                                                    ram.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                    ram.WriteU32(c.S1 + 12u, c.V1);
                                                }

                                                c.S1 = c.S3;
                                            }
                                        }

                                        // For every ring member, +52 gains 0x10C100 and loses
                                        // 0x20000000 (mask 0xDFFFFFFF). A zero +106 is reloaded
                                        // from +22, the low four bits are set and +73 takes the
                                        // effect kind. The ring must end in null or return to S3,
                                        // as above.
                                        c.A1 = 1048576u;
                                        c.A1 = c.A1 | 49408u;
                                        c.A0 = 3758030848u;
                                        c.A0 = c.A0 | 65535u;
                                        // Unlike the walk after a positive +62, this one reloads a
                                        // zero +106 without checking the low four +52 bits.
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = ram.ReadU32(c.S1 + 52u);
                                            c.V1 = ram.ReadU16(c.S1 + 106u);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0u)
                                            {
                                                ram.WriteU32(c.S1 + 52u, c.V0);
                                            }
                                            else
                                            {
                                                ram.WriteU32(c.S1 + 52u, c.V0);
                                                c.V0 = ram.ReadU16(c.S1 + 22u);
                                                ram.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                            }

                                            c.V0 = ram.ReadU32(c.S1 + 52u);
                                            c.A3 = ram.ReadU8(c.SP + 48u);
                                            c.V0 = c.V0 | 15u;
                                            ram.WriteU8(c.S1 + 73u, (byte)c.A3);
                                            ram.WriteU32(c.S1 + 52u, c.V0);
                                            c.S1 = ram.ReadU32(c.S1 + 96u);
                                            if (c.S1 == 0u)
                                            {
                                                goto L28;
                                            }
                                        }
                                        while (c.S1 != c.S3);

                                        c.S7 = c.S7 + 188u;
                                        goto L29;

                                        // The no-amount path. It is reached with an amount of 0,
                                        // which covers a value of exactly 49152, a +62 of 32767, a
                                        // hitting-entity +60 of exactly 4, and a zero +64 on the
                                        // hitting entity.
                                        L26:
                                        c.V1 = ram.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V1 & 15u;
                                        // Bit 16 is added to +72 only when its bits 0..3 are
                                        // clear.
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = c.V1 | 16u;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 16u;
                                            ram.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        }

                                        c.V0 = ram.ReadU32(c.S3 + 52u);
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)ram.ReadU16(c.FP + 64u);
                                            // The 1553 call needs both +52 bit 16 on S3 and a
                                            // nonzero +64 on the hitting entity.
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = 2147745792u;
                                                c.V0 = ram.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1553u;
                                                c.RA = 2149114680u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }

                                        // A1 is the hitting entity's +58, and it stays fixed for
                                        // the whole walk.
                                        c.A1 = ram.ReadU16(c.FP + 58u);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            // When the target's +62 is 32767, members whose +62
                                            // differs keep their timer. The +1 rule for higher
                                            // addresses matches the damage path.
                                            c.V1 = (uint)(short)ram.ReadU16(c.S7);
                                            // S7 points at the target's +62, so the 32767 test
                                            // reads the hit target, not S3.
                                            c.A3 = 32767u;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 62u);
                                                if (c.V0 != c.V1)
                                                {
                                                    // Skipping to L27 still follows +96, so the walk
                                                    // continues past members that keep their timer.
                                                    goto L27;
                                                }
                                            }

                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = ram.ReadU8(c.FP + 73u);
                                            c.V0 = c.S3 < c.S1 ? 1u : 0u;
                                            if (c.V0 == 0u)
                                            {
                                                ram.WriteU8(c.V1 + 109u, (byte)c.A0);
                                            }
                                            else
                                            {
                                                ram.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                c.V0 = c.A0 + 1u;
                                                ram.WriteU8(c.V1 + 109u, (byte)c.V0);
                                            }

                                            // Unlike the other two walks, this one leaves +52, +73
                                            // and +106 unchanged and writes only timers.
                                            L27:
                                            c.S1 = ram.ReadU32(c.S1 + 96u);
                                        }
                                        while (c.S1 != 0u && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }

                // L28 is the exit for targets that were skipped, missed, or handled without a walk
                // exit that jumps to L29. It keeps S7 in step before L29 steps SP+40.
                L28:
                c.S7 = c.S7 + 188u;
                L29:
                c.A3 = ram.ReadU32(c.SP + 40u);
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 16168u;
                c.A3 = c.A3 + 188u;
                // Example: the last target starts at base+49180 (25304 + 127 * 188). Adding 188
                // gives base+49368, which equals the end and stops the loop.
                c.V0 = c.A3 < c.V0 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }

                ram.WriteU32(c.SP + 40u, c.A3);
            }

            ram.WriteU32(c.SP + 40u, c.A3);

            // Walks the same spark list again. Every node not marked 8 takes one byte from
            // 2149056512+2740 and one from +2748 by its frame, writes each value and value+32 into
            // its byte pairs, then advances. Frames run 0..6; after frame 6 the node is marked 8
            // and is free again.
            c.V0 = 2148073472u;
            c.V0 = ram.ReadU32(c.V0 + 29688u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            // Nodes taken by hits in this call have +50 = 2 and frame 0. This walk writes their
            // frame-0 values and moves them on to frame 1.
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u)
            {
                c.A1 = 8u;
            }
            else
            {
                // A1 holds 8, the free marker, for both the comparison and the final write.
                c.A1 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.A1)
                    {
                        // SP+48 is reused as scratch for the frame byte, now that the hit results
                        // are finished. A0 keeps the frame as the table index.
                        c.A3 = ram.ReadU8(c.S0 + 19u);
                        ram.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.A0 = ram.ReadU8(c.SP + 48u);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = ram.ReadU8(c.At + 2740u);
                        c.V1 = c.V0 + 32u;
                        // Example: a table value of 16 writes 16 to +36 and +12, and 48 to +48 and
                        // +24. Only 8 bits are stored, so a value of 240 writes 16 as its second
                        // value.
                        ram.WriteU8(c.S0 + 36u, (byte)c.V0);
                        ram.WriteU8(c.S0 + 12u, (byte)c.V0);
                        ram.WriteU8(c.S0 + 48u, (byte)c.V1);
                        ram.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        // The second table at +2748 is read with the same frame, before the frame
                        // advances.
                        c.V0 = ram.ReadU8(c.At + 2748u);
                        c.A3 = c.A3 + 1u;
                        ram.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.V1 = c.V0 + 32u;
                        ram.WriteU8(c.S0 + 25u, (byte)c.V0);
                        ram.WriteU8(c.S0 + 13u, (byte)c.V0);
                        ram.WriteU8(c.S0 + 49u, (byte)c.V1);
                        ram.WriteU8(c.S0 + 37u, (byte)c.V1);
                        c.V0 = ram.ReadU8(c.SP + 48u);
                        // Example: frame 6 becomes 7, fails the test and marks the node 8 without
                        // storing 7. Frames 0..5 store the next frame instead.
                        c.V0 = c.V0 < 7u ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            ram.WriteU16(c.S0 + 50u, (ushort)c.A1);
                        }
                        else
                        {
                            c.A3 = ram.ReadU8(c.SP + 48u);
                            ram.WriteU8(c.S0 + 19u, (byte)c.A3);
                        }
                    }

                    // The next link is read for every node, free or busy, so the walk covers the
                    // whole list up to a null link.
                    c.S0 = ram.ReadU32(c.S0);
                }
                while (c.S0 != 0u);
            }

            // SP is not changed in the body, so these reads hit the same slots written on entry.
            // The frame is released last.
            c.RA = ram.ReadU32(c.SP + 92u);
            c.FP = ram.ReadU32(c.SP + 88u);
            c.S7 = ram.ReadU32(c.SP + 84u);
            c.S6 = ram.ReadU32(c.SP + 80u);
            c.S5 = ram.ReadU32(c.SP + 76u);
            c.S4 = ram.ReadU32(c.SP + 72u);
            c.S3 = ram.ReadU32(c.SP + 68u);
            c.S2 = ram.ReadU32(c.SP + 64u);
            c.S1 = ram.ReadU32(c.SP + 60u);
            c.S0 = ram.ReadU32(c.SP + 56u);
            c.SP = c.SP + 96u;
        }
    }
}
