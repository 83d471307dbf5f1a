/*
 * Runs one update of an entity whose record address arrives in A0 and is kept in S2, reading and
 * writing that record by byte offset through the memory cast to PSMemory. After saving RA and
 * S0–S5 in a 168-byte frame, it may force a new value into the state halfword at offset 44 when a
 * global flag bit or bit 256 of the word at offset 52 is set. It then branches on offset 44 to a
 * per-state handler; most handlers also branch on a sub-step halfword at offset 46 and count down
 * a timer at offset 128, calling helpers such as RNO2_AnimateEntity, RNO2_UnkCollisionFunc3 and
 * RNO2_AllocEntity. State 10 also fills linked drawing records and SetDrawEnv blocks. Nearly every
 * path ends at UpdateHitbox, which derives offsets 16, 18, 70 and 71 from the halfword at 86, and
 * most paths leave through Epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using PsxMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>
    /// Expects A0 to hold the entity record address and SP to leave at least 168 bytes of writable
    /// emulated stack below it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityCtulhu(CpuContext c, IMemory m)
    {
        // Direct loads and stores go through the PSMemory view, while the IMemory itself is passed
        // on to every callee; any other IMemory implementation makes this cast throw
        // InvalidCastException.
        var mem = (PsxMemory)m;
        // Frame layout: RA and S0–S5 are saved at SP+136..160, and SP+16..115 is scratch that
        // state 10 uses to stage a 92-byte drawing-environment block at SP+24.
        c.SP -= 168;
        // S2 is saved before it is overwritten because, from here on, it holds the entity record
        // address for every handler and callee argument.
        mem.WriteU32(c.SP + 144, c.S2);
        c.S2 = c.A0;
        // Only bit 0x40000 (262144) of this global word is tested, here and again in the state-9
        // loop.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 12076);
        c.V1 = 262144;
        // RA is saved because most calls below first load RA with a fixed value; Epilogue restores
        // it along with the S registers.
        mem.WriteU32(c.SP + 160, c.RA);
        mem.WriteU32(c.SP + 156, c.S5);
        mem.WriteU32(c.SP + 152, c.S4);
        mem.WriteU32(c.SP + 148, c.S3);
        mem.WriteU32(c.SP + 140, c.S1);
        // S0 is saved in both branches so it is on the stack before any call can run.
        c.V0 &= c.V1;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 136, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 136, c.S0);
            // With the global bit set, any state below 9 (unsigned compare on the halfword at 44)
            // is passed as 9 to func_801BAD48; 9 and above, including 255, are left alone.
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 < 9 ? 1u : 0;
            if (c.V0 != 0)
            {
                c.A0 = 9;
                c.RA = 2149326284u;
                func_801BAD48(c, m);
            }
        }

        // The second override re-reads offset 44, so it sees whatever value the first call left
        // there; below 10 it clears the halfword at 60, calls RNO2_PlaySfxPositional with 1879 and
        // passes 10 to func_801BAD48.
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.V0 &= 256;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 < 10 ? 1u : 0;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S2 + 60, 0);
                c.A0 = 1879;
                c.RA = 2149326336u;
                RNO2_PlaySfxPositional(c, m);
                c.A0 = 10;
                c.RA = 2149326344u;
                func_801BAD48(c, m);
            }
        }

        // The state dispatch is a compare tree: 6 drops out of this if/else to the handler after
        // it, 0, 1, 2, 3, 5, 7, 8, 9, 10 and 255 jump to their labels, and 4 or any other value
        // goes straight to UpdateHitbox. For example 8 takes the not-below-7 side, fails the 9
        // test, passes below 10, fails 7 and matches 8.
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = 6;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 7 ? 1u : 0;
        }
        else
        {
            c.V0 = (int)c.V1 < 7 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.A1 = 2;
            }
            else
            {
                // A1 = 2 here and A0 = 3 below stay loaded on the way to state 5, and StateFive
                // compares the sub-step against them.
                c.A1 = 2;
                if (c.V1 == c.A1)
                {
                    c.V0 = (int)c.V1 < 3 ? 1u : 0;
                    goto StateWalk;
                }
                c.V0 = (int)c.V1 < 3 ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                        goto StateInit;
                    }
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto UpdateHitbox;
                    }
                    goto StateFall;
                }
                c.A0 = 3;
                if (c.V1 == c.A0)
                {
                    c.V0 = 5;
                    goto StateThree;
                }
                c.V0 = 5;
                if (c.V1 == c.V0)
                {
                    // S0 = 1 is the constant StateFive compares both the sub-step and the byte at
                    // 132 against.
                    c.S0 = 1u;
                    goto StateFive;
                }
                c.S0 = 1u;
                goto UpdateHitbox;
            }
            // For states 7 and up S0 becomes 9; StateEight later compares the word at offset 80
            // with this S0.
            c.S0 = 9;
            if (c.V1 == c.S0)
            {
                c.V0 = (int)c.V1 < 10 ? 1u : 0;
                goto StateNine;
            }
            c.V0 = (int)c.V1 < 10 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = 7;
            }
            else
            {
                c.V0 = 7;
                if (c.V1 == c.V0)
                {
                    c.V0 = 8;
                    goto StateSeven;
                }
                c.V0 = 8;
                if (c.V1 != c.V0)
                {
                    goto UpdateHitbox;
                }
                goto StateEight;
            }
            c.V0 = 10;
            if (c.V1 == c.V0)
            {
                c.V0 = 255;
                goto StateTen;
            }
            c.V0 = 255;
            if (c.V1 != c.V0)
            {
                goto UpdateHitbox;
            }
            goto StateDebug;

        // State 0 initializes the record from the block at 0x80180000+2260, sets 86 to 1 and falls
        // into the state-1 code in the same frame.
        StateInit:
            c.A0 = 0x80180000u;
            c.A0 += 2260;
            c.RA = 2149326524u;
            RNO2_InitializeEntity(c, m);
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);

        // States 0 and 1 wait for bit 0 of RNO2_UnkCollisionFunc3's result; until it is set only
        // the hitbox update runs.
        StateFall:
            c.A0 = 0x80180000u;
            c.A0 += 6772;
            c.RA = 2149326548u;
            RNO2_UnkCollisionFunc3(c, m);
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                goto UpdateHitbox;
            }
            c.RA = 2149326568u;
            // The side bit is inverted before it is stored at offset 20: a result of 1 stores 0, a
            // result of 0 stores 1. Every later use of RNO2_GetSideToPlayer applies the same
            // inversion.
            RNO2_GetSideToPlayer(c, m);
            c.V0 &= 1;
            c.V0 ^= 1;
            mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            // SetStepTwo then passes 2 to func_801BAD48.
            goto SetStepTwo;

        // On the first frame of state 2 (sub-step 0) the countdown at 128 is loaded with 64 and
        // the sub-step becomes 1, so the load happens once per entry.
        StateWalk:
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 != 0)
            {
                c.V1 = 64;
            }
            else
            {
                c.V1 = 64;
                c.V0 = mem.ReadU16(c.S2 + 46);
                mem.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V0 += 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 += 6832;
            c.A1 = c.S2;
            c.RA = 2149326632u;
            RNO2_AnimateEntity(c, m);
            // The countdown is read before this frame's decrement: with 64 loaded, the 33rd frame
            // reads 32 and flips the direction halfword at 20.
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 128);
            c.V0 = 32;
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S2 + 20);
                c.V0 ^= 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            // S0 keeps the current value at 20 across the call; when it equals the inverted side
            // bit and RNO2_GetDistanceToPlayerX returns under 72 (signed), func_801BAD48 gets 5.
            c.S0 = mem.ReadU16(c.S2 + 20);
            c.RA = 2149326676u;
            RNO2_GetSideToPlayer(c, m);
            c.V0 &= 1;
            c.V0 ^= 1;
            if (c.S0 == c.V0)
            {
                c.RA = 2149326700u;
                RNO2_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 72 ? 1u : 0;
                if (c.V0 != 0)
                {
                    c.A0 = 5;
                    c.RA = 2149326720u;
                    func_801BAD48(c, m);
                }
            }
            // Only the low 16 bits of the decremented count are tested (the shift left by 16);
            // from 64 it reaches zero on the 64th frame and func_801BAD48 gets 3. A count of 0
            // wraps to 0xFFFF instead.
            c.V0 = mem.ReadU16(c.S2 + 128);
            c.V0 -= 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0)
            {
                goto UpdateHitbox;
            }
            c.A0 = 3;
            c.RA = 2149326756u;
            func_801BAD48(c, m);
            goto UpdateHitbox;

        // State 3's sub-step indexes a seven-entry table of words at 0x801B0000+7724, four bytes
        // each; sub-step 2, for example, reads +7732. A sub-step of 7 or more only updates the
        // hitbox.
        StateThree:
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = c.V1 < 7 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto UpdateHitbox;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 7724);
            // Each table word is matched against seven fixed values, each tied to its own label,
            // so the table's contents decide which sub-step runs which code.
            switch (c.V0)
            {
                case 2149326808u:
                    goto StateThreeRise;
                case 2149326872u:
                    goto StateThreeLaunch;
                case 2149326904u:
                    goto StateThreeAirborne;
                case 2149326976u:
                    goto StateThreeApproach;
                case 2149327108u:
                    goto StateThreeChase;
                case 2149327280u:
                    goto StateThreeLand;
                case 2149327336u:
                    goto StateThreeEnd;
            }
            // A word that matches none of them is passed to the dispatcher, and the method returns
            // straight after that call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;

        // Waits while RNO2_AnimateEntity returns nonzero; at 0 it stores at 156 a target equal to
        // the signed halfword at 6 plus the global signed halfword at 0x80070000+12434 minus 32,
        // so 100 and 20 give 88, then passes 1 to func_801BAD68.
        StateThreeRise:
            c.A0 = 0x80180000u;
            c.A0 += 6916;
            c.A1 = c.S2;
            c.RA = 2149326824u;
            RNO2_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 1;
                goto UpdateHitbox;
            }
            c.A0 = 1;
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434);
            c.V0 += c.V1;
            c.V0 -= 32;
            mem.WriteU32(c.S2 + 156, c.V0);
            c.RA = 2149326864u;
            func_801BAD68(c, m);
            goto UpdateHitbox;

        // Sets the word at 12 to -262144 (0xFFFC0000) and the word at 8 to 0, sets 86 to 21,
        // advances the sub-step and falls into the airborne code in the same frame.
        StateThreeLaunch:
            c.V0 = 0xFFFC0000u;
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V1 = 21;
            mem.WriteU32(c.S2 + 8, 0);
            mem.WriteU16(c.S2 + 86, (ushort)c.V1);
            c.V0 += 1;
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);

        // Each frame calls func_801BA4BC and then adds 12288 to the word at 12; from -262144 the
        // sum is -4096 after 21 frames and 8192 after 22, so it turns positive within 22 frames.
        StateThreeAirborne:
            c.RA = 2149326912u;
            func_801BA4BC(c, m);
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.A1 = c.V0 + 12288;
            mem.WriteU32(c.S2 + 12, c.A1);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434);
            c.V1 = mem.ReadU32(c.S2 + 156);
            // S3 is the halfword at 6 plus the global at 12434 minus the target at 156; the
            // sub-step stays while S3 is above zero and the new word at 12 is not yet positive,
            // and advances through StoreStep as soon as either fails.
            c.S3 = c.A0 + c.V0;
            c.S3 -= c.V1;
            if ((int)c.S3 > 0 && (int)c.A1 <= 0)
            {
                goto UpdateHitbox;
            }
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 += 1;
            goto StoreStep;

        // Animates with the block at +6872 and calls RNO2_PlaySfxPositional with 1676 on frames
        // where the word at 80 equals 3.
        StateThreeApproach:
            c.A0 = 0x80180000u;
            c.A0 += 6872;
            c.A1 = c.S2;
            c.RA = 2149326992u;
            RNO2_AnimateEntity(c, m);
            c.V1 = mem.ReadU32(c.S2 + 80);
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.A0 = 1676;
                c.RA = 2149327016u;
                RNO2_PlaySfxPositional(c, m);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434);
            c.A0 = mem.ReadU32(c.S2 + 156);
            // Moves the halfword at 6 by one unit per frame until that same sum meets the target:
            // a negative difference adds 1, a positive one subtracts 1, so a difference of 2 takes
            // two frames.
            c.S3 = c.V0 + c.V1;
            c.S3 -= c.A0;
            if (c.S3 == 0)
            {
                // On reaching the target, the countdown at 128 gets 128, the word at 12 is zeroed
                // and the sub-step advances.
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 = 128;
                mem.WriteU16(c.S2 + 128, (ushort)c.V0);
                mem.WriteU32(c.S2 + 12, 0);
                c.V1 += 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V1);
                goto UpdateHitbox;
            }
            if ((int)c.S3 < 0)
            {
                c.V0 += 1;
                mem.WriteU16(c.S2 + 6, (ushort)c.V0);
                goto UpdateHitbox;
            }
            c.V0 -= 1;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            goto UpdateHitbox;

        // Same animation and sound as the approach step, then a dispatcher call to a fixed address
        // with A0 = 0x80180000+6764; its result is kept in S5 for the checks below.
        StateThreeChase:
            c.A0 = 0x80180000u;
            c.A0 += 6872;
            c.A1 = c.S2;
            c.RA = 2149327124u;
            RNO2_AnimateEntity(c, m);
            c.V1 = mem.ReadU32(c.S2 + 80);
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.A0 = 1676;
                c.RA = 2149327148u;
                RNO2_PlaySfxPositional(c, m);
            }
            c.A0 = 0x80180000u;
            c.A0 += 6764;
            c.RA = 2149327164u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296016u);
            c.S5 = c.V0;
            // Bit 128 of that result flips the direction halfword at 20.
            c.V0 = c.S5 & 128;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 20);
                c.V0 ^= 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            // The word at 8 is then set from the direction: 49152 when offset 20 is nonzero,
            // 0xFFFF4000 (-49152) when it is zero.
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 49152;
            }
            else
            {
                c.V0 = 49152;
                c.V0 = 0xFFFF0000u;
                c.V0 |= 16384;
            }
            mem.WriteU32(c.S2 + 8, c.V0);
            // While the signed countdown at 128 is nonzero it is decremented; once it is 0,
            // func_801BAD68 gets 5, but only on a frame where S5 is exactly 1.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128);
            if (c.V0 != 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = 1;
                if (c.S5 != c.V0)
                {
                    goto UpdateHitbox;
                }
                c.A0 = 5;
                c.RA = 2149327260u;
                func_801BAD68(c, m);
                goto UpdateHitbox;
            }
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            goto UpdateHitbox;

        // Writes 6 to 86 every frame and waits for bit 0 of RNO2_UnkCollisionFunc3; on that frame
        // it plays 1621 and passes 6 to func_801BAD68.
        StateThreeLand:
            c.V0 = 6;
            c.A0 = 0x80180000u;
            c.A0 += 6772;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.RA = 2149327300u;
            RNO2_UnkCollisionFunc3(c, m);
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                goto UpdateHitbox;
            }
            c.A0 = 1621;
            c.RA = 2149327320u;
            RNO2_PlaySfxPositional(c, m);
            c.A0 = 6;
            c.RA = 2149327328u;
            func_801BAD68(c, m);
            goto UpdateHitbox;

        // Animates with the block at +7004 and hands the result to CheckDone, which passes 2 to
        // func_801BAD48 only once that result is 0.
        StateThreeEnd:
            c.A0 = 0x80180000u;
            c.A0 += 7004;
            c.A1 = c.S2;
            c.RA = 2149327352u;
            RNO2_AnimateEntity(c, m);
            goto CheckDone;

        // State 5 compares the sub-step with S0 = 1, A1 = 2 and A0 = 3 left by the dispatch: 0
        // sets up a jump, 1 runs the airborne part, 2 lands, 3 recovers, anything else only
        // updates the hitbox.
        StateFive:
            c.V1 = mem.ReadU16(c.S2 + 46);
            if (c.V1 == c.S0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto UpdateHitbox;
                    }
                }
                else
                {
                    if (c.V1 == c.A1)
                    {
                        c.V0 = 6;
                        goto StateFiveLand;
                    }
                    c.V0 = 6;
                    if (c.V1 != c.A0)
                    {
                        goto UpdateHitbox;
                    }
                    goto StateFiveRecover;
                }
                // The word at 8 becomes 65536|32768 = 98304 when offset 20 is nonzero, or
                // 0xFFFE0000|32768 = 0xFFFE8000 (-98304) when it is zero; the word at 12 gets
                // -262144 as in state 3.
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 65536;
                }
                else
                {
                    c.V0 = 65536;
                    c.V0 = 0xFFFE0000u;
                }
                c.V0 |= 32768;
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 0xFFFC0000u;
                mem.WriteU32(c.S2 + 12, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V1 = 21;
                mem.WriteU16(c.S2 + 86, (ushort)c.V1);
                c.V0 += 1;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // Sub-step 0 falls into this code in the same frame, right after advancing to 1.
            c.RA = 2149327488u;
            func_801BA4BC(c, m);
            // The word at 12 grows by 12288 per frame and is stored in both branches; the step
            // advances on the first frame it is positive.
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.V0 += 12288;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU32(c.S2 + 12, c.V0);
                goto UpdateHitbox;
            }
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46);
            // The byte at 132 is checked each time this step completes: at 0 it is reloaded with 2
            // and func_801BAD48 gets 7, otherwise it is decremented. Starting at 0, successive
            // completions see 0, 2, 1, 0.
            c.V1 = mem.ReadU8(c.S2 + 132);
            c.V0 += 1;
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                c.V0 = 2;
                mem.WriteU8(c.S2 + 132, (byte)c.V0);
                c.A0 = 7;
                c.RA = 2149327544u;
                func_801BAD48(c, m);
                goto UpdateHitbox;
            }
            c.V0 = mem.ReadU8(c.S2 + 132);
            c.V0 -= 1;
            mem.WriteU8(c.S2 + 132, (byte)c.V0);
            goto UpdateHitbox;

        // V0 = 6 carried from the dispatch is written to 86 before the collision check; on bit 0
        // it plays 1621 and passes 3 to func_801BAD68.
        StateFiveLand:
            c.A0 = 0x80180000u;
            c.A0 += 6772;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.RA = 2149327588u;
            RNO2_UnkCollisionFunc3(c, m);
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                goto UpdateHitbox;
            }
            c.A0 = 1621;
            c.RA = 2149327608u;
            RNO2_PlaySfxPositional(c, m);
            c.A0 = 3;
            c.RA = 2149327616u;
            func_801BAD68(c, m);
            goto UpdateHitbox;

        // Waits for RNO2_AnimateEntity to return 0; then, if RNO2_GetDistanceToPlayerX is 65 or
        // more, offset 20 is reset from the inverted side bit, and func_801BAD68 gets 0.
        StateFiveRecover:
            c.A0 = 0x80180000u;
            c.A0 += 7004;
            c.A1 = c.S2;
            c.RA = 2149327640u;
            RNO2_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                goto UpdateHitbox;
            }
            c.RA = 2149327656u;
            RNO2_GetDistanceToPlayerX(c, m);
            c.V0 = (int)c.V0 < 65 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.RA = 2149327676u;
                RNO2_GetSideToPlayer(c, m);
                c.V0 &= 1;
                c.V0 ^= 1;
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            }
            c.A0 = 0;
            c.RA = 2149327696u;
            func_801BAD68(c, m);
            // When the byte at 132 equals S0 (1), func_801BAD48 gets 6 and the byte at 133 is
            // incremented; when it reaches 3 it is cleared and func_801BAD48 also gets 8, so every
            // third such visit makes the second call.
            c.V0 = mem.ReadU8(c.S2 + 132);
            if (c.V0 == c.S0)
            {
                c.A0 = 6;
                c.RA = 2149327720u;
                func_801BAD48(c, m);
                c.V0 = mem.ReadU8(c.S2 + 133);
                c.V0 += 1;
                mem.WriteU8(c.S2 + 133, (byte)c.V0);
                c.V0 &= 255;
                c.V0 = c.V0 < 3 ? 1u : 0;
                if (c.V0 != 0)
                {
                    goto UpdateHitbox;
                }
                mem.WriteU8(c.S2 + 133, 0);
                c.A0 = 8;
                c.RA = 2149327764u;
                func_801BAD48(c, m);
                goto UpdateHitbox;
            }
            // Otherwise S4 is the signed halfword at 2 plus the global signed halfword at
            // 0x80070000+12430, and the direction at 20 is turned around near bounds held in the
            // global words at 12480 and 12488.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430);
            c.A0 = mem.ReadU16(c.S2 + 20);
            // With 20 nonzero, it becomes 0 when the word at 12488 minus 128 is below S4 (signed);
            // with 20 zero, it becomes 1 when S4 is below the word at 12480 plus 128. If 12480
            // holds 0, S4 = 100 sets 1 and S4 = 200 does not.
            if (c.A0 == 0)
            {
                c.S4 = c.V0 + c.V1;
            }
            else
            {
                c.S4 = c.V0 + c.V1;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 12488);
                c.V0 -= 128;
                c.V0 = (int)c.V0 < (int)c.S4 ? 1u : 0;
                if (c.V0 == 0)
                {
                    goto UpdateHitbox;
                }
                mem.WriteU16(c.S2 + 20, 0);
                goto UpdateHitbox;
            }
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 12480);
            c.V0 += 128;
            c.V0 = (int)c.S4 < (int)c.V0 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto UpdateHitbox;
            }
            c.V0 = 1;
            mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            goto UpdateHitbox;

        // When the animation at +6884 returns 0, func_801BAD48 gets 5 and the sub-step is set to
        // 2; the spawn below still runs in this frame if the word at 80 equals 8.
        StateSeven:
            c.A0 = 0x80180000u;
            c.A0 += 6884;
            c.A1 = c.S2;
            c.RA = 2149327888u;
            RNO2_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 5;
                c.RA = 2149327904u;
                func_801BAD48(c, m);
                c.V0 = 2;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S2 + 80);
            c.V0 = 8;
            if (c.V1 != c.V0)
            {
                goto UpdateHitbox;
            }
            // S4 is the global signed halfword at 0x80070000+13274 minus the halfword at 2, and S3
            // the one at 13278 minus the halfword at 6; S0 keeps 0x80070000+13272 as the base for
            // the allocation range.
            c.S0 = 0x80070000u;
            c.S0 += 13272;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13278);
            c.S4 = c.V1 - c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.V1 = mem.ReadU16(c.S2 + 20);
            // With offset 20 zero the horizontal difference is negated, so ratan2 receives -S3
            // first and the side-adjusted S4 second.
            if (c.V1 != 0)
            {
                c.S3 = c.A0 - c.V0;
            }
            else
            {
                c.S3 = c.A0 - c.V0;
                c.S4 = 0u - c.S4;
            }
            c.A0 = 0u - c.S3;
            c.A1 = c.S4;
            c.RA = 2149327996u;
            SoTN_main.ratan2(c, m);
            // The angle is clamped on its sign-extended low 16 bits to -640..640: 900 becomes 640,
            // -700 becomes -640, 300 is kept.
            c.S1 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 641 ? 1u : 0;
            if (c.V0 != 0)
            {
                c.V0 = c.S1 << 16;
            }
            else
            {
                c.V0 = c.S1 << 16;
                c.S1 = 640;
                c.V0 = c.S1 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < -640 ? 1u : 0;
            if (c.V0 != 0)
            {
                c.S1 = 0xFFFFFD80u;
            }
            // Nothing is spawned unless func_801BA444 returns less than 96 (signed).
            c.RA = 2149328056u;
            func_801BA444(c, m);
            c.V0 = (int)c.V0 < 96 ? 1u : 0;
            if (c.V0 == 0)
            {
                goto UpdateHitbox;
            }
            c.A0 = 1680;
            c.RA = 2149328076u;
            RNO2_PlaySfxPositional(c, m);
            // The range starts at 0x80070000+13272+30080, the same address as 0x80080000-22184
            // used by states 6 and 8, and spans 6016 bytes.
            c.A0 = c.S0 + 30080;
            c.A1 = c.A0 + 6016;
            c.RA = 2149328088u;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            // When RNO2_AllocEntity returns 0, nothing is set up this frame.
            if (c.S0 == 0)
            {
                c.A0 = 40;
                goto UpdateHitbox;
            }
            c.A0 = 40;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149328112u;
            // The child made with 40 copies the direction, is placed 16 units along it (+16 when
            // offset 20 is nonzero, -16 when zero) and 22 less at offset 6, takes the clamped
            // angle at 30 and gets the parent's halfword at 36 plus 1.
            RNO2_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 20);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 += 16;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 -= 16;
            }
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU16(c.S0 + 30, (ushort)c.S1);
            c.V0 -= 22;
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            goto UpdateHitbox;
        }

        // State 6 handler, reached only when the dispatch drops out with 6: animates with +6932
        // and passes 5 to func_801BAD48 when that returns 0.
        c.A0 = 0x80180000u;
        c.A0 += 6932;
        c.A1 = c.S2;
        c.RA = 2149328220u;
        RNO2_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 5;
            c.RA = 2149328236u;
            func_801BAD48(c, m);
        }
        // Spawning needs all three: func_801BA444 under 96, the signed halfword at 86 equal to 36
        // and the signed halfword at 82 equal to 0.
        c.RA = 2149328244u;
        func_801BA444(c, m);
        c.V0 = (int)c.V0 < 96 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = 36;
            goto UpdateHitbox;
        }
        c.V0 = 36;
        c.V1 = (uint)(short)mem.ReadU16(c.S2 + 86);
        if (c.V1 != c.V0)
        {
            goto UpdateHitbox;
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 82);
        if (c.V0 != 0)
        {
            goto UpdateHitbox;
        }
        c.A0 = 1680;
        c.RA = 2149328296u;
        RNO2_PlaySfxPositional(c, m);
        // Three children are attempted; S3 counts tries, S4 is the allocation range start, and S1
        // walks halfwords at 0x80180000+7028, reading +7028, +7030 and +7032 for tries 0, 1 and 2.
        c.S3 = 0;
        c.S4 = 0x80080000u;
        c.S4 -= 22184;
        c.S1 = 0x80180000u;
        c.S1 += 7028;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 6016;
            c.RA = 2149328328u;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            // A failed allocation skips setup but still counts as one of the three tries.
            if (c.S0 == 0)
            {
                c.A0 = 40;
            }
            else
            {
                c.A0 = 40;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149328352u;
                RNO2_CreateEntityFromEntity(c, m);
                // Each child gets the direction, is offset 16 units along it and 20 less at offset
                // 6, and takes its value at 30 from the table entry.
                c.V0 = mem.ReadU16(c.S2 + 20);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V0 += 16;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V0 -= 16;
                }
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V0 -= 20;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1);
                mem.WriteU16(c.S0 + 30, (ushort)c.V0);
            }
            c.S3 += 1;
            c.V0 = (int)c.S3 < 3 ? 1u : 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 += 2;
        }
        c.S1 += 2;
        goto UpdateHitbox;

    // State 8 animates with +6788 and passes 2 to func_801BAD48 when that returns 0.
    StateEight:
        c.A0 = 0x80180000u;
        c.A0 += 6788;
        c.A1 = c.S2;
        c.RA = 2149328476u;
        RNO2_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 2;
            c.RA = 2149328492u;
            func_801BAD48(c, m);
        }
        c.RA = 2149328500u;
        func_801BA444(c, m);
        c.V0 = (int)c.V0 < 96 ? 1u : 0;
        if (c.V0 == 0)
        {
            goto UpdateHitbox;
        }
        // S0 still holds 9 from the dispatch, so the spawn runs only on a frame where the word at
        // 80 is 9 and func_801BA444 returned under 96.
        c.V0 = mem.ReadU32(c.S2 + 80);
        if (c.V0 != c.S0)
        {
            goto UpdateHitbox;
        }
        // Both sounds, 1880 then 1668, start before the allocation, so they play even when no slot
        // is returned.
        c.A0 = 1880;
        c.RA = 2149328536u;
        RNO2_PlaySfxPositional(c, m);
        c.A0 = 1668;
        c.RA = 2149328544u;
        RNO2_PlaySfxPositional(c, m);
        c.A0 = 0x80080000u;
        c.A0 -= 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149328560u;
        RNO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 41;
            goto UpdateHitbox;
        }
        c.A0 = 41;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 2149328584u;
        // The child made with 41 copies the direction, gets the parent's halfword at 36 plus 1 and
        // sits 32 units along the direction; its halfword at 6 is written back unchanged.
        RNO2_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S2 + 20);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 36);
        c.V0 += 1;
        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 20);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 += 32;
        }
        else
        {
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 -= 32;
        }
        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6);
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        goto UpdateHitbox;

    // Step 0 waits for bit 0 of RNO2_UnkCollisionFunc3, then plays 1880 and advances; step 1
    // animates with +6848 and passes 2 to func_801BAD68 when that returns 0; step 2 is
    // StateNineLoop; others only update the hitbox.
    StateNine:
        c.V1 = mem.ReadU16(c.S2 + 46);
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
                if (c.V1 != 0)
                {
                    goto UpdateHitbox;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto UpdateHitbox;
                }
                goto StateNineLoop;
            }
            c.A0 = 0x80180000u;
            c.A0 += 6772;
            c.RA = 2149328744u;
            RNO2_UnkCollisionFunc3(c, m);
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                goto UpdateHitbox;
            }
            c.A0 = 1880;
            c.RA = 2149328764u;
            RNO2_PlaySfxPositional(c, m);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V0 += 1;
            goto StoreStep;
        }
        c.A0 = 0x80180000u;
        c.A0 += 6848;
        c.A1 = c.S2;
        c.RA = 2149328792u;
        RNO2_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
            goto UpdateHitbox;
        }
        c.A0 = 2;
        c.RA = 2149328808u;
        func_801BAD68(c, m);
        goto UpdateHitbox;

    // Plays 1881 whenever the low 4 bits of the global word at 0x80040000-13928 are zero, once
    // every 16 values of that word.
    StateNineLoop:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 13928);
        c.V0 &= 15;
        if (c.V0 == 0)
        {
            c.A0 = 1881;
            c.RA = 2149328848u;
            RNO2_PlaySfxPositional(c, m);
        }
        c.A0 = 0x80180000u;
        c.A0 += 6864;
        c.A1 = c.S2;
        c.RA = 2149328864u;
        RNO2_AnimateEntity(c, m);
        // The global bit that forced state 9 at the top decides CheckDone here: while 0x40000
        // stays set the entity stays in this loop, and once it clears func_801BAD48 gets 2.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 + 12076);
        c.V1 = 262144;
        c.V0 &= c.V1;

    // Shared tail: nonzero V0 keeps the current state, zero falls into SetStepTwo.
    CheckDone:
        if (c.V0 != 0)
        {
            goto UpdateHitbox;
        }

    // Reached from states 0 and 1, from state 3's last step and from state 9.
    SetStepTwo:
        c.A0 = 2;
        c.RA = 2149328896u;
        func_801BAD48(c, m);
        goto UpdateHitbox;

    // Step 0 gets a record index and fills a chain of linked records, step 1 sets a second
    // SetDrawEnv block and loads timers, step 2 spawns children while the word at 156 falls, step
    // 3 counts down and then destroys the entity.
    StateTen:
        c.V1 = mem.ReadU16(c.S2 + 46);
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
                if (c.V1 != 0)
                {
                    goto UpdateHitbox;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto StateTenSpawn;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto UpdateHitbox;
                }
                goto StateTenCountdown;
            }
            // A value at 86 from 9 through 18 is raised to 20; subtracting 9 and comparing
            // unsigned below 10 catches exactly that range, because smaller values wrap to large
            // numbers.
            c.V0 = mem.ReadU16(c.S2 + 86);
            c.V0 -= 9;
            c.V0 = c.V0 < 10 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.A0 = 4;
            }
            else
            {
                c.A0 = 4;
                c.V0 = 20;
                mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            }
            // Calls the function whose address is in the global word at 0x80040000-14408 with A0 =
            // 4 and A1 = 8, then sign-extends the low 16 bits of its result.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 8;
            c.RA = 2149329024u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of exactly -1 resets the sub-step to 0 and leaves through Epilogue without
            // the hitbox update, so step 0 runs again on the next call.
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S2 + 46, 0);
                goto Epilogue;
            }
            // The index is multiplied by 52 with shifts and adds (2x, 3x, 12x, 13x, 52x); index 2
            // gives S1 = 0x80080000+28652+104.
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V1 = 0x80080000u;
            c.V1 += 28652;
            c.S1 = c.V0 + c.V1;
            // The index goes to offset 100 and the record address to 124, which step 1 reads back;
            // bit 0x800000 is set in the word at 52.
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = 8388608u;
            mem.WriteU32(c.S2 + 100, c.A0);
            mem.WriteU32(c.S2 + 124, c.S1);
            c.V0 |= c.V1;
            mem.WriteU32(c.S2 + 52, c.V0);
            // The function at the global word 0x80040000-14340 is called with the record address;
            // 0 destroys the entity, otherwise the result is kept in T1 and later becomes
            // SetDrawEnv's first argument.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14340);
            c.A0 = c.S1;
            c.RA = 2149329124u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            if (c.T1 == 0)
            {
                c.V0 = 7;
                goto Destroy;
            }
            c.V0 = 7;
            // Byte 7 gets 7 and the halfword at 38 gets 15, or 19 when the entity's halfword at 48
            // is nonzero; that same flag selects the larger value in each choice below.
            mem.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = 15;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0)
            {
                c.A3 = c.SP + 24;
            }
            else
            {
                c.A3 = c.SP + 24;
                c.V0 = 19;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            }
            // Copies 92 bytes, starting 4 bytes into the structure whose address is in the global
            // word at 0x80070000-15492, to SP+24: the loop moves five 16-byte blocks (source
            // offsets 4..83) and the tail moves the last 12.
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15492);
            mem.WriteU16(c.S1 + 50, 0);
            c.A2 = c.V0 + 4;
            c.T0 = c.V0 + 84;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 += 16;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 += 16;
            }
            c.A3 += 16;
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            // In the drawing-environment layout SetDrawEnv takes, SP+48 is the background-clear
            // flag, set to 1 here, and SP+49..51 its color, cleared.
            c.S0 = 1u;
            mem.WriteU8(c.SP + 48, (byte)c.S0);
            mem.WriteU8(c.SP + 51, 0);
            mem.WriteU8(c.SP + 50, 0);
            mem.WriteU8(c.SP + 49, 0);
            // The clip rectangle is staged at SP+16 as x 0, y S3 (256, or 384 with the flag),
            // width 128, height 128.
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0)
            {
                c.S3 = 256;
            }
            else
            {
                c.S3 = 256;
                c.S3 = 384;
            }
            c.V0 = 128;
            mem.WriteU16(c.SP + 16, 0);
            mem.WriteU16(c.SP + 18, (ushort)c.S3);
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            // The unaligned left/right word pairs move those eight staged bytes into SP+24..31,
            // the rectangle at the start of the copied block.
            c.V0 = mem.ReadWordLeft(c.V0, c.SP + 19);
            c.V0 = mem.ReadWordRight(c.V0, c.SP + 16);
            c.V1 = mem.ReadWordLeft(c.V1, c.SP + 23);
            c.V1 = mem.ReadWordRight(c.V1, c.SP + 20);
            mem.WriteWordLeft(c.SP + 27, c.V0);
            mem.WriteWordRight(c.SP + 24, c.V0);
            mem.WriteWordLeft(c.SP + 31, c.V1);
            mem.WriteWordRight(c.SP + 28, c.V1);
            // The drawing offset at SP+32 becomes (0, 256), then SetDrawEnv fills T1 from the
            // block at SP+24.
            c.A0 = c.T1;
            c.A1 = c.SP + 24;
            c.V0 = 256;
            mem.WriteU16(c.SP + 32, 0);
            mem.WriteU16(c.SP + 34, (ushort)c.V0);
            c.RA = 2149329376u;
            SoTN_main.SetDrawEnv(c, m);
            // The first word of each record is followed as the link to the next; the function at
            // the same global word is called with the second record's address and its result
            // checked for 0 in the same way.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14340);
            c.A0 = c.S1;
            c.RA = 2149329400u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.V0 = 7;
                goto Destroy;
            }
            c.V0 = 7;
            // The second record gets 7 at byte 7, 18 at 38 (22 with the flag) and 2048 at 50; S3
            // picks 127, or 255 with the flag, for the third record's bytes.
            mem.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = 18;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0)
            {
                c.S3 = 127;
            }
            else
            {
                c.S3 = 127;
                c.V0 = 22;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            }
            c.V0 = 2048;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            // The third record's address is saved at 164; StateTenSpawn reads its halfwords at 8
            // and 34 to place children.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0)
            {
                mem.WriteU32(c.S2 + 164, c.S1);
            }
            else
            {
                mem.WriteU32(c.S2 + 164, c.S1);
                c.S3 = 255;
            }
            // Byte pairs at 12/13, 24/25, 36/37 and 48/49 get 0 or 63 first and S3-112 or S3
            // second; S3 = 127 gives 15 and 127, S3 = 255 gives 143 and 255.
            c.V1 = c.S3 - 112;
            c.V0 = 4;
            mem.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = 272;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 63;
            mem.WriteU8(c.S1 + 48, (byte)c.V0);
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = c.S3;
            mem.WriteU8(c.S1 + 36, 0);
            mem.WriteU8(c.S1 + 12, 0);
            mem.WriteU8(c.S1 + 25, (byte)c.V1);
            mem.WriteU8(c.S1 + 13, (byte)c.V1);
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            // The four x/y halfword pairs at 8/10, 20/22, 32/34 and 44/46 form a rectangle from
            // x-32 to x+32 and y-72 to y+40 around the entity's halfwords at 2 and 6; x = 100 and
            // y = 200 give 68..132 and 128..240.
            c.V0 = mem.ReadU16(c.S2 + 2);
            c.V1 = c.V0 - 32;
            c.V0 += 32;
            mem.WriteU16(c.S1 + 32, (ushort)c.V1);
            mem.WriteU16(c.S1 + 8, (ushort)c.V1);
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            c.V1 = c.V0 + 40;
            c.V0 -= 72;
            mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            mem.WriteU16(c.S1 + 34, (ushort)c.V1);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            mem.WriteU16(c.S1 + 10, (ushort)c.V0);
            // The halfword at 50 gets 2, and 38 takes the entity's halfword at 36 before that
            // halfword is rewritten below.
            c.V1 = mem.ReadU16(c.S2 + 36);
            c.V0 = 2;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            mem.WriteU16(c.S1 + 38, (ushort)c.V1);
            // Fourth record: byte 7 gets 1, bytes 12 and 13 get 128, bytes 4..6 and the halfword
            // at 8 are cleared, the halfword at 10 is 128 with the flag or 0 without, 38 gets 17
            // (21 with the flag) and 50 gets 81.
            c.S1 = mem.ReadU32(c.S1);
            mem.WriteU8(c.S1 + 7, (byte)c.S0);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = 128;
            mem.WriteU8(c.S1 + 12, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 17;
            mem.WriteU16(c.S1 + 8, 0);
            mem.WriteU8(c.S1 + 6, 0);
            mem.WriteU8(c.S1 + 5, 0);
            mem.WriteU8(c.S1 + 4, 0);
            c.V1 = 0u < c.V1 ? 1u : 0;
            c.S3 = c.V1 << 7;
            mem.WriteU16(c.S1 + 10, (ushort)c.S3);
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0)
            {
                c.V0 = 21;
            }
            else
            {
                c.V0 = 21;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            }
            c.V0 = 81;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            // Each remaining record in the chain, up to a zero link, gets 8 at offset 50; a zero
            // link after the fourth record skips this.
            c.S1 = mem.ReadU32(c.S1);
            if (c.S1 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            // The entity's own halfword at 36 becomes 16, or 20 with the flag.
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = 16;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S2 + 36, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S2 + 36, (ushort)c.V0);
                c.V0 = 20;
                mem.WriteU16(c.S2 + 36, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0)
            {
                c.S3 = 128;
            }
            else
            {
                c.S3 = 128;
                c.S3 = 256;
            }
            // The entity is set to 32 at offset 2 and S3-40 at offset 6 (88, or 216 with the
            // flag), takes the halfword at 0x80180000+2266 into 22, clears bit 0x08000000 of the
            // word at 52 with mask 0xF7FFFFFF, and advances to sub-step 1.
            c.A1 = 0xF7FF0000u;
            c.A1 |= 65535;
            c.V0 = 32;
            mem.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.V0 = c.S3 - 40;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.A0 = 0x80180000u;
            c.A0 = mem.ReadU16(c.A0 + 2266);
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 += 1;
            c.V0 &= c.A1;
            mem.WriteU16(c.S2 + 22, (ushort)c.A0);
            mem.WriteU32(c.S2 + 52, c.V0);
            mem.WriteU16(c.S2 + 46, (ushort)c.V1);
            goto UpdateHitbox;
        }
        // Sub-step 1 reuses the record saved at 124, clears 86, sets byte 7 to 7 and takes the
        // SetDrawEnv target from the record's word at 16.
        c.A3 = c.SP + 24;
        c.S1 = mem.ReadU32(c.S2 + 124);
        c.V0 = 7;
        mem.WriteU16(c.S2 + 86, 0);
        mem.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 15492);
        c.T1 = mem.ReadU32(c.S1 + 16);
        // Same 92-byte copy into SP+24 as in sub-step 0.
        c.A2 = c.V0 + 4;
        c.T0 = c.V0 + 84;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            if (c.A2 == c.T0)
            {
                break;
            }
            c.A3 += 16;
        }
        c.A3 += 16;
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 4);
        c.A0 = mem.ReadU32(c.A2 + 8);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 4, c.V1);
        mem.WriteU32(c.A3 + 8, c.A0);
        // Here the background-clear flag at SP+48 and SP+46, the dither flag in that layout, are
        // both cleared; the clip rectangle and offset are staged as before.
        mem.WriteU8(c.SP + 48, 0);
        mem.WriteU8(c.SP + 46, 0);
        c.V0 = mem.ReadU16(c.S2 + 48);
        if (c.V0 == 0)
        {
            c.S3 = 256;
        }
        else
        {
            c.S3 = 256;
            c.S3 = 384;
        }
        c.V0 = 128;
        mem.WriteU16(c.SP + 16, 0);
        mem.WriteU16(c.SP + 18, (ushort)c.S3);
        mem.WriteU16(c.SP + 20, (ushort)c.V0);
        mem.WriteU16(c.SP + 22, (ushort)c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.SP + 19);
        c.V0 = mem.ReadWordRight(c.V0, c.SP + 16);
        c.V1 = mem.ReadWordLeft(c.V1, c.SP + 23);
        c.V1 = mem.ReadWordRight(c.V1, c.SP + 20);
        mem.WriteWordLeft(c.SP + 27, c.V0);
        mem.WriteWordRight(c.SP + 24, c.V0);
        mem.WriteWordLeft(c.SP + 31, c.V1);
        mem.WriteWordRight(c.SP + 28, c.V1);
        c.A0 = c.T1;
        c.A1 = c.SP + 24;
        c.V0 = 256;
        mem.WriteU16(c.SP + 32, 0);
        mem.WriteU16(c.SP + 34, (ushort)c.V0);
        c.RA = 2149330064u;
        SoTN_main.SetDrawEnv(c, m);
        // Afterwards the record's 38 gets 15 (19 with the flag) and 50 is cleared; the word at 156
        // gets 40, the countdown at 128 gets 16, and the sub-step advances into StateTenSpawn in
        // the same frame.
        c.V0 = 15;
        mem.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 48);
        if (c.V0 == 0)
        {
            c.V1 = 16;
        }
        else
        {
            c.V1 = 16;
            c.V0 = 19;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
        }
        c.V0 = 40;
        mem.WriteU16(c.S1 + 50, 0);
        mem.WriteU32(c.S2 + 156, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 46);
        mem.WriteU16(c.S2 + 128, (ushort)c.V1);
        c.V0 += 1;
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);

    // Plays 1627 when the low 3 bits of the global word at 0x80040000-13928 are zero, once every 8
    // values.
    StateTenSpawn:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 13928);
        c.V0 &= 7;
        if (c.V0 == 0)
        {
            c.A0 = 1627;
            c.RA = 2149330156u;
            RNO2_PlaySfxPositional(c, m);
        }
        // S1 is the record saved at 164, S4 a random offset 0..63 from Random_rno2, and S3 the
        // falling value at 156.
        c.S1 = mem.ReadU32(c.S2 + 164);
        c.RA = 2149330168u;
        Random_rno2(c, m);
        c.S4 = c.V0 & 63;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 13928);
        c.S3 = mem.ReadU32(c.S2 + 156);
        c.V0 &= 15;
        // Once every 16 values of the global word an extra child is made with 2 in the range
        // 0x80070000+25304 to 0x80080000-4136: x is the record's halfword at 8 plus S4, y its
        // halfword at 34 plus S3 minus 48, and 3 goes to offset 48.
        if (c.V0 == 0)
        {
            c.A0 = 0x80070000u;
            c.A0 += 25304;
            c.A1 = 0x80080000u;
            c.A1 -= 4136;
            c.RA = 2149330220u;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S0;
                c.RA = 2149330240u;
                RNO2_CreateEntityFromCurrentEntity(c, m);
                c.V0 = mem.ReadU16(c.S1 + 8);
                c.V0 += c.S4;
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 34);
                c.V1 = 3;
                mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                c.V0 += c.S3;
                c.V0 -= 48;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
        }
        // Each call also tries a child with 42 in that range: x is the entity's x plus S4-32, so
        // -32..+31 around it, y is its halfword at 6 plus S3 plus 4, with 1 at 48, S5 at 20 and 16
        // at 36 (20 with the flag).
        c.A0 = 0x80070000u;
        c.A0 += 25304;
        c.A1 = 0x80080000u;
        c.A1 -= 4136;
        c.RA = 2149330304u;
        RNO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 42;
        }
        else
        {
            c.A0 = 42;
            c.A1 = c.S0;
            c.RA = 2149330324u;
            RNO2_CreateEntityFromCurrentEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 2);
            c.V1 = c.S4 - 32;
            c.V0 += c.V1;
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 6);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = 16;
            mem.WriteU16(c.S0 + 20, (ushort)c.S5);
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V1 += c.S3;
            c.V1 += 4;
            mem.WriteU16(c.S0 + 6, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 == 0)
            {
                c.V0 = 20;
            }
            else
            {
                c.V0 = 20;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
        }
        // The countdown at 128 paces the fall of 156: each time it reaches zero it is reloaded
        // with 2 and 156 drops by 2. From 16 and 40, the first drop comes on the 16th frame and
        // the 41st, reaching -42, on the 96th.
        c.V0 = mem.ReadU16(c.S2 + 128);
        c.V0 -= 1;
        mem.WriteU16(c.S2 + 128, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0)
        {
            c.V1 = 2;
            goto UpdateHitbox;
        }
        c.V1 = 2;
        c.V0 = mem.ReadU32(c.S2 + 156);
        mem.WriteU16(c.S2 + 128, (ushort)c.V1);
        c.V0 -= 2;
        mem.WriteU32(c.S2 + 156, c.V0);
        // Once 156 is below -40 the countdown gets 64 and the sub-step advances to 3 through
        // StoreStep.
        c.V0 = (int)c.V0 < -40 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V1 = 64;
            goto UpdateHitbox;
        }
        c.V1 = 64;
        c.V0 = mem.ReadU16(c.S2 + 46);
        mem.WriteU16(c.S2 + 128, (ushort)c.V1);
        c.V0 += 1;

    // Common store of a new sub-step computed in V0, used by states 3, 9 and 10.
    StoreStep:
        mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        goto UpdateHitbox;

    // Sub-step 3 counts 128 down; with 64 loaded the entity is destroyed on the 64th frame.
    StateTenCountdown:
        c.V0 = mem.ReadU16(c.S2 + 128);
        c.V0 -= 1;
        mem.WriteU16(c.S2 + 128, (ushort)c.V0);
        c.V0 <<= 16;
        if (c.V0 != 0)
        {
            goto UpdateHitbox;
        }

    // Hands the record to DestroyEntity_rno2 and skips the hitbox update; the zero checks in
    // sub-step 0 of state 10 also jump here.
    Destroy:
        c.A0 = c.S2;
        c.RA = 2149330508u;
        DestroyEntity_rno2(c, m);
        goto Epilogue;

    // State 255 prints the signed halfword at 86 with FntPrint using the format string at
    // 0x801B0000+7708, then edits 86 from bits of the global halfword at 0x80090000+29848.
    StateDebug:
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 86);
        c.A0 = 0x801B0000u;
        c.A0 += 7708;
        c.RA = 2149330536u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU16(c.V0 + 29848);
        // Bit 128 raises 86 by one only on the first frame it is seen: the halfword at 48 latches
        // to 1 and is cleared when the bit is off. While the latch is set the method jumps
        // straight to UpdateHitbox, skipping the bit-32 check.
        c.V0 &= 128;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S2 + 48);
            if (c.V0 != 0)
            {
                goto UpdateHitbox;
            }
            c.V0 = mem.ReadU16(c.S2 + 86);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 += 1;
            c.V1 |= 1;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            mem.WriteU16(c.S2 + 48, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.S2 + 48, 0);
        }
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU16(c.V0 + 29848);
        // Bit 32 lowers 86 by one with the same edge latch, held in the sub-step halfword at 46.
        c.V0 &= 32;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 86);
                c.V1 = mem.ReadU16(c.S2 + 46);
                c.V0 -= 1;
                c.V1 |= 1;
                mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                mem.WriteU16(c.S2 + 46, (ushort)c.V1);
            }
        }
        else
        {
            mem.WriteU16(c.S2 + 46, 0);
        }

    // Values 11 through 14 at 86 (unsigned subtract of 11 below 4) give -18 at 16, 17 at 18 and 22
    // at both 70 and 71; any other value, such as 6 where 6-11 wraps to 0xFFFFFFFB, gives -1, 1,
    // 19 and 38.
    UpdateHitbox:
        c.V0 = mem.ReadU16(c.S2 + 86);
        c.V0 -= 11;
        c.V0 = c.V0 < 4 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFFFFEEu;
        }
        else
        {
            c.V0 = 0xFFFFFFEEu;
            mem.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.V0 = 17;
            mem.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = 22;
            mem.WriteU8(c.S2 + 70, (byte)c.V0);
            goto StoreHitboxHeight;
        }
        c.V0 = uint.MaxValue;
        mem.WriteU16(c.S2 + 16, (ushort)c.V0);
        c.V0 = 1;
        mem.WriteU16(c.S2 + 18, (ushort)c.V0);
        c.V0 = 19;
        mem.WriteU8(c.S2 + 70, (byte)c.V0);
        c.V0 = 38;

    StoreHitboxHeight:
        mem.WriteU8(c.S2 + 71, (byte)c.V0);

    // Restores RA, S0–S5 and SP from the frame, so the RA loads before calls and the S registers
    // used above do not reach the caller.
    Epilogue:
        c.RA = mem.ReadU32(c.SP + 160);
        c.S5 = mem.ReadU32(c.SP + 156);
        c.S4 = mem.ReadU32(c.SP + 152);
        c.S3 = mem.ReadU32(c.SP + 148);
        c.S2 = mem.ReadU32(c.SP + 144);
        c.S1 = mem.ReadU32(c.SP + 140);
        c.S0 = mem.ReadU32(c.SP + 136);
        c.SP += 168;
    }
}
