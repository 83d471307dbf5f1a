/*
 * Runs two step-driven routines over records passed in A0. Each record holds at offset 0 a pointer
 * to a second record, whose byte at +36 is the step and whose halfword at +44 counts down.
 * func_us_801BC598 sets a record up on step 0 or 4, then hands each call to
 * UpdateAttached_801BC598 (steps 0–1) or UpdateDrift_801BC598 (steps 4–5). Those helpers run
 * inside its stack frame and read the record through the S0 it loaded, so they work only when
 * called from it. The attached phase follows a reference object reached through a fixed pointer
 * and sometimes claims another record, starting it at step 4, so attached records spawn drifting
 * ones. func_us_801BC9A8 is a separate two-step routine that follows the same reference object and
 * picks the halfword at +50.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BC598(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // The 32-byte frame keeps S0, S1 and RA for the whole call, helpers included. S1 is
            // saved because UpdateAttached_801BC598 uses it for a claimed record. RA is saved
            // because every nested call first loads RA with a fixed value.
            c.SP = c.SP - 32u;
            memory.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 24u), c.RA);
            memory.WriteU32((c.SP + 20u), c.S1);
            // The step byte sits in the pointed-to record, not in the record passed in A0. Values
            // 2, 3 and anything above 5 match no branch, so the call does nothing.
            c.V0 = memory.ReadU32(c.S0);
            c.V1 = memory.ReadU8((c.V0 + 36u));
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
                UpdateAttached_801BC598(c, m, memory);
            }
            else
            {
                c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 26u;
                    // After ruling out 1 and values of 2 or more, only 0 can reach here.
                    if (c.V1 == 0u)
                    {
                        c.V1 = memory.ReadU32(c.S0);
                        memory.WriteU16((c.S0 + 26u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 432u;
                        memory.WriteU16((c.S0 + 14u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 112u;
                        memory.WriteU8((c.S0 + 12u), (byte)(c.V0 & 0xFFu));
                        c.V0 = 127u;
                        memory.WriteU8((c.S0 + 24u), (byte)(c.V0 & 0xFFu));
                        memory.WriteU8((c.S0 + 36u), (byte)(c.V0 & 0xFFu));
                        memory.WriteU8((c.S0 + 48u), (byte)(c.V0 & 0xFFu));
                        c.V0 = 32u;
                        memory.WriteU8((c.S0 + 13u), (byte)(c.V0 & 0xFFu));
                        memory.WriteU8((c.S0 + 25u), (byte)(c.V0 & 0xFFu));
                        c.V0 = 47u;
                        memory.WriteU8((c.S0 + 37u), (byte)(c.V0 & 0xFFu));
                        memory.WriteU8((c.S0 + 49u), (byte)(c.V0 & 0xFFu));
                        c.V0 = 128u;
                        // V1 still holds the linked record read above, so this byte goes to the
                        // linked record while the writes before it go to the A0 record.
                        memory.WriteU8((c.V1 + 42u), (byte)(c.V0 & 0xFFu));
                        c.A0 = memory.ReadU32(c.S0);
                        c.V1 = memory.ReadU8((c.A0 + 40u));
                        // Picks the linked record's halfword at +26 from two flag bits at +40.
                        // With bit 16 clear, bit 1 set gives 0xFF00 (−256 as a signed halfword)
                        // and bit 1 clear gives 256. With bit 16 set, bit 1 set gives 2560 and bit
                        // 1 clear gives 1536.
                        c.V0 = (c.V1 & 16u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = (c.V1 & 1u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 4294967040u;
                            }
                            else
                            {
                                c.V0 = 4294967040u;
                                c.V0 = 256u;
                            }
                        }
                        else
                        {
                            c.V0 = (c.V1 & 1u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 2560u;
                            }
                            else
                            {
                                c.V0 = 2560u;
                                c.V0 = 1536u;
                            }
                        }
                        memory.WriteU16((c.A0 + 26u), (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = memory.ReadU32(c.S0);
                        c.V0 = 14u;
                        memory.WriteU16((c.V1 + 28u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = memory.ReadU32(c.S0);
                        c.A0 = 16u;
                        memory.WriteU16((c.V0 + 30u), (ushort)(c.A0 & 0xFFFFu));
                        c.V1 = memory.ReadU32(c.S0);
                        c.V0 = 240u;
                        memory.WriteU16((c.S0 + 38u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 51u;
                        memory.WriteU16((c.S0 + 50u), (ushort)(c.V0 & 0xFFFFu));
                        // Starts the countdown at 16. The setup call falls straight into
                        // UpdateAttached_801BC598, which takes one off, so the attached phase
                        // lasts 16 calls including this one.
                        memory.WriteU16((c.V1 + 44u), (ushort)(c.A0 & 0xFFFFu));
                        c.V1 = memory.ReadU32(c.S0);
                        c.V0 = 1u;
                        memory.WriteU8((c.V1 + 36u), (byte)(c.V0 & 0xFFu));
                        // The step is written as 1 before the first update, so later calls go
                        // straight to UpdateAttached_801BC598.
                        UpdateAttached_801BC598(c, m, memory);
                    }
                }
                else
                {
                    c.V0 = 4u;
                    if (c.V1 == c.V0)
                    {
                        // Step 4 sets up a record started by UpdateAttached_801BC598. That routine
                        // has already filled +8, +10, +17 and +29, so this only writes the other
                        // fields.
                        c.V0 = 5u;
                        c.V1 = memory.ReadU32(c.S0);
                        c.V0 = 1u;
                        memory.WriteU8((c.S0 + 7u), (byte)(c.V0 & 0xFFu));
                        memory.WriteU8((c.S0 + 12u), (byte)(c.V0 & 0xFFu));
                        memory.WriteU8((c.S0 + 13u), (byte)(c.V0 & 0xFFu));
                        c.V0 = 192u;
                        memory.WriteU8((c.S0 + 6u), (byte)(c.V0 & 0xFFu));
                        c.V0 = 64u;
                        memory.WriteU8((c.S0 + 4u), (byte)(c.V0 & 0xFFu));
                        memory.WriteU8((c.S0 + 5u), (byte)(c.V0 & 0xFFu));
                        c.V0 = 192u;
                        memory.WriteU16((c.S0 + 38u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 49u;
                        memory.WriteU16((c.S0 + 50u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 32u;
                        // A countdown of 32 makes the drift last 32 calls, counting this one,
                        // because UpdateDrift_801BC598 runs right after.
                        memory.WriteU16((c.V1 + 44u), (ushort)(c.V0 & 0xFFFFu));
                        c.V1 = memory.ReadU32(c.S0);
                        c.V0 = 5u;
                        memory.WriteU8((c.V1 + 36u), (byte)(c.V0 & 0xFFu));
                        UpdateDrift_801BC598(c, m, memory);
                    }
                    else
                    {
                        c.V0 = 5u;
                        if (c.V1 == c.V0)
                        {
                            UpdateDrift_801BC598(c, m, memory);
                        }
                    }
                }
            }
            c.RA = memory.ReadU32((c.SP + 24u));
            c.S1 = memory.ReadU32((c.SP + 20u));
            c.S0 = memory.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs one attached step. It places the linked record from the reference object, updates
        /// animation and primitives, and may start a drift record. It ends the phase when the
        /// countdown runs out. It returns with A0 set to the record, and the caller then restores
        /// registers.
        /// </summary>
        private static void UpdateAttached_801BC598(CpuContext c, IMemory m, PSMemory memory)
        {
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU8((c.V1 + 40u));
            // Bit 1 of the linked record's flags chooses the side. If the reference halfword at +2
            // is 100, bit 1 set gives 88 and bit 1 clear gives 112.
            c.V0 = (c.V0 & 1u);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 - 15432u);
                c.V0 = memory.ReadU16((c.V0 + 2u));
                c.V0 = (c.V0 - 12u);
            }
            else
            {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 - 15432u);
                c.V0 = memory.ReadU16((c.V0 + 2u));
                c.V0 = (c.V0 + 12u);
            }
            memory.WriteU16((c.V1 + 20u), (ushort)(c.V0 & 0xFFFFu));
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU8((c.V1 + 40u));
            c.V0 = (c.V0 & 16u);
            // Bit 16 gives a lopsided vertical offset. If the reference halfword at +6 is 100, bit
            // 16 set gives 63 and bit 16 clear gives 135.
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 - 15432u);
                c.V0 = memory.ReadU16((c.V0 + 6u));
                c.V0 = (c.V0 - 37u);
            }
            else
            {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 - 15432u);
                c.V0 = memory.ReadU16((c.V0 + 6u));
                c.V0 = (c.V0 + 35u);
            }
            memory.WriteU16((c.V1 + 10u), (ushort)(c.V0 & 0xFFFFu));
            c.A0 = 2149056512u;
            c.A0 = (c.A0 + 5440u);
            c.A1 = c.S0;
            c.RA = 2149304168u;
            UpdateAnimation_no1(c, m);
            c.A0 = c.S0;
            c.RA = 2149304176u;
            UnkPrimHelper_no1(c, m);
            c.RA = 2149304184u;
            Dispatcher.Call(c, m, 2149325296u);
            // Only results whose low three bits are zero go on to claim a record.
            c.V0 = (c.V0 & 7u);
            if (c.V0 == 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 - 15432u);
                c.A0 = memory.ReadU32((c.V0 + 124u));
                c.A1 = 2u;
                c.RA = 2149304220u;
                FindFirstUnkPrim2_no1(c, m);
                c.S1 = c.V0;
                // A zero result means no record was claimed. The spawn is skipped, and the
                // countdown below still runs.
                if (c.S1 != 0u)
                {
                    c.A0 = c.S1;
                    c.RA = 2149304240u;
                    UnkPolyFunc2_no1(c, m);
                    c.V0 = memory.ReadU32(c.S0);
                    c.V0 = memory.ReadU16((c.V0 + 20u));
                    // The new record starts at the linked record's just-computed coordinates, in
                    // the fields UpdateDrift_801BC598 moves.
                    memory.WriteU16((c.S1 + 8u), (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = memory.ReadU32(c.S0);
                    c.V0 = memory.ReadU16((c.V0 + 10u));
                    memory.WriteU16((c.S1 + 10u), (ushort)(c.V0 & 0xFFFFu));
                    c.RA = 2149304280u;
                    Dispatcher.Call(c, m, 2149325296u);
                    c.V0 = (c.V0 & 1u);
                    // Gives a drift step of 1 or 2 at +17, and a period of 1 to 4 at +29 from the
                    // next draw. The period is never zero, so the division in UpdateDrift_801BC598
                    // has a nonzero divisor for these records.
                    c.V0 = (c.V0 + 1u);
                    memory.WriteU8((c.S1 + 17u), (byte)(c.V0 & 0xFFu));
                    c.RA = 2149304296u;
                    Dispatcher.Call(c, m, 2149325296u);
                    c.V0 = (c.V0 & 3u);
                    c.V1 = memory.ReadU32(c.S1);
                    c.V0 = (c.V0 + 1u);
                    memory.WriteU8((c.S1 + 29u), (byte)(c.V0 & 0xFFu));
                    c.V0 = 4u;
                    // Puts the claimed record's own linked record on step 4 and copies this
                    // record's flags. The new record sets up as a drifting one and drifts in the
                    // same direction.
                    memory.WriteU8((c.V1 + 36u), (byte)(c.V0 & 0xFFu));
                    c.V0 = memory.ReadU32(c.S0);
                    c.V1 = memory.ReadU32(c.S1);
                    c.V0 = memory.ReadU8((c.V0 + 40u));
                    memory.WriteU8((c.V1 + 40u), (byte)(c.V0 & 0xFFu));
                }
            }
            c.V0 = memory.ReadU32(c.S0);
            c.V1 = memory.ReadU16((c.V0 + 44u));
            c.V1 = (c.V1 - 1u);
            memory.WriteU16((c.V0 + 44u), (ushort)(c.V1 & 0xFFFFu));
            c.V1 = memory.ReadU32(c.S0);
            // The check reads the countdown as a signed halfword. It stops only on exactly 0, so a
            // countdown that was 0 before the decrement becomes −1 and keeps running.
            c.V0 = (uint)(short)memory.ReadU16((c.V1 + 44u));
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                return;
            }
            c.A0 = c.S0;
            // Ends the phase by putting the step back to 0 and clearing bytes +19 and +31 of the
            // record. Then UnkPolyFunc0_no1 runs with A0 set to the record.
            memory.WriteU8((c.V1 + 36u), (byte)0);
            memory.WriteU8((c.A0 + 19u), (byte)0);
            memory.WriteU8((c.A0 + 31u), (byte)0);
            c.RA = 2149304720u;
            UnkPolyFunc0_no1(c, m);
        }

        /// <summary>
        /// Runs one drift step on a record set up at step 4. It moves +10 by the step at +17 on
        /// each call and moves +8 by one on some calls.
        /// </summary>
        private static void UpdateDrift_801BC598(CpuContext c, IMemory m, PSMemory memory)
        {
            c.V0 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU8((c.V0 + 40u));
            c.V0 = (c.V0 & 16u);
            // With +10 at 100 and a step of 2, bit 16 set gives 98 and bit 16 clear gives 102.
            if (c.V0 != 0u)
            {
                c.V1 = memory.ReadU8((c.S0 + 17u));
                c.V0 = memory.ReadU16((c.S0 + 10u));
                c.V0 = (c.V0 - c.V1);
            }
            else
            {
                c.V0 = memory.ReadU8((c.S0 + 17u));
                c.V1 = memory.ReadU16((c.S0 + 10u));
                c.V0 = (c.V0 + c.V1);
            }
            memory.WriteU16((c.S0 + 10u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = memory.ReadU8((c.S0 + 29u));
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32(c.V1 - 13928u);
            if (c.V0 != 0u)
            {
                // Only the remainder is used. It tells whether the fixed-address word is a
                // multiple of the period at +29. For example, a word of 12 with a period of 4
                // leaves 0, so +8 moves; 10 leaves 2, so it stays.
                c.LO = c.V1 / c.V0; c.HI = c.V1 % c.V0;
            }
            // A zero period makes Bios.Break run instead of the division.
            if (c.V0 == 0u)
            {
                Bios.Break(c, m);
            }
            c.V0 = c.HI;
            if (c.V0 == 0u)
            {
                c.V0 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU8((c.V0 + 40u));
                c.V0 = (c.V0 & 1u);
                // Unlike the attached phase, bit 1 set here adds one to +8 and bit 1 clear takes
                // one away.
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16((c.S0 + 8u));
                    c.V0 = (c.V0 + 1u);
                }
                else
                {
                    c.V0 = memory.ReadU16((c.S0 + 8u));
                    c.V0 = (c.V0 - 1u);
                }
                memory.WriteU16((c.S0 + 8u), (ushort)(c.V0 & 0xFFFFu));
            }
            c.V1 = memory.ReadU32(c.S0);
            c.V0 = memory.ReadU16((c.V1 + 44u));
            c.V0 = (c.V0 - 1u);
            memory.WriteU16((c.V1 + 44u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = memory.ReadU32(c.S0);
            c.V0 = (uint)(short)memory.ReadU16((c.V0 + 44u));
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                return;
            }
            c.A0 = c.S0;
            // When the countdown reaches zero, byte +7 is set to 4 and the linked step goes back
            // to 0 before UnkPolyFunc0_no1 runs.
            c.V1 = memory.ReadU32(c.A0);
            c.V0 = 4u;
            memory.WriteU8((c.A0 + 7u), (byte)(c.V0 & 0xFFu));
            memory.WriteU8((c.V1 + 36u), (byte)0);
            c.RA = 2149304720u;
            UnkPolyFunc0_no1(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BC9A8(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24u;
            memory.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((c.SP + 20u), c.RA);
            c.V0 = memory.ReadU32(c.S0);
            c.V1 = memory.ReadU8((c.V0 + 36u));
            // Decided before setup because setup overwrites V1. Steps 0 and 1 both run the follow
            // code below; any other step skips the whole routine.
            bool follows = c.V1 <= 1u;
            c.V0 = 1u;
            if (c.V1 == 0u)
            {
                c.V0 = 14u;
                memory.WriteU16((c.S0 + 26u), (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 74u;
                memory.WriteU16((c.S0 + 14u), (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 208u;
                memory.WriteU8((c.S0 + 12u), (byte)(c.V0 & 0xFFu));
                // Bytes +12, +24 and +13 are read back right after they are written. This copies
                // 208 into +36, 239 into +48 and 192 + 15 = 207 into +37 and +49.
                c.A0 = memory.ReadU8((c.S0 + 12u));
                c.V0 = 239u;
                memory.WriteU8((c.S0 + 24u), (byte)(c.V0 & 0xFFu));
                c.A1 = memory.ReadU8((c.S0 + 24u));
                c.V0 = 192u;
                memory.WriteU8((c.S0 + 13u), (byte)(c.V0 & 0xFFu));
                c.V1 = memory.ReadU8((c.S0 + 13u));
                memory.WriteU8((c.S0 + 25u), (byte)(c.V0 & 0xFFu));
                c.V0 = 112u;
                memory.WriteU16((c.S0 + 38u), (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 23u;
                memory.WriteU16((c.S0 + 50u), (ushort)(c.V0 & 0xFFFFu));
                c.V1 = (c.V1 + 15u);
                memory.WriteU8((c.S0 + 37u), (byte)(c.V1 & 0xFFu));
                memory.WriteU8((c.S0 + 49u), (byte)(c.V1 & 0xFFu));
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = 32u;
                memory.WriteU8((c.S0 + 36u), (byte)(c.A0 & 0xFFu));
                memory.WriteU8((c.S0 + 48u), (byte)(c.A1 & 0xFFu));
                memory.WriteU16((c.V1 + 28u), (ushort)(c.V0 & 0xFFFFu));
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = 16u;
                memory.WriteU16((c.V1 + 30u), (ushort)(c.V0 & 0xFFFFu));
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = 48u;
                memory.WriteU8((c.V1 + 42u), (byte)(c.V0 & 0xFFu));
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = 1u;
                memory.WriteU8((c.V1 + 36u), (byte)(c.V0 & 0xFFu));
            }
            if (follows)
            {
                // Places the linked record at the reference object's halfword at +2 and at its
                // halfword at +6 plus 36. There are no flag-dependent offsets here, unlike
                // UpdateAttached_801BC598.
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = memory.ReadU16((c.A0 + 2u));
                memory.WriteU16((c.V1 + 20u), (ushort)(c.V0 & 0xFFFFu));
                c.V0 = memory.ReadU16((c.A0 + 6u));
                c.A0 = c.S0;
                c.V1 = memory.ReadU32(c.S0);
                c.V0 = (c.V0 + 36u);
                memory.WriteU16((c.V1 + 10u), (ushort)(c.V0 & 0xFFFFu));
                c.RA = 2149304988u;
                UnkPrimHelper_no1(c, m);
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 - 15432u);
                c.V1 = 23u;
                // Resets +50 to 23 on each call. It becomes 8 if any of the three tests below
                // holds, so it never carries a value over from the last call.
                memory.WriteU16((c.S0 + 50u), (ushort)(c.V1 & 0xFFFFu));
                c.V0 = memory.ReadU32(c.V0 + 12u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 13928u);
                    c.V0 = (c.V0 & 1u);
                    // The write of 8 happens only when the reference word at +12 is nonzero and
                    // the word at the fixed address is even.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 8u;
                    }
                    else
                    {
                        c.V0 = 8u;
                        memory.WriteU16((c.S0 + 50u), (ushort)(c.V0 & 0xFFFFu));
                    }
                }
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU16(c.V1 + 12434u);
                c.V0 = memory.ReadU16((c.S0 + 34u));
                // The sum of a fixed-address halfword and the record's +34 is tested two ways.
                c.V1 = (c.V1 + c.V0);
                c.V0 = (c.V1 << 16);
                c.V0 = (uint)((int)(c.V0) >> 16);
                // This test treats the low 16 bits as signed. A sum of 2100 sets 8, and a sum
                // whose bit 15 is set counts as negative, so it does not.
                c.V0 = ((int)c.V0 < 2065 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = (c.V1 - 1553u);
                }
                else
                {
                    c.V0 = (c.V1 - 1553u);
                    c.V0 = 8u;
                    memory.WriteU16((c.S0 + 50u), (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = (c.V1 - 1553u);
                }
                // This test treats the low 16 bits as unsigned and catches sums from 1553 to 1615.
                // A sum of 1600 gives 47, which is below 63, so it sets 8. A sum of 1500 wraps to
                // 65483, so it does not.
                c.V0 = (c.V0 & 0xFFFFu);
                c.V0 = (c.V0 < 63u ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    memory.WriteU16((c.S0 + 50u), (ushort)(c.V0 & 0xFFFFu));
                }
            }
            c.RA = memory.ReadU32((c.SP + 20u));
            c.S0 = memory.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }
    }
}
