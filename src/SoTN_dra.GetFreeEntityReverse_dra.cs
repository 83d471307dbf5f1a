/*
 * Routines that work on a table of 188-byte records at a fixed address, written as register-level
 * steps on a CpuContext: arguments arrive in A0–A3, results leave in V0, and memory is reached
 * through PSMemory. Two routines search the table for a record, one from the high end down for a
 * record whose halfword at +38 is zero, the other for an on-screen record it can flag. The others
 * set a record's +58 slot number, turn a record's position into an angle with region offsets, copy
 * a 4-byte table row, and create a record. Each loop iteration calls Interrupts.Poll. Two methods
 * are wrappers whose PreHook.Run result decides whether the body runs.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Scans record indices from A1 down to A0+1 and returns in V0 the address of the first record
    /// whose halfword at +38 is zero, or 0 if there is none; both indices are taken as signed
    /// 16-bit values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetFreeEntityReverse_dra(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V1 = c.A1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        // Multiplies the index by 188 in shifts: 3x, then 48x, then 47x, then 188x; for A1=5 this
        // gives 940, the byte offset of record 5.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 13084u;
        // A2 runs one below the record being checked, so the range test compares the next lower
        // index with the lower bound A0.
        c.A1 = c.A1 - 1u;
        c.A2 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // When A1-1 is below A0 (A1 ≤ A0) no record is read and the method returns 0.
        c.A1 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
        if (c.A1 != 0)
        {
            c.V1 = c.V0 + c.V1;
        }
        else
        {
            c.V1 = c.V0 + c.V1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16((uint)(c.V1 + 38u));
                // A zero halfword at +38 ends the search, and the current record address is
                // returned in V0.
                if (c.V0 != 0)
                {
                    c.V0 = c.A2 - 1u;
                }
                else { c.V0 = c.A2 - 1u; c.V0 = c.V1; return; }

                c.A2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Example A0=3, A1=5: record 5 is checked, A2 becomes 3 and the scan continues;
                // record 4 is checked, A2 becomes 2 and the loop stops, so index 3 itself is never
                // examined.
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 != 0) break;
                c.V1 = c.V1 - 188u;
            }
            c.V1 = c.V1 - 188u;
        }
        // Reached only when every checked record had a nonzero +38 halfword.
        c.V0 = 0u;
    }

    /// <summary>
    /// Stores a slot number in the +58 halfword of the record at A0; one fixed record gets 1 or 2
    /// directly, and the rest claim the least-used counter of one of two groups of four words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80118894(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V0 = 2147942400u;
        c.V0 = c.V0 + 16280u;
        // When A0 is that fixed record, the +48 halfword read below and the +58 halfword written
        // both lie inside it (16280+48 and 16280+58).
        if (c.A0 != c.V0)
        {
            c.V0 = c.V0 + 3008u;
            goto L1;
        }
        c.V0 = c.V0 + 3008u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16((uint)(c.V0 + 16328u));
        // Bit 15 of that halfword set gives slot 2, clear gives slot 1.
        c.V0 = c.V0 & 32768u;
        if (c.V0 != 0)
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU16((uint)(c.At + 16338u), (ushort)c.V0);
            return;
        }
        c.At = 2147942400u;
        mem.WriteU16((uint)(c.At + 16338u), (ushort)c.V0);
        return;
        // Common exit for both searches: A1 points at the matching counter word, V0 holds its
        // value plus one, and V1 holds its index.
        L0:
        Interrupts.Poll(c, m);
        mem.WriteU32((uint)(c.A1), c.V0);
        mem.WriteU16((uint)(c.A0 + 58u), (ushort)c.V1);
        return;
        L1:
        c.V0 = (c.A0 < c.V0 ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            c.A3 = 2148794368u;
            c.A3 = c.A3 - 32756u;
            // Tries A2 = 0, 1, 2, … against each word in the group, so the first hit is the
            // smallest counter, with ties going to the lowest index; the loop exits only through a
            // match. Example: words 3..6 = {2,0,1,0} gives word 4 → 1 and +58 ← 4.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 3u;
                c.A1 = c.A3 + 12u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32((uint)(c.A1));
                    if (c.V0 == c.A2)
                    {
                        c.V0 = c.A2 + 1u;
                        goto L0;
                    }
                    else
                    {
                        c.V0 = c.A2 + 1u;
                    }

                    c.V1 = c.V1 + 1u;
                    c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.A1 = c.A1 + 4u;
                }

                c.A1 = c.A1 + 4u;
                c.A2 = c.A2 + 1u;
            }
        }
        c.A3 = 2148794368u;
        c.A3 = c.A3 - 32756u;
        // Same search over words 7 to 10, starting at byte offset 28.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 7u;
            c.A1 = c.A3 + 28u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32((uint)(c.A1));
                if (c.V0 == c.A2)
                {
                    c.V0 = c.A2 + 1u;
                    goto L0;
                }
                else
                {
                    c.V0 = c.A2 + 1u;
                }

                c.V1 = c.V1 + 1u;
                c.V0 = (uint)((int)c.V1 < 11 ? 1 : 0);
                if (c.V0 == 0) break;
                c.A1 = c.A1 + 4u;
            }

            c.A1 = c.A1 + 4u;
            c.A2 = c.A2 + 1u;
        }
    }

    /// <summary>
    /// Picks one record among 128 that is active and inside screen bounds, flags it with bit
    /// 0x80000 of its +52 word and returns its address in V0; if all such records are already
    /// flagged it returns one of them in rotation, and 0 when none qualify.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80118970(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // 512 bytes of stack hold one word per record, set to 1 for records that qualify but were
        // already flagged.
        c.SP = c.SP - 512u;
        c.T1 = 0u;
        c.T0 = 2147942400u;
        c.T0 = c.T0 + 25304u;
        c.A3 = 0u;
        c.T4 = 2097152u;
        c.T2 = 524288u;
        c.T3 = 1u;
        c.A0 = c.T0 + 52u;
        c.A2 = c.SP;
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU32((uint)(c.A2), 0u);
            // A0 points at +52 of the current record, so -14 reads +38, +8 reads +60, -50 reads
            // +2, -46 reads +6 and +10 reads +62.
            c.V0 = mem.ReadU16((uint)(c.A0 - 14u));
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16((uint)(c.A0 + 8u));
                if (c.V0 != 0)
                {
                    c.A1 = mem.ReadU32((uint)(c.A0));
                    // Records with bit 0x200000 of +52 set are skipped.
                    c.V0 = c.A1 & c.T4;
                    if (c.V0 == 0)
                    {
                        // Qualifying records need +2 in -16..272, +6 in 0..240 and a +62 value
                        // below 28672, all as signed halfwords.
                        c.V1 = (uint)(short)mem.ReadU16((uint)(c.A0 - 50u));
                        c.V0 = (uint)((int)(c.V1) < -16 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.V1 < 273 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V1 = (uint)(short)mem.ReadU16((uint)(c.A0 - 46u));
                                c.V0 = (uint)((int)c.V1 < 241 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    if ((int)c.V1 >= 0)
                                    {
                                        c.V0 = (uint)(short)mem.ReadU16((uint)(c.A0 + 10u));
                                        c.V0 = (uint)((int)c.V0 < 28672 ? 1 : 0);
                                        if (c.V0 == 0)
                                        {
                                            c.V0 = c.A1 & c.T2;
                                        }
                                        else
                                        {
                                            c.V0 = c.A1 & c.T2;
                                            // T1 counts qualifying records; the first unflagged
                                            // one is flagged and returned at once, ending the
                                            // scan.
                                            if (c.V0 != 0)
                                            {
                                                c.T1 = c.T1 + 1u;
                                            }
                                            else
                                            {
                                                c.T1 = c.T1 + 1u;
                                                c.V0 = c.A1 | c.T2;
                                                mem.WriteU32((uint)(c.A0), c.V0);
                                                c.V0 = c.T0;
                                                goto L0;
                                            }

                                            // Marks an already-flagged qualifying record in the
                                            // stack array.
                                            mem.WriteU32((uint)(c.A2), c.T3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            c.A2 = c.A2 + 4u;
            c.A3 = c.A3 + 1u;
            c.A0 = c.A0 + 188u;
            c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
            if (c.V0 == 0) break;
            c.T0 = c.T0 + 188u;
        }
        c.T0 = c.T0 + 188u;
        // T1 nonzero here means at least one stack word was set, so the rotating search below
        // finds a hit within 128 steps.
        if (c.T1 != 0)
        {
            c.A0 = 2148794368u;
            // Takes the stored rotation index modulo 128 with signed rounding, adding 127 before
            // the shift when negative; a stored 130 becomes 2.
            c.A0 = mem.ReadU32((uint)(c.A0 - 32712u));
            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 127u;
            }

            c.V1 = (uint)((int)c.V0 >> 7);
            c.V0 = c.V1 << 7;
            c.V1 = c.A0 - c.V0;
            c.A3 = 0u;
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 25304u;
            c.V0 = c.V1 << 2;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 + c.SP;
                c.V0 = mem.ReadU32((uint)(c.V0));
                // On a hit the record address is index×188 plus the table base, and (index+1) mod
                // 128 is saved so the next call starts one past it.
                if (c.V0 == 0)
                {
                    c.A0 = c.V1 + 1u;
                }
                else
                {
                    c.A0 = c.V1 + 1u;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.V0 + c.A1;
                    if ((int)c.A0 >= 0)
                    {
                        c.V0 = c.A0;
                    }
                    else
                    {
                        c.V0 = c.A0;
                        c.V0 = c.V1 + 128u;
                    }

                    c.V0 = (uint)((int)c.V0 >> 7);
                    c.V0 = c.V0 << 7;
                    c.V0 = c.A0 - c.V0;
                    c.At = 2148794368u;
                    mem.WriteU32((uint)(c.At - 32712u), c.V0);
                    c.V0 = c.T0;
                    goto L0;
                }

                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.V1 + 128u;
                }

                c.V1 = (uint)((int)c.V0 >> 7);
                c.V0 = c.V1 << 7;
                c.V1 = c.A0 - c.V0;
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 128 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V0 = c.V1 << 2;
            }
            c.V0 = c.V1 << 2;
        }
        // Only when no record qualified.
        c.V0 = 0u;
        L0:
        c.SP = c.SP + 512u;
    }

    /// <summary>
    /// Returns in V0 a 16-bit angle for the record at A0: the 12-bit V0 from SoTN_main.ratan2 on
    /// the offset to a target, minus a multiple of 4096 chosen by the target and the record's
    /// position.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80118B18(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP = c.SP - 32u;
        mem.WriteU32((uint)(c.SP + 20), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A1;
        // With a record at A1 its +2 and +6 halfwords are the target; without one the target is
        // (288, 112), or (-32, 112) when the low 16 bits of A2 are nonzero.
        if (c.S0 == 0)
        {
            mem.WriteU32((uint)(c.SP + 24), c.RA);
        }
        else
        {
            mem.WriteU32((uint)(c.SP + 24), c.RA);
            c.V1 = mem.ReadU16((uint)(c.S0 + 2u));
            c.A3 = mem.ReadU16((uint)(c.S0 + 6u));
            goto L0;
        }
        c.A3 = 112u;
        c.V0 = c.A2 << 16;
        if (c.V0 == 0)
        {
            c.V1 = 288u;
        }
        else
        {
            c.V1 = 288u;
            c.V1 = 4294967264u;
        }
        L0:
        c.A1 = mem.ReadU16((uint)(c.S1 + 2u));
        c.A0 = mem.ReadU16((uint)(c.S1 + 6u));
        // Differences are sign-extended to 16 bits, and the vertical one is negated before the
        // call.
        c.A1 = c.V1 - c.A1;
        c.A0 = c.A3 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A0 = 0u - c.A0;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2148633472u;
        SoTN_main.ratan2(c, m);
        c.A2 = c.V0 & 4095u;
        if (c.S0 == 0)
        {
            c.A1 = 0u;
        }
        else
        {
            c.A1 = 0u;
            c.V0 = mem.ReadU16((uint)(c.S0 + 38u));
            c.V1 = mem.ReadU16((uint)(c.S0 + 60u));
            // 0 when the target's +38 is nonzero, 4096 when it is zero; 8192 instead when its +60
            // is zero, and 12288 when bit 0x200000 of its +52 is set.
            c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
            if (c.V1 != 0)
            {
                c.A1 = c.V0 << 12;
            }
            else
            {
                c.A1 = c.V0 << 12;
                c.A1 = 8192u;
            }

            c.V0 = mem.ReadU32((uint)(c.S0 + 52u));
            c.V1 = 2097152u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.A1 = 12288u;
            }
        }

        // Checks on the record's own position come later and override: x ≥ 289 gives 16384, x <
        // -32 gives 20480, y ≥ 241 gives 24576, y < 0 gives 28672.
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + 2u));
        c.V0 = (uint)((int)c.V1 < 289 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = (uint)((int)c.V1 < -32 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < -32 ? 1 : 0);
            c.A1 = 16384u;
        }

        if (c.V0 != 0)
        {
            c.A1 = 20480u;
        }

        c.A0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 6u));
        c.V0 = (uint)((int)c.A0 < 241 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A1 = 24576u;
        }

        if ((int)c.A0 >= 0)
        {
            c.V0 = c.A2 - c.A1;
        }
        else
        {
            c.V0 = c.A2 - c.A1;
            c.A1 = 28672u;
            c.V0 = c.A2 - c.A1;
        }

        // Example: angle 1024 with y = -5 gives 1024 - 28672 = -27648, which fits in 16 bits
        // unchanged.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.RA = mem.ReadU32((uint)(c.SP + 24));
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs the body only when PreHook.Run with QualityOfLife.RemoveFlashes returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80118C28_dra(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(QualityOfLife.RemoveFlashes, c, m)) return;
        func_80118C28_dra_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80118C28_dra_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // Each table row is 4 bytes; the four bytes of row A0 go to four addresses spaced 4 apart,
        // so A0=3 copies table bytes 12 to 15.
        c.A0 = c.A0 << 2;
        c.At = 2148204544u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8((uint)(c.At - 12364u));
        c.At = 2148794368u;
        mem.WriteU8((uint)(c.At - 32708u), (byte)c.V0);
        c.At = 2148204544u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8((uint)(c.At - 12363u));
        c.At = 2148794368u;
        mem.WriteU8((uint)(c.At - 32704u), (byte)c.V0);
        c.At = 2148204544u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8((uint)(c.At - 12362u));
        c.At = 2148794368u;
        mem.WriteU8((uint)(c.At - 32700u), (byte)c.V0);
        c.At = 2148204544u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8((uint)(c.At - 12361u));
        c.At = 2148794368u;
        mem.WriteU8((uint)(c.At - 32696u), (byte)c.V0);
    }

    /// <summary>
    /// Claims a record and sets it up with A0 and A1; V0 is 0 on success and -1 (0xFFFFFFFF) when
    /// GetFreeEntity_dra returns no record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateHPNumMove(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP = c.SP - 32u;
        mem.WriteU32((uint)(c.SP + 20), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((uint)(c.SP + 24), c.S2);
        c.S2 = c.A1;
        c.A0 = 56u;
        c.A1 = 64u;
        mem.WriteU32((uint)(c.SP + 28), c.RA);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        c.RA = 2148633772u;
        // Callee-saved S0–S2 and RA are spilled to the 32-byte frame first so the arguments
        // survive the calls in S1 and S2.
        GetFreeEntity_dra(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.V0 = 4294967295u;
        }
        else
        {
            c.V0 = 4294967295u;
            c.A0 = c.S0;
            c.RA = 2148633792u;
            DestroyEntity_dra(c, m);
            // The fields are set only after DestroyEntity_dra has run on the slot: 19 at +38, two
            // words copied to +0 and +4, and the low 16 bits of A0 and A1 at +128 and +130.
            c.V0 = 19u;
            mem.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)(c.V0 + 13272u));
            mem.WriteU32((uint)(c.S0), c.V0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 + 13276u));
            c.V0 = 0u;
            mem.WriteU16((uint)(c.S0 + 128u), (ushort)c.S1);
            mem.WriteU16((uint)(c.S0 + 130u), (ushort)c.S2);
            mem.WriteU32((uint)(c.S0 + 4u), c.V1);
        }

        c.RA = mem.ReadU32((uint)(c.SP + 28));
        c.S2 = mem.ReadU32((uint)(c.SP + 24));
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// The post hook runs only when the pre hook lets the body run; a false PreHook.Run skips both.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityNumberMovesToHpMeter(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.PrePlayerEffectShift, c, m)) return;
        EntityNumberMovesToHpMeter_Impl(c, m);
        WidescreenPatch.PostPlayerEffectShift(c, m);
    }
}
