/*
 * Runs three entity and display routines against a register context and a byte-addressed memory.
 * Arguments arrive in A0/A1, and each routine saves its registers in a stack frame that it
 * restores before returning. EntityEnemyBlood_chi reserves twelve 52-byte records through an
 * indirect call, seeds them from the entity's position and random numbers, and on later calls
 * steps them one frame. EntityRoomForeground_chi copies one 20-byte table row, picked by the
 * entity's +48 value, into the entity and animates it. BottomCornerText_chi measures a byte
 * string, reserves count+4 linked records the same way and fills them. Both reserving routines
 * scale the returned index by 52 and stop when it is -1.
 */
using System;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi
{
    /// <summary>
    /// The u16 at entity+44 selects the work: 0 runs setup, 1 advances one frame, and any other
    /// value returns at once. The entity pointer from A0 stays in S1 throughout. S0 to S4 and RA
    /// are saved in a 40-byte frame and restored at L6, which every path reaches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_chi(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40u;
        mem.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((c.SP + 36u), c.RA);
        mem.WriteU32((c.SP + 32u), c.S4);
        mem.WriteU32((c.SP + 28u), c.S3);
        mem.WriteU32((c.SP + 24u), c.S2);
        mem.WriteU32((c.SP + 16u), c.S0);
        c.V1 = mem.ReadU16((c.S1 + 44u));
        // Step 0 falls through to the record reservation below; step 1 jumps to L2.
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L6;
            }
            goto L2;
        }
        // Requests 12 records (A1) from the routine whose address is stored in this fixed word.
        // The low 16 bits of the result are sign-extended, so 0xFFFF becomes -1 and sends the
        // entity to DestroyEntity_chi.
        c.A0 = 17u;
        c.V0 = (uint)2147745792u;
        c.V0 = mem.ReadU32((c.V0 - 14368u));
        c.A1 = 12u;
        c.RA = 2149218356u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = UInt32.MaxValue;
        if (c.S2 == c.V0)
        {
            goto L3;
        }
        c.A0 = (uint)2149056512u;
        c.A0 = c.A0 + 1564u;
        c.S3 = 768u;
        c.RA = 2149218392u;
        InitializeEntity_chi(c, m);
        // S0 = base + 28702 + 52*index (x*2+x, <<2, +x, <<2), so index 3 gives base + 28858. The
        // update path uses base + 28684, so S0-k here is the same byte as A2+18-k there; for
        // example S0-42 is A2-24.
        c.A0 = (uint)2148007936u;
        c.A0 = c.A0 + 28702u;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        // The index is kept at entity+100 so step 1 finds the same records without calling the
        // allocator again.
        mem.WriteU32((c.S1 + 100u), c.S2);
        c.S2 = 12u;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        // S4 is the entity's +48 value; whether it is zero picks the direction used in the loop
        // and after it. S3 starts at 768 and drops by 64 per record.
        c.S4 = mem.ReadU16((c.S1 + 48u));
        c.V0 = 1u;
        // +60 = 1 arms the movement block in step 1, and +124 = 48 is the lifetime counter that
        // step 1 decrements.
        mem.WriteU16((c.S1 + 60u), (ushort)c.V0);
        c.V0 = 48u;
        mem.WriteU16((c.S1 + 124u), (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU8((c.S1 + 71u), (byte)c.V0);
        c.V0 = 192u;
        mem.WriteU16((c.S1 + 36u), (ushort)c.V0);
        // Sets bit 23 of the word at entity+52 and keeps its other bits.
        c.V0 = mem.ReadU32((c.S1 + 52u));
        c.V1 = 8388608u;
        mem.WriteU16((c.S1 + 84u), (ushort)0x0000);
        mem.WriteU8((c.S1 + 70u), (byte)0x00);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32((c.S1 + 52u), c.V0);
    // Seeds one record per pass; S2 counts down from 12 and S0 moves 52 bytes each pass.
    L0:
        Interrupts.Poll(c, m);
        c.RA = 2149218500u;
        // Random & 7 minus 5 gives an offset in -5..2, which is added to entity+2; the second draw
        // does the same for entity+6.
        Random_chi(c, m);
        c.V0 = c.V0 & 7u;
        c.V1 = mem.ReadU16((c.S1 + 2u));
        c.V0 = c.V0 - 5u;
        c.V1 = c.V1 + c.V0;
        mem.WriteU16((c.S0 - 42u), (ushort)c.V1);
        c.RA = 2149218524u;
        Random_chi(c, m);
        c.V1 = 4u;
        c.V0 = c.V0 & 7u;
        c.A0 = mem.ReadU16((c.S1 + 6u));
        c.V0 = c.V0 - 5u;
        // Zeroes the words S0-34 and S0-30 (A2-16 and A2-12), which the update loop accumulates
        // into.
        mem.WriteU32((c.S0 - 34u), 0u);
        mem.WriteU32((c.S0 - 30u), 0u);
        mem.WriteU8((c.S0 - 38u), (byte)c.V1);
        mem.WriteU8((c.S0 - 37u), (byte)c.V1);
        c.A0 = c.A0 + c.V0;
        // Nonzero S4 passes S3 + 3264 in A0 and zero S4 passes 2880 - S3. A1 is 384 plus 16 times
        // a random 0..15, which gives 384..624.
        if (c.S4 == 0u)
        {
            mem.WriteU16((c.S0 - 40u), (ushort)c.A0);
        }
        else
        {
            mem.WriteU16((c.S0 - 40u), (ushort)c.A0);
            c.RA = 2149218576u;
            Random_chi(c, m);
            c.A0 = c.S3 + 3264u;
            goto L1;
        }
        c.RA = 2149218592u;
        Random_chi(c, m);
        c.A0 = 2880u;
        c.A0 = c.A0 - c.S3;
    L1:
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 4;
        c.A1 = c.V0 + 384u;
        c.RA = 2149218616u;
        Dispatcher.Call(c, m, 2149195056u);
        // Copies entity+8 and entity+12, as read after the call, into S0-26 and S0-22 (A2-8 and
        // A2-4). The update loop adds these to A2-16 and A2-12 every frame.
        c.V0 = mem.ReadU32((c.S1 + 8u));
        mem.WriteU32((c.S0 - 26u), c.V0);
        c.V0 = mem.ReadU32((c.S1 + 12u));
        c.A0 = mem.ReadU32((c.S0 - 26u));
        // Adds 63 before the shift by 6 when the value is negative, so the division by 64
        // truncates toward zero. For example, -200 becomes -137>>6 = -3, and S0-10 stores the
        // negation, 3.
        if ((int)c.A0 >= 0)
        {
            mem.WriteU32((c.S0 - 22u), c.V0);
        }
        else
        {
            mem.WriteU32((c.S0 - 22u), c.V0);
            c.A0 = c.A0 + 63u;
        }
        // Taking the high word of the product with 0x2AAAAAAB divides by 6. The >>3 and the
        // subtraction of the sign bit make this a truncating division by 48. S0-6 gets 3072 minus
        // that quotient, so 96 gives 3070.
        c.V0 = (uint)715784192u;
        c.V1 = mem.ReadU32((c.S0 - 22u));
        c.V0 = c.V0 | 43691u;
        long t = (long)((int)c.V1) * (long)((int)c.V0);
        c.LO = (uint)t;
        c.HI = (uint)(t >> 32);
        c.S3 = c.S3 - 64u;
        c.S2 = c.S2 - 1u;
        c.V0 = (uint)((int)c.A0 >> 6);
        c.V0 = 0u - c.V0;
        c.V1 = (uint)((int)c.V1 >> 31);
        mem.WriteU32((c.S0 - 10u), c.V0);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V0 - c.V1;
        c.V0 = 0u - c.V0;
        c.V0 = c.V0 + 3072u;
        mem.WriteU32((c.S0 - 6u), c.V0);
        c.RA = 2149218720u;
        // Random & 7 + 7 gives 7..14. It goes to both the countdown at S0-18 (A2+0 in the update
        // loop) and its reload value at S0-16 (A2+2).
        Random_chi(c, m);
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 + 7u;
        mem.WriteU16((c.S0 - 16u), (ushort)c.V0);
        mem.WriteU16((c.S0 - 18u), (ushort)c.V0);
        c.V0 = 128u;
        // S0-38 and S0-37 (A2-20, A2-19) were set to 4 above. S0-12 copies entity+36, which setup
        // set to 192, and S0-0 (A2+18) gets 2.
        mem.WriteU8((c.S0 - 46u), (byte)c.V0);
        c.V0 = 16u;
        mem.WriteU8((c.S0 - 44u), (byte)c.V0);
        mem.WriteU8((c.S0 - 45u), (byte)0x00);
        c.V1 = mem.ReadU16((c.S1 + 36u));
        c.V0 = 2u;
        mem.WriteU16((c.S0 - 0u), (ushort)c.V0);
        // When S2 reaches 0 the loop ends; otherwise S0 moves to the next record.
        if (c.S2 == 0u)
        {
            mem.WriteU16((c.S0 - 12u), (ushort)c.V1);
        }
        else
        {
            mem.WriteU16((c.S0 - 12u), (ushort)c.V1);
            c.S0 = c.S0 + 52u;
            goto L0;
        }
        // Nonzero S4 sets +8 = 0x14000 and +128 = -512. Zero S4 sets +8 = 0xFFFEC000 (-0x14000)
        // and +128 = 512. In both cases +128 has the opposite sign to +8, and +12 is cleared.
        if (c.S4 == 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384u;
            mem.WriteU32((c.S1 + 8u), c.V0);
            c.V0 = 4294966784u;
            goto L7;
        }
        c.V0 = 4294836224u;
        c.V0 = c.V0 | 49152u;
        mem.WriteU32((c.S1 + 8u), c.V0);
        c.V0 = 512u;
    L7:
        mem.WriteU32((c.S1 + 128u), c.V0);
        mem.WriteU32((c.S1 + 12u), 0u);
        goto L6;
    // Step 1: when the decremented low 16 bits of +124 reach 0 the entity is destroyed; otherwise
    // the frame continues at L4.
    L2:
        c.V0 = mem.ReadU16((c.S1 + 124u));
        c.V0 = c.V0 - 1u;
        mem.WriteU16((c.S1 + 124u), (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != 0u)
        {
            goto L4;
        }
    L3:
        c.A0 = c.S1;
        c.RA = 2149218872u;
        DestroyEntity_chi(c, m);
        goto L6;
    // A nonzero +60 runs the movement block. If bit 25 of the global word is clear, the block only
    // clears +60.
    L4:
        c.V0 = mem.ReadU16((c.S1 + 60u));
        if (c.V0 == 0u)
        {
            c.V1 = 33554432u;
        }
        else
        {
            c.V1 = 33554432u;
            c.V0 = (uint)2147942400u;
            c.V0 = mem.ReadU32((c.V0 + 12076u));
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                // Adds +128 to +8 and calls MoveEntity_chi, then measures how far the u16 at +2
                // moved. Bit 15 of the difference picks the sign, so S0 is the distance: 100 to 97
                // gives 3, and 97 to 100 also gives 3.
                c.A0 = c.S1;
                c.V0 = mem.ReadU32((c.S1 + 8u));
                c.V1 = mem.ReadU32((c.S1 + 128u));
                c.S0 = mem.ReadU16((c.S1 + 2u));
                c.V0 = c.V0 + c.V1;
                mem.WriteU32((c.S1 + 8u), c.V0);
                c.RA = 2149218944u;
                MoveEntity_chi(c, m);
                c.V0 = mem.ReadU16((c.S1 + 2u));
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                // While +124 is 17 or more, the distance accumulates in +126. +70 gets half of
                // +126 and +71 gets a quarter plus 8, so 40 gives 20 and 18. Below 17, +60 is
                // cleared.
                c.V0 = mem.ReadU16((c.S1 + 124u));
                c.V0 = (uint)((c.V0 < (uint)17u) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16((c.S1 + 126u));
                    c.V0 = c.S0 + c.V0;
                    mem.WriteU16((c.S1 + 126u), (ushort)c.V0);
                    c.V0 = mem.ReadU16((c.S1 + 126u));
                    c.V1 = mem.ReadU16((c.S1 + 126u));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8u;
                    mem.WriteU8((c.S1 + 70u), (byte)c.V0);
                    mem.WriteU8((c.S1 + 71u), (byte)c.V1);
                }
                else
                {
                    mem.WriteU16((c.S1 + 60u), (ushort)0x0000);
                }
                // When byte +72 is zero the block ends here without clearing +60, so the movement
                // repeats next frame. Otherwise the global bookkeeping runs and +60 is cleared at
                // the end.
                c.V0 = mem.ReadU8((c.S1 + 72u));
                if (c.V0 == 0u)
                {
                    goto L5;
                }
                // Runs only while the global u16 is zero. It sets that u16 to 1, stores 8 in the
                // next u16 and calls the routine in the stored word with A0 = 60 and A1 = 4. A
                // nonzero return doubles the 8 to 16.
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12150u;
                c.V0 = mem.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    c.A0 = 60u;
                }
                else
                {
                    c.A0 = 60u;
                    c.V0 = 1u;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = (uint)2147745792u;
                    c.V1 = mem.ReadU32((c.V1 - 14236u));
                    c.V0 = 8u;
                    c.At = (uint)2147942400u;
                    mem.WriteU16((c.At + 12152u), (ushort)c.V0);
                    c.A1 = 4u;
                    c.RA = 2149219120u;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)2147942400u;
                        c.V0 = mem.ReadU16((c.V0 + 12152u));
                        c.V0 = c.V0 << 1;
                        c.At = (uint)2147942400u;
                        mem.WriteU16((c.At + 12152u), (ushort)c.V0);
                    }
                }
                // Increments a global 32-bit counter each time this block runs.
                c.V1 = (uint)2147942400u;
                c.V1 = c.V1 + 12080u;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU32(c.V1, c.V0);
            }
            mem.WriteU16((c.S1 + 60u), (ushort)0x0000);
        }
    // A2 = base + 28684 + 52 * the index saved at +100, which points at the records setup filled.
    // The loop makes 12 passes, moving A2 by 52 each time.
    L5:
        c.A0 = (uint)2148007936u;
        c.A0 = c.A0 + 28684u;
        c.V1 = mem.ReadU32((c.S1 + 100u));
        c.S2 = 12u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
    L8:
        Interrupts.Poll(c, m);
        // The words at A2-16 and A2-12 overlap the u16 fields at A2-14 and A2-10. The stored u16s
        // at A2-24 and A2-22 are written into those halves first. Each increment word (A2-8, A2-4)
        // first gains A2+8 or A2+12 and is then added in. The overlapping halves are then copied
        // back to A2-24 and A2-22.
        c.V0 = mem.ReadU16((c.A2 - 24u));
        c.V1 = mem.ReadU16((c.A2 - 22u));
        c.A0 = mem.ReadU32((c.A2 + 8u));
        c.A1 = mem.ReadU32((c.A2 + 12u));
        mem.WriteU16((c.A2 - 14u), (ushort)c.V0);
        c.V0 = mem.ReadU32((c.A2 - 8u));
        mem.WriteU16((c.A2 - 10u), (ushort)c.V1);
        c.V1 = mem.ReadU32((c.A2 - 4u));
        c.V0 = c.V0 + c.A0;
        mem.WriteU32((c.A2 - 8u), c.V0);
        c.V0 = mem.ReadU32((c.A2 - 16u));
        c.A0 = mem.ReadU32((c.A2 - 8u));
        c.V1 = c.V1 + c.A1;
        mem.WriteU32((c.A2 - 4u), c.V1);
        c.V1 = mem.ReadU32((c.A2 - 12u));
        c.A1 = mem.ReadU32((c.A2 - 4u));
        c.V0 = c.V0 + c.A0;
        mem.WriteU32((c.A2 - 16u), c.V0);
        c.A0 = mem.ReadU16((c.A2 - 14u));
        c.V0 = mem.ReadU16((c.A2 - 0u));
        c.V1 = c.V1 + c.A1;
        mem.WriteU32((c.A2 - 12u), c.V1);
        c.V1 = mem.ReadU16((c.A2 - 10u));
        // The countdown at A2+0 drops once per frame. When it reaches zero and byte A2-20 is
        // nonzero, A2-20 and A2-19 each drop by 1 and the countdown reloads from A2+2.
        c.V0 = c.V0 - 1u;
        mem.WriteU16((c.A2 - 0u), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        mem.WriteU16((c.A2 - 24u), (ushort)c.A0);
        if (c.V0 != 0u)
        {
            mem.WriteU16((c.A2 - 22u), (ushort)c.V1);
        }
        else
        {
            mem.WriteU16((c.A2 - 22u), (ushort)c.V1);
            c.V0 = mem.ReadU8((c.A2 - 20u));
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU8((c.A2 - 19u));
                c.V1 = mem.ReadU8((c.A2 - 20u));
                // The byte decrement is done as +255. On even results the u16s at A2-24 and A2-22
                // grow by 1. Starting from 4, the steps give 3 (no), 2 (yes), 1 (no) and 0 (yes),
                // so two increments in four steps.
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 255u;
                mem.WriteU8((c.A2 - 20u), (byte)c.V1);
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u)
                {
                    mem.WriteU8((c.A2 - 19u), (byte)c.V0);
                }
                else
                {
                    mem.WriteU8((c.A2 - 19u), (byte)c.V0);
                    c.V0 = mem.ReadU16((c.A2 - 24u));
                    c.V1 = mem.ReadU16((c.A2 - 22u));
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 1u;
                    mem.WriteU16((c.A2 - 24u), (ushort)c.V0);
                    mem.WriteU16((c.A2 - 22u), (ushort)c.V1);
                }
                c.V0 = mem.ReadU16((c.A2 + 2u));
                mem.WriteU16((c.A2 - 0u), (ushort)c.V0);
            }
        }
        // After the twelfth record, control leaves through L6.
        c.S2 = c.S2 - 1u;
        if (c.S2 == 0u)
        {
            c.A2 = c.A2 + 52u;
            goto L6;
        }
        c.A2 = c.A2 + 52u;
        goto L8;
    L6:
        c.RA = mem.ReadU32((c.SP + 36u));
        c.S4 = mem.ReadU32((c.SP + 32u));
        c.S3 = mem.ReadU32((c.SP + 28u));
        c.S2 = mem.ReadU32((c.SP + 24u));
        c.S1 = mem.ReadU32((c.SP + 20u));
        c.S0 = mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 40u;
    }
    /// <summary>
    /// The entity in A0 is kept in S0. Its +48 value selects a 20-byte row at table base + 5312 +
    /// 20*value; 3 gives offset 5372. When +44 is zero the row is copied into the entity. On every
    /// call the row's word at +16 is passed, with the entity, to AnimateEntity_chi.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_chi(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        mem.WriteU32((c.SP + 16u), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 24u), c.RA);
        mem.WriteU32((c.SP + 20u), c.S1);
        c.V1 = mem.ReadU16((c.S0 + 48u));
        c.A0 = mem.ReadU16((c.S0 + 44u));
        // V0 = (v*4 + v)*4 = 20v.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)2149056512u;
        c.V1 = c.V1 + 5312u;
        if (c.A0 != 0u)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = (uint)2149056512u;
            c.A0 = c.A0 + 1636u;
            c.RA = 2149219540u;
            InitializeEntity_chi(c, m);
            // Copies row u16s +0, +2, +4 and +6 to entity +84, +36, +90 and +22, and row bytes +8
            // and +10 to +25 and +24.
            c.V0 = mem.ReadU16((c.S1 + 0u));
            mem.WriteU16((c.S0 + 84u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 2u));
            mem.WriteU16((c.S0 + 36u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 4u));
            mem.WriteU16((c.S0 + 90u), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S1 + 6u));
            mem.WriteU16((c.S0 + 22u), (ushort)c.V0);
            c.V0 = mem.ReadU8((c.S1 + 8u));
            mem.WriteU8((c.S0 + 25u), (byte)c.V0);
            c.V0 = mem.ReadU8((c.S1 + 10u));
            mem.WriteU8((c.S0 + 24u), (byte)c.V0);
            // A zero word at row+12 leaves entity+52 as InitializeEntity_chi left it.
            c.V0 = mem.ReadU32((c.S1 + 12u));
            if (c.V0 != 0u)
            {
                mem.WriteU32((c.S0 + 52u), c.V0);
            }
            // Values of 5 and above also store 2048 at +30 and set bit 2 of +25, after +25 was
            // copied from the row.
            c.V0 = mem.ReadU16((c.S0 + 48u));
            c.V0 = (uint)((c.V0 < (uint)5u) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 2048u;
            }
            else
            {
                c.V1 = 2048u;
                c.V0 = mem.ReadU8((c.S0 + 25u));
                mem.WriteU16((c.S0 + 30u), (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                mem.WriteU8((c.S0 + 25u), (byte)c.V0);
            }
        }
        // Runs on both paths, so the animation advances on every call.
        c.A0 = mem.ReadU32((c.S1 + 16u));
        c.A1 = c.S0;
        c.RA = 2149219680u;
        AnimateEntity_chi(c, m);
        c.RA = mem.ReadU32((c.SP + 24u));
        c.S1 = mem.ReadU32((c.SP + 20u));
        c.S0 = mem.ReadU32((c.SP + 16u));
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// A0 points to the source bytes, and the low byte of A1 (kept in S1) is a flag. The flag picks
    /// the bytes written to the first record and the start position. The text is copied into a
    /// 64-byte stack buffer at SP+16 while its width is measured, then count+4 records are reserved
    /// and filled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_chi(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 96u;
        mem.WriteU32((c.SP + 84u), c.S1);
        c.S1 = c.A1;
        c.A1 = c.SP + 16u;
        mem.WriteU32((c.SP + 80u), c.S0);
        c.S0 = 0u;
        c.T5 = 0u;
        // V0 starts at 63 and the loop stops once it goes negative, so 64 zero bytes fill
        // SP+16..SP+79, just below the saved S0 at SP+80.
        c.V0 = 63u;
        mem.WriteU32((c.SP + 88u), c.RA);
    L0:
        Interrupts.Poll(c, m);
        mem.WriteU8(c.A1, (byte)0x00);
        c.V0 = c.V0 - 1u;
        if ((int)c.V0 < 0)
        {
            goto L1;
        }
        c.A1 = c.A1 + 1u;
        goto L0;
    L1:
        c.A1 = c.A1 + 1u;
        // Resets the buffer pointer; V0 = 255 is the byte that changes how the next byte is read.
        c.A1 = c.SP + 16u;
        c.V0 = 255u;
    L2:
        Interrupts.Poll(c, m);
        // A 0xFF byte is skipped and the byte after it is taken as it is; only 0xFF followed by 0
        // ends the string. Every other byte, including a lone 0, is copied to the buffer.
        c.V1 = mem.ReadU8(c.A0);
        if (c.V1 != c.V0)
        {
            c.A0 = c.A0 + 1u;
        }
        else
        {
            c.A0 = c.A0 + 1u;
            c.V1 = mem.ReadU8(c.A0);
            if (c.V1 == 0u)
            {
                c.A0 = c.A0 + 1u;
                goto L3;
            }
            c.A0 = c.A0 + 1u;
        }
        mem.WriteU8(c.A1, (byte)c.V1);
        // A zero byte adds 4 to the width in S0. A nonzero byte adds 8 and is counted in T5, so
        // 'A','B',0,'C' gives S0 = 28 and T5 = 3.
        if (c.V1 == 0u)
        {
            c.A1 = c.A1 + 1u;
        }
        else
        {
            c.A1 = c.A1 + 1u;
            c.T5 = c.T5 + 1u;
            c.S0 = c.S0 + 8u;
            goto L2;
        }
        c.S0 = c.S0 + 4u;
        goto L2;
    // Requests T5 + 4 records with A0 = 6. The sign-extended index is stored in a global word even
    // when it is -1, and -1 skips all the filling.
    L3:
        c.A1 = c.T5 & 65535u;
        c.A0 = 6u;
        c.V0 = (uint)2147745792u;
        c.V0 = mem.ReadU32((c.V0 - 14408u));
        c.A1 = c.A1 + 4u;
        c.RA = 2149219856u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = UInt32.MaxValue;
        c.At = (uint)2148073472u;
        mem.WriteU32((c.At + 29716u), c.V1);
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            // T4 = base + 28652 + 52*index is the first record, and each record's word at +0 links
            // to the next.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = (uint)2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T4 = c.V0 + c.V1;
            // Record 1 gets byte +7 = 3 and twelve bytes cleared. A nonzero flag then sets +6 and
            // +18 to 175; a zero flag sets +5 and +17 to 95.
            c.V0 = 3u;
            mem.WriteU8((c.T4 + 7u), (byte)c.V0);
            c.V0 = c.S1 & 255u;
            mem.WriteU8((c.T4 + 40u), (byte)0x00);
            mem.WriteU8((c.T4 + 28u), (byte)0x00);
            mem.WriteU8((c.T4 + 16u), (byte)0x00);
            mem.WriteU8((c.T4 + 4u), (byte)0x00);
            mem.WriteU8((c.T4 + 41u), (byte)0x00);
            mem.WriteU8((c.T4 + 29u), (byte)0x00);
            mem.WriteU8((c.T4 + 17u), (byte)0x00);
            mem.WriteU8((c.T4 + 5u), (byte)0x00);
            mem.WriteU8((c.T4 + 42u), (byte)0x00);
            mem.WriteU8((c.T4 + 30u), (byte)0x00);
            mem.WriteU8((c.T4 + 18u), (byte)0x00);
            if (c.V0 == 0u)
            {
                mem.WriteU8((c.T4 + 6u), (byte)0x00);
            }
            else
            {
                mem.WriteU8((c.T4 + 6u), (byte)0x00);
                c.V0 = 175u;
                mem.WriteU8((c.T4 + 18u), (byte)c.V0);
                mem.WriteU8((c.T4 + 6u), (byte)c.V0);
                goto L4;
            }
            c.V0 = 95u;
            mem.WriteU8((c.T4 + 17u), (byte)c.V0);
            mem.WriteU8((c.T4 + 5u), (byte)c.V0);
    L4:
            c.V0 = c.S1 & 255u;
            if (c.V0 == 0u)
            {
                c.T5 = 7u;
            }
            else
            {
                c.T5 = 7u;
                c.S0 = c.S0 + 4u;
                goto L5;
            }
            c.V0 = 212u;
            c.T5 = c.V0 - c.S0;
    // Record 1 has four pairs at a 12-byte stride (+8/+10, +20/+22, +32/+34, +44/+46). They get
    // the start or V1+32 and 208 or 223. T2 = start+10 and T3 = V1+24 are kept for record 4.
    L5:
            c.V1 = c.T5 + c.S0;
            c.V0 = c.V1 + 32u;
            c.T2 = c.T5 + 10u;
            c.T3 = c.V1 + 24u;
            mem.WriteU16((c.T4 + 44u), (ushort)c.V0);
            mem.WriteU16((c.T4 + 20u), (ushort)c.V0);
            c.V0 = 208u;
            mem.WriteU16((c.T4 + 22u), (ushort)c.V0);
            mem.WriteU16((c.T4 + 10u), (ushort)c.V0);
            c.V0 = 223u;
            mem.WriteU16((c.T4 + 46u), (ushort)c.V0);
            mem.WriteU16((c.T4 + 34u), (ushort)c.V0);
            c.V0 = 494u;
            mem.WriteU16((c.T4 + 38u), (ushort)c.V0);
            c.V0 = 17u;
            c.A1 = 31u;
            c.A0 = 407u;
            mem.WriteU16((c.T4 + 50u), (ushort)c.V0);
            c.V0 = c.T5 - 6u;
            c.T1 = 203u;
            c.T0 = 16u;
            c.A2 = 24u;
            c.A3 = 495u;
            mem.WriteU16((c.T4 + 32u), (ushort)c.T5);
            mem.WriteU16((c.T4 + 8u), (ushort)c.T5);
            // Character placement begins 16 past the start value.
            c.T5 = c.T5 + 16u;
            // Records 2 and 3 get the same fixed values, except +8 (start-6 versus V1+22) and byte
            // +12 (128 versus 168).
            c.T4 = mem.ReadU32((c.T4 + 0u));
            c.V1 = c.V1 + 22u;
            mem.WriteU16((c.T4 + 8u), (ushort)c.V0);
            c.V0 = 128u;
            mem.WriteU16((c.T4 + 26u), (ushort)c.A1);
            mem.WriteU16((c.T4 + 14u), (ushort)c.A0);
            mem.WriteU16((c.T4 + 10u), (ushort)c.T1);
            mem.WriteU8((c.T4 + 12u), (byte)c.V0);
            mem.WriteU8((c.T4 + 13u), (byte)0x00);
            mem.WriteU8((c.T4 + 24u), (byte)c.T0);
            mem.WriteU8((c.T4 + 25u), (byte)c.A2);
            mem.WriteU16((c.T4 + 38u), (ushort)c.A3);
            mem.WriteU16((c.T4 + 50u), (ushort)0x0000);
            c.T4 = mem.ReadU32((c.T4 + 0u));
            c.V0 = 168u;
            mem.WriteU16((c.T4 + 26u), (ushort)c.A1);
            mem.WriteU16((c.T4 + 14u), (ushort)c.A0);
            mem.WriteU16((c.T4 + 8u), (ushort)c.V1);
            mem.WriteU16((c.T4 + 10u), (ushort)c.T1);
            mem.WriteU8((c.T4 + 12u), (byte)c.V0);
            mem.WriteU8((c.T4 + 13u), (byte)0x00);
            mem.WriteU8((c.T4 + 24u), (byte)c.T0);
            mem.WriteU8((c.T4 + 25u), (byte)c.A2);
            mem.WriteU16((c.T4 + 38u), (ushort)c.A3);
            mem.WriteU16((c.T4 + 50u), (ushort)0x0000);
            // Record 4 gets byte +7 = 4, and its pairs span T2..T3 and 205..225.
            c.T4 = mem.ReadU32((c.T4 + 0u));
            c.V0 = 4u;
            mem.WriteU8((c.T4 + 7u), (byte)c.V0);
            c.V0 = 205u;
            mem.WriteU16((c.T4 + 22u), (ushort)c.V0);
            mem.WriteU16((c.T4 + 10u), (ushort)c.V0);
            c.V0 = 225u;
            mem.WriteU16((c.T4 + 46u), (ushort)c.V0);
            mem.WriteU16((c.T4 + 34u), (ushort)c.V0);
            c.V0 = 152u;
            mem.WriteU8((c.T4 + 36u), (byte)c.V0);
            mem.WriteU8((c.T4 + 12u), (byte)c.V0);
            c.V0 = 156u;
            mem.WriteU8((c.T4 + 48u), (byte)c.V0);
            mem.WriteU8((c.T4 + 24u), (byte)c.V0);
            c.V0 = 2u;
            mem.WriteU8((c.T4 + 25u), (byte)c.V0);
            mem.WriteU8((c.T4 + 13u), (byte)c.V0);
            c.V0 = 22u;
            mem.WriteU16((c.T4 + 26u), (ushort)c.A1);
            mem.WriteU16((c.T4 + 14u), (ushort)c.A0);
            mem.WriteU16((c.T4 + 32u), (ushort)c.T2);
            mem.WriteU16((c.T4 + 8u), (ushort)c.T2);
            mem.WriteU16((c.T4 + 44u), (ushort)c.T3);
            mem.WriteU16((c.T4 + 20u), (ushort)c.T3);
            mem.WriteU8((c.T4 + 49u), (byte)c.V0);
            mem.WriteU8((c.T4 + 37u), (byte)c.V0);
            mem.WriteU16((c.T4 + 38u), (ushort)c.A3);
            mem.WriteU16((c.T4 + 50u), (ushort)0x0000);
            // Records 5 onward each take one nonzero buffer byte. A zero byte only moves the
            // position by 4, and the loop ends when the link at +0 is zero.
            c.T4 = mem.ReadU32((c.T4 + 0u));
            if (c.T4 == 0u)
            {
                c.A1 = c.SP + 16u;
            }
            else
            {
                c.A1 = c.SP + 16u;
                c.T1 = 30u;
                c.T0 = 406u;
                c.A0 = 8u;
                c.A3 = 496u;
                c.A2 = 212u;
    L6:
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A1);
                if (c.V1 == 0u)
                {
                    c.A1 = c.A1 + 1u;
                }
                else
                {
                    c.A1 = c.A1 + 1u;
                    mem.WriteU16((c.T4 + 8u), (ushort)c.T5);
                    // Byte b sets +12 = (b & 15) * 8 and +13 = (b & 0xF0) / 2, so 0x23 gives 24
                    // and 16. +8 takes the running position, which then moves 8.
                    c.V0 = c.V1 & 15u;
                    c.V0 = c.V0 << 3;
                    mem.WriteU8((c.T4 + 12u), (byte)c.V0);
                    c.V0 = c.V1 & 240u;
                    c.V0 = c.V0 >> 1;
                    mem.WriteU16((c.T4 + 26u), (ushort)c.T1);
                    mem.WriteU16((c.T4 + 14u), (ushort)c.T0);
                    mem.WriteU8((c.T4 + 13u), (byte)c.V0);
                    mem.WriteU8((c.T4 + 25u), (byte)c.A0);
                    mem.WriteU8((c.T4 + 24u), (byte)c.A0);
                    mem.WriteU16((c.T4 + 38u), (ushort)c.A3);
                    mem.WriteU16((c.T4 + 50u), (ushort)0x0000);
                    mem.WriteU16((c.T4 + 10u), (ushort)c.A2);
                    c.T4 = mem.ReadU32((c.T4 + 0u));
                    c.T5 = c.T5 + 8u;
                    goto L7;
                }
                c.T5 = c.T5 + 4u;
    L7:
                if (c.T4 != 0u)
                {
                    goto L6;
                }
            }
            // Stores 304 in the global word 4 bytes below the saved index; this runs only when the
            // reservation succeeded.
            c.V0 = 304u;
            c.At = (uint)2148073472u;
            mem.WriteU32((c.At + 29712u), c.V0);
        }
        c.RA = mem.ReadU32((c.SP + 88u));
        c.S1 = mem.ReadU32((c.SP + 84u));
        c.S0 = mem.ReadU32((c.SP + 80u));
        c.SP = c.SP + 96u;
    }
}
