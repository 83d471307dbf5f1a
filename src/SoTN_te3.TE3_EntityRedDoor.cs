/*
 * Runs one update of an entity whose record pointer arrives in A0 and stays in S1 for the whole
 * call. A u16 step at +44 picks, through a six-entry jump table, a block that sets the entity up,
 * waits on several checks, moves a u16 angle at +132 by 32 per call, or returns it to 0xC00. After
 * the step block, a shared tail lays out a linked chain of 52-byte nodes, whose start comes from
 * the index at +100, using SoTN_main.rcos and rsin on that angle. It then writes four u16 cells
 * into a global grid, picking one of two sets by the u16 at +86. Bit 0x100 of the u16 at +48
 * mirrors most choices: offset sign, swing direction, limits and which nodes get flag 8.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE3_EntityRedDoor(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Reserves a 0x40-byte frame and saves RA, FP and S0–S7 so that exit can restore them. S1
        // takes the entity pointer from A0 and is not changed until exit.
        c.SP -= 0x40;
        psm.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = c.A0;
        psm.WriteU32(c.SP + 0x3C, c.RA);
        psm.WriteU32(c.SP + 0x38, c.FP);
        psm.WriteU32(c.SP + 0x34, c.S7);
        psm.WriteU32(c.SP + 0x30, c.S6);
        psm.WriteU32(c.SP + 0x2C, c.S5);
        psm.WriteU32(c.SP + 0x28, c.S4);
        psm.WriteU32(c.SP + 0x24, c.S3);
        psm.WriteU32(c.SP + 0x20, c.S2);
        psm.WriteU32(c.SP + 0x18, c.S0);
        // The step is a u16 at +0x2C, also written as +44 below. Values 0–5 index a table of u32
        // targets. Step 6 or more skips every step block and goes straight to the shared tail,
        // with V1 still holding the step.
        c.V1 = psm.ReadU16(c.S1 + 0x2C);
        c.V0 = (c.V1 < 0x6) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The slot address is 0x801C0000 + step*4 - 0x6FC4, so step 2 reads the u32 8 bytes
            // past slot 0.
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At - 0x6FC4);
            var target = c.V0;
            // Each known table value jumps to its local block. Any other value is passed to
            // Dispatcher.Call, and the method returns straight after that call.
            if (target == 0x801BC400) goto loc_801BC400;
            if (target == 0x801BC74C) goto loc_801BC74C;
            if (target == 0x801BC8BC) goto loc_801BC8BC;
            if (target == 0x801BC96C) goto loc_801BC96C;
            if (target == 0x801BC9B8) goto loc_801BC9B8;
            if (target == 0x801BCA00) goto loc_801BCA00;
            Dispatcher.Call(c, m, target);
            return;

        // The setup block calls TE3_InitializeEntity with A0 = 0x801808A8 first, then sets +84 to
        // 7 and +86 to 1. The shared tail reads +86 later to pick which four grid entries it
        // writes.
        loc_801BC400:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x8A8;
            c.RA = 0x801BC410;
            TE3_InitializeEntity(c, m);
            c.V0 = 7;
            psm.WriteU16(c.S1 + 84, (ushort)(c.V0));
            c.V0 = 1;
            psm.WriteU16(c.S1 + 86, (ushort)(c.V0));
            // Sets +36 to the u16 global at 0x80072EAC minus 32, clears +20 and raises +6 by 31.
            // The same global minus 32 is later copied into each node's +38.
            c.V0 = 0x80070000;
            c.V0 = psm.ReadU16(c.V0 + 0x2EAC);
            c.V1 = psm.ReadU16(c.S1 + 48);
            psm.WriteU16(c.S1 + 20, (ushort)(0));
            c.V0 = c.V0 - 32;
            psm.WriteU16(c.S1 + 36, (ushort)(c.V0));
            c.V0 = psm.ReadU16(c.S1 + 6);
            // Bit 0x100 of +48 picks the sign of the offset kept at +134: -4 when set, 4 when
            // clear (0xFFFFFFFC becomes 0xFFFC in the u16 write). The offset is added to +2 here
            // and subtracted again in the tail, so the tail works from the +2 value that was there
            // before setup.
            c.V1 = c.V1 & 256;
            c.V0 = c.V0 + 31;
            if (c.V1 == 0)
            {
                psm.WriteU16(c.S1 + 6, (ushort)(c.V0));
            }
            else
            {
                psm.WriteU16(c.S1 + 6, (ushort)(c.V0));
                c.V0 = 0xFFFFFFFC;
                goto storeOffset;
            }
            c.V0 = 4;
        storeOffset:
            psm.WriteU16(c.S1 + 134, (ushort)(c.V0));
            c.V0 = psm.ReadU16(c.S1 + 2);
            c.V1 = psm.ReadU16(c.S1 + 134);
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2, (ushort)(c.V0));
            c.V0 = 0x80040000;
            // Calls the function pointer read from 0x80040000 - 0x394C with A0 = 4 and A1 = 3, and
            // sign-extends its result to 16 bits. On -1 the value is still stored at +100, but the
            // entity goes to TE3_DestroyEntity and the method jumps to exit, skipping the tail.
            c.V0 = psm.ReadU32(c.V0 - 0x394C);
            c.A1 = 3;
            c.RA = 0x801BC484;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 != c.V1)
            {
                psm.WriteU32(c.S1 + 100, (c.V0));
            }
            else
            {
                psm.WriteU32(c.S1 + 100, (c.V0));
                c.A0 = c.S1;
                c.RA = 0x801BC4A0;
                TE3_DestroyEntity(c, m);
                goto exit;
            }
            // The chain starts at 0x80086A9C + index*52: the shifts and adds compute (3*4 + 1)*4 =
            // 52 times the index, so index 3 gives 0x80086A9C + 156. Each node's first u32 is the
            // next pointer, and zero ends the chain. T0 walks an 8-byte-per-node byte table at
            // 0x80180FF8 in step with the chain.
            c.T0 = 0x80180000;
            c.T0 = c.T0 + 0xFF8;
            c.S2 = 0;
            c.V1 = psm.ReadU32(c.S1 + 100);
            c.A0 = psm.ReadU16(c.S1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6A9C;
            c.S0 = c.V0 + c.V1;
            // A3 is +6 as it was before the +31 above, and A2 is that value plus 62. For example,
            // +6 = 100 on entry gives A3 = 100 and A2 = 162. These become each node's upper pair
            // (+10/+22) and lower pair (+34/+46).
            c.A3 = c.A0 - 31;
            // Bit 0x800000 of the u32 at +52 is set whether or not the chain pointer is zero.
            c.V0 = psm.ReadU32(c.S1 + 52);
            c.V1 = 0x800000;
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                psm.WriteU32(c.S1 + 52, (c.V0));
            }
            else
            {
                psm.WriteU32(c.S1 + 52, (c.V0));
                c.A2 = c.A0 + 31;
                c.A1 = 127;
                // A0 starts at T0 + 7, so A0-6 through A0 reach the row's bytes 1–7, while byte 0
                // comes from T0. Bytes 0–3 go to node offsets 12, 24, 36 and 48, and bytes 4–7 go
                // to 13, 25, 37 and 49.
                c.A0 = c.T0 + 7;
                while (true)
                {
                    Interrupts.Poll(c, m);

                    c.V0 = psm.ReadU8(c.T0 + 0);
                    psm.WriteU8(c.S0 + 12, (byte)(c.V0));
                    c.V0 = psm.ReadU8(c.A0 - 6);
                    psm.WriteU8(c.S0 + 24, (byte)(c.V0));
                    c.V0 = psm.ReadU8(c.A0 - 5);
                    psm.WriteU8(c.S0 + 36, (byte)(c.V0));
                    c.V0 = psm.ReadU8(c.A0 - 4);
                    psm.WriteU8(c.S0 + 48, (byte)(c.V0));
                    c.V0 = psm.ReadU8(c.A0 - 3);
                    psm.WriteU8(c.S0 + 13, (byte)(c.V0));
                    c.V0 = psm.ReadU8(c.A0 - 2);
                    psm.WriteU8(c.S0 + 25, (byte)(c.V0));
                    c.V0 = psm.ReadU8(c.A0 - 1);
                    psm.WriteU8(c.S0 + 37, (byte)(c.V0));
                    c.V1 = psm.ReadU8(c.A0 + 0);
                    c.V0 = 31;
                    // Fixed per-node values: +26 = 31, +14 = 0x198 and, below, +50 = 6 and 127 in
                    // the three bytes at each of 4, 16, 28 and 40.
                    psm.WriteU16(c.S0 + 26, (ushort)(c.V0));
                    c.V0 = 0x198;
                    psm.WriteU16(c.S0 + 14, (ushort)(c.V0));
                    psm.WriteU8(c.S0 + 49, (byte)(c.V1));
                    c.V0 = 0x80070000;
                    c.V0 = psm.ReadU16(c.V0 + 0x2EAC);
                    psm.WriteU16(c.S0 + 22, (ushort)(c.A3));
                    psm.WriteU16(c.S0 + 10, (ushort)(c.A3));
                    psm.WriteU16(c.S0 + 46, (ushort)(c.A2));
                    psm.WriteU16(c.S0 + 34, (ushort)(c.A2));
                    c.V0 = c.V0 - 32;
                    // Both branches store the same +38 and coordinate values, so every node ends
                    // up alike here.
                    if (c.S2 != 0)
                    {
                        psm.WriteU16(c.S0 + 38, (ushort)(c.V0));
                    }
                    else
                    {
                        psm.WriteU16(c.S0 + 38, (ushort)(c.V0));
                        psm.WriteU16(c.S0 + 22, (ushort)(c.A3));
                        psm.WriteU16(c.S0 + 10, (ushort)(c.A3));
                        psm.WriteU16(c.S0 + 46, (ushort)(c.A2));
                        psm.WriteU16(c.S0 + 34, (ushort)(c.A2));
                    }

                    c.V0 = 6;
                    psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.V0 = 2;
                    psm.WriteU8(c.S0 + 5, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 6, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 4, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 17, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 18, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 16, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 29, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 30, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 28, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 41, (byte)(c.A1));
                    psm.WriteU8(c.S0 + 42, (byte)(c.A1));
                    // Flag 8 in +50 is set on node 2 when bit 0x100 of +48 is clear, or on node 1
                    // when it is set, so one of those two starts flagged. The positioning loop in
                    // the tail skips any flagged node.
                    if (c.S2 != c.V0)
                    {
                        psm.WriteU8(c.S0 + 40, (byte)(c.A1));
                    }
                    else
                    {
                        psm.WriteU8(c.S0 + 40, (byte)(c.A1));
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            // V0 is 1 on both paths into checkSecondTile, so that test compares
                            // the node counter with 1.
                            c.V0 = 0x1;
                            goto checkSecondTile;
                        }
                        c.V0 = 0x1;
                        c.V0 = psm.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 | 8;
                        psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    }

                    c.V0 = 0x1;
                checkSecondTile:
                    if (c.S2 != c.V0)
                    {
                        c.A0 = c.A0 + 8;
                    }
                    else
                    {
                        c.A0 = c.A0 + 8;
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = psm.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        }
                    }

                    // S2 counts nodes from 0. The next pointer at +0 is followed until it is zero,
                    // and T0 and A0 both move 8 bytes to the next table row.
                    c.S2 = c.S2 + 1;
                    c.S0 = psm.ReadU32(c.S0 + 0);
                    if (c.S0 == 0)
                    {
                        break;
                    }

                    c.T0 = c.T0 + 8;
                }

                c.T0 = c.T0 + 8;
            }

            c.A0 = c.S1;
            c.RA = 0x801BC650;
            // If TE3_EntityIsNearPlayer returns nonzero, it calls the function pointer at
            // 0x80040000 - 0x38AC with A0 = 0x640 and A1 = 96, with A2 = -6 when bit 0x100 is
            // clear. Bit 0x100 is read again after that call, and only if it is now set does a
            // second call with A2 = 6 run and the angle become 0x800; otherwise the angle becomes
            // 0x1000. A zero result leaves 0xC00 in V0 for the path below.
            TE3_EntityIsNearPlayer(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0xC00;
            }
            else
            {
                c.V0 = 0xC00;
                c.V0 = psm.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.A0 = 0x640;
                }
                else
                {
                    c.A0 = 0x640;
                    c.A1 = 96;
                    c.V0 = 0x80040000;
                    c.V0 = psm.ReadU32(c.V0 - 0x38AC);
                    c.A2 = 4294967290u;
                    c.RA = 0x801BC684;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = psm.ReadU16(c.S1 + 48);
                    c.V1 = 0x1000;
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0)
                    {
                        psm.WriteU16(c.S1 + 132, (ushort)(c.V1));
                        goto openState;
                    }
                    psm.WriteU16(c.S1 + 132, (ushort)(c.V1));
                    c.A0 = 0x640;
                }

                c.A1 = 96;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 - 0x38AC);
                c.A2 = 6;
                c.RA = 0x801BC6B4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x800;
                psm.WriteU16(c.S1 + 132, (ushort)(c.V0));

            // Sets the step to 4 and clears +86, so the tail writes the second set of grid
            // entries. It also clears the u32 globals at 0x80072E94 and 0x800729A8 and stores 0x18
            // in 0x800729B0.
            openState:
                c.V0 = 4;
                psm.WriteU16(c.S1 + 44, (ushort)(c.V0));
                c.V0 = 0x18;
                psm.WriteU16(c.S1 + 86, (ushort)(0));
                c.At = 0x80070000;
                psm.WriteU32(c.At + 0x2E94, 0);
                c.At = 0x80070000;
                psm.WriteU32(c.At + 0x29A8, 0);
                c.At = 0x80070000;
                psm.WriteU32(c.At + 0x29B0, c.V0);
                goto readState;
            }

            // On the not-near path the 0xC00 in V0 becomes the angle, and flag 8 is set on nodes
            // 0, 1 and 2. The counter stops the loop at three nodes even on a longer chain, and a
            // shorter chain stops at its end.
            c.V1 = psm.ReadU32(c.S1 + 100);
            psm.WriteU16(c.S1 + 132, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6A9C;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0)
            {
                c.S2 = 0;
                goto readState;
            }
            c.S2 = 0;
            c.V1 = 3;
            do
            {
                Interrupts.Poll(c, m);

                c.V0 = psm.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 | 8;
                if (c.S2 == c.V1)
                {
                    psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    goto readState;
                }
                psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                c.S0 = psm.ReadU32(c.S0 + 0);
            } while (c.S0 != 0);
            goto readState;

        // This block does nothing unless three checks pass in order. The u16 global at 0x80072EB4
        // must equal 1, TE3_GetSideToPlayer must return a value other than the u16 global at
        // 0x80072E9C, and TE3_EntityIsNearPlayer must return nonzero.
        loc_801BC74C:
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU16(c.V1 + 0x2EB4);
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto readState;
            }
            c.S0 = 0x80070000;
            c.S0 = psm.ReadU16(c.S0 + 0x2E9C);
            c.RA = 0x801BC770;
            TE3_GetSideToPlayer(c, m);
            if (c.S0 == c.V0)
            {
                goto readState;
            }
            c.A0 = c.S1;
            c.RA = 0x801BC780;
            TE3_EntityIsNearPlayer(c, m);
            if (c.V0 == 0)
            {
                goto readState;
            }
            // The same call pair as in setup: A2 = -6 when bit 0x100 of +48 is clear, A2 = 6 when
            // set, with the bit read again between the two calls.
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.A0 = 0x640;
            }
            else
            {
                c.A0 = 0x640;
                c.A1 = 96;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 - 0x38AC);
                c.A2 = 4294967290u;
                c.RA = 0x801BC7B4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.A0 = 0x640;
                    goto showTiles;
                }
                c.A0 = 0x640;
            }

            c.A1 = 96;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x38AC);
            c.A2 = 6;
            c.RA = 0x801BC7E0;
            Dispatcher.Call(c, m, c.V0);

        // Clears flag 8 on node 0 always, on node 1 when bit 0x100 is clear, and on node 2 when it
        // is set. With the bit clear, node 2 keeps any flag set earlier, so the tail still skips
        // it.
        showTiles:
            c.V0 = psm.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6A9C;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                while (true)
                {
                    Interrupts.Poll(c, m);

                    if (c.S2 == c.A0)
                    {
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 == 0)
                        {
                            c.V0 = psm.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = psm.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 256;
                        if (c.V0 != 0)
                        {
                            c.V0 = psm.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 & 0xFFF7;
                            psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        }
                    }
                    if (c.S2 == 0)
                    {
                        c.V0 = psm.ReadU16(c.S0 + 50);
                        c.V0 = c.V0 & 0xFFF7;
                        psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    }
                    c.S0 = psm.ReadU32(c.S0 + 0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }

            // Clears +86, sets 0x800729A8 to 0 and 0x800729B0 to 2, and advances the step by one.
            c.V0 = 2;
            psm.WriteU16(c.S1 + 86, (ushort)(0));
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29A8, 0);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29B0, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto setState;

        // Moves the angle at +132 by 32 per call toward 0x1000 when bit 0x100 is clear, or toward
        // 0x800 when set, clamping on overshoot. The step advances only on the call that lands on
        // the limit; from 0xC00 that takes 0x400 / 32 = 32 calls.
        loc_801BC8BC:
            c.V0 = 24;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29A8, 0);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29B0, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = psm.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                psm.WriteU16(c.S1 + 132, (ushort)(c.V0));
                // Shifting left 16 and then arithmetic right 16 sign-extends the u16, so the angle
                // is compared as a signed 16-bit value.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0x1000) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x1000;
                }
                else
                {
                    c.V0 = 0x1000;
                    psm.WriteU16(c.S1 + 132, (ushort)(c.V0));
                }

                c.V1 = psm.ReadU16(c.S1 + 132);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = 0x1000;
                if (c.V1 != c.V0)
                {
                    goto readState;
                }
                c.V0 = psm.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                goto setState;
            }
            c.V0 = psm.ReadU16(c.S1 + 132);
            c.V0 = c.V0 - 32;
            psm.WriteU16(c.S1 + 132, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The test is < 0x801, so a value of exactly 0x800 is rewritten unchanged and anything
            // lower is raised to 0x800.
            c.V0 = ((int)c.V0 < 0x801) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x800;
            }
            else
            {
                c.V0 = 0x800;
                psm.WriteU16(c.S1 + 132, (ushort)(c.V0));
            }

            c.V1 = psm.ReadU16(c.S1 + 132);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = 0x800;
            if (c.V1 != c.V0)
            {
                goto readState;
            }
            c.V0 = psm.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto setState;

        // While the u32 global at 0x800729B0 is 4 or more as a signed value, this block jumps
        // straight to exit and the tail does not run. Otherwise it writes 0x2000 (bit 0x100 set)
        // or 0x8000 (clear) to 0x800729A8 and 3 to 0x800729B0.
        loc_801BC96C:
            c.V0 = 0x80070000;
            c.V0 = psm.ReadU32(c.V0 + 0x29B0);
            c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto exit;
            }
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = 0x2000;
            }
            else
            {
                c.V0 = 0x2000;
                c.V0 = 0x8000;
            }

            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29A8, c.V0);
            c.V0 = 3;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29B0, c.V0);
            goto readState;

        // Writes the reverse pair of the block above: 0x8000 when bit 0x100 is set, 0x2000 when
        // clear, and 4 to 0x800729B0. The step advances only once TE3_EntityIsNearPlayer returns
        // zero.
        loc_801BC9B8:
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = 0x8000;
            }
            else
            {
                c.V0 = 0x8000;
                c.V0 = 0x2000;
            }

            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29A8, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29B0, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801BC9EC;
            TE3_EntityIsNearPlayer(c, m);
            if (c.V0 != 0)
            {
                goto readState;
            }
            c.V0 = psm.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            goto setState;

        // Clears 0x800729A8, sets 0x800729B0 to 4 and moves the angle 32 per call back toward
        // 0xC00 from either side, down when bit 0x100 is clear and up when set. A value that
        // passes 0xC00 is clamped to it.
        loc_801BCA00:
            c.V0 = 4;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29A8, 0);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x29B0, c.V0);
            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = psm.ReadU16(c.S1 + 132);
                c.V0 = c.V0 - 32;
                psm.WriteU16(c.S1 + 132, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0xC01) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0xC00;
                    goto checkClosed;
                }
                c.V0 = 0xC00;
            }
            else
            {
                c.V0 = psm.ReadU16(c.S1 + 132);
                c.V0 = c.V0 + 32;
                psm.WriteU16(c.S1 + 132, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 0xC00) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0xC00;
                    goto checkClosed;
                }
                c.V0 = 0xC00;
            }

            psm.WriteU16(c.S1 + 132, (ushort)(c.V0));

        // Once the angle equals 0xC00, flag 8 is set on every node in the chain and the call pair
        // runs with A0 = 0x64D. Then +86 becomes 1 and the step is set to 1, because V0 is 1 when
        // setSolid falls into setState.
        checkClosed:
            c.V1 = psm.ReadU16(c.S1 + 132);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = 0xC00;
            if (c.V1 != c.V0)
            {
                goto readState;
            }
            c.V0 = psm.ReadU32(c.S1 + 100);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6A9C;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);

                    c.V0 = psm.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                    psm.WriteU16(c.S0 + 50, (ushort)(c.V0));
                    c.S0 = psm.ReadU32(c.S0 + 0);
                } while (c.S0 != 0);
            }

            c.V0 = psm.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.A0 = 0x64D;
            }
            else
            {
                c.A0 = 0x64D;
                c.A1 = 96;
                c.V0 = 0x80040000;
                c.V0 = psm.ReadU32(c.V0 - 0x38AC);
                c.A2 = 4294967290u;
                c.RA = 0x801BCB08;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psm.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.A0 = 0x64D;
                    goto setSolid;
                }
                c.A0 = 0x64D;
            }

            c.A1 = 96;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x38AC);
            c.A2 = 6;
            c.RA = 0x801BCB34;
            Dispatcher.Call(c, m, c.V0);

        setSolid:
            c.V0 = 1;
            psm.WriteU16(c.S1 + 86, (ushort)(c.V0));

        // setState stores V0 as the new step. Each block that jumps here leaves either the step
        // plus one or 1 in V0.
        setState:
            psm.WriteU16(c.S1 + 44, (ushort)(c.V0));

        // readState puts the current step in V1 for the test below. Steps 6 and above reach that
        // test with V1 set at the top of the method.
        readState:
            c.V1 = psm.ReadU16(c.S1 + 44);
        }
        c.V0 = 1;
        // When the step is not 1, calls the function pointer at 0x80040000 - 0x38E4 with (1, 32)
        // and then the one at 0x80040000 - 0x38E0 with (1, 1).
        if (c.V1 == c.V0)
        {
            c.A0 = 1;
        }
        else
        {
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x38E4);
            c.A1 = 32;
            c.RA = 0x801BCB64;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = psm.ReadU32(c.V0 - 0x38E0);
            c.A1 = 1;
            c.RA = 0x801BCB7C;
            Dispatcher.Call(c, m, c.V0);
        }

        // S4 is +2 minus the +134 offset, moved one unit further: minus 1 when bit 0x100 is set,
        // plus 1 when clear. With +2 = 200 after setup and offset 4 (bit clear), S4 = 200 - 4 + 1
        // = 197.
        c.A0 = psm.ReadU16(c.S1 + 2);
        c.V1 = psm.ReadU16(c.S1 + 134);
        c.V0 = psm.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 1;
            goto positionTiles;
        }

        c.S4 = c.A0 + 1;

    positionTiles:
        c.V0 = psm.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6A9C;
        c.S0 = c.V1 + c.V0;
        // S3 is the sign-extended angle. The result of S3 < 0xE01 is stored at SP+0x10 because T1
        // is a temporary register that the rcos and rsin calls need not keep. FP = (angle & 0x3FF)
        // >> 4 runs 0–63: 0xC00 gives 0, 0xE00 gives 32 and 0xFFF gives 63. S6 copies FP, and S5
        // is FP + 63.
        c.V1 = psm.ReadU16(c.S1 + 132);
        if (c.S0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = ((int)c.S3 < 0xE01) ? 1u : 0u;
            psm.WriteU32(c.SP + 0x10, (c.T1));
            c.V0 = c.V1 & 0x3FF;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            while (true)
            {
                Interrupts.Poll(c, m);

                // Nodes with flag 8 set in +50 are skipped, so their fields keep their last
                // values.
                c.V0 = psm.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0)
                {
                    c.V0 = psm.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 256;
                    if (c.V0 == 0)
                    {
                        // With bit 0x100 clear, node 0 gets S7 = S4 + 2*(rcos(angle) >> 8) at
                        // +8/+32, and S7 is kept for later nodes. +20/+44 is that value minus
                        // (3*(rsin(angle) >> 4)) >> 7. An rcos result of 4096 with rsin 0 gives S7
                        // = S4 + 32 and +20 = S7. From 0xF81 upward, +20 is S7 + 1 instead.
                        if (c.S2 != 0)
                        {
                            c.V0 = 0x1000;
                        }
                        else
                        {
                            c.V0 = 0x1000;
                            c.A0 = c.S3;
                            c.RA = 0x801BCC30;
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            psm.WriteU16(c.S0 + 32, (ushort)(c.S7));
                            psm.WriteU16(c.S0 + 8, (ushort)(c.S7));
                            c.RA = 0x801BCC50;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = psm.ReadU16(c.S0 + 8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            psm.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            psm.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            c.V0 = ((int)c.S3 < 0xF81) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = psm.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 1;
                                psm.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                psm.WriteU16(c.S0 + 20, (ushort)(c.V0));
                            }

                            // The byte pairs +12/+36 and +24/+48 get 0xB1 and 0xB7 while the angle
                            // is at most 0xE00, else 0xB2 and 0xB6. The bytes at 16–18 and 40–42
                            // get 0x3F at exactly 0x1000, else 0x7F - FP, which is 0x5F at 0xE00.
                            c.T1 = psm.ReadU32(c.SP + 0x10);
                            if (c.T1 != 0)
                            {
                                c.V0 = 0xB2;
                            }
                            else
                            {
                                c.V0 = 0xB2;
                                psm.WriteU8(c.S0 + 36, (byte)(c.V0));
                                psm.WriteU8(c.S0 + 12, (byte)(c.V0));
                                c.V0 = 0xB6;
                                goto setLowerClut;
                            }
                            c.V0 = 0xB1;
                            psm.WriteU8(c.S0 + 36, (byte)(c.V0));
                            psm.WriteU8(c.S0 + 12, (byte)(c.V0));
                            c.V0 = 0xB7;

                        setLowerClut:
                            psm.WriteU8(c.S0 + 48, (byte)(c.V0));
                            psm.WriteU8(c.S0 + 24, (byte)(c.V0));
                            c.V0 = 0x1000;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x7F;
                                goto fadeColor;
                            }
                            c.V0 = 0x7F;
                            c.V0 = 0x3F;
                            goto setBottomColor;
                        }
                        // With bit 0x100 clear, later nodes run from S4 at +8/+32 to node 0's S7
                        // at +20/+44. Their bytes at 4–6 and 28–30 get 0x3F at angle 0x1000, else
                        // FP, which is 0 at 0xC00 and 32 at 0xE00.
                        psm.WriteU16(c.S0 + 32, (ushort)(c.S4));
                        psm.WriteU16(c.S0 + 8, (ushort)(c.S4));
                        psm.WriteU16(c.S0 + 44, (ushort)(c.S7));
                        if (c.S3 != c.V0)
                        {
                            psm.WriteU16(c.S0 + 20, (ushort)(c.S7));
                        }
                        else
                        {
                            psm.WriteU16(c.S0 + 20, (ushort)(c.S7));
                            c.V0 = 0x3F;
                            goto setTopColor;
                        }
                        psm.WriteU8(c.S0 + 5, (byte)(c.S6));
                        psm.WriteU8(c.S0 + 6, (byte)(c.S6));
                        psm.WriteU8(c.S0 + 4, (byte)(c.S6));
                        psm.WriteU8(c.S0 + 29, (byte)(c.S6));
                        psm.WriteU8(c.S0 + 30, (byte)(c.S6));
                        psm.WriteU8(c.S0 + 28, (byte)(c.S6));
                        goto nextTile;
                    }
                    // With bit 0x100 set, later nodes go through placeClosedTile: S7 - 1 at +8/+32
                    // and S4 at +20/+44, the mirror of the clear case.
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S7 - 1;
                        goto placeClosedTile;
                    }
                    // With bit 0x100 set, node 0 gets S7 at +20/+44, and +8/+32 is S7 plus
                    // (3*(rsin >> 4)) >> 7. Below 0x880, +8/+32 is S7 - 1 instead. An rcos result
                    // of -4096 gives S7 = S4 - 32.
                    c.V0 = c.S7 - 1;
                    c.A0 = c.S3;
                    c.RA = 0x801BCD24;
                    SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    psm.WriteU16(c.S0 + 44, (ushort)(c.S7));
                    psm.WriteU16(c.S0 + 20, (ushort)(c.S7));
                    c.RA = 0x801BCD44;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = psm.ReadU16(c.S0 + 20);
                    c.V1 = (uint)((int)c.V1 >> 7);
                    c.V0 = c.V0 + c.V1;
                    psm.WriteU16(c.S0 + 32, (ushort)(c.V0));
                    psm.WriteU16(c.S0 + 8, (ushort)(c.V0));
                    c.V0 = ((int)c.S3 < 0x880) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = ((int)c.S3 < 0xA00) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = ((int)c.S3 < 0xA00) ? 1u : 0u;
                        c.V0 = psm.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 - 1;
                        psm.WriteU16(c.S0 + 32, (ushort)(c.V0));
                        psm.WriteU16(c.S0 + 8, (ushort)(c.V0));
                        c.V0 = ((int)c.S3 < 0xA00) ? 1u : 0u;
                    }
                    // The byte pairs get 0xB2/0xB6 below 0xA00 and 0xB1/0xB7 above it. At exactly
                    // 0xA00 neither test passes, so those bytes keep their old values. The bytes
                    // at 4–6 and 28–30 then get 0x7F at exactly 0x800, else S5 = FP + 63 through
                    // setTopFade.
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xB2;
                    }
                    else
                    {
                        c.V0 = 0xB2;
                        psm.WriteU8(c.S0 + 36, (byte)(c.V0));
                        psm.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 0xB6;
                        psm.WriteU8(c.S0 + 48, (byte)(c.V0));
                        psm.WriteU8(c.S0 + 24, (byte)(c.V0));
                    }
                    c.V0 = ((int)c.S3 < 0xA01) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x800;
                    }
                    else
                    {
                        c.V0 = 0x800;
                        c.V0 = 0xB1;
                        psm.WriteU8(c.S0 + 36, (byte)(c.V0));
                        psm.WriteU8(c.S0 + 12, (byte)(c.V0));
                        c.V0 = 0xB7;
                        psm.WriteU8(c.S0 + 48, (byte)(c.V0));
                        psm.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = 0x800;
                    }
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 0x7F;
                        goto setTopFade;
                    }
                    c.V0 = 0x7F;

                setTopColor:
                    psm.WriteU8(c.S0 + 5, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 6, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 4, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 29, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 30, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 28, (byte)(c.V0));
                    goto nextTile;

                setTopFade:
                    psm.WriteU8(c.S0 + 5, (byte)(c.S5));
                    psm.WriteU8(c.S0 + 6, (byte)(c.S5));
                    psm.WriteU8(c.S0 + 4, (byte)(c.S5));
                    psm.WriteU8(c.S0 + 29, (byte)(c.S5));
                    psm.WriteU8(c.S0 + 30, (byte)(c.S5));
                    psm.WriteU8(c.S0 + 28, (byte)(c.S5));
                    goto nextTile;

                placeClosedTile:
                    psm.WriteU16(c.S0 + 32, (ushort)(c.V0));
                    psm.WriteU16(c.S0 + 8, (ushort)(c.V0));
                    c.V0 = 0x800;
                    psm.WriteU16(c.S0 + 44, (ushort)(c.S4));
                    // Bottom bytes get 0x3F at angle 0x800, else 0x3F - FP through fadeColor. V0
                    // is 0x3F here, not the 0x7F used by node 0 in the clear case, so angle 0x900
                    // gives FP = 16 and a value of 0x2F.
                    if (c.S3 != c.V0)
                    {
                        psm.WriteU16(c.S0 + 20, (ushort)(c.S4));
                    }
                    else
                    {
                        psm.WriteU16(c.S0 + 20, (ushort)(c.S4));
                        c.V0 = 0x3F;
                        goto setBottomColor;
                    }
                    c.V0 = 0x3F;

                fadeColor:
                    c.V0 = c.V0 - c.FP;

                setBottomColor:
                    psm.WriteU8(c.S0 + 17, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 18, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 16, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 41, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 42, (byte)(c.V0));
                    psm.WriteU8(c.S0 + 40, (byte)(c.V0));
                }

            // Follows the next pointer at +0 until it is zero. S2 counts nodes, so only node 0
            // gets the rcos/rsin shape and later nodes reuse S7.
            nextTile:
                c.S0 = psm.ReadU32(c.S0 + 0);
                if (c.S0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 1;
            }

            c.S2 = c.S2 + 1;
        }

        // +86 is sign-extended and tested: nonzero selects row entries 0–3, zero selects entries
        // 4–7. The row is 16 bytes at 0x80180AB8 + 16 * (low byte of +48), so a low byte of 2
        // starts the row at 0x80180AD8.
        c.V0 = psm.ReadU16(c.S1 + 86);
        c.V0 = c.V0 << 16;
        c.A0 = psm.ReadU8(c.S1 + 48);
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 == 0)
        {
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            // A3 points at a group of globals: the u16s at +0 and +4 are added to the entity's +2
            // and +6, the u32 at +0x16 is the row stride, and the u32 at 0x80072B34 is the grid
            // base. A1 starts at -24 and rises by 16, giving vertical offsets -24, -8, 8 and 24.
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x2B3E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0xAB8;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 4294967272u;
            while (true)
            {
                Interrupts.Poll(c, m);

                // Row = sign-extended (+6 + A1 + global) >> 4. With +6 = 100 and the global at 0,
                // the four rows are 76>>4 = 4, 92>>4 = 5, 108>>4 = 6 and 124>>4 = 7. The column is
                // (+2 + global) >> 4 worked out the same way, and the u16 is written at base +
                // 2*(column + row*stride).
                c.V0 = psm.ReadU16(c.S1 + 6);
                c.V1 = psm.ReadU16(c.A3 + 4);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = psm.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                // The cell address uses LO, the low 32 bits of the signed row-times-stride
                // product.
                c.LO = c.V0; c.HI = (uint)(((long)(int)c.V0 * (int)c.V1) >> 32); c.LO = (uint)((long)(int)c.V0 * (int)c.V1);
                c.A0 = psm.ReadU16(c.A2 + 0);
                c.A2 = c.A2 + 2;
                c.S2 = c.S2 + 1;
                c.S4 = psm.ReadU16(c.S1 + 2);
                c.V1 = psm.ReadU16(c.A3 + 0);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 + 0x2B34);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                psm.WriteU16(c.V0, (ushort)(c.A0));
                // Exactly four cells are written on each call, one per table entry.
                c.V0 = ((int)c.S2 < 0x4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 16;
            }
            c.A1 = c.A1 + 16;
            goto exit;
        }

        // The same four-cell write as above, but it reads each row's entries 4–7 (A2 + 8) and is
        // used when +86 is zero.
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 0x2B3E;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0xAB8;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 4294967272u;
        while (true)
        {
            Interrupts.Poll(c, m);

            c.V0 = psm.ReadU16(c.S1 + 6);
            c.V1 = psm.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = psm.ReadU32(c.A3 + 0x16);
            c.V0 = (uint)((int)c.V0 >> 20);
            c.LO = c.V0; c.HI = (uint)(((long)(int)c.V0 * (int)c.V1) >> 32); c.LO = (uint)((long)(int)c.V0 * (int)c.V1);
            c.A0 = psm.ReadU16(c.A2 + 8);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            c.S4 = psm.ReadU16(c.S1 + 2);
            c.V1 = psm.ReadU16(c.A3 + 0);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 + 0x2B34);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.V0, (ushort)(c.A0));
            c.V0 = ((int)c.S2 < 0x4) ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;

    // Restores every register saved at entry and releases the 0x40-byte frame. The setup failure
    // path and the early return in loc_801BC96C jump straight here.
    exit:
        c.RA = psm.ReadU32(c.SP + 0x3C);
        c.FP = psm.ReadU32(c.SP + 0x38);
        c.S7 = psm.ReadU32(c.SP + 0x34);
        c.S6 = psm.ReadU32(c.SP + 0x30);
        c.S5 = psm.ReadU32(c.SP + 0x2C);
        c.S4 = psm.ReadU32(c.SP + 0x28);
        c.S3 = psm.ReadU32(c.SP + 0x24);
        c.S2 = psm.ReadU32(c.SP + 0x20);
        c.S1 = psm.ReadU32(c.SP + 0x1C);
        c.S0 = psm.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x40;
    }
}
