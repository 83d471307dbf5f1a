/*
 * Runs one update of the record whose address arrives in A0, using the CpuContext registers and
 * PSMemory. It keeps the record in S1 for the whole call. It may first spawn a companion when a
 * one-shot byte is set, and it may force the step halfword at +0x2C to 8 when bit 0x100 of the
 * word at +0x34 is set. It then loads a code address for the step from a table and jumps to the
 * matching block, which drives animation, movement, collision, step changes through SetStep_are,
 * and spawning. Most paths end in the updateHitbox block. State that spans calls lives in the
 * counters at +0x2E and +0x80 and the flag bytes at +0x7C and +0x7D.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_are
{
    /// <summary>
    /// Arguments and results pass through CpuContext registers rather than C# parameters. RA is set
    /// before each call and results are read back from V0. S0 to S3 and RA are saved in a 0x38-byte
    /// stack frame and read back in restoreRegs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityAxeKnightBlue_are(CpuContext c, IMemory m)
    {
        // m must be a PSMemory, or this cast throws InvalidCastException.
        var mem = (PSMemory)m;
        // Saved registers go to offsets 0x20 to 0x30 of this frame, and restoreRegs reads the same
        // offsets. Keep the two sets of offsets paired.
        c.SP = c.SP - 0x38;
        mem.WriteU32(c.SP + 0x24, c.S1);
        // The record lives in S1 because A0 is overwritten as an argument register by every later
        // call.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x30, c.RA);
        mem.WriteU32(c.SP + 0x2C, c.S3);
        mem.WriteU32(c.SP + 0x28, c.S2);
        mem.WriteU32(c.SP + 0x20, c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x3E);
        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            if (c.V0 != 0)
            {
                // AllocEntity_are gets A0 and A1 = A0 + 0x1780. A zero in V0 means nothing was
                // allocated, and then no record is built.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 0x27A8;
                c.V0 = mem.ReadU16(c.S1 + 0x56);
                c.A1 = c.A0 + 0x1780;
                mem.WriteU8(c.S1 + 0x7D, 0);
                // +0x56 is the index updateHitbox reads, so adding 0x17 changes which table byte
                // the record uses from now on.
                c.V0 = c.V0 + 0x17;
                mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.RA = 0x801C96E0;
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x2;
                }
                else
                {
                    c.A0 = 0x2;
                    c.S2 = 0;
                    c.S3 = 0x2;
                    // The loop runs with S2 = 0 and then S2 = 1, writing into the same S0. Each
                    // pass builds S0 from S1 as type 2. It then moves S0's +0x2 by 0xC (added when
                    // S1's +0x14 is nonzero, subtracted otherwise) and sets +0x30 to 2 from S3. It
                    // also subtracts 8 from S0's +0x6 and adds S2*8. Trace: pass 0 ends 8 below
                    // the rebuilt value, and pass 1 ends equal to it.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C9700;
                        CreateEntityFromEntity_are(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 0x14);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x2);
                            c.V0 = c.V0 + 0xC;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S0 + 0x2);
                            c.V0 = c.V0 - 0xC;
                        }
                        mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                        c.V1 = c.S2 << 3;
                        c.V0 = mem.ReadU16(c.S0 + 0x6);
                        c.S2 = c.S2 + 1;
                        mem.WriteU16(c.S0 + 0x30, (ushort)c.S3);
                        c.V0 = c.V0 - 0x8;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                        if (c.V0 == 0) break;
                        c.A0 = 0x2;
                    }
                    c.A0 = 0x2;
                }
            }
        }
        c.V0 = mem.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0)
        {
            c.V0 = 0x8;
        }
        else
        {
            c.V0 = 0x8;
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(c.V1 < 0x9u ? 1 : 0);
                goto dispatchStep;
            }
            c.V0 = (uint)(c.V1 < 0x9u ? 1 : 0);
            // Setup for step 8: plays 0x767 through PlaySfxPositional_are, clears +0x3C, loads
            // +0x80 with the 0x41 countdown that the 0x801C9F60 block consumes, lowers +0x24 by
            // 0x10, and calls SetStep_are(8).
            c.A0 = 0x767;
            c.RA = 0x801C9780;
            PlaySfxPositional_are(c, m);
            c.A0 = 0x8;
            c.V0 = mem.ReadU16(c.S1 + 0x24);
            c.V1 = 0x41;
            mem.WriteU16(c.S1 + 0x3C, 0);
            mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.RA = 0x801C97A0;
            SetStep_are(c, m);
            c.RA = 0x801C97A8;
            // Bit 0 of Random_are picks the variant. When it is set, +0x2E becomes 0x10 and +0x80
            // becomes 0, so the countdown spawns nothing. When it is clear, +0x2E becomes 0 and
            // the 0x41 countdown is kept.
            Random_are(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0)
            {
                c.V0 = 0x10;
            }
            else
            {
                c.V0 = 0x10;
                mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0x80, 0);
                goto readStep;
            }
            mem.WriteU16(c.S1 + 0x2E, 0);
        }
    // Steps 9 and above fail the bound test and go straight to updateHitbox. Steps 0 to 8 index a
    // table of 4-byte code addresses at step*4.
    readStep:
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)(c.V1 < 0x9u ? 1 : 0);
    dispatchStep:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x5654);
            uint jrTarget = c.V0;
            // The loaded address is matched by range splits against the local block addresses. Any
            // other value goes to Dispatcher.Call, and the method returns right after.
            if (jrTarget <= 0x801C9B00)
            {
                if (jrTarget <= 0x801C985C)
                {
                    if (jrTarget == 0x801C97F0) goto loc_801C97F0;
                    if (jrTarget == 0x801C985C) goto loc_801C985C;
                }
                else
                {
                    if (jrTarget == 0x801C989C) goto loc_801C989C;
                    if (jrTarget == 0x801C99B0) goto loc_801C99B0;
                    if (jrTarget == 0x801C9B00) goto loc_801C9B00;
                }
            }
            else if (jrTarget <= 0x801C9C90)
            {
                if (jrTarget == 0x801C9BC4) goto loc_801C9BC4;
                if (jrTarget == 0x801C9C90) goto loc_801C9C90;
            }
            else
            {
                if (jrTarget == 0x801C9E5C) goto loc_801C9E5C;
                if (jrTarget == 0x801C9F60) goto loc_801C9F60;
                if (jrTarget == 0x801CB028) goto loc_801CB028;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // Initializes the record from the table in A0 and sets +0x14 to (GetSideToPlayer_are & 1)
        // ^ 1, so a result with bit 0 clear yields 1. It bumps +0x16 by 2 when +0x30 is nonzero.
        // It sets the one-shot byte +0x7D, which the spawn block at the top consumes on a later
        // call, and sets +0x82 to 0x200. Finally it builds a type 0x34 record into S1 + 0xBC.
        loc_801C97F0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0xBAC;
            c.RA = 0x801C9800;
            InitializeEntity_are(c, m);
            c.RA = 0x801C9808;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 0x1;
            c.V1 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 ^ 0x1;
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = 0xA;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 0x12, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x16);
                c.V0 = c.V0 + 0x2;
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            }
            c.A0 = 0x34;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBC;
            c.V0 = 0x1;
            mem.WriteU8(c.S1 + 0x7D, (byte)c.V0);
            c.V0 = 0x200;
            mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            c.RA = 0x801C9854;
            CreateEntityFromEntity_are(c, m);
            goto updateHitbox;
        // Calls the routine at the fixed address with A0 pointing at base + 0x2398. Only when bit
        // 0 of its result is set does it refresh +0x14 from GetSideToPlayer_are and call
        // SetStep_are(2). Otherwise the step stays the same.
        loc_801C985C:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2398;
            c.RA = 0x801C986C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012u);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) goto updateHitbox;
            c.RA = 0x801C9880;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.A0 = 0x2;
            c.RA = 0x801C9894;
            SetStep_are(c, m);
            goto updateHitbox;
        // Runs once per entry while +0x2E is 0. It sets +0x8 to 0x5000 when +0x14 is nonzero, or
        // to 0xFFFFB000 (-0x5000) when +0x14 is zero, then increments +0x2E.
        loc_801C989C:
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0x5000;
                }
                else
                {
                    c.V0 = 0x5000;
                    c.V0 = 0xFFFFB000;
                }
                mem.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            // +0x7D picks the animation table. While it is nonzero the base + 0x23C8 table is
            // used, and once the spawn block clears it the base + 0x2420 table is used. The other
            // animating blocks repeat this pattern with their own pairs.
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2420;
            if (c.V0 != 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 0x23C8;
            }
            c.A1 = c.S1;
            c.RA = 0x801C98F8;
            AnimateEntity_are(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0x00FF;
            // A zero low byte from AnimateEntity_are refreshes +0x14 and resets +0x8 to ±0x5000.
            // If GetDistanceToPlayerX_are is below 96, it also calls SetStep_are(3) and sets +0x7C
            // to 1.
            if (c.V0 == 0)
            {
                c.RA = 0x801C9910;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0x5000;
                }
                else
                {
                    c.V0 = 0x5000;
                    c.V0 = 0xFFFFB000;
                }
                mem.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C9938;
                GetDistanceToPlayerX_are(c, m);
                c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x3;
                    c.RA = 0x801C994C;
                    SetStep_are(c, m);
                    c.V0 = 0x1;
                    mem.WriteU8(c.S1 + 0x7C, (byte)c.V0);
                }
            }
            // On animation frames 1 and 4 (+0x50), a call moves +0x8 by 0x600 in the direction
            // +0x14 selects. On other frames it moves +0x8 the opposite way. Trace with +0x14 = 1
            // and +0x8 = 0x5000: a call on frame 1 gives 0x5600, and a later call on frame 2 gives
            // 0x5000 again.
            c.V1 = mem.ReadU16(c.S1 + 0x50);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x4;
            }
            else
            {
                c.V0 = 0x4;
                if (c.V1 != c.V0) goto forwardOtherFrame;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0) goto forwardAdd;
            c.V0 = mem.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 - 0x600;
            goto applyVelocity;
        forwardOtherFrame:
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S1 + 0x8);
                c.V0 = c.V0 - 0x600;
                goto applyVelocity;
            }
        forwardAdd:
            c.V0 = mem.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 + 0x600;
            goto applyVelocity;
        // Mirrors the 0x801C989C block with the sign reversed. +0x8 starts at 0xFFFFA000 (-0x6000)
        // when +0x14 is nonzero and at 0x6000 when it is zero. When the distance is 81 or more, it
        // calls SetStep_are(2) and clears +0x7C.
        loc_801C99B0:
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFFA000;
                }
                else
                {
                    c.V0 = 0xFFFFA000;
                    c.V0 = 0x6000;
                }
                mem.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2420;
            if (c.V0 != 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 0x23C8;
            }
            c.A1 = c.S1;
            c.RA = 0x801C9A0C;
            AnimateEntity_are(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0x00FF;
            if (c.V0 == 0)
            {
                c.RA = 0x801C9A24;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFFA000;
                }
                else
                {
                    c.V0 = 0xFFFFA000;
                    c.V0 = 0x6000;
                }
                mem.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C9A4C;
                GetDistanceToPlayerX_are(c, m);
                c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 0x2;
                    c.RA = 0x801C9A60;
                    SetStep_are(c, m);
                    mem.WriteU8(c.S1 + 0x7C, 0);
                }
            }
            // Adjusts +0x8 by 0x400 on each call. On frames 1 and 4 it subtracts when +0x14 is
            // nonzero and adds when it is zero; on other frames it does the reverse.
            c.V1 = mem.ReadU16(c.S1 + 0x50);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x4;
            }
            else
            {
                c.V0 = 0x4;
                if (c.V1 != c.V0) goto backOtherFrame;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0) goto backSub;
            c.V0 = mem.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 + 0x400;
            goto applyVelocity;
        backOtherFrame:
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S1 + 0x8);
                c.V0 = c.V0 + 0x400;
                goto applyVelocity;
            }
        backSub:
            c.V0 = mem.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 - 0x400;
        // Both movement blocks end here. It stores +0x8 and runs UnkCollisionFunc2_are with base +
        // 0x2390. If the result has bit 0x20 or 0x40 set, it subtracts +0x8 from the word at +0x0
        // and zeroes +0x8. It then calls func_us_801CAD20_are.
        applyVelocity:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2390;
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801C9AD0;
            UnkCollisionFunc2_are(c, m);
            c.V0 = c.V0 & 0x60;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU32(c.S1 + 0x8);
                mem.WriteU32(c.S1 + 0x8, 0);
                c.V0 = c.V0 - c.V1;
                mem.WriteU32(c.S1, c.V0);
            }
            c.RA = 0x801C9AF8;
            func_us_801CAD20_are(c, m);
            goto updateHitbox;
        // Animates with the base + 0x2454 or base + 0x23D8 table. A zero low byte leads to
        // checkDistance. Any other result carries its bit 0x80 into highAttackFrame.
        loc_801C9B00:
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2454;
            if (c.V0 != 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 0x23D8;
            }
            c.A1 = c.S1;
            c.RA = 0x801C9B24;
            AnimateEntity_are(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0x00FF;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 0x0080;
                goto highAttackFrame;
            }
            c.V0 = c.V1 & 0x0080;
        // Shared by three blocks. A distance below 89 gives SetStep_are(3) with +0x7C set to 1;
        // otherwise SetStep_are(2) with +0x7C cleared.
        checkDistance:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 0x801C9B3C;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = (uint)((int)c.V0 < 89 ? 1 : 0);
            if (c.V0 != 0) goto toStepThree;
            goto toStepTwo;
        // Spawning happens only when bit 0x80 was set and frame +0x50 equals 7. It plays 0x766 and
        // 0x6C7, then allocates with a different A0 than the top spawn block. On success it builds
        // type 0x33 into S0, copies +0x14, lowers S0's +0x6 by 0xC, and moves S0's +0x2 by 8
        // through spawnRight or spawnLeft.
        highAttackFrame:
            if (c.V0 == 0)
            {
                c.V0 = 0x7;
                goto updateHitbox;
            }
            c.V0 = 0x7;
            c.V1 = mem.ReadU16(c.S1 + 0x50);
            if (c.V1 != c.V0) goto updateHitbox;
            c.A0 = 0x766;
            c.RA = 0x801C9B70;
            PlaySfxPositional_are(c, m);
            c.A0 = 0x6C7;
            c.RA = 0x801C9B78;
            PlaySfxPositional_are(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C9B88;
            AllocEntity_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x33;
                goto updateHitbox;
            }
            c.A0 = 0x33;
            c.A1 = c.S0;
            c.RA = 0x801C9B9C;
            CreateEntityFromCurrentEntity_are(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V1 = mem.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0xC;
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                goto spawnRight;
            }
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            goto spawnLeft;
        // Follows the same pattern with the base + 0x2430 or base + 0x23F0 table and a trigger
        // frame of 6. The spawned record gets +0x30 = 1, and its +0x6 is raised by 0xC.
        loc_801C9BC4:
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2430;
            if (c.V0 != 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 0x23F0;
            }
            c.A1 = c.S1;
            c.RA = 0x801C9BE8;
            AnimateEntity_are(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0x00FF;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0x0080;
                goto checkDistance;
            }
            c.V0 = c.V1 & 0x0080;
            if (c.V0 == 0)
            {
                c.V0 = 0x6;
                goto updateHitbox;
            }
            c.V0 = 0x6;
            c.V1 = mem.ReadU16(c.S1 + 0x50);
            if (c.V1 != c.V0) goto updateHitbox;
            c.A0 = 0x766;
            c.RA = 0x801C9C18;
            PlaySfxPositional_are(c, m);
            c.A0 = 0x6C7;
            c.RA = 0x801C9C20;
            PlaySfxPositional_are(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C9C30;
            AllocEntity_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x33;
                goto updateHitbox;
            }
            c.A0 = 0x33;
            c.A1 = c.S0;
            c.RA = 0x801C9C44;
            CreateEntityFromCurrentEntity_are(c, m);
            c.V1 = mem.ReadU16(c.S1 + 0x14);
            c.V0 = 0x1;
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 + 0xC;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                goto spawnLeft;
            }
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
        // spawnRight adds 8 to S0's +0x2 and spawnLeft subtracts 8. The choice follows the copied
        // +0x14, nonzero going right.
        spawnRight:
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 + 0x8;
            mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            goto updateHitbox;
        spawnLeft:
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 - 0x8;
            mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            goto updateHitbox;
        // Sub-step in +0x2E. Value 0 sets +0x80 = 0x20 and +0x56 = 4, then advances to 1. Value 1
        // counts +0x80 down. Value 2 is jumpRise and value 3 is jumpLand. Any other value only
        // reaches updateHitbox.
        loc_801C9C90:
            c.V1 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x20;
                        goto jumpStart;
                    }
                    c.V0 = 0x20;
                    goto updateHitbox;
                }
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x3;
                    goto jumpRise;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0) goto updateHitbox;
                goto jumpLand;
            jumpStart:
                mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 0x2E);
                c.V1 = 0x4;
                mem.WriteU16(c.S1 + 0x56, (ushort)c.V1);
                goto nextSubStep;
            }
            // While the signed +0x80 is nonzero, it is decremented by one and the call ends. At
            // zero, +0x80 is reloaded with 0x40, the launch speed is set, and +0x2E advances to 2.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                goto updateHitbox;
            }
            c.V1 = mem.ReadU16(c.S1 + 0x14);
            c.V0 = 0x40;
            mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            // The speed is (0x20000 if +0x14 is nonzero, else 0xFFFD0000) | 0x8000. That gives
            // 0x28000 or 0xFFFD8000, and 0xFFFD8000 equals -0x28000, so both sides launch with the
            // same magnitude.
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
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
        nextSubStep:
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            goto updateHitbox;
        // Animates with the base + 0x246C or base + 0x2404 table. If +0x80 is already zero, or the
        // distance is below 32, it plays 0x766, clears +0x50 and +0x52, and advances +0x2E to 3.
        // Otherwise it decrements +0x80. Both cases then run jumpCollide.
        jumpRise:
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x246C;
            if (c.V0 != 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 0x2404;
            }
            c.A1 = c.S1;
            c.RA = 0x801C9D5C;
            AnimateEntity_are(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
            if (c.V0 != 0)
            {
                c.RA = 0x801C9D74;
                GetDistanceToPlayerX_are(c, m);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0) goto jumpTimer;
            }
            c.A0 = 0x766;
            c.RA = 0x801C9D88;
            PlaySfxPositional_are(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
            mem.WriteU16(c.S1 + 0x50, 0);
            mem.WriteU16(c.S1 + 0x52, 0);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            goto jumpCollide;
        jumpTimer:
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 0x1;
            mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            goto jumpCollide;
        // When the animation ends, it refreshes +0x14 and goes to checkDistance. Otherwise a
        // nonzero +0x8 steps 0x4000 toward zero; for example, 0x28000 reaches 0 after 10 calls,
        // and -0x28000 does too. Once +0x8 is 0, collision is skipped.
        jumpLand:
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2444;
            if (c.V0 != 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 0x2410;
            }
            c.A1 = c.S1;
            c.RA = 0x801C9DD8;
            AnimateEntity_are(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0x00FF;
            if (c.V0 == 0)
            {
                c.RA = 0x801C9DF0;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                goto checkDistance;
            }
            c.V0 = mem.ReadU32(c.S1 + 0x8);
            if (c.V0 == 0) goto updateHitbox;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x4000;
            }
            else
            {
                c.V0 = c.V0 - 0x4000;
            }
            mem.WriteU32(c.S1 + 0x8, c.V0);
        // Runs the same collision test and rollback as applyVelocity, but skips
        // func_us_801CAD20_are.
        jumpCollide:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2390;
            c.RA = 0x801C9E38;
            UnkCollisionFunc2_are(c, m);
            c.V0 = c.V0 & 0x60;
            if (c.V0 == 0) goto updateHitbox;
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU32(c.S1 + 0x8);
            mem.WriteU32(c.S1 + 0x8, 0);
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.S1, c.V0);
            goto updateHitbox;
        // Uses the same tables as the 0x801C9B00 block, but checks the distance inline when the
        // animation ends and then falls into toStepTwo or toStepThree.
        loc_801C9E5C:
            c.V0 = mem.ReadU8(c.S1 + 0x7D);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2454;
            if (c.V0 != 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 0x23D8;
            }
            c.A1 = c.S1;
            c.RA = 0x801C9E80;
            AnimateEntity_are(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0x00FF;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 0x0080;
                goto lowAttackFrame;
            }
            c.V0 = c.V1 & 0x0080;
            c.RA = 0x801C9E98;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = (uint)((int)c.V0 < 89 ? 1 : 0);
            if (c.V0 != 0) goto toStepThree;
        toStepTwo:
            c.A0 = 0x2;
            c.RA = 0x801C9EAC;
            SetStep_are(c, m);
            mem.WriteU8(c.S1 + 0x7C, 0);
            goto updateHitbox;
        toStepThree:
            c.A0 = 0x3;
            c.RA = 0x801C9EBC;
            SetStep_are(c, m);
            c.V0 = 0x1;
            mem.WriteU8(c.S1 + 0x7C, (byte)c.V0);
            goto updateHitbox;
        // On bit 0x80 with frame 7, it plays the same two sounds and builds type 0x33 with +0x30 =
        // 2. The spawned record's +0x6 drops by 0x28, and its +0x2 moves 0x10 in the direction its
        // +0x14 selects.
        lowAttackFrame:
            if (c.V0 == 0)
            {
                c.V0 = 0x7;
                goto updateHitbox;
            }
            c.V0 = 0x7;
            c.V1 = mem.ReadU16(c.S1 + 0x50);
            if (c.V1 != c.V0) goto updateHitbox;
            c.A0 = 0x766;
            c.RA = 0x801C9EE8;
            PlaySfxPositional_are(c, m);
            c.A0 = 0x6C7;
            c.RA = 0x801C9F00;
            PlaySfxPositional_are(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C9F10;
            AllocEntity_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 0x33;
                goto updateHitbox;
            }
            c.A0 = 0x33;
            c.A1 = c.S0;
            c.RA = 0x801C9F24;
            CreateEntityFromCurrentEntity_are(c, m);
            c.V1 = mem.ReadU16(c.S1 + 0x14);
            c.V0 = 0x2;
            mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0x28;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 + 0x10;
                mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                goto updateHitbox;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            goto updateHitbox;
        // While +0x80 is nonzero, each call stores the value minus one in both S2 and +0x80. When
        // S2 is a multiple of 8, it builds a type 2 record with +0x30 = 2, offset by a halfword
        // pair from base + 0x23A8 + (S2 / 8) * 4. Trace from 0x41: S2 = 0x40 reads entry 8 at base
        // + 0x23C8, then S2 = 0x38 reads entry 7, and so on down to entry 0, for nine attempts in
        // all.
        loc_801C9F60:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.S2 = c.A0 - 1;
                c.V0 = c.S2 & 0x7;
                if (c.V0 != 0)
                {
                    mem.WriteU16(c.S1 + 0x80, (ushort)c.S2);
                }
                else
                {
                    mem.WriteU16(c.S1 + 0x80, (ushort)c.S2);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801C9F90;
                    AllocEntity_are(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x2;
                    }
                    else
                    {
                        c.A0 = 0x2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C9FA8;
                        CreateEntityFromEntity_are(c, m);
                        c.V0 = 0x2;
                        // Sign-extends the low 16 bits of S2, shifts right by 3, then multiplies
                        // by 4 to get a byte offset into 4-byte entries. The first halfword of
                        // each entry is added to S0's +0x2 and the second to S0's +0x6.
                        c.A0 = c.S2 << 16;
                        c.A0 = (uint)((int)c.A0 >> 19);
                        c.A0 = c.A0 << 2;
                        mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 0x2);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V1 = mem.ReadU16(c.At + 0x23A8);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 0x6);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V1 = mem.ReadU16(c.At + 0x23AA);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    }
                }
            }
            // Only a whole zero result from AnimateEntity_are consults func_us_801CA51C_are. If
            // that returns nonzero, the record goes to DestroyEntity_are and the call jumps to
            // restoreRegs, skipping updateHitbox. Otherwise, when +0x2E is below 0x10, +0x56 is
            // reset to 0.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 0x2478;
            c.A1 = c.S1;
            c.RA = 0x801CA004;
            AnimateEntity_are(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
                c.RA = 0x801CA014;
                func_us_801CA51C_are(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801CA024;
                    DestroyEntity_are(c, m);
                    goto restoreRegs;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = (uint)(c.V0 < 0x10u ? 1 : 0);
                if (c.V0 != 0)
                {
                    mem.WriteU16(c.S1 + 0x56, 0);
                }
            }
        }
    // The signed +0x56 indexes a byte table at base + 0x2494. That byte times 4 selects a 4-byte
    // entry at base + 0x2484. The entry's first two bytes are sign-extended into +0x10 and +0x12,
    // and its last two are copied as they are to +0x46 and +0x47. For example, a byte value of 2
    // selects base + 0x248C.
    updateHitbox:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 0x2494);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 0x2484;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        // Shifting left by 24 and then arithmetic right by 24 sign-extends the byte, so 0xF8
        // becomes -8 and is stored as 0xFFF8.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x10, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x12, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 0x46, (byte)c.V0);
        c.V0 = mem.ReadU8(c.V1 + 0x1);
        mem.WriteU8(c.S1 + 0x47, (byte)c.V0);
    // Reloads the registers the prologue saved and releases the 0x38-byte frame. The
    // Dispatcher.Call fallback and the loc_801CB028 path leave without passing through here.
    restoreRegs:
        c.RA = mem.ReadU32(c.SP + 0x30);
        c.S3 = mem.ReadU32(c.SP + 0x2C);
        c.S2 = mem.ReadU32(c.SP + 0x28);
        c.S1 = mem.ReadU32(c.SP + 0x24);
        c.S0 = mem.ReadU32(c.SP + 0x20);
        c.SP = c.SP + 0x38;
        return;
    // Works on a record whose address is read from a global word, not on S1. It clears that
    // record's byte +0x8D, then calls a function pointer read from another global with A0 = 4 and
    // A1 = 14. The 16-bit result is sign-extended into A1, and -1 hands off to func_801CB938.
    loc_801CB028:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A0 = 4;
        mem.WriteU8(c.V0 + 0x8D, 0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = 14;
        c.RA = 0x801CB04C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == c.V0)
        {
            c.V0 = c.A1 << 1;
            func_801CB938(c, m);
            return;
        }
        // Computes A1 * 52 with shifts and adds as ((A1*2 + A1)*4 + A1)*4; for example, 3 becomes
        // 9, then 36, then 39, then 156. S3 is that offset added to the base. The global record
        // gets A1 at +0x64, S3 at +0x7C, and bit 0x800000 set in +0x34.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 0x6FEC;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.S3 = c.V0 + c.A0;
        c.V0 = mem.ReadU32(c.V1 + 0x34);
        mem.WriteU32(c.V1 + 0x64, c.A1);
        c.A1 = mem.ReadU16(c.V1 + 0x14);
        c.A0 = 0x800000;
        mem.WriteU32(c.V1 + 0x7C, c.S3);
        c.V0 = c.V0 | c.A0;
        // If the global record's +0x14 is zero, control passes to func_801CB0CC. Otherwise it
        // writes 0xFF to S3 + 0xC and 0xD8 to S3 + 0x18, loads the record's +0x2 into V0, and
        // calls the routine at the fixed address.
        if (c.A1 == 0)
        {
            mem.WriteU32(c.V1 + 0x34, c.V0);
            func_801CB0CC(c, m);
            return;
        }
        mem.WriteU32(c.V1 + 0x34, c.V0);
        c.V0 = 0xFF;
        mem.WriteU8(c.S3 + 0xC, (byte)c.V0);
        c.V0 = 0xD8;
        mem.WriteU8(c.S3 + 0x18, (byte)c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.V0 = mem.ReadU16(c.V0 + 0x2);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149363908u);
    }
}
