/*
 * Runs one update of a state machine for the entity whose address arrives in A0, driven by the
 * halfword at offset 44 of that entity. State values 0 to 14 index a table of code addresses, and
 * each known address is matched to a labelled block below; any other table value is called through
 * the dispatcher instead. The blocks read and write the entity through S1 and call the TE1_
 * helpers to animate, test collision, spawn children and destroy the entity. Many of them pass a
 * small number in A0 to the routine at 2149336440, and the halfword at offset 46 serves as a
 * per-state sub-step counter that blocks test and bump. Most blocks of the first group finish at
 * the L24 tail, which sets the fields at 16, 18, 70 and 71 from the halfword at 86; the second
 * group, from L28 on, ends at L57 without that tail.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CB5B4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory) m;
            // Reserves 56 bytes of stack and saves RA and S0 to S7 there, because the helper calls
            // below reuse those registers and the L27 exit reloads them from these slots.
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the entity address for the whole routine, since A0 is reused as the first
            // argument of nearly every call below.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 44u, c.S7);
            a.WriteU32(c.SP + 40u, c.S6);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            // Bit 256 of the word at offset 52 clears the halfword at 60 and passes 11 to
            // 2149336440 before anything else; the state at offset 44 is read only after that call
            // returns.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                a.WriteU16(c.S1 + 60u, 0);
                c.A0 = 11u;
                c.RA = 2149365248u;
                Dispatcher.Call(c, m, 2149336440u);
            }
            c.V1 = a.ReadU16(c.S1 + 44u);
            // Only state values 0 to 14 use the table; 15 or more skips every state block and goes
            // straight to the L24 tail.
            c.V0 = (uint) (c.V1 < 15u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry address is 2149318656 + state * 4 - 5504, so state 3 reads the
                // word at 2149313164.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 5504);
                // The loaded word is matched by nested range tests against a fixed set of 24
                // addresses, so each comparison chain stays short; a match jumps to that state's
                // block.
                uint b = c.V0;
                if (b <= 2149368132u) 
                {
                    if (b <= 2149365636u) 
                    {
                        if (b <= 2149365428u) 
                        {
                            if (b == 2149365292u) goto L0;
                            if (b == 2149365392u) goto L1;
                            if (b == 2149365428u) goto L2;
                        }
                        else 
                        {
                            if (b == 2149365472u) goto L3;
                            if (b == 2149365596u) goto L4;
                            if (b == 2149365636u) goto L5;
                        }
                    }
                    else if (b <= 2149366208u) 
                    {
                        if (b == 2149365668u) goto L6;
                        if (b == 2149366096u) goto L10;
                        if (b == 2149366208u) goto L11;
                    }
                    else 
                    {
                        if (b == 2149366708u) goto L19;
                        if (b == 2149366944u) goto L22;
                        if (b == 2149368132u) goto L28;
                    }
                }
                else if (b <= 2149369156u) 
                {
                    if (b <= 2149368276u) 
                    {
                        if (b == 2149368168u) goto L29;
                        if (b == 2149368212u) goto L30;
                        if (b == 2149368276u) goto L31;
                    }
                    else 
                    {
                        if (b == 2149368364u) goto L32;
                        if (b == 2149369016u) goto L38;
                        if (b == 2149369156u) goto L40;
                    }
                }
                else if (b <= 2149369780u) 
                {
                    if (b == 2149369344u) goto L42;
                    if (b == 2149369404u) goto L44;
                    if (b == 2149369780u) goto L46;
                }
                else 
                {
                    if (b == 2149370128u) goto L49;
                    if (b == 2149370184u) goto L50;
                    if (b == 2149370392u) goto L53;
                }
                // A table value outside that set is called directly as a code address, and the
                // routine returns right after it without running the L24 tail.
                Dispatcher.Call(c, m, c.V0);
                return;
                // TE1_InitializeEntity receives 2149056512 + 2600. When the halfword at 48 is
                // zero, only the side value at offset 20 is set. Otherwise the state becomes 12,
                // the halfword at 60 is cleared, offset 86 gets the value at 48 plus 24 (2 gives
                // 26), and the flag word at 52 gains the bits 0xC0202000.
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2600u;
                c.RA = 2149365308u;
                TE1_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 == 0u)
                {
                    c.A0 = 3223322624u;
                }
                else
                {
                    c.A0 = 3223322624u;
                    c.V0 = 12u;
                    a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    c.V1 = a.ReadU32(c.S1 + 52u);
                    c.A0 = c.A0 | 8192u;
                    a.WriteU16(c.S1 + 60u, 0);
                    c.V0 = c.V0 + 24u;
                    c.V1 = c.V1 | c.A0;
                    a.WriteU16(c.S1 + 86u, (ushort) c.V0);
                    a.WriteU32(c.S1 + 52u, c.V1);
                    goto L24;
                }
                c.RA = 2149365376u;
                // The low bit from TE1_GetSideToPlayer is inverted before it is stored at offset
                // 20, so 1 stores 0 and 0 stores 1; later blocks use offset 20 to pick the sign of
                // the word at offset 8. The same three steps recur throughout the routine.
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                goto L24;
                // Waits until TE1_UnkCollisionFunc3, called with 2149056512 + 7100, returns with
                // bit 0 set. It then writes 2 straight into the state halfword, which selects
                // table entry 2 the next time the routine runs for this entity.
                L1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7100u;
                c.RA = 2149365408u;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    goto L24;
                }
                c.V0 = 2u;
                a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                goto L24;
                // Refreshes the side at offset 20 and compares the signed result of 2149333476
                // with 128; a result below 128 jumps to L17, which passes 3 to 2149336440.
                L2:
                c.RA = 2149365436u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                c.RA = 2149365452u;
                Dispatcher.Call(c, m, 2149333476u);
                c.V0 = (uint) ((int) c.V0 < 128 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L17;
                }
                goto L24;
                // On sub-step 0 the countdown at offset 132 is loaded with 64 and the sub-step
                // becomes 1, so the reload happens only on the first update in this state. Offset
                // 86 is set to 1 on both paths.
                L3:
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 64u;
                    a.WriteU16(c.S1 + 132u, (ushort) c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort) c.V0);
                    c.V0 = 1u;
                }
                a.WriteU16(c.S1 + 86u, (ushort) c.V0);
                c.RA = 2149365520u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                c.RA = 2149365536u;
                Dispatcher.Call(c, m, 2149333476u);
                // A result under 96 from 2149333476 passes 13 to 2149336440, but the countdown
                // below still runs in the same update.
                c.V0 = (uint) ((int) c.V0 < 96 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 13u;
                    c.RA = 2149365556u;
                    Dispatcher.Call(c, m, 2149336440u);
                }
                c.V0 = a.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 132u, (ushort) c.V0);
                // Shifting the decremented value left by 16 tests only its low 16 bits, matching
                // the halfword store. A count of 1 becomes 0 and falls through; a count of 0 wraps
                // to 0xFFFF and keeps waiting.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    goto L24;
                }
                // When the count runs out, A0 becomes the byte at offset 140 plus 7. That byte
                // cycles through 0, 1 and 2 at L9, so the values passed are 7, 8 and 9 in turn.
                c.S0 = a.ReadU8(c.S1 + 140u);
                c.A0 = c.S0 + 7u;
                goto L9;
                // TE1_AnimateEntity gets 2149056512 + 7144 and the entity. A nonzero result ends
                // the update at L24; zero passes 5 to 2149336440.
                L4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7144u;
                c.A1 = c.S1;
                c.RA = 2149365612u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto L24;
                }
                c.A0 = 5u;
                c.RA = 2149365628u;
                Dispatcher.Call(c, m, 2149336440u);
                goto L24;
                // Same as the previous block but with 2149056512 + 7152, and a zero result passes
                // 3 through L17.
                L5:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7152u;
                c.A1 = c.S1;
                c.RA = 2149365652u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto L24;
                }
                goto L17;
                // The block checks the state for 4 and 5 and treats them differently; other state
                // values skip straight to the countdown at L8. On sub-step 0 the countdown at
                // offset 134 gets 64.
                L6:
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u)
                {
                    c.V1 = 64u;
                }
                else
                {
                    c.V1 = 64u;
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    a.WriteU16(c.S1 + 134u, (ushort) c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort) c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7132u;
                c.A1 = c.S1;
                c.RA = 2149365716u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.RA = 2149365732u;
                    TE1_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7116u;
                // S0 starts at 0 and becomes 10 only on the state-5 path below; at L8 a nonzero S0
                // replaces the cycled 7 to 9 value passed to 2149336440.
                c.S0 = 0u;
                c.RA = 2149365760u;
                // The result of TE1_UnkCollisionFunc2 with 2149056512 + 7116 is kept in S5, and
                // its bit 128 gates the extra checks below.
                TE1_UnkCollisionFunc2(c, m);
                c.V1 = a.ReadU16(c.S1 + 20u);
                if (c.V1 == 0u)
                {
                    c.S5 = c.V0;
                }
                else
                {
                    c.S5 = c.V0;
                    c.V0 = 49152u;
                    goto L7;
                }
                // With offset 20 zero, the word at offset 8 gets 0xFFFF4000, which is -49152;
                // otherwise it gets +49152. State 5 then negates it, reversing the choice.
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
                L7:
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.A0 = 5u;
                if (c.V0 == c.A0)
                {
                    c.V0 = a.ReadU32(c.S1 + 8u);
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.S1 + 8u, c.V0);
                }
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    if (c.V1 != c.A0)
                    {
                        goto L8;
                    }
                }
                else
                {
                    // State 4: a result under 64 from 2149333476 passes 5. If bit 128 of S5 is set
                    // and TE1_UnkCollisionFunc, called with 2149056512 + 7124 and A1 = 2, returns
                    // with the bit of value 2 set, 6 is passed as well.
                    c.RA = 2149365868u;
                    Dispatcher.Call(c, m, 2149333476u);
                    c.V0 = (uint) ((int) c.V0 < 64 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S5 & 128u;
                    }
                    else
                    {
                        c.V0 = c.S5 & 128u;
                        c.A0 = 5u;
                        c.RA = 2149365888u;
                        Dispatcher.Call(c, m, 2149336440u);
                        c.V0 = c.S5 & 128u;
                    }
                    if (c.V0 == 0u)
                    {
                        goto L8;
                    }
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7124u;
                    c.A1 = 2u;
                    c.RA = 2149365916u;
                    TE1_UnkCollisionFunc(c, m);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 == 0u)
                    {
                        goto L8;
                    }
                    c.A0 = 6u;
                    c.RA = 2149365936u;
                    Dispatcher.Call(c, m, 2149336440u);
                    goto L8;
                }
                // State 5: a result of 129 or more passes 4. With bit 128 of S5 set, S0 becomes 10
                // and both offset 86 and the countdown at 134 become 1. The decrement at L8
                // therefore reaches zero in this same update, and 10 is passed at L9.
                c.RA = 2149365952u;
                Dispatcher.Call(c, m, 2149333476u);
                c.V0 = (uint) ((int) c.V0 < 129 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.S5 & 128u;
                }
                else
                {
                    c.V0 = c.S5 & 128u;
                    c.A0 = 4u;
                    c.RA = 2149365972u;
                    Dispatcher.Call(c, m, 2149336440u);
                    c.V0 = c.S5 & 128u;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.S0 = 10u;
                    a.WriteU16(c.S1 + 86u, (ushort) c.V0);
                    a.WriteU16(c.S1 + 134u, (ushort) c.V0);
                }
                // Counts down offset 134. At zero, A0 is S0 when S0 is nonzero; otherwise it is
                // the byte at offset 140 plus 7.
                L8:
                c.V0 = a.ReadU16(c.S1 + 134u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 134u, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    goto L24;
                }
                if (c.S0 != 0u)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.S0 = a.ReadU8(c.S1 + 140u);
                    c.S0 = c.S0 + 7u;
                    c.A0 = c.S0;
                }
                // After A0 is passed to 2149336440, the byte at offset 140 is incremented and
                // reset to 0 once it reaches 3, giving 0, 1, 2, 0 and so on.
                L9:
                c.RA = 2149366056u;
                Dispatcher.Call(c, m, 2149336440u);
                c.V0 = a.ReadU8(c.S1 + 140u);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S1 + 140u, (byte) c.V0);
                c.V0 = c.V0 & 255u;
                c.V0 = (uint) (c.V0 < 3u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto L24;
                }
                a.WriteU8(c.S1 + 140u, 0);
                goto L24;
                // On sub-step 0 the word at 8 becomes 65536 or -65536 by offset 20, the word at 12
                // becomes 0xFFFC0000 (-262144), offset 86 becomes 14, and the sub-step is bumped.
                // The block then waits for bit 0 of TE1_UnkCollisionFunc3 with 2149056512 + 7100
                // before passing 4.
                L10:
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 65536u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V0 = 4294901760u;
                    }
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = 4294705152u;
                    a.WriteU32(c.S1 + 12u, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 14u;
                    a.WriteU16(c.S1 + 86u, (ushort) c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort) c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7100u;
                c.RA = 2149366180u;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto L24;
                }
                c.A0 = 4u;
                c.RA = 2149366200u;
                Dispatcher.Call(c, m, 2149336440u);
                goto L24;
                // Sub-step 0 chooses the next sub-step, sub-steps 1 and 2 run an animation,
                // sub-step 3 goes to L16, and any other value ends the update.
                L11:
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = 9u;
                            goto L12;
                        }
                        c.V0 = 9u;
                        goto L24;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L14;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0)
                    {
                        goto L24;
                    }
                    goto L16;
                    // Sub-step 0 reads the byte at offset 71, which the L24 tail sets to 22 or 14.
                    // Outside state 9, a value of 22 moves to sub-step 1; in state 9, a value of
                    // 14 moves to sub-step 2; every other combination moves to sub-step 3.
                    L12:
                    c.V1 = a.ReadU16(c.S1 + 44u);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 22u;
                    }
                    else
                    {
                        c.V0 = 22u;
                        c.V1 = a.ReadU8(c.S1 + 71u);
                        c.V0 = 14u;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 3u;
                            goto L13;
                        }
                        c.V0 = 3u;
                        c.V0 = 2u;
                        a.WriteU16(c.S1 + 46u, (ushort) c.V0);
                        goto L24;
                    }
                    c.V1 = a.ReadU8(c.S1 + 71u);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 1u;
                        a.WriteU16(c.S1 + 46u, (ushort) c.V0);
                        goto L24;
                    }
                    L13:
                    a.WriteU16(c.S1 + 46u, (ushort) c.V0);
                    goto L24;
                }
                // Sub-step 1 animates with 2149056512 + 7152 and sub-step 2 (L14) with 7144. When
                // TE1_AnimateEntity returns 0, func_801C4598 is called with 3.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7152u;
                goto L15;
                L14:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7144u;
                L15:
                c.A1 = c.S1;
                c.RA = 2149366388u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto L24;
                }
                c.A0 = 3u;
                c.RA = 2149366404u;
                func_801C4598(c, m);
                goto L24;
                // Sub-step 3 picks a 12-byte record at 2149056512 + 7352 + (state - 7) * 12; state
                // 9 gives (9 - 7) * 12 = 24, address 2149063888. The record's first word is passed
                // to TE1_AnimateEntity, and its bytes 4 and 5 and halfwords 6 and 8 are read at
                // L18.
                L16:
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 7352u;
                c.S5 = c.V0 - 7u;
                c.V0 = c.S5 << 1;
                c.V0 = c.V0 + c.S5;
                c.V0 = c.V0 << 2;
                c.S2 = c.V0 + c.V1;
                c.A0 = a.ReadU32(c.S2 + 0);
                c.A1 = c.S1;
                c.RA = 2149366456u;
                TE1_AnimateEntity(c, m);
                // A nonzero animation result goes to L18 to decide on spawning. Zero refreshes the
                // side, reloads offset 132 with 64, and passes 14 in state 9 or 3 in any other
                // state.
                if (c.V0 != 0u)
                {
                    goto L18;
                }
                c.RA = 2149366472u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                c.V0 = 64u;
                a.WriteU16(c.S1 + 132u, (ushort) c.V0);
                c.V0 = 9u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 14u;
                    c.RA = 2149366516u;
                    Dispatcher.Call(c, m, 2149336440u);
                    goto L24;
                }
                L17:
                c.A0 = 3u;
                c.RA = 2149366532u;
                Dispatcher.Call(c, m, 2149336440u);
                goto L24;
                // A child is spawned only when the signed halfword at 82 is zero and the signed
                // halfword at 86 equals record byte 4 or byte 5. A byte-4 match keeps the current
                // record for the offsets below; a byte-5 match switches to the first record at
                // 2149056512 + 7352. No match ends the update.
                L18:
                c.V0 = (uint) (short) a.ReadU16(c.S1 + 82u);
                if (c.V0 != 0u)
                {
                    goto L24;
                }
                c.V1 = (uint) (short) a.ReadU16(c.S1 + 86u);
                c.V0 = a.ReadU8(c.S2 + 4u);
                if (c.V1 == c.V0)
                {
                    c.S5 = 0u;
                }
                else
                {
                    c.S5 = 0u;
                    c.V0 = a.ReadU8(c.S2 + 5u);
                    if (c.V1 != c.V0)
                    {
                        c.S5 = 1u;
                        goto L24;
                    }
                    c.S5 = 1u;
                }
                // TE1_AllocEntity receives 2147984392 and the address 6016 bytes above it. A zero
                // result means no child was made, and the update ends without the calls below.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149366608u;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    goto L24;
                }
                // With the child in S0, TE1_PlaySfxPositional gets 1577 and
                // TE1_CreateEntityFromEntity gets 28, parent S1 and child S0. The child then takes
                // the parent's offset 20.
                c.A0 = 1577u;
                c.RA = 2149366628u;
                TE1_PlaySfxPositional(c, m);
                c.A0 = 28u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149366644u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.S5 == 0u)
                {
                    a.WriteU16(c.S0 + 20u, (ushort) c.V0);
                }
                else
                {
                    a.WriteU16(c.S0 + 20u, (ushort) c.V0);
                    c.S2 = 2149056512u;
                    c.S2 = c.S2 + 7352u;
                }
                // The chosen record's halfwords at 6 and 8 are added to whatever the child holds
                // at its halfwords 2 and 6 after TE1_CreateEntityFromEntity.
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = a.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 2u, (ushort) c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = a.ReadU16(c.S2 + 8u);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 6u, (ushort) c.V0);
                goto L24;
                // Spawns up to eight children with A0 = 27, then one with A0 = 2, then destroys
                // this entity. S5 holds the raw side bit here, not the inverted one stored at
                // offset 20.
                L19:
                c.S3 = 1u;
                c.RA = 2149366716u;
                TE1_GetSideToPlayer(c, m);
                c.S5 = c.V0 & 1u;
                c.S6 = 2148007936u;
                c.S6 = c.S6 - 11512u;
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 7432u;
                c.S7 = c.S2;
                c.S4 = 2149056512u;
                c.S4 = c.S4 + 7400u;
                // Each pass calls Interrupts.Poll, allocates from 2147996424 up to 6016 bytes
                // above it, and numbers the child 1 to 8 at its offset 48 from S3. The child's
                // word at 8 comes from the table at 2149056512 + 7400, negated when S5 is 0. Its
                // word at 12 comes from the table at 2149056512 + 7432, and its halfword at 136
                // from the byte at 2149056512 + 7463 + S3.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S6 + 6016u;
                    c.RA = 2149366760u;
                    TE1_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 27u;
                        goto L21;
                    }
                    c.A0 = 27u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149366784u;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 48u, (ushort) c.S3);
                    if (c.S5 == 0u)
                    {
                        a.WriteU16(c.S0 + 20u, (ushort) c.V0);
                    }
                    else
                    {
                        a.WriteU16(c.S0 + 20u, (ushort) c.V0);
                        c.V0 = a.ReadU32(c.S4 + 0);
                        a.WriteU32(c.S0 + 8u, c.V0);
                        goto L20;
                    }
                    c.V0 = a.ReadU32(c.S4 + 0);
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.S0 + 8u, c.V0);
                    L20:
                    c.V0 = a.ReadU32(c.S2 + 0);
                    c.S2 = c.S2 + 4u;
                    c.S4 = c.S4 + 4u;
                    a.WriteU32(c.S0 + 12u, c.V0);
                    c.At = 2149056512u;
                    c.At = c.At + c.S3;
                    c.V0 = a.ReadU8(c.At + 7463);
                    a.WriteU16(c.S0 + 136u, (ushort) c.V0);
                    c.V0 = c.S7 + 32u;
                    c.V0 = (uint) ((int) c.S2 < (int) c.V0 ? 1 : 0);
                    // S2 advances 4 bytes per pass and the loop stops once it reaches S7 + 32,
                    // giving eight passes. A failed allocation leaves the loop early and jumps to
                    // L21.
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S3 = c.S3 + 1u;
                }
                c.S3 = c.S3 + 1u;
                // One more child is made with A0 = 2 and offset 48 = 2, after
                // TE1_PlaySfxPositional with 1580. L23 then destroys this entity with
                // TE1_DestroyEntity and exits through L27, skipping the L24 tail.
                L21:
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149366896u;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    goto L23;
                }
                c.A0 = 1580u;
                c.RA = 2149366916u;
                TE1_PlaySfxPositional(c, m);
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149366932u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 2u;
                a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                goto L23;
                // Calls func_801C3A98, adds 16384 to the word at 12, and decrements the halfword
                // at 136. While that halfword is nonzero, the update ends at L24. At zero, a child
                // with A0 = 2 and offset 48 = 0 is made if allocation succeeds, and this entity is
                // destroyed either way.
                L22:
                c.RA = 2149366952u;
                func_801C3A98(c, m);
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.V1 = a.ReadU16(c.S1 + 136u);
                c.V0 = c.V0 + 16384u;
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.S1 + 136u, (ushort) c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0u)
                {
                    a.WriteU32(c.S1 + 12u, c.V0);
                    goto L24;
                }
                a.WriteU32(c.S1 + 12u, c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149367000u;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149367024u;
                    TE1_CreateEntityFromEntity(c, m);
                    a.WriteU16(c.S0 + 48u, 0);
                }
                L23:
                c.A0 = c.S1;
                c.RA = 2149367036u;
                TE1_DestroyEntity(c, m);
                goto L27;
            }
            // The signed halfword at 86 selects one of two field sets. Values 11 to 14, and 33 or
            // more, write 4 at 16, -7 (0xFFF9) at 18, 8 at 70 and 22 at 71. Every other value,
            // negatives included, writes 0 at 16, 1 at 18, 17 at 70 and 14 at 71.
            L24: 
            c.S5 = (uint) (short) a.ReadU16(c.S1 + 86u);
            // Subtracting 11 and comparing unsigned with 4 tests the range 11 to 14 in one step:
            // 12 gives 1, which passes, while 9 wraps to 0xFFFFFFFE, which fails.
            c.V0 = c.S5 - 11u;
            c.V0 = (uint) (c.V0 < 4u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                c.V0 = (uint) ((int) c.S5 < 33 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 4u;
                    goto L25;
                }
                c.V0 = 4u;
            }
            a.WriteU16(c.S1 + 16u, (ushort) c.V0);
            c.V0 = 4294967289u;
            a.WriteU16(c.S1 + 18u, (ushort) c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S1 + 70u, (byte) c.V0);
            c.V0 = 22u;
            goto L26;
            L25:
            c.V0 = 1u;
            a.WriteU16(c.S1 + 18u, (ushort) c.V0);
            c.V0 = 17u;
            a.WriteU8(c.S1 + 70u, (byte) c.V0);
            c.V0 = 14u;
            a.WriteU16(c.S1 + 16u, 0);
            L26:
            a.WriteU8(c.S1 + 71u, (byte) c.V0);
            // Reloads RA and S0 to S7 from the slots filled at entry and releases the 56 bytes.
            L27:
            c.RA = a.ReadU32(c.SP + 48u);
            c.S7 = a.ReadU32(c.SP + 44u);
            c.S6 = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 56u;
            return;
            // The second group starts here; its blocks end at L57 and never reach the L24 tail.
            // This block initialises with 2149056512 + 2624 and sets offset 86 to 11. It then
            // calls TE1_CreateEntityFromCurrentEntity with 30 and S1 + 188, and falls into L29.
            L28:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2624u;
            c.RA = 2149368148u;
            TE1_InitializeEntity(c, m);
            c.V0 = 11u;
            a.WriteU16(c.S1 + 86u, (ushort) c.V0);
            c.A0 = 30u;
            c.A1 = c.S1 + 188u;
            c.RA = 2149368168u;
            TE1_CreateEntityFromCurrentEntity(c, m);
            // Waits for bit 0 of TE1_UnkCollisionFunc3 with 2149056512 + 7472, then passes 2 to
            // 2149336440.
            L29:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7472u;
            c.RA = 2149368184u;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto L57;
            }
            c.A0 = 2u;
            c.RA = 2149368204u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            // Sets offset 86 to 11, the side at 20, and both 71 and 18 to 8. When 2149333476
            // returns below 96, it passes 3 through L39.
            L30:
            c.V0 = 11u;
            a.WriteU16(c.S1 + 86u, (ushort) c.V0);
            c.RA = 2149368224u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 20u, (ushort) c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S1 + 71u, (byte) c.V0);
            c.V0 = 8u;
            a.WriteU16(c.S1 + 18u, (ushort) c.V0);
            c.RA = 2149368256u;
            Dispatcher.Call(c, m, 2149333476u);
            c.V0 = (uint) ((int) c.V0 < 96 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto L39;
            }
            goto L57;
            // On sub-step 0, calls 2149367816 once and bumps the sub-step. When TE1_AnimateEntity
            // with 2149056512 + 7552 returns 0, it writes 20 at 71 and 0 at 18, then passes 4.
            L31:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.RA = 2149368300u;
                Dispatcher.Call(c, m, 2149367816u);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7552u;
            c.A1 = c.S1;
            c.RA = 2149368332u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                c.A0 = 4u;
                goto L57;
            }
            c.A0 = 4u;
            c.V0 = 20u;
            a.WriteU8(c.S1 + 71u, (byte) c.V0);
            a.WriteU16(c.S1 + 18u, 0);
            c.RA = 2149368356u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            // On sub-step 0, sets the side and bumps the sub-step. It runs TE1_UnkCollisionFunc2
            // with 7488 and TE1_AnimateEntity with 7504; an animation result of 0 re-reads the
            // side and sets offset 130 to 1. The word at 8 then gets ±49152 as in L6, negated in
            // state 5.
            L32:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.RA = 2149368388u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7488u;
            c.RA = 2149368428u;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7504u;
            c.A1 = c.S1;
            c.RA = 2149368444u;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.RA = 2149368460u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort) c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S1 + 130u, (ushort) c.V0);
            }
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 49152u;
            }
            else
            {
                c.V0 = 49152u;
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.A0 = 5u;
            if (c.V0 == c.A0)
            {
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 4u;
            // State 4 passes 5 when 2149333476 returns under 64, and passes 7 when bit 128 of S0
            // is set and TE1_UnkCollisionFunc with 7496 and A1 = 2 returns the bit of value 2.
            // State 5 passes 4 when the result is 129 or more.
            if (c.V1 != c.V0)
            {
                if (c.V1 != c.A0)
                {
                    goto L34;
                }
            }
            else
            {
                c.RA = 2149368580u;
                Dispatcher.Call(c, m, 2149333476u);
                c.V0 = (uint) ((int) c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 & 128u;
                }
                else
                {
                    c.V0 = c.S0 & 128u;
                    c.A0 = 5u;
                    c.RA = 2149368600u;
                    Dispatcher.Call(c, m, 2149336440u);
                    c.V0 = c.S0 & 128u;
                }
                if (c.V0 == 0u)
                {
                    goto L34;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7496u;
                c.A1 = 2u;
                c.RA = 2149368628u;
                TE1_UnkCollisionFunc(c, m);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u)
                {
                    c.A0 = 7u;
                    goto L34;
                }
                c.A0 = 7u;
                goto L33;
            }
            c.RA = 2149368656u;
            Dispatcher.Call(c, m, 2149333476u);
            c.V0 = (uint) ((int) c.V0 < 129 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = 4u;
                goto L34;
            }
            c.A0 = 4u;
            L33:
            c.RA = 2149368676u;
            Dispatcher.Call(c, m, 2149336440u);
            // If the side stored at 20 still matches the current TE1_GetSideToPlayer bit, the
            // update ends. Otherwise the result of 2149333476 is kept in A1, and S0 is pointed at
            // 2147954312, whose word at 8 is read below.
            L34:
            c.S0 = a.ReadU16(c.S1 + 20u);
            c.RA = 2149368688u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            if (c.S0 == c.V0)
            {
                goto L57;
            }
            c.RA = 2149368708u;
            Dispatcher.Call(c, m, 2149333476u);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 11912u;
            c.V1 = 2147942400u;
            // Bit 64 of the halfword at 2147954358, together with A1 under 48, decides early. If
            // the halfword at 2147954356 equals 2, offset 130 becomes 2 and 7 is passed; otherwise
            // 13 is passed. With A1 of 48 or more, the bit has no effect here.
            c.V1 = a.ReadU16(c.V1 + 11958u);
            c.V1 = c.V1 & 64u;
            if (c.V1 == 0u)
            {
                c.A1 = c.V0;
            }
            else
            {
                c.A1 = c.V0;
                c.V0 = (uint) ((int) c.A1 < 48 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 11956u);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 2u;
                    }
                    else
                    {
                        c.V0 = 2u;
                        a.WriteU16(c.S1 + 130u, (ushort) c.V0);
                        c.A0 = 7u;
                        c.RA = 2149368784u;
                        Dispatcher.Call(c, m, 2149336440u);
                        goto L57;
                    }
                    c.A0 = 13u;
                    c.RA = 2149368800u;
                    Dispatcher.Call(c, m, 2149336440u);
                    goto L57;
                }
            }
            // With offset 130 at zero, the update ends. Otherwise offset 130 is cleared and A0 is
            // set. For a nonzero offset 20, A0 is 1 when the word at 2147954320 is 0 or less. For
            // a zero offset 20, A0 is 1 when that word is 0 or more.
            c.V0 = (uint) (short) a.ReadU16(c.S1 + 130u);
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
                goto L57;
            }
            c.A0 = 0u;
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u)
            {
                a.WriteU16(c.S1 + 130u, 0);
            }
            else
            {
                a.WriteU16(c.S1 + 130u, 0);
                c.V0 = a.ReadU32(c.S0 + 8u);
                c.A0 = (uint) ((int) c.V0 < 1 ? 1 : 0);
                goto L35;
            }
            c.V0 = a.ReadU32(c.S0 + 8u);
            if ((int) c.V0 >= 0)
            {
                c.A0 = 1u;
            }
            // When the halfword at 2147954356 is 4 and A1 is 65 or more, offset 130 becomes 1 only
            // if A0 is 0, and 10 is passed. Otherwise, A1 under 64 passes 11 for A0 = 0 and 8 for
            // A0 = 1. A1 from 64 to 255 passes 10 for A0 = 0 and 9 for A0 = 1, and 256 or more
            // passes nothing. Example: A1 = 100 with A0 = 1 passes 9.
            L35:
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 11956u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = (uint) ((int) c.A1 < 64 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.A1 < 64 ? 1 : 0);
                c.V0 = (uint) ((int) c.A1 < 65 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint) ((int) c.A1 < 64 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint) ((int) c.A1 < 64 ? 1 : 0);
                    c.V0 = c.A0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        a.WriteU16(c.S1 + 130u, 0);
                        goto L36;
                    }
                    a.WriteU16(c.S1 + 130u, (ushort) c.V0);
                    goto L36;
                }
            }
            if (c.V0 != 0u)
            {
                if (c.A0 == 0u)
                {
                    goto L43;
                }
                c.A0 = 8u;
                c.RA = 2149368956u;
                Dispatcher.Call(c, m, 2149336440u);
                goto L57;
            }
            c.V0 = (uint) ((int) c.A1 < 256 ? 1 : 0);
            if (c.V0 == 0u)
            {
                goto L57;
            }
            if (c.A0 != 0u)
            {
                goto L37;
            }
            L36:
            c.A0 = 10u;
            c.RA = 2149368992u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            L37:
            c.A0 = 9u;
            c.RA = 2149369008u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            // On sub-step 0, calls the function pointer stored at 2147731160 with 1605, then calls
            // 2149367816 and bumps the sub-step. Offsets 71 and 18 are set to 8 before
            // TE1_AnimateEntity with 7564. When it returns 0 and bit 64 of the halfword at
            // 2147954358 is clear, 3 is passed.
            L38:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14632);
                c.A0 = 1605u;
                c.RA = 2149369052u;
                Dispatcher.Call(c, m, c.V0);
                c.RA = 2149369060u;
                Dispatcher.Call(c, m, 2149367816u);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7564u;
            c.A1 = c.S1;
            c.V0 = 8u;
            a.WriteU8(c.A1 + 71u, (byte) c.V0);
            c.V0 = 8u;
            a.WriteU16(c.A1 + 18u, (ushort) c.V0);
            c.RA = 2149369108u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L57;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 11958u);
            c.V0 = c.V0 & 64u;
            if (c.V0 != 0u)
            {
                goto L57;
            }
            L39:
            c.A0 = 3u;
            c.RA = 2149369148u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            // Sub-step 0 waits for TE1_AnimateEntity with 7516 to return 0. It then sets the word
            // at 8 to ±131072 by offset 20 and the word at 12 to -262144, negates the word at 8
            // when the bit of value 2 in offset 130 is set, and calls func_801C4598 with 1.
            // Sub-step 1 goes to L41, and other values end the update.
            L40:
            c.V1 = a.ReadU16(c.S1 + 46u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L57;
                }
                goto L41;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7516u;
            c.A1 = c.S1;
            c.RA = 2149369204u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L57;
            }
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 131072u;
            }
            else
            {
                c.V0 = 131072u;
                c.V0 = 4294836224u;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 130u);
            c.V1 = 4294705152u;
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                a.WriteU32(c.S1 + 12u, c.V1);
            }
            else
            {
                a.WriteU32(c.S1 + 12u, c.V1);
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            c.A0 = 1u;
            c.RA = 2149369280u;
            func_801C4598(c, m);
            goto L57;
            // Waits for bit 0 of TE1_UnkCollisionFunc3 with 7472, then calls the pointer at
            // 2147731160 with 1605 and passes 4 at L52.
            L41:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7472u;
            c.RA = 2149369304u;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto L57;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632);
            c.A0 = 1605u;
            c.RA = 2149369336u;
            Dispatcher.Call(c, m, c.V0);
            goto L52;
            // After TE1_AnimateEntity with 7528 returns 0, bit 0 of Random_te1 decides: set passes
            // 4 at L52, clear passes 11 at L43.
            L42:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7528u;
            c.A1 = c.S1;
            c.RA = 2149369360u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L57;
            }
            c.RA = 2149369376u;
            Random_te1(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto L52;
            }
            L43:
            c.A0 = 11u;
            c.RA = 2149369396u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            // Sub-step 0 runs TE1_AnimateEntity with 7540. Once it returns 0, the block sets the
            // word at 8 to ±131072 by offset 20, loads the countdown at 128 with 64, clears
            // halfwords 80 and 82, and moves to sub-step 1. Sub-steps 1 and 2 both continue at the
            // countdown after this block; other values end the update.
            L44:
            c.S0 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.S0 == c.V0)
            {
                c.V0 = (uint) ((int) c.S0 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.S0 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.S0 != 0u)
                    {
                        goto L57;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.S0 != c.V0)
                    {
                        goto L57;
                    }
                    goto L45;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7540u;
                c.A1 = c.S1;
                c.RA = 2149369480u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto L57;
                }
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 131072u;
                }
                else
                {
                    c.V0 = 131072u;
                    c.V0 = 4294836224u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 64u;
                a.WriteU16(c.S1 + 128u, (ushort) c.V0);
                a.WriteU16(c.S1 + 82u, 0);
                a.WriteU16(c.S1 + 80u, 0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V1);
                goto L57;
                // Sub-step 2 first shrinks the word at 8 by a thirty-second. Adding 31 to
                // negatives before the arithmetic shift makes the division round toward zero:
                // 131072 becomes 126976 and -100 becomes -97. A zero animation result with 7528
                // passes 4. Otherwise, a word of 2 at offset 80 calls the pointer with 1548, and a
                // halfword of 4 there clears the word at 8.
                L45:
                c.V1 = a.ReadU32(c.S1 + 8u);
                if ((int) c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 31u;
                }
                c.V0 = (uint) ((int) c.V0 >> 5);
                c.V0 = c.V1 - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7528u;
                c.A1 = c.S1;
                c.RA = 2149369592u;
                TE1_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    goto L52;
                }
                c.V0 = a.ReadU32(c.S1 + 80u);
                if (c.V0 == c.S0)
                {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14632);
                    c.A0 = 1548u;
                    c.RA = 2149369636u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V1 = a.ReadU16(c.S1 + 80u);
                c.V0 = 4u;
                if (c.V1 == c.V0)
                {
                    a.WriteU32(c.S1 + 8u, 0u);
                }
            }
            // Sub-steps 1 and 2 run TE1_UnkCollisionFunc2 with 7488 and count down offset 128,
            // passing 4 at zero. A result under 48 from 2149333476 forces sub-step 2. While still
            // in sub-step 1, 2149367816 is called on updates where the low three bits of the word
            // at 2147731540 are 0.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7488u;
            c.RA = 2149369672u;
            TE1_UnkCollisionFunc2(c, m);
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u)
            {
                goto L52;
            }
            c.RA = 2149369708u;
            Dispatcher.Call(c, m, 2149333476u);
            c.V0 = (uint) ((int) c.V0 < 48 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            }
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L57;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u)
            {
                goto L57;
            }
            c.RA = 2149369772u;
            Dispatcher.Call(c, m, 2149367816u);
            goto L57;
            // Sub-step 0 waits for TE1_AnimateEntity with 7516. Then bit 0 of offset 130 picks
            // 196608 for the word at 8 and -393216 for the word at 12; otherwise the values are
            // 163840 and -262144. The word at 8 is negated when offset 20 is 0, and L55 moves to
            // sub-step 1.
            L46:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L57;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L57;
                    }
                    goto L48;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7516u;
                c.A1 = c.S1;
                c.RA = 2149369856u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto L57;
                }
                c.V0 = a.ReadU16(c.S1 + 130u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 196608u;
                }
                else
                {
                    c.V0 = 196608u;
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = 4294574080u;
                    goto L47;
                }
                c.V0 = 131072u;
                c.V0 = c.V0 | 32768u;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 4294705152u;
                L47:
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    goto L55;
                }
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
                goto L55;
            }
            // In sub-step 1, a nonzero halfword at 256 calls the pointer with 1755 and sets the
            // word at 12 to -196608. It replaces the word at 8 with minus half of it, rounded
            // toward zero by adding the sign bit before the shift: 163840 becomes -81920. The
            // sub-step then becomes 2.
            c.V0 = a.ReadU16(c.S1 + 256u);
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14632);
                c.A0 = 1755u;
                c.RA = 2149369988u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = a.ReadU16(c.S1 + 46u);
                c.V0 = 4294770688u;
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.A0 = c.A0 + 1u;
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint) ((int) c.V0 >> 1);
                a.WriteU32(c.S1 + 8u, c.V0);
                a.WriteU16(c.S1 + 46u, (ushort) c.A0);
            }
            // While the word at 12 is above -65536, it is lowered by 4096 and offset 86 is set to
            // 10; -61440 becomes -65536 and then stays there. Bit 0 of TE1_UnkCollisionFunc3 with
            // 7472 then calls the pointer with 1605 and passes 6.
            L48:
            c.V1 = a.ReadU32(c.S1 + 12u);
            c.V0 = 4294901760u;
            c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 - 4096u;
            }
            else
            {
                c.V0 = c.V1 - 4096u;
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = 10u;
                a.WriteU16(c.S1 + 86u, (ushort) c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7472u;
            c.RA = 2149370080u;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto L57;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632);
            c.A0 = 1605u;
            c.RA = 2149370112u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 6u;
            c.RA = 2149370120u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            // Calls 2149367816 once on sub-step 0 and animates with 7576 through L51; a zero
            // result passes 4 at L52.
            L49:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.RA = 2149370152u;
                Dispatcher.Call(c, m, 2149367816u);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7576u;
            goto L51;
            // Sub-step 0 zeroes the words at 8 and 12. While the word at 80 is 4, the word at 8 is
            // reset to ±131072 by offset 20. Each update then shrinks it by a thirty-second toward
            // zero. While it is nonzero, 2149367816 is called when the low three bits of the word
            // at 2147731540 are 0, before the animation with 7588.
            L50:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU32(c.S1 + 8u, 0u);
                a.WriteU32(c.S1 + 12u, 0u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            }
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 4u;
            if (c.V1 == c.V0)
            {
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 131072u;
                }
                else
                {
                    c.V0 = 4294836224u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7488u;
            c.RA = 2149370284u;
            TE1_UnkCollisionFunc2(c, m);
            c.V1 = a.ReadU32(c.S1 + 8u);
            if ((int) c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 31u;
            }
            c.V0 = (uint) ((int) c.V0 >> 5);
            c.V0 = c.V1 - c.V0;
            if (c.V0 == 0u)
            {
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14252);
                c.V0 = c.V0 & 7u;
                if (c.V0 == 0u)
                {
                    c.RA = 2149370352u;
                    Dispatcher.Call(c, m, 2149367816u);
                }
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7588u;
            L51:
            c.A1 = c.S1;
            c.RA = 2149370368u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                goto L57;
            }
            // Shared exit for several second-group blocks: passes 4 to 2149336440.
            L52:
            c.A0 = 4u;
            c.RA = 2149370384u;
            Dispatcher.Call(c, m, 2149336440u);
            goto L57;
            // Sub-step 0 sets the word at 8 to 131072, negated when the raw TE1_GetSideToPlayer
            // bit is 0, and moves on. Sub-step 1 runs TE1_UnkCollisionFunc2 with 7488, shrinks the
            // word at 8, and moves on when TE1_AnimateEntity with 7604 returns 0. Sub-step 2 goes
            // to L56.
            L53:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 131072u;
                        goto L54;
                    }
                    c.V0 = 131072u;
                    goto L57;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L57;
                }
                goto L56;
                L54:
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149370464u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU32(c.S1 + 8u);
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.S1 + 8u, c.V0);
                }
            }
            else
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7488u;
                c.RA = 2149370512u;
                TE1_UnkCollisionFunc2(c, m);
                c.V1 = a.ReadU32(c.S1 + 8u);
                if ((int) c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 31u;
                }
                c.V0 = (uint) ((int) c.V0 >> 5);
                c.V0 = c.V1 - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7604u;
                c.A1 = c.S1;
                c.RA = 2149370560u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    goto L57;
                }
            }
            // Sub-step increment shared by L46 and L53; the new value is picked up on the entity's
            // next update.
            L55:
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            goto L57;
            // Makes a child with A0 = 2 and offset 48 = 3 when allocation succeeds. It calls the
            // pointer at 2147731160 with 1623 whether or not a child was made, then destroys this
            // entity.
            L56:
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149370604u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149370628u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 3u;
                a.WriteU16(c.S0 + 48u, (ushort) c.V0);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632);
            c.A0 = 1623u;
            c.RA = 2149370656u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149370664u;
            TE1_DestroyEntity(c, m);
            L57:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
