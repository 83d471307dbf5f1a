using System;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
#if false // Left out of the build (see README): needs func_us_801C5650, which nothing defines
        /// <summary>
        /// Walking-jump step, driven by the step counter halfword at 2147942400+25350. Values 0 and
        /// 1 steer and pick an animation, 64–66 and 81 share the path at L4/L5, and any other value
        /// gets only the deceleration and clamp. RA and S0 are spilled to a 32-byte frame and
        /// restored at L6, so every exit has to pass through L6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopplegangerStepJump_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var globalMemory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - (uint)32;
            c.A0 = 4096u;
            globalMemory.WriteU32(c.SP + (uint)28, c.RA);
            globalMemory.WriteU32(c.SP + (uint)24, c.S0);
            // Each call first loads RA with the console return address, as the emulated link
            // register; the caller's RA comes back from the frame at the end.
            c.RA = 2149342964u;
            DecelerateX_rbo5(c, m);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 25316u;
            c.V0 = globalMemory.ReadU32(c.A0);
            c.V1 = 4294901760u;
            // Signed compare: 4294901760 is -65536, so this is true only when the word at 25316 is
            // below -65536.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 2149384192u;
                c.V0 = globalMemory.ReadU16(c.V0 + 17284u);
                c.V0 = c.V0 & 64u;
                if (c.V0 == 0u)
                {
                    c.V0 = 2149384192u;
                    c.V0 = globalMemory.ReadU32(c.V0 + 17160u);
                    c.V0 = c.V0 & 64u;
                    // Unless bit 64 is set in halfword 17284 or in word 17160, the word is raised
                    // to exactly -65536.
                    if (c.V0 == 0u)
                    {
                        { globalMemory.WriteU32(c.A0, c.V1); }
                    }
                }
                c.V0 = 2149384192u;
                c.V0 = globalMemory.ReadU32(c.V0 + 17216u);
                c.V0 = c.V0 & 2u;
                // Still inside the below -65536 branch: bit 2 of word 17216 forces the word to
                // 4294950912 (-16384) and sets bit 32 in halfword 17284. This write comes after
                // the clamp, so it wins.
                if (c.V0 == 0u)
                {
                    c.V1 = 4294950912u;
                }
                else
                {
                    c.V1 = 4294950912u;
                    c.V0 = 2149384192u;
                    c.V0 = globalMemory.ReadU16(c.V0 + 17284u);
                    c.At = 2147942400u;
                    globalMemory.WriteU32(c.At + 25316u, c.V1);
                    c.V0 = c.V0 | 32u;
                    c.At = 2149384192u;
                    globalMemory.WriteU16(c.At + 17284u, (ushort)c.V0);
                }
            }
            c.A0 = 65536u;
            // 65536 | 4137 = 69673. A nonzero result skips the whole step body.
            c.A0 = c.A0 | 4137u;
            c.RA = 2149343108u;
            func_us_801C5650(c, m);
            if (c.V0 == 0u)
            {
                c.V1 = 2147942400u;
                c.V1 = globalMemory.ReadU16(c.V1 + 25350u);
                // ReadU16 zero-extends, so these signed compares never see a negative counter.
                c.V0 = (uint)((int)c.V1 < 67 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        goto L4;
                    }
                    if (c.V1 == 0u)
                    {
                        c.V0 = 1u;
                        goto L0;
                    }
                    c.V0 = 1u;
                    if (c.V1 != c.V0)
                    {
                        goto L6;
                    }
                    goto L3;
                }
                c.V0 = 81u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 1u;
                    goto L5;
                }
                c.A0 = 1u;
                goto L6;
            L0:
                c.RA = 2149343200u;
                CheckMoveDirection_rbo5(c, m);
                // S0 keeps the direction result across later calls; its sign decides at L2 whether
                // bit 16 of halfword 17284 is cleared.
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.V0 = 22u;
                }
                else
                {
                    c.V0 = 22u;
                    c.V1 = 2147942400u;
                    c.V1 = globalMemory.ReadU8(c.V1 + 25476u);
                    // With a direction, animation 22 or 25 (byte at 25476) becomes 24. Other
                    // animations are kept, but the speed is still set.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 25u;
                    }
                    else
                    {
                        c.V0 = 25u;
                        if (c.V1 != c.V0)
                        {
                            goto L1;
                        }
                    }
                    c.A0 = 24u;
                    c.RA = 2149343248u;
                    SetDopplegangerAnim_rbo5(c, m);
                L1:
                    c.A0 = 65536u;
                    // 65536 | 32768 = 98304.
                    c.A0 = c.A0 | 32768u;
                    c.RA = 2149343260u;
                    SetSpeedX_rbo5(c, m);
                    goto L2;
                }
                c.V1 = 2147942400u;
                c.V1 = globalMemory.ReadU8(c.V1 + 25476u);
                c.V0 = 26u;
                // With no direction, animation 26 or 24 becomes 25.
                if (c.V1 == c.V0)
                {
                    c.V0 = 24u;
                }
                else
                {
                    c.V0 = 24u;
                    if (c.V1 != c.V0)
                    {
                        goto L2;
                    }
                }
                c.A0 = 25u;
                c.RA = 2149343304u;
                SetDopplegangerAnim_rbo5(c, m);
            L2:
                if ((int)c.S0 <= (int)0)
                {
                    c.V1 = 2149384192u;
                    c.V1 = c.V1 + 17284u;
                    c.V0 = globalMemory.ReadU16(c.V1);
                    c.V0 = c.V0 & 65519u;
                    { globalMemory.WriteU16(c.V1, (ushort)(c.V0)); }
                }
                c.V0 = 2147942400u;
                c.V0 = globalMemory.ReadU32(c.V0 + 25316u);
                // Only a positive word at 25316 advances the counter to 1, setting animation 27 if
                // it is not already 27. Otherwise the counter stays 0.
                if ((int)c.V0 <= (int)0)
                {
                    c.V0 = 27u;
                    goto L6;
                }
                c.V0 = 27u;
                c.V1 = 2147942400u;
                c.V1 = globalMemory.ReadU8(c.V1 + 25476u);
                if (c.V1 == c.V0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.A0 = 27u;
                    c.RA = 2149343384u;
                    SetDopplegangerAnim_rbo5(c, m);
                    c.V0 = 1u;
                }
                c.At = 2147942400u;
                globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                goto L6;
            L3:
                c.RA = 2149343412u;
                CheckMoveDirection_rbo5(c, m);
                c.S0 = c.V0;
                // Step 1 sets the same 98304 speed when a direction is given. A positive direction
                // ends the step; zero or negative clears bit 16 as at L2.
                if (c.S0 == 0u)
                {
                    c.A0 = 65536u;
                }
                else
                {
                    c.A0 = 65536u;
                    c.A0 = c.A0 | 32768u;
                    c.RA = 2149343432u;
                    SetSpeedX_rbo5(c, m);
                    if ((int)c.S0 > (int)0)
                    {
                        goto L6;
                    }
                }
                c.V1 = 2149384192u;
                c.V1 = c.V1 + 17284u;
                c.V0 = globalMemory.ReadU16(c.V1);
                c.V0 = c.V0 & 65519u;
                { globalMemory.WriteU16(c.V1, (ushort)(c.V0)); }
                goto L6;
            L4:
                c.A0 = 1u;
            L5:
                c.A1 = 1u;
                c.RA = 2149343480u;
                // Both L4 and L5 pass A0=1, A1=1; the labels differ only in where A0 was set.
                func_us_801C4954(c, m);
                c.V1 = 2149384192u;
                c.V1 = c.V1 + 17160u;
                c.V0 = globalMemory.ReadU32(c.V1);
                c.V0 = c.V0 & 32768u;
                // Bit 32768 of word 17160 writes -98304 (4294836224 | 32768) to word 25312. Bit
                // 8192 then writes +98304, so if both bits are set the positive value wins.
                if (c.V0 == 0u)
                {
                    c.V0 = 4294836224u;
                }
                else
                {
                    c.V0 = 4294836224u;
                    c.V0 = c.V0 | 32768u;
                    c.At = 2147942400u;
                    globalMemory.WriteU32(c.At + 25312u, c.V0);
                }
                c.V0 = globalMemory.ReadU32(c.V1);
                c.V0 = c.V0 & 8192u;
                if (c.V0 == 0u)
                {
                    c.V0 = 65536u;
                }
                else
                {
                    c.V0 = 65536u;
                    c.V0 = c.V0 | 32768u;
                    c.At = 2147942400u;
                    globalMemory.WriteU32(c.At + 25312u, c.V0);
                }
                c.V0 = 2147942400u;
                c.V0 = (uint)((short)globalMemory.ReadU16(c.V0 + 25386u));
                // Only when the signed halfword at 25386 is negative: a 4-byte entry at
                // 2149056512+5056 is chosen at offset 0 when word 25316 is above 65536, and at
                // offset 4 otherwise. Its halfword becomes the counter and its byte at +2 the
                // animation.
                if ((int)c.V0 >= (int)0)
                {
                    c.V1 = 65536u;
                }
                else
                {
                    c.V1 = 65536u;
                    c.V0 = 2147942400u;
                    c.V0 = globalMemory.ReadU32(c.V0 + 25316u);
                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    c.V1 = c.V1 ^ 1u;
                    c.V1 = c.V1 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V0 = globalMemory.ReadU16(c.At + 5056u);
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.A0 = globalMemory.ReadU8(c.At + 5058u);
                    c.RA = 2149343636u;
                    SetDopplegangerAnim_rbo5(c, m);
                    c.RA = 2149343644u;
                    func_8010FAF4_rbo5(c, m);
                }
            }
        L6:
            c.RA = globalMemory.ReadU32(c.SP + (uint)28);
            c.S0 = globalMemory.ReadU32(c.SP + (uint)24);
            c.SP = c.SP + (uint)32;
        }
