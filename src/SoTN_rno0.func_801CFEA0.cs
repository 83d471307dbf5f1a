/*
 * Runs one update of a multi-part entity whose record address arrives in A0 and is held in S2 for
 * the whole method. The halfword at +44 selects a case through a table of code addresses; most
 * cases also use a substep halfword at +46 and a countdown at +164, and many end by calling
 * func_801CFE6C with a small code. The entity uses ten records of 188 bytes, starting at its own
 * address, as parts: it links them, creates children into them, moves them and can destroy them.
 * Most paths finish by copying the flag at +20 into offset 20 of several of those part records
 * before restoring the saved registers.
 */
#nullable disable
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CFEA0(CpuContext c, IMemory m)
        {
            // Prologue: reserves 80 bytes of stack and saves RA and S0 to S3 there. S2 takes the
            // entity pointer from A0, so every later offset is relative to the entity record.
            PSMemory __psm = (PSMemory)m;
            c.SP = c.SP - 80u;
            __psm.WriteU32(c.SP + 64u, (uint)(c.S2));
            c.S2 = c.A0;
            __psm.WriteU32(c.SP + 72u, (uint)(c.RA));
            __psm.WriteU32(c.SP + 68u, (uint)(c.S3));
            __psm.WriteU32(c.SP + 60u, (uint)(c.S1));
            __psm.WriteU32(c.SP + 56u, (uint)(c.S0));
            // Bit 0x100 of the flag word at +52 gates a reset step. It runs only when that bit is
            // set and the state at +44 is below 22.
            c.V0 = __psm.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V0 = __psm.ReadU16(c.S2 + 44u);
                c.V0 = (uint)((c.V0 < 22) ? 1 : 0);
                if (c.V0 != 0)
                {
                    // Clears halfword +60 in ten records 188 bytes apart, starting at the entity
                    // itself. S0 counts from 9 down to 0, so the writes land at S2, S2+188, ...,
                    // S2+1692, and the loop exits when S0 goes negative.
                    c.S1 = c.S2;
                    c.S0 = 9u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        __psm.WriteU16(c.S1 + 60u, (ushort)(0));
                        c.S0 = c.S0 - 1u;
                        if ((int)c.S0 < 0)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 188u;
                    }
                    c.S1 = c.S1 + 188u;
                    // State 19 keeps its value and jumps straight to the dispatch with the
                    // below-23 test already true. Any other state below 22 calls func_801CFE6C
                    // with 21 and then stores 22 at +44, so the dispatch that follows runs entry
                    // 22.
                    c.V1 = __psm.ReadU16(c.S2 + 44u);
                    c.V0 = 19u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((c.V1 < 23) ? 1 : 0);
                        goto L_801CFF14;
                    }
                    c.V0 = (uint)((c.V1 < 23) ? 1 : 0);
                    c.A0 = 21u;
                    c.RA = 0x801CFF14u;
                    func_801CFE6C(c, m);
                    c.V0 = 22u;
                    __psm.WriteU16(c.S2 + 44u, (ushort)(c.V0));
                }
            }
            // Normal route into the dispatch. States 23 and above skip every case and go to the
            // common tail at L_801D065C; states 0 to 22 index the table.
            c.V1 = __psm.ReadU16(c.S2 + 44u);
            c.V0 = (uint)((c.V1 < 23) ? 1 : 0);
        L_801CFF14:
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // The entry address is the word at 0x801B0000 + 24660 + state×4; for example,
                // state 5 reads offset 24680. The address is compared with the case labels below,
                // and a match jumps to that label.
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = __psm.ReadU32(c.At + 24660u);
                uint __ijt_call_target_8 = c.V0;
                if (__ijt_call_target_8 <= 0x801D01D0u)
                {
                    if (__ijt_call_target_8 <= 0x801CFFE4u)
                    {
                        if (__ijt_call_target_8 == 0x801CFF48u)
                        {
                            goto L_801CFF48;
                        }
                        if (__ijt_call_target_8 == 0x801CFFE4u)
                        {
                            goto L_801CFFE4;
                        }
                    }
                    else
                    {
                        if (__ijt_call_target_8 == 0x801D0048u)
                        {
                            goto L_801D0048;
                        }
                        if (__ijt_call_target_8 == 0x801D01D0u)
                        {
                            goto L_801D01D0;
                        }
                    }
                }
                else if (__ijt_call_target_8 <= 0x801D0394u)
                {
                    if (__ijt_call_target_8 == 0x801D0230u)
                    {
                        goto L_801D0230;
                    }
                    if (__ijt_call_target_8 == 0x801D0394u)
                    {
                        goto L_801D0394;
                    }
                }
                else
                {
                    if (__ijt_call_target_8 == 0x801D041Cu)
                    {
                        goto L_801D041C;
                    }
                    if (__ijt_call_target_8 == 0x801D0468u)
                    {
                        goto L_801D0468;
                    }
                    if (__ijt_call_target_8 == 0x801D065Cu)
                    {
                        goto L_801D065C;
                    }
                }
                // An address that matches no label is passed to Dispatcher.Call, and the method
                // returns directly afterwards without running either register-restoring tail.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Setup case: calls RNO0_InitializeEntity with a fixed address in A0, then
            // RNO0_GetSideToPlayer. The low bit of its result, inverted, is stored as the flag at
            // +20; for example, a result of 1 stores 0.
            L_801CFF48:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3024u;
                c.RA = 0x801CFF58u;
                RNO0_InitializeEntity(c, m);
                c.RA = 0x801CFF60u;
                RNO0_GetSideToPlayer(c, m);
                // A0 to A2 are loaded here for the first RNO0_CreateEntityFromEntity call. The
                // stores in between use only V0, so these arguments are still intact at the call.
                c.A0 = 63u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 188u;
                {
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    __psm.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                }
                c.V0 = 112u;
                __psm.WriteU16(c.S2 + 36u, (ushort)(c.V0));
                c.V0 = 10u;
                __psm.WriteU16(c.S2 + 86u, (ushort)(c.V0));
                c.V0 = 12u;
                __psm.WriteU8(c.S2 + 70u, (byte)(c.V0));
                __psm.WriteU8(c.S2 + 71u, (byte)(c.V0));
                // Creates five children, with codes 63, 64, 66, 67 and 68, into records at fixed
                // multiples of 188 past the entity: +188, +752 (4×188), +1316 (7×188), +1692
                // (9×188) and +1504 (8×188).
                c.RA = 0x801CFF98u;
                RNO0_CreateEntityFromEntity(c, m);
                c.A0 = 64u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 752u;
                c.RA = 0x801CFFA8u;
                RNO0_CreateEntityFromEntity(c, m);
                c.A0 = 66u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 1316u;
                c.RA = 0x801CFFB8u;
                RNO0_CreateEntityFromEntity(c, m);
                c.A0 = 67u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 1692u;
                c.RA = 0x801CFFC8u;
                RNO0_CreateEntityFromEntity(c, m);
                c.A0 = 68u;
                c.A1 = c.S2;
                c.A2 = c.S2 + 1504u;
                c.RA = 0x801CFFD8u;
                RNO0_CreateEntityFromEntity(c, m);
                // Starts the countdown at +164 at 2. The case at L_801CFFE4 decrements it and acts
                // only once it reaches zero.
                c.V0 = 2u;
                __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                goto L_801D065C;
            // Decrements the countdown. Shifting left by 16 tests only the low 16 bits, so the
            // code continues only when the stored halfword becomes zero. For example, 2 → 1 ends
            // the frame and 1 → 0 proceeds.
            L_801CFFE4:
                c.V0 = __psm.ReadU16(c.S2 + 164u);
                c.V0 = c.V0 - 1;
                __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L_801D065C;
                }
                // Links the records. S0 runs from 1 to 9, and for each record from S2 up to
                // S2+8×188, the word at +92 gets the entity address and the word at +96 gets the
                // next record's address.
                c.S1 = c.S2;
                c.S0 = 0u;
                c.S0 = c.S0 + 1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S1 + 188u;
                    __psm.WriteU32(c.S1 + 92u, (uint)(c.S2));
                    __psm.WriteU32(c.S1 + 96u, (uint)(c.V0));
                    c.S1 = c.V0;
                    c.V0 = (uint)(((int)c.S0 < 9) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 1;
                }
                // After nine passes S1 is the tenth record, S2+1692. The increment and decrement
                // of S0 cancel, so S0 stays 9.
                c.S0 = c.S0 + 1;
                c.S0 = c.S0 - 1u;
                c.A0 = 16u;
                // The tenth record gets the entity address in both +92 and +96, so the +96 chain
                // returns to the entity. The entity's own +92 is then cleared, so only records 1
                // to 9 keep the entity address there. func_801CFE6C is then called with 16.
                __psm.WriteU32(c.S1 + 92u, (uint)(c.S2));
                __psm.WriteU32(c.S1 + 96u, (uint)(c.S2));
                __psm.WriteU32(c.S2 + 92u, (uint)(0));
                c.RA = 0x801D0040u;
                func_801CFE6C(c, m);
                goto L_801D065C;
            // Case at L_801D0048. On substep 0 it sets the countdown to 64 and the substep to 1,
            // then continues with the checks below on the same pass.
            L_801D0048:
                c.V0 = __psm.ReadU16(c.S2 + 46u);
                if (c.V0 != 0)
                {
                    c.V1 = 64u;
                }
                else
                {
                    c.V1 = 64u;
                    c.V0 = __psm.ReadU16(c.S2 + 46u);
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    __psm.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                }
                // The byte at +920, which is offset 168 inside the record at +752, chooses the
                // record that func_801CFC98 examines: +940 (5×188) when the byte is zero, +1128
                // (6×188) otherwise. A1 is 0 for this call.
                c.V0 = __psm.ReadU8(c.S2 + 920u);
                if (c.V0 != 0)
                {
                    c.S0 = c.S2 + 1128u;
                }
                else
                {
                    c.S0 = c.S2 + 1128u;
                    c.S0 = c.S2 + 940u;
                }
                c.A0 = c.S0;
                c.A1 = 0u;
                c.RA = 0x801D0088u;
                func_801CFC98(c, m);
                c.S0 = c.V0;
                // A nonzero result from func_801CFC98 resets the countdown to 32. If the countdown
                // was still nonzero, byte +169 first gets 19 and func_801CFE6C is called with 21.
                if (c.S0 != 0)
                {
                    c.V0 = (uint)((short)__psm.ReadU16(c.S2 + 164u));
                    if (c.V0 == 0)
                    {
                        c.V0 = 19u;
                    }
                    else
                    {
                        c.V0 = 19u;
                        __psm.WriteU8(c.S2 + 169u, (byte)(c.V0));
                        c.A0 = 21u;
                        c.RA = 0x801D00B0u;
                        func_801CFE6C(c, m);
                    }
                    c.V0 = 32u;
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                }
                // While the signed countdown is nonzero, it is decremented and the frame ends. The
                // distance logic below runs only when it is zero.
                c.V0 = (uint)((short)__psm.ReadU16(c.S2 + 164u));
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                    goto L_801D065C;
                }
                // The distance logic runs only when func_801BAA78 leaves a signed value below 64
                // in V0. Otherwise control drops straight to L_801D0190 with S0 unchanged.
                c.RA = 0x801D00DCu;
                func_801BAA78(c, m);
                c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
                if (c.V0 != 0)
                {
                    // S1 is the entity's signed halfword at +2 minus a signed halfword at a fixed
                    // address. The result is negated when the flag at +20 is nonzero.
                    c.V0 = (uint)((short)__psm.ReadU16(c.S2 + 2u));
                    c.V1 = 2147942400u;
                    c.V1 = (uint)((short)__psm.ReadU16(c.V1 + 13274u));
                    c.A0 = __psm.ReadU16(c.S2 + 20u);
                    if (c.A0 == 0)
                    {
                        c.S1 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.S1 = c.V0 - c.V1;
                        c.S1 = 0 - c.S1;
                    }
                    // Compares the low 16 bits of S1 with 65456 as unsigned values. Values from
                    // 65457 to 65535 (S1 from -79 to -1 as a 16-bit number) set S0 to 1 and the
                    // countdown to 16. For example, S1 = -40 gives 65496, which is above 65456.
                    c.V1 = c.S1 & 65535;
                    c.V0 = 65456u;
                    c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 16u;
                    }
                    else
                    {
                        c.V0 = 16u;
                        c.S0 = 1u;
                        __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                    }
                    // If that check did not fire and signed S1 is 97 or more, func_801CFE6C is
                    // called with 17. This happens only when the state at +44 is not already 17.
                    if (c.S0 == 0)
                    {
                        c.V0 = (uint)(((int)c.S1 < 97) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V1 = __psm.ReadU16(c.S2 + 44u);
                            c.V0 = 17u;
                            if (c.V1 != c.V0)
                            {
                                c.A0 = 17u;
                                c.RA = 0x801D0150u;
                                func_801CFE6C(c, m);
                            }
                        }
                    }
                    // The signed halfword at +160 acts as a second timer. When it is zero and S1
                    // is below 80 as an unsigned value (so a negative S1 never qualifies), it is
                    // set to 128, func_801BB37C is called with 20, and the frame ends.
                    c.V1 = (uint)((short)__psm.ReadU16(c.S2 + 160u));
                    if (c.V1 != 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = (uint)((c.S1 < 80) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 128u;
                            goto L_801D0190;
                        }
                        c.V0 = 128u;
                        __psm.WriteU16(c.S2 + 160u, (ushort)(c.V0));
                        c.A0 = 20u;
                        c.RA = 0x801D0178u;
                        func_801BB37C(c, m);
                        goto L_801D065C;
                    }
                    // A positive value at +160 counts down by one, for example 5 becomes 4. A
                    // negative value is reset to 128.
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V0 - 1;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1;
                        c.V0 = 128u;
                    }
                    __psm.WriteU16(c.S2 + 160u, (ushort)(c.V0));
                }
            // If any earlier step set S0, the countdown becomes 32, byte +169 gets 19, and
            // func_801CFE6C is called with 21. After that, a nonzero halfword at +68 sets the
            // countdown to 64 and calls func_801CFE6C with 18.
            L_801D0190:
                if (c.S0 == 0)
                {
                    c.A0 = 21u;
                }
                else
                {
                    c.A0 = 21u;
                    c.V0 = 32u;
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                    c.V0 = 19u;
                    __psm.WriteU8(c.S2 + 169u, (byte)(c.V0));
                    c.RA = 0x801D01ACu;
                    func_801CFE6C(c, m);
                }
                c.V0 = __psm.ReadU16(c.S2 + 68u);
                if (c.V0 == 0)
                {
                    c.V0 = 64u;
                    goto L_801D065C;
                }
                c.V0 = 64u;
                __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                c.A0 = 18u;
                c.RA = 0x801D01C8u;
                func_801CFE6C(c, m);
                goto L_801D065C;
            // Case at L_801D01D0. The byte at +356 (offset 168 inside the record at +188) selects
            // the record at +376 when zero or the one at +564 otherwise. func_801CFC98 examines
            // that record with A1 = 1.
            L_801D01D0:
                c.V0 = __psm.ReadU8(c.S2 + 356u);
                if (c.V0 == 0)
                {
                    c.S0 = c.S2 + 376u;
                }
                else
                {
                    c.S0 = c.S2 + 564u;
                }
                c.A0 = c.S0;
                c.A1 = 1u;
                c.RA = 0x801D01F8u;
                func_801CFC98(c, m);
                // The countdown is decremented. When it reaches zero, S0 is forced to 1 even if
                // func_801CFC98 returned zero, so expiry acts like a nonzero result.
                c.V1 = __psm.ReadU16(c.S2 + 164u);
                c.V1 = c.V1 - 1;
                __psm.WriteU16(c.S2 + 164u, (ushort)(c.V1));
                c.V1 = c.V1 << 16;
                if (c.V1 != 0)
                {
                    c.S0 = c.V0;
                }
                else
                {
                    c.S0 = c.V0;
                    c.S0 = 1u;
                }
                // On either trigger the countdown becomes 24. The shared tail at L_801D0384 then
                // stores 16 in byte +169 and calls func_801CFE6C with 21.
                if (c.S0 == 0)
                {
                    c.V0 = 24u;
                    goto L_801D065C;
                }
                c.V0 = 24u;
                c.A0 = 21u;
                __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                c.V0 = 16u;
                goto L_801D0384;
            // Case at L_801D0230, by substep: 0 repositions the entity and then falls into the
            // Dispatcher call below; 1 goes straight to that call; 2 jumps to L_801D0350; any
            // higher value ends the frame. The substep is read unsigned, so the signed less-than-2
            // test admits only 0 and 1.
            L_801D0230:
                c.V1 = __psm.ReadU16(c.S2 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_801D065C;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 10u;
                            goto L_801D0350;
                        }
                        c.V0 = 10u;
                        goto L_801D065C;
                    }
                    // Substep 0 setup. Byte +356 picks the record at +376 when zero or +564
                    // otherwise, and that record's halfword at +6, minus 22, becomes the entity's
                    // +6.
                    c.V0 = __psm.ReadU8(c.S2 + 356u);
                    if (c.V0 != 0)
                    {
                        c.S0 = c.S2 + 564u;
                    }
                    else
                    {
                        c.S0 = c.S2 + 564u;
                        c.S0 = c.S2 + 376u;
                    }
                    c.V0 = __psm.ReadU16(c.S0 + 6u);
                    c.V1 = __psm.ReadU16(c.S2 + 20u);
                    c.V0 = c.V0 - 22u;
                    // The entity's +2 moves by 12: minus 12 when +20 is nonzero, plus 12 when it
                    // is zero. For example, 200 becomes 188 or 212.
                    if (c.V1 == 0)
                    {
                        __psm.WriteU16(c.S2 + 6u, (ushort)(c.V0));
                    }
                    else
                    {
                        __psm.WriteU16(c.S2 + 6u, (ushort)(c.V0));
                        c.V0 = __psm.ReadU16(c.S2 + 2u);
                        c.V0 = c.V0 - 12u;
                        goto L_801D02AC;
                    }
                    c.V0 = __psm.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 + 12u;
                L_801D02AC:
                    __psm.WriteU16(c.S2 + 2u, (ushort)(c.V0));
                    // Sets byte +171 to 1, clears both halfwords at +80 and +82, and advances the
                    // substep to 1.
                    c.V1 = __psm.ReadU16(c.S2 + 46u);
                    c.V0 = 1u;
                    __psm.WriteU8(c.S2 + 171u, (byte)(c.V0));
                    __psm.WriteU16(c.S2 + 82u, (ushort)(0));
                    __psm.WriteU16(c.S2 + 80u, (ushort)(0));
                    c.V1 = c.V1 + 1;
                    __psm.WriteU16(c.S2 + 46u, (ushort)(c.V1));
                }
                // Calls a fixed code address through Dispatcher.Call, with a fixed address in A0
                // and the entity in A1. If V0 is zero afterwards, the substep advances by one
                // more.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13060u;
                c.A1 = c.S2;
                c.RA = 0x801D02DCu;
                {
                    uint __target = 2149296236u;
                    Dispatcher.Call(c, m, __target);
                }
                if (c.V0 == 0)
                {
                    c.V0 = __psm.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1;
                    __psm.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                }
                // The 32-bit word spanning +80 and +82 is compared with 2. Only on a match is the
                // flag at +20 flipped and +2 moved by 12 according to the new flag: minus when
                // nonzero, plus when zero.
                c.V1 = __psm.ReadU32(c.S2 + 80u);
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L_801D065C;
                }
                c.V0 = __psm.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 ^ 1;
                __psm.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                c.V0 = __psm.ReadU16(c.S2 + 20u);
                if (c.V0 != 0)
                {
                    c.V0 = __psm.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 - 12u;
                    __psm.WriteU16(c.S2 + 2u, (ushort)(c.V0));
                    goto L_801D065C;
                }
                c.V0 = __psm.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + 12u;
                __psm.WriteU16(c.S2 + 2u, (ushort)(c.V0));
                goto L_801D065C;
            // Substep 2 stores 10 at +86. The record chosen by +356 (+564 when nonzero, +376
            // otherwise) receives the entity's +2 in its own +2.
            L_801D0350:
                c.V1 = __psm.ReadU8(c.S2 + 356u);
                if (c.V1 != 0)
                {
                    __psm.WriteU16(c.S2 + 86u, (ushort)(c.V0));
                }
                else
                {
                    __psm.WriteU16(c.S2 + 86u, (ushort)(c.V0));
                    c.S0 = c.S2 + 376u;
                    goto L_801D0368;
                }
                c.S0 = c.S2 + 564u;
            L_801D0368:
                c.V0 = __psm.ReadU16(c.S2 + 2u);
                // Then the countdown becomes 32 and byte +171 is cleared. L_801D0384 completes the
                // step with byte +169 = 16 and func_801CFE6C(21).
                c.A0 = 21u;
                __psm.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                c.V0 = 32u;
                __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                c.V0 = 16u;
                __psm.WriteU8(c.S2 + 171u, (byte)(0));
            // Shared tail: stores V0 into byte +169, then calls func_801CFE6C with the A0 set
            // earlier. Both paths that reach this label set V0 to 16 and A0 to 21.
            L_801D0384:
                __psm.WriteU8(c.S2 + 169u, (byte)(c.V0));
                c.RA = 0x801D038Cu;
                func_801CFE6C(c, m);
                goto L_801D065C;
            // Case at L_801D0394. Substep 0 waits until byte +926 (offset 174 inside the record at
            // +752) is nonzero. It then writes 20 into that record's +44 (entity offset +796),
            // calls func_801CFE6C with 20, and sets the substep to 1. Substep 1 continues at
            // L_801D03DC, and other substeps end the frame.
            L_801D0394:
                c.V1 = __psm.ReadU16(c.S2 + 46u);
                if (c.V1 == 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 20u;
                        goto L_801D03DC;
                    }
                    c.V0 = 20u;
                    goto L_801D065C;
                }
                c.V0 = __psm.ReadU8(c.S2 + 926u);
                if (c.V0 == 0)
                {
                    c.V0 = 20u;
                    goto L_801D065C;
                }
                c.V0 = 20u;
                c.A0 = 20u;
                __psm.WriteU16(c.S2 + 796u, (ushort)(c.V0));
                c.RA = 0x801D03D0u;
                func_801CFE6C(c, m);
                c.V0 = 1u;
                __psm.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                goto L_801D065C;
            // Substep 1 does nothing while the record at +1316 holds 20 in its +44 (entity offset
            // +1360). Otherwise S1 is the same signed +2 difference used in the case at
            // L_801D0048. An unsigned S1 below 80 calls func_801CFE6C with 20; anything else,
            // including negative values, calls it with 16 through L_801D0454.
            L_801D03DC:
                c.V1 = __psm.ReadU16(c.S2 + 1360u);
                if (c.V1 == c.V0)
                {
                    goto L_801D065C;
                }
                c.V0 = (uint)((short)__psm.ReadU16(c.S2 + 2u));
                c.V1 = 2147942400u;
                c.V1 = (uint)((short)__psm.ReadU16(c.V1 + 13274u));
                c.S1 = c.V0 - c.V1;
                c.V0 = (uint)((c.S1 < 80) ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L_801D0454;
                }
                c.A0 = 20u;
                c.RA = 0x801D0414u;
                func_801CFE6C(c, m);
                goto L_801D065C;
            // Case at L_801D041C: waits for the countdown to reach zero, then passes byte +169
            // (set to 19 or 16 by other cases) to func_801CFE6C. A zero byte falls back to 16.
            L_801D041C:
                c.V0 = __psm.ReadU16(c.S2 + 164u);
                c.V0 = c.V0 - 1;
                __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    goto L_801D065C;
                }
                c.A0 = __psm.ReadU8(c.S2 + 169u);
                if (c.A0 != 0)
                {
                    c.RA = 0x801D0450u;
                    func_801CFE6C(c, m);
                    goto L_801D065C;
                }
            L_801D0454:
                c.A0 = 16u;
                c.RA = 0x801D0460u;
                func_801CFE6C(c, m);
                goto L_801D065C;
            // Case at L_801D0468 is a second table dispatch on the substep. Values 0 to 5 read the
            // entry at 0x801B0000 + 24756 + substep×4 and match it against the labels below;
            // values of 6 and above end the frame.
            L_801D0468:
                c.V1 = __psm.ReadU16(c.S2 + 46u);
                c.V0 = (uint)((c.V1 < 6) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 0x801B0000u;
                    c.At = c.At + c.V0;
                    c.V0 = __psm.ReadU32(c.At + 24756u);
                    uint __ijt_call_target_15 = c.V0;
                    if (__ijt_call_target_15 <= 0x801D05C8u)
                    {
                        if (__ijt_call_target_15 <= 0x801D04B0u)
                        {
                            if (__ijt_call_target_15 == 0x801D0494u)
                            {
                                goto L_801D0494;
                            }
                            if (__ijt_call_target_15 == 0x801D04B0u)
                            {
                                goto L_801D04B0;
                            }
                        }
                        else
                        {
                            if (__ijt_call_target_15 == 0x801D0594u)
                            {
                                goto L_801D0594;
                            }
                            if (__ijt_call_target_15 == 0x801D05B0u)
                            {
                                goto L_801D05B0;
                            }
                            if (__ijt_call_target_15 == 0x801D05C8u)
                            {
                                goto L_801D05C8;
                            }
                        }
                    }
                    else if (__ijt_call_target_15 <= 0x801D0884u)
                    {
                        if (__ijt_call_target_15 == 0x801D061Cu)
                        {
                            goto L_801D061C;
                        }
                        if (__ijt_call_target_15 == 0x801D06E0u)
                        {
                            goto L_801D06E0;
                        }
                        if (__ijt_call_target_15 == 0x801D0884u)
                        {
                            goto L_801D0884;
                        }
                    }
                    else
                    {
                        if (__ijt_call_target_15 == 0x801D09BCu)
                        {
                            goto L_801D09BC;
                        }
                        if (__ijt_call_target_15 == 0x801D0A04u)
                        {
                            goto L_801D0A04;
                        }
                        if (__ijt_call_target_15 == 0x801D0C54u)
                        {
                            goto L_801D0C54;
                        }
                    }
                    // An unmatched address goes to Dispatcher.Call, and the method returns.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                // Substep 0 stores 22 into the +44 halfword of the record at +1316 (entity offset
                // +1360). It starts a countdown of 64, advances the substep, and falls straight
                // into substep 1 on the same pass.
                L_801D0494:
                    c.V0 = 22u;
                    __psm.WriteU16(c.S2 + 1360u, (ushort)(c.V0));
                    c.V0 = __psm.ReadU16(c.S2 + 46u);
                    c.V1 = 64u;
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    __psm.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                // Works on every eighth tick, when the countdown is a multiple of 8 before being
                // decremented. It calls RNO0_PlaySfxPositional with 1621 and spawns a child near
                // the entity. Starting from 64, this fires at 64, 56, ..., 8, which is eight
                // times.
                L_801D04B0:
                    c.V0 = __psm.ReadU16(c.S2 + 164u);
                    c.V0 = c.V0 & 7;
                    if (c.V0 == 0)
                    {
                        c.A0 = 1621u;
                        c.RA = 0x801D04CCu;
                        RNO0_PlaySfxPositional(c, m);
                        // S1 and S3 start as the entity's signed +2 and +6. A fixed halfword picks
                        // the direction: when nonzero, S1 = +2 + 16 - (random & 63); otherwise S1
                        // = +2 - 16 + (random & 63). S3 = +6 - 16 + (random & 31). For example, +2
                        // = 100 with the flag set and random & 63 = 40 gives 76.
                        c.S1 = (uint)((short)__psm.ReadU16(c.S2 + 2u));
                        c.V0 = 2147942400u;
                        c.V0 = __psm.ReadU16(c.V0 + 13292u);
                        c.S3 = (uint)((short)__psm.ReadU16(c.S2 + 6u));
                        if (c.V0 != 0)
                        {
                            c.RA = 0x801D04ECu;
                            Random_rno0(c, m);
                            c.V1 = c.S1 + 16u;
                            c.V0 = c.V0 & 63;
                            c.S1 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.RA = 0x801D0504u;
                            Random_rno0(c, m);
                            c.V1 = c.S1 - 16u;
                            c.V0 = c.V0 & 63;
                            c.S1 = c.V1 + c.V0;
                        }
                        c.RA = 0x801D0518u;
                        Random_rno0(c, m);
                        c.V1 = c.S3 - 16u;
                        c.V0 = c.V0 & 31;
                        c.S3 = c.V1 + c.V0;
                        // RNO0_AllocEntity gets a fixed start address in A0 and A0 + 6016 in A1. A
                        // zero return skips the spawn and the countdown still runs.
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 0x801D0534u;
                        RNO0_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 2u;
                        }
                        else
                        {
                            c.A0 = 2u;
                            c.A1 = c.S0;
                            c.RA = 0x801D0548u;
                            // The child is built with code 2. It then gets 1 at +48, the computed
                            // +2 and +6 values, and the entity's +36 plus 2.
                            RNO0_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = 1u;
                            __psm.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                            c.V0 = __psm.ReadU16(c.S2 + 36u);
                            __psm.WriteU16(c.S0 + 2u, (ushort)(c.S1));
                            __psm.WriteU16(c.S0 + 6u, (ushort)(c.S3));
                            c.V0 = c.V0 + 2;
                            __psm.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                        }
                    }
                    // When the countdown expires, func_801CFE6C is called with 22 and the substep
                    // is set to 2.
                    c.V0 = __psm.ReadU16(c.S2 + 164u);
                    c.V0 = c.V0 - 1;
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0)
                    {
                        goto L_801D065C;
                    }
                    c.A0 = 22u;
                    c.RA = 0x801D0588u;
                    func_801CFE6C(c, m);
                    c.V0 = 2u;
                    __psm.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                    goto L_801D065C;
                // Substep 2 waits until the halfword at +1354 (offset 38 of the record at +1316)
                // is zero, then advances.
                L_801D0594:
                    c.V0 = __psm.ReadU16(c.S2 + 1354u);
                    if (c.V0 != 0)
                    {
                        goto L_801D065C;
                    }
                    c.V0 = __psm.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1;
                    goto L_801D0610;
                // Substep 3 calls RNO0_PlaySfxPositional with 1683, sets byte +172 to 1, and
                // advances through L_801D060C.
                L_801D05B0:
                    c.A0 = 1683u;
                    c.RA = 0x801D05B8u;
                    RNO0_PlaySfxPositional(c, m);
                    c.V0 = __psm.ReadU16(c.S2 + 46u);
                    c.V1 = 1u;
                    __psm.WriteU8(c.S2 + 172u, (byte)(c.V1));
                    goto L_801D060C;
                // Substep 4 spawns one child with code 2 from the entity, with 3 at +48 and the
                // entity's +36. It sets an 8-tick countdown and advances, even when allocation
                // fails.
                L_801D05C8:
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801D05D8u;
                    RNO0_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 2u;
                    }
                    else
                    {
                        c.A0 = 2u;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801D05F0u;
                        RNO0_CreateEntityFromEntity(c, m);
                        c.V0 = 3u;
                        __psm.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                        c.V0 = __psm.ReadU16(c.S2 + 36u);
                        __psm.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                    }
                    c.V0 = __psm.ReadU16(c.S2 + 46u);
                    c.V1 = 8u;
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V1));
                L_801D060C:
                    c.V0 = c.V0 + 1;
                L_801D0610:
                    __psm.WriteU16(c.S2 + 46u, (ushort)(c.V0));
                    goto L_801D065C;
                // Substep 5: when the countdown reaches zero, +86 is cleared and
                // DestroyEntity_rno0 is called on the nine records S2, S2+188, ..., S2+1504. S0
                // counts from 1 to 9 after each call.
                L_801D061C:
                    c.V0 = __psm.ReadU16(c.S2 + 164u);
                    c.V0 = c.V0 - 1;
                    __psm.WriteU16(c.S2 + 164u, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0)
                    {
                        __psm.WriteU16(c.S2 + 86u, (ushort)(0));
                        c.S1 = c.S2;
                        c.S0 = 0u;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S1;
                            c.RA = 0x801D064Cu;
                            DestroyEntity_rno0(c, m);
                            c.S0 = c.S0 + 1;
                            c.V0 = (uint)(((int)c.S0 < 9) ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.S1 = c.S1 + 188u;
                        }
                        c.S1 = c.S1 + 188u;
                    }
                }
            }
        // Common tail: copies the flag at +20 into offset 20 of the records at +188 and +752
        // (entity offsets +208 and +772). It then restores RA and S0 to S3 and releases the
        // 80-byte frame.
        L_801D065C:
            c.V0 = __psm.ReadU16(c.S2 + 20u);
            c.V1 = __psm.ReadU16(c.S2 + 20u);
            __psm.WriteU16(c.S2 + 208u, (ushort)(c.V0));
            __psm.WriteU16(c.S2 + 772u, (ushort)(c.V1));
            c.RA = __psm.ReadU32(c.SP + 72u);
            c.S3 = __psm.ReadU32(c.SP + 68u);
            c.S2 = __psm.ReadU32(c.SP + 64u);
            c.S1 = __psm.ReadU32(c.SP + 60u);
            c.S0 = __psm.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
            return;
        // Second setup path, reached from the substep table. It calls RNO0_InitializeEntity with
        // the same fixed address, then sets +86 = 9, bytes +70 = 8 and +71 = 10, +16 = 0xFFF8 (-8
        // as a signed halfword) and +18 = 8.
        L_801D06E0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3024u;
            c.RA = 0x801D06F0u;
            RNO0_InitializeEntity(c, m);
            c.A0 = 65u;
            c.A1 = c.S2;
            c.A2 = c.S2 + 188u;
            c.V0 = 9u;
            __psm.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            c.V0 = 112u;
            __psm.WriteU16(c.S2 + 36u, (ushort)(c.V0));
            c.V0 = 8u;
            __psm.WriteU8(c.S2 + 70u, (byte)(c.V0));
            c.V0 = 10u;
            __psm.WriteU8(c.S2 + 71u, (byte)(c.V0));
            c.V0 = 4294967288u;
            __psm.WriteU16(c.S2 + 16u, (ushort)(c.V0));
            // +36 becomes 112 + 4×(+48), replacing the 112 stored just before. For example, +48 =
            // 3 gives 124.
            c.V0 = __psm.ReadU16(c.S2 + 48u);
            c.V1 = 8u;
            __psm.WriteU16(c.S2 + 18u, (ushort)(c.V1));
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 112u;
            __psm.WriteU16(c.S2 + 36u, (ushort)(c.V0));
            // Two children with code 65 are created into +188 and +376. Between the two calls the
            // first child's +48 (entity offset +236) is cleared, and after them the second child's
            // +48 (+424) is set to 1.
            c.RA = 0x801D0740u;
            RNO0_CreateEntityFromEntity(c, m);
            c.A0 = 65u;
            c.A1 = c.S2;
            c.A2 = c.S2 + 376u;
            __psm.WriteU16(c.S2 + 236u, (ushort)(0));
            c.RA = 0x801D0754u;
            RNO0_CreateEntityFromEntity(c, m);
            c.A0 = 4u;
            c.V0 = 1u;
            __psm.WriteU16(c.S2 + 424u, (ushort)(c.V0));
            // Calls the function pointer stored at a fixed address with A0 = 4 and A1 = 6, and
            // sign-extends its 16-bit result. A result of -1 destroys the entity through
            // L_801D0C44.
            c.V0 = 2147745792u;
            c.V0 = __psm.ReadU32(c.V0 - 14408u);
            c.A1 = 6u;
            c.RA = 0x801D0774u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L_801D0C44;
            }
            // Otherwise S0 = base + 52×index, computed as ((index×3) << 2 + index) << 2; for
            // example, index 3 gives 156. The index is stored at +100, the node address at +124,
            // and bit 0x800000 is set in the flag word at +52.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12980u;
            c.A2 = 0u;
            c.T1 = 19u;
            c.T0 = 562u;
            c.A3 = 114u;
            c.V0 = __psm.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            __psm.WriteU32(c.S2 + 100u, (uint)(c.A1));
            __psm.WriteU32(c.S2 + 124u, (uint)(c.S0));
            c.V0 = c.V0 | c.V1;
            __psm.WriteU32(c.S2 + 52u, (uint)(c.V0));
            // Fills six nodes of a list linked through the word at offset 0. Each node gets 19 at
            // +26, 562 at +14 and 114 at +38, plus eight bytes copied from a fixed byte table into
            // +12, +13, +24, +25, +36, +37, +48 and +49. A0 advances eight bytes per node, so six
            // nodes consume 48 bytes; A2 counts the nodes, and S0 follows the link before the
            // count is checked.
            while (true)
            {
                Interrupts.Poll(c, m);
                __psm.WriteU16(c.S0 + 26u, (ushort)(c.T1));
                __psm.WriteU16(c.S0 + 14u, (ushort)(c.T0));
                __psm.WriteU16(c.S0 + 38u, (ushort)(c.A3));
                c.V0 = __psm.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                c.A2 = c.A2 + 1u;
                __psm.WriteU8(c.S0 + 12u, (byte)(c.V0));
                c.V0 = __psm.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                __psm.WriteU8(c.S0 + 13u, (byte)(c.V0));
                c.V0 = __psm.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                __psm.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.V0 = __psm.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                __psm.WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.V0 = __psm.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                __psm.WriteU8(c.S0 + 36u, (byte)(c.V0));
                c.V0 = __psm.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                __psm.WriteU8(c.S0 + 37u, (byte)(c.V0));
                c.V0 = __psm.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                __psm.WriteU8(c.S0 + 48u, (byte)(c.V0));
                c.V0 = __psm.ReadU8(c.A0);
                __psm.WriteU8(c.S0 + 49u, (byte)(c.V0));
                c.V0 = (uint)(((int)c.A2 < 6) ? 1 : 0);
                c.S0 = __psm.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 1u;
            }
            // Sets the two halfword triples +128/+130/+132 and +134/+136/+138 to 384, 0xFF80 (-128
            // as signed) and 256 each. It then stores 21 as the state at +44 and ends through
            // L_801D0C54.
            c.A0 = c.A0 + 1u;
            c.A0 = 384u;
            c.V1 = 4294967168u;
            c.V0 = 256u;
            __psm.WriteU16(c.S2 + 132u, (ushort)(c.V0));
            __psm.WriteU16(c.S2 + 138u, (ushort)(c.V0));
            c.V0 = 21u;
            __psm.WriteU16(c.S2 + 128u, (ushort)(c.A0));
            __psm.WriteU16(c.S2 + 130u, (ushort)(c.V1));
            __psm.WriteU16(c.S2 + 134u, (ushort)(c.A0));
            __psm.WriteU16(c.S2 + 136u, (ushort)(c.V1));
            __psm.WriteU16(c.S2 + 44u, (ushort)(c.V0));
            goto L_801D0C54;
        // Case at L_801D0884. Byte +171 is cleared, and byte +168 chooses roles. When +168 is
        // zero: S3 = +188, S0 = +128, S4 = +376 and S1 = +134; when nonzero, each pair is swapped.
        // Toggling +168 further down therefore swaps both the parts and the triples on the next
        // pass.
        L_801D0884:
            c.V0 = __psm.ReadU8(c.S2 + 168u);
            if (c.V0 != 0)
            {
                __psm.WriteU8(c.S2 + 171u, (byte)(0));
            }
            else
            {
                __psm.WriteU8(c.S2 + 171u, (byte)(0));
                c.S3 = c.S2 + 188u;
                c.S0 = c.S2 + 128u;
                c.S4 = c.S2 + 376u;
                c.S1 = c.S2 + 134u;
                goto L_801D08C0;
            }
            c.S3 = c.S2 + 376u;
            c.S0 = c.S2 + 134u;
            c.S4 = c.S2 + 188u;
            c.S1 = c.S2 + 128u;
        L_801D08C0:
            c.V0 = __psm.ReadU16(c.S2 + 44u);
            c.V1 = c.V0 - 16u;
            c.V0 = (uint)((c.V1 < 6) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                c.V0 = __psm.ReadU32(c.At + 24876u);
                uint __ijt_call_target_18 = c.V0;
                if (__ijt_call_target_18 <= 0x801D091Cu)
                {
                    if (__ijt_call_target_18 == 0x801D08E8u)
                    {
                        goto L_801D08E8;
                    }
                    if (__ijt_call_target_18 == 0x801D091Cu)
                    {
                        goto L_801D091C;
                    }
                }
                else
                {
                    if (__ijt_call_target_18 == 0x801D094Cu)
                    {
                        goto L_801D094C;
                    }
                    if (__ijt_call_target_18 == 0x801D0964u)
                    {
                        goto L_801D0964;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            // Two of these entries call func_801CF64C with S3, S0, S4 and S1, plus the word at
            // SP+16 pointing to a halfword pair at SP+72: 10 and 16 here, 8 and 8 in the next
            // entry. The third calls func_801CF968 with the first four values only. Each entry
            // keeps its result in S5.
            L_801D08E8:
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.A2 = c.S4;
                c.A3 = c.S1;
                c.V0 = 10u;
                __psm.WriteU16(c.SP + 72u, (ushort)(c.V0));
                c.V0 = 16u;
                __psm.WriteU16(c.SP + 74u, (ushort)(c.V0));
                c.V0 = c.SP + 72u;
                __psm.WriteU32(c.SP + 16u, (uint)(c.V0));
                c.RA = 0x801D0914u;
                func_801CF64C(c, m);
                c.S5 = c.V0;
                goto L_801D0964;
            L_801D091C:
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.A2 = c.S4;
                c.A3 = c.S1;
                c.V0 = 8u;
                __psm.WriteU16(c.SP + 72u, (ushort)(c.V0));
                __psm.WriteU16(c.SP + 74u, (ushort)(c.V0));
                c.V0 = c.SP + 72u;
                __psm.WriteU32(c.SP + 16u, (uint)(c.V0));
                c.RA = 0x801D0944u;
                func_801CF64C(c, m);
                c.S5 = c.V0;
                goto L_801D0964;
            L_801D094C:
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.A2 = c.S4;
                c.A3 = c.S1;
                c.RA = 0x801D0960u;
                func_801CF968(c, m);
                c.S5 = c.V0;
            }
        // Shared calls: func_801CEEB4 gets S3, the entity, S0 + 4 and the list head from +124. Its
        // result becomes the fourth argument to func_801CF08C, called with the entity, S4 and S1.
        // func_801CFD70 then runs with 3.
        L_801D0964:
            c.A0 = c.S3;
            c.A1 = c.S2;
            c.A3 = __psm.ReadU32(c.S2 + 124u);
            c.A2 = c.S0 + 4u;
            c.RA = 0x801D0978u;
            func_801CEEB4(c, m);
            c.A0 = c.S2;
            c.A1 = c.S4;
            c.A2 = c.S1;
            c.A3 = c.V0;
            c.RA = 0x801D098Cu;
            func_801CF08C(c, m);
            c.A0 = 3u;
            c.RA = 0x801D0994u;
            func_801CFD70(c, m);
            // A nonzero S5 sets byte +174 to 1, clears byte +170 and toggles +168. A zero S5 only
            // clears +174.
            if (c.S5 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = __psm.ReadU8(c.S2 + 168u);
                __psm.WriteU8(c.S2 + 174u, (byte)(c.V0));
                __psm.WriteU8(c.S2 + 170u, (byte)(0));
                c.V1 = c.V1 ^ 1;
                __psm.WriteU8(c.S2 + 168u, (byte)(c.V1));
                goto L_801D0C54;
            }
            __psm.WriteU8(c.S2 + 174u, (byte)(0));
            goto L_801D0C54;
        // Case at L_801D09BC: substep 0 only advances to 1. Later substeps set byte +171 and clear
        // +86, then walk the list from +124 and set bit 8 in each node's +50. An empty list skips
        // the walk.
        L_801D09BC:
            c.V0 = __psm.ReadU16(c.S2 + 46u);
            if (c.V0 == 0)
            {
                c.V0 = 1u;
                goto L_801D0BB0;
            }
            c.V0 = 1u;
            c.S0 = __psm.ReadU32(c.S2 + 124u);
            __psm.WriteU8(c.S2 + 171u, (byte)(c.V0));
            if (c.S0 == 0)
            {
                __psm.WriteU16(c.S2 + 86u, (ushort)(0));
                goto L_801D0C54;
            }
            __psm.WriteU16(c.S2 + 86u, (ushort)(0));
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = __psm.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 | 8;
                __psm.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                c.S0 = __psm.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto L_801D0C54;
        // Case at L_801D0A04 picks the same S3/S0/S4/S1 roles from byte +168 as the case at
        // L_801D0884, then branches on the substep. 0 runs L_801D0A74, 1 waits on the byte 16
        // bytes before the entity, 2 spawns at L_801D0B70, 3 tears down at L_801D0BC0, and any
        // other value ends the frame.
        L_801D0A04:
            c.V0 = __psm.ReadU8(c.S2 + 168u);
            if (c.V0 != 0)
            {
                c.S3 = c.S2 + 376u;
            }
            else
            {
                c.S3 = c.S2 + 376u;
                c.S3 = c.S2 + 188u;
                c.S0 = c.S2 + 128u;
                c.S4 = c.S2 + 376u;
                c.S1 = c.S2 + 134u;
                goto L_801D0A30;
            }
            c.S0 = c.S2 + 134u;
            c.S4 = c.S2 + 188u;
            c.S1 = c.S2 + 128u;
        L_801D0A30:
            c.V1 = __psm.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = c.S0 + 2u;
                        goto L_801D0A74;
                    }
                    c.A0 = c.S0 + 2u;
                    goto L_801D0C54;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L_801D0B70;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L_801D0C54;
                }
                goto L_801D0BC0;
            // Substep 0 clears byte +171 and calls one fixed code address five times with these
            // A0, A1, A2 values: S0+2 with -1536 and 48; S0+4 with -1024 and 48; then S1, S1+2 and
            // S1+4 with 1024/80, -768/56 and -1280/56.
            L_801D0A74:
                c.A1 = 4294965760u;
                c.A2 = 48u;
                __psm.WriteU8(c.S2 + 171u, (byte)(0));
                c.RA = 0x801D0A88u;
                {
                    uint __target = 2149381600u;
                    Dispatcher.Call(c, m, __target);
                }
                c.S0 = c.S0 + 4u;
                c.A0 = c.S0;
                c.A1 = 4294966272u;
                c.A2 = 48u;
                c.RA = 0x801D0A9Cu;
                {
                    uint __target = 2149381600u;
                    Dispatcher.Call(c, m, __target);
                }
                c.A0 = c.S1;
                c.A1 = 1024u;
                c.A2 = 80u;
                c.RA = 0x801D0AACu;
                {
                    uint __target = 2149381600u;
                    Dispatcher.Call(c, m, __target);
                }
                c.A0 = c.S1 + 2u;
                c.A1 = 4294966528u;
                c.A2 = 56u;
                c.RA = 0x801D0ABCu;
                {
                    uint __target = 2149381600u;
                    Dispatcher.Call(c, m, __target);
                }
                c.A0 = c.S1 + 4u;
                c.A1 = 4294966016u;
                c.A2 = 56u;
                c.RA = 0x801D0ACCu;
                {
                    uint __target = 2149381600u;
                    Dispatcher.Call(c, m, __target);
                }
                // S0 now points at the third halfword of its triple, so func_801CEEB4 gets the
                // same arguments as at L_801D0964. func_801CF08C and func_801CFD70(3) follow in
                // the same order.
                c.A0 = c.S3;
                c.A1 = c.S2;
                c.A3 = __psm.ReadU32(c.S2 + 124u);
                c.A2 = c.S0;
                c.RA = 0x801D0AE0u;
                func_801CEEB4(c, m);
                c.A0 = c.S2;
                c.A1 = c.S4;
                c.A2 = c.S1;
                c.A3 = c.V0;
                c.RA = 0x801D0AF4u;
                func_801CF08C(c, m);
                c.A0 = 3u;
                c.RA = 0x801D0AFCu;
                func_801CFD70(c, m);
                // Calls the function pointer at a fixed address with the entity's signed +2, its
                // signed +6 plus 24, a buffer at SP+24, and 0. Bit 0 of the word left in that
                // buffer decides whether the substep proceeds.
                c.A2 = c.SP + 24u;
                c.A3 = 0u;
                c.A0 = (uint)((short)__psm.ReadU16(c.S2 + 2u));
                c.A1 = (uint)((short)__psm.ReadU16(c.S2 + 6u));
                c.V0 = 2147745792u;
                c.V0 = __psm.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 24u;
                c.RA = 0x801D0B20u;
                {
                    uint __target = c.V0;
                    Dispatcher.Call(c, m, __target);
                }
                c.V0 = __psm.ReadU32(c.SP + 24u);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto L_801D0C54;
                }
                // When that bit is set, another stored function pointer is called with 1,
                // RNO0_PlaySfxPositional runs with 1620, and the substep advances.
                c.V0 = 2147745792u;
                c.V0 = __psm.ReadU32(c.V0 - 14400u);
                c.A0 = 1u;
                c.RA = 0x801D0B48u;
                {
                    uint __target = c.V0;
                    Dispatcher.Call(c, m, __target);
                }
                c.A0 = 1620u;
                c.RA = 0x801D0B50u;
                RNO0_PlaySfxPositional(c, m);
                goto L_801D0BB0;
            }
            // Substep 1: nothing happens while the byte 16 bytes before the entity record is zero.
            // Once it is nonzero, byte +172 is set to 1 and the substep advances.
            c.V0 = __psm.ReadU8(c.S2 - 16u);
            if (c.V0 == 0)
            {
                c.V1 = 1u;
                goto L_801D0C54;
            }
            c.V1 = 1u;
            c.V0 = __psm.ReadU16(c.S2 + 46u);
            __psm.WriteU8(c.S2 + 172u, (byte)(c.V1));
            goto L_801D0BB4;
        // Substep 2 clears +86 and spawns a child with code 2 from the entity, giving it 3 at +48
        // and the entity's +36. The substep advances even if allocation fails.
        L_801D0B70:
            __psm.WriteU16(c.S2 + 86u, (ushort)(0));
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801D0B88u;
            RNO0_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 0x801D0BA0u;
                RNO0_CreateEntityFromEntity(c, m);
                c.V0 = 3u;
                __psm.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                c.V0 = __psm.ReadU16(c.S2 + 36u);
                __psm.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            }
        L_801D0BB0:
            c.V0 = __psm.ReadU16(c.S2 + 46u);
        L_801D0BB4:
            c.V0 = c.V0 + 1;
            __psm.WriteU16(c.S2 + 46u, (ushort)(c.V0));
            goto L_801D0C54;
        // Substep 3 walks the node list from +124. A node whose +50 lacks bit 8 gets a child with
        // code 2 placed at the node's +8 and +10, with 1 at +48. The node's +50 is then set to
        // exactly 8 whether or not allocation succeeded, so the node is skipped on any later walk.
        L_801D0BC0:
            c.S0 = __psm.ReadU32(c.S2 + 124u);
            if (c.S0 != 0)
            {
                c.S3 = 2148007936u;
                c.S3 = c.S3 - 10152u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = __psm.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S3;
                    }
                    else
                    {
                        c.A0 = c.S3;
                        c.A1 = c.S3 + 6016u;
                        c.RA = 0x801D0BFCu;
                        RNO0_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 2u;
                        }
                        else
                        {
                            c.A0 = 2u;
                            c.A1 = c.S1;
                            c.RA = 0x801D0C10u;
                            RNO0_CreateEntityFromCurrentEntity(c, m);
                            c.V0 = __psm.ReadU16(c.S0 + 8u);
                            __psm.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                            c.V1 = __psm.ReadU16(c.S0 + 10u);
                            c.V0 = 1u;
                            __psm.WriteU16(c.S1 + 48u, (ushort)(c.V0));
                            __psm.WriteU16(c.S1 + 6u, (ushort)(c.V1));
                        }
                        c.V0 = 8u;
                        __psm.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    }
                    c.S0 = __psm.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        // Destroys the entity itself with DestroyEntity_rno0 and leaves through L_801D0CD0 without
        // the part updates of L_801D0C54.
        L_801D0C44:
            c.A0 = c.S2;
            c.RA = 0x801D0C4Cu;
            DestroyEntity_rno0(c, m);
            goto L_801D0CD0;
        // Tail for the later cases: copies the flag at +20 into offset 20 of the records at +188,
        // +376 and +1316 (entity offsets +208, +396 and +1336).
        L_801D0C54:
            c.V0 = __psm.ReadU16(c.S2 + 20u);
            c.V1 = __psm.ReadU16(c.S2 + 20u);
            c.A0 = __psm.ReadU16(c.S2 + 20u);
            c.A1 = __psm.ReadU8(c.S2 + 171u);
            __psm.WriteU16(c.S2 + 208u, (ushort)(c.V0));
            __psm.WriteU16(c.S2 + 396u, (ushort)(c.V1));
            if (c.A1 != 0)
            {
                __psm.WriteU16(c.S2 + 1336u, (ushort)(c.A0));
            }
            else
            {
                __psm.WriteU16(c.S2 + 1336u, (ushort)(c.A0));
                // Runs only when byte +171 is zero. func_801CEB40 is called with the entity, 34,
                // the record at +564, and 864 for states 16 and 17 or 816 otherwise. The unsigned
                // test of state minus 16 below 2 admits just 16 and 17.
                c.V0 = __psm.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 - 16u;
                c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A2 = 816u;
                }
                else
                {
                    c.A2 = 816u;
                    c.A2 = 864u;
                }
                c.A0 = c.S2;
                c.A1 = 34u;
                c.A3 = c.S2 + 564u;
                c.RA = 0x801D0CA0u;
                func_801CEB40(c, m);
                // Then the record at +1316 is placed one unit from the entity. Its +2 is the
                // entity's +2 minus 1 when +20 is nonzero, or plus 1 when it is zero; its +6 is
                // the entity's +6 plus 6. For example, +2 = 50 with +20 = 0 gives 51.
                c.V1 = __psm.ReadU16(c.S2 + 2u);
                c.V0 = __psm.ReadU16(c.S2 + 20u);
                c.S1 = c.S2 + 1316u;
                if (c.V0 == 0)
                {
                    __psm.WriteU16(c.S2 + 1318u, (ushort)(c.V1));
                }
                else
                {
                    __psm.WriteU16(c.S2 + 1318u, (ushort)(c.V1));
                    c.V0 = c.V1 - 1u;
                    goto L_801D0CC0;
                }
                c.V0 = c.V1 + 1u;
            L_801D0CC0:
                __psm.WriteU16(c.S2 + 1318u, (ushort)(c.V0));
                c.V0 = __psm.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 + 6u;
                __psm.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            }
        // Exit shared by L_801D0C54 and L_801D0C44: reloads RA and S0 to S5 from the stack and
        // adds 112 to SP.
        L_801D0CD0:
            c.RA = __psm.ReadU32(c.SP + 104u);
            c.S5 = __psm.ReadU32(c.SP + 100u);
            c.S4 = __psm.ReadU32(c.SP + 96u);
            c.S3 = __psm.ReadU32(c.SP + 92u);
            c.S2 = __psm.ReadU32(c.SP + 88u);
            c.S1 = __psm.ReadU32(c.SP + 84u);
            c.S0 = __psm.ReadU32(c.SP + 80u);
            c.SP = c.SP + 112u;
        }
    }
}
