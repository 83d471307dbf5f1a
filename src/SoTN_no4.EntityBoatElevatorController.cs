using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoatElevatorController(CpuContext c, IMemory m)
        {
            // Every RAM read and write below goes through this PSMemory view of the memory passed
            // in.
            PSMemory ram = (PSMemory)m;
            // Opens a 0x30-byte frame and saves S0 to S4 and RA in slots 0x18 to 0x2C; L_Done
            // reloads the same slots and pops the frame, so any new exit from the first part must
            // pass through it. SP+0x10 stays free as the fifth-argument slot of the MIPS calling
            // convention.
            c.SP -= 0x30;
            ram.WriteU32((uint)(c.SP + 0x1C), c.S1);
            c.S1 = 0x80070000u;
            // S1 becomes the signed halfword at 0x8007308E; the move handlers subtract it from a
            // fixed base (0x422, 0x2CE, 0x508 or 0x1E8) to form MoveBoatElevator's third argument,
            // so this load must stay ahead of every handler.
            c.S1 = (uint)(short)ram.ReadU16((uint)(c.S1 + 0x308E));
            ram.WriteU32((uint)(c.SP + 0x18), c.S0);
            // S0 keeps the object address for the whole call, because A0 is reused for call
            // arguments.
            c.S0 = c.A0;
            ram.WriteU32((uint)(c.SP + 0x2C), c.RA);
            ram.WriteU32((uint)(c.SP + 0x28), c.S4);
            ram.WriteU32((uint)(c.SP + 0x24), c.S3);
            ram.WriteU32((uint)(c.SP + 0x20), c.S2);
            // When the step halfword at +0x2C is zero, the adjustment block below is skipped
            // entirely.
            c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
            c.S4 = 0x80070000u;
            // S4 becomes the signed halfword at 0x80073092; it is subtracted from the S2 base
            // before the fourth argument of MoveBoatElevator is formed.
            c.S4 = (uint)(short)ram.ReadU16((uint)(c.S4 + 0x3092));
            if (c.V0 != 0)
            {
                // The word at +0x90 gates the block: L_801C7D00 sets it to 1, and L_801C7D3C
                // clears it back to 0 once the halfword at +0x50 reaches 2.
                c.V0 = ram.ReadU32((uint)(c.S0 + 0x90));
                if (c.V0 == 0)
                {
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x06));
                    c.V1 = ram.ReadU16((uint)(c.S0 + 0x9A));
                    // +0x06 is raised by 0x2C for the duration of the block and lowered by the
                    // same amount at L_RestoreY, so every path out of the block must pass through
                    // L_RestoreY to leave it unchanged.
                    c.V0 = c.V0 + 0x2C;
                    if (c.V1 == 0)
                    {
                        ram.WriteU16((uint)(c.S0 + 0x06), (ushort)c.V0);
                    }
                    else
                    {
                        // While the countdown at +0x9A is nonzero, the call to 0x801CEABC is
                        // skipped, S3 is forced to 0 and the countdown drops by one. From 4 it
                        // takes four updates, storing 3, 2, 1 and 0, before the call runs again.
                        ram.WriteU16((uint)(c.S0 + 0x06), (ushort)c.V0);
                        c.V0 = ram.ReadU16((uint)(c.S0 + 0x9A));
                        c.S3 = 0;
                        c.V0 = c.V0 - 1;
                        goto L_StoreBobTimer;
                    }
                    // Calls 0x801CEABC with the object, 0x20, 5 and 4; the result is kept in S3,
                    // and its low 16 bits decide the branch.
                    c.A0 = c.S0;
                    c.A1 = 0x20;
                    c.A2 = 0x5;
                    c.A3 = 0x4;
                    c.RA = 0x801C7920;
                    Dispatcher.Call(c, m, 0x801CEABCu);
                    c.S3 = c.V0;
                    c.V0 = c.S3 & 0xFFFF;
                    // A nonzero result goes straight to L_RestoreY, which records it at +0x98.
                    if (c.V0 != 0)
                    {
                        goto L_RestoreY;
                    }
                    // A zero result after a zero at +0x98 just records zero. A zero result after a
                    // nonzero one arms the +0x9A countdown with 4, so the call pauses for four
                    // updates after its result drops to zero.
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x98));
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x4;
                        goto L_RestoreY;
                    }
                    c.V0 = 0x4;
                L_StoreBobTimer:
                    ram.WriteU16((uint)(c.S0 + 0x9A), (ushort)c.V0);
                L_RestoreY:
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x06));
                    // +0x98 always receives S3 here, so it holds the last result (0 while the
                    // countdown runs) for the next update's comparison.
                    ram.WriteU16((uint)(c.S0 + 0x98), (ushort)c.S3);
                    c.V0 = c.V0 - 0x2C;
                    ram.WriteU16((uint)(c.S0 + 0x06), (ushort)c.V0);
                }
            }
            // Table dispatch on the step: steps 0 to 7 load a handler address from 0x801C0A10 + 4
            // × step, so step 3 reads the word at 0x801C0A1C. Steps 8 and above skip every handler
            // and go straight to L_Done.
            c.V1 = ram.ReadU16((uint)(c.S0 + 0x2C));
            c.V0 = (uint)(c.V1 < 0x8u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32((uint)(c.At + 0xA10));
                // The loaded address is compared with each label address in turn; each label below
                // is named after the address it matches.
                uint jumpTarget = c.V0;
                if (jumpTarget == 0x801C7980u)
                {
                    goto L_801C7980;
                }
                if (jumpTarget == 0x801C7A9Cu)
                {
                    goto L_801C7A9C;
                }
                if (jumpTarget == 0x801C7B50u)
                {
                    goto L_801C7B50;
                }
                if (jumpTarget == 0x801C7CA0u)
                {
                    goto L_801C7CA0;
                }
                if (jumpTarget == 0x801C7D00u)
                {
                    goto L_801C7D00;
                }
                if (jumpTarget == 0x801C7D3Cu)
                {
                    goto L_801C7D3C;
                }
                if (jumpTarget == 0x801C7DACu)
                {
                    goto L_801C7DAC;
                }
                if (jumpTarget == 0x801C7E44u)
                {
                    goto L_801C7E44;
                }
                if (jumpTarget == 0x801C83E4u)
                {
                    goto L_801C83E4;
                }
                if (jumpTarget == 0x801C8464u)
                {
                    goto L_801C8464;
                }
                if (jumpTarget == 0x801C8488u)
                {
                    goto L_801C8488;
                }
                if (jumpTarget == 0x801C84C4u)
                {
                    goto L_801C84C4;
                }
                if (jumpTarget == 0x801C8550u)
                {
                    goto L_801C8550;
                }
                if (jumpTarget == 0x801C8598u)
                {
                    goto L_801C8598;
                }
                if (jumpTarget == 0x801C8EF4u)
                {
                    goto L_801C8EF4;
                }
                if (jumpTarget == 0x801C8F10u)
                {
                    goto L_801C8F10;
                }
                if (jumpTarget == 0x801C8F6Cu)
                {
                    goto L_801C8F6C;
                }
                // An address that matches none of the labels is run through Dispatcher.Call, and
                // the method returns right after it without reaching L_Done.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Setup handler: it calls the function whose address is stored at 0x8003C7B8 with 4
            // and 5. The sign-extended low 16 bits of the result go to S1, and a result of -1 ends
            // the update at L_Done with nothing set up.
            L_801C7980:
                c.A0 = 0x4;
                c.V0 = 0x80040000u;
                c.V0 = ram.ReadU32((uint)(c.V0 - 0x3848));
                c.A1 = 0x5;
                c.RA = 0x801C7998;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S1 == c.V0)
                {
                    goto L_Done;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xBBC;
                c.RA = 0x801C79BC;
                // Initializes the object from the data at 0x80180BBC, then multiplies S1 by 52
                // using shifts and adds. For S1 = 3: 3<<1 = 6, +3 = 9, <<2 = 36, +3 = 39, <<2 =
                // 156, so A0 = 0x80086FEC + 156.
                InitializeEntity_no4(c, m);
                c.V0 = c.S1 << 1;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FEC;
                c.A0 = c.V0 + c.V1;
                c.A1 = 0x80180000u;
                c.A1 = c.A1 + 0x176C;
                c.V0 = 0x4;
                // Byte +0x19 gets 4, the index is stored at +0x64 and bit 0x800000 is set in the
                // word at +0x34. A1 points at a byte stream at 0x8018176C that the loop reads.
                ram.WriteU8((uint)(c.S0 + 0x19), (byte)c.V0);
                c.V0 = ram.ReadU32((uint)(c.S0 + 0x34));
                c.V1 = 0x800000;
                ram.WriteU32((uint)(c.S0 + 0x64), c.S1);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0)
                {
                    ram.WriteU32((uint)(c.S0 + 0x34), c.V0);
                }
                else
                {
                    ram.WriteU32((uint)(c.S0 + 0x34), c.V0);
                    c.A3 = 0x5F;
                    c.A2 = 0xF;
                    c.V1 = 0x2;
                    // Walks a list of nodes linked through the word at offset 0 of each node,
                    // starting at the computed record and stopping at a zero link. Each node gets
                    // 0x5F at +0x0E, 0xF at +0x1A and 2 at +0x32, plus five stream bytes: the
                    // first to +0x24 and +0x0C, the second to +0x30 and +0x18, the third to +0x19
                    // and +0x0D, the fourth to +0x31 and +0x25, and the fifth to the halfword at
                    // +0x26.
                    while (true)
                    {
                        // Interrupts are polled once per node.
                        Interrupts.Poll(c, m);
                        ram.WriteU16((uint)(c.A0 + 0x0E), (ushort)c.A3);
                        ram.WriteU16((uint)(c.A0 + 0x1A), (ushort)c.A2);
                        c.V0 = ram.ReadU8(c.A1);
                        c.A1 = c.A1 + 1;
                        ram.WriteU8((uint)(c.A0 + 0x24), (byte)c.V0);
                        ram.WriteU8((uint)(c.A0 + 0x0C), (byte)c.V0);
                        c.V0 = ram.ReadU8(c.A1);
                        c.A1 = c.A1 + 1;
                        ram.WriteU8((uint)(c.A0 + 0x30), (byte)c.V0);
                        ram.WriteU8((uint)(c.A0 + 0x18), (byte)c.V0);
                        c.V0 = ram.ReadU8(c.A1);
                        c.A1 = c.A1 + 1;
                        ram.WriteU8((uint)(c.A0 + 0x19), (byte)c.V0);
                        ram.WriteU8((uint)(c.A0 + 0x0D), (byte)c.V0);
                        c.V0 = ram.ReadU8(c.A1);
                        c.A1 = c.A1 + 1;
                        ram.WriteU8((uint)(c.A0 + 0x31), (byte)c.V0);
                        ram.WriteU8((uint)(c.A0 + 0x25), (byte)c.V0);
                        c.V0 = ram.ReadU8(c.A1);
                        ram.WriteU16((uint)(c.A0 + 0x32), (ushort)c.V1);
                        ram.WriteU16((uint)(c.A0 + 0x26), (ushort)c.V0);
                        c.A0 = ram.ReadU32(c.A0);
                        if (c.A0 == 0)
                        {
                            break;
                        }
                        // The stream pointer moves past the fifth byte on both the continue path
                        // and the exit path, so each node uses exactly five bytes.
                        c.A1 = c.A1 + 1;
                    }
                    c.A1 = c.A1 + 1;
                }
                // Final setup: +0x54 takes 0x8001 (the low half of 0xFFFF8001), +0x56 takes 5 and
                // +0x24 takes 0x9C. The counter at +0x80 is cleared, and the word at +0x84 takes
                // 0x8000.
                c.V0 = 0xFFFF8001u;
                ram.WriteU16((uint)(c.S0 + 0x54), (ushort)c.V0);
                c.V0 = 0x5;
                ram.WriteU16((uint)(c.S0 + 0x56), (ushort)c.V0);
                c.V0 = 0x9C;
                ram.WriteU16((uint)(c.S0 + 0x24), (ushort)c.V0);
                c.V0 = 0x8000;
                ram.WriteU16((uint)(c.S0 + 0x80), 0);
                ram.WriteU32((uint)(c.S0 + 0x84), c.V0);
                goto L_Done;
            // Idle handler: clears +0x1F4 and uses +0x30 to pick a flag in V1 and a block address
            // in A0. With +0x30 set, A0 = object + 0x234 and V1 is 1 when the halfword at +0x248
            // is nonzero. With +0x30 clear, A0 = object + 0x2F0 and V1 is 1 only when the halfword
            // at +0x304 is zero. Both tested halfwords lie 0x14 past the chosen block.
            L_801C7A9C:
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
                c.V1 = 0x1;
                if (c.V0 == 0)
                {
                    ram.WriteU16((uint)(c.S0 + 0x1F4), 0);
                }
                else
                {
                    ram.WriteU16((uint)(c.S0 + 0x1F4), 0);
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x248));
                    c.A0 = c.S0 + 0x234;
                    c.V0 = (uint)(0u < c.V0 ? 1 : 0);
                    c.V1 = c.V0;
                    goto L_CheckDocked;
                }
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x304));
                if (c.V0 == 0)
                {
                    c.A0 = c.S0 + 0x2F0;
                }
                else
                {
                    c.A0 = c.S0 + 0x2F0;
                    c.V1 = 0;
                }
            // With V1 clear, the halfword at A0+0x2C is checked for the range 4 to 12 with one
            // unsigned compare: 12 - 4 = 8 < 9 passes, while 3 - 4 wraps to 0xFFFFFFFF and fails.
            // In range, S3 is ignored and only +0x7C can advance the step; out of range, V1 counts
            // as set.
            L_CheckDocked:
                c.V0 = c.V1 & 0xFFFF;
                if (c.V0 != 0)
                {
                    c.V0 = c.S3 & 0xFFFF;
                }
                else
                {
                    c.V0 = c.S3 & 0xFFFF;
                    c.V0 = ram.ReadU16((uint)(c.A0 + 0x2C));
                    c.V0 = c.V0 - 0x4;
                    c.V0 = (uint)(c.V0 < 0x9u ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 & 0xFFFF;
                    }
                    else
                    {
                        c.V0 = c.V1 & 0xFFFF;
                        c.V1 = 0x1;
                        c.V0 = c.V1 & 0xFFFF;
                    }
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 & 0xFFFF;
                        goto L_CheckPlayerOn;
                    }
                    c.V0 = c.S3 & 0xFFFF;
                }
                // When V1 counts as set, a nonzero S3 from the 0x801CEABC call advances the step.
                // Otherwise a nonzero +0x7C advances it, and if both are zero the object only
                // holds its idle position.
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    goto L_AdvanceFromIdle;
                }
                c.A0 = c.S0;
            L_CheckPlayerOn:
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x7C));
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    goto L_IdleMove;
                }
                c.A0 = c.S0;
            // Advances the step by one and calls func_us_801C7204 with 0xFFFC0000, then falls
            // through to the idle move so the position is still sent this update.
            L_AdvanceFromIdle:
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
                c.A1 = 0xFFFC0000u;
                c.V0 = c.V0 + 0x1;
                ram.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
                c.RA = 0x801C7B34;
                func_us_801C7204(c, m);
            // Idle position: the fourth argument is 0xF0 - S4, and the third is 0x422 - S1 with
            // +0x30 clear or 0x2CE - S1 with it set. These match the ride formulas at count 0.
            L_IdleMove:
                c.V0 = 0xF0;
                c.V1 = ram.ReadU16((uint)(c.S0 + 0x30));
                c.S2 = c.V0 - c.S4;
                if (c.V1 == 0)
                {
                    c.V0 = 0x422;
                    goto L_MoveNoFlag;
                }
                c.V0 = 0x422;
                c.V0 = 0x2CE;
                goto L_MoveNoFlag;
            // Ride handler, one count per update: +0x80 is incremented (A0 holds the new count, V1
            // the old one, A1 the stored 16-bit value), and +0x1F4 is set to 1. Below 0xA3 the S2
            // base falls as 0xF0 - count while the S1 base stays fixed. From 0xA3 on, S2 stays at
            // 0x4E and the S1 base moves by one per count instead.
            L_801C7B50:
                c.V1 = ram.ReadU16((uint)(c.S0 + 0x80));
                c.A0 = c.V1 + 0x1;
                ram.WriteU16((uint)(c.S0 + 0x80), (ushort)c.A0);
                c.A1 = ram.ReadU16((uint)(c.S0 + 0x80));
                c.V0 = 0x1;
                ram.WriteU16((uint)(c.S0 + 0x1F4), (ushort)c.V0);
                c.V0 = (uint)(c.A1 < 0xA3u ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0xF0;
                }
                else
                {
                    c.V0 = 0xF0;
                    // Past 0xA2 the S1 base becomes 0x370 - count with +0x30 set (0x2CE - count +
                    // 0xA2), or count + 0x380 with it clear (old count + 0x381). Both continue the
                    // earlier values: at count 0xA3 they give 0x2CD and 0x423, after 0x2CE and
                    // 0x422 at 0xA2.
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
                    if (c.V0 == 0)
                    {
                        c.S2 = 0x4E;
                    }
                    else
                    {
                        c.S2 = 0x4E;
                        c.V0 = 0x2CE;
                        c.V0 = c.V0 - c.A0;
                        c.V0 = c.V0 - c.S1;
                        c.S1 = c.V0 + 0xA2;
                        goto L_RideCheckArrival;
                    }
                    c.V0 = c.V1 - c.S1;
                    c.S1 = c.V0 + 0x381;
                // When the count reaches 0x188 the ride ends: a shake is sent (0x80000 with +0x30
                // set, 0xFFF80000 without), +0x82 is loaded with 0x80 for the next handler, and
                // the step advances. At 0x188 the S1 base is 0x508 or 0x1E8, the fixed bases used
                // by the later handlers.
                L_RideCheckArrival:
                    c.V1 = ram.ReadU16((uint)(c.S0 + 0x80));
                    c.V0 = 0x188;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = c.S2 << 16;
                        goto L_RideCheckDock;
                    }
                    c.V0 = c.S2 << 16;
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.A1 = 0x80000;
                        goto L_RideArrivalShake;
                    }
                    c.A1 = 0xFFF80000u;
                L_RideArrivalShake:
                    c.RA = 0x801C7BD8;
                    func_us_801C7204(c, m);
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
                    c.V1 = 0x80;
                    ram.WriteU16((uint)(c.S0 + 0x82), (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;
                    ram.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
                    goto L_RideComputeY;
                }
                // Below 0xA3, S2 = 0xF0 - count, so it reaches 0x4E exactly at count 0xA2 (240 -
                // 162 = 78), the value held afterwards. At count 0xA2 a shake is sent: 0xFFF80000
                // with +0x30 set, 0x80000 without.
                c.V1 = ram.ReadU16((uint)(c.S0 + 0x30));
                if (c.V1 == 0)
                {
                    c.S2 = c.V0 - c.A0;
                }
                else
                {
                    c.S2 = c.V0 - c.A0;
                    c.V0 = 0x2CE;
                    c.S1 = c.V0 - c.S1;
                    c.V0 = 0xA2;
                    if (c.A1 != c.V0)
                    {
                        c.V0 = c.S2 << 16;
                        goto L_RideCheckDock;
                    }
                    c.V0 = c.S2 << 16;
                    c.A0 = c.S0;
                    c.A1 = 0xFFF80000u;
                    goto L_RideStartShake;
                }
                c.V0 = 0x422;
                c.S1 = c.V0 - c.S1;
                c.V0 = 0xA2;
                if (c.A1 != c.V0)
                {
                    c.V0 = c.S2 << 16;
                    goto L_RideCheckDock;
                }
                c.V0 = c.S2 << 16;
                c.A0 = c.S0;
                c.A1 = 0x80000;
            L_RideStartShake:
                c.RA = 0x801C7C44;
                func_us_801C7204(c, m);
            L_RideComputeY:
                c.V0 = c.S2 << 16;
            // Sets the MoveBoatElevator flag in A1 to 1 only when the sign-extended S2 is below
            // 0xDF and +0x7C is nonzero. With +0x7C nonzero, S2 = 0xDE (reached at count 0x12,
            // since 0xF0 - 0x12 = 0xDE) also sends a shake: 0x50000 with +0x30 set, 0xFFFB0000
            // without.
            L_RideCheckDock:
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 0xDF ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A1 = 0;
                }
                else
                {
                    c.A1 = 0;
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x7C));
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xDE;
                    }
                    else
                    {
                        c.V0 = 0xDE;
                        if (c.V1 != c.V0)
                        {
                            c.A1 = 0x1;
                        }
                        else
                        {
                            c.A1 = 0x1;
                            c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
                            if (c.V0 == 0)
                            {
                                c.A0 = c.S0;
                            }
                            else
                            {
                                c.A0 = c.S0;
                                c.A1 = 0x50000;
                                goto L_RideDockShake;
                            }
                            c.A1 = 0xFFFB0000u;
                        L_RideDockShake:
                            c.RA = 0x801C7C94;
                            func_us_801C7204(c, m);
                            c.A1 = 0x1;
                        }
                    }
                }
                c.A0 = c.S0;
                goto L_MoveAndSound;
            // Pause after the ride: clears +0x1F4 and counts +0x82 down from the 0x80 set at
            // arrival. When its low 16 bits reach zero, the step advances and sound 0x675 plays.
            // Meanwhile the position holds at S2 = 0x4E - S4 with an S1 base of 0x508 or 0x1E8,
            // and flag 1.
            L_801C7CA0:
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x82));
                ram.WriteU16((uint)(c.S0 + 0x1F4), 0);
                c.V0 = c.V0 - 0x1;
                ram.WriteU16((uint)(c.S0 + 0x82), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.A0 = 0x675;
                }
                else
                {
                    c.A0 = 0x675;
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
                    c.V0 = c.V0 + 0x1;
                    ram.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
                    c.RA = 0x801C7CD0;
                    PlaySfxPositional_no4(c, m);
                }
                c.V0 = 0x4E;
                c.V1 = ram.ReadU16((uint)(c.S0 + 0x30));
                c.S2 = c.V0 - c.S4;
                if (c.V1 == 0)
                {
                    c.V0 = 0x508;
                }
                else
                {
                    c.V0 = 0x508;
                    c.V0 = 0x1E8;
                }
                // Because S2 already has S4 taken off here, this path must enter at
                // L_MoveElevator; L_MoveAndSound would subtract S4 a second time.
                c.S1 = c.V0 - c.S1;
                c.V0 = c.S3 & 0xFFFF;
                ram.WriteU32((uint)(c.SP + 0x10), c.V0);
                c.A0 = c.S0;
                c.A1 = 0x1;
                goto L_MoveElevator;
            // Sets +0x24 to 0x82, sets the +0x90 word to 1 so the pre-dispatch block is skipped,
            // clears +0x7C and runs the animation at 0x801817D8. While AnimateEntity_no4 returns
            // nonzero the object only holds position; on zero, +0x50 and +0x52 are cleared and the
            // step advances.
            L_801C7D00:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x17D8;
                c.A1 = c.S0;
                c.V0 = 0x82;
                ram.WriteU16((uint)(c.S0 + 0x24), (ushort)c.V0);
                c.V0 = 0x1;
                ram.WriteU32((uint)(c.S0 + 0x90), c.V0);
                ram.WriteU16((uint)(c.S0 + 0x7C), 0);
                c.RA = 0x801C7D24;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0)
                {
                    goto L_PausedPosition;
                }
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
                ram.WriteU16((uint)(c.S0 + 0x50), 0);
                ram.WriteU16((uint)(c.S0 + 0x52), 0);
                goto L_AdvanceStep;
            // Runs the animation at 0x801817E0. When it returns zero, a shake is sent (0xFFFB0000
            // with +0x30 set, 0x50000 without), +0x82 is set to 0x40 and the step advances.
            // Separately, once +0x50 equals 2, the +0x90 gate is cleared and +0x24 goes back to
            // 0x9C.
            L_801C7D3C:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x17E0;
                c.A1 = c.S0;
                c.RA = 0x801C7D4C;
                AnimateEntity_no4(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.A1 = 0xFFFB0000u;
                        goto L_WaitShake;
                    }
                    c.A1 = 0x50000;
                L_WaitShake:
                    c.RA = 0x801C7D78;
                    func_us_801C7204(c, m);
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
                    c.V1 = 0x40;
                    ram.WriteU16((uint)(c.S0 + 0x82), (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;
                    ram.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
                }
                c.V1 = ram.ReadU16((uint)(c.S0 + 0x50));
                c.V0 = 0x2;
                if (c.V1 != c.V0)
                {
                    goto L_PausedPosition;
                }
                c.V0 = 0x9C;
                ram.WriteU32((uint)(c.S0 + 0x90), 0);
                ram.WriteU16((uint)(c.S0 + 0x24), (ushort)c.V0);
                goto L_PausedPosition;
            // Counts +0x82 down from the 0x40 set before. On reaching zero it sends a shake
            // (0x80000 with +0x30 set, 0xFFF80000 without) and advances the step; the paused
            // position is held on every update.
            L_801C7DAC:
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x82));
                c.V0 = c.V0 - 0x1;
                ram.WriteU16((uint)(c.S0 + 0x82), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 0x4E;
                    goto L_PausedBaseY;
                }
                c.V0 = 0x4E;
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A1 = 0x80000;
                    goto L_PauseShake;
                }
                c.A1 = 0xFFF80000u;
            L_PauseShake:
                c.RA = 0x801C7DEC;
                func_us_801C7204(c, m);
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
            L_AdvanceStep:
                c.V0 = c.V0 + 0x1;
                ram.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
            // Shared hold position for the pause handlers: S2 = 0x4E - S4, an S1 base of 0x508
            // without +0x30 or 0x1E8 with it, and flag 0.
            L_PausedPosition:
                c.V0 = 0x4E;
            L_PausedBaseY:
                c.V1 = ram.ReadU16((uint)(c.S0 + 0x30));
                c.S2 = c.V0 - c.S4;
                if (c.V1 == 0)
                {
                    c.V0 = 0x508;
                }
                else
                {
                    c.V0 = 0x508;
                    c.V0 = 0x1E8;
                }
            // Forms the third argument as the base minus S1 and stores the low 16 bits of S3 at
            // SP+0x10, the fifth-argument slot.
            L_MoveNoFlag:
                c.S1 = c.V0 - c.S1;
                c.V0 = c.S3 & 0xFFFF;
                ram.WriteU32((uint)(c.SP + 0x10), c.V0);
                c.A0 = c.S0;
                c.A1 = 0;
            L_MoveElevator:
                c.A2 = c.S1 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.A3 = c.S2 << 16;
                c.A3 = (uint)((int)c.A3 >> 16);
                c.RA = 0x801C7E3C;
                MoveBoatElevator(c, m);
                goto L_Done;
            // Return handler: sets +0x1F4 to 0xFFFF and counts +0x80 down, calling SetStep_no4
            // with 1 when it reaches zero. The position retraces the ride: above 0xA2 the S1 base
            // is count + 0x380 or 0x370 - count with S2 at 0x4E; at or below it, S2 = 0xF0 - count
            // and the S1 base is fixed.
            L_801C7E44:
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x80));
                c.V1 = 0xFFFFFFFFu;
                ram.WriteU16((uint)(c.S0 + 0x1F4), (ushort)c.V1);
                c.V0 = c.V0 - 0x1;
                ram.WriteU16((uint)(c.S0 + 0x80), (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                if (c.V0 == 0)
                {
                    c.A0 = 0x1;
                    c.RA = 0x801C7E6C;
                    SetStep_no4(c, m);
                }
                c.A0 = ram.ReadU16((uint)(c.S0 + 0x80));
                c.V0 = (uint)(c.A0 < 0xA3u ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0xF0;
                }
                else
                {
                    c.V0 = 0xF0;
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
                    if (c.V0 == 0)
                    {
                        c.S2 = 0x4E;
                    }
                    else
                    {
                        c.S2 = 0x4E;
                        c.V0 = ram.ReadU16((uint)(c.S0 + 0x80));
                        c.V1 = 0x2CE;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 - c.S1;
                        c.V0 = 0xA3;
                        // At count 0xA3, one count before the S1 base stops moving, a shake is
                        // sent: 0xFFF80000 with +0x30 set, 0x80000 without.
                        if (c.A0 != c.V0)
                        {
                            c.S1 = c.V1 + 0xA2;
                            goto L_ReturnArgs;
                        }
                        c.S1 = c.V1 + 0xA2;
                        c.A0 = c.S0;
                        c.A1 = 0xFFF80000u;
                        c.RA = 0x801C7EB8;
                        func_us_801C7204(c, m);
                        c.A0 = c.S0;
                        goto L_ReturnMoveFlag;
                    }
                    c.V0 = ram.ReadU16((uint)(c.S0 + 0x80));
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.V0 + 0x380;
                    c.V0 = 0xA3;
                    if (c.A0 != c.V0)
                    {
                        c.A0 = c.S0;
                        goto L_ReturnMoveFlag;
                    }
                    c.A0 = c.S0;
                    c.A1 = 0x80000;
                    c.RA = 0x801C7EE4;
                    func_us_801C7204(c, m);
                    c.A0 = c.S0;
                    goto L_ReturnMoveFlag;
                }
                c.V1 = ram.ReadU16((uint)(c.S0 + 0x80));
                c.A0 = ram.ReadU16((uint)(c.S0 + 0x30));
                c.S2 = c.V0 - c.V1;
                if (c.A0 == 0)
                {
                    c.V0 = 0x422;
                }
                else
                {
                    c.V0 = 0x422;
                    c.V0 = 0x2CE;
                }
                c.S1 = c.V0 - c.S1;
            L_ReturnArgs:
                c.A0 = c.S0;
            L_ReturnMoveFlag:
                c.A1 = 0;
            // Common move tail: the fourth argument is S2 - S4 and the fifth is the low 16 bits of
            // S3. After MoveBoatElevator returns, the counter at +0x94 drives a repeating sound.
            L_MoveAndSound:
                c.A2 = c.S1 << 16;
                c.A2 = (uint)((int)c.A2 >> 16);
                c.A3 = c.S2 - c.S4;
                c.A3 = c.A3 << 16;
                c.A3 = (uint)((int)c.A3 >> 16);
                c.V0 = c.S3 & 0xFFFF;
                ram.WriteU32((uint)(c.SP + 0x10), c.V0);
                c.RA = 0x801C7F30;
                MoveBoatElevator(c, m);
                // Takes +0x94 modulo 10 by multiplying by 0xCCCCCCCD and shifting the high word
                // right by 3, which gives the quotient for any 16-bit value. For 23: the quotient
                // is 2, and 23 - 2 × 10 = 3.
                c.V0 = 0xCCCC0000u;
                c.A0 = ram.ReadU16((uint)(c.S0 + 0x94));
                c.V0 = c.V0 | 0xCCCD;
                ulong product = (ulong)c.A0 * (ulong)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 3;
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 & 0xFFFF;
                // A zero remainder resets +0x94 to 0 and plays sound 0x6DA. The increment below
                // then leaves 1, so the sound repeats every tenth move (10, then 0, then 1).
                if (c.A0 == 0)
                {
                    ram.WriteU16((uint)(c.S0 + 0x94), 0);
                    c.A0 = 0x6DA;
                    c.RA = 0x801C7F70;
                    PlaySfxPositional_no4(c, m);
                }
                c.V0 = ram.ReadU16((uint)(c.S0 + 0x94));
                c.V0 = c.V0 + 0x1;
                ram.WriteU16((uint)(c.S0 + 0x94), (ushort)c.V0);
            }
        // Restores RA and S0 to S4 from the slots written at entry and pops the 0x30 frame.
        L_Done:
            c.RA = ram.ReadU32((uint)(c.SP + 0x2C));
            c.S4 = ram.ReadU32((uint)(c.SP + 0x28));
            c.S3 = ram.ReadU32((uint)(c.SP + 0x24));
            c.S2 = ram.ReadU32((uint)(c.SP + 0x20));
            c.S1 = ram.ReadU32((uint)(c.SP + 0x1C));
            c.S0 = ram.ReadU32((uint)(c.SP + 0x18));
            c.SP += 0x30;
            return;
        // Checks the byte at 0x8003BEAD: a value of 3 or more destroys the object. Otherwise the
        // handler initializes from 0x80180C88, sets bytes +0x80 = 0xB0 and +0x7C = 0x40, sets
        // +0x12 = 4, raises +0x16 by 2 and creates entity 0x3B from the current one with S1. It
        // then sets +0x56 = 5 and replaces +0x7C with the low byte of +0x30 × 8.
        L_801C83E4:
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU8((uint)(c.V0 - 0x4153));
            c.V0 = (uint)(c.V0 < 0x3u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801C8404;
                DestroyEntity_no4(c, m);
                goto L_OtherDone;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC88;
            c.RA = 0x801C841C;
            InitializeEntity_no4(c, m);
            c.A0 = 0x3B;
            c.A1 = c.S1;
            c.V0 = 0xB0;
            ram.WriteU8((uint)(c.S0 + 0x80), (byte)c.V0);
            c.V0 = 0x40;
            ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V0);
            c.V0 = ram.ReadU16((uint)(c.S0 + 0x16));
            c.V1 = 0x4;
            ram.WriteU16((uint)(c.S0 + 0x12), (ushort)c.V1);
            c.V0 = c.V0 + 0x2;
            ram.WriteU16((uint)(c.S0 + 0x16), (ushort)c.V0);
            c.RA = 0x801C844C;
            CreateEntityFromCurrentEntity_no4(c, m);
            c.V0 = ram.ReadU16((uint)(c.S0 + 0x30));
            c.V1 = 0x5;
            ram.WriteU16((uint)(c.S0 + 0x56), (ushort)c.V1);
            c.V0 = c.V0 << 3;
            ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V0);
            goto L_OtherDone;
        // While byte +0x7C is nonzero it is decremented through L_DecrementTimer; once it is zero
        // it is set to 1 and the step advances.
        L_801C8464:
            c.V0 = ram.ReadU8((uint)(c.S0 + 0x7C));
            if (c.V0 != 0)
            {
                c.V1 = 0x1;
                goto L_DecrementTimer;
            }
            c.V1 = 0x1;
            c.V0 = ram.ReadU16((uint)(c.S0 + 0x2C));
            ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V1);
            c.V0 = c.V0 + 0x1;
            ram.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
            goto L_OtherDone;
        // +0x14 becomes the inverse of bit 0 of the GetSideToPlayer_no4 result. Byte +0x7C counts
        // down once per update, and SetStep_no4 is called with 3 when it reaches zero.
        L_801C8488:
            c.RA = 0x801C8490;
            GetSideToPlayer_no4(c, m);
            c.V0 = c.V0 & 0x1;
            c.V1 = ram.ReadU8((uint)(c.S0 + 0x7C));
            c.V0 = c.V0 ^ 0x1;
            ram.WriteU16((uint)(c.S0 + 0x14), (ushort)c.V0);
            c.V1 = c.V1 - 0x1;
            ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V1);
            c.V1 = c.V1 & 0xFF;
            if (c.V1 != 0)
            {
                goto L_OtherDone;
            }
            c.A0 = 0x3;
            c.RA = 0x801C84BC;
            SetStep_no4(c, m);
            goto L_OtherDone;
        // Runs the animation at 0x8018186C, then copies two halfwords (+0xEB6 and +0xEB8) from the
        // block whose address is stored at 0x8003C808 into S1+0x40 and S1+0x42. The animation
        // result, kept in V0 across those copies, picks the outcome: a zero low byte calls
        // SetStep_no4 with 2 and sets +0x7C to 1, while bit 0x80 with a signed +0x56 of 0x2D plays
        // sound 0x60B.
        L_801C84C4:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x186C;
            c.A1 = c.S0;
            c.RA = 0x801C84D4;
            AnimateEntity_no4(c, m);
            c.V1 = 0x80040000u;
            c.V1 = ram.ReadU32((uint)(c.V1 - 0x37F8));
            c.V1 = ram.ReadU16((uint)(c.V1 + 0xEB6));
            ram.WriteU16((uint)(c.S1 + 0x40), (ushort)c.V1);
            c.V1 = 0x80040000u;
            c.V1 = ram.ReadU32((uint)(c.V1 - 0x37F8));
            c.V1 = ram.ReadU16((uint)(c.V1 + 0xEB8));
            ram.WriteU16((uint)(c.S1 + 0x42), (ushort)c.V1);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 0x80;
            }
            else
            {
                c.V0 = c.V1 & 0x80;
                c.A0 = 0x2;
                c.RA = 0x801C851C;
                SetStep_no4(c, m);
                c.V0 = 0x1;
                ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V0);
                goto L_OtherDone;
            }
            if (c.V0 == 0)
            {
                c.V0 = 0x2D;
                goto L_OtherDone;
            }
            c.V0 = 0x2D;
            c.V1 = (uint)(short)ram.ReadU16((uint)(c.S0 + 0x56));
            if (c.V1 != c.V0)
            {
                goto L_OtherDone;
            }
            c.A0 = 0x60B;
            c.RA = 0x801C8548;
            PlaySfxPositional_no4(c, m);
            goto L_OtherDone;
        // Waits while byte +0x7C is nonzero, one count per update. At zero, +0x14 is toggled and
        // +0x7C is reloaded with (rand & 7) + 4, a wait of 4 to 11 updates.
        L_801C8550:
            c.V0 = ram.ReadU8((uint)(c.S0 + 0x7C));
            if (c.V0 == 0)
            {
                goto L_TurnAround;
            }
        L_DecrementTimer:
            c.V0 = ram.ReadU8((uint)(c.S0 + 0x7C));
            c.V0 = c.V0 - 0x1;
            ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V0);
            goto L_OtherDone;
        L_TurnAround:
            c.V0 = ram.ReadU16((uint)(c.S0 + 0x14));
            c.V0 = c.V0 ^ 0x1;
            ram.WriteU16((uint)(c.S0 + 0x14), (ushort)c.V0);
            c.RA = 0x801C8588;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0x7;
            c.V0 = c.V0 + 0x4;
            ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V0);
            goto L_OtherDone;
        // Runs the animation at 0x8018185C and lowers byte +0x6C by 2 per update without going
        // below zero, so 5 becomes 3, then 1, then 0. Byte +0x7C counts down, and the object is
        // destroyed when it reaches zero; the spawn loop below runs in either case.
        L_801C8598:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x185C;
            c.A1 = c.S0;
            c.RA = 0x801C85A8;
            AnimateEntity_no4(c, m);
            c.V0 = ram.ReadU8((uint)(c.S0 + 0x6C));
            if (c.V0 != 0)
            {
                c.V1 = ram.ReadU8((uint)(c.S0 + 0x6C));
                c.V0 = c.V1 - 0x1;
                ram.WriteU8((uint)(c.S0 + 0x6C), (byte)c.V0);
                c.V0 = ram.ReadU8((uint)(c.S0 + 0x6C));
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 - 0x2;
                }
                else
                {
                    c.V0 = c.V1 - 0x2;
                    ram.WriteU8((uint)(c.S0 + 0x6C), (byte)c.V0);
                }
            }
            c.V0 = ram.ReadU8((uint)(c.S0 + 0x7C));
            c.V0 = c.V0 - 0x1;
            ram.WriteU8((uint)(c.S0 + 0x7C), (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A0 = c.S0;
                c.RA = 0x801C8600;
                DestroyEntity_no4(c, m);
            }
            // Scans entries 0 to 15 of the byte table at 0x80181804; each entry equal to the
            // current +0x7C spawns one piece. Before that spawn, entry 14 plays sound 0x771, other
            // even entries play 0x653, and odd entries play nothing.
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 0x27A8;
            c.A0 = c.S2 & 0xFF;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = ram.ReadU8((uint)(c.S0 + 0x7C));
                c.At = 0x80180000u;
                c.At = c.At + c.A0;
                c.V0 = ram.ReadU8((uint)(c.At + 0x1804));
                if (c.V1 != c.V0)
                {
                    c.V0 = 0xE;
                }
                else
                {
                    c.V0 = 0xE;
                    if (c.A0 != c.V0)
                    {
                        c.V0 = c.S2 & 0x1;
                    }
                    else
                    {
                        c.V0 = c.S2 & 0x1;
                        c.A0 = 0x771;
                        goto L_PlayDebrisSfx;
                    }
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S3;
                        goto L_SpawnDebris;
                    }
                    c.A0 = c.S3;
                    c.A0 = 0x653;
                L_PlayDebrisSfx:
                    c.RA = 0x801C864C;
                    PlaySfxPositional_no4(c, m);
                    c.A0 = c.S3;
                L_SpawnDebris:
                    c.A1 = c.S3 + 0x1780;
                    c.RA = 0x801C8658;
                    // Calls 0x801CE278 with 0x8007D858 and 0x8007EFD8 (S3 and S3 + 0x1780), and a
                    // zero result skips the spawn. A nonzero result is passed to
                    // CreateEntityFromCurrentEntity_no4 with 2, gets +0x30 = 2 and a +0x24 one
                    // below this object's, and has +0x02 and +0x06 offset by the halfword pair at
                    // 0x80181814 + 4 × index. For index 3 the pair is at 0x80181820 and
                    // 0x80181822.
                    Dispatcher.Call(c, m, 0x801CE278u);
                    c.S1 = c.V0;
                    if (c.S1 == 0)
                    {
                        c.A0 = 0x2;
                    }
                    else
                    {
                        c.A0 = 0x2;
                        c.A1 = c.S1;
                        c.RA = 0x801C866C;
                        CreateEntityFromCurrentEntity_no4(c, m);
                        c.V0 = 0x2;
                        c.A0 = c.S2 & 0xFF;
                        ram.WriteU16((uint)(c.S1 + 0x30), (ushort)c.V0);
                        c.V0 = ram.ReadU16((uint)(c.S0 + 0x24));
                        c.A0 = c.A0 << 2;
                        c.V0 = c.V0 - 0x1;
                        ram.WriteU16((uint)(c.S1 + 0x24), (ushort)c.V0);
                        c.V0 = ram.ReadU16((uint)(c.S1 + 0x02));
                        c.At = 0x80180000u;
                        c.At = c.At + c.A0;
                        c.V1 = ram.ReadU16((uint)(c.At + 0x1814));
                        c.V0 = c.V0 + c.V1;
                        ram.WriteU16((uint)(c.S1 + 0x02), (ushort)c.V0);
                        c.V0 = ram.ReadU16((uint)(c.S1 + 0x06));
                        c.At = 0x80180000u;
                        c.At = c.At + c.A0;
                        c.V1 = ram.ReadU16((uint)(c.At + 0x1816));
                        c.V0 = c.V0 + c.V1;
                        ram.WriteU16((uint)(c.S1 + 0x06), (ushort)c.V0);
                    }
                }
                // The index lives in S2 and is compared by its low byte, so the loop makes exactly
                // 16 passes.
                c.S2 = c.S2 + 0x1;
                c.V0 = c.S2 & 0xFF;
                c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.S2 & 0xFF;
            }
            c.A0 = c.S2 & 0xFF;
        // Restores RA and S0 to S3 from SP+0x10 through SP+0x20 and pops a 0x28-byte frame.
        L_OtherDone:
            c.RA = ram.ReadU32((uint)(c.SP + 0x20));
            c.S3 = ram.ReadU32((uint)(c.SP + 0x1C));
            c.S2 = ram.ReadU32((uint)(c.SP + 0x18));
            c.S1 = ram.ReadU32((uint)(c.SP + 0x14));
            c.S0 = ram.ReadU32((uint)(c.SP + 0x10));
            c.SP += 0x28;
            return;
        // Initializes the object addressed by S1 from 0x80180C58, sets its +0x56 to 0x1F and
        // continues in func_801C9118.
        L_801C8EF4:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xC58;
            c.RA = 0x801C8F04;
            InitializeEntity_no4(c, m);
            c.V0 = 0x1F;
            ram.WriteU16((uint)(c.S1 + 0x56), (ushort)c.V0);
            func_801C9118(c, m);
            return;
        // Advances the step at S1+0x2C only when three conditions hold: the signed result of
        // GetDistanceToPlayerX_no4 is below 0x60, the signed result of GetDistanceToPlayerY_no4 is
        // below 0x70, and bit 1 of GetSideToPlayer_no4 is clear. Negative distances pass the
        // signed compares, and every path ends in func_801C9118.
        L_801C8F10:
            c.RA = 0x801C8F18;
            GetDistanceToPlayerX_no4(c, m);
            c.S0 = c.V0;
            c.RA = 0x801C8F20;
            GetDistanceToPlayerY_no4(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.S0 = (uint)((int)c.S0 < 0x60 ? 1 : 0);
            if (c.S0 == 0)
            {
                c.V0 = c.V0 << 16;
                func_801C9118(c, m);
                return;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x70 ? 1 : 0);
            if (c.V0 == 0)
            {
                func_801C9118(c, m);
                return;
            }
            c.RA = 0x801C8F4C;
            GetSideToPlayer_no4(c, m);
            c.V0 = c.V0 & 0x2;
            if (c.V0 != 0)
            {
                func_801C9118(c, m);
                return;
            }
            c.V0 = ram.ReadU16((uint)(c.S1 + 0x2C));
            c.V0 = c.V0 + 0x1;
            ram.WriteU16((uint)(c.S1 + 0x2C), (ushort)c.V0);
            func_801C9118(c, m);
            return;
        // Runs the animation at 0x8018190C on S1 and, while it returns nonzero, only continues in
        // func_801C9118. Once it returns zero, +0x14 becomes the inverse of bit 0 of
        // GetSideToPlayer_no4, and that value picks func_801C8FB0 when it is 0 or the code at
        // 0x801C8FA4 otherwise, with V0 = 0xE000 on both paths.
        L_801C8F6C:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x190C;
            c.A1 = c.S1;
            c.RA = 0x801C8F7C;
            AnimateEntity_no4(c, m);
            if (c.V0 != 0)
            {
                func_801C9118(c, m);
                return;
            }
            c.RA = 0x801C8F8C;
            GetSideToPlayer_no4(c, m);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            ram.WriteU16((uint)(c.S1 + 0x14), (ushort)c.V0);
            c.V1 = ram.ReadU16((uint)(c.S1 + 0x14));
            c.V0 = 0xE000;
            if (c.V1 == 0)
            {
                func_801C8FB0(c, m);
                return;
            }
            Dispatcher.Call(c, m, 0x801C8FA4u);
        }
    }
}
