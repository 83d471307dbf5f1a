/*
 * Runs one frame of behaviour for the entity whose address arrives in A0. The entity's halfword at
 * +44 selects a step and the halfword at +46 a sub-step. Two checks at the top can force step 14
 * or step 18. The step value is then compared against fixed constants, and several steps look up
 * their sub-step in a table of 4-byte code addresses in memory, matching each address back to a
 * label. Branches animate, move, spawn children or call routines through fixed or loaded
 * addresses, then normally meet at L84, which clamps the position and copies four fields from
 * tables picked by +86. S3 holds the entity pointer for the whole call, and the caller's S0–S6 and
 * RA sit in a 72-byte stack frame until the end.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dre {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySuccubus(CpuContext ctx, IMemory memory) {
            // The cast requires the IMemory passed in to be a PSMemory; any other implementation
            // makes this line throw InvalidCastException before any state changes.
            PSMemory ram = (PSMemory)memory;

            // Opens a 72-byte frame. The saved registers occupy SP+40 through SP+68, and the same
            // slots are read back just before SP is restored at the very end.
            ctx.SP = unchecked(ctx.SP - 72U);

            // S3 is stored before anything else touches it because the next line overwrites it
            // with the entity pointer; the caller's value only comes back in the epilogue.
            ram.WriteU32(unchecked(ctx.SP + 52U), ctx.S3);

            ctx.S3 = ctx.A0;

            // A1 receives the shared word at 2149056512+1632, which later branches set to 0 or 6.
            // It becomes FntPrint's second argument.
            ctx.A1 = unchecked(2149056512U);

            ctx.A1 = ram.ReadU32(unchecked(ctx.A1 + 1632U));

            // A0 is set to 2149122048+5928 as FntPrint's first argument.
            ctx.A0 = unchecked(2149122048U);

            ctx.A0 = unchecked(ctx.A0 + 5928U);

            // The remaining callee-saved registers and RA are stored only after the argument
            // setup. The order does not matter because none of these registers has changed yet.
            ram.WriteU32(unchecked(ctx.SP + 68U), ctx.RA);

            ram.WriteU32(unchecked(ctx.SP + 64U), ctx.S6);

            ram.WriteU32(unchecked(ctx.SP + 60U), ctx.S5);

            ram.WriteU32(unchecked(ctx.SP + 56U), ctx.S4);

            ram.WriteU32(unchecked(ctx.SP + 48U), ctx.S2);

            ram.WriteU32(unchecked(ctx.SP + 44U), ctx.S1);

            ram.WriteU32(unchecked(ctx.SP + 40U), ctx.S0);

            // Before each call RA is loaded with the return address that a real call at that point
            // would leave, so the register state matches one. Every call in this method repeats
            // this.
            ctx.RA = unchecked(2149130560U);

            // FntPrint runs on every frame, before any step logic and whatever the step is.
            SoTN_main.FntPrint(ctx, memory);

            // Step 14 is forced when the low two bits of the byte at +72 are nonzero and the step
            // at +44 is odd. Example: step 5 with +72 = 2 gives 2 & 3 = 2 and 5 & 1 = 1, so
            // SetStep_dre(14) runs. Step 14 is even, so it never forces itself again.
            ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 72U));

            ctx.V0 = unchecked(ctx.V0 & 3U);

            if (ctx.V0 != 0U) {
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 44U));

                ctx.V0 = unchecked(ctx.V0 & 1U);

                if (ctx.V0 != 0U) {
                    ctx.A0 = unchecked(14U);

                    ctx.RA = unchecked(2149130608U);

                    SetStep_dre(ctx, memory);

                }

            }

            // Bit 256 of the word at +52 forces step 18 unless +44 already reads 18. On that path
            // +60 is cleared first and then SetStep_dre is called with 18.
            ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 52U));

            ctx.V0 = unchecked(ctx.V0 & 256U);

            if (ctx.V0 == 0U) {
                ctx.V0 = unchecked(18U);

            }
            else {
                ctx.V0 = unchecked(18U);

                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 44U));

                // When the step is already 18 the code jumps to L0 with V1 = 18 and V0 = 9,
                // skipping the reread below. The comparison at L0 then takes the path for steps
                // above 10.
                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked(9U);

                    goto L0;
                }

                ctx.V0 = unchecked(9U);

                // +60 is cleared before the forced change. Elsewhere it is set to 0 or 3 as other
                // sub-steps begin.
                ram.WriteU16(unchecked(ctx.S3 + 60U), (ushort)0);

                ctx.A0 = unchecked(18U);

                ctx.RA = unchecked(2149130656U);

                SetStep_dre(ctx, memory);

            }

            // +44 is read again here, after any SetStep_dre call above, instead of reusing the
            // value tested earlier. This line feeds the dispatch at L0.
            ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 44U));

            ctx.V0 = unchecked(9U);

        // The step in V1 is classified by comparisons in search order. First 9, then below or
        // above 10, then 3 or 14 as the next split, and so on down to single values.
        L0:;
            // target receives each address loaded from a sub-step table so it can be matched
            // against the known label addresses.
            uint target;

            // Step 9 is the only value that leaves this if-block by falling through. It continues
            // at the six-entry sub-step table after the block closes. Every other value ends in a
            // goto.
            if (ctx.V1 == ctx.V0) {
                ctx.V0 = unchecked((uint)((int)ctx.V1 < 10 ? 1 : 0));

            }
            else {
                // Steps 0–9 are handled inside this arm; values of 10 and above go to the
                // comparisons that start with 14.
                ctx.V0 = unchecked((uint)((int)ctx.V1 < 10 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    // S0 = 3 is set on both paths. It is used again later: L19 compares the
                    // sub-step with S0 to find sub-step 3, and L34 compares the word at +80 with
                    // it.
                    ctx.S0 = unchecked(3U);

                }
                else {
                    ctx.S0 = unchecked(3U);

                    if (ctx.V1 == ctx.S0) {
                        ctx.V0 = unchecked((uint)((int)ctx.V1 < 4 ? 1 : 0));

                        goto L10;
                    }

                    // Of steps 0–2, step 1 goes to L2 and step 2 goes to L4. Step 0 reaches L1.
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 4 ? 1 : 0));

                    if (ctx.V0 == 0U) {
                        ctx.V0 = unchecked(1U);

                    }
                    else {
                        ctx.V0 = unchecked(1U);

                        if (ctx.V1 == ctx.V0) {
                            ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                            goto L2;
                        }

                        ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                        if (ctx.V0 == 0U) {
                            goto L4;
                        }

                        if (ctx.V1 != 0U) {
                            goto L84;
                        }

                        goto L1;
                    }

                    // Of steps 4–8, step 5 goes to L34 and step 4 goes to L19 with V0 = 1. Step 7
                    // goes to L35 and step 8 goes to L44 with V0 = 1. Step 6 has no branch and
                    // ends at L84.
                    ctx.V0 = unchecked(5U);

                    if (ctx.V1 == ctx.V0) {
                        ctx.V0 = unchecked((uint)((int)ctx.V1 < 5 ? 1 : 0));

                        goto L34;
                    }

                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 5 ? 1 : 0));

                    if (ctx.V0 != 0U) {
                        ctx.V0 = unchecked(1U);

                        goto L19;
                    }

                    ctx.V0 = unchecked(1U);

                    ctx.V0 = unchecked(7U);

                    if (ctx.V1 == ctx.V0) {
                        ctx.V0 = unchecked(8U);

                        goto L35;
                    }

                    ctx.V0 = unchecked(8U);

                    if (ctx.V1 == ctx.V0) {
                        ctx.V0 = unchecked(1U);

                        goto L44;
                    }

                    ctx.V0 = unchecked(1U);

                    goto L84;
                }

                // For steps 10 and above: 14 goes to L82, 12 to L70, 13 to L56 and 11 to L58. Step
                // 16 goes to L42, 15 to L41, 18 to L24 and 255 to L83. Step 10, step 17 and any
                // other value go straight to L84.
                ctx.V0 = unchecked(14U);

                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 15 ? 1 : 0));

                    goto L82;
                }

                ctx.V0 = unchecked((uint)((int)ctx.V1 < 15 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(12U);

                }
                else {
                    ctx.V0 = unchecked(12U);

                    if (ctx.V1 == ctx.V0) {
                        ctx.V0 = unchecked((uint)((int)ctx.V1 < 13 ? 1 : 0));

                        goto L70;
                    }

                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 13 ? 1 : 0));

                    if (ctx.V0 == 0U) {
                        ctx.V0 = unchecked(11U);

                        goto L56;
                    }

                    ctx.V0 = unchecked(11U);

                    if (ctx.V1 != ctx.V0) {
                        goto L84;
                    }

                    goto L58;
                }

                ctx.V0 = unchecked(16U);

                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 16 ? 1 : 0));

                    goto L42;
                }

                ctx.V0 = unchecked((uint)((int)ctx.V1 < 16 ? 1 : 0));

                if (ctx.V0 != 0U) {
                    ctx.V0 = unchecked(18U);

                    goto L41;
                }

                ctx.V0 = unchecked(18U);

                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked(255U);

                    goto L24;
                }

                ctx.V0 = unchecked(255U);

                if (ctx.V1 != ctx.V0) {
                    goto L84;
                }

                goto L83;

            // Step 0 initialises the entity. InitializeEntity_dre receives 2149056512+1232, +86 is
            // set to 82 and step 1 is requested. A child is then created with A0 = 27 and A1
            // pointing 188 bytes past this entity. Execution falls into the step-1 code in the
            // same frame.
            L1:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1232U);

                ctx.RA = unchecked(2149130888U);

                InitializeEntity_dre(ctx, memory);

                ctx.V0 = unchecked(82U);

                ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V0);

                ctx.A0 = unchecked(1U);

                ctx.RA = unchecked(2149130904U);

                SetStep_dre(ctx, memory);

                ctx.A0 = unchecked(27U);

                ctx.A1 = unchecked(ctx.S3 + 188U);

                ctx.RA = unchecked(2149130916U);

                CreateEntityFromCurrentEntity_dre(ctx, memory);

            // Step 1 acts when either the byte at 2147745792-16704 or the word at 2148073472+30996
            // is nonzero. With both zero it goes to L3, which only refreshes +86 and tests one
            // flag.
            L2:;
                ctx.V0 = unchecked(2147745792U);

                ctx.V0 = ram.ReadU8(unchecked(ctx.V0 - 16704U));

                if (ctx.V0 != 0U) {
                    ctx.A0 = unchecked(4U);

                }
                else {
                    ctx.A0 = unchecked(4U);

                    ctx.V0 = unchecked(2148073472U);

                    ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 30996U));

                    if (ctx.V0 == 0U) {
                        goto L3;
                    }

                }

                // On that trigger +20 is cleared and the entity is placed so that X plus the
                // shared offset at 2147942400+12430 equals 416, and Y plus the offset at +12434
                // equals 175. Example: an X offset of 100 gives a stored X of 316.
                ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)0);

                ctx.V1 = unchecked(2147942400U);

                ctx.V1 = ram.ReadU16(unchecked(ctx.V1 + 12430U));

                ctx.V0 = unchecked(416U);

                ctx.V0 = unchecked(ctx.V0 - ctx.V1);

                ram.WriteU16(unchecked(ctx.S3 + 2U), (ushort)ctx.V0);

                ctx.V1 = unchecked(2147942400U);

                ctx.V1 = ram.ReadU16(unchecked(ctx.V1 + 12434U));

                ctx.V0 = unchecked(175U);

                ctx.V0 = unchecked(ctx.V0 - ctx.V1);

                ram.WriteU16(unchecked(ctx.S3 + 6U), (ushort)ctx.V0);

                // A0 still holds 4 from the branch above, so this call requests step 4. The value
                // 3 is written to +46 after the call returns, so it overrides whatever the call
                // left there.
                ctx.RA = unchecked(2149131004U);

                SetStep_dre(ctx, memory);

                ctx.V0 = unchecked(3U);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

            L3:;
                // +86 is set to 82 on both paths. If bit 4 of the shared word at 2149187584+16260
                // is set, step 2 is also requested.
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V1 = unchecked(82U);

                ctx.V0 = unchecked(ctx.V0 & 4U);

                if (ctx.V0 == 0U) {
                    ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V1);

                    goto L84;
                }

                ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V1);

                ctx.A0 = unchecked(2U);

                ctx.RA = unchecked(2149131044U);

                SetStep_dre(ctx, memory);

                goto L84;

            // Step 2: a nonzero word at 2149187584+16084 triggers SetSubStep_dre(4). The sub-step
            // at +46 is read only after that call.
            L4:;
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16084U));

                if (ctx.V0 != 0U) {
                    ctx.A0 = unchecked(4U);

                    ctx.RA = unchecked(2149131080U);

                    SetSubStep_dre(ctx, memory);

                }

                // The sub-step is compared unsigned against 5, so only 0–4 index the five-entry
                // table at 2149122048+5976, and 5 or more ends at L84. Each loaded entry is
                // matched to a label. An address that matches none is run through Dispatcher.Call,
                // and the method returns at once, skipping all of L84.
                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ctx.V0 = unchecked((uint)(ctx.V1 < 5U ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(ctx.V1 << 2);

                    goto L84;
                }

                ctx.V0 = unchecked(ctx.V1 << 2);

                ctx.At = unchecked(2149122048U);

                ctx.At = unchecked(ctx.At + ctx.V0);

                ctx.V0 = ram.ReadU32(unchecked(ctx.At + 5976U));

                target = ctx.V0;

                if (target == 2149131124U) {
                    goto L5;
                }

                if (target == 2149131156U) {
                    goto L6;
                }

                if (target == 2149131204U) {
                    goto L7;
                }

                if (target == 2149131220U) {
                    goto L8;
                }

                if (target == 2149131244U) {
                    goto L9;
                }

                Dispatcher.Call(ctx, memory, ctx.V0);

                return;

            // Animates with the data at 2149056512+1948, then tests bit 1024 of the word at
            // 2149187584+16260. Throughout steps 1–3 and 18, each sub-step waits on its own bit of
            // that word before moving on.
            L5:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1948U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149131140U);

                AnimateEntity_dre(ctx, memory);

                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V0 = unchecked(ctx.V0 & 1024U);

                goto L22;

            // Animates with 2149056512+1964. Only when bit 2048 is set does +86 become 84; L13
            // then requests sub-step 2.
            L6:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1964U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149131172U);

                AnimateEntity_dre(ctx, memory);

                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V0 = unchecked(ctx.V0 & 2048U);

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(84U);

                    goto L84;
                }

                ctx.V0 = unchecked(84U);

                ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V0);

                goto L13;

            // No animation call in this sub-step. Bit 4096 leads through L15 to SetSubStep_dre(3).
            L7:;
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V0 = unchecked(ctx.V0 & 4096U);

                goto L15;

            // +86 = 83 is written on every frame spent here. Bit 8192 reaches L32, which requests
            // sub-step 4.
            L8:;
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V1 = unchecked(83U);

                ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V1);

                ctx.V0 = unchecked(ctx.V0 & 8192U);

                goto L32;

            // +86 = 84 is written every frame. Bit 32 requests a new step, 3, rather than a new
            // sub-step.
            L9:;
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V1 = unchecked(84U);

                ctx.V0 = unchecked(ctx.V0 & 32U);

                if (ctx.V0 == 0U) {
                    ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V1);

                    goto L84;
                }

                ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V1);

                ctx.A0 = unchecked(3U);

                ctx.RA = unchecked(2149131276U);

                SetStep_dre(ctx, memory);

                goto L84;

            // Step 3: if the word at 2149187584+16084 is nonzero and +46 is not 0, control jumps
            // to L18 and step 4 is requested. Otherwise the five-entry table at 2149122048+6000 is
            // used, with the same range check and fallback as in step 2.
            L10:;
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16084U));

                if (ctx.V0 != 0U) {
                    ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                    if (ctx.V0 != 0U) {
                        goto L18;
                    }

                }

                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ctx.V0 = unchecked((uint)(ctx.V1 < 5U ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(ctx.V1 << 2);

                    goto L84;
                }

                ctx.V0 = unchecked(ctx.V1 << 2);

                ctx.At = unchecked(2149122048U);

                ctx.At = unchecked(ctx.At + ctx.V0);

                ctx.V0 = ram.ReadU32(unchecked(ctx.At + 6000U));

                target = ctx.V0;

                if (target == 2149131364U) {
                    goto L11;
                }

                if (target == 2149131420U) {
                    goto L12;
                }

                if (target == 2149131476U) {
                    goto L14;
                }

                if (target == 2149131520U) {
                    goto L16;
                }

                if (target == 2149131552U) {
                    goto L17;
                }

                Dispatcher.Call(ctx, memory, ctx.V0);

                return;

            // Places the entity at the same absolute point as step 1 (416, 175), with +20 cleared.
            // It increments +46 and falls into L12's animation in the same frame.
            L11:;
                ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)0);

                ctx.V1 = unchecked(2147942400U);

                ctx.V1 = ram.ReadU16(unchecked(ctx.V1 + 12430U));

                ctx.V0 = unchecked(416U);

                ctx.V0 = unchecked(ctx.V0 - ctx.V1);

                ram.WriteU16(unchecked(ctx.S3 + 2U), (ushort)ctx.V0);

                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ctx.V1 = unchecked(2147942400U);

                ctx.V1 = ram.ReadU16(unchecked(ctx.V1 + 12434U));

                ctx.V0 = unchecked(ctx.V0 + 1U);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                ctx.V0 = unchecked(175U);

                ctx.V0 = unchecked(ctx.V0 - ctx.V1);

                ram.WriteU16(unchecked(ctx.S3 + 6U), (ushort)ctx.V0);

            // Animates with 2149056512+1644. Bit 64 of the shared word leads to L13 and
            // SetSubStep_dre(2).
            L12:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1644U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149131436U);

                AnimateEntity_dre(ctx, memory);

                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V0 = unchecked(ctx.V0 & 64U);

                if (ctx.V0 == 0U) {
                    goto L84;
                }

            // Shared exit used by L6 and L12: requests sub-step 2.
            L13:;
                ctx.A0 = unchecked(2U);

                ctx.RA = unchecked(2149131468U);

                SetSubStep_dre(ctx, memory);

                goto L84;

            // +86 = 4 is written each frame. Bit 128 goes through L15 to SetSubStep_dre(3).
            L14:;
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V1 = unchecked(4U);

                ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V1);

                ctx.V0 = unchecked(ctx.V0 & 128U);

            // Shared exit. V0 holds a masked flag bit: zero ends the frame, and any nonzero value
            // requests sub-step 3.
            L15:;
                if (ctx.V0 == 0U) {
                    goto L84;
                }

                ctx.A0 = unchecked(3U);

                ctx.RA = unchecked(2149131512U);

                SetSubStep_dre(ctx, memory);

                goto L84;

            // Animates with 2149056512+1652. Bit 256 reaches L32 and sub-step 4.
            L16:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1652U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149131536U);

                AnimateEntity_dre(ctx, memory);

                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V0 = unchecked(ctx.V0 & 256U);

                goto L32;

            // Here AnimateEntity_dre's V0 result is tested directly. A nonzero result keeps the
            // frame going to L84, while zero falls into L18 and requests step 4.
            L17:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1664U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149131568U);

                AnimateEntity_dre(ctx, memory);

                if (ctx.V0 != 0U) {
                    goto L84;
                }

            // Shared by L10 and L17: requests step 4.
            L18:;
                ctx.A0 = unchecked(4U);

                ctx.RA = unchecked(2149131584U);

                SetStep_dre(ctx, memory);

                goto L84;

            // Step 4, entered with V0 = 1 and S0 = 3. Sub-step 1 runs the setup below and sub-step
            // 0 animates, moving to sub-step 1 when AnimateEntity_dre returns 0. Sub-step 2 goes
            // to L20 and sub-step 3 to L21; any other value goes to L84.
            L19:;
                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                }
                else {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                    if (ctx.V0 != 0U) {
                        if (ctx.V1 != 0U) {
                            goto L84;
                        }

                    }
                    else {
                        ctx.V0 = unchecked(2U);

                        if (ctx.V1 == ctx.V0) {
                            goto L20;
                        }

                        if (ctx.V1 != ctx.S0) {
                            goto L84;
                        }

                        goto L21;
                    }

                    ctx.A0 = unchecked(2149056512U);

                    ctx.A0 = unchecked(ctx.A0 + 1684U);

                    ctx.A1 = ctx.S3;

                    ctx.RA = unchecked(2149131676U);

                    AnimateEntity_dre(ctx, memory);

                    if (ctx.V0 != 0U) {
                        goto L84;
                    }

                    goto L23;
                }

                // Calls through the function pointer stored at 2147745792-14372 with A0 = 816. It
                // then calls through the pointer at 2147745792-14272 with A0 = 9 and A1 = 2; step
                // 18 calls that same pointer with A1 = 1.
                ctx.V0 = unchecked(2147745792U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 - 14372U));

                ctx.A0 = unchecked(816U);

                ctx.RA = unchecked(2149131712U);

                Dispatcher.Call(ctx, memory, ctx.V0);

                ctx.A0 = unchecked(9U);

                ctx.V0 = unchecked(2147745792U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 - 14272U));

                ctx.A1 = unchecked(2U);

                ctx.RA = unchecked(2149131736U);

                Dispatcher.Call(ctx, memory, ctx.V0);

                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                // 4294705152 is -262144 as a signed word and goes into +12 while +8 is zeroed. +46
                // then moves to 2 and the code falls into L20.
                ctx.V1 = unchecked(4294705152U);

                ram.WriteU32(unchecked(ctx.S3 + 8U), 0U);

                ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V1);

                ctx.V0 = unchecked(ctx.V0 + 1U);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

            // MoveEntity_dre applies the current motion. +12 then gains 8192 per frame and is held
            // at 0 once the sum turns positive. Starting from -262144 it reaches 0 after 32 frames
            // (262144 / 8192).
            L20:;
                ctx.RA = unchecked(2149131768U);

                MoveEntity_dre(ctx, memory);

                ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 12U));

                ctx.V0 = unchecked(ctx.V0 + 8192U);

                if (unchecked((int)ctx.V0) <= 0) {
                    ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                }
                else {
                    // The first store is immediately replaced with 0, so +12 never stays positive
                    // on this path.
                    ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                    ram.WriteU32(unchecked(ctx.S3 + 12U), 0U);

                }

                // Animates with 2149056512+1696 and jumps to L66 with AnimateEntity_dre's result
                // in V0; a zero result requests step 5.
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1696U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149131808U);

                AnimateEntity_dre(ctx, memory);

                goto L66;

            // Sub-step 3 animates with the same data as sub-step 0. It returns to sub-step 1 once
            // GetDistanceToPlayerX_dre reports less than 96, compared as signed.
            L21:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1684U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149131832U);

                AnimateEntity_dre(ctx, memory);

                ctx.RA = unchecked(2149131840U);

                GetDistanceToPlayerX_dre(ctx, memory);

                ctx.V0 = unchecked((uint)((int)ctx.V0 < 96 ? 1 : 0));

            // Shared exit. A zero V0 ends the frame; a nonzero value reaches L23 and
            // SetSubStep_dre(1).
            L22:;
                if (ctx.V0 == 0U) {
                    goto L84;
                }

            L23:;
                ctx.A0 = unchecked(1U);

                ctx.RA = unchecked(2149131860U);

                SetSubStep_dre(ctx, memory);

                goto L84;

            // Step 18 indexes the five-entry table at 2149122048+6024 with +46, using the same
            // range check and fallback.
            L24:;
                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ctx.V0 = unchecked((uint)(ctx.V1 < 5U ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(ctx.V1 << 2);

                    goto L84;
                }

                ctx.V0 = unchecked(ctx.V1 << 2);

                ctx.At = unchecked(2149122048U);

                ctx.At = unchecked(ctx.At + ctx.V0);

                ctx.V0 = ram.ReadU32(unchecked(ctx.At + 6024U));

                target = ctx.V0;

                if (target == 2149131912U) {
                    goto L25;
                }

                if (target == 2149132052U) {
                    goto L26;
                }

                if (target == 2149132108U) {
                    goto L28;
                }

                if (target == 2149132348U) {
                    goto L31;
                }

                if (target == 2149132404U) {
                    goto L33;
                }

                Dispatcher.Call(ctx, memory, ctx.V0);

                return;

            // Entry actions, in order: call 2149188716 with A0 = 2171, create a child with A0 = 32
            // from 2148007936-14664, and set the halfword at 2148007936-14616 to 1. Then clear the
            // word at 2149056512+1632, set bit 2 of the word at +1636, and call the -14272 pointer
            // with A0 = 9, A1 = 1.
            L25:;
                ctx.A0 = unchecked(2171U);

                ctx.RA = unchecked(2149131920U);

                Dispatcher.Call(ctx, memory, 2149188716U);

                ctx.A1 = unchecked(2148007936U);

                ctx.A1 = unchecked(ctx.A1 - 14664U);

                ctx.A0 = unchecked(32U);

                ctx.RA = unchecked(2149131936U);

                CreateEntityFromCurrentEntity_dre(ctx, memory);

                ctx.A0 = unchecked(9U);

                ctx.V0 = unchecked(2149056512U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 1636U));

                ctx.V1 = unchecked(2147745792U);

                ctx.V1 = ram.ReadU32(unchecked(ctx.V1 - 14272U));

                ctx.S0 = unchecked(1U);

                ctx.At = unchecked(2148007936U);

                ram.WriteU16(unchecked(ctx.At - 14616U), (ushort)ctx.S0);

                ctx.At = unchecked(2149056512U);

                ram.WriteU32(unchecked(ctx.At + 1632U), 0U);

                ctx.V0 = unchecked(ctx.V0 | 2U);

                ctx.At = unchecked(2149056512U);

                ram.WriteU32(unchecked(ctx.At + 1636U), ctx.V0);

                ctx.A1 = unchecked(1U);

                ctx.RA = unchecked(2149131996U);

                Dispatcher.Call(ctx, memory, ctx.V1);

                // Both velocity words are zeroed. The absolute Y (signed +6 plus the signed offset
                // at 2147942400+12434) then picks the next sub-step. Below 161 it is sub-step 2.
                // Otherwise +12 = -131072 and sub-step 1, using S0 = 1 set above.
                ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

                ram.WriteU32(unchecked(ctx.S3 + 8U), 0U);

                ram.WriteU32(unchecked(ctx.S3 + 12U), 0U);

                ctx.V0 = unchecked(2147942400U);

                ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V0 + 12434U)));

                ctx.A2 = unchecked(ctx.V1 + ctx.V0);

                ctx.V0 = unchecked((uint)((int)ctx.A2 < 161 ? 1 : 0));

                if (ctx.V0 != 0U) {
                    ctx.V0 = unchecked(2U);

                    goto L27;
                }

                ctx.V0 = unchecked(2U);

                ctx.V0 = unchecked(4294836224U);

                ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.S0);

                goto L84;

            // Rises while slowing. +12 gains 8192 per frame and is stored without a cap. Once the
            // sum turns positive +46 becomes 2. From -131072 that takes 17 frames, the 17th sum
            // being 8192.
            L26:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1896U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149132068U);

                AnimateEntity_dre(ctx, memory);

                ctx.RA = unchecked(2149132076U);

                MoveEntity_dre(ctx, memory);

                ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 12U));

                ctx.V0 = unchecked(ctx.V0 + 8192U);

                if (unchecked((int)ctx.V0) <= 0) {
                    ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                    goto L84;
                }

                ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                ctx.V0 = unchecked(2U);

            L27:;
                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                goto L84;

            // Falls. +12 keeps gaining 8192 per frame with no cap, and nothing else happens until
            // absolute Y reaches 176.
            L28:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1896U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149132124U);

                AnimateEntity_dre(ctx, memory);

                ctx.RA = unchecked(2149132132U);

                MoveEntity_dre(ctx, memory);

                ctx.S0 = unchecked(2147942400U);

                ctx.S0 = unchecked(ctx.S0 + 12434U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 12U));

                ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

                ctx.V0 = unchecked(ctx.V0 + 8192U);

                ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                ctx.V0 = unchecked((uint)(short)ram.ReadU16(ctx.S0));

                ctx.A2 = unchecked(ctx.V1 + ctx.V0);

                ctx.V0 = unchecked((uint)((int)ctx.A2 < 176 ? 1 : 0));

                if (ctx.V0 != 0U) {
                    goto L84;
                }

                // Landing. Calls 2149188716 with A0 = 1606, snaps Y so that absolute Y is 175, and
                // requests sub-step 3.
                ctx.A0 = unchecked(1606U);

                ctx.RA = unchecked(2149132188U);

                Dispatcher.Call(ctx, memory, 2149188716U);

                ctx.A0 = unchecked(3U);

                ctx.V1 = ram.ReadU16(ctx.S0);

                ctx.V0 = unchecked(175U);

                ctx.V0 = unchecked(ctx.V0 - ctx.V1);

                ram.WriteU16(unchecked(ctx.S3 + 6U), (ushort)ctx.V0);

                ctx.RA = unchecked(2149132212U);

                SetSubStep_dre(ctx, memory);

                // The facing on landing comes from absolute X. Under 80 it is 1 and 433 or more it
                // is 0. Otherwise it is GetSideToPlayer_dre's low bit inverted. The same value is
                // copied into the byte at 2149056512+5828. Example: absolute X 60 sets facing 1
                // and the byte to 1.
                ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 2U)));

                ctx.V0 = unchecked(2147942400U);

                ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V0 + 12430U)));

                ctx.S0 = unchecked(ctx.V1 + ctx.V0);

                ctx.V0 = unchecked((uint)((int)ctx.S0 < 80 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(1U);

                }
                else {
                    ctx.V0 = unchecked(1U);

                    ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)ctx.V0);

                    ctx.V0 = unchecked(1U);

                    goto L29;
                }

                ctx.V0 = unchecked((uint)((int)ctx.S0 < 433 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)0);

                    ctx.At = unchecked(2149056512U);

                    ram.WriteU8(unchecked(ctx.At + 5828U), (byte)0);

                    goto L30;
                }

                ctx.RA = unchecked(2149132296U);

                GetSideToPlayer_dre(ctx, memory);

                ctx.V0 = unchecked(ctx.V0 & 1U);

                ctx.V0 = unchecked(ctx.V0 ^ 1U);

                ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)ctx.V0);

            L29:;
                ctx.At = unchecked(2149056512U);

                ram.WriteU8(unchecked(ctx.At + 5828U), (byte)ctx.V0);

            // Every landing ORs bit 2 into the shared word at 2149187584+16260. This is the word
            // whose bits the other sub-steps wait on.
            L30:;
                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V0 = unchecked(ctx.V0 | 2U);

                ctx.At = unchecked(2149187584U);

                ram.WriteU32(unchecked(ctx.At + 16260U), ctx.V0);

                goto L84;

            // Animates with 2149056512+1904. Bit 16 reaches L32 and requests sub-step 4.
            L31:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1904U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149132364U);

                AnimateEntity_dre(ctx, memory);

                ctx.V0 = unchecked(2149187584U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 16260U));

                ctx.V0 = unchecked(ctx.V0 & 16U);

            L32:;
                if (ctx.V0 == 0U) {
                    goto L84;
                }

                ctx.A0 = unchecked(4U);

                ctx.RA = unchecked(2149132396U);

                SetSubStep_dre(ctx, memory);

                goto L84;

            // The last listed sub-step of step 18 only animates with 2149056512+1912. Nothing in
            // this method moves it on from here.
            L33:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1912U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149132420U);

                AnimateEntity_dre(ctx, memory);

                goto L84;

            // Step 5: on sub-step 0, +128 is set to 64 and +46 advances. Every frame then animates
            // with 2149056512+1732. When the word at +80 equals S0 (3), it calls 2149188716 with
            // A0 = 1734.
            L34:;
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                if (ctx.V0 != 0U) {
                    ctx.V1 = unchecked(64U);

                }
                else {
                    ctx.V1 = unchecked(64U);

                    ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                    ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V1);

                    ctx.V0 = unchecked(ctx.V0 + 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                }

                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1732U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149132476U);

                AnimateEntity_dre(ctx, memory);

                ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 80U));

                if (ctx.V0 == ctx.S0) {
                    ctx.A0 = unchecked(1734U);

                    ctx.RA = unchecked(2149132500U);

                    Dispatcher.Call(ctx, memory, 2149188716U);

                }

                // The difference Y minus the target at +142 is signed. A difference of 9 or more
                // sets +12 to -49152 (0xFFFF0000 | 16384); a smaller difference leaves +12
                // unchanged.
                ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

                ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 142U)));

                ctx.A2 = unchecked(ctx.V0 - ctx.V1);

                ctx.V0 = unchecked((uint)((int)ctx.A2 < 9 ? 1 : 0));

                if (ctx.V0 != 0U) {
                    ctx.V0 = unchecked(4294901760U);

                }
                else {
                    ctx.V0 = unchecked(4294901760U);

                    ctx.V0 = unchecked(ctx.V0 | 16384U);

                    ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                }

                // +128 counts down. The shift by 16 means only the low halfword decides zero. On
                // reaching 0 it stores 7 in +136 and requests step 15.
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

                ctx.V0 = unchecked(ctx.V0 - 1U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                ctx.V0 = unchecked(ctx.V0 << 16);

                if (ctx.V0 != 0U) {
                    ctx.V0 = unchecked(7U);

                }
                else {
                    ctx.V0 = unchecked(7U);

                    ram.WriteU16(unchecked(ctx.S3 + 136U), (ushort)ctx.V0);

                    ctx.A0 = unchecked(15U);

                    ctx.RA = unchecked(2149132576U);

                    SetStep_dre(ctx, memory);

                }

                // The signed timer is compared with 80. From the 64 set on entry it stays below
                // 80, so the distance test runs every frame. A distance under 80 also stores 7 in
                // +136 and requests step 15 through L81.
                ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 128U)));

                ctx.V0 = unchecked((uint)((int)ctx.V0 < 80 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    goto L84;
                }

                ctx.RA = unchecked(2149132604U);

                GetDistanceToPlayerX_dre(ctx, memory);

                ctx.V0 = unchecked((uint)((int)ctx.V0 < 80 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(7U);

                    goto L84;
                }

                ctx.V0 = unchecked(7U);

                ram.WriteU16(unchecked(ctx.S3 + 136U), (ushort)ctx.V0);

                goto L81;

            // Step 7, sub-step 0, prepares movement. +12 = 0, +128 = 32 + (random & 31), giving
            // 32–63, +134 = 8, and the target Y at +142 = 88. When random & 3 is 0, another random
            // bit picks either +134 = 12 with target 120, or +134 = 11 with target 88.
            L35:;
                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ctx.V0 = unchecked(1U);

                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                }
                else {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                    if (ctx.V0 != 0U) {
                        if (ctx.V1 != 0U) {
                            goto L84;
                        }

                    }
                    else {
                        ctx.V0 = unchecked(2U);

                        if (ctx.V1 != ctx.V0) {
                            goto L84;
                        }

                        goto L39;
                    }

                    ram.WriteU32(unchecked(ctx.S3 + 12U), 0U);

                    ctx.RA = unchecked(2149132692U);

                    Random_dre(ctx, memory);

                    ctx.V0 = unchecked(ctx.V0 & 31U);

                    ctx.V0 = unchecked(ctx.V0 + 32U);

                    ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                    ctx.V0 = unchecked(8U);

                    ram.WriteU8(unchecked(ctx.S3 + 134U), (byte)ctx.V0);

                    ctx.V0 = unchecked(88U);

                    ram.WriteU16(unchecked(ctx.S3 + 142U), (ushort)ctx.V0);

                    ctx.RA = unchecked(2149132724U);

                    Random_dre(ctx, memory);

                    ctx.V0 = unchecked(ctx.V0 & 3U);

                    if (ctx.V0 == 0U) {
                        ctx.RA = unchecked(2149132744U);

                        Random_dre(ctx, memory);

                        ctx.V0 = unchecked(ctx.V0 & 1U);

                        if (ctx.V0 == 0U) {
                            ctx.V0 = unchecked(12U);

                        }
                        else {
                            ctx.V0 = unchecked(12U);

                            ram.WriteU8(unchecked(ctx.S3 + 134U), (byte)ctx.V0);

                            ctx.V0 = unchecked(120U);

                            ram.WriteU16(unchecked(ctx.S3 + 142U), (ushort)ctx.V0);

                            goto L36;
                        }

                        ctx.V0 = unchecked(11U);

                        ram.WriteU8(unchecked(ctx.S3 + 134U), (byte)ctx.V0);

                    }

                // +132 is cleared and +46 moves to 1. Sub-step 0 falls straight into the sub-step
                // 1 body below in the same frame.
                L36:;
                    ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                    ram.WriteU8(unchecked(ctx.S3 + 132U), (byte)0);

                    ctx.V0 = unchecked(ctx.V0 + 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                }

                // Sub-step 1 body: animate with 2149056512+1768, call 2149188716 with A0 = 1734
                // when +80 is 3, then MoveEntity_dre.
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1768U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149132812U);

                AnimateEntity_dre(ctx, memory);

                ctx.V1 = ram.ReadU32(unchecked(ctx.S3 + 80U));

                ctx.V0 = unchecked(3U);

                if (ctx.V1 == ctx.V0) {
                    ctx.A0 = unchecked(1734U);

                    ctx.RA = unchecked(2149132836U);

                    Dispatcher.Call(ctx, memory, 2149188716U);

                }

                ctx.RA = unchecked(2149132844U);

                MoveEntity_dre(ctx, memory);

                // Vertical steering toward +142. A difference Y − target of 9 or more sets +12 =
                // -49152, below -8 sets +12 = 49152, and -8 through 8 leaves +12 as it was.
                // Example: Y 100, target 88 gives 12, so +12 = -49152.
                ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

                ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 142U)));

                ctx.A2 = unchecked(ctx.V0 - ctx.V1);

                ctx.V0 = unchecked((uint)((int)ctx.A2 < 9 ? 1 : 0));

                if (ctx.V0 != 0U) {
                    ctx.V0 = unchecked((uint)((int)ctx.A2 < -8 ? 1 : 0));

                }
                else {
                    ctx.V0 = unchecked((uint)((int)ctx.A2 < -8 ? 1 : 0));

                    ctx.V0 = unchecked(4294901760U);

                    ctx.V0 = unchecked(ctx.V0 | 16384U);

                    ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                    ctx.V0 = unchecked((uint)((int)ctx.A2 < -8 ? 1 : 0));

                }

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(49152U);

                }
                else {
                    ctx.V0 = unchecked(49152U);

                    ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                }

                // Horizontal steering. When +20 equals +132, +8 drops by 6144 per frame down to
                // -90112 (0xFFFE0000 | 40960). Otherwise it rises by 6144 up to 90112. From 0 the
                // limit is first exceeded on the 15th frame, where 92160 is clamped to 90112.
                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 20U));

                ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 132U));

                if (ctx.V1 == ctx.V0) {
                    ctx.V1 = unchecked(65536U);

                }
                else {
                    ctx.V1 = unchecked(65536U);

                    ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

                    ctx.V1 = unchecked(ctx.V1 | 24575U);

                    ctx.V0 = unchecked(ctx.V0 + 6144U);

                    // The compare is against 90111, so exactly 90112 is kept and any larger sum is
                    // replaced by 90112.
                    ctx.V1 = unchecked((uint)((int)ctx.V1 < (int)ctx.V0 ? 1 : 0));

                    if (ctx.V1 == 0U) {
                        ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                        goto L37;
                    }

                    ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                    ctx.V0 = unchecked(65536U);

                    ctx.V0 = unchecked(ctx.V0 | 24576U);

                    ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                    goto L37;
                }

                // Mirror of the rising case: any result of -90112 or less is replaced by -90112.
                ctx.V1 = unchecked(4294836224U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

                ctx.V1 = unchecked(ctx.V1 | 40960U);

                ctx.V0 = unchecked(ctx.V0 - 6144U);

                ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                ctx.V0 = unchecked((uint)((int)ctx.V1 < (int)ctx.V0 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V1);

                }

            // The distance threshold for the +132 toggle is 96, or 64 when +134 is 11.
            L37:;
                ctx.V1 = ram.ReadU8(unchecked(ctx.S3 + 134U));

                ctx.V0 = unchecked(11U);

                if (ctx.V1 != ctx.V0) {
                    ctx.S0 = unchecked(96U);

                }
                else {
                    ctx.S0 = unchecked(96U);

                    ctx.S0 = unchecked(64U);

                }

                // +132 gets hysteresis from this distance. At 0 it flips to 1 once the distance
                // falls below the threshold. At 1 it flips back to 0 once the distance rises above
                // it. Example with threshold 96: distance 90 sets it, 96 keeps it, 100 clears it.
                ctx.RA = unchecked(2149133024U);

                GetDistanceToPlayerX_dre(ctx, memory);

                ctx.V1 = ram.ReadU8(unchecked(ctx.S3 + 132U));

                if (ctx.V1 != 0U) {
                    // S5 keeps the distance for the side check at L38 and the timer checks further
                    // down.
                    ctx.S5 = ctx.V0;

                }
                else {
                    ctx.S5 = ctx.V0;

                    ctx.V0 = unchecked((uint)((int)ctx.S5 < (int)ctx.S0 ? 1 : 0));

                    if (ctx.V0 != 0U) {
                        ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 132U));

                        ctx.V0 = unchecked(ctx.V0 ^ 1U);

                        ram.WriteU8(unchecked(ctx.S3 + 132U), (byte)ctx.V0);

                    }

                    ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 132U));

                    if (ctx.V0 == 0U) {
                        goto L38;
                    }

                }

                ctx.V0 = unchecked((uint)((int)ctx.S0 < (int)ctx.S5 ? 1 : 0));

                if (ctx.V0 != 0U) {
                    ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 132U));

                    ctx.V0 = unchecked(ctx.V0 ^ 1U);

                    ram.WriteU8(unchecked(ctx.S3 + 132U), (byte)ctx.V0);

                }

            // If +20 differs from GetSideToPlayer_dre's inverted low bit and the distance is 17 or
            // more, +136 = 11 and step 16 is requested. The rest of this frame's code still runs
            // afterwards.
            L38:;
                ctx.RA = unchecked(2149133120U);

                GetSideToPlayer_dre(ctx, memory);

                ctx.V0 = unchecked(ctx.V0 & 1U);

                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 20U));

                ctx.V0 = unchecked(ctx.V0 ^ 1U);

                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked((uint)((int)ctx.S5 < 17 ? 1 : 0));

                }
                else {
                    ctx.V0 = unchecked((uint)((int)ctx.S5 < 17 ? 1 : 0));

                    if (ctx.V0 != 0U) {
                        ctx.V0 = unchecked(11U);

                    }
                    else {
                        ctx.V0 = unchecked(11U);

                        ram.WriteU16(unchecked(ctx.S3 + 136U), (ushort)ctx.V0);

                        ctx.A0 = unchecked(16U);

                        ctx.RA = unchecked(2149133160U);

                        SetStep_dre(ctx, memory);

                    }

                }

                // Absolute X (signed +2 plus the signed offset at 2147942400+12430) is mirrored as
                // 512 − X when +20 is nonzero. Example: facing 1 at absolute 90 gives 422.
                ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 2U)));

                ctx.V1 = unchecked(2147942400U);

                ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V1 + 12430U)));

                ctx.A0 = ram.ReadU16(unchecked(ctx.S3 + 20U));

                if (ctx.A0 == 0U) {
                    ctx.S0 = unchecked(ctx.V0 + ctx.V1);

                }
                else {
                    ctx.S0 = unchecked(ctx.V0 + ctx.V1);

                    ctx.V0 = unchecked(512U);

                    ctx.S0 = unchecked(ctx.V0 - ctx.S0);

                }

                ctx.V0 = unchecked((uint)((int)ctx.S0 < 417 ? 1 : 0));

                // A mirrored value of 417 or more clears +132, sets +128 = 96 and moves to
                // sub-step 2.
                if (ctx.V0 == 0U) {
                    ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                    ctx.V1 = unchecked(96U);

                    ram.WriteU8(unchecked(ctx.S3 + 132U), (byte)0);

                    ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V1);

                    ctx.V0 = unchecked(ctx.V0 + 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                }

                // A nonzero signed +128 is decremented and the frame ends. At 0 the timer is not
                // reloaded, so the check repeats every frame. A distance of 96 or more ends the
                // frame. Otherwise +134 decides: 8 requests step 8, and any other value is copied
                // into +136 before step 16 is requested.
                ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 128U)));

                if (ctx.V0 != 0U) {
                    ctx.V1 = ctx.V0;

                }
                else {
                    ctx.V1 = ctx.V0;

                    ctx.RA = unchecked(2149133256U);

                    GetDistanceToPlayerX_dre(ctx, memory);

                    ctx.V0 = unchecked((uint)((int)ctx.V0 < 96 ? 1 : 0));

                    if (ctx.V0 == 0U) {
                        ctx.V0 = unchecked(8U);

                        goto L84;
                    }

                    ctx.V0 = unchecked(8U);

                    ctx.V1 = ram.ReadU8(unchecked(ctx.S3 + 134U));

                    if (ctx.V1 != ctx.V0) {
                        ctx.A0 = unchecked(16U);

                    }
                    else {
                        ctx.A0 = unchecked(16U);

                        ctx.A0 = unchecked(8U);

                        ctx.RA = unchecked(2149133292U);

                        SetStep_dre(ctx, memory);

                        goto L84;
                    }

                    ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 134U));

                    ram.WriteU16(unchecked(ctx.S3 + 136U), (ushort)ctx.V0);

                    ctx.RA = unchecked(2149133312U);

                    SetStep_dre(ctx, memory);

                    goto L84;
                }

                ctx.V0 = unchecked(ctx.V1 - 1U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                goto L84;

            // Sub-step 2 repeats only the horizontal steering, then animates, moves and counts
            // +128 down. The timer is 96 when this sub-step is entered from sub-step 1. At 0 +46
            // returns to 0, so the next frame rolls new movement values.
            L39:;
                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 20U));

                ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 132U));

                if (ctx.V1 == ctx.V0) {
                    ctx.V1 = unchecked(65536U);

                }
                else {
                    ctx.V1 = unchecked(65536U);

                    ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

                    ctx.V1 = unchecked(ctx.V1 | 24575U);

                    ctx.V0 = unchecked(ctx.V0 + 6144U);

                    ctx.V1 = unchecked((uint)((int)ctx.V1 < (int)ctx.V0 ? 1 : 0));

                    if (ctx.V1 == 0U) {
                        ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                        goto L40;
                    }

                    ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                    ctx.V0 = unchecked(65536U);

                    ctx.V0 = unchecked(ctx.V0 | 24576U);

                    ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                    goto L40;
                }

                ctx.V1 = unchecked(4294836224U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

                ctx.V1 = unchecked(ctx.V1 | 40960U);

                ctx.V0 = unchecked(ctx.V0 - 6144U);

                ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                ctx.V0 = unchecked((uint)((int)ctx.V1 < (int)ctx.V0 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V1);

                }

            L40:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1768U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149133444U);

                AnimateEntity_dre(ctx, memory);

                // Same call as in sub-step 1: A0 = 1734 when the word at +80 reads 3.
                ctx.V1 = ram.ReadU32(unchecked(ctx.S3 + 80U));

                ctx.V0 = unchecked(3U);

                if (ctx.V1 == ctx.V0) {
                    ctx.A0 = unchecked(1734U);

                    ctx.RA = unchecked(2149133468U);

                    Dispatcher.Call(ctx, memory, 2149188716U);

                }

                ctx.RA = unchecked(2149133476U);

                MoveEntity_dre(ctx, memory);

                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

                ctx.V0 = unchecked(ctx.V0 - 1U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                ctx.V0 = unchecked(ctx.V0 << 16);

                if (ctx.V0 != 0U) {
                    goto L84;
                }

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)0);

                goto L84;

            // Step 15: sub-step 0 sets +20 from GetSideToPlayer_dre's inverted low bit and moves
            // to 1. Each frame then animates with 2149056512+1748 until AnimateEntity_dre returns
            // 0.
            L41:;
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                if (ctx.V0 == 0U) {
                    ctx.RA = unchecked(2149133536U);

                    GetSideToPlayer_dre(ctx, memory);

                    ctx.V0 = unchecked(ctx.V0 & 1U);

                    ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                    ctx.V0 = unchecked(ctx.V0 ^ 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)ctx.V0);

                    ctx.V1 = unchecked(ctx.V1 + 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V1);

                }

                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1748U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149133576U);

                AnimateEntity_dre(ctx, memory);

                if (ctx.V0 != 0U) {
                    goto L84;
                }

                // +136 holds a queued step. A nonzero value goes to L43 to be requested; 0 falls
                // back to step 7 at L57.
                ctx.A0 = ram.ReadU16(unchecked(ctx.S3 + 136U));

                if (ctx.A0 != 0U) {
                    goto L43;
                }

                goto L57;

            // Step 16 animates with 2149056512+1784. When it ends, a queued +136 is requested, or
            // step 5 if the queue is 0.
            L42:;
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1784U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149133624U);

                AnimateEntity_dre(ctx, memory);

                if (ctx.V0 != 0U) {
                    goto L84;
                }

                ctx.A0 = ram.ReadU16(unchecked(ctx.S3 + 136U));

                if (ctx.A0 == 0U) {
                    goto L67;
                }

            // A0 already holds +136, so SetStep_dre receives the queued step. The queue is cleared
            // only after that call.
            L43:;
                ctx.RA = unchecked(2149133656U);

                SetStep_dre(ctx, memory);

                ram.WriteU16(unchecked(ctx.S3 + 136U), (ushort)0);

                goto L84;

            // Step 8, entered with V0 = 1. Sub-step 0 faces the player and stores in +135 whether
            // bit 32768 of the word at 2147942400+12076 was clear (1) or set (0). It also clears
            // the word at 2149056512+1640 and moves to sub-step 1.
            L44:;
                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                if (ctx.V1 == ctx.V0) {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                }
                else {
                    ctx.V0 = unchecked((uint)((int)ctx.V1 < 2 ? 1 : 0));

                    if (ctx.V0 != 0U) {
                        if (ctx.V1 != 0U) {
                            goto L84;
                        }

                    }
                    else {
                        ctx.V0 = unchecked(2U);

                        if (ctx.V1 != ctx.V0) {
                            goto L84;
                        }

                        goto L46;
                    }

                    ctx.RA = unchecked(2149133732U);

                    GetSideToPlayer_dre(ctx, memory);

                    ctx.V0 = unchecked(ctx.V0 & 1U);

                    ctx.V0 = unchecked(ctx.V0 ^ 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)ctx.V0);

                    ctx.V0 = unchecked(2147942400U);

                    ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 12076U));

                    ctx.V0 = unchecked(ctx.V0 & 32768U);

                    if (ctx.V0 == 0U) {
                        ctx.V0 = unchecked(1U);

                    }
                    else {
                        ctx.V0 = unchecked(1U);

                        ram.WriteU8(unchecked(ctx.S3 + 135U), (byte)0);

                        goto L45;
                    }

                    ram.WriteU8(unchecked(ctx.S3 + 135U), (byte)ctx.V0);

                L45:;
                    ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                    ctx.At = unchecked(2149056512U);

                    ram.WriteU32(unchecked(ctx.At + 1640U), 0U);

                    ctx.V0 = unchecked(ctx.V0 + 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                }

                // Sub-steps 0 and 1 animate with 2149056512+1804. When that ends, +128 = 128,
                // 2149188716 is called with A0 = 2158, and +46 advances through L77.
                ctx.A0 = unchecked(2149056512U);

                ctx.A0 = unchecked(ctx.A0 + 1804U);

                ctx.A1 = ctx.S3;

                ctx.RA = unchecked(2149133816U);

                AnimateEntity_dre(ctx, memory);

                if (ctx.V0 != 0U) {
                    ctx.A0 = unchecked(2158U);

                    goto L84;
                }

                ctx.A0 = unchecked(2158U);

                ctx.V0 = unchecked(128U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                ctx.RA = unchecked(2149133836U);

                Dispatcher.Call(ctx, memory, 2149188716U);

                goto L77;

            // Sub-step 2 runs on the +128 timer. On even timer values it asks AllocEntity_dre for
            // a slot between 2148007936-22184 and 6016 bytes past it, which is 32 slots of 188
            // bytes. A zero result skips the spawn. Otherwise a child is made with A0 = 26,
            // copying +20 and taking +36 one lower than the parent's.
            L46:;
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

                ctx.V0 = unchecked(ctx.V0 & 1U);

                if (ctx.V0 == 0U) {
                    ctx.A0 = unchecked(2148007936U);

                    ctx.A0 = unchecked(ctx.A0 - 22184U);

                    ctx.A1 = unchecked(ctx.A0 + 6016U);

                    ctx.RA = unchecked(2149133880U);

                    AllocEntity_dre(ctx, memory);

                    ctx.S1 = ctx.V0;

                    if (ctx.S1 == 0U) {
                        ctx.A0 = unchecked(26U);

                    }
                    else {
                        ctx.A0 = unchecked(26U);

                        ctx.A1 = ctx.S3;

                        ctx.A2 = ctx.S1;

                        ctx.RA = unchecked(2149133904U);

                        CreateEntityFromEntity_dre(ctx, memory);

                        ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 20U));

                        ram.WriteU16(unchecked(ctx.S1 + 20U), (ushort)ctx.V0);

                        ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 36U));

                        ctx.V0 = unchecked(ctx.V0 - 1U);

                        ram.WriteU16(unchecked(ctx.S1 + 36U), (ushort)ctx.V0);

                    }
                }

                // Whenever the timer's low six bits are 0, 2149188716 is called with A0 = 1712.
                // Counting down from 128 this fires at 128 and at 64.
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

                ctx.V0 = unchecked(ctx.V0 & 63U);

                if (ctx.V0 == 0U) {
                    ctx.A0 = unchecked(1712U);

                    ctx.RA = unchecked(2149133960U);

                    Dispatcher.Call(ctx, memory, 2149188716U);

                }

                // Decrementing to 0 requests step 7, but the checks below still run in the same
                // frame.
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

                ctx.V0 = unchecked(ctx.V0 - 1U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                ctx.V0 = unchecked(ctx.V0 << 16);

                if (ctx.V0 == 0U) {
                    ctx.A0 = unchecked(7U);

                    ctx.RA = unchecked(2149133996U);

                    SetStep_dre(ctx, memory);

                }

                // With +135 set, bit 32768 of the word at 2147942400+12076 requests step 9. With
                // +135 clear, a nonzero word at 2149056512+1640 plus a distance of 73 or more
                // stores 13 in +136 and requests step 15 through L80.
                ctx.V0 = ram.ReadU8(unchecked(ctx.S3 + 135U));

                if (ctx.V0 != 0U) {
                    ctx.V0 = unchecked(2147942400U);

                    ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 12076U));

                    ctx.V0 = unchecked(ctx.V0 & 32768U);

                    if (ctx.V0 == 0U) {
                        goto L84;
                    }

                    ctx.A0 = unchecked(9U);

                    ctx.RA = unchecked(2149134044U);

                    SetStep_dre(ctx, memory);

                    goto L84;
                }

                ctx.V0 = unchecked(2149056512U);

                ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 1640U));

                if (ctx.V0 == 0U) {
                    goto L84;
                }

                ctx.RA = unchecked(2149134080U);

                GetDistanceToPlayerX_dre(ctx, memory);

                ctx.V0 = unchecked((uint)((int)ctx.V0 < 73 ? 1 : 0));

                goto L80;
            }

            // Step 9 arrives here from the dispatch. +46 below 6 indexes the six-entry table at
            // 2149122048+6048. Its entries are matched against L47–L55 and against every label the
            // step-11 and step-12 tables use.
            ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V0 = unchecked((uint)(ctx.V1 < 6U ? 1 : 0));

            if (ctx.V0 == 0U) {
                ctx.V0 = unchecked(ctx.V1 << 2);

                goto L84;
            }

            ctx.V0 = unchecked(ctx.V1 << 2);

            ctx.At = unchecked(2149122048U);

            ctx.At = unchecked(ctx.At + ctx.V0);

            ctx.V0 = ram.ReadU32(unchecked(ctx.At + 6048U));

            target = ctx.V0;

            if (target == 2149134132U) {
                goto L47;
            }

            if (target == 2149134172U) {
                goto L48;
            }

            if (target == 2149134600U) {
                goto L51;
            }

            if (target == 2149134676U) {
                goto L52;
            }

            if (target == 2149134752U) {
                goto L53;
            }

            if (target == 2149134852U) {
                goto L55;
            }

            if (target == 2149135132U) {
                goto L59;
            }

            if (target == 2149135440U) {
                goto L60;
            }

            if (target == 2149135472U) {
                goto L61;
            }

            if (target == 2149135516U) {
                goto L62;
            }

            if (target == 2149135652U) {
                goto L63;
            }

            if (target == 2149135692U) {
                goto L64;
            }

            if (target == 2149135748U) {
                goto L65;
            }

            if (target == 2149135828U) {
                goto L68;
            }

            if (target == 2149136116U) {
                goto L71;
            }

            if (target == 2149136284U) {
                goto L73;
            }

            if (target == 2149136352U) {
                goto L75;
            }

            if (target == 2149136396U) {
                goto L76;
            }

            if (target == 2149136444U) {
                goto L79;
            }

            Dispatcher.Call(ctx, memory, ctx.V0);

            return;

        // Entry actions: +128 = 112 and +86 = 36. It calls 2149188716 with A0 = 2159, advances
        // +46, and falls into L48 in the same frame.
        L47:;
            ctx.A0 = unchecked(2159U);

            ctx.V0 = unchecked(112U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(36U);

            ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V0);

            ctx.RA = unchecked(2149134156U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V0 = unchecked(ctx.V0 + 1U);

            ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

        // Steers toward the record at 2147942400+13272, whose halfwords at +2 and +6 are read as a
        // position. The horizontal aim is 16 past its X: +16 when +20 is 0 and −16 otherwise. S0
        // becomes that aim minus this entity's X.
        L48:;
            ctx.S1 = unchecked(2147942400U);

            ctx.S1 = unchecked(ctx.S1 + 13272U);

            ctx.V0 = unchecked(2147942400U);

            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V0 + 13274U)));

            ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 2U)));

            ctx.A0 = ram.ReadU16(unchecked(ctx.S3 + 20U));

            if (ctx.A0 == 0U) {
                ctx.S0 = unchecked(ctx.V0 - ctx.V1);

            }
            else {
                ctx.S0 = unchecked(ctx.V0 - ctx.V1);

                ctx.S0 = unchecked(ctx.S0 - 16U);

                goto L49;
            }

            ctx.S0 = unchecked(ctx.S0 + 16U);

        L49:;
            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S1 + 6U)));

            ctx.A0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

            ctx.A1 = ctx.S0;

            ctx.A0 = unchecked(ctx.V0 - ctx.A0);

            // ratan2 gets the vertical difference in A0 and the horizontal one in A1. Its result
            // is sign-extended from 16 bits and fed to rcos and rsin.
            ctx.RA = unchecked(2149134240U);

            SoTN_main.ratan2(ctx, memory);

            ctx.S0 = unchecked(ctx.V0 << 16);

            ctx.S0 = unchecked((uint)((int)ctx.S0 >> 16));

            ctx.A0 = ctx.S0;

            ctx.RA = unchecked(2149134256U);

            SoTN_main.rcos(ctx, memory);

            ctx.A0 = ctx.S0;

            // Each trig result is scaled by (v << 17) >> 12. This is a net ×32 for values within
            // 15 signed bits, so 4096 becomes 131072 and -4096 becomes -131072.
            ctx.V0 = unchecked(ctx.V0 << 17);

            ctx.V0 = unchecked((uint)((int)ctx.V0 >> 12));

            ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

            ctx.RA = unchecked(2149134276U);

            SoTN_main.rsin(ctx, memory);

            ctx.V0 = unchecked(ctx.V0 << 17);

            // With +20 = 0 a positive +8 is zeroed; with +20 nonzero a negative +8 is zeroed.
            // Horizontal motion therefore only continues in one sign per facing.
            ctx.S0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

            ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 20U));

            ctx.V0 = unchecked((uint)((int)ctx.V0 >> 12));

            if (ctx.V1 == 0U) {
                ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

            }
            else {
                ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

                ctx.S0 = unchecked(0U - ctx.S0);

            }

            if (unchecked((int)ctx.S0) > 0) {
                ram.WriteU32(unchecked(ctx.S3 + 8U), 0U);

            }

            ctx.RA = unchecked(2149134324U);

            MoveEntity_dre(ctx, memory);

            // After moving, S0 is the horizontal gap measured along the facing: X − target X for
            // +20 = 0, and target X − X otherwise, minus 4. A negative gap becomes 512, so it
            // counts as far.
            ctx.V0 = unchecked(2147942400U);

            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V0 + 13274U)));

            ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 2U)));

            ctx.A0 = ram.ReadU16(unchecked(ctx.S3 + 20U));

            if (ctx.A0 != 0U) {
                ctx.S0 = unchecked(ctx.V0 - ctx.V1);

            }
            else {
                ctx.S0 = unchecked(ctx.V0 - ctx.V1);

                ctx.S0 = unchecked(0U - ctx.S0);

            }

            ctx.S0 = unchecked(ctx.S0 - 4U);

            if (unchecked((int)ctx.S0) < 0) {
                ctx.S0 = unchecked(512U);

            }

            // A2 is the absolute vertical gap between the record's +6 halfword and this entity's
            // Y.
            ctx.V1 = unchecked(2147942400U);

            ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V1 + 13278U)));

            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

            ctx.A2 = unchecked(ctx.V1 - ctx.V0);

            if (unchecked((int)ctx.A2) >= 0) {
                ctx.V1 = unchecked(17039360U);

            }
            else {
                ctx.V1 = unchecked(17039360U);

                ctx.A2 = unchecked(0U - ctx.A2);

            }

            // If any bit of 0x010401A2 (17039360 | 418) is set in the word at 2147942400+12076,
            // the close-range test is skipped and FntPrint runs with 2149122048+5948. Otherwise a
            // vertical gap under 12 and a horizontal gap under 24 trigger the actions below.
            ctx.V0 = unchecked(2147942400U);

            ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 12076U));

            ctx.V1 = unchecked(ctx.V1 | 418U);

            ctx.V0 = unchecked(ctx.V0 & ctx.V1);

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked((uint)((int)ctx.A2 < 12 ? 1 : 0));

            }
            else {
                ctx.V0 = unchecked((uint)((int)ctx.A2 < 12 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked((uint)((int)ctx.S0 < 24 ? 1 : 0));

                    goto L50;
                }

                ctx.V0 = unchecked((uint)((int)ctx.S0 < 24 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(1U);

                    goto L50;
                }

                // Sets the halfwords at 2147942400+12160 to 1 and at +12164 and +12162 to 0,
                // clears +60, and advances +46.
                ctx.V0 = unchecked(1U);

                ctx.At = unchecked(2147942400U);

                ram.WriteU16(unchecked(ctx.At + 12160U), (ushort)ctx.V0);

                ctx.At = unchecked(2147942400U);

                ram.WriteU16(unchecked(ctx.At + 12164U), (ushort)0);

                ctx.At = unchecked(2147942400U);

                ram.WriteU16(unchecked(ctx.At + 12162U), (ushort)0);

                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ram.WriteU16(unchecked(ctx.S3 + 60U), (ushort)0);

                ctx.V0 = unchecked(ctx.V0 + 1U);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                goto L50;
            }

            ctx.A0 = unchecked(2149122048U);

            ctx.A0 = unchecked(ctx.A0 + 5948U);

            ctx.RA = unchecked(2149134504U);

            SoTN_main.FntPrint(ctx, memory);

        // Y is limited so that absolute Y never exceeds 176; anything over is set to 176 minus the
        // offset.
        L50:;
            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

            ctx.V1 = unchecked(2147942400U);

            ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V1 + 12434U)));

            ctx.A2 = unchecked(ctx.V0 + ctx.V1);

            ctx.V0 = unchecked((uint)((int)ctx.A2 < 177 ? 1 : 0));

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(176U);

            }
            else {
                ctx.V0 = unchecked(176U);

                ctx.V0 = unchecked(ctx.V0 - ctx.V1);

                ram.WriteU16(unchecked(ctx.S3 + 6U), (ushort)ctx.V0);

            }

            // While the halfword at 2147942400+12160 is nonzero the timer is held. Otherwise +128
            // counts down from 112, and at 0 +135 is cleared and step 7 is requested.
            ctx.V0 = unchecked(2147942400U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.V0 + 12160U));

            if (ctx.V0 != 0U) {
                goto L84;
            }

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                goto L84;
            }

            ram.WriteU8(unchecked(ctx.S3 + 135U), (byte)0);

            goto L57;

        // Snaps the entity to the record at 2147942400+13272: X is 16 left of its +2 halfword when
        // +20 is nonzero and 16 right otherwise, and Y equals its +6 halfword. It then calls
        // 2149188716 with A0 = 2166, advances, and falls into L52.
        L51:;
            ctx.S1 = unchecked(2147942400U);

            ctx.S1 = unchecked(ctx.S1 + 13272U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 20U));

            ctx.S0 = unchecked(2147942400U);

            ctx.S0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S0 + 13274U)));

            if (ctx.V0 != 0U) {
                ctx.S0 = unchecked(ctx.S0 - 16U);

            }
            else {
                ctx.S0 = unchecked(ctx.S0 + 16U);

            }

            ctx.A2 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S1 + 6U)));

            ctx.A0 = unchecked(2166U);

            ram.WriteU16(unchecked(ctx.S3 + 2U), (ushort)ctx.S0);

            ram.WriteU16(unchecked(ctx.S3 + 6U), (ushort)ctx.A2);

            ctx.RA = unchecked(2149134660U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V0 = unchecked(ctx.V0 + 1U);

            ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

        // When the animation at 2149056512+1820 ends, the pointer at 2147745792-14328 is followed
        // and its halfword at +13886 is copied to 2147942400+12164. The halfword at +12160 is set
        // to 3, +128 = 48, and +46 advances via L78.
        L52:;
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1820U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149134692U);

            AnimateEntity_dre(ctx, memory);

            if (ctx.V0 != 0U) {
                goto L84;
            }

            ctx.V0 = unchecked(2147745792U);

            ctx.V0 = ram.ReadU32(unchecked(ctx.V0 - 14328U));

            ctx.V1 = ram.ReadU16(unchecked(ctx.V0 + 13886U));

            ctx.V0 = unchecked(3U);

            ctx.At = unchecked(2147942400U);

            ram.WriteU16(unchecked(ctx.At + 12160U), (ushort)ctx.V0);

            ctx.At = unchecked(2147942400U);

            ram.WriteU16(unchecked(ctx.At + 12164U), (ushort)ctx.V1);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V1 = unchecked(48U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V1);

            goto L78;

        // Counts +128 down from 48. At 0 it clears 2147942400+12160 and sets +60 = 3.
        L53:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(3U);

                goto L84;
            }

            ctx.V0 = unchecked(3U);

            ctx.At = unchecked(2147942400U);

            ram.WriteU16(unchecked(ctx.At + 12160U), (ushort)0);

            ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 20U));

            // Launch: +8 = -262144 when +20 is nonzero or 262144 otherwise, and +12 = -262144.
            // Then +86 = 47, +128 = 24, and +46 advances.
            if (ctx.V1 == 0U) {
                ram.WriteU16(unchecked(ctx.S3 + 60U), (ushort)ctx.V0);

            }
            else {
                ram.WriteU16(unchecked(ctx.S3 + 60U), (ushort)ctx.V0);

                ctx.V0 = unchecked(4294705152U);

                goto L54;
            }

            ctx.V0 = unchecked(262144U);

        L54:;
            ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

            ctx.V0 = unchecked(4294705152U);

            ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V0);

            ctx.V0 = unchecked(47U);

            ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V0);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V1 = unchecked(24U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V1);

            goto L78;

        // Moves, then damps both velocities by 1/32 per frame as v − (v >> 5) with an arithmetic
        // shift: 262144, then 253952, then 246016. After the 24 frames set in L53, step 13 is
        // requested.
        L55:;
            ctx.RA = unchecked(2149134860U);

            MoveEntity_dre(ctx, memory);

            ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

            ctx.V1 = ram.ReadU32(unchecked(ctx.S3 + 12U));

            ctx.A0 = unchecked((uint)((int)ctx.V0 >> 5));

            ctx.V0 = unchecked(ctx.V0 - ctx.A0);

            ctx.A0 = unchecked((uint)((int)ctx.V1 >> 5));

            ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V1 = unchecked(ctx.V1 - ctx.A0);

            ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V1);

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                goto L84;
            }

            ctx.A0 = unchecked(13U);

            ctx.RA = unchecked(2149134924U);

            SetStep_dre(ctx, memory);

            goto L84;

        // Step 13, sub-step 0: +128 = 80, face the player, and advance. It calls 2149188716 with
        // A0 = 2257 if +135 was set, or 2158 otherwise, then clears +135.
        L56:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(80U);

            }
            else {
                ctx.V0 = unchecked(80U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                ctx.RA = unchecked(2149134956U);

                GetSideToPlayer_dre(ctx, memory);

                ctx.V0 = unchecked(ctx.V0 & 1U);

                ctx.V0 = unchecked(ctx.V0 ^ 1U);

                ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)ctx.V0);

                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ctx.V1 = ram.ReadU8(unchecked(ctx.S3 + 135U));

                ctx.V0 = unchecked(ctx.V0 + 1U);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

                if (ctx.V1 == 0U) {
                    ctx.A0 = unchecked(2158U);

                }
                else {
                    ctx.A0 = unchecked(2158U);

                    ctx.A0 = unchecked(2257U);

                }

                ctx.RA = unchecked(2149135004U);

                Dispatcher.Call(ctx, memory, 2149188716U);

                ram.WriteU8(unchecked(ctx.S3 + 135U), (byte)0);

            }

            // Animates each frame. Step 7 follows when +128 runs out or, before that, as soon as
            // the distance drops below 32.
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1836U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149135024U);

            AnimateEntity_dre(ctx, memory);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                ctx.RA = unchecked(2149135060U);

                GetDistanceToPlayerX_dre(ctx, memory);

                ctx.V0 = unchecked((uint)((int)ctx.V0 < 32 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    goto L84;
                }

            }

        // Shared exit that requests step 7; step 9, step 13 and step 15 reach it.
        L57:;
            ctx.A0 = unchecked(7U);

            ctx.RA = unchecked(2149135080U);

            SetStep_dre(ctx, memory);

            goto L84;

        // Step 11 indexes the eight-entry table at 2149122048+6072 with +46, using the same
        // fallback as the other tables.
        L58:;
            ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V0 = unchecked((uint)(ctx.V1 < 8U ? 1 : 0));

            if (ctx.V0 == 0U) {
                ctx.V0 = unchecked(ctx.V1 << 2);

                goto L84;
            }

            ctx.V0 = unchecked(ctx.V1 << 2);

            ctx.At = unchecked(2149122048U);

            ctx.At = unchecked(ctx.At + ctx.V0);

            ctx.V0 = ram.ReadU32(unchecked(ctx.At + 6072U));

            target = ctx.V0;

            if (target == 2149135132U) {
                goto L59;
            }

            if (target == 2149135440U) {
                goto L60;
            }

            if (target == 2149135472U) {
                goto L61;
            }

            if (target == 2149135516U) {
                goto L62;
            }

            if (target == 2149135652U) {
                goto L63;
            }

            if (target == 2149135692U) {
                goto L64;
            }

            if (target == 2149135748U) {
                goto L65;
            }

            if (target == 2149135828U) {
                goto L68;
            }

            if (target == 2149136116U) {
                goto L71;
            }

            if (target == 2149136284U) {
                goto L73;
            }

            if (target == 2149136352U) {
                goto L75;
            }

            if (target == 2149136396U) {
                goto L76;
            }

            if (target == 2149136444U) {
                goto L79;
            }

            Dispatcher.Call(ctx, memory, ctx.V0);

            return;

        // Picks a starting column from S0 = absolute X − 192. Values below 32 become 96 − ((32 −
        // S0) mod 64), and values of 97 or more become 32 + ((S0 − 96) mod 64). Example: absolute
        // X 100 gives −92, then 124 mod 64 = 60, then 36. Absolute X 400 gives 208, then 112 mod
        // 64 = 48, then 80.
        L59:;
            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 2U)));

            ctx.V1 = unchecked(2147942400U);

            ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V1 + 12430U)));

            ctx.S0 = unchecked(ctx.V0 + ctx.V1);

            ctx.S0 = unchecked(ctx.S0 - 192U);

            ctx.V0 = unchecked((uint)((int)ctx.S0 < 32 ? 1 : 0));

            if (ctx.V0 == 0U) {
                ctx.V0 = unchecked(32U);

            }
            else {
                ctx.V0 = unchecked(32U);

                ctx.V1 = unchecked(ctx.V0 - ctx.S0);

                if (unchecked((int)ctx.V1) >= 0) {
                    ctx.V0 = ctx.V1;

                }
                else {
                    ctx.V0 = ctx.V1;

                    ctx.V0 = unchecked(ctx.V1 + 63U);

                }

                ctx.V0 = unchecked((uint)((int)ctx.V0 >> 6));

                ctx.V0 = unchecked(ctx.V0 << 6);

                ctx.V0 = unchecked(ctx.V1 - ctx.V0);

                ctx.V1 = unchecked(96U);

                ctx.S0 = unchecked(ctx.V1 - ctx.V0);

            }

            ctx.S5 = unchecked(ctx.S0 + 384U);

            ctx.V0 = unchecked((uint)((int)ctx.S5 < 481 ? 1 : 0));

            if (ctx.V0 != 0U) {
                ctx.V1 = unchecked(ctx.S0 - 96U);

            }
            else {
                ctx.V1 = unchecked(ctx.S0 - 96U);

                if (unchecked((int)ctx.V1) >= 0) {
                    ctx.V0 = ctx.V1;

                }
                else {
                    ctx.V0 = ctx.V1;

                    ctx.V0 = unchecked(ctx.S0 - 33U);

                }

                ctx.V0 = unchecked((uint)((int)ctx.V0 >> 6));

                ctx.V0 = unchecked(ctx.V0 << 6);

                ctx.V0 = unchecked(ctx.V1 - ctx.V0);

                ctx.S0 = unchecked(ctx.V0 + 32U);

            }

            // S6 points at one of four 7-byte rows at 2149056512+2004, chosen by random & 3. The
            // row offset is 7n, computed as (n << 3) − n.
            ctx.S6 = unchecked(2149056512U);

            ctx.S6 = unchecked(ctx.S6 + 2004U);

            ctx.S2 = unchecked(0U);

            ctx.RA = unchecked(2149135264U);

            Random_dre(ctx, memory);

            ctx.S5 = unchecked(ctx.V0 & 3U);

            ctx.V0 = unchecked(ctx.S5 << 3);

            ctx.V0 = unchecked(ctx.V0 - ctx.S5);

            ctx.S6 = unchecked(ctx.V0 + ctx.S6);

            // S1 walks entity slots from 2148007936-31208 in 188-byte steps, with S4 kept at S1 +
            // 48, so S4+108 and S4+112 are each child's +156 and +160. S5 now holds this entity's
            // absolute X.
            ctx.S1 = unchecked(2148007936U);

            ctx.S1 = unchecked(ctx.S1 - 31208U);

            ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 2U)));

            ctx.V0 = unchecked(2147942400U);

            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V0 + 12430U)));

            ctx.S4 = unchecked(ctx.S1 + 48U);

            ctx.S5 = unchecked(ctx.V1 + ctx.V0);

            // Creates six children with A0 = 28. Each gets this entity's address in +156, a column
            // in +160 and the next row byte in +48. Columns step by 64 and skip the one equal to
            // this entity's absolute X. Example: start 36 at absolute X 100 gives 36, 164, 228,
            // 292, 356, 420.
            while (true) {
                // Each iteration of every loop in this method begins with Interrupts.Poll.
                Interrupts.Poll(ctx, memory);

                ctx.A0 = unchecked(28U);

                ctx.A1 = ctx.S3;

                ctx.A2 = ctx.S1;

                ctx.RA = unchecked(2149135324U);

                CreateEntityFromEntity_dre(ctx, memory);

                if (ctx.S0 != ctx.S5) {
                    ram.WriteU32(unchecked(ctx.S4 + 108U), ctx.S3);

                }
                else {
                    ram.WriteU32(unchecked(ctx.S4 + 108U), ctx.S3);

                    ctx.S0 = unchecked(ctx.S0 + 64U);

                }

                ctx.S2 = unchecked(ctx.S2 + 1U);

                ctx.S1 = unchecked(ctx.S1 + 188U);

                ram.WriteU16(unchecked(ctx.S4 + 112U), (ushort)ctx.S0);

                ctx.V0 = ram.ReadU8(ctx.S6);

                ctx.S6 = unchecked(ctx.S6 + 1U);

                ctx.S0 = unchecked(ctx.S0 + 64U);

                ram.WriteU16(ctx.S4, (ushort)ctx.V0);

                ctx.V0 = unchecked((uint)((int)ctx.S2 < 6 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    break;
                }

                ctx.S4 = unchecked(ctx.S4 + 188U);
            }

            ctx.S4 = unchecked(ctx.S4 + 188U);

            // The seventh row byte goes to this entity's +48. Then +128 = 64, +60 = 0, and the
            // word at 2149056512+1632 = 6. It calls 2149188716 with A0 = 2160 and then 1749 before
            // +46 advances into L60.
            ctx.A0 = unchecked(2160U);

            ctx.V1 = ram.ReadU8(ctx.S6);

            ctx.V0 = unchecked(64U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(6U);

            ram.WriteU16(unchecked(ctx.S3 + 60U), (ushort)0);

            ctx.At = unchecked(2149056512U);

            ram.WriteU32(unchecked(ctx.At + 1632U), ctx.V0);

            ram.WriteU16(unchecked(ctx.S3 + 48U), (ushort)ctx.V1);

            ctx.RA = unchecked(2149135416U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.A0 = unchecked(1749U);

            ctx.RA = unchecked(2149135424U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V0 = unchecked(ctx.V0 + 1U);

            ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

        // Counts +128 down from 64; at 0 +46 jumps to 3. Either way L61's body runs in this frame
        // too.
        L60:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(3U);

            }
            else {
                ctx.V0 = unchecked(3U);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

            }

        // Clears +133, animates with 2149056512+1844, and advances +46 through L77 when the word
        // at +80 equals 4.
        L61:;
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1844U);

            ctx.A1 = ctx.S3;

            ram.WriteU8(unchecked(ctx.S3 + 133U), (byte)0);

            ctx.RA = unchecked(2149135492U);

            AnimateEntity_dre(ctx, memory);

            ctx.V1 = ram.ReadU32(unchecked(ctx.S3 + 80U));

            ctx.V0 = unchecked(4U);

            if (ctx.V1 != ctx.V0) {
                goto L84;
            }

            goto L77;

        // Picks one of the six children at random. The multiply by 0x2AAAAAAB, taking the high
        // word minus the sign bit, gives r / 6 truncated, and r − 6q is r mod 6. The slot is base
        // + 188 times that, built as ((3n << 4) − n) << 2. Example: r = 20 gives q = 3, n = 2 and
        // offset 376.
        L62:;
            ctx.RA = unchecked(2149135524U);

            Random_dre(ctx, memory);

            ctx.V1 = unchecked(715784192U);

            ctx.V1 = unchecked(ctx.V1 | 43691U);

            long product = (long)unchecked((int)ctx.V0) * (long)unchecked((int)ctx.V1);

            ctx.LO = unchecked((uint)product);

            ctx.HI = unchecked((uint)(product >> 32));

            ctx.S1 = unchecked(2148007936U);

            ctx.S1 = unchecked(ctx.S1 - 31208U);

            ctx.A0 = unchecked((uint)((int)ctx.V0 >> 31));

            ctx.V1 = ctx.HI;

            ctx.S5 = unchecked(ctx.V1 - ctx.A0);

            ctx.V1 = unchecked(ctx.S5 << 1);

            ctx.V1 = unchecked(ctx.V1 + ctx.S5);

            ctx.V1 = unchecked(ctx.V1 << 1);

            ctx.S5 = unchecked(ctx.V0 - ctx.V1);

            ctx.V0 = unchecked(ctx.S5 << 1);

            ctx.V0 = unchecked(ctx.V0 + ctx.S5);

            ctx.V0 = unchecked(ctx.V0 << 4);

            ctx.V0 = unchecked(ctx.V0 - ctx.S5);

            ctx.V0 = unchecked(ctx.V0 << 2);

            ctx.S1 = unchecked(ctx.V0 + ctx.S1);

            // This entity and the chosen child swap their +2 and +6 halfwords. +60 = 3 and +46
            // advances into L63.
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 2U));

            ctx.S0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S1 + 2U)));

            ctx.A2 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S1 + 6U)));

            ram.WriteU16(unchecked(ctx.S1 + 2U), (ushort)ctx.V0);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 6U));

            ram.WriteU16(unchecked(ctx.S1 + 6U), (ushort)ctx.V0);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V1 = unchecked(3U);

            ram.WriteU16(unchecked(ctx.S3 + 2U), (ushort)ctx.S0);

            ram.WriteU16(unchecked(ctx.S3 + 6U), (ushort)ctx.A2);

            ram.WriteU16(unchecked(ctx.S3 + 60U), (ushort)ctx.V1);

            ctx.V0 = unchecked(ctx.V0 + 1U);

            ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

        // Animates with 2149056512+1844 and requests sub-step 5 when it ends.
        L63:;
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1844U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149135668U);

            AnimateEntity_dre(ctx, memory);

            if (ctx.V0 != 0U) {
                goto L84;
            }

            ctx.A0 = unchecked(5U);

            ctx.RA = unchecked(2149135684U);

            SetSubStep_dre(ctx, memory);

            goto L84;

        // When 2149056512+1888 ends: +133 = 1, and +128 = +48 × 48 + 1, built as ((v << 1) + v) <<
        // 4 plus 1. SetSubStep_dre(6) follows at L74. Example: +48 = 2 gives 97 frames.
        L64:;
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1888U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149135708U);

            AnimateEntity_dre(ctx, memory);

            if (ctx.V0 != 0U) {
                ctx.A0 = unchecked(6U);

                goto L84;
            }

            ctx.A0 = unchecked(6U);

            ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 48U));

            ctx.V0 = unchecked(1U);

            ram.WriteU8(unchecked(ctx.S3 + 133U), (byte)ctx.V0);

            ctx.V0 = unchecked(ctx.V1 << 1);

            ctx.V0 = unchecked(ctx.V0 + ctx.V1);

            ctx.V0 = unchecked(ctx.V0 << 4);

            ctx.V0 = unchecked(ctx.V0 + 1U);

            goto L74;

        // Holds +86 at 26 and counts +128 down; at 0 it clears +133 and calls SetSubStep_dre(6).
        // Every frame, a zero word at 2149056512+1632 also requests step 5 through L66 and L67.
        L65:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V1 = unchecked(26U);

            ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V1);

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 == 0U) {
                ram.WriteU8(unchecked(ctx.S3 + 133U), (byte)0);

                ctx.A0 = unchecked(6U);

                ctx.RA = unchecked(2149135792U);

                SetSubStep_dre(ctx, memory);

            }

            ctx.V0 = unchecked(2149056512U);

            ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 1632U));

        // Shared test: V0 nonzero ends the frame, and zero requests step 5 at L67.
        L66:;
            if (ctx.V0 != 0U) {
                goto L84;
            }

        L67:;
            ctx.A0 = unchecked(5U);

            ctx.RA = unchecked(2149135820U);

            SetStep_dre(ctx, memory);

            goto L84;

        // Animates with 2149056512+1920. When that ends, +128 = 288 and sub-step 4 is requested.
        L68:;
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1920U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149135844U);

            AnimateEntity_dre(ctx, memory);

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(288U);

            }
            else {
                ctx.V0 = unchecked(288U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                ctx.A0 = unchecked(4U);

                ctx.RA = unchecked(2149135864U);

                SetSubStep_dre(ctx, memory);

            }

            // When +80 is 4, it calls 2149188716 with A0 = 1762 and spawns two children with A0 =
            // 29 from the same 32-slot AllocEntity_dre range as step 8.
            ctx.V1 = ram.ReadU32(unchecked(ctx.S3 + 80U));

            ctx.V0 = unchecked(4U);

            if (ctx.V1 != ctx.V0) {
                ctx.V0 = unchecked(5U);

            }
            else {
                ctx.V0 = unchecked(5U);

                ctx.A0 = unchecked(1762U);

                ctx.RA = unchecked(2149135888U);

                Dispatcher.Call(ctx, memory, 2149188716U);

                ctx.S2 = unchecked(0U);

                ctx.S0 = unchecked(2148007936U);

                ctx.S0 = unchecked(ctx.S0 - 22184U);

                ctx.A0 = ctx.S0;

                // Each spawned child gets its index in +48 and this entity's address in +156. Its
                // X is +2 for index 0 and −2 for index 1, its Y is −13, and its +36 is one higher
                // than the parent's. A zero AllocEntity_dre result skips that child only.
                while (true) {
                    Interrupts.Poll(ctx, memory);

                    ctx.A1 = unchecked(ctx.S0 + 6016U);

                    ctx.RA = unchecked(2149135912U);

                    AllocEntity_dre(ctx, memory);

                    ctx.S1 = ctx.V0;

                    if (ctx.S1 == 0U) {
                        ctx.A0 = unchecked(29U);

                    }
                    else {
                        ctx.A0 = unchecked(29U);

                        ctx.A1 = ctx.S3;

                        ctx.A2 = ctx.S1;

                        ctx.RA = unchecked(2149135936U);

                        CreateEntityFromEntity_dre(ctx, memory);

                        if (ctx.S2 == 0U) {
                            ram.WriteU16(unchecked(ctx.S1 + 48U), (ushort)ctx.S2);

                        }
                        else {
                            ram.WriteU16(unchecked(ctx.S1 + 48U), (ushort)ctx.S2);

                            ctx.V0 = ram.ReadU16(unchecked(ctx.S1 + 2U));

                            ctx.V0 = unchecked(ctx.V0 - 2U);

                            goto L69;
                        }

                        ctx.V0 = ram.ReadU16(unchecked(ctx.S1 + 2U));

                        ctx.V0 = unchecked(ctx.V0 + 2U);

                    L69:;
                        ram.WriteU16(unchecked(ctx.S1 + 2U), (ushort)ctx.V0);

                        ctx.V0 = ram.ReadU16(unchecked(ctx.S1 + 6U));

                        ram.WriteU32(unchecked(ctx.S1 + 156U), ctx.S3);

                        ctx.V0 = unchecked(ctx.V0 - 13U);

                        ram.WriteU16(unchecked(ctx.S1 + 6U), (ushort)ctx.V0);

                        ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 36U));

                        ctx.V0 = unchecked(ctx.V0 + 1U);

                        ram.WriteU16(unchecked(ctx.S1 + 36U), (ushort)ctx.V0);

                    }

                    ctx.S2 = unchecked(ctx.S2 + 1U);

                    ctx.V0 = unchecked((uint)((int)ctx.S2 < 2 ? 1 : 0));

                    if (ctx.V0 == 0U) {
                        break;
                    }

                    ctx.A0 = ctx.S0;
                }

                ctx.A0 = ctx.S0;

                ctx.V1 = ram.ReadU32(unchecked(ctx.S3 + 80U));

                ctx.V0 = unchecked(5U);

            }

            // +80 is read again after the spawns. When it is 5, the code makes three calls to
            // 2149188716 (A0 = 2162, 2172, 1580) and sets +133 = 1.
            if (ctx.V1 != ctx.V0) {
                goto L84;
            }

            ctx.A0 = unchecked(2162U);

            ctx.RA = unchecked(2149136044U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.A0 = unchecked(2172U);

            ctx.RA = unchecked(2149136052U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.A0 = unchecked(1580U);

            ctx.RA = unchecked(2149136060U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.V0 = unchecked(1U);

            ram.WriteU8(unchecked(ctx.S3 + 133U), (byte)ctx.V0);

            goto L84;

        // Step 12 indexes the five-entry table at 2149122048+6104 with +46.
        L70:;
            ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V0 = unchecked((uint)(ctx.V1 < 5U ? 1 : 0));

            if (ctx.V0 == 0U) {
                ctx.V0 = unchecked(ctx.V1 << 2);

                goto L84;
            }

            ctx.V0 = unchecked(ctx.V1 << 2);

            ctx.At = unchecked(2149122048U);

            ctx.At = unchecked(ctx.At + ctx.V0);

            ctx.V0 = ram.ReadU32(unchecked(ctx.At + 6104U));

            target = ctx.V0;

            if (target == 2149136116U) {
                goto L71;
            }

            if (target == 2149136284U) {
                goto L73;
            }

            if (target == 2149136352U) {
                goto L75;
            }

            if (target == 2149136396U) {
                goto L76;
            }

            if (target == 2149136444U) {
                goto L79;
            }

            Dispatcher.Call(ctx, memory, ctx.V0);

            return;

        // Clears +20, +133 and the word at 2149056512+1640. It then creates eight children with A0
        // = 30, starting at 2147942400+31320 and spaced 376 bytes, two 188-byte slots, apart. S0 =
        // S1 + 20, so S0+28, +136, +16, −18, 0 and −14 are the child's +48, +156, +36, +2, +20 and
        // +6.
        L71:;
            ctx.S1 = unchecked(2147942400U);

            ctx.S1 = unchecked(ctx.S1 + 31320U);

            ctx.S4 = unchecked(0U);

            ram.WriteU16(unchecked(ctx.S3 + 20U), (ushort)0);

            ram.WriteU8(unchecked(ctx.S3 + 133U), (byte)0);

            ctx.At = unchecked(2149056512U);

            ram.WriteU32(unchecked(ctx.At + 1640U), 0U);

            // The outer index (0 or 1) goes into each child's +20 and chooses the X shift: −5 for
            // 0 and +4 for 1. The inner index 0–3 goes into +48. Every child's +6 drops by 27, and
            // each also gets the parent's +36 and address.
            do {
                Interrupts.Poll(ctx, memory);

                ctx.S2 = unchecked(0U);

                ctx.S0 = unchecked(ctx.S1 + 20U);

                while (true) {
                    Interrupts.Poll(ctx, memory);

                    ctx.A0 = unchecked(30U);

                    ctx.A1 = ctx.S3;

                    ctx.A2 = ctx.S1;

                    ctx.RA = unchecked(2149136168U);

                    CreateEntityFromEntity_dre(ctx, memory);

                    ram.WriteU16(unchecked(ctx.S0 + 28U), (ushort)ctx.S2);

                    ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 36U));

                    ram.WriteU32(unchecked(ctx.S0 + 136U), ctx.S3);

                    if (ctx.S4 != 0U) {
                        ram.WriteU16(unchecked(ctx.S0 + 16U), (ushort)ctx.V0);

                    }
                    else {
                        ram.WriteU16(unchecked(ctx.S0 + 16U), (ushort)ctx.V0);

                        ctx.V0 = ram.ReadU16(unchecked(ctx.S0 - 18U));

                        ctx.V0 = unchecked(ctx.V0 - 5U);

                        goto L72;
                    }

                    ctx.V0 = ram.ReadU16(unchecked(ctx.S0 - 18U));

                    ctx.V0 = unchecked(ctx.V0 + 4U);

                L72:;
                    ram.WriteU16(unchecked(ctx.S0 - 18U), (ushort)ctx.V0);

                    ctx.S2 = unchecked(ctx.S2 + 1U);

                    ctx.V0 = ram.ReadU16(unchecked(ctx.S0 - 14U));

                    ctx.S1 = unchecked(ctx.S1 + 376U);

                    ram.WriteU16(ctx.S0, (ushort)ctx.S4);

                    ctx.V0 = unchecked(ctx.V0 - 27U);

                    ram.WriteU16(unchecked(ctx.S0 - 14U), (ushort)ctx.V0);

                    ctx.V0 = unchecked((uint)((int)ctx.S2 < 4 ? 1 : 0));

                    if (ctx.V0 == 0U) {
                        break;
                    }

                    ctx.S0 = unchecked(ctx.S0 + 376U);
                }

                ctx.S0 = unchecked(ctx.S0 + 376U);

                ctx.S4 = unchecked(ctx.S4 + 1U);

                ctx.V0 = unchecked((uint)((int)ctx.S4 < 2 ? 1 : 0));
            } while (ctx.V0 != 0U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ctx.V0 = unchecked(ctx.V0 + 1U);

            ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

        // When 2149056512+1864 ends: +133 = 1, calls 2149188716 with A0 = 1711 and then 2164, sets
        // +128 = 64, and requests sub-step 2 through L74.
        L73:;
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1864U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149136300U);

            AnimateEntity_dre(ctx, memory);

            if (ctx.V0 != 0U) {
                ctx.A0 = unchecked(1711U);

                goto L84;
            }

            ctx.A0 = unchecked(1711U);

            ctx.V0 = unchecked(1U);

            ram.WriteU8(unchecked(ctx.S3 + 133U), (byte)ctx.V0);

            ctx.RA = unchecked(2149136320U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.A0 = unchecked(2164U);

            ctx.RA = unchecked(2149136328U);

            Dispatcher.Call(ctx, memory, 2149188716U);

            ctx.A0 = unchecked(2U);

            ctx.V0 = unchecked(64U);

        // Shared end: stores V0 as the timer, then requests the sub-step already in A0.
        L74:;
            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.RA = unchecked(2149136344U);

            SetSubStep_dre(ctx, memory);

            goto L84;

        // Counts 64 frames; at 0 it clears +133, reloads +128 = 64, and advances +46.
        L75:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                ctx.V1 = unchecked(64U);

                goto L84;
            }

            ctx.V1 = unchecked(64U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            ram.WriteU8(unchecked(ctx.S3 + 133U), (byte)0);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V1);

            goto L78;

        // Counts +128 down and advances +46 when it reaches 0.
        L76:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                goto L84;
            }

        // L77 loads +46 itself. L78 expects V0 to hold +46 already, which L52, L53 and L75 arrange
        // before jumping there.
        L77:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

        L78:;
            ctx.V0 = unchecked(ctx.V0 + 1U);

            ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

            goto L84;

        // Animates with 2149056512+1888 and requests step 5 when it ends. Separately, when the
        // word at 2149056512+1640 is nonzero, a distance of 65 or more stores 13 in +136 and
        // requests step 15.
        L79:;
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1888U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149136460U);

            AnimateEntity_dre(ctx, memory);

            if (ctx.V0 == 0U) {
                ctx.A0 = unchecked(5U);

                ctx.RA = unchecked(2149136476U);

                SetStep_dre(ctx, memory);

            }

            ctx.V0 = unchecked(2149056512U);

            ctx.V0 = ram.ReadU32(unchecked(ctx.V0 + 1640U));

            if (ctx.V0 == 0U) {
                goto L84;
            }

            ctx.RA = unchecked(2149136504U);

            GetDistanceToPlayerX_dre(ctx, memory);

            ctx.V0 = unchecked((uint)((int)ctx.V0 < 65 ? 1 : 0));

        // Shared with step 8: V0 holds the distance comparison, and 1 (close) ends the frame
        // without a step change.
        L80:;
            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(13U);

                goto L84;
            }

            ctx.V0 = unchecked(13U);

            ram.WriteU16(unchecked(ctx.S3 + 136U), (ushort)ctx.V0);

        // Requests step 15. Steps 5 and 8 and the L79 branch reach this.
        L81:;
            ctx.A0 = unchecked(15U);

            ctx.RA = unchecked(2149136528U);

            SetStep_dre(ctx, memory);

            goto L84;

        // Step 14, sub-step 0: calls 2149188716 with A0 = 2169 or 2170 by a random bit, sets +128
        // = 32 and clears the word at 2149056512+1632. Launches with +8 = 131072 when
        // GetSideToPlayer_dre's low bit is set, −131072 otherwise, and +12 = −131072.
        L82:;
            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

            if (ctx.V0 == 0U) {
                ctx.RA = unchecked(2149136560U);

                Random_dre(ctx, memory);

                ctx.V0 = unchecked(ctx.V0 & 1U);

                if (ctx.V0 == 0U) {
                    ctx.A0 = unchecked(2170U);

                }
                else {
                    ctx.A0 = unchecked(2170U);

                    ctx.A0 = unchecked(2169U);

                }

                ctx.RA = unchecked(2149136584U);

                Dispatcher.Call(ctx, memory, 2149188716U);

                ctx.V0 = unchecked(32U);

                ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

                ctx.At = unchecked(2149056512U);

                ram.WriteU32(unchecked(ctx.At + 1632U), 0U);

                ctx.RA = unchecked(2149136608U);

                GetSideToPlayer_dre(ctx, memory);

                ctx.V0 = unchecked(ctx.V0 & 1U);

                if (ctx.V0 != 0U) {
                    ctx.V0 = unchecked(131072U);

                }
                else {
                    ctx.V0 = unchecked(131072U);

                    ctx.V0 = unchecked(4294836224U);

                }

                ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                ctx.V1 = unchecked(4294836224U);

                ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V1);

                ctx.V0 = unchecked(ctx.V0 + 1U);

                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V0);

            }

            // Each frame: animate, move, damp +8 by 1/32, then damp +12 by 1/32 and add 4096.
            // Example: +12 = −131072 becomes −131072 + 4096 + 4096 = −122880.
            ctx.A0 = unchecked(2149056512U);

            ctx.A0 = unchecked(ctx.A0 + 1896U);

            ctx.A1 = ctx.S3;

            ctx.RA = unchecked(2149136664U);

            AnimateEntity_dre(ctx, memory);

            ctx.RA = unchecked(2149136672U);

            MoveEntity_dre(ctx, memory);

            ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

            ctx.V1 = ram.ReadU32(unchecked(ctx.S3 + 12U));

            ctx.A0 = unchecked((uint)((int)ctx.V0 >> 5));

            ctx.V0 = unchecked(ctx.V0 - ctx.A0);

            ram.WriteU32(unchecked(ctx.S3 + 8U), ctx.V0);

            ctx.V0 = unchecked((uint)((int)ctx.V1 >> 5));

            ctx.V1 = unchecked(ctx.V1 - ctx.V0);

            ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 128U));

            ctx.V1 = unchecked(ctx.V1 + 4096U);

            ram.WriteU32(unchecked(ctx.S3 + 12U), ctx.V1);

            ctx.V0 = unchecked(ctx.V0 - 1U);

            ram.WriteU16(unchecked(ctx.S3 + 128U), (ushort)ctx.V0);

            ctx.V0 = unchecked(ctx.V0 << 16);

            if (ctx.V0 != 0U) {
                goto L84;
            }

            // After the 32 frames, +136 becomes 12 or 11 by a random bit and step 16 is requested.
            // Step 16 later requests that queued step.
            ctx.RA = unchecked(2149136740U);

            Random_dre(ctx, memory);

            ctx.V0 = unchecked(ctx.V0 & 1U);

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(12U);

            }
            else {
                ctx.V0 = unchecked(12U);

                ctx.V0 = unchecked(11U);

            }

            ram.WriteU16(unchecked(ctx.S3 + 136U), (ushort)ctx.V0);

            ctx.A0 = unchecked(16U);

            ctx.RA = unchecked(2149136768U);

            SetStep_dre(ctx, memory);

            goto L84;

        // Step 255 passes +86 to FntPrint with 2149122048+5960. Two bits of the halfword at
        // 2148073472+29848 adjust +86: bit 128 adds 1 and bit 32 subtracts 1. +48 and +46 latch
        // each bit, so holding it changes +86 only once; clearing the bit resets the latch.
        L83:;
            ctx.A1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 86U)));

            ctx.A0 = unchecked(2149122048U);

            ctx.A0 = unchecked(ctx.A0 + 5960U);

            ctx.RA = unchecked(2149136796U);

            SoTN_main.FntPrint(ctx, memory);

            ctx.V0 = unchecked(2148073472U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.V0 + 29848U));

            ctx.V0 = unchecked(ctx.V0 & 128U);

            if (ctx.V0 != 0U) {
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 48U));

                if (ctx.V0 != 0U) {
                    goto L84;
                }

                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 86U));

                ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 48U));

                ctx.V0 = unchecked(ctx.V0 + 1U);

                ctx.V1 = unchecked(ctx.V1 | 1U);

                ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V0);

                ram.WriteU16(unchecked(ctx.S3 + 48U), (ushort)ctx.V1);

            }
            else {
                ram.WriteU16(unchecked(ctx.S3 + 48U), (ushort)0);

            }

            ctx.V0 = unchecked(2148073472U);

            ctx.V0 = ram.ReadU16(unchecked(ctx.V0 + 29848U));

            ctx.V0 = unchecked(ctx.V0 & 32U);

            if (ctx.V0 != 0U) {
                ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                if (ctx.V0 == 0U) {
                    ctx.V0 = ram.ReadU16(unchecked(ctx.S3 + 86U));

                    ctx.V1 = ram.ReadU16(unchecked(ctx.S3 + 46U));

                    ctx.V0 = unchecked(ctx.V0 - 1U);

                    ctx.V1 = unchecked(ctx.V1 | 1U);

                    ram.WriteU16(unchecked(ctx.S3 + 86U), (ushort)ctx.V0);

                    ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)ctx.V1);

                }

            }
            else {
                ram.WriteU16(unchecked(ctx.S3 + 46U), (ushort)0);

            }

        // Shared tail. With +8 negative, absolute X below 40 is set to 40. With +8 zero or
        // positive, absolute X above 480 is set to 480. Example: offset 0, X 30 and +8 < 0 give X
        // = 40.
        L84:;
            ctx.A0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 2U)));

            ctx.A1 = unchecked(2147942400U);

            ctx.A1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.A1 + 12430U)));

            ctx.V1 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 6U)));

            ctx.V0 = unchecked(2147942400U);

            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.V0 + 12434U)));

            ctx.A2 = unchecked(ctx.V1 + ctx.V0);

            ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 8U));

            if (unchecked((int)ctx.V0) >= 0) {
                ctx.S0 = unchecked(ctx.A0 + ctx.A1);

            }
            else {
                ctx.S0 = unchecked(ctx.A0 + ctx.A1);

                ctx.V0 = unchecked((uint)((int)ctx.S0 < 40 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(40U);

                    goto L86;
                }

                ctx.V0 = unchecked(40U);

                ctx.V0 = unchecked(ctx.V0 - ctx.A1);

                goto L85;
            }

            ctx.V0 = unchecked((uint)((int)ctx.S0 < 481 ? 1 : 0));

            if (ctx.V0 != 0U) {
                ctx.V0 = unchecked(480U);

                goto L86;
            }

            ctx.V0 = unchecked(480U);

            ctx.V0 = unchecked(ctx.V0 - ctx.A1);

        L85:;
            ram.WriteU16(unchecked(ctx.S3 + 2U), (ushort)ctx.V0);

        L86:;
            // Only the top is bounded here: with +12 negative, absolute Y below 48 is set to 48
            // minus the unsigned offset.
            ctx.V0 = ram.ReadU32(unchecked(ctx.S3 + 12U));

            if (unchecked((int)ctx.V0) >= 0) {
                ctx.V0 = unchecked((uint)((int)ctx.A2 < 48 ? 1 : 0));

            }
            else {
                ctx.V0 = unchecked((uint)((int)ctx.A2 < 48 ? 1 : 0));

                if (ctx.V0 == 0U) {
                    ctx.V0 = unchecked(48U);

                }
                else {
                    ctx.V0 = unchecked(48U);

                    ctx.V1 = unchecked(2147942400U);

                    ctx.V1 = ram.ReadU16(unchecked(ctx.V1 + 12434U));

                    ctx.V0 = unchecked(ctx.V0 - ctx.V1);

                    ram.WriteU16(unchecked(ctx.S3 + 6U), (ushort)ctx.V0);

                }
            }

            // Signed +86 indexes a byte table at 2149056512+2096. That byte times 4 picks a 4-byte
            // record at 2149056512+2040. Example: +86 = 82 reads the byte at offset 2178 of the
            // block.
            ctx.V0 = unchecked((uint)(short)ram.ReadU16(unchecked(ctx.S3 + 86U)));

            ctx.At = unchecked(2149056512U);

            ctx.At = unchecked(ctx.At + ctx.V0);

            ctx.V0 = ram.ReadU8(unchecked(ctx.At + 2096U));

            ctx.V1 = unchecked(2149056512U);

            ctx.V1 = unchecked(ctx.V1 + 2040U);

            ctx.V0 = unchecked(ctx.V0 << 2);

            ctx.V1 = unchecked(ctx.V0 + ctx.V1);

            // The record's first two bytes are sign-extended through << 24 then >> 24 into +16 and
            // +18; the last two are copied unchanged into +70 and +71.
            ctx.V0 = ram.ReadU8(ctx.V1);

            ctx.V1 = unchecked(ctx.V1 + 1U);

            ctx.V0 = unchecked(ctx.V0 << 24);

            ctx.V0 = unchecked((uint)((int)ctx.V0 >> 24));

            ram.WriteU16(unchecked(ctx.S3 + 16U), (ushort)ctx.V0);

            ctx.V0 = ram.ReadU8(ctx.V1);

            ctx.V1 = unchecked(ctx.V1 + 1U);

            ctx.V0 = unchecked(ctx.V0 << 24);

            ctx.V0 = unchecked((uint)((int)ctx.V0 >> 24));

            ram.WriteU16(unchecked(ctx.S3 + 18U), (ushort)ctx.V0);

            ctx.V0 = ram.ReadU8(ctx.V1);

            ram.WriteU8(unchecked(ctx.S3 + 70U), (byte)ctx.V0);

            ctx.V0 = ram.ReadU8(unchecked(ctx.V1 + 1U));

            ram.WriteU8(unchecked(ctx.S3 + 71U), (byte)ctx.V0);

            // Restores RA and S0–S6 from the entry slots and releases the 72-byte frame. Only here
            // does S3 stop pointing at the entity.
            ctx.RA = ram.ReadU32(unchecked(ctx.SP + 68U));

            ctx.S6 = ram.ReadU32(unchecked(ctx.SP + 64U));

            ctx.S5 = ram.ReadU32(unchecked(ctx.SP + 60U));

            ctx.S4 = ram.ReadU32(unchecked(ctx.SP + 56U));

            ctx.S3 = ram.ReadU32(unchecked(ctx.SP + 52U));

            ctx.S2 = ram.ReadU32(unchecked(ctx.SP + 48U));

            ctx.S1 = ram.ReadU32(unchecked(ctx.SP + 44U));

            ctx.S0 = ram.ReadU32(unchecked(ctx.SP + 40U));

            ctx.SP = unchecked(ctx.SP + 72U);
        }
    }
}
