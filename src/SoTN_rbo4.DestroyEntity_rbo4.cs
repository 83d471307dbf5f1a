/*
 * Helpers for fixed-size 0xBC-byte records in a table starting at 0x800733D8. Every routine works
 * through the register context c: arguments arrive in A0–A3, the result is left in V0, and saved
 * registers are spilled to a stack in PSMemory. Two routines wipe records and one sets a bit in a
 * bit array, and two step a byte script of (duration, value) pairs kept in fields +0x50, +0x52 and
 * +0x56 of a record. The rest act on the record whose pointer is stored at 0x8006C3B8: they
 * measure and compare it against the first record of the table, apply its velocity and a capped
 * +0xC increment, and probe points through the function pointer at 0x8003C7BC, changing position,
 * velocity and the +0x34 flag word from the flags it reports.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static unsafe partial class SoTN_rbo4
{
    /// <summary>
    /// Destroy Entity
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rbo4(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // Reserves a 0x18-byte frame; S0 and RA are spilled at +0x10 and +0x14 and restored at the
        // end, so the caller gets them back even though the dispatched call may change them.
        c.SP -= 0x18u;
        p.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x14u, c.RA);
        // Bit 0x800000 of the word at +0x34 decides whether a callback runs before the wipe; with
        // the bit clear only the zeroing runs.
        c.V0 = p.ReadU32(c.S0 + 0x34u);
        c.V1 = 0x800000u;
        c.V0 &= c.V1;
        if (c.V0 != 0u)
        {
            c.V0 = 0x80040000u;
            // Loads a function pointer from 0x8003C7B4 and passes it the word at +0x64 of the
            // record; RA is set first so the dispatched code returns here.
            c.V0 = p.ReadU32(c.V0 - 0x384Cu);
            c.A0 = p.ReadU32(c.S0 + 0x64u);
            c.RA = 0x8019C25Cu;
            Dispatcher.Call(c, m, c.V0);
        }
        // Zeroes 0x2F (47) words, 47*4 = 0xBC bytes from the record start, which matches the
        // stride used by RBO4_DestroyEntitiesFromIndex.
        c.A0 = c.S0;
        c.A1 = 0x2Fu;
        c.V1 = 0u;
        while (true)
        {
            Interrupts.Poll(c, p);
            p.WriteU32(c.A0 + 0u, 0u);
            c.V1 += 1u;
            // Signed compare of the count against 47; the loop exits after the 47th write with A0
            // on the last word (record+0xB8), and the add after the loop moves it to record+0xBC.
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 += 4u;
        }
        c.A0 += 4u;
        c.RA = p.ReadU32(c.SP + 0x14u);
        c.S0 = p.ReadU32(c.SP + 0x10u);
        c.SP += 0x18u;
    }


    /// <summary>
    /// Destroy Entities From Index
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 0x20u;
        // Sign-extends the 16-bit index, so 0xFFFF becomes -1 rather than 65535.
        c.A0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // Computes index*0xBC without a multiply: ((i*3)<<4 - i)<<2 = 188*i. For i = 2 this gives
        // 0x178, so S0 = 0x800733D8 + 0x178 = 0x80073550.
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 <<= 4;
        c.V0 -= c.A0;
        c.V0 <<= 2;
        c.V1 = 0x80070000u;
        c.V1 += 0x33D8u;
        p.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.V0 + c.V1;
        // The end bound is 0x8007EF1C, compared unsigned; if the start address is already at or
        // past it, nothing is destroyed and only the registers are restored.
        c.V1 = 0x80080000u;
        c.V1 -= 0x10E4u;
        c.V0 = (c.S0 < c.V1) ? 1u : 0u;
        p.WriteU32(c.SP + 0x18u, c.RA);
        if (c.V0 != 0) goto l_8019C464;
        // S1 is spilled on both paths so the shared epilogue can restore it.
        p.WriteU32(c.SP + 0x14u, c.S1);
        goto after_5;
        l_8019C464:
        p.WriteU32(c.SP + 0x14u, c.S1);
        // S0 and S1 carry the cursor and the bound across each call because they are callee-saved
        // registers in this calling convention.
        c.S1 = c.V1;

        l_8019C480:
        Interrupts.Poll(c, p);
        c.A0 = c.S0;
        c.RA = 0x8019C2E4u;
        DestroyEntity_rbo4(c, m);
        // Steps one 0xBC record; every record from the start address up to, but not including,
        // 0x8007EF1C is wiped.
        c.S0 += 0xBCu;
        c.V0 = ((uint)c.S0 < (uint)c.S1) ? 1u : 0u;
        if (c.V0 != 0) goto l_8019C480;
        after_5:;
        c.RA = p.ReadU32(c.SP + 0x18u);
        c.S1 = p.ReadU32(c.SP + 0x14u);
        c.S0 = p.ReadU32(c.SP + 0x10u);
        c.SP += 0x20u;
    }


    /// <summary>
    /// Prevent Entity From Respawning
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_PreventEntityFromRespawning(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The halfword at +0x32 is a 1-based bit number. Zero means there is nothing to set, and
        // the routine returns with A0 decremented to 0xFFFFFFFF.
        c.A0 = p.ReadU16(c.A0 + 0x32u);
        if (c.A0 != 0u) goto l_8019C49C;
        c.A0 -= 1u;
        goto after_2;

        l_8019C49C:
        c.A0 -= 1u;
        // The word index is (n-1)>>5 and the bit is (n-1)&31 in the array at 0x80097428. For
        // example, +0x32 = 40 gives n-1 = 39: word 1 at 0x8009742C, bit 7 (mask 0x80).
        c.V1 = c.A0 >> 5;
        c.V1 &= 0xFFFFu;
        c.V0 = 0x80090000u;
        c.V0 += 0x7428u;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.A0 &= 0x1Fu;
        c.V0 = 1u;
        // Read-modify-write ORs the bit in, so bits already set stay set and a repeated call
        // changes nothing.
        c.A1 = p.ReadU32(c.V1 + 0u);
        c.V0 <<= (int)((uint)c.A0 & 31);
        c.V0 |= c.A1;
        p.WriteU32(c.V1 + 0u, c.V0);
        after_2:;
    }


    /// <summary>
    /// Animate Entity
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_AnimateEntity(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // A0 is a byte script of two-byte entries and A1 the record. +0x50 is the entry index,
        // +0x52 a signed countdown, and +0x56 receives the entry's second byte. A3 becomes 0x80
        // when a new entry is started and shapes the return code.
        c.A3 = 0u;
        c.V0 = p.ReadU16(c.A1 + 0x50u);
        c.V1 = (uint)(short)p.ReadU16(c.A1 + 0x52u);
        // Doubles the index and keeps 16 bits to form the byte offset of the entry.
        c.V0 <<= 1;
        c.V0 &= 0xFFFFu;
        // While the countdown is nonzero, the current entry continues: only the common tail runs,
        // and it returns 1.
        if (c.V1 != 0)
        {
            c.A2 = c.A0 + c.V0;
        }
        else
        {
            c.A2 = c.A0 + c.V0;
            c.V1 = p.ReadU8(c.A2 + 0u);
            // A zero first byte ends the script. The index and countdown are reset, the first
            // entry is loaded with the index set to 1, and V0 = 0 is returned without the usual
            // decrement.
            if (c.V1 == 0)
            {
                c.V0 = 0xFFu;
                c.A2 = c.A0 + 0u;
                p.WriteU16(c.A1 + 0x50u, (ushort)0u);
                p.WriteU16(c.A1 + 0x52u, (ushort)0u);
                c.V1 = p.ReadU8(c.A2 + 0u);
                c.V0 = 0u;
                p.WriteU16(c.A1 + 0x52u, (ushort)c.V1);
                c.V1 = p.ReadU16(c.A1 + 0x50u);
                c.A0 = p.ReadU8(c.A2 + 1u);
                c.V1 += 1u;
                p.WriteU16(c.A1 + 0x50u, (ushort)c.V1);
                p.WriteU16(c.A1 + 0x56u, (ushort)c.A0);
                return;
            }
            c.V0 = 0xFFu;
            // A first byte of 0xFF holds the current entry. Nothing is written and V0 = 0 is
            // returned, and this repeats on every later call because the index never moves past
            // it.
            if (c.V1 == c.V0)
            {
                c.A3 = 0x80u;
                c.V0 = 0u;
                return;
            }
            // Any other value starts a new entry: the countdown and +0x56 are loaded, the index
            // advances, and A2 ends two bytes past the entry.
            c.A3 = 0x80u;
            c.V0 = p.ReadU8(c.A2 + 0u);
            c.A2 += 1u;
            p.WriteU16(c.A1 + 0x52u, (ushort)c.V0);
            c.V1 = p.ReadU8(c.A2 + 0u);
            c.V0 = p.ReadU16(c.A1 + 0x50u);
            c.A2 += 1u;
            c.V0 += 1u;
            p.WriteU16(c.A1 + 0x50u, (ushort)c.V0);
            p.WriteU16(c.A1 + 0x56u, (ushort)c.V1);
        }

        // Common tail: decrements the countdown and rewrites +0x56 from the byte at A2-1, the
        // entry's second byte, then returns 0x81 after a fresh start and 1 otherwise. For a first
        // entry {4, 7}: call 1 stores 7, leaves a countdown of 3 and returns 0x81; calls 2–4
        // return 1 with 2, 1 and 0 left; call 5 reads the next entry.
        c.V1 = p.ReadU16(c.A1 + 0x52u);
        c.V0 = c.A3 | 1u;
        c.V1 -= 1u;
        p.WriteU16(c.A1 + 0x52u, (ushort)c.V1);
        c.V1 = p.ReadU8(c.A2 - 1u);
        c.V0 &= 0xFFu;
        p.WriteU16(c.A1 + 0x56u, (ushort)c.V1);
    }


    /// <summary>
    /// Unk Anim Func
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UnkAnimFunc(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // Walks the same script format as RBO4_AnimateEntity, but A1 is the record, A2 is a scale
        // byte, and every duration is lengthened by the byte at +0xBB. S0–S2 and RA are spilled
        // because Random_rbo4 is called.
        c.SP -= 0x20u;
        p.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A1;
        p.WriteU32(c.SP + 0x1Cu, c.RA);
        p.WriteU32(c.SP + 0x18u, c.S2);
        p.WriteU32(c.SP + 0x14u, c.S1);
        c.V0 = p.ReadU16(c.S0 + 0x50u);
        c.A1 = 0u;
        c.V0 <<= 1;
        c.V0 &= 0xFFFFu;
        c.S1 = c.A0 + c.V0;
        c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x52u);
        if (c.V0 != 0)
        {
            c.S2 = c.A2;
        }
        else
        {
            // A2 moves into callee-saved S2 so it survives the call to Random_rbo4.
            c.S2 = c.A2;
            c.V1 = p.ReadU8(c.S1 + 0u);
            // When the script restarts, +0xBB is recomputed as ((A2 & 0xFF) * V0) >> 8, with V0
            // taken from Random_rbo4. For example, a scale of 0x40 and V0 = 0x80 give 0x2000 >> 8
            // = 0x20; only the low byte is stored.
            if (c.V1 == 0)
            {
                c.V0 = 0xFFu;
                c.S1 = c.A0 + 0u;
                p.WriteU16(c.S0 + 0x50u, (ushort)0u);
                p.WriteU16(c.S0 + 0x52u, (ushort)0u);
                c.RA = 0x8019C4ACu;
                Random_rbo4(c, m);
                c.V1 = c.S2 & 0xFFu;
                {
                    // Forms a signed 64-bit product split into LO and HI; only LO is used
                    // afterwards.
                    long r = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)r;
                    c.HI = (uint)(r >> 32);
                }
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                p.WriteU8(c.S0 + 0xBBu, (byte)c.V0);
                // On restart the countdown becomes the first duration plus the new +0xBB, the
                // index is set to 1, and V0 = 0 is returned without a decrement.
                c.V1 = p.ReadU8(c.S1 + 0u);
                c.A0 = p.ReadU8(c.S0 + 0xBBu);
                c.V0 = 0u;
                c.V1 += c.A0;
                p.WriteU16(c.S0 + 0x52u, (ushort)c.V1);
                c.V1 = p.ReadU16(c.S0 + 0x50u);
                c.A0 = p.ReadU8(c.S1 + 1u);
                c.V1 += 1u;
                p.WriteU16(c.S0 + 0x50u, (ushort)c.V1);
                p.WriteU16(c.S0 + 0x56u, (ushort)c.A0);
                goto restore;
            }
            c.V0 = 0xFFu;
            // 0xFF holds the entry and returns 0, as in RBO4_AnimateEntity.
            if (c.V1 == c.V0)
            {
                c.A1 = 0x80u;
                c.V0 = 0u;
                goto restore;
            }
            // A normal entry reuses the +0xBB from the last restart, so the extra length changes
            // only when the script wraps.
            c.A1 = 0x80u;
            c.V0 = p.ReadU8(c.S1 + 0u);
            c.S1 += 1u;
            c.V1 = p.ReadU8(c.S0 + 0xBBu);
            c.V0 += c.V1;
            p.WriteU16(c.S0 + 0x52u, (ushort)c.V0);
            c.V1 = p.ReadU8(c.S1 + 0u);
            c.V0 = p.ReadU16(c.S0 + 0x50u);
            c.S1 += 1u;
            c.V0 += 1u;
            p.WriteU16(c.S0 + 0x50u, (ushort)c.V0);
            p.WriteU16(c.S0 + 0x56u, (ushort)c.V1);
        }

        // This tail matches RBO4_AnimateEntity: it returns 0x81 just after an entry starts and 1
        // while counting down.
        c.V1 = p.ReadU16(c.S0 + 0x52u);
        c.V0 = c.A1 | 1u;
        c.V1 -= 1u;
        p.WriteU16(c.S0 + 0x52u, (ushort)c.V1);
        c.V1 = p.ReadU8(c.S1 - 1u);
        c.V0 &= 0xFFu;
        p.WriteU16(c.S0 + 0x56u, (ushort)c.V1);

        restore:
        c.RA = p.ReadU32(c.SP + 0x1Cu);
        c.S2 = p.ReadU32(c.SP + 0x18u);
        c.S1 = p.ReadU32(c.SP + 0x14u);
        c.S0 = p.ReadU32(c.SP + 0x10u);
        c.SP += 0x20u;
    }


    /// <summary>
    /// Get Distance To Player X
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_GetDistanceToPlayerX(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The pointer at 0x8006C3B8 selects the record tested. Its halfword at +2 is compared with
        // the halfword at 0x800733DA, which is +2 of the first record of the table at 0x800733D8.
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        c.V1 = p.ReadU16(c.V0 + 0x2u);
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU16(c.V0 + 0x33DAu);
        // Takes the difference in 32 bits but judges it by its low 16 bits: bit 15 set means
        // negative, so it is negated and then sign-extended into V0. For example, 100 - 130 = -30
        // returns 30.
        c.V1 -= c.V0;
        c.V0 = c.V1 << 16;
        if ((int)c.V0 < 0) goto l_8019C79C;
        c.A0 = c.V1;
        goto l_8019C7A8;

        l_8019C79C:
        c.A0 = c.V1;
        c.A0 = 0u - c.V1;

        l_8019C7A8:
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }


    /// <summary>
    /// Get Distance To Player Y
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019C560(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        // Unlike the X version, both halfwords (+6 and 0x800733DE) are sign-extended first and
        // subtracted in full 32 bits, so V0 = |a - b| with no 16-bit truncation. For example, -20
        // and 50 give 70.
        c.V1 = (uint)(short)p.ReadU16(c.V0 + 0x6u);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x33DEu);
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
    }


    /// <summary>
    /// Get Side To Player
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_GetSideToPlayer(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.A0 = 0x80070000u;
        c.A0 = p.ReadU32(c.A0 - 0x3C48u);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x33DAu);
        c.V1 = (uint)(short)p.ReadU16(c.A0 + 0x2u);
        // Result bit 0 is set when the record's +2 halfword is greater (signed) than the one at
        // 0x800733DA.
        c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        c.V1 = (uint)(short)p.ReadU16(c.A0 + 0x6u);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x33DEu);
        // Bit 1 is added when the +6 halfword is greater than the one at 0x800733DE, so V0 ranges
        // over 0..3: greater on X only gives 1, greater on both gives 3, and equal on both gives
        // 0.
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0) goto l_8019C840;
        c.A0 = c.A1;
        goto l_8019C848;

        l_8019C840:
        c.A0 = c.A1;
        c.A0 = c.A1 | 2u;

        l_8019C848:
        c.V0 = c.A0;
    }


    /// <summary>
    /// Move Entity
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019C5D8(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        // Adds the word at +8 to +0 and the word at +0xC to +4 of the record at 0x8006C3B8; the
        // halfwords at +2 and +6 read by other routines lie inside these two words.
        c.V1 = p.ReadU32(c.V0 + 0u);
        c.A1 = p.ReadU32(c.V0 + 0x8u);
        c.A0 = p.ReadU32(c.V0 + 0x4u);
        c.A2 = p.ReadU32(c.V0 + 0xCu);
        c.V1 += c.A1;
        c.A0 += c.A2;
        p.WriteU32(c.V0 + 0u, c.V1);
        p.WriteU32(c.V0 + 0x4u, c.A0);
    }


    /// <summary>
    /// Fall Entity
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_FallEntity(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.A0 = 0x80070000u;
        c.A0 = p.ReadU32(c.A0 - 0x3C48u);
        // Builds 0x5FFFF and stores +0xC plus 0x4000 only when +0xC is at most that value
        // (signed), so it stops growing once it reaches 0x60000 or more. For example, 0x5C000
        // becomes 0x60000, and the next call leaves it unchanged; negative values always get the
        // add.
        c.V0 = 0x50000u;
        c.V1 = p.ReadU32(c.A0 + 0xCu);
        c.V0 |= 0xFFFFu;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            // The sum is computed in V0 but not stored on this path.
            c.V0 = c.V1 + 0x4000u;
            return;
        }
        c.V0 = c.V1 + 0x4000u;
        p.WriteU32(c.A0 + 0xCu, c.V0);
    }


    /// <summary>
    /// Unk Collision Func 3
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UnkCollisionFunc3(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // Uses a 0x88-byte frame: S0–S7 and RA are spilled at 0x60–0x80, and the probe results go
        // to buffers at SP+0x10 and SP+0x38.
        c.SP -= 0x88u;
        p.WriteU32(c.SP + 0x68u, c.S2);
        c.S2 = c.A0;
        p.WriteU32(c.SP + 0x80u, c.RA);
        p.WriteU32(c.SP + 0x7Cu, c.S7);
        p.WriteU32(c.SP + 0x78u, c.S6);
        p.WriteU32(c.SP + 0x74u, c.S5);
        p.WriteU32(c.SP + 0x70u, c.S4);
        p.WriteU32(c.SP + 0x6Cu, c.S3);
        p.WriteU32(c.SP + 0x64u, c.S1);
        p.WriteU32(c.SP + 0x60u, c.S0);
        // Applies velocity and then the +0xC increment before any probing, so the probes use the
        // updated position.
        c.RA = 0x8019C664u;
        func_8019C5D8(c, m);
        c.RA = 0x8019C66Cu;
        RBO4_FallEntity(c, m);
        c.A1 = 0x80070000u;
        c.A1 = p.ReadU32(c.A1 - 0x3C48u);
        c.V0 = p.ReadU32(c.A1 + 0xCu);
        // Probing runs only when +0xC is not negative; otherwise control goes straight to setting
        // bit 0x10000000 in +0x34 and returning 0.
        if ((int)c.V0 >= 0)
        {
            // S3 counts points 0..3, S7 addresses the probe pointer at 0x8003C7BC, and S6 is the
            // mask that clears bit 0x10000000. S4 and S5 start at the record's +2 and +6
            // halfwords.
            c.S3 = 0u;
            c.S7 = 0x80040000u;
            c.S7 -= 0x3844u;
            c.S6 = 0xEFFFFFFFu;
            c.S4 = p.ReadU16(c.A1 + 0x2u);
            c.S5 = p.ReadU16(c.A1 + 0x6u);

            do
            {
                Interrupts.Poll(c, p);
                // A0 walks pairs of halfword offsets that accumulate into S4 and S5, so point k is
                // the start plus the sum of the first k+1 pairs. Up to four pairs are read.
                c.V1 = p.ReadU16(c.S2 + 0u);
                c.S2 += 2u;
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.V0 = p.ReadU16(c.S2 + 0u);
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 <<= 16;
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 <<= 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                // Probes the sign-extended point with A3 = 0, and the flags are read back from
                // SP+0x10.
                c.V0 = p.ReadU32(c.S7 + 0u);
                c.A1 = c.S0;
                c.RA = 0x8019C6ECu;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = p.ReadU32(c.SP + 0x10u);
                // Flag 0x8000 matters only for the second point (S3 == 1), where bit 0 also being
                // set leads to a second probe 8 above. Any other combination falls through to the
                // 0x5 test.
                c.V0 = c.A0 & 0x8000u;
                if (c.V0 == 0)
                {
                    c.S2 += 2u;
                    c.V0 = c.A0 & 0x5u;
                }
                else
                {
                    c.S2 += 2u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 == c.V1)
                    {
                        c.V0 = c.A0 & 0x5u;
                        c.V0 = c.A0 & 0x1u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 + 1u;
                            goto next;
                        }
                        // If the point 8 above also has bit 0 set, the search goes on. Otherwise
                        // both velocity words are cleared, +6 grows by 4 plus the halfword at
                        // SP+0x28 (0x18 into the first result), bit 0x10000000 is cleared, and 1
                        // is returned.
                        c.V0 = c.S3 + 1u;
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8u;
                        c.A2 = c.SP + 0x38u;
                        c.V0 = p.ReadU32(c.S7 + 0u);
                        c.A3 = 0u;
                        c.RA = 0x8019C73Cu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = p.ReadU32(c.SP + 0x38u);
                        c.V0 &= 0x1u;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S3 + 1u;
                            goto next;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A1 = 0x80070000u;
                        c.A1 = p.ReadU32(c.A1 - 0x3C48u);
                        c.A2 = p.ReadU16(c.SP + 0x28u);
                        c.A0 = p.ReadU16(c.A1 + 0x6u);
                        c.V1 = p.ReadU32(c.A1 + 0x34u);
                        c.V0 = 1u;
                        p.WriteU32(c.A1 + 0x8u, 0u);
                        p.WriteU32(c.A1 + 0xCu, 0u);
                        c.A0 += 4u;
                        c.A0 += c.A2;
                        c.V1 &= c.S6;
                        p.WriteU16(c.A1 + 0x6u, (ushort)c.A0);
                        p.WriteU32(c.A1 + 0x34u, c.V1);
                        goto restore;
                    }
                    c.V0 = c.A0 & 0x5u;
                }

                // A point with neither bit 0x1 nor 0x4 is skipped; the second point is skipped
                // here whatever its flags.
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 + 1u;
                }
                else
                {
                    c.V0 = c.S3 + 1u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 == c.V1)
                    {
                        c.V0 = c.S3 + 1u;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1u;
                        // Bit 4 ends the search: bit 0x10000000 is cleared and 4 is returned, with
                        // position and velocities unchanged.
                        c.V0 = c.A0 & 0x4u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x4u;
                            c.A0 = 0x80070000u;
                            c.A0 = p.ReadU32(c.A0 - 0x3C48u);
                            c.V1 = p.ReadU32(c.A0 + 0x34u);
                            c.V1 = c.V1 & c.S6;
                            p.WriteU32(c.A0 + 0x34u, c.V1);
                            goto restore;
                        }
                        c.V0 = 0x4u;
                        // Otherwise a probe 8 above decides. If bit 0 is clear there, +6 gets the
                        // halfword at SP+0x28 added (without the extra 4), velocities are zeroed,
                        // the flag bit is cleared and 1 is returned; if it is set, the next point
                        // follows.
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A1 -= 8u;
                        c.A2 = c.SP + 0x38u;
                        c.V0 = 0x80040000u;
                        c.V0 = p.ReadU32(c.V0 - 0x3844u);
                        c.A3 = 0u;
                        c.RA = 0x8019C800u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = p.ReadU32(c.SP + 0x38u);
                        c.V0 &= 0x1u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 + 1u;
                            c.A1 = 0x80070000u;
                            c.A1 = p.ReadU32(c.A1 - 0x3C48u);
                            c.A2 = p.ReadU16(c.SP + 0x28u);
                            c.V1 = p.ReadU16(c.A1 + 0x6u);
                            c.A0 = p.ReadU32(c.A1 + 0x34u);
                            c.V0 = 1u;
                            p.WriteU32(c.A1 + 0x8u, 0u);
                            p.WriteU32(c.A1 + 0xCu, 0u);
                            c.V1 += c.A2;
                            c.A0 &= c.S6;
                            p.WriteU16(c.A1 + 0x6u, (ushort)c.V1);
                            p.WriteU32(c.A1 + 0x34u, c.A0);
                            goto restore;
                        }
                        c.V0 = c.S3 + 1u;
                    }
                }

                next:
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // Reached when the +0xC check skipped probing or no point ended the search: bit 0x10000000
        // is set in +0x34 and V0 = 0.
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU32(c.V1 - 0x3C48u);
        c.V0 = 0u;
        c.A0 = p.ReadU32(c.V1 + 0x34u);
        c.A1 = 0x10000000u;
        c.A0 = c.A0 | c.A1;
        p.WriteU32(c.V1 + 0x34u, c.A0);

        restore:
        c.RA = p.ReadU32(c.SP + 0x80u);
        c.S7 = p.ReadU32(c.SP + 0x7Cu);
        c.S6 = p.ReadU32(c.SP + 0x78u);
        c.S5 = p.ReadU32(c.SP + 0x74u);
        c.S4 = p.ReadU32(c.SP + 0x70u);
        c.S3 = p.ReadU32(c.SP + 0x6Cu);
        c.S2 = p.ReadU32(c.SP + 0x68u);
        c.S1 = p.ReadU32(c.SP + 0x64u);
        c.S0 = p.ReadU32(c.SP + 0x60u);
        c.SP += 0x88u;
    }


    /// <summary>
    /// Unk Collision Func 2
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UnkCollisionFunc2(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // Uses a 0x48-byte frame: S0–S2 and RA are saved at 0x38–0x44, and one probe buffer at
        // SP+0x10 is reused for every probe.
        c.SP -= 0x48u;
        p.WriteU32(c.SP + 0x38u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 0x10u;
        c.V1 = 0x80070000u;
        c.V1 = p.ReadU32(c.V1 - 0x3C48u);
        c.A3 = 0u;
        p.WriteU32(c.SP + 0x44u, c.RA);
        p.WriteU32(c.SP + 0x40u, c.S2);
        p.WriteU32(c.SP + 0x3Cu, c.S1);
        // Before probing, +0 is advanced by the word at +8 and the +6 halfword by 3; +0xC is not
        // touched.
        c.V0 = p.ReadU32(c.V1 + 0u);
        c.A0 = p.ReadU32(c.V1 + 0x8u);
        c.T0 = p.ReadU16(c.V1 + 0x6u);
        c.V0 = c.V0 + c.A0;
        c.T0 = c.T0 + 3u;
        p.WriteU32(c.V1 + 0u, c.V0);
        p.WriteU16(c.V1 + 0x6u, (ushort)c.T0);
        // The first point is (+2 after the update plus the first offset, y+3 plus the second
        // offset), using halfwords read from A0. S1 and S2 keep that x and y.
        c.V1 = p.ReadU16(c.V1 + 0x2u);
        c.V0 = p.ReadU16(c.S0 + 0u);
        c.S0 += 2u;
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = p.ReadU16(c.S0 + 0u);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 0x80040000u;
        c.V0 = p.ReadU32(c.V0 - 0x3844u);
        c.S2 = c.T0;
        c.RA = 0x8019C92Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x1u;
        // If bit 0 is clear at the first point, 0 is returned with no further change.
        if (c.V0 != 0) goto l_8019CBC8;
        c.S0 += 2u;
        c.V0 = 0u;
        goto l_8019CD1C;

        l_8019CBC8:
        c.S0 += 2u;
        c.V0 = 0x80070000u;
        c.V0 = p.ReadU32(c.V0 - 0x3C48u);
        // A hit adds the halfword at SP+0x28 to +6, and when the word at +8 is zero the routine
        // returns 1 at this point.
        c.A0 = p.ReadU16(c.SP + 0x28u);
        c.V1 = p.ReadU16(c.V0 + 0x6u);
        c.A1 = p.ReadU32(c.V0 + 0x8u);
        c.V1 += c.A0;
        if (c.A1 == 0)
        {
            p.WriteU16(c.V0 + 0x6u, (ushort)c.V1);
        }
        else
        {
            p.WriteU16(c.V0 + 0x6u, (ushort)c.V1);
            // The sign of +8 picks the side: the third offset is subtracted from x when +8 is
            // negative and added otherwise. For example, x = 200 with an offset of 6 gives 194 or
            // 206.
            if ((int)c.A1 < 0)
            {
                c.V0 = p.ReadU16(c.S0 + 0u);
                c.S0 += 2u;
                c.V0 = c.S1 - c.V0;
            }
            else
            {
                c.V0 = p.ReadU16(c.S0 + 0u);
                c.S0 += 2u;
                c.V0 += c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 0x10u;
            // The side y is S2 plus the fourth offset, and this probe is made at y-7.
            c.V0 = p.ReadU16(c.S0 + 0u);
            c.A3 = 0u;
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 7u;
            c.S2 = 0x80040000u;
            c.S2 -= 0x3844u;
            c.A1 <<= 16;
            c.V0 = p.ReadU32(c.S2 + 0u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019C9C8u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = p.ReadU32(c.SP + 0x10u);
            // A hit with bit 1 set and 0x8000 clear (flags & 0x8002 == 2) undoes the horizontal
            // move and returns 0xFF; any other hit returns 0x61 and keeps the move.
            c.V0 = c.V1 & 0x1u;
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 0x8002u;
            }
            else
            {
                c.V1 = c.V1 & 0x8002u;
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x61u;
                    goto l_8019CD1C;
                }
                c.V0 = 0x61u;
                c.V1 = 0x80070000u;
                c.V1 = p.ReadU32(c.V1 - 0x3C48u);
                c.A0 = p.ReadU32(c.V1 + 0u);
                c.A1 = p.ReadU32(c.V1 + 0x8u);
                c.V0 = 0xFFu;
                goto l_8019CD08;
            }
            // With nothing at y-7, a probe at y+8 follows. A hit returns 1, or 0x61 if 0x8000 is
            // also set; a miss falls through to the undo and returns 0x80.
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 0x10u;
            c.V0 = p.ReadU32(c.S2 + 0u);
            c.A3 = 0u;
            c.RA = 0x8019CA28u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = p.ReadU32(c.SP + 0x10u);
            c.V0 = c.V1 & 0x1u;
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 0x8000u;
            }
            else
            {
                c.V1 = c.V1 & 0x8000u;
                if (c.V1 == 0)
                {
                    c.V0 = 1u;
                    goto l_8019CD1C;
                }
                c.V0 = 1u;
                c.V0 = 0x61u;
                goto l_8019CD1C;
            }
            c.V1 = 0x80070000u;
            c.V1 = p.ReadU32(c.V1 - 0x3C48u);
            c.A0 = p.ReadU32(c.V1 + 0u);
            c.A1 = p.ReadU32(c.V1 + 0x8u);
            c.V0 = 0x80u;

            l_8019CD08:
            p.WriteU32(c.V1 + 0x8u, 0u);
            c.A0 = c.A0 - c.A1;
            p.WriteU32(c.V1 + 0u, c.A0);
            goto l_8019CD1C;
        }
        // Reached only after a first hit while +8 is zero.
        c.V0 = 1u;

        l_8019CD1C:
        c.RA = p.ReadU32(c.SP + 0x44u);
        c.S2 = p.ReadU32(c.SP + 0x40u);
        c.S1 = p.ReadU32(c.SP + 0x3Cu);
        c.S0 = p.ReadU32(c.SP + 0x38u);
        c.SP += 0x48u;
    }
}
