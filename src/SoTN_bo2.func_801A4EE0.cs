/*
 * Runs an entity through a per-frame step machine, and provides routines that start a scripted
 * scene and clear one text row. Every routine works on guest registers in the CpuContext and on
 * guest memory through PSMemory. Each routine that calls out saves S0, S1 or RA in a frame carved
 * from SP and restores them on exit. func_801A4EE0 keeps its step in the halfword at S0+44 and
 * moves through init, rise, wait, descend and idle steps. BO2_SetCutsceneScript fills a shared
 * block based at 2149253120 and calls BO2_CutsceneUnk1. BO2_CutsceneUnk4 later reads the record
 * pointers stored in that block.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4EE0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // An explicit cast, so any IMemory that is not a PSMemory throws InvalidCastException
            // here.
            var __ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Frame of 24 bytes: S0 goes at SP+16 and RA at SP+20. Every path, including each
            // early return, ends at L_Return, which pops the frame.
            c.SP = c.SP - 24u;
            __ps.WriteU32(c.SP + 16, c.S0);
            // S0 holds the entity address for the whole call, because A0 and the other argument
            // registers are overwritten before and by each later call.
            c.S0 = c.A0;
            __ps.WriteU32(c.SP + 20, c.RA);
            // Step dispatch: 0 goes to L_Init, 1 to L_AfterSpawn, 2 to L_MoveUp, 3 to the wait
            // below, 4 to L_MoveDown, 16 to L_State16 and 255 to L_Debug. Any other value, such as
            // 5, 17 or 32, returns unchanged.
            c.V1 = __ps.ReadU16(c.S0 + 44);
            c.V0 = 3u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        goto L_AfterSpawn;
                    }
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        goto L_MoveUp;
                    }
                    if (c.V1 != 0)
                    {
                        goto L_Return;
                    }
                    goto L_Init;
                }
                c.V0 = 16u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
                    goto L_State16;
                }
                c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 4u;
                }
                else
                {
                    c.V0 = 4u;
                    if (c.V1 != c.V0)
                    {
                        goto L_Return;
                    }
                    goto L_MoveDown;
                }
                c.V0 = 32u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 255u;
                    goto L_Return;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0)
                {
                    goto L_Return;
                }
                goto L_Debug;
                // Passes A0 = 2149056512+1316 to BO2_InitializeEntity. RA is loaded with a guest
                // return address before each call, as a jal would leave it.
                L_Init:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1316u;
                c.RA = 2149207928u;
                BO2_InitializeEntity(c, m);
                // Flags in S0+48 pick the variant. Bit 0x100 sets S0+86=2, S0+36=106 and step 16.
                // Bit 0x200 sets S0+86=3, S0+36=107 and step 32. When both bits are set, 0x100
                // wins because it is tested first.
                c.V1 = __ps.ReadU16(c.S0 + 48);
                c.V0 = c.V1 & 256u;
                if (c.V0 == 0)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    __ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 106u;
                    __ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = 16u;
                    __ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_Return;
                }
                c.V0 = c.V1 & 512u;
                if (c.V0 == 0)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    __ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 107u;
                    __ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = 32u;
                    __ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_Return;
                }
                // With neither bit set, S0+86 becomes 1 and S0+36 becomes 106, then two child
                // entities are built. Any other nonzero S0+48 takes the layout at the later block;
                // zero takes the layout just below.
                c.A3 = 1u;
                c.V1 = __ps.ReadU16(c.S0 + 48);
                c.V0 = 106u;
                __ps.WriteU16(c.S0 + 86, (ushort)c.A3);
                if (c.V1 != 0)
                {
                    __ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                else
                {
                    __ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.A0 = 35u;
                    c.A1 = c.S0;
                    c.A2 = c.S0 + 188u;
                    // Zero layout: S0+20 becomes 1. X is 79 minus the halfword at
                    // 2147942400+12430, and Y is 166 minus the halfword at +12434. With both
                    // halfwords 0 this gives X=79, Y=166.
                    __ps.WriteU16(c.S0 + 20, (ushort)c.A3);
                    c.V1 = 2147942400u;
                    c.V1 = __ps.ReadU16(c.V1 + 12430);
                    c.V0 = 79u;
                    c.V0 = c.V0 - c.V1;
                    __ps.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = __ps.ReadU16(c.V1 + 12434);
                    c.V0 = 166u;
                    c.V0 = c.V0 - c.V1;
                    __ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 2149208092u;
                    // Children sit 188 bytes apart, at S0+188 and S0+376. Each is created with
                    // A0=35 and A1 pointing at this entity. Their +48 fields (S0+236, S0+424) get
                    // 256 and 512, and their +20 fields copy this entity's S0+20.
                    BO2_CreateEntityFromEntity(c, m);
                    c.A0 = 35u;
                    c.A1 = c.S0;
                    c.V0 = __ps.ReadU16(c.S0 + 190);
                    c.V1 = 256u;
                    __ps.WriteU16(c.S0 + 236, (ushort)c.V1);
                    c.V1 = __ps.ReadU16(c.S0 + 20);
                    // Offsets apply to what the call left in the child. The first child moves X
                    // -7, Y +13 and the second X -8, Y +49, then the parent's Y grows by 64. Only
                    // the low 16 bits of each sum are stored.
                    c.V0 = c.V0 - 7;
                    __ps.WriteU16(c.S0 + 190, (ushort)c.V0);
                    c.V0 = __ps.ReadU16(c.S0 + 194);
                    c.A2 = c.S0 + 376u;
                    __ps.WriteU16(c.S0 + 208, (ushort)c.V1);
                    c.V0 = c.V0 + 13u;
                    __ps.WriteU16(c.S0 + 194, (ushort)c.V0);
                    c.RA = 2149208148u;
                    BO2_CreateEntityFromEntity(c, m);
                    c.V0 = 512u;
                    __ps.WriteU16(c.S0 + 424, (ushort)c.V0);
                    c.V0 = __ps.ReadU16(c.S0 + 378);
                    c.V1 = __ps.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 - 8;
                    __ps.WriteU16(c.S0 + 378, (ushort)c.V0);
                    c.V0 = __ps.ReadU16(c.S0 + 382);
                    __ps.WriteU16(c.S0 + 396, (ushort)c.V1);
                    c.V1 = __ps.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 49u;
                    c.V1 = c.V1 + 64u;
                    __ps.WriteU16(c.S0 + 382, (ushort)c.V0);
                    __ps.WriteU16(c.S0 + 6, (ushort)c.V1);
                    goto L_AfterSpawn;
                }
                // Nonzero layout: S0+20 = 0, X = 433 minus the halfword at +12430, Y = 150 minus
                // the halfword at +12434. Children move X +7/Y +20 and X +6/Y +65, and the
                // parent's Y grows by 80. Control falls into L_AfterSpawn.
                c.A0 = 35u;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188u;
                __ps.WriteU16(c.S0 + 20, (ushort)0);
                c.V1 = 2147942400u;
                c.V1 = __ps.ReadU16(c.V1 + 12430);
                c.V0 = 433u;
                c.V0 = c.V0 - c.V1;
                __ps.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = __ps.ReadU16(c.V1 + 12434);
                c.V0 = 150u;
                c.V0 = c.V0 - c.V1;
                __ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.RA = 2149208264u;
                BO2_CreateEntityFromEntity(c, m);
                c.A0 = 35u;
                c.A1 = c.S0;
                c.A2 = c.S0 + 376u;
                c.V0 = 256u;
                __ps.WriteU16(c.S0 + 236, (ushort)c.V0);
                c.V0 = __ps.ReadU16(c.S0 + 190);
                c.A3 = __ps.ReadU16(c.S0 + 20);
                c.V1 = __ps.ReadU16(c.S0 + 194);
                c.V0 = c.V0 + 7u;
                c.V1 = c.V1 + 20u;
                __ps.WriteU16(c.S0 + 190, (ushort)c.V0);
                __ps.WriteU16(c.S0 + 208, (ushort)c.A3);
                __ps.WriteU16(c.S0 + 194, (ushort)c.V1);
                c.RA = 2149208320u;
                BO2_CreateEntityFromEntity(c, m);
                c.V0 = __ps.ReadU16(c.S0 + 378);
                c.A0 = __ps.ReadU16(c.S0 + 20);
                c.V1 = 512u;
                __ps.WriteU16(c.S0 + 424, (ushort)c.V1);
                c.V1 = __ps.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 6u;
                __ps.WriteU16(c.S0 + 378, (ushort)c.V0);
                c.V0 = __ps.ReadU16(c.S0 + 382);
                c.V1 = c.V1 + 80u;
                __ps.WriteU16(c.S0 + 396, (ushort)c.A0);
                __ps.WriteU16(c.S0 + 6, (ushort)c.V1);
                c.V0 = c.V0 + 65u;
                __ps.WriteU16(c.S0 + 382, (ushort)c.V0);
                // Both init layouts and step 1 arrive here. While the word at 2149056512+2932 is
                // zero, the call returns without advancing the step. Otherwise it calls the
                // function pointer stored at 2147745792-14372 through Dispatcher with A0=1543.
                L_AfterSpawn:
                c.V0 = 2149056512u;
                c.V0 = __ps.ReadU32(c.V0 + 2932);
                if (c.V0 == 0)
                {
                    goto L_Return;
                }
                c.V0 = 2147745792u;
                c.V0 = __ps.ReadU32(c.V0 - 14372);
                c.A0 = 1543u;
                c.RA = 2149208412u;
                Dispatcher.Call(c, m, c.V0);
                // Sets the rise counter S0+128, and so the length of step 2: 80 frames when S0+48
                // is nonzero, 64 when it is zero.
                c.V0 = __ps.ReadU16(c.S0 + 48);
                if (c.V0 != 0)
                {
                    c.V0 = 80u;
                }
                else
                {
                    c.V0 = 80u;
                    c.V0 = 64u;
                }
                __ps.WriteU16(c.S0 + 128, (ushort)c.V0);
                // Writes 246, 254, 262, 254 at offsets 520..712 and 238, 383, 391, 383, 391 at
                // 502..758 of the table addressed by the word at 2147942400+12420. The pointer is
                // reloaded before each store. The step-3 code rewrites the same nine halfwords.
                c.V1 = 2147942400u;
                c.V1 = __ps.ReadU32(c.V1 + 12420);
                c.V0 = 246u;
                __ps.WriteU16(c.V1 + 520, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = __ps.ReadU32(c.V0 + 12420);
                c.A0 = 254u;
                __ps.WriteU16(c.V0 + 584, (ushort)c.A0);
                c.V1 = 2147942400u;
                c.V1 = __ps.ReadU32(c.V1 + 12420);
                c.V0 = 262u;
                __ps.WriteU16(c.V1 + 648, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = __ps.ReadU32(c.V0 + 12420);
                __ps.WriteU16(c.V0 + 712, (ushort)c.A0);
                c.V1 = 2147942400u;
                c.V1 = __ps.ReadU32(c.V1 + 12420);
                c.V0 = 238u;
                __ps.WriteU16(c.V1 + 502, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = __ps.ReadU32(c.V0 + 12420);
                c.A0 = 383u;
                __ps.WriteU16(c.V0 + 566, (ushort)c.A0);
                c.V0 = 2147942400u;
                c.V0 = __ps.ReadU32(c.V0 + 12420);
                c.V1 = 391u;
                __ps.WriteU16(c.V0 + 630, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = __ps.ReadU32(c.V0 + 12420);
                __ps.WriteU16(c.V0 + 694, (ushort)c.A0);
                c.V0 = 2147942400u;
                c.V0 = __ps.ReadU32(c.V0 + 12420);
                __ps.WriteU16(c.V0 + 758, (ushort)c.V1);
                goto L_NextStep;
                // Each frame X moves +1 when counter S0+128 is odd and -1 when it is even, so it
                // wobbles by one unit while Y drops by one.
                L_MoveUp:
                c.V0 = __ps.ReadU16(c.S0 + 128);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0)
                {
                    c.V0 = __ps.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 1u;
                }
                else
                {
                    c.V0 = __ps.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 1u;
                }
                __ps.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = __ps.ReadU16(c.S0 + 6);
                c.V1 = __ps.ReadU16(c.S0 + 128);
                c.V0 = c.V0 - 1u;
                // Shifting left by 16 tests only the low 16 bits of the decremented counter.
                // Starting from 64, the rise lasts 64 frames and Y ends 64 lower. A counter of 0
                // on entry wraps to 65535 and keeps counting.
                c.V1 = c.V1 - 1u;
                __ps.WriteU16(c.S0 + 128, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0)
                {
                    __ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                    goto L_Return;
                }
                __ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                // Once the counter reaches zero, calls BO2_PlaySfxPositional with A0=1653 and
                // moves to step 3.
                c.A0 = 1653u;
                c.RA = 2149208668u;
                BO2_PlaySfxPositional(c, m);
                goto L_NextStep;
            }
            // Step 3 waits while the word at 2149056512+2932 is nonzero. Once that word is zero,
            // it loads a 96-frame descent counter, rewrites the table and advances to step 4.
            c.V0 = 2149056512u;
            c.V0 = __ps.ReadU32(c.V0 + 2932);
            if (c.V0 != 0)
            {
                c.V0 = 96u;
                goto L_Return;
            }
            c.V0 = 96u;
            __ps.WriteU16(c.S0 + 128, (ushort)c.V0);
            // Writes the same nine table offsets as L_AfterSpawn, now with 421, 422, 423, 422 and
            // 420, 424, 425, 424, 425.
            c.V1 = 2147942400u;
            c.V1 = __ps.ReadU32(c.V1 + 12420);
            c.V0 = 421u;
            __ps.WriteU16(c.V1 + 520, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = __ps.ReadU32(c.V0 + 12420);
            c.A0 = 422u;
            __ps.WriteU16(c.V0 + 584, (ushort)c.A0);
            c.V1 = 2147942400u;
            c.V1 = __ps.ReadU32(c.V1 + 12420);
            c.V0 = 423u;
            __ps.WriteU16(c.V1 + 648, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = __ps.ReadU32(c.V0 + 12420);
            __ps.WriteU16(c.V0 + 712, (ushort)c.A0);
            c.V1 = 2147942400u;
            c.V1 = __ps.ReadU32(c.V1 + 12420);
            c.V0 = 420u;
            __ps.WriteU16(c.V1 + 502, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = __ps.ReadU32(c.V0 + 12420);
            c.A0 = 424u;
            __ps.WriteU16(c.V0 + 566, (ushort)c.A0);
            c.V0 = 2147942400u;
            c.V0 = __ps.ReadU32(c.V0 + 12420);
            c.V1 = 425u;
            __ps.WriteU16(c.V0 + 630, (ushort)c.V1);
            c.V0 = 2147942400u;
            c.V0 = __ps.ReadU32(c.V0 + 12420);
            __ps.WriteU16(c.V0 + 694, (ushort)c.A0);
            c.V0 = 2147942400u;
            c.V0 = __ps.ReadU32(c.V0 + 12420);
            __ps.WriteU16(c.V0 + 758, (ushort)c.V1);
            goto L_NextStep;
            // Same wobble as the rise, but Y grows by one. When the 96-frame counter expires the
            // step becomes 5, and every later frame returns at once.
            L_MoveDown:
            c.V0 = __ps.ReadU16(c.S0 + 128);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0)
            {
                c.V0 = __ps.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 1u;
            }
            else
            {
                c.V0 = __ps.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 1u;
            }
            __ps.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = __ps.ReadU16(c.S0 + 6);
            c.V1 = __ps.ReadU16(c.S0 + 128);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 - 1u;
            __ps.WriteU16(c.S0 + 128, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0)
            {
                __ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                goto L_Return;
            }
            __ps.WriteU16(c.S0 + 6, (ushort)c.V0);
            L_NextStep:
            c.V0 = __ps.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1u;
            __ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_Return;
            // While the word at 2149056512+2932 is nonzero, S0+22 alternates between 1 and 2,
            // following bit 0 of the halfword at 2147745792-13928. Otherwise S0+22 is 0. This
            // state never changes the step.
            L_State16:
            c.V0 = 2149056512u;
            c.V0 = __ps.ReadU32(c.V0 + 2932);
            if (c.V0 != 0)
            {
                c.V0 = 2147745792u;
                c.V0 = __ps.ReadU16(c.V0 - 13928);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 + 1u;
                __ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                goto L_Return;
            }
            __ps.WriteU16(c.S0 + 22, (ushort)0);
            goto L_Return;
            // Prints S0+86, sign-extended, with FntPrint using the format string at
            // 2149187584+8032. The halfword at 2148073472+29848 then adjusts S0+86.
            L_Debug:
            c.A1 = (uint)(short)__ps.ReadU16(c.S0 + 86);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 8032u;
            c.RA = 2149209020u;
            SoTN_main.FntPrint(c, m);
            // Bit 0x80 raises S0+86 once per press. Bit 0 of S0+48 latches the press so a held bit
            // does not repeat, and clearing the bit resets the latch. While the latch is set, the
            // call returns here and skips the 0x20 check.
            c.V0 = 2148073472u;
            c.V0 = __ps.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0)
            {
                c.V0 = __ps.ReadU16(c.S0 + 48);
                if (c.V0 != 0)
                {
                    goto L_Return;
                }
                c.V0 = __ps.ReadU16(c.S0 + 86);
                c.V1 = __ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                __ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                __ps.WriteU16(c.S0 + 48, (ushort)c.V1);
            }
            else
            {
                __ps.WriteU16(c.S0 + 48, (ushort)0);
            }
            // Bit 0x20 lowers S0+86 the same way, latched in S0+46. For example, S0+86=1 with 0x80
            // pressed on one frame and 0x20 on a later frame gives 2, then 1.
            c.V0 = 2148073472u;
            c.V0 = __ps.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0)
            {
                c.V0 = __ps.ReadU16(c.S0 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = __ps.ReadU16(c.S0 + 86);
                    c.V1 = __ps.ReadU16(c.S0 + 46);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    __ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                    __ps.WriteU16(c.S0 + 46, (ushort)c.V1);
                }
            }
            else
            {
                __ps.WriteU16(c.S0 + 46, (ushort)0);
            }
            // Restores RA and S0 and pops the frame, so the caller's S0 is intact.
            L_Return:
            c.RA = __ps.ReadU32(c.SP + 20);
            c.S0 = __ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CutsceneUnk1(ZalriVel.Runtime.Context.CpuContext context, ZalriVel.Runtime.Memory.IMemory memory)
        {
            // When PreHook.Run returns false the body is skipped, and registers and memory stay as
            // the hook left them.
            if(!PreHook.Run(ScriptFunctions_bo2.BO2_CutsceneUnk1, context, memory))
                return;
            BO2_CutsceneUnk1_Impl(context, memory);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CutsceneUnk1_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
         
            // Resets the scene block at 2149253120. Halfwords +26698 and +26700 get 2. +26702 (the
            // record index BO2_CutsceneUnk4 reads) and +26706 are zeroed. Bytes +26710 and +26711
            // become 0 and 8.
            c.V0 = 2u;
            c.At = 2149253120u;
            mem.WriteU16(c.At + 26700, (ushort)c.V0);
            c.At = 2149253120u;
            mem.WriteU16(c.At + 26698, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16(c.V0 + 26696);
            c.V1 = 8u;
      
            c.At = 2149253120u;
            mem.WriteU16(c.At + 26702, (ushort)0);
            c.At = 2149253120u;
            mem.WriteU16(c.At + 26706, (ushort)0);
            c.At = 2149253120u;
            mem.WriteU8(c.At + 26710, (byte)0);
            c.At = 2149253120u;
            mem.WriteU8(c.At + 26711, (byte)c.V1);
            // +26694 becomes +26696 plus 20; for example, 100 gives 120. BO2_CutsceneUnk4 copies
            // +26694 into a record's +10 field.
            c.V0 = c.V0 + 20u;
            c.At = 2149253120u;
            mem.WriteU16(c.At + 26694, (ushort)c.V0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_SetCutsceneScript(ZalriVel.Runtime.Context.CpuContext context, ZalriVel.Runtime.Memory.IMemory memory)
        {
            if (!PreHook.Run(ScriptFunctions_bo2.BO2_SetCutsceneScript, context, memory))
                return;
            BO2_SetCutsceneScript_Impl(context, memory);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_SetCutsceneScript_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Frame of 32 bytes holding S0 at SP+16, S1 at SP+20 and RA at SP+24. The incoming A0
            // is kept in S1 across the calls.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20, (uint)c.S1);
            /* addiu $s1, $a0, 0 */
            c.S1 = (uint)(c.A0 + 0);
            /* addiu $a0, $zero, 6 */
            c.A0 = (uint)(0 + 6);
            // Calls the function pointer stored at 2147745792-14408 with A0=6 and A1=7. Its V0,
            // sign-extended from 16 bits, is the record index stored at 2149253120+26744. A result
            // of 0xFFFF becomes -1.
            c.V0 = 2147745792u;
            /* lw $v0, -0x3848($v0) */
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            /* addiu $a1, $zero, 7 */
            c.A1 = (uint)(0 + 7);
            /* sw $ra, 0x18($sp) */
            mem.WriteU32(c.SP + 24, (uint)c.RA);
            /* sw $s0, 0x10($sp) */
            mem.WriteU32(c.SP + 16, (uint)c.S0);
            c.RA = 2149209308u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 26744;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V1 = unchecked((uint)-1);
            // On -1 the index slot ends up zeroed and V0=0 is returned without touching the rest
            // of the block. Otherwise the saved A0 goes to +26688, +26748 is cleared, and +26736
            // and +26740 get -1.
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S0, (uint)c.V0);
            }
            else
            {
                mem.WriteU32(c.S0, (uint)c.V0);
                mem.WriteU32(c.S0, 0u);
                c.V0 = 0u;
                goto L_801A4F80;
            }
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26688, (uint)c.S1);
            c.At = 2149253120u;
            mem.WriteU16(c.At + 26748, (ushort)0);
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26740, (uint)c.V1);
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26736, (uint)c.V1);

            c.RA = 2149209388u;
            // BO2_CutsceneUnk1 runs, subject to its hook, before the records are set up.
            BO2_CutsceneUnk1(c, m);
            c.V1 = mem.ReadU32((uint)c.S0);
            // Record address = index*52 + (2148007936+28652). The shifts and adds build 3v, 12v,
            // 13v, then 52v; index 2 gives offset 104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.V0 = c.V0 + c.V1;
            c.At = 2149253120u;
            // The first word of each record is read as the address of the next. The first six
            // addresses in the chain are saved at +26712..+26732, 4 bytes apart, and each visited
            // record gets halfword 8 at +50. BO2_CutsceneUnk4 indexes this array.
            mem.WriteU32(c.At + 26712, (uint)c.V0);
            /* lw $v1, 0($v0) */
            c.V1 = mem.ReadU32((uint)c.V0);
            c.A2 = 8u;
            /* sh $a2, 0x32($v0) */
            mem.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26716, (uint)c.V1);
            /* lw $v0, 0($v1) */
            c.V0 = mem.ReadU32((uint)c.V1);
            /* sh $a2, 0x32($v1) */
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26720, (uint)c.V0);
            /* lw $v1, 0($v0) */
            c.V1 = mem.ReadU32((uint)c.V0);
            /* sh $a2, 0x32($v0) */
            mem.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26724, (uint)c.V1);
            /* lw $a0, 0($v1) */
            c.A0 = mem.ReadU32((uint)c.V1);
            /* sh $a2, 0x32($v1) */
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26728, (uint)c.A0);
            /* lw $a1, 0($a0) */
            c.A1 = mem.ReadU32((uint)c.A0);
            // V0=1 is the success result; no later line on this path changes V0.
            c.V0 = 1u;
            /* sh $a2, 0x32($a0) */
            mem.WriteU16(c.A0 + 50, (ushort)c.A2);
            c.At = 2149253120u;
            mem.WriteU32(c.At + 26732, (uint)c.A1);
            /* lw $v1, 0($a1) */
            c.V1 = mem.ReadU32((uint)c.A1);
            c.A0 = 4u;
            /* sb $a0, 7($a1) */
            mem.WriteU8(c.A1 + 7, (byte)c.A0);
            c.A0 = 3u;
            /* sh $a2, 0x32($a1) */
            mem.WriteU16(c.A1 + 50, (ushort)c.A2);
            // The sixth record's byte +7 becomes 4. The seventh record gets +7=3 and, in four
            // 12-byte groups, byte 255 at +4/+16/+28/+40 with zeros in the next three bytes. It
            // also gets halfwords 4 at +8/+32, 248 at +20/+44, and 509 at +38.
            c.A1 = 255u;
            /* sb $a0, 7($v1) */
            mem.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 4u;
            /* sb $a1, 0x28($v1) */
            mem.WriteU8(c.V1 + 40, (byte)c.A1);
            /* sb $a1, 0x1c($v1) */
            mem.WriteU8(c.V1 + 28, (byte)c.A1);
            /* sb $a1, 0x10($v1) */
            mem.WriteU8(c.V1 + 16, (byte)c.A1);
            /* sb $a1, 4($v1) */
            mem.WriteU8(c.V1 + 4, (byte)c.A1);
            /* sb $zero, 0x29($v1) */
            mem.WriteU8(c.V1 + 41, (byte)0);
            /* sb $zero, 0x1d($v1) */
            mem.WriteU8(c.V1 + 29, (byte)0);
            /* sb $zero, 0x11($v1) */
            mem.WriteU8(c.V1 + 17, (byte)0);
            /* sb $zero, 5($v1) */
            mem.WriteU8(c.V1 + 5, (byte)0);
            /* sb $zero, 0x2a($v1) */
            mem.WriteU8(c.V1 + 42, (byte)0);
            /* sb $zero, 0x1e($v1) */
            mem.WriteU8(c.V1 + 30, (byte)0);
            /* sb $zero, 0x12($v1) */
            mem.WriteU8(c.V1 + 18, (byte)0);
            /* sb $zero, 6($v1) */
            mem.WriteU8(c.V1 + 6, (byte)0);
            /* sh $a0, 0x20($v1) */
            mem.WriteU16(c.V1 + 32, (ushort)c.A0);
            /* sh $a0, 8($v1) */
            mem.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 248u;
            /* sh $a0, 0x2c($v1) */
            mem.WriteU16(c.V1 + 44, (ushort)c.A0);
            /* sh $a0, 0x14($v1) */
            mem.WriteU16(c.V1 + 20, (ushort)c.A0);
            c.A0 = 509u;
            /* sh $a0, 0x26($v1) */
            mem.WriteU16(c.V1 + 38, (ushort)c.A0);
            /* sh $a2, 0x32($v1) */
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            /* lw $v1, 0($v1) */
            c.V1 = mem.ReadU32((uint)c.V1);
            // The eighth record gets +7=1, +8=3, +10=47, byte +13=74, bytes +4..+6=255 and
            // +38=508. Every record touched ends with +50 = 8.
            c.A0 = 1u;
            /* sb $a0, 7($v1) */
            mem.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 3u;
            /* sh $a0, 8($v1) */
            mem.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 47u;
            /* sh $a0, 0xa($v1) */
            mem.WriteU16(c.V1 + 10, (ushort)c.A0);
            c.A0 = 74u;
            /* sb $a0, 0xd($v1) */
            mem.WriteU8(c.V1 + 13, (byte)c.A0);
            /* sb $a1, 6($v1) */
            mem.WriteU8(c.V1 + 6, (byte)c.A1);
            /* sb $a1, 5($v1) */
            mem.WriteU8(c.V1 + 5, (byte)c.A1);
            /* sb $a1, 4($v1) */
            mem.WriteU8(c.V1 + 4, (byte)c.A1);
            c.A0 = 508u;
            /* sh $a0, 0x26($v1) */
            mem.WriteU16(c.V1 + 38, (ushort)c.A0);
            /* sh $a2, 0x32($v1) */
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            // Both the success path and the -1 path restore RA, S1 and S0 here.
            L_801A4F80:
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CutsceneUnk3(ZalriVel.Runtime.Context.CpuContext context, ZalriVel.Runtime.Memory.IMemory memory)
        {
            if (!PreHook.Run(ScriptFunctions_bo2.BO2_CutsceneUnk3, context, memory))
                return;
            BO2_CutsceneUnk3_Impl(context, memory);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CutsceneUnk3_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            // The argument is reduced to its low 16 bits, sign-extended. The RECT built at SP+16
            // for ClearImage is x=0, y=12*n+384, w=64, h=12, cleared to r=g=b=0 through A1..A3.
            // For n=2, y=408.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            /* sll $v0, $a0, 1 */
            c.V0 = c.A0 << 1;
            /* addu $v0, $v0, $a0 */
            c.V0 = c.V0 + c.A0;
            /* sll $v0, $v0, 2 */
            c.V0 = c.V0 << 2;
            /* addiu $v0, $v0, 0x180 */
            c.V0 = c.V0 + 384;
            /* sh $v0, 0x12($sp) */
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            /* addiu $v0, $zero, 0x40 */
            c.V0 = 0 + 64;
            /* sh $v0, 0x14($sp) */
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            /* addiu $v0, $zero, 0xc */
            c.V0 = 0 + 12;
            /* addiu $a0, $sp, 0x10 */
            c.A0 = (uint)(c.SP + 16);
            /* addiu $a1, $zero, 0 */
            c.A1 = (uint)(0 + 0);
            /* addiu $a2, $zero, 0 */
            c.A2 = (uint)(0 + 0);
            /* addiu $a3, $zero, 0 */
            c.A3 = (uint)(0 + 0);
            /* sw $ra, 0x18($sp) */
            mem.WriteU32(c.SP + 24, (uint)c.RA);
            /* sh $zero, 0x10($sp) */
            mem.WriteU16(c.SP + 16, (ushort)0);
            /* sh $v0, 0x16($sp) */
            mem.WriteU16(c.SP + 22, (ushort)c.V0);

            c.RA = 2149209796u;
            SoTN_main.ClearImage(c, m);
            /* lw $ra, 0x18($sp) */
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.SP = c.SP + 32;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CutsceneUnk4(ZalriVel.Runtime.Context.CpuContext context, ZalriVel.Runtime.Memory.IMemory memory)
        {
            if (!PreHook.Run(ScriptFunctions_bo2.BO2_CutsceneUnk4, context, memory))
                return;
            BO2_CutsceneUnk4_Impl(context, memory);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_CutsceneUnk4_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16, (uint)c.S0);
            // S0 points at the index halfword at 2149253120+26702, which BO2_CutsceneUnk1 zeroes.
            // S0+10 is the pointer array that BO2_SetCutsceneScript filled (26702+10 = 26712).
            c.S0 = 2149253120u;
            c.S0 = c.S0 + 26702;
            /* sw $ra, 0x14($sp) */
            mem.WriteU32(c.SP + 20, (uint)c.RA);
            // Passes the index to BO2_CutsceneUnk3 to clear its row, then rereads it afterwards
            // because that call replaces A0.
            c.A0 = (uint)((int)(short)mem.ReadU16((uint)c.S0));
            c.RA = 2149209844u;
            BO2_CutsceneUnk3(c, m);
            // index*4 + S0 + 10 selects one array entry. Index 1 reads the word at +26716, the
            // second record in the chain.
            c.V0 = (uint)((int)(short)mem.ReadU16((uint)c.S0));
            /* sll $v0, $v0, 2 */
            c.V0 = c.V0 << 2;
            /* addu $v0, $s0, $v0 */
            c.V0 = c.S0 + c.V0;
            /* lw $v1, 0xa($v0) */
            c.V1 = mem.ReadU32((uint)(c.V0 + 10));
            c.V0 = 16u;
            /* sh $v0, 0x1a($v1) */
            mem.WriteU16(c.V1 + 26, (ushort)c.V0);
            // Fields come from the shared block: +14 from +26708, +10 from +26694 (set by
            // BO2_CutsceneUnk1), and +8 from +26692 plus 4.
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16((uint)(c.V0 + 26708));
            /* sh $v0, 0xe($v1) */
            mem.WriteU16(c.V1 + 14, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16((uint)(c.V0 + 26694));
            /* sb $zero, 0xc($v1) */
            mem.WriteU8(c.V1 + 12, (byte)0);
            /* sh $v0, 0xa($v1) */
            mem.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU16((uint)(c.V0 + 26692));
            c.V0 = c.V0 + 4u;
            /* sh $v0, 8($v1) */
            mem.WriteU16(c.V1 + 8, (ushort)c.V0);
            c.A0 = (uint)((int)(short)mem.ReadU16((uint)c.S0));
            c.V0 = 192u;
            /* sb $v0, 0x18($v1) */
            mem.WriteU8(c.V1 + 24, (byte)c.V0);
            c.V0 = 12u;
            /* sb $v0, 0x19($v1) */
            mem.WriteU8(c.V1 + 25, (byte)c.V0);
            c.V0 = 511u;
            /* sh $v0, 0x26($v1) */
            mem.WriteU16(c.V1 + 38, (ushort)c.V0);
            /* sh $zero, 0x32($v1) */
            mem.WriteU16(c.V1 + 50, (ushort)0);

            // Byte +13 gets 12*index - 128, truncated to 8 bits. This equals the low byte of the
            // row y=12*index+384 that BO2_CutsceneUnk3 cleared, since 384 and -128 differ by 512.
            // Index 1 gives 140 either way.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128u;
            /* sb $v0, 0xd($v1) */
            mem.WriteU8(c.V1 + 13, (byte)c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }
        
    }
}