#endif


#if false // Left out of the build (see README): needs func_us_801C5650, which nothing defines
        /// <summary>
        /// Falling step. A nonzero func_us_801C5650(36905) skips everything. DecelerateX(4096) runs
        /// before SetSpeedX(49152), so any nonzero direction leaves speed at 49152.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopplegangerStepFall_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var globalMemory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - (uint)24;
            globalMemory.WriteU32(c.SP + (uint)16, c.RA);
            c.A0 = 36905u;
            c.RA = 2149343680u;
            func_us_801C5650(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 4096u;
                c.RA = 2149343696u;
                DecelerateX_rbo5(c, m);
                c.RA = 2149343704u;
                CheckMoveDirection_rbo5(c, m);
                if (c.V0 != 0u)
                {
                    c.A0 = 49152u;
                    c.RA = 2149343720u;
                    SetSpeedX_rbo5(c, m);
                }
            }
            c.RA = globalMemory.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)24;
        }
#endif


#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
        /// <summary>
        /// Crouch step. The branches only build a bitmask in S0, and the tail at L7 acts on it in a
        /// fixed order. Bit 32 calls func_8010E470(0,0). Bit 2 sets animation 20 and counter 0 when
        /// halfword 17292 is nonzero. Bit 4 sets animation 19 and counter 2 when bit 16384 of word
        /// 17160 is clear. Bit 1 dispatches to 2149338596 with A0=0 when CheckMoveDirection is
        /// nonzero. Bit 8 calls func_8010FAF4 only if an earlier action set bit 32768. A later
        /// action overwrites the counter and animation left by an earlier one, so this order is
        /// part of the behavior.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopplegangerStepCrouch_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var globalMemory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - (uint)72;
            globalMemory.WriteU32(c.SP + (uint)56, c.S0);
            // S0 starts at 0, so paths reaching L7 without setting it run no actions.
            c.S0 = 0u;
            c.A0 = 4108u;
            globalMemory.WriteU32(c.SP + (uint)64, c.RA);
            globalMemory.WriteU32(c.SP + (uint)60, c.S1);
            c.RA = 2149343764u;
            func_us_801C5650(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 8192u;
                c.RA = 2149343780u;
                DecelerateX_rbo5(c, m);
                c.S1 = 2147942400u;
                // S1 holds the counter's address for the writes below.
                c.S1 = c.S1 + 25350u;
                c.V1 = globalMemory.ReadU16(c.S1);
                // 0 → L0, 1 → L1, 2 → L3, 3–4 → L2, 64–66 → L4, 81 → L5. Any other value runs the
                // tail with an empty mask.
                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1u;
                        goto L2;
                    }
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        goto L1;
                    }
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        goto L3;
                    }
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.S0 & 32u;
                        goto L0;
                    }
                    c.V0 = c.S0 & 32u;
                    goto L7;
                }
                c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.S0 & 32u;
                    goto L7;
                }
                c.V0 = c.S0 & 32u;
                c.V0 = (uint)((int)c.V1 < 67 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 1u;
                    goto L4;
                }
                c.A0 = 1u;
                c.V0 = 81u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S0 & 32u;
                    goto L5;
                }
                c.V0 = c.S0 & 32u;
                goto L7;
            L0:
                c.S0 = 6u;
                goto L6;
            L1:
                c.V0 = 2149384192u;
                c.V0 = globalMemory.ReadU32(c.V0 + 17160u);
                c.V0 = c.V0 & 16384u;
                // With bit 16384 clear, this sets animation 19, counter 2 and halfword 25384 = 1,
                // then returns through L8, bypassing the action tail. With it set, animation byte
                // 101 resets the counter to 0 with no actions. Any other animation falls through
                // to the L2 check.
                if (c.V0 != 0u)
                {
                    c.V0 = 101u;
                }
                else
                {
                    c.V0 = 101u;
                    c.S0 = 1u;
                    c.A0 = 19u;
                    c.RA = 2149343936u;
                    SetDopplegangerAnim_rbo5(c, m);
                    c.V0 = 2u;
                    { globalMemory.WriteU16(c.S1, (ushort)(c.V0)); }
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25384u, (ushort)c.S0);
                    goto L8;
                }
                c.V1 = 2147942400u;
                c.V1 = globalMemory.ReadU8(c.V1 + 25476u);
                if (c.V1 == c.V0)
                {
                    { globalMemory.WriteU16(c.S1, (ushort)(0)); }
                    goto L6;
                }
            L2:
                c.V0 = 2147942400u;
                c.V0 = (uint)((short)globalMemory.ReadU16(c.V0 + 25386u));
                // A negative halfword at 25386 selects bit 32 alone; otherwise no action.
                if ((int)c.V0 >= (int)0)
                {
                    c.V0 = c.S0 & 32u;
                    goto L7;
                }
                c.V0 = c.S0 & 32u;
                c.S0 = 32u;
                goto L6;
            L3:
                c.V0 = 2147942400u;
                c.V0 = (uint)((short)globalMemory.ReadU16(c.V0 + 25386u));
                // Step 2 always selects bit 1. When the halfword at 25386 is negative,
                // func_8010E570(0) is called first.
                if ((int)c.V0 >= (int)0)
                {
                    c.S0 = 1u;
                    goto L6;
                }
                c.S0 = 1u;
                c.A0 = 0u;
                c.RA = 2149344044u;
                func_8010E570_rbo5(c, m);
                c.V0 = c.S0 & 32u;
                goto L7;
            L4:
                c.A1 = 1u;
                c.RA = 2149344060u;
                func_us_801C4954(c, m);
                c.V0 = 2147942400u;
                c.V0 = globalMemory.ReadU16(c.V0 + 25384u);
                c.V1 = 2149384192u;
                c.V1 = globalMemory.ReadU16(c.V1 + 17300u);
                // Unsigned compare: while halfword 25384 is below halfword 17300, nothing happens.
                // After that, bit 15 of halfword 17286 is cleared (mask 32767). The mask becomes
                // 14 (bits 2, 4, 8), or 46 (adds bit 32) when the halfword at 25386 is negative.
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.S0 & 32u;
                    goto L7;
                }
                c.V0 = c.S0 & 32u;
                c.V0 = 2149384192u;
                c.V0 = globalMemory.ReadU16(c.V0 + 17286u);
                c.V1 = 2147942400u;
                c.V1 = (uint)((short)globalMemory.ReadU16(c.V1 + 25386u));
                c.V0 = c.V0 & 32767u;
                c.At = 2149384192u;
                globalMemory.WriteU16(c.At + 17286u, (ushort)c.V0);
                if ((int)c.V1 >= (int)0)
                {
                    c.S0 = 14u;
                    goto L6;
                }
                c.S0 = 14u;
                c.S0 = 46u;
                goto L6;
            L5:
                c.A1 = 1u;
                c.RA = 2149344144u;
                func_us_801C4954(c, m);
                c.V0 = 2147942400u;
                c.V0 = (uint)((short)globalMemory.ReadU16(c.V0 + 25386u));
                // Step 81 selects 46 only when the halfword at 25386 is negative.
                if ((int)c.V0 >= (int)0)
                {
                    c.V0 = c.S0 & 32u;
                    goto L7;
                }
                c.V0 = c.S0 & 32u;
                c.S0 = 46u;
            L6:
                c.V0 = c.S0 & 32u;
            L7:
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 0u;
                    c.RA = 2149344188u;
                    func_8010E470_rbo5(c, m);
                    // 32768 records that some action ran; it gates the final func_8010FAF4 call.
                    c.S0 = c.S0 | 32768u;
                }
                c.V0 = c.S0 & 2u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 & 4u;
                }
                else
                {
                    c.V0 = c.S0 & 4u;
                    c.V0 = 2149384192u;
                    c.V0 = globalMemory.ReadU16(c.V0 + 17292u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 & 4u;
                    }
                    else
                    {
                        c.V0 = c.S0 & 4u;
                        c.A0 = 20u;
                        c.RA = 2149344232u;
                        SetDopplegangerAnim_rbo5(c, m);
                        c.At = 2147942400u;
                        globalMemory.WriteU16(c.At + 25350u, (ushort)(0));
                        c.S0 = c.S0 | 32768u;
                        c.V0 = c.S0 & 4u;
                    }
                }
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 & 1u;
                }
                else
                {
                    c.V0 = c.S0 & 1u;
                    c.V0 = 2149384192u;
                    c.V0 = globalMemory.ReadU32(c.V0 + 17160u);
                    c.V0 = c.V0 & 16384u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.S0 & 1u;
                    }
                    else
                    {
                        c.V0 = c.S0 & 1u;
                        c.A0 = 19u;
                        c.RA = 2149344288u;
                        SetDopplegangerAnim_rbo5(c, m);
                        c.V0 = 2u;
                        c.At = 2147942400u;
                        globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                        c.S0 = c.S0 | 32768u;
                        c.V0 = c.S0 & 1u;
                    }
                }
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 & 32768u;
                }
                else
                {
                    c.V0 = c.S0 & 32768u;
                    c.RA = 2149344324u;
                    CheckMoveDirection_rbo5(c, m);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 & 32768u;
                    }
                    else
                    {
                        c.V0 = c.S0 & 32768u;
                        c.A0 = 0u;
                        c.RA = 2149344340u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338596u);
                        c.S0 = c.S0 | 32768u;
                        c.V0 = c.S0 & 32768u;
                    }
                }
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 & 8u;
                }
                else
                {
                    c.V0 = c.S0 & 8u;
                    // Only 14 and 46 carry bit 8, so func_8010FAF4 runs only from L4/L5 and only
                    // after an earlier action fired.
                    if (c.V0 != 0u)
                    {
                        c.RA = 2149344372u;
                        func_8010FAF4_rbo5(c, m);
                    }
                }
            }
        L8:
            c.RA = globalMemory.ReadU32(c.SP + (uint)64);
            c.S1 = globalMemory.ReadU32(c.SP + (uint)60);
            c.S0 = globalMemory.ReadU32(c.SP + (uint)56);
            c.SP = c.SP + (uint)72;
        }
