/*
 * Runs one pass of box-overlap hit checks between two tables of 188-byte slots and applies what
 * each hit produces. A first loop over 48 slots of the first table publishes each slot's flags as
 * a 32-bit word in a scratch area at 528482304. When a slot is on screen and has nonzero extents,
 * it also writes a 16-byte box record there. A second loop over 128 slots of the second table
 * tests each active slot against those records and against first-table slot 0. It records a kind
 * and a result byte, then applies, to the slot itself or to the slot linked at its +92, a value
 * that is either subtracted from or added to its +62 halfword. That handling can spawn entities,
 * mark counters in a ring of linked slots, or run the finishing path when +62 reaches zero or
 * below. A last loop steps the short animations of the list nodes claimed during hits. The first
 * loop must complete before the second, because the second reads only the words and records
 * written this call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo7
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO7_HitDetection_Impl (CpuContext c, IMemory m)
    {
        // The explicit cast throws InvalidCastException unless the memory passed in is a PSMemory;
        // all reads and writes below go through it.
        var mem = (PSMemory)m;
        // Frame layout used throughout: +16 holds the target's 16-bit y, +24 a halfword scratch
        // (overlap sums, later the hit kind), +32 the target's x extent minus one, +40 the address
        // of the slot being processed, +48 the hit result byte, and +56 to +92 the saved
        // registers.
        c.SP = c.SP - 96u;
        // A2 walks an array of 32-bit flag words in the scratch area, one per first-table slot,
        // which the second loop reads back by the same index.
        c.A2 = 528482304u;
        // S4 is stored before the next instruction reuses S4 as the record pointer.
        mem.WriteU32(c.SP + 72u, c.S4);
        // Records start 192 bytes into the scratch area, because 48 flag words of 4 bytes fill
        // exactly the first 192: word k sits at +4k and record k at +192+16k.
        c.S4 = 528482304u;
        c.S4 = c.S4 | 192u;
        // Table offsets here are from 2147942400. The first table starts at +13272, and the loop
        // stops at +22296, 9024 bytes or exactly 48 slots of 188 bytes later.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 13272u;
        // V0 is 1 here, so the else branch runs; both branches store the slot address at SP+40.
        c.V0 = 1u;
        mem.WriteU32(c.SP + 92u, c.RA);
        mem.WriteU32(c.SP + 88u, c.FP);
        mem.WriteU32(c.SP + 84u, c.S7);
        mem.WriteU32(c.SP + 80u, c.S6);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 40u, c.A3);
        } else {
            mem.WriteU32(c.SP + 40u, c.A3);
            // A1 points 71 bytes into the slot, so A1-11 reads +60 (flags), A1-69 reads +2 (x),
            // A1-55 reads +16 (x offset), A1-51 reads +20, A1-65 and A1-53 read +6 and +18 (the y
            // parts), and A1-1 and A1 read the extent bytes at +70 and +71.
            c.A1 = c.A3 + 71u;
            while (true) {
                // The runtime's interrupt poll runs once per iteration of this loop and of every
                // other loop in the method.
                ZalriVel.Runtime.Interrupts.Poll(c,m);
                // A zero flags halfword marks an inactive slot. Such a slot still gets a zero
                // word, and its record position is skipped, so the indexes stay paired.
                c.V0 = mem.ReadU16(c.A1 - 11u);
                if (c.V0 == 0) {
                    mem.WriteU32(c.A2, c.V0);
                } else {
                    // The word is published before any geometry test, so a slot whose flags have
                    // bit 0x80 keeps its word but gets no record; the second loop takes such a
                    // slot as a hit without testing overlap.
                    mem.WriteU32(c.A2, c.V0);
                    c.V0 = c.V0 & 128u;
                    if (c.V0 == 0) {
                        // The record's x field first receives the signed +2 value and is then
                        // overwritten with the adjusted x.
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
                        mem.WriteU32(c.S4, c.V1);
                        c.V0 = mem.ReadU16(c.A1 - 51u);
                        // A nonzero +20 subtracts the +16 offset and a zero one adds it: with +2 =
                        // 100 and +16 = 8, the box x is 92 when +20 is set and 108 when it is
                        // clear.
                        if (c.V0 != 0) {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                            c.V0 = c.V1 - c.V0;
                        } else {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                            c.V0 = c.V1 + c.V0;
                        }
                        mem.WriteU32(c.S4, c.V0);
                        c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
                        // Reads back the adjusted x. The unsigned test x+32 < 321 accepts x from
                        // -32 to 288, while any x below -32 wraps to a huge value and fails.
                        c.V0 = mem.ReadU32(c.S4);
                        c.V0 = c.V0 + 32u;
                        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                        if (c.V0 == 0) {
                            // The box y is the sum of the signed halfwords at +6 and +18.
                            c.S3 = c.A0 + c.V1;
                        } else {
                            c.S3 = c.A0 + c.V1;
                            c.V0 = c.S3 + 32u;
                            // y must lie from -32 to 256, since y+32 < 289 as an unsigned compare.
                            c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                            if (c.V0 != 0) {
                                // Both extent bytes must be nonzero; a zero extent leaves no box
                                // to test.
                                c.V1 = mem.ReadU8(c.A1 - 1u);
                                if (c.V1 != 0) {
                                    c.V0 = mem.ReadU8(c.A1);
                                    if (c.V0 != 0) {
                                        goto label95;
                                    }
                                }
                            }
                        }
                        // Any failed test clears this slot's flag word, so the second loop treats
                        // an off-screen or zero-size box exactly like an inactive slot.
                        mem.WriteU32(c.A2, 0u);
                        goto label200;
                        label95:
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.S3);
                        c.V0 = mem.ReadU8(c.A1);
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4u;
                        goto label220;
                    }
                }
                label200:
                c.S4 = c.S4 + 16u;
                label220:
                c.A2 = c.A2 + 4u;
                c.A1 = c.A1 + 188u;
                // The slot address is kept at SP+40 rather than only in A3; the second loop does
                // the same, because A3 is reused inside it.
                c.A3 = mem.ReadU32(c.SP + 40u);
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 22296u;
                c.A3 = c.A3 + 188u;
                // The loop breaks once the next slot address is no longer below +22296, which
                // happens after 48 iterations.
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            // Leaves SP+40 holding the end address; the next block overwrites it.
            mem.WriteU32(c.SP + 40u, c.A3);
        }
        c.A3 = 2147942400u;
        // The second table holds 128 slots of 188 bytes, starting at +25304 and ending 24064 bytes
        // later at the address built at the bottom of the loop.
        c.A3 = c.A3 + 25304u;
        c.V0 = 1u;
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 40u, c.A3);
        } else {
            mem.WriteU32(c.SP + 40u, c.A3);
            // S7 points 62 bytes into the target slot: S7-2 reads +60, S7-10 reads +52, S7-60
            // reads +2, S7-56 reads +6, S7-46 reads +16, S7-44 reads +18, S7-42 reads +20, S7-26
            // reads +36, S7 itself reads +62, S7+2 reads +64, S7+4 reads +66, S7+6 reads +68, S7+8
            // and S7+9 read the extents, S7+10 reads +72 and S7+30 reads +92.
            c.S7 = c.A3 + 62u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c,m);
                // S5 keeps the target's flags for the whole iteration; a zero value skips straight
                // to the next slot.
                c.S5 = mem.ReadU16(c.S7 - 2u);
                if (c.S5 != 0) {
                    c.V0 = mem.ReadU8(c.S7 + 8u);
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU8(c.S7 + 9u);
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU32(c.S7 - 10u);
                            // Bit 0x100 of the +52 word excludes the slot from this call entirely,
                            // including the counter decay below.
                            c.V0 = c.V0 & 256u;
                            if (c.V0 != 0) {
                                c.S0 = 0u;
                            } else {
                                c.S0 = 0u;
                                // Decays eleven per-hitter counters at +109 to +119: each nonzero
                                // byte drops by one per call and a zero byte stays zero. A hitter
                                // indexes this array with its own +58 halfword, and a nonzero
                                // counter blocks it. A counter set to 3 decays to 2 and then 1
                                // over the next two calls, blocking both, and reaches 0 on the
                                // third.
                                do {
                                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                    c.V0 = c.S0 & 65535u;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V1 + 109u);
                                    if (c.V0 == 0) {
                                        c.S0 = c.S0 + 1u;
                                    } else {
                                        c.S0 = c.S0 + 1u;
                                        c.V0 = mem.ReadU8(c.V1 + 109u);
                                        c.V0 = c.V0 - 1u;
                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                } while (c.V0 != 0);
                                // Same x rule as the first loop: +2 minus the +16 offset when +20
                                // is nonzero, and plus it otherwise.
                                c.V0 = mem.ReadU16(c.S7 - 42u);
                                c.S6 = mem.ReadU16(c.S7 - 60u);
                                if (c.V0 == 0) {
                                    goto label277;
                                }
                                c.V0 = mem.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 - c.V0;
                                goto label280;
                                // Reached only from the hitter scan, when the hitter's word has
                                // bit 0x80 and A3 holds 255. The hit is recorded without any
                                // overlap test, using the hitter's +106 kind masked to 7 bits, and
                                // the scan ends.
                                label441:
                                ZalriVel.Runtime.Interrupts.Poll(c,m);
                                c.V0 = mem.ReadU16(c.FP + 106u);
                                mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                c.V0 = c.V0 & 127u;
                                mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                goto label344;
                                label277:
                                c.V0 = mem.ReadU16(c.S7 - 46u);
                                c.V0 = c.S6 + c.V0;
                                label280:
                                c.S6 = c.V0;
                                // Masking x+31 to 16 bits makes the test work on the halfword
                                // value: x from -31 to 287 passes, while x = 300 gives 331 and the
                                // slot is skipped.
                                c.V0 = c.S6 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.A0 = mem.ReadU16(c.S7 - 56u);
                                c.V1 = mem.ReadU16(c.S7 - 44u);
                                c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                // y is +6 plus +18, kept as a halfword at SP+16 for the overlap
                                // tests and the midpoint math later.
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0) {
                                    mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    goto label1514;
                                }
                                mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                c.V0 = c.A0 + 31u;
                                c.V0 = c.V0 & 65535u;
                                // y must lie from -31 to 255; a failure skips the slot with S2
                                // still set from the flags.
                                c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                if (c.V0 == 0) {
                                    // Bits 1 to 5 of the target flags are ANDed against each
                                    // first-table slot's published word to select which slots may
                                    // hit this target. Bit 0 is tested separately, for slot 0.
                                    c.S2 = c.S5 & 62u;
                                    goto label1514;
                                }
                                c.S2 = c.S5 & 62u;
                                // Clears the hit result; a nonzero byte at SP+48 after both checks
                                // means the target was hit.
                                mem.WriteU8(c.SP + 48u, (byte)0);
                                c.V0 = mem.ReadU8(c.S7 + 9u);
                                c.V1 = mem.ReadU8(c.S7 + 8u);
                                // The target extents minus one: the y extent stays in S3, and the
                                // x extent is saved at SP+32 because the scan reuses V1.
                                c.S3 = c.V0 - 1u;
                                c.V1 = c.V1 - 1u;
                                if (c.S2 == 0) {
                                    mem.WriteU32(c.SP + 32u, c.V1);
                                } else {
                                    mem.WriteU32(c.SP + 32u, c.V1);
                                    // The scan starts at first-table slot 1 together with its
                                    // matching word (+4) and record (+208), because slot 0 is
                                    // handled after the scan.
                                    c.A2 = 528482304u;
                                    c.A2 = c.A2 | 4u;
                                    c.S4 = 528482304u;
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 13460u;
                                    c.V0 = 1u;
                                    if (c.V0 == 0) {
                                        c.S4 = c.S4 | 208u;
                                    } else {
                                        c.S4 = c.S4 | 208u;
                                        // S1 points 72 bytes into the hitter: S1-14 reads its +58
                                        // counter index, S1-20 its +52 word, S1+34 its +106 kind
                                        // and S1+112 its +184 target pointer, while S1 itself is
                                        // the +72 byte.
                                        c.S1 = c.FP + 72u;
                                        while (true) {
                                            ZalriVel.Runtime.Interrupts.Poll(c,m);
                                            c.V1 = mem.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535u;
                                            // Skips hitters whose published word shares no bit
                                            // with the target's selection mask, including every
                                            // slot whose word the first loop zeroed.
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0) {
                                                c.V0 = mem.ReadU16(c.S1 - 14u);
                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                c.V0 = c.A3 + c.V0;
                                                // Reads the target counter that this hitter indexes
                                                // with its +58 value. A nonzero counter skips the
                                                // hitter, and the word and record pointers still
                                                // advance by the full 4 and 16.
                                                c.V0 = mem.ReadU8(c.V0 + 109u);
                                                if (c.V0 != 0) {
                                                    c.V0 = c.V1 & 128u;
                                                } else {
                                                    c.V0 = c.V1 & 128u;
                                                    if (c.V0 != 0) {
                                                        c.A3 = 255u;
                                                        goto label441;
                                                    }
                                                    c.A3 = 255u;
                                                    // Overlap on x: with W = the record's x extent plus
                                                    // the target's extent minus one, the boxes meet when
                                                    // (record x - target x + W), taken as an unsigned
                                                    // halfword, is at most 2W. With W = 10, a distance
                                                    // of -3 gives 7 and hits, 12 gives 22 and misses,
                                                    // and -12 wraps to 65534 and misses.
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4u;
                                                    c.V1 = mem.ReadU32(c.S4);
                                                    c.A3 = mem.ReadU32(c.SP + 32u);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // The sum is stored and reread as a halfword, so
                                                    // only its low 16 bits enter the comparison.
                                                    mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 24u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    // A miss leaves S4 four bytes into the record; the
                                                    // +8 added before the next hitter brings it to the
                                                    // record's end.
                                                    if (c.V0 != 0) {
                                                        c.S4 = c.S4 + 4u;
                                                    } else {
                                                        c.S4 = c.S4 + 4u;
                                                        // The same test on y, using the record fields at +8
                                                        // and +12, the y saved at SP+16, and S3 as the
                                                        // target's y extent.
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        // A miss on y already leaves S4 at the record's end,
                                                        // so only the word pointer moves.
                                                        if (c.V0 != 0) {
                                                            c.S4 = c.S4 + 4u;
                                                        } else {
                                                            // After this step S4 is 16 bytes past the matched
                                                            // record, which the midpoint code relies on.
                                                            c.S4 = c.S4 + 4u;
                                                            // The hit kind is the hitter's +106 halfword masked
                                                            // to its low 7 bits.
                                                            c.A0 = mem.ReadU16(c.S1 + 34u);
                                                            c.V0 = mem.ReadU32(c.S1 - 20u);
                                                            c.V1 = mem.ReadU32(c.S7 - 10u);
                                                            // When hitter and target both have bit 0x100000 in
                                                            // their +52 words, the hit is recorded but none of
                                                            // the hitter's fields change.
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576u;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0) {
                                                                c.S0 = c.A0 & 127u;
                                                            } else {
                                                                c.S0 = c.A0 & 127u;
                                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                                c.V0 = c.S5 & 8u;
                                                                if (c.V0 == 0) {
                                                                    // The hitter's +184 receives the target slot
                                                                    // address. Its +72 byte becomes 3 when target flags
                                                                    // bit 3 (value 8) is set, and 1 otherwise.
                                                                    mem.WriteU32(c.S1 + 112u, c.A3);
                                                                } else {
                                                                    mem.WriteU32(c.S1 + 112u, c.A3);
                                                                    c.A3 = 3u;
                                                                    mem.WriteU8(c.S1, (byte)c.A3);
                                                                    goto label388;
                                                                }
                                                                c.V0 = 1u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                                label388:
                                                                c.V0 = c.S0 & 65535u;
                                                                c.A3 = 3u;
                                                                // Kind 3 on a target whose +52 has bit 0x8000 calls
                                                                // the routine addressed by the word at 2147745792 -
                                                                // 14372 with A0 = 1553, then sets the hitter's +72
                                                                // to 2.
                                                                if (c.V0 != c.A3) {
                                                                    c.V1 = c.S0 & 65535u;
                                                                } else {
                                                                    c.V1 = c.S0 & 65535u;
                                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & 32768u;
                                                                    if (c.V0 == 0) {
                                                                        c.V0 = 4u;
                                                                        goto label419;
                                                                    }
                                                                    c.V0 = 4u;
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    // RA is loaded with a fixed return address before
                                                                    // each dispatched or direct call.
                                                                    c.RA = 2149148356u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                c.V0 = 4u;
                                                                label419:
                                                                if (c.V1 != c.V0) {
                                                                    c.A3 = 255u;
                                                                    goto label437;
                                                                }
                                                                c.A3 = 255u;
                                                                c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                c.V0 = c.V0 & 16384u;
                                                                if (c.V0 == 0) {
                                                                    goto label437;
                                                                }
                                                                c.V0 = 2147745792u;
                                                                c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                                c.A0 = 1553u;
                                                                c.RA = 2149148420u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255u;
                                                            label437:
                                                            mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                            mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                            goto label344;
                                                        }
                                                        // Word and record pointers advance on every exit
                                                        // from an iteration, by 4 and 16 bytes in total, so
                                                        // they keep matching the hitter slot in FP.
                                                        c.A2 = c.A2 + 4u;
                                                        goto label455;
                                                    }
                                                    c.A2 = c.A2 + 4u;
                                                    c.S4 = c.S4 + 8u;
                                                    goto label455;
                                                }
                                            }
                                            c.A2 = c.A2 + 4u;
                                            c.S4 = c.S4 + 16u;
                                            label455:
                                            c.FP = c.FP + 188u;
                                            c.V0 = 2147942400u;
                                            c.V0 = c.V0 + 22296u;
                                            // The scan covers slots 1 to 47 and stops when FP
                                            // reaches +22296.
                                            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                            if (c.V0 == 0) {
                                                break;
                                            }
                                            c.S1 = c.S1 + 188u;
                                        }
                                        c.S1 = c.S1 + 188u;
                                    }
                                }
                                label344:
                                c.V0 = c.S5 & 1u;
                                if (c.V0 != 0) {
                                    c.V0 = mem.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0) {
                                        c.A2 = 528482304u;
                                        // An earlier hit jumps to the handling with FP still
                                        // naming the hitter that connected; on the path below, FP
                                        // becomes slot 0.
                                        goto label570;
                                    }
                                    c.A2 = 528482304u;
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 13272u;
                                    c.V0 = 2147942400u;
                                    // Slot 0's +58 halfword indexes the target's counter array,
                                    // exactly as in the scan.
                                    c.V0 = mem.ReadU16(c.V0 + 13330u);
                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                    c.S4 = 528482304u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V0 + 109u);
                                    if (c.V0 != 0) {
                                        c.S4 = c.S4 | 192u;
                                    } else {
                                        c.S4 = c.S4 | 192u;
                                        // Bit 0 of slot 0's published word; the first loop cleared
                                        // the whole word if slot 0 had no usable box.
                                        c.V0 = mem.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0) {
                                            // The same two overlap tests run against record 0 at
                                            // scratch +192 to +204; on success S4 ends at +208, 16
                                            // bytes past the record.
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S4 = 528482304u;
                                            c.V1 = 528482304u;
                                            c.V1 = mem.ReadU32(c.V1 + 196u);
                                            c.A3 = mem.ReadU32(c.SP + 32u);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V0 = mem.ReadU16(c.SP + 24u);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                            if (c.V0 != 0) {
                                                c.S4 = c.S4 | 200u;
                                            } else {
                                                c.S4 = c.S4 | 200u;
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = mem.ReadU32(c.V1 + 204u);
                                                c.A3 = mem.ReadU16(c.SP + 16u);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0) {
                                                    c.S4 = c.S4 | 208u;
                                                } else {
                                                    c.S4 = c.S4 | 208u;
                                                    // When the target's signed +64 is nonzero and larger
                                                    // than slot 0's signed +62, slot 0's +184 gets the
                                                    // target address, its +72 becomes 3 or 1 by target
                                                    // flag bit 3, and target +66 and +64 are copied to
                                                    // slot 0's +68 and +62. With slot 0 +62 = 10 and
                                                    // target +64 = 20, 20 is copied; with +62 = 20,
                                                    // nothing is copied.
                                                    c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
                                                    if (c.V1 != 0) {
                                                        c.V0 = 2147942400u;
                                                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334u);
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0) {
                                                            c.V0 = c.S5 & 8u;
                                                        } else {
                                                            c.V0 = c.S5 & 8u;
                                                            c.A3 = mem.ReadU32(c.SP + 40u);
                                                            c.At = 2147942400u;
                                                            mem.WriteU32(c.At + 13456u, c.A3);
                                                            if (c.V0 == 0) {
                                                                c.A3 = 3u;
                                                            } else {
                                                                c.A3 = 3u;
                                                                c.At = 2147942400u;
                                                                mem.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                goto label552;
                                                            }
                                                            c.V0 = 1u;
                                                            c.At = 2147942400u;
                                                            mem.WriteU8(c.At + 13344u, (byte)c.V0);
                                                            label552:
                                                            c.V0 = mem.ReadU16(c.S7 + 4u);
                                                            mem.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.S7 + 2u);
                                                            mem.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Any overlap with slot 0 records a hit: the result
                                                    // becomes 255, target +72 becomes 128, and target
                                                    // +68 becomes slot 0's +106 kind masked to 7 bits.
                                                    c.A3 = 255u;
                                                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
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
                                // With no hit from either source, handling moves on to the next
                                // target.
                                c.V0 = mem.ReadU8(c.SP + 48u);
                                if (c.V0 == 0) {
                                    goto label1514;
                                }
                                label570:
                                c.A0 = mem.ReadU32(c.S7 + 30u);
                                if (c.A0 == 0) {
                                    c.S3 = c.A0;
                                } else {
                                    c.S3 = c.A0;
                                    c.V0 = mem.ReadU16(c.S7 + 6u);
                                    mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                    c.V0 = mem.ReadU8(c.S7 + 10u);
                                    mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    goto label584;
                                }
                                c.S3 = mem.ReadU32(c.SP + 40u);
                                label584:
                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0) {
                                        // The kind is reread from the hitter and kept at SP+24,
                                        // overwriting the overlap scratch; the spawn code later
                                        // checks it for 5.
                                        c.V0 = mem.ReadU16(c.FP + 106u);
                                        c.V0 = c.V0 & 127u;
                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                        c.V1 = mem.ReadU16(c.SP + 24u);
                                        c.V0 = 2u;
                                        // Kind 2, or kind 6 when target flags bit 0x20 is set,
                                        // spawns an entity of id 7 from the target.
                                        if (c.V1 == c.V0) {
                                            c.V0 = 6u;
                                        } else {
                                            c.V0 = 6u;
                                            if (c.V1 != c.V0) {
                                                c.V0 = c.S5 & 32u;
                                                goto label630;
                                            }
                                            c.V0 = c.S5 & 32u;
                                            if (c.V0 == 0) {
                                                goto label630;
                                            }
                                        }
                                        // AllocEntity is given the span of the last 32 slots of
                                        // the second table, +43352 up to its +49368 end (6016 = 32
                                        // × 188). A zero V0 skips the creation.
                                        c.A0 = 2148007936u;
                                        c.A0 = c.A0 - 22184u;
                                        c.A1 = c.A0 + 6016u;
                                        c.RA = 2149149008u;
                                        RBO7_AllocEntity(c,m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0) {
                                            c.A0 = 7u;
                                        } else {
                                            c.A0 = 7u;
                                            c.A1 = mem.ReadU32(c.SP + 40u);
                                            c.A2 = c.S1;
                                            c.RA = 2149149032u;
                                            // CreateEntityFromEntity receives the id in A0, the
                                            // target slot from SP+40 in A1 and the new slot in A2.
                                            RBO7_CreateEntityFromEntity(c,m);
                                        }
                                        label630:
                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.S5 = mem.ReadU16(c.At + 2004u);
                                        if (c.S5 == 0) {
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
                                            c.A0 = c.A0 << ((int)c.A1);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            mem.WriteU8(c.At - 16516u, (byte)c.V1);
                                        }
                                        c.V0 = 2148073472u;
                                        // When bit 1 of the global byte is set and S3's +52 lacks
                                        // bit 0x1000000, a nonzero word at +29712 first causes the
                                        // routine at 2147745792 - 14412 to be called with the word
                                        // at +29716, and that word is then cleared; after that,
                                        // BottomCornerText runs.
                                        c.V0 = mem.ReadU8(c.V0 + 31091u);
                                        c.V0 = c.V0 & 2u;
                                        if (c.V0 == 0) {
                                            c.S1 = 16777216u;
                                        } else {
                                            c.S1 = 16777216u;
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0) {
                                                c.S0 = 2148073472u;
                                                c.S0 = c.S0 + 29712u;
                                                c.V0 = mem.ReadU32(c.S0);
                                                if (c.V0 != 0) {
                                                    c.A0 = 2148073472u;
                                                    c.A0 = mem.ReadU32(c.A0 + 29716u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14412u);
                                                    c.RA = 2149149216u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    mem.WriteU32(c.S0, 0u);
                                                }
                                                // Type records are 40 bytes: (v<<2)+v gives 5v and
                                                // <<3 gives 40v, so +58 = 3 selects the record 120
                                                // bytes past the table pointer read from 2147745792
                                                // - 14328. Its first word goes to BottomCornerText
                                                // with A1 = 0.
                                                c.V1 = mem.ReadU16(c.S3 + 58u);
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792u;
                                                c.V1 = mem.ReadU32(c.V1 - 14328u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = mem.ReadU32(c.V0);
                                                c.A1 = 0u;
                                                c.RA = 2149149264u;
                                                RBO7_BottomCornerText(c,m);
                                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                                // Setting bit 0x1000000 on S3 keeps the text from
                                                // being shown again for it while the bit stays set.
                                                c.V0 = c.V0 | c.S1;
                                                mem.WriteU32(c.S3 + 52u, c.V0);
                                            }
                                        }
                                        // Clears the result byte for the value path. A target with
                                        // flags bit 3, hit by a slot whose +60 has bit 2 (value
                                        // 4), skips straight to the finishing path at label814.
                                        c.V0 = mem.ReadU16(c.S7 - 2u);
                                        c.V0 = c.V0 & 8u;
                                        if (c.V0 == 0) {
                                            mem.WriteU8(c.SP + 48u, (byte)0);
                                        } else {
                                            mem.WriteU8(c.SP + 48u, (byte)0);
                                            c.V0 = mem.ReadU16(c.FP + 60u);
                                            c.V0 = c.V0 & 4u;
                                            if (c.V0 != 0) {
                                                goto label814;
                                            }
                                        }
                                        // A zero +62 on S3 also goes straight to label814; a
                                        // nonzero hitter +64 is needed before any value is
                                        // fetched.
                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                        if (c.V0 != 0) {
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                            if (c.V0 == 0) {
                                                c.S5 = 0u;
                                            } else {
                                                c.S5 = 0u;
                                                // Unless hitter +60 has bit 0x80, the spawn point
                                                // becomes the midpoint of the two boxes, with S4-16
                                                // and S4-8 reading the matched record's x and y.
                                                // Each sum is sign-extended from 16 bits, has its
                                                // sign bit added and is halved, which rounds toward
                                                // zero: 100 and 51 give 75, and a sum of -3 gives
                                                // -1.
                                                c.V0 = mem.ReadU16(c.FP + 60u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0) {
                                                    c.S4 = c.S4 - 16u;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 8u;
                                                    c.A3 = mem.ReadU16(c.SP + 16u);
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
                                                    mem.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                }
                                                // The list head index at +29688 is scaled by 52
                                                // through ((2v+v)·4+v)·4, so index 2 selects the
                                                // head 104 bytes into the head array.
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
                                                // Claims the first list node whose +50 state is 8,
                                                // fills it and stops. Nodes link through their +0
                                                // word, and a null link ends the search with nothing
                                                // claimed.
                                                if (c.S0 != 0) {
                                                    do {
                                                        ZalriVel.Runtime.Interrupts.Poll(c,m);
                                                        c.V1 = mem.ReadU16(c.S0 + 50u);
                                                        c.V0 = 8u;
                                                        if (c.V1 != c.V0) {
                                                            c.V0 = 409u;
                                                        } else {
                                                            c.V0 = 409u;
                                                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                            c.RA = 2149149520u;
                                                            Random_rbo7(c,m);
                                                            // x = midpoint + (rand & 7) - 13, an offset of -13
                                                            // to -6, and the node's edges are x-3 and x+29, 32
                                                            // apart. With a midpoint of 100 and rand & 7 = 5, x
                                                            // = 92 and the edges are 89 and 121.
                                                            c.V0 = c.V0 & 7u;
                                                            c.V0 = c.V0 - 13u;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                            c.RA = 2149149560u;
                                                            Random_rbo7(c,m);
                                                            // y uses an offset of -10 to -3 with the same -3 and
                                                            // +29 edges, and the +19 animation counter restarts
                                                            // at 0.
                                                            c.V0 = c.V0 & 7u;
                                                            c.A3 = mem.ReadU16(c.SP + 16u);
                                                            c.V0 = c.V0 - 10u;
                                                            mem.WriteU8(c.S0 + 19u, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                            // +38 receives one more than the larger of the
                                                            // hitter's and the target's +36 halfwords; when the
                                                            // two are equal, the target's is used.
                                                            c.V1 = mem.ReadU16(c.FP + 36u);
                                                            c.V0 = mem.ReadU16(c.S7 - 26u);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 != 0) {
                                                                c.V0 = mem.ReadU16(c.FP + 36u);
                                                                c.V0 = c.V0 + 1u;
                                                            } else {
                                                                c.V0 = mem.ReadU16(c.S7 - 26u);
                                                                c.V0 = c.V0 + 1u;
                                                            }
                                                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                            c.V0 = 2u;
                                                            // State 2 marks the node as running; the method's
                                                            // last loop steps it and sets state 8 again after
                                                            // seven steps.
                                                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = mem.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0) {
                                                    c.A3 = 32767u;
                                                } else {
                                                    c.A3 = 32767u;
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                    // A value of 32767 at S3 +62 skips the call and
                                                    // leaves S5 zero.
                                                    if (c.V0 == c.A3) {
                                                        c.S5 = 0u;
                                                        goto label945;
                                                    }
                                                    c.S5 = 0u;
                                                    // The routine addressed by the word at 2147745792 -
                                                    // 14296 gets the target slot in A0 and the hitter in
                                                    // A1, and its V0 becomes the hit value in S5, whose
                                                    // top bits are tested below.
                                                    c.A0 = mem.ReadU32(c.SP + 40u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14296u);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149149740u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = mem.ReadU16(c.FP + 60u);
                                                    c.V0 = 4u;
                                                    // A hitter +60 of exactly 4 discards the value.
                                                    if (c.V1 == c.V0) {
                                                        c.S5 = 0u;
                                                    }
                                                    c.V0 = 2148073472u;
                                                    // With bit 1 of this global byte set, S3 lacking +52
                                                    // bit 0x4000000 and a nonzero value, a slot is taken
                                                    // from the 32-slot span that starts at the second
                                                    // table's end. It is passed in A0 to the routine at
                                                    // the fixed address, then given +38 = 4, an address
                                                    // in +40, the midpoint in +2 and +6 and the value in
                                                    // +48.
                                                    c.V0 = mem.ReadU8(c.V0 + 31087u);
                                                    c.V0 = c.V0 & 2u;
                                                    if (c.V0 == 0) {
                                                        c.V1 = 67108864u;
                                                        goto label945;
                                                    }
                                                    c.V1 = 67108864u;
                                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0) {
                                                        c.V0 = c.S5 & 65535u;
                                                        goto label945;
                                                    }
                                                    c.V0 = c.S5 & 65535u;
                                                    if (c.V0 == 0) {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto label946;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 10152u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149149832u;
                                                    RBO7_AllocEntity(c,m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto label946;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149149852u;
                                                    Dispatcher.Call(c, m, 2149159660u);
                                                    c.V0 = 4u;
                                                    mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                    c.V0 = 2149122048u;
                                                    c.V0 = c.V0 + 29728u;
                                                    mem.WriteU32(c.S1 + 40u, c.V0);
                                                    mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                    c.A3 = mem.ReadU16(c.SP + 16u);
                                                    mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                    mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                    goto label945;
                                                }
                                                c.S5 = 0u;
                                            }
                                            label945:
                                            c.V1 = c.S5 & 65535u;
                                            label946:
                                            c.V0 = 49152u;
                                            if (c.V1 == c.V0) {
                                                c.V0 = c.S5 & 32768u;
                                            } else {
                                                c.V0 = c.S5 & 32768u;
                                                // Any other value with bit 15 set forces result 9.
                                                // Without bit 15, the hitter's +66 bits above the
                                                // low six choose the result through ten masks.
                                                if (c.V0 == 0) {
                                                    c.A3 = 9u;
                                                } else {
                                                    c.A3 = 9u;
                                                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    goto label988;
                                                }
                                                c.S2 = mem.ReadU16(c.FP + 66u);
                                                // Scans ten halfword masks in order; the first one
                                                // sharing a bit with hitter +66 picks the result
                                                // byte at the same index of the byte table 20 bytes
                                                // later. If mask 2 is the first match, the result is
                                                // byte 2 of that table; with no match the result
                                                // stays 0.
                                                c.V0 = c.S2 & 65472u;
                                                if (c.V0 == 0) {
                                                    c.S0 = 0u;
                                                    goto label988;
                                                }
                                                c.S0 = 0u;
                                                c.A0 = 2149056512u;
                                                c.A0 = c.A0 + 2824u;
                                                c.V1 = c.S0 & 65535u;
                                                while (true) {
                                                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = mem.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0) {
                                                        c.S0 = c.S0 + 1u;
                                                        goto label980;
                                                    }
                                                    c.S0 = c.S0 + 1u;
                                                    c.V0 = c.S0 & 65535u;
                                                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                    if (c.V0 == 0) {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 65535u;
                                                }
                                                c.V1 = c.S0 & 65535u;
                                                c.V0 = c.S5 & 65535u;
                                                goto label989;
                                                label980:
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.V1 = mem.ReadU8(c.At + 2844u);
                                                mem.WriteU8(c.SP + 48u, (byte)c.V1);
                                                goto label988;
                                            }
                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                            c.S5 = 0u;
                                            c.V0 = c.V0 | 32u;
                                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            label988:
                                            c.V0 = c.S5 & 65535u;
                                            label989:
                                            if (c.V0 == 0) {
                                                c.V0 = c.S5 & 32768u;
                                                goto label830;
                                            }
                                            c.V0 = c.S5 & 32768u;
                                            // Bit 15 adds the low 14 bits to S3's +62 and caps the
                                            // sum at the +4 halfword of S3's type record. With +62
                                            // = 50 and 0x8014, 20 is added to make 70; with a cap
                                            // of 64, 64 is stored.
                                            if (c.V0 == 0) {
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
                                                if (c.V1 == 0) {
                                                    goto label1142;
                                                }
                                                mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                goto label1142;
                                            }
                                            // Otherwise the value is its low 14 bits. If S3's +52
                                            // has bit 4, the routine at 2147745792 - 14372 is
                                            // called with 1797 when the word at -13920 is nonzero,
                                            // else with 1582 when hitter +106 has bit 0x80, else
                                            // with 1656.
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0) {
                                                c.S5 = c.S5 & 16383u;
                                            } else {
                                                c.S5 = c.S5 & 16383u;
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 13920u);
                                                if (c.V0 == 0) {
                                                    c.A0 = 1797u;
                                                } else {
                                                    c.A0 = 1797u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                    goto label1065;
                                                }
                                                c.V0 = mem.ReadU16(c.FP + 106u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0) {
                                                    c.A0 = 1582u;
                                                } else {
                                                    c.A0 = 1582u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                    goto label1065;
                                                }
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1656u;
                                                label1065:
                                                c.RA = 2149150252u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A +62 of 32766 is left unchanged. Otherwise +72's
                                            // low bits are ORed with 3 when +62 is below twice the
                                            // value, with 2 when below four times, and with 1
                                            // otherwise, and then the value is subtracted; +62 =
                                            // 30 gets |3 for 20, |2 for 10 and |1 for 5.
                                            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            c.V0 = 32766u;
                                            if (c.V1 == c.V0) {
                                                c.A0 = c.S5 & 65535u;
                                            } else {
                                                c.A0 = c.S5 & 65535u;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0) {
                                                    c.V0 = mem.ReadU8(c.S3 + 72u);
                                                    c.V0 = c.V0 | 3u;
                                                } else {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0) {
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
                                            // Hitter +66 bit 0x40 together with S3 +60 bit 4
                                            // spawns id 13 at the midpoint with +36 = 192. Its +48
                                            // is set to 1 when the target's signed +2 is less than
                                            // the midpoint x.
                                            c.V0 = mem.ReadU16(c.FP + 66u);
                                            c.V0 = c.V0 & 64u;
                                            if (c.V0 != 0) {
                                                c.V0 = mem.ReadU16(c.S3 + 60u);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 != 0) {
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149150412u;
                                                    RBO7_AllocEntity(c,m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0) {
                                                        c.A0 = 13u;
                                                    } else {
                                                        c.A0 = 13u;
                                                        c.A1 = mem.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149150436u;
                                                        RBO7_CreateEntityFromEntity(c,m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0) {
                                                            c.V0 = 1u;
                                                        } else {
                                                            c.V0 = 1u;
                                                            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                        }
                                                        mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        c.V0 = 192u;
                                                        mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                            label1142:
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            // A +62 still above zero walks S3's ring of linked
                                            // slots; zero or below falls through to label814.
                                            if ((int)c.V0 <= 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A1 = mem.ReadU16(c.FP + 58u);
                                                c.A2 = 4194304u;
                                                c.V1 = c.S1 + c.A1;
                                                // Walks the ring linked through +96, starting at S3.
                                                // Each slot gets the hitter's +73 byte in the
                                                // counter the hitter indexes, or one more for slots
                                                // at addresses above S3; that counter blocks repeat
                                                // hits in later calls.
                                                while (true) {
                                                    ZalriVel.Runtime.Interrupts.Poll(c,m);
                                                    c.A0 = mem.ReadU8(c.FP + 73u);
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                    if (c.V0 == 0) {
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    } else {
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        c.V0 = c.A0 + 1u;
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                    }
                                                    // Unless the target's +52 has bit 0x400000, each
                                                    // ring slot copies the hitter's +88 halfword.
                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0) {
                                                        c.V0 = mem.ReadU16(c.FP + 88u);
                                                        mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                    }
                                                    // A zero +106 is refilled from +22 only when the low
                                                    // nibble of +52 is also zero; the nibble is then set
                                                    // to 15 and +73 takes the result byte.
                                                    c.V0 = mem.ReadU16(c.S1 + 106u);
                                                    if (c.V0 == 0) {
                                                        c.V0 = mem.ReadU32(c.S1 + 52u);
                                                        c.V0 = c.V0 & 15u;
                                                        if (c.V0 == 0) {
                                                            c.V0 = mem.ReadU16(c.S1 + 22u);
                                                            mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = mem.ReadU32(c.S1 + 52u);
                                                    c.A3 = mem.ReadU8(c.SP + 48u);
                                                    c.V0 = c.V0 | 15u;
                                                    mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                    mem.WriteU32(c.S1 + 52u, c.V0);
                                                    // A null +96 link ends the walk through label1514,
                                                    // and returning to S3 ends it here. Both exits
                                                    // advance S7 by 188 exactly once, this one
                                                    // explicitly, because label349 skips the advance.
                                                    c.S1 = mem.ReadU32(c.S1 + 96u);
                                                    if (c.S1 == 0) {
                                                        goto label1514;
                                                    }
                                                    if (c.S1 == c.S3) {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 188u;
                                                goto label349;
                                            }
                                        }
                                        label814:
                                        c.A0 = c.S3;
                                        c.RA = 2149150676u;
                                        // The finishing path, entered when S3's +62 is zero before
                                        // the value, or at or below zero after it, and by the
                                        // flags-bit-3 / hitter +60 bit 2 skip.
                                        RBO7_PreventEntityFromRespawning(c,m);
                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                        c.A0 = 2147745792u;
                                        c.A0 = mem.ReadU32(c.A0 - 14328u);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V0 & 128u;
                                        // Bit 0x80 of S3's +72 skips both the call with the type
                                        // record's +24 and +22 halfwords and the counter update.
                                        if (c.V0 != 0) {
                                            c.S6 = c.V1 + c.A0;
                                        } else {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = mem.ReadU16(c.S6 + 24u);
                                            c.A1 = mem.ReadU16(c.S6 + 22u);
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14264u);
                                            c.RA = 2149150748u;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            // With S3 +52 bit 0x1000, the global counter at +31732
                                            // is incremented while it is at most 999998 (983040 |
                                            // 16958), so it stops at 999999.
                                            c.V0 = c.V0 & 4096u;
                                            if (c.V0 == 0) {
                                                c.V0 = 983040u;
                                            } else {
                                                c.V0 = 983040u;
                                                c.A0 = 2148073472u;
                                                c.A0 = c.A0 + 31732u;
                                                c.V1 = mem.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958u;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0) {
                                                    c.V0 = c.V1 + 1u;
                                                } else {
                                                    c.V0 = c.V1 + 1u;
                                                    mem.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10 and 11 of S3's +52 halfword choose a chance
                                        // byte, with 0x400, 0x800 and 0xC00 giving index 1, 2 and
                                        // 3. The routine at 2147745792 - 14216 receives that byte,
                                        // and a spawn happens when rand & 255, taken before the
                                        // call, is below its result.
                                        c.V0 = mem.ReadU16(c.S3 + 52u);
                                        c.S0 = c.V0 & 3072u;
                                        if (c.S0 == 0) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.RA = 2149150828u;
                                            SoTN_main.rand(c,m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V1;
                                            c.A0 = mem.ReadU8(c.At + 2804u);
                                            c.V1 = 2147745792u;
                                            c.V1 = mem.ReadU32(c.V1 - 14216u);
                                            c.S0 = c.V0 & 255u;
                                            c.RA = 2149150864u;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                            if (c.S0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A0 = 2148007936u;
                                                c.A0 = c.A0 - 22184u;
                                                c.A1 = c.A0 + 6016u;
                                                c.RA = 2149150892u;
                                                RBO7_AllocEntity(c,m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0) {
                                                    c.S5 = 0u;
                                                } else {
                                                    c.S5 = 0u;
                                                    // Kind 5 picks the spawned value from a table of
                                                    // (threshold, value) halfword pairs, taking the
                                                    // value of the first pair whose threshold is at
                                                    // least rand & 4095. With thresholds 1000 and 3000,
                                                    // a draw of 1500 skips the first pair and takes the
                                                    // second pair's value.
                                                    c.V1 = mem.ReadU16(c.SP + 24u);
                                                    c.V0 = 5u;
                                                    if (c.V1 == c.V0) {
                                                        c.S0 = 2149056512u;
                                                        c.S0 = c.S0 + 2920u;
                                                        c.RA = 2149150936u;
                                                        SoTN_main.rand(c,m);
                                                        c.V1 = c.V0 & 4095u;
                                                        while (true) {
                                                            ZalriVel.Runtime.Interrupts.Poll(c,m);
                                                            c.V0 = mem.ReadU16(c.S0);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 == 0) {
                                                                c.S0 = c.S0 + 2u;
                                                                break;
                                                            }
                                                            c.S0 = c.S0 + 2u;
                                                            c.S0 = c.S0 + 2u;
                                                        }
                                                    } else {
                                                        // Other kinds pass S3's type record to the routine
                                                        // at 2147745792 - 14212. Bit 0x40 of its result
                                                        // takes the value from record +26, bit 0x20 from
                                                        // record +28, and any other result indexes a
                                                        // halfword table by the result itself.
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32(c.V0 - 14212u);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149150988u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 64u;
                                                        if (c.V0 == 0) {
                                                            c.S2 = c.V1;
                                                        } else {
                                                            c.S2 = c.V1;
                                                            c.S2 = mem.ReadU16(c.S6 + 26u);
                                                            c.V0 = 371u;
                                                            // A value of 371 becomes 362 when the word at
                                                            // 2147745792 - 16928 is zero; that path leaves S5 at
                                                            // 0.
                                                            c.V1 = c.S2 & 65535u;
                                                            if (c.V1 == c.V0) {
                                                                c.V0 = 2147745792u;
                                                                c.V0 = mem.ReadU32(c.V0 - 16928u);
                                                                if (c.V0 == 0) {
                                                                    c.S2 = 362u;
                                                                    goto label1352;
                                                                }
                                                            }
                                                            c.V0 = mem.ReadU16(c.S3 + 58u);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 2149056512u;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = mem.ReadU16(c.At + 2004u);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto label1356;
                                                        }
                                                        c.V0 = c.V1 & 32u;
                                                        if (c.V0 == 0) {
                                                            c.V0 = c.S2 & 65535u;
                                                            goto label1408;
                                                        }
                                                        c.V0 = c.S2 & 65535u;
                                                        c.S2 = mem.ReadU16(c.S6 + 28u);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto label1356;
                                                    }
                                                    c.S2 = mem.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 65535u;
                                                    goto label1356;
                                                    label1408:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = mem.ReadU16(c.At + 2856u);
                                                    label1352:
                                                    c.V0 = c.S2 & 65535u;
                                                    label1356:
                                                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                                    if (c.V0 != 0) {
                                                        c.A0 = 3u;
                                                    } else {
                                                        c.A0 = 3u;
                                                        c.S2 = c.S2 - 128u;
                                                        c.A0 = 10u;
                                                    }
                                                    c.A1 = mem.ReadU32(c.SP + 40u);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149151176u;
                                                    RBO7_CreateEntityFromEntity(c,m);
                                                    // The new slot gets +148 = S5, which is nonzero only
                                                    // on the bit 0x40 path that read the halfword table.
                                                    // It also gets +48 = the chosen value and +12 =
                                                    // 0xFFFC8000.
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
                                        // Every slot in S3's ring gets bits 0x10C100 set and bit
                                        // 0x20000000 cleared in +52, +106 refilled from +22 when
                                        // zero, the low nibble of +52 set, and +73 given the
                                        // result byte.
                                        c.A1 = 1048576u;
                                        c.A1 = c.A1 | 49408u;
                                        c.A0 = 3758030848u;
                                        c.A0 = c.A0 | 65535u;
                                        do {
                                            ZalriVel.Runtime.Interrupts.Poll(c,m);
                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                            c.V1 = mem.ReadU16(c.S1 + 106u);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0) {
                                                mem.WriteU32(c.S1 + 52u, c.V0);
                                            } else {
                                                mem.WriteU32(c.S1 + 52u, c.V0);
                                                c.V0 = mem.ReadU16(c.S1 + 22u);
                                                mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                            }
                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                            c.A3 = mem.ReadU8(c.SP + 48u);
                                            c.V0 = c.V0 | 15u;
                                            mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                            mem.WriteU32(c.S1 + 52u, c.V0);
                                            // The walk stops on a null link or on returning to S3.
                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                            if (c.S1 == 0) {
                                                goto label1514;
                                            }
                                        } while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 188u;
                                        goto label349;
                                        label830:
                                        c.V1 = mem.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V1 & 15u;
                                        if (c.V0 != 0) {
                                            c.V0 = c.V1 | 16u;
                                        } else {
                                            c.V0 = c.V1 | 16u;
                                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        }
                                        c.V0 = mem.ReadU32(c.S3 + 52u);
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 == 0) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                            if (c.V0 != 0) {
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1553u;
                                                c.RA = 2149151388u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Marks the hitter's counter in every ring slot as above,
                                        // except that when the target's +62 is 32767, only ring
                                        // slots whose +62 is also 32767 are marked.
                                        c.A1 = mem.ReadU16(c.FP + 58u);
                                        do {
                                            ZalriVel.Runtime.Interrupts.Poll(c,m);
                                            c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                            c.A3 = 32767u;
                                            if (c.V1 == c.A3) {
                                                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
                                                if (c.V0 != c.V1) {
                                                    goto label1504;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = mem.ReadU8(c.FP + 73u);
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0) {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                            } else {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                c.V0 = c.A0 + 1u;
                                                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                            }
                                            label1504:
                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
                label1514:
                c.S7 = c.S7 + 188u;
                label349:
                c.A3 = mem.ReadU32(c.SP + 40u);
                // The end address is 2148007936 - 16168, which is 49368 past 2147942400; the loop
                // breaks after 128 slots.
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 16168u;
                c.A3 = c.A3 + 188u;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            mem.WriteU32(c.SP + 40u, c.A3);
        }
        // Same list as the claim step; every node not in state 8 advances one step.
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
        if (c.S0 == 0) {
            c.A1 = 8u;
        } else {
            c.A1 = 8u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c,m);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                if (c.V0 != c.A1) {
                    // The node's +19 counter indexes two byte tables 8 bytes apart. The first
                    // gives the value written to +12 and +36, with that value +32 at +24 and +48;
                    // the second gives the value for +13 and +25, with that value +32 at +37 and
                    // +49.
                    c.A3 = mem.ReadU8(c.S0 + 19u);
                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.A0 = mem.ReadU8(c.SP + 48u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 2808u);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 2816u);
                    c.A3 = c.A3 + 1u;
                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 37u, (byte)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 48u);
                    // The counter is incremented. At 7 the node returns to state 8 and +19 is left
                    // at 6; otherwise the new count is stored, so a node claimed at 0 shows table
                    // entries 0 to 6.
                    c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    } else {
                        c.A3 = mem.ReadU8(c.SP + 48u);
                        mem.WriteU8(c.S0 + 19u, (byte)c.A3);
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Restores the registers saved on entry and releases the 96-byte frame.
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
        return;
    }
}
