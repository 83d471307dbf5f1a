/*
 * Runs a per-frame display routine for one entity, plus a routine that spawns entities from layout
 * records, all working on an emulated CPU context (`c`) and memory (`m`).
 * `TE5_EntityDamageDisplay` is a small state machine driven by entity halfwords 44, 46 and 132. It
 * first splits a number into decimal digits and obtains a display record. Then it walks that
 * record's linked nodes each frame to size and place them. `TE5_CreateEntityWhenInVerticalRange`
 * filters a layout record by a vertical window and by its top three flag bits, then hands a
 * 188-byte slot to `TE5_CreateEntityFromLayout`, which copies and converts the layout fields into
 * it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Takes the entity in A0 and keeps it in S0. Every path leaves through L13, which restores
        /// S0–S2, RA and the 32-byte stack frame saved at entry. State 0 of halfword 44 prepares
        /// digits and obtains a record, state 1 counts halfword 132 down while animating the nodes,
        /// and any other value returns at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE5_EntityDamageDisplay(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            // When halfword 136 is nonzero, words 0 and 4 are reloaded from two globals before the
            // state checks, with 0x100000 subtracted from the second one.
            c.V0 = a.ReadU16(c.S0 + 136u);
            if (c.V0 == 0u)
            {
                c.V1 = 4293918720u;
            }
            else
            {
                c.V1 = 4293918720u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 11912u);
                a.WriteU32(c.S0 + 0u, c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 11916u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 4u, c.V0);
            }
            // Halfword 44 selects the state. A value of 1 jumps to L7 with V0 = 65535 so the timer
            // add there acts as a 16-bit decrement, and values above 1 return.
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 65535u;
                    goto L7;
                }
                c.V0 = 65535u;
                goto L13;
            }
            // Halfword 46 counts failed attempts to obtain a record. Once it reaches 9, control
            // goes to L8 and the routine there is called with the entity.
            c.V1 = a.ReadU16(c.S0 + 46u);
            c.V0 = 9u;
            if (c.V1 == c.V0)
            {
                goto L8;
            }
            // S1 holds halfword 48. Its low 14 bits are the displayed number, and its bits 14 and
            // 15 (16384 and 32768) select the layout variants used below.
            c.S1 = a.ReadU16(c.S0 + 48u);
            // The digit split runs only when halfword 46 is zero. On retries S2 is set and control
            // falls straight to the allocation call at L2.
            if (c.V1 != 0u)
            {
                c.S2 = c.S0 + 126u;
            }
            else
            {
                c.S2 = c.S0 + 126u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2036u;
                c.RA = 2149313544u;
                TE5_InitializeEntity(c, m);
                c.V1 = c.S1 & 65535u;
                c.V0 = 49152u;
                // The whole halfword must equal 49152, meaning both flags are set and the value is
                // zero. In that case no digits are produced and halfword 124 gets a single
                // increment at the end.
                if (c.V1 == c.V0) {
                    a.WriteU16(c.S0 + 44u, (ushort)(0u));
                } else {
                    a.WriteU16(c.S0 + 44u, (ushort)(0u));
                    // Multiplying by 274857984|19923 and shifting the high word right by 6 divides
                    // by 1000. For 1234 that gives A0 = 1, the thousands digit, which is stored at
                    // byte 128.
                    c.V0 = 274857984u;
                    c.V0 = c.V0 | 19923u;
                    c.A2 = c.S1 & 16383u;
                    {ulong _m = (ulong)c.A2 * (ulong)c.V0; c.LO = (uint)_m; c.HI = (uint)(_m >> 32);}
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535u;
                    // Halfwords 124 and 126 are raised only for significant digits. A leading zero
                    // digit leaves both unchanged.
                    if (c.A1 == 0u)
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = a.ReadU16(c.S0 + 124u);
                        c.V1 = a.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                        a.WriteU16(c.S0 + 126u, (ushort)(c.V1));
                        c.V0 = c.A1 << 5;
                    }
                    // The shifts build 1000 × A1 (31, 124, 125, then 1000 times), so T0 becomes
                    // the remainder. For 1234, T0 = 234.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // The magic 1374355456|34079 with a shift of 5 divides by 100, so 234 gives 2,
                    // stored as the hundreds digit at byte 129.
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    c.V0 = c.T0 & 65535u;
                    {ulong _m = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32);}
                    a.WriteU8(c.S0 + 128u, (byte)(c.A0));
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535u;
                    // The hundreds digit is counted if it is nonzero, or if an earlier digit was
                    // already counted (halfword 126 nonzero). This makes interior zeros count, as
                    // in 1034.
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S0 + 126u);
                        if (c.V0 == 0u)
                        {
                            c.V1 = c.A0 & 65535u;
                            goto L0;
                        }
                        c.V1 = c.A0 & 65535u;
                    }
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V1 = a.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                    a.WriteU16(c.S0 + 126u, (ushort)(c.V1));
                    c.V1 = c.A0 & 65535u;
                    L0:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // The magic 3435921408|52429 with a shift of 3 divides by 10. For 34 the tens
                    // digit is 3 (byte 130), and T0 then becomes 4, the ones digit at byte 131.
                    c.V1 = 3435921408u;
                    c.V1 = c.V1 | 52429u;
                    c.V0 = c.T0 & 65535u;
                    {ulong _m = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32);}
                    a.WriteU8(c.S0 + 129u, (byte)(c.A0));
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S2 + 0u);
                        if (c.V0 == 0u)
                        {
                            goto L1;
                        }
                    }
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S2 + 0u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 0u, (ushort)(c.V0));
                    // The ones digit is always counted, so 124 and 126 each grow by at least one.
                    // For 1234 halfword 126 grows by 4, and for 7 by 1.
                    L1:
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V1 = c.A0 & 65535u;
                    a.WriteU8(c.S0 + 130u, (byte)(c.A0));
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = a.ReadU16(c.S2 + 0u);
                    // When flag 16384 is clear the routine jumps straight to L2. When it is set,
                    // halfword 124 gets one extra increment.
                    c.V0 = c.S1 & 16384u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S2 + 0u, (ushort)(c.V1));
                    if (c.V0 == 0u)
                    {
                        a.WriteU8(c.S0 + 131u, (byte)(c.T0));
                        goto L2;
                    }
                    a.WriteU8(c.S0 + 131u, (byte)(c.T0));
                }
                c.V0 = a.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            }
            L2:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14668u);
            c.A1 = a.ReadU16(c.S0 + 124u);
            c.A0 = 4u;
            c.RA = 2149313936u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0u)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // The record address is a table base plus 52 × index. For index 3 that is base +
                // 156. The index is stored in word 100 so later frames can find the record again,
                // and bit 8388608 is set in word 52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 27292u;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0u;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S0 + 100u, c.A0);
                c.A0 = 4u;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                // A0 = 4 − (significant digit count) is the first digit index read from byte 128 +
                // A0. T0 = −2 × count is the starting x offset. For 34 the count is 2, so reading
                // starts at byte 130 with T0 = −4, and T0 advances by 4 per digit.
                c.V1 = a.ReadU16(c.S2 + 0u);
                c.V0 = a.ReadU16(c.S2 + 0u);
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0u)
                {
                    c.T0 = 0u - c.V0;
                }
                else
                {
                    c.T0 = 0u - c.V0;
                    c.T5 = c.S1 & 49152u;
                    c.T1 = 74u;
                    c.A2 = 82u;
                    c.T3 = 5u;
                    c.T4 = 4294967280u;
                    c.V1 = c.S1 & 16384u;
                    // T2 counts passes and starts at 0, so only the very first pass takes the else
                    // branch that handles flag-specific first nodes.
                    c.V0 = c.T2 & 65535u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 49152u;
                        }
                        else
                        {
                            c.V0 = 49152u;
                            // When both flags are set, the first node gets fixed byte and halfword
                            // values and the list advances.
                            if (c.T5 != c.V0)
                            {
                                c.T2 = c.T2 + 1u;
                            }
                            else
                            {
                                c.T2 = c.T2 + 1u;
                                c.V0 = 67u;
                                a.WriteU8(c.A3 + 36u, (byte)(c.V0));
                                a.WriteU8(c.A3 + 12u, (byte)(c.V0));
                                c.V0 = 89u;
                                a.WriteU8(c.A3 + 48u, (byte)(c.V0));
                                a.WriteU8(c.A3 + 24u, (byte)(c.V0));
                                c.V0 = 11u;
                                a.WriteU8(c.A3 + 25u, (byte)(c.T1));
                                a.WriteU8(c.A3 + 13u, (byte)(c.T1));
                                a.WriteU8(c.A3 + 49u, (byte)(c.A2));
                                a.WriteU8(c.A3 + 37u, (byte)(c.A2));
                                a.WriteU16(c.A3 + 28u, (ushort)(c.V0));
                                a.WriteU16(c.A3 + 30u, (ushort)(c.T3));
                                a.WriteU16(c.A3 + 16u, (ushort)(0u));
                                a.WriteU16(c.A3 + 18u, (ushort)(c.T4));
                                goto L5;
                            }
                            // When flag 16384 is clear, the first pass writes nothing and skips to
                            // L6 without advancing A3. The same node is therefore handled again as
                            // a digit node once T2 is 1.
                            if (c.V1 == 0u)
                            {
                                c.V0 = 32u;
                                goto L6;
                            }
                            c.V0 = 32u;
                            a.WriteU8(c.A3 + 36u, (byte)(c.V0));
                            a.WriteU8(c.A3 + 12u, (byte)(c.V0));
                            c.V0 = 66u;
                            a.WriteU8(c.A3 + 48u, (byte)(c.V0));
                            a.WriteU8(c.A3 + 24u, (byte)(c.V0));
                            c.V0 = 17u;
                            a.WriteU16(c.A3 + 28u, (ushort)(c.V0));
                            c.V0 = 4294967272u;
                            a.WriteU8(c.A3 + 25u, (byte)(c.T1));
                            a.WriteU8(c.A3 + 13u, (byte)(c.T1));
                            a.WriteU8(c.A3 + 49u, (byte)(c.A2));
                            a.WriteU8(c.A3 + 37u, (byte)(c.A2));
                            a.WriteU16(c.A3 + 30u, (ushort)(c.T3));
                            a.WriteU16(c.A3 + 16u, (ushort)(0u));
                            a.WriteU16(c.A3 + 18u, (ushort)(c.V0));
                            goto L5;
                        }
                        // Each digit node gets x = T0 and y = −16. Flag 16384 picks the size pair
                        // (3, 5) over (23, 0).
                        a.WriteU16(c.A3 + 16u, (ushort)(c.T0));
                        if (c.V1 == 0u)
                        {
                            a.WriteU16(c.A3 + 18u, (ushort)(c.T4));
                        }
                        else
                        {
                            a.WriteU16(c.A3 + 18u, (ushort)(c.T4));
                            c.V0 = 3u;
                            a.WriteU16(c.A3 + 28u, (ushort)(c.V0));
                            a.WriteU16(c.A3 + 30u, (ushort)(c.T3));
                            goto L3;
                        }
                        c.V0 = 23u;
                        a.WriteU16(c.A3 + 28u, (ushort)(c.V0));
                        a.WriteU16(c.A3 + 30u, (ushort)(0u));
                        L3:
                        c.V0 = c.A0 & 65535u;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = a.ReadU8(c.V0 + 128u);
                        // A nonzero digit d gives bytes 8d + 24 and 8d + 30, so 3 gives 48 and 54.
                        // A zero digit uses 104 and 110, the same values d = 10 would produce.
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24u;
                            c.V0 = c.V0 + 30u;
                            a.WriteU8(c.A3 + 36u, (byte)(c.A1));
                            a.WriteU8(c.A3 + 12u, (byte)(c.A1));
                            goto L4;
                        }
                        c.V0 = 104u;
                        a.WriteU8(c.A3 + 36u, (byte)(c.V0));
                        a.WriteU8(c.A3 + 12u, (byte)(c.V0));
                        c.V0 = 110u;
                        L4:
                        a.WriteU8(c.A3 + 48u, (byte)(c.V0));
                        a.WriteU8(c.A3 + 24u, (byte)(c.V0));
                        c.T0 = c.T0 + 4u;
                        c.A0 = c.A0 + 1u;
                        c.V0 = 64u;
                        a.WriteU8(c.A3 + 25u, (byte)(c.V0));
                        a.WriteU8(c.A3 + 13u, (byte)(c.V0));
                        c.V0 = 73u;
                        a.WriteU8(c.A3 + 49u, (byte)(c.V0));
                        a.WriteU8(c.A3 + 37u, (byte)(c.V0));
                        // Shared values are written to every handled node, then A3 follows the
                        // next-node word at offset 0. A zero link ends the loop.
                        L5:
                        c.V0 = 26u;
                        a.WriteU16(c.A3 + 26u, (ushort)(c.V0));
                        c.V0 = 504u;
                        a.WriteU16(c.A3 + 38u, (ushort)(c.V0));
                        c.V0 = 8u;
                        a.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                        c.A3 = a.ReadU32(c.A3 + 0u);
                        L6:
                        if (c.A3 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.T2 & 65535u;
                    }
                    c.V0 = c.T2 & 65535u;
                }
                // Once a record is obtained, halfword 46 is cleared, timer 132 is set to 64, and
                // the state moves to 1. The increment below then leaves 46 at 1.
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 64u;
                a.WriteU16(c.S0 + 46u, (ushort)(0u));
                a.WriteU16(c.S0 + 132u, (ushort)(c.V1));
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            }
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)(c.V0));
            goto L13;
            // The timer is decremented in 16 bits. When it reaches 0, L8 runs instead of the
            // animation. Starting from 64, that happens on the 64th frame spent in state 1.
            L7:
            c.V1 = a.ReadU16(c.S0 + 132u);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            a.WriteU16(c.S0 + 132u, (ushort)(c.V0));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u)
            {
                goto L9;
            }
            // The entity is passed in A0 to the routine at 2149324528, the same address
            // `TE5_CreateEntityFromLayout` calls first.
            L8:
            c.A0 = c.S0;
            c.RA = 2149314476u;
            Dispatcher.Call(c, m, 2149324528u);
            goto L13;
            L9:
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.A3 = c.V0 + c.V1;
            // Bits 14 and 15 of halfword 48 become bits 1 and 2, and the timer parity becomes bit
            // 0. This forms an index into a halfword table. For flag 16384 alone on an odd timer
            // value: (2 | 1) × 2 = 6, so the table entry at 3706 is read. The result T0 is written
            // to offset 14 of every node.
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.A0 & 1u;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6u;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.T0 = a.ReadU16(c.At + 3700u);
            // Layouts with flag 16384 set (V1 of 2 or 6) use the pop loop. Layouts with V1 of 0 or
            // 4 fall through to the stretch loop at 485.
            if (c.V1 == 0u)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    if (c.A3 != 0u)
                    {
                        // T1 = 65535 acts as −1 when the sum is stored back as a halfword.
                        c.T1 = 65535u;
                        do {
                            Interrupts.Poll(c, m);
                            c.V1 = a.ReadU16(c.S0 + 132u);
                            // While the timer is 60 to 63 both half-sizes grow by 1 per frame,
                            // from 56 to 59 they shrink by 1, and below 56 they are left
                            // unchanged.
                            c.V0 = c.V1 < 60u ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.V1 < 56u ? 1u : 0u;
                            }
                            else
                            {
                                c.V0 = c.V1 < 56u ? 1u : 0u;
                                c.V0 = a.ReadU16(c.A3 + 28u);
                                c.V1 = a.ReadU16(c.A3 + 30u);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + 1u;
                                goto L10;
                            }
                            if (c.V0 != 0u)
                            {
                                goto L11;
                            }
                            c.V0 = a.ReadU16(c.A3 + 28u);
                            c.V1 = a.ReadU16(c.A3 + 30u);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            L10:
                            a.WriteU16(c.A3 + 28u, (ushort)(c.V0));
                            a.WriteU16(c.A3 + 30u, (ushort)(c.V1));
                            L11:
                            c.V1 = a.ReadU16(c.S0 + 2u);
                            c.A2 = a.ReadU16(c.S0 + 6u);
                            c.V0 = a.ReadU16(c.A3 + 16u);
                            c.A1 = a.ReadU16(c.A3 + 28u);
                            c.A0 = a.ReadU16(c.A3 + 28u);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = a.ReadU16(c.A3 + 18u);
                            c.V1 = a.ReadU16(c.A3 + 30u);
                            a.WriteU16(c.A3 + 14u, (ushort)(c.T0));
                            a.WriteU16(c.A3 + 32u, (ushort)(c.A1));
                            a.WriteU16(c.A3 + 8u, (ushort)(c.A1));
                            a.WriteU16(c.A3 + 44u, (ushort)(c.A0));
                            a.WriteU16(c.A3 + 20u, (ushort)(c.A0));
                            c.A2 = c.A2 + c.V0;
                            c.V0 = a.ReadU16(c.A3 + 30u);
                            c.V1 = c.V1 + c.A2;
                            a.WriteU16(c.A3 + 46u, (ushort)(c.V1));
                            a.WriteU16(c.A3 + 34u, (ushort)(c.V1));
                            c.V0 = c.A2 - c.V0;
                            a.WriteU16(c.A3 + 22u, (ushort)(c.V0));
                            a.WriteU16(c.A3 + 10u, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S0 + 132u);
                            // Offset 50 gets 19 once the timer is below 6, and 2 otherwise.
                            c.V0 = c.V0 < 6u ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 19u;
                            }
                            else
                            {
                                c.V0 = 19u;
                                c.V0 = 2u;
                            }
                            a.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                            c.A3 = a.ReadU32(c.A3 + 0u);
                        } while (c.A3 != 0u);
                    }
                    // A nonzero halfword 136 skips the word-4 adjustment at L12.
                    c.V0 = a.ReadU16(c.S0 + 136u);
                    if (c.V0 != 0u)
                    {
                        goto L13;
                    }
                    goto L12;
                }
            }
            if (c.A3 != 0u)
            {
                do {
                    Interrupts.Poll(c, m);
                    // Size 28 shrinks by 1 per frame down to 3, and size 30 grows by 1 per frame
                    // up to 10.
                    c.V0 = a.ReadU16(c.A3 + 28u);
                    c.V0 = c.V0 < 4u ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.A3 + 28u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.A3 + 28u, (ushort)(c.V0));
                    }
                    c.V0 = a.ReadU16(c.A3 + 30u);
                    c.V0 = c.V0 < 10u ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU16(c.A3 + 30u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A3 + 30u, (ushort)(c.V0));
                    }
                    // The bottom y is fixed at centre + 5, and the top y is centre + 5 − size 30.
                    // The top x pair uses ± size 28, while the bottom x pair stays at centre ± 3.
                    // For example, size 30 = 10 with centre y = 100 gives a top of 95 and a bottom
                    // of 105.
                    c.A1 = a.ReadU16(c.S0 + 2u);
                    c.A0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = a.ReadU16(c.A3 + 18u);
                    c.V0 = a.ReadU16(c.A3 + 30u);
                    c.A2 = a.ReadU16(c.A3 + 30u);
                    a.WriteU16(c.A3 + 14u, (ushort)(c.T0));
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5u;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = a.ReadU16(c.A3 + 16u);
                    c.V1 = a.ReadU16(c.A3 + 28u);
                    a.WriteU16(c.A3 + 22u, (ushort)(c.A0));
                    a.WriteU16(c.A3 + 10u, (ushort)(c.A0));
                    a.WriteU16(c.A3 + 46u, (ushort)(c.A2));
                    a.WriteU16(c.A3 + 34u, (ushort)(c.A2));
                    c.A1 = c.A1 + c.V0;
                    c.V0 = a.ReadU16(c.A3 + 28u);
                    c.V1 = c.A1 + c.V1;
                    a.WriteU16(c.A3 + 20u, (ushort)(c.V1));
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.A3 + 8u, (ushort)(c.V0));
                    c.V0 = c.A1 - 3u;
                    c.A1 = c.A1 + 3u;
                    a.WriteU16(c.A3 + 32u, (ushort)(c.V0));
                    a.WriteU16(c.A3 + 44u, (ushort)(c.A1));
                    c.V0 = a.ReadU16(c.S0 + 132u);
                    c.V0 = c.V0 < 6u ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 19u;
                    }
                    else
                    {
                        c.V0 = 19u;
                        c.V0 = 2u;
                    }
                    a.WriteU16(c.A3 + 50u, (ushort)(c.V0));
                    c.A3 = a.ReadU32(c.A3 + 0u);
                } while (c.A3 != 0u);
            }
            // 4294934528 added as a 32-bit value subtracts 32768 from word 4 on each frame that
            // reaches here.
            L12:
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = 4294934528u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4u, c.V0);
            L13:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }


        /// <summary>
        /// Fills the entity in A0 from the layout record in A1. The call to 2149324528 comes first,
        /// so every field written afterwards survives it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntityFromLayout(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 24u, c.RA);
            c.S1 = c.A1;
            c.RA = 2149315120u;
            Dispatcher.Call(c, m, 2149324528u);
            // The low 10 bits of layout halfword 4 are stored in entity halfword 38. They then
            // select a word from a table at stride 4, which is stored in word 40.
            c.V0 = a.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 & 1023u;
            a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 38u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 1624u);
            a.WriteU32(c.S0 + 40u, c.V0);
            // The entity position is the layout halfwords 0 and 2 minus two global halfwords. For
            // example, layout 300 minus global 256 gives 44.
            c.V0 = a.ReadU16(c.S1 + 0u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 11070u);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 2u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 11074u);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            // Halfword 48 is copied whole, so it carries the flags and number read by
            // `TE5_EntityDamageDisplay`. Halfword 50 gets the high byte of layout halfword 6.
            c.V0 = a.ReadU16(c.S1 + 8u);
            a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 >> 8;
            a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            // Bits 10 to 12 of layout halfword 4 go to halfword 104, leaving bits 13 to 15 for the
            // spawn filter.
            c.V0 = a.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7u;
            a.WriteU16(c.S0 + 104u, (ushort)(c.V0));
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }


        /// <summary>
        /// The layout-driven implementation runs only when `PreHook.Run` with this widescreen
        /// handler returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            TE5_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// Takes the layout record in A0. It creates nothing unless layout halfword 2 lies inside
        /// the window and the record's top flag bits allow it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            // The window spans from (global − 64) up to (global + 288), both ends inclusive. The
            // global is the same halfword that `TE5_CreateEntityFromLayout` subtracts from layout
            // halfword 2.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 11074u);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            // A negative lower bound is clamped to 0. For a global of 40 the window becomes 0 to
            // 328.
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 288u;
            }
            else
            {
                c.A2 = c.V1 + 288u;
                c.A0 = 0u;
            }
            c.V1 = (uint)(short)a.ReadU16(c.A1 + 2u);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    // Only two values of the top three bits (mask 57344) lead to creation. With 0
                    // the target slot must be free; with 40960 it is used unconditionally; every
                    // other value returns.
                    c.V0 = a.ReadU16(c.A1 + 4u);
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            if (c.V1 != 0u)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0)
                            {
                                goto L2;
                            }
                            goto L0;
                        }
                        // The target slot is 23944 plus 188 × the byte at layout offset 6. For
                        // byte 2 that is +376. The slot is skipped when its halfword 38 is
                        // nonzero, which is the field `TE5_CreateEntityFromLayout` fills.
                        c.V1 = a.ReadU8(c.A1 + 6u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 23944u;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = a.ReadU16(c.A0 + 38u);
                        if (c.V0 != 0u)
                        {
                            goto L2;
                        }
                        goto L1;
                        L0:
                        c.V0 = a.ReadU8(c.A1 + 6u);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 23944u;
                        c.A0 = c.A0 + c.V0;
                        L1:
                        c.RA = 2149315552u;
                        // A0 holds the slot and A1 still holds the layout record, matching the
                        // arguments that `TE5_CreateEntityFromLayout` expects.
                        TE5_CreateEntityFromLayout(c, m);
                    }
                }
            }
            L2:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
