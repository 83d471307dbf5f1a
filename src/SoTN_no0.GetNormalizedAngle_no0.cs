/*
 * Entity helper routines that work on a shared CpuContext, whose register fields carry arguments
 * (A0–A3) and results (V0), and on PSMemory. Most of them first load a 32-bit pointer from
 * 2147942400 - 15432 and then read or write fields at fixed offsets of the record it points to.
 * Offsets 44 and 46 are written by SetStep_no0, SetSubStep_no0, EntityExplosionSpawn_no0 and
 * InitializeEntity_no0, and offsets 2, 6 and 8 are read by the two probe loops, so a change to one
 * layout affects all of them. Calls to other routines go through Dispatcher.Call, to a fixed
 * target or to an address read from memory. Routines that call out save RA and the S registers
 * they use in a stack frame taken from SP, and restore them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Moves A1 at most A0 units toward A2 and returns the 16-bit result in V0. For A1=100, A2=300,
    /// A0=16 the difference is 200 with bit 2048 clear, so V0=116. For A1=300, A2=100 the
    /// difference wraps and bit 2048 is set, the distance is (2048+200)&amp;2047=200, and V0=284.
    /// When A0 is not below the distance, V0 is A2&amp;65535. A1, A2, A3, T0 and V1 are
    /// overwritten.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_no0(CpuContext c, IMemory m)
    {
        // The start and the target are kept in A3 and T0 because A1 and A2 are replaced by the
        // difference below.
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Bit 2048 of the wrapped difference picks the direction: clear means the step is added to
        // the start, set means it is subtracted.
        c.V0 = c.A2 & 2048;
        if (c.V0 == 0)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 2048;
            // With the bit set, the distance is measured the other way round: a difference of -200
            // gives (2048+200)&2047 = 200.
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047;
            goto L_000031A8;
        }
        // In the clear case the raw difference is the distance, with no 11-bit mask; only the
        // 16-bit mask below applies to it.
        c.V0 = c.A1;
    L_000031A8:
        c.V1 = c.V0 & 65535;
        c.V0 = c.A0 & 65535;
        // Both sides are masked to 16 bits before the signed compare, so this acts as an unsigned
        // 16-bit test of step < distance.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A1 & 2048;
        }
        else
        {
            c.V0 = c.A1 & 2048;
            if (c.V0 == 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                // With the direction bit set, the step is subtracted from the start instead of
                // added.
                c.V0 = c.A3 - c.A0;
            }
            // The result wraps to 16 bits, so a start of 10 minus a step of 16 gives 65530.
            c.V0 = c.V0 & 65535;
            return;
        }
        // The step reaches or passes the distance, so the result snaps to the target kept in T0.
        c.V0 = c.T0 & 65535;
    }

    /// <summary>
    /// Stores the low byte of A0 in the halfword at offset 44 of the shared record and zeroes
    /// offsets 46, 80 and 82. An A0 of 300 stores 44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStep_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = rdram.ReadU32(c.V0 - 15432);
        c.A0 = c.A0 & 255;
        rdram.WriteU16(c.V0 + 44, (ushort)c.A0);
        rdram.WriteU16(c.V0 + 46, (ushort)0);
        rdram.WriteU16(c.V0 + 80, (ushort)0);
        rdram.WriteU16(c.V0 + 82, (ushort)0);
    }

    /// <summary>
    /// Like SetStep_no0, except the byte goes to offset 46 and offset 44 is left unchanged; offsets
    /// 80 and 82 are still zeroed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSubStep_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = rdram.ReadU32(c.V0 - 15432);
        c.A0 = c.A0 & 255;
        rdram.WriteU16(c.V0 + 46, (ushort)c.A0);
        rdram.WriteU16(c.V0 + 80, (ushort)0);
        rdram.WriteU16(c.V0 + 82, (ushort)0);
    }

    /// <summary>
    /// S0 keeps A0 as a type value. If the low 16 bits of A1 are nonzero, they are first passed in
    /// A0 to the routine at 2149369432. A type of 255 destroys the shared record; any other type
    /// resets the record's fields and stores the type at offset 48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        // A 24-byte frame holds S0 and RA, because the calls below overwrite both registers.
        c.SP = c.SP - 24;
        rdram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535;
        // A zero in the low 16 bits of A1 skips the call. RA is stored on both paths before any
        // call can change it.
        if (c.A0 == 0)
        {
            rdram.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            rdram.WriteU32(c.SP + 20, c.RA);
            c.RA = 2149352604;
            Dispatcher.Call(c, m, 2149369432);
        }
        // Only the low 16 bits of the type are compared, so 65791 (65536 + 255) also takes the
        // destroy path.
        c.V1 = c.S0 & 65535;
        c.V0 = 255;
        if (c.V1 != c.V0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            c.A0 = 2147942400;
            // DestroyEntity_no0 receives the shared record pointer in A0, and no field
            // initialisation follows.
            c.A0 = rdram.ReadU32(c.A0 - 15432);
            c.RA = 2149352636;
            DestroyEntity_no0(c, m);
            goto L_00003298;
        }
        c.V1 = 2147942400;
        c.V1 = rdram.ReadU32(c.V1 - 15432);
        rdram.WriteU8(c.V1 + 25, (byte)0);
        // A0 is loaded again from the same pointer word, and the last two writes use it. Zeroing
        // offsets 44 and 46 matches SetStep_no0 with 0.
        c.A0 = 2147942400;
        c.A0 = rdram.ReadU32(c.A0 - 15432);
        // V0 still holds the 2 set on the branch above.
        rdram.WriteU16(c.V1 + 38, (ushort)c.V0);
        c.V0 = 2149384192;
        c.V0 = c.V0 - 25964;
        rdram.WriteU32(c.V1 + 40, c.V0);
        rdram.WriteU16(c.V1 + 48, (ushort)c.S0);
        rdram.WriteU16(c.V1 + 86, (ushort)0);
        rdram.WriteU16(c.A0 + 44, (ushort)0);
        rdram.WriteU16(c.A0 + 46, (ushort)0);
        // Both paths meet here to restore RA and S0 and release the frame.
        L_00003298:
        c.RA = rdram.ReadU32(c.SP + 20);
        c.S0 = rdram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// A0 points to five consecutive halfwords. The first three go to offsets 84, 86 and 90 and the
    /// fourth to 22. The fifth goes to 58 and also indexes a table of 40-byte entries whose base is
    /// the word at 2147745792 - 14328. Fields of that entry are copied into the record. Then the
    /// step at 44 is incremented, offsets 16, 18 and 46 are cleared, and offset 36 gets a default
    /// if it is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.A1 = 2147942400;
        c.A1 = rdram.ReadU32(c.A1 - 15432);
        c.V0 = rdram.ReadU16(c.A0);
        // A0 moves forward by 2 only after each of the first three reads. The fourth and fifth
        // halfwords are read at A0 and A0 + 2.
        c.A0 = c.A0 + 2;
        rdram.WriteU16(c.A1 + 84, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        rdram.WriteU16(c.A1 + 86, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        rdram.WriteU16(c.A1 + 90, (ushort)c.V0);
        c.V0 = rdram.ReadU16(c.A0);
        rdram.WriteU16(c.A1 + 22, (ushort)c.V0);
        c.V1 = rdram.ReadU16(c.A0 + 2);
        // index*5 shifted left by 3 gives index*40, so index 3 selects the entry 120 bytes past
        // the table base.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        rdram.WriteU16(c.A1 + 58, (ushort)c.V1);
        c.V1 = 2147745792;
        c.V1 = rdram.ReadU32(c.V1 - 14328);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        // Entry halfwords 4, 6 and 8 go to offsets 62, 64 and 66, and halfword 12 goes to 60.
        // Bytes 34 and 35 then go to 70 and 71, and word 36 goes to 52.
        c.V1 = rdram.ReadU16(c.V0 + 4);
        rdram.WriteU16(c.A1 + 62, (ushort)c.V1);
        c.V1 = rdram.ReadU16(c.V0 + 6);
        rdram.WriteU16(c.A1 + 64, (ushort)c.V1);
        c.V1 = rdram.ReadU16(c.V0 + 8);
        rdram.WriteU16(c.A1 + 66, (ushort)c.V1);
        c.V1 = rdram.ReadU16(c.V0 + 12);
        rdram.WriteU16(c.A1 + 60, (ushort)c.V1);
        c.V1 = rdram.ReadU8(c.V0 + 34);
        rdram.WriteU8(c.A1 + 70, (byte)c.V1);
        // The record pointer is read again from the same word before the byte and word copies, so
        // these writes reach the same record as long as that word is unchanged.
        c.A0 = 2147942400;
        c.A0 = rdram.ReadU32(c.A0 - 15432);
        c.V1 = rdram.ReadU8(c.V0 + 35);
        rdram.WriteU8(c.A0 + 71, (byte)c.V1);
        c.A0 = 2147942400;
        c.A0 = rdram.ReadU32(c.A0 - 15432);
        c.V0 = rdram.ReadU32(c.V0 + 36);
        rdram.WriteU32(c.A0 + 52, c.V0);
        // Offsets 44 and 36 are read before the clears. Offset 44 is written back as old + 1 on
        // both paths, so a record at step 0 leaves at step 1.
        c.V0 = rdram.ReadU16(c.A0 + 44);
        c.V1 = rdram.ReadU16(c.A0 + 36);
        rdram.WriteU16(c.A0 + 16, (ushort)0);
        rdram.WriteU16(c.A0 + 18, (ushort)0);
        rdram.WriteU16(c.A0 + 46, (ushort)0);
        c.V0 = c.V0 + 1;
        // A nonzero value at offset 36 is kept; only a zero gets the default.
        if (c.V1 != 0)
        {
            rdram.WriteU16(c.A0 + 44, (ushort)c.V0);
            return;
        }
        rdram.WriteU16(c.A0 + 44, (ushort)c.V0);
        c.V0 = 2148073472;
        c.V0 = rdram.ReadU16(c.V0 + 29704);
        // The default is the halfword at 2148073472 + 29704 minus 12, stored as 16 bits, so a
        // source value of 5 stores 65529.
        c.V0 = c.V0 - 12;
        rdram.WriteU16(c.A0 + 36, (ushort)c.V0);
    }

    /// <summary>
    /// Works on the record passed in A0, not the shared pointer. The halfword at offset 44 goes
    /// from 0 to 1 and is left alone otherwise, so repeated calls stop at 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = rdram.ReadU16(c.A0 + 44);
        if (c.V0 == 0)
        {
            c.V0 = rdram.ReadU16(c.A0 + 44);
            c.V0 = c.V0 + 1;
            rdram.WriteU16(c.A0 + 44, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Walks a run of probe points relative to the shared record. A0 points to pairs of halfwords
    /// (dx, dy), and the low 16 bits of A1 give the pair count. Starting from x at offset 2 and y
    /// at offset 6, each pair is applied on top of the previous point, and the point is passed to
    /// the routine whose address is at 2147745792 - 14404. Starting at x=100, y=50 with a positive
    /// word at offset 8, pairs (4,8) and (0,4) probe (96,58) and then (96,62). V0 becomes 2 on a
    /// counted hit and 0 when every pair passes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 2147942400;
        c.A1 = rdram.ReadU32(c.A1 - 15432);
        // The 88-byte frame holds the probe result buffer at SP+16 and the saved registers at
        // SP+56 to SP+80.
        c.SP = c.SP - 88;
        rdram.WriteU32(c.SP + 80, c.RA);
        rdram.WriteU32(c.SP + 76, c.S5);
        rdram.WriteU32(c.SP + 72, c.S4);
        rdram.WriteU32(c.SP + 68, c.S3);
        rdram.WriteU32(c.SP + 64, c.S2);
        rdram.WriteU32(c.SP + 60, c.S1);
        rdram.WriteU32(c.SP + 56, c.S0);
        // The word at offset 8 does two things: zero skips the whole walk, and its sign chooses
        // whether dx is added (negative) or subtracted (zero or positive).
        c.S4 = rdram.ReadU32(c.A1 + 8);
        if (c.S4 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            // The count is sign-extended from 16 bits, so a count of 0 or a negative count runs no
            // probes and sets V0 to 0.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = rdram.ReadU16(c.A1 + 2);
            c.S3 = rdram.ReadU16(c.A1 + 6);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.S5 = c.V0;
            L_000036A0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if ((int)c.S4 < 0)
                {
                    c.V0 = rdram.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 + c.V0;
                }
                else
                {
                    c.V0 = rdram.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                }
                c.S1 = c.V0;
                // The running coordinates are kept whole in S1 and S3, but each is passed
                // sign-extended from its low 16 bits. A2 points the callee at the result buffer.
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                // S0 now points at the dy of the current pair. It is moved past dy after the call
                // on every path.
                c.A1 = rdram.ReadU16(c.S0);
                c.V0 = 2147745792;
                c.V0 = rdram.ReadU32(c.V0 - 14404);
                c.A1 = c.S3 + c.A1;
                c.S3 = c.A1;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149353188;
                Dispatcher.Call(c, m, c.V0);
                // The first word of the result buffer reports the probe; bit value 2 marks a hit.
                c.V1 = rdram.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 2;
                if (c.V0 == 0)
                {
                    c.S0 = c.S0 + 2;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    // A hit that also has bit 32768 set is ignored on the first pair only, when S2
                    // is 0. Any other hit ends the walk with V0 = 2.
                    c.V0 = c.V1 & 32768;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S2 << 16;
                    }
                    else
                    {
                        c.V0 = c.S2 << 16;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S2 + 1;
                            goto L_000036EC;
                        }
                        c.V0 = c.S2 + 1;
                    }
                    c.V0 = 2;
                    goto L_00003728;
                }
                c.V0 = c.S2 + 1;
            L_000036EC:
                c.S2 = c.V0;
                // The pair index is compared, sign-extended, with the count. The loop runs count
                // times unless a hit ends it earlier.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L_000036A0;
                }
            }
            c.V0 = 0;
        }
        L_00003728:
        c.RA = rdram.ReadU32(c.SP + 80);
        c.S5 = rdram.ReadU32(c.SP + 76);
        c.S4 = rdram.ReadU32(c.SP + 72);
        c.S3 = rdram.ReadU32(c.SP + 68);
        c.S2 = rdram.ReadU32(c.SP + 64);
        c.S1 = rdram.ReadU32(c.SP + 60);
        c.S0 = rdram.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Runs the same probe walk as UnkCollisionFunc_no0, with S3 holding the direction word and S4
    /// the running y. On a counted hit it does not return a code; it moves the shared record by
    /// adding a halfword from the probe's result buffer to x at offset 2, then stops the walk.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 2147942400;
        c.A1 = rdram.ReadU32(c.A1 - 15432);
        c.SP = c.SP - 88;
        rdram.WriteU32(c.SP + 80, c.RA);
        rdram.WriteU32(c.SP + 76, c.S5);
        rdram.WriteU32(c.SP + 72, c.S4);
        rdram.WriteU32(c.SP + 68, c.S3);
        rdram.WriteU32(c.SP + 64, c.S2);
        rdram.WriteU32(c.SP + 60, c.S1);
        rdram.WriteU32(c.SP + 56, c.S0);
        c.S3 = rdram.ReadU32(c.A1 + 8);
        if (c.S3 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = rdram.ReadU16(c.A1 + 2);
            c.S4 = rdram.ReadU16(c.A1 + 6);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.S5 = c.V0;
            L_000037DC:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if ((int)c.S3 < 0)
                {
                    c.V0 = rdram.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 + c.V0;
                }
                else
                {
                    c.V0 = rdram.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                }
                c.S1 = c.V0;
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A1 = rdram.ReadU16(c.S0);
                c.V0 = 2147745792;
                c.V0 = rdram.ReadU32(c.V0 - 14404);
                c.A1 = c.S4 + c.A1;
                c.S4 = c.A1;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149353484;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = rdram.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 2;
                if (c.V0 == 0)
                {
                    c.S0 = c.S0 + 2;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V1 & 32768;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S2 << 16;
                    }
                    else
                    {
                        c.V0 = c.S2 << 16;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S2 + 1;
                            goto L_00003828;
                        }
                        c.V0 = c.S2 + 1;
                    }
                    // The sign of the direction word picks the correction: SP+44 (buffer offset
                    // 28) when negative, SP+36 (buffer offset 20) otherwise.
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = 2147942400;
                        c.V0 = rdram.ReadU32(c.V0 - 15432);
                        c.A0 = rdram.ReadU16(c.SP + 44);
                    }
                    else
                    {
                        c.V0 = 2147942400;
                        c.V0 = rdram.ReadU32(c.V0 - 15432);
                        c.A0 = rdram.ReadU16(c.SP + 36);
                    }
                    // The correction is a 16-bit add, so x wraps at 65536.
                    c.V1 = rdram.ReadU16(c.V0 + 2);
                    c.V1 = c.V1 + c.A0;
                    rdram.WriteU16(c.V0 + 2, (ushort)c.V1);
                    goto L_00003910;
                }
                c.V0 = c.S2 + 1;
            L_00003828:
                c.S2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L_000037DC;
                }
            }
        }
    L_00003910:
        c.RA = rdram.ReadU32(c.SP + 80);
        c.S5 = rdram.ReadU32(c.SP + 76);
        c.S4 = rdram.ReadU32(c.SP + 72);
        c.S3 = rdram.ReadU32(c.SP + 68);
        c.S2 = rdram.ReadU32(c.SP + 64);
        c.S1 = rdram.ReadU32(c.SP + 60);
        c.S0 = rdram.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Tests the record at A0 against the record at 2147942400 + 13272, which S4 holds. A1 and A2
    /// are half-extents, and the flag bits in A3 (kept in S2) enable each push-out. On a push, the
    /// other record's halfword at offset 2 or 6 is moved, and the halfword at 2148073472 + 29834 or
    /// + 29838 is moved by the same amount. Then 65, 66, 68 or 72 is ORed into the word at
    /// 2147942400 + 12064, and V0 is 1, 2 or 4 (or 0 on the 2 and 4 paths when the word at
    /// 2147942400 + 12076 has nonzero low two bits). All other exits return 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_no0(CpuContext c, IMemory m)
    {
        PSMemory rdram = (PSMemory)m;
        c.SP = c.SP - 88;
        rdram.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        rdram.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A2;
        rdram.WriteU32(c.SP + 64, c.S2);
        rdram.WriteU32(c.SP + 72, c.S4);
        c.S4 = 2147942400;
        c.S4 = c.S4 + 13272;
        rdram.WriteU32(c.SP + 84, c.RA);
        rdram.WriteU32(c.SP + 80, c.S6);
        rdram.WriteU32(c.SP + 60, c.S1);
        rdram.WriteU32(c.SP + 56, c.S0);
        c.S0 = rdram.ReadU16(c.A0 + 2);
        c.T0 = rdram.ReadU16(c.A0 + 6);
        c.S6 = 2147942400;
        c.S6 = rdram.ReadU32(c.S6 + 12076);
        // (x + 32) masked to 16 bits and below 321 accepts x from -32 to 288 as signed 16-bit
        // values. An x of 65504 (-32) maps to 0 and passes.
        c.V0 = c.S0 + 32;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)((int)c.V0 < (int)321 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S2 = c.A3;
        }
        else
        {
            c.S2 = c.A3;
            c.V0 = c.T0 + 384;
            c.V0 = c.V0 & 65535;
            // (y + 384) masked the same way accepts y from -384 to 384; outside that range V0 = 0.
            c.V0 = (uint)((int)c.V0 < (int)769 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0;
                goto L_0000519C;
            }
            c.V0 = 0;
            // T0 becomes the other record's offset-6 value minus y, and A1 becomes its offset-2
            // value minus x.
            c.V0 = 2147942400;
            c.V0 = rdram.ReadU16(c.V0 + 13278);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 2147942400;
            c.V0 = rdram.ReadU16(c.V0 + 13274);
            c.V1 = rdram.ReadU16(c.A0 + 20);
            // A nonzero halfword at offset 20 adds offset 16 to the horizontal difference; zero
            // subtracts it. Offset 18 is always subtracted from the vertical difference.
            if (c.V1 == 0)
            {
                c.A1 = c.V0 - c.S0;
            }
            else
            {
                c.A1 = c.V0 - c.S0;
                c.V0 = rdram.ReadU16(c.A0 + 16);
                c.S0 = c.V0 + c.A1;
                goto L_00005040;
            }
            c.V0 = rdram.ReadU16(c.A0 + 16);
            c.S0 = c.A1 - c.V0;
        L_00005040:
            c.V0 = rdram.ReadU16(c.A0 + 18);
            c.S1 = c.T0 - c.V0;
            // The routine whose address is at 2147745792 - 14232 fills a buffer at SP+16. Its
            // halfwords at SP+36 and SP+40 are added to the half-extents.
            c.V0 = 2147745792;
            c.V0 = rdram.ReadU32(c.V0 - 14232);
            c.A0 = c.SP + 16;
            c.RA = 2149353860;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            // T2 gets value 1 when the horizontal difference is positive as a 16-bit number, and
            // value 2 is ORed in when the vertical one is. Both are tested before the extents are
            // added.
            c.A0 = (uint)((int)0 < (int)c.V0 ? 1 : 0);
            c.T2 = c.A0;
            c.V0 = rdram.ReadU16(c.SP + 36);
            c.V1 = rdram.ReadU16(c.SP + 40);
            c.A1 = c.S5 + c.V0;
            c.V0 = c.S1 << 16;
            if ((int)c.V0 <= 0)
            {
                c.A2 = c.S3 + c.V1;
            }
            else
            {
                c.A2 = c.S3 + c.V1;
                c.T2 = c.A0 | 2;
            }
            // Each difference is shifted by its half-extent, so an overlap falls in 0 to 2 times
            // the half-extent. With a half-extent of 16 and dx = -5, the shifted value is 11,
            // which lies within 0 to 32.
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 65535;
            c.A0 = c.S5 & 65535;
            // The 16-bit masking makes negative shifted values look large, so they fail this test
            // as well and V0 = 0.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S3 = c.A2 << 1;
            }
            else
            {
                c.S3 = c.A2 << 1;
                c.V1 = c.T0 & 65535;
                c.V0 = c.S3 & 65535;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0;
                    goto L_0000519C;
                }
                c.V0 = 0;
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A shifted horizontal value of 0 skips both offset-6 push checks. A value equal
                // to the doubled extent skips only the S2 & 4 check.
                if (c.V0 != 0)
                {
                    if (c.V0 == c.A0)
                    {
                        c.V0 = c.S2 & 4;
                    }
                    else
                    {
                        // The S2 & 4 push is not taken when T2 is exactly 2, when the word at
                        // S4+12 is negative, or when the shifted vertical value A3 is 8 or more.
                        c.V0 = c.S2 & 4;
                        if (c.V0 == 0)
                        {
                            c.V1 = c.T2 & 65535;
                        }
                        else
                        {
                            c.V1 = c.T2 & 65535;
                            c.V0 = 2;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = c.S2 & 2;
                                goto L_0000518C;
                            }
                            c.V0 = c.S2 & 2;
                            c.V0 = rdram.ReadU32(c.S4 + 12);
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.A3 << 16;
                            }
                            else
                            {
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < (int)8 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S6 & 3;
                                }
                                else
                                {
                                    // V0 is 4 when S6 & 3 is 0 and 0 otherwise. The other record's
                                    // offset 6 and the halfword at 2148073472 + 29838 both drop by
                                    // A3, and the flag word gets 65.
                                    c.V0 = c.S6 & 3;
                                    c.V0 = (uint)((int)c.V0 < (int)1 ? 1 : 0);
                                    c.V0 = c.V0 << 2;
                                    c.A1 = 2148073472;
                                    c.A1 = c.A1 + 29838;
                                    c.V1 = rdram.ReadU16(c.S4 + 6);
                                    c.A2 = 2147942400;
                                    c.A2 = c.A2 + 12064;
                                    c.V1 = c.V1 - c.A3;
                                    rdram.WriteU16(c.S4 + 6, (ushort)c.V1);
                                    c.V1 = rdram.ReadU16(c.A1);
                                    c.A0 = rdram.ReadU32(c.A2);
                                    c.V1 = c.V1 - c.A3;
                                    c.A0 = c.A0 | 65;
                                    goto L_00005178;
                                }
                            }
                        }
                        c.V0 = c.S2 & 2;
                    // The S2 & 2 push needs T2 value 2. When the word at S4+12 is positive it also
                    // needs S2 & 16. A3 is the doubled extent minus the shifted vertical value,
                    // which measures the overlap from the other side.
                    L_0000518C:
                        if (c.V0 == 0)
                        {
                            c.V0 = c.T2 & 2;
                        }
                        else
                        {
                            c.V0 = c.T2 & 2;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.T0 << 16;
                                goto L_00005168;
                            }
                            c.V0 = c.T0 << 16;
                            c.V0 = rdram.ReadU32(c.S4 + 12);
                            if ((int)c.V0 <= 0)
                            {
                                c.A3 = c.S3 - c.T0;
                            }
                            else
                            {
                                c.A3 = c.S3 - c.T0;
                                c.V0 = c.S2 & 16;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L_00005168;
                                }
                                c.V0 = c.T0 << 16;
                            }
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < (int)16 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                // When A3 is 16 or more, T0 takes A3, and the checks below test
                                // that value instead.
                                c.T0 = c.A3;
                            }
                            else
                            {
                                c.T0 = c.A3;
                                // An A3 below 16 adds A3 to both halfwords, ORs 66 into the flag
                                // word, and sets V0 to 2 when S6 & 3 is 0, else 0.
                                c.V0 = c.S6 & 3;
                                c.V0 = (uint)((int)c.V0 < (int)1 ? 1 : 0);
                                c.V0 = c.V0 << 1;
                                c.A1 = 2148073472;
                                c.A1 = c.A1 + 29838;
                                c.V1 = rdram.ReadU16(c.S4 + 6);
                                c.A2 = 2147942400;
                                c.A2 = c.A2 + 12064;
                                c.V1 = c.A3 + c.V1;
                                rdram.WriteU16(c.S4 + 6, (ushort)c.V1);
                                c.V1 = rdram.ReadU16(c.A1);
                                c.A0 = rdram.ReadU32(c.A2);
                                c.V1 = c.A3 + c.V1;
                                c.A0 = c.A0 | 66;
                                goto L_00005178;
                            }
                        }
                    }
                }
                c.V0 = c.T0 << 16;
            // The horizontal push needs a vertical value that is neither 0 nor equal to the
            // doubled extent, and needs S2 & 1. Otherwise V0 = 0.
            L_00005168:
                c.V1 = (uint)((int)c.V0 >> 16);
                if (c.V1 == 0)
                {
                    c.V0 = c.S3 & 65535;
                    goto L_000051A8;
                }
                c.V0 = c.S3 & 65535;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S2 & 1;
                    goto L_000051A8;
                }
                c.V0 = c.S2 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = c.T2 & 1;
                    goto L_000051A8;
                }
                c.V0 = c.T2 & 1;
                // When T2 value 1 is set, the push is the doubled extent minus the shifted value:
                // it is added and 72 is ORed in. Otherwise the shifted value itself is subtracted
                // and 68 is ORed in.
                if (c.V0 == 0)
                {
                    c.A1 = c.S5 - c.S0;
                }
                else
                {
                    c.A1 = c.S5 - c.S0;
                    c.V0 = c.S2 & 8;
                    if (c.V0 == 0)
                    {
                        c.S0 = c.A1;
                    }
                    else
                    {
                        c.S0 = c.A1;
                        // With S2 & 8 set, a push of 3 or more becomes 2 while smaller values are
                        // kept, so 5 becomes 2.
                        c.V0 = c.A1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)3 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            c.S0 = 2;
                        }
                    }
                    c.V0 = 1;
                    c.A1 = 2148073472;
                    c.A1 = c.A1 + 29834;
                    c.V1 = rdram.ReadU16(c.S4 + 2);
                    c.A2 = 2147942400;
                    c.A2 = c.A2 + 12064;
                    c.V1 = c.S0 + c.V1;
                    rdram.WriteU16(c.S4 + 2, (ushort)c.V1);
                    c.V1 = rdram.ReadU16(c.A1);
                    c.A0 = rdram.ReadU32(c.A2);
                    c.V1 = c.S0 + c.V1;
                    c.A0 = c.A0 | 72;
                    goto L_00005178;
                }
                c.V0 = c.S2 & 8;
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 << 16;
                }
                else
                {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)3 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        c.S0 = 2;
                    }
                }
                c.V0 = 1;
                c.A1 = 2148073472;
                c.A1 = c.A1 + 29834;
                c.V1 = rdram.ReadU16(c.S4 + 2);
                c.A2 = 2147942400;
                c.A2 = c.A2 + 12064;
                c.V1 = c.V1 - c.S0;
                rdram.WriteU16(c.S4 + 2, (ushort)c.V1);
                c.V1 = rdram.ReadU16(c.A1);
                c.A0 = rdram.ReadU32(c.A2);
                c.V1 = c.V1 - c.S0;
                c.A0 = c.A0 | 68;
            // All push paths end here, writing the adjusted halfword and the flag word. V0 already
            // holds the result.
            L_00005178:
                rdram.WriteU16(c.A1, (ushort)c.V1);
                rdram.WriteU32(c.A2, c.A0);
                goto L_0000519C;
            }
        }
        // An x outside the range and every path that does not push set V0 to 0 here.
        L_000051A8:
        c.V0 = 0;
        L_0000519C:
        c.RA = rdram.ReadU32(c.SP + 84);
        c.S6 = rdram.ReadU32(c.SP + 80);
        c.S5 = rdram.ReadU32(c.SP + 76);
        c.S4 = rdram.ReadU32(c.SP + 72);
        c.S3 = rdram.ReadU32(c.SP + 68);
        c.S2 = rdram.ReadU32(c.SP + 64);
        c.S1 = rdram.ReadU32(c.SP + 60);
        c.S0 = rdram.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }
}
