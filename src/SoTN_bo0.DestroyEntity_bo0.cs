/*
 * Entity helpers that run on an emulated CPU context, taking arguments in A registers, returning
 * results in V0 and reaching memory through the PSMemory cast of the IMemory argument. Methods
 * that call others save RA and the S registers they use in a stack frame carved from SP, and
 * restore them before returning. Records are cleared as 188-byte slots, either singly or as a run
 * up to a fixed end address. Most other helpers act on the entity whose pointer is read from one
 * fixed memory word: frame animation from byte tables, respawn bits, distance and direction tests,
 * velocity, gravity and ground or side probes. Probes and cleanup go through function pointers
 * loaded from fixed addresses and called with Dispatcher.Call, and each loop iteration calls
 * Interrupts.Poll.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>
    /// Clears one entity record at A0. If bit 8388608 of the word at +52 is set, it first calls the
    /// function pointer stored at a fixed address, passing the word at +100. It then zeros 47
    /// words, which is 188 bytes. The record pointer stays in S0 across the indirect call because
    /// the callee may overwrite A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void DestroyEntity_bo0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, (c.S0));
        c.S0 = (c.A0);
        mem.WriteU32(c.SP + 20, (c.RA));
        c.V0 = (mem.ReadU32((c.S0 + 52)));
        c.V1 = 8388608;
        c.V0 = (c.V0 & c.V1);
        if (c.V0 != 0)
        {
            c.V0 = 2147745792;
            c.V0 = (mem.ReadU32((c.V0 - 14412)));
            c.A0 = (mem.ReadU32((c.S0 + 100)));
            // RA is overwritten before the indirect call, but the caller's value is restored from
            // the frame at the end, so the change does not leak out.
            c.RA = (2149315884);
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = (c.S0);
        // A1 holds the count 47 and V1 the counter. The loop is do-while, so word 0 is written
        // before the first compare. After the 47th write V1 is 47, the compare fails, and offsets
        // 0 to 184 have been zeroed.
        c.A1 = 47;
        c.V1 = 0;
    L0:
        Interrupts.Poll(c, m);
        mem.WriteU32(c.A0, (0));
        c.V1 = (c.V1 + 1);
        c.V0 = (((int)c.V1 < (int)c.A1) ? 1u : 0);
        if (c.V0 != 0)
        {
            c.A0 = (c.A0 + 4);
            goto L0;
        }
        // Leaves A0 at entity + 188, one past the cleared area, and V0 is 0 from the failed
        // compare.
        c.A0 = (c.A0 + 4);
        c.RA = (mem.ReadU32((c.SP + 20)));
        c.S0 = (mem.ReadU32((c.SP + 16)));
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Destroys every 188-byte slot from a signed 16-bit index in A0 up to a fixed end address by
    /// calling DestroyEntity_bo0 on each one. A start address that is not below the end destroys
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void BO0_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        // Shifting up and then arithmetic-shifting down sign-extends the low 16 bits, so a low
        // half of 65535 becomes -1.
        c.A0 = c.A0 << 16;
        c.A0 = ((uint)((int)c.A0 >> 16));
        // Multiplies by 188 with shifts and adds: a*2+a = 3a, <<4 = 48a, -a = 47a, <<2 = 188a. For
        // example, index 2 gives offset 376.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400;
        c.V1 = c.V1 + 13272;
        mem.WriteU32(c.SP + 16, (c.S0));
        c.S0 = c.V0 + c.V1;
        c.V1 = 2148007936;
        c.V1 = c.V1 - 4324;
        // Unsigned compare against the end address. S1 is stored on both branches because the
        // shared return path restores it either way.
        c.V0 = ((c.S0 < c.V1) ? 1u : 0);
        mem.WriteU32(c.SP + 24, (c.RA));
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 20, (c.S1));
            goto BO0_DestroyEntitiesFromIndex_return;
        }
        mem.WriteU32(c.SP + 20, (c.S1));
        // DestroyEntity_bo0 overwrites V0, V1, A0 and A1, so the end bound lives in S1 and the
        // cursor in S0.
        c.S1 = (c.V1);
    BO0_DestroyEntitiesFromIndex_do:
        Interrupts.Poll(c, m);
        c.A0 = (c.S0);
        c.RA = (2149316020);
        DestroyEntity_bo0(c, m);
        // The cursor steps one record, and the test after the call stops the loop once it reaches
        // or passes the end.
        c.S0 = c.S0 + 188;
        c.V0 = ((c.S0 < c.S1) ? 1u : 0);
        if (c.V0 != 0)
        {
            goto BO0_DestroyEntitiesFromIndex_do;
        }
    BO0_DestroyEntitiesFromIndex_return:
        c.RA = (mem.ReadU32((c.SP + 24)));
        c.S1 = (mem.ReadU32((c.SP + 20)));
        c.S0 = (mem.ReadU32((c.SP + 16)));
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Sets one bit in a bitmask table at a fixed address, using the 16-bit value at entity + 50 as
    /// a 1-based bit number. A value of 0 writes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void BO0_PreventEntityFromRespawning(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = mem.ReadU16((c.A0 + 50));
        if (c.A0 != 0)
        {
            // Both branches subtract 1. On the zero path A0 becomes 4294967295 and the method
            // returns without touching the table.
            c.A0 = c.A0 - 1;
            goto L0;
        }
        c.A0 = c.A0 - 1;
        goto BO0_PreventEntityFromRespawning_return;
    L0:
        c.V1 = c.A0 >> 5;
        c.V1 = ((uint)(ushort)(c.V1));
        c.V0 = 2148073472;
        c.V0 = c.V0 + 29736;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 31;
        c.V0 = 1;
        c.A1 = (mem.ReadU32((c.V1)));
        c.V0 = c.V0 << ((int)c.A0 & 31);
        // OR only adds the bit, so setting a bit that is already set leaves the word unchanged.
        c.V0 = c.V0 | c.A1;
        mem.WriteU32(c.V1, (c.V0));
    BO0_PreventEntityFromRespawning_return:
        ;
    }

    /// <summary>
    /// Advances a frame animation for entity A1 using a table at A0 of byte pairs (duration,
    /// frame). The halfword at +80 is the pair index, the signed halfword at +82 is the remaining
    /// time, and +86 receives the current frame. V0 returns 1 while a frame counts down, 129 when a
    /// new pair starts, and 0 on wrapping to the table start or on a 255 terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void BO0_AnimateEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A3 = 0;
        c.V0 = mem.ReadU16((c.A1 + 80));
        c.V1 = ((uint)(short)mem.ReadU16((c.A1 + 82)));
        // The index is doubled and masked to 16 bits, so A2 points at that index's pair.
        c.V0 = c.V0 << 1;
        c.V0 = ((uint)(ushort)(c.V0));
        if (c.V1 != 0)
        {
            c.A2 = c.A0 + c.V0;
            goto L0;
        }
        c.A2 = c.A0 + c.V0;
        // With the timer at zero, the next duration byte chooses the case: 0 restarts the table,
        // 255 stops, and anything else starts that pair.
        c.V1 = mem.ReadU8((c.A2));
        if (c.V1 == 0)
        {
            c.V0 = 255;
            goto L1;
        }
        c.V0 = 255;
        if (c.V1 != c.V0)
        {
            c.A3 = 128;
            goto L2;
        }
        // On a 255 terminator nothing is written, so +80, +82 and +86 keep their values and V0 is
        // 0.
        c.A3 = 128;
        c.V0 = 0;
        goto BO0_AnimateEntity_return;
    L2:
        c.V0 = mem.ReadU8((c.A2));
        c.A2 = c.A2 + 1;
        mem.WriteU16(c.A1 + 82, (ushort)(c.V0));
        c.V1 = mem.ReadU8((c.A2));
        c.V0 = mem.ReadU16((c.A1 + 80));
        c.A2 = c.A2 + 1;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A1 + 80, (ushort)(c.V0));
        mem.WriteU16(c.A1 + 86, (ushort)(c.V1));
        goto L0;
    L1:
        c.A2 = c.A0;
        mem.WriteU16(c.A1 + 80, (ushort)(0));
        mem.WriteU16(c.A1 + 82, (ushort)(0));
        c.V1 = mem.ReadU8((c.A2));
        c.V0 = 0;
        mem.WriteU16(c.A1 + 82, (ushort)(c.V1));
        c.V1 = mem.ReadU16((c.A1 + 80));
        c.A0 = mem.ReadU8((c.A2 + 1));
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.A1 + 80, (ushort)(c.V1));
        mem.WriteU16(c.A1 + 86, (ushort)(c.A0));
        goto BO0_AnimateEntity_return;
    L0:
        c.V1 = mem.ReadU16((c.A1 + 82));
        c.V0 = c.A3 | 1;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.A1 + 82, (ushort)(c.V1));
        c.V1 = mem.ReadU8((c.A2 - 1));
        c.V0 = c.V0 & 255;
        mem.WriteU16(c.A1 + 86, (ushort)(c.V1));
    BO0_AnimateEntity_return:
        ;
    }

    /// <summary>
    /// Animates with the same table, fields and V0 results as BO0_AnimateEntity, except every
    /// duration gets the byte at entity + 187 added. That extra is recomputed only when the table
    /// wraps to its start, so one value applies to a whole cycle. The entity, the A2 range and the
    /// table cursor are kept in S0, S2 and S1 across the call to Random_bo0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void BO0_UnkAnimFunc(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, (c.S0));
        c.S0 = (c.A1);
        mem.WriteU32(c.SP + 28, (c.RA));
        mem.WriteU32(c.SP + 24, (c.S2));
        mem.WriteU32(c.SP + 20, (c.S1));
        c.V0 = mem.ReadU16((c.S0 + 80));
        c.A1 = 0;
        c.V0 = c.V0 << 1;
        c.V0 = ((uint)(ushort)(c.V0));
        c.S1 = c.A0 + c.V0;
        c.V0 = ((uint)(short)mem.ReadU16((c.S0 + 82)));
        if (c.V0 != 0)
        {
            c.S2 = (c.A2);
            goto L0;
        }
        c.S2 = (c.A2);
        c.V1 = mem.ReadU8((c.S1));
        if (c.V1 == 0)
        {
            c.V0 = 255;
            goto L1;
        }
        c.V0 = 255;
        if (c.V1 != c.V0)
        {
            c.A1 = 128;
            goto L2;
        }
        c.A1 = 128;
        c.V0 = 0;
        goto BO0_UnkAnimFunc_return;
    L2:
        c.V0 = mem.ReadU8((c.S1));
        c.S1 = c.S1 + 1;
        c.V1 = mem.ReadU8((c.S0 + 187));
        // Example: duration 6 with an extra of 3 stores 9, and the countdown below leaves 8.
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S0 + 82, (ushort)(c.V0));
        c.V1 = mem.ReadU8((c.S1));
        c.V0 = mem.ReadU16((c.S0 + 80));
        c.S1 = c.S1 + 1;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 80, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 86, (ushort)(c.V1));
        goto L0;
    L1:
        c.S1 = (c.A0);
        mem.WriteU16(c.S0 + 80, (ushort)(0));
        mem.WriteU16(c.S0 + 82, (ushort)(0));
        c.RA = (2149316476);
        // The value Random_bo0 leaves in V0 is multiplied signed by A2 & 255, and only the low
        // word shifted right by 8 is kept. Example: range 64 and value 200 give 12800 >> 8 = 50.
        // The result is stored as a byte, so anything over 255 loses its high bits.
        Random_bo0(c, m);
        c.V1 = (c.S2 & 255);
        {
            long r = unchecked((long)(int)c.V1 * (long)(int)c.V0);
            c.LO = (uint)r;
            c.HI = (uint)((ulong)r >> 32);
        }
        c.V0 = (c.LO);
        c.V0 = ((uint)((int)c.V0 >> 8));
        mem.WriteU8(c.S0 + 187, (byte)c.V0);
        c.V1 = mem.ReadU8((c.S1));
        c.A0 = mem.ReadU8((c.S0 + 187));
        c.V0 = 0;
        c.V1 = c.V1 + c.A0;
        // The wrap path loads pair 0 with the new extra added, without the decrement, and returns
        // 0.
        mem.WriteU16(c.S0 + 82, (ushort)(c.V1));
        c.V1 = mem.ReadU16((c.S0 + 80));
        c.A0 = mem.ReadU8((c.S1 + 1));
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.S0 + 80, (ushort)(c.V1));
        mem.WriteU16(c.S0 + 86, (ushort)(c.A0));
        goto BO0_UnkAnimFunc_return;
    L0:
        c.V1 = mem.ReadU16((c.S0 + 82));
        c.V0 = c.A1 | 1;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.S0 + 82, (ushort)(c.V1));
        c.V1 = mem.ReadU8((c.S1 - 1));
        c.V0 = c.V0 & 255;
        mem.WriteU16(c.S0 + 86, (ushort)(c.V1));
    BO0_UnkAnimFunc_return:
        c.RA = (mem.ReadU32((c.SP + 28)));
        c.S2 = (mem.ReadU32((c.SP + 24)));
        c.S1 = (mem.ReadU32((c.SP + 20)));
        c.S0 = (mem.ReadU32((c.SP + 16)));
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Returns in V0 the absolute difference between the halfword at +2 of the entity pointed to by
    /// a fixed word and a halfword at a fixed address. The difference is taken modulo 65536, then
    /// its bit 15 picks the sign and the result is sign-extended. So 100 and 130 give 30, while a
    /// difference of -32768 stays -32768.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void func_801BF7F4_bo0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = (mem.ReadU32((c.V0 - 15432)));
        c.V1 = mem.ReadU16((c.V0 + 2));
        c.V0 = 2147942400;
        c.V0 = mem.ReadU16((c.V0 + 13274));
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.V1;
            goto L0;
        }
        c.A0 = c.V1;
        c.A0 = 0 - c.V1;
    L0:
        c.V0 = c.A0 << 16;
        c.V0 = ((uint)(int)((int)c.V0 >> 16));
    }

    /// <summary>
    /// Works like func_801BF7F4_bo0 on the halfwords at +6 and at the fixed address 4 bytes further
    /// on. Here both values are sign-extended and subtracted in 32 bits, so there is no 16-bit
    /// wrap: -32768 and 32767 give 65535.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void func_801BF830_bo0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = (mem.ReadU32((c.V0 - 15432)));
        c.V1 = (uint)(short)mem.ReadU16((c.V0 + 6));
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mem.ReadU16((c.V0 + 13278));
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 >= 0)
        {
            goto BO0_func_801BF830_return;
        }
        c.V0 = 0 - c.V0;
    BO0_func_801BF830_return:
        ;
    }

    /// <summary>
    /// Returns flags in V0, using the same two fixed halfwords as the functions above. Bit 0 is set
    /// when the signed halfword at +2 is greater than the first one, and bit 1 when the one at +6
    /// is greater than the second. Equal values leave a bit clear, so the result is 0 to 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void func_801BF864_bo0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2147942400;
        c.A0 = (mem.ReadU32((c.A0 - 15432)));
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mem.ReadU16((c.V0 + 13274));
        c.V1 = (uint)(short)mem.ReadU16((c.A0 + 2));
        c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
        c.V1 = (uint)(short)mem.ReadU16((c.A0 + 6));
        c.V0 = 2147942400;
        c.V0 = (uint)(short)mem.ReadU16((c.V0 + 13278));
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
        if (c.V0 == 0)
        {
            c.A0 = (c.A1);
            goto L0;
        }
        c.A0 = (c.A1);
        c.A0 = c.A1 | 2;
    L0:
        c.V0 = (c.A0);
    }

    /// <summary>
    /// Adds the word at +8 to the word at +0 and the word at +12 to the word at +4, with 32-bit
    /// wraparound. On little-endian memory, the halfwords at +2 and +6 read by the other helpers
    /// are the upper halves of these words, so they change by velocity / 65536 per call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void func_801BF8A8(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = (mem.ReadU32((c.V0 - 15432)));
        c.V1 = (mem.ReadU32((c.V0)));
        c.A1 = (mem.ReadU32((c.V0 + 8)));
        c.A0 = (mem.ReadU32((c.V0 + 4)));
        c.A2 = (mem.ReadU32((c.V0 + 12)));
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        mem.WriteU32(c.V0, (c.V1));
        mem.WriteU32(c.V0 + 4, (c.A0));
    }

    /// <summary>
    /// Adds 16384 to the word at +12 unless it already exceeds 393215 (327680 | 65535) as a signed
    /// value. The check comes before the add, so 393215 becomes 409599 and is then left alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void BO0_FallEntity(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2147942400;
        c.A0 = (mem.ReadU32((c.A0 - 15432)));
        c.V0 = 327680;
        c.V1 = (mem.ReadU32((c.A0 + 12)));
        c.V0 = c.V0 | 65535;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 16384;
            goto BO0_FallEntity_return;
        }
        c.V0 = c.V1 + 16384;
        mem.WriteU32(c.A0 + 12, (c.V0));
    BO0_FallEntity_return:
        ;
    }

    /// <summary>
    /// Applies velocity and gravity, then, unless the word at +12 is negative, probes up to four
    /// points built from signed (dx, dy) halfword pairs at A0, added cumulatively to the position
    /// at +2 and +6. Probes call the function pointer at a fixed address, writing flags into a
    /// stack buffer. It returns 1 when it zeros both velocities and shifts +6 by the probe's
    /// reported amount, or 4 when it only clears bit 268435456 of +52. If no probe qualifies, it
    /// sets that bit and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void func_801BF904_bo0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 136;
        mem.WriteU32(c.SP + 104, (c.S2));
        c.S2 = (c.A0);
        mem.WriteU32(c.SP + 128, (c.RA));
        mem.WriteU32(c.SP + 124, (c.S7));
        mem.WriteU32(c.SP + 120, (c.S6));
        mem.WriteU32(c.SP + 116, (c.S5));
        mem.WriteU32(c.SP + 112, (c.S4));
        mem.WriteU32(c.SP + 108, (c.S3));
        mem.WriteU32(c.SP + 100, (c.S1));
        mem.WriteU32(c.SP + 96, (c.S0));
        c.RA = (2149316916);
        func_801BF8A8(c, m);
        c.RA = (2149316924);
        BO0_FallEntity(c, m);
        c.A1 = 2147942400;
        c.A1 = (mem.ReadU32((c.A1 - 15432)));
        c.V0 = (mem.ReadU32((c.A1 + 12)));
        // A negative +12 skips every probe and goes straight to setting bit 268435456 with V0 0.
        if ((int)c.V0 >= 0)
        {
            c.S3 = 0;
            c.S7 = 2147745792;
            c.S7 = c.S7 - 14404;
            // S6 becomes every bit except 268435456, so ANDing with it clears only that bit.
            c.S6 = (uint)4026466304;
            c.S6 = c.S6 | 65535;
            c.S4 = mem.ReadU16((c.A1 + 2));
            c.S5 = mem.ReadU16((c.A1 + 6));
            goto L0;
        }
        goto L6;
    L0:
        Interrupts.Poll(c, m);
        // Offsets accumulate: from (100, 200), the pairs (0, 8) and (4, 0) probe (100, 208) and
        // then (104, 208). The list pointer advances 4 bytes per probe.
        c.V1 = mem.ReadU16((c.S2));
        c.S2 = c.S2 + 2;
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = mem.ReadU16((c.S2));
        c.V1 = c.S4 + c.V1;
        c.S4 = (c.V1);
        c.V0 = c.S5 + c.V0;
        c.S5 = (c.V0);
        c.V1 = c.V1 << 16;
        c.S1 = ((uint)((int)c.V1 >> 16));
        c.A0 = (c.S1);
        c.V0 = c.V0 << 16;
        c.S0 = ((uint)((int)c.V0 >> 16));
        c.V0 = (mem.ReadU32((c.S7)));
        c.A1 = (c.S0);
        c.RA = (2149317052);
        Dispatcher.Call(c, m, c.V0);
        // Bit 32768 matters only on the second probe (S3 == 1). Everywhere else the flags & 5 test
        // below decides.
        c.A0 = (mem.ReadU32((c.SP + 16)));
        c.V0 = c.A0 & 32768;
        if (c.V0 == 0)
        {
            c.S2 = c.S2 + 2;
            goto L1;
        }
        c.S2 = c.S2 + 2;
        c.V0 = c.S3 << 16;
        c.V0 = ((uint)((int)c.V0 >> 16));
        c.V1 = 1;
        if (c.V0 != c.V1)
        {
            c.V0 = c.A0 & 5;
            goto L2;
        }
        c.V0 = c.A0 & 5;
        c.V0 = c.A0 & 1;
        if (c.V0 == 0)
        {
            c.V0 = c.S3 + 1;
            goto L3;
        }
        c.V0 = c.S3 + 1;
        // With 32768 and 1 set, a further probe at 8 less in y decides. If that probe's bit 1 is
        // clear, both velocities are zeroed and +6 moves by 4 plus the halfword 24 bytes into the
        // first result buffer.
        c.A0 = (c.S1);
        c.A1 = c.S0 - 8;
        c.A2 = c.SP + 56;
        c.V0 = (mem.ReadU32((c.S7)));
        c.A3 = 0;
        c.RA = (2149317132);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (mem.ReadU32((c.SP + 56)));
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.V0 = c.S3 + 1;
            goto L3;
        }
        c.V0 = c.S3 + 1;
        c.A1 = 2147942400;
        c.A1 = (mem.ReadU32((c.A1 - 15432)));
        c.A2 = mem.ReadU16((c.SP + 40));
        c.A0 = mem.ReadU16((c.A1 + 6));
        c.V1 = (mem.ReadU32((c.A1 + 52)));
        c.V0 = 1;
        mem.WriteU32(c.A1 + 8, (0));
        mem.WriteU32(c.A1 + 12, (0));
        c.A0 = c.A0 + 4;
        c.A0 = c.A0 + c.A2;
        c.V1 = c.V1 & c.S6;
        mem.WriteU16(c.A1 + 6, (ushort)(c.A0));
        mem.WriteU32(c.A1 + 52, (c.V1));
        goto L4;
    L1:
        c.V0 = c.A0 & 5;
    L2:
        if (c.V0 == 0)
        {
            c.V0 = c.S3 + 1;
            goto L3;
        }
        c.V0 = c.S3 + 1;
        // The second probe never passes this point and simply continues the loop. On later probes,
        // flag bit 4 clears bit 268435456 and returns 4 without touching velocity or +6.
        c.V0 = c.S3 << 16;
        c.V0 = ((uint)((int)c.V0 >> 16));
        c.V1 = 1;
        if (c.V0 == c.V1)
        {
            c.V0 = c.S3 + 1;
            goto L3;
        }
        c.V0 = c.S3 + 1;
        c.V0 = c.A0 & 4;
        if (c.V0 == 0)
        {
            c.V0 = 4;
            goto L5;
        }
        c.V0 = 4;
        c.A0 = 2147942400;
        c.A0 = (mem.ReadU32((c.A0 - 15432)));
        c.V1 = (mem.ReadU32((c.A0 + 52)));
        c.V1 = c.V1 & c.S6;
        mem.WriteU32(c.A0 + 52, (c.V1));
        goto L4;
    L5:
        c.A0 = c.S4 << 16;
        c.A0 = ((uint)((int)c.A0 >> 16));
        c.A1 = c.S5 << 16;
        c.A1 = ((uint)((int)c.A1 >> 16));
        c.A1 = c.A1 - 8;
        c.A2 = c.SP + 56;
        c.V0 = 2147745792;
        c.V0 = (mem.ReadU32((c.V0 - 14404)));
        c.A3 = 0;
        c.RA = (2149317328);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (mem.ReadU32((c.SP + 56)));
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.V0 = c.S3 + 1;
            goto L3;
        }
        c.V0 = c.S3 + 1;
        c.A1 = 2147942400;
        c.A1 = (mem.ReadU32((c.A1 - 15432)));
        c.A2 = mem.ReadU16((c.SP + 40));
        c.V1 = mem.ReadU16((c.A1 + 6));
        c.A0 = (mem.ReadU32((c.A1 + 52)));
        c.V0 = 1;
        mem.WriteU32(c.A1 + 8, (0));
        mem.WriteU32(c.A1 + 12, (0));
        c.V1 = c.V1 + c.A2;
        c.A0 = c.A0 & c.S6;
        mem.WriteU16(c.A1 + 6, (ushort)(c.V1));
        mem.WriteU32(c.A1 + 52, (c.A0));
        goto L4;
    L3:
        c.S3 = (c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = ((uint)((int)c.V0 >> 16));
        c.V0 = (((int)c.V0 < 4) ? 1u : 0);
        if (c.V0 != 0)
        {
            goto L0;
        }
    L6:
        c.V1 = 2147942400;
        c.V1 = (mem.ReadU32((c.V1 - 15432)));
        c.V0 = 0;
        c.A0 = (mem.ReadU32((c.V1 + 52)));
        c.A1 = 268435456;
        c.A0 = c.A0 | c.A1;
        mem.WriteU32(c.V1 + 52, (c.A0));
    L4:
        c.RA = (mem.ReadU32((c.SP + 128)));
        c.S7 = (mem.ReadU32((c.SP + 124)));
        c.S6 = (mem.ReadU32((c.SP + 120)));
        c.S5 = (mem.ReadU32((c.SP + 116)));
        c.S4 = (mem.ReadU32((c.SP + 112)));
        c.S3 = (mem.ReadU32((c.SP + 108)));
        c.S2 = (mem.ReadU32((c.SP + 104)));
        c.S1 = (mem.ReadU32((c.SP + 100)));
        c.S0 = (mem.ReadU32((c.SP + 96)));
        c.SP = c.SP + 136;
    }

    /// <summary>
    /// Adds the velocity at +8 to the word at +0 and 3 to the halfword at +6, then probes at the
    /// position plus the first offset pair from A0. If bit 1 is clear it returns 0. On a hit, the
    /// reported halfword is added to +6, and zero velocity returns 1. Otherwise a second pair, with
    /// its x mirrored by the velocity's sign, drives further probes that end in 1, 97, 128 or 255.
    /// The 128 and 255 results reverse the horizontal move and clear the velocity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public static void BO0_UnkCollisionFunc2(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 72;
        mem.WriteU32(c.SP + 56, (c.S0));
        c.S0 = (c.A0);
        c.A2 = c.SP + 16;
        c.V1 = 2147942400;
        c.V1 = (mem.ReadU32((c.V1 - 15432)));
        c.A3 = 0;
        mem.WriteU32(c.SP + 68, (c.RA));
        mem.WriteU32(c.SP + 64, (c.S2));
        mem.WriteU32(c.SP + 60, (c.S1));
        c.V0 = (mem.ReadU32((c.V1)));
        c.A0 = (mem.ReadU32((c.V1 + 8)));
        c.T0 = mem.ReadU16((c.V1 + 6));
        c.V0 = c.V0 + c.A0;
        // T0 holds +6 plus 3, and S2 keeps it as the y base for the later side probes.
        c.T0 = c.T0 + 3;
        mem.WriteU32(c.V1, (c.V0));
        mem.WriteU16(c.V1 + 6, (ushort)(c.T0));
        c.V1 = mem.ReadU16((c.V1 + 2));
        c.V0 = mem.ReadU16((c.S0));
        c.S0 = c.S0 + 2;
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = mem.ReadU16((c.S0));
        c.A0 = ((uint)((int)c.A0 >> 16));
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = ((uint)((int)c.A1 >> 16));
        c.V0 = 2147745792;
        c.V0 = (mem.ReadU32((c.V0 - 14404)));
        c.S2 = (c.T0);
        c.RA = (2149317628);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (mem.ReadU32((c.SP + 16)));
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.S0 = c.S0 + 2;
            goto L0;
        }
        c.S0 = c.S0 + 2;
        c.V0 = 0;
        goto L1;
    L0:
        c.V0 = 2147942400;
        c.V0 = (mem.ReadU32((c.V0 - 15432)));
        c.A0 = mem.ReadU16((c.SP + 40));
        c.V1 = mem.ReadU16((c.V0 + 6));
        c.A1 = (mem.ReadU32((c.V0 + 8)));
        c.V1 = c.V1 + c.A0;
        if (c.A1 == 0)
        {
            mem.WriteU16(c.V0 + 6, (ushort)(c.V1));
            goto L2;
        }
        mem.WriteU16(c.V0 + 6, (ushort)(c.V1));
        // The third halfword is subtracted for negative velocity and added otherwise, so dx 6 from
        // x 100 gives 94 or 106.
        if ((int)c.A1 < 0)
        {
            c.V0 = mem.ReadU16((c.S0));
            c.S0 = c.S0 + 2;
            c.V0 = c.S1 - c.V0;
            goto L3;
        }
        c.V0 = mem.ReadU16((c.S0));
        c.S0 = c.S0 + 2;
        c.V0 = c.V0 + c.S1;
    L3:
        c.V0 = c.V0 << 16;
        c.S1 = ((uint)((int)c.V0 >> 16));
        c.A0 = (c.S1);
        c.A2 = c.SP + 16;
        c.V0 = mem.ReadU16((c.S0));
        c.A3 = 0;
        c.S0 = c.S2 + c.V0;
        // The first side probe sits 7 less in y than the base plus the fourth halfword.
        c.A1 = c.S0 - 7;
        c.S2 = 2147745792;
        c.S2 = c.S2 - 14404;
        c.A1 = c.A1 << 16;
        c.V0 = (mem.ReadU32((c.S2)));
        c.A1 = ((uint)((int)c.A1 >> 16));
        c.RA = (2149317784);
        Dispatcher.Call(c, m, c.V0);
        c.V1 = (mem.ReadU32((c.SP + 16)));
        c.V0 = c.V1 & 1;
        if (c.V0 == 0)
        {
            c.V1 = c.V1 & 32770;
            goto L4;
        }
        // A hit here returns 97, unless the flags masked with 32770 equal exactly 2, which
        // reverses the move and returns 255.
        c.V1 = c.V1 & 32770;
        c.V0 = 2;
        if (c.V1 != c.V0)
        {
            c.V0 = 97;
            goto L1;
        }
        c.V0 = 97;
        c.V1 = 2147942400;
        c.V1 = (mem.ReadU32((c.V1 - 15432)));
        c.A0 = (mem.ReadU32((c.V1)));
        c.A1 = (mem.ReadU32((c.V1 + 8)));
        c.V0 = 255;
        goto L5;
    L4:
        c.A0 = (c.S1);
        // A miss probes 8 more in y instead. A further miss reverses the move and returns 128,
        // while a hit returns 97 if bit 32768 is set and 1 if not.
        c.A1 = c.S0 + 8;
        c.A1 = c.A1 << 16;
        c.A1 = ((uint)((int)c.A1 >> 16));
        c.A2 = c.SP + 16;
        c.V0 = (mem.ReadU32((c.S2)));
        c.A3 = 0;
        c.RA = (2149317880);
        Dispatcher.Call(c, m, c.V0);
        c.V1 = (mem.ReadU32((c.SP + 16)));
        c.V0 = c.V1 & 1;
        if (c.V0 == 0)
        {
            c.V1 = c.V1 & 32768;
            goto L6;
        }
        c.V1 = c.V1 & 32768;
        if (c.V1 == 0)
        {
            c.V0 = 1;
            goto L1;
        }
        c.V0 = 1;
        c.V0 = 97;
        goto L1;
    L6:
        c.V1 = 2147942400;
        c.V1 = (mem.ReadU32((c.V1 - 15432)));
        c.A0 = (mem.ReadU32((c.V1)));
        c.A1 = (mem.ReadU32((c.V1 + 8)));
        c.V0 = 128;
    L5:
        mem.WriteU32(c.V1 + 8, (0));
        c.A0 = c.A0 - c.A1;
        mem.WriteU32(c.V1, (c.A0));
        goto L1;
    L2:
        c.V0 = 1;
    L1:
        c.RA = (mem.ReadU32((c.SP + 68)));
        c.S2 = (mem.ReadU32((c.SP + 64)));
        c.S1 = (mem.ReadU32((c.SP + 60)));
        c.S0 = (mem.ReadU32((c.SP + 56)));
        c.SP = c.SP + 72;
    }

}
