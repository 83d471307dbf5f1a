/*
 * Helpers that work on 188-byte records in memory through the CpuContext registers: arguments
 * arrive in A0–A3, results leave in V0, and any S registers and RA a method uses are saved in a
 * frame below SP and restored before it returns. RCHI_DestroyEntitiesFromIndex walks a fixed
 * address range and hands each record to DestroyEntity_rchi, which may first call a routine
 * through a stored pointer and then zeroes the record. Two animators step through a table of
 * (duration, value) byte pairs using a pair index and a countdown kept in the record; the second
 * adds an extra delay scaled by the value Random_rchi returns. The remaining methods act on the
 * record whose pointer is stored at 2147942400 - 15432. They compare it with the first slot of the
 * range, add its words at +8 and +12 into +0 and +4, and call a probe function whose pointer sits
 * at 2147745792 - 14404.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rchi
{
    /// <summary>
    /// Takes the record address in A0. If bit 0x800000 of its word at +52 is set, it first calls
    /// the routine whose pointer is stored at 2147745792 - 14412, passing the record's word at +100
    /// in A0. It then writes 47 zero words (188 bytes) starting at the record. This matches the
    /// stride of RCHI_DestroyEntitiesFromIndex, so one call wipes exactly one slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rchi(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // 24-byte frame: S0 goes to SP+16 and RA to SP+20; both are reloaded at exit, so the
        // caller sees them unchanged.
        c.SP -= 24u;
        pm.WriteU32(c.SP + 16u, c.S0);
        // S0 keeps the record address across the dispatched call, which is free to change A0.
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 20u, c.RA);
        c.V0 = pm.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        // 8388608 is bit 23 (0x800000); the extra call happens only when it is set.
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u)
        {
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14412u);
            c.A0 = pm.ReadU32(c.S0 + 100u);
            // RA gets a fixed value before the call; the caller's RA was stored at SP+20 and is
            // reloaded below, so this overwrite does not escape.
            c.RA = 2149179460u;
            Dispatcher.Call(c, m, c.V0);
        }
        // Zero fill: V1 counts stores and A1 = 47 is the limit. The signed compare runs after each
        // store, so exactly 47 words are written and A0 stops on the last of them.
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        while (true)
        {
            Interrupts.Poll(c, m);
            pm.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = ((int)(c.V1) < (int)(c.A1)) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 4u;
        }
        // Leaves A0 one word past the cleared range, at record + 188.
        c.A0 = c.A0 + 4u;
        c.RA = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Clears every 188-byte slot from an index up to a fixed end address. A0 is the index, taken
    /// as a signed 16-bit value, and the slot address is 2147942400 + 13272 + 188 * index. If that
    /// address is not below the end (2148007936 - 4324, unsigned compare), nothing is cleared.
    /// Otherwise DestroyEntity_rchi runs on each slot in turn until the address reaches or passes
    /// the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.SP -= 32u;
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so
        // index 0xFFFF becomes -1.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // Multiplies by 188 with shifts: ((a*2 + a) << 4) - a = 47a, and << 2 gives 188a. Example:
        // index 2 gives 6, then 96, then 94, then 376.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 13272u;
        pm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.V0 + c.V1;
        c.V1 = 2148007936u;
        c.V1 = c.V1 - 4324u;
        // Unsigned compare; a start address at or past the end skips the loop entirely.
        c.V0 = (c.S0 < c.V1) ? 1u : 0u;
        pm.WriteU32(c.SP + 24u, c.RA);
        // S1 is saved on both paths so the shared epilogue can restore it, even though only the
        // loop path uses S1.
        if (c.V0 == 0)
        {
            pm.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            pm.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the end address across the DestroyEntity_rchi calls, which change A0, A1,
            // V0 and V1 but restore S0.
            c.S1 = c.V1;
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149179596u;
                DestroyEntity_rchi(c, m);
                // Steps 188 bytes, the same size DestroyEntity_rchi zeroes, so consecutive slots
                // are covered with no gap or overlap.
                c.S0 = c.S0 + 188u;
                c.V0 = (c.S0 < c.S1) ? 1u : 0u;
            } while (c.V0 != 0);
        }
        c.RA = pm.ReadU32(c.SP + 24u);
        c.S1 = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sets one bit in a bit array, keyed by the halfword at +50 of the record in A0. A zero key
    /// writes nothing and leaves A0 = 0xFFFFFFFF. Otherwise key-1 selects word (key-1) &gt;&gt; 5
    /// of the array at 2148073472 + 29736 and bit (key-1) &amp; 31 within it. The bit is ORed in,
    /// so repeating a key changes nothing. Example: key 37 gives 36, so word 1 (base + 4) gets bit
    /// 4 (mask 0x10).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_PreventEntityFromRespawning(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.A0 = pm.ReadU16(c.A0 + 50u);
        if (c.A0 == 0u)
        {
            c.A0 = c.A0 - 1u;
            return;
        }
        c.A0 = c.A0 - 1u;
        c.V1 = c.A0 >> 5;
        // The key came from a halfword, so the word index is at most 65534 >> 5 = 2047 and the
        // array spans at most 8192 bytes.
        c.V1 = c.V1 & 65535u;
        c.V0 = 2148073472u;
        c.V0 = c.V0 + 29736u;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.A1 = pm.ReadU32(c.V1);
        c.V0 = c.V0 << (int)(c.A0 & 31);
        c.V0 = c.V0 | c.A1;
        pm.WriteU32(c.V1, c.V0);
    }

    /// <summary>
    /// Advances a frame animation for the record in A1 using the byte table in A0, laid out as
    /// (duration, value) pairs. Halfword +80 holds the pair index, +82 a signed countdown, and +86
    /// receives the value byte. While the countdown is non-zero it is decremented and V0 = 1. At
    /// zero the next pair is read: duration 0 restarts at pair 0 and returns 0; 255 returns 0 with
    /// no write; any other duration loads the pair and returns 129.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_AnimateEntity(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // A3 collects the return flags: 128 marks that a pair was just loaded, and the countdown
        // step ORs in 1.
        c.A3 = 0u;
        c.V0 = pm.ReadU16(c.A1 + 80u);
        c.V1 = (uint)((short)pm.ReadU16(c.A1 + 82u));
        // The pair index times 2 is the byte offset of the next pair; the value is masked to 16
        // bits, so index 0x8000 wraps to offset 0.
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        // Countdown still running: A2 points one pair ahead, so A2-1 below is the value byte of
        // the pair currently shown.
        if (c.V1 != 0)
        {
            c.A2 = c.A0 + c.V0;
        }
        else
        {
            c.A2 = c.A0 + c.V0;
            c.V1 = pm.ReadU8(c.A2 + 0u);
            if (c.V1 == 0u)
            {
                c.V0 = 255u;
                // Restart: index and countdown are zeroed, then pair 0 is loaded (countdown =
                // table[0], +86 = table[1], index = 1). The countdown is not decremented on this
                // call.
                c.A2 = c.A0;
                pm.WriteU16(c.A1 + 80u, (ushort)(0u));
                pm.WriteU16(c.A1 + 82u, (ushort)(0u));
                c.V1 = pm.ReadU8(c.A2 + 0u);
                c.V0 = 0u;
                pm.WriteU16(c.A1 + 82u, (ushort)(c.V1));
                c.V1 = pm.ReadU16(c.A1 + 80u);
                c.A0 = pm.ReadU8(c.A2 + 1u);
                c.V1 = c.V1 + 1u;
                pm.WriteU16(c.A1 + 80u, (ushort)(c.V1));
                pm.WriteU16(c.A1 + 86u, (ushort)(c.A0));
                return;
            }
            c.V0 = 255u;
            // 255 is an end marker: the index is not advanced, so every later call with countdown
            // 0 lands here again and returns 0.
            if (c.V1 == c.V0)
            {
                c.A3 = 128u;
                c.V0 = 0u;
                return;
            }
            // Loads the pair at the index and moves A2 past it, so the shared step below rereads
            // the same value byte. Example: index 1, table[2] = 5, table[3] = 7 gives countdown 5
            // (then 4 after the step), index 2, +86 = 7 and V0 = 129.
            c.A3 = 128u;
            c.V0 = pm.ReadU8(c.A2 + 0u);
            c.A2 = c.A2 + 1u;
            pm.WriteU16(c.A1 + 82u, (ushort)(c.V0));
            c.V1 = pm.ReadU8(c.A2 + 0u);
            c.V0 = pm.ReadU16(c.A1 + 80u);
            c.A2 = c.A2 + 1u;
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.A1 + 80u, (ushort)(c.V0));
            pm.WriteU16(c.A1 + 86u, (ushort)(c.V1));
        }
        // Shared step: the countdown drops by 1 (stored as 16 bits) and +86 is rewritten from
        // A2-1. V0 = (A3 | 1) & 255, so it is 1 while counting and 129 right after a load.
        // Example: index 1, countdown 3 gives +86 = table[1], countdown 2, V0 = 1.
        c.V1 = pm.ReadU16(c.A1 + 82u);
        c.V0 = c.A3 | 1u;
        c.V1 = c.V1 - 1u;
        pm.WriteU16(c.A1 + 82u, (ushort)(c.V1));
        c.V1 = pm.ReadU8(c.A2 - 1u);
        c.V0 = c.V0 & 255u;
        pm.WriteU16(c.A1 + 86u, (ushort)(c.V1));
    }

    /// <summary>
    /// Same pair-table animation as RCHI_AnimateEntity, with the same table, record fields and
    /// return values, plus an extra delay added to every loaded duration. The extra is computed on
    /// each restart from A2 and the value Random_rchi returns, and is kept in byte +187 of the
    /// record. Every pair until the next restart therefore gets the same extra.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UnkAnimFunc(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // 32-byte frame saving S0, S1, S2 and RA. S0 holds the record, S1 the table cursor and S2
        // the A2 argument, all of which must survive the Random_rchi call.
        c.SP -= 32u;
        pm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        pm.WriteU32(c.SP + 28u, c.RA);
        pm.WriteU32(c.SP + 24u, c.S2);
        pm.WriteU32(c.SP + 20u, c.S1);
        c.V0 = pm.ReadU16(c.S0 + 80u);
        c.A1 = 0u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        c.S1 = c.A0 + c.V0;
        c.V0 = (uint)((short)pm.ReadU16(c.S0 + 82u));
        // countDown stands in for the shared tail: it is cleared on the restart and end-marker
        // paths, which return without decrementing.
        bool countDown = true;
        if (c.V0 != 0)
        {
            c.S2 = c.A2;
        }
        else
        {
            c.S2 = c.A2;
            c.V1 = pm.ReadU8(c.S1 + 0u);
            if (c.V1 == 0u)
            {
                c.V0 = 255u;
                c.S1 = c.A0;
                pm.WriteU16(c.S0 + 80u, (ushort)(0u));
                pm.WriteU16(c.S0 + 82u, (ushort)(0u));
                c.RA = 2149180052u;
                Random_rchi(c, m);
                // Extra = ((A2 & 255) * V0) >> 8, using a signed multiply and an arithmetic shift,
                // and only the low byte is stored at +187. Example: A2 = 64 and V0 = 128 give 8192
                // >> 8 = 32; with table[0] = 10 the countdown becomes 42.
                c.V1 = c.S2 & 255u;
                // HI and LO receive the 64-bit product as the multiply leaves them; only LO is
                // used.
                long product = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)(product);
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                pm.WriteU8(c.S0 + 187u, (byte)c.V0);
                c.V1 = pm.ReadU8(c.S1 + 0u);
                c.A0 = pm.ReadU8(c.S0 + 187u);
                c.V0 = 0u;
                c.V1 = c.V1 + c.A0;
                pm.WriteU16(c.S0 + 82u, (ushort)(c.V1));
                c.V1 = pm.ReadU16(c.S0 + 80u);
                c.A0 = pm.ReadU8(c.S1 + 1u);
                c.V1 = c.V1 + 1u;
                pm.WriteU16(c.S0 + 80u, (ushort)(c.V1));
                pm.WriteU16(c.S0 + 86u, (ushort)(c.A0));
                countDown = false;
            }
            else
            {
                c.V0 = 255u;
                if (c.V1 == c.V0)
                {
                    c.A1 = 128u;
                    c.V0 = 0u;
                    countDown = false;
                }
                else
                {
                    // Loads the next pair, adding the stored extra at +187 to its duration before
                    // writing the countdown.
                    c.A1 = 128u;
                    c.V0 = pm.ReadU8(c.S1 + 0u);
                    c.S1 = c.S1 + 1u;
                    c.V1 = pm.ReadU8(c.S0 + 187u);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.S0 + 82u, (ushort)(c.V0));
                    c.V1 = pm.ReadU8(c.S1 + 0u);
                    c.V0 = pm.ReadU16(c.S0 + 80u);
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 + 1u;
                    pm.WriteU16(c.S0 + 80u, (ushort)(c.V0));
                    pm.WriteU16(c.S0 + 86u, (ushort)(c.V1));
                }
            }
        }
        // Shared countdown step, identical to RCHI_AnimateEntity's: decrement, rewrite +86 from
        // the byte before S1, and return V0 = (A1 | 1) & 255.
        if (countDown)
        {
            c.V1 = pm.ReadU16(c.S0 + 82u);
            c.V0 = c.A1 | 1u;
            c.V1 = c.V1 - 1u;
            pm.WriteU16(c.S0 + 82u, (ushort)(c.V1));
            c.V1 = pm.ReadU8(c.S1 - 1u);
            c.V0 = c.V0 & 255u;
            pm.WriteU16(c.S0 + 86u, (ushort)(c.V1));
        }
        c.RA = pm.ReadU32(c.SP + 28u);
        c.S2 = pm.ReadU32(c.SP + 24u);
        c.S1 = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Returns in V0 the absolute difference between two halfwords. One is at +2 of the record
    /// whose pointer is stored at 2147942400 - 15432; the other is at 2147942400 + 13274, offset +2
    /// of the first slot cleared by RCHI_DestroyEntitiesFromIndex (13272 + 2). Both are read
    /// unsigned, and only the low 16 bits of the difference count. Example: 100 - 130 leaves 0xFFE2
    /// in the low half, which is negative, so the result is 30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_GetDistanceToPlayerX(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = pm.ReadU32(c.V0 - 15432u);
        c.V1 = pm.ReadU16(c.V0 + 2u);
        c.V0 = 2147942400u;
        c.V0 = pm.ReadU16(c.V0 + 13274u);
        c.V1 = c.V1 - c.V0;
        // Moving bit 15 of the difference to bit 31 judges its sign as a 16-bit value.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.V1;
        }
        else
        {
            c.A0 = c.V1;
            c.A0 = 0u - c.V1;
        }
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>
    /// Same idea for the halfword at +6 and the first slot's +6 (13278 = 13272 + 6). Here both are
    /// read signed, and the full 32-bit difference is made positive without 16-bit truncation.
    /// Example: 40 - 100 = -60 gives 60.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E348(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = pm.ReadU32(c.V0 - 15432u);
        c.V1 = (uint)((short)pm.ReadU16(c.V0 + 6u));
        c.V0 = 2147942400u;
        c.V0 = (uint)((short)pm.ReadU16(c.V0 + 13278u));
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
    }

    /// <summary>
    /// Returns a 2-bit mask in V0 comparing the current record with the first slot. Bit 0 is set
    /// when the first slot's signed halfword at +2 is less than the record's; bit 1 is set when the
    /// same holds for +6. Equal values leave the bit clear. Example: first slot (10, 50) and record
    /// (20, 40) give 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_GetSideToPlayer(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = pm.ReadU32(c.A0 - 15432u);
        c.V0 = 2147942400u;
        c.V0 = (uint)((short)pm.ReadU16(c.V0 + 13274u));
        c.V1 = (uint)((short)pm.ReadU16(c.A0 + 2u));
        c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        c.V1 = (uint)((short)pm.ReadU16(c.A0 + 6u));
        c.V0 = 2147942400u;
        c.V0 = (uint)((short)pm.ReadU16(c.V0 + 13278u));
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A0 = c.A1;
        }
        else
        {
            c.A0 = c.A1;
            c.A0 = c.A1 | 2u;
        }
        c.V0 = c.A0;
    }

    /// <summary>
    /// Adds the current record's word at +8 into +0 and its word at +12 into +4, with 32-bit
    /// wraparound. Example: +0 = 0x10000 and +8 = 0x8000 give +0 = 0x18000. The halfwords at +2 and
    /// +6 that the methods above read lie inside these two words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E3C0(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = pm.ReadU32(c.V0 - 15432u);
        c.V1 = pm.ReadU32(c.V0 + 0u);
        c.A1 = pm.ReadU32(c.V0 + 8u);
        c.A0 = pm.ReadU32(c.V0 + 4u);
        c.A2 = pm.ReadU32(c.V0 + 12u);
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        pm.WriteU32(c.V0 + 0u, c.V1);
        pm.WriteU32(c.V0 + 4u, c.A0);
        return;
    }

    /// <summary>
    /// Adds 16384 to the word at +12 of the current record unless it is already above 327680 |
    /// 65535 = 393215 (signed compare). The value thus rises in 16384 steps, and the largest it can
    /// store is 393215 + 16384 = 409599. Example: 0x5C000 becomes 0x60000, and later calls leave it
    /// alone. V0 ends as the sum either way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_FallEntity(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = pm.ReadU32(c.A0 - 15432u);
        c.V0 = 327680u;
        c.V1 = pm.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 | 65535u;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 16384u;
            return;
        }
        c.V0 = c.V1 + 16384u;
        pm.WriteU32(c.A0 + 12u, c.V0);
        return;
    }

    /// <summary>
    /// Applies func_8019E3C0 and then RCHI_FallEntity to the current record. If +12 is then not
    /// negative, it probes up to four points whose offsets come as halfword pairs from the list in
    /// A0. Each pair adds to a running position that starts at the record's halfwords +2 and +6, so
    /// each point is relative to the one before. A finishing hit clears bit 28 of +52; otherwise
    /// bit 28 is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E41C_rchi(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // 136-byte frame: S0–S7 and RA are saved at SP+96..SP+128, and SP+16 and SP+56 are the
        // buffers the probe calls fill.
        c.SP -= 136u;
        pm.WriteU32(c.SP + 104u, c.S2);
        c.S2 = c.A0;
        pm.WriteU32(c.SP + 128u, c.RA);
        pm.WriteU32(c.SP + 124u, c.S7);
        pm.WriteU32(c.SP + 120u, c.S6);
        pm.WriteU32(c.SP + 116u, c.S5);
        pm.WriteU32(c.SP + 112u, c.S4);
        pm.WriteU32(c.SP + 108u, c.S3);
        pm.WriteU32(c.SP + 100u, c.S1);
        pm.WriteU32(c.SP + 96u, c.S0);
        c.RA = 2149180492u;
        // Order matters: the position add runs before the +12 change, and the sign of +12 is read
        // only after both.
        func_8019E3C0(c, m);
        c.RA = 2149180500u;
        RCHI_FallEntity(c, m);
        c.A1 = 2147942400u;
        c.A1 = pm.ReadU32(c.A1 - 15432u);
        c.V0 = pm.ReadU32(c.A1 + 12u);
        bool finished = false;
        // A negative +12 skips every probe and falls through to setting bit 28.
        if ((int)c.V0 >= 0)
        {
            c.S3 = 0u;
            // S7 holds the address of the probe pointer, which is reread before each call. S6 =
            // 0xEFFFFFFF is the mask that clears bit 28 (268435456), the same bit the exit path
            // sets.
            c.S7 = 2147745792u;
            c.S7 = c.S7 - 14404u;
            c.S6 = 4026466304u;
            c.S6 = c.S6 | 65535u;
            c.S4 = pm.ReadU16(c.A1 + 2u);
            c.S5 = pm.ReadU16(c.A1 + 6u);
            do
            {
                Interrupts.Poll(c, m);
                // S4 and S5 accumulate the pairs; S1 and S0 are their sign-extended 16-bit forms,
                // passed as A0 and A1. Across both branches S2 advances 4 bytes per iteration.
                c.V1 = pm.ReadU16(c.S2 + 0u);
                c.S2 = c.S2 + 2u;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = pm.ReadU16(c.S2 + 0u);
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = pm.ReadU32(c.S7 + 0u);
                c.A1 = c.S0;
                c.RA = 2149180628u;
                // Probes at (S1, S0) with A2 = SP+16 and A3 = 0; the word at SP+16 is read back as
                // flags.
                Dispatcher.Call(c, m, c.V0);
                c.A0 = pm.ReadU32(c.SP + 16u);
                c.V0 = c.A0 & 32768u;
                bool checkSides = true;
                // Flag 0x8000 clear, or set on any iteration other than the second (S3 != 1),
                // leads to the bit 0 / bit 2 check below.
                if (c.V0 == 0)
                {
                    c.S2 = c.S2 + 2u;
                    c.V0 = c.A0 & 5u;
                }
                else
                {
                    c.S2 = c.S2 + 2u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 & 5u;
                    }
                    else
                    {
                        // Second iteration with 0x8000 set: a bit-0 hit probes again at S0 - 8.
                        // Only if that probe's bit 0 is clear does it zero +8 and +12, set +6 to
                        // its value + 4 + the halfword at SP+40 (from the first probe's buffer),
                        // clear bit 28 and finish.
                        checkSides = false;
                        c.V0 = c.A0 & 5u;
                        c.V0 = c.A0 & 1u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S3 + 1u;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1u;
                            c.A0 = c.S1;
                            c.A1 = c.S0 - 8u;
                            c.A2 = c.SP + 56u;
                            c.V0 = pm.ReadU32(c.S7 + 0u);
                            c.A3 = 0u;
                            c.RA = 2149180708u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = pm.ReadU32(c.SP + 56u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.S3 + 1u;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1u;
                                c.A1 = 2147942400u;
                                c.A1 = pm.ReadU32(c.A1 - 15432u);
                                c.A2 = pm.ReadU16(c.SP + 40u);
                                c.A0 = pm.ReadU16(c.A1 + 6u);
                                c.V1 = pm.ReadU32(c.A1 + 52u);
                                c.V0 = 1u;
                                pm.WriteU32(c.A1 + 8u, 0u);
                                pm.WriteU32(c.A1 + 12u, 0u);
                                c.A0 = c.A0 + 4u;
                                c.A0 = c.A0 + c.A2;
                                c.V1 = c.V1 & c.S6;
                                pm.WriteU16(c.A1 + 6u, (ushort)(c.A0));
                                pm.WriteU32(c.A1 + 52u, c.V1);
                                finished = true;
                                break;
                            }
                        }
                    }
                }
                if (checkSides)
                {
                    // Neither bit 0 nor bit 2 in the flags, or the second iteration: move on to
                    // the next pair.
                    if (c.V0 == 0u)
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
                            c.V0 = c.A0 & 4u;
                            // Bit 2 set: finishes by clearing bit 28 only, leaving +6, +8 and +12
                            // untouched.
                            if (c.V0 != 0u)
                            {
                                c.V0 = 4u;
                                c.A0 = 2147942400u;
                                c.A0 = pm.ReadU32(c.A0 - 15432u);
                                c.V1 = pm.ReadU32(c.A0 + 52u);
                                c.V1 = c.V1 & c.S6;
                                pm.WriteU32(c.A0 + 52u, c.V1);
                                finished = true;
                                break;
                            }
                            // Bit 0 alone: a second probe runs at (S4, S5 - 8) into SP+56. If its
                            // bit 0 is clear, +6 advances by the halfword at SP+40 (without the
                            // extra 4 of the 0x8000 path), +8 and +12 are zeroed and bit 28 is
                            // cleared.
                            c.V0 = 4u;
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8u;
                            c.A2 = c.SP + 56u;
                            c.V0 = 2147745792u;
                            c.V0 = pm.ReadU32(c.V0 - 14404u);
                            c.A3 = 0u;
                            c.RA = 2149180904u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = pm.ReadU32(c.SP + 56u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.S3 + 1u;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1u;
                                c.A1 = 2147942400u;
                                c.A1 = pm.ReadU32(c.A1 - 15432u);
                                c.A2 = pm.ReadU16(c.SP + 40u);
                                c.V1 = pm.ReadU16(c.A1 + 6u);
                                c.A0 = pm.ReadU32(c.A1 + 52u);
                                c.V0 = 1u;
                                pm.WriteU32(c.A1 + 8u, 0u);
                                pm.WriteU32(c.A1 + 12u, 0u);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                pm.WriteU16(c.A1 + 6u, (ushort)(c.V1));
                                pm.WriteU32(c.A1 + 52u, c.A0);
                                finished = true;
                                break;
                            }
                        }
                    }
                }
                // S3 counts iterations as a signed halfword; the loop stops once S3 reaches 4,
                // having consumed 16 bytes of the list.
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // Reached when +12 was negative or no probe finished the loop; sets bit 28 of +52.
        if (!finished)
        {
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432u);
            c.V0 = 0u;
            c.A0 = pm.ReadU32(c.V1 + 52u);
            c.A1 = 268435456u;
            c.A0 = c.A0 | c.A1;
            pm.WriteU32(c.V1 + 52u, c.A0);
        }
        c.RA = pm.ReadU32(c.SP + 128u);
        c.S7 = pm.ReadU32(c.SP + 124u);
        c.S6 = pm.ReadU32(c.SP + 120u);
        c.S5 = pm.ReadU32(c.SP + 116u);
        c.S4 = pm.ReadU32(c.SP + 112u);
        c.S3 = pm.ReadU32(c.SP + 108u);
        c.S2 = pm.ReadU32(c.SP + 104u);
        c.S1 = pm.ReadU32(c.SP + 100u);
        c.S0 = pm.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }

    /// <summary>
    /// Adds the current record's word +8 into +0 and 3 into halfword +6, then probes at (+2 +
    /// list[0], +6 + list[1]) using the halfwords at A0. No bit-0 hit returns 0. On a hit, +6 moves
    /// by the halfword at SP+40; with +8 zero it returns 1. Otherwise it probes ahead using
    /// list[2], subtracted when +8 is negative and added otherwise, and list[3], returning 1, 97,
    /// 128 or 255. For 128 and 255 the +8 step is taken back and +8 zeroed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UnkCollisionFunc2(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        c.SP -= 72u;
        pm.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16u;
        c.V1 = 2147942400u;
        c.V1 = pm.ReadU32(c.V1 - 15432u);
        c.A3 = 0u;
        pm.WriteU32(c.SP + 68u, c.RA);
        pm.WriteU32(c.SP + 64u, c.S2);
        pm.WriteU32(c.SP + 60u, c.S1);
        c.V0 = pm.ReadU32(c.V1 + 0u);
        c.A0 = pm.ReadU32(c.V1 + 8u);
        c.T0 = pm.ReadU16(c.V1 + 6u);
        c.V0 = c.V0 + c.A0;
        // T0 is the already-advanced +6; it is both written back and used as the base of the
        // probe's second coordinate.
        c.T0 = c.T0 + 3u;
        pm.WriteU32(c.V1 + 0u, c.V0);
        pm.WriteU16(c.V1 + 6u, (ushort)(c.T0));
        c.V1 = pm.ReadU16(c.V1 + 2u);
        c.V0 = pm.ReadU16(c.S0 + 0u);
        c.S0 = c.S0 + 2u;
        // S1 keeps the first coordinate (+2 plus list[0]) as a 32-bit sum, and S2 keeps the second
        // (T0) for the follow-up probes after the call.
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = pm.ReadU16(c.S0 + 0u);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792u;
        c.V0 = pm.ReadU32(c.V0 - 14404u);
        c.S2 = c.T0;
        c.RA = 2149181204u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = pm.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        // Bit 0 clear: no hit. Returns 0 and leaves the record at its advanced position.
        if (c.V0 == 0u)
        {
            c.S0 = c.S0 + 2u;
            c.V0 = 0u;
        }
        else
        {
            c.S0 = c.S0 + 2u;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432u);
            c.A0 = pm.ReadU16(c.SP + 40u);
            c.V1 = pm.ReadU16(c.V0 + 6u);
            c.A1 = pm.ReadU32(c.V0 + 8u);
            c.V1 = c.V1 + c.A0;
            // Zero +8: the adjusted +6 is written and the method returns 1 without further probes.
            if (c.A1 == 0)
            {
                pm.WriteU16(c.V0 + 6u, (ushort)(c.V1));
                c.V0 = 1u;
            }
            else
            {
                pm.WriteU16(c.V0 + 6u, (ushort)(c.V1));
                // The sign of +8 picks the side: negative subtracts list[2] from S1, zero or
                // positive adds it. Example: S1 = 200, list[2] = 12 and a negative +8 give a probe
                // at 188.
                if ((int)c.A1 < 0)
                {
                    c.V0 = pm.ReadU16(c.S0 + 0u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S0 + 0u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16u;
                c.V0 = pm.ReadU16(c.S0 + 0u);
                c.A3 = 0u;
                // The second coordinate for the follow-up probes is S2 + list[3], probed at -7
                // and, if that misses, at +8. S2 is then reused for the probe pointer address.
                c.S0 = c.S2 + c.V0;
                c.A1 = c.S0 - 7u;
                c.S2 = 2147745792u;
                c.S2 = c.S2 - 14404u;
                c.A1 = c.A1 << 16;
                c.V0 = pm.ReadU32(c.S2 + 0u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149181360u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = pm.ReadU32(c.SP + 16u);
                c.V0 = c.V1 & 1u;
                bool undoStep = false;
                // First follow-up missed, so the second probes at +8. A miss there too gives 128
                // with the step undone; a hit gives 97 if flag 0x8000 is set, else 1.
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 & 32770u;
                    c.A0 = c.S1;
                    c.A1 = c.S0 + 8u;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16u;
                    c.V0 = pm.ReadU32(c.S2 + 0u);
                    c.A3 = 0u;
                    c.RA = 2149181456u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = pm.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.V1 & 32768u;
                        c.V1 = 2147942400u;
                        c.V1 = pm.ReadU32(c.V1 - 15432u);
                        c.A0 = pm.ReadU32(c.V1 + 0u);
                        c.A1 = pm.ReadU32(c.V1 + 8u);
                        c.V0 = 128u;
                        undoStep = true;
                    }
                    else
                    {
                        c.V1 = c.V1 & 32768u;
                        if (c.V1 == 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            c.V0 = 97u;
                        }
                    }
                }
                else
                {
                    // First follow-up hit: flags & 0x8002 equal to 2 (bit 1 set, 0x8000 clear)
                    // gives 255 with the step undone; any other combination gives 97.
                    c.V1 = c.V1 & 32770u;
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97u;
                    }
                    else
                    {
                        c.V0 = 97u;
                        c.V1 = 2147942400u;
                        c.V1 = pm.ReadU32(c.V1 - 15432u);
                        c.A0 = pm.ReadU32(c.V1 + 0u);
                        c.A1 = pm.ReadU32(c.V1 + 8u);
                        c.V0 = 255u;
                        undoStep = true;
                    }
                }
                // Undo: +0 = +0 - +8, using values read before +8 is zeroed, which reverses the
                // add made at entry. Example: +0 = 0x18000 and +8 = 0x8000 give +0 = 0x10000 and
                // +8 = 0.
                if (undoStep)
                {
                    pm.WriteU32(c.V1 + 8u, 0u);
                    c.A0 = c.A0 - c.A1;
                    pm.WriteU32(c.V1 + 0u, c.A0);
                }
            }
        }
        c.RA = pm.ReadU32(c.SP + 68u);
        c.S2 = pm.ReadU32(c.SP + 64u);
        c.S1 = pm.ReadU32(c.SP + 60u);
        c.S0 = pm.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }
}
