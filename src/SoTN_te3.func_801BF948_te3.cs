/*
 * Runs one frame of update for an entity whose base address arrives in A0, working on a CpuContext
 * register file and a PSMemory view of memory. S0 holds the entity and S1 a 15-bit value taken
 * from offset 48. After an optional animation call and the flag at offset 22 are handled, the
 * halfword state at offset 44 (0–7) picks an entry from a jump table in memory. The switch on that
 * entry then runs one step: setup, ground probes through a function pointer with an output block
 * at SP+16, falling and landing, countdowns in the byte at 128, a call chosen by the S1 value, or
 * a square that grows and then fades inside a 52-byte record indexed by the word at 100. Cases
 * ending in UpdatePrizePolygon and RestoreLongFrame return directly, and the others fall to the
 * shared epilogue that restores the 80-byte frame. The sub-state at 46, the counters at 124, 128
 * and 138 and the record index at 100 stay in memory between calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// Expects A0 to hold the entity's base address. S0, S1 and RA are saved into a new 80-byte
        /// frame and reloaded at the shared epilogue. Cases that return through RestoreLongFrame
        /// instead reload RA and S0 to S5 from SP+56 to SP+80 and pop 88 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BF948_te3(CpuContext c, IMemory m)
        {
            // ram is the same object as m, typed as PSMemory; every read and write here goes
            // through ram, while callees receive m.
            PSMemory ram = (PSMemory)m;

            // Reserves 80 bytes: slots 64, 68 and 72 hold S0, S1 and RA, and SP+16 onward is the
            // output block the probe calls below fill in.
            c.SP = c.SP - 80u;
            ram.WriteU32(c.SP + 64u, c.S0);
            // S0 has to take A0 before any call, since later cases load A0 with other arguments
            // and every entity access is based on S0.
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 72u, c.RA);
            ram.WriteU32(c.SP + 68u, c.S1);

            // Offset 48 becomes S1 after masking; offset 44 is the state index that both this test
            // and the switch below use.
            c.V0 = ram.ReadU16(c.S0 + 48u);
            c.V1 = ram.ReadU16(c.S0 + 44u);

            if (c.V1 == 0u)
            {
                // Masking with 32767 drops bit 15, so S1 lies in 0–32767; bit 15 of offset 48 is
                // tested on its own by the countdown cases.
                c.S1 = c.V0 & 32767u;
            }
            else
            {
                c.S1 = c.V0 & 32767u;
                // The animation table holds 4-byte entries, so S1 = 3 reads the entry at
                // 2149056512 + 12 + 5276.
                c.V0 = c.S1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = ram.ReadU32(c.At + 5276u);
                c.A1 = c.S0;
                // RA is set to the resume address before each call, which is the value any callee
                // reading RA sees.
                c.RA = 2149317000u;
                // Called with A0 = that table entry and A1 = the entity. Offset 44 is read again
                // afterwards rather than reusing V1, so any value written there during the call is
                // seen.
                TE3_AnimateEntity(c, m);

                c.V0 = ram.ReadU16(c.S0 + 44u);

                // States 1–4 jump straight to state 5 when the byte at 72 is nonzero; state 0 and
                // states 5 and above keep their value.
                if (c.V0 == 0u)
                {
                    c.V0 = (c.V0 < 5u) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.V0 < 5u) ? 1u : 0u;

                    if (c.V0 != 0u)
                    {
                        // The byte at 72 is only consulted for states 1–4.
                        c.V0 = ram.ReadU8(c.S0 + 72u);

                        if (c.V0 == 0u)
                        {
                            c.V0 = 5u;
                        }
                        else
                        {
                            c.V0 = 5u;
                            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }
                    }
                }
            }

            // Offset 22 is cleared on every call. It is set to 33119 only when the byte at 109 is
            // at least 24, bit 1 of the word at 2147745792 - 14464 is clear, and offset 48 is not
            // 1.
            c.V0 = ram.ReadU8(c.S0 + 109u);
            c.V0 = (c.V0 < 24u) ? 1u : 0u;

            if (c.V0 != 0u)
            {
                ram.WriteU16(c.S0 + 22u, (ushort)0);
            }
            else
            {
                ram.WriteU16(c.S0 + 22u, (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14464u);
                c.V0 = c.V0 & 2u;

                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V1 = ram.ReadU16(c.S0 + 48u);

                    // Offset 48 is read again here in full, bit 15 included, so a stored 32769
                    // does not count as 1 and still leads to 33119.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 33119u;
                    }
                    else
                    {
                        c.V0 = 33119u;
                        ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                }
            }

            // States 8 and above skip the switch and go straight to the epilogue.
            c.V1 = ram.ReadU16(c.S0 + 44u);
            c.V0 = (c.V1 < 8u) ? 1u : 0u;

            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Each state has a 4-byte entry at 2149318656 - 28500 + state*4. The switch
                // compares that entry's value with the case labels, so the table's contents, not
                // the state number, decide which case runs.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32(c.At - 28500u);

                switch (c.V0)
                {
                    // Setup: after TE3_InitializeEntity on the block at 2149056512 + 2096, offset
                    // 36 gets the halfword at 2148073472 + 28344 minus 20 and the byte at 24 is
                    // cleared. This case writes nothing to offset 44.
                    case 2149317152u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2096u;
                        c.RA = 2149317168u;
                        TE3_InitializeEntity(c, m);

                        c.V0 = 2148073472u;
                        c.V0 = ram.ReadU16(c.V0 + 28344u);
                        ram.WriteU8(c.S0 + 24u, (byte)0);
                        c.V0 = c.V0 - 20u;
                        ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        // A value of 24 or more resets both offset 48 and S1 to 0, so the tests
                        // below only see 0–23.
                        c.V0 = (c.S1 < 24u) ? 1u : 0u;

                        if (c.V0 != 0u)
                        {
                            c.V0 = c.S1 - 14u;
                        }
                        else
                        {
                            c.V0 = c.S1 - 14u;
                            ram.WriteU16(c.S0 + 48u, (ushort)0);
                            c.S1 = 0u;
                            c.V0 = c.S1 - 14u;
                        }

                        // The subtraction wraps for small values, so the single unsigned test
                        // accepts only S1 = 14 to 22. S1 = 14 gives 0, S1 = 23 gives 9 and fails,
                        // and S1 = 5 wraps to 4294967287 and fails.
                        c.V0 = (c.V0 < 9u) ? 1u : 0u;

                        if (c.V0 == 0u)
                        {
                            c.A0 = c.S1 & 65535u;
                        }
                        else
                        {
                            c.A0 = c.S1 & 65535u;
                            c.V0 = 2148073472u;
                            // The word at 2148073472 + 30376, doubled, indexes a halfword table at
                            // 2149056512 + 5176. When S1 equals that entry, offset 48 and S1 are
                            // replaced by 1.
                            c.V0 = ram.ReadU32(c.V0 + 30376u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = ram.ReadU16(c.At + 5176u);

                            if (c.S1 != c.V0)
                            {
                                c.S1 = 1u;
                            }
                            else
                            {
                                c.S1 = 1u;
                                // A0 is updated with S1, so the test below sees 1 after the
                                // replacement.
                                ram.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                c.A0 = c.S1 & 65535u;
                            }
                        }

                        c.V0 = 2u;

                        // The byte at 70 becomes 4 when the final value is 0 or 2; any other value
                        // leaves it as it was.
                        if (c.A0 == 0u || c.A0 == c.V0)
                        {
                            c.V0 = 4u;
                            ram.WriteU8(c.S0 + 70u, (byte)c.V0);
                        }
                        break;

                    // Ground probe: the function pointer at 2147745792 - 14664 gets x (offset 2)
                    // and y (offset 6) sign-extended, A2 = SP+16 as the output block, and A3 = 0.
                    // An x of 65535 is passed as -1.
                    case 2149317300u:
                        c.A2 = c.SP + 16u;
                        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = ram.ReadU32(c.V0 - 14664u);
                        c.A3 = 0u;
                        c.RA = 2149317332u;
                        Dispatcher.Call(c, m, c.V0);

                        // If any of the low three bits of the first result word is set, the entity
                        // is destroyed; otherwise the state advances by one.
                        c.V0 = ram.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 7u;

                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149317360u;
                            TE3_DestroyEntity(c, m);
                        }
                        else
                        {
                            c.V0 = ram.ReadU16(c.S0 + 44u);
                            c.V0 = c.V0 + 1u;
                            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }

                        // When S1 is 0, the words at 132 and 136 are written even if the entity
                        // was just destroyed. For a nonzero S1 both writes are skipped.
                        if (c.S1 != 0u)
                        {
                            c.V0 = 4294901760u;
                            break;
                        }

                        c.V0 = 4294901760u;
                        ram.WriteU32(c.S0 + 132u, c.V0);
                        c.V0 = 2048u;
                        ram.WriteU16(c.S0 + 136u, (ushort)c.V0);
                        break;

                    // Falling step. A negative word at 12 first triggers a probe 7 units above (y
                    // - 7), and a hit on mask 5 there zeroes that word.
                    case 2149317408u:
                        {
                            c.V0 = ram.ReadU32(c.S0 + 12u);

                            if ((int)c.V0 >= 0)
                            {
                                c.A2 = c.SP + 16u;
                            }
                            else
                            {
                                c.A2 = c.SP + 16u;
                                c.A3 = 0u;
                                c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                                c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                                c.V0 = 2147745792u;
                                c.V0 = ram.ReadU32(c.V0 - 14664u);
                                c.A1 = c.A1 - 7u;
                                c.RA = 2149317456u;
                                Dispatcher.Call(c, m, c.V0);

                                c.V0 = ram.ReadU32(c.SP + 16u);
                                c.V0 = c.V0 & 5u;

                                if (c.V0 != 0u)
                                {
                                    ram.WriteU32(c.S0 + 12u, 0u);
                                }
                            }

                            c.RA = 2149317488u;
                            // func_801BE058 runs between the upper and lower probes. The lower
                            // probe at y + 7 then fills the SP+16 block that both branches below
                            // test.
                            func_801BE058(c, m);

                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = ram.ReadU32(c.V0 - 14664u);
                            c.A1 = c.A1 + 7u;
                            c.RA = 2149317524u;
                            Dispatcher.Call(c, m, c.V0);

                            // A nonzero S1 lands only when the lower probe hits mask 5 and the
                            // word at 12 is positive. Landing zeroes the words at 8 and 12, sets
                            // the byte at 128 to 240, moves y by the halfword 24 bytes into the
                            // probe block (SP+40), and advances the state.
                            if (c.S1 != 0u)
                            {
                                bool landed = false;
                                c.V0 = ram.ReadU32(c.SP + 16u);
                                c.V0 = c.V0 & 5u;

                                if (c.V0 != 0u)
                                {
                                    c.V0 = ram.ReadU32(c.S0 + 12u);

                                    if ((int)c.V0 <= 0)
                                    {
                                        c.V0 = 240u;
                                    }
                                    else
                                    {
                                        c.V0 = 240u;
                                        ram.WriteU32(c.S0 + 8u, 0u);
                                        ram.WriteU32(c.S0 + 12u, 0u);
                                        c.A0 = ram.ReadU16(c.SP + 40u);
                                        c.V1 = ram.ReadU16(c.S0 + 44u);
                                        ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                                        c.V0 = ram.ReadU16(c.S0 + 6u);
                                        c.V1 = c.V1 + 1u;
                                        c.V0 = c.V0 + c.A0;
                                        // The sum is stored as 16 bits, so the SP+40 value works
                                        // as a signed correction. For example, y = 100 plus 65533
                                        // gives 65633, which is stored as 97.
                                        ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                        ram.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                        landed = true;
                                    }
                                }

                                // When there is no landing, TE3_FallEntity runs instead.
                                // TE3_CheckFieldCollision with the block at 2149056512 + 5372 and
                                // A1 = 2 follows in both outcomes.
                                if (!landed)
                                {
                                    c.RA = 2149317620u;
                                    TE3_FallEntity(c, m);
                                }

                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 5372u;
                                c.A1 = 2u;
                                c.RA = 2149317636u;
                                TE3_CheckFieldCollision(c, m);
                                break;
                            }

                            // With S1 = 0 the landing test ignores the sign of the word at 12 and
                            // uses a countdown of 96 instead of 240. A miss calls
                            // TE3_PrizeDropFall and skips TE3_CheckFieldCollision.
                            c.V0 = ram.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;

                            if (c.V0 == 0u)
                            {
                                c.V0 = 96u;
                                c.RA = 2149317708u;
                                TE3_PrizeDropFall(c, m);
                                break;
                            }

                            c.V0 = 96u;
                            c.A0 = ram.ReadU16(c.SP + 40u);
                            c.V1 = ram.ReadU16(c.S0 + 44u);
                            ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            ram.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            break;
                        }

                    // Resting countdown: TE3_PrizeDropFall2 gets S1 in A0 on every call. The byte
                    // at 128 only counts while bit 15 of offset 48 is clear.
                    case 2149317716u:
                        c.S1 = c.S1 & 65535u;
                        c.A0 = c.S1;
                        c.RA = 2149317728u;
                        TE3_PrizeDropFall2(c, m);

                        c.V0 = ram.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 & 32768u;

                        if (c.V0 != 0u)
                        {
                            break;
                        }

                        c.V0 = ram.ReadU8(c.S0 + 128u);
                        c.V0 = c.V0 - 1u;
                        ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                        // Masking to 255 makes the zero test match the stored byte. From 1 the
                        // count reaches 0; from 0 it wraps to 255 and the state does not advance.
                        c.V0 = c.V0 & 255u;

                        if (c.V0 != 0u)
                        {
                            break;
                        }

                        // On reaching 0 the byte is reloaded with 80 for a nonzero S1 or 64 for S1
                        // = 0, and the state moves on.
                        if (c.S1 != 0u)
                        {
                            c.V0 = 80u;
                        }
                        else
                        {
                            c.V0 = 80u;
                            c.V0 = 64u;
                        }

                        ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    // Final countdown: adding 255 decrements the byte modulo 256, while V1 keeps
                    // the unmasked sum. At 0 the entity is destroyed.
                    case 2149317812u:
                        c.A0 = c.S1;
                        c.RA = 2149317820u;
                        TE3_PrizeDropFall2(c, m);

                        c.V0 = ram.ReadU8(c.S0 + 128u);
                        c.V1 = c.V0 + 255u;
                        c.V0 = c.V1;
                        ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;

                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 & 2u;
                            c.A0 = c.S0;
                            c.RA = 2149318028u;
                            TE3_DestroyEntity(c, m);
                            break;
                        }

                        // Bit 1 of V1 equals bit 1 of the new count, so offset 86 is zeroed when
                        // the count lands on 2, 3, 6, 7 and so on. From 4 the sum is 259 (count 3,
                        // bit set); from 2 it is 257 (count 1, nothing written).
                        c.V0 = c.V1 & 2u;

                        if (c.V0 != 0u)
                        {
                            ram.WriteU16(c.S0 + 86u, (ushort)0);
                        }
                        break;

                    // The S1 value, passed on in A0, selects the callee: 0–1 go to 2149315988,
                    // 2–11 to TE3_CollectGold, 12 to 2149316708, 13 to 2149316868, 14–22 to
                    // TE3_CollectSubweapon, 23 to func_801BF8B4. Anything larger destroys the
                    // entity.
                    case 2149317868u:
                        c.A0 = c.S1 & 65535u;
                        c.V0 = (c.A0 < 2u) ? 1u : 0u;

                        if (c.V0 != 0u)
                        {
                            c.V0 = (c.A0 < 12u) ? 1u : 0u;
                            c.RA = 2149317892u;
                            Dispatcher.Call(c, m, 2149315988u);
                            break;
                        }

                        c.V0 = (c.A0 < 12u) ? 1u : 0u;

                        if (c.V0 != 0u)
                        {
                            c.V0 = 12u;
                            c.RA = 2149317916u;
                            TE3_CollectGold(c, m);
                            break;
                        }

                        c.V0 = 12u;

                        if (c.A0 == c.V0)
                        {
                            c.V0 = (c.A0 < 14u) ? 1u : 0u;
                            c.RA = 2149317940u;
                            Dispatcher.Call(c, m, 2149316708u);
                            break;
                        }

                        c.V0 = (c.A0 < 14u) ? 1u : 0u;

                        if (c.V0 != 0u)
                        {
                            c.V0 = (c.A0 < 23u) ? 1u : 0u;
                            c.RA = 2149317964u;
                            Dispatcher.Call(c, m, 2149316868u);
                            break;
                        }

                        c.V0 = (c.A0 < 23u) ? 1u : 0u;

                        if (c.V0 != 0u)
                        {
                            c.V0 = 23u;
                            c.RA = 2149317988u;
                            TE3_CollectSubweapon(c, m);
                            break;
                        }

                        c.V0 = 23u;

                        if (c.A0 == c.V0)
                        {
                            c.RA = 2149318012u;
                            func_801BF8B4(c, m);
                            break;
                        }

                        c.A0 = c.S0;
                        c.RA = 2149318028u;
                        TE3_DestroyEntity(c, m);
                        break;

                    // Runs its own sub-state from the halfword at 46: 0 requests a record, 1 falls
                    // and lands, 2 grows and then fades a square, and any other value does
                    // nothing.
                    case 2149318036u:
                        {
                            c.V1 = ram.ReadU16(c.S0 + 46u);
                            c.V0 = 1u;

                            if (c.V1 == c.V0)
                            {
                                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;

                                c.RA = 2149318404u;
                                func_801BE058(c, m);

                                c.A2 = c.SP + 16u;
                                c.A3 = 0u;
                                c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                                c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                                c.V0 = 2147745792u;
                                c.V0 = ram.ReadU32(c.V0 - 14664u);
                                c.A1 = c.A1 + 7u;
                                c.RA = 2149318440u;
                                Dispatcher.Call(c, m, c.V0);

                                // Landing here needs a positive word at 12 and moves offset 46 to
                                // sub-state 2. Unlike the other falling cases, it writes no
                                // countdown to 128.
                                bool landed = false;
                                c.V0 = ram.ReadU32(c.SP + 16u);
                                c.V0 = c.V0 & 5u;

                                if (c.V0 != 0u)
                                {
                                    c.V0 = ram.ReadU32(c.S0 + 12u);

                                    if ((int)c.V0 > 0)
                                    {
                                        c.V0 = ram.ReadU16(c.S0 + 6u);
                                        c.V1 = ram.ReadU16(c.S0 + 46u);
                                        ram.WriteU32(c.S0 + 8u, 0u);
                                        ram.WriteU32(c.S0 + 12u, 0u);
                                        c.A0 = ram.ReadU16(c.SP + 40u);
                                        c.V1 = c.V1 + 1u;
                                        c.V0 = c.V0 + c.A0;
                                        ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                        ram.WriteU16(c.S0 + 46u, (ushort)c.V1);
                                        landed = true;
                                    }
                                }

                                if (!landed)
                                {
                                    c.RA = 2149318524u;
                                    TE3_FallEntity(c, m);
                                }

                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 5372u;
                                c.A1 = 2u;
                                c.RA = 2149318540u;
                                TE3_CheckFieldCollision(c, m);

                                // Offset 86 is cleared on each call in sub-state 1. While the
                                // signed halfword at 138 is nonzero, it is decremented and the
                                // record is left as it is.
                                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 138u);
                                ram.WriteU16(c.S0 + 86u, (ushort)0);

                                if (c.V0 != 0u)
                                {
                                    c.V1 = c.V0;
                                    c.V0 = c.V1 - 1u;
                                    ram.WriteU16(c.S0 + 138u, (ushort)c.V0);
                                    break;
                                }

                                c.V1 = c.V0;

                                // Record address = 2148007936 + 27292 + index*52, built as
                                // ((index*3)*4 + index)*4. For example, index 2 gives offset 104.
                                c.V1 = ram.ReadU32(c.S0 + 100u);
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 + 27292u;
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = ram.ReadU16(c.S0 + 2u);
                                c.A1 = c.V0 + c.A0;
                                c.V1 = c.V1 - 1u;
                                // The four corner pairs at 8/10, 20/22, 32/34 and 44/46 are set to
                                // x±1, y±1, and the halfword at 50 becomes 55.
                                ram.WriteU16(c.A1 + 32u, (ushort)c.V1);
                                ram.WriteU16(c.A1 + 8u, (ushort)c.V1);
                                c.V0 = ram.ReadU16(c.S0 + 2u);
                                c.V0 = c.V0 + 1u;
                                ram.WriteU16(c.A1 + 44u, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 20u, (ushort)c.V0);
                                c.V0 = ram.ReadU16(c.S0 + 6u);
                                c.V0 = c.V0 - 1u;
                                ram.WriteU16(c.A1 + 22u, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 10u, (ushort)c.V0);
                                c.V0 = ram.ReadU16(c.S0 + 6u);
                                c.V1 = 55u;
                                ram.WriteU16(c.A1 + 50u, (ushort)c.V1);
                                c.V0 = c.V0 + 1u;
                                ram.WriteU16(c.A1 + 46u, (ushort)c.V0);
                                ram.WriteU16(c.A1 + 34u, (ushort)c.V0);
                                break;
                            }

                            // Sub-state 0 applies the same 14–22 table match as the setup case,
                            // which may rewrite offset 48 and S1 to 1. It then requests a record
                            // from the pointer at 2147745792 - 14668 with A0 = 4 and A1 = 1.
                            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;

                            if (c.V0 != 0u)
                            {
                                if (c.V1 != 0u)
                                {
                                    c.V0 = c.S1 - 14u;
                                    break;
                                }

                                c.V0 = c.S1 - 14u;
                                c.V0 = (c.V0 < 9u) ? 1u : 0u;

                                if (c.V0 == 0u)
                                {
                                    ram.WriteU16(c.S0 + 86u, (ushort)0);
                                    c.A0 = 4u;
                                }
                                else
                                {
                                    ram.WriteU16(c.S0 + 86u, (ushort)0);
                                    c.V0 = 2148073472u;
                                    c.V0 = ram.ReadU32(c.V0 + 30376u);
                                    c.V0 = c.V0 << 1;
                                    c.At = 2149056512u;
                                    c.At = c.At + c.V0;
                                    c.V0 = ram.ReadU16(c.At + 5176u);

                                    if (c.S1 != c.V0)
                                    {
                                        c.A0 = 4u;
                                    }
                                    else
                                    {
                                        c.A0 = 4u;
                                        c.S1 = 1u;
                                        ram.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                        c.A0 = 4u;
                                    }
                                }

                                c.V0 = 2147745792u;
                                c.V0 = ram.ReadU32(c.V0 - 14668u);
                                c.A1 = 1u;
                                c.RA = 2149318180u;
                                Dispatcher.Call(c, m, c.V0);

                                // The result is sign-extended from 16 bits. A result of -1 ends
                                // the case with offset 46 still 0, so the next call in this state
                                // asks again.
                                c.V0 = c.V0 << 16;
                                c.A0 = (uint)((int)c.V0 >> 16);
                                c.V0 = 4294967295u;

                                if (c.A0 == c.V0)
                                {
                                    c.V0 = c.A0 << 1;
                                    break;
                                }

                                c.V0 = c.A0 << 1;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936u;
                                c.V1 = c.V1 + 27292u;
                                c.A1 = c.V0 + c.V1;
                                // The index goes to offset 100, and bit 23 (8388608) is set in the
                                // word at 52; the release at the end of sub-state 2 clears it.
                                c.V0 = ram.ReadU32(c.S0 + 52u);
                                c.V1 = 8388608u;
                                ram.WriteU32(c.S0 + 100u, c.A0);
                                c.V0 = c.V0 | c.V1;
                                ram.WriteU32(c.S0 + 52u, c.V0);
                                // The record gets 26 at 26, 368 at 14, 32 in bytes 24, 37, 48 and
                                // 49, 0 in bytes 12, 13, 25 and 36, and 128 in the twelve bytes at
                                // 4–6, 16–18, 28–30 and 40–42.
                                c.V0 = 26u;
                                ram.WriteU16(c.A1 + 26u, (ushort)c.V0);
                                c.V0 = 368u;
                                ram.WriteU16(c.A1 + 14u, (ushort)c.V0);
                                c.V0 = 32u;
                                ram.WriteU8(c.A1 + 48u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 24u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 49u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 37u, (byte)c.V0);
                                c.V0 = 128u;
                                ram.WriteU8(c.A1 + 40u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 28u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 16u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 4u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 41u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 29u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 17u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 5u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 42u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 30u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 18u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 6u, (byte)c.V0);
                                c.V0 = 8u;
                                ram.WriteU8(c.A1 + 36u, (byte)0);
                                ram.WriteU8(c.A1 + 12u, (byte)0);
                                ram.WriteU8(c.A1 + 25u, (byte)0);
                                ram.WriteU8(c.A1 + 13u, (byte)0);
                                // Halfword 50 becomes 8, halfword 38 gets offset 36 plus 1, and
                                // sub-state 1 follows.
                                ram.WriteU16(c.A1 + 50u, (ushort)c.V0);
                                c.V0 = ram.ReadU16(c.S0 + 36u);
                                c.V0 = c.V0 + 1u;
                                ram.WriteU16(c.A1 + 38u, (ushort)c.V0);
                                c.V0 = ram.ReadU16(c.S0 + 46u);
                                c.V0 = c.V0 + 1u;
                                ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                break;
                            }

                            c.V0 = 2u;

                            if (c.V1 != c.V0)
                            {
                                break;
                            }

                            // Sub-state 2: the counter at 138 rises by one per call. The half-size
                            // A2 equals the counter up to 16, then 32 minus the counter, so the
                            // square grows to 16 and shrinks back to 0 at count 32.
                            c.A0 = c.S1;
                            c.RA = 2149318696u;
                            TE3_PrizeDropFall2(c, m);

                            c.V1 = ram.ReadU32(c.S0 + 100u);
                            c.A0 = ram.ReadU16(c.S0 + 138u);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 27292u;
                            c.A1 = c.V0 + c.V1;
                            c.A0 = c.A0 + 1u;
                            c.V1 = c.A0;
                            c.V0 = c.A0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 17) ? 1u : 0u;

                            // From count 17 on, each of the bytes at 40, 41 and 42 loses 8 and is
                            // copied to the matching bytes of all four groups. Starting from the
                            // 128 written at allocation, sixteen steps bring them to 0 at count
                            // 32.
                            if (c.V0 == 0u)
                            {
                                ram.WriteU16(c.S0 + 138u, (ushort)c.V1);

                                c.V1 = 32u;
                                c.A2 = c.V1 - c.A0;
                                c.V0 = ram.ReadU8(c.A1 + 40u);
                                c.V1 = ram.ReadU8(c.A1 + 41u);
                                c.A0 = ram.ReadU8(c.A1 + 42u);
                                c.V0 = c.V0 - 8u;
                                c.V1 = c.V1 - 8u;
                                c.A0 = c.A0 - 8u;
                                ram.WriteU8(c.A1 + 40u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 28u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 16u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 4u, (byte)c.V0);
                                ram.WriteU8(c.A1 + 41u, (byte)c.V1);
                                ram.WriteU8(c.A1 + 29u, (byte)c.V1);
                                ram.WriteU8(c.A1 + 17u, (byte)c.V1);
                                ram.WriteU8(c.A1 + 5u, (byte)c.V1);
                                ram.WriteU8(c.A1 + 42u, (byte)c.A0);
                                ram.WriteU8(c.A1 + 30u, (byte)c.A0);
                                ram.WriteU8(c.A1 + 18u, (byte)c.A0);
                                ram.WriteU8(c.A1 + 6u, (byte)c.A0);
                            }
                            else
                            {
                                // Below 17 the count is stored, used directly as the half-size,
                                // and offset 86 is cleared.
                                ram.WriteU16(c.S0 + 138u, (ushort)c.V1);
                                c.A2 = c.V1;
                                ram.WriteU16(c.S0 + 86u, (ushort)0);
                            }

                            // Corners are x±A2, y±A2. For example, x = 100, y = 50 and count 20
                            // give A2 = 12, so the corners span x 88–112 and y 38–62.
                            c.V0 = ram.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 - c.A2;
                            ram.WriteU16(c.A1 + 32u, (ushort)c.V0);
                            ram.WriteU16(c.A1 + 8u, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 2u);
                            c.V0 = c.A2 + c.V0;
                            ram.WriteU16(c.A1 + 44u, (ushort)c.V0);
                            ram.WriteU16(c.A1 + 20u, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 6u);
                            c.V0 = c.V0 - c.A2;
                            ram.WriteU16(c.A1 + 22u, (ushort)c.V0);
                            ram.WriteU16(c.A1 + 10u, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 6u);
                            c.V0 = c.A2 + c.V0;
                            ram.WriteU16(c.A1 + 46u, (ushort)c.V0);
                            ram.WriteU16(c.A1 + 34u, (ushort)c.V0);
                            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 138u);
                            c.V0 = 32u;

                            // At count 32 the index from offset 100 is passed to the pointer at
                            // 2147745792 - 14672. Then the byte at 128 becomes 208, the state
                            // becomes 3 with sub-state 0, and the mask 4286513152 | 65535 clears
                            // bit 23 of offset 52.
                            if (c.V1 == c.V0)
                            {
                                c.A0 = ram.ReadU32(c.S0 + 100u);
                                c.V0 = 2147745792u;
                                c.V0 = ram.ReadU32(c.V0 - 14672u);
                                c.RA = 2149318976u;
                                Dispatcher.Call(c, m, c.V0);

                                c.A0 = 4286513152u;
                                c.A0 = c.A0 | 65535u;
                                c.V1 = ram.ReadU32(c.S0 + 52u);
                                c.V0 = 208u;
                                ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                                c.V0 = 3u;
                                ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                ram.WriteU16(c.S0 + 46u, (ushort)0);
                                c.V1 = c.V1 & c.A0;
                                ram.WriteU32(c.S0 + 52u, c.V1);
                            }
                            break;
                        }

                    // This entry does nothing on this call and goes to the shared epilogue.
                    case 2149319016u:
                        break;

                    // Setup variant: after TE3_InitializeEntity the counter at 124 is cleared, so
                    // UpdatePrizePolygon moves corners but leaves the twelve bytes alone.
                    case 2149319640u:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2096u;
                        c.RA = 2149319656u;
                        TE3_InitializeEntity(c, m);

                        ram.WriteU16(c.S0 + 124u, (ushort)0);
                        UpdatePrizePolygon(c, ram);
                        RestoreLongFrame(c, ram);
                        return;

                    // Spawn step: the same probe as before; a hit in the low three bits destroys
                    // the entity, and otherwise a free slot is searched for.
                    case 2149319664u:
                        {
                            c.A2 = c.SP + 16u;
                            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = ram.ReadU32(c.V0 - 14664u);
                            c.A3 = 0u;
                            c.RA = 2149319696u;
                            Dispatcher.Call(c, m, c.V0);

                            c.V0 = ram.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 7u;

                            if (c.V0 != 0u)
                            {
                                c.S1 = 0u;
                                c.A0 = c.S0;
                                c.RA = 2149320748u;
                                TE3_DestroyEntity(c, m);
                                UpdatePrizePolygon(c, ram);
                                RestoreLongFrame(c, ram);
                                return;
                            }

                            c.S1 = 0u;
                            // The slot table holds 32 halfwords at 2149384192 + 21504. The loop
                            // stops at the first zero entry or when the index reaches 32.
                            c.S5 = 2149384192u;
                            c.S5 = c.S5 + 21504u;
                            c.V0 = c.S1 << 16;

                            while (true)
                            {
                                // Interrupts.Poll runs on every pass of the scan loop, before the
                                // slot is read.
                                Interrupts.Poll(c, m);
                                // V0 holds index << 16 here, so the arithmetic shift by 15 yields
                                // index*2, the byte offset of the halfword; index 5 gives 10.
                                c.V0 = (uint)((int)c.V0 >> 15);
                                c.V0 = c.V0 + c.S5;
                                c.V0 = ram.ReadU16(c.V0);

                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S1 + 1u;
                                    break;
                                }

                                c.V0 = c.S1 + 1u;
                                c.S1 = c.V0;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = ((int)c.V0 < 32) ? 1u : 0u;

                                if (c.V0 == 0u)
                                {
                                    // Index 32 ends the scan with S1 = 32, which the check after
                                    // the loop treats as having no free slot.
                                    c.V0 = c.S1 << 16;
                                    break;
                                }

                                c.V0 = c.S1 << 16;
                            }

                            c.V0 = c.S1 << 16;
                            // S4 is the slot index as a signed value; 32 means every entry was
                            // nonzero, and no record is requested.
                            c.S4 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.S4 < 32) ? 1u : 0u;

                            bool allocated = false;

                            if (c.V0 == 0u)
                            {
                                c.A0 = 4u;
                            }
                            else
                            {
                                c.A0 = 4u;
                                c.V0 = 2147745792u;
                                c.V0 = ram.ReadU32(c.V0 - 14668u);
                                c.A1 = 1u;
                                c.RA = 2149319816u;
                                Dispatcher.Call(c, m, c.V0);

                                c.V0 = c.V0 << 16;
                                // The requested record index is sign-extended into S3, with -1
                                // treated as no record.
                                c.S3 = (uint)((int)c.V0 >> 16);
                                c.V0 = 4294967295u;

                                if (c.S3 != c.V0)
                                {
                                    c.V1 = 8388608u;
                                    allocated = true;
                                }
                                else
                                {
                                    c.V1 = 8388608u;
                                }
                            }

                            // Without a slot or a record, the entity is destroyed and the case
                            // returns without calling UpdatePrizePolygon.
                            if (!allocated)
                            {
                                c.A0 = c.S0;
                                c.RA = 2149319844u;
                                TE3_DestroyEntity(c, m);
                                RestoreLongFrame(c, ram);
                                return;
                            }

                            c.V0 = ram.ReadU32(c.S0 + 52u);
                            // The record index goes to offset 100, bit 23 of offset 52 is set, and
                            // the slot entry is marked with 480 so later scans pass over it.
                            ram.WriteU32(c.S0 + 100u, c.S3);
                            c.V0 = c.V0 | c.V1;
                            ram.WriteU32(c.S0 + 52u, c.V0);
                            c.V0 = c.S4 << 1;
                            c.V0 = c.V0 + c.S5;
                            c.V1 = 480u;
                            ram.WriteU16(c.V0, (ushort)c.V1);
                            // S2 is read as it arrived in the register and is not set earlier in
                            // this method. Values of 173 or more, minus 173, index a 32-byte table
                            // from the word at 2147745792 - 14544. Smaller values index a 52-byte
                            // table from 2147745792 - 14548.
                            c.V1 = c.S2 & 65535u;
                            c.V0 = (c.V1 < 173u) ? 1u : 0u;

                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 << 1;
                                // S2 itself is reduced by 173 here and keeps that value. For
                                // example, S2 = 175 becomes 2 and reads the halfwords at entry
                                // offset 64 + 24 and 64 + 26.
                                c.S2 = c.S2 - 173u;
                                c.V0 = c.S2 & 65535u;
                                c.V1 = 2147745792u;
                                c.V1 = ram.ReadU32(c.V1 - 14544u);
                                c.V0 = c.V0 << 5;
                                c.V0 = c.V0 + c.V1;
                                c.A0 = ram.ReadU16(c.V0 + 24u);
                                c.A1 = ram.ReadU16(c.V0 + 26u);
                            }
                            else
                            {
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V1 = 2147745792u;
                                c.V1 = ram.ReadU32(c.V1 - 14548u);
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.A0 = ram.ReadU16(c.V0 + 44u);
                                c.A1 = ram.ReadU16(c.V0 + 46u);
                            }

                            // The two halfwords from the chosen entry, plus the slot index in A2,
                            // go to the pointer at 2147745792 - 14552.
                            c.V0 = 2147745792u;
                            c.V0 = ram.ReadU32(c.V0 - 14552u);
                            c.A2 = c.S4;
                            c.RA = 2149319996u;
                            Dispatcher.Call(c, m, c.V0);

                            c.V0 = c.S3 << 1;
                            c.V0 = c.V0 + c.S3;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.S3;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 27292u;
                            c.A3 = c.V0 + c.V1;
                            c.V1 = c.S1;
                            // The slot picks a 16-unit cell in an 8-by-4 grid: column = slot & 7,
                            // row = (slot >> 3) & 3. Slot 10 is column 2, row 1, so bytes 12/13
                            // get 33/145, 24/25 get 47/145, 36/37 get 33/159 and 48/49 get 47/159.
                            c.A0 = c.V1 & 7u;
                            c.A0 = c.A0 << 4;
                            c.A1 = c.A0 | 1u;
                            c.A0 = c.A0 | 15u;
                            c.V1 = c.V1 & 24u;
                            c.V1 = c.V1 << 1;
                            c.A2 = c.V1 | 129u;
                            c.V1 = c.V1 | 143u;
                            c.V0 = 26u;
                            ram.WriteU16(c.A3 + 26u, (ushort)c.V0);
                            // Halfword 14 gets 464 plus the slot, 26 gets 26, 38 gets 128 and 50
                            // gets 6.
                            c.V0 = c.S1 + 464u;
                            ram.WriteU8(c.A3 + 49u, (byte)c.V1);
                            ram.WriteU8(c.A3 + 37u, (byte)c.V1);
                            c.V1 = 128u;
                            ram.WriteU16(c.A3 + 14u, (ushort)c.V0);
                            c.V0 = 6u;
                            ram.WriteU8(c.A3 + 36u, (byte)c.A1);
                            ram.WriteU8(c.A3 + 12u, (byte)c.A1);
                            ram.WriteU8(c.A3 + 48u, (byte)c.A0);
                            ram.WriteU8(c.A3 + 24u, (byte)c.A0);
                            ram.WriteU8(c.A3 + 25u, (byte)c.A2);
                            ram.WriteU8(c.A3 + 13u, (byte)c.A2);
                            ram.WriteU16(c.A3 + 38u, (ushort)c.V1);
                            ram.WriteU16(c.A3 + 50u, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 44u);
                            // Offset 124 is set to 128, starting the countdown that
                            // UpdatePrizePolygon reads, and the state advances.
                            ram.WriteU16(c.S0 + 124u, (ushort)c.V1);

                            c.V0 = c.V0 + 1u;
                            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            UpdatePrizePolygon(c, ram);
                            RestoreLongFrame(c, ram);
                            return;
                        }

                    // Falling step like the earlier one for a nonzero S1, except that the upper
                    // probe runs when the word at 8, not 12, is negative; a hit there still zeroes
                    // the word at 12.
                    case 2149320140u:
                        {
                            c.V0 = ram.ReadU32(c.S0 + 8u);

                            if ((int)c.V0 >= 0)
                            {
                                c.A2 = c.SP + 16u;
                            }
                            else
                            {
                                c.A2 = c.SP + 16u;
                                c.A3 = 0u;
                                c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                                c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                                c.V0 = 2147745792u;
                                c.V0 = ram.ReadU32(c.V0 - 14664u);
                                c.A1 = c.A1 - 7u;
                                c.RA = 2149320188u;
                                Dispatcher.Call(c, m, c.V0);

                                c.V0 = ram.ReadU32(c.SP + 16u);
                                c.V0 = c.V0 & 5u;

                                if (c.V0 != 0u)
                                {
                                    ram.WriteU32(c.S0 + 12u, 0u);
                                }
                            }

                            c.RA = 2149320220u;
                            func_801BE058(c, m);

                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = ram.ReadU32(c.V0 - 14664u);
                            c.A1 = c.A1 + 7u;
                            c.RA = 2149320256u;
                            Dispatcher.Call(c, m, c.V0);

                            bool landed = false;
                            c.V0 = ram.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;

                            if (c.V0 != 0u)
                            {
                                c.V0 = ram.ReadU32(c.S0 + 12u);

                                if ((int)c.V0 <= 0)
                                {
                                    c.V0 = 240u;
                                }
                                else
                                {
                                    c.V0 = 240u;
                                    ram.WriteU32(c.S0 + 8u, 0u);
                                    ram.WriteU32(c.S0 + 12u, 0u);
                                    c.A0 = ram.ReadU16(c.SP + 40u);
                                    c.V1 = ram.ReadU16(c.S0 + 44u);
                                    ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                                    c.V0 = ram.ReadU16(c.S0 + 6u);
                                    c.V1 = c.V1 + 1u;
                                    c.V0 = c.V0 + c.A0;
                                    ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                    ram.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                    landed = true;
                                }
                            }

                            // With no landing, TE3_FallEntity runs; either way the corners are
                            // refreshed before returning.
                            if (!landed)
                            {
                                c.RA = 2149320344u;
                                TE3_FallEntity(c, m);
                            }

                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 5372u;
                            c.A1 = 2u;
                            c.RA = 2149320360u;
                            TE3_CheckFieldCollision(c, m);
                            UpdatePrizePolygon(c, ram);
                            RestoreLongFrame(c, ram);
                            return;
                        }

                    // Countdown with A0 = 1 passed to TE3_PrizeDropFall2. Bit 15 of offset 48
                    // pauses the count, and reaching 0 reloads 80 and advances the state.
                    case 2149320368u:
                        c.A0 = 1u;
                        c.RA = 2149320376u;
                        TE3_PrizeDropFall2(c, m);

                        c.V0 = ram.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 & 32768u;

                        if (c.V0 == 0u)
                        {
                            c.V0 = ram.ReadU8(c.S0 + 128u);
                            c.V0 = c.V0 - 1u;
                            ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = c.V0 & 255u;

                            if (c.V0 != 0u)
                            {
                                c.V1 = 80u;
                            }
                            else
                            {
                                c.V1 = 80u;
                                c.V0 = ram.ReadU16(c.S0 + 44u);
                                ram.WriteU8(c.S0 + 128u, (byte)c.V1);
                                c.V0 = c.V0 + 1u;
                                ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            }
                        }

                        UpdatePrizePolygon(c, ram);
                        RestoreLongFrame(c, ram);
                        return;

                    // Last countdown: at 0 the entity is destroyed. Otherwise the halfword at 50
                    // of the record switches between 8 and 2 every two calls, based on bit 1 of
                    // the unmasked sum: old count 4 gives 259 and 8, old count 5 gives 260 and 2.
                    case 2149320444u:
                        c.A0 = 1u;
                        c.RA = 2149320452u;
                        TE3_PrizeDropFall2(c, m);

                        c.V0 = ram.ReadU8(c.S0 + 128u);
                        c.A0 = c.V0 + 255u;
                        c.V0 = c.A0;
                        ram.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;

                        if (c.V0 == 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149320748u;
                            TE3_DestroyEntity(c, m);
                            UpdatePrizePolygon(c, ram);
                            RestoreLongFrame(c, ram);
                            return;
                        }

                        c.V1 = ram.ReadU32(c.S0 + 100u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 27292u;
                        c.A3 = c.V0 + c.V1;
                        c.V0 = c.A0 & 2u;

                        if (c.V0 == 0u)
                        {
                            c.V0 = 8u;
                            c.V0 = 2u;
                            ram.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 8u;
                            ram.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        }

                        UpdatePrizePolygon(c, ram);
                        RestoreLongFrame(c, ram);
                        return;

                    // If the word at 2148073472 + 28352 is nonzero, the pointer at 2147745792 -
                    // 14672 is called with the word four bytes after it. The first word is then
                    // zeroed, so this call happens only once per nonzero value.
                    case 2149320556u:
                        c.S1 = 2148073472u;
                        c.S1 = c.S1 + 28352u;
                        c.V0 = ram.ReadU32(c.S1);

                        if (c.V0 != 0u)
                        {
                            c.A0 = 2148073472u;
                            c.A0 = ram.ReadU32(c.A0 + 28356u);
                            c.V0 = 2147745792u;
                            c.V0 = ram.ReadU32(c.V0 - 14672u);
                            c.RA = 2149320608u;
                            Dispatcher.Call(c, m, c.V0);

                            ram.WriteU32(c.S1, 0u);
                        }

                        // The pointer at 2147745792 - 14632 is called with A0 = 1650 before the S2
                        // lookup.
                        c.V0 = 2147745792u;
                        c.V0 = ram.ReadU32(c.V0 - 14632u);
                        c.A0 = 1650u;
                        c.RA = 2149320632u;
                        Dispatcher.Call(c, m, c.V0);

                        // Uses the same S2 split as the spawn step and also leaves S2 reduced: 173
                        // or more selects the 32-byte table with A1 = 2, smaller values the
                        // 52-byte table with A1 = 0. S2 = 180 reads entry offset 224; S2 = 10
                        // reads offset 520.
                        c.A0 = c.S2 & 65535u;
                        c.V0 = (c.A0 < 173u) ? 1u : 0u;

                        if (c.V0 == 0u)
                        {
                            c.V0 = c.A0 << 1;
                            c.S2 = c.S2 - 173u;
                            c.A0 = c.S2 & 65535u;
                            c.A1 = 2u;
                            c.V1 = 2147745792u;
                            c.V1 = ram.ReadU32(c.V1 - 14544u);
                            c.V0 = c.A0 << 5;
                        }
                        else
                        {
                            c.V0 = c.A0 << 1;
                            c.A1 = 0u;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V1 = 2147745792u;
                            c.V1 = ram.ReadU32(c.V1 - 14548u);
                            c.V0 = c.V0 << 2;
                        }

                        c.V0 = c.V0 + c.V1;
                        c.V1 = 2147745792u;
                        // The first word of the chosen entry is kept in S1 across the call through
                        // 2147745792 - 14520 (A0 = index, A1 = 0 or 2). It is then passed as A0,
                        // with A1 = 1, to 2149306504.
                        c.V1 = ram.ReadU32(c.V1 - 14520u);
                        c.S1 = ram.ReadU32(c.V0);
                        c.RA = 2149320728u;
                        Dispatcher.Call(c, m, c.V1);

                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.RA = 2149320740u;
                        Dispatcher.Call(c, m, 2149306504u);

                        // The entity is destroyed after these calls, and the record corners are
                        // still refreshed before returning.
                        c.A0 = c.S0;
                        c.RA = 2149320748u;
                        TE3_DestroyEntity(c, m);
                        UpdatePrizePolygon(c, ram);
                        RestoreLongFrame(c, ram);
                        return;

                    // An entry matching none of the cases is run through Dispatcher.Call, and the
                    // method returns at once without the frame restore below.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

            // Shared epilogue for cases that break: reloads RA, S1 and S0 from the 80-byte frame
            // and pops it.
            c.RA = ram.ReadU32(c.SP + 72u);
            c.S1 = ram.ReadU32(c.SP + 68u);
            c.S0 = ram.ReadU32(c.SP + 64u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Keeps the entity's 52-byte record, indexed by offset 100, in step with its position from
        /// state 2 on. While the counter at 124 is nonzero, it also counts that down and sets the
        /// twelve bytes at 4–6, 16–18, 28–30 and 40–42 to 255 or 128.
        /// </summary>
        private static void UpdatePrizePolygon(CpuContext c, PSMemory ram)
        {
            c.V0 = ram.ReadU16(c.S0 + 44u);
            // Unsigned 16-bit test: states 0 and 1 return without touching any record.
            c.V0 = (c.V0 < 2u) ? 1u : 0u;

            if (c.V0 != 0u)
            {
                return;
            }

            c.V1 = ram.ReadU32(c.S0 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 27292u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ram.ReadU16(c.S0 + 2u);
            c.A3 = c.V0 + c.A0;
            // Corners are x±7, y±7. For example, x = 100 gives 93 at 8 and 32 and 107 at 20 and
            // 44; the 16-bit stores wrap, so x = 3 stores 65532 for the left edge.
            c.V0 = c.V1 - 7u;
            c.V1 = c.V1 + 7u;
            ram.WriteU16(c.A3 + 32u, (ushort)c.V0);
            ram.WriteU16(c.A3 + 8u, (ushort)c.V0);
            ram.WriteU16(c.A3 + 44u, (ushort)c.V1);
            ram.WriteU16(c.A3 + 20u, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.S0 + 6u);
            c.V1 = c.V0 - 7u;
            c.V0 = c.V0 + 7u;
            ram.WriteU16(c.A3 + 22u, (ushort)c.V1);
            ram.WriteU16(c.A3 + 10u, (ushort)c.V1);
            ram.WriteU16(c.A3 + 46u, (ushort)c.V0);
            ram.WriteU16(c.A3 + 34u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 124u);

            // With the counter at 0, the corners are updated but the twelve bytes keep whatever
            // was last written.
            if (c.V0 == 0u)
            {
                c.V1 = 65535u;
                return;
            }

            c.V1 = 65535u;
            c.V0 = ram.ReadU16(c.S0 + 124u);
            // Adding 65535 and storing 16 bits decrements the counter by one, so 1 becomes 0.
            c.V0 = c.V0 + c.V1;
            ram.WriteU16(c.S0 + 124u, (ushort)c.V0);
            // Bit 1 of the new value picks 255 or 128, switching every two calls. From 128, the
            // values 127 and 126 give 255, 125 and 124 give 128, and the final 0 leaves 128.
            c.V0 = c.V0 & 2u;

            if (c.V0 != 0u)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                c.V0 = 128u;
            }

            ram.WriteU8(c.A3 + 42u, (byte)c.V0);
            ram.WriteU8(c.A3 + 30u, (byte)c.V0);
            ram.WriteU8(c.A3 + 18u, (byte)c.V0);
            ram.WriteU8(c.A3 + 6u, (byte)c.V0);
            ram.WriteU8(c.A3 + 41u, (byte)c.V0);
            ram.WriteU8(c.A3 + 29u, (byte)c.V0);
            ram.WriteU8(c.A3 + 17u, (byte)c.V0);
            ram.WriteU8(c.A3 + 5u, (byte)c.V0);
            ram.WriteU8(c.A3 + 40u, (byte)c.V0);
            ram.WriteU8(c.A3 + 28u, (byte)c.V0);
            ram.WriteU8(c.A3 + 16u, (byte)c.V0);
            ram.WriteU8(c.A3 + 4u, (byte)c.V0);
        }

        /// <summary>
        /// Epilogue for the cases that return directly: reloads RA from SP+80 and S0 to S5 from
        /// SP+56 to SP+76, then pops 88 bytes.
        /// </summary>
        private static void RestoreLongFrame(CpuContext c, PSMemory ram)
        {
            c.RA = ram.ReadU32(c.SP + 80u);
            c.S5 = ram.ReadU32(c.SP + 76u);
            c.S4 = ram.ReadU32(c.SP + 72u);
            c.S3 = ram.ReadU32(c.SP + 68u);
            c.S2 = ram.ReadU32(c.SP + 64u);
            c.S1 = ram.ReadU32(c.SP + 60u);
            c.S0 = ram.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }
    }
}
