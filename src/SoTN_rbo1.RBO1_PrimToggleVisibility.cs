/*
 * Edits chained records in memory, where each record's first word links to the next and a null
 * link ends the chain. One routine flips the flag byte at offset 43 and alternates it, with bit 3
 * of the halfword at offset 50, down the chain; two set fixed starting values, one after clearing
 * fields through the reset routine. Another dims byte triples. Arguments and results pass in the
 * context registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo1
{
    /// <summary>
    /// Takes a record in A0 and a count in A1; V0 returns the record A1 links on, or 0 if the chain
    /// ends first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Function: RBO1_PrimToggleVisibility

    public static void RBO1_PrimToggleVisibility(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = memory.ReadU8(c.A0 + 43);

        // The flag is inverted: zero becomes 1, anything else 0.
        if (c.V0 == 0)
        {
            c.SP = c.SP - 8;
            c.V0 = 1;
            memory.WriteU8(c.A0 + 43, (byte)c.V0);
        }
        else
        {
            c.SP = c.SP - 8;
            memory.WriteU8(c.A0 + 43, 0);
        }

        // A count of zero or less only flips the flag and returns the first record.
        if ((int)c.A1 <= 0)
        {
            c.V1 = 0;
        }
        else
        {
            c.V1 = 0x0;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.A0 + 43);

                // A zero flag sets bit 3 and makes A2 1; a nonzero flag clears it and makes A2 0,
                // and A2 becomes the next record's flag. Example, count 3, first flag flipped to
                // 1: record 0 clears bit 3, record 1 gets flag 0 and sets it, record 2 gets 1 and
                // clears it, record 3 gets 0 and is returned unprocessed.
                if (c.V0 == 0)
                {
                    c.A2 = 0;
                    c.V0 = memory.ReadU16(c.A0 + 50);
                    c.A2 = 1;
                    c.V0 = c.V0 | 8;
                }
                else
                {
                    c.A2 = 0;
                    c.V0 = memory.ReadU16(c.A0 + 50);
                    c.V0 = c.V0 & 0xFFF7;
                }

                memory.WriteU16(c.A0 + 50, (ushort)c.V0);
                c.A0 = memory.ReadU32(c.A0);

                // A null link ends early with V0 0 and no flag written.
                if (c.A0 == 0)
                {
                    c.V1 = c.V1 + 1;
                    Interrupts.Poll(c, m);
                    c.V0 = 0;
                    c.SP = c.SP + 8;
                    return;
                }

                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;

                if (c.V0 == 0)
                {
                    break;
                }

                memory.WriteU8(c.A0 + 43, (byte)c.A2);
            }

            memory.WriteU8(c.A0 + 43, (byte)c.A2);
        }

        c.V0 = c.A0;
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Clears bytes 19, 31 and 43 of the record in A0, then zeroes halfword and byte fields of the
    /// record it links to, rereading the link before each write.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Function: RBO1_PrimResetNext

    public static void RBO1_PrimResetNext(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU8(c.A0 + 19, 0);
        memory.WriteU8(c.A0 + 31, 0);

        memory.WriteU8(c.A0 + 43, 0);

        memory.WriteU16(c.V0 + 20, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 22, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 10, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 8, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 14, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 12, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 18, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 16, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 24, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 26, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 28, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 30, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU8(c.V0 + 36, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU8(c.V0 + 37, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU8(c.V0 + 40, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU8(c.V0 + 42, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 32, 0);
        c.V0 = memory.ReadU32(c.A0);

        memory.WriteU16(c.V0 + 34, 0);
    }

    /// <summary>
    /// After the reset, sets this record's flag to 8 and the linked record's flag to 1, byte 7 to 2
    /// and halfword 50 to 10, which has bit 3 set. S0 keeps the record across the call, so S0 and
    /// RA are saved in the frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Function: RBO1_UnkPolyFunc2

    public static void RBO1_UnkPolyFunc2(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        memory.WriteU32(c.SP + 20, c.RA);

        c.S0 = c.A0;
        c.RA = 0x801A0920;
        RBO1_PrimResetNext(c, m);

        c.V1 = memory.ReadU32(c.S0);

        c.V0 = 8;
        memory.WriteU8(c.S0 + 43, (byte)c.V0);

        c.V0 = 1;
        memory.WriteU8(c.V1 + 43, (byte)c.V0);
        c.V1 = memory.ReadU32(c.S0);

        c.V0 = 2;
        memory.WriteU8(c.V1 + 7, (byte)c.V0);
        c.V1 = memory.ReadU32(c.S0);

        c.V0 = 10;
        memory.WriteU16(c.V1 + 50, (ushort)c.V0);

        c.RA = memory.ReadU32(c.SP + 20);

        c.S0 = memory.ReadU32(c.SP + 16);

        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Without a reset, clears both flags, sets both halfwords at 50 to 8, only bit 3, and the
    /// linked byte 7 to 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Function: func_801A0960_rbo1

    public static void func_801A0960_rbo1(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = memory.ReadU32(c.A0);
        c.A1 = 8;

        memory.WriteU8(c.A0 + 43, 0);

        memory.WriteU16(c.A0 + 50, (ushort)c.A1);

        memory.WriteU8(c.V0 + 43, 0);
        c.V1 = memory.ReadU32(c.A0);

        c.V0 = 4;
        memory.WriteU8(c.V1 + 7, (byte)c.V0);

        c.V0 = memory.ReadU32(c.A0);
        memory.WriteU16(c.V0 + 50, (ushort)c.A1);
    }

    /// <summary>
    /// Lowers bytes 4-6, 16-18, 28-30 and 40-42 of the block in A0 by A1's low byte, clamping at 0.
    /// V0 returns 1 if any result was zero or more.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Function: RBO1_PrimDecreaseBrightness

    public static void RBO1_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A2 = 0;
        c.A0 = c.A0 + 4;
        c.T0 = 0;
        c.A1 = c.A1 & 0xFF;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;

            c.A3 = c.A0 + 3;

            do
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.V1);
                c.V0 = c.V0 - c.A1;

                // With amount 8, a byte of 8 becomes 0 and sets the flag; a byte of 5 gives -3,
                // stored as 0, flag unchanged.
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.A2 | 1;
                }
                else
                {
                    c.V0 = 0;
                }

                memory.WriteU8(c.V1, (byte)c.V0);
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
            }
            while (c.V0 != 0);

            c.T0 = c.T0 + 1;
            c.V0 = ((int)c.T0 < 4) ? 1u : 0u;

            if (c.V0 == 0)
            {
                break;
            }

            c.A0 = c.A0 + 12;
        }

        // A0 ends at block start plus 52.
        c.A0 = c.A0 + 12;
        c.V0 = c.A2;
    }
}
