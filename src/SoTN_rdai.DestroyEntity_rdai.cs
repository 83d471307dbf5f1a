/*
 * Manages a table of 188-byte records and one object whose pointer is stored at a fixed address.
 * It clears records one at a time or from an index up to a fixed end, sets bits in a bit table,
 * steps frame-duration animation tables, compares the object's coordinates with record 0, adds the
 * object's step words and probes terrain around it. Every routine works on the shared CpuContext
 * registers and PSMemory, takes any arguments in A0 to A2 and leaves its result in V0. Routines
 * that use S registers or RA save them in a stack frame below SP and restore them before
 * returning. The two collision routines call a probe through a pointer held at a fixed address,
 * read its results from buffers on their own stack, and then adjust the object's position, its
 * step words at +8 and +12, and bit 28 of its word at +52.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rdai
{
    /// <summary>
    /// Clears the 188-byte record whose address is in A0. When bit 23 of its word at +52 is set, it
    /// first calls a handler whose address is stored at a fixed location, passing the record's word
    /// at +100 in A0, so the record is still intact during that call. Afterwards all 47 words of
    /// the record are zeroed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rdai(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // S0 holds the record across the handler call and RA is overwritten for it, so both are
        // saved in the 24-byte frame.
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU32(c.S0 + 52u);
        // 8388608 has only bit 23 set, so only that flag selects the handler call.
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u)
        {
            c.V0 = 32772u << 16;
            // The handler address is read from memory at call time, so the routine stored there at
            // that moment is the one invoked.
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.A0 = mem.ReadU32(c.S0 + 100u);
            c.RA = 2149284476u;
            Dispatcher.Call(c, m, c.V0);
        }
        // The loop writes before it tests, so V1 counts 47 stores: 47 × 4 = 188 bytes, the same
        // stride RDAI_DestroyEntitiesFromIndex steps by.
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        while (true)
        {
            // Polling inside the loop lets pending interrupts run during the 47 stores.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU32(c.A0 + 0u, 0u);
            c.V1 = c.V1 + 1u;
            // Signed compare: the loop ends right after the store that brings V1 to 47.
            c.V0 = ((int)(c.V1) < (int)(c.A1)) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.A0 = c.A0 + 4u;
        }
        // Leaves A0 at the record address plus 188.
        c.A0 = c.A0 + 4u;
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Clears every record from the index in A0 up to a fixed end address. Only the low 16 bits of
    /// A0 count, taken as signed. The start address is a fixed base plus index × 188, and each
    /// record is passed to DestroyEntity_rdai in turn.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)(c.A0) >> 16);
        // Forms index × 188 with shifts: ((3i × 16) − i) × 4 = 47 × 4 × i. For index 2: (6 × 16 −
        // 2) × 4 = 376.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 32771u << 16;
        c.V1 = c.V1 + 13272u;
        mem.WriteU32(c.SP + 16u, c.S0);
        // S0 walks the records. DestroyEntity_rdai saves and restores S0, so S0 survives each
        // call.
        c.S0 = c.V0 + c.V1;
        c.V1 = 32776u << 16;
        c.V1 = c.V1 - 4324u;
        // Unsigned check before the loop: a start at or past the end clears nothing, and otherwise
        // the do-while clears at least one record.
        c.V0 = (c.S0 < c.V1) ? 1u : 0u;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if (c.V0 != 0u)
        {
            // S1 keeps the end address because DestroyEntity_rdai overwrites V1.
            c.S1 = c.V1;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149284612u;
                DestroyEntity_rdai(c, m);
                // Steps one record. The loop stops once S0 is no longer below the end address.
                c.S0 = c.S0 + 188u;
                c.V0 = (c.S0 < c.S1) ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sets one bit in a bit table at a fixed address, chosen by the record's halfword at +50 (A0
    /// holds the record). A value n selects bit (n − 1) &amp; 31 of word (n − 1) &gt;&gt; 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_PreventEntityFromRespawning(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A0 = (uint)mem.ReadU16(c.A0 + 50u);
        // A value of 0 selects no entry, so nothing is written.
        if (c.A0 == 0u)
        {
            c.A0 = c.A0 - 1u;
            return;
        }
        // Worked example: n = 37 gives 36. Word 36 >> 5 = 1 sits at byte offset 4, bit 36 & 31 =
        // 4, so 16 is ORed into that word.
        c.A0 = c.A0 - 1u;
        c.V1 = c.A0 >> 5;
        c.V1 = c.V1 & 65535u;
        c.V0 = 32777u << 16;
        c.V0 = c.V0 + 29736u;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.A1 = mem.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << ((int)(c.A0 & 31));
        // OR keeps bits already set; this routine never clears a bit.
        c.V0 = c.V0 | c.A1;
        mem.WriteU32(c.V1 + 0u, c.V0);
    }

    /// <summary>
    /// Advances a frame animation. A0 points at a byte table of (duration, frame) pairs that ends
    /// in a 0 duration (restart) or 255 (stop). A1 is the record holding the pair index at +80, the
    /// signed countdown at +82 and the current frame at +86. V0 returns 129 when a new pair has
    /// just started, 1 while a pair is counting down, and 0 on a restart or at 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_AnimateEntity(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // A3 holds the 128 bit that is added to the result when a new pair is loaded.
        c.A3 = 0u;
        c.V0 = (uint)mem.ReadU16(c.A1 + 80u);
        c.V1 = (uint)(short)(mem.ReadU16(c.A1 + 82u));
        // The pair index is doubled and kept to 16 bits to give the pair's byte offset.
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        c.A2 = c.A0 + c.V0;
        // A countdown of zero means the current pair has run out and the next one must be read.
        if (c.V1 == 0u)
        {
            c.V1 = (uint)mem.ReadU8(c.A2 + 0u);
            c.V0 = 255u;
            // Duration 0 restarts at the first pair. It loads that pair's duration and frame, sets
            // index 1 and does not count down on this call.
            if (c.V1 == 0u)
            {
                c.A2 = c.A0 + 0u;
                mem.WriteU16(c.A1 + 80u, (ushort)(0u));
                mem.WriteU16(c.A1 + 82u, (ushort)(0u));
                c.V1 = (uint)mem.ReadU8(c.A2 + 0u);
                c.V0 = 0u;
                mem.WriteU16(c.A1 + 82u, (ushort)(c.V1));
                c.V1 = (uint)mem.ReadU16(c.A1 + 80u);
                c.A0 = (uint)mem.ReadU8(c.A2 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.A1 + 80u, (ushort)(c.V1));
                mem.WriteU16(c.A1 + 86u, (ushort)(c.A0));
                return;
            }
            c.A3 = 128u;
            // Duration 255 changes no field, so the sequence stays on its last frame for every
            // later call.
            if (c.V1 == c.V0)
            {
                c.V0 = 0u;
                return;
            }
            // Loads the next pair: countdown = duration, frame = second byte, index + 1, and A2
            // ends just past the pair.
            c.V0 = (uint)mem.ReadU8(c.A2 + 0u);
            c.A2 = c.A2 + 1u;
            mem.WriteU16(c.A1 + 82u, (ushort)(c.V0));
            c.V1 = (uint)mem.ReadU8(c.A2 + 0u);
            c.V0 = (uint)mem.ReadU16(c.A1 + 80u);
            c.A2 = c.A2 + 1u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A1 + 80u, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 86u, (ushort)(c.V1));
        }
        // Shared tail: counts down by one and rewrites +86 from the frame byte just before A2,
        // which belongs to the pair now playing. Example: countdown 0, index 3, bytes 6 and 7
        // holding 5 and 12 give countdown 4, index 4, frame 12 and V0 = 129. The next four calls
        // return 1, so the frame lasts 5 calls.
        c.V1 = (uint)mem.ReadU16(c.A1 + 82u);
        c.V0 = c.A3 | 1u;
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.A1 + 82u, (ushort)(c.V1));
        c.V1 = (uint)mem.ReadU8(c.A2 - 1u);
        // Masks to one byte, giving 1 or 129.
        c.V0 = c.V0 & 255u;
        mem.WriteU16(c.A1 + 86u, (ushort)(c.V1));
    }

    /// <summary>
    /// Follows RDAI_AnimateEntity on the same table and fields, with the same 129, 1 or 0 results,
    /// but adds an extra delay byte stored at +187 to each duration. The extra is drawn again only
    /// when a 0 duration restarts the sequence: Random_rdai's V0 is multiplied by the low byte of
    /// A2 and shifted right by 8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_UnkAnimFunc(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // S0 holds the record, S1 the table position and S2 the A2 range, because all three must
        // survive the Random_rdai call.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V0 = (uint)mem.ReadU16(c.S0 + 80u);
        // A1 plays the part A3 plays in RDAI_AnimateEntity: it holds the 128 result bit.
        c.A1 = 0u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        c.S1 = c.A0 + c.V0;
        c.V0 = (uint)(short)(mem.ReadU16(c.S0 + 82u));
        c.S2 = c.A2;
        if (c.V0 == 0u)
        {
            c.V1 = (uint)mem.ReadU8(c.S1 + 0u);
            c.V0 = 255u;
            if (c.V1 == 0u)
            {
                c.S1 = c.A0 + 0u;
                mem.WriteU16(c.S0 + 80u, (ushort)(0u));
                mem.WriteU16(c.S0 + 82u, (ushort)(0u));
                c.RA = 2149285068u;
                Random_rdai(c, m);
                c.V1 = c.S2 & 255u;
                {
                    // Signed 64-bit product split into LO and HI, of which only LO is used.
                    // Example: range byte 64 and a random value of 128 give 8192, shifted right by
                    // 8 to 32.
                    long mul = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)mul;
                    c.HI = (uint)(mul >> 32);
                }
                c.V0 = c.LO;
                c.V0 = (uint)((int)(c.V0) >> 8);
                // Only the low byte of the scaled value is stored.
                mem.WriteU8(c.S0 + 187u, (byte)(c.V0));
                c.V1 = (uint)mem.ReadU8(c.S1 + 0u);
                c.A0 = (uint)mem.ReadU8(c.S0 + 187u);
                c.V0 = 0u;
                // The restart countdown includes the new extra: a first duration of 10 with extra
                // 32 gives 42. As in RDAI_AnimateEntity, this call does not count down.
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 82u, (ushort)(c.V1));
                c.V1 = (uint)mem.ReadU16(c.S0 + 80u);
                c.A0 = (uint)mem.ReadU8(c.S1 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 80u, (ushort)(c.V1));
                mem.WriteU16(c.S0 + 86u, (ushort)(c.A0));
                goto restore;
            }
            c.A1 = 128u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0u;
                goto restore;
            }
            c.V0 = (uint)mem.ReadU8(c.S1 + 0u);
            c.S1 = c.S1 + 1u;
            // Later pairs reuse the stored extra, so each pair in one pass through the table gets
            // the same added delay.
            c.V1 = (uint)mem.ReadU8(c.S0 + 187u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 82u, (ushort)(c.V0));
            c.V1 = (uint)mem.ReadU8(c.S1 + 0u);
            c.V0 = (uint)mem.ReadU16(c.S0 + 80u);
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 80u, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 86u, (ushort)(c.V1));
        }
        c.V1 = (uint)mem.ReadU16(c.S0 + 82u);
        c.V0 = c.A1 | 1u;
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S0 + 82u, (ushort)(c.V1));
        c.V1 = (uint)mem.ReadU8(c.S1 - 1u);
        c.V0 = c.V0 & 255u;
        mem.WriteU16(c.S0 + 86u, (ushort)(c.V1));
        // Every exit meets here, so S0 to S2 and RA are restored and the 32-byte frame is
        // released.
        restore:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Returns in V0 the absolute difference, as a signed 16-bit value, between the object's
    /// halfword at +2 and a halfword at a fixed address. That address is 13272 + 2 with the same
    /// upper half as the record base in RDAI_DestroyEntitiesFromIndex, so it is the +2 field of
    /// record 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_GetDistanceToPlayerX(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 32771u << 16;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = (uint)mem.ReadU16(c.V0 + 2u);
        c.V0 = 32771u << 16;
        c.V0 = (uint)mem.ReadU16(c.V0 + 13274u);
        // Raw 32-bit difference, of which only the low 16 bits are judged.
        c.V1 = c.V1 - c.V0;
        // The sign comes from bit 15. Example: 100 − 160 leaves bit 15 set, and negating gives 60.
        c.V0 = c.V1 << 16;
        if ((int)(c.V0) >= 0)
        {
            c.A0 = c.V1 + 0u;
        }
        else
        {
            c.A0 = c.V1 + 0u;
            c.A0 = 0u - c.V1;
        }
        // A difference of −32768 negates to 32768, which sign-extends back to −32768.
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)(c.V0) >> 16);
    }

    /// <summary>
    /// Gives the absolute difference between the +6 halfwords of the object and of record 0 (13272
    /// + 6 = 13278). Both values are sign-extended first and the result stays 32-bit, so −30000
    /// against 30000 yields 60000 with no wrap.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7D80(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 32771u << 16;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = (uint)(short)(mem.ReadU16(c.V0 + 6u));
        c.V0 = 32771u << 16;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 13278u));
        c.V0 = c.V1 - c.V0;
        if ((int)(c.V0) < 0)
        {
            c.V0 = 0u - c.V0;
        }
    }

    /// <summary>
    /// Returns in V0 a 2-bit code comparing the object with record 0. Bit 0 is set when the
    /// object's +2 halfword is greater, and bit 1 when its +6 halfword is greater. The compares are
    /// signed and strict, so equal values clear that bit. Example: object (50, 80) against record 0
    /// (40, 90) gives 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_GetSideToPlayer(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A0 = 32771u << 16;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = 32771u << 16;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 13274u));
        c.V1 = (uint)(short)(mem.ReadU16(c.A0 + 2u));
        c.A1 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
        c.V1 = (uint)(short)(mem.ReadU16(c.A0 + 6u));
        c.V0 = 32771u << 16;
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 13278u));
        c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A0 = c.A1 + 0u;
        }
        else
        {
            c.A0 = c.A1 + 0u;
            c.A0 = c.A1 | 2u;
        }
        c.V0 = c.A0 + 0u;
    }

    /// <summary>
    /// Adds the object's word at +8 to its word at +0 and the word at +12 to the word at +4,
    /// wrapping at 32 bits. The +2 and +6 halfwords read elsewhere in this file lie inside these
    /// two words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7DF8_rdai(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 32771u << 16;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.V1 = mem.ReadU32(c.V0 + 0u);
        c.A1 = mem.ReadU32(c.V0 + 8u);
        c.A0 = mem.ReadU32(c.V0 + 4u);
        c.A2 = mem.ReadU32(c.V0 + 12u);
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        mem.WriteU32(c.V0 + 0u, c.V1);
        mem.WriteU32(c.V0 + 4u, c.A0);
    }

    /// <summary>
    /// Raises the object's word at +12 by 16384 unless it already exceeds 393215 (5 × 65536 +
    /// 65535). The check uses the old value, so 380000 becomes 396384 and later calls leave it
    /// there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7E28_rdai(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A0 = 32771u << 16;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = 5u << 16;
        c.V1 = mem.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 | 65535u;
        // The compare is signed, so negative values are always raised.
        c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            // Above the limit the sum is formed in V0 but not stored.
            c.V0 = c.V1 + 16384u;
            return;
        }
        c.V0 = c.V1 + 16384u;
        mem.WriteU32(c.A0 + 12u, c.V0);
    }

    /// <summary>
    /// Probes up to four points around the object. A0 points at four (dx, dy) halfword pairs that
    /// are added to running sums starting at the object's +2 and +6 halfwords. Each point goes to a
    /// probe whose pointer sits at a fixed address, with a result buffer at SP+16. Bits 0, 2 and 15
    /// of the result word decide the outcome. V0 is 1 when the object is placed, 4 when bit 2 stops
    /// the search, and 0 otherwise, which also sets bit 28 of +52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_UnkCollisionFunc3(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 136-byte frame keeps S0 to S7 and RA at +96 to +128, leaving +16 to +95 for the two
        // probe buffers.
        c.SP = c.SP - 136u;
        mem.WriteU32(c.SP + 104u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 128u, c.RA);
        mem.WriteU32(c.SP + 124u, c.S7);
        mem.WriteU32(c.SP + 120u, c.S6);
        mem.WriteU32(c.SP + 116u, c.S5);
        mem.WriteU32(c.SP + 112u, c.S4);
        mem.WriteU32(c.SP + 108u, c.S3);
        mem.WriteU32(c.SP + 100u, c.S1);
        mem.WriteU32(c.SP + 96u, c.S0);
        c.RA = 2149285508u;
        // Two routines at fixed addresses run before any object word is read.
        Dispatcher.Call(c, m, 2149285368u);
        c.RA = 2149285516u;
        Dispatcher.Call(c, m, 2149285416u);
        c.A1 = 32771u << 16;
        c.A1 = mem.ReadU32(c.A1 - 15432u);
        c.V0 = mem.ReadU32(c.A1 + 12u);
        // A negative word at +12 skips all probes and goes straight to setting bit 28 and
        // returning 0.
        if ((int)(c.V0) >= 0)
        {
            c.S3 = 0u;
            // S7 holds the location of the probe pointer, and the pointer itself is read again
            // before each call.
            c.S7 = 32772u << 16;
            c.S7 = c.S7 - 14404u;
            // S6 is all ones except bit 28, the bit that the no-hit exit sets.
            c.S6 = 61439u << 16;
            c.S6 = c.S6 | 65535u;
            c.S4 = (uint)mem.ReadU16(c.A1 + 2u);
            c.S5 = (uint)mem.ReadU16(c.A1 + 6u);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = (uint)mem.ReadU16(c.S2 + 0u);
                c.S2 = c.S2 + 2u;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = (uint)mem.ReadU16(c.S2 + 0u);
                // The sums are cumulative. With +2 = 100 and pairs (4, …) then (−8, …), the first
                // point uses 104 and the second uses 96.
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                c.S1 = (uint)((int)(c.V1) >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)(c.V0) >> 16);
                c.V0 = mem.ReadU32(c.S7 + 0u);
                c.A1 = c.S0;
                c.RA = 2149285644u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.A0 & 32768u;
                c.S2 = c.S2 + 2u;
                // Bit 15 changes the handling only for the second probe (S3 = 1). On any other
                // probe the code goes to the same bit 0/2 check used for results without bit 15.
                if (c.V0 != 0u)
                {
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V1 = 1u;
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 & 5u;
                        goto checkHit;
                    }
                    // On the second probe with bit 15, only bit 0 counts. A recheck 8 less in the
                    // second coordinate must then miss before the object is placed.
                    c.V0 = c.A0 & 5u;
                    c.V0 = c.A0 & 1u;
                    c.V0 = c.V0 == 0u ? c.V0 : c.V0;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S3 + 1u;
                        goto next;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A0 = c.S1;
                    c.A1 = c.S0 - 8u;
                    c.A2 = c.SP + 56u;
                    c.V0 = mem.ReadU32(c.S7 + 0u);
                    c.A3 = 0u;
                    c.RA = 2149285724u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 56u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.S3 + 1u;
                        goto next;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A1 = 32771u << 16;
                    c.A1 = mem.ReadU32(c.A1 - 15432u);
                    // The SP+40 halfword is offset 24 of the first buffer, not the recheck buffer.
                    // It is added to +6 with an extra 4, the step words are zeroed and bit 28 is
                    // cleared before returning 1.
                    c.A2 = (uint)mem.ReadU16(c.SP + 40u);
                    c.A0 = (uint)mem.ReadU16(c.A1 + 6u);
                    c.V1 = mem.ReadU32(c.A1 + 52u);
                    c.V0 = 1u;
                    mem.WriteU32(c.A1 + 8u, 0u);
                    mem.WriteU32(c.A1 + 12u, 0u);
                    c.A0 = c.A0 + 4u;
                    c.A0 = c.A0 + c.A2;
                    c.V1 = c.V1 & c.S6;
                    mem.WriteU16(c.A1 + 6u, (ushort)(c.A0));
                    mem.WriteU32(c.A1 + 52u, c.V1);
                    goto restore;
                }
                c.V0 = c.A0 & 5u;
                checkHit:
                if (c.V0 == 0u)
                {
                    c.V0 = c.S3 + 1u;
                }
                else
                {
                    c.V0 = c.S3 + 1u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V1 = 1u;
                    // On the second probe without bit 15, a hit in bit 0 or 2 is ignored and the
                    // next point is tried.
                    if (c.V0 == c.V1)
                    {
                        c.V0 = c.S3 + 1u;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1u;
                        c.V0 = c.A0 & 4u;
                        // Bit 2 ends the search at once: bit 28 is cleared and 4 is returned
                        // without moving the object.
                        if (c.V0 != 0u)
                        {
                            c.V0 = 4u;
                            c.A0 = 32771u << 16;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            c.V1 = mem.ReadU32(c.A0 + 52u);
                            c.V1 = c.V1 & c.S6;
                            mem.WriteU32(c.A0 + 52u, c.V1);
                            goto restore;
                        }
                        c.V0 = 4u;
                        // With bit 0 alone, the same recheck 8 less in the second coordinate is
                        // made from the running sums.
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)(c.A0) >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)(c.A1) >> 16);
                        c.A1 = c.A1 - 8u;
                        c.A2 = c.SP + 56u;
                        c.V0 = 32772u << 16;
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149285920u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.S3 + 1u;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1u;
                            c.A1 = 32771u << 16;
                            c.A1 = mem.ReadU32(c.A1 - 15432u);
                            c.A2 = (uint)mem.ReadU16(c.SP + 40u);
                            c.V1 = (uint)mem.ReadU16(c.A1 + 6u);
                            c.A0 = mem.ReadU32(c.A1 + 52u);
                            c.V0 = 1u;
                            mem.WriteU32(c.A1 + 8u, 0u);
                            mem.WriteU32(c.A1 + 12u, 0u);
                            // Unlike the bit 15 case, no extra 4 is added here.
                            c.V1 = c.V1 + c.A2;
                            c.A0 = c.A0 & c.S6;
                            mem.WriteU16(c.A1 + 6u, (ushort)(c.V1));
                            mem.WriteU32(c.A1 + 52u, c.A0);
                            goto restore;
                        }
                    }
                }
                // S3 is compared as a signed 16-bit count, so the loop stops after the fourth
                // probe.
                next:
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = ((int)(c.V0) < 4) ? 1u : 0u;
            } while (c.V0 != 0u);
        }
        c.V1 = 32771u << 16;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = 0u;
        c.A0 = mem.ReadU32(c.V1 + 52u);
        c.A1 = 0x10000000;
        c.A0 = c.A0 | c.A1;
        mem.WriteU32(c.V1 + 52u, c.A0);
        restore:
        c.RA = mem.ReadU32(c.SP + 128u);
        c.S7 = mem.ReadU32(c.SP + 124u);
        c.S6 = mem.ReadU32(c.SP + 120u);
        c.S5 = mem.ReadU32(c.SP + 116u);
        c.S4 = mem.ReadU32(c.SP + 112u);
        c.S3 = mem.ReadU32(c.SP + 108u);
        c.S2 = mem.ReadU32(c.SP + 104u);
        c.S1 = mem.ReadU32(c.SP + 100u);
        c.S0 = mem.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }

    /// <summary>
    /// Moves the object by its step word at +8 on +0 and by 3 on its +6 halfword, then probes using
    /// four halfword offsets at A0. V0 is 0 when the first point misses and 1 when no side check
    /// applies or the lower side point hits. It is 97 for some side hits, and 128 or 255 when the
    /// step is cleared and the +0 move undone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_UnkCollisionFunc2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 72u;
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16u;
        c.V1 = 32771u << 16;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.A3 = 0u;
        mem.WriteU32(c.SP + 68u, c.RA);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        c.V0 = mem.ReadU32(c.V1 + 0u);
        c.A0 = mem.ReadU32(c.V1 + 8u);
        c.T0 = (uint)mem.ReadU16(c.V1 + 6u);
        c.V0 = c.V0 + c.A0;
        // +6 is raised by 3 and stored before probing, so the move stays even when nothing is hit.
        c.T0 = c.T0 + 3u;
        mem.WriteU32(c.V1 + 0u, c.V0);
        mem.WriteU16(c.V1 + 6u, (ushort)(c.T0));
        c.V1 = (uint)mem.ReadU16(c.V1 + 2u);
        // The first two offsets place the first point. The third is the sideways offset, and the
        // fourth is the second-coordinate offset of the side points.
        c.V0 = (uint)mem.ReadU16(c.S0 + 0u);
        c.S0 = c.S0 + 2u;
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = (uint)mem.ReadU16(c.S0 + 0u);
        c.A0 = (uint)((int)(c.A0) >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)(c.A1) >> 16);
        c.V0 = 32772u << 16;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.S2 = c.T0;
        c.RA = 2149286220u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        c.S0 = c.S0 + 2u;
        // A miss at the first point returns 0 and keeps both moves.
        if (c.V0 == 0u)
        {
            c.V0 = 0u;
            goto restore;
        }
        c.V0 = 32771u << 16;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        // On a hit, +6 gains the halfword at offset 24 of the result buffer.
        c.A0 = (uint)mem.ReadU16(c.SP + 40u);
        c.V1 = (uint)mem.ReadU16(c.V0 + 6u);
        c.A1 = mem.ReadU32(c.V0 + 8u);
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.V0 + 6u, (ushort)(c.V1));
        // With a zero step word nothing sideways is checked and 1 is returned.
        if (c.A1 != 0u)
        {
            // The side offset follows the step's sign. A step of −2 with an offset of 6 puts the
            // point 6 less than the first point's first coordinate.
            if ((int)(c.A1) < 0)
            {
                c.V0 = (uint)mem.ReadU16(c.S0 + 0u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.S1 - c.V0;
            }
            else
            {
                c.V0 = (uint)mem.ReadU16(c.S0 + 0u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)(c.V0) >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = (uint)mem.ReadU16(c.S0 + 0u);
            c.A3 = 0u;
            c.S0 = c.S2 + c.V0;
            // S0 keeps the side point's second coordinate. This probe uses 7 less, and the later
            // one 8 more.
            c.A1 = c.S0 - 7u;
            c.S2 = 32772u << 16;
            c.S2 = c.S2 - 14404u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S2 + 0u);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149286376u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // 32770 masks bits 15 and 1, so the undo path needs bit 1 set and bit 15 clear.
            c.V1 = c.V1 & 32770u;
            if (c.V0 != 0u)
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    // Any other hit at the upper side point returns 97 and leaves the step as it
                    // is.
                    c.V0 = 97u;
                    goto restore;
                }
                c.V0 = 97u;
                c.V1 = 32771u << 16;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.A0 = mem.ReadU32(c.V1 + 0u);
                c.A1 = mem.ReadU32(c.V1 + 8u);
                c.V0 = 255u;
                goto stopX;
            }
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU32(c.S2 + 0u);
            c.A3 = 0u;
            c.RA = 2149286472u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            c.V1 = c.V1 & 32768u;
            // At the lower side point, a hit returns 1, or 97 when bit 15 is set, and neither
            // changes the step.
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                    goto restore;
                }
                c.V0 = 1u;
                c.V0 = 97u;
                goto restore;
            }
            c.V1 = 32771u << 16;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.A0 = mem.ReadU32(c.V1 + 0u);
            c.A1 = mem.ReadU32(c.V1 + 8u);
            // A miss at both side points clears the step and returns 128.
            c.V0 = 128u;
            stopX:
            mem.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            mem.WriteU32(c.V1 + 0u, c.A0);
            goto restore;
        }
        c.V0 = 1u;
        restore:
        c.RA = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }
}
