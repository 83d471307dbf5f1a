/*
 * Manages a table of 8-byte entries, reached through the pointer word at 0x80033564, that divides
 * an address range into blocks: word 0 holds a 28-bit address plus flag bits (0x80000000 on
 * available blocks, 0x40000000 on the entry holding the rest of the range, 0x2FFFFFFF as a whole
 * marks an empty slot) and word 1 holds the size. The word at 0x80033560 is the index of the last
 * live entry and the word at 0x8003355C is the entry limit. SpuMalloc rounds a size, picks the
 * first fitting entry and splits it, while _SpuMallocSeparateTo3 takes a block at a caller-given
 * address out of one named entry, splitting it into up to three pieces. Both finish by calling
 * _spu_gcSPU, which merges, empties, sorts and trims the table. All values pass through CpuContext
 * registers and stack words, with the result in V0 and 0xFFFFFFFF meaning failure.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_main
{
    /// <summary>
    /// Takes the requested size in A0 and leaves in V0 either word 0 of the allocated entry or
    /// 0xFFFFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuMalloc(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any IMemory other than PSMemory.
        PSMemory mm = (PSMemory)m;
        // Base for the allocator's global words; every fixed address read below is seg2 plus an
        // offset.
        uint seg2 = 0x8003_0000;
        c.V0 = mm.ReadU32(seg2 + 0x30A4);
        // Builds a 0x28-byte frame and saves S0–S3 and RA, interleaved with their new values;
        // every exit path reaches the shared epilogue that reloads these slots.
        c.SP = c.SP - 0x28;
        mm.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mm.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = 0;
        mm.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = 0xFFFFFFFF;
        mm.WriteU32(c.SP + 0x20, c.RA);
        // S3 is the amount the trailing entry must keep back: zero when the word at 0x800330A4 is
        // zero, else (0x10000 minus the word at 0x800330A8) shifted left by the count at
        // 0x80033528, e.g. 0x10000 - 0xF000 = 0x1000, shifted by 3 gives 0x8000.
        if (c.V0 == 0)
        {
            mm.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = 0;
        }
        else
        {
            mm.WriteU32(c.SP + 0x1C, c.S3);
            c.V0 = 0x10000;
            c.V1 = mm.ReadU32(seg2 + 0x30A8);
            c.A0 = mm.ReadU32(seg2 + 0x3528);
            c.V0 = c.V0 - c.V1;
            c.S3 = c.V0 << (int)(c.A0 & 0x1F);
        }

        // Rounding: if the request has any bit that is clear in the word at 0x80033530, that word
        // is added first; the low bits are then cut by shifting right and back left by the count
        // at 0x80033528. Example with 0x3F and a count of 6: request 0x45 has bit 0x40 outside
        // 0x3F, so 0x45 + 0x3F = 0x84, and 0x84 >> 6 << 6 = 0x80.
        c.V1 = mm.ReadU32(seg2 + 0x3530);
        c.V0 = ~(0U | c.V1);
        c.V0 = c.S1 & c.V0;
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.A0 = c.S1 + c.V1;
        }
        c.V0 = mm.ReadU32(seg2 + 0x3528);
        c.V1 = mm.ReadU32(seg2 + 0x3564);
        // Arithmetic shift, so a value with its top bit set stays negative after the shift pair.
        c.S1 = (uint)((int)(c.A0) >> (int)(c.V0 & 0x1F));
        c.S1 = c.S1 << (int)(c.V0 & 0x1F);
        // When entry 0 already carries 0x40000000, index 0 is taken directly, with no compaction
        // and no search.
        c.V0 = mm.ReadU32(c.V1);
        c.V1 = 0x40000000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.RA = 0x800284C8;
            // Compacts first so the search sees merged, address-ordered entries.
            _spu_gcSPU(c, m);
            c.V1 = mm.ReadU32(seg2 + 0x355C);
            // First-fit search over indices below the limit at 0x8003355C: an entry matches if it
            // has 0x40000000, or if it has 0x80000000 and its size is at least the rounded
            // request. S2 stays 0xFFFFFFFF if nothing matches.
            c.V0 = (uint)((int)(c.S0) < (int)(c.V1) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.S0 << 3;
            }
            else
            {
                c.V0 = c.S0 << 3;
                c.A3 = 0x40000000;
                c.A2 = 0x80000000;
                c.A1 = c.V1;
                c.V1 = mm.ReadU32(seg2 + 0x3564);
                c.A0 = c.V0 + c.V1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = mm.ReadU32(c.A0);
                    c.V0 = c.V1 & c.A3;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 & c.A2;
                    }
                    else
                    {
                        c.V0 = c.V1 & c.A2;
                        if (c.V0 == 0)
                        {
                            goto loc_80024A30;
                        }
                        c.V0 = mm.ReadU32(c.A0 + 0x4);
                        // Unsigned compare: an available entry smaller than the request is
                        // skipped.
                        c.V0 = (uint)(c.V0 < c.S1 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            goto loc_80024A30;
                        }
                    }
                    // S2 records the matching index and the search ends.
                    c.S2 = c.S0;
                    goto loc_80024A40;
                loc_80024A30:
                    c.S0 = c.S0 + 1;
                    c.V0 = (uint)((int)(c.S0) < (int)(c.A1) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = c.A0 + 8;
                }
                c.A0 = c.A0 + 8;
            }
        }
    loc_80024A40:
        c.V0 = 0xFFFFFFFF;
        // No match: V0 keeps 0xFFFFFFFF as the failure result.
        if (c.S2 == c.V0)
        {
            c.S0 = c.S2 << 3;
        }
        else
        {
            c.S0 = c.S2 << 3;
            c.A3 = mm.ReadU32(seg2 + 0x3564);
            c.A2 = c.S0 + c.A3;
            c.V1 = mm.ReadU32(c.A2);
            c.T0 = 0x40000000;
            c.V0 = c.V1 & c.T0;
            // Taking from the trailing entry: the request comes off its start, and the remainder,
            // still flagged 0x40000000, goes into slot S2+1.
            if (c.V0 != 0)
            {
                c.V0 = mm.ReadU32(seg2 + 0x355C);
                c.V0 = (uint)((int)(c.S2) < (int)(c.V0) ? 1 : 0);
                // Fails when S2 is not below the limit, since the remainder needs the next slot.
                if (c.V0 == 0)
                {
                    c.V0 = 0xFFFFFFFF;
                }
                else
                {
                    c.V0 = 0xFFFFFFFF;
                    c.V0 = mm.ReadU32(c.A2 + 0x4);
                    // Also fails when the trailing size minus the reserve S3 is below the request
                    // (unsigned), e.g. size 0x9000, S3 0x8000, request 0x2000 gives 0x1000 <
                    // 0x2000.
                    c.V0 = c.V0 - c.S3;
                    c.V0 = (uint)(c.V0 < c.S1 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xFFFFFFFF;
                    }
                    else
                    {
                        c.V0 = 0xFFFFFFFF;
                        c.A1 = 0x0FFF0000;
                        c.A1 = c.A1 | 0xFFFF;
                        // Example: entry {0x40001000, 0x5000} and request 0x800 give slot S2+1 =
                        // {0x40001800, 0x4800}; the last index becomes S2+1.
                        c.A0 = c.S2 + 1;
                        c.V1 = c.A0 << 3;
                        c.V0 = mm.ReadU32(c.A2);
                        c.V1 = c.V1 + c.A3;
                        c.V0 = c.V0 & c.A1;
                        c.V0 = c.V0 + c.S1;
                        c.V0 = c.V0 | c.T0;
                        mm.WriteU32(c.V1, c.V0);
                        c.V0 = mm.ReadU32(c.A2 + 0x4);
                        c.V0 = c.V0 - c.S1;
                        mm.WriteU32(c.V1 + 0x4, c.V0);
                        c.V0 = mm.ReadU32(c.A2);
                        c.At = 0x80030000;
                        mm.WriteU32(c.At + 0x3560, c.A0);
                        // The chosen entry keeps its address, gets the request as its size and
                        // loses its flag bits, which marks it taken.
                        mm.WriteU32(c.A2 + 0x4, c.S1);
                        c.V0 = c.V0 & c.A1;
                        mm.WriteU32(c.A2, c.V0);
                        c.RA = 0x800285F8;
                        // Compaction can reorder entries; V0 is word 0 of whatever sits at slot S2
                        // afterwards.
                        _spu_gcSPU(c, m);
                        c.V0 = mm.ReadU32(seg2 + 0x3564);
                        c.V0 = c.S0 + c.V0;
                        c.V0 = mm.ReadU32(c.V0);
                    }
                }
            }
            else
            {
                // Available block at least as big as the request; only when strictly bigger is the
                // excess split off.
                c.T0 = mm.ReadU32(c.A2 + 0x4);
                c.V0 = (uint)(c.S1 < c.T0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S0 = c.S2 << 3;
                }
                else
                {
                    c.S0 = c.S2 << 3;
                    // The split needs room: only when the last index is below the limit is the
                    // entry at the last index copied one slot up, its old slot becoming the excess
                    // block. Otherwise no split is made, but the block is still marked taken
                    // below.
                    c.A2 = mm.ReadU32(seg2 + 0x3560);
                    c.V0 = mm.ReadU32(seg2 + 0x355C);
                    c.V0 = (uint)((int)(c.A2) < (int)(c.V0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.S1 + c.V1;
                    }
                    else
                    {
                        // V1 still holds the chosen word 0 with its 0x80000000 flag, so the excess
                        // keeps the flag: e.g. 0x80002000 with request 0x400 gives {0x80002400,
                        // old size - 0x400}.
                        c.V1 = c.S1 + c.V1;
                        c.V0 = c.A2 << 3;
                        c.V0 = c.V0 + c.A3;
                        c.A0 = 0x80000000;
                        c.V1 = c.V1 | c.A0;
                        c.A1 = mm.ReadU32(c.V0);
                        c.A0 = mm.ReadU32(c.V0 + 0x4);
                        mm.WriteU32(c.V0, c.V1);
                        c.V1 = c.T0 - c.S1;
                        mm.WriteU32(c.V0 + 0x4, c.V1);
                        c.V1 = c.A2 + 1;
                        c.At = 0x80030000;
                        mm.WriteU32(c.At + 0x3560, c.V1);
                        mm.WriteU32(c.V0 + 0x8, c.A1);
                        mm.WriteU32(c.V0 + 0xC, c.A0);
                    }
                }
                // Marks the chosen entry taken: size set to the request, top four bits of word 0
                // cleared.
                c.A0 = 0x0FFF0000;
                c.V1 = mm.ReadU32(seg2 + 0x3564);
                c.V1 = c.S0 + c.V1;
                c.V0 = mm.ReadU32(c.V1);
                c.A0 = c.A0 | 0xFFFF;
                mm.WriteU32(c.V1 + 0x4, c.S1);
                c.V0 = c.V0 & c.A0;
                mm.WriteU32(c.V1, c.V0);
                c.RA = 0x800286AC;
                // Compacts, then returns word 0 read from slot S2.
                _spu_gcSPU(c, m);
                c.V0 = mm.ReadU32(seg2 + 0x3564);
                c.S0 = c.S0 + c.V0;
                c.V0 = mm.ReadU32(c.S0);
            }
        }

        // Epilogue: restores the saved registers and frees the frame; V0 carries the result.
        c.RA = mm.ReadU32(c.SP + 0x20);
        c.S3 = mm.ReadU32(c.SP + 0x1C);
        c.S2 = mm.ReadU32(c.SP + 0x18);
        c.S1 = mm.ReadU32(c.SP + 0x14);
        c.S0 = mm.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }

    /// <summary>
    /// Rebuilds the table in five passes, each over slots 0 through the last index, which is
    /// re-read as passes change it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _spu_gcSPU(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        uint seg2 = 0x8003_0000;
        // A negative last index means no live entries; every pass is then skipped.
        c.V0 = mm.ReadU32(seg2 + 0x3560);
        if ((((int)(c.V0)) < 0))
        {
            c.T1 = 0;
        }
        else
        {
            // Pass 1, merging: for an entry with 0x80000000, following 0x2FFFFFFF slots are
            // skipped. If the next real entry is also available and starts at this address plus
            // size, its size is absorbed and it becomes 0x2FFFFFFF. Example: {0x80001000, 0x200}
            // then {0x80001200, 0x100} become {0x80001000, 0x300} and an empty slot.
            c.T1 = 0;
            c.T4 = 0x80000000;
            c.T2 = 0x2FFF0000;
            c.T2 = c.T2 | 0xFFFF;
            c.T3 = 0x0FFF0000;
            c.T0 = mm.ReadU32(seg2 + 0x3564);
            c.T3 = c.T3 | 0xFFFF;
            c.A3 = c.T0;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mm.ReadU32(c.A3);
                c.V0 = c.V0 & c.T4;
                if (c.V0 == 0)
                {
                    c.A2 = c.T1 + 1;
                }
                else
                {
                    c.A2 = c.T1 + 1;
                    c.V0 = c.A2 << 3;
                    c.V1 = c.V0 + c.T0;
                    // Skips empty slots; A2 ends on the first non-empty index after T1.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mm.ReadU32(c.V1);
                        if (c.V0 != c.T2)
                        {
                            c.V1 = c.V1 + 0x8;
                            break;
                        }
                        c.V1 = c.V1 + 0x8;
                        c.A2 = c.A2 + 1;
                    }
                    c.V0 = c.A2 << 3;
                    c.A1 = c.V0 + c.T0;
                    c.V1 = mm.ReadU32(c.A1);
                    c.V0 = c.V1 & c.T4;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 & c.T3;
                    }
                    else
                    {
                        c.V0 = c.V1 & c.T3;
                        c.V1 = mm.ReadU32(c.A3);
                        c.A0 = mm.ReadU32(c.A3 + 0x4);
                        c.V1 = c.V1 & c.T3;
                        c.V1 = c.V1 + c.A0;
                        // Adjacency test: neighbour address equals this entry's masked address
                        // plus its size.
                        if (c.V0 == c.V1)
                        {
                            mm.WriteU32(c.A1, c.T2);
                            c.V0 = mm.ReadU32(c.A3 + 0x4);
                            c.V1 = mm.ReadU32(c.A1 + 0x4);
                            c.V0 = c.V0 + c.V1;
                            mm.WriteU32(c.A3 + 0x4, c.V0);
                            // The index is not advanced after a merge, so the same entry meets its
                            // next neighbour and a run of adjacent blocks collapses into one.
                            goto loc_80016C70;
                        }
                    }
                }
                c.A3 = c.A3 + 8;
                c.T1 = c.T1 + 1;
            // Runs while T1 is at most the last index.
            loc_80016C70:
                c.V0 = mm.ReadU32(seg2 + 0x3560);
                c.V0 = (uint)((int)(c.V0) < (int)(c.T1) ? 1 : 0);
            } while (c.V0 == 0);
            c.V0 = mm.ReadU32(seg2 + 0x3560);
        }

        if ((((int)(c.V0)) < 0))
        {
            c.T1 = 0;
        }
        else
        {
            // Pass 2: every slot whose size is 0 becomes the empty pattern 0x2FFFFFFF.
            c.T1 = 0;
            c.A1 = 0x2FFF0000;
            c.A1 = c.A1 | 0xFFFF;
            c.A0 = c.V0;
            c.V1 = mm.ReadU32(seg2 + 0x3564);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mm.ReadU32(c.V1 + 0x4);
                if (c.V0 != 0)
                {
                    c.T1 = c.T1 + 1;
                }
                else
                {
                    c.T1 = c.T1 + 1;
                    mm.WriteU32(c.V1, c.A1);
                }
                c.V0 = (uint)((int)(c.A0) < (int)(c.T1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }
                c.V1 = c.V1 + 0x8;
            }
            c.V1 = c.V1 + 0x8;
        }

        c.V1 = mm.ReadU32(seg2 + 0x3560);
        if ((((int)(c.V1)) < 0))
        {
            c.T1 = 0;
        }
        else
        {
            // Pass 3: selection-style sort by the 28-bit address. Empty slots mask to 0x0FFFFFFF,
            // the largest value, so they sink behind real entries. An outer entry with 0x40000000
            // ends the sort; an inner one ends only that inner scan.
            c.T1 = 0;
            c.T6 = 0x40000000;
            c.T4 = 0x0FFF0000;
            c.T5 = mm.ReadU32(seg2 + 0x3564);
            c.T4 = c.T4 | 0xFFFF;
            c.T2 = c.T5;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mm.ReadU32(c.T2);
                c.V0 = c.V0 & c.T6;
                if (c.V0 != 0)
                {
                    goto loc_80017040;
                }
                c.A2 = c.T1 + 1;
                c.V0 = (uint)((int)(c.V1) < (int)(c.A2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.A2 << 3;
                }
                else
                {
                    c.V0 = c.A2 << 3;
                    c.T0 = c.T2;
                    c.T3 = mm.ReadU32(seg2 + 0x3560);
                    c.A0 = c.V0 + c.T5;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = mm.ReadU32(c.A0);
                        c.V0 = c.A1 & c.T6;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A1 & c.T4;
                            goto loc_80017014;
                        }
                        c.V0 = c.A1 & c.T4;
                        c.A3 = mm.ReadU32(c.T0);
                        c.V1 = c.A3 & c.T4;
                        // Unsigned compare of the masked addresses; a lower address in a later
                        // slot triggers a swap.
                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.A2 = c.A2 + 1;
                        }
                        else
                        {
                            c.A2 = c.A2 + 1;
                            // Swaps both words of the two entries.
                            mm.WriteU32(c.T0, c.A1);
                            c.V0 = mm.ReadU32(c.A0 + 0x4);
                            c.V1 = mm.ReadU32(c.T0 + 0x4);
                            mm.WriteU32(c.T0 + 0x4, c.V0);
                            mm.WriteU32(c.A0, c.A3);
                            mm.WriteU32(c.A0 + 0x4, c.V1);
                        }
                        c.V0 = (uint)((int)(c.T3) < (int)(c.A2) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.A0 = c.A0 + 8;
                    }
                    c.A0 = c.A0 + 8;
                }
            loc_80017014:
                c.V1 = mm.ReadU32(seg2 + 0x3560);
                c.T1 = c.T1 + 1;
                c.V0 = (uint)((int)(c.V1) < (int)(c.T1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }
                c.T2 = c.T2 + 8;
            }
            c.T2 = c.T2 + 8;
        }
    loc_80017040:
        c.A1 = mm.ReadU32(seg2 + 0x3560);
        if ((((int)(c.A1)) < 0))
        {
            c.T1 = 0;
        }
        else
        {
            // Pass 4: at the first empty slot, the entry at the last index is copied in and the
            // last index becomes that slot, dropping every slot after it. The pass stops at the
            // first 0x40000000 entry or at that first empty slot.
            c.T1 = 0;
            c.T0 = 0x40000000;
            c.A3 = 0x2FFF0000;
            c.A2 = mm.ReadU32(seg2 + 0x3564);
            c.A3 = c.A3 | 0xFFFF;
            c.A0 = c.A2;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = mm.ReadU32(c.A0);
                c.V0 = c.V1 & c.T0;
                if (c.V0 != 0)
                {
                    goto loc_80017108;
                }
                if (c.V1 != c.A3)
                {
                    c.V0 = c.A1 << 3;
                }
                else
                {
                    c.V0 = c.A1 << 3;
                    c.V0 = c.V0 + c.A2;
                    c.V1 = mm.ReadU32(c.V0);
                    mm.WriteU32(c.A0, c.V1);
                    c.V0 = mm.ReadU32(c.V0 + 0x4);
                    c.At = 0x80030000;
                    mm.WriteU32(c.At + 0x3560, c.T1);
                    mm.WriteU32(c.A0 + 0x4, c.V0);
                    goto loc_80017108;
                }
                c.A1 = mm.ReadU32(seg2 + 0x3560);
                c.T1 = c.T1 + 1;
                c.V0 = (uint)((int)(c.A1) < (int)(c.T1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }
                c.A0 = c.A0 + 8;
            }
            c.A0 = c.A0 + 8;
        }
    loc_80017108:
        c.V0 = mm.ReadU32(seg2 + 0x3560);
        // Pass 5: walks down from just below the last index. While an entry has 0x80000000, it
        // becomes the trailing entry, flag switched to 0x40000000 and the last index set to it,
        // and it adds the old trailing entry's size. Example: {0x80003000, 0x400} before
        // {0x40003400, 0x1000} becomes {0x40003000, 0x1400}.
        c.T1 = c.V0 - 1;
        if ((((int)(c.T1)) < 0))
        {
            c.V0 = c.T1 << 3;
            return;
        }
        c.V0 = c.T1 << 3;
        c.T0 = 0x80000000;
        c.A2 = 0x0FFF0000;
        c.A2 = c.A2 | 0xFFFF;
        c.A3 = 0x40000000;
        c.A1 = mm.ReadU32(seg2 + 0x3564);
        c.A0 = c.V0 + c.A1;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mm.ReadU32(c.A0);
            c.V0 = c.V1 & c.T0;
            // The first entry without 0x80000000 ends the method.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & c.A2;
                return;
            }
            c.V0 = c.V1 & c.A2;
            // Read before the last index is lowered, so it names the trailing entry being
            // absorbed.
            c.V1 = mm.ReadU32(seg2 + 0x3560);
            c.V0 = c.V0 | c.A3;
            mm.WriteU32(c.A0, c.V0);
            c.V0 = mm.ReadU32(c.A0 + 0x4);
            c.At = 0x80030000;
            mm.WriteU32(c.At + 0x3560, c.T1);
            c.V1 = c.V1 << 3;
            c.V1 = c.V1 + c.A1;
            c.V1 = mm.ReadU32(c.V1 + 0x4);
            c.T1 = c.T1 - 1;
            c.V0 = c.V0 + c.V1;
            mm.WriteU32(c.A0 + 0x4, c.V0);
            if ((((int)(c.T1)) < 0))
            {
                break;
            }
            c.A0 = c.A0 - 0x8;
        }
        c.A0 = c.A0 - 0x8;
    }

    /// <summary>
    /// Inputs: A0 entry index, A1 requested start address, A2 size. V0 returns A1 on success or
    /// 0xFFFFFFFF on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SpuMallocSeparateTo3(CpuContext c, IMemory m)
    {
        PSMemory mm = (PSMemory)m;
        uint seg2 = 0x8003_0000;
        // 0x18-byte frame saving S0 and RA; S0 keeps the start address for the return value.
        c.SP = c.SP - 0x18;
        c.T2 = c.A0;
        c.A0 = 0x0FFF0000;
        c.A0 = c.A0 | 0xFFFF;
        c.T0 = c.A2;
        c.V1 = mm.ReadU32(seg2 + 0x3564);
        // T3 and T4 are the entry's word 0 and size; T1 is the gap between the entry's address and
        // the requested start.
        c.V0 = c.T2 << 3;
        mm.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A1;
        mm.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = c.V0 + c.V1;
        c.T3 = mm.ReadU32(c.V0);
        c.V1 = mm.ReadU32(seg2 + 0x30A4);
        c.T4 = mm.ReadU32(c.V0 + 0x4);
        c.A0 = c.T3 & c.A0;
        // Same reserve as SpuMalloc's S3: zero or (0x10000 minus the word at 0x800330A8) shifted
        // by the count at 0x80033528.
        if (c.V1 != 0)
        {
            c.T1 = c.S0 - c.A0;
            c.V0 = 0x10000;
            c.V1 = mm.ReadU32(seg2 + 0x30A8);
            c.A0 = mm.ReadU32(seg2 + 0x3528);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0 << (int)(c.A0 & 0x1F);
        }
        else
        {
            c.T1 = c.S0 - c.A0;
            c.V1 = 0;
        }

        // A3 is room from the start to the entry's end, less the reserve for a 0x40000000 entry.
        // Example: {0x40001000, 0x3000}, start 0x1800, reserve 0x800 give T1 0x800 and A3 0x2000.
        c.V0 = 0x40000000;
        c.V0 = c.T3 & c.V0;
        if (c.V0 == 0)
        {
            c.V0 = c.T4 - c.T1;
            c.A3 = c.T4 - c.T1;
        }
        else
        {
            c.V0 = c.T4 - c.T1;
            c.A3 = c.V0 - c.V1;
        }

        // Signed compare; a size above the room fails.
        c.V0 = (uint)((int)(c.A3) < (int)(c.T0) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0xFFFFFFFF;
        }
        else
        {
            c.V0 = 0xFFFFFFFF;
            c.V0 = 0x40000000;
            c.V0 = c.T3 & c.V0;
            if (c.V0 != 0)
            {
                // Gap before the start, on a trailing entry: fails unless the last index is at
                // most the limit minus 2. The slot at the last index becomes the gap (size T1,
                // flag 0x80000000), and the next slot gets {start, size} with no flags.
                if ((((int)(c.T1)) > 0))
                {
                    c.V0 = mm.ReadU32(seg2 + 0x355C);
                    c.A3 = mm.ReadU32(seg2 + 0x3560);
                    c.V0 = c.V0 - 2;
                    c.V0 = (uint)((int)(c.V0) < (int)(c.A3) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xFFFFFFFF;
                        goto loc_8002B25C;
                    }
                    c.V0 = 0xFFFFFFFF;
                    c.V1 = 0x0FFF0000;
                    c.V1 = c.V1 | 0xFFFF;
                    c.A1 = c.A3 << 3;
                    c.A2 = mm.ReadU32(seg2 + 0x3564);
                    c.V0 = c.A3 + 1;
                    c.At = 0x80030000;
                    mm.WriteU32(c.At + 0x3560, c.V0);
                    c.V0 = c.V0 << 3;
                    c.A1 = c.A1 + c.A2;
                    c.A0 = mm.ReadU32(c.A1);
                    c.V0 = c.V0 + c.A2;
                    mm.WriteU32(c.A1 + 0x4, c.T1);
                    c.A0 = c.A0 & c.V1;
                    c.V1 = 0x80000000;
                    c.A0 = c.A0 | c.V1;
                    mm.WriteU32(c.A1, c.A0);
                    mm.WriteU32(c.V0, c.S0);
                    mm.WriteU32(c.V0 + 0x4, c.T0);
                }
                else
                {
                    // No gap: needs one slot of headroom; the slot at the last index becomes the
                    // block itself, with size T0 and flags cleared.
                    c.V0 = mm.ReadU32(seg2 + 0x355C);
                    c.A1 = mm.ReadU32(seg2 + 0x3560);
                    c.V0 = c.V0 - 1;
                    c.V0 = (uint)((int)(c.V0) < (int)(c.A1) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xFFFFFFFF;
                        goto loc_8002B25C;
                    }
                    c.V0 = 0xFFFFFFFF;
                    c.A0 = 0x0FFF0000;
                    c.V1 = mm.ReadU32(seg2 + 0x3564);
                    c.V0 = c.A1 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = mm.ReadU32(c.V0);
                    c.A0 = c.A0 | 0xFFFF;
                    mm.WriteU32(c.V0 + 0x4, c.T0);
                    c.V1 = c.V1 & c.A0;
                    mm.WriteU32(c.V0, c.V1);
                }
                // A new trailing entry follows at the last index + 1. Continuing the example with
                // size 0x1000: address 0x1000 + 0x800 + 0x1000 = 0x2800 with 0x40000000, size
                // 0x3000 - 0x800 - 0x1000 = 0x1800.
                c.V0 = 0x0FFF0000;
                c.V0 = c.V0 | 0xFFFF;
                c.V0 = c.T3 & c.V0;
                c.V0 = c.V0 + c.T1;
                c.V0 = c.V0 + c.T0;
                c.V1 = mm.ReadU32(seg2 + 0x3560);
                c.A0 = mm.ReadU32(seg2 + 0x3564);
                c.V1 = c.V1 + 1;
                c.At = 0x80030000;
                mm.WriteU32(c.At + 0x3560, c.V1);
                c.V1 = c.V1 << 3;
                c.V1 = c.V1 + c.A0;
                c.A0 = 0x40000000;
                c.V0 = c.V0 | c.A0;
                mm.WriteU32(c.V1, c.V0);
                c.V0 = c.T4 - c.T1;
                c.V0 = c.V0 - c.T0;
                mm.WriteU32(c.V1 + 0x4, c.V0);
            }
            else
            {
                // Available-block case: the passed entry is split without touching any reserve.
                if ((((int)(c.T1)) <= 0))
                {
                    c.V0 = (uint)((int)(c.T0) < (int)(c.A3) ? 1 : 0);
                }
                else
                {
                    // With a gap, two slots of headroom are needed, and both branches test the
                    // same thing. The passed entry keeps its flags and shrinks to the gap; the
                    // block goes into the slot at the last index, and the entry there moves up
                    // one.
                    c.V0 = (uint)((int)(c.T0) < (int)(c.A3) ? 1 : 0);
                    if (c.A3 == c.T0)
                    {
                        c.V0 = mm.ReadU32(seg2 + 0x355C);
                        c.V1 = mm.ReadU32(seg2 + 0x3560);
                        c.V0 = c.V0 - 2;
                    }
                    else
                    {
                        c.V0 = mm.ReadU32(seg2 + 0x355C);
                        c.V1 = mm.ReadU32(seg2 + 0x3560);
                        c.V0 = c.V0 - 2;
                    }
                    c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xFFFFFFFF;
                        goto loc_8002B25C;
                    }
                    c.V0 = 0xFFFFFFFF;
                    c.V0 = c.T2 << 3;
                    c.A1 = mm.ReadU32(seg2 + 0x3564);
                    c.T2 = mm.ReadU32(seg2 + 0x3560);
                    c.V0 = c.V0 + c.A1;
                    mm.WriteU32(c.V0 + 0x4, c.T1);
                    c.V0 = c.T2 << 3;
                    c.V0 = c.V0 + c.A1;
                    c.V1 = mm.ReadU32(c.V0);
                    c.A0 = mm.ReadU32(c.V0 + 0x4);
                    c.A2 = c.T2 + 1;
                    mm.WriteU32(c.V0, c.S0);
                    mm.WriteU32(c.V0 + 0x4, c.T0);
                    c.At = 0x80030000;
                    mm.WriteU32(c.At + 0x3560, c.A2);
                    mm.WriteU32(c.V0 + 0x8, c.V1);
                    mm.WriteU32(c.V0 + 0xC, c.A0);
                    c.V0 = (uint)((int)(c.A3) < (int)(c.T0) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x0FFF0000;
                        goto loc_8002B240;
                    }
                    // Remainder after the block: an available entry at (entry address + gap +
                    // size) with size A3 - T0, placed at last index + 1. The entry there moves to
                    // last index + 2, which becomes the last index. When A3 equals T0 the
                    // remainder has size 0, and pass 2 of _spu_gcSPU empties it.
                    c.V0 = 0x0FFF0000;
                    c.V0 = c.V0 | 0xFFFF;
                    c.V1 = c.A2 << 3;
                    c.V1 = c.V1 + c.A1;
                    c.V0 = c.T3 & c.V0;
                    c.V0 = c.V0 + c.T1;
                    c.V0 = c.V0 + c.T0;
                    c.A0 = 0x80000000;
                    c.V0 = c.V0 | c.A0;
                    // Saves the displaced entry's words before they are overwritten; its size is
                    // written at the shared label.
                    c.A1 = mm.ReadU32(c.V1);
                    c.A0 = mm.ReadU32(c.V1 + 0x4);
                    mm.WriteU32(c.V1, c.V0);
                    c.V0 = c.A3 - c.T0;
                    mm.WriteU32(c.V1 + 0x4, c.V0);
                    c.V0 = c.T2 + 2;
                    c.At = 0x80030000;
                    mm.WriteU32(c.At + 0x3560, c.V0);
                    mm.WriteU32(c.V1 + 0x8, c.A1);
                    goto loc_8002B234;
                }
                // No gap: one slot of headroom is checked only when room exceeds the size. The
                // passed entry becomes the block, with size T0 and flags cleared.
                if (c.V0 == 0)
                {
                    c.A2 = 0x0FFF0000;
                }
                else
                {
                    c.A2 = 0x0FFF0000;
                    c.V0 = mm.ReadU32(seg2 + 0x355C);
                    c.V1 = mm.ReadU32(seg2 + 0x3560);
                    c.V0 = c.V0 - 1;
                    c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xFFFFFFFF;
                        goto loc_8002B25C;
                    }
                    c.V0 = 0xFFFFFFFF;
                }
                c.A0 = mm.ReadU32(seg2 + 0x3564);
                c.V0 = c.T2 << 3;
                c.V0 = c.V0 + c.A0;
                c.V1 = mm.ReadU32(c.V0);
                c.A2 = c.A2 | 0xFFFF;
                mm.WriteU32(c.V0 + 0x4, c.T0);
                c.V1 = c.V1 & c.A2;
                mm.WriteU32(c.V0, c.V1);
                c.V0 = (uint)((int)(c.T0) < (int)(c.A3) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.T3 & c.A2;
                    goto loc_8002B240;
                }
                c.V0 = c.T3 & c.A2;
                // Remainder {entry address + size with 0x80000000, A3 - T0} goes into the slot at
                // the last index; the entry there moves up one and the last index grows by one.
                c.A1 = mm.ReadU32(seg2 + 0x3560);
                c.V0 = c.V0 + c.T0;
                c.V1 = c.A1 << 3;
                c.V1 = c.V1 + c.A0;
                c.A0 = 0x80000000;
                c.A2 = mm.ReadU32(c.V1);
                c.V0 = c.V0 | c.A0;
                mm.WriteU32(c.V1, c.V0);
                c.V0 = c.A3 - c.T0;
                c.A0 = mm.ReadU32(c.V1 + 0x4);
                c.A1 = c.A1 + 1;
                mm.WriteU32(c.V1 + 0x4, c.V0);
                c.At = 0x80030000;
                mm.WriteU32(c.At + 0x3560, c.A1);
                mm.WriteU32(c.V1 + 0x8, c.A2);
            // Shared by both insert paths: finishes copying the displaced entry's size into the
            // slot above.
            loc_8002B234:
                mm.WriteU32(c.V1 + 0xC, c.A0);
            }
        // Every success path compacts and returns the requested start address from S0.
        loc_8002B240:
            c.RA = 0x80028D24;
            _spu_gcSPU(c, m);
            c.V0 = c.S0;
        }
    // Epilogue for success and failure alike; restores S0 and RA and frees the frame.
    loc_8002B25C:
        c.RA = mm.ReadU32(c.SP + 0x14);
        c.S0 = mm.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
