/*
 * Handles spike entities and breakable spike tiles, working on CPU registers held in CpuContext
 * and on RAM through PSMemory. EntitySpikes_nz1 branches on the entity's state halfword at +0x2C.
 * In state 0 it initializes the entity and creates an entity inside it at +0xBC. In state 1 it
 * tests three tile entries stacked 16 entries apart, and each match either breaks the tile through
 * SpikesBreak_nz1 or has SpikesApplyDamage_nz1 write a position. EntitySpikesDamage_nz1 sets
 * fields only in state 0. Arguments pass in A0/A1, callers save the S registers they use on the
 * stack, and every loop polls interrupts.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_nz1
{
    /// <summary>
    /// Creates up to four entities at the tile whose index is in A0. It first builds a mask from
    /// the tile's 3x3 neighbourhood.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SpikesBreak_nz1(CpuContext c, IMemory m)
    {
PSMemory ram = (PSMemory)m;
    c.SP -= 0x30;
    // S4 is the low nibble times 16 plus 8, and S5 is the index with its low nibble set to 8. For
    // A0 = 0x125 that gives S4 = 0x58 and S5 = 0x128. Masking with 0xFFF8 and then OR-ing in 8 has
    // the same effect as masking with 0xFFF0, because bit 3 ends up set either way.
    c.V0 = c.A0 & 0xF;
    c.V0 <<= 4;
    ram.WriteU32(c.SP + 0x20, c.S4);
    c.S4 = c.V0 | 0x8;
    c.V0 = c.A0 & 0xFFF8;
    ram.WriteU32(c.SP + 0x24, c.S5);
    c.S5 = c.V0 | 0x8;
    c.A3 = 0;
    // Subtracting 0x11 steps back one row of 16 entries and one column, to the upper-left
    // neighbour. Doubled and added to the table base read from 0x80073084, this becomes the byte
    // address of a halfword entry.
    c.A0 -= 0x11;
    ram.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = 0;
    c.T2 = 3;
    // T0 points into a 9-byte grid at 0x80181110, three bytes per row, with one mask byte for each
    // neighbour position.
    c.T0 = 0x80180000;
    c.T0 += 0x1110;
    c.V0 = 0x80070000;
    c.V0 = ram.ReadU32(c.V0 + 0x3084);
    c.V1 = 0x80070000;
    c.V1 = ram.ReadU32(c.V1 + 0x3088);
    c.A0 <<= 1;
    ram.WriteU32(c.SP + 0x28, c.RA);
    ram.WriteU32(c.SP + 0x1C, c.S3);
    ram.WriteU32(c.SP + 0x18, c.S2);
    ram.WriteU32(c.SP + 0x10, c.S0);
    c.A0 += c.V0;
    // T1 is the base of a byte table indexed by each halfword entry.
    c.T1 = ram.ReadU32(c.V1 + 0xC);
    // Three rows of three entries are scanned. V1 advances 2 bytes per entry and A0 advances 0x20
    // bytes per row. A3 ends as the OR of the mask bytes of every neighbour whose table byte is 3.
    // For example, matches with masks 0x01 and 0x04 give 0x05.
    while (true)
    {
        Interrupts.Poll(c, m);
        c.A2 = 0;
        c.A1 = c.T0;
        c.V1 = c.A0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU16(c.V1);
            c.V0 = c.T1 + c.V0;
            c.V0 = ram.ReadU8(c.V0);
            if (c.V0 != c.T2)
            {
                c.V1 += 0x2;
            }
            else
            {
                c.V1 += 0x2;
                c.V0 = ram.ReadU8(c.A1);
                c.V0 = c.A3 | c.V0;
                c.A3 = c.V0;
            }
            c.A2++;
            c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A1++;
        }
        c.A1++;
        c.A0 += 0x20;
        c.S1++;
        c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.T0 += 0x3;
    }
    c.T0 += 0x3;
    // S1 starts at 1, so the loop runs twice.
    c.S1 = 1;
    c.S3 = 0x80080000;
    c.S3 -= 0x27A8;
    c.V0 = c.A3 & 0xFF;
    // S2 holds the mask plus 0x100 on the first pass and plus 0x200 on the second. It is stored at
    // +0x30.
    c.S2 = c.V0 + 0x100;
    c.V1 = 0x80070000;
    c.V1 = ram.ReadU16(c.V1 + 0x308E);
    c.V0 = 0x80070000;
    c.V0 = ram.ReadU16(c.V0 + 0x3092);
    // Both coordinates are made relative by subtracting the halfwords at 0x8007308E and
    // 0x80073092.
    c.V1 = c.S4 - c.V1;
    c.S4 = c.V1;
    c.V0 = c.S5 - c.V0;
    c.S5 = c.V0;
    while (true)
    {
        Interrupts.Poll(c, m);
        c.A0 = c.S3;
        c.A1 = c.S3 + 0x1780;
        c.RA = 0x801AA190;
        // The routine at 0x801B038C is given S3 and S3+0x1780 and returns an entity pointer in V0.
        // A zero result skips the spawn, but the counter still advances.
        Dispatcher.Call(c, m, 0x801B038C);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.S1++;
        }
        else
        {
            c.S1++;
            c.A0 = 0x2F;
            c.A1 = c.S0;
            c.RA = 0x801AA1A8;
            // The position and +0x30 fields are written after CreateEntityFromCurrentEntity_nz1
            // returns.
            CreateEntityFromCurrentEntity_nz1(c, m);
            ram.WriteU16(c.S0 + 0x2, (ushort)c.S4);
            ram.WriteU16(c.S0 + 0x6, (ushort)c.S5);
            ram.WriteU16(c.S0 + 0x30, (ushort)c.S2);
        }
        c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
        if (c.V0 == 0)
        {
            break;
        }
        c.S2 += 0x100;
    }
    c.S2 += 0x100;
    c.A0 = c.S3;
    // S1 now keeps S3+0x1780 across the calls. The id 6 entity gets 0x10 at +0x30, and the id 0x30
    // entity gets only a position.
    c.S1 = c.A0 + 0x1780;
    c.A1 = c.S1;
    c.RA = 0x801AA1D0;
    Dispatcher.Call(c, m, 0x801B038C);
    c.S0 = c.V0;
    if (c.S0 == 0)
    {
        c.A0 = 0x6;
    }
    else
    {
        c.A0 = 0x6;
        c.A1 = c.S0;
        c.RA = 0x801AA1E4;
        CreateEntityFromCurrentEntity_nz1(c, m);
        c.V0 = 0x10;
        ram.WriteU16(c.S0 + 0x2, (ushort)c.S4);
        ram.WriteU16(c.S0 + 0x6, (ushort)c.S5);
        ram.WriteU16(c.S0 + 0x30, (ushort)c.V0);
    }
    c.A0 = c.S3;
    c.A1 = c.S1;
    c.RA = 0x801AA200;
    Dispatcher.Call(c, m, 0x801B038C);
    c.S0 = c.V0;
    if (c.S0 == 0)
    {
        c.A0 = 0x30;
    }
    else
    {
        c.A0 = 0x30;
        c.A1 = c.S0;
        c.RA = 0x801AA214;
        CreateEntityFromCurrentEntity_nz1(c, m);
        ram.WriteU16(c.S0 + 0x2, (ushort)c.S4);
        ram.WriteU16(c.S0 + 0x6, (ushort)c.S5);
    }
    c.RA = ram.ReadU32(c.SP + 0x28);
    c.S5 = ram.ReadU32(c.SP + 0x24);
    c.S4 = ram.ReadU32(c.SP + 0x20);
    c.S3 = ram.ReadU32(c.SP + 0x1C);
    c.S2 = ram.ReadU32(c.SP + 0x18);
    c.S1 = ram.ReadU32(c.SP + 0x14);
    c.S0 = ram.ReadU32(c.SP + 0x10);
    c.SP += 0x30;
    return;
    }

    /// <summary>
    /// Uses the same coordinate formula as SpikesBreak_nz1 and stores the result at +0xBE and +0xC2
    /// of the entity whose pointer is read from 0x8006C3B8. These offsets are +0xBC plus the +2 and
    /// +6 position fields. It calls nothing, so it builds no stack frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SpikesApplyDamage_nz1(CpuContext c, IMemory m)
    {
PSMemory ram = (PSMemory)m;
    c.V0 = c.A0 & 0xF;
    c.V0 <<= 4;
    c.V0 += 0x8;
    // Shifting right and then left by 4 clears the low nibble. For A0 = 0x125 this gives 0x58 and
    // 0x128 before the subtraction.
    c.A0 >>= 4;
    c.A0 <<= 4;
    c.V1 = 0x80070000;
    c.V1 = ram.ReadU16(c.V1 + 0x308E);
    c.A1 = 0x80070000;
    c.A1 = ram.ReadU32(c.A1 - 0x3C48);
    c.V0 -= c.V1;
    c.V1 = 0x80070000;
    c.V1 = ram.ReadU16(c.V1 + 0x3092);
    c.A0 += 0x8;
    ram.WriteU16(c.A1 + 0xBE, (ushort)c.V0);
    c.A0 -= c.V1;
    ram.WriteU16(c.A1 + 0xC2, (ushort)c.A0);
    return;
    }

    /// <summary>
    /// Updates the entity in A0, which is kept in S0 until state 1 reuses S0 as a tile index.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySpikes_nz1(CpuContext c, IMemory m)
    {
PSMemory ram = (PSMemory)m;
    c.SP -= 0x28;
    ram.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 0x20, c.RA);
    ram.WriteU32(c.SP + 0x1C, c.S3);
    ram.WriteU32(c.SP + 0x18, c.S2);
    ram.WriteU32(c.SP + 0x14, c.S1);
    c.V1 = ram.ReadU16(c.S0 + 0x2C);
    if (c.V1 == 0)
    {
        c.V0 = 1;
        c.A0 = 0x80180000;
        c.A0 += 0xB4C;
        c.RA = 0x801AA2D4;
        // InitializeEntity_nz1 takes its data address in A0. Id 0x31 is then created in the
        // entity's own storage at +0xBC.
        InitializeEntity_nz1(c, m);
        c.A0 = 0x31;
        c.A1 = c.S0 + 0xBC;
        c.RA = 0x801AA2E0;
        CreateEntityFromCurrentEntity_nz1(c, m);
    }
    else
    {
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            // Both position halfwords are set to 0xFFF0 (-16) before the scan.
            c.V0 = 0xFFFFFFF0;
            ram.WriteU16(c.S0 + 0xBE, (ushort)c.V0);
            ram.WriteU16(c.S0 + 0xC2, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x33DE);
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU16(c.V1 + 0x3092);
            // The sum is sign-extended from 16 bits and shifted right arithmetically by 4, so
            // negative sums stay negative. It is multiplied by the word at 0x800730A4, and only LO
            // is used.
            c.V0 += c.V1;
            c.V0 <<= 16;
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 + 0x30A4);
            c.V0 = (uint)((int)c.V0 >> 20);
            long prod0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)prod0;
            c.HI = (uint)(prod0 >> 32);
            c.S2 = 0;
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU16(c.V1 + 0x33DA);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x308E);
            c.S3 = 0x80040000;
            c.S3 -= 0x379C;
            c.V1 += c.V0;
            c.V1 <<= 16;
            // The column comes from 0x800733DA and 0x8007308E in the same way. S0 = column + LO*16
            // - 16. For example, column 5 and LO 2 give 21.
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 <<= 4;
            c.S0 = c.V1 + c.V0;
            c.S0 -= 0x10;
            // The three passes test S0, S0+0x10 and S0+0x20. S0 to S3 keep their values across the
            // calls because each callee restores the S registers it uses.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = c.S0 << 1;
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU32(c.V0 + 0x3084);
                c.V1 = 0x80070000;
                c.V1 = ram.ReadU32(c.V1 + 0x3088);
                c.V0 = c.S1 + c.V0;
                c.A0 = ram.ReadU16(c.V0);
                c.V0 = ram.ReadU32(c.V1 + 0xC);
                c.V0 += c.A0;
                c.V0 = ram.ReadU8(c.V0);
                // Adding 0xC and keeping the low byte maps bytes 0xF4 through 0xF7 to 0 through 3.
                // One unsigned compare therefore tests for that range, and 0xF8 becomes 4 and
                // fails.
                c.V0 += 0xC;
                c.V0 &= 0xFF;
                c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0xE;
                    // The function pointer stored at 0x8003C864 is called with A0 = 0xE and A1 =
                    // 2. A nonzero result breaks the tile, and zero applies damage.
                    c.V0 = ram.ReadU32(c.S3 + 0);
                    c.A1 = 0x2;
                    c.RA = 0x801AA3AC;
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.V0 = 0x80070000;
                        c.V0 = ram.ReadU32(c.V0 + 0x3084);
                        c.V1 = 0x58B;
                        c.V0 = c.S1 + c.V0;
                        // The entry is set to 0x58B before SpikesBreak_nz1 gets S0 as the index.
                        // After that, the pointer at S3-0x88 is called with 0x652.
                        ram.WriteU16(c.V0, (ushort)c.V1);
                        c.RA = 0x801AA3CC;
                        SpikesBreak_nz1(c, m);
                        c.V0 = ram.ReadU32(c.S3 - 0x88);
                        c.A0 = 0x652;
                        c.RA = 0x801AA3DC;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801AA3EC;
                        SpikesApplyDamage_nz1(c, m);
                    }
                }
                c.S2++;
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 += 0x10;
            }
            c.S0 += 0x10;
        }
        else
        {
            // Any other state makes no changes.
            c.V0 = 0xFFFFFFF0;
        }
    }
    c.RA = ram.ReadU32(c.SP + 0x20);
    c.S3 = ram.ReadU32(c.SP + 0x1C);
    c.S2 = ram.ReadU32(c.SP + 0x18);
    c.S1 = ram.ReadU32(c.SP + 0x14);
    c.S0 = ram.ReadU32(c.SP + 0x10);
    c.SP += 0x28;
    return;
    }

    /// <summary>
    /// In state 0, initializes the entity with A0 = 0x80180B58, then writes fixed values after that
    /// call: 0x51 at +0x42, 0xF at +0x40, 1 at +0x3C, 4 at +0x52, and byte 4 at +0x46 and +0x47.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySpikesDamage_nz1(CpuContext c, IMemory m)
    {
PSMemory ram = (PSMemory)m;
    c.SP -= 0x18;
    ram.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 0x14, c.RA);
    c.V0 = ram.ReadU16(c.S0 + 0x2C);
    if (c.V0 == 0)
    {
        c.A0 = 0x80180000;
        c.A0 += 0xB58;
        c.RA = 0x801AA44C;
        InitializeEntity_nz1(c, m);
        c.V0 = 0x51;
        ram.WriteU16(c.S0 + 0x42, (ushort)c.V0);
        c.V0 = 0xF;
        ram.WriteU16(c.S0 + 0x40, (ushort)c.V0);
        c.V0 = 1;
        ram.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
        c.V0 = 4;
        ram.WriteU8(c.S0 + 0x46, (byte)c.V0);
        ram.WriteU8(c.S0 + 0x47, (byte)c.V0);
        c.V0 = 4;
        ram.WriteU16(c.S0 + 0x52, (ushort)c.V0);
    }
    c.RA = ram.ReadU32(c.SP + 0x14);
    c.S0 = ram.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
    return;
    }
}
