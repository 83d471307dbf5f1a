/*
 * Runs one frame of an entity's behaviour. The entity pointer arrives in A0 and is kept in S1, and
 * every field is reached by its byte offset from that pointer. First, a damage check can spawn
 * child entities once. Next, bit 0x100 of the word at +52 can force step 8 through SetStep_no1.
 * The step halfword at +44 then selects a handler through an address table, and those handlers
 * animate, move, spawn and change step. Most paths end at break_29, which refreshes four fields
 * from a table indexed by +86; the path that destroys the entity skips that.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityAxeKnightBlue_no1(CpuContext c, IMemory m)
    {
        // The cast throws if the memory passed in is not a PSMemory; all reads and writes below go
        // through this typed view.
        var mem = (PSMemory)m;
        // Opens a 56-byte stack frame; S0–S3 and RA are saved in it and restored at break_30, so
        // every path that finishes normally must reach that label.
        c.SP -= 56;
        mem.WriteU32(c.SP + 36, c.S1);
        // S1 holds the entity pointer for the whole frame; being a saved register, it survives the
        // many calls below.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 48, c.RA);
        mem.WriteU32(c.SP + 44, c.S3);
        mem.WriteU32(c.SP + 40, c.S2);
        mem.WriteU32(c.SP + 32, c.S0);
        // The halfword at +62 is read signed, so negative values also pass the check: 7 or -3
        // enters the block, 8 does not.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62);
        c.V0 = (int)c.V0 < 8 ? 1u : 0;
        if (c.V0 != 0)
        {
            // The byte at +125 works as a one-shot flag: the setup handler sets it to 1 and this
            // block clears it, so the spawn below happens once per setting. The same byte later
            // picks which animation table each handler uses.
            c.V0 = mem.ReadU8(c.S1 + 125);
            if (c.V0 != 0)
            {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.V0 = mem.ReadU16(c.S1 + 86);
                c.A1 = c.A0 + 6016;
                mem.WriteU8(c.S1 + 125, 0);
                // Adding 23 to the index at +86 moves the lookup done at break_29 to a later group
                // of table entries, e.g. index 4 becomes 27.
                c.V0 = c.V0 + 23;
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.RA = 0x801CAE64;
                // AllocEntity_no1 receives A0 and A1 = A0 + 6016; a zero result means no entity
                // was returned, and then nothing is spawned.
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    // S2 counts iterations from 0 and S3 keeps the constant 2 written to +48 of
                    // the spawned entity; both are saved registers, so they survive the calls in
                    // the loop.
                    c.S2 = 0;
                    c.S3 = c.A0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801CAE84;
                        // Each pass calls CreateEntityFromEntity_no1 with A0 = 2, the current
                        // entity as source and the single entity from AllocEntity_no1 as target,
                        // then adjusts that target's position fields.
                        CreateEntityFromEntity_no1(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        // The halfword at +20 picks the side: nonzero moves the target's +2 by
                        // +12, zero by -12.
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 + 12;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 - 12;
                        }
                        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                        // V1 takes S2 * 8 before S2 is incremented, so the +6 field ends at its
                        // value minus 8 on the first pass and minus 8 plus 8 on the second.
                        c.V1 = c.S2 << 3;
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.S2 = c.S2 + 1;
                        mem.WriteU16(c.S0 + 48, (ushort)c.S3);
                        c.V0 = c.V0 - 8;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        // The loop stops once S2 reaches 2, giving two passes.
                        c.V0 = (int)c.S2 < 2 ? 1u : 0;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A0 = 2;
                    }
                    c.A0 = 2;
                }
            }
        }
        // Bit 0x100 of the word at +52 starts the forced change to step 8 below; when it is clear,
        // this block is skipped.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            c.V1 = mem.ReadU16(c.S1 + 44);
            // If the step at +44 is already 8, V0 is set to 1 (8 < 9) and control jumps straight
            // to the dispatch, so the setup below does not run again.
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 9 ? 1u : 0;
                goto skip_0;
            }
            c.V0 = c.V1 < 9 ? 1u : 0;
            c.A0 = 0x767;
            c.RA = 0x801CAF04;
            // Calls the routine at 0x801CA21C with A0 = 0x767 before the step changes; the later
            // spawn paths call it with other values.
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 8;
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V1 = 0x41;
            // Clears +60, loads 0x41 into the counter at +128 and subtracts 16 from +36 before
            // SetStep_no1(8) runs.
            mem.WriteU16(c.S1 + 60, 0x0000);
            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.RA = 0x801CAF24;
            SetStep_no1(c, m);
            c.RA = 0x801CAF2C;
            // Bit 0 of this routine's result chooses the substep: when set, +46 becomes 16 and
            // +128 is cleared; otherwise +46 becomes 0 and +128 keeps 0x41.
            Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 16;
            }
            else
            {
                c.V0 = 16;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                mem.WriteU16(c.S1 + 128, 0x0000);
                goto loop_12_billed;
            }
            mem.WriteU16(c.S1 + 46, 0x0000);
        loop_12_billed:;
        }
        // The step is read again because SetStep_no1 may have changed it above.
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V1 < 9 ? 1u : 0;
    skip_0:;
        // The compare is unsigned, so steps 9 and above skip the handler table and go straight to
        // break_29.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // Each table entry is a 4-byte address at 0x801B0000 + 18908 + step * 4; for example
            // step 3 reads the word 12 bytes past the table start.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 18908);
            uint __funcAddr = c.V0;
            // The nested compares form a binary search over the handler addresses this method
            // contains; a match jumps to the matching local label instead of making a call.
            if (__funcAddr <= 0x801CB134)
            {
                if (__funcAddr <= 0x801CAFE0)
                {
                    if (__funcAddr == 0x801CAF74)
                    { goto block_2; }
                    if (__funcAddr == 0x801CAFE0)
                    { goto block_3; }
                }
                else
                {
                    if (__funcAddr == 0x801CB020)
                    { goto block_4; }
                    if (__funcAddr == 0x801CB134)
                    { goto block_7; }
                }
            }
            else if (__funcAddr <= 0x801CB348)
            {
                if (__funcAddr == 0x801CB284)
                { goto block_11; }
                if (__funcAddr == 0x801CB348)
                { goto block_14; }
            }
            else
            {
                if (__funcAddr == 0x801CB414)
                { goto block_17; }
                if (__funcAddr == 0x801CB5E0)
                { goto block_24; }
                if (__funcAddr == 0x801CB6E4)
                { goto block_28; }
            }
            // An address not handled here is run through the dispatcher, and the method then
            // returns at once.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Setup handler: InitializeEntity_no1 receives the table at 0x80180000 + 2528.
        block_2:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2528;
            c.RA = 0x801CAF84;
            InitializeEntity_no1(c, m);
            c.RA = 0x801CAF8C;
            // The facing field +20 is set to 1 minus bit 0 of this routine's result; the same two
            // steps recur in the handlers below.
            Dispatcher.Call(c, m, 0x801C44C8);
            c.V0 = c.V0 & 1;
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = 10;
            // A nonzero +48 adds 2 to +22; +18 gets 10 on both paths.
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 22);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            c.A0 = 0x22;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188;
            // Sets the one-shot flag at +125 that the damage check at the top clears, and stores
            // 0x200 at +130.
            c.V0 = 1;
            mem.WriteU8(c.S1 + 125, (byte)c.V0);
            c.V0 = 0x200;
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.RA = 0x801CAFD8;
            // Spawns from the current entity with A0 = 0x22 and A2 pointing 188 bytes into it.
            CreateEntityFromEntity_no1(c, m);
            goto break_29;
        // Waits until bit 0 of UnkCollisionFunc3_no1's result is set, then updates facing and
        // moves to step 2.
        block_3:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9304;
            c.RA = 0x801CAFF0;
            UnkCollisionFunc3_no1(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto break_29;
            }
            c.RA = 0x801CB004;
            Dispatcher.Call(c, m, 0x801C44C8);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.A0 = 2;
            c.RA = 0x801CB018;
            SetStep_no1(c, m);
            goto break_29;
        // Substep 0 sets the horizontal velocity at +8 by facing: 0x5000 when +20 is nonzero,
        // -0x5000 otherwise, then moves to substep 1 so this runs once.
        block_4:;
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0x5000;
                }
                else
                {
                    c.V0 = 0x5000;
                    c.V0 = 0xFFFFB000;
                }
                mem.WriteU32(c.S1 + 8, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // The flag at +125 selects the animation table: offset 9352 while it is set, 9440
            // after the damage check has cleared it.
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9440;
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9352;
            }
            c.A1 = c.S1;
            c.RA = 0x801CB07C;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            // A zero low byte from AnimateEntity_no1 leads to facing and velocity being set again
            // and the routine at 0x801C4458 being checked.
            if (c.V0 == 0)
            {
                c.RA = 0x801CB094;
                Dispatcher.Call(c, m, 0x801C44C8);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0x5000;
                }
                else
                {
                    c.V0 = 0x5000;
                    c.V0 = 0xFFFFB000;
                }
                mem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801CB0BC;
                Dispatcher.Call(c, m, 0x801C4458);
                // A signed result below 96 moves to step 3 and sets the byte at +124 to 1; 96 or
                // more stays in this step.
                c.V0 = (int)c.V0 < 96 ? 1u : 0;
                if (c.V0 != 0)
                {
                    c.A0 = 3;
                    c.RA = 0x801CB0D0;
                    SetStep_no1(c, m);
                    c.V0 = 1;
                    mem.WriteU8(c.S1 + 124, (byte)c.V0);
                }
            }
            // On frames 1 and 4 of +80, the velocity is adjusted by 0x600 towards the facing side,
            // and on other frames away from it. Example: facing 1 and velocity 0x5000 give 0x5600
            // on frame 4 and 0x4A00 on frame 2.
            c.V1 = mem.ReadU16(c.S1 + 80);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    goto if_5;
                }
            }
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                goto if_6;
            }
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.V0 = c.V0 - 0x600;
            goto if_6_skip;
        if_5:;
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S1 + 8);
                c.V0 = c.V0 - 0x600;
                goto if_6_skip;
            }
        if_6:;
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.V0 = c.V0 + 0x600;
            goto if_6_skip;
        // Same shape as the previous handler but with the facing sign reversed: velocity 0x6000
        // when +20 is zero, -0x6000 otherwise.
        block_7:;
            c.V0 = mem.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFFA000;
                }
                else
                {
                    c.V0 = 0xFFFFA000;
                    c.V0 = 0x6000;
                }
                mem.WriteU32(c.S1 + 8, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9440;
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9352;
            }
            c.A1 = c.S1;
            c.RA = 0x801CB190;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 == 0)
            {
                c.RA = 0x801CB1A8;
                Dispatcher.Call(c, m, 0x801C44C8);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFFA000;
                }
                else
                {
                    c.V0 = 0xFFFFA000;
                    c.V0 = 0x6000;
                }
                mem.WriteU32(c.S1 + 8, c.V0);
                c.RA = 0x801CB1D0;
                Dispatcher.Call(c, m, 0x801C4458);
                // Here the threshold is 81 and the test is reversed: a result of 81 or more
                // returns to step 2 and clears +124.
                c.V0 = (int)c.V0 < 81 ? 1u : 0;
                if (c.V0 == 0)
                {
                    c.A0 = 2;
                    c.RA = 0x801CB1E4;
                    SetStep_no1(c, m);
                    mem.WriteU8(c.S1 + 124, 0x00);
                }
            }
            // The per-frame adjustment is 0x400: on frames 1 and 4 it adds 0x400 when facing is
            // zero and subtracts it otherwise; other frames do the opposite.
            c.V1 = mem.ReadU16(c.S1 + 80);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    goto if_8;
                }
            }
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                goto if_9;
            }
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.V0 = c.V0 + 0x400;
            goto if_6_skip;
        if_8:;
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S1 + 8);
                c.V0 = c.V0 + 0x400;
                goto if_6_skip;
            }
        if_9:;
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.V0 = c.V0 - 0x400;
        // Both movement handlers join here. The new velocity is stored and UnkCollisionFunc2_no1
        // runs with the table at 9296.
        if_6_skip:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9296;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801CB254;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = c.V0 & 0x60;
            // If bits 0x60 of that result are set, the velocity is subtracted from the word at +0
            // and cleared, which undoes this frame's horizontal step.
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S1 + 0);
                c.V1 = mem.ReadU32(c.S1 + 8);
                mem.WriteU32(c.S1 + 8, 0x00000000);
                c.V0 = c.V0 - c.V1;
                mem.WriteU32(c.S1 + 0, c.V0);
            }
            c.RA = 0x801CB27C;
            func_us_801CAD20_no1(c, m);
            goto break_29;
        // Uses animation tables 9368 and 9492, the same pair as block_24; a zero low byte goes to
        // the shared step decision at loop_15.
        block_11:;
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9492;
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9368;
            }
            c.A1 = c.S1;
            c.RA = 0x801CB2A8;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 != 0)
            {
                // A nonzero result spawns only when bit 0x80 is set and the frame at +80 is 7;
                // otherwise the frame simply ends.
                c.V0 = c.V1 & 0x80;
                goto if_14;
            }
            c.V0 = c.V1 & 0x80;
        // Shared decision: a signed result below 89 from the routine at 0x801C4458 goes to step 3
        // (block_26), otherwise to step 2 (block_25). Several handlers jump here.
        loop_15:;
            Interrupts.Poll(c, m);
            c.RA = 0x801CB2C0;
            Dispatcher.Call(c, m, 0x801C4458);
            c.V0 = (int)c.V0 < 89 ? 1u : 0;
            if (c.V0 != 0)
            {
                goto block_26;
            }
            goto block_25;
        if_14:;
            if (c.V0 == 0)
            {
                c.V0 = 7;
                goto break_29;
            }
            c.V0 = 7;
            c.V1 = mem.ReadU16(c.S1 + 80);
            if (c.V1 != c.V0)
            {
                goto break_29;
            }
            // Calls the routine at 0x801CA21C twice, with 0x766 and then 0x6C7.
            c.A0 = 0x766;
            c.RA = 0x801CB2F4;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 0x6C7;
            c.RA = 0x801CB2FC;
            Dispatcher.Call(c, m, 0x801CA21C);
            // This allocation uses a start 22184 below 0x80080000 instead of 10152, with the same
            // 6016-byte span.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801CB30C;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x21;
                goto break_29;
            }
            c.A0 = 0x21;
            c.A1 = c.S0;
            c.RA = 0x801CB320;
            // CreateEntityFromCurrentEntity_no1 receives A0 = 0x21 and the new entity in A1.
            CreateEntityFromCurrentEntity_no1(c, m);
            // The spawned entity copies facing, its +6 moves up by 12, and block_57 or block_60
            // shifts its +2 by +8 or -8 depending on that facing.
            c.V0 = mem.ReadU16(c.S1 + 20);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = mem.ReadU16(c.S0 + 20);
            c.V0 = c.V0 - 12;
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto block_57;
            }
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            goto block_60;
        // Mirror of block_11 with tables 9392 and 9456. It spawns on frame 6, writes 1 to the
        // child's +48 and moves its +6 down by 12 instead of up.
        block_14:;
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9456;
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9392;
            }
            c.A1 = c.S1;
            c.RA = 0x801CB36C;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0x80;
                goto loop_15;
            }
            c.V0 = c.V1 & 0x80;
            if (c.V0 == 0)
            {
                c.V0 = 6;
                goto break_29;
            }
            c.V0 = 6;
            c.V1 = mem.ReadU16(c.S1 + 80);
            if (c.V1 != c.V0)
            {
                goto break_29;
            }
            c.A0 = 0x766;
            c.RA = 0x801CB39C;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 0x6C7;
            c.RA = 0x801CB3A4;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801CB3B4;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x21;
                goto break_29;
            }
            c.A0 = 0x21;
            c.A1 = c.S0;
            c.RA = 0x801CB3C8;
            CreateEntityFromCurrentEntity_no1(c, m);
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 20);
            c.V0 = c.V0 + 12;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto block_60;
            }
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        block_57:;
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            goto break_29;
        block_60:;
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            goto break_29;
        // Substep machine on +46 with cases 0 to 3; any other value does nothing this frame.
        block_17:;
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Substep 0 (block_18) loads 0x20 into the counter at +128, sets the table
                        // index +86 to 4 and moves to substep 1.
                        c.V0 = 0x20;
                        goto block_18;
                    }
                    c.V0 = 0x20;
                    goto break_29;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto block_20;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto break_29;
                }
                goto block_22;
            block_18:;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V1 = 4;
                mem.WriteU16(c.S1 + 86, (ushort)c.V1);
                goto block_19;
            }
            // Substep 1 counts +128 down one per frame while it is nonzero, read signed.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                goto break_29;
            }
            c.V1 = mem.ReadU16(c.S1 + 20);
            // When the count reaches zero, it is reloaded with 0x40. The velocity becomes 0x20000
            // | 0x8000 = 0x28000 with facing set, or 0xFFFD0000 | 0x8000 = -0x28000 otherwise, and
            // the substep advances.
            c.V0 = 0x40;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            if (c.V1 == 0)
            {
                c.V0 = 0xFFFD0000;
            }
            else
            {
                c.V0 = 0xFFFD0000;
                c.V0 = 0x20000;
            }
            c.V0 = c.V0 | 0x8000;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 46);
        block_19:;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto break_29;
        // Substep 2 animates with table 9412 or 9516, then counts +128 down each frame while the
        // 0x801C4458 result is 32 or more.
        block_20:;
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9516;
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9412;
            }
            c.A1 = c.S1;
            c.RA = 0x801CB4E0;
            AnimateEntity_no1(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.RA = 0x801CB4F8;
                Dispatcher.Call(c, m, 0x801C4458);
                c.V0 = (int)c.V0 < 32 ? 1u : 0;
                if (c.V0 == 0)
                {
                    goto block_21;
                }
            }
            // A zero count or a result below 32 calls 0x801CA21C with 0x766, clears +80 and +82
            // and advances to substep 3.
            c.A0 = 0x766;
            c.RA = 0x801CB50C;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.V0 = mem.ReadU16(c.S1 + 46);
            mem.WriteU16(c.S1 + 80, 0x0000);
            mem.WriteU16(c.S1 + 82, 0x0000);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto block_23;
        block_21:;
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            goto block_23;
        // Substep 3: when the animation result's low byte is zero, facing is updated and the step
        // is chosen at loop_15.
        block_22:;
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9476;
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9424;
            }
            c.A1 = c.S1;
            c.RA = 0x801CB55C;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 == 0)
            {
                c.RA = 0x801CB574;
                Dispatcher.Call(c, m, 0x801C44C8);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                goto loop_15;
            }
            // While the animation runs, the velocity moves 0x4000 towards zero each frame and
            // stops at zero: 0x28000 reaches 0 after 10 frames.
            c.V0 = mem.ReadU32(c.S1 + 8);
            if (c.V0 == 0)
            {
                goto break_29;
            }
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x4000;
            }
            else
            {
                c.V0 = c.V0 - 0x4000;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
        // Same collision check and undo as at if_6_skip, without the call to func_us_801CAD20_no1.
        block_23:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9296;
            c.RA = 0x801CB5BC;
            UnkCollisionFunc2_no1(c, m);
            c.V0 = c.V0 & 0x60;
            if (c.V0 == 0)
            {
                goto break_29;
            }
            c.V0 = mem.ReadU32(c.S1 + 0);
            c.V1 = mem.ReadU32(c.S1 + 8);
            mem.WriteU32(c.S1 + 8, 0x00000000);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.S1 + 0, c.V0);
            goto break_29;
        // Same animation pair as block_11. When the animation result's low byte is zero, the 89
        // threshold picks step 3 or step 2.
        block_24:;
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9492;
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9368;
            }
            c.A1 = c.S1;
            c.RA = 0x801CB604;
            AnimateEntity_no1(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 0x80;
                goto if_27;
            }
            c.V0 = c.V1 & 0x80;
            c.RA = 0x801CB61C;
            Dispatcher.Call(c, m, 0x801C4458);
            c.V0 = (int)c.V0 < 89 ? 1u : 0;
            if (c.V0 != 0)
            {
                goto block_26;
            }
        // Back to step 2 with the byte at +124 cleared.
        block_25:;
            c.A0 = 2;
            c.RA = 0x801CB630;
            SetStep_no1(c, m);
            mem.WriteU8(c.S1 + 124, 0x00);
            goto break_29;
        // Step 3 with the byte at +124 set to 1.
        block_26:;
            c.A0 = 3;
            c.RA = 0x801CB640;
            SetStep_no1(c, m);
            c.V0 = 1;
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
            goto break_29;
        // Spawns on frame 7 like block_11, but writes 2 to the child's +48, moves its +6 up by 40
        // and its +2 by ±16.
        if_27:;
            if (c.V0 == 0)
            {
                c.V0 = 7;
                goto break_29;
            }
            c.V0 = 7;
            c.V1 = mem.ReadU16(c.S1 + 80);
            if (c.V1 != c.V0)
            {
                goto break_29;
            }
            c.A0 = 0x766;
            c.RA = 0x801CB66C;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 0x6C7;
            c.RA = 0x801CB674;
            Dispatcher.Call(c, m, 0x801CA21C);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801CB684;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x21;
                goto break_29;
            }
            c.A0 = 0x21;
            c.A1 = c.S0;
            c.RA = 0x801CB698;
            CreateEntityFromCurrentEntity_no1(c, m);
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = 2;
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 20);
            c.V0 = c.V0 - 40;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto block_108;
            }
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            goto break_29;
        block_108:;
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            goto break_29;
        // Counts +128 down one per frame. A spawn happens only when the new count is a multiple of
        // 8, so 0x41 gives spawns at 64, 56 and so on down to 0.
        block_28:;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128);
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.S2 = c.A0 - 1;
                c.V0 = c.S2 & 7;
                if (c.V0 != 0)
                {
                    mem.WriteU16(c.S1 + 128, (ushort)c.S2);
                }
                else
                {
                    mem.WriteU16(c.S1 + 128, (ushort)c.S2);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 0x801CB714;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 2;
                    }
                    else
                    {
                        c.A0 = 2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801CB72C;
                        CreateEntityFromEntity_no1(c, m);
                        c.V0 = 2;
                        // The count is sign-extended from 16 bits, shifted right 3 and scaled by
                        // 4, selecting a pair of 16-bit offsets. Example: count 16 gives index 8,
                        // reading from 9328 and 9330 and adding them to the child's +2 and +6.
                        c.A0 = c.S2 << 16;
                        c.A0 = (uint)((int)c.A0 >> 19);
                        c.A0 = c.A0 << 2;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 2);
                        c.At = 0x80180000;
                        c.At = c.At + c.A0;
                        c.V1 = mem.ReadU16(c.At + 9320);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.At = 0x80180000;
                        c.At = c.At + c.A0;
                        c.V1 = mem.ReadU16(c.At + 9322);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    }
                }
            }
            // The animation table here is fixed at 9528; the flag at +125 is not consulted.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9528;
            c.A1 = c.S1;
            c.RA = 0x801CB788;
            AnimateEntity_no1(c, m);
            // Unlike the other handlers, the whole result is tested, not only its low byte.
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801CB798;
                // A nonzero result from func_us_801CA51C_no1 destroys this entity and jumps past
                // break_29, so the freed entity's fields are not refreshed.
                func_us_801CA51C_no1(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801CB7A8;
                    DestroyEntity_no1(c, m);
                    goto break_30;
                }
                // While the substep at +46 is below 16, the table index +86 is reset to 0.
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 < 16 ? 1u : 0;
                if (c.V0 != 0)
                {
                    mem.WriteU16(c.S1 + 86, 0x0000);
                }
            }
        }
    // The signed +86 indexes a byte table at 9556, and that byte times 4 selects a 4-byte record
    // at 9540. Example: a byte of 3 reads the record 12 bytes past 9540.
    break_29:;
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 9556);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 9540;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        // The first two record bytes are sign-extended into the +16 and +18 halfwords, so 0xFF is
        // stored as -1.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 18, (ushort)c.V0);
        // The last two record bytes go to +70 and +71 unchanged.
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = mem.ReadU8(c.V1 + 1);
        mem.WriteU8(c.S1 + 71, (byte)c.V0);
    // Restores the saved registers and releases the 56-byte frame; the destroy path jumps straight
    // here.
    break_30:;
        c.RA = mem.ReadU32(c.SP + 48);
        c.S3 = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 56;
    }
}
