/*
 * Runs one update of a state machine whose state word sits at 0x801D0000-3128, with 32-bit
 * register values held in the CpuContext and all other data at fixed memory addresses. After
 * saving RA and S0–S2 in a 32-byte stack frame, it ticks a countdown, derives a signed difference
 * (sign in S0, magnitude in S1) and a sum S2 from three halfwords, lets several flags force the
 * state to 30 or 50, and prints the state with FntPrint. It then jumps through a 51-entry address
 * table indexed by the state. Each case reads and writes a shared sub-step word (-3124), a
 * countdown (-3120) and a bit mask word (+5612), often keyed on the halfword at 0x80070000+25348,
 * and many end by calling func_us_801B5A14 with a case-specific number. A second eight-entry
 * table, indexed by rand() & 7, can route into blocks placed after the common exit.
 */
#pragma warning disable CS0169, CS0649

namespace Recompiled
{
    using System.Runtime.Intrinsics;
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RichterThinking(CpuContext c, IMemory m)
        {
            // The IMemory argument is cast to PSMemory, so callers must pass that concrete type;
            // any other implementation makes this cast throw InvalidCastException before anything
            // is read or written.
            PSMemory memory = (PSMemory)m;
            c.V0 = 0x801D0000U;
            // The word at 0x801D0000-3112 is a countdown that is loaded before the frame is set up
            // so that it can be decremented a few lines down.
            c.V0 = memory.ReadU32(c.V0 - 3112U);
            // Opens a 32-byte stack frame. RA, S2, S1 and S0 are saved at offsets 28, 24, 20 and
            // 16, and L_801B697C reads them back from exactly these slots, so the two sets of
            // offsets must stay paired.
            c.SP -= 32U;
            memory.WriteU32(c.SP + 28U, c.RA);
            memory.WriteU32(c.SP + 24U, c.S2);
            memory.WriteU32(c.SP + 20U, c.S1);
            // The countdown stops at zero: a nonzero value is lowered by one and stored back (3
            // becomes 2), while zero is left as it is, so it never wraps to 0xFFFFFFFF. The S0
            // save appears in both arms so it happens on either path.
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 16U, c.S0);
            }
            else
            {
                memory.WriteU32(c.SP + 16U, c.S0);
                c.V0 -= 1;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3112U, c.V0);
            }
            // A0 and V1 receive sign-extended halfwords from 0x80070000+12430 and +25306; they
            // feed the sum S2 and the signed difference computed a few lines down.
            c.A0 = 0x80070000U;
            c.A0 = (uint)((int)(short)memory.ReadU16(c.A0 + 12430U));
            c.V1 = 0x80070000U;
            c.V1 = (uint)((int)(short)memory.ReadU16(c.V1 + 25306U));
            // Before any case runs, 2 is stored in the word at 0x801D0000+5620 and the mask word
            // at +5612 is cleared, so every case that writes bits into +5612 starts from zero on
            // each call.
            c.V0 = 2U;
            c.At = 0x801D0000U;
            memory.WriteU32(c.At + 5620U, c.V0);
            c.V0 = 0x80070000U;
            c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 13274U));
            c.At = 0x801D0000U;
            memory.WriteU32(c.At + 5612U, 0U);
            // S2 is the sum of the two halfwords, for example 16 + 200 = 216; L_801B5C5C compares
            // it against 16 and 241, and the tail of the method indexes a table with S2 − 1.
            c.S2 = c.A0 + c.V1;
            // V1 is halfword@25306 minus halfword@13274, kept signed. S0 becomes 1 when that
            // difference is zero or positive and 0 when it is negative, because ~V1 has its sign
            // bit set exactly when V1 does not: 140 − 100 = 40 gives ~40 = 0xFFFFFFD7 and S0 = 1,
            // while 100 − 140 = −40 gives ~(−40) = 39 and S0 = 0.
            c.V1 = c.V1 - c.V0;
            c.V0 = ~(0U | c.V1);
            c.S0 = c.V0 >> 31;
            // V0 gets the unsigned halfword at 0x801D0000+5764 and A0 the word at -3100; they are
            // compared as signed values just below.
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU16(c.V0 + 5764U);
            c.A0 = 0x801D0000U;
            c.A0 = memory.ReadU32(c.A0 - 3100U);
            // S1 is the magnitude of the difference, so S0 carries the sign and S1 the size (−40
            // becomes 40). Both inputs are sign-extended halfwords, so the difference stays within
            // ±65535 and the negation cannot overflow.
            if ((int)c.V1 >= 0)
            {
                c.S1 = c.V1;
            }
            else
            {
                c.S1 = c.V1;
                c.S1 = (uint)(-(int)(c.S1));
            }
            // The state is forced to 30 only when the word at -3100 lies in the half-open range
            // from halfword@5762 up to halfword@5764. With 10 and 20, a value of 15 stores 30, 5
            // fails the second test and 25 fails the first. Both compares are signed.
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU16(c.V0 + 5762U);
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 30U;
                }
                else
                {
                    c.V0 = 30U;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At - 3128U, c.V0);
                }
            }
            // A nonzero word at 0x801D0000+5788 leads to a call of func_us_801B5A14 with 40 in A0.
            // Before each call RA is loaded with the address a MIPS jal at that site would store,
            // a pattern kept throughout the method.
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 5788U);
            if (c.V0 != 0)
            {
                c.A0 = 40U;
                c.RA = 0x801B5AF8;
                func_us_801B5A14(c, m);
            }
            // Bit 0x40000 of the word at 0x80070000+12076 forces the state to 50. This store comes
            // after the range test above, so 50 wins over 30 when both apply.
            c.V0 = 0x80070000U;
            c.V0 = memory.ReadU32(c.V0 + 12076U);
            c.V1 = 0x00040000U;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
            {
                c.V0 = 50U;
            }
            else
            {
                c.V0 = 50U;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3128U, c.V0);
            }
            // The state is read back from memory rather than taken from a register, so the 30 or
            // 50 stores above are seen by the test that follows.
            c.A0 = 0x801D0000U;
            c.A0 = memory.ReadU32(c.A0 - 3128U);
            // Only states below 18 (signed) can reach the call below. If bit 0x10000 of the word
            // at 0x801D0000+5668 is set, func_us_801B5A14 gets 0. Otherwise it gets 14, unless the
            // halfword at 0x80070000+12056 is zero or the state already equals 14, in which case
            // the call is skipped.
            c.V0 = (int)c.A0 < 18 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = 0x00010000U;
            }
            else
            {
                c.V1 = 0x00010000U;
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5668U);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    c.A0 = 0U;
                }
                else
                {
                    c.V0 = 0x80070000U;
                    c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 12056U));
                    if (c.V0 == 0)
                    {
                        c.V0 = 14U;
                        goto L_801B5B74;
                    }
                    c.V0 = 14U;
                    if (c.A0 == c.V0)
                    {
                        c.A0 = 14U;
                        goto L_801B5B74;
                    }
                    c.A0 = 14U;
                }
                c.RA = 0x801B5B74;
                func_us_801B5A14(c, m);
            }
        L_801B5B74:
            c.A1 = 0x801D0000U;
            c.A1 = memory.ReadU32(c.A1 - 3128U);
            c.A0 = 0x801A0000U;
            c.A0 = c.A0 + 26864U;
            c.RA = 0x801B5B8C;
            SoTN_main.FntPrint(c, m);
            c.V1 = 0x801D0000U;
            c.V1 = memory.ReadU32(c.V1 - 3128U);
            // The state indexes a table of 51 code addresses at 0x801A0000+26888. The bound test
            // is unsigned, so a negative state such as 0xFFFFFFFF fails it just as 51 does, and
            // either value skips every case and falls through to L_801B697C. State 3, for example,
            // reads the word at offset 3 << 2 = 12.
            c.V0 = c.V1 < 51 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000U;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 26888U);
                // The loaded address is matched by a binary search over the known case addresses,
                // and a match jumps to the label that carries that address in its name.
                uint __target = c.V0;
                if (__target <= 0x801B63C0U)
                {
                    if (__target <= 0x801B6048U)
                    {
                        if (__target <= 0x801B5E60U)
                        {
                            if (__target == 0x801B5BBCU) goto L_801B5BBC;
                            if (__target == 0x801B5C5CU) goto L_801B5C5C;
                            if (__target == 0x801B5E60U) goto L_801B5E60;
                        }
                        else
                        {
                            if (__target == 0x801B5F68U) goto L_801B5F68;
                            if (__target == 0x801B5FD4U) goto L_801B5FD4;
                            if (__target == 0x801B6048U) goto L_801B6048;
                        }
                    }
                    else if (__target <= 0x801B6250U)
                    {
                        if (__target == 0x801B60F0U) goto L_801B60F0;
                        if (__target == 0x801B6170U) goto L_801B6170;
                        if (__target == 0x801B6250U) goto L_801B6250;
                    }
                    else if (__target <= 0x801B6308U)
                    {
                        if (__target == 0x801B62A0U) goto L_801B62A0;
                        if (__target == 0x801B6308U) goto L_801B6308;
                    }
                    else
                    {
                        if (__target == 0x801B6358U) goto L_801B6358;
                        if (__target == 0x801B63C0U) goto L_801B63C0;
                    }
                }
                else if (__target <= 0x801B6750U)
                {
                    if (__target <= 0x801B64F4U)
                    {
                        if (__target == 0x801B642CU) goto L_801B642C;
                        if (__target == 0x801B6490U) goto L_801B6490;
                        if (__target == 0x801B64F4U) goto L_801B64F4;
                    }
                    else if (__target <= 0x801B65A0U)
                    {
                        if (__target == 0x801B6558U) goto L_801B6558;
                        if (__target == 0x801B65A0U) goto L_801B65A0;
                    }
                    else
                    {
                        if (__target == 0x801B6720U) goto L_801B6720;
                        if (__target == 0x801B6750U) goto L_801B6750;
                    }
                }
                else if (__target <= 0x801B6894U)
                {
                    if (__target == 0x801B67F0U) goto L_801B67F0;
                    if (__target == 0x801B6850U) goto L_801B6850;
                    if (__target == 0x801B6894U) goto L_801B6894;
                }
                else if (__target <= 0x801B693CU)
                {
                    if (__target == 0x801B6908U) goto L_801B6908;
                    if (__target == 0x801B693CU) goto L_801B693C;
                }
                else
                {
                    if (__target == 0x801B6950U) goto L_801B6950;
                    if (__target == 0x801B697CU) goto L_801B697C;
                }
                // An address that matches no label is handed to Dispatcher.Call with V0 as the
                // target, and this method returns as soon as that call comes back.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // Case block. If bit 0x10000 of the word at 0x801D0000+5668 is set, nothing more is
            // done this call. Otherwise a nonzero halfword at 0x80070000+12052 picks one of two
            // calls using the low bit of rand(): an odd value gives argument 7 and an even value
            // gives argument 5.
            L_801B5BBC:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5668U);
                c.V1 = 0x00010000U;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                c.V0 = 0x80070000U;
                c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 12052U));
                if (c.V0 != 0)
                {
                    c.RA = 0x801B5BF0;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        goto L_801B5DCC;
                    }
                    goto L_801B5DDC;
                }
                // Otherwise the absolute gap between the halfwords at 0x80070000+25310 and +13278
                // decides. A gap of 33 or more calls with 7. Within 32, an S1 of 89 or more writes
                // 0x8000 (S0 = 1) or 0x2000 (S0 = 0) to the mask word through L_801B6974, and an
                // S1 below 89 calls func_us_801B5A14 with 1. For example, 300 and 290 give a gap
                // of 10, so with S1 = 100 and S0 = 1 the mask becomes 0x8000.
                c.V0 = 0x80070000U;
                c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 25310U));
                c.V1 = 0x80070000U;
                c.V1 = (uint)((int)(short)memory.ReadU16(c.V1 + 13278U));
                c.V0 = c.V0 - c.V1;
                if ((int)c.V0 < 0)
                {
                    // The negation uses unsigned wraparound, which gives the magnitude for any
                    // difference of two sign-extended halfwords.
                    c.V0 = 0U - c.V0;
                }
                c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = ((int)c.S1 < 89) ? 1u : 0u;
                    goto L_801B5DCC;
                }
                c.V0 = ((int)c.S1 < 89) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    if (c.S0 != 0)
                    {
                        c.V0 = 0x00008000U;
                        goto L_801B6974;
                    }
                    c.V0 = 0x00008000U;
                    c.V0 = 0x00002000U;
                    goto L_801B6974;
                }
                c.A0 = 1U;
                c.RA = 0x801B5C54;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // Case block. When the unsigned halfword at 0x80070000+25324 differs from S0, the mask
            // word gets 0x8000 if S0 is 1 or 0x2000 if S0 is 0; equal values leave the mask
            // cleared.
            L_801B5C5C:
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU16(c.V0 + 25324U);
                if (c.V0 != c.S0)
                {
                    if (c.S0 != 0)
                    {
                        c.V0 = 0x00008000U;
                    }
                    else
                    {
                        c.V0 = 0x00008000U;
                        c.V0 = 0x00002000U;
                    }
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At + 5612U, c.V0);
                }
                // A zero sub-step word at -3124 sends the path to L_801B68BC with 8 in V0. That
                // stores 8 in the countdown at -3120 and then 1 in the sub-step, so the next call
                // takes the nonzero branch.
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = ((int)c.S1 < 89) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.S1 < 89) ? 1u : 0u;
                    c.V0 = 8U;
                    goto L_801B68BC;
                }
                // With a nonzero sub-step, an S1 of 89 or more ends in L_801B6710 (argument 0).
                // Below 89, S2 decides. S2 under 16 goes to L_801B5CE0 when the halfword at 25324
                // is zero and to L_801B5D0C when it is not. S2 from 16 to 240 goes to L_801B5D0C.
                // S2 of 241 or more goes to L_801B5D0C when that halfword is zero and to
                // L_801B5CE0 when it is not.
                if (c.V0 == 0)
                {
                    c.V0 = ((int)c.S2 < 16) ? 1u : 0u;
                    goto L_801B6710;
                }
                c.V0 = ((int)c.S2 < 16) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = ((int)c.S2 < 241) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.S2 < 241) ? 1u : 0u;
                    c.V0 = 0x80070000U;
                    c.V0 = memory.ReadU16(c.V0 + 25324U);
                    if (c.V0 == 0)
                    {
                        c.V0 = ((int)c.S2 < 241) ? 1u : 0u;
                        goto L_801B5CE0;
                    }
                    c.V0 = ((int)c.S2 < 241) ? 1u : 0u;
                }
                if (c.V0 != 0)
                {
                    goto L_801B5D0C;
                }
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU16(c.V0 + 25324U);
                if (c.V0 == 0)
                {
                    goto L_801B5D0C;
                }
            // Calls func_us_801B5A14 with 4, then calls it again with 13 only if the word at
            // 0x801D0000-3104, read after the first call, is nonzero.
            L_801B5CE0:
                c.A0 = 4U;
                c.RA = 0x801B5CE8;
                func_us_801B5A14(c, m);
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3104U);
                if (c.V0 == 0)
                {
                    goto L_801B697C;
                }
                c.A0 = 13U;
                c.RA = 0x801B5D04;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // If bit 0x20 of the word at 0x80070000+12076 is set, rand() decides: an odd value
            // calls with 6 and an even value calls with 5. Without that bit, a zero halfword at
            // 0x80070000+12050 leads to L_801B5DA4, and a nonzero one picks an entry from the
            // eight-entry table below.
            L_801B5D0C:
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU32(c.V0 + 12076U);
                c.V0 = c.V0 & 32U;
                if (c.V0 != 0)
                {
                    c.RA = 0x801B5D2C;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        goto L_801B5D84;
                    }
                    goto L_801B5DDC;
                }
                c.V0 = 0x80070000U;
                c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 12050U));
                if (c.V0 == 0)
                {
                    goto L_801B5DA4;
                }
                // rand() & 7 always lies in 0..7, so the index passes the bound test and selects
                // one of eight words at 0x801A0000+27096; a value of 5, for example, reads offset
                // 20. The labels it can match include the ones in this case and several placed
                // after the common exit.
                c.RA = 0x801B5D5C;
                SoTN_main.rand(c, m);
                c.V1 = c.V0 & 7;
                c.V0 = c.V1 < 8 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                    goto L_801B5D94;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000U;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 27096U);
                __target = c.V0;
                if (__target <= 0x801B6ABCU)
                {
                    if (__target <= 0x801B5DDCU)
                    {
                        if (__target <= 0x801B5D94U)
                        {
                            if (__target == 0x801B5D84U) goto L_801B5D84;
                            if (__target == 0x801B5D94U) goto L_801B5D94;
                        }
                        else
                        {
                            if (__target == 0x801B5DCCU) goto L_801B5DCC;
                            if (__target == 0x801B5DDCU) goto L_801B5DDC;
                        }
                    }
                    else if (__target <= 0x801B6A08U)
                    {
                        if (__target == 0x801B69C8U) goto L_801B69C8;
                        if (__target == 0x801B6A08U) goto L_801B6A08;
                    }
                    else
                    {
                        if (__target == 0x801B6A7CU) goto L_801B6A7C;
                        if (__target == 0x801B6AA4U) goto L_801B6AA4;
                        if (__target == 0x801B6ABCU) goto L_801B6ABC;
                    }
                }
                else if (__target <= 0x801B75F8U)
                {
                    if (__target <= 0x801B756CU)
                    {
                        if (__target == 0x801B7530U) goto L_801B7530;
                        if (__target == 0x801B756CU) goto L_801B756C;
                    }
                    else
                    {
                        if (__target == 0x801B75DCU) goto L_801B75DC;
                        if (__target == 0x801B75F8U) goto L_801B75F8;
                    }
                }
                else if (__target <= 0x801B7670U)
                {
                    if (__target == 0x801B763CU) goto L_801B763C;
                    if (__target == 0x801B7670U) goto L_801B7670;
                }
                else
                {
                    if (__target == 0x801B7748U) goto L_801B7748;
                    if (__target == 0x801B778CU) goto L_801B778C;
                    if (__target == 0x801B7864U) goto L_801B7864;
                }
                // A table word that matches no label is handed to Dispatcher.Call, and the method
                // returns once that call comes back.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // L_801B5D84, L_801B5D94, L_801B5DCC and L_801B5DDC each make a single call with a
            // fixed argument (6, 2, 7 and 5) and then take the common exit.
            L_801B5D84:
                c.A0 = 6U;
                c.RA = 0x801B5D8C;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            L_801B5D94:
                c.A0 = 2U;
                c.RA = 0x801B5D9C;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // With the halfword at 0x80070000+12052 nonzero, rand() picks: an odd value falls into
            // L_801B5DCC (argument 7) and an even value jumps to L_801B5DDC (argument 5). A zero
            // halfword goes on to the timer check at L_801B5DEC.
            L_801B5DA4:
                c.V0 = 0x80070000U;
                c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 12052U));
                if (c.V0 == 0)
                {
                    goto L_801B5DEC;
                }
                c.RA = 0x801B5DC0;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto L_801B5DDC;
                }
            L_801B5DCC:
                c.A0 = 7U;
                c.RA = 0x801B5DD4;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            L_801B5DDC:
                c.A0 = 5U;
                c.RA = 0x801B5DE4;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // The countdown at 0x801D0000-3120 is used up first. A nonzero value is lowered and
            // stored, which ends the call, so a count of 3 delays the choice below by three calls.
            // Once the count is zero it is not written, and the choice below is made.
            L_801B5DEC:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3120U);
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 - 1;
                }
                else
                {
                    c.V0 = c.V0 - 1;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At - 3120U, c.V0);
                    goto L_801B697C;
                }
                // An S1 under 64, together with a signed difference halfword@25310 −
                // halfword@13278 under 24, calls func_us_801B5A14 with 3. This difference is not
                // made absolute, so any negative value also qualifies. Every other combination
                // calls it with 8.
                c.V0 = ((int)c.S1 < 64) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000U;
                    c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 25310U));
                    c.V1 = 0x80070000U;
                    c.V1 = (uint)((int)(short)memory.ReadU16(c.V1 + 13278U));
                    c.V0 = c.V0 - c.V1;
                    c.V0 = ((int)c.V0 < 24) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = 3U;
                        c.RA = 0x801B5E48;
                        func_us_801B5A14(c, m);
                        goto L_801B697C;
                    }
                }
                c.A0 = 8U;
                c.RA = 0x801B5E58;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // Case block that branches on the sub-step word at -3124. A value of 1 goes to the bit
            // test on the halfword at 0x801D0000+5726, 2 or more goes to L_801B5F18, and 0 is the
            // entry step. Negative sub-steps count as below 2 but are nonzero, so they also go to
            // L_801B5F18.
            L_801B5E60:
                c.V1 = 0x801D0000U;
                c.V1 = memory.ReadU32(c.V1 - 3124U);
                c.A0 = 1U;
                if (c.V1 == c.A0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        goto L_801B5F18;
                    }
                    if (c.V1 != 0)
                    {
                        c.V0 = 5U;
                        goto L_801B5F18;
                    }
                    // On the entry step, a halfword at 0x80070000+25348 equal to 5 stores A0 = 1
                    // into the sub-step through L_801B6614. Otherwise bit 0 of the word at
                    // 0x80040000-13928 decides whether 64 is written to the mask word; on both of
                    // these routes the sub-step stays 0.
                    c.V0 = 5U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    if (c.V1 == c.V0)
                    {
                        goto L_801B6614;
                    }
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 64U;
                        goto L_801B697C;
                    }
                    c.V0 = 64U;
                    goto L_801B6974;
                }
                // On sub-step 1, bit 0x8 of the halfword at 0x801D0000+5726 moves the sub-step
                // straight to 2 through L_801B6694. Otherwise the mask gets 64 when bit 0 of the
                // word at 0x80040000-13928 is set, and then bit 0 of the word at 0x801D0000+5656
                // sends the path to L_801B6710.
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU16(c.V0 + 5724U);
                c.V0 = c.V0 & 8U;
                if (c.V0 != 0)
                {
                    c.V0 = 2U;
                    goto L_801B6694;
                }
                c.V0 = 2U;
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    c.V0 = 64U;
                }
                else
                {
                    c.V0 = 64U;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At + 5612U, c.V0);
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5656U);
                c.V0 = c.V0 & 1U;
                if (c.V0 != 0)
                {
                    goto L_801B6710;
                }
                goto L_801B697C;
            // Calls func_us_801B5A14 with 9 when the word at 0x801D0000-3104 is zero. Then, if bit
            // 0 of the word at +5656 is set, it calls with 0 when -3104 is still zero or with 12
            // when it is now nonzero; a clear bit ends the call.
            L_801B5F18:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3104U);
                if (c.V0 == 0)
                {
                    c.A0 = 9U;
                    c.RA = 0x801B5F2C;
                    func_us_801B5A14(c, m);
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5656U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    goto L_801B697C;
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3104U);
                if (c.V0 == 0)
                {
                    goto L_801B6710;
                }
                c.A0 = 12U;
                c.RA = 0x801B5F60;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // On sub-step 0, a nonzero halfword at 0x801D0000+5726 ends the call. Otherwise 128 is
            // written to the mask only when bit 0 of the word at 0x80040000-13928 is set, and both
            // routes set the sub-step to 1, because L_801B68C4 loads 1 before the store.
            L_801B5F68:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 == 0)
                {
                    c.V0 = 0x801D0000U;
                    c.V0 = memory.ReadU16(c.V0 + 5726U);
                    if (c.V0 != 0)
                    {
                        goto L_801B697C;
                    }
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 128U;
                        goto L_801B68C4;
                    }
                    c.V0 = 128U;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At + 5612U, c.V0);
                    c.V0 = 1U;
                    goto L_801B68C8;
                }
            // Shared tail for several cases on later sub-steps, which L_801B5F68 also reaches by
            // falling through when its sub-step is nonzero. After Interrupts.Poll, a nonzero
            // halfword at 0x801D0000+5726 ends the call, and a zero one calls func_us_801B5A14
            // with 0.
            L_801B5FBC:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU16(c.V0 + 5726U);
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                goto L_801B6710;
            // On sub-step 0, the mask gets 8 when bit 0 of the word at 0x80040000-13928 is set.
            // Once the halfword at 0x80070000+25348 equals 25, it is the state word at -3128, not
            // the sub-step, that is set to 1. On later sub-steps the case calls with 0 unless that
            // halfword is 25, in which case it simply exits.
            L_801B5FD4:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 25U;
                }
                else
                {
                    c.V0 = 25U;
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 8U;
                    }
                    else
                    {
                        c.V0 = 8U;
                        c.At = 0x801D0000U;
                        memory.WriteU32(c.At + 5612U, c.V0);
                    }
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    c.V0 = 25U;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B697C;
                    }
                    c.V0 = 1U;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At - 3128U, c.V0);
                    goto L_801B697C;
                }
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                if (c.V1 != c.V0)
                {
                    goto L_801B6710;
                }
                goto L_801B697C;
            // The mask word is set to 0x4000 on every sub-step. On sub-step 0, if the halfword at
            // 0x80070000+25324 differs from S0, it is replaced by 0xC000 (S0 = 1) or 0x6000 (S0 =
            // 0). When the halfword at 25348 equals 3, the sub-step becomes 1 and the countdown at
            // -3120 is set to 8.
            L_801B6048:
                c.A0 = 0x801D0000U;
                c.A0 = c.A0 + 5612U;
                c.V1 = 0x801D0000U;
                c.V1 = memory.ReadU32(c.V1 - 3124U);
                c.V0 = 0x00004000U;
                if (c.V1 != 0)
                {
                    memory.WriteU32(c.A0, c.V0);
                }
                else
                {
                    memory.WriteU32(c.A0, c.V0);
                    c.V0 = 0x80070000U;
                    c.V0 = memory.ReadU16(c.V0 + 25324U);
                    if (c.V0 != c.S0)
                    {
                        if (c.S0 != 0)
                        {
                            c.V0 = 0x0000C000U;
                        }
                        else
                        {
                            c.V0 = 0x0000C000U;
                            c.V0 = 0x00006000U;
                        }
                        memory.WriteU32(c.A0, c.V0);
                    }
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    c.V0 = 3U;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B697C;
                    }
                    c.V0 = 1U;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At - 3124U, c.V0);
                    c.V0 = 8U;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At - 3120U, c.V0);
                    goto L_801B697C;
                }
                // On later sub-steps the countdown is lowered and stored before it is tested.
                // Starting from 8, the eighth later call reaches 0 and goes to L_801B641C
                // (argument 17). Before that, an S1 under 64 calls func_us_801B5A14 with 10 on
                // each call, and an S1 of 64 or more does nothing.
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3120U);
                c.V0 = c.V0 - 1;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3120U, c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = ((int)c.S1 < 64) ? 1u : 0u;
                    goto L_801B641C;
                }
                c.V0 = ((int)c.S1 < 64) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L_801B697C;
                }
                c.A0 = 10U;
                c.RA = 0x801B60E8;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // On sub-step 0, a halfword at 0x80070000+25348 equal to 5 sets the sub-step to 1;
            // otherwise 64 is written to the mask when bit 0 of the word at 0x80040000-13928 is
            // set. On later sub-steps, bit 0 of the word at 0x801D0000+5656 calls with 0. The call
            // exits while the word at 0x80070000+25316 is 16384 or less (signed), and a value of
            // 16385 or more goes to L_801B6240 (argument 9).
            L_801B60F0:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 5U;
                }
                else
                {
                    c.V0 = 5U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B68C8;
                    }
                    c.V0 = 1U;
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 64U;
                        goto L_801B697C;
                    }
                    c.V0 = 64U;
                    goto L_801B6974;
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5656U);
                c.V0 = c.V0 & 1U;
                if (c.V0 != 0)
                {
                    goto L_801B6710;
                }
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU32(c.V0 + 25316U);
                c.V0 = (int)c.V0 < 16385 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                goto L_801B6240;
            // The mask is first set to 0x8000 or 0x2000, depending on whether the halfword at
            // 25324 is nonzero. Sub-step 0 then follows L_801B60F0, except that it ORs 64 into the
            // mask instead of overwriting it, so 0x8000 becomes 0x8040.
            L_801B6170:
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU16(c.V0 + 25324U);
                if (c.V0 != 0)
                {
                    c.V0 = 0x00008000U;
                }
                else
                {
                    c.V0 = 0x00008000U;
                    c.V0 = 0x00002000U;
                }
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 5U;
                }
                else
                {
                    c.V0 = 5U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B68C8;
                    }
                    c.V0 = 1U;
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        goto L_801B697C;
                    }
                    c.V1 = 0x801D0000U;
                    c.V1 = c.V1 + 5612U;
                    c.V0 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 | 64U;
                    memory.WriteU32(c.V1, c.V0);
                    goto L_801B697C;
                }
                // Later sub-steps match L_801B60F0 up to the 16384 threshold. Past it, rand()
                // chooses: an odd value gives argument 11, and an even value falls into L_801B6240
                // (argument 9).
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5656U);
                c.V0 = c.V0 & 1U;
                if (c.V0 != 0)
                {
                    goto L_801B6710;
                }
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU32(c.V0 + 25316U);
                c.V0 = (int)c.V0 < 16385 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                c.RA = 0x801B6224;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.A0 = 11U;
                    c.RA = 0x801B6238;
                    func_us_801B5A14(c, m);
                    goto L_801B697C;
                }
            L_801B6240:
                c.A0 = 9U;
                c.RA = 0x801B6248;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // Nonzero sub-steps go to the shared tail at L_801B5FBC. On sub-step 0, a nonzero
            // halfword at 0x801D0000+5726 ends the call. Otherwise 4224 is written to the mask
            // when bit 0 of the word at 0x80040000-13928 is set, and the sub-step becomes 1 on
            // both routes.
            L_801B6250:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    goto L_801B5FBC;
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU16(c.V0 + 5726U);
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    c.V0 = 4224U;
                    goto L_801B68C4;
                }
                c.V0 = 4224U;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
                c.V0 = 1U;
                goto L_801B68C8;
            // Same as L_801B6250, except that bit 0 of the word at 0x801D0000+5656 is tested
            // first; when it is set, func_us_801B5A14 is called with 0 whatever the sub-step.
            L_801B62A0:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5656U);
                c.V0 = c.V0 & 1U;
                if (c.V0 != 0)
                {
                    goto L_801B6710;
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    goto L_801B5FBC;
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU16(c.V0 + 5726U);
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    c.V0 = 4224U;
                    goto L_801B68C4;
                }
                c.V0 = 4224U;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
                c.V0 = 1U;
                goto L_801B68C8;
            // 0x4000 is written to the mask before branching, so it is in place on every path. On
            // sub-step 0 with a zero halfword at +5726, it is replaced with 16512 when bit 0 of
            // the word at 0x80040000-13928 is set, and the sub-step is set to 1 through
            // L_801B68C4.
            L_801B6308:
                c.A0 = 0x801D0000U;
                c.A0 = c.A0 + 5612U;
                c.V1 = 0x801D0000U;
                c.V1 = memory.ReadU32(c.V1 - 3124U);
                c.V0 = 0x00004000U;
                if (c.V1 != 0)
                {
                    memory.WriteU32(c.A0, c.V0);
                    goto L_801B5FBC;
                }
                memory.WriteU32(c.A0, c.V0);
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU16(c.V0 + 5726U);
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    c.V0 = 16512U;
                    goto L_801B68C4;
                }
                c.V0 = 16512U;
                memory.WriteU32(c.A0, c.V0);
                goto L_801B68C4;
            // Same flow as L_801B62A0, with 128 written to the mask instead of 4224.
            L_801B6358:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5656U);
                c.V0 = c.V0 & 1U;
                if (c.V0 != 0)
                {
                    goto L_801B6710;
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    goto L_801B5FBC;
                }
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU16(c.V0 + 5726U);
                if (c.V0 != 0)
                {
                    goto L_801B697C;
                }
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    c.V0 = 128U;
                    goto L_801B68C4;
                }
                c.V0 = 128U;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
                c.V0 = 1U;
                goto L_801B68C8;
            // On sub-step 0, a halfword at 0x80070000+25348 equal to 28 sets the sub-step to 1;
            // otherwise 272 is written to the mask only if bit 0 of the word at 0x80040000-13928
            // is set. On later sub-steps a value of 28 ends the call, and any other value falls
            // into L_801B641C (argument 17).
            L_801B63C0:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 28U;
                }
                else
                {
                    c.V0 = 28U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B68C8;
                    }
                    c.V0 = 1U;
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 272U;
                        goto L_801B697C;
                    }
                    c.V0 = 272U;
                    goto L_801B6974;
                }
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                if (c.V1 == c.V0)
                {
                    goto L_801B697C;
                }
            L_801B641C:
                c.A0 = 17U;
                c.RA = 0x801B6424;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // Same as L_801B63C0 on sub-step 0, but with 2064 as the mask value. On later
            // sub-steps a value other than 28 calls with 0 rather than 17.
            L_801B642C:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 28U;
                }
                else
                {
                    c.V0 = 28U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B68C8;
                    }
                    c.V0 = 1U;
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 2064U;
                        goto L_801B697C;
                    }
                    c.V0 = 2064U;
                    goto L_801B6974;
                }
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                if (c.V1 != c.V0)
                {
                    goto L_801B6710;
                }
                goto L_801B697C;
            // Waits for the halfword at 25348 to reach 19 and uses 20 as the mask value. Later
            // sub-steps fall into L_801B64D8, which polls and then calls with 0 until that
            // halfword equals 19.
            L_801B6490:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 19U;
                }
                else
                {
                    c.V0 = 19U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B68C8;
                    }
                    c.V0 = 1U;
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 20U;
                        goto L_801B697C;
                    }
                    c.V0 = 20U;
                    goto L_801B6974;
                }
            L_801B64D8:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                c.V0 = 19U;
                if (c.V1 != c.V0)
                {
                    goto L_801B6710;
                }
                goto L_801B697C;
            // Waits for the halfword to reach 21 and uses 17 as the mask value. On later sub-steps
            // it calls with 0 until the value is 21.
            L_801B64F4:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 21U;
                }
                else
                {
                    c.V0 = 21U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 25348U);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 1U;
                        goto L_801B68C8;
                    }
                    c.V0 = 1U;
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU32(c.V0 - 13928U);
                    c.V0 = c.V0 & 1U;
                    if (c.V0 == 0)
                    {
                        c.V0 = 17U;
                        goto L_801B697C;
                    }
                    c.V0 = 17U;
                    goto L_801B6974;
                }
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                if (c.V1 != c.V0)
                {
                    goto L_801B6710;
                }
                goto L_801B697C;
            // Same as L_801B6490, with 16 as the mask value. Later sub-steps jump into the shared
            // poll at L_801B64D8.
            L_801B6558:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 19U;
                    goto L_801B64D8;
                }
                c.V0 = 19U;
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                if (c.V1 == c.V0)
                {
                    c.V0 = 1U;
                    goto L_801B68C8;
                }
                c.V0 = 1U;
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    c.V0 = 16U;
                    goto L_801B697C;
                }
                c.V0 = 16U;
                goto L_801B6974;
            // Four-step sequence on the sub-step word: 0 goes to L_801B65FC, 1 to L_801B6620, 2 to
            // L_801B66A0 and 3 to L_801B66E8. Any other value, negative or above 3, calls
            // func_us_801B5A14 with 0.
            L_801B65A0:
                c.V1 = 0x801D0000U;
                c.V1 = memory.ReadU32(c.V1 - 3124U);
                c.A0 = 1U;
                if (c.V1 == c.A0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    goto L_801B6620;
                }
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x00004000U;
                        goto L_801B65FC;
                    }
                    c.V0 = 0x00004000U;
                    goto L_801B6710;
                }
                c.V0 = 2U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3U;
                    goto L_801B66A0;
                }
                c.V0 = 3U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 128U;
                    goto L_801B66E8;
                }
                c.V0 = 128U;
                goto L_801B6710;
            // Step 0 writes 0x4000 to the mask and advances to step 1 only when the halfword at
            // 0x80070000+25348 equals 3. A0 still holds the 1 loaded at the case entry, and
            // L_801B6614 stores it.
            L_801B65FC:
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
                c.V0 = 3U;
                if (c.V1 != c.V0)
                {
                    goto L_801B697C;
                }
            L_801B6614:
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3124U, c.A0);
                goto L_801B697C;
            // Step 1: until the halfword at 25348 equals 24, the mask is handled by L_801B66C4. At
            // 24 the sub-step becomes 4 at once. Then, if the word at 0x801D0000-3104 is nonzero,
            // a second test may overwrite it with 2 through L_801B6694.
            L_801B6620:
                c.A0 = 0x80070000U;
                c.A0 = c.A0 + 25348U;
                c.V1 = memory.ReadU16(c.A0);
                c.V0 = 24U;
                if (c.V1 != c.V0)
                {
                    c.V0 = 4U;
                    goto L_801B66C4;
                }
                c.V0 = 4U;
                c.V1 = 0x801D0000U;
                c.V1 = memory.ReadU32(c.V1 - 3104U);
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3124U, c.V0);
                if (c.V1 == 0)
                {
                    goto L_801B697C;
                }
                // When the halfword at 25324 is nonzero, step 2 is chosen if the halfword at 25306
                // is 129 or more (200 qualifies). When it is zero, step 2 is chosen if the
                // halfword 42 bytes below 25348, which is 25306 again, is below 128 (100
                // qualifies). Otherwise the step stays at 4.
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU16(c.V0 + 25324U);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000U;
                    c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 25306U));
                    c.V0 = (int)c.V0 < 129 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 2U;
                        goto L_801B697C;
                    }
                    c.V0 = 2U;
                }
                else
                {
                    c.V0 = (uint)((int)(short)memory.ReadU16(c.A0 - 42U));
                    c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 2U;
                        goto L_801B697C;
                    }
                    c.V0 = 2U;
                }
            L_801B6694:
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3124U, c.V0);
                goto L_801B697C;
            // Step 2: when the halfword equals 27 the sub-step becomes 3; otherwise the path falls
            // into L_801B66C4.
            L_801B66A0:
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                c.V0 = 27U;
                if (c.V1 != c.V0)
                {
                    c.V0 = 3U;
                }
                else
                {
                    c.V0 = 3U;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At - 3124U, c.V0);
                    goto L_801B697C;
                }
            // 0x4000 is written to the mask first and then replaced with 0x4040 when bit 0 of the
            // word at 0x80040000-13928 is set, so the mask never holds the bare 0x40 bit here.
            L_801B66C4:
                c.A0 = 0x801D0000U;
                c.A0 = c.A0 + 5612U;
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 13928U);
                c.V1 = 0x00004000U;
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0)
                {
                    memory.WriteU32(c.A0, c.V1);
                    goto L_801B697C;
                }
                memory.WriteU32(c.A0, c.V1);
                c.V0 = 0x00004040U;
                memory.WriteU32(c.A0, c.V0);
                goto L_801B697C;
            // Step 3 writes 128 to the mask. If the halfword is not 27, func_us_801B5A14 is called
            // with 0, and the path then falls into L_801B6710, which calls it with 0 a second
            // time; at 27 only that second call is made.
            L_801B66E8:
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
                c.V0 = 27U;
                if (c.V1 != c.V0)
                {
                    c.A0 = 0U;
                    c.RA = 0x801B6710;
                    func_us_801B5A14(c, m);
                }
            // Common ending used by many cases: func_us_801B5A14 is called with 0, and then the
            // common exit restores the frame.
            L_801B6710:
                c.A0 = 0U;
                c.RA = 0x801B6718;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // Calls BO6_RicSetInvincibilityFrames with A0 = 1 and A1 = 4, then calls
            // func_us_801B5A14 with 19 only when the halfword at 0x80070000+25348 equals 1.
            L_801B6720:
                c.A0 = 1U;
                c.A1 = 4U;
                c.RA = 0x801B672C;
                BO6_RicSetInvincibilityFrames(c, m);
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                c.V0 = 1U;
                if (c.V1 != c.V0)
                {
                    goto L_801B697C;
                }
                c.A0 = 19U;
                c.RA = 0x801B6748;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // After the same call, sub-step 0 jumps to L_801B68BC with 64, which loads the
            // countdown at -3120 with 64 and sets the sub-step to 1.
            L_801B6750:
                c.A0 = 1U;
                c.A1 = 4U;
                c.RA = 0x801B675C;
                BO6_RicSetInvincibilityFrames(c, m);
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 == 0)
                {
                    c.V0 = 64U;
                    goto L_801B68BC;
                }
                c.V0 = 64U;
                // On later sub-steps the countdown runs only if bit 0x2 of the word at
                // 0x801D0000+4548 is set, or the byte at 0x80040000-16767 is nonzero, or the word
                // at 0x80090000+30996 is nonzero. With all three clear, the call ends without
                // touching the countdown.
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 4548U);
                c.V0 = c.V0 & 2U;
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000U;
                    c.V0 = memory.ReadU8(c.V0 - 16767U);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x80090000U;
                        c.V0 = memory.ReadU32(c.V0 + 30996U);
                        if (c.V0 == 0)
                        {
                            goto L_801B697C;
                        }
                    }
                }
                // When the lowered count reaches zero, Dispatcher.Call runs the code at 0x801BBDC0
                // with A0 set to the word at 0x80070000-15432, A1 = 72 and A2 = 0, and then
                // func_us_801B5A14 gets 16. Starting from 64, this happens on the 64th qualifying
                // call.
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3120U);
                c.V0 = c.V0 - 1;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3120U, c.V0);
                if (c.V0 != 0)
                {
                    c.A1 = 72U;
                    goto L_801B697C;
                }
                c.A1 = 72U;
                c.A0 = 0x80070000U;
                c.A0 = memory.ReadU32(c.A0 - 15432U);
                c.A2 = 0U;
                c.RA = 0x801B67E0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0U);
                c.A0 = 16U;
                c.RA = 0x801B67E8;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // Stores 3 in the halfword at 0x80070000+12060, calls BO6_RicSetInvincibilityFrames
            // with 1 and 8, and writes 0x1000 to the mask.
            L_801B67F0:
                c.A0 = 1U;
                c.V0 = 3U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 12060U, ((ushort)(c.V0)));
                c.A1 = 8U;
                c.RA = 0x801B6808;
                BO6_RicSetInvincibilityFrames(c, m);
                // The 32-bit read at 25348 spans that halfword and the one at 25350, which is
                // written separately below, and the whole word must equal 0x10001. Only then is
                // the first halfword set to 80, the second to 0, and the state word at -3128 to
                // 31.
                c.A0 = 0x00010000U;
                c.A0 = c.A0 | 1U;
                c.A1 = 0x80070000U;
                c.A1 = c.A1 + 25348U;
                c.V1 = memory.ReadU32(c.A1);
                c.V0 = 0x00001000U;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
                if (c.V1 != c.A0)
                {
                    c.V0 = 80U;
                    goto L_801B697C;
                }
                c.V0 = 80U;
                memory.WriteU16(c.A1, ((ushort)(c.V0)));
                c.V0 = 31U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 25350U, ((ushort)(0)));
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3128U, c.V0);
                goto L_801B697C;
            // Same opening as L_801B67F0, without the mask write. While the halfword at 25348 is
            // 80 nothing more happens; any other value sets the word at 0x801D0000-3104 to 1 and
            // calls func_us_801B5A14 with 32.
            L_801B6850:
                c.A0 = 1U;
                c.V0 = 3U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 12060U, ((ushort)(c.V0)));
                c.A1 = 8U;
                c.RA = 0x801B6868;
                BO6_RicSetInvincibilityFrames(c, m);
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25348U);
                c.V0 = 80U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 1U;
                    goto L_801B697C;
                }
                c.V0 = 1U;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3104U, c.V0);
                c.A0 = 32U;
                c.RA = 0x801B688C;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // After the same opening, sub-step 0 falls into L_801B68BC with 16, which sets the
            // countdown to 16 and the sub-step to 1; later sub-steps go to L_801B68D8.
            L_801B6894:
                c.A0 = 1U;
                c.V0 = 3U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 12060U, ((ushort)(c.V0)));
                c.A1 = 8U;
                c.RA = 0x801B68AC;
                BO6_RicSetInvincibilityFrames(c, m);
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3124U);
                if (c.V0 != 0)
                {
                    c.V0 = 16U;
                    goto L_801B68D8;
                }
                c.V0 = 16U;
            // Three chained entry points: L_801B68BC stores V0 in the countdown, L_801B68C4 loads
            // 1, and L_801B68C8 stores V0 in the sub-step. The entry point chosen decides how much
            // of this runs, and every jump here loads V0 beforehand.
            L_801B68BC:
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3120U, c.V0);
            L_801B68C4:
                c.V0 = 1U;
            L_801B68C8:
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3124U, c.V0);
                goto L_801B697C;
            // The countdown is lowered only while it is nonzero, then func_us_801B5A14 is called
            // with 15 on every call, whatever the count.
            L_801B68D8:
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3120U);
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 - 1;
                }
                else
                {
                    c.V0 = c.V0 - 1;
                    c.At = 0x801D0000U;
                    memory.WriteU32(c.At - 3120U, c.V0);
                }
                c.A0 = 15U;
                c.RA = 0x801B6900;
                func_us_801B5A14(c, m);
                goto L_801B697C;
            // Stores 3 in the halfword at 12060 and 50 in the word at 0x80180000+4728, and
            // advances the state word at -3128 by one, so a state of n is read as n + 1 by the
            // next call's table lookup.
            L_801B6908:
                c.V0 = 3U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 12060U, ((ushort)(c.V0)));
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 - 3128U);
                c.V1 = 50U;
                c.At = 0x80180000U;
                memory.WriteU32(c.At + 4728U, c.V1);
                c.V0 = c.V0 + 1;
                c.At = 0x801D0000U;
                memory.WriteU32(c.At - 3128U, c.V0);
                goto L_801B697C;
            L_801B693C:
                c.V0 = 3U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 12060U, ((ushort)(c.V0)));
                goto L_801B697C;
            // When bit 0x40000 of the word at 0x80070000+12076 is clear, func_us_801B5A14 is
            // called with 0 first. Either way 0x1000 ends up in the mask through L_801B6974; V0 is
            // loaded again after the call because it may change across it.
            L_801B6950:
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU32(c.V0 + 12076U);
                c.V1 = 0x00040000U;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    c.V0 = 0x00001000U;
                }
                else
                {
                    c.V0 = 0x00001000U;
                    c.A0 = 0U;
                    c.RA = 0x801B6970;
                    func_us_801B5A14(c, m);
                    c.V0 = 0x00001000U;
                }
            // Stores V0 into the mask word at 0x801D0000+5612; every jump to this label loads the
            // wanted value into V0 beforehand.
            L_801B6974:
                c.At = 0x801D0000U;
                memory.WriteU32(c.At + 5612U, c.V0);
            }
        // Common exit: RA and S0–S2 are read back from the slots written at entry and the 32-byte
        // frame is popped, so callers get their saved registers back unchanged.
        L_801B697C:
            c.RA = memory.ReadU32(c.SP + 28U);
            c.S2 = memory.ReadU32(c.SP + 24U);
            c.S1 = memory.ReadU32(c.SP + 20U);
            c.S0 = memory.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
        // Reached from the rand() & 7 table. When the byte at 0x80040000-16767 and the word at
        // 0x80090000+30996 are both zero, it stores 1 in the word at 0x80090000+29696 and clears
        // the counter at 0x801D0000+4544. On every path it ends at L_801B6A5C.
        L_801B69C8:
            c.V0 = 0x80040000U;
            c.V0 = memory.ReadU8(c.V0 - 16767U);
            if (c.V0 != 0)
            {
                goto L_801B6A5C;
            }
            c.V0 = 0x80090000U;
            c.V0 = memory.ReadU32(c.V0 + 30996U);
            if (c.V0 != 0)
            {
                c.V0 = 1U;
                goto L_801B6A5C;
            }
            c.V0 = 1U;
            c.At = 0x80090000U;
            memory.WriteU32(c.At + 29696U, c.V0);
            c.At = 0x801D0000U;
            memory.WriteU32(c.At + 4544U, 0U);
            goto L_801B6A5C;
        // Increments the counter at 0x801D0000+4544 and returns at once while the new value is
        // below 2 (signed), so the first increment from 0 does nothing more. From 2 on, with that
        // byte and word both zero, it writes 255 to the word at 0x80090000+29728 and then falls
        // into L_801B6A5C.
        L_801B6A08:
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 4544U);
            c.V0 = c.V0 + 1;
            c.At = 0x801D0000U;
            memory.WriteU32(c.At + 4544U, c.V0);
            c.V0 = (int)c.V0 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_801B6ABC;
            }
            c.V0 = 0x80040000U;
            c.V0 = memory.ReadU8(c.V0 - 16767U);
            if (c.V0 == 0)
            {
                c.V0 = 0x80090000U;
                c.V0 = memory.ReadU32(c.V0 + 30996U);
                if (c.V0 != 0)
                {
                    c.V0 = 255U;
                }
                else
                {
                    c.V0 = 255U;
                    c.At = 0x80090000U;
                    memory.WriteU32(c.At + 29728U, c.V0);
                }
            }
        // Shared end of L_801B69C8 and L_801B6A08; it increments the word at 0x80180000+4728, the
        // same word that L_801B6908 sets to 50.
        L_801B6A5C:
            c.V0 = 0x80180000U;
            c.V0 = memory.ReadU32(c.V0 + 4728U);
            c.V0 = c.V0 + 1;
            c.At = 0x80180000U;
            memory.WriteU32(c.At + 4728U, c.V0);
            return;
        // Sets the word at 0x80180000+4728 to 30 only when bit 0x4 of the word at 0x801D0000+4548
        // is set; V0 holds 30 on return either way.
        L_801B6A7C:
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 4548U);
            c.V0 = c.V0 & 4U;
            if (c.V0 == 0)
            {
                c.V0 = 30U;
                return;
            }
            c.V0 = 30U;
            c.At = 0x80180000U;
            memory.WriteU32(c.At + 4728U, c.V0);
            return;
        // Sets bit 0x8 in the word at 0x801D0000+4548 with a read-modify-write that keeps the
        // other bits, then returns through L_801B6ABC.
        L_801B6AA4:
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 4548U);
            c.V0 = c.V0 | 8U;
            c.At = 0x801D0000U;
            memory.WriteU32(c.At + 4548U, c.V0);
        L_801B6ABC:
            return;
        // When bit 0x4000 of the word at 0x801D0000+5600 is clear, BO6_RicSetAnimation is called
        // with A0 = 0x80180000+8296 and the halfword at 0x80070000+25350 is set to 2. Both paths
        // leave through L_801B778C.
        L_801B7530:
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 5600U);
            c.V0 = c.V0 & 0x00004000U;
            if (c.V0 != 0)
            {
                goto L_801B778C;
            }
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 8296U;
            c.RA = 0x801B7558;
            BO6_RicSetAnimation(c, m);
            c.V0 = 2U;
            c.At = 0x80070000U;
            memory.WriteU16(c.At + 25350U, ((ushort)(c.V0)));
            goto L_801B778C;
        // With bit 0x4000 of the word at +5600 clear, BO6_RicCheckFacing runs, and a nonzero V0
        // from it goes to L_801B7608. A zero V0 stores 0x80180000+8296 in the word at 25380, 2 in
        // the halfword at 25350 and 1 in the halfword at 25386, and writes 2 minus the old
        // halfword at 25384 back into 25384, so 0 becomes 2 and 1 stays 1. With the bit set, the
        // path falls into L_801B75DC.
        L_801B756C:
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 5600U);
            c.V0 = c.V0 & 0x00004000U;
            if (c.V0 == 0)
            {
                c.RA = 0x801B758C;
                BO6_RicCheckFacing(c, m);
                if (c.V0 != 0)
                {
                    goto L_801B7608;
                }
                c.V1 = 0x80070000U;
                c.V1 = memory.ReadU16(c.V1 + 25384U);
                c.V0 = 0x80180000U;
                c.V0 = c.V0 + 8296U;
                c.At = 0x80070000U;
                memory.WriteU32(c.At + 25380U, c.V0);
                c.V0 = 2U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 25350U, ((ushort)(c.V0)));
                c.V0 = 1U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 25386U, ((ushort)(c.V0)));
                c.V0 = 2U;
                c.V0 = c.V0 - c.V1;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 25384U, ((ushort)(c.V0)));
                goto L_801B778C;
            }
        // The halfword at 25386 is sign-extended, and the path goes to L_801B764C only when it
        // equals -1 (0xFFFF); any other value exits through L_801B778C.
        L_801B75DC:
            c.V1 = 0x80070000U;
            c.V1 = (uint)((int)(short)memory.ReadU16(c.V1 + 25386U));
            c.V0 = 0xFFFFFFFFU;
            if (c.V1 != c.V0)
            {
                goto L_801B778C;
            }
            goto L_801B764C;
        // A nonzero V0 from BO6_RicCheckFacing leads to a call of func_us_801B9DE4 with 0 at
        // L_801B7608. A zero result calls BO6_RicSetStand with 0, but only when the halfword at
        // 25386 is -1.
        L_801B75F8:
            c.RA = 0x801B7600;
            BO6_RicCheckFacing(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFFFFFFU;
                goto L_801B7618;
            }
            c.V0 = 0xFFFFFFFFU;
        L_801B7608:
            c.A0 = 0U;
            c.RA = 0x801B7610;
            func_us_801B9DE4(c, m);
            goto L_801B778C;
        L_801B7618:
            c.V1 = 0x80070000U;
            c.V1 = (uint)((int)(short)memory.ReadU16(c.V1 + 25386U));
            if (c.V1 != c.V0)
            {
                goto L_801B778C;
            }
            c.A0 = 0U;
            c.RA = 0x801B7634;
            BO6_RicSetStand(c, m);
            goto L_801B778C;
        // Any negative halfword at 25386, not only -1, reaches L_801B764C, which calls
        // BO6_RicSetAnimation with 0x80180000+8264 and clears the halfword at 25350.
        L_801B763C:
            c.V0 = 0x80070000U;
            c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 25386U));
            if ((int)c.V0 >= 0)
            {
                goto L_801B778C;
            }
        L_801B764C:
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 8264U;
            c.RA = 0x801B7660;
            BO6_RicSetAnimation(c, m);
            c.At = 0x80070000U;
            memory.WriteU16(c.At + 25350U, ((ushort)(0)));
            goto L_801B778C;
        // After BO6_DisableAfterImage(1, 1), an unsigned halfword at 25384 below 3 runs
        // BO6_RicCheckFacing. Then a clear bit 0x4000 in the word at 0x801D0000+5600 stores 1 at
        // 25348 and 0x80180000+8464 at 25380, and the call exits.
        L_801B7670:
            c.A0 = 1U;
            c.A1 = 1U;
            c.RA = 0x801B767C;
            BO6_DisableAfterImage(c, m);
            c.V0 = 0x80070000U;
            c.V0 = memory.ReadU16(c.V0 + 25384U);
            c.V0 = c.V0 < 3 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.RA = 0x801B769C;
                BO6_RicCheckFacing(c, m);
                c.V0 = 0x801D0000U;
                c.V0 = memory.ReadU32(c.V0 + 5600U);
                c.V0 = c.V0 & 0x00004000U;
                if (c.V0 != 0)
                {
                    c.V0 = 1U;
                }
                else
                {
                    c.V0 = 1U;
                    c.At = 0x80070000U;
                    memory.WriteU16(c.At + 25348U, ((ushort)(c.V0)));
                    c.V0 = 0x80180000U;
                    c.V0 = c.V0 + 8464U;
                    c.At = 0x80070000U;
                    memory.WriteU32(c.At + 25380U, c.V0);
                    goto L_801B778C;
                }
            }
            // Otherwise the step continues only once the halfword at 25386 is negative, and bit
            // 0x80 of the word at +5600 then chooses. A clear bit goes to L_801B7770. A set bit
            // stores 2 at 0x801D0000+5726, increments the halfword at 25350 before the call, runs
            // BO6_RicSetAnimation with 0x80180000+8896, and dispatches 0x801BBDC0 with A1 = 17.
            c.V0 = 0x80070000U;
            c.V0 = (uint)((int)(short)memory.ReadU16(c.V0 + 25386U));
            if ((int)c.V0 >= 0)
            {
                goto L_801B778C;
            }
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 5600U);
            c.V0 = c.V0 & 128U;
            if (c.V0 == 0)
            {
                c.V1 = 2U;
                goto L_801B7770;
            }
            c.V1 = 2U;
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 8896U;
            c.V0 = 0x80070000U;
            c.V0 = memory.ReadU16(c.V0 + 25350U);
            c.At = 0x801D0000U;
            memory.WriteU16(c.At + 5726U, ((ushort)(c.V1)));
            c.V0 = c.V0 + 1;
            c.At = 0x80070000U;
            memory.WriteU16(c.At + 25350U, ((ushort)(c.V0)));
            c.RA = 0x801B772C;
            BO6_RicSetAnimation(c, m);
            c.A1 = 17U;
            c.A0 = 0x80070000U;
            c.A0 = memory.ReadU32(c.A0 - 15432U);
            c.A2 = 0U;
            c.RA = 0x801B7740;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0U);
            goto L_801B778C;
        // After BO6_DisableAfterImage(1, 1), a set bit 0x80 exits. A clear bit falls into
        // L_801B7770, which zeroes the halfwords at 0x801D0000+5726 and 25350 before calling
        // BO6_RicSetAnimation with 0x80180000+8264.
        L_801B7748:
            c.A0 = 1U;
            c.A1 = 1U;
            c.RA = 0x801B7754;
            BO6_DisableAfterImage(c, m);
            c.V0 = 0x801D0000U;
            c.V0 = memory.ReadU32(c.V0 + 5600U);
            c.V0 = c.V0 & 128U;
            if (c.V0 != 0)
            {
                goto L_801B778C;
            }
        L_801B7770:
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 8264U;
            c.At = 0x801D0000U;
            memory.WriteU16(c.At + 5726U, ((ushort)(0)));
            c.At = 0x80070000U;
            memory.WriteU16(c.At + 25350U, ((ushort)(0)));
            c.RA = 0x801B778C;
            BO6_RicSetAnimation(c, m);
        // Shared exit for the blocks from L_801B7530 through L_801B7748.
        L_801B778C:
            c.RA = memory.ReadU32(c.SP + 56U);
            c.SP = c.SP + 64U;
            return;
        // After BO6_RicResetPose, an S0 below 16 (unsigned) calls func_us_801B77D8; otherwise the
        // halfword at 25324 is copied to 25354. Bit 0x4000 of S1 then decides whether the long
        // sequence below runs.
        L_801B7864:
            c.RA = 0x801B786C;
            BO6_RicResetPose(c, m);
            c.V0 = c.S0 < 16 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.RA = 0x801B7880;
                func_us_801B77D8(c, m);
                c.V0 = c.S1 & 0x00004000U;
            }
            else
            {
                c.V0 = 0x80070000U;
                c.V0 = memory.ReadU16(c.V0 + 25324U);
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 25354U, ((ushort)(c.V0)));
                c.V0 = c.S1 & 0x00004000U;
            }
            if (c.V0 == 0)
            {
                c.A1 = 48U;
            }
            else
            {
                // With bit 0x4000 set, the sequence runs in this order. It dispatches 0x801BBDC0
                // with A1 = 48, stores 0xFFFC0000 in the word at 25316, and calls func_us_801B9ACC
                // with A0 = 0xFFFEC000. It sets 25350 to 1, 25380 to 0x80180000+8780 and
                // 0x801D0000+5720 to 0x8220, then dispatches 0x801BBDC0 twice more, first with A1
                // = 48 and then with 0x460021. It stores 6 at +5628, calls the address held at
                // 0x80040000-14372 with A0 = 2107, and finishes in func_801B7E64. A0 is reloaded
                // from 0x80070000-15432 before each dispatch.
                c.A1 = 48U;
                c.A0 = 0x80070000U;
                c.A0 = memory.ReadU32(c.A0 - 15432U);
                c.A2 = 0U;
                c.RA = 0x801B78B4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0U);
                c.A0 = 0xFFFE0000U;
                c.V0 = 0xFFFC0000U;
                c.At = 0x80070000U;
                memory.WriteU32(c.At + 25316U, c.V0);
                c.A0 = c.A0 | 0x0000C000U;
                c.RA = 0x801B78CC;
                func_us_801B9ACC(c, m);
                c.A1 = 48U;
                c.A0 = 0x80070000U;
                c.A0 = memory.ReadU32(c.A0 - 15432U);
                c.V0 = 1U;
                c.At = 0x80070000U;
                memory.WriteU16(c.At + 25350U, ((ushort)(c.V0)));
                c.V0 = 0x80180000U;
                c.V0 = c.V0 + 8780U;
                c.At = 0x80070000U;
                memory.WriteU32(c.At + 25380U, c.V0);
                c.V0 = 0x00008220U;
                c.At = 0x801D0000U;
                memory.WriteU16(c.At + 5720U, ((ushort)(c.V0)));
                c.A2 = 0U;
                c.RA = 0x801B7908;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0U);
                c.A1 = 0x00460000U;
                c.A1 = c.A1 | 33U;
                c.A0 = 0x80070000U;
                c.A0 = memory.ReadU32(c.A0 - 15432U);
                c.A2 = 0U;
                c.RA = 0x801B7920;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0U);
                c.V1 = 0x80040000U;
                c.V1 = memory.ReadU32(c.V1 - 14372U);
                c.V0 = 6U;
                c.At = 0x801D0000U;
                memory.WriteU16(c.At + 5628U, ((ushort)(c.V0)));
                c.A0 = 2107U;
                c.RA = 0x801B793C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                func_801B7E64(c, m);
                return;
            }
            // Without that bit, bit 0x2000 of S1 forces S0 to 3. Then an S0 of 3, 4 or more
            // continues in func_801B7A6C, an S0 of 0 or 1 continues in func_801B7A70, and an S0
            // equal to 2 indexes a five-entry table at 0x801A0000+27628 with S2 − 1. For example,
            // a set 0x2000 bit always leads to func_801B7A6C.
            c.V0 = c.S1 & 0x00002000U;
            if (c.V0 == 0)
            {
                c.V0 = c.S0 < 5 ? 1u : 0u;
            }
            else
            {
                c.V0 = c.S0 < 5 ? 1u : 0u;
                c.S0 = 3U;
                c.V0 = c.S0 < 5 ? 1u : 0u;
            }
            if (c.V0 == 0)
            {
                c.V0 = c.S0 < 3 ? 1u : 0u;
                func_801B7A6C(c, m);
                return;
            }
            c.V0 = c.S0 < 3 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 2U;
                func_801B7A6C(c, m);
                return;
            }
            c.V0 = 2U;
            if (c.S0 != c.V0)
            {
                c.V0 = c.S2 - 1;
                func_801B7A70(c, m);
                return;
            }
            // S2 − 1 is cut to its low 16 bits and sign-extended, then compared unsigned against
            // 5. So S2 = 3 reads entry 2 at offset 8, while S2 = 0 gives -1, which fails the bound
            // and is sent to 0x801B7B98 instead.
            c.V0 = c.S2 - 1;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7B98U);
                return;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000U;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 27628U);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
    }
}
