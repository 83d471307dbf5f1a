/*
 * Advances one member of a twelve-member chain by one frame; the member's address comes in A0 and
 * its chain index is read from 0x30. Index 0 spawns the other eleven into the following 0xBC-byte
 * slots, and every member finds index 0 and index 11 by offsetting its own address by multiples of
 * 0xBC. Control passes through a position gate on index 0 (below step 7 only), a shared reaction
 * to hits recorded on index 11, a step machine dispatched through a jump table, and common
 * per-frame updates ending with each member trailing the one before it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Takes the register file and memory. The memory must be a PSMemory, because the cast below
    /// throws InvalidCastException for any other IMemory. On entry A0 holds the entity address, and
    /// the method's effects land in that entity's fields, its neighbours' fields and a few globals.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801D8150(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Opens a 0x30-byte frame and stores S0 to S4 and RA at 0x18 to 0x2C, so the matching
        // loads at Restore can put them back. Every path except the default jump-table case
        // reaches Restore.
        c.SP -= 0x30;
        p.WriteU32(c.SP + 0x20, c.S2);
        // S2 keeps this entity's address for the whole method. Only the follow step at the end
        // moves it briefly to the previous slot.
        c.S2 = c.A0;
        p.WriteU32(c.SP + 0x2C, c.RA);
        p.WriteU32(c.SP + 0x28, c.S4);
        p.WriteU32(c.SP + 0x24, c.S3);
        p.WriteU32(c.SP + 0x1C, c.S1);
        p.WriteU32(c.SP + 0x18, c.S0);
        // V1 is the current step. S4 is the chain index, which index 0 writes as 1 to 11 into the
        // members it spawns.
        c.V1 = p.ReadU16(c.S2 + 0x2C);
        c.S4 = p.ReadU16(c.S2 + 0x30);

        // Segments outside the visible area are skipped while the head is active.
        bool active = c.V1 < 7;
        // The shift-and-add sequence computes S4 * 0xBC: (2·S4 + S4) << 4 is 48·S4, minus S4 is
        // 47·S4, and << 2 is 188·S4. For S4 = 3 that is 564, so S3 lands on the index 0 slot three
        // slots back.
        c.V0 = c.S4 << 1;
        if (active)
        {
            c.V0 += c.S4;
            c.V0 <<= 4;
            c.V0 -= c.S4;
            c.V0 <<= 2;
            c.S3 = c.S2 - c.V0;
            c.V0 = p.ReadU16(c.S3 + 0x2);
            // Adding 0x80 and masking to 16 bits turns index 0's signed X into one unsigned test
            // for -128..384, and the next check takes Y 0..384 as unsigned. For example, X = -100
            // gives 28 and passes, while X = -129 wraps to 0xFFFF and fails.
            c.V0 += 0x80;
            c.V0 &= 0xFFFF;
            c.V0 = c.V0 < 0x201 ? 1u : 0u;
            // Failing either test skips the hit reaction, the step machine and all per-frame
            // updates for this frame, but the saved registers are still restored.
            if (c.V0 == 0) goto Restore;
            c.V0 = p.ReadU16(c.S3 + 0x6);
            c.V0 = c.V0 < 0x181 ? 1u : 0u;
            if (c.V0 == 0) goto Restore;
        }

        c.V0 = c.S4 << 1;
        c.V0 += c.S4;
        c.V0 <<= 4;
        c.V0 -= c.S4;
        c.V0 <<= 2;
        c.V0 = c.S2 - c.V0;
        // 0x814 is 11 * 0xBC, so S3 now addresses the index 11 slot whichever member is running.
        c.S3 = c.V0 + 0x814;
        c.V0 = 0x1;
        // In step 1 the link at 0x60 is rewritten. Members 1 to 11 point at the previous slot, and
        // index 0 points at index 11.
        if (c.V1 == c.V0)
        {
            c.V0 = c.S2 - 0xBC;
            p.WriteU32(c.S2 + 0x60, c.S4 != 0 ? c.V0 : c.S3);
        }

        // Reaction of the chain to a hit on the last segment.
        c.V0 = p.ReadU8(c.S3 + 0x48);
        // Only the low four bits of the byte at 0x48 of index 11 are tested. Any nonzero value
        // triggers the reaction in each member that is itself still below step 7.
        c.V0 &= 0xF;
        if (c.V0 != 0)
        {
            c.V0 = p.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 < 7 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU32(c.S3 + 0x34);
                c.V0 &= 0x100;
                // Bit 0x100 in index 11's flag word at 0x34 selects the kill path. Without it the
                // hurt logic in the else branch runs.
                bool killed = c.V0 != 0;
                c.V0 = 0x3;
                if (killed)
                {
                    c.A0 = 0x731;
                    c.RA = 0x801D8248;
                    Dispatcher.Call(c, m, 0x801CC658);
                    c.S0 = 0x0;
                    c.A1 = 0x7;
                    c.V1 = 0xC0;
                    // S3 - 0x7E0 is the flag word (+0x34) of index 0, because 11 * 0xBC - 0x34 =
                    // 0x7E0. As A0 steps 0xBC per slot, A0+8, A0-8 and A0+0x52 reach fields 0x3C,
                    // 0x2C and 0x86 of each slot.
                    c.A0 = c.S3 - 0x7E0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU32(c.A0);
                        c.S0 += 1;
                        p.WriteU16(c.A0 + 0x8, (ushort)0);
                        p.WriteU16(c.A0 - 0x8, (ushort)c.A1);
                        p.WriteU16(c.A0 + 0x52, (ushort)c.V1);
                        c.V0 |= 0x100;
                        p.WriteU32(c.A0, c.V0);
                        // S0 is compared after its increment, so the body runs exactly twelve
                        // times, once per index 0 to 11. Each member gets step 7, a cleared 0x3C,
                        // 0xC0 at 0x86 and bit 0x100 set in its flags.
                        c.V0 = (int)c.S0 < 12 ? 1u : 0u;
                        if (c.V0 == 0) break;
                        c.A0 += 0xBC;
                    }
                    c.A0 += 0xBC;
                }
                else
                {
                    c.V1 = p.ReadU16(c.S3 + 0x2C);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = p.ReadU16(c.S3 + 0x2C);
                        // (step - 5) < 2 as an unsigned test matches exactly 5 and 6, because
                        // smaller steps wrap to large values. While index 11 is in step 3, 5 or 6,
                        // the hurt logic is skipped.
                        c.V0 -= 5;
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x3E);
                            c.V0 = (int)c.V0 < 31 ? 1u : 0u;
                            bool weak = c.V0 != 0;
                            c.V0 = 0xB;
                            bool finalBlow = false;
                            // Only index 11 can take the final-blow branch. The 0x3E value of
                            // index 11 must be below 31 (read signed, so negatives count) and its
                            // own 0x8A marker must still be 0. Setting the marker to 1 sends later
                            // hits to the hurt branch instead.
                            if (weak && c.S4 == c.V0)
                            {
                                c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x8A);
                                finalBlow = c.V0 == 0;
                                c.V0 = 0x1;
                            }

                            if (finalBlow)
                            {
                                // Final blow: marks 0x8A, sets the pointer at 0x4C to 0x801822B4
                                // with 0x50 and 0x52 cleared, sets bit 0x04 of byte 0x19 and moves
                                // index 11 to step 3. A later step clears that bit again once 0x90
                                // reaches 0x6000.
                                p.WriteU16(c.S2 + 0x8A, (ushort)c.V0);
                                c.V0 = 0x80180000;
                                c.V0 += 0x22B4;
                                p.WriteU32(c.S2 + 0x4C, c.V0);
                                c.V0 = p.ReadU8(c.S2 + 0x19);
                                c.V1 = 0x3;
                                p.WriteU16(c.S2 + 0x50, (ushort)0);
                                p.WriteU16(c.S2 + 0x52, (ushort)0);
                                p.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
                                c.V0 |= 0x4;
                                p.WriteU8(c.S2 + 0x19, (byte)c.V0);
                            }
                            else
                            {
                                // Hurt branch: calls 0x801CC658 with 0x730, then saves the current
                                // step in 0x2E unless the member is already in step 5 or 6.
                                // Repeated hits therefore keep the step to return to rather than
                                // overwriting it with 5 or 6.
                                c.A0 = 0x730;
                                c.RA = 0x801D82E4;
                                Dispatcher.Call(c, m, 0x801CC658);
                                c.V1 = p.ReadU16(c.S2 + 0x2C);
                                c.V0 = c.V1 - 5;
                                c.V0 = c.V0 < 2 ? 1u : 0u;
                                if (c.V0 == 0)
                                {
                                    p.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
                                }
                                // Every member taking this branch enters step 5 with 0x28 (40)
                                // loaded into the timer at 0x86.
                                c.V0 = 0x5;
                                p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                                c.V0 = 0x28;
                                p.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x3E);
                                c.V0 = (int)c.V0 < 31 ? 1u : 0u;
                                bool low = c.V0 != 0;
                                c.V0 = 0xB;
                                // Index 11 whose 0x3E is 31 or more also gets pointer 0x80182280
                                // at 0x4C, with 0x50 and 0x52 reset.
                                if (!low && c.S4 == c.V0)
                                {
                                    c.V0 = 0x80180000;
                                    c.V0 += 0x2280;
                                    p.WriteU16(c.S2 + 0x50, (ushort)0);
                                    p.WriteU16(c.S2 + 0x52, (ushort)0);
                                    p.WriteU32(c.S2 + 0x4C, c.V0);
                                }
                            }
                        }
                    }
                }
            }
        }

        // State machine, indexed by the step at offset 0x2C.
        c.V1 = p.ReadU16(c.S2 + 0x2C);
        // The table at 0x801C1738 has one word per step 0 to 9, and V0 is the byte offset step *
        // 4. Steps 10 and above skip the machine and go straight to the per-frame updates.
        bool inTable = c.V1 < 10;
        c.V0 = c.V1 << 2;
        if (inTable)
        {
            c.At = 0x801C0000;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At + 0x1738);
            // Cases are chosen by the address read from the table, not by the step number, so the
            // mapping from step to case is set by the table's contents.
            switch (c.V0)
            {
                case 0x801D8398:
                {
                    // Init: the head spawns its segments, every segment sets itself up.
                    c.V0 = 0x3;
                    // Only index 0 spawns. S3 walks destination slots starting at the next one,
                    // and S1 tracks slot + 0x14, so S1 + 0x1C is the new slot's 0x30 index and S1
                    // itself is its 0x14 facing.
                    if (c.S4 == 0)
                    {
                        c.S3 = c.S2 + 0xBC;
                        c.S0 = 0x1;
                        c.S1 = c.S2 + 0xD0;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 0x3D;
                            c.A1 = c.S3;
                            c.RA = 0x801D83B8;
                            // Each new entity is created with id 0x3D in slot S3, then given index
                            // S0 and index 0's current facing from 0x14.
                            CreateEntityFromCurrentEntity_no0(c, m);
                            p.WriteU16(c.S1 + 0x1C, (ushort)c.S0);
                            c.S0 += 1;
                            c.V0 = p.ReadU16(c.S2 + 0x14);
                            c.S3 += 0xBC;
                            p.WriteU16(c.S1, (ushort)c.V0);
                            // The check after the increment stops when S0 reaches 12, so exactly
                            // eleven slots are filled with indices 1 to 11. The last one is the
                            // slot other members reach through +0x814.
                            c.V0 = (int)c.S0 < 12 ? 1u : 0u;
                            if (c.V0 == 0) break;
                            c.S1 += 0xBC;
                        }
                        c.S1 += 0xBC;
                        c.V0 = 0x3;
                    }
                    c.A0 = 0x80180000;
                    c.A0 += 0xAF4;
                    // Byte 0x19 is set to 3 for every index before InitializeEntity_no0 runs with
                    // the data at 0x80180AF4.
                    p.WriteU8(c.S2 + 0x19, (byte)c.V0);
                    c.RA = 0x801D83EC;
                    InitializeEntity_no0(c, m);
                    c.A0 = 0xB;
                    c.V1 = 0xFBFF0000;
                    // Index 11 clears bit 0x04000000 of its flags at 0x34, using the mask
                    // 0xFBFF0000 | 0xFFFF = 0xFBFFFFFF.
                    if (c.S4 == c.A0)
                    {
                        c.V0 = p.ReadU32(c.S2 + 0x34);
                        c.V1 |= 0xFFFF;
                        c.V0 &= c.V1;
                        p.WriteU32(c.S2 + 0x34, c.V0);
                    }
                    // 0x56 becomes 1 for index 0, 2 for index 11 and 9 for indices 1 to 10.
                    c.V0 = 0x1;
                    if (c.S4 != 0)
                    {
                        c.V0 = 0x9;
                        if (c.S4 == c.A0)
                        {
                            c.V0 = 0x2;
                        }
                    }
                    p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                    // 0x24 is the halfword at 0x800733FC, minus 0x20, plus twice the index, so
                    // higher indices get larger values. For index 3 it is the base minus 26, kept
                    // to 16 bits.
                    c.V1 = c.S4 << 1;
                    c.A0 = 0xFFE0;
                    c.V0 = 0x80070000;
                    c.V0 = p.ReadU16(c.V0 + 0x33FC);
                    c.V1 += c.A0;
                    c.V0 += c.V1;
                    p.WriteU16(c.S2 + 0x24, (ushort)c.V0);
                    c.RA = 0x801D8440;
                    // The low bit of GetSideToPlayer_no0's result replaces the facing at 0x14,
                    // including the value index 0 copied in at spawn.
                    GetSideToPlayer_no0(c, m);
                    c.V0 &= 1;
                    p.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                    // Index 0 sets 0x46/0x47 to 12/12 and 0x10/0x12 to -8/8. Index 11 sets
                    // 12-bit-free values 16/8 and 16/0. No other index writes these fields here.
                    if (c.S4 == 0)
                    {
                        c.V0 = 0xC;
                        p.WriteU8(c.S2 + 0x46, (byte)c.V0);
                        p.WriteU8(c.S2 + 0x47, (byte)c.V0);
                        c.V0 = 0xFFFFFFF8;
                        p.WriteU16(c.S2 + 0x10, (ushort)c.V0);
                        c.V0 = 0x8;
                        p.WriteU16(c.S2 + 0x12, (ushort)c.V0);
                    }
                    c.V0 = 0xB;
                    if (c.S4 == c.V0)
                    {
                        c.V0 = 0x10;
                        p.WriteU8(c.S2 + 0x46, (byte)c.V0);
                        c.V0 = 0x8;
                        p.WriteU8(c.S2 + 0x47, (byte)c.V0);
                        c.V0 = 0x10;
                        p.WriteU16(c.S2 + 0x10, (ushort)c.V0);
                        p.WriteU16(c.S2 + 0x12, (ushort)0);
                    }
                    else
                    {
                        // Every index except 11, including 0, gets 0x3E = 0x7FFF, the largest
                        // signed halfword. Index 11 keeps its own 0x3E, which the hit logic
                        // compares against 31.
                        c.V0 = 0x7FFF;
                        p.WriteU16(c.S2 + 0x3E, (ushort)c.V0);
                    }
                    // The phase at 0x7E starts at 384 * index ((3 * index) << 7), so index 2
                    // starts at 768. 0x88 starts at 0x480 for all.
                    c.V0 = c.S4 << 1;
                    c.V0 += c.S4;
                    c.V0 <<= 7;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V0);
                    c.V0 = 0x480;
                    p.WriteU16(c.S2 + 0x88, (ushort)c.V0);
                    // 0x82 starts at 0x100 + 64 * index, and the first three indices are then
                    // reduced: index 0 to 0x100/4 = 0x40, index 1 to 0x140/2 = 0xA0, index 2 to
                    // 0x180·3/4 = 0x120. Index 11, for example, keeps 0x3C0.
                    c.V0 = c.S4 << 6;
                    c.V0 += 0x100;
                    p.WriteU16(c.S2 + 0x82, (ushort)c.V0);
                    if (c.S4 == 0)
                    {
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // Adding 3 before the arithmetic shift by 2 (and the sign bit before the
                        // shift by 1 below) makes negative values round toward zero, as signed
                        // division does.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 += 3;
                        }
                        c.V0 = (uint)((int)c.V0 >> 2);
                        p.WriteU16(c.S2 + 0x82, (ushort)c.V0);
                    }
                    c.V0 = 0x1;
                    if (c.S4 == c.V0)
                    {
                        c.V0 = p.ReadU16(c.S2 + 0x82);
                        c.V0 <<= 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 >>= 31;
                        c.V1 += c.V0;
                        c.V1 = (uint)((int)c.V1 >> 1);
                        p.WriteU16(c.S2 + 0x82, (ushort)c.V1);
                    }
                    c.V0 = 0x2;
                    if (c.S4 == c.V0)
                    {
                        c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x82);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 += 3;
                        }
                        c.V0 = (uint)((int)c.V0 >> 2);
                        p.WriteU16(c.S2 + 0x82, (ushort)c.V0);
                    }
                    break;
                }
                case 0x801D853C:
                {
                    c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x2);
                    bool insideRight = (int)c.V1 < 288;
                    c.V0 = (int)c.V1 < -31 ? 1u : 0u;
                    bool skipCount = false;
                    if (!insideRight && c.V0 != 0)
                    {
                        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x6);
                        c.V0 = (int)c.V0 < 232 ? 1u : 0u;
                        skipCount = c.V0 == 0;
                    }
                    if (!skipCount)
                    {
                        // The counter at 0x84 is bumped, and the phase advances by 0x30 each frame
                        // in this step.
                        c.V0 = p.ReadU16(c.S2 + 0x84);
                        c.V0 += 1;
                        p.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                    }
                    c.V0 = p.ReadU16(c.S2 + 0x7E);
                    c.V1 = p.ReadU16(c.S2 + 0x84);
                    c.V0 += 0x30;
                    c.V1 &= 0x1F;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V0);
                    // When the counter's low five bits reach 31 (31, 63, 95, ...) and this is
                    // index 11, it sets pointer 0x8018228C at 0x4C, calls 0x801CC658 with 0x6AB
                    // and moves to step 2. Other indices just keep counting.
                    c.V0 = 0x1F;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 0xB;
                        break;
                    }
                    c.V0 = 0xB;
                    c.A0 = 0x6AB;
                    if (c.S4 != c.V0) break;
                    c.V0 = 0x80180000;
                    c.V0 += 0x228C;
                    p.WriteU16(c.S2 + 0x50, (ushort)0);
                    p.WriteU16(c.S2 + 0x52, (ushort)0);
                    p.WriteU32(c.S2 + 0x4C, c.V0);
                    c.RA = 0x801D85BC;
                    Dispatcher.Call(c, m, 0x801CC658);
                    c.V0 = 0x2;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    break;
                }
                case 0x801D85C4:
                    c.V0 = p.ReadU16(c.S2 + 0x7E);
                    c.A0 = 0x0;
                    c.V0 += 0x30;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V0);
                    // The routine address is loaded from the global word at 0x8003C7C4 and called
                    // with A0 = A1 = 0. Several steps below use the same pointer.
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 0x383C);
                    c.A1 = 0x0;
                    c.RA = 0x801D85E8;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = 0x2F0000;
                    // The 32-bit read at 0x50 checks both halfwords at once. It matches when 0x50
                    // holds 8 and 0x52 holds 0x2F, and then the call with 0x6D1 and spawnSeed(0)
                    // run.
                    c.V0 = p.ReadU32(c.S2 + 0x50);
                    c.V1 |= 0x8;
                    if (c.V0 == c.V1)
                    {
                        c.A0 = 0x6D1;
                        c.RA = 0x801D8604;
                        Dispatcher.Call(c, m, 0x801CC658);
                        c.A0 = 0x0;
                        c.RA = 0x801D860C;
                        spawnSeed(c, m);
                    }
                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x52);
                    // A negative 0x52 ends this step: the member returns to step 1 and 0x56
                    // becomes 2.
                    bool running = (int)c.V0 >= 0;
                    c.V0 = 0x1;
                    if (running) break;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    c.V0 = 0x2;
                    p.WriteU16(c.S2 + 0x56, (ushort)c.V0);
                    break;
                case 0x801D862C:
                    // 0x90 grows by 0x180 per frame and is passed to rsin sign-extended. The
                    // result, shifted right by 3, goes to 0x1E.
                    c.V1 = p.ReadU16(c.S2 + 0x90);
                    c.V0 = p.ReadU16(c.S2 + 0x7E);
                    c.V1 += 0x180;
                    c.A0 = c.V1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.V0 += 0x100;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V0);
                    p.WriteU16(c.S2 + 0x90, (ushort)c.V1);
                    c.RA = 0x801D8650;
                    SoTN_main.rsin(c, m);
                    c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x90);
                    c.V0 = (uint)((int)c.V0 >> 3);
                    // Bit 0x04 of byte 0x19 is cleared while 0x90, read signed, is at least
                    // 0x6000, which takes 64 frames starting from 0. Once 0x90 passes 0x7FFF it
                    // reads as negative and the test fails again.
                    c.V1 = (int)c.V1 < 0x6000 ? 1u : 0u;
                    p.WriteU16(c.S2 + 0x1E, (ushort)c.V0);
                    if (c.V1 == 0)
                    {
                        c.V0 = p.ReadU8(c.S2 + 0x19);
                        c.V0 &= 0xFB;
                        p.WriteU8(c.S2 + 0x19, (byte)c.V0);
                    }
                    c.A0 = 0x0;
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 0x383C);
                    c.A1 = 0x0;
                    c.RA = 0x801D868C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x52);
                    c.A0 = 0x6AB;
                    // When 0x52 turns negative, the step sets pointer 0x80182300, calls 0x801CC658
                    // with 0x6AB and advances the step by one.
                    if ((int)c.V0 >= 0) break;
                    c.V0 = 0x80180000;
                    c.V0 += 0x2300;
                    p.WriteU16(c.S2 + 0x50, (ushort)0);
                    p.WriteU16(c.S2 + 0x52, (ushort)0);
                    p.WriteU32(c.S2 + 0x4C, c.V0);
                    c.RA = 0x801D86B4;
                    Dispatcher.Call(c, m, 0x801CC658);
                    c.V0 = p.ReadU16(c.S2 + 0x2C);
                    c.V0 += 1;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    break;
                case 0x801D86C0:
                    c.A0 = 0x0;
                    c.V1 = p.ReadU16(c.S2 + 0x7E);
                    // This step rewrites 0x46/0x47 as 8/0x1C and 0x10/0x12 as 8/0 on every frame.
                    c.V0 = 0x8;
                    p.WriteU8(c.S2 + 0x46, (byte)c.V0);
                    c.V0 = 0x1C;
                    p.WriteU8(c.S2 + 0x47, (byte)c.V0);
                    c.V0 = 0x8;
                    p.WriteU16(c.S2 + 0x10, (ushort)c.V0);
                    p.WriteU16(c.S2 + 0x12, (ushort)0);
                    c.V1 += 0x30;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V1);
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 0x383C);
                    c.A1 = 0x0;
                    c.RA = 0x801D8700;
                    Dispatcher.Call(c, m, c.V0);
                    // Here the counter at 0x84 counts down. Whenever its low six bits equal 0x1F
                    // (for example 0x5F, 0x1F, or 0xFFDF after wrapping), a call with 0x6D1 and
                    // spawnSeed(1) run, which happens once in every 64 decrements.
                    c.V0 = p.ReadU16(c.S2 + 0x84);
                    c.V1 = 0x1F;
                    c.V0 -= 1;
                    p.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                    c.V0 &= 0x3F;
                    if (c.V0 != c.V1) break;
                    c.A0 = 0x6D1;
                    c.RA = 0x801D8724;
                    Dispatcher.Call(c, m, 0x801CC658);
                    c.A0 = 0x1;
                    c.RA = 0x801D872C;
                    spawnSeed(c, m);
                    break;
                case 0x801D8734:
                    c.V0 = 0xB;
                    c.A0 = 0x0;
                    // Only index 11 runs the shared routine from 0x8003C7C4 in this step and the
                    // next.
                    if (c.S4 == c.V0)
                    {
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32(c.V0 - 0x383C);
                        c.A1 = 0x0;
                        c.RA = 0x801D8754;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // Each frame 0x88 drops by 8, 0x86 by 1, and the phase advances by 0xC0. A
                    // timer of 40, as the hurt branch sets, lowers 0x88 by 320 before the step
                    // advances.
                    c.V0 = p.ReadU16(c.S2 + 0x88);
                    c.V1 = p.ReadU16(c.S2 + 0x86);
                    c.V0 -= 8;
                    p.WriteU16(c.S2 + 0x88, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2 + 0x7E);
                    c.V1 -= 1;
                    p.WriteU16(c.S2 + 0x86, (ushort)c.V1);
                    c.V1 <<= 16;
                    c.V0 += 0xC0;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V0);
                    // Only the low 16 bits of the timer are tested. On zero it is reloaded with 12
                    // and the step advances.
                    if (c.V1 != 0) break;
                    c.V0 = p.ReadU16(c.S2 + 0x2C);
                    c.V1 = 0xC;
                    p.WriteU16(c.S2 + 0x86, (ushort)c.V1);
                    c.V0 += 1;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    break;
                case 0x801D8798:
                    c.S0 = 0xB;
                    c.A0 = 0x0;
                    if (c.S4 == c.S0)
                    {
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32(c.V0 - 0x383C);
                        c.A1 = 0x0;
                        c.RA = 0x801D87B8;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // A nonzero 0x86 is only counted down, which gives a pause before recovery
                    // starts.
                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x86);
                    c.V1 = c.V0;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 - 1;
                        p.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                        break;
                    }
                    c.V1 = p.ReadU16(c.S2 + 0x7E);
                    c.V0 = p.ReadU16(c.S2 + 0x88);
                    // 0x88 then climbs by 0x10 per frame until it is back at 0x480 or above.
                    // Starting from 0x340, that takes 20 frames.
                    c.V1 += 0x30;
                    c.V0 += 0x10;
                    p.WriteU16(c.S2 + 0x88, (ushort)c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 0x480 ? 1u : 0u;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V1);
                    if (c.V0 != 0) break;
                    // At 0x480 the value is clamped, and the step saved in 0x2E by the hurt branch
                    // is restored.
                    c.V1 = p.ReadU16(c.S2 + 0x2E);
                    c.V0 = 0x480;
                    p.WriteU16(c.S2 + 0x88, (ushort)c.V0);
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
                    // If index 11 is returning to step 1 or 2 (the unsigned test (saved - 1) < 2),
                    // it is put into step 2 instead, with 0x50 = 7, 0x52 = 1 and pointer
                    // 0x8018228C.
                    if (c.S4 != c.S0) break;
                    c.V0 = c.V1 - 1;
                    c.V0 = c.V0 < 2 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x7;
                        break;
                    }
                    c.V0 = 0x7;
                    p.WriteU16(c.S2 + 0x50, (ushort)c.V0);
                    c.V0 = 0x1;
                    p.WriteU16(c.S2 + 0x52, (ushort)c.V0);
                    c.V0 = 0x80180000;
                    c.V0 += 0x228C;
                    p.WriteU32(c.S2 + 0x4C, c.V0);
                    c.V0 = 0x2;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    break;
                case 0x801D8844:
                    // Dying: the head throws debris around itself.
                    c.V0 = 0x80040000;
                    // The call with 0x655 runs only when the low three bits of the global word at
                    // 0x8003C998 are zero.
                    c.V0 = p.ReadU32(c.V0 - 0x3668);
                    c.V0 &= 7;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x655;
                        c.RA = 0x801D8864;
                        Dispatcher.Call(c, m, 0x801CC658);
                    }
                    c.V0 = p.ReadU16(c.S2 + 0x7E);
                    c.V0 += 0x180;
                    p.WriteU16(c.S2 + 0x7E, (ushort)c.V0);
                    c.V0 = 0xB;
                    if (c.S4 == c.V0)
                    {
                        // On even timer values, index 11 asks the routine at 0x8003C7CC (A0 =
                        // 0xE0, A1 = 0x100) for a slot. A zero result spawns nothing.
                        c.V0 = p.ReadU16(c.S2 + 0x86);
                        c.V0 &= 1;
                        c.A0 = 0xE0;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x80040000;
                            c.V0 = p.ReadU32(c.V0 - 0x3834);
                            c.A1 = 0x100;
                            c.RA = 0x801D88A8;
                            Dispatcher.Call(c, m, c.V0);
                            c.S3 = c.V0;
                            if (c.S3 != 0)
                            {
                                c.A0 = c.S3;
                                c.RA = 0x801D88BC;
                                // The returned slot is cleared with DestroyEntity_no0 before
                                // CreateEntityFromCurrentEntity_no0 fills it with id 2. The new
                                // entity then gets 1 at 0x30 and a 0x24 two above this member's.
                                DestroyEntity_no0(c, m);
                                c.A0 = 0x2;
                                c.A1 = c.S3;
                                c.RA = 0x801D88C8;
                                CreateEntityFromCurrentEntity_no0(c, m);
                                c.V0 = 0x1;
                                p.WriteU16(c.S3 + 0x30, (ushort)c.V0);
                                c.V0 = p.ReadU16(c.S2 + 0x24);
                                c.V0 += 2;
                                p.WriteU16(c.S3 + 0x24, (ushort)c.V0);
                                c.V0 = p.ReadU16(c.S2 + 0x14);
                                // The X offset is (rand & 0x1F) minus 0x1F when the facing is set,
                                // giving -31..0, and otherwise minus 0xF, giving -15..16. The Y
                                // offset below is -16..15.
                                if (c.V0 != 0)
                                {
                                    c.RA = 0x801D88F8;
                                    SoTN_main.rand(c, m);
                                    c.V1 = p.ReadU16(c.S2 + 0x2);
                                    c.V0 &= 0x1F;
                                    c.V1 += c.V0;
                                    c.V1 -= 0x1F;
                                }
                                else
                                {
                                    c.RA = 0x801D8914;
                                    SoTN_main.rand(c, m);
                                    c.V1 = p.ReadU16(c.S2 + 0x2);
                                    c.V0 &= 0x1F;
                                    c.V1 += c.V0;
                                    c.V1 -= 0xF;
                                }
                                p.WriteU16(c.S3 + 0x2, (ushort)c.V1);
                                c.RA = 0x801D892C;
                                SoTN_main.rand(c, m);
                                c.V1 = p.ReadU16(c.S2 + 0x6);
                                c.V0 &= 0x1F;
                                c.V1 += c.V0;
                                c.V1 -= 0x10;
                                p.WriteU16(c.S3 + 0x6, (ushort)c.V1);
                            }
                        }
                    }
                    // When 0x86 reaches zero it is reloaded with (12 - index) * 2 and the step
                    // advances. Index 11 then waits 2 frames and index 0 waits 24, so members go
                    // off from the highest index down.
                    c.V0 = p.ReadU16(c.S2 + 0x86);
                    c.V0 -= 1;
                    p.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                    c.V0 <<= 16;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xC;
                        break;
                    }
                    c.V0 = 0xC;
                    c.V0 -= c.S4;
                    c.V1 = p.ReadU16(c.S2 + 0x2C);
                    c.V0 <<= 1;
                    p.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                    c.V1 += 1;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
                    break;
                case 0x801D8978:
                    // Each segment explodes in turn; the head drops its item and a glow.
                    c.V0 = p.ReadU16(c.S2 + 0x86);
                    // When this timer expires, index 11 calls 0x801CC658 with 0x698, and every
                    // member advances its step.
                    c.V0 -= 1;
                    p.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                    c.V0 <<= 16;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xB;
                        break;
                    }
                    c.V0 = 0xB;
                    if (c.S4 == c.V0)
                    {
                        c.A0 = 0x698;
                        c.RA = 0x801D89A4;
                        Dispatcher.Call(c, m, 0x801CC658);
                    }
                    c.V0 = p.ReadU16(c.S2 + 0x2C);
                    c.V0 += 1;
                    p.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                    // Indices 1 to 11 move their Y down by 8, call EntityExplosionSpawn_no0(1, 0)
                    // and skip the rest of the frame. Index 0 continues below.
                    if (c.S4 != 0)
                    {
                        c.A0 = 0x1;
                        c.V0 = p.ReadU16(c.S2 + 0x6);
                        c.A1 = 0x0;
                        c.V0 += 8;
                        p.WriteU16(c.S2 + 0x6, (ushort)c.V0);
                        c.RA = 0x801D89D0;
                        EntityExplosionSpawn_no0(c, m);
                        goto Restore;
                    }
                    // Index 0 calls spawnSeed(2), clears 0x54 and asks the routine at 0x8003C7B8
                    // (A0 = 4, A1 = 1) for an index. The sign-extended result is kept at 0x64,
                    // where -1 means none.
                    c.A0 = 0x2;
                    c.RA = 0x801D89E0;
                    spawnSeed(c, m);
                    c.A0 = 0x4;
                    c.S1 = (uint)(short)p.ReadU16(c.S2 + 0x2);
                    p.WriteU16(c.S2 + 0x54, (ushort)0);
                    c.V0 = 0x80040000;
                    c.V0 = p.ReadU32(c.V0 - 0x3848);
                    c.S3 = (uint)(short)p.ReadU16(c.S2 + 0x6);
                    c.A1 = 0x1;
                    c.RA = 0x801D8A00;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    p.WriteU32(c.S2 + 0x64, c.V0);
                    if (c.V0 != c.V1)
                    {
                        // The index selects a 0x34-byte record at 0x80086FEC, since ((13 * index)
                        // << 2) is 52 * index. For example, index 2 gives 0x80087054.
                        c.V1 = p.ReadU32(c.S2 + 0x64);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V1 = 0x80080000;
                        c.V1 += 0x6FEC;
                        c.A0 = c.V0 + c.V1;
                        // Bit 0x800000 is set in this member's flags at 0x34.
                        c.V0 = p.ReadU32(c.S2 + 0x34);
                        c.V1 = 0x800000;
                        c.V0 |= c.V1;
                        p.WriteU32(c.S2 + 0x34, c.V0);
                        // Fields 0x1A, 0xE and 0x32 of the record get fixed halfwords. The byte
                        // pairs at 0xC, 0x18, 0x24 and 0x30 get 0/0xC0, 0x3F/0xC0, 0/0xFF and
                        // 0x3F/0xFF.
                        c.V0 = 0x1A;
                        p.WriteU16(c.A0 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x15F;
                        p.WriteU16(c.A0 + 0xE, (ushort)c.V0);
                        c.V0 = 0x3F;
                        p.WriteU8(c.A0 + 0x30, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x18, (byte)c.V0);
                        c.V0 = 0xC0;
                        p.WriteU8(c.A0 + 0x19, (byte)c.V0);
                        p.WriteU8(c.A0 + 0xD, (byte)c.V0);
                        c.V0 = 0xFF;
                        p.WriteU8(c.A0 + 0x31, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x25, (byte)c.V0);
                        c.V0 = 0x37;
                        p.WriteU8(c.A0 + 0x24, (byte)0);
                        p.WriteU8(c.A0 + 0xC, (byte)0);
                        p.WriteU16(c.A0 + 0x32, (ushort)c.V0);
                        c.V1 = p.ReadU16(c.S2 + 0x24);
                        // The four byte triples at 0x4, 0x10, 0x1C and 0x28 start at 0x80, and
                        // 0x26 takes this member's 0x24 minus 2.
                        c.V0 = 0x80;
                        p.WriteU8(c.A0 + 0x2A, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x29, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x28, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x1E, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x1D, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x1C, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x12, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x11, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x10, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x6, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x5, (byte)c.V0);
                        p.WriteU8(c.A0 + 0x4, (byte)c.V0);
                        c.V1 -= 2;
                        p.WriteU16(c.A0 + 0x26, (ushort)c.V1);
                        // Four corners are built from X (S1), Y (S3) and half-size r at 0x94:
                        // (0x8,0xA) = (X-r, Y-r), (0x14,0x16) = (X+r, Y-r), (0x20,0x22) = (X-r,
                        // Y+r), (0x2C,0x2E) = (X+r, Y+r).
                        c.V0 = p.ReadU16(c.S2 + 0x94);
                        c.V0 = c.S1 - c.V0;
                        p.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                        p.WriteU16(c.A0 + 0x8, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S2 + 0x94);
                        c.V0 += c.S1;
                        p.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
                        p.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S2 + 0x94);
                        c.V0 = c.S3 - c.V0;
                        p.WriteU16(c.A0 + 0x16, (ushort)c.V0);
                        p.WriteU16(c.A0 + 0xA, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S2 + 0x94);
                        c.V0 += c.S3;
                        p.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
                        p.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                    }
                    // 0x86 = 24 sets the frame count for the next step. The jump to Restore skips
                    // this frame's per-frame updates.
                    c.V0 = 0x18;
                    p.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                    goto Restore;
                case 0x801D8B2C:
                {
                    // The glow grows and fades, then the head removes itself.
                    c.V0 = p.ReadU16(c.S2 + 0x86);
                    c.V0 -= 1;
                    p.WriteU16(c.S2 + 0x86, (ushort)c.V0);
                    c.V0 <<= 16;
                    bool expired = c.V0 == 0;
                    c.V0 = uint.MaxValue;
                    if (expired)
                    {
                        c.A0 = c.S2;
                        c.RA = 0x801D8C34;
                        DestroyEntity_no0(c, m);
                        goto Restore;
                    }
                    c.S1 = (uint)(short)p.ReadU16(c.S2 + 0x2);
                    c.V1 = p.ReadU32(c.S2 + 0x64);
                    c.S3 = (uint)(short)p.ReadU16(c.S2 + 0x6);
                    // With no record (0x64 == -1), the member only counts down the timer.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.V1 << 1;
                        goto Restore;
                    }
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6FEC;
                    c.A0 = c.V0 + c.V1;
                    // While the byte at 0x2A is 9 or more, adding 0xFA as a byte subtracts 6. From
                    // 0x80 it falls 128, 122, ... down to 8 and stays there, and that value is
                    // copied into all twelve bytes of the four triples.
                    c.V0 = p.ReadU8(c.A0 + 0x2A);
                    c.V0 = c.V0 < 9 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = p.ReadU8(c.A0 + 0x2A);
                        c.V0 += 0xFA;
                        p.WriteU8(c.A0 + 0x2A, (byte)c.V0);
                    }
                    c.V0 = p.ReadU8(c.A0 + 0x2A);
                    p.WriteU8(c.A0 + 0x29, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x28, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x1E, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x1D, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x1C, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x12, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x11, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x10, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x6, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x5, (byte)c.V0);
                    p.WriteU8(c.A0 + 0x4, (byte)c.V0);
                    // The half-size at 0x94 grows by 4 each frame, and the corners are rebuilt
                    // around the current position with the same pattern as the previous step.
                    c.V0 = p.ReadU16(c.S2 + 0x94);
                    c.V0 += 4;
                    c.V1 = c.S1 - c.V0;
                    p.WriteU16(c.S2 + 0x94, (ushort)c.V0);
                    p.WriteU16(c.A0 + 0x20, (ushort)c.V1);
                    p.WriteU16(c.A0 + 0x8, (ushort)c.V1);
                    c.V0 = p.ReadU16(c.S2 + 0x94);
                    c.V0 += c.S1;
                    p.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
                    p.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2 + 0x94);
                    c.V0 = c.S3 - c.V0;
                    p.WriteU16(c.A0 + 0x16, (ushort)c.V0);
                    p.WriteU16(c.A0 + 0xA, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2 + 0x94);
                    c.V0 += c.S3;
                    p.WriteU16(c.A0 + 0x2E, (ushort)c.V0);
                    p.WriteU16(c.A0 + 0x22, (ushort)c.V0);
                    goto Restore;
                }
                // Any table address not listed above is passed to the dispatcher as a jump target,
                // and this method returns right after it, so Restore is not reached on this path.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Hitbox toggling: every other middle segment is harmless on alternate frames.
        c.V0 = p.ReadU16(c.S2 + 0x2C);
        // Only below step 7, indices 1 to 10 set 0x3C from the parity of index XOR the global word
        // at 0x8003C8C4. With that word at 10, index 3 gives 9 (odd, so 0) and index 4 gives 14
        // (even, so 3).
        c.V0 = c.V0 < 7 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 0xB;
            if (c.S4 != 0 && c.S4 != c.V0)
            {
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x373C);
                c.V0 = c.S4 ^ c.V0;
                c.V0 &= 1;
                bool odd = c.V0 != 0;
                c.V0 = 0x3;
                p.WriteU16(c.S2 + 0x3C, odd ? (ushort)0 : (ushort)c.V0);
            }
        }

        // Wave offset and animation frame.
        c.A0 = (uint)(short)p.ReadU16(c.S2 + 0x7E);
        c.RA = 0x801D8C94;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S2 + 0x82);
        // rsin of the phase at 0x7E is multiplied by the signed 0x82 as a full 64-bit product into
        // LO and HI. LO shifted right by 12 divides by 4096, the value rsin returns for 1.0. At
        // the peak with 0x82 = 0x40 the offset is 64, so 0x7C = 0x480 + 64 = 0x4C0.
        long product = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = 0x80040000;
        c.A0 = p.ReadU32(c.A0 - 0x373C);
        c.A0 &= 7;
        c.V0 = p.ReadU16(c.S2 + 0x88);
        c.V1 = c.LO;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 += c.V1;
        p.WriteU16(c.S2 + 0x7C, (ushort)c.V0);
        if (c.A0 != 0)
        {
            c.V0 = p.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 < 7 ? 1u : 0u;
        }
        // The frame at 0x80 advances modulo 16 when the global word at 0x8003C8C4 is a multiple of
        // 8, and on every frame once the step is 7 or higher.
        if (c.A0 == 0 || c.V0 == 0)
        {
            c.V0 = p.ReadU16(c.S2 + 0x80);
            c.V0 += 1;
            c.V0 &= 0xF;
            p.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        }

        // Scale by position in the chain.
        c.S0 = 0x0;
        if (c.S4 == 0)
        {
            // Index 0 takes its extra value from a 16-entry halfword table at 0x80182324, indexed
            // by the frame at 0x80. Indices 1 to 4 use 0x30, 0x20, 0x10 and 8, and all others add
            // nothing, so index 2 gets 0x120 in both 0x1A and 0x1C.
            c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x80);
            c.V0 <<= 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.S0 = p.ReadU16(c.At + 0x2324);
        }
        c.V0 = 0x1;
        if (c.S4 == c.V0) c.S0 = 0x30;
        c.V0 = 0x2;
        if (c.S4 == c.V0) c.S0 = 0x20;
        c.V0 = 0x3;
        if (c.S4 == c.V0) c.S0 = 0x10;
        c.V0 = 0x4;
        if (c.S4 == c.V0) c.S0 = 0x8;
        c.V0 = c.S0 + 0x100;
        p.WriteU16(c.S2 + 0x1A, (ushort)c.V0);
        p.WriteU16(c.S2 + 0x1C, (ushort)c.V0);

        // Segments follow the previous one in the chain.
        if (c.S4 != 0)
        {
            c.V0 = p.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 < 8 ? 1u : 0u;
            // S2 is moved to the previous slot to read its position and 0x7C. On steps 8 and above
            // it is not moved back before Restore, which reloads S2 from the stack.
            c.S2 -= 0xBC;
            if (c.V0 != 0)
            {
                // The halfword at 0x2 read elsewhere is the upper half of the 32-bit X at 0x0 (and
                // 0x6 of the Y at 0x4), so these positions carry a 16-bit fraction.
                c.S1 = p.ReadU32(c.S2);
                c.S3 = p.ReadU32(c.S2 + 0x4);
                c.S0 = p.ReadU16(c.S2 + 0x7C);
                c.V0 = 0xB;
                c.S2 += 0xBC;
                // Index 11 takes index 10's exact position instead of trailing it.
                if (c.S4 == c.V0)
                {
                    p.WriteU32(c.S2, c.S1);
                    p.WriteU32(c.S2 + 0x4, c.S3);
                    goto Restore;
                }
                // Other members trail along the previous member's angle at 0x7C, sign-extended. X
                // gains rcos * 112 ((x << 7) - (x << 4)) and Y loses rsin * 112. With rcos = 4096
                // that is 0x70000, which is 7 in the upper halfword.
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801D8D9C;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 4;
                c.V0 <<= 7;
                c.V0 -= c.V1;
                c.V0 = c.S1 + c.V0;
                p.WriteU32(c.S2, c.V0);
                c.RA = 0x801D8DB8;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 4;
                c.V0 <<= 7;
                c.V0 -= c.V1;
                c.V0 = c.S3 - c.V0;
                p.WriteU32(c.S2 + 0x4, c.V0);
            }
        }

        // Every exit except the default jump-table case ends here, reloading RA and S0 to S4 and
        // releasing the 0x30-byte frame.
        Restore:
        c.RA = p.ReadU32(c.SP + 0x2C);
        c.S4 = p.ReadU32(c.SP + 0x28);
        c.S3 = p.ReadU32(c.SP + 0x24);
        c.S2 = p.ReadU32(c.SP + 0x20);
        c.S1 = p.ReadU32(c.SP + 0x1C);
        c.S0 = p.ReadU32(c.SP + 0x18);
        c.SP += 0x30;
    }
}
