/*
 * Runs per-step update routines for several movement states, working only through a CpuContext
 * register file and fixed locations in emulated memory. Arguments go in A0–A2, results come back
 * in V0, and each non-empty method opens a stack frame from SP. The state methods test bit flags
 * in words at the 2149384192 base and counters at the 2147942400 base. They adjust the signed
 * speed words at offsets 25312 and 25316 of the 2147942400 base and, on some paths, switch state
 * through BO6_RicSetAnimation, BO6_RicSetStep, BO6_RicSetCrouch, BO6_RicSetStand or
 * BO6_RicSetFall. The halfword at 25324 of that base is a 0/1 selector that these methods read and
 * also toggle; it picks between mirrored flag bits or the sign of an offset. BO6_RicStepHighJump
 * relies on func_us_801B8E80 to make an offset call to 0x801BBDC0 and optionally clear both speed
 * words.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// First it derives a trigger flag in V1 from the selector at 25324, the signed halfword at
        /// 25306 and flag bits at offsets 11288 and 11324. If the trigger is set, it raises the
        /// counter at 25384 to 6, pushes the speed at 25312 out of the -65536..65536 band and calls
        /// 0x801BBDC0. Next it runs one of two BO6_RicCheckInput checks and ends early when the
        /// check returns nonzero. Otherwise it decelerates and, while the halfword at 25350 is
        /// zero, may make further calls and finally BO6_RicSetCrouch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicStepSlide(CpuContext c, IMemory m)
        {
            // The cast requires the PSMemory implementation; any other IMemory makes it throw
            // InvalidCastException.
            var mem = (PSMemory)m;
            // The frame is 64 bytes. RA is stored at SP+56 in both branches and reloaded at L7,
            // because the calls below overwrite RA.
            c.SP -= 64u;
            c.V0 = 2147942400u;
            // A nonzero selector tests bit 8 of the word at offset 5656 of the 2149384192 base; a
            // zero selector tests bit 4. The result, 0 or 1, starts the trigger flag in V1.
            c.V0 = mem.ReadU16(c.V0 + 25324u);
            c.V1 = 0u;
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.SP + 56u, c.RA);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 5656u);
                c.V0 = c.V0 & 8u;
                if (c.V0 != 0u)
                {
                    c.V1 = 1u;
                }
            }
            else
            {
                mem.WriteU32(c.SP + 56u, c.RA);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 5656u);
                c.V0 = c.V0 & 4u;
                c.V1 = 0u < c.V0 ? 1u : 0u;
            }
            c.V0 = 2147942400u;
            // The halfword is read signed. A value of 252 or more, for example 260, sets the
            // trigger, but only when the selector is zero.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25306u);
            c.V0 = (int)c.V0 < 252 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 25324u);
                if (c.V0 == 0u)
                {
                    c.V1 = 1u;
                }
            }
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25306u);
            // For values below 5, a zero selector jumps to L1, and a nonzero selector sets the
            // trigger and then reaches L2. For values of 5 or more, the selector alone picks L2
            // (nonzero) or L1 (zero).
            c.V0 = (int)c.V0 < 5 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 25324u);
                if (c.V0 == 0u) goto L1;
                c.V1 = 1u;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25324u);
            if (c.V0 != 0u) goto L2;
            // L1 is reached only with the selector at zero, so the reread at L1 finds zero and
            // goes to L4 unless bit 32768 of the word at offset 11288 forces the trigger.
            L1:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 11288u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u) goto L3;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25324u);
            if (c.V0 == 0u) goto L4;
            // L2 is the nonzero-selector branch: bit 32768 of the word at offset 11324 replaces
            // the offset-11288 test.
            L2:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 11324u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 == 0u) goto L4;
            L3:
            c.V1 = 1u;
            L4:
            if (c.V1 != 0u)
            {
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 25384u;
                c.V0 = mem.ReadU16(c.V1 + 0u);
                c.V0 = c.V0 < 6u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    mem.WriteU16(c.V1 + 0u, (ushort)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 25312u);
                    c.V0 = 65536u;
                    // Signed compare: any speed above 65536 becomes 131072, for example 70000
                    // becomes 131072, while exactly 65536 is kept.
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V1 = 4294901760u;
                    }
                    else
                    {
                        c.V1 = 4294901760u;
                        c.V0 = 131072u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 25312u, c.V0);
                    }
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 25312u);
                    // 4294901760 is -65536 as a signed value. Any speed below it becomes -131072
                    // (4294836224); values inside the band pass unchanged.
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                    }
                    else
                    {
                        c.A1 = 0u;
                        c.V0 = 4294836224u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 25312u, c.V0);
                    }
                    // The call to 0x801BBDC0 gets A0 from the word stored at 2147942400-15432,
                    // with A1 and A2 both zero.
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    c.A2 = 0u;
                    c.RA = 0x801B893Cu;
                    Dispatcher.Call(c, m, 0x801BBDC0u);
                }
            }
            // The counter is read again here so that a 6 written above takes effect.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25384u);
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 < 7u ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 7u ? 1u : 0u;
                c.A0 = 68u;
                c.RA = 0x801B895Cu;
                // V0 after BO6_RicCheckInput is taken as its result; nonzero ends the step at L7.
                BO6_RicCheckInput(c, m);
                if (c.V0 != 0u) goto L7;
                // If bit 64 of the word at offset 5604 is set, the halfword at 25310 drops by 4,
                // wrapping as ushort (2 becomes 65534). Then 0x801BA92C runs and the step ends
                // without decelerating.
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 5604u);
                c.V0 = c.V0 & 64u;
                if (c.V0 == 0u) goto L6;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 25310u);
                c.V0 = c.V0 - 4u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25310u, (ushort)c.V0);
                c.RA = 0x801B899Cu;
                Dispatcher.Call(c, m, 0x801BA92Cu);
                goto L7;
            }
            // Counters 5 and 6 check with A0 = 262212 (262144|68); counters of 7 or more use
            // 262220 (262144|76).
            if (c.V0 == 0u)
            {
                c.A0 = 262144u;
                c.A0 = c.A0 | 76u;
            }
            else
            {
                c.A0 = 262144u;
                c.A0 = c.A0 | 68u;
            }
            c.RA = 0x801B89C0u;
            BO6_RicCheckInput(c, m);
            if (c.V0 != 0u) goto L7;
            L6:
            c.A0 = 8192u;
            c.RA = 0x801B89D0u;
            DecelerateX_bo6(c, m);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25350u);
            // Everything that follows, including the crouch check, is skipped while the halfword
            // at 25350 is nonzero.
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14140u);
                // The call happens only when the low two bits of the word at 2147745792-14140 are
                // clear and the counter is 3, 4 or 5. The unsigned subtract makes counters 0–2
                // wrap to large values, so they fail the test. V1 ends as 65536 on every path for
                // the compare below.
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u)
                {
                    c.V1 = 65536u;
                }
                else
                {
                    c.V1 = 65536u;
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(c.V0 + 25384u);
                    c.V0 = c.V0 - 3u;
                    c.V0 = c.V0 < 3u ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.A1 = 131072u;
                    }
                    else
                    {
                        c.A1 = 131072u;
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU32(c.A0 - 15432u);
                        c.A1 = c.A1 | 24u;
                        c.A2 = 0u;
                        c.RA = 0x801B8A2Cu;
                        Dispatcher.Call(c, m, 0x801BBDC0u);
                        c.V1 = 65536u;
                    }
                }
                // This 32-bit read covers the halfwords at 25384 and 25386 together. It equals
                // 65542 (65536|6) only when one halfword holds 6 and the other holds 1.
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 25384u);
                c.V1 = c.V1 | 6u;
                if (c.V0 != c.V1)
                {
                    c.A1 = 0u;
                }
                else
                {
                    c.A1 = 0u;
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    c.A2 = 0u;
                    c.RA = 0x801B8A54u;
                    Dispatcher.Call(c, m, 0x801BBDC0u);
                }
                c.V0 = 2147942400u;
                // A negative signed value, for example 65535 read as -1, calls BO6_RicSetCrouch
                // with A0 = 0 and A1 = the current speed at 25312.
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386u);
                if ((int)c.V0 < 0)
                {
                    c.A1 = 2147942400u;
                    c.A1 = mem.ReadU32(c.A1 + 25312u);
                    c.A0 = 0u;
                    c.RA = 0x801B8A78u;
                    BO6_RicSetCrouch(c, m);
                }
            }
            // L7 is the common exit for all paths.
            L7:
            c.RA = mem.ReadU32(c.SP + 56u);
            c.SP = (uint)((int)c.SP + 64);
            return;
        }

        /// <summary>
        /// If bits 128 at offsets 5600 and 5724 are both set, it starts the kick: it sets
        /// animation, X speed and the vertical word at 25316, then returns. Otherwise it
        /// decelerates, adds 4096 to 25316 and may end on bit 1 of offset 5656. If it does not end
        /// there, it halves the speed at 25312 on the negative and positive sides under flag or
        /// magnitude conditions. Each halving toggles the selector at 25324 and rewrites three
        /// state halfwords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicStepSlideKick(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 5600u);
            // The frame is 24 bytes, with RA at SP+20 and S0 at SP+16. Both branches store S0
            // because S0 is reused as a pointer below.
            c.SP -= 24u;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 16u, c.S0);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU16(c.V0 + 5724u);
                c.V0 = c.V0 & 128u;
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    // The write to 25348 happens before BO6_RicSetAnimation, whose A0 is
                    // 2149056512+8420.
                    c.V0 = 5u;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 8420u;
                    c.At = 2147942400u;
                    mem.WriteU16(c.At + 25348u, (ushort)c.V0);
                    c.RA = 0x801B8AD4u;
                    BO6_RicSetAnimation(c, m);
                    // 4294836224|32768 is -98304 as a signed value and goes to BO6_RicSetSpeedX.
                    c.A0 = 4294836224u;
                    c.A0 = c.A0 | 32768u;
                    c.RA = 0x801B8AE0u;
                    BO6_RicSetSpeedX(c, m);
                    // 25316 receives 4294705152|32768, which is -229376 as a signed value.
                    c.V0 = 4294705152u;
                    c.V0 = c.V0 | 32768u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 25316u, c.V0);
                    c.V0 = 2149384192u;
                    c.V0 = mem.ReadU16(c.V0 + 5724u);
                    c.V1 = 2u;
                    c.At = 2147942400u;
                    mem.WriteU16(c.At + 25350u, (ushort)c.V1);
                    // This sets bits 2 and 8 and clears bit 4 of the halfword at offset 5724,
                    // keeping the rest. For example, 128 becomes (128|10)&65531 = 138.
                    c.V0 = c.V0 | 10u;
                    c.V0 = c.V0 & 65531u;
                    c.At = 2149384192u;
                    mem.WriteU16(c.At + 5724u, (ushort)c.V0);
                    goto L2;
                }
            }
            // On the non-kick path, 4096 is added to the word at 25316 on every call, and the sum
            // is written in both branches.
            c.A0 = 4096u;
            c.RA = 0x801B8B24u;
            DecelerateX_bo6(c, m);
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 25316u;
            c.S0 = 2149384192u;
            c.S0 = c.S0 + 5656u;
            c.V1 = mem.ReadU32(c.V0 + 0u);
            c.A0 = mem.ReadU32(c.S0 + 0u);
            c.V1 = c.V1 + 4096u;
            c.A0 = c.A0 & 1u;
            if (c.A0 == 0u)
            {
                mem.WriteU32(c.V0 + 0u, c.V1);
            }
            else
            {
                mem.WriteU32(c.V0 + 0u, c.V1);
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                c.A1 = 0u;
                // The word at offset 8 of the object pointed to by 2147942400-15432 is halved,
                // rounding toward zero: adding the sign bit first turns -5 into -2, and 5 becomes
                // 2.
                c.V0 = mem.ReadU32(c.A0 + 8u);
                c.A2 = 0u;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                mem.WriteU32(c.A0 + 8u, c.V0);
                c.RA = 0x801B8B74u;
                Dispatcher.Call(c, m, 0x801BBDC0u);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 25324u);
                c.A1 = 2147942400u;
                c.A1 = mem.ReadU32(c.A1 + 25312u);
                // (x+1)&1 flips the selector between 0 and 1.
                c.V0 = c.V0 + 1u;
                c.V0 = c.V0 & 1u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25324u, (ushort)c.V0);
                c.A0 = 3u;
                c.RA = 0x801B8B9Cu;
                BO6_RicSetCrouch(c, m);
                // The routine called here is whatever address is stored at 2147745792-14372; it
                // gets A0 = 1611, and the step then ends.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1611u;
                c.RA = 0x801B8BB0u;
                Dispatcher.Call(c, m, c.V0);
                goto L2;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 25312u);
            // Negative speed: if bit 8192 of offset 5600 is set, the step decelerates a second
            // time, and the speed is then read again.
            if ((int)c.V0 < 0)
            {
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 5600u);
                c.V0 = c.V0 & 8192u;
                if (c.V0 != 0u)
                {
                    c.A0 = 8192u;
                    c.RA = 0x801B8BECu;
                    DecelerateX_bo6(c, m);
                }
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 + 25312u);
                c.V0 = 4294770688u;
                // 4294770688 is -196608. A speed above it, for example -131072, is always halved,
                // to -65536. At -196608 or below, halving needs bit 8 of offset 5656; without it,
                // for example -262144 stays as it is.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU32(c.S0 + 0u);
                    c.V0 = c.V0 & 8u;
                    if (c.V0 == 0u) goto L4;
                }
                // A0 for BO6_RicSetAnimation is set before the halving and survives the halving
                // code because that code does not touch A0.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8976u;
                c.V0 = c.V1 >> 31;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 25324u);
                c.V0 = (uint)((int)c.V0 >> 1);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 25312u, c.V0);
                c.V1 = c.V1 + 1u;
                c.V1 = c.V1 & 1u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25324u, (ushort)c.V1);
                c.RA = 0x801B8C54u;
                BO6_RicSetAnimation(c, m);
                // 10 overwrites the whole halfword at offset 5724, unlike the OR and AND update in
                // the kick start.
                c.V0 = 10u;
                c.At = 2149384192u;
                mem.WriteU16(c.At + 5724u, (ushort)c.V0);
                c.V0 = 2u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25350u, (ushort)c.V0);
                c.V0 = 5u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25348u, (ushort)c.V0);
            }
            L4:
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 25312u;
            c.V0 = mem.ReadU32(c.S0 + 0u);
            if ((int)c.V0 > 0)
            {
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 5600u);
                c.V0 = c.V0 & 32768u;
                if (c.V0 == 0u)
                {
                    c.V0 = 131072u;
                }
                else
                {
                    c.V0 = 131072u;
                    c.A0 = 8192u;
                    c.RA = 0x801B8CB0u;
                    DecelerateX_bo6(c, m);
                    c.V0 = 131072u;
                }
                c.V1 = mem.ReadU32(c.S0 + 0u);
                // 131072|65535 = 196607. A speed of 196608 or more is halved only when bit 4 of
                // offset 5656 is set and otherwise ends the step unchanged. Smaller positive
                // speeds, for example 131072, always become 65536.
                c.V0 = c.V0 | 65535u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 2149384192u;
                    c.V0 = mem.ReadU32(c.V0 + 5656u);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 == 0u) goto L2;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8976u;
                c.V0 = c.V1 >> 31;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 25324u);
                c.V0 = (uint)((int)c.V0 >> 1);
                mem.WriteU32(c.S0 + 0u, c.V0);
                c.V1 = c.V1 + 1u;
                c.V1 = c.V1 & 1u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25324u, (ushort)c.V1);
                c.RA = 0x801B8D18u;
                BO6_RicSetAnimation(c, m);
                c.V0 = 10u;
                c.At = 2149384192u;
                mem.WriteU16(c.At + 5724u, (ushort)c.V0);
                c.V0 = 2u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25350u, (ushort)c.V0);
                c.V0 = 5u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25348u, (ushort)c.V0);
            }
            // L2 restores S0 and RA from the frame for every exit.
            L2:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)((int)c.SP + 24);
            return;
        }

        /// <summary>
        /// Decelerates with A0 = 7168. It then stands if the signed halfword at 25386 is negative,
        /// or falls once the counter at 25384 reaches 18 without bit 1 of offset 5656. Otherwise it
        /// may call 0x801BBDC0 with A1 = 131096 before the counter reaches 18, or with A1 = 0 at
        /// the counter-18 match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicStepBladeDash(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 7168u;
            c.RA = 0x801B8D60u;
            DecelerateX_bo6(c, m);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386u);
            // The halfword at offset 5726 is cleared before both the stand and the fall
            // transitions.
            if ((int)c.V0 < 0)
            {
                c.At = 2149384192u;
                mem.WriteU16(c.At + 5726u, (ushort)0u);
                c.A0 = 0u;
                c.RA = 0x801B8D84u;
                BO6_RicSetStand(c, m);
            }
            else
            {
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 25384u);
                c.V0 = c.V0 < 18u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 2149384192u;
                    c.V0 = mem.ReadU32(c.V0 + 5656u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.At = 2149384192u;
                        mem.WriteU16(c.At + 5726u, (ushort)0u);
                        c.RA = 0x801B8DCCu;
                        BO6_RicSetFall(c, m);
                        goto L1;
                    }
                }
                // The A1 = 131096 call needs the low two bits of the word at 2147745792-14140
                // clear, the counter below 18 and bit 1 set. V1 is 65536 on every path.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14140u);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u)
                {
                    c.V1 = 65536u;
                }
                else
                {
                    c.V1 = 65536u;
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(c.V0 + 25384u);
                    c.V0 = c.V0 < 18u ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2149384192u;
                        c.V0 = mem.ReadU32(c.V0 + 5656u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 == 0u)
                        {
                            c.A1 = 131072u;
                        }
                        else
                        {
                            c.A1 = 131072u;
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            c.A1 = c.A1 | 24u;
                            c.A2 = 0u;
                            c.RA = 0x801B8E30u;
                            Dispatcher.Call(c, m, 0x801BBDC0u);
                            c.V1 = 65536u;
                        }
                    }
                }
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 25384u);
                // 65536|18 = 65554: the word spanning 25384 and 25386 matches only when one
                // halfword is 18 and the other is 1.
                c.V1 = c.V1 | 18u;
                if (c.V0 == c.V1)
                {
                    c.V0 = 2149384192u;
                    c.V0 = mem.ReadU32(c.V0 + 5656u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                    }
                    else
                    {
                        c.A1 = 0u;
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU32(c.A0 - 15432u);
                        c.A2 = 0u;
                        c.RA = 0x801B8E70u;
                        Dispatcher.Call(c, m, 0x801BBDC0u);
                    }
                }
            }
            L1:
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)((int)c.SP + 24);
            return;
        }

        /// <summary>
        /// Bit 1 of A0 triggers two calls through stored addresses, and bit 2 of A0 clears both
        /// speed words. Around a call to 0x801BBDC0, the halfwords at 25310 and 25306 are offset
        /// temporarily. The flags are kept in S1, which this method saves at SP+20 and restores.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B8E80(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25324u);
            c.SP -= 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 16u, c.S0);
            // The offset is 3 with the selector at zero and -3 (4294967293, wrapping on the ushort
            // add) otherwise.
            c.S0 = 3u;
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 24u, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 24u, c.RA);
                c.S0 = 4294967293u;
            }
            c.A1 = 65536u;
            // A1 = 65540 (65536|4); A0 comes from 2147942400-15432, as in the other callers.
            c.A1 = c.A1 | 4u;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25310u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25306u);
            // 25310 drops by 16 and 25306 moves by S0 for the call, then the reverse is applied to
            // whatever values are stored afterwards. Example: 100 and 200 with the selector at
            // zero become 84 and 203 during the call, then return to 100 and 200 if the call left
            // them alone. This assumes the callee leaves S0 as set.
            c.V0 = c.V0 - 16u;
            c.V1 = c.S0 + c.V1;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25310u, (ushort)c.V0);
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25306u, (ushort)c.V1);
            c.A2 = 0u;
            c.RA = 0x801B8EE8u;
            Dispatcher.Call(c, m, 0x801BBDC0u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25310u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25306u);
            c.V0 = c.V0 + 16u;
            c.V1 = c.V1 - c.S0;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25310u, (ushort)c.V0);
            c.V0 = c.S1 & 1u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25306u, (ushort)c.V1);
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 2u;
            }
            else
            {
                // V0 is recomputed after the two calls because they use V0 for the loaded
                // addresses. The calls go through the words at 2147745792-14400 (A0 = 3) and
                // -14372 (A0 = 1604).
                c.V0 = c.S1 & 2u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14400u);
                c.A0 = 3u;
                c.RA = 0x801B8F30u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1604u;
                c.RA = 0x801B8F44u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S1 & 2u;
            }
            if (c.V0 != 0u)
            {
                // Both speed words, 25312 and 25316, are zeroed when bit 2 of A0 is set.
                c.At = 2147942400u;
                mem.WriteU32(c.At + 25312u, 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 25316u, 0u);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)((int)c.SP + 32);
            return;
        }

        /// <summary>
        /// It increments the counter at offset 5722 and dispatches on the state halfword at 25350.
        /// State 0 decelerates unless the selector's flag is held. It enters state 2 on bit 2 of
        /// offset 5656 or state 1 after 29 counts. State 1 accelerates 25316 until it passes 32768,
        /// and state 2 waits five counts. Reaching either end sets S1, which sets animation and
        /// calls BO6_RicSetStep(5).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicStepHighJump(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2149384192u;
            c.S0 = c.S0 + 5722u;
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 24u, c.RA);
            // S0 keeps the counter's address for the whole method; the ushort write wraps 65535 to
            // 0.
            c.V0 = mem.ReadU16(c.S0 + 0u);
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 25350u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.A1 + 0u);
            c.V0 = 1u;
            // State 1 goes to the block after this if; state 2 goes to L1; state 0 falls into the
            // code below; any other state exits with S1 still zero.
            if (c.V1 == c.V0)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L0;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto L0;
                    goto L1;
                }
                c.V1 = 2149384192u;
                c.V1 = mem.ReadU32(c.V1 + 5600u);
                // 40960 is 32768|8192. Deceleration is skipped only when the held bit matches the
                // selector: 32768 for a nonzero selector, 8192 for zero.
                c.V0 = c.V1 & 40960u;
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(c.V0 + 25324u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.V1 & 32768u;
                    }
                    else
                    {
                        c.V0 = c.V1 & 32768u;
                        c.V0 = c.V1 & 8192u;
                    }
                    if (c.V0 != 0u) goto L8;
                }
                c.A0 = 4096u;
                c.RA = 0x801B9024u;
                DecelerateX_bo6(c, m);
                L8:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 5656u);
                c.V0 = c.V0 & 2u;
                // On bit 2, the helper runs with A0 = 3, adjusting and then clearing both speeds
                // after its two calls; the counter restarts at 0 and the state becomes 2.
                if (c.V0 != 0u)
                {
                    c.A0 = 3u;
                    c.RA = 0x801B9044u;
                    func_us_801B8E80(c, m);
                    c.V0 = 2u;
                    c.At = 2149384192u;
                    mem.WriteU16(c.At + 5722u, (ushort)0u);
                    c.At = 2147942400u;
                    mem.WriteU16(c.At + 25350u, (ushort)c.V0);
                    goto L0;
                }
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU16(c.V0 + 5722u);
                c.V0 = c.V0 < 29u ? 1u : 0u;
                // Counts 1–28 stay in state 0. At 29 the state becomes 1 and 25316 is set to
                // 4294574080, which is -393216.
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L0;
                }
                c.V0 = 1u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25350u, (ushort)c.V0);
                c.V0 = 4294574080u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 25316u, c.V0);
                goto L0;
            }
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 5656u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A0 = 3u;
            }
            else
            {
                c.A0 = 3u;
                c.V0 = 2u;
                // State 2 is written through the A1 address before the helper call, because the
                // helper overwrites A1.
                mem.WriteU16(c.A1 + 0u, (ushort)c.V0);
                c.RA = 0x801B90B8u;
                func_us_801B8E80(c, m);
                // S0 still holds the counter address here because func_us_801B8E80 saves and
                // restores S0.
                mem.WriteU16(c.S0 + 0u, (ushort)0x0000);
                goto L0;
            }
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 + 25316u);
            c.V0 = 32768u;
            // 24576 is added on every state-1 call. Starting from -393216, the 18th add gives
            // 49152, the first value above 32768, so that call sets S1.
            c.V1 = c.V1 + 24576u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 25316u, c.V1);
            if (c.V0 == 0u) goto L0;
            c.S1 = 1u;
            goto L0;
            L1:
            c.V0 = mem.ReadU16(c.S0 + 0u);
            c.V0 = c.V0 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.S1 = 1u;
            }
            L0:
            if (c.S1 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8380u;
                c.RA = 0x801B911Cu;
                BO6_RicSetAnimation(c, m);
                c.A0 = 5u;
                c.RA = 0x801B9124u;
                BO6_RicSetStep(c, m);
            }
            // The saved registers and SP are restored from the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint)((int)c.SP + 32);
            NO1Unused_801B7D24(c, m);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NO1Unused_801B7D24(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B913C(CpuContext c, IMemory m)
        {
        }
    }
}