#endif


        /// <summary>
        /// Calls CreateEntFactoryFromEntity with A0 = word at 2147942400-15432, A1 = 65540 (65536 |
        /// 4) and A2 = 0. Halfwords 25310 and 25306 are shifted by -22 and by ±3 only around that
        /// call and shifted back afterward. The 16-bit wrap cancels, so both end unchanged. In the
        /// A0 flags, bit 1 calls two function pointers read from 2147745792-14400 (argument 3) and
        /// 2147745792-14372 (argument 1604). Bit 2 zeroes words 25312 and 25316.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C648C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var globalMemory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = globalMemory.ReadU16(c.V0 + 25324u);
            c.SP = c.SP - (uint)32;
            globalMemory.WriteU32(c.SP + (uint)20, c.S1);
            c.S1 = c.A0;
            globalMemory.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = 3u;
            if (c.V0 == 0u)
            {
                globalMemory.WriteU32(c.SP + (uint)24, c.RA);
            }
            else
            {
                globalMemory.WriteU32(c.SP + (uint)24, c.RA);
                // 4294967293 is -3: the offset is -3 when halfword 25324 is nonzero, +3 when it is
                // zero.
                c.S0 = 4294967293u;
            }
            c.A1 = 65536u;
            c.A1 = c.A1 | 4u;
            c.A0 = 2147942400u;
            c.A0 = globalMemory.ReadU32(c.A0 - 15432u);
            c.V0 = 2147942400u;
            c.V0 = globalMemory.ReadU16(c.V0 + 25310u);
            c.V1 = 2147942400u;
            c.V1 = globalMemory.ReadU16(c.V1 + 25306u);
            c.V0 = c.V0 - 22u;
            c.V1 = c.S0 + c.V1;
            c.At = 2147942400u;
            globalMemory.WriteU16(c.At + 25310u, (ushort)c.V0);
            c.At = 2147942400u;
            globalMemory.WriteU16(c.At + 25306u, (ushort)c.V1);
            c.A2 = 0u;
            c.RA = 2149344500u;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.V0 = 2147942400u;
            c.V0 = globalMemory.ReadU16(c.V0 + 25310u);
            c.V1 = 2147942400u;
            c.V1 = globalMemory.ReadU16(c.V1 + 25306u);
            c.V0 = c.V0 + 22u;
            c.V1 = c.V1 - c.S0;
            c.At = 2147942400u;
            globalMemory.WriteU16(c.At + 25310u, (ushort)c.V0);
            c.V0 = c.S1 & 1u;
            c.At = 2147942400u;
            globalMemory.WriteU16(c.At + 25306u, (ushort)c.V1);
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 2u;
            }
            else
            {
                c.V0 = c.S1 & 2u;
                c.V0 = 2147745792u;
                c.V0 = globalMemory.ReadU32(c.V0 - 14400u);
                c.A0 = 3u;
                c.RA = 2149344572u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792u;
                c.V0 = globalMemory.ReadU32(c.V0 - 14372u);
                c.A0 = 1604u;
                c.RA = 2149344592u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S1 & 2u;
            }
            // Bit 2 is tested after bit 1's calls, so the zeroing happens last.
            if (c.V0 != 0u)
            {
                c.At = 2147942400u;
                globalMemory.WriteU32(c.At + 25312u, 0u);
                c.At = 2147942400u;
                globalMemory.WriteU32(c.At + 25316u, 0u);
            }
            c.RA = globalMemory.ReadU32(c.SP + (uint)24);
            c.S1 = globalMemory.ReadU32(c.SP + (uint)20);
            c.S0 = globalMemory.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)32;
        }


