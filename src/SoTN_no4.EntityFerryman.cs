/*
 * Three per-record update routines that run on the emulated registers in c and the memory in m,
 * following the guest calling convention. Each one reserves a stack frame and saves the
 * callee-saved registers it uses. Before each call it loads RA with the guest return address, and
 * it restores everything before returning. The record comes in A0. In the first two routines a
 * zero halfword at offset 44 triggers setup through InitializeEntity_no4 with a fixed table
 * address. EntityFerryman then copies fields from the record 188 bytes below it, and
 * EntityBoatElevatorChains lays out a linked chain of nodes from lookup tables, rsin and rcos.
 * func_us_801C7204 plays a sound and seeds two words only while offset 126 is zero.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFerryman(CpuContext c, IMemory m)
    {
        // The cast assumes m is a PSMemory; any other IMemory throws InvalidCastException here.
        PSMemory p = (PSMemory)m;

        // A 0x20-byte frame: S0, S1 and RA go to SP+16, +20 and +24 and are read back at the end,
        // so the caller gets its values back after the call below.
        c.SP -= 0x20;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 24, c.RA);
        p.WriteU32(c.SP + 20, c.S1);
        c.V0 = p.ReadU16(c.S0 + 44);
        // S1 points 188 bytes below the record; the reads at -186 and -158 are that record's
        // offsets 2 and 30, and S1+6 is its offset 6.
        c.S1 = c.S0 - 188;

        // This method never writes offset 44 itself, so whether setup runs again depends on what
        // InitializeEntity_no4 leaves there.
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 += 0xBBC;

            // RA gets the guest return address before each call so the callee sees the link value
            // the guest code would.
            c.RA = 0x801C6D20;
            InitializeEntity_no4(c, m);
            // Only the low 16 bits are stored, so offset 84 receives 0x8001.
            c.V0 = 0xFFFF8001;
            p.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x1C;
            p.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 0x4;
            p.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0x9A;
            p.WriteU16(c.S0 + 36, (ushort)c.V0);
            // Sets bit 0x8000000 in the word at offset 52 and keeps its other bits.
            c.V0 = p.ReadU32(c.S0 + 52);
            c.V1 = 0x8000000;
            c.V0 |= c.V1;
            p.WriteU32(c.S0 + 52, c.V0);
        }

        c.V0 = p.ReadU16(c.S0 - 186);
        c.V1 = p.ReadU16(c.S0 - 158);
        // Offset 20 picks the direction of the shift applied below to the copied offset 2.
        c.A0 = p.ReadU16(c.S0 + 20);
        p.WriteU16(c.S0 + 2, (ushort)c.V0);
        p.WriteU16(c.S0 + 30, (ushort)c.V1);
        c.V0 = p.ReadU16(c.S0 + 2);

        // Nonzero offset 20 adds 4, zero subtracts 4; a copied 100 becomes 104 or 96, and the
        // 16-bit store makes 2 - 4 wrap to 0xFFFE.
        if (c.A0 != 0)
        {
            c.V0 += 4;
        }
        else
        {
            c.V0 -= 4;
        }

        p.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S1 + 6);
        p.WriteU16(c.S0 + 6, (ushort)c.V0);
        // Restores RA, S1 and S0 from the frame and pops the 32 bytes.
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// On the first call it obtains an index for a linked chain and fills constant fields of every
    /// node. On every call where the chain exists, it steps two counters and rewrites each node's
    /// four corner pairs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBoatElevatorChains(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.SP -= 0x38;
        p.WriteU32(c.SP + 44, c.S7);
        // S7 and S6 hold sign-extended halfwords from fixed addresses; they are subtracted from
        // every coordinate read from the tables.
        c.S7 = 0x80070000;
        c.S7 = (uint)(short)p.ReadU16(c.S7 + 0x308E);
        p.WriteU32(c.SP + 32, c.S4);
        c.S4 = c.A0;
        p.WriteU32(c.SP + 52, c.RA);
        p.WriteU32(c.SP + 48, c.FP);
        p.WriteU32(c.SP + 40, c.S6);
        p.WriteU32(c.SP + 36, c.S5);
        p.WriteU32(c.SP + 28, c.S3);
        p.WriteU32(c.SP + 24, c.S2);
        p.WriteU32(c.SP + 20, c.S1);
        p.WriteU32(c.SP + 16, c.S0);
        c.V0 = p.ReadU16(c.S4 + 44);
        c.S6 = 0x80070000;
        c.S6 = (uint)(short)p.ReadU16(c.S6 + 0x3092);

        bool allocFailed = false;

        if (c.V0 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 += 0xBBC;

            c.RA = 0x801C6E04;
            InitializeEntity_no4(c, m);
            // Calls the function whose pointer is stored at 0x8003C7B8 through the dispatcher with
            // A0 = 4 and A1 = 13. The low 16 bits of the result, sign-extended, are the index, and
            // -1 means none was given.
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = 0xD;
            c.RA = 0x801C6E1C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 0x10;
            c.A0 = (uint)((int)c.V0 >> 0x10);
            c.V0 = 0xFFFFFFFF;

            // On -1, offset 44 is cleared so setup runs again next call, and allocFailed skips all
            // node updates this time.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                p.WriteU16(c.S4 + 44, 0);
                allocFailed = true;
            }
            else
            {
                // Index times 52 as ((3*i)*4 + i)*4; index 3 gives 156, so the head is 0x80086FEC
                // + 156. The index is kept at offset 100 so later calls rebuild the same address.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S4 + 52);
                c.V1 = 0x800000;
                p.WriteU32(c.S4 + 100, c.A0);
                c.V0 |= c.V1;
                p.WriteU32(c.S4 + 52, c.V0);

                if (c.S0 != 0)
                {
                    // Constants written to every node: 0xF at +26, 0x5F at +14, 0x80 at +38 and 8
                    // at +50.
                    c.T0 = 0xF;
                    c.A3 = 0x5F;
                    c.A2 = 0x80;
                    c.A1 = 8;
                    c.A0 = 0x80180000;
                    c.A0 += 0x16B4;

                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        p.WriteU16(c.S0 + 26, (ushort)c.T0);
                        p.WriteU16(c.S0 + 14, (ushort)c.A3);
                        // A0 walks a halfword table at 0x801816B4, one entry per node. Each entry
                        // selects a 4-byte record at 0x801816D4 whose bytes 0 to 3 go to node
                        // offsets 36/12, 48/24, 25/13 and 49/37. For example, entry 5 reads from
                        // 0x801816D4 + 20.
                        c.V0 = p.ReadU16(c.A0);
                        c.V1 = 0x80180000;
                        c.V1 += 0x16D4;
                        c.V0 <<= 2;
                        c.V1 = c.V0 + c.V1;
                        c.V0 = p.ReadU8(c.V1);
                        c.V1 = c.V1 + 1;
                        p.WriteU8(c.S0 + 36, (byte)c.V0);
                        p.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        c.V1 = c.V1 + 1;
                        p.WriteU8(c.S0 + 48, (byte)c.V0);
                        p.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        p.WriteU8(c.S0 + 25, (byte)c.V0);
                        p.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = p.ReadU8(c.V1 + 1);
                        p.WriteU16(c.S0 + 38, (ushort)c.A2);
                        p.WriteU16(c.S0 + 50, (ushort)c.A1);
                        p.WriteU8(c.S0 + 49, (byte)c.V0);
                        p.WriteU8(c.S0 + 37, (byte)c.V0);
                        // Each node's first word links to the next; zero ends the walk.
                        c.S0 = p.ReadU32(c.S0);

                        if (c.S0 == 0)
                        {
                            break;
                        }

                        c.A0 = c.A0 + 2;
                    }

                    c.A0 = c.A0 + 2;
                }

                // Offset 30 starts at 0x200 and later serves as the angle for rsin and rcos.
                c.V0 = 0x200;
                p.WriteU16(c.S4 + 30, (ushort)c.V0);
            }
        }

        if (!allocFailed)
        {
            // Signed halfword at 124 drives motion. Negative adds 1 to offset 126 and 16 to offset
            // 30, positive subtracts both, and zero leaves them unchanged.
            c.V0 = (uint)(short)p.ReadU16(c.S4 + 124);
            c.S5 = 0;

            if (c.V0 != 0)
            {
                if ((int)c.V0 < 0)
                {
                    c.V0 = p.ReadU16(c.S4 + 126);
                    c.V1 = p.ReadU16(c.S4 + 30);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 0x10;
                }
                else
                {
                    c.V0 = p.ReadU16(c.S4 + 126);
                    c.V1 = p.ReadU16(c.S4 + 30);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 - 0x10;
                }

                p.WriteU16(c.S4 + 126, (ushort)c.V0);
                p.WriteU16(c.S4 + 30, (ushort)c.V1);
                c.S5 = 0;
            }

            // Rebuilds the chain head as 0x80086FEC + 52 times the index saved at offset 100.
            c.V1 = p.ReadU32(c.S4 + 100);
            c.A0 = 0x80080000;
            c.A0 += 0x6FEC;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = p.ReadU16(c.S4 + 126);
            c.S0 = c.V0 + c.A0;
            // Offset 126 is then kept in 0..15: 0 - 1 = 0xFFFF masks to 15, and 15 + 1 masks to 0.
            c.V1 &= 0xF;
            p.WriteU16(c.S4 + 126, (ushort)c.V1);

            if (c.S0 != 0)
            {
                // FP holds the 2 stored at +50 of each of the first three nodes.
                c.FP = 2;

                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // S5 counts nodes from 0. Nodes 0 to 2 become rotated quads, and later nodes
                    // become straight strips indexed by S5 - 3 in a second table.
                    c.V0 = ((int)c.S5 < 3) ? 1u : 0u;
                    c.A0 = c.S5 - 3;

                    if (c.V0 != 0)
                    {
                        // Reads the centre from 4-byte entry (3 * value at +48 + S5) of the table
                        // at 0x801816DC; +48 = 2 and S5 = 1 read at offset 28.
                        c.A0 = p.ReadU16(c.S4 + 48);
                        c.V1 = 0x80180000;
                        c.V1 += 0x16DC;
                        c.V0 = c.A0 << 1;
                        c.V0 += c.A0;
                        c.V0 = c.S5 + c.V0;
                        c.V0 <<= 2;
                        c.V1 = c.V0 + c.V1;
                        c.V0 = p.ReadU16(c.V1);
                        c.V1 = p.ReadU16(c.V1 + 2);
                        c.S1 = c.V0 - c.S7;
                        c.S3 = c.V1 - c.S6;

                        // Nonzero +48 passes the negated angle at +30 to rsin and rcos, zero
                        // passes it as is. A0 is reloaded after rsin because argument registers
                        // are not preserved across calls.
                        if (c.A0 != 0)
                        {
                            c.A0 = (uint)(short)p.ReadU16(c.S4 + 30);
                            c.A0 = 0 - c.A0;

                            c.RA = 0x801C6FCC;
                            SoTN_main.rsin(c, m);
                            // S2 = sine * 13 >> 11; a sine of 2048 gives 26624 >> 11 = 13. The
                            // shift is unsigned on the 32-bit register.
                            c.V1 = c.V0 << 1;
                            c.V1 += c.V0;
                            c.V1 <<= 2;
                            c.V1 += c.V0;
                            c.A0 = (uint)(short)p.ReadU16(c.S4 + 30);
                            c.S2 = c.V1 >> 11;
                            c.A0 = 0 - c.A0;
                        }
                        else
                        {
                            c.A0 = (uint)(short)p.ReadU16(c.S4 + 30);

                            c.RA = 0x801C6FF8;
                            SoTN_main.rsin(c, m);
                            c.V1 = c.V0 << 1;
                            c.V1 += c.V0;
                            c.V1 <<= 2;
                            c.V1 += c.V0;
                            c.A0 = (uint)(short)p.ReadU16(c.S4 + 30);
                            c.S2 = c.V1 >> 11;
                        }

                        c.RA = 0x801C7018;
                        SoTN_main.rcos(c, m);
                        // Cosine gets the same scaling into V1. First coordinates of the four
                        // corners are centre -cos, +sin, -sin, +cos, and second coordinates are
                        // -sin, -cos, +cos, +sin.
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 2;
                        c.V1 += c.V0;
                        c.V1 = c.V1 >> 11;
                        c.V0 = c.S1 - c.V1;
                        p.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = c.S1 + c.S2;
                        p.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V0 = c.S1 - c.S2;
                        p.WriteU16(c.S0 + 32, (ushort)c.V0);
                        c.V0 = c.S1 + c.V1;
                        p.WriteU16(c.S0 + 44, (ushort)c.V0);
                        c.V0 = c.S3 - c.S2;
                        p.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = c.S3 - c.V1;
                        p.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = c.S3 + c.V1;
                        p.WriteU16(c.S0 + 34, (ushort)c.V0);
                        c.V0 = c.S3 + c.S2;
                        p.WriteU16(c.S0 + 46, (ushort)c.V0);
                        p.WriteU16(c.S0 + 50, (ushort)c.FP);
                    }
                    else
                    {
                        // Entry 10 * (+48) + (S5 - 3) of 6-byte records at 0x801816F4, computed as
                        // (30*v + 3*i)*2; +48 = 1 and S5 = 4 give offset 66. Halfword 0 is the
                        // kind, and halfwords 1 and 2 are the two anchor coordinates.
                        c.V0 = p.ReadU16(c.S4 + 48);
                        c.V1 = c.V0 << 4;
                        c.V1 -= c.V0;
                        c.V1 <<= 1;
                        c.V0 = c.A0 << 1;
                        c.V0 += c.A0;
                        c.V1 += c.V0;
                        c.V1 <<= 1;
                        c.V0 = 0x80180000;
                        c.V0 += 0x16F4;
                        c.V1 += c.V0;
                        c.S2 = p.ReadU16(c.V1);
                        c.V1 += 2;
                        c.V0 = p.ReadU16(c.V1);
                        c.V1 = p.ReadU16(c.V1 + 2);
                        c.A1 = c.V0 - c.S7;
                        c.A0 = c.V1 - c.S6;
                        c.V0 = c.S2 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        int segment = (int)c.V1;

                        // Kinds 0 and 1 make a strip 8 wide around A1 whose other coordinate
                        // starts at A0 plus (kind 0) or minus (kind 1) the value at +126 and spans
                        // 0x60. With kind 0, A0 = 100 and +126 = 5, it spans 105 to 201.
                        if (segment == 0 || segment == 1)
                        {
                            c.V0 = c.A1 - 4;
                            c.V1 = c.A1 + 4;
                            p.WriteU16(c.S0 + 32, (ushort)c.V0);
                            p.WriteU16(c.S0 + 8, (ushort)c.V0);
                            p.WriteU16(c.S0 + 44, (ushort)c.V1);
                            p.WriteU16(c.S0 + 20, (ushort)c.V1);
                            c.V0 = p.ReadU16(c.S4 + 126);
                            c.V0 = segment == 0 ? c.A0 + c.V0 : c.A0 - c.V0;
                            c.S3 = c.V0;
                            c.V0 += 0x60;
                            p.WriteU16(c.S0 + 22, (ushort)c.S3);
                            p.WriteU16(c.S0 + 10, (ushort)c.S3);
                            p.WriteU16(c.S0 + 46, (ushort)c.V0);
                            p.WriteU16(c.S0 + 34, (ushort)c.V0);
                        }
                        else if (segment == 2 || segment == 3)
                        {
                            c.V0 = c.A0 - 4;
                            c.V1 = p.ReadU16(c.S4 + 126);
                            c.A0 += 4;
                            p.WriteU16(c.S0 + 46, (ushort)c.V0);
                            p.WriteU16(c.S0 + 22, (ushort)c.V0);
                            p.WriteU16(c.S0 + 34, (ushort)c.A0);
                            p.WriteU16(c.S0 + 10, (ushort)c.A0);
                            c.V1 = segment == 2 ? c.A1 - c.V1 : c.A1 + c.V1;
                            c.S1 = c.V1;
                            c.V1 += 0x60;
                            p.WriteU16(c.S0 + 20, (ushort)c.S1);
                            p.WriteU16(c.S0 + 8, (ushort)c.S1);
                            p.WriteU16(c.S0 + 44, (ushort)c.V1);
                            p.WriteU16(c.S0 + 32, (ushort)c.V1);
                        }

                        c.V0 = 2;
                        p.WriteU16(c.S0 + 50, (ushort)c.V0);
                    }

                    c.S0 = p.ReadU32(c.S0);

                    if (c.S0 == 0)
                    {
                        break;
                    }

                    c.S5 = c.S5 + 1;
                }

                // The walk exits through the break, so this increment and the last one on A0 in
                // setup change only registers that are restored before return.
                c.S5 = c.S5 + 1;
            }
        }

        c.RA = p.ReadU32(c.SP + 52);
        c.FP = p.ReadU32(c.SP + 48);
        c.S7 = p.ReadU32(c.SP + 44);
        c.S6 = p.ReadU32(c.SP + 40);
        c.S5 = p.ReadU32(c.SP + 36);
        c.S4 = p.ReadU32(c.SP + 32);
        c.S3 = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 56;
    }

    /// <summary>
    /// If offset 126 of the record in A0 is zero, it plays sound 0x675, stores A1 at +0x88 and
    /// minus A1/16 at +0x8C. It then sets +126 to 1 so later calls do nothing until that halfword
    /// is zero again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C7204(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.SP = c.SP - 0x20;
        p.WriteU32(c.SP + 16, (uint)c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 24, (uint)c.RA);
        p.WriteU32(c.SP + 20, (uint)c.S1);

        c.V0 = p.ReadU16(c.S0 + 126);
        c.S1 = c.A1;

        if (c.V0 == 0)
        {
            c.A0 = 0x675;

            c.RA = 0x801C7230;
            PlaySfxPositional_no4(c, m);
            c.A1 = c.S1;
            p.WriteU32(c.S0 + 0x88, (uint)c.S1);

            // Adding 15 to a negative value makes the arithmetic shift truncate toward zero. A1 =
            // -20 gives -5 >> 4 = -1, stored as 1, and A1 = 40 gives 2, stored as -2.
            if ((int)c.A1 < 0)
            {
                c.A1 += 15;
            }

            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = 0 - c.V0;
            p.WriteU32(c.S0 + 0x8C, c.V0);
            c.V0 = 0x1;
            p.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
        }

        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
