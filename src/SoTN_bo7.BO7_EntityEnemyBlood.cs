/*
 * Two per-frame handlers that work on a shared CPU context and memory, each branching on a state
 * value read from the object in A0. BO7_EntityEnemyBlood gets a start index from an indirect call
 * and seeds a block of twelve 52-byte records with jittered positions and fixed-point motion. On
 * later frames it integrates those records and counts the entity down to destruction.
 * BO7_StageNamePopupDissolver takes its object through a countdown state into one of two slide
 * phases; each phase nudges halfwords by a growing step and then calls BO7_PrimDecreaseBrightness.
 * Both routines save the registers they change in a stack frame on entry and restore them before
 * returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_bo7
    {

        /// <summary>
        /// Handles the entity in S1 (taken from A0) by the halfword at +44. Step 0 sets up the
        /// entity and fills twelve records, and step 1 advances them each frame. Any other value
        /// only restores registers. Step 1 finds its records through the index that step 0 stores
        /// at +100, so step 0 must run first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            public static void BO7_EntityEnemyBlood(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // Reserves a 40-byte frame and saves S0–S4 and RA at +16..+36; every path leaves
            // through the epilogue that restores them.
            c.SP = c.SP - 40u;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 36u, c.RA);
            p.WriteU32(c.SP + 32u, c.S4);
            p.WriteU32(c.SP + 28u, c.S3);
            p.WriteU32(c.SP + 24u, c.S2);
            p.WriteU32(c.SP + 16u, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44u);
            // V0 holds 1 here so the else-if further down can compare the step against it.
            c.V0 = 1u;
            if (c.V1 == 0u)
            {
                // Indirect call through the word at 0x8003C7E0 with arguments 17 and 12; its
                // result is used as a signed halfword record index.
                c.A0 = 17u;
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x3820u);
                c.A1 = 12u;
                c.RA = 0x8019FFFCu;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left by 16 and then arithmetically right by 16 sign-extends the low
                // halfword, so 0xFFFF becomes −1 and matches the test below.
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S2 == c.V0)
                {
                    // With no index available, the entity removes itself instead of initializing.
                    c.A0 = c.S1;
                    c.RA = 0x801A0200u;
                    DestroyEntity_bo7(c, m);
                }
                else
                {
                    // Initializes the entity from the descriptor at 0x801803F4. S3 = 768 is a
                    // per-record offset that drops by 64 on each pass of the fill loop.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 1012u;
                    c.S3 = 768u;
                    c.RA = 0x801A0020u;
                    BO7_InitializeEntity(c, m);
                    c.A0 = 0x80080000u;
                    c.A0 = c.A0 + 28702u;
                    // S0 = 0x8008701E + index·52: (i·3)<<2 gives 12i, adding i gives 13i, and <<2
                    // gives 52i. For index 2, S0 = 0x8008701E + 104. The record fields are then
                    // written at offsets −46 through 0 from S0.
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    // The index is kept at +100 so that step 1 can find the same block of records.
                    p.WriteU32(c.S1 + 100u, c.S2);
                    c.S2 = 12u;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.V0 + c.A0;
                    // The halfword at +48 chooses between two mirrored setups: it changes the
                    // loop's first call argument and the signs of the final +8 and +128 values.
                    c.S4 = p.ReadU16(c.S1 + 48u);
                    // Setting +60 to 1 arms the per-frame work in step 1, and +124 = 48 is the
                    // lifetime that step 1 counts down to zero.
                    c.V0 = 1u;
                    p.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    c.V0 = 48u;
                    p.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 8u;
                    p.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.V0 = 192u;
                    p.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    p.WriteU16(c.S1 + 84u, 0);
                    p.WriteU8(c.S1 + 70u, 0);
                    // Sets bit 23 (0x800000) of the flag word at +52 and keeps its other bits.
                    c.V0 = c.V0 | c.V1;
                    p.WriteU32(c.S1 + 52u, c.V0);
                    // Fills twelve records: S2 counts from 12 down to 1 and S0 advances 52 bytes
                    // per pass.
                    while (true)
                    {
                        // Polls interrupts once per pass, as every loop in both routines does.
                        Interrupts.Poll(c, m);
                        c.RA = 0x801A008Cu;
                        Random_bo7(c, m);
                        // The offset is (rand & 7) − 5, which ranges from −5 to +2, added to the
                        // entity halfword at +2 and stored as 16 bits.
                        c.V0 = c.V0 & 7u;
                        c.V1 = p.ReadU16(c.S1 + 2u);
                        c.V0 = c.V0 - 5u;
                        c.V1 = c.V1 + c.V0;
                        p.WriteU16(c.S0 - 42u, (ushort)c.V1);
                        c.RA = 0x801A00A4u;
                        Random_bo7(c, m);
                        c.V1 = 4u;
                        c.V0 = c.V0 & 7u;
                        // The same −5..+2 jitter is applied around the entity halfword at +6.
                        c.A0 = p.ReadU16(c.S1 + 6u);
                        c.V0 = c.V0 - 5u;
                        // Zeroing the words at −34 and −30 clears the fractions that step 1
                        // accumulates; the bytes at −38 and −37 both start at 4.
                        p.WriteU32(c.S0 - 34u, 0u);
                        p.WriteU32(c.S0 - 30u, 0u);
                        p.WriteU8(c.S0 - 38u, (byte)c.V1);
                        p.WriteU8(c.S0 - 37u, (byte)c.V1);
                        c.A0 = c.A0 + c.V0;
                        // First argument for BO7_UnkEntityFunc0. With +48 clear it is 2880 − S3
                        // (2112 on the first pass, 2816 on the last); otherwise it is S3 + 3264
                        // (4032 down to 3328).
                        if (c.S4 == 0u)
                        {
                            p.WriteU16(c.S0 - 40u, (ushort)c.A0);
                            c.RA = 0x801A00E8u;
                            Random_bo7(c, m);
                            c.A0 = 2880u;
                            c.A0 = c.A0 - c.S3;
                        }
                        else
                        {
                            p.WriteU16(c.S0 - 40u, (ushort)c.A0);
                            c.RA = 0x801A00D8u;
                            Random_bo7(c, m);
                            c.A0 = c.S3 + 3264u;
                        }
                        // The second argument is (rand & 15)·16 + 384, one of sixteen values from
                        // 384 to 624.
                        c.V0 = c.V0 & 15u;
                        c.V0 = c.V0 << 4;
                        c.A1 = c.V0 + 384u;
                        c.RA = 0x801A0100u;
                        BO7_UnkEntityFunc0(c, m);
                        // After the call, the words at +8 and +12 are copied into the record at
                        // −26 and −22. +8 is overwritten after the loop, so these reads take
                        // whatever is there after each call.
                        c.V0 = p.ReadU32(c.S1 + 8u);
                        p.WriteU32(c.S0 - 26u, c.V0);
                        c.V0 = p.ReadU32(c.S1 + 12u);
                        c.A0 = p.ReadU32(c.S0 - 26u);
                        // Adding 63 to a negative value before the arithmetic shift by 6 makes the
                        // division by 64 round toward zero: −100 becomes (−37)>>6 = −1, not −2.
                        if ((int)c.A0 >= 0)
                        {
                            p.WriteU32(c.S0 - 22u, c.V0);
                        }
                        else
                        {
                            p.WriteU32(c.S0 - 22u, c.V0);
                            c.A0 = c.A0 + 63u;
                        }
                        // Signed division of the −22 value by 48. The high word of x·0x2AAAAAAB is
                        // about x/6, and >>3 turns that into x/48. Subtracting x>>31 (−1 for
                        // negatives) rounds toward zero. For x = −4800: HI = −801, >>3 = −101, and
                        // −101 + 1 = −100.
                        c.V0 = 0x2AAA0000u;
                        c.V1 = p.ReadU32(c.S0 - 22u);
                        c.V0 = c.V0 | 0xAAABu;
                        var bLongResult = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)bLongResult;
                        c.HI = (uint)(bLongResult >> 32);
                        // The loop counters are stepped here, between the multiply and the reads
                        // of HI.
                        c.S3 = c.S3 - 64u;
                        c.S2 = c.S2 - 1u;
                        // −10 gets −trunc(v/64) of the +8 copy, and −6 gets 3072 − trunc(v/48) of
                        // the +12 copy; for −4800 that is 3172. Step 1 adds these two words to −26
                        // and −22 every frame.
                        c.V0 = (uint)((int)c.A0 >> 6);
                        c.V0 = 0u - c.V0;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        p.WriteU32(c.S0 - 10u, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0u - c.V0;
                        c.V0 = c.V0 + 3072u;
                        p.WriteU32(c.S0 - 6u, c.V0);
                        c.RA = 0x801A0168u;
                        // A reload count of 7..14 is stored at both −16 and −18; step 1 counts −18
                        // down and refills it from −16.
                        Random_bo7(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 + 7u;
                        p.WriteU16(c.S0 - 16u, (ushort)c.V0);
                        p.WriteU16(c.S0 - 18u, (ushort)c.V0);
                        // Fixed bytes 128, 16 and 0 go to −46, −44 and −45, and the halfword 2
                        // goes to offset 0. The −12 halfword receives the entity's +36 value,
                        // which is 192 as set above.
                        c.V0 = 128u;
                        p.WriteU8(c.S0 - 46u, (byte)c.V0);
                        c.V0 = 16u;
                        p.WriteU8(c.S0 - 44u, (byte)c.V0);
                        p.WriteU8(c.S0 - 45u, 0);
                        c.V1 = p.ReadU16(c.S1 + 36u);
                        c.V0 = 2u;
                        p.WriteU16(c.S0, (ushort)c.V0);
                        // The −12 store is repeated on both paths so it happens before the loop
                        // exits or S0 moves on.
                        if (c.S2 == 0u)
                        {
                            p.WriteU16(c.S0 - 12u, (ushort)c.V1);
                            break;
                        }
                        p.WriteU16(c.S0 - 12u, (ushort)c.V1);
                        c.S0 = c.S0 + 52u;
                    }
                    // With +48 clear, +8 becomes 0xFFFEC000 (−0x14000) and +128 becomes 512;
                    // otherwise +8 is 0x14000 and +128 is −512. Step 1 adds +128 to +8 each frame
                    // while +60 is set, pulling +8 toward zero; +12 is cleared.
                    c.V0 = 0x10000u;
                    if (c.S4 == 0u)
                    {
                        c.V0 = 0xFFFE0000u;
                        c.V0 = c.V0 | 0xC000u;
                        p.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 512u;
                    }
                    else
                    {
                        c.V0 = c.V0 | 0x4000u;
                        p.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 0xFFFFFE00u;
                    }
                    p.WriteU32(c.S1 + 128u, c.V0);
                    p.WriteU32(c.S1 + 12u, 0u);
                }
            }
            else if (c.V1 == c.V0)
            {
                // Step 1 decrements the 16-bit lifetime at +124; when it reaches zero, the entity
                // is destroyed and the records are not updated.
                c.V0 = p.ReadU16(c.S1 + 124u);
                c.V0 = c.V0 - 1u;
                p.WriteU16(c.S1 + 124u, (ushort)c.V0);
                c.V0 = c.V0 & 65535u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S1;
                    c.RA = 0x801A0200u;
                    DestroyEntity_bo7(c, m);
                }
                else
                {
                    // +60 gates the per-frame motion. It is cleared when bit 25 (2048·16384 =
                    // 0x2000000) of the word at 0x80072F2C is clear, when the lifetime is below
                    // 17, or after the +72 handling below.
                    c.V0 = p.ReadU16(c.S1 + 60u);
                    c.V1 = 2048u * 16384;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = p.ReadU32(c.V0 + 12076u);
                        c.V0 = c.V0 & c.V1;
                        c.A0 = c.S1;
                        if (c.V0 == 0u)
                        {
                            p.WriteU16(c.S1 + 60u, (ushort)0);
                        }
                        else
                        {
                            // +8 grows by +128 each frame. The halfword at +2 is saved in S0
                            // before func_80199E14 runs on the entity, so its change can be
                            // measured afterwards.
                            c.V0 = p.ReadU32(c.S1 + 8u);
                            c.V1 = p.ReadU32(c.S1 + 128u);
                            c.S0 = p.ReadU16(c.S1 + 2u);
                            c.V0 = c.V0 + c.V1;
                            p.WriteU32(c.S1 + 8u, c.V0);
                            c.RA = 0x801A0248u;
                            func_80199E14(c, m);
                            // S0 becomes the absolute size of that change, judged on its low 16
                            // bits: a move from 100 to 103 gives −3, which is flipped to 3.
                            c.V0 = p.ReadU16(c.S1 + 2u);
                            c.V1 = c.S0 - c.V0;
                            c.V0 = c.V1 << 16;
                            if ((int)c.V0 >= 0)
                            {
                                c.S0 = c.V1;
                            }
                            else
                            {
                                c.S0 = c.V1;
                                c.S0 = 0 - c.V1;
                            }
                            // While +124 is 17 or more, the change accumulates in +126, and the
                            // bytes +70 and +71 become +126/2 and +126/4 + 8. For +126 = 40 these
                            // are 20 and 18. Starting from 48, the counts 47 down to 17 allow
                            // this, which is at most 31 frames.
                            c.V0 = p.ReadU16(c.S1 + 124u);
                            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = p.ReadU16(c.S1 + 126u);
                                c.V0 = c.S0 + c.V0;
                                p.WriteU16(c.S1 + 126u, (ushort)c.V0);
                                c.V0 = p.ReadU16(c.S1 + 126u);
                                c.V1 = p.ReadU16(c.S1 + 126u);
                                c.V0 = c.V0 >> 1;
                                c.V1 = c.V1 >> 2;
                                c.V1 = c.V1 + 8u;
                                p.WriteU8(c.S1 + 70u, (byte)c.V0);
                                p.WriteU8(c.S1 + 71u, (byte)c.V1);
                            }
                            else
                            {
                                p.WriteU16(c.S1 + 60u, 0);
                            }
                            // A nonzero byte at +72 starts a global action; while the halfword at
                            // 0x80072F76 is nonzero, the call inside it is skipped.
                            c.V0 = p.ReadU8(c.S1 + 72u);
                            if (c.V0 != 0u)
                            {
                                c.V1 = 0x80070000u;
                                c.V1 = c.V1 + 12150u;
                                c.V0 = p.ReadU16(c.V1);
                                if (c.V0 != 0u)
                                {
                                    c.A0 = 60u;
                                }
                                else
                                {
                                    // Latches 0x80072F76 to 1 and writes 8 to 0x80072F78. It then
                                    // calls through the word at 0x8003C864 with arguments 60 and
                                    // 4; a nonzero result doubles the stored 8 to 16.
                                    c.A0 = 60u;
                                    c.V0 = 1u;
                                    p.WriteU16(c.V1, (ushort)c.V0);
                                    c.V1 = 0x80040000u;
                                    c.V1 = p.ReadU32(c.V1 - 14236u);
                                    c.V0 = 8u;
                                    c.At = 0x80070000u;
                                    p.WriteU16(c.At + 12152u, (ushort)c.V0);
                                    c.A1 = 4u;
                                    c.RA = 0x801A02F8u;
                                    Dispatcher.Call(c, m, c.V1);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 0x80070000u;
                                        c.V0 = p.ReadU16(c.V0 + 12152u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80070000u;
                                        p.WriteU16(c.At + 12152u, (ushort)c.V0);
                                    }
                                }
                                // Each entity that reaches this point increments the word counter
                                // at 0x80072F30 and then clears +60, so this runs at most once per
                                // entity.
                                c.V1 = 0x80070000u;
                                c.V1 = c.V1 + 12080u;
                                c.V0 = p.ReadU32(c.V1);
                                c.V0 = c.V0 + 1u;
                                p.WriteU32(c.V1, c.V0);
                                p.WriteU16(c.S1 + 60u, (ushort)0);
                            }
                        }
                    }
                    // A2 = 0x8008700C + index·52, which is the same record as in step 0 but 18
                    // bytes lower, so A2 − 24 here is S0 − 42 there.
                    c.A0 = 0x80080000u;
                    c.A0 = c.A0 + 28684u;
                    c.V1 = p.ReadU32(c.S1 + 100u);
                    c.S2 = 12u;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.A2 = c.V0 + c.A0;
                    // Updates all twelve records each frame. The velocity words at −8 and −4 gain
                    // the acceleration at +8 and +12, and the 16.16 position words at −16 and −12
                    // gain the velocity.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU16(c.A2 - 24u);
                        c.V1 = p.ReadU16(c.A2 - 22u);
                        c.A0 = p.ReadU32(c.A2 + 8u);
                        c.A1 = p.ReadU32(c.A2 + 12u);
                        // The integer coordinates at −24 and −22 are written into the high
                        // halfwords of the −16 and −12 position words first. The integer part
                        // therefore always starts from the stored coordinate, and only the low
                        // fraction carries over between frames.
                        p.WriteU16(c.A2 - 14u, (ushort)c.V0);
                        c.V0 = p.ReadU32(c.A2 - 8u);
                        p.WriteU16(c.A2 - 10u, (ushort)c.V1);
                        c.V1 = p.ReadU32(c.A2 - 4u);
                        c.V0 = c.V0 + c.A0;
                        p.WriteU32(c.A2 - 8u, c.V0);
                        c.V0 = p.ReadU32(c.A2 - 16u);
                        c.A0 = p.ReadU32(c.A2 - 8u);
                        c.V1 = c.V1 + c.A1;
                        p.WriteU32(c.A2 - 4u, c.V1);
                        c.V1 = p.ReadU32(c.A2 - 12u);
                        c.A1 = p.ReadU32(c.A2 - 4u);
                        c.V0 = c.V0 + c.A0;
                        p.WriteU32(c.A2 - 16u, c.V0);
                        // After the additions, the new integer halves are read back and stored as
                        // the coordinates at −24 and −22.
                        c.A0 = p.ReadU16(c.A2 - 14u);
                        c.V0 = p.ReadU16(c.A2);
                        c.V1 = c.V1 + c.A1;
                        p.WriteU32(c.A2 - 12u, c.V1);
                        c.V1 = p.ReadU16(c.A2 - 10u);
                        // The halfword at A2 is a frame countdown. When its low 16 bits reach zero
                        // and the byte at −20 is nonzero, −20 and −19 each drop by one, both
                        // coordinates step by +1 whenever −20 turns even, and the countdown
                        // reloads from A2+2. Starting from 4, −20 goes 3, 2, 1, 0, so the
                        // coordinates shift twice.
                        c.V0 = c.V0 - 1u;
                        p.WriteU16(c.A2, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        p.WriteU16(c.A2 - 24u, (ushort)c.A0);
                        if (c.V0 != 0u)
                        {
                            p.WriteU16(c.A2 - 22u, (ushort)c.V1);
                        }
                        else
                        {
                            p.WriteU16(c.A2 - 22u, (ushort)c.V1);
                            // Once −20 is zero there is no reload, so the next decrement wraps the
                            // countdown from 0 to 0xFFFF.
                            c.V0 = p.ReadU8(c.A2 - 20u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = p.ReadU8(c.A2 - 19u);
                                c.V1 = p.ReadU8(c.A2 - 20u);
                                c.V0 = c.V0 - 1u;
                                // Adding 255 and storing the result as a byte decrements −20
                                // within byte range.
                                c.V1 = c.V1 + 255u;
                                p.WriteU8(c.A2 - 20u, (byte)c.V1);
                                c.V1 = c.V1 & 1u;
                                if (c.V1 != 0u)
                                {
                                    p.WriteU8(c.A2 - 19u, (byte)c.V0);
                                }
                                else
                                {
                                    p.WriteU8(c.A2 - 19u, (byte)c.V0);
                                    c.V0 = p.ReadU16(c.A2 - 24u);
                                    c.V1 = p.ReadU16(c.A2 - 22u);
                                    c.V0 = c.V0 + 1u;
                                    c.V1 = c.V1 + 1u;
                                    p.WriteU16(c.A2 - 24u, (ushort)c.V0);
                                    p.WriteU16(c.A2 - 22u, (ushort)c.V1);
                                }
                                c.V0 = p.ReadU16(c.A2 + 2u);
                                p.WriteU16(c.A2, (ushort)c.V0);
                            }
                        }
                        // S2 counts through the twelve records, and A2 moves 52 bytes per record.
                        c.S2 = c.S2 - 1u;
                        if (c.S2 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 52u;
                    }
                    c.A2 = c.A2 + 52u;
                }
            }
            // The epilogue restores the registers saved in the prologue and releases the 40-byte
            // frame.
            c.RA = p.ReadU32(c.SP + 36u);
            c.S4 = p.ReadU32(c.SP + 32u);
            c.S3 = p.ReadU32(c.SP + 28u);
            c.S2 = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
        /// <summary>
        /// Advances the object at A0 by its state byte at +43. State 0 counts the byte at +19 and
        /// selects state 1 or 2. States 1 and 2 shift halfwords by a step that grows with the +31
        /// counter. Any other state does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            public static void BO7_StageNamePopupDissolver(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // Only RA is saved, in a 24-byte frame, because the only call made is
            // BO7_PrimDecreaseBrightness.
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            c.V1 = p.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // +31 counts up and stops at 20. The step is +31 / 5, computed as the high word of
                // x·0xCCCCCCCD shifted right by 2: counts 1–4 give 0, 5–9 give 1, and 20 gives 4.
                c.V0 = p.ReadU8(c.A0 + 31u);
                c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V1 = 3435921408u;
                }
                else
                {
                    c.V1 = 3435921408u;
                    c.V0 = p.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    p.WriteU8(c.A0 + 31u, (byte)c.V0);
                }
                c.V0 = p.ReadU8(c.A0 + 31u);
                c.V1 = c.V1 | 0xCCCDu;
                var bUlongResult = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)bUlongResult;
                c.HI = (uint)(bUlongResult >> 32);
                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                // The step is added to +8 and to +20, and +32 and +44 each receive a copy of the
                // new +8.
                c.V0 = p.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 & 255u;
                c.V0 = c.V1 + c.V0;
                p.WriteU16(c.A0 + 8u, (ushort)c.V0);
                p.WriteU16(c.A0 + 32u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.A0 + 20u);
                c.A2 = p.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.A0 + 20u, (ushort)c.V1);
                p.WriteU16(c.A0 + 44u, (ushort)c.A2);
                // Passes the object in A0 and 4 in A1 to BO7_PrimDecreaseBrightness.
                c.RA = 0x801A0614u;
                BO7_PrimDecreaseBrightness(c, m);
            }
            else
            {
                // Reached only for state 0, because a byte below 2 that is not 1 must be 0.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // +19 works as a signed countdown. Values 1–127 fall by one per call, and
                        // reaching 0 selects state 1; values 128–255 rise, and wrapping to 0
                        // selects state 2. From 0xFE this takes two calls, and a starting value of
                        // 0 also ends in state 2 after two calls.
                        c.V0 = p.ReadU8(c.A0 + 19u);
                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = p.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 - 1u;
                            p.WriteU8(c.A0 + 19u, (byte)c.V0);
                            c.V0 = c.V0 & 255u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 1u;
                            }
                            else
                            {
                                c.V0 = 1u;
                                p.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        }
                        else
                        {
                            c.V0 = p.ReadU8(c.A0 + 19u);
                            c.V0 = c.V0 + 1u;
                            p.WriteU8(c.A0 + 19u, (byte)c.V0);
                            c.V0 = c.V0 & 255u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 2u;
                            }
                            else
                            {
                                c.V0 = 2u;
                                p.WriteU8(c.A0 + 43u, (byte)c.V0);
                            }
                        }
                        // On the call that changes state, six bytes are set to 80. State 1 uses
                        // +16..+18 and +40..+42, and state 2 uses +4..+6 and +28..+30. +31 is then
                        // cleared so the step starts again from zero.
                        c.V1 = p.ReadU8(c.A0 + 43u);
                        c.V0 = 1u;
                        if (c.V1 != 0u)
                        {
                            if (c.V1 != c.V0)
                            {
                                c.A1 = c.A0 + 4u;
                            }
                            else
                            {
                                c.A1 = c.A0 + 4u;
                                c.A1 = c.A0 + 16u;
                            }
                            // The outer loop runs twice (A2 = 1, then 0) with blocks 24 bytes
                            // apart. The inner loop writes bytes A1+2 down to A1 as V1 goes 2, 1,
                            // 0.
                            c.A3 = 80u;
                            c.A2 = 1u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V1 = 2u;
                                c.V0 = c.A1 + 2u;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    p.WriteU8(c.V0, (byte)c.A3);
                                    c.V1 = c.V1 - 1u;
                                    if ((int)c.V1 < 0)
                                    {
                                        break;
                                    }
                                    c.V0 = c.V0 - 1u;
                                }
                                c.V0 = c.V0 - 1u;
                                c.A2 = c.A2 - 1u;
                                if ((int)c.A2 < 0)
                                {
                                    break;
                                }
                                c.A1 = c.A1 + 24u;
                            }
                            c.A1 = c.A1 + 24u;
                            p.WriteU8(c.A0 + 31u, 0);
                        }
                    }
                }
                else
                {
                    // State 2 mirrors state 1 but subtracts the step from +8 and +20.
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = p.ReadU8(c.A0 + 31u);
                        c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V1 = 3435921408u;
                        }
                        else
                        {
                            c.V1 = 3435921408u;
                            c.V0 = p.ReadU8(c.A0 + 31u);
                            c.V0 = c.V0 + 1u;
                            p.WriteU8(c.A0 + 31u, (byte)c.V0);
                        }
                        c.V0 = p.ReadU8(c.A0 + 31u);
                        c.V1 = c.V1 | 0xCCCDu;
                        var bUlongResult2 = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)bUlongResult2;
                        c.HI = (uint)(bUlongResult2 >> 32);
                        c.A1 = 4u;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = p.ReadU16(c.A0 + 8u);
                        c.A2 = c.V1 & 255u;
                        c.V0 = c.V0 - c.A2;
                        p.WriteU16(c.A0 + 8u, (ushort)c.V0);
                        p.WriteU16(c.A0 + 32u, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.A0 + 20u);
                        c.V1 = p.ReadU16(c.A0 + 8u);
                        c.V0 = c.V0 - c.A2;
                        p.WriteU16(c.A0 + 20u, (ushort)c.V0);
                        // +44 again receives the updated +8 before the same
                        // BO7_PrimDecreaseBrightness call with 4 in A1.
                        p.WriteU16(c.A0 + 44u, (ushort)c.V1);
                        c.RA = 0x801A0614u;
                        BO7_PrimDecreaseBrightness(c, m);
                    }
                }
            }
            // Restores RA and releases the 24-byte frame.
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

    }
}
