/*
 * Walks and edits linked records in emulated memory, where the word at offset 0 of a record holds
 * the address of the next record and a zero address ends the chain. Arguments arrive in A0 and A1
 * of the CPU context and results leave in V0, as on MIPS. BO2_UnkPolyFunc2 runs BO2_PrimResetNext
 * before writing its own setup values.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_bo2
{
    /// <summary>
    /// Toggles the head record's byte at 0x2B between 0 and 1. Then, for A1 records from the head,
    /// it sets bit 3 of the halfword at 0x32 when the record's byte is 0 and clears it otherwise,
    /// and writes the opposite flag into the next record, so the flags alternate. Example: A1 = 2
    /// and head flag 0 gives head flag 1 with bit 3 cleared, then second flag 0 with bit 3 set,
    /// then third flag 1, and V0 returns the third record's address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_PrimToggleVisibility(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU8(c.A0 + 0x2Bu);
        c.SP -= 8;
        if (c.V0 == 0)
        {
            c.V0 = unchecked(0u + 0x1u);
            mem.WriteU8(c.A0 + 0x2Bu, (byte)c.V0);
        }
        else
        {
            mem.WriteU8(c.A0 + 0x2Bu, (byte)0);
        }
        c.V1 = 0u;
        // A zero or negative count skips the walk, so V0 returns the head address with only its
        // flag toggled.
        if ((int)c.A1 > 0)
        {
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 0x2Bu);
                c.A2 = 0u;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.A0 + 0x32u);
                    // 65527 is 0xFFF7, which clears bit 3 and keeps every other bit.
                    c.V0 = c.V0 & 65527u;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.A0 + 0x32u);
                    c.A2 = unchecked(0u + 0x1u);
                    c.V0 = c.V0 | 8u;
                }
                mem.WriteU16(c.A0 + 0x32u, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0 + 0x0u);
                c.V1 = c.V1 + 0x1;
                // Reaching the end of the chain returns 0 in V0 instead of an address.
                if (c.A0 == 0)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = 0u;
                    c.SP = c.SP + 8;
                    return;
                }
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                mem.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
            }
            // On a normal exit the record after the counted ones still receives the alternating
            // flag, and its address becomes the result.
            mem.WriteU8(c.A0 + 0x2Bu, (byte)c.A2);
        }
        c.V0 = c.A0;
        c.SP = c.SP + 8;
    }

    /// <summary>
    /// Clears the bytes at 0x13, 0x1F and 0x2B of the record in A0. In the record it links to, it
    /// zeroes every halfword from 0x08 through 0x22 and the bytes at 0x24, 0x25, 0x28 and 0x2A. The
    /// link must be nonzero, and V0 ends holding it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_PrimResetNext(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU8(c.A0 + 0x13u, (byte)0);
        mem.WriteU8(c.A0 + 0x1Fu, (byte)0);
        mem.WriteU8(c.A0 + 0x2Bu, (byte)0);
        mem.WriteU16(c.V0 + 0x14u, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x16u, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0xAu, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x8u, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0xEu, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0xCu, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x12u, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x10u, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x18u, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x1Au, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x1Cu, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x1Eu, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU8(c.V0 + 0x24u, (byte)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU8(c.V0 + 0x25u, (byte)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU8(c.V0 + 0x28u, (byte)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU8(c.V0 + 0x2Au, (byte)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x20u, (ushort)0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x22u, (ushort)0);
    }

    /// <summary>
    /// Resets the linked record, then stores 8 in the head's byte at 0x2B. In the linked record it
    /// sets the byte at 0x2B to 1, the byte at 0x07 to 2 and the halfword at 0x32 to 10. S0 carries
    /// the head address across the call, so it and RA are saved in a 0x18-byte frame and restored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_UnkPolyFunc2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        mem.WriteU32(c.SP + 0x14u, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801B2E4Cu;
        BO2_PrimResetNext(c, m);
        c.V1 = mem.ReadU32(c.S0 + 0x0u);
        c.V0 = unchecked(0u + 0x8u);
        mem.WriteU8(c.S0 + 0x2Bu, (byte)c.V0);
        c.V0 = unchecked(0u + 0x1u);
        mem.WriteU8(c.V1 + 0x2Bu, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0x0u);
        c.V0 = unchecked(0u + 0x2u);
        mem.WriteU8(c.V1 + 0x7u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0 + 0x0u);
        c.V0 = unchecked(0u + 0xAu);
        mem.WriteU16(c.V1 + 0x32u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// Clears the byte at 0x2B in the head and in its linked record, stores 8 in both halfwords at
    /// 0x32, and sets the linked record's byte at 0x07 to 4. A1 is overwritten.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2E8C(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        c.A1 = unchecked(0u + 0x8u);
        mem.WriteU8(c.A0 + 0x2Bu, (byte)0);
        mem.WriteU16(c.A0 + 0x32u, (ushort)c.A1);
        mem.WriteU8(c.V0 + 0x2Bu, (byte)0);
        c.V1 = mem.ReadU32(c.A0 + 0x0u);
        c.V0 = unchecked(0u + 0x4u);
        mem.WriteU8(c.V1 + 0x7u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.A0 + 0x0u);
        mem.WriteU16(c.V0 + 0x32u, (ushort)c.A1);
    }

    /// <summary>
    /// Subtracts the low byte of A1 from three bytes in each of four 12-byte groups, at offsets
    /// 4–6, 16–18, 28–30 and 40–42 from A0, and clamps results below 0 to 0. V0 returns 1 if any
    /// byte was at least the amount, else 0. Example: with amount 16, 20 becomes 4 and sets the
    /// flag, 16 becomes 0 and sets it, and 10 becomes 0 without setting it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_PrimDecreaseBrightness(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A2 = 0u;
        c.A0 = c.A0 + 0x4u;
        c.T0 = 0u;
        c.A1 = c.A1 & 0xFFu;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.A0;
            c.A3 = c.A0 + 0x3u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.V1 + 0x0u);
                c.V0 = c.V0 - c.A1;
                // Both operands are 0..255, so the signed test catches every underflow.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0;
                }
                else
                {
                    c.A2 = c.A2 | 1u;
                }
                mem.WriteU8(c.V1 + 0x0u, (byte)c.V0);
                c.V1 = c.V1 + 0x1;
                c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
            } while (c.V0 != 0);
            c.T0 = c.T0 + 0x1;
            c.V0 = ((int)c.T0 < 4) ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            // The stride is added only between groups, and the add after the loop leaves A0 one
            // stride past the last group.
            c.A0 = c.A0 + 0xCu;
        }
        c.A0 = c.A0 + 0xCu;
        c.V0 = c.A2;
    }
}