#if false // Left out of the build (see README): needs func_us_801C5650, which nothing defines
        /// <summary>
        /// High-jump step. Halfword 17290 is incremented on every call, before func_us_801C5650(2)
        /// is consulted, so it keeps counting even when that call ends the step. Step counter
        /// values 0–4 pick a handler through a table of 4-byte entries at 2149253120+12152. The
        /// unsigned &lt; 5 test keeps larger values from indexing past the table. S1 is the exit
        /// request. At 0 nothing happens. At 1 or 2, halfword 25326 becomes 33280, the counter
        /// becomes 1 and halfword 25348 becomes 5; only 2 also sets animation 28.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopplegangerStepHighJump_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var globalMemory = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - (uint)32;
            globalMemory.WriteU32(c.SP + (uint)20, c.S1);
            c.S1 = 0u;
            c.V1 = 2149384192u;
            c.V1 = c.V1 + 17290u;
            globalMemory.WriteU32(c.SP + (uint)24, c.RA);
            globalMemory.WriteU32(c.SP + (uint)16, c.S0);
            c.V0 = globalMemory.ReadU16(c.V1);
            c.A0 = 2u;
            c.V0 = c.V0 + 1u;
            { globalMemory.WriteU16(c.V1, (ushort)(c.V0)); }
            c.RA = 2149344692u;
            func_us_801C5650(c, m);
            if (c.V0 == 0u)
            {
                c.V1 = 2147942400u;
                c.V1 = globalMemory.ReadU16(c.V1 + 25350u);
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 << 2;
                    c.At = 2149253120u;
                    c.At = c.At + c.V0;
                    c.V0 = globalMemory.ReadU32(c.At + 12152u);
                    switch (c.V0)
                    {
                        case 0x801C65F0: goto L0;
                        case 0x801C66DC: goto L1;
                        case 0x801C673C: goto L2;
                        case 0x801C67BC: goto L3;
                        case 0x801C67DC: goto L4;
                        default:
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                L0:
                    c.V0 = 2149384192u;
                    c.V0 = globalMemory.ReadU32(c.V0 + 17216u);
                    c.V0 = c.V0 & 2u;
                    // Step 0 with bit 2 of word 17216 set calls func_us_801C648C(3), which zeroes
                    // words 25312 and 25316. Before halfword 17290 reaches 5, the counter becomes
                    // 3. From 5 on, the counter becomes 2 with animation 43 and halfword 25334 =
                    // 2048. Halfword 25338 = 2 and halfword 25336 = 0. Byte 25329 gets bit 4, and
                    // halfword 25324 becomes (x + 1) & 1, e.g. 0 → 1, 1 → 0.
                    if (c.V0 != 0u)
                    {
                        c.A0 = 3u;
                        c.RA = 2149344784u;
                        func_us_801C648C(c, m);
                        c.V0 = 2149384192u;
                        c.V0 = (uint)((short)globalMemory.ReadU16(c.V0 + 17290u));
                        c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 3u;
                        }
                        else
                        {
                            c.V0 = 3u;
                            c.V0 = 2048u;
                            c.At = 2147942400u;
                            globalMemory.WriteU16(c.At + 25334u, (ushort)c.V0);
                            c.V0 = 2147942400u;
                            c.V0 = globalMemory.ReadU8(c.V0 + 25329u);
                            c.V1 = 2u;
                            c.At = 2147942400u;
                            globalMemory.WriteU16(c.At + 25350u, (ushort)c.V1);
                            c.At = 2147942400u;
                            globalMemory.WriteU16(c.At + 25338u, (ushort)c.V1);
                            c.V1 = 2147942400u;
                            c.V1 = globalMemory.ReadU16(c.V1 + 25324u);
                            c.At = 2147942400u;
                            globalMemory.WriteU16(c.At + 25336u, (ushort)(0));
                            c.V0 = c.V0 | 4u;
                            c.V1 = c.V1 + 1u;
                            c.V1 = c.V1 & 1u;
                            c.At = 2147942400u;
                            globalMemory.WriteU8(c.At + 25329u, (byte)(c.V0));
                            c.At = 2147942400u;
                            globalMemory.WriteU16(c.At + 25324u, (ushort)c.V1);
                            c.A0 = 43u;
                            c.RA = 2149344900u;
                            SetDopplegangerAnim_rbo5(c, m);
                            goto L5;
                        }
                        c.At = 2147942400u;
                        globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                        goto L5;
                    }
                    c.V0 = 2149384192u;
                    c.V0 = (uint)((short)globalMemory.ReadU16(c.V0 + 17290u));
                    c.V0 = (uint)((int)c.V0 < 29 ? 1 : 0);
                    // Without the bit, nothing happens until halfword 17290 reaches 29. Then the
                    // counter becomes 1, word 25316 = 4294574080 (-393216), and animation becomes
                    // 27.
                    if (c.V0 != 0u)
                    {
                        goto L5;
                    }
                    c.V0 = 1u;
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                    c.V0 = 4294574080u;
                    c.At = 2147942400u;
                    globalMemory.WriteU32(c.At + 25316u, c.V0);
                    c.A0 = 27u;
                    c.RA = 2149344980u;
                    SetDopplegangerAnim_rbo5(c, m);
                    goto L5;
                L1:
                    c.V0 = 2149384192u;
                    c.V0 = globalMemory.ReadU32(c.V0 + 17216u);
                    c.V0 = c.V0 & 2u;
                    // Step 1: the bit moves to step 2 and calls func_us_801C648C(3). Otherwise
                    // 24576 is added to word 25316 on each call, and once it exceeds 32768
                    // (signed) S1 = 1. From -393216 that takes 18 calls: -393216 + 18*24576 =
                    // 49152.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2u;
                    }
                    else
                    {
                        c.V0 = 2u;
                        c.At = 2147942400u;
                        globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                        c.A0 = 3u;
                        c.RA = 2149345028u;
                        func_us_801C648C(c, m);
                        goto L5;
                    }
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 25316u;
                    c.V1 = globalMemory.ReadU32(c.V0);
                    c.V1 = c.V1 + 24576u;
                    { globalMemory.WriteU32(c.V0, c.V1); }
                    c.V0 = 32768u;
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        goto L5;
                    }
                    c.S1 = 1u;
                    goto L5;
                L2:
                    c.V0 = 2u;
                    c.S0 = 2147942400u;
                    c.S0 = c.S0 + 25329u;
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25336u, (ushort)(0));
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25338u, (ushort)c.V0);
                    c.V0 = globalMemory.ReadU8(c.S0);
                    c.V1 = 2149384192u;
                    c.V1 = (uint)((short)globalMemory.ReadU16(c.V1 + 17290u));
                    c.V0 = c.V0 | 4u;
                    // Bit 4 of byte 25329 is set on every call. Once halfword 17290 reaches 57, it
                    // is cleared again in the same call (mask 251), with animation 45, halfword
                    // 25334 = 0, counter 4 and 25324 toggled.
                    c.V1 = (uint)((int)c.V1 < 57 ? 1 : 0);
                    if (c.V1 != 0u)
                    {
                        { globalMemory.WriteU8(c.S0, (byte)(c.V0)); }
                        goto L5;
                    }
                    { globalMemory.WriteU8(c.S0, (byte)(c.V0)); }
                    c.A0 = 45u;
                    c.RA = 2149345148u;
                    SetDopplegangerAnim_rbo5(c, m);
                    c.V0 = 4u;
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25334u, (ushort)(0));
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                    c.V0 = globalMemory.ReadU8(c.S0);
                    c.V1 = 2147942400u;
                    c.V1 = globalMemory.ReadU16(c.V1 + 25324u);
                    c.V0 = c.V0 & 251u;
                    c.V1 = c.V1 + 1u;
                    c.V1 = c.V1 & 1u;
                    { globalMemory.WriteU8(c.S0, (byte)(c.V0)); }
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25324u, (ushort)c.V1);
                    goto L5;
                L3:
                    c.V0 = 2149384192u;
                    c.V0 = (uint)((short)globalMemory.ReadU16(c.V0 + 17290u));
                    c.V0 = (uint)((int)c.V0 < 21 ? 1 : 0);
                    // Step 3 requests exit 1 once halfword 17290 reaches 21.
                    if (c.V0 != 0u)
                    {
                        goto L5;
                    }
                    c.S1 = 1u;
                    goto L5;
                L4:
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 25316u;
                    c.V1 = globalMemory.ReadU32(c.V0);
                    c.A0 = 2147942400u;
                    c.A0 = (uint)((short)globalMemory.ReadU16(c.A0 + 25386u));
                    c.V1 = c.V1 + 4096u;
                    // Step 4 adds 4096 to word 25316 on every call. It requests exit 2 only when
                    // the halfword at 25386 is negative.
                    if ((int)c.A0 >= (int)0)
                    {
                        { globalMemory.WriteU32(c.V0, c.V1); }
                    }
                    else
                    {
                        { globalMemory.WriteU32(c.V0, c.V1); }
                        c.S1 = 2u;
                    }
                }
            L5:
                if (c.S1 == 0u)
                {
                    c.V0 = c.S1 - 1u;
                }
                else
                {
                    c.V0 = c.S1 - 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 33280u;
                    }
                    else
                    {
                        c.V0 = 33280u;
                        c.A0 = 28u;
                        c.RA = 2149345304u;
                        SetDopplegangerAnim_rbo5(c, m);
                        c.V0 = 33280u;
                    }
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25326u, (ushort)c.V0);
                    c.V0 = 1u;
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25350u, (ushort)c.V0);
                    c.V0 = 5u;
                    c.At = 2147942400u;
                    globalMemory.WriteU16(c.At + 25348u, (ushort)c.V0);
                }
            }
            c.RA = globalMemory.ReadU32(c.SP + (uint)24);
            c.S1 = globalMemory.ReadU32(c.SP + (uint)20);
            c.S0 = globalMemory.ReadU32(c.SP + (uint)16);
            c.SP = c.SP + (uint)32;
        }
#endif

    }
}
