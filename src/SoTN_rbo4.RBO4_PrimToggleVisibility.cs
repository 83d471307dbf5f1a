/*
 * Routines that work on linked records, where the first word of each record points to the next
 * record and zero ends the chain. Each record has a flag byte at offset 43 and a halfword at
 * offset 50, and bit value 8 of that halfword is set exactly when the flag is zero. The toggle
 * routine flips the first record's flag, then walks the chain and alternates the flags down it
 * while updating the bit to match. Two setup routines write fixed flag, byte-7 and offset-50
 * values into a record and its successor; one of them first zeroes the successor's fields through
 * the reset routine. The last routine lowers twelve bytes, in four groups of three, by a given
 * amount and clamps each at zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_PrimToggleVisibility(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)(object)m;
        c.V0 = psMemory.ReadU8(c.A0 + 43u);
        c.SP -= 8u;
        // The flag is flipped to 1 if it is zero, and any nonzero value becomes 0.
        if (c.V0 == 0)
        {
            c.V0 = 1u;
            psMemory.WriteU8(c.A0 + 43u, (byte)c.V0);
        }
        else
        {
            psMemory.WriteU8(c.A0 + 43u, (byte)0);
        }
        c.V1 = 0u;
        // A1 is a signed count. If it is zero or negative, the walk is skipped and V0 returns the
        // original A0.
        if ((int)c.A1 > 0)
        {
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = psMemory.ReadU8(c.A0 + 43u);
                // A2 becomes the flag for the next record: 1 after a record whose flag is zero, 0
                // otherwise. So if the toggle sets the first flag to 1, the flags run 1,0,1,0 down
                // the chain.
                c.A2 = 0u;
                if (c.V0 == 0)
                {
                    c.V0 = psMemory.ReadU16(c.A0 + 50u);
                    c.A2 = 1u;
                    c.V0 |= 8u;
                }
                else
                {
                    c.V0 = psMemory.ReadU16(c.A0 + 50u);
                    // 65527 is 0xFFF7, which clears only bit value 8 of the halfword.
                    c.V0 &= 65527u;
                }
                psMemory.WriteU16(c.A0 + 50u, (ushort)c.V0);
                c.A0 = psMemory.ReadU32(c.A0);
                c.V1++;
                // If the chain ends before the count is used up, V0 returns 0 instead of a record
                // pointer.
                if (c.A0 == 0)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = 0u;
                    c.SP += 8u;
                    return;
                }
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                psMemory.WriteU8(c.A0 + 43u, (byte)c.A2);
            }
            // After A1 records, the record after the last one processed still gets its flag, and
            // V0 returns that record.
            psMemory.WriteU8(c.A0 + 43u, (byte)c.A2);
        }
        c.V0 = c.A0;
        c.SP += 8u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_PrimResetNext(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)(object)m;
        // V0 holds the successor pointer. It is reloaded from word 0 before each store and is left
        // in V0 as the result.
        c.V0 = psMemory.ReadU32(c.A0);
        // Only the bytes at 19, 31 and 43 of the record itself are cleared; every other store here
        // goes to the successor.
        psMemory.WriteU8(c.A0 + 19u, (byte)0);
        psMemory.WriteU8(c.A0 + 31u, (byte)0);
        psMemory.WriteU8(c.A0 + 43u, (byte)0);
        psMemory.WriteU16(c.V0 + 20u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 22u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 10u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 8u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 14u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 12u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 18u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 16u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 24u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 26u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 28u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 30u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU8(c.V0 + 36u, (byte)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU8(c.V0 + 37u, (byte)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU8(c.V0 + 40u, (byte)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU8(c.V0 + 42u, (byte)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 32u, (ushort)0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 34u, (ushort)0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UnkPolyFunc2(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)(object)m;
        c.SP -= 24u;
        psMemory.WriteU32((c.SP + 16u), c.S0);
        psMemory.WriteU32((c.SP + 20u), c.RA);
        // S0 keeps the record across the reset call, which is why S0 and RA are saved in the
        // 24-byte frame.
        c.S0 = c.A0;
        c.RA = 2149205480u;
        RBO4_PrimResetNext(c, m);
        c.V1 = psMemory.ReadU32(c.S0);
        // The reset has just cleared the record's flag; it is now set to 8, and the successor's
        // flag is set to 1.
        c.V0 = 8u;
        psMemory.WriteU8(c.S0 + 43u, (byte)c.V0);
        c.V0 = 1u;
        psMemory.WriteU8(c.V1 + 43u, (byte)c.V0);
        c.V1 = psMemory.ReadU32(c.S0);
        c.V0 = 2u;
        psMemory.WriteU8(c.V1 + 7u, (byte)c.V0);
        c.V1 = psMemory.ReadU32(c.S0);
        c.V0 = 10u;
        // Writing 10 replaces the whole halfword, so bit values 8 and 2 are set and all other bits
        // are cleared.
        psMemory.WriteU16(c.V1 + 50u, (ushort)c.V0);
        c.RA = psMemory.ReadU32((c.SP + 20u));
        c.S0 = psMemory.ReadU32((c.SP + 16u));
        c.SP += 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A4628(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)(object)m;
        // No reset is done here. Both the record and its successor get flag 0 and halfword 8 at
        // offset 50, the pairing the toggle routine keeps. Only the successor's byte 7 is set, to
        // 4.
        c.V0 = psMemory.ReadU32(c.A0);
        c.A1 = 8u;
        psMemory.WriteU8(c.A0 + 43u, (byte)0);
        psMemory.WriteU16(c.A0 + 50u, (ushort)c.A1);
        psMemory.WriteU8(c.V0 + 43u, (byte)0);
        c.V1 = psMemory.ReadU32(c.A0);
        c.V0 = 4u;
        psMemory.WriteU8(c.V1 + 7u, (byte)c.V0);
        c.V0 = psMemory.ReadU32(c.A0);
        psMemory.WriteU16(c.V0 + 50u, (ushort)c.A1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)(object)m;
        // A2 notes whether any subtraction stayed non-negative, and T0 counts the four groups. A0
        // starts at offset 4, and only the low byte of A1 is used as the amount.
        c.A2 = 0u;
        c.A0 += 4u;
        c.T0 = 0u;
        c.A1 &= 255u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 3u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = psMemory.ReadU8(c.V1);
                c.V0 -= c.A1;
                // The bytes are unsigned, so the difference lies in -255..255. For example, 0x30
                // minus 0x40 clamps to 0 without setting A2, while 5 minus 5 gives 0 and does set
                // it.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u;
                }
                else
                {
                    c.A2 |= 1u;
                }
                psMemory.WriteU8(c.V1, (byte)c.V0);
                c.V1++;
                c.V0 = (((int)c.V1 < (int)c.A3) ? 1u : 0u);
            } while (c.V0 != 0);
            c.T0++;
            c.V0 = (((int)c.T0 < 4) ? 1u : 0u);
            if (c.V0 == 0)
            {
                break;
            }
            // Groups are 12 bytes apart, so the bytes touched are at offsets 4-6, 16-18, 28-30 and
            // 40-42.
            c.A0 += 12u;
        }
        c.A0 += 12u;
        // V0 is 0 only when every one of the twelve subtractions went negative; otherwise it is 1.
        c.V0 = c.A2;
    }
}
