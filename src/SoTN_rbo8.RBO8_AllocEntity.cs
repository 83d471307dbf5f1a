/*
 * Scans slot arrays, computes angles and scaled offsets, steps values toward targets, fills record
 * fields and probes points, all through an emulated register set (CpuContext) and a PSMemory view:
 * arguments arrive in A0–A3 and results leave in V0. Each function that calls another first lowers
 * SP, stores RA and the S registers it needs in that frame, and reloads them before returning.
 * Many read a record pointer from the word at a fixed address (a base minus 15432) and touch
 * fields at fixed offsets of that record, so they act on whichever record that word names at call
 * time. The four GetAngle functions and both Ratan2 wrappers reach SoTN_main.ratan2, while
 * RBO8_SetEntityVelocityFromAngle and RBO8_UnkEntityFunc0 store two signed products in words +8
 * and +12 of the record.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_rbo8
{
    /// <summary>
    /// Scans 188-byte slots from A0 up to, but not including, A1 (unsigned compare) and takes the
    /// first whose halfword at +38 is zero. That slot goes to DestroyEntity_rbo8 and its address is
    /// returned in V0; if none is found, V0 is 0. Example: A0 = 0x1000 and A1 = 0x1000 + 3*188
    /// check 0x1000, 0x10BC and 0x1178 in that order. If A0 &gt;= A1, no slot is read and 0 comes
    /// back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_AllocEntity(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any other IMemory implementation.
        PSMemory MEM = (PSMemory)m;
        // 24-byte frame: S0 is kept at SP+16 and RA at SP+20, and both are restored on each of the
        // two exit paths.
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.S0));

        c.S0 = (uint)(c.A0);
        c.V0 = (uint)((c.S0 < c.A1) ? (1) : (0));

        if (c.V0 == 0)
        {
            MEM.WriteU32((uint)(c.SP + (uint)(20)), (uint)(c.RA));
        }
        else
        {
            MEM.WriteU32((uint)(c.SP + (uint)(20)), (uint)(c.RA));

            do
            {
                // Interrupts.Poll runs once for every slot examined, before that slot's halfword
                // is read.
                Interrupts.Poll(c, m);

                c.V0 = (uint)(MEM.ReadU16((uint)(c.S0 + (uint)(38))));
                if (c.V0 == 0)
                {
                    // A0 carries the slot into DestroyEntity_rbo8 while S0 keeps the same address
                    // across the call so it can be returned.
                    c.A0 = (uint)(c.S0);
                    c.RA = (uint)(2149177936);

                    DestroyEntity_rbo8(c, m);
                    c.V0 = (uint)(c.S0);

                    c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(20))));
                    c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
                    c.SP = (uint)(c.SP + (uint)(24));
                    return;
                }

                // The loop ends once S0 reaches or passes A1, so a range that is not a multiple of
                // 188 still stops.
                c.S0 = (uint)(c.S0 + (uint)(188));
                c.V0 = (uint)((c.S0 < c.A1) ? (1) : (0));
            }
            while (c.V0 != 0);
        }

        c.V0 = (uint)(0);

        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(20))));
        c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// Reads a signed halfword from a table at 2149056512 + 7136, indexed by the low byte of A0,
    /// and multiplies it by A1 taken as a signed 16-bit value. V0 gets the low 32 bits of the
    /// 64-bit product and HI the upper half. Example: A0 = 0x140 keeps index 0x40, so byte offset
    /// 128 is read; if it holds 2048 and A1 = 0x10008 (sign-extended to 8), V0 = 16384.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DA80(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.A0 = (uint)(c.A0 & (uint)(255));
        c.A0 = (uint)(c.A0 << (int)((uint)(1)));
        c.At = (uint)(2149056512);
        c.At = (uint)(c.At + c.A0);
        c.V0 = (uint)((int)(short)MEM.ReadU16((uint)(c.At + (uint)(7136))));

        // Shifting up by 16 and arithmetically back down keeps only the low 16 bits of A1 and
        // sign-extends them, so 0xFFFF becomes -1.
        c.A1 = (uint)(c.A1 << (int)((uint)(16)));
        c.A1 = (uint)((int)c.A1 >> (int)((uint)(16)));
        {
            long prod = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)prod;
            c.HI = (uint)(prod >> 32);
        };

        c.V0 = (uint)(c.LO);

        return;
    }

    /// <summary>
    /// Same table read as func_8019DA80 but without the multiply: V0 is the sign-extended entry for
    /// index A0 &amp; 255, and A0 is left holding that index times two.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DAAC(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.A0 = (uint)(c.A0 & (uint)(255));
        c.A0 = (uint)(c.A0 << (int)((uint)(1)));
        c.At = (uint)(2149056512);
        c.At = (uint)(c.At + c.A0);
        c.V0 = (uint)((int)(short)MEM.ReadU16((uint)(c.At + (uint)(7136))));

        return;
    }

    /// <summary>
    /// Word +8 of the shared record gets table[A0 &amp; 255] * A1 and word +12 gets table[(A0 - 64)
    /// &amp; 255] * A1, both computed by func_8019DA80 with A1 sign-extended from 16 bits. Example:
    /// A0 = 16 reads index 16 and then index 208, since (16 - 64) &amp; 255 = 208.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)(32));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.S0));

        c.S0 = (uint)(c.A0);
        c.A0 = (uint)(c.S0 & (uint)(255));
        MEM.WriteU32((uint)(c.SP + (uint)(20)), (uint)(c.S1));

        // S1 holds the sign-extended multiplier so that both calls receive the same A1;
        // func_8019DA80 overwrites A0.
        c.S1 = (uint)(c.A1 << (int)((uint)(16)));
        c.S1 = (uint)((int)c.S1 >> (int)((uint)(16)));
        MEM.WriteU32((uint)(c.SP + (uint)(24)), (uint)(c.RA));

        c.A1 = (uint)(c.S1);
        c.RA = (uint)(2149178096);
        func_8019DA80(c, m);
        // S0 still holds the caller's A0, and taking the low byte after subtracting 64 wraps
        // values below zero back into 0..255.
        c.S0 = (uint)(c.S0 - (uint)(64));
        c.A0 = (uint)(c.S0 & (uint)(255));
        c.V1 = (uint)(2147942400);
        // The record pointer is read again after each call, so each product lands in whatever
        // record the fixed word names at that moment.
        c.V1 = (uint)(MEM.ReadU32((uint)(c.V1 - (uint)(15432))));
        c.A1 = (uint)(c.S1);
        MEM.WriteU32((uint)(c.V1 + (uint)(8)), (uint)(c.V0));

        c.RA = (uint)(2149178124);
        func_8019DA80(c, m);
        c.V1 = (uint)(2147942400);
        c.V1 = (uint)(MEM.ReadU32((uint)(c.V1 - (uint)(15432))));
        MEM.WriteU32((uint)(c.V1 + (uint)(12)), (uint)(c.V0));

        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(24))));
        c.S1 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(20))));
        c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(32));
        return;
    }

    /// <summary>
    /// Calls SoTN_main.ratan2 with A0 and A1 swapped, each sign-extended from 16 bits, then turns
    /// its result r into ((r &gt;&gt; 4) + 64) &amp; 255 using an arithmetic shift. Example: r =
    /// 1024 gives 128; r = -1024 gives -64 + 64 = 0; r = 2048 gives 192.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_Ratan2Shifted(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.RA));

        // The caller's A1 becomes ratan2's first argument and A0 its second; V0 serves only as
        // scratch during the swap.
        c.A1 = (uint)(c.A1 << (int)((uint)(16)));
        c.V0 = (uint)(c.A0 << (int)((uint)(16)));
        c.A0 = (uint)((int)c.A1 >> (int)((uint)(16)));
        c.A1 = (uint)((int)c.V0 >> (int)((uint)(16)));
        c.RA = (uint)(2149178192);

        SoTN_main.ratan2(c, m);

        c.V0 = (uint)((int)c.V0 >> (int)((uint)(4)));
        c.V0 = (uint)(c.V0 + (uint)(64));
        c.V0 = (uint)(c.V0 & (uint)(255));
        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// Takes two records in A0 and A1 and forms the differences of their unsigned halfwords at +2
    /// and at +6 (second record minus first), cutting each back to a signed 16-bit value.
    /// RBO8_Ratan2Shifted swaps the pair, so ratan2 sees the +6 difference first, and the result
    /// stays in 0..255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.RA));

        c.V0 = (uint)(MEM.ReadU16((uint)(c.A1 + (uint)(2))));
        c.A2 = (uint)(MEM.ReadU16((uint)(c.A0 + (uint)(2))));
        c.A1 = (uint)(MEM.ReadU16((uint)(c.A1 + (uint)(6))));
        c.V1 = (uint)(MEM.ReadU16((uint)(c.A0 + (uint)(6))));
        c.V0 = (uint)(c.V0 - c.A2);
        c.A1 = (uint)(c.A1 - c.V1);
        // Truncating to 16 bits makes large gaps wrap. Example: +2 values of 32000 in A1 and
        // -32000 (stored 0x8300) in A0 give -1536 here, where RBO8_GetAngleBetweenEntities would
        // use 64000.
        c.V0 = (uint)(c.V0 << (int)((uint)(16)));
        c.A1 = (uint)(c.A1 << (int)((uint)(16)));
        c.A0 = (uint)((int)c.V0 >> (int)((uint)(16)));
        c.A1 = (uint)((int)c.A1 >> (int)((uint)(16)));
        c.RA = (uint)(2149178272);

        RBO8_Ratan2Shifted(c, m);

        c.V0 = (uint)(c.V0 & (uint)(255));
        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// Subtracts the shared record's +2 halfword from A0 and its +6 halfword from A1, cuts both to
    /// signed 16 bits, and passes them to RBO8_Ratan2Shifted, which returns a value in 0..255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.V0 = (uint)(2147942400);
        c.V0 = (uint)(MEM.ReadU32((uint)(c.V0 - (uint)(15432))));
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.RA));

        c.V1 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(2))));
        c.V0 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(6))));
        c.A0 = (uint)(c.A0 - c.V1);
        c.A1 = (uint)(c.A1 - c.V0);
        c.A0 = (uint)(c.A0 << (int)((uint)(16)));
        c.A1 = (uint)(c.A1 << (int)((uint)(16)));
        c.A0 = (uint)((int)c.A0 >> (int)((uint)(16)));
        c.A1 = (uint)((int)c.A1 >> (int)((uint)(16)));
        c.RA = (uint)(2149178344);

        RBO8_Ratan2Shifted(c, m);

        c.V0 = (uint)(c.V0 & (uint)(255));
        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// Moves the byte value A1 toward the byte target A2 by at most the low byte of A0, going the
    /// short way around 0..255. Bit 7 of A2 - A1 picks the direction, and the low byte of the
    /// difference or of its negation gives the distance. When the step is at least that distance,
    /// the target's low byte is returned; otherwise A1 plus or minus A0, masked to a byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_AdjustValueWithinThreshold(CpuContext c, IMemory m)
    {
        c.A3 = (uint)(c.A1);
        c.T0 = (uint)(c.A2);
        c.A2 = (uint)(c.A2 - c.A1);
        // Shifting left by 24 moves bit 7 into the sign bit. Example: current 250 and target 10
        // give -240, whose low byte 0x10 has bit 7 clear, so the distance is 16 and the value
        // steps up; with A0 = 4 the result is 254.
        c.V0 = (uint)(c.A2 << (int)((uint)(24)));
        if ((int)c.V0 >= 0)
        {
            c.A1 = (uint)(c.A2);
            c.V0 = (uint)(c.A1);
        }
        else
        {
            c.A1 = (uint)(c.A2);
            // Example: current 10 and target 250 give 240, which has bit 7 set; 0 - 240 masked to
            // a byte is 16, so with A0 = 4 the result is 6, moving down through 0 toward 250.
            c.V0 = (uint)((uint)(0) - c.A2);
        }

        c.V1 = (uint)(c.V0 & (uint)(255));
        c.V0 = (uint)(c.A0 & (uint)(255));
        // Unsigned byte compare: a step equal to the distance falls through and returns the target
        // exactly, so the value never steps past it.
        c.V0 = (uint)((c.V0 < c.V1) ? (1) : (0));
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.A1 << (int)((uint)(24)));
        }
        else
        {
            c.V0 = (uint)(c.A1 << (int)((uint)(24)));
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)(c.A3 + c.A0);
            }
            else
            {
                c.V0 = (uint)(c.A3 + c.A0);
                c.V0 = (uint)(c.A3 - c.A0);
            }

            c.V0 = (uint)(c.V0 & (uint)(255));
            return;
        }

        c.V0 = (uint)(c.T0 & (uint)(255));
        return;
    }

    /// <summary>
    /// Words +8 and +12 of the shared record become the SoTN_main.rcos and SoTN_main.rsin results
    /// for the angle, each times the speed and divided by 16 rounding toward zero. The angle is the
    /// low 16 bits of A0 and the speed is A1 sign-extended from 16 bits. Both stay in S1 and S0
    /// across the two calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_UnkEntityFunc0(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)(32));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.S0));

        c.S0 = (uint)(c.A1);
        MEM.WriteU32((uint)(c.SP + (uint)(20)), (uint)(c.S1));

        c.S1 = (uint)(c.A0 & (uint)(65535));
        MEM.WriteU32((uint)(c.SP + (uint)(24)), (uint)(c.RA));

        c.A0 = (uint)(c.S1);
        c.RA = (uint)(2149178484);

        SoTN_main.rcos(c, m);

        c.S0 = (uint)(c.S0 << (int)((uint)(16)));
        c.S0 = (uint)((int)c.S0 >> (int)((uint)(16)));
        {
            // Only the low 32 bits of the product, taken from LO, are used below.
            long prod = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)prod;
            c.HI = (uint)(prod >> 32);
        };

        c.V1 = (uint)(2147942400);
        c.V1 = (uint)(MEM.ReadU32((uint)(c.V1 - (uint)(15432))));
        c.V0 = (uint)(c.LO);
        if ((int)c.V0 >= 0)
        {
            // Both branches load A0 with the saved angle, so rsin receives the same angle that
            // rcos did.
            c.A0 = (uint)(c.S1);
        }
        else
        {
            c.A0 = (uint)(c.S1);
            // Adding 15 before the arithmetic shift makes negative products round toward zero: -33
            // becomes -18 >> 4 = -2, where -33 >> 4 alone gives -3. Non-negative products are
            // shifted unchanged.
            c.V0 = (uint)(c.V0 + (uint)(15));
        }

        c.V0 = (uint)((int)c.V0 >> (int)((uint)(4)));
        MEM.WriteU32((uint)(c.V1 + (uint)(8)), (uint)(c.V0));

        c.RA = (uint)(2149178532);
        SoTN_main.rsin(c, m);

        {
            long prod = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)prod;
            c.HI = (uint)(prod >> 32);
        };

        c.V1 = (uint)(2147942400);
        c.V1 = (uint)(MEM.ReadU32((uint)(c.V1 - (uint)(15432))));
        c.V0 = (uint)(c.LO);
        if ((int)c.V0 < 0)
        {
            c.V0 = (uint)(c.V0 + (uint)(15));
        }

        c.V0 = (uint)((int)c.V0 >> (int)((uint)(4)));
        MEM.WriteU32((uint)(c.V1 + (uint)(12)), (uint)(c.V0));

        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(24))));
        c.S1 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(20))));
        c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(32));
        return;
    }

    /// <summary>
    /// Uses the same argument swap and 16-bit sign extension as RBO8_Ratan2Shifted, but the ratan2
    /// result is only masked to its low 16 bits, with no shift or offset; a result of -1 comes back
    /// as 0xFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_Ratan2(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.RA));

        c.A1 = (uint)(c.A1 << (int)((uint)(16)));
        c.V0 = (uint)(c.A0 << (int)((uint)(16)));
        c.A0 = (uint)((int)c.A1 >> (int)((uint)(16)));
        c.A1 = (uint)((int)c.V0 >> (int)((uint)(16)));
        c.RA = (uint)(2149178620);

        SoTN_main.ratan2(c, m);

        c.V0 = (uint)(c.V0 & (uint)(65535));
        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// Reads both records' halfwords at +2 and +6 as signed values and passes the +6 difference in
    /// A0 and the +2 difference in A1 (second record minus first) straight to SoTN_main.ratan2.
    /// These differences stay 32-bit and are not cut to 16 bits. V0 is the result's low 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_GetAngleBetweenEntities(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.RA));

        c.A2 = (uint)((int)(short)MEM.ReadU16((uint)(c.A1 + (uint)(2))));
        c.V1 = (uint)((int)(short)MEM.ReadU16((uint)(c.A1 + (uint)(6))));
        c.V0 = (uint)((int)(short)MEM.ReadU16((uint)(c.A0 + (uint)(6))));
        c.A1 = (uint)((int)(short)MEM.ReadU16((uint)(c.A0 + (uint)(2))));
        c.A0 = (uint)(c.V1 - c.V0);
        c.A1 = (uint)(c.A2 - c.A1);
        c.RA = (uint)(2149178676);

        SoTN_main.ratan2(c, m);

        c.V0 = (uint)(c.V0 & (uint)(65535));
        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// Subtracts the shared record's +2 halfword from A0 and its +6 halfword from A1, cuts both to
    /// signed 16 bits, and calls SoTN_main.ratan2 with the +6 difference first. V0 is the result's
    /// low 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_GetAnglePointToEntity(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.V0 = (uint)(2147942400);
        c.V0 = (uint)(MEM.ReadU32((uint)(c.V0 - (uint)(15432))));
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.RA));

        c.V1 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(2))));
        c.A2 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(6))));
        c.V0 = (uint)(c.A0 - c.V1);
        c.A0 = (uint)(c.A1 - c.A2);
        c.A0 = (uint)(c.A0 << (int)((uint)(16)));
        c.V0 = (uint)(c.V0 << (int)((uint)(16)));
        c.A0 = (uint)((int)c.A0 >> (int)((uint)(16)));
        c.A1 = (uint)((int)c.V0 >> (int)((uint)(16)));
        c.RA = (uint)(2149178748);

        SoTN_main.ratan2(c, m);

        c.V0 = (uint)(c.V0 & (uint)(65535));
        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// 12-bit counterpart of RBO8_AdjustValueWithinThreshold: moves A1 toward A2 by at most A0,
    /// with bit 11 (2048) of A2 - A1 choosing the direction. With bit 11 clear, the distance is the
    /// difference itself; with it set, the distance is (2048 - diff) &amp; 2047. Example: current
    /// 300, target 100, step 16 gives diff -200 with bit 11 set and distance 2248 &amp; 2047 = 200,
    /// so the result is 284; current 100, target 300 gives 116.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_GetNormalizedAngle(CpuContext c, IMemory m)
    {
        c.A3 = (uint)(c.A1);
        c.T0 = (uint)(c.A2);
        c.A2 = (uint)(c.A2 - c.A1);
        c.V0 = (uint)(c.A2 & (uint)(2048));
        if (c.V0 == 0)
        {
            c.A1 = (uint)(c.A2);
            c.V0 = (uint)(c.A1);
        }
        else
        {
            c.A1 = (uint)(c.A2);
            c.V0 = (uint)(2048);
            c.V0 = (uint)(c.V0 - c.A2);
            c.V0 = (uint)(c.V0 & (uint)(2047));
        }

        c.V1 = (uint)(c.V0 & (uint)(65535));
        c.V0 = (uint)(c.A0 & (uint)(65535));
        // Unsigned 16-bit compare of step against distance; when the step is not smaller, the
        // target's low 16 bits are returned.
        c.V0 = (uint)((c.V0 < c.V1) ? (1) : (0));
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.A1 & (uint)(2048));
        }
        else
        {
            c.V0 = (uint)(c.A1 & (uint)(2048));
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.A3 + c.A0);
            }
            else
            {
                c.V0 = (uint)(c.A3 + c.A0);
                c.V0 = (uint)(c.A3 - c.A0);
            }

            c.V0 = (uint)(c.V0 & (uint)(65535));
            return;
        }

        c.V0 = (uint)(c.T0 & (uint)(65535));
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to halfword +44 of the shared record and clears halfwords +46, +80
    /// and +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DDF0(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.V0 = (uint)(2147942400);
        c.V0 = (uint)(MEM.ReadU32((uint)(c.V0 - (uint)(15432))));
        c.A0 = (uint)(c.A0 & (uint)(255));
        MEM.WriteU16((uint)(c.V0 + (uint)(44)), (ushort)(c.A0));

        MEM.WriteU16((uint)(c.V0 + (uint)(46)), (ushort)(0));
        MEM.WriteU16((uint)(c.V0 + (uint)(80)), (ushort)(0));
        MEM.WriteU16((uint)(c.V0 + (uint)(82)), (ushort)(0));
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to halfword +46 of the shared record and clears +80 and +82,
    /// leaving +44 untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DE10(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.V0 = (uint)(2147942400);
        c.V0 = (uint)(MEM.ReadU32((uint)(c.V0 - (uint)(15432))));
        c.A0 = (uint)(c.A0 & (uint)(255));
        MEM.WriteU16((uint)(c.V0 + (uint)(46)), (ushort)(c.A0));

        MEM.WriteU16((uint)(c.V0 + (uint)(80)), (ushort)(0));
        MEM.WriteU16((uint)(c.V0 + (uint)(82)), (ushort)(0));
        return;
    }

    /// <summary>
    /// If the low 16 bits of A1 are nonzero, they are first passed in A0 to RBO8_PlaySfxPositional.
    /// If the low 16 bits of the original A0 then equal 255, the shared record goes to
    /// DestroyEntity_rbo8 and the function ends. Any other value sets the record up: byte +25
    /// cleared, halfword +38 set to 2, word +40 set to 2149187584 - 3004, halfword +48 set to that
    /// A0, and +86, +44 and +46 cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityExplosionSpawn(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;
        c.SP = (uint)(c.SP - (uint)(24));

        MEM.WriteU32((uint)(c.SP + (uint)(16)), (uint)(c.S0));

        // S0 keeps A0 across the optional sound call, because A0 is reused as that call's
        // argument.
        c.S0 = (uint)(c.A0);
        c.A0 = (uint)(c.A1 & (uint)(65535));
        if (c.A0 == 0)
        {
            MEM.WriteU32((uint)(c.SP + (uint)(20)), (uint)(c.RA));
        }
        else
        {
            MEM.WriteU32((uint)(c.SP + (uint)(20)), (uint)(c.RA));
            c.RA = (uint)(2149178956);
            RBO8_PlaySfxPositional(c, m);
        }

        c.V1 = (uint)(c.S0 & (uint)(65535));
        c.V0 = (uint)(255);
        if (c.V1 != c.V0)
        {
            c.V0 = (uint)(2);
        }
        else
        {
            c.V0 = (uint)(2);
            c.A0 = (uint)(2147942400);
            c.A0 = (uint)(MEM.ReadU32((uint)(c.A0 - (uint)(15432))));
            c.RA = (uint)(2149178988);

            DestroyEntity_rbo8(c, m);

            c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(20))));
            c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
            c.SP = (uint)(c.SP + (uint)(24));
            return;
        }

        c.V1 = (uint)(2147942400);
        c.V1 = (uint)(MEM.ReadU32((uint)(c.V1 - (uint)(15432))));
        MEM.WriteU8((uint)(c.V1 + (uint)(25)), (byte)(0));

        c.A0 = (uint)(2147942400);
        c.A0 = (uint)(MEM.ReadU32((uint)(c.A0 - (uint)(15432))));
        // A nonzero +38 halfword is what RBO8_AllocEntity's scan treats as taken, should this
        // record lie in a range it scans.
        MEM.WriteU16((uint)(c.V1 + (uint)(38)), (ushort)(c.V0));

        c.V0 = (uint)(2149187584);
        c.V0 = (uint)(c.V0 - (uint)(3004));
        MEM.WriteU32((uint)(c.V1 + (uint)(40)), (uint)(c.V0));

        MEM.WriteU16((uint)(c.V1 + (uint)(48)), (ushort)(c.S0));

        MEM.WriteU16((uint)(c.V1 + (uint)(86)), (ushort)(0));
        MEM.WriteU16((uint)(c.A0 + (uint)(44)), (ushort)(0));
        MEM.WriteU16((uint)(c.A0 + (uint)(46)), (ushort)(0));

        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(20))));
        c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
        c.SP = (uint)(c.SP + (uint)(24));
        return;
    }

    /// <summary>
    /// Copies five halfwords read in sequence from A0 into the shared record at +84, +86, +90, +22
    /// and +58. The fifth is an index into a table of 40-byte entries, whose base is read from the
    /// word at 2147745792 - 14328. Entry fields go to record +62, +64, +66, +60, bytes +70 and +71,
    /// and word +52. Finally +16, +18 and +46 are cleared and +44 is incremented.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_InitializeEntity(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.A1 = (uint)(2147942400);
        c.A1 = (uint)(MEM.ReadU32((uint)(c.A1 - (uint)(15432))));
        c.V0 = (uint)(MEM.ReadU16((uint)(c.A0)));
        c.A0 = (uint)(c.A0 + (uint)(2));
        MEM.WriteU16((uint)(c.A1 + (uint)(84)), (ushort)(c.V0));

        c.V0 = (uint)(MEM.ReadU16((uint)(c.A0)));
        c.A0 = (uint)(c.A0 + (uint)(2));
        MEM.WriteU16((uint)(c.A1 + (uint)(86)), (ushort)(c.V0));

        c.V0 = (uint)(MEM.ReadU16((uint)(c.A0)));
        c.A0 = (uint)(c.A0 + (uint)(2));
        MEM.WriteU16((uint)(c.A1 + (uint)(90)), (ushort)(c.V0));

        c.V0 = (uint)(MEM.ReadU16((uint)(c.A0)));
        MEM.WriteU16((uint)(c.A1 + (uint)(22)), (ushort)(c.V0));

        c.V1 = (uint)(MEM.ReadU16((uint)(c.A0 + (uint)(2))));
        // Multiplying by 5 and then by 8 gives index * 40: index 3 becomes 15, then byte offset
        // 120.
        c.V0 = (uint)(c.V1 << (int)((uint)(2)));
        c.V0 = (uint)(c.V0 + c.V1);
        MEM.WriteU16((uint)(c.A1 + (uint)(58)), (ushort)(c.V1));

        c.V1 = (uint)(2147745792);
        c.V1 = (uint)(MEM.ReadU32((uint)(c.V1 - (uint)(14328))));
        c.V0 = (uint)(c.V0 << (int)((uint)(3)));
        c.V0 = (uint)(c.V0 + c.V1);
        c.V1 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(4))));
        MEM.WriteU16((uint)(c.A1 + (uint)(62)), (ushort)(c.V1));

        c.V1 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(6))));
        MEM.WriteU16((uint)(c.A1 + (uint)(64)), (ushort)(c.V1));

        c.V1 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(8))));
        MEM.WriteU16((uint)(c.A1 + (uint)(66)), (ushort)(c.V1));

        c.V1 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(12))));
        MEM.WriteU16((uint)(c.A1 + (uint)(60)), (ushort)(c.V1));

        c.V1 = (uint)(MEM.ReadU8((uint)(c.V0 + (uint)(34))));
        MEM.WriteU8((uint)(c.A1 + (uint)(70)), (byte)(c.V1));

        c.A0 = (uint)(2147942400);
        c.A0 = (uint)(MEM.ReadU32((uint)(c.A0 - (uint)(15432))));
        c.V1 = (uint)(MEM.ReadU8((uint)(c.V0 + (uint)(35))));
        MEM.WriteU8((uint)(c.A0 + (uint)(71)), (byte)(c.V1));

        c.A0 = (uint)(2147942400);
        c.A0 = (uint)(MEM.ReadU32((uint)(c.A0 - (uint)(15432))));
        c.V0 = (uint)(MEM.ReadU32((uint)(c.V0 + (uint)(36))));
        MEM.WriteU32((uint)(c.A0 + (uint)(52)), (uint)(c.V0));

        // +44 and +36 are read before the clears, so +44 ends one above its earlier value.
        c.V0 = (uint)(MEM.ReadU16((uint)(c.A0 + (uint)(44))));
        c.V1 = (uint)(MEM.ReadU16((uint)(c.A0 + (uint)(36))));

        MEM.WriteU16((uint)(c.A0 + (uint)(16)), (ushort)(0));
        MEM.WriteU16((uint)(c.A0 + (uint)(18)), (ushort)(0));
        MEM.WriteU16((uint)(c.A0 + (uint)(46)), (ushort)(0));
        c.V0 = (uint)(c.V0 + (uint)(1));
        if (c.V1 != 0)
        {
            MEM.WriteU16((uint)(c.A0 + (uint)(44)), (ushort)(c.V0));
            return;
        }

        MEM.WriteU16((uint)(c.A0 + (uint)(44)), (ushort)(c.V0));
        // Only when +36 was zero is it filled with the halfword at a fixed address minus 12; a
        // nonzero +36 is kept.
        c.V0 = (uint)(2148073472);
        c.V0 = (uint)(MEM.ReadU16((uint)(c.V0 + (uint)(29704))));
        c.V0 = (uint)(c.V0 - (uint)(12));
        MEM.WriteU16((uint)(c.A0 + (uint)(36)), (ushort)(c.V0));

        return;
    }

    /// <summary>
    /// Acts on the record passed in A0 rather than the shared pointer: a zero halfword at +44
    /// becomes 1, and any other value is left alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DFBC(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.V0 = (uint)(MEM.ReadU16((uint)(c.A0 + (uint)(44))));
        if (c.V0 == 0)
        {
            c.V0 = (uint)(MEM.ReadU16((uint)(c.A0 + (uint)(44))));
            c.V0 = (uint)(c.V0 + (uint)(1));
            MEM.WriteU16((uint)(c.A0 + (uint)(44)), (ushort)(c.V0));

        }

        return;
    }

    /// <summary>
    /// Walks A1 pairs of signed halfword offsets at A0, adding them cumulatively to the shared
    /// record's +2 and +6 halfwords. For each resulting point it calls the routine whose address is
    /// stored at 2147745792 - 14404, with a buffer at SP+16. It returns 2 as soon as the buffer's
    /// first word has bit 1 set, except that on the first point a word that also has bit 15 set is
    /// passed over; otherwise it ends with 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_UnkCollisionFunc(CpuContext c, IMemory m)
    {
        PSMemory MEM = (PSMemory)m;

        c.V0 = (uint)(c.A1);

        c.A1 = (uint)(2147942400);
        c.A1 = (uint)(MEM.ReadU32((uint)(c.A1 - (uint)(15432))));
        // 88-byte frame: S0–S5 and RA sit at SP+56..SP+80, leaving SP+16..SP+55 as the buffer that
        // the called routine is given.
        c.SP = (uint)(c.SP - (uint)(88));

        MEM.WriteU32((uint)(c.SP + (uint)(80)), (uint)(c.RA));

        MEM.WriteU32((uint)(c.SP + (uint)(76)), (uint)(c.S5));

        MEM.WriteU32((uint)(c.SP + (uint)(72)), (uint)(c.S4));

        MEM.WriteU32((uint)(c.SP + (uint)(68)), (uint)(c.S3));

        MEM.WriteU32((uint)(c.SP + (uint)(64)), (uint)(c.S2));

        MEM.WriteU32((uint)(c.SP + (uint)(60)), (uint)(c.S1));

        MEM.WriteU32((uint)(c.SP + (uint)(56)), (uint)(c.S0));

        // A zero word at +8 skips every probe. Its sign decides whether the first offset of each
        // pair is added or subtracted.
        c.S4 = (uint)(MEM.ReadU32((uint)(c.A1 + (uint)(8))));
        if (c.S4 == 0)
        {
            c.S0 = (uint)(c.A0);
        }
        else
        {
            c.S0 = (uint)(c.A0);
            c.V0 = (uint)(c.V0 << (int)((uint)(16)));
            c.V0 = (uint)((int)c.V0 >> (int)((uint)(16)));
            c.S1 = (uint)(MEM.ReadU16((uint)(c.A1 + (uint)(2))));
            c.S3 = (uint)(MEM.ReadU16((uint)(c.A1 + (uint)(6))));
            // A count of zero or less, taken as a signed 16-bit value, skips the probes and
            // returns 0.
            if ((int)c.V0 <= 0)
            {
                c.S2 = (uint)(0);
            }
            else
            {
                c.S2 = (uint)(0);
                c.S5 = (uint)(c.V0);
                do
                {
                    Interrupts.Poll(c, m);

                    // A negative +8 adds the first offset, while zero or positive subtracts it;
                    // the second offset is always added. Example: +2 = 100, +6 = 50 and pairs (4,
                    // 0), (4, 2) probe (96, 50) then (92, 52) for a positive +8, and (104, 50)
                    // then (108, 52) for a negative one.
                    if ((int)c.S4 < 0)
                    {
                        c.V0 = (uint)(MEM.ReadU16((uint)(c.S0)));
                        c.S0 = (uint)(c.S0 + (uint)(2));
                        c.V0 = (uint)(c.S1 + c.V0);
                    }
                    else
                    {
                        c.V0 = (uint)(MEM.ReadU16((uint)(c.S0)));
                        c.S0 = (uint)(c.S0 + (uint)(2));
                        c.V0 = (uint)(c.S1 - c.V0);
                    }

                    c.S1 = (uint)(c.V0);
                    c.A0 = (uint)(c.S1 << (int)((uint)(16)));
                    c.A0 = (uint)((int)c.A0 >> (int)((uint)(16)));
                    c.A2 = (uint)(c.SP + (uint)(16));
                    c.A3 = (uint)(0);
                    // The second halfword is read without advancing S0; the step past it happens
                    // after the call, on both branches.
                    c.A1 = (uint)(MEM.ReadU16((uint)(c.S0)));
                    c.V0 = (uint)(2147745792);
                    c.V0 = (uint)(MEM.ReadU32((uint)(c.V0 - (uint)(14404))));
                    c.A1 = (uint)(c.S3 + c.A1);
                    c.S3 = (uint)(c.A1);
                    c.A1 = (uint)(c.A1 << (int)((uint)(16)));
                    c.A1 = (uint)((int)c.A1 >> (int)((uint)(16)));
                    c.RA = (uint)(2149179540);

                    // The target address is the word just loaded into V0; A0 and A1 carry the
                    // point as signed 16-bit values, A2 the buffer and A3 zero.
                    Dispatcher.Call(c, m, c.V0);

                    c.V1 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(16))));
                    c.V0 = (uint)(c.V1 & (uint)(2));
                    if (c.V0 == 0)
                    {
                        c.S0 = (uint)(c.S0 + (uint)(2));
                    }
                    else
                    {
                        c.S0 = (uint)(c.S0 + (uint)(2));
                        c.V0 = (uint)(c.V1 & (uint)(32768));
                        // S2 counts points from 0, so a set bit 15 is tolerated only for the first
                        // point; from the second point on, bit 1 alone returns 2.
                        if (c.V0 == 0 || (uint)(c.S2 << (int)((uint)(16))) != 0)
                        {
                            c.V0 = (uint)(2);

                            c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(80))));
                            c.S5 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(76))));
                            c.S4 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(72))));
                            c.S3 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(68))));
                            c.S2 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(64))));
                            c.S1 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(60))));
                            c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(56))));
                            c.SP = (uint)(c.SP + (uint)(88));
                            return;
                        }
                    }

                    c.V0 = (uint)(c.S2 + (uint)(1));

                    c.S2 = (uint)(c.V0);
                    c.V0 = (uint)(c.V0 << (int)((uint)(16)));
                    c.V0 = (uint)((int)c.V0 >> (int)((uint)(16)));
                    c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? (1) : (0));
                }
                while (c.V0 != 0);
            }

            c.V0 = (uint)(0);
        }

        c.RA = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(80))));

        c.S5 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(76))));

        c.S4 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(72))));

        c.S3 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(68))));

        c.S2 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(64))));

        c.S1 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(60))));

        c.S0 = (uint)(MEM.ReadU32((uint)(c.SP + (uint)(56))));
        c.SP = (uint)(c.SP + (uint)(88));
        return;
    }
}
