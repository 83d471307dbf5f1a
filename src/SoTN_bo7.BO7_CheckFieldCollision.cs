/*
 * Handles collision and pickups for objects through emulated CPU registers in CpuContext and
 * emulated memory in PSMemory. Each method reads its arguments from A0–A3 and, where it produces a
 * result, returns it in V0. It saves RA and any S registers it uses in a stack frame carved out of
 * emulated memory below SP, and restores them before returning. Most methods work on the object
 * whose pointer sits in a shared global slot, the same pointer the Collect methods hand to
 * DestroyEntity_bo7. Terrain and box probes go through function pointers read from fixed table
 * entries and are invoked with Dispatcher.Call; the callee fills a scratch buffer at SP+16 that
 * the caller then tests. BO7_CheckFieldCollision and BO7_PrizeDropFall2 adjust the slot object
 * from probe results, BO7_GetPlayerCollisionWith pushes a global record out of a box, and the
 * Collect methods add to capped counters before destroying the object.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        /// <summary>
        /// Probes terrain at a chain of points relative to the slot object. On the first probe
        /// whose result word has bit value 2 set, it shifts the object's halfword at offset 2 by an
        /// amount the probe returned, then stops. A0 points to a list of halfword pairs, and the
        /// low 16 bits of A1, sign-extended, give how many pairs to try. Nothing is probed when
        /// that count is zero or negative, or when the object's word at offset 8 is zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_CheckFieldCollision(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            // Loads the object pointer from the shared global slot; the same slot is read again
            // before the final adjustment.
            c.A1 = mem.ReadU32(c.A1 + (unchecked((uint)(short)-15432)));
            // The 88-byte frame holds saved registers at 56..80 and the probe routine's result
            // buffer from SP+16 up to SP+55.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            // The sign of the word at offset 8 picks the direction on the first axis: negative
            // adds each list offset, non-negative subtracts it.
            c.S3 = mem.ReadU32(c.A1 + 8u);
            if (c.S3 == 0u)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // Sign-extends the low 16 bits of the count, so 0xFFFF counts as -1 and the loop
                // is skipped.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 start at the object's halfwords at offsets 2 and 6 and accumulate
                // across iterations, so each list entry is relative to the previous probe point,
                // not to the object. Example: a start of 100 with a non-negative direction word
                // and entries (4,2),(4,2) probes 96 then 92 on the first axis, and start+2 then
                // start+4 on the second.
                c.S1 = mem.ReadU16(c.A1 + 2u);
                c.S4 = mem.ReadU16(c.A1 + 6u);
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    c.S5 = c.V0;
                    do
                    {
                        // Lets the runtime service pending interrupts once per probe.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if ((int)c.S3 < 0)
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // Coordinates are passed sign-extended from 16 bits, so values above
                        // 0x7FFF reach the probe as negatives.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // A2 is the buffer the probe fills; A3 is cleared.
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = mem.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        // The probe routine is a function pointer read from a fixed table entry at
                        // call time, so whatever is stored there runs; BO7_PrizeDropFall2 uses the
                        // same entry.
                        c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-14404)));
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // RA is loaded with a fixed value before the call, as the return address
                        // the callee sees.
                        c.RA = 2149165676u;
                        Dispatcher.Call(c, m, c.V0);
                        // Only the first word of the buffer is tested here: bit value 2 marks a
                        // hit, and bit value 0x8000 is checked only on a hit.
                        c.V1 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 2u;
                        if (c.V0 == 0u)
                        {
                            // Both arms step S0 past the second halfword of the pair to the next
                            // entry.
                            c.S0 = c.S0 + 2u;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.V1 & 32768u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                // A hit with bit 0x8000 set on the first probe (index 0) is
                                // ignored and the loop moves on; at any later index, or without
                                // that bit, the hit is applied.
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S2 + 1u;
                                    goto loc_80174A54;
                                }
                                c.V0 = c.S2 + 1u;
                            }
                            // The halfword added to offset 2 comes from buffer offset 28 (SP+44)
                            // when the direction word is negative and from buffer offset 20
                            // (SP+36) otherwise. The sum is truncated to 16 bits, and the loop
                            // ends after the first applied hit.
                            if ((int)c.S3 < 0)
                            {
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-15432)));
                                c.A0 = mem.ReadU16(c.SP + 44u);
                            }
                            else
                            {
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-15432)));
                                c.A0 = mem.ReadU16(c.SP + 36u);
                            }
                            c.V1 = mem.ReadU16(c.V0 + 2u);
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.V0 + 2u, (ushort)(c.V1 & 0xFFFFu));
                            break;
                        }
                        // No hit: advance the index.
                        c.V0 = c.S2 + 1u;
                    loc_80174A54:
                        c.S2 = c.V0;
                        // The index is compared as a signed 16-bit value against the count, so
                        // exactly count probes run unless a hit ends the walk earlier.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while (c.V0 != 0u);
                }
            }
            // Restores RA and S0..S5 so the caller sees its own values.
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Tests a box described at A0 against the record at the fixed global address held in S4.
        /// When they overlap and the flag bits in A3 allow, it moves the record along one axis out
        /// of the box and mirrors the move into a second pair of global halfwords. A1 and A2 are
        /// half-sizes, added to sizes a helper call returns. V0 returns 0 for no move and 1 for a
        /// move on the offset-2 axis. For a move on the offset-6 axis it returns 4 or 2 when the
        /// low two bits of the word in S6 are zero, else 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 76u, c.S5);
            c.S5 = c.A1;
            mem.WriteU32(c.SP + 68u, c.S3);
            c.S3 = c.A2;
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 72u, c.S4);
            c.S4 = 2147942400u;
            // S4 points at the record that is moved; its halfwords at offsets 2 and 6 are also
            // read directly by address below.
            c.S4 = c.S4 + 13272u;
            mem.WriteU32(c.SP + 84u, c.RA);
            mem.WriteU32(c.SP + 80u, c.S6);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = mem.ReadU16(c.A0 + 2u);
            c.T0 = mem.ReadU16(c.A0 + 6u);
            c.S6 = 2147942400u;
            // S6 holds a global word whose low two bits later decide between a nonzero return and
            // 0 after an offset-6 move.
            c.S6 = mem.ReadU32(c.S6 + 12076u);
            // This is an early range check on the box's halfword at offset 2: adding 32 and
            // masking to 16 bits passes only -32..288. Example: 300 gives 332, not below 321, so
            // the method returns 0; 0xFFF0 (-16) gives 16 and passes.
            c.V0 = c.S0 + 32u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                // Same check on the halfword at offset 6, with range -384..384.
                c.V0 = c.T0 + 384u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0u;
                    goto loc_80174A84;
                }
                c.V0 = 0u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13278u);
                // T0 becomes the record's offset-6 value minus the box's.
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13274u);
                c.V1 = mem.ReadU16(c.A0 + 20u);
                // The word at offset 20 picks the sign of the box's offset at 16: nonzero adds it
                // to the offset-2 difference, zero subtracts it from that difference.
                if (c.V1 == 0u)
                {
                    c.A1 = c.V0 - c.S0;
                }
                else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = mem.ReadU16(c.A0 + 16u);
                    c.S0 = c.V0 + c.A1;
                    goto loc_80174BC0;
                }
                c.V0 = mem.ReadU16(c.A0 + 16u);
                c.S0 = c.A1 - c.V0;
            loc_80174BC0:
                c.V0 = mem.ReadU16(c.A0 + 18u);
                // S1 is the offset-6 difference minus the box's offset at 18.
                c.S1 = c.T0 - c.V0;
                c.V0 = 2147745792u;
                // Fills the stack buffer through a function pointer from a different table entry;
                // the halfwords at SP+36 and SP+40 become extra half-sizes for the two axes.
                c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-14232)));
                c.A0 = c.SP + 16u;
                c.RA = 2149166052u;
                Dispatcher.Call(c, m, c.V0);
                // T2 records which side the record lies on before the shift below: bit value 1
                // when the offset-2 difference is positive as a signed 16-bit value, bit value 2
                // when the offset-6 difference is.
                c.V0 = c.S0 << 16;
                c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = mem.ReadU16(c.SP + 36u);
                c.V1 = mem.ReadU16(c.SP + 40u);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)c.V0 <= 0)
                {
                    c.A2 = c.S3 + c.V1;
                }
                else
                {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2u;
                }
                // Shifting each difference by its half-size turns the overlap test into one
                // unsigned compare per axis: the record overlaps when 0 <= difference + half <=
                // 2*half. Example: half 8 and difference -3 give 5, within 0..16. Difference -10
                // gives 0xFFFE, which exceeds 16 unsigned, so the method returns 0.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 65535u;
                c.A0 = c.S5 & 65535u;
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                // Outside on the offset-2 axis: control falls through to the shared exit with V0 =
                // 0.
                if (c.V0 != 0u)
                {
                    c.S3 = c.A2 << 1;
                }
                else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 65535u;
                    c.V0 = c.S3 & 65535u;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0u;
                        goto loc_80174A84;
                    }
                    c.V0 = 0u;
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Offset-6 pushes are tried only when the shifted offset-2 value is neither 0
                    // nor 2*half, that is, strictly inside. Otherwise control goes straight to the
                    // offset-2 push tests.
                    if (c.V0 != 0u)
                    {
                        if (c.V0 == c.A0)
                        {
                            c.V0 = c.S2 & 4u;
                        }
                        else
                        {
                            c.V0 = c.S2 & 4u;
                            // Bit 4 of A3 allows the push that subtracts from offset 6. It is
                            // skipped when T2 is exactly 2, and also when the record's word at
                            // offset 12 is negative.
                            if (c.V0 == 0u)
                            {
                                c.V1 = c.T2 & 65535u;
                            }
                            else
                            {
                                c.V1 = c.T2 & 65535u;
                                c.V0 = 2u;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.S2 & 2u;
                                    goto loc_80174CAC;
                                }
                                c.V0 = c.S2 & 2u;
                                c.V0 = mem.ReadU32(c.S4 + 12u);
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = c.A3 << 16;
                                }
                                else
                                {
                                    // The push is taken only when the shifted offset-6 value in A3
                                    // is below 8 as a signed value; V0 becomes 4 when the low two
                                    // bits of S6 are zero, else 0. Example: a value of 5 subtracts
                                    // 5 from the record's offset 6 and from the mirrored halfword,
                                    // and sets bits 0x41 in the global flag word.
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.S6 & 3u;
                                    }
                                    else
                                    {
                                        c.V0 = c.S6 & 3u;
                                        c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 2148073472u;
                                        c.A1 = c.A1 + 29838u;
                                        c.V1 = mem.ReadU16(c.S4 + 6u);
                                        c.A2 = 2147942400u;
                                        c.A2 = c.A2 + 12064u;
                                        c.V1 = c.V1 - c.A3;
                                        mem.WriteU16(c.S4 + 6u, (ushort)(c.V1 & 0xFFFFu));
                                        c.V1 = mem.ReadU16(c.A1);
                                        c.A0 = mem.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 65u;
                                        goto loc_80174D4C;
                                    }
                                }
                            }
                            c.V0 = c.S2 & 2u;
                        // Bit 2 of A3 together with bit 2 of T2 allows the push that adds to
                        // offset 6, by the distance to the far edge, 2*half minus the shifted
                        // value.
                        loc_80174CAC:
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.T2 & 2u;
                            }
                            else
                            {
                                c.V0 = c.T2 & 2u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto loc_80174D28;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = mem.ReadU32(c.S4 + 12u);
                                // When the record's word at offset 12 is positive, this push also
                                // needs bit 16 of A3.
                                if ((int)c.V0 <= 0)
                                {
                                    c.A3 = c.S3 - c.T0;
                                }
                                else
                                {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto loc_80174D28;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                // Applied only for distances below 16; V0 becomes 2 when the low
                                // two bits of S6 are zero, else 0, and bits 0x42 are set. A
                                // distance of 16 or more is kept in T0 and checked by the offset-2
                                // tests.
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.T0 = c.A3;
                                }
                                else
                                {
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 3u;
                                    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 2148073472u;
                                    c.A1 = c.A1 + 29838u;
                                    c.V1 = mem.ReadU16(c.S4 + 6u);
                                    c.A2 = 2147942400u;
                                    c.A2 = c.A2 + 12064u;
                                    c.V1 = c.A3 + c.V1;
                                    mem.WriteU16(c.S4 + 6u, (ushort)(c.V1 & 0xFFFFu));
                                    c.V1 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 66u;
                                    goto loc_80174D4C;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
                // Offset-2 pushes need the offset-6 value strictly inside (not 0, not 2*half) and
                // bit 1 of A3; otherwise V0 = 0.
                loc_80174D28:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.S3 & 65535u;
                        goto loc_80174C34;
                    }
                    c.V0 = c.S3 & 65535u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S2 & 1u;
                        goto loc_80174C34;
                    }
                    c.V0 = c.S2 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T2 & 1u;
                        goto loc_80174C34;
                    }
                    c.V0 = c.T2 & 1u;
                    // Bit 1 of T2 picks the direction. When set, the push is 2*half minus the
                    // shifted value and is added to offset 2; when clear, the push is the shifted
                    // value itself and is subtracted.
                    if (c.V0 == 0u)
                    {
                        c.A1 = c.S5 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.S5 - c.S0;
                        // With bit 8 of A3 set, a push of 3 or more is clamped to 2. Example: a
                        // push of 5 moves the record by 2, while a push of 1 stays 1.
                        c.V0 = c.S2 & 8u;
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.A1;
                        }
                        else
                        {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 1u;
                                goto loc_80174ED0;
                            }
                            c.V0 = 1u;
                            c.S0 = 2u;
                        }
                        c.V0 = 1u;
                    // Adds the push to the record's offset 2 and to the mirrored halfword, and
                    // sets bits 0x48 in the global flag word; V0 stays 1.
                    loc_80174ED0:
                        c.A1 = 2148073472u;
                        c.A1 = c.A1 + 29834u;
                        c.V1 = mem.ReadU16(c.S4 + 2u);
                        c.A2 = 2147942400u;
                        c.A2 = c.A2 + 12064u;
                        c.V1 = c.S0 + c.V1;
                        mem.WriteU16(c.S4 + 2u, (ushort)(c.V1 & 0xFFFFu));
                        c.V1 = mem.ReadU16(c.A1);
                        c.A0 = mem.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 72u;
                        goto loc_80174D4C;
                    }
                    c.V0 = c.S2 & 8u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto loc_80174F2C;
                        }
                        c.V0 = 1u;
                        c.S0 = 2u;
                    }
                    c.V0 = 1u;
                // Mirrors the branch above: it subtracts the push and sets bits 0x44.
                loc_80174F2C:
                    c.A1 = 2148073472u;
                    c.A1 = c.A1 + 29834u;
                    c.V1 = mem.ReadU16(c.S4 + 2u);
                    c.A2 = 2147942400u;
                    c.A2 = c.A2 + 12064u;
                    c.V1 = c.V1 - c.S0;
                    mem.WriteU16(c.S4 + 2u, (ushort)(c.V1 & 0xFFFFu));
                    c.V1 = mem.ReadU16(c.A1);
                    c.A0 = mem.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 68u;
                // Shared store for every move: writes the mirrored halfword and the updated flag
                // word, then returns with the V0 chosen by the branch.
                loc_80174D4C:
                    mem.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFFu));
                    mem.WriteU32(c.A2, c.A0);
                    goto loc_80174A84;
                }
            }
        // Every no-move path lands here.
        loc_80174C34:
            c.V0 = 0u;
        loc_80174A84:
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S6 = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Marks the entity at A0 with BO7_PreventEntityFromRespawning, then either destroys it or
        /// reuses it in place, depending on bit value 2 of a global byte. When the entity is
        /// reused, the low 12 bits of its halfword at offset 48 choose between two setups, and that
        /// halfword is rewritten accordingly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            mem.WriteU32(c.SP + 20u, c.RA);
            // S0 keeps the entity across the calls; A0 still holds it when
            // BO7_PreventEntityFromRespawning runs.
            c.S0 = c.A0;
            c.RA = 2149166700u;
            BO7_PreventEntityFromRespawning(c, m);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU8(c.V0 + 31086u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149166732u;
                DestroyEntity_bo7(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 48u);
                // Only the low 12 bits of offset 48 are kept; values below 128 and values of 128
                // or more take different setups.
                c.A0 = c.V0 & 4095u;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V1 & 0xFFFFu));
                }
                else
                {
                    // Below 128: offset 38 becomes 3, offset 40 gets one fixed value, offsets 80
                    // and 82 are cleared, and offset 48 keeps the masked value. Example: 0x2040
                    // masks to 64, so offset 48 becomes 64.
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V1 & 0xFFFFu));
                    c.V0 = 3u;
                    mem.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 19328u;
                    mem.WriteU32(c.S0 + 40u, c.V0);
                    mem.WriteU16(c.S0 + 82u, (ushort)0u);
                    mem.WriteU16(c.S0 + 80u, (ushort)0u);
                    goto loc_8017534C;
                }
                // At 128 or more, the value is rebased by subtracting 128, offset 38 becomes 10,
                // and offset 40 gets another fixed value. Example: 0x1085 masks to 133, so offset
                // 48 ends as 5; offsets 80 and 82 are left as they were.
                c.V1 = c.A0 - 128u;
                c.V0 = 10u;
                mem.WriteU16(c.S0 + 38u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 2149187584u;
                c.V0 = c.V0 - 16748u;
                mem.WriteU32(c.S0 + 40u, c.V0);
            loc_8017534C:
                c.V0 = 16u;
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V1 & 0xFFFFu));
                mem.WriteU8(c.S0 + 109u, (byte)(c.V0 & 0xFFu));
                mem.WriteU16(c.S0 + 44u, (ushort)0u);
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Updates the slot object with no stack frame and no calls. While its word at offset 12 is
        /// non-negative, the signed halfword at offset 136 is added to the word at offset 132 and
        /// the result is also stored at offset 8. The step at offset 136 is negated whenever the
        /// sum equals exactly 0x10000 or -0x10000. Independently, offset 12 grows by 8192 per call
        /// while it is below 16384.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_PrizeDropFall(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 + (unchecked((uint)(short)-15432)));
            c.V0 = mem.ReadU32(c.A0 + 12u);
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 136u);
                c.V1 = mem.ReadU32(c.A0 + 132u);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                mem.WriteU32(c.A0 + 132u, c.V1);
                // Example: 0xF000 plus a step of 0x1000 reaches 0x10000, so the step becomes
                // -0x1000 and later calls count back down toward -0x10000.
                if (c.V1 == c.V0)
                {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                }
                else
                {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                    c.V0 = 4294901760u;
                    if (c.V1 != c.V0) goto loc_8017539C;
                }
                c.V0 = mem.ReadU16(c.A0 + 136u);
                c.V0 = 0u - c.V0;
                mem.WriteU16(c.A0 + 136u, (ushort)(c.V0 & 0xFFFFu));
            loc_8017539C:
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 + (unchecked((uint)(short)-15432)));
            }
            c.V1 = mem.ReadU32(c.A0 + 12u);
            // The limit is checked before the add, so from 0 the word goes 0, 8192, 16384 and then
            // stays; from 10000 it ends at 18192. V0 holds the sum whether or not it is stored.
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 8192u;
                return;
            }
            c.V0 = c.V1 + 8192u;
            mem.WriteU32(c.A0 + 12u, c.V0);
        }

        /// <summary>
        /// Probes terrain at two points beside the slot object and updates the object from the
        /// results. The first probe, at offset 6 minus 7, runs only when the word at offset 8 is
        /// negative, and it clears offset 12 on a hit. The second probe, at offset 6 plus 7, always
        /// runs. The low 16 bits of A0 then choose between the BO7_FallEntity path and the
        /// BO7_PrizeDropFall path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_PrizeDropFall2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 + (unchecked((uint)(short)-15432)));
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.S0);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.V1 + 6u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-14404)));
                c.A1 = c.A1 - 7u;
                c.RA = 2149167068u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                // A hit is either of bit values 1 and 4 in the buffer's first word.
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16u;
                    goto loc_80175420;
                }
                c.A2 = c.SP + 16u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-15432)));
                mem.WriteU32(c.V0 + 12u, 0u);
            }
            c.A2 = c.SP + 16u;
        loc_80175420:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-15432)));
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-14404)));
            c.A1 = c.A1 + 7u;
            c.RA = 2149167148u;
            Dispatcher.Call(c, m, c.V0);
            // With a nonzero A0 low half (kept in S0), a hit stops the object: offsets 8 and 12
            // are zeroed. Then bit 4 adds 8192 to the word at offset 4, while bit 1 alone adds the
            // buffer halfword at SP+40 to offset 6.
            c.V0 = c.S0 & 65535u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                // No hit: func_80199E14 runs, then BO7_FallEntity.
                if (c.V0 == 0u)
                {
                    c.RA = 2149167188u;
                    func_80199E14(c, m);
                    c.RA = 2149167196u;
                    BO7_FallEntity(c, m);
                }
                else
                {
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 + (unchecked((uint)(short)-15432)));
                    mem.WriteU32(c.A0 + 8u, 0u);
                    mem.WriteU32(c.A0 + 12u, 0u);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.A0 + 4u);
                        c.V0 = c.V0 + 8192u;
                        mem.WriteU32(c.A0 + 4u, c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 6u);
                        c.V1 = mem.ReadU16(c.SP + 40u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 6u, (ushort)(c.V0 & 0xFFFFu));
                    }
                }
            }
            else
            {
                // With A0 zero, a hit leaves the object unchanged; a miss runs func_80199E14 and
                // then BO7_PrizeDropFall.
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 2149167316u;
                    func_80199E14(c, m);
                    c.RA = 2149167324u;
                    BO7_PrizeDropFall(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Adds a signed byte from a table, indexed by the low 16 bits of A0, to a global counter,
        /// caps the result at a second global word, and destroys the slot object. The dispatched
        /// call made first receives the constant 1658 in A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_CollectHeart(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-14372)));
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1658u;
            c.RA = 2149167376u;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472u;
            c.A1 = c.A1 + 31656u;
            c.S0 = c.S0 & 65535u;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            // Table entries are signed bytes, so a negative entry lowers the counter.
            c.V0 = mem.ReadU8(c.At + 4376u);
            c.V0 = (uint)(int)(sbyte)(c.V0 & 0xFFu);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 31660u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1, c.V0);
            // Signed compare against the maximum word. Example: counter 78, entry 5 and maximum 80
            // give 83, which is then stored as 80.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.A1, c.A0);
            }
            c.A0 = 2147942400u;
            // The entity destroyed is read from the slot, not taken from the A0 argument, which by
            // now holds the maximum.
            c.A0 = mem.ReadU32(c.A0 + (unchecked((uint)(short)-15432)));
            c.RA = 2149167452u;
            DestroyEntity_bo7(c, m);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Adds a word from a table to a global total capped at 999999, and passes a second table
        /// word to BO7_BottomCornerText before destroying the slot object. In between, if one
        /// global word is nonzero, the word beside it goes to a dispatched routine and the first
        /// word is cleared. The dispatched call made first receives the constant 1705.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO7_CollectGold(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-14372)));
            c.A0 = 1705u;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.RA = 2149167508u;
            Dispatcher.Call(c, m, c.V0);
            // Entries are indexed from A0 minus 2, four bytes each: A0 = 2 reads entry 0, and A0 =
            // 3 reads the word 4 bytes further on. S1 keeps this byte offset for the second table.
            c.S0 = c.S0 - 2u;
            c.A1 = 983040u;
            c.A0 = 2148073472u;
            c.A0 = c.A0 + 31728u;
            c.S0 = c.S0 & 65535u;
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.V1 = mem.ReadU32(c.At + 4232u);
            // 983040 | 16959 is 999999, the cap applied with a signed compare after the add.
            c.A1 = c.A1 | 16959u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.A0, c.A1);
            }
            c.S0 = 2148073472u;
            c.S0 = c.S0 + 29712u;
            // When this word is nonzero, the word 4 bytes after it goes to the dispatched routine
            // in A0, and the word is then cleared, so the call runs once per nonzero value stored
            // there.
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 + (unchecked((uint)(short)-14412)));
                c.RA = 2149167628u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S0, 0u);
            }
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.A0 = mem.ReadU32(c.At + 4192u);
            // BO7_BottomCornerText gets the table word in A0 and 1 in A1.
            c.A1 = 1u;
            c.RA = 2149167652u;
            BO7_BottomCornerText(c, m);
            // The slot object, not the A0 argument, is what DestroyEntity_bo7 removes.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 + (unchecked((uint)(short)-15432)));
            c.RA = 2149167668u;
            DestroyEntity_bo7(c, m);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
