/*
 * Routines that work on a chain of records, each holding the next record's address at offset 0,
 * taking arguments in A0/A1 and returning results in V0 on the emulated CPU context. One walks the
 * chain, alternately setting and clearing bit 0x8 of each record's halfword at 0x32. Two set a
 * record and its successor to fixed flag and field values; one of them first zeroes the
 * successor's fields through the reset routine. The last lowers three-byte groups toward zero.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using RInterrupts = ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;


namespace Recompiled
{
public static partial class SoTN_bo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_PrimToggleVisibility(CpuContext c, IMemory m)
    {
var p = (PSMemory)m;
        c.V0 = p.ReadU8(c.A0+0x2B);
        c.SP -= 8;
        // Flips the first record's byte at 0x2B: zero becomes 1 and any other value becomes 0.
        if (c.V0 == 0)
        {
            c.V0 = 1;
            p.WriteU8(c.A0+0x2B, (byte)c.V0);
        }
        else
        {
            p.WriteU8(c.A0+0x2B, (byte)0);
        }
        c.V1 = 0;
        // With A1 of zero or less, only the flip happens and V0 returns the first record's
        // address.
        if ((int)c.A1 > 0)
        {
            while (true)
            {
                RInterrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0+0x2B);
                // A nonzero flag clears bit 0x8 and a zero flag sets it. A2 takes the opposite
                // flag and is written into the next record, so the flags alternate down the chain.
                if (c.V0 != 0)
                {
                    c.A2 = 0;
                    c.V0 = p.ReadU16(c.A0+0x32);
                    c.V0 = c.V0 & 0xFFF7;
                }
                else
                {
                    c.A2 = 1;
                    c.V0 = p.ReadU16(c.A0+0x32);
                    c.V0 = c.V0 | 0x8;
                }
                p.WriteU16(c.A0+0x32, (ushort)c.V0);
                c.A0 = p.ReadU32(c.A0+0x0);
                c.V1 = c.V1 + 1;
                // A null link ends the walk early with V0 = 0.
                if (c.A0 == 0)
                {
                    RInterrupts.Poll(c, m);
                    c.V0 = 0;
                    c.SP += 8;
                    return;
                }
                // Example with A1 = 2 and a first flag of 0: the flag becomes 1, record 0 clears
                // the bit and gives record 1 flag 0, then record 1 sets the bit. The count reaches
                // 2, record 2 gets flag 1 and its address is returned in V0.
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0) break;
                p.WriteU8(c.A0+0x2B, (byte)c.A2);
            }
            p.WriteU8(c.A0+0x2B, (byte)c.A2);
        }
        c.V0 = c.A0;
        c.SP += 8;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_PrimResetNext(CpuContext c, IMemory m)
    {
var p = (PSMemory)m;
        // Only the record's own bytes 0x13, 0x1F and 0x2B are cleared. Every other store zeroes a
        // field of the successor, whose address is reloaded from offset 0 before each write.
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU8(c.A0+0x13, (byte)0);
        p.WriteU8(c.A0+0x1F, (byte)0);
        p.WriteU8(c.A0+0x2B, (byte)0);
        p.WriteU16(c.V0+0x14, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x16, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0xA, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x8, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0xE, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0xC, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x12, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x10, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x18, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x1A, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x1C, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x1E, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU8(c.V0+0x24, (byte)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU8(c.V0+0x25, (byte)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU8(c.V0+0x28, (byte)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU8(c.V0+0x2A, (byte)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x20, (ushort)0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x22, (ushort)0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_UnkPolyFunc2(CpuContext c, IMemory m)
    {
var p = (PSMemory)m;
        c.SP -= 24;
        // S0 and RA are saved in the frame because the call below reuses both registers. RA is
        // loaded with the emulated return address before the call.
        p.WriteU32(c.SP+0x10, c.S0);
        p.WriteU32(c.SP+0x14, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801CD614;
        BO0_PrimResetNext(c, m);
        // After the reset, the record's flag becomes 8 and the successor gets flag 1, byte 0x7 = 2
        // and halfword 0x32 = 10.
        c.V1 = p.ReadU32(c.S0+0x0);
        c.V0 = 8;
        p.WriteU8(c.S0+0x2B, (byte)c.V0);
        c.V0 = 1;
        p.WriteU8(c.V1+0x2B, (byte)c.V0);
        c.V1 = p.ReadU32(c.S0+0x0);
        c.V0 = 2;
        p.WriteU8(c.V1+0x7, (byte)c.V0);
        c.V1 = p.ReadU32(c.S0+0x0);
        c.V0 = 10;
        p.WriteU16(c.V1+0x32, (ushort)c.V0);
        c.RA = p.ReadU32(c.SP+0x14);
        c.S0 = p.ReadU32(c.SP+0x10);
        c.SP += 24;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD654(CpuContext c, IMemory m)
    {
var p = (PSMemory)m;
        // Sets the record's flag to 0 and its 0x32 halfword to 8. The successor gets flag 0, byte
        // 0x7 = 4 and halfword 0x32 = 8, with no field reset.
        c.V0 = p.ReadU32(c.A0+0x0);
        c.A1 = 8;
        p.WriteU8(c.A0+0x2B, (byte)0);
        p.WriteU16(c.A0+0x32, (ushort)c.A1);
        p.WriteU8(c.V0+0x2B, (byte)0);
        c.V1 = p.ReadU32(c.A0+0x0);
        c.V0 = 4;
        p.WriteU8(c.V1+0x7, (byte)c.V0);
        c.V0 = p.ReadU32(c.A0+0x0);
        p.WriteU16(c.V0+0x32, (ushort)c.A1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
var p = (PSMemory)m;
        c.A2 = 0;
        c.A0 = c.A0 + 0x4;
        c.T0 = 0;
        // Only the low byte of A1 is used as the amount to subtract.
        c.A1 = c.A1 & 0xFF;
        // Runs four groups, 12 bytes apart, at offsets 4, 0x10, 0x1C and 0x28, lowering three
        // bytes in each.
        while (true)
        {
            RInterrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 0x3;
            do
            {
                RInterrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.V1+0x0);
                c.V0 = c.V0 - c.A1;
                // A result below zero clamps to 0 and leaves A2 unchanged. A byte at least equal
                // to the amount sets A2: for example, 8 - 8 = 0 sets it, but 5 - 8 clamps without
                // setting it.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0;
                }
                else
                {
                    c.A2 = c.A2 | 0x1;
                }
                p.WriteU8(c.V1+0x0, (byte)c.V0);
                c.V1 = c.V1 + 0x1;
                c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
            } while (c.V0 != 0);
            c.T0 = c.T0 + 0x1;
            c.V0 = ((int)c.T0 < 4) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 0xC;
        }
        // V0 is 1 if any byte held at least the amount, otherwise 0. A0 ends 0x34 past its
        // starting value.
        c.A0 = c.A0 + 0xC;
        c.V0 = c.A2;
    }

}
}
