/*
 * These routines run on a CpuContext register set over PSMemory. UnkCollisionFunc4_mar probes
 * ahead of the object held in a global pointer slot and may turn it, leaving a result code in V0.
 * EntityIntenseExplosion_mar and InitializeUnkEntity_mar each branch on an entity's halfword +44:
 * zero runs setup, otherwise they advance or expire the entity. MakeEntityFromId_mar fills an
 * entity from an id table and a source entity, and MakeExplosions_mar spawns six children. Each
 * routine reserves stack, saves the callee-saved registers and RA it uses, and restores them and
 * SP on exit; callees are reached directly or through Dispatcher.Call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

#nullable disable

namespace Recompiled {
    public static partial class SoTN_mar {
        /// <summary>
        /// Takes a direction code in A0 and moves via MoveEntity_mar. It then probes up to two
        /// points ahead of the object read from the global slot, nudging that object's +2 or +6
        /// halfword and writing the change back. On a turn, the speed word of the probed axis moves
        /// to the other axis (+8 to +12 for codes 0 and 1, +12 to +8 for 2 and 3). V0's low two
        /// bits give the new direction, plus 64 or 128 and the flag bits from the first probe's
        /// halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // SP+16 is the buffer the probe fills through A2. Its word and halfword at SP+16 and
            // halfwords at SP+36, +40, +44 and +48 are read back; SP+56..SP+80 hold the saved
            // registers.
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 56u, c.S0);
            // The argument is kept in S0 across MoveEntity_mar; A0 itself reaches MoveEntity_mar
            // unchanged.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 80u, c.RA);
            a.WriteU32(c.SP + 76u, c.S5);
            a.WriteU32(c.SP + 72u, c.S4);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            // RA is loaded with the return address the callee expects before each call.
            c.RA = 2149141228u;
            MoveEntity_mar(c, m);
            // S2, S4 and S5 are addends summed into the result, so any the path leaves unset
            // contribute zero.
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // Only the low two bits matter. Code 1 falls through to the code after this if/else;
            // codes 0, 2 and 3 jump to L0, L5 and L6.
            c.S0 = c.S0 & 3u;
            c.V1 = c.S0 & 255u;
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                // S1 holds the first probe's halfword for the flag tests; it stays zero unless a
                // second probe runs.
                c.S1 = 0u;
            } else {
                c.S1 = 0u;
                c.V0 = (uint)((int)(c.V1) < (int)(2) ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A2 = c.SP + 16u;
                        goto L0;
                    }
                    c.A2 = c.SP + 16u;
                    c.V0 = c.S1 & 32768u;
                    goto L12;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L5;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.A2 = c.SP + 16u;
                    goto L6;
                }
                c.A2 = c.SP + 16u;
                c.V0 = c.S1 & 32768u;
                goto L12;
            // Direction 0: add 3 to halfword +6, store it, and probe with A0 = sign-extended +2,
            // A1 = the new +6, A2 = SP+16 and A3 = 0. For example, +6 = 100 probes at A1 = 103 and
            // leaves +6 at 103.
            L0:
                c.A3 = 0u;
                // The object pointer is re-read from the global slot at each step rather than kept
                // in a register across calls.
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                // S3 is the address of a word holding the probe routine's address; callee-saved S3
                // lets the second probe reuse it.
                c.S3 = 2147745792u;
                c.S3 = c.S3 - 14404u;
                c.A1 = a.ReadU16(c.V0 + 6u);
                c.A0 = (uint)(short)(a.ReadU16(c.V0 + 2u));
                c.A1 = c.A1 + 3u;
                a.WriteU16(c.V0 + 6u, (ushort)(c.A1));
                // Shifting left 16 and arithmetically back sign-extends the low halfword, so
                // 0xFFFF becomes -1.
                c.A1 = c.A1 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 2149141372u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                // A zero first result word skips the second probe and takes the branch below that
                // sets S2 to 128.
                if (c.V0 == 0u) {
                    c.A2 = c.SP + 16u;
                } else {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    // The halfword at SP+40 is added to +6 with ushort wrap, then probed 4 lower.
                    // For example, +6 = 103 and SP+40 = 0xFFFB store 98 and probe at 94.
                    c.S1 = a.ReadU16(c.SP + 16u);
                    c.V1 = a.ReadU16(c.SP + 40u);
                    c.A1 = a.ReadU16(c.V0 + 6u);
                    c.A0 = (uint)(short)(a.ReadU16(c.V0 + 2u));
                    c.A1 = c.A1 + c.V1;
                    a.WriteU16(c.V0 + 6u, (ushort)(c.A1));
                    c.A1 = c.A1 - 4u;
                    c.A1 = c.A1 << 16;
                    c.V0 = a.ReadU32(c.S3);
                    c.A1 = (uint)((int)(c.A1) >> 16);
                    c.RA = 2149141448u;
                    Dispatcher.Call(c, m, c.V0);
                    // Only bit 1 of the second result decides a turn. If it is clear, S0 stays 0
                    // and only flags feed the result.
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 == 0u) {
                        c.V0 = c.S1 & 32768u;
                        goto L12;
                    }
                    c.V0 = c.S1 & 32768u;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 - 15432u);
                    // When +8 is positive, the direction becomes 2; zero or negative gives 3 after
                    // +8 is negated. L3/L4 then zero +8 and store the negation in +12, so +8 = 5
                    // or -5 both leave +12 = -5.
                    c.V0 = a.ReadU32(c.V1 + 8u);
                    if ((int)(c.V0) <= 0) {
                        c.S2 = 64u;
                    } else {
                       c.S2 = 64u;
                        c.S0 = 2u;
                        goto L4;
                    }
                    c.S0 = 3u;
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.V1 + 8u, c.V0);
                    goto L3;
                }
                // First probe empty: S2 = 128 and word +0 is reduced by word +8. A positive +8
                // gives direction 3; otherwise +8 is negated and direction is 2. L1 then moves +8
                // to +12, so +8 = 5 leaves +0 5 lower and +12 = 5.
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
                c.S2 = 128u;
                c.V0 = a.ReadU32(c.A0 + 0u);
                c.V1 = a.ReadU32(c.A0 + 8u);
                c.A1 = a.ReadU32(c.A0 + 8u);
                c.V0 = c.V0 - c.V1;
                if ((int)(c.A1) <= 0) {
                    a.WriteU32(c.A0 + 0u, c.V0);
                } else {
                   a.WriteU32(c.A0 + 0u, c.V0);
                    c.S0 = 3u;
                    goto L1;
                }
                c.S0 = 2u;
                c.V0 = 0u - c.A1;
                a.WriteU32(c.A0 + 8u, c.V0);
                goto L1;
            }
            // Direction 1 mirrors direction 0: +6 drops by 3, the second probe uses SP+48 and sits
            // 4 higher, and turns end at L1. This gives +12 = |+8| on a hit and -|+8| via L2 and
            // L3 when the first probe is empty.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)(a.ReadU16(c.V0 + 2u));
            c.A1 = c.A1 - 3u;
            a.WriteU16(c.V0 + 6u, (ushort)(c.A1));
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149141640u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
                goto L2;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S1 = a.ReadU16(c.SP + 16u);
            c.V1 = a.ReadU16(c.SP + 48u);
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)(a.ReadU16(c.V0 + 2u));
            c.A1 = c.A1 + c.V1;
            a.WriteU16(c.V0 + 6u, (ushort)(c.A1));
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149141716u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L12;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = a.ReadU32(c.V1 + 8u);
            if ((int)(c.V0) <= 0) {
                c.S2 = 64u;
            } else {
                c.S2 = 64u;
                c.S0 = 2u;
                goto L1;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 8u, c.V0);
        // L1 copies the current +8, negated or not, into +12 unchanged and then zeroes +8.
        L1:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V1 = a.ReadU32(c.V0 + 8u);
            a.WriteU32(c.V0 + 8u, 0u);
            a.WriteU32(c.V0 + 12u, c.V1);
            goto L11;
        // Direction 1 with an empty first probe: +0 is reduced by +8 as in direction 0, but the
        // sign choice of S0 is reversed and the exit is through L3.
        L2:
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = a.ReadU32(c.A0 + 0u);
            c.V1 = a.ReadU32(c.A0 + 8u);
            c.A1 = a.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)(c.A1) <= 0) {
                a.WriteU32(c.A0 + 0u, c.V0);
            } else {
                a.WriteU32(c.A0 + 0u, c.V0);
                c.S0 = 3u;
                goto L3;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 8u, c.V0);
        // L3 reloads +8 after any negation and falls into L4, which zeroes +8 and stores its
        // negation in +12.
        L3:
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = a.ReadU32(c.V1 + 8u);
        L4:
            a.WriteU32(c.V1 + 8u, 0u);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 12u, c.V0);
            goto L11;
        // Direction 2 probes along +2 instead: +2 gains 3 and A1 is the unchanged +6. The second
        // probe uses SP+36 and 4 less, and tests bit 0 of its result.
        L5:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A0 = a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)(a.ReadU16(c.V0 + 6u));
            c.A0 = c.A0 + 3u;
            a.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.RA = 2149141960u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.S1 = a.ReadU16(c.SP + 16u);
                c.V1 = a.ReadU16(c.SP + 36u);
                c.A0 = a.ReadU16(c.V0 + 2u);
                c.A1 = (uint)(short)(a.ReadU16(c.V0 + 6u));
                c.A0 = c.A0 + c.V1;
                a.WriteU16(c.V0 + 2u, (ushort)(c.A0));
                c.A0 = c.A0 - 4u;
                c.A0 = c.A0 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A0 = (uint)((int)(c.A0) >> 16);
                c.RA = 2149142036u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = c.S1 & 32768u;
                    goto L12;
                }
                c.V0 = c.S1 & 32768u;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.V0 = a.ReadU32(c.V1 + 12u);
                if ((int)(c.V0) <= 0) {
                    c.S2 = 64u;
                } else {
                    c.S2 = 64u;
                    c.S0 = 0u;
                    goto L10;
                }
                c.S0 = 1u;
                c.V0 = 0u - c.V0;
                a.WriteU32(c.V1 + 12u, c.V0);
                goto L9;
            }
            // Direction 2 with an empty first probe: word +4 is reduced by +12. A positive +12
            // gives direction 1, otherwise direction 0 with +12 negated. L7 then sets +8 = |+12|
            // and clears +12.
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = a.ReadU32(c.A0 + 4u);
            c.V1 = a.ReadU32(c.A0 + 12u);
            c.A1 = a.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)(c.A1) <= 0) {
                a.WriteU32(c.A0 + 4u, c.V0);
            } else {
                a.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto L7;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 12u, c.V0);
            goto L7;
        // Direction 3: +2 drops by 3, the second probe uses SP+44 and sits 4 higher. A hit sets +8
        // = |+12| via L7; an empty first probe sets +8 = -|+12| via L9 and L10.
        L6:
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A0 = a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)(a.ReadU16(c.V0 + 6u));
            c.A0 = c.A0 - 3u;
            a.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.RA = 2149142224u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
                goto L8;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.S1 = a.ReadU16(c.SP + 16u);
            c.V1 = a.ReadU16(c.SP + 44u);
            c.A0 = a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)(a.ReadU16(c.V0 + 6u));
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.V0 + 2u, (ushort)(c.A0));
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.RA = 2149142300u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L12;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = a.ReadU32(c.V1 + 12u);
            if ((int)(c.V0) <= 0) {
                c.S2 = 64u;
            } else {
               c.S2 = 64u;
                c.S0 = 0u;
                goto L7;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 12u, c.V0);
        // L7 copies +12 into +8 unchanged and zeroes +12.
        L7:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V1 = a.ReadU32(c.V0 + 12u);
            a.WriteU32(c.V0 + 12u, 0u);
            a.WriteU32(c.V0 + 8u, c.V1);
            goto L11;
        L8:
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.S2 = 128u;
            c.V0 = a.ReadU32(c.A0 + 4u);
            c.V1 = a.ReadU32(c.A0 + 12u);
            c.A1 = a.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)(c.A1) <= 0) {
                a.WriteU32(c.A0 + 4u, c.V0);
            } else {
                a.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto L9;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 12u, c.V0);
        // L9 reloads +12 after any negation; L10 zeroes it and stores its negation in +8.
        L9:
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = a.ReadU32(c.V1 + 12u);
        L10:
            a.WriteU32(c.V1 + 12u, 0u);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 8u, c.V0);
        // Turn paths land here to compute the S1 & 0x8000 test that the non-turn paths computed
        // before jumping to L12.
        L11:
            c.V0 = c.S1 & 32768u;
        // Each test prepares the next mask. Later matches overwrite earlier ones: 0x8000, 0x1000
        // and 0x2000 set S4 to 4, 8 and 12; 0x800 and 0x4000 set S5 to 32 and 16.
        L12:
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 4096u;
            } else {
                c.V0 = c.S1 & 4096u;
                c.S4 = 4u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 8192u;
            } else {
                c.V0 = c.S1 & 8192u;
                c.S4 = 8u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 2048u;
            } else {
                c.V0 = c.S1 & 2048u;
                c.S4 = 12u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 16384u;
            } else {
                c.V0 = c.S1 & 16384u;
                c.S5 = 32u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S0 + c.S2;
            } else {
                c.V0 = c.S0 + c.S2;
                c.S5 = 16u;
            }
            // V0 = (S0 + S2 + S4 + S5) & 255. For example, direction 0 with an empty first probe
            // and +8 = 5 gives 3 + 128 = 131.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255u;
            c.RA = a.ReadU32(c.SP + 80u);
            c.S5 = a.ReadU32(c.SP + 76u);
            c.S4 = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// While halfword +44 is zero, it runs InitializeEntity_mar and sets up fields from the
        /// parameter halfword +48. Otherwise it counts +82 up, lowers word +4 by 16384 on each
        /// call, bumps +86 on even counts, and destroys the entity once the count reaches 37. This
        /// routine never writes +44 itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                // A0 is a fixed table address passed to InitializeEntity_mar; S0 still holds the
                // entity.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 936u;
                c.RA = 2149142644u;
                InitializeEntity_mar(c, m);
                c.V0 = 33136u;
                a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = 5u;
                a.WriteU16(c.S0 + 84u, (ushort)(c.V0));
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                // A nonzero middle nibble mask (+48 & 0xF0) replaces the +22 value and writes 16
                // to byte +24 instead of 48.
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V1 = 48u;
                c.V0 = c.V0 & 240u;
                if (c.V0 == 0u) {
                    a.WriteU8(c.S0 + 24u, (byte)(c.V1));
                } else {
                    a.WriteU8(c.S0 + 24u, (byte)(c.V1));
                    c.V0 = 33173u;
                    a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    c.V0 = 16u;
                    a.WriteU8(c.S0 + 24u, (byte)(c.V0));
                }
                // A nonzero high byte of +48 replaces +36; either way +36 then gains 8. For
                // example, +48 = 0x0310 stores 16 at +24, sets +36 to 3 and then to 11.
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u) {
                    c.V0 = c.V0 >> 8;
                } else {
                    c.V0 = c.V0 >> 8;
                    a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                }
                c.V0 = a.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 8u;
                a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            } else {
                // The counter is written back before being read again for the parity and limit
                // tests.
                c.V0 = a.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 82u, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.S0 + 4u);
                c.V1 = a.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 - 16384u;
                // Bit 0 of the new count is tested, so +86 rises on counts 2, 4, 6 and so on.
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u) {
                    a.WriteU32(c.S0 + 4u, c.V0);
                } else {
                    a.WriteU32(c.S0 + 4u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 86u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                }
                // The signed count is compared with 37: counts up to 36 keep the entity, and the
                // 37th increment destroys it.
                c.V0 = (uint)(short)(a.ReadU16(c.S0 + 82u));
                c.V0 = (uint)((int)(c.V0) < (int)(37) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149142832u;
                    DestroyEntity_mar(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// The first branch runs while +44 is zero and ends by incrementing +44, so a later call
        /// with +44 at 1 takes the other branch. That branch moves the entity, calls a routine at a
        /// fixed address with a fixed table and the entity, and destroys the entity when that call
        /// returns V0 = 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 936u;
                c.RA = 2149142900u;
                InitializeEntity_mar(c, m);
                // Setup writes byte +108 = 240, both halfwords +26 and +28 = 416, +84 = 8 and +86
                // = 1.
                c.V0 = 240u;
                a.WriteU8(c.S0 + 108u, (byte)(c.V0));
                c.V0 = 416u;
                a.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                a.WriteU16(c.S0 + 28u, (ushort)(c.V0));
                c.V0 = 8u;
                a.WriteU16(c.S0 + 84u, (ushort)(c.V0));
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                // +36 gains 16 on both paths. A nonzero +48 is copied into +22; otherwise +22 gets
                // a fixed value.
                c.V0 = a.ReadU16(c.S0 + 36u);
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 16u;
                if (c.V1 == 0u) {
                    a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                } else {
                    a.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    goto L0;
                }
                c.V0 = 33120u;
                a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            L0:
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            } else {
                // A0 still holds the entity from entry, so MoveEntity_mar receives it.
                c.RA = 2149143004u;
                MoveEntity_mar(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4384u;
                c.A1 = c.S0;
                c.RA = 2149143020u;
                // The callee's V0 decides survival: zero passes the entity to DestroyEntity_mar.
                Dispatcher.Call(c, m, 2149123256u);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149143036u;
                    DestroyEntity_mar(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// A0 is an id, A1 a source entity and A2 the destination. The destination goes to
        /// DestroyEntity_mar before any field is written. Then it receives the id at +38, a word
        /// from a 4-byte-per-id table at +40, and copies of source +2, +6, +90, +36 and +84, plus a
        /// fixed word at +52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            a.WriteU32(c.SP + 16u, c.S0);
            // Arguments move to S0–S2 because A0–A2 are not kept across the DestroyEntity_mar
            // call.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 2149143096u;
            DestroyEntity_mar(c, m);
            a.WriteU16(c.S1 + 38u, (ushort)(c.S0));
            // The id is masked to 16 bits and scaled by 4. For example, id 3 reads the table word
            // at base + 780 + 12.
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = a.ReadU32(c.At + 780u);
            a.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 2u);
            a.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 6u);
            a.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 90u);
            a.WriteU16(c.S1 + 90u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 36u);
            // V1 is built in two steps, a base OR 8192, and stored as a single word at +52 between
            // the halfword copies.
            c.V1 = 3439329280u;
            a.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 84u);
            c.V1 = c.V1 | 8192u;
            a.WriteU32(c.S1 + 52u, c.V1);
            a.WriteU16(c.S1 + 84u, (ushort)(c.V0));
            // When source +22 has bit 0x8000 set, the destination's +22 comes from source +106;
            // otherwise source +22 is copied.
            c.V1 = a.ReadU16(c.S2 + 22u);
            c.V0 = c.V1 & 32768u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 106u);
                a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            } else {
                a.WriteU16(c.S1 + 22u, (ushort)(c.V1));
            }
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// It draws two random values, then tries six allocations from a fixed entity range. Each
        /// success is initialized from the entity in the global slot and tagged with a countdown
        /// from 6 to 1, a shared signed value and a shared 0–3 value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_mar(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149143292u;
            Random_mar(c, m);
            // S4 keeps random bits 0–1, so it lies in 0..3 and is written to byte +132 of every
            // child.
            c.S4 = c.V0 & 3u;
            c.RA = 2149143300u;
            Random_mar(c, m);
            // S3 = ((r & 15) << 8) - 2048 lies in -2048..1792 in steps of 256. For example, r & 15
            // = 3 gives -1280.
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 2048u;
            // S1 is the loop counter, S2 the start of the allocation range, and S5 the constant 6
            // the counter is subtracted from.
            c.S1 = 0u;
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 10152u;
            c.S5 = 6u;
            c.A0 = c.S2;
            while (true) {
                Interrupts.Poll(c, m);
                // A1 = S2 + 6016 is passed with A0 = S2 to AllocEntity_mar. A0 is reset every pass
                // because calls may change it.
                c.A1 = c.S2 + 6016u;
                c.RA = 2149143340u;
                AllocEntity_mar(c, m);
                c.S0 = c.V0;
                // A zero V0 means no entity was allocated. That pass still counts, so fewer than
                // six children can result.
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = 2147942400u;
                    c.A1 = a.ReadU32(c.A1 - 15432u);
                    c.A2 = c.S0;
                    c.RA = 2149143368u;
                    // A0 = 2 and the entity from the global slot are passed with the new entity in
                    // A2.
                    CreateEntityFromEntity_mar(c, m);
                    // Byte +133 gets 6 minus the pass index, so the children get 6, 5, 4, 3, 2 and
                    // 1 in order.
                    c.V0 = c.S5 - c.S1;
                    a.WriteU8(c.S0 + 133u, (byte)(c.V0));
                    a.WriteU16(c.S0 + 128u, (ushort)(c.S3));
                    a.WriteU8(c.S0 + 132u, (byte)(c.S4));
                }
                // The loop stops after exactly six passes, whether or not each allocation
                // succeeded.
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)(c.S1) < (int)(6) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.RA = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
