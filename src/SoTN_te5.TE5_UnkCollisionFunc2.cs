/*
 * Holds helpers that act on a record reached through a pointer word at a fixed global address (the
 * current record below), along with a fixed-stride slot scan and angle math. The angle helpers
 * subtract the 16-bit values at offsets 2 and 6 of records pairwise. The words at offsets 8 and 12
 * are written as per-step deltas. The collision routine adds the word at 8 to the word at 0,
 * probes through a function pointer, and may zero that delta and take the step back. Arguments
 * arrive in A0 to A3 and results leave in V0. Methods that call others save RA and any S registers
 * they use in a stack frame and restore them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Steps the current record, probes up to three points through the function pointer held in a
    /// fixed global word, and returns a code in V0. The first probe gives 0 or 1. Later probes give
    /// 0x61 or 1. The code is 0xFF or 0x80 when the word at 8 is zeroed and the step is taken back.
    /// A0 points to four 16-bit offsets that are read in order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_UnkCollisionFunc2(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 72;

        // S0, S1, S2 and RA are saved because the probe calls may clobber them. Across those calls
        // they hold the offset-list cursor and the probe coordinates.
        _m.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        // A2 points to a result buffer at SP+16 that each probe fills. Its word at SP+16 is tested
        // as flags, and its halfword at SP+40 is read after the first probe.
        c.A2 = c.SP + 16;
        c.V1 = 2147942400;
        c.V1 = _m.ReadU32(c.V1 - 15764);
        c.A3 = 0;
        _m.WriteU32(c.SP + 68, c.RA);
        _m.WriteU32(c.SP + 64, c.S2);
        _m.WriteU32(c.SP + 60, c.S1);
        // Adds the word at 8 to the word at 0 and adds 3 to the halfword at 6, writing both back
        // before any probe. A return of 0 or 1 therefore keeps this move.
        c.V0 = _m.ReadU32(c.V1 + 0);
        c.A0 = _m.ReadU32(c.V1 + 8);
        c.T0 = _m.ReadU16(c.V1 + 6);
        c.V0 += c.A0;
        c.T0 += 3;
        _m.WriteU32(c.V1 + 0, c.V0);
        _m.WriteU16(c.V1 + 6, (ushort)c.T0);
        // This halfword overlaps the word just written at offset 0, so it sees the moved value.
        c.V1 = _m.ReadU16(c.V1 + 2);
        c.V0 = _m.ReadU16(c.S0);
        c.S0 += 2;
        // First probe point: x is that halfword plus list[0], and y is the stepped halfword at 6
        // plus list[1]. Each is cut to a signed 16-bit value, so 0x1FFFE becomes -2. S2 keeps the
        // uncut y.
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = _m.ReadU16(c.S0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 += c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792;
        c.V0 = _m.ReadU32(c.V0 - 14664);
        c.S2 = c.T0;
        c.RA = 0x801C204C;
        Dispatcher.Call(c, m, c.V0);
        // Only bit 0 of the flags word decides this probe. S0 now points at list[2].
        c.V0 = _m.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        c.S0 += 2;
        // No hit returns 0, with the step already applied.
        if (c.V0 == 0)
        {
            c.V0 = 0;
            goto L_Return;
        }
        c.V0 = 2147942400;
        c.V0 = _m.ReadU32(c.V0 - 15764);
        // On a hit, the halfword 24 bytes into the buffer is added to offset 6 of the record.
        c.A0 = _m.ReadU16(c.SP + 40);
        c.V1 = _m.ReadU16(c.V0 + 6);
        c.A1 = _m.ReadU32(c.V0 + 8);
        c.V1 += c.A0;
        _m.WriteU16(c.V0 + 6, (ushort)c.V1);
        // A zero word at 8 gives no side to test, so the method returns 1.
        if (c.A1 == 0)
        {
            c.V0 = 1;
            goto L_Return;
        }
        // The sign of the word at 8 picks the side: negative subtracts list[2] from x, and
        // non-negative adds it. For example, x 100 and list[2] 8 gives 92 or 108.
        if ((int)c.A1 < 0)
        {
            c.V0 = _m.ReadU16(c.S0);
            c.S0 += 2;
            c.V0 = c.S1 - c.V0;
        }
        else
        {
            c.V0 = _m.ReadU16(c.S0);
            c.S0 += 2;
            c.V0 = c.V0 + c.S1;
        }
        c.V0 = c.V0 << 16;
        c.S1 = (uint)((int)c.V0 >> 16);
        c.A0 = c.S1;
        c.A2 = c.SP + 16;
        c.V0 = _m.ReadU16(c.S0);
        c.A3 = 0;
        // Second probe y is the first y plus list[3] minus 7. S0 keeps y plus list[3] for a third
        // probe 8 past it. S2 now holds the address of the function-pointer word, so that word is
        // reread for each call.
        c.S0 = c.S2 + c.V0;
        c.A1 = c.S0 - 7;
        c.S2 = 2147745792;
        c.S2 = c.S2 - 14664;
        c.A1 = c.A1 << 16;
        c.V0 = _m.ReadU32(c.S2);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C20E8;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = _m.ReadU32(c.SP + 16);
        c.V0 = c.V1 & 1;
        // Flags are masked to bits 15 and 1. A hit returns 0x61 unless only bit 1 of the two is
        // set: 0x0003 gives 2 and takes the 0xFF path, while 0x8003 gives 0x8002 and returns 0x61.
        c.V1 = c.V1 & 0x8002;
        if (c.V0 != 0)
        {
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x61;
                goto L_Return;
            }
            // The pointer is reloaded because V1 was reused for flags. A0 and A1 carry the words
            // at 0 and 8 to the shared exit.
            c.V1 = 2147942400;
            c.V1 = _m.ReadU32(c.V1 - 15764);
            c.A0 = _m.ReadU32(c.V1 + 0);
            c.A1 = _m.ReadU32(c.V1 + 8);
            c.V0 = 0xFF;
            goto L_StopX;
        }
        // The second probe missed, so the third probe uses the same x and a y 8 past the stored
        // base.
        c.A0 = c.S1;
        c.A1 = c.S0 + 8;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = c.SP + 16;
        c.V0 = _m.ReadU32(c.S2);
        c.A3 = 0;
        c.RA = 0x801C2148;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = _m.ReadU32(c.SP + 16);
        c.V0 = c.V1 & 1;
        c.V1 = c.V1 & 0x8000;
        // A hit returns 1 if bit 15 is clear and 0x61 if it is set. A miss falls through and
        // returns 0x80.
        if (c.V0 != 0)
        {
            if (c.V1 == 0)
                c.V0 = 1;
            else
                c.V0 = 0x61;
            goto L_Return;
        }
        c.V1 = 2147942400;
        c.V1 = _m.ReadU32(c.V1 - 15764);
        c.A0 = _m.ReadU32(c.V1 + 0);
        c.A1 = _m.ReadU32(c.V1 + 8);
        c.V0 = 0x80;
    // Shared exit for 0xFF and 0x80: zeroes the word at 8 and subtracts its value as read here
    // from the word at 0. For example, 0x48000 stepped by 0x8000 to 0x50000 goes back to 0x48000.
    L_StopX:
        _m.WriteU32(c.V1 + 8, 0);
        c.A0 = c.A0 - c.A1;
        _m.WriteU32(c.V1 + 0, c.A0);
    L_Return:
        c.RA = _m.ReadU32(c.SP + 68);
        c.S2 = _m.ReadU32(c.SP + 64);
        c.S1 = _m.ReadU32(c.SP + 60);
        c.S0 = _m.ReadU32(c.SP + 56);
        c.SP += 72;
        return;
    }

    /// <summary>
    /// Scans from A0 up to, but not including, A1 in 188-byte steps, using an unsigned comparison,
    /// for the first slot whose halfword at 38 is zero. That slot goes in A0 to the routine at
    /// 0x801C16F0, and its address is returned in V0. The result is 0 when A0 is not below A1 or no
    /// slot qualifies. For example, A1 = A0 + 3*188 checks three slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_AllocEntity(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 24;

        _m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = (uint)((c.S0 < c.A1) ? 1 : 0);
        _m.WriteU32(c.SP + 20, c.RA);
        if (c.V0 != 0)
        {
            do
            {
                // Polls interrupts once per slot checked.
                Interrupts.Poll(c, m);
                c.V0 = _m.ReadU16(c.S0 + 38);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C21E4;
                    Dispatcher.Call(c, m, 0x801C16F0);
                    c.V0 = c.S0;
                    goto L_Return;
                }
                c.S0 += 188;
                c.V0 = (uint)((c.S0 < c.A1) ? 1 : 0);
            } while (c.V0 != 0);
        }
        c.V0 = 0;
    L_Return:
        c.RA = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Reads a signed 16-bit entry from a table at a fixed address, indexed by the low byte of A0
    /// (0 to 255). It returns that entry times A1 taken as signed 16 bits, with the low 32 bits in
    /// V0 and the upper bits in HI. For example, A0 0x140 uses index 0x40, byte offset 0x80. A0 is
    /// left doubled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] // 0x801C2214
    public static void func_801C2214(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.A0 = c.A0 & 0xFF;
        c.A0 = c.A0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)_m.ReadU16(c.At + 3940);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        var temp_0 = (long)((int)c.V0) * (long)((int)c.A1);
        c.LO = (uint)(temp_0 >> 0);
        c.HI = (uint)(temp_0 >> 32);
        c.V0 = c.LO;
        return;
    }

    /// <summary>
    /// Performs the same table lookup as func_801C2214 without the multiply, returning the entry
    /// sign-extended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] // 0x801C2240
    public static void func_801C2240(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.A0 = c.A0 & 0xFF;
        c.A0 = c.A0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)_m.ReadU16(c.At + 3940);
        return;
    }

    /// <summary>
    /// Writes table[a] * s to the word at 8 of the current record and table[(a - 64) &amp; 0xFF] *
    /// s to the word at 12. Here a is the low byte of A0 and s is A1 as signed 16 bits. For
    /// example, a 0x10 reads indices 0x10 and 0xD0. S0 and S1 carry a and s across both calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 32;

        _m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255;
        _m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        _m.WriteU32(c.SP + 24, c.RA);
        c.A1 = c.S1;
        c.RA = 0x801C2284;
        func_801C2214(c, m);
        c.S0 = c.S0 - 64;
        c.A0 = c.S0 & 0xFF;
        c.V1 = 2147942400;
        c.V1 = _m.ReadU32(c.V1 - 15764);
        c.A1 = c.S1;
        _m.WriteU32(c.V1 + 8, c.V0);
        c.RA = 0x801C22A0;
        func_801C2214(c, m);
        c.V1 = 2147942400;
        c.V1 = _m.ReadU32(c.V1 - 15764);
        _m.WriteU32(c.V1 + 12, c.V0);
        c.RA = _m.ReadU32(c.SP + 24);
        c.S1 = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Passes A1 and A0, each cut to signed 16 bits, to ratan2 in swapped order. It then turns the
    /// result into a byte: arithmetic shift right by 4, add 64, keep the low 8 bits. For example,
    /// 1024 gives 128 and -1024 gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_Ratan2Shifted(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 24;

        _m.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801C22E4;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64;
        c.V0 = c.V0 & 255;
        c.RA = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Takes the 16-bit differences of the halfwords at 2 and 6 (A1's record minus A0's),
    /// sign-extended so 10 - 20 gives -10. It returns Ratan2Shifted of them, a value from 0 to 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 24;

        _m.WriteU32(c.SP + 16, c.RA);
        c.V0 = _m.ReadU16(c.A1 + 2);
        c.A2 = _m.ReadU16(c.A0 + 2);
        c.A1 = _m.ReadU16(c.A1 + 6);
        c.V1 = _m.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C2334;
        TE5_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255;
        c.RA = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Works like the previous helper, but measures from the current record to the point (A0, A1):
    /// the record's halfwords at 2 and 6 are subtracted from A0 and A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = _m.ReadU32(c.V0 - 15764);
        c.SP -= 24;
        _m.WriteU32(c.SP + 16, c.RA);
        c.V1 = _m.ReadU16(c.V0 + 2);
        c.V0 = _m.ReadU16(c.V0 + 6);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C237C;
        TE5_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255;
        c.RA = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Moves the byte A1 toward target A2 by A0, returning the result masked to 8 bits. If the low
    /// byte of A0 is not below the distance, it returns A2's low byte. The low byte of A2 - A1,
    /// read as signed, gives direction and distance. For example, A1 250, A2 10, A0 4: -240 has low
    /// byte 16, so the result is 254.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_AdjustValueWithinThreshold(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        c.A1 = c.A2;
        // When bit 7 of the difference is set, its negation is taken. The & 255 below keeps only
        // the low byte, so 0x80 stays 128.
        if ((int)c.V0 < 0)
            c.V0 = 0 - c.A2;
        else
            c.V0 = c.A1;
        c.V1 = c.V0 & 255;
        c.V0 = c.A0 & 255;
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
                c.V0 = c.A3 + c.A0;
            else
                c.V0 = c.A3 - c.A0;
            c.V0 = c.V0 & 255;
            return;
        }
        c.V0 = c.T0 & 255;
        return;
    }

    /// <summary>
    /// Sets the words at 8 and 12 of the current record to rcos(A0) * A1 / 16 and rsin(A0) * A1 /
    /// 16. A0 is kept to 16 bits and A1 is taken as signed 16 bits. S0 and S1 hold both across the
    /// calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_UnkEntityFunc0(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 32;

        _m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        _m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0 & 65535;
        _m.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801C2408;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        var temp_0 = (long)((int)c.V0) * (long)((int)c.S0);
        c.LO = (uint)(temp_0 >> 0);
        c.HI = (uint)(temp_0 >> 32);
        c.V1 = 2147942400;
        c.V1 = _m.ReadU32(c.V1 - 15764);
        c.V0 = c.LO;
        c.A0 = c.S1;
        // Adding 15 before the arithmetic shift makes the divide by 16 round toward zero for
        // negatives: -17 gives -1, where a plain shift would give -2.
        if ((int)c.V0 < 0)
            c.V0 = c.V0 + 15;
        c.V0 = (uint)((int)c.V0 >> 4);
        _m.WriteU32(c.V1 + 8, c.V0);
        c.RA = 0x801C2438;
        SoTN_main.rsin(c, m);
        var temp_1 = (long)((int)c.V0) * (long)((int)c.S0);
        c.LO = (uint)(temp_1 >> 0);
        c.HI = (uint)(temp_1 >> 32);
        c.V1 = 2147942400;
        c.V1 = _m.ReadU32(c.V1 - 15764);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
            c.V0 = c.V0 + 15;
        c.V0 = (uint)((int)c.V0 >> 4);
        _m.WriteU32(c.V1 + 12, c.V0);
        c.RA = _m.ReadU32(c.SP + 24);
        c.S1 = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Uses the same swap and 16-bit sign extension as Ratan2Shifted, but returns ratan2's result
    /// masked to 16 bits with no rescaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_Ratan2(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 24;

        _m.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801C2490;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFF;
        c.RA = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Reads signed halfwords at 2 and 6 of both records and calls ratan2 with dy then dx (A1's
    /// record minus A0's). The differences are not cut to 16 bits before the call. The result is
    /// masked to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_GetAngleBetweenEntities(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 24;

        _m.WriteU32(c.SP + 16, c.RA);
        c.A2 = (uint)(short)_m.ReadU16(c.A1 + 2);
        c.V1 = (uint)(short)_m.ReadU16(c.A1 + 6);
        c.V0 = (uint)(short)_m.ReadU16(c.A0 + 6);
        c.A1 = (uint)(short)_m.ReadU16(c.A0 + 2);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801C24C8;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFF;
        c.RA = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Calls ratan2 on the point (A0, A1) minus the current record's halfwords at 2 and 6, passed
    /// as y then x and each cut to signed 16 bits. It returns the low 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_GetAnglePointToEntity(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = _m.ReadU32(c.V0 - 15764);
        c.SP -= 24;
        _m.WriteU32(c.SP + 16, c.RA);
        c.V1 = _m.ReadU16(c.V0 + 2);
        c.A2 = _m.ReadU16(c.V0 + 6);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801C2510;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFF;
        c.RA = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Moves A1 toward A2 by A0. The distance is A2 - A1 when bit 11 of it is clear, and (2048 -
    /// diff) &amp; 2047 when it is set. If A0 (16-bit) is below the distance, A0 is added or
    /// subtracted according to bit 11, keeping 16 bits. Otherwise A2's low 16 bits are returned.
    /// For example, A1 100, A2 4000, A0 50: diff 3900 gives distance 196 and the result is 50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_GetNormalizedAngle(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048;
        c.A1 = c.A2;
        if (c.V0 != 0)
        {
            c.V0 = 2048;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047;
        }
        else
        {
            c.V0 = c.A1;
        }
        c.V1 = c.V0 & 0xFFFF;
        c.V0 = c.A0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A1 & 2048;
            if (c.V0 == 0)
                c.V0 = c.A3 + c.A0;
            else
                c.V0 = c.A3 - c.A0;
            c.V0 = c.V0 & 0xFFFF;
            return;
        }
        c.V0 = c.T0 & 0xFFFF;
        return;
    }

    /// <summary>
    /// Sets the halfword at 44 of the current record to A0's low byte and zeroes the halfwords at
    /// 46, 80 and 82. InitializeEntity instead increments 44 and zeroes 46.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] // 0x801C2584
    public static void func_801C2584(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = _m.ReadU32(c.V0 - 15764);
        c.A0 = c.A0 & 255;
        _m.WriteU16(c.V0 + 44, (ushort)c.A0);
        _m.WriteU16(c.V0 + 46, (ushort)0);
        _m.WriteU16(c.V0 + 80, (ushort)0);
        _m.WriteU16(c.V0 + 82, (ushort)0);
        return;
    }

    /// <summary>
    /// Sets the halfword at 46 to A0's low byte and zeroes 80 and 82, leaving 44 as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] // 0x801C25A4
    public static void func_801C25A4(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = _m.ReadU32(c.V0 - 15764);
        c.A0 = c.A0 & 255;
        _m.WriteU16(c.V0 + 46, (ushort)c.A0);
        _m.WriteU16(c.V0 + 80, (ushort)0);
        _m.WriteU16(c.V0 + 82, (ushort)0);
        return;
    }

    /// <summary>
    /// If A1's low 16 bits are non-zero, first calls the function pointer in a fixed global word
    /// with them in A0. Then, if A0's low 16 bits are 255, the current record goes to the routine
    /// at 0x801C16F0. Otherwise the record is reset and that value is stored at 48. S0 keeps A0
    /// across the first call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_EntityExplosionSpawn(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.SP -= 24;

        _m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 0xFFFF;
        _m.WriteU32(c.SP + 20, c.RA);
        if (c.A0 != 0)
        {
            c.V0 = 2147745792;
            c.V0 = _m.ReadU32(c.V0 - 14632);
            c.RA = 0x801C25EC;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V1 = c.S0 & 0xFFFF;
        c.V0 = 255;
        if (c.V1 == c.V0)
        {
            c.V0 = 2;
            c.A0 = 2147942400;
            c.A0 = _m.ReadU32(c.A0 - 15764);
            c.RA = 0x801C260C;
            Dispatcher.Call(c, m, 0x801C16F0);
        }
        else
        {
            c.V0 = 2;
            c.V1 = 2147942400;
            c.V1 = _m.ReadU32(c.V1 - 15764);
            _m.WriteU8(c.V1 + 25, (byte)0);
            c.A0 = 2147942400;
            c.A0 = _m.ReadU32(c.A0 - 15764);
            // A non-zero halfword at 38 is what AllocEntity treats as a slot in use.
            _m.WriteU16(c.V1 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 = c.V0 + 15308;
            _m.WriteU32(c.V1 + 40, c.V0);
            _m.WriteU16(c.V1 + 48, (ushort)c.S0);
            _m.WriteU16(c.V1 + 86, (ushort)0);
            _m.WriteU16(c.A0 + 44, (ushort)0);
            _m.WriteU16(c.A0 + 46, (ushort)0);
        }
        c.RA = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Copies five halfwords from A0's list into the current record at offsets 84, 86, 90, 22 and
    /// 58. The fifth also indexes 40-byte entries whose base comes from a fixed global word. Fields
    /// 4, 6, 8, 12, 34, 35 and 36 of that entry fill offsets 62, 64, 66, 60, 70, 71 and 52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_InitializeEntity(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.A1 = 2147942400;
        c.A1 = _m.ReadU32(c.A1 - 15764);
        c.V0 = _m.ReadU16(c.A0 + 0);
        c.A0 = c.A0 + 2;
        _m.WriteU16(c.A1 + 84, (ushort)c.V0);
        c.V0 = _m.ReadU16(c.A0 + 0);
        c.A0 = c.A0 + 2;
        _m.WriteU16(c.A1 + 86, (ushort)c.V0);
        c.V0 = _m.ReadU16(c.A0 + 0);
        c.A0 = c.A0 + 2;
        _m.WriteU16(c.A1 + 90, (ushort)c.V0);
        c.V0 = _m.ReadU16(c.A0 + 0);
        _m.WriteU16(c.A1 + 22, (ushort)c.V0);
        c.V1 = _m.ReadU16(c.A0 + 2);
        // Computes the index times 40 as (i * 4 + i) * 8; for example, index 3 gives 15 and then
        // 120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        _m.WriteU16(c.A1 + 58, (ushort)c.V1);
        c.V1 = 2147745792;
        c.V1 = _m.ReadU32(c.V1 - 14588);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = _m.ReadU16(c.V0 + 4);
        _m.WriteU16(c.A1 + 62, (ushort)c.V1);
        c.V1 = _m.ReadU16(c.V0 + 6);
        _m.WriteU16(c.A1 + 64, (ushort)c.V1);
        c.V1 = _m.ReadU16(c.V0 + 8);
        _m.WriteU16(c.A1 + 66, (ushort)c.V1);
        c.V1 = _m.ReadU16(c.V0 + 12);
        _m.WriteU16(c.A1 + 60, (ushort)c.V1);
        c.V1 = _m.ReadU8(c.V0 + 34);
        _m.WriteU8(c.A1 + 70, (byte)c.V1);
        c.A0 = 2147942400;
        c.A0 = _m.ReadU32(c.A0 - 15764);
        c.V1 = _m.ReadU8(c.V0 + 35);
        _m.WriteU8(c.A0 + 71, (byte)c.V1);
        c.A0 = 2147942400;
        c.A0 = _m.ReadU32(c.A0 - 15764);
        c.V0 = _m.ReadU32(c.V0 + 36);
        _m.WriteU32(c.A0 + 52, c.V0);
        // Both halfwords are read before the zeroing writes below, and 44 is incremented on both
        // paths.
        c.V0 = _m.ReadU16(c.A0 + 44);
        c.V1 = _m.ReadU16(c.A0 + 36);
        _m.WriteU16(c.A0 + 16, (ushort)0);
        _m.WriteU16(c.A0 + 18, (ushort)0);
        _m.WriteU16(c.A0 + 46, (ushort)0);
        c.V0 = c.V0 + 1;
        // A zero halfword at 36 is filled with a halfword at a fixed global address minus 12. A
        // non-zero value is kept.
        if (c.V1 != 0)
        {
            _m.WriteU16(c.A0 + 44, (ushort)c.V0);
            return;
        }
        _m.WriteU16(c.A0 + 44, (ushort)c.V0);
        c.V0 = 2148073472;
        c.V0 = _m.ReadU16(c.V0 + 28344);
        c.V0 = c.V0 - 12;
        _m.WriteU16(c.A0 + 36, (ushort)c.V0);
        return;
    }

    /// <summary>
    /// Sets the halfword at 44 of the record at A0 to 1 only when it is zero; any other value is
    /// left unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] // 0x801C275C
    public static void func_801C275C(CpuContext c, IMemory m)
    {
        PSMemory _m = (PSMemory)m;
        c.V0 = _m.ReadU16(c.A0 + 44);
        if (c.V0 == 0)
        {
            c.V0 = _m.ReadU16(c.A0 + 44);
            c.V0 = c.V0 + 1;
            _m.WriteU16(c.A0 + 44, (ushort)c.V0);
        }
        return;
    }
}
