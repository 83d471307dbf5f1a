/*
 * Runs a two-pass overlap test between two tables of 188-byte records. The first pass walks 48
 * records from 2147942400 + 11912. It stores each one's flag word in a 48-word array at 528482304
 * and, for active records that are in range, a 16-byte box 192 bytes further on. The second pass
 * walks 128 records from 2147942400 + 23944, rebuilds each one's box and takes the first stored
 * box with matching flags that overlaps it. A hit changes a value on the hit record, may spawn
 * records and start effect nodes, and sets cooldown bytes along a linked ring of records. A last
 * walk advances the effect nodes one step each.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te3
{
    /// <summary>
    /// Takes every input from memory and the register context and returns nothing. The callee-saved
    /// registers S0–S7, FP and RA are spilled to a 96-byte frame and restored at the end. In these
    /// comments "+N" is a byte offset from a record, "rec1" is a record of the first table, "rec2"
    /// is one of the second table, and X stands for 528482304, the start of the scratch area that
    /// the two passes share.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_HitDetection_mad_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Frame layout: +16 holds the rec2 y as 16 bits. +24 is a 16-bit temporary that later
        // keeps the hit kind. +32 holds the rec2 x-extent minus one, +40 the current record
        // pointer of whichever pass is running, and +48 the hit byte. +56 through +92 hold the
        // saved registers.
        c.SP = c.SP - 96u;
        // A2 walks the flag array at X one word per rec1, and S6 walks the box area at X + 192
        // sixteen bytes per rec1. Both stay in step with the record index, so the box of index i
        // is at X + 192 + 16 * i.
        c.A2 = 528482304u;
        mem.WriteU32(c.SP + 80u, c.S6);
        c.S6 = 528482304u;
        c.S6 = c.S6 | 192u;
        // A3 is the first rec1; the loop keeps it in stack slot +40 and reloads it from there on
        // every iteration.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 11912u;
        c.V0 = 1u;
        mem.WriteU32(c.SP + 92u, c.RA);
        mem.WriteU32(c.SP + 88u, c.FP);
        mem.WriteU32(c.SP + 84u, c.S7);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 72u, c.S4);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 40u, c.A3);
        } else
        {
            mem.WriteU32(c.SP + 40u, c.A3);
            // A1 points 71 bytes into the current rec1, so A1 - 11 is +60 (flags), A1 - 69 is +2,
            // A1 - 51 is +20, A1 - 55 is +16, A1 - 65 is +6, A1 - 53 is +18, A1 - 1 is +70 and A1
            // itself is +71.
            c.A1 = c.A3 + 71u;
            while (true)
            {
                // Interrupts.Poll is called at the head of every loop iteration in this method,
                // nested loops included.
                Interrupts.Poll(c, m);
                // The 16-bit flag word at +60 decides the record's path. Zero stores 0 in its flag
                // slot. A set bit 7 stores the flags but leaves the box untouched. Any other value
                // goes on to the box and range checks.
                c.V0 = mem.ReadU16(c.A1 - 11u);
                if (c.V0 == 0u)
                {
                    mem.WriteU32(c.A2, c.V0);
                } else
                {
                    // The flag word is stored before the range checks, so the second pass can
                    // still match bit-7 records even though their boxes are never written.
                    mem.WriteU32(c.A2, c.V0);
                    c.V0 = c.V0 & 128u;
                    if (c.V0 == 0u)
                    {
                        // x is the signed +2 plus or minus the signed +16: a nonzero +20 subtracts
                        // the offset and zero adds it. Example: +2 = 100 and +16 = 8 give 92 when
                        // +20 is set and 108 otherwise.
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
                        mem.WriteU32(c.S6, c.V1);
                        c.V0 = mem.ReadU16(c.A1 - 51u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                            c.V0 = c.V1 - c.V0;
                        } else
                        {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
                            c.V0 = c.V0 + c.V1;
                        }
                        mem.WriteU32(c.S6, c.V0);
                        // y is the signed +6 plus the signed +18, with no sign choice.
                        c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
                        c.V0 = mem.ReadU32(c.S6);
                        c.V0 = c.V0 + 32u;
                        // Adding 32 and comparing unsigned against 321 accepts x from -32 to 288
                        // in one test. x = -32 gives 0 and x = 288 gives 320, while x = -33 wraps
                        // to 4294967295 and fails.
                        c.V0 = (c.V0 < 321u) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.S3 = c.A0 + c.V1;
                        } else
                        {
                            c.S3 = c.A0 + c.V1;
                            c.V0 = c.S3 + 32u;
                            // Same trick for y with the limit 289, accepting -32 through 256.
                            c.V0 = (c.V0 < 289u) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                // Both extent bytes at +70 and +71 must be nonzero; a zero extent
                                // counts as no box.
                                c.V1 = mem.ReadU8(c.A1 - 1u);
                                if (c.V1 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.A1);
                                    if (c.V0 != 0u) goto L0;
                                }
                            }
                        }
                        // Out-of-range or zero-sized records get a zero flag slot. The second pass
                        // ANDs rec2 bits against this slot, so it can never match them.
                        mem.WriteU32(c.A2, 0u);
                        goto L1;
                        L0:
                        c.S6 = c.S6 + 4u;
                        mem.WriteU32(c.S6, c.V1);
                        c.S6 = c.S6 + 4u;
                        mem.WriteU32(c.S6, c.S3);
                        c.V0 = mem.ReadU8(c.A1);
                        c.S6 = c.S6 + 4u;
                        mem.WriteU32(c.S6, c.V0);
                        c.S6 = c.S6 + 4u;
                        goto L2;
                    }
                }
                L1:
                c.S6 = c.S6 + 16u;
                L2:
                c.A2 = c.A2 + 4u;
                c.A1 = c.A1 + 188u;
                c.A3 = mem.ReadU32(c.SP + 40u);
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 20936u;
                c.A3 = c.A3 + 188u;
                c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            mem.WriteU32(c.SP + 40u, c.A3);
        }
        // Second pass: rec2 records run from 2147942400 + 23944 up to 2147942400 + 48008, which is
        // the bound 2148007936 - 17528 at the loop end. That span is 24064 bytes, or 128 records.
        // Stack slot +40 holds the current rec2.
        c.A3 = 2147942400u;
        c.A3 = c.A3 + 23944u;
        c.V0 = 1u;
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 40u, c.A3);
        } else
        {
            mem.WriteU32(c.SP + 40u, c.A3);
            // S7 is kept equal to rec2 + 62. Every path to the loop end adds 188 to it exactly
            // once, either at L29 or just before a jump to L30. Offsets such as S7 - 2 therefore
            // mean rec2 + 60.
            c.S7 = c.A3 + 62u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 is the rec2 flag word at +60, and its bits steer the rest. Bits 1–5 select
                // which rec1 flag bits can hit it. Bit 0 enables a test against rec1 index 0. Bit
                // 3 chooses the value 3 or 1 stored on the matched rec1, and bit 5 enables one
                // spawn.
                c.S5 = mem.ReadU16(c.S7 - 2u);
                if (c.S5 != 0u)
                {
                    // A rec2 needs a nonzero flag word and nonzero extents at +70 and +71 to be
                    // tested at all.
                    c.V0 = mem.ReadU8(c.S7 + 8u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.S7 + 9u);
                        if (c.V0 != 0u)
                        {
                            // Bit 8 of the 32-bit word at +52 skips the record entirely, including
                            // the countdown below.
                            c.V0 = mem.ReadU32(c.S7 - 10u);
                            c.V0 = c.V0 & 256u;
                            if (c.V0 != 0u)
                            {
                                c.S0 = 0u;
                            } else
                            {
                                c.S0 = 0u;
                                // Decrements each nonzero byte of rec2 + 109 through rec2 + 119 by
                                // one; zero bytes stay zero. These 11 bytes are the per-source
                                // cooldowns checked in the pair loop and refilled from rec1 + 73
                                // after a hit. The decrement runs before the test, so a stored 5
                                // blocks that source during the next four calls that reach this
                                // loop.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                    c.V0 = c.S0 & 65535u;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V1 + 109u);
                                    if (c.V0 == 0u)
                                    {
                                        c.S0 = c.S0 + 1u;
                                    } else
                                    {
                                        c.S0 = c.S0 + 1u;
                                        c.V0 = mem.ReadU8(c.V1 + 109u);
                                        c.V0 = c.V0 - 1u;
                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 65535u;
                                    c.V0 = (c.V0 < 11u) ? 1u : 0u;
                                } while (c.V0 != 0u);
                                // Rebuilds the rec2 x the same way as the first pass: +2 minus +16
                                // when +20 is nonzero, plus +16 otherwise. S4 keeps the result.
                                c.V0 = mem.ReadU16(c.S7 - 42u);
                                c.S4 = mem.ReadU16(c.S7 - 60u);
                                if (c.V0 == 0u)
                                {
                                    goto L4;
                                }
                                c.V0 = mem.ReadU16(c.S7 - 46u);
                                c.V0 = c.S4 - c.V0;
                                goto L5;
                                L3:
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.FP + 106u);
                                mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                c.V0 = c.V0 & 127u;
                                mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                goto L10;
                                L4:
                                c.V0 = mem.ReadU16(c.S7 - 46u);
                                c.V0 = c.S4 + c.V0;
                                L5:
                                c.S4 = c.V0;
                                // Range test with a 16-bit mask. (x + 31) & 65535 below 319
                                // accepts -31 through 287, one unit narrower on each side than the
                                // first pass.
                                c.V0 = c.S4 + 31u;
                                c.V0 = c.V0 & 65535u;
                                // y is +6 plus +18 and is kept at stack +16 as 16 bits. The y
                                // range is -31 through 255, through the limit 287.
                                c.A0 = mem.ReadU16(c.S7 - 56u);
                                c.V1 = mem.ReadU16(c.S7 - 44u);
                                c.V0 = (c.V0 < 319u) ? 1u : 0u;
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0u)
                                {
                                    mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    goto L29;
                                }
                                mem.WriteU16(c.SP + 16u, (ushort)c.A0);
                                c.V0 = c.A0 + 31u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (c.V0 < 287u) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    // S2 holds bits 1–5 of the rec2 flags. Zero here means no rec1
                                    // from index 1 on can be tested against this record.
                                    c.S2 = c.S5 & 62u;
                                    goto L29;
                                }
                                c.S2 = c.S5 & 62u;
                                // The hit byte starts at zero. The pair loop sets it to 255 on the
                                // first overlap, and that ends the loop.
                                mem.WriteU8(c.SP + 48u, (byte)0);
                                c.V0 = mem.ReadU8(c.S7 + 9u);
                                c.V1 = mem.ReadU8(c.S7 + 8u);
                                // Both rec2 extents are reduced by one, so boxes that only touch
                                // count as apart. With extents 8 and 8 the allowed distance is 15,
                                // not 16.
                                c.S3 = c.V0 - 1u;
                                c.V1 = c.V1 - 1u;
                                if (c.S2 == 0u)
                                {
                                    mem.WriteU32(c.SP + 32u, c.V1);
                                } else
                                {
                                    mem.WriteU32(c.SP + 32u, c.V1);
                                    // The pair loop starts at rec1 index 1: A2 = X + 4, S6 = X +
                                    // 208, FP = the second rec1 and S1 = FP + 72. The or equals an
                                    // addition because 528482304 is a multiple of 256. Index 0 is
                                    // tested separately after the loop.
                                    c.A2 = 528482304u;
                                    c.A2 = c.A2 | 4u;
                                    c.S6 = 528482304u;
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 12100u;
                                    c.V0 = 1u;
                                    if (c.V0 == 0u)
                                    {
                                        c.S6 = c.S6 | 208u;
                                    } else
                                    {
                                        c.S6 = c.S6 | 208u;
                                        c.S1 = c.FP + 72u;
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // A rec1 is a candidate only if its stored flag word
                                            // shares a bit with S2.
                                            c.V1 = mem.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535u;
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0u)
                                            {
                                                // FP + 58 (read as S1 - 14) picks which of the 11
                                                // rec2 cooldown bytes applies to this rec1; a
                                                // nonzero byte skips the pair.
                                                c.V0 = mem.ReadU16(c.S1 - 14u);
                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = mem.ReadU8(c.V0 + 109u);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 & 128u;
                                                } else
                                                {
                                                    c.V0 = c.V1 & 128u;
                                                    // A rec1 with flag bit 7 hits without a box test. L3
                                                    // stores 255 as the hit byte and writes FP + 106,
                                                    // masked to 7 bits, into rec2 + 68.
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A3 = 255u;
                                                        goto L3;
                                                    }
                                                    c.A3 = 255u;
                                                    // x overlap test. Let d be rec1 x minus rec2 x and s
                                                    // the sum of both extents minus one. d + s is cut to
                                                    // 16 bits through stack +24, and the pair misses
                                                    // when 2s is below it, so only d in -s..s passes.
                                                    // With s = 15, d = 5 gives 20, which is not above
                                                    // 30, so it overlaps; d = -20 gives 65531 and
                                                    // misses.
                                                    c.V0 = mem.ReadU16(c.S6);
                                                    c.S6 = c.S6 + 4u;
                                                    c.V1 = mem.ReadU32(c.S6);
                                                    c.A3 = mem.ReadU32(c.SP + 32u);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S4;
                                                    c.V0 = c.V0 + c.V1;
                                                    mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 24u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S6 = c.S6 + 4u;
                                                    } else
                                                    {
                                                        c.S6 = c.S6 + 4u;
                                                        // Same test on y, using the rec2 y at stack +16 and
                                                        // the reduced rec2 y-extent in S3.
                                                        c.V0 = mem.ReadU16(c.S6);
                                                        c.S6 = c.S6 + 4u;
                                                        c.V1 = mem.ReadU32(c.S6);
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S6 = c.S6 + 4u;
                                                        } else
                                                        {
                                                            c.S6 = c.S6 + 4u;
                                                            // On a box overlap, S0 becomes the rec1 kind: FP +
                                                            // 106 (read as S1 + 34) masked to 7 bits.
                                                            c.A0 = mem.ReadU16(c.S1 + 34u);
                                                            c.V0 = mem.ReadU32(c.S1 - 20u);
                                                            c.V1 = mem.ReadU32(c.S7 - 10u);
                                                            // When both the rec1 and the rec2 have bit 20 set in
                                                            // their +52 words, the hit still counts, but the
                                                            // rec1 is left unchanged and no call is made.
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576u;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.S0 = c.A0 & 127u;
                                                            } else
                                                            {
                                                                c.S0 = c.A0 & 127u;
                                                                // Otherwise the rec1 stores the rec2 pointer at its
                                                                // +184. Its +72 byte becomes 3 when S5 bit 3 is set,
                                                                // and 1 otherwise.
                                                                c.A3 = mem.ReadU32(c.SP + 40u);
                                                                c.V0 = c.S5 & 8u;
                                                                if (c.V0 == 0u)
                                                                {
                                                                    mem.WriteU32(c.S1 + 112u, c.A3);
                                                                } else
                                                                {
                                                                    mem.WriteU32(c.S1 + 112u, c.A3);
                                                                    c.A3 = 3u;
                                                                    mem.WriteU8(c.S1, (byte)c.A3);
                                                                    goto L6;
                                                                }
                                                                c.V0 = 1u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                                L6:
                                                                c.V0 = c.S0 & 65535u;
                                                                c.A3 = 3u;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                } else
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & 32768u;
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = 4u;
                                                                        goto L7;
                                                                    }
                                                                    c.V0 = 4u;
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 14632u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149295096u;
                                                                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                c.V0 = 4u;
                                                                // V0 is 4 on both paths into L7, so this compares
                                                                // the kind with 4.
                                                                L7:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255u;
                                                                    goto L8;
                                                                }
                                                                c.A3 = 255u;
                                                                c.V0 = mem.ReadU32(c.S7 - 10u);
                                                                c.V0 = c.V0 & 16384u;
                                                                if (c.V0 == 0u)
                                                                {
                                                                    goto L8;
                                                                }
                                                                c.V0 = 2147745792u;
                                                                c.V0 = mem.ReadU32(c.V0 - 14632u);
                                                                c.A0 = 1553u;
                                                                c.RA = 2149295160u;
                                                                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255u;
                                                            // L8 ends the pair loop after a hit: the kind goes
                                                            // to rec2 + 68 and 255 goes to the hit byte.
                                                            L8:
                                                            mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                            mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                            goto L10;
                                                        }
                                                        // A y miss leaves S6 16 bytes past the box start, as
                                                        // the x-miss and no-match paths also do, so the next
                                                        // iteration reads the next box.
                                                        c.A2 = c.A2 + 4u;
                                                        goto L9;
                                                    }
                                                    c.A2 = c.A2 + 4u;
                                                    c.S6 = c.S6 + 8u;
                                                    goto L9;
                                                }
                                            }
                                            c.A2 = c.A2 + 4u;
                                            c.S6 = c.S6 + 16u;
                                            L9:
                                            c.FP = c.FP + 188u;
                                            c.V0 = 2147942400u;
                                            c.V0 = c.V0 + 20936u;
                                            c.V0 = (c.FP < c.V0) ? 1u : 0u;
                                            if (c.V0 == 0u)
                                            {
                                                break;
                                            }
                                            c.S1 = c.S1 + 188u;
                                        }
                                        c.S1 = c.S1 + 188u;
                                    }
                                }
                                L10:
                                c.V0 = c.S5 & 1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = mem.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        c.A2 = 528482304u;
                                        goto L12;
                                    }
                                    c.A2 = 528482304u;
                                    // FP is set to rec1 index 0, so on every path into L12 FP
                                    // names the rec1 that caused the hit.
                                    c.FP = 2147942400u;
                                    c.FP = c.FP + 11912u;
                                    c.V0 = 2147942400u;
                                    // 2147942400 + 11970 is +58 of rec1 index 0, its cooldown
                                    // index.
                                    c.V0 = mem.ReadU16(c.V0 + 11970u);
                                    c.A3 = mem.ReadU32(c.SP + 40u);
                                    c.S6 = 528482304u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V0 + 109u);
                                    if (c.V0 != 0u)
                                    {
                                        c.S6 = c.S6 | 192u;
                                    } else
                                    {
                                        c.S6 = c.S6 | 192u;
                                        // Only bit 0 of the index-0 flag slot is checked here; S2
                                        // plays no part.
                                        c.V0 = mem.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = mem.ReadU16(c.S6);
                                            c.S6 = 528482304u;
                                            c.V1 = 528482304u;
                                            // x test against box 0, with its extent at X + 196,
                                            // using the same arithmetic as the pair loop.
                                            c.V1 = mem.ReadU32(c.V1 + 196u);
                                            c.A3 = mem.ReadU32(c.SP + 32u);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S4;
                                            c.V0 = c.V0 + c.V1;
                                            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V0 = mem.ReadU16(c.SP + 24u);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                            if (c.V0 != 0u)
                                            {
                                                c.S6 = c.S6 | 200u;
                                            } else
                                            {
                                                c.S6 = c.S6 | 200u;
                                                c.V0 = mem.ReadU16(c.S6);
                                                c.S6 = 528482304u;
                                                c.V1 = 528482304u;
                                                // y test against the y at X + 200 and the extent at
                                                // X + 204.
                                                c.V1 = mem.ReadU32(c.V1 + 204u);
                                                c.A3 = mem.ReadU16(c.SP + 16u);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.S6 = c.S6 | 208u;
                                                } else
                                                {
                                                    c.S6 = c.S6 | 208u;
                                                    // When rec2 + 64 is nonzero, rec1 index 0 records
                                                    // the hit. It stores the rec2 pointer at its +184
                                                    // (2147942400 + 12096) and sets its +72 byte to 3 or
                                                    // 1 by S5 bit 3. It also copies rec2 + 66 into its
                                                    // +68 and rec2 + 64 into its +62.
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S7 + 2u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = c.S5 & 8u;
                                                    } else
                                                    {
                                                        c.V0 = c.S5 & 8u;
                                                        c.A3 = mem.ReadU32(c.SP + 40u);
                                                        c.At = 2147942400u;
                                                        mem.WriteU32(c.At + 12096u, c.A3);
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.A3 = 3u;
                                                        } else
                                                        {
                                                            c.A3 = 3u;
                                                            c.At = 2147942400u;
                                                            mem.WriteU8(c.At + 11984u, (byte)c.A3);
                                                            goto L11;
                                                        }
                                                        c.V0 = 1u;
                                                        c.At = 2147942400u;
                                                        mem.WriteU8(c.At + 11984u, (byte)c.V0);
                                                        L11:
                                                        c.V0 = mem.ReadU16(c.S7 + 4u);
                                                        mem.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.S7 + 2u);
                                                        mem.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                    }
                                                    // Any index-0 overlap, whether or not +64 was zero,
                                                    // sets hit byte 255 and rec2 + 72 = 128. It also
                                                    // sets rec2 + 68 to +106 of index 0, masked to 7
                                                    // bits.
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
                                // No hit from either test, so the record is done.
                                c.V0 = mem.ReadU8(c.SP + 48u);
                                if (c.V0 == 0u)
                                {
                                    goto L29;
                                }
                                L12:
                                c.A0 = mem.ReadU32(c.S7 + 30u);
                                if (c.A0 == 0u)
                                {
                                    c.S3 = c.A0;
                                } else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = mem.ReadU16(c.S7 + 6u);
                                    mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                    c.V0 = mem.ReadU8(c.S7 + 10u);
                                    mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    goto L13;
                                }
                                c.S3 = mem.ReadU32(c.SP + 40u);
                                L13:
                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        // The hit kind (FP + 106, 7 bits) is kept at stack +24; it
                                        // is read again when a drop is chosen after L22.
                                        c.V0 = mem.ReadU16(c.FP + 106u);
                                        c.V0 = c.V0 & 127u;
                                        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
                                        c.V1 = mem.ReadU16(c.SP + 24u);
                                        c.V0 = 2u;
                                        // Kind 2 always spawns; kind 6 spawns only when S5 bit 5
                                        // is set.
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6u;
                                        } else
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
                                        // The call at 2149312360 receives a range of 6016 bytes,
                                        // 32 records of 188, from 2147942400 + 41992 to 2147942400
                                        // + 48008: the last 32 entries of the second table. A
                                        // nonzero V0 is passed as A2, with A0 = 7 and A1 = rec2,
                                        // to TE3_CreateEntityFromEntity.
                                        c.A0 = 2148007936u;
                                        c.A0 = c.A0 - 23544u;
                                        c.A1 = c.A0 + 6016u;
                                        c.RA = 2149295724u;
                                        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360u);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u)
                                        {
                                            c.A0 = 7u;
                                        } else
                                        {
                                            c.A0 = 7u;
                                            c.A1 = mem.ReadU32(c.SP + 40u);
                                            c.A2 = c.S1;
                                            c.RA = 2149295748u;
                                            TE3_CreateEntityFromEntity(c, m);
                                        }
                                        L14:
                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.S5 = mem.ReadU16(c.At + 3328u);
                                        if (c.S5 == 0u)
                                        {
                                            c.V0 = 65535u;
                                        } else
                                        {
                                            c.V0 = 65535u;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7u;
                                            c.A0 = 1u;
                                            c.V0 = c.V0 & 65535u;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            c.V1 = mem.ReadU8(c.At - 16632u);
                                            c.A0 = c.A0 << ((int)c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0;
                                            mem.WriteU8(c.At - 16632u, (byte)c.V1);
                                        }
                                        // When bit 1 of the byte at 2148073472 + 29727 is set,
                                        // this step runs at most once per S3. It is guarded by bit
                                        // 24 of S3's +52 word, which is set at the end.
                                        c.V0 = 2148073472u;
                                        c.V0 = mem.ReadU8(c.V0 + 29727u);
                                        c.V0 = c.V0 & 2u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = 16777216u;
                                        } else
                                        {
                                            c.S1 = 16777216u;
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0u)
                                            {
                                                // If the word at 2148073472 + 28352 is nonzero, the
                                                // routine whose address is at 2147745792 - 14672 is
                                                // called with the word after it. The word is then
                                                // cleared.
                                                c.S0 = 2148073472u;
                                                c.S0 = c.S0 + 28352u;
                                                c.V0 = mem.ReadU32(c.S0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148073472u;
                                                    c.A0 = mem.ReadU32(c.A0 + 28356u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14672u);
                                                    c.RA = 2149295932u;
                                                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                    mem.WriteU32(c.S0, 0u);
                                                }
                                                // +58 times 40 (shift by 2, add, shift by 3) indexes
                                                // 40-byte rows of the table whose address is at
                                                // 2147745792 - 14588. The row's first word is
                                                // passed, with A1 = 0, to 2149306504. Later code
                                                // reads +4 and +22 through +32 of the same row.
                                                c.V1 = mem.ReadU16(c.S3 + 58u);
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792u;
                                                c.V1 = mem.ReadU32(c.V1 - 14588u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = mem.ReadU32(c.V0);
                                                c.A1 = 0u;
                                                c.RA = 2149295980u;
                                                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149306504u);
                                                c.V0 = mem.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 | c.S1;
                                                mem.WriteU32(c.S3 + 52u, c.V0);
                                            }
                                        }
                                        // rec2 flag bit 3 together with bit 2 of the rec1 +60 word
                                        // skips the value change and goes straight to L22. Both
                                        // branches reset the hit byte to 0 here; later code may
                                        // set it again before it is copied into the ring's +73
                                        // bytes.
                                        c.V0 = mem.ReadU16(c.S7 - 2u);
                                        c.V0 = c.V0 & 8u;
                                        if (c.V0 == 0u)
                                        {
                                            mem.WriteU8(c.SP + 48u, (byte)0);
                                        } else
                                        {
                                            mem.WriteU8(c.SP + 48u, (byte)0);
                                            c.V0 = mem.ReadU16(c.FP + 60u);
                                            c.V0 = c.V0 & 4u;
                                            if (c.V0 != 0u)
                                            {
                                                goto L22;
                                            }
                                        }
                                        // A zero S3 + 62 goes straight to L22. A nonzero one takes
                                        // the value path only when rec1 + 64 is also nonzero;
                                        // otherwise the result S5 stays 0.
                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 = 0u;
                                            } else
                                            {
                                                c.S5 = 0u;
                                                // Unless rec1 flag bit 7 is set, the contact point
                                                // becomes the midpoint of the two boxes. S6 still
                                                // points 16 bytes past the matched box (X + 208 for
                                                // index 0). Bit-7 hits never moved S6 over a box, so
                                                // they are excluded.
                                                c.V0 = mem.ReadU16(c.FP + 60u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S6 = c.S6 - 16u;
                                                    c.V0 = mem.ReadU16(c.S6);
                                                    c.S6 = c.S6 + 8u;
                                                    c.A3 = mem.ReadU16(c.SP + 16u);
                                                    // Each average sign-extends the 16-bit sum, adds its
                                                    // sign bit and shifts right, which rounds toward
                                                    // zero in the low 16 bits. x = 100 and box x = -20
                                                    // give 40, and a sum of -3 gives -1. S4 gets the x
                                                    // and stack +16 the y.
                                                    c.V0 = c.S4 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = mem.ReadU16(c.S6);
                                                    c.S4 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    mem.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                }
                                                // The list head is 2147942400 + 65536 + 27292 + 52 *
                                                // E, where E is the word at 2148073472 + 28328. 52E
                                                // is built as ((E * 3) * 4 + E) * 4, so E = 2 adds
                                                // 104. Nodes chain through their first word, and a
                                                // zero link ends the list.
                                                c.V0 = 2148073472u;
                                                c.V0 = mem.ReadU32(c.V0 + 28328u);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 2148007936u;
                                                c.V0 = c.V0 + 27292u;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0u)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V1 = mem.ReadU16(c.S0 + 50u);
                                                        c.V0 = 8u;
                                                        // Takes the first node whose +50 is 8, sets its +14
                                                        // to 409 and its +50 to 2, and stops. When no node
                                                        // has 8, nothing starts.
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409u;
                                                        } else
                                                        {
                                                            c.V0 = 409u;
                                                            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                            c.RA = 2149296236u;
                                                            // Two Random_te3 draws give x' = S4 + (r & 7) - 13
                                                            // and y' = y + (r & 7) - 10. The node's 16-bit pairs
                                                            // at +8, +20, +32 and +44 take x' - 3 or x' + 29 and
                                                            // y' - 3 or y' + 29, a 32-unit square. Its step
                                                            // counter +19 restarts at 0. Example: S4 = 100 and r
                                                            // & 7 = 5 give x' = 92, so 89 and 121.
                                                            Random_te3(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.V0 = c.V0 - 13u;
                                                            c.V0 = c.S4 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                            c.RA = 2149296276u;
                                                            Random_te3(c, m);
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
                                                            // +38 becomes one more than the larger of rec1 + 36
                                                            // and rec2 + 36.
                                                            c.V1 = mem.ReadU16(c.FP + 36u);
                                                            c.V0 = mem.ReadU16(c.S7 - 26u);
                                                            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.V0 = mem.ReadU16(c.FP + 36u);
                                                                c.V0 = c.V0 + 1u;
                                                            } else
                                                            {
                                                                c.V0 = mem.ReadU16(c.S7 - 26u);
                                                                c.V0 = c.V0 + 1u;
                                                            }
                                                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                            c.V0 = 2u;
                                                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = mem.ReadU32(c.S0);
                                                    } while (c.S0 != 0u);
                                                }
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 32767u;
                                                } else
                                                {
                                                    c.A3 = 32767u;
                                                    // An S3 + 62 of 32767 leaves the result at 0.
                                                    // Otherwise the routine whose address is read from
                                                    // 2147745792 - 14556 gets rec2 and rec1, and its V0
                                                    // becomes the result S5. A rec1 +60 exactly equal to
                                                    // 4 forces 0.
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0u;
                                                        goto L15;
                                                    }
                                                    c.S5 = 0u;
                                                    c.A0 = mem.ReadU32(c.SP + 40u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14556u);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149296456u;
                                                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = mem.ReadU16(c.FP + 60u);
                                                    c.V0 = 4u;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0u;
                                                    }
                                                    // A record is built here only when three things
                                                    // hold: bit 1 of the byte at 2148073472 + 29723 is
                                                    // set, bit 26 of S3's +52 is clear, and the result
                                                    // is nonzero. The record comes from 2147942400 +
                                                    // 54024 to + 60040, another 32 records, and is
                                                    // passed to TE3_DestroyEntity. It is then filled:
                                                    // +38 = 4, +40 = 2149318656 - 20188, +2 and +6 = the
                                                    // contact point, and +48 = the result.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = mem.ReadU8(c.V0 + 29723u);
                                                    c.V0 = c.V0 & 2u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = 67108864u;
                                                        goto L15;
                                                    }
                                                    c.V1 = 67108864u;
                                                    c.V0 = mem.ReadU32(c.S3 + 52u);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.S5 & 65535u;
                                                        goto L15;
                                                    }
                                                    c.V0 = c.S5 & 65535u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto L16;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 11512u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149296548u;
                                                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360u);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto L16;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149296568u;
                                                    TE3_DestroyEntity(c, m);
                                                    c.V0 = 4u;
                                                    mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                    c.V0 = 2149318656u;
                                                    c.V0 = c.V0 - 20188u;
                                                    mem.WriteU32(c.S1 + 40u, c.V0);
                                                    mem.WriteU16(c.S1 + 2u, (ushort)c.S4);
                                                    c.A3 = mem.ReadU16(c.SP + 16u);
                                                    mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                    mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                    goto L15;
                                                }
                                                c.S5 = 0u;
                                            }
                                            L15:
                                            c.V1 = c.S5 & 65535u;
                                            L16:
                                            c.V0 = 49152u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 32768u;
                                            } else
                                            {
                                                c.V0 = c.S5 & 32768u;
                                                // Other results with bit 15 set use 9 as the hit
                                                // byte. With bit 15 clear, a 10-entry 16-bit table
                                                // at 2149056512 + 3948 is scanned against bits 6–15
                                                // of rec1 + 66. The first entry sharing a bit picks
                                                // the hit byte from the byte table right after it,
                                                // at + 3968. No match, or no bits set there, leaves
                                                // the hit byte at 0.
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 9u;
                                                } else
                                                {
                                                    c.A3 = 9u;
                                                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    goto L18;
                                                }
                                                c.S2 = mem.ReadU16(c.FP + 66u);
                                                c.V0 = c.S2 & 65472u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = 0u;
                                                    goto L18;
                                                }
                                                c.S0 = 0u;
                                                c.A0 = 2149056512u;
                                                c.A0 = c.A0 + 3948u;
                                                c.V1 = c.S0 & 65535u;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = mem.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S0 = c.S0 + 1u;
                                                        goto L17;
                                                    }
                                                    c.S0 = c.S0 + 1u;
                                                    c.V0 = c.S0 & 65535u;
                                                    c.V0 = (c.V0 < 10u) ? 1u : 0u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 65535u;
                                                }
                                                c.V1 = c.S0 & 65535u;
                                                c.V0 = c.S5 & 65535u;
                                                goto L19;
                                                L17:
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.V1 = mem.ReadU8(c.At + 3968u);
                                                mem.WriteU8(c.SP + 48u, (byte)c.V1);
                                                goto L18;
                                            }
                                            c.V0 = mem.ReadU8(c.S3 + 72u);
                                            c.S5 = 0u;
                                            c.V0 = c.V0 | 32u;
                                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            L18:
                                            c.V0 = c.S5 & 65535u;
                                            L19:
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 32768u;
                                                goto L27;
                                            }
                                            c.V0 = c.S5 & 32768u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 16383u;
                                            } else
                                            {
                                                // Bit 15 set: the low 14 bits are added to S3 + 62,
                                                // and the sum is capped at the 16-bit value at +4 of
                                                // S3's 40-byte row. Example: 90 + 30 with a cap of
                                                // 100 stores 100.
                                                c.V0 = c.S5 & 16383u;
                                                c.V1 = mem.ReadU16(c.S3 + 62u);
                                                c.A0 = mem.ReadU16(c.S3 + 58u);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                mem.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                c.A0 = 2147745792u;
                                                c.A0 = mem.ReadU32(c.A0 - 14588u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = mem.ReadU16(c.V0 + 4u);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = ((int)c.S2 < (int)c.V1) ? 1u : 0u;
                                                if (c.V1 == 0u)
                                                {
                                                    goto L21;
                                                }
                                                mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                goto L21;
                                            }
                                            // Bit 15 clear: the low 14 bits are subtracted. When
                                            // S3's +52 has bit 4, the routine at 2147745792 -
                                            // 14632 is called first, with 1584 if rec1 + 106 has
                                            // bit 7 and 1755 otherwise.
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 = c.S5 & 16383u;
                                            } else
                                            {
                                                c.S5 = c.S5 & 16383u;
                                                c.V0 = mem.ReadU16(c.FP + 106u);
                                                c.V0 = c.V0 & 128u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 1584u;
                                                } else
                                                {
                                                    c.A0 = 1584u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32(c.V0 - 14632u);
                                                    goto L20;
                                                }
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14632u);
                                                c.A0 = 1755u;
                                                L20:
                                                c.RA = 2149296932u;
                                                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A current value of 32766 is left unchanged.
                                            // Otherwise 3 is or-ed into S3 + 72 when the value is
                                            // below twice the amount, 2 when it is below four
                                            // times, and 1 otherwise, before subtracting. Example:
                                            // value 50 and amount 30 give 3 and leave 20; amount
                                            // 10 gives 1 and leaves 40.
                                            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            c.V0 = 32766u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 65535u;
                                            } else
                                            {
                                                c.A0 = c.S5 & 65535u;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = mem.ReadU8(c.S3 + 72u);
                                                    c.V0 = c.V0 | 3u;
                                                } else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 2u;
                                                    } else
                                                    {
                                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 1u;
                                                    }
                                                }
                                                mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                c.V0 = mem.ReadU16(c.S3 + 62u);
                                                c.V0 = c.V0 - c.S5;
                                                mem.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                            }
                                            // When rec1 + 66 has bit 6 and S3 + 60 has bit 4,
                                            // another record from the +41992 range is created with
                                            // A0 = 13 from rec2. Its +2 and +6 get the contact
                                            // point, +36 gets 192, and +48 gets 1 when the contact
                                            // x is greater than rec2 + 2 as signed 16-bit values.
                                            c.V0 = mem.ReadU16(c.FP + 66u);
                                            c.V0 = c.V0 & 64u;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = mem.ReadU16(c.S3 + 60u);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 23544u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149297092u;
                                                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360u);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.A0 = 13u;
                                                    } else
                                                    {
                                                        c.A0 = 13u;
                                                        c.A1 = mem.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149297116u;
                                                        TE3_CreateEntityFromEntity(c, m);
                                                        c.V0 = c.S4 << 16;
                                                        c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                        if (c.V1 == 0u)
                                                        {
                                                            c.V0 = 1u;
                                                        } else
                                                        {
                                                            c.V0 = 1u;
                                                            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                        }
                                                        mem.WriteU16(c.S1 + 2u, (ushort)c.S4);
                                                        c.A3 = mem.ReadU16(c.SP + 16u);
                                                        c.V0 = 192u;
                                                        mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                            L21:
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            } else
                                            {
                                                c.S1 = c.S3;
                                                // The cooldown byte sits at record + (rec1 + 58) +
                                                // 109 and is set to rec1 + 73. Records at a higher
                                                // address than S3 get one more.
                                                c.A1 = mem.ReadU16(c.FP + 58u);
                                                c.A2 = 4194304u;
                                                c.V1 = c.S1 + c.A1;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = mem.ReadU8(c.FP + 73u);
                                                    c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    } else
                                                    {
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        c.V0 = c.A0 + 1u;
                                                        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                    }
                                                    // Unless rec2 + 52 has bit 22, rec1 + 88 is copied
                                                    // to each ring record's +88.
                                                    c.V0 = mem.ReadU32(c.S7 - 10u);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = mem.ReadU16(c.FP + 88u);
                                                        mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                    }
                                                    // A zero +106 is refilled from +22 only when the low
                                                    // four bits of +52 are also clear. Those four bits
                                                    // are then all set, and the hit byte is stored at
                                                    // +73.
                                                    c.V0 = mem.ReadU16(c.S1 + 106u);
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = mem.ReadU32(c.S1 + 52u);
                                                        c.V0 = c.V0 & 15u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = mem.ReadU16(c.S1 + 22u);
                                                            mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = mem.ReadU32(c.S1 + 52u);
                                                    c.A3 = mem.ReadU8(c.SP + 48u);
                                                    c.V0 = c.V0 | 15u;
                                                    mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                    mem.WriteU32(c.S1 + 52u, c.V0);
                                                    // The walk stops on a null link, going through L29,
                                                    // or on returning to S3, where S7 is advanced here
                                                    // before L30. Either way S7 moves by 188 once.
                                                    c.S1 = mem.ReadU32(c.S1 + 96u);
                                                    if (c.S1 == 0u)
                                                    {
                                                        goto L29;
                                                    }
                                                    if (c.S1 == c.S3)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 188u;
                                                goto L30;
                                            }
                                        }
                                        L22:
                                        c.A0 = c.S3;
                                        c.RA = 2149297356u;
                                        TE3_PreventEntityFromRespawning(c, m);
                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                        c.A0 = 2147745792u;
                                        c.A0 = mem.ReadU32(c.A0 - 14588u);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = mem.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V0 & 128u;
                                        // Unless S3 + 72 has bit 7, the routine whose address is
                                        // at 2147745792 - 14524 gets row +24 in A0 and row +22 in
                                        // A1.
                                        if (c.V0 != 0u)
                                        {
                                            c.S4 = c.V1 + c.A0;
                                        } else
                                        {
                                            c.S4 = c.V1 + c.A0;
                                            c.A0 = mem.ReadU16(c.S4 + 24u);
                                            c.A1 = mem.ReadU16(c.S4 + 22u);
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14524u);
                                            c.RA = 2149297428u;
                                            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                            // With S3 + 52 bit 12, the word at 2148073472 + 30368
                                            // is incremented while it is at most 999998 (983040 |
                                            // 16958), so it stops at 999999.
                                            c.V0 = mem.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 4096u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = 983040u;
                                            } else
                                            {
                                                c.V0 = 983040u;
                                                c.A0 = 2148073472u;
                                                c.A0 = c.A0 + 30368u;
                                                c.V1 = mem.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958u;
                                                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 + 1u;
                                                } else
                                                {
                                                    c.V0 = c.V1 + 1u;
                                                    mem.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 10–11 of the 16-bit value at S3 + 52 become 1–3
                                        // after shifting by 10. That value picks a threshold byte
                                        // at 2149056512 + 3928 + value, and the drop happens when
                                        // rand() & 255 is below it. A threshold of 64 means 64
                                        // chances in 256.
                                        c.V0 = mem.ReadU16(c.S3 + 52u);
                                        c.S0 = c.V0 & 3072u;
                                        if (c.S0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        } else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 2149297508u;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V1;
                                            c.V1 = mem.ReadU8(c.At + 3928u);
                                            c.V0 = c.V0 & 255u;
                                            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                            if (c.V0 == 0u)
                                            {
                                                c.A1 = 1048576u;
                                                goto L26;
                                            }
                                            // A drop needs a record from the +41992 range; a zero
                                            // return means nothing is created.
                                            c.A1 = 1048576u;
                                            c.A0 = 2148007936u;
                                            c.A0 = c.A0 - 23544u;
                                            c.A1 = c.A0 + 6016u;
                                            c.RA = 2149297556u;
                                            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360u);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u)
                                            {
                                                c.V0 = 5u;
                                            } else
                                            {
                                                c.V0 = 5u;
                                                // When the stored hit kind is 5, the value comes
                                                // from a table of 16-bit (limit, value) pairs at
                                                // 2149056512 + 4044. r = rand() & 4095 skips pairs
                                                // whose limit is below r and takes the value after
                                                // the first limit at or above it. Limits 50 and 300
                                                // with r = 100 take the second pair's value.
                                                c.V1 = mem.ReadU16(c.SP + 24u);
                                                if (c.V1 == c.V0)
                                                {
                                                    c.S0 = 2149056512u;
                                                    c.S0 = c.S0 + 4044u;
                                                    c.RA = 2149297600u;
                                                    SoTN_main.rand(c, m);
                                                    c.V1 = c.V0 & 4095u;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = mem.ReadU16(c.S0);
                                                        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.S0 = c.S0 + 2u;
                                                            break;
                                                        }
                                                        c.S0 = c.S0 + 2u;
                                                        c.S0 = c.S0 + 2u;
                                                    }
                                                } else
                                                {
                                                    // Other kinds draw r = rand() & 255. When r is below
                                                    // row +30, the value is row +26, and a nonzero +58
                                                    // table entry n also sets bit n - 1 in the array at
                                                    // 2147745792 - 16600. Otherwise r minus row +30
                                                    // below row +32 picks row +28.
                                                    c.RA = 2149297640u;
                                                    SoTN_main.rand(c, m);
                                                    c.V1 = mem.ReadU16(c.S4 + 30u);
                                                    c.A0 = c.V0 & 255u;
                                                    c.V1 = (c.A0 < c.V1) ? 1u : 0u;
                                                    if (c.V1 != 0u)
                                                    {
                                                        c.V0 = mem.ReadU16(c.S3 + 58u);
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512u;
                                                        c.At = c.At + c.V0;
                                                        c.S5 = mem.ReadU16(c.At + 3328u);
                                                        c.S2 = mem.ReadU16(c.S4 + 26u);
                                                        if (c.S5 == 0u)
                                                        {
                                                            c.V0 = 65535u;
                                                            goto L24;
                                                        }
                                                        c.V0 = 65535u;
                                                        c.V0 = c.S5 + c.V0;
                                                        c.A1 = c.V0 & 7u;
                                                        c.A0 = 1u;
                                                        c.V0 = c.V0 & 65535u;
                                                        c.V0 = c.V0 >> 3;
                                                        c.At = 2147745792u;
                                                        c.At = c.At + c.V0;
                                                        c.V1 = mem.ReadU8(c.At - 16600u);
                                                        c.A0 = c.A0 << ((int)c.A1 & 31);
                                                        c.V1 = c.V1 | c.A0;
                                                        c.At = 2147745792u;
                                                        c.At = c.At + c.V0;
                                                        mem.WriteU8(c.At - 16600u, (byte)c.V1);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto L25;
                                                    }
                                                    c.V0 = mem.ReadU16(c.S4 + 30u);
                                                    c.V1 = mem.ReadU16(c.S4 + 32u);
                                                    c.S2 = c.A0 - c.V0;
                                                    c.V0 = c.S2 & 65535u;
                                                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        goto L23;
                                                    }
                                                    c.S2 = mem.ReadU16(c.S4 + 28u);
                                                    c.V0 = c.S2 & 65535u;
                                                    goto L25;
                                                }
                                                c.S2 = mem.ReadU16(c.S0);
                                                c.V0 = c.S2 & 65535u;
                                                goto L25;
                                                L23:
                                                c.RA = 2149297816u;
                                                SoTN_main.rand(c, m);
                                                c.V0 = c.V0 & 31u;
                                                c.V0 = c.V0 << 1;
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V0;
                                                c.S2 = mem.ReadU16(c.At + 3980u);
                                                L24:
                                                c.V0 = c.S2 & 65535u;
                                                L25:
                                                c.V0 = (c.V0 < 128u) ? 1u : 0u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 3u;
                                                } else
                                                {
                                                    c.A0 = 3u;
                                                    c.S2 = c.S2 - 128u;
                                                    c.A0 = 10u;
                                                }
                                                c.A1 = mem.ReadU32(c.SP + 40u);
                                                c.A2 = c.S1;
                                                c.RA = 2149297876u;
                                                TE3_CreateEntityFromEntity(c, m);
                                                c.V0 = 4294705152u;
                                                c.V0 = c.V0 | 32768u;
                                                mem.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                mem.WriteU32(c.S1 + 12u, c.V0);
                                            }
                                            c.S1 = c.S3;
                                        }
                                        c.A1 = 1048576u;
                                        L26:
                                        c.A1 = c.A1 | 49408u;
                                        c.A0 = 3758030848u;
                                        c.A0 = c.A0 | 65535u;
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                            c.V1 = mem.ReadU16(c.S1 + 106u);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0u)
                                            {
                                                mem.WriteU32(c.S1 + 52u, c.V0);
                                            } else
                                            {
                                                mem.WriteU32(c.S1 + 52u, c.V0);
                                                c.V0 = mem.ReadU16(c.S1 + 22u);
                                                mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                            }
                                            c.V0 = mem.ReadU32(c.S1 + 52u);
                                            c.A3 = mem.ReadU8(c.SP + 48u);
                                            c.V0 = c.V0 | 15u;
                                            mem.WriteU8(c.S1 + 73u, (byte)c.A3);
                                            mem.WriteU32(c.S1 + 52u, c.V0);
                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                            if (c.S1 == 0u)
                                            {
                                                goto L29;
                                            }
                                        } while (c.S1 != c.S3);
                                        // The ring closed back at S3; S7 is advanced here because
                                        // L30 skips the increment at L29.
                                        c.S7 = c.S7 + 188u;
                                        goto L30;
                                        L27:
                                        c.V1 = mem.ReadU8(c.S3 + 72u);
                                        c.V0 = c.V1 & 15u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = c.V1 | 16u;
                                        } else
                                        {
                                            c.V0 = c.V1 | 16u;
                                            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        }
                                        c.V0 = mem.ReadU32(c.S3 + 52u);
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = c.S3;
                                        } else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32(c.V0 - 14632u);
                                                c.A0 = 1553u;
                                                c.RA = 2149298080u;
                                                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Sets cooldowns over the ring as at L21. If rec2 + 62 is
                                        // 32767, only ring records whose +62 is also 32767 get
                                        // one.
                                        c.A1 = mem.ReadU16(c.FP + 58u);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                            c.A3 = 32767u;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
                                                if (c.V0 != c.V1)
                                                {
                                                    goto L28;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = mem.ReadU8(c.FP + 73u);
                                            c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                            if (c.V0 == 0u)
                                            {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                            } else
                                            {
                                                mem.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                c.V0 = c.A0 + 1u;
                                                mem.WriteU8(c.V1 + 109u, (byte)c.V0);
                                            }
                                            L28:
                                            c.S1 = mem.ReadU32(c.S1 + 96u);
                                        } while (c.S1 != 0u && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
                L29:
                c.S7 = c.S7 + 188u;
                L30:
                c.A3 = mem.ReadU32(c.SP + 40u);
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 17528u;
                c.A3 = c.A3 + 188u;
                c.V0 = (c.A3 < c.V0) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                mem.WriteU32(c.SP + 40u, c.A3);
            }
            mem.WriteU32(c.SP + 40u, c.A3);
        }
        // After both passes, the same linked list as in the hit path (head at 52 * E) is walked,
        // and every node whose +50 is not 8 advances one step.
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 28328u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 27292u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u)
        {
            c.A1 = 8u;
        } else
        {
            c.A1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                if (c.V0 != c.A1)
                {
                    // The step counter at +19 indexes two byte tables at 2149056512 + 3932 and +
                    // 3940. The first value goes to bytes +12 and +36, and that value plus 32 to
                    // +24 and +48. The second goes to +13 and +25, and plus 32 to +37 and +49.
                    c.A3 = mem.ReadU8(c.S0 + 19u);
                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.A0 = mem.ReadU8(c.SP + 48u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 3932u);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 48u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 3940u);
                    c.A3 = c.A3 + 1u;
                    mem.WriteU8(c.SP + 48u, (byte)c.A3);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 37u, (byte)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 48u);
                    // After the step with counter 6 the node returns to +50 = 8; otherwise the
                    // incremented counter is stored. A node started at counter 0 therefore runs
                    // seven steps, using table entries 0–6.
                    c.V0 = (c.V0 < 7u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
                    } else
                    {
                        c.A3 = mem.ReadU8(c.SP + 48u);
                        mem.WriteU8(c.S0 + 19u, (byte)c.A3);
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Restores the saved registers and releases the 96-byte frame.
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
