/*
 * Runs one update of an entity whose record pointer arrives in A0 and stays in S3, choosing its
 * work by the halfword step at +44 and the halfword sub-step at +46. Step 0 initializes the record
 * and creates two child entities in the records at +188 and +376. Step 1 waits on func_801C2AF8,
 * step 2 moves the entity with the velocity words at +8 and +12 under several timers, step 3 lets
 * a preset velocity decay, step 4 spawns 24 entities and later destroys the entity, and step 255
 * prints +86 and adjusts it from two bits of a global halfword. func_801C3650 is called with 2, 3
 * or 4 at the points where a step ends. Unless the entity was destroyed or a table entry was
 * dispatched, a shared tail updates +22, +24 and a 0..4 counter at +132 before the saved registers
 * are restored.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CC63C(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Reserves a 56-byte stack frame and stores RA and S0–S4 in it, so the callees below may
        // use those registers; the loads at the end restore them in the same slots.
        c.SP -= 56u;
        memory.WriteU32(c.SP + 44u, c.S3);
        // The record pointer is moved from A0 into S3 because A0 is reused as the argument
        // register for nearly every call below.
        c.S3 = c.A0;
        memory.WriteU32(c.SP + 52u, c.RA);
        memory.WriteU32(c.SP + 48u, c.S4);
        memory.WriteU32(c.SP + 40u, c.S2);
        memory.WriteU32(c.SP + 36u, c.S1);
        memory.WriteU32(c.SP + 32u, c.S0);
        // When bit 256 of the word at +52 is set and the step at +44 is not already 4, sound 1973
        // is played and func_801C3650 is called with 4; in step 4 the bit has no effect here.
        c.V0 = memory.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & (uint)256;
        if (c.V0 == 0u)
        {
            c.V0 = (uint)4;
        }
        else
        {
            c.V0 = (uint)4;
            c.V1 = memory.ReadU16(c.S3 + 44u);
            if (c.V1 != c.V0)
            {
                c.A0 = (uint)1973;
                c.RA = 2149369480u;
                TE4_PlaySfxPositional(c, m);
                c.A0 = (uint)4;
                c.RA = 2149369488u;
                func_801C3650(c, m);
            }
        }
        // Cleared only when the entity destroys itself, so the tail block that writes into the
        // record is skipped for that update.
        bool runTail = true;
        c.A0 = memory.ReadU16(c.S3 + 44u);
        c.V0 = (uint)2;
        if (c.A0 == c.V0)
        {
            c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
            // Sub-step 1 is the moving phase; sub-step 0 primes it and moves in the same update,
            // sub-step 2 brakes, and any higher sub-step does nothing in this branch.
            c.V1 = memory.ReadU16(c.S3 + 46u);
            c.V0 = (uint)1;
            bool moving;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                moving = true;
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    moving = c.V1 == 0u;
                    if (moving)
                    {
                        // Sub-step 0 clears +12 and +144 and sets the move timer +128 to ((rand &
                        // 7) << 4) + 16, a multiple of 16 from 16 to 128; rand & 7 = 3 gives 48 +
                        // 16 = 64 updates. The sub-step then becomes 1.
                        memory.WriteU32(c.S3 + 12u, (uint)0);
                        c.RA = 2149369752u;
                        Random_te4(c, m);
                        c.V0 &= (uint)7;
                        c.V0 <<= 4;
                        c.V1 = memory.ReadU16(c.S3 + 46u);
                        c.V0 += (uint)16;
                        memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                        memory.WriteU16(c.S3 + 144u, (ushort)0);
                        c.V1 += 1u;
                        memory.WriteU16(c.S3 + 46u, (ushort)c.V1);
                    }
                }
                else
                {
                    moving = false;
                    // Sub-step 2 matches because A0 still holds the step value 2.
                    if (c.V1 == c.A0)
                    {
                        c.RA = 2149370192u;
                        func_801C2B70(c, m);
                        // Each velocity loses a sixteenth per update; adding 15 before the
                        // arithmetic shift makes negative values round toward zero like positive
                        // ones, so -100 loses -6 and becomes -94 rather than losing -7.
                        c.V1 = memory.ReadU32(c.S3 + 8u);
                        c.V0 = c.V1;
                        if ((int)c.V1 < 0)
                        {
                            c.V0 = c.V1 + 15u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.A0 = memory.ReadU32(c.S3 + 12u);
                        c.V0 = (uint)(c.V1 - c.V0);
                        memory.WriteU32(c.S3 + 8u, c.V0);
                        c.V0 = c.A0;
                        if ((int)c.A0 < 0)
                        {
                            c.V0 = c.A0 + 15u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = memory.ReadU32(c.S3 + 8u);
                        c.V0 = (uint)(c.A0 - c.V0);
                        // The absolute value of the new +8 is tested; once it drops below 8192 the
                        // sub-step returns to 0, which picks a fresh random move timer on the next
                        // update.
                        if ((int)c.V1 < 0)
                        {
                            c.V1 = (uint)0 - c.V1;
                        }
                        c.V1 = (uint)((int)c.V1 < 8192 ? 1 : 0);
                        memory.WriteU32(c.S3 + 12u, c.V0);
                        if (c.V1 != 0u)
                        {
                            memory.WriteU16(c.S3 + 46u, (ushort)0);
                        }
                    }
                }
            }
            if (moving)
            {
                c.RA = 2149369792u;
                func_801C2B70(c, m);
                // A0 becomes the signed halfword at +6 minus a signed global halfword; its sign
                // picks the direction in which +12 is pushed below.
                c.A0 = (uint)(short)memory.ReadU16(c.S3 + 6u);
                c.V1 = (uint)(short)memory.ReadU16((2147942400u + (uint)11918) + 0u);
                c.V0 = memory.ReadU8(c.S3 + 72u);
                c.V0 &= (uint)3;
                c.A0 -= c.V1;
                // When either low bit of byte +72 is set, +144 is loaded with 64 and both
                // velocities are halved with arithmetic shifts that keep their sign, e.g. -3000
                // becomes -1500.
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)64;
                    memory.WriteU16(c.S3 + 144u, (ushort)c.V0);
                    c.V0 = memory.ReadU32(c.S3 + 8u);
                    c.V1 = memory.ReadU32(c.S3 + 12u);
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V1 = (uint)((int)c.V1 >> 1);
                    memory.WriteU32(c.S3 + 8u, c.V0);
                    memory.WriteU32(c.S3 + 12u, c.V1);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S3 + 144u);
                c.V1 = c.V0;
                // While +144 is nonzero it counts down and bit 0 of byte +140 is toggled each
                // update; the toggled value is what the +20 comparison just below sees, before
                // +140 is rewritten later in this update.
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU8(c.S3 + 140u);
                    c.V1 -= 1u;
                    memory.WriteU16(c.S3 + 144u, (ushort)c.V1);
                    c.V0 = (uint)(c.V0 ^ (uint)1);
                    memory.WriteU8(c.S3 + 140u, (byte)c.V0);
                }
                c.V1 = (uint)32768;
                // +12 is pushed by 1024 per update, upward when A0 <= 0 and downward otherwise,
                // and clamped to ±32768; e.g. 32000 + 1024 = 33024 is cut back to 32768.
                if ((int)c.A0 <= 0)
                {
                    c.V0 = memory.ReadU32(c.S3 + 12u);
                    c.V0 += 1024u;
                    memory.WriteU32(c.S3 + 12u, c.V0);
                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        memory.WriteU32(c.S3 + 12u, c.V1);
                    }
                }
                else
                {
                    c.V0 = memory.ReadU32(c.S3 + 12u);
                    c.V0 -= 1024u;
                    memory.WriteU32(c.S3 + 12u, c.V0);
                    c.V0 = (uint)((int)c.V0 < -32768 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        // 4294934528 is -32768 as an unsigned word, the lower clamp value.
                        c.V0 = (uint)4294934528;
                    }
                    else
                    {
                        c.V0 = (uint)4294934528;
                        memory.WriteU32(c.S3 + 12u, c.V0);
                    }
                }
                c.V1 = memory.ReadU16(c.S3 + 20u);
                c.V0 = memory.ReadU8(c.S3 + 140u);
                // +8 moves 3072 per update, down when halfword +20 equals byte +140 and up
                // otherwise. It is clamped to -81920 (0xFFFE0000 | 49152) and 81920 (65536 |
                // 16384); e.g. 80000 + 3072 = 83072 exceeds 81919 and becomes 81920.
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)4294836224;
                    c.V0 = memory.ReadU32(c.S3 + 8u);
                    c.V1 |= (uint)49152;
                    c.V0 -= 3072u;
                    memory.WriteU32(c.S3 + 8u, c.V0);
                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        memory.WriteU32(c.S3 + 8u, c.V1);
                    }
                }
                else
                {
                    c.V1 = (uint)65536;
                    c.V0 = memory.ReadU32(c.S3 + 8u);
                    c.V1 = c.V1 | (uint)16383;
                    c.V0 += 3072u;
                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    memory.WriteU32(c.S3 + 8u, c.V0);
                    if (c.V1 != 0u)
                    {
                        c.V0 = (uint)65536;
                        c.V0 = c.V0 | (uint)16384;
                        memory.WriteU32(c.S3 + 8u, c.V0);
                    }
                }
                c.RA = 2149370072u;
                // The low bit of this dispatched call's result, inverted, is compared with +20.
                // When equal, +140 is cleared; otherwise +140 is set and bit 0 of +20 is flipped
                // only if TE4_GetDistanceToPlayerX returns 33 or more.
                Dispatcher.Call(c, m, 2149329708u);
                c.V0 &= (uint)1;
                c.V1 = memory.ReadU16(c.S3 + 20u);
                c.V0 = (uint)(c.V0 ^ (uint)1);
                if (c.V0 == c.V1)
                {
                    c.V0 = (uint)1;
                    memory.WriteU8(c.S3 + 140u, (byte)0);
                }
                else
                {
                    c.V0 = (uint)1;
                    memory.WriteU8(c.S3 + 140u, (byte)c.V0);
                    c.RA = 2149370100u;
                    TE4_GetDistanceToPlayerX(c, m);
                    c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = memory.ReadU16(c.S3 + 20u);
                        c.V0 = (uint)(c.V0 ^ (uint)1);
                        memory.WriteU16(c.S3 + 20u, (ushort)c.V0);
                    }
                }
                // +128 is a 16-bit timer and only its low half is tested; reaching 0 advances the
                // sub-step from 1 to 2, and a timer already at 0 wraps to 65535 instead.
                c.V0 = memory.ReadU16(c.S3 + 128u);
                c.V0 -= 1u;
                memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                if (c.V0 == 0u)
                {
                    c.V0 = memory.ReadU16(c.S3 + 46u);
                    c.V0 += 1u;
                    memory.WriteU16(c.S3 + 46u, (ushort)c.V0);
                }
            }
            // Halfword +82 is a signed wait counter. When it is already 0, +80 alternates: with
            // +80 set, +86 becomes 2 and the next wait is (rand & 15) | 3, 3 to 15; with +80
            // clear, +86 becomes 1, the wait is (rand & 127) | 7, 7 to 127, and +80 is set. The OR
            // keeps each wait above zero.
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 82u);
            c.V1 = c.V0;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 - 1u;
                memory.WriteU16(c.S3 + 82u, (ushort)c.V0);
            }
            else
            {
                c.V0 = memory.ReadU16(c.S3 + 80u);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)2;
                    memory.WriteU16(c.S3 + 86u, (ushort)c.V0);
                    c.RA = 2149370352u;
                    Random_te4(c, m);
                    c.V0 &= (uint)15;
                    c.V0 |= (uint)3;
                    memory.WriteU16(c.S3 + 82u, (ushort)c.V0);
                    memory.WriteU16(c.S3 + 80u, (ushort)0);
                }
                else
                {
                    c.V0 = (uint)2;
                    c.S0 = (uint)1;
                    memory.WriteU16(c.S3 + 86u, (ushort)c.S0);
                    c.RA = 2149370324u;
                    Random_te4(c, m);
                    c.V0 &= (uint)127;
                    c.V0 |= (uint)7;
                    memory.WriteU16(c.S3 + 82u, (ushort)c.V0);
                    memory.WriteU16(c.S3 + 80u, (ushort)c.S0);
                }
            }
            // Bit 128 of byte +72 is checked after all other step-2 work and leads to
            // func_801C3650 with 3.
            c.V0 = memory.ReadU8(c.S3 + 72u);
            c.V0 &= (uint)128;
            if (c.V0 != 0u)
            {
                c.A0 = (uint)3;
                c.RA = 2149370408u;
                func_801C3650(c, m);
            }
        }
        else
        {
            // Remaining steps below 3, that is 0 and 1.
            c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)1;
                if (c.A0 == 0u)
                {
                    // Step 0 initializes the record from a fixed address and sets +16 to 4.
                    c.A0 = (uint)2149056512;
                    c.A0 += (uint)2468;
                    c.RA = 2149369588u;
                    TE4_InitializeEntity(c, m);
                    // Creates entity 38 into the record at +188 and entity 39 into the record at
                    // +376. Offsets +224 and +412 are +36 of those two records, set to the
                    // parent's +36 minus 4 and minus 2, each after its own create call.
                    c.A0 = (uint)38;
                    c.A1 = (uint)c.S3;
                    c.A2 = c.S3 + (uint)188;
                    c.V0 = (uint)4;
                    memory.WriteU16(c.S3 + 16u, (ushort)c.V0);
                    c.RA = 2149369612u;
                    TE4_CreateEntityFromEntity(c, m);
                    c.A0 = (uint)39;
                    c.A1 = (uint)c.S3;
                    c.V0 = memory.ReadU16(c.S3 + 36u);
                    c.A2 = c.S3 + (uint)376;
                    c.V0 -= 4u;
                    memory.WriteU16(c.S3 + 224u, (ushort)c.V0);
                    c.RA = 2149369640u;
                    TE4_CreateEntityFromEntity(c, m);
                    c.V0 = memory.ReadU16(c.S3 + 36u);
                    c.V0 -= 2u;
                    memory.WriteU16(c.S3 + 412u, (ushort)c.V0);
                }
                else if (c.A0 == c.V0)
                {
                    // Step 1 clears the sub-step on every update and calls func_801C2AF8; a signed
                    // result under 128, negatives included, leads to func_801C3650 with 2.
                    memory.WriteU16(c.S3 + 46u, (ushort)0);
                    c.RA = 2149369668u;
                    func_801C2AF8(c, m);
                    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = (uint)2;
                        c.RA = 2149370572u;
                        func_801C3650(c, m);
                    }
                }
            }
            else
            {
                c.V0 = (uint)4;
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                    c.V1 = memory.ReadU16(c.S3 + 46u);
                    // The unsigned compare sends sub-steps 5 and above past the table, so they do
                    // nothing.
                    c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)(c.V1 << 2);
                    }
                    else
                    {
                        c.V0 = (uint)(c.V1 << 2);
                        // The table word for the sub-step is read at a fixed address plus sub-step
                        // × 4; each listed value selects one case below.
                        c.At = 2149318656u;
                        c.At += c.V0;
                        c.V0 = memory.ReadU32(c.At - (uint)8936);
                        switch (c.V0)
                        {
                            case 2149370624u:
                            case 2149370648u:
                                // The first case sets +60 to 0 and timer +128 to 16 and advances
                                // the sub-step. It then shares the countdown with the next case,
                                // so the timer is already 15 when this update ends.
                                if (c.V0 == 2149370624u)
                                {
                                    c.V0 = memory.ReadU16(c.S3 + 46u);
                                    c.V1 = (uint)16;
                                    memory.WriteU16(c.S3 + 60u, (ushort)0);
                                    memory.WriteU16(c.S3 + 128u, (ushort)c.V1);
                                    c.V0 += 1u;
                                    memory.WriteU16(c.S3 + 46u, (ushort)c.V0);
                                }
                                c.V0 = memory.ReadU16(c.S3 + 128u);
                                c.V0 -= 1u;
                                memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                                c.V0 = (uint)(c.V0 << 16);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = memory.ReadU16(c.S3 + 46u);
                                    c.V0 += 1u;
                                    memory.WriteU16(c.S3 + 46u, (ushort)c.V0);
                                }
                                break;
                            case 2149370684u:
                                c.V0 = (uint)3;
                                memory.WriteU16(c.S3 + 86u, (ushort)c.V0);
                                c.S4 = (uint)0;
                                // Exactly 24 attempts are made with S4 from 0 to 23; an attempt
                                // whose TE4_AllocEntity returns 0 is skipped, so fewer than 24
                                // entities may appear.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A0 = 2148007936u;
                                    c.A0 -= (uint)11512;
                                    c.A1 = c.A0 + (uint)6016;
                                    c.RA = 2149370712u;
                                    // TE4_AllocEntity receives A0 and A1 = A0 + 6016; its result
                                    // in S2 is the new record, or 0.
                                    TE4_AllocEntity(c, m);
                                    c.S2 = (uint)c.V0;
                                    c.A0 = (uint)40;
                                    if (c.S2 != 0u)
                                    {
                                        c.A1 = (uint)c.S3;
                                        c.A2 = (uint)c.S2;
                                        c.RA = 2149370736u;
                                        TE4_CreateEntityFromEntity(c, m);
                                        c.RA = 2149370744u;
                                        Random_te4(c, m);
                                        // S0 is a random 0..127; shifted left by 4 it is both
                                        // written to the child's +130 and passed as the angle to
                                        // rcos and rsin, giving 0 to 2032 in steps of 16.
                                        c.S0 = c.V0 & (uint)127;
                                        c.S1 = (uint)(c.S0 << 4);
                                        c.RA = 2149370756u;
                                        Random_te4(c, m);
                                        c.S0 = (uint)(c.S0 << 4);
                                        c.A0 = (uint)c.S0;
                                        memory.WriteU16(c.S2 + 130u, (ushort)c.S1);
                                        // S1 becomes the random radius (rand & 31) + 8, from 8 to
                                        // 39.
                                        c.S1 = c.V0 & (uint)31;
                                        c.S1 += 8u;
                                        c.RA = 2149370780u;
                                        // With a radius of at most 39 and rcos/rsin within ±4096,
                                        // each product stays within ±159744, so only LO is used;
                                        // >> 12 removes the 4096 = 1.0 scale, e.g. radius 8 at
                                        // angle 0 gives 8 × 4096 >> 12 = 8.
                                        SoTN_main.rcos(c, m);
                                        // MULT: $S1 × $V0 (signed) → LO:HI
                                        long mult_840_1 = (long)(int)c.S1 * (long)(int)c.V0;
                                        c.LO = (uint)mult_840_1;
                                        c.HI = (uint)(mult_840_1 >> 32);
                                        c.A0 = (uint)c.S0;
                                        c.V1 = memory.ReadU16(c.S2 + 2u);
                                        c.V0 = (uint)((int)c.LO >> 12);
                                        c.V1 += c.V0;
                                        // The child's +2 gains the cosine offset and its +6 loses
                                        // the sine offset, so a positive sine moves it toward
                                        // smaller +6.
                                        memory.WriteU16(c.S2 + 2u, (ushort)c.V1);
                                        c.RA = 2149370812u;
                                        SoTN_main.rsin(c, m);
                                        // MULT: $S1 × $V0 (signed) → LO:HI
                                        long mult_872_1 = (long)(int)c.S1 * (long)(int)c.V0;
                                        c.LO = (uint)mult_872_1;
                                        c.HI = (uint)(mult_872_1 >> 32);
                                        c.V1 = memory.ReadU16(c.S2 + 6u);
                                        c.V0 = (uint)((int)c.LO >> 12);
                                        c.V1 -= c.V0;
                                        memory.WriteU16(c.S2 + 6u, (ushort)c.V1);
                                        c.RA = 2149370840u;
                                        Random_te4(c, m);
                                        // Each child's +36 is the parent's +36 plus or minus 1,
                                        // chosen by a random bit.
                                        c.V0 &= (uint)1;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = memory.ReadU16(c.S3 + 36u);
                                            c.V0 += 1u;
                                        }
                                        else
                                        {
                                            c.V0 = memory.ReadU16(c.S3 + 36u);
                                            c.V0 -= 1u;
                                        }
                                        memory.WriteU16(c.S2 + 36u, (ushort)c.V0);
                                    }
                                    c.S4 += 1u;
                                    c.V0 = (uint)((int)c.S4 < 24 ? 1 : 0);
                                } while (c.V0 != 0u);
                                // After the loop, sound 1580 is played, byte +25 is set to 8, byte
                                // +108 to 192, and the sub-step advances.
                                c.A0 = (uint)1580;
                                c.RA = 2149370904u;
                                TE4_PlaySfxPositional(c, m);
                                c.V0 = (uint)8;
                                memory.WriteU8(c.S3 + 25u, (byte)c.V0);
                                c.V0 = memory.ReadU16(c.S3 + 46u);
                                c.V1 = (uint)(64 | 128);
                                memory.WriteU8(c.S3 + 108u, (byte)c.V1);
                                c.V0 += 1u;
                                memory.WriteU16(c.S3 + 46u, (ushort)c.V0);
                                break;
                            case 2149370928u:
                                // Byte +108 drops by 4 per update because adding 252 wraps modulo
                                // 256; from 192 it reaches 0 after 48 updates. It then clears +86,
                                // +25 and +24, sets +128 to 256, plays sound 1646 and advances the
                                // sub-step.
                                c.V0 = memory.ReadU8(c.S3 + 108u);
                                c.V0 += 252u;
                                memory.WriteU8(c.S3 + 108u, (byte)c.V0);
                                c.V0 = memory.ReadU8(c.S3 + 108u);
                                c.A0 = (uint)1646;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = (uint)256;
                                    memory.WriteU16(c.S3 + 86u, (ushort)0);
                                    memory.WriteU8(c.S3 + 25u, (byte)0);
                                    memory.WriteU8(c.S3 + 24u, (byte)0);
                                    memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                                    c.RA = 2149370984u;
                                    TE4_PlaySfxPositional(c, m);
                                    c.V0 = memory.ReadU16(c.S3 + 46u);
                                    c.V0 += 1u;
                                    memory.WriteU16(c.S3 + 46u, (ushort)c.V0);
                                }
                                break;
                            case 2149371004u:
                                // When the 256-update timer ends, the entity destroys itself and
                                // runTail is cleared, so the tail does not write +22, +24 or +132
                                // into the destroyed record.
                                c.V0 = memory.ReadU16(c.S3 + 128u);
                                c.V0 -= 1u;
                                memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                                c.V0 = (uint)(c.V0 << 16);
                                if (c.V0 == 0u)
                                {
                                    c.A0 = (uint)c.S3;
                                    c.RA = 2149371040u;
                                    TE4_DestroyEntity(c, m);
                                    runTail = false;
                                }
                                break;
                            default:
                                // A table value other than the listed ones is dispatched by
                                // address, and the method returns at once without running the tail
                                // block.
                                Dispatcher.Call(c, m, c.V0);
                                return;
                        }
                    }
                }
                else
                {
                    // Step 3.
                    c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)255;
                        c.V0 = memory.ReadU16(c.S3 + 46u);
                        // On sub-step 0, +8 is set to 49152 or -49152 (0xFFFF0000 | 16384) by the
                        // low bit of the dispatched call. +12 becomes -131072, +86 becomes 1,
                        // timer +128 becomes 96, and the sub-step advances.
                        if (c.V0 == 0u)
                        {
                            c.RA = 2149370440u;
                            Dispatcher.Call(c, m, 2149329708u);
                            c.V0 &= (uint)1;
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)49152;
                            }
                            else
                            {
                                c.V0 = (uint)4294901760 | (uint)16384;
                            }
                            memory.WriteU32(c.S3 + 8u, c.V0);
                            c.V0 = (uint)4294836224;
                            memory.WriteU32(c.S3 + 12u, c.V0);
                            c.V0 = (uint)1;
                            memory.WriteU16(c.S3 + 86u, (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S3 + 46u);
                            c.V1 = (uint)96;
                            memory.WriteU16(c.S3 + 128u, (ushort)c.V1);
                            c.V0 += 1u;
                            memory.WriteU16(c.S3 + 46u, (ushort)c.V0);
                        }
                        // Every step-3 update calls func_801C2B70 and removes 1/32 of each
                        // velocity with an arithmetic shift, e.g. -131072 becomes -131072 + 4096 =
                        // -126976; after 96 updates func_801C3650 is called with 2.
                        c.RA = 2149370508u;
                        func_801C2B70(c, m);
                        c.V0 = memory.ReadU32(c.S3 + 8u);
                        c.V1 = memory.ReadU32(c.S3 + 12u);
                        c.A0 = (uint)((int)c.V0 >> 5);
                        c.V0 -= c.A0;
                        c.A0 = (uint)((int)c.V1 >> 5);
                        memory.WriteU32(c.S3 + 8u, c.V0);
                        c.V0 = memory.ReadU16(c.S3 + 128u);
                        c.V1 -= c.A0;
                        memory.WriteU32(c.S3 + 12u, c.V1);
                        c.V0 -= 1u;
                        memory.WriteU16(c.S3 + 128u, (ushort)c.V0);
                        c.V0 = (uint)(c.V0 << 16);
                        if (c.V0 == 0u)
                        {
                            c.A0 = (uint)2;
                            c.RA = 2149370572u;
                            func_801C3650(c, m);
                        }
                    }
                    else
                    {
                        c.V0 = (uint)255;
                        if (c.A0 == c.V0)
                        {
                            // Step 255 prints with a format at a fixed address, passing the signed
                            // halfword +86 in A1.
                            c.A1 = (uint)(short)memory.ReadU16(c.S3 + 86u);
                            c.A0 = 2149318656u;
                            c.A0 -= (uint)8952;
                            c.RA = 2149371068u;
                            SoTN_main.FntPrint(c, m);
                            // Bit 128 of the global halfword raises +86 by 1 only on the update
                            // where the bit turns on; halfword +48 latches it and is cleared only
                            // when the bit is seen clear.
                            c.V0 = 2148073472u;
                            c.V0 = memory.ReadU16(c.V0 + (uint)28488);
                            c.V0 = c.V0 & (uint)128;
                            bool checkDown = true;
                            if (c.V0 != 0u)
                            {
                                c.V0 = memory.ReadU16(c.S3 + 48u);
                                if (c.V0 != 0u)
                                {
                                    // While that latch is held, the bit-32 check below is skipped,
                                    // so its latch at +46 keeps its value.
                                    checkDown = false;
                                }
                                else
                                {
                                    c.V0 = memory.ReadU16(c.S3 + 86u);
                                    c.V1 = memory.ReadU16(c.S3 + 48u);
                                    c.V0 += 1u;
                                    c.V1 = c.V1 | (uint)1;
                                    memory.WriteU16(c.S3 + 86u, (ushort)c.V0);
                                    memory.WriteU16(c.S3 + 48u, (ushort)c.V1);
                                }
                            }
                            else
                            {
                                memory.WriteU16(c.S3 + 48u, (ushort)0);
                            }
                            if (checkDown)
                            {
                                // Bit 32 lowers +86 by 1 under the same edge rule, with +46 as its
                                // latch.
                                c.V0 = 2148073472u;
                                c.V0 = memory.ReadU16(c.V0 + (uint)28488);
                                c.V0 = c.V0 & (uint)32;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = memory.ReadU16(c.S3 + 46u);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = memory.ReadU16(c.S3 + 86u);
                                        c.V1 = memory.ReadU16(c.S3 + 46u);
                                        c.V0 -= 1u;
                                        c.V1 = c.V1 | (uint)1;
                                        memory.WriteU16(c.S3 + 86u, (ushort)c.V0);
                                        memory.WriteU16(c.S3 + 46u, (ushort)c.V1);
                                    }
                                }
                                else
                                {
                                    memory.WriteU16(c.S3 + 46u, (ushort)0);
                                }
                            }
                        }
                    }
                }
            }
        }
        if (runTail)
        {
            // If bit 15 of +22 is set, byte +24 is cleared; otherwise byte +24 becomes 48 and +22
            // is rebuilt as a global halfword plus the counter at +132.
            c.V0 = memory.ReadU16(c.S3 + 22u);
            c.V0 = c.V0 & (uint)32768;
            c.V1 = (uint)48;
            if (c.V0 != 0u)
            {
                memory.WriteU8(c.S3 + 24u, (byte)0);
            }
            else
            {
                c.V0 = (uint)2149056512;
                c.V0 = memory.ReadU16(c.V0 + (uint)2474u);
                c.A0 = memory.ReadU16(c.S3 + 132u);
                memory.WriteU8(c.S3 + 24u, (byte)c.V1);
                c.V0 += c.A0;
                memory.WriteU16(c.S3 + 22u, (ushort)c.V0);
            }
            // The counter at +132 advances only when the low two bits of a global word are 0, and
            // is reset once it reaches 5, so it cycles 0 to 4; e.g. 4 becomes 5 and is stored back
            // as 0. The shift pair sign-extends it, so a stored value of 0x8000 or above compares
            // as negative and is kept.
            c.V0 = (uint)2147745792;
            c.V0 = memory.ReadU32(c.V0 - (uint)14252);
            c.V0 = c.V0 & (uint)3;
            if (c.V0 == 0u)
            {
                c.V0 = memory.ReadU16(c.S3 + 132u);
                c.V0 += 1u;
                memory.WriteU16(c.S3 + 132u, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    memory.WriteU16(c.S3 + 132u, (ushort)0);
                }
            }
        }
        // Restores RA and S0–S4 from the frame slots used at entry and releases the 56 bytes.
        c.RA = memory.ReadU32(c.SP + 52u);
        c.S4 = memory.ReadU32(c.SP + 48u);
        c.S3 = memory.ReadU32(c.SP + 44u);
        c.S2 = memory.ReadU32(c.SP + 40u);
        c.S1 = memory.ReadU32(c.SP + 36u);
        c.S0 = memory.ReadU32(c.SP + 32u);
        c.SP += (uint)56;
    }
}
