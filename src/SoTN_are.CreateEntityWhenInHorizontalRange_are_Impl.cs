/*
 * Streams entity records in and out as the view moves. Two pointers, stored as words at
 * 2149384192+21700 and +21704, walk lists of 10-byte records whose coordinate halfword sits at
 * offset 0 (horizontal list) or offset 2 (vertical list). Byte flags at +21708 and +21712 record
 * which direction each pointer was last walked. InitRoomEntities_are_Impl picks a room's lists,
 * positions the pointers and runs the first passes. UpdateRoomPosition_are_Impl then starts a pass
 * for each nonzero signed word at 2148073472+30984 (horizontal) and +30988 (vertical). Each pass
 * hands in-range records that pass a bitset test to a creation routine and leaves its pointer
 * where it stopped, so the next pass resumes from there.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// A0 points at a record. The record's halfword at offset 0 must lie in the inclusive
        /// window [X-64 clamped to 0, X+320], where X is the halfword at 2147942400+12430. Its
        /// flags must also allow creation. Only then is CreateEntityFromLayout_are called, with A0
        /// set to a slot address and A1 set to the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_are_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // RA is saved here because it is overwritten before the CreateEntityFromLayout_are
            // call and has to be restored on exit.
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            // The lower bound is tested as a 16-bit signed value, and a negative result is clamped
            // to 0. Example: X=30 gives -34, so the window becomes [0, 350]; X=100 gives [36,
            // 420].
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)(c.V0) >= 0)
            {
                c.A2 = c.V1 + 320u;
            }

            else
            {
                c.A2 = c.V1 + 320u;
                c.A0 = 0u;
            }

            // The coordinate is sign-extended and compared first against the low bound, then
            // against the high bound; a record on either bound is kept.
            c.V1 = (uint)((short)(a.ReadU16(c.A1)));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
            }

            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16(c.A1 + 4u);
                    // The top three bits of the halfword at +4 choose the rule. A value of 0
                    // creates only if the slot's halfword at +38 is zero. A value of 0xA000
                    // creates without that check. Any other value, including 0x8000 caught just
                    // below, creates nothing.
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                    }

                    else
                    {
                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            if (c.V1 != 0)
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

                        c.V1 = a.ReadU8(c.A1 + 6u);
                        // The slot address is 2147942400+25304 plus the byte at +6 times 188,
                        // computed as ((i*3)<<4 - i)<<2. Example: i=2 gives 6, then 96, then 94,
                        // then 376, which is 2*188.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 25304u;
                        c.A0 = c.V0 + c.V1;
                        // A nonzero halfword at +38 of the slot leaves the record uncreated.
                        c.V0 = a.ReadU16(c.A0 + 38u);
                        if (c.V0 != 0)
                        {
                            goto L2;
                        }

                        goto L1;
                    // Only the 0xA000 rule reaches this label, so it builds the same slot address
                    // but skips the +38 check.
                    L0:
                        c.V0 = a.ReadU8(c.A1 + 6u);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 25304u;
                        c.A0 = c.A0 + c.V0;
                    // Both paths arrive here with A0 holding the slot address and A1 still holding
                    // the record pointer.
                    L1:
                        c.RA = 2149295528u;
                        CreateEntityFromLayout_are(c, m);
                    }
                }
            }

        // Every rejected record reaches this point without any creation call.
        L2:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Advances the pointer at 2149384192+21700 in 10-byte steps past records whose first
        /// halfword is 0xFFFE or below the threshold in A0, and stops on the first other record.
        /// The halfword is zero-extended but the threshold is sign-extended, so 0xFFFF (65535)
        /// always stops the walk. Example: with threshold 100 and values 0xFFFE, 40, 130, the
        /// pointer ends on 130. The result exists only as the stored pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = 65534u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = a.ReadU32(c.V1 + 21700u);
                c.V0 = a.ReadU16(c.V1);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
                }

                else
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                }

                c.V0 = c.V1 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21700u, c.V0);
            }
        }

        /// <summary>
        /// Walks the same pointer backward in 10-byte steps past 0xFFFF records and past values
        /// above the threshold. It stops on 0xFFFE or on a value at or below the threshold.
        /// Example: with threshold 100, the pointer starts on 0xFFFF, steps back past 120, and
        /// stops on 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 21700u);
                c.V1 = a.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
                }

                else
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
                    if (c.V0 == 0 || c.V1 == c.A2)
                    {
                        break;
                    }
                }

                c.V0 = c.A1 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21700u, c.V0);
            }
        }

        /// <summary>
        /// Forward horizontal pass. A0 is the right edge. Records are processed until one lies
        /// beyond the edge or the 0xFFFF marker is reached. S0 and S1 are saved on the stack
        /// because they carry the edge and the bitset base across calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149384192u;
            // A nonzero flag means the pointer was last walked leftward. The pointer is then
            // re-sought with threshold edge minus the halfword at 2148073472+30984, and the flag
            // is cleared. Example: edge 400 and halfword 4 give threshold 396.
            c.V0 = a.ReadU8(c.V0 + 21708u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }

            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = a.ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149295768u;
                FindFirstEntityToTheRight_are(c, m);
                c.At = 2149384192u;
                a.WriteU8(c.At + 21708u, 0);
            }

            // The edge is sign-extended once here, and S1 is set to the base of the bitset words
            // at 2148073472+29736.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 21700u);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = 65535u;
                // The pointer is left on the record that stopped the loop. Any halfword above the
                // edge stops it too, including 0xFFFE.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
                    break;
                }

                c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }

                // h is the high byte of the halfword at +6. Adding 255 and masking to 8 bits
                // yields h-1 mod 256, so h=0 gives 255 and skips the bit test, which means the
                // record is always offered.
                c.V0 = a.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    // The test reads bit n=h-1 of the bitset: word n>>5, bit n&31. Example: h=40
                    // gives n=39, word offset 4 and mask 1<<7. A set bit skips creation.
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }

                // The record pointer is passed in A0 to the dispatched creation target.
                c.A0 = c.A1;
                c.RA = 2149295904u;
                Dispatcher.Call(c, m, 2149294984u);
            // Both the created and the skipped records continue here, so the pointer advances one
            // record either way.
            L0:
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 21700u);
                c.V0 = c.V0 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21700u, c.V0);
            }

            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Backward horizontal pass, mirroring CreateEntitiesToTheRight_are. The edge is clamped to
        /// 0. The flag is set after a re-seek. The pointer steps back until the 0xFFFE marker or a
        /// value below the edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            a.WriteU32(c.SP + 24u, c.RA);
            // A negative 16-bit edge is replaced by 0 before any use.
            if ((int)(c.A0) >= 0)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }

            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }

            c.V0 = 2149384192u;
            c.V0 = a.ReadU8(c.V0 + 21708u);
            // A zero flag means the pointer was last walked forward, or was just set up by
            // InitRoomEntities_are_Impl, which clears the flag. The pointer is then re-sought
            // leftward from edge minus the halfword at 2148073472+30984.
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }

            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = a.ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149296040u;
                FindFirstEntityToTheLeft_are(c, m);
                c.V0 = 1u;
                c.At = 2149384192u;
                a.WriteU8(c.At + 21708u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }

            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 21700u);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = 65534u;
                // Reaching 0xFFFE or a value below the edge ends the pass, with the pointer left
                // on that record.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
                    break;
                }

                c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }

                // Same bitset test as the forward pass: h=0 is always offered, otherwise bit h-1
                // must be clear.
                c.V0 = a.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }

                c.A0 = c.A1;
                c.RA = 2149296180u;
                Dispatcher.Call(c, m, 2149294984u);
            L0:
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 21700u);
                // The pointer steps back 10 bytes whether or not the record was created.
                c.V0 = c.V0 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21700u, c.V0);
            }

            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Same walk as FindFirstEntityToTheRight_are, but it moves the pointer at 2149384192+21704
        /// and compares the halfword at record offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = 65534u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = a.ReadU32(c.V1 + 21704u);
                c.V0 = a.ReadU16(c.V1 + 2u);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
                }

                else
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                }

                c.V0 = c.V1 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21704u, c.V0);
            }
        }

        /// <summary>
        /// Same walk as FindFirstEntityToTheLeft_are, but it moves the pointer at +21704 and
        /// compares the halfword at offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 21704u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
                }

                else
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
                    if (c.V0 == 0 || c.V1 == c.A2)
                    {
                        break;
                    }
                }

                c.V0 = c.A1 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21704u, c.V0);
            }
        }

        /// <summary>
        /// Forward vertical pass. It uses the +21704 pointer, the flag at +21712 and the halfword
        /// at 2148073472+30988. Unlike the horizontal passes, each candidate goes through
        /// CreateEntityWhenInHorizontalRange_are, so it must also fall inside the horizontal
        /// window. The edge is not clamped here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149384192u;
            c.V0 = a.ReadU8(c.V0 + 21712u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }

            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = a.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149296460u;
                // The re-seek goes through the dispatched target at 2149296236 with threshold edge
                // minus delta, after which the flag is cleared.
                Dispatcher.Call(c, m, 2149296236u);
                c.At = 2149384192u;
                a.WriteU8(c.At + 21712u, 0);
            }

            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 21704u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                c.V0 = 65535u;
                // The pass stops on 0xFFFF or on a coordinate above the edge, and the pointer
                // stays on that record.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
                    break;
                }

                c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }

                // Same bitset test as the horizontal passes.
                c.V0 = a.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }

                c.A0 = c.A1;
                c.RA = 2149296596u;
                // A1 still holds the record, and A0 is set to it just above for the horizontal
                // check.
                CreateEntityWhenInHorizontalRange_are(c, m);
            L0:
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 21704u);
                c.V0 = c.V0 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21704u, c.V0);
            }

            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Backward vertical pass, mirroring CreateEntitiesToTheLeft_are on the +21704 pointer, the
        /// +21712 flag and the record halfword at offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            a.WriteU32(c.SP + 24u, c.RA);
            // A negative 16-bit edge is clamped to 0.
            if ((int)(c.A0) >= 0)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }

            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }

            c.V0 = 2149384192u;
            c.V0 = a.ReadU8(c.V0 + 21712u);
            // A zero flag triggers FindFirstEntityBelow_are from edge minus the halfword at
            // 2148073472+30988, after which the flag is set to 1.
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }

            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = a.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149296732u;
                FindFirstEntityBelow_are(c, m);
                c.V0 = 1u;
                c.At = 2149384192u;
                a.WriteU8(c.At + 21712u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }

            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 21704u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                c.V0 = 65534u;
                // The pass stops on 0xFFFE or on a coordinate below the edge.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
                    break;
                }

                c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
                if (c.V0 != 0)
                {
                    break;
                }

                c.V0 = a.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }

                c.A0 = c.A1;
                c.RA = 2149296872u;
                // Vertical candidates must also lie in the horizontal window around X.
                CreateEntityWhenInHorizontalRange_are(c, m);
            L0:
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 21704u);
                // Each record moves the pointer back 10 bytes, whether or not it was created.
                c.V0 = c.V0 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21704u, c.V0);
            }

            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }


        /// <summary>
        /// WidescreenPatch.PostInitRoomEntities runs only after the Impl has set both pointers,
        /// cleared the flags and run the first passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_are(CpuContext c, IMemory m)
        {
            InitRoomEntities_are_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// A0 indexes two word tables, at 2149056512+1968 for the horizontal list and +2180 for the
        /// vertical list. A list whose first halfword is not 0xFFFE is treated as a set of weighted
        /// variants, and one is picked at random. The horizontal pointer is then placed with the
        /// X-64 window bound, and the first passes run with the right edge X+320 and the vertical
        /// value Y+288.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_are_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            // The index is multiplied by 4 because both tables hold 4-byte entries.
            c.A0 = c.A0 << 2;

            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A1 = a.ReadU32(c.At + 1968u);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = a.ReadU32(c.At + 2180u);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 12420u;
            c.At = 2149384192u;
            a.WriteU32(c.At + 21700u, c.A1);
            c.At = 2149384192u;
            a.WriteU32(c.At + 21704u, c.V0);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65534u;
            // A first halfword of 0xFFFE leaves both pointers exactly as loaded, with no variant
            // selection.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2u;
            }

            else
            {
                c.V0 = c.A1 + 2u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21700u, c.V0);
                c.RA = 2149297028u;
                Random_are(c, m);
                // Only the low byte r of the Random_are result is used, so r is in the range
                // 0..255.
                c.A0 = c.V0 & 255u;
                c.A1 = 0u;
                // Each 6-byte entry starts with a weight that is subtracted from r. The loop stops
                // at the first entry that drives r negative in 16 bits, and A1 counts the entries
                // passed. Example: r=100 with weights 60 and 50 gives 40, then -10, so the loop
                // stops on the second entry with A1=1.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 2149384192u;
                    c.V1 = a.ReadU32(c.V1 + 21700u);
                    c.V0 = c.V1 + 2u;
                    c.At = 2149384192u;
                    a.WriteU32(c.At + 21700u, c.V0);
                    c.V0 = a.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)(c.V0) < 0)
                    {
                        c.V0 = c.V1 + 6u;
                        break;
                    }

                    c.V0 = c.V1 + 6u;
                    c.At = 2149384192u;
                    a.WriteU32(c.At + 21700u, c.V0);
                    c.A1 = c.A1 + 1u;
                }

                // The halfwords at entry+4 (high) and entry+2 (low) are combined into the new
                // horizontal list pointer.
                c.V0 = a.ReadU16(c.V1 + 4u);
                c.V1 = a.ReadU16(c.V1 + 2u);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21700u, c.V0);
                // The vertical table is indexed as pointer + 4 + A1*4. Example: A1=1 reads at
                // offset 8. The write at 739 is immediately replaced by the pointer assembled from
                // that entry's halfwords.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149384192u;
                c.V1 = a.ReadU32(c.V1 + 21704u);
                c.V0 = c.V0 + 4u;
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.V0 + 2u);
                c.At = 2149384192u;
                a.WriteU32(c.At + 21704u, c.V0);
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149384192u;
                a.WriteU32(c.At + 21704u, c.V1);
            }

            // X is the halfword at 2147942400+12430, the same value the window test reads. The
            // lower bound X-64 is clamped at 0, and S0 keeps X+320.
            c.A0 = a.ReadU16(c.S1 + 10u);
            c.V0 = c.A0 - 64u;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)(c.V0) >= 0)
            {
                c.S0 = c.A0 + 320u;
            }

            else
            {
                c.S0 = c.A0 + 320u;
                c.A1 = 0u;
            }

            c.A0 = c.A1 << 16;
            c.At = 2149384192u;
            // Both flags are cleared so the first passes treat the pointers as already walked
            // forward.
            a.WriteU8(c.At + 21708u, 0);
            c.At = 2149384192u;
            a.WriteU8(c.At + 21712u, 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149297244u;
            // The horizontal pointer is placed at the window's left bound, and then the pass fills
            // up to the right edge.
            FindFirstEntityToTheRight_are(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149297256u;
            CreateEntitiesToTheRight_are(c, m);
            c.A0 = a.ReadU16(c.S1 + 14u);
            c.A0 = c.A0 + 288u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149297280u;
            // The vertical step calls the same dispatched target that CreateEntitiesAbove_are uses
            // for its re-seek, passing Y+288, where Y is the halfword at 2147942400+12434.
            Dispatcher.Call(c, m, 2149296236u);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }



        /// <summary>
        /// The Impl runs only when PreHook.Run with WidescreenPatch.UpdateRoomPositionWide returns
        /// true; a false result skips it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_are(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
            {
                return;
            }

            UpdateRoomPosition_are_Impl(c, m);
        }

        /// <summary>
        /// Each axis's signed word selects a pass: zero runs nothing, positive runs a forward pass
        /// at the far edge, and negative runs a backward pass at the near edge. The vertical axis
        /// is handled after the horizontal one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_are_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2148073472u;
            // The word at 2148073472+30984 is read whole here, while the re-seeks subtract only
            // the halfword at that address.
            c.V0 = a.ReadU32(c.V0 + 30984u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 12420u;
            if (c.V0 == 0)
            {
                a.WriteU32(c.SP + 20u, c.RA);
            }

            else
            {
                a.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU16(c.A0 + 12430u);
                // A positive value calls CreateEntitiesToTheRight_are with X+320. A negative value
                // calls the dispatched target at 2149295960 with X-64.
                if ((int)(c.V0) > 0)
                {
                    c.A0 = c.A0 + 320u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149297368u;
                    CreateEntitiesToTheRight_are(c, m);
                }

                else
                {
                    c.A0 = c.A0 - 64u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149297392u;
                    Dispatcher.Call(c, m, 2149295960u);
                }
            }

            c.V0 = 2148073472u;
            // The vertical word at +30988 follows the same rule. A positive value calls the
            // dispatched target at 2149296400 with Y+288. A negative value calls
            // CreateEntitiesBelow_are with Y-64.
            c.V0 = a.ReadU32(c.V0 + 30988u);
            if (c.V0 != 0)
            {
                c.A0 = a.ReadU16(c.S0 + 14u);
                if ((int)(c.V0) > 0)
                {
                    c.A0 = c.A0 + 288u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149297440u;
                    Dispatcher.Call(c, m, 2149296400u);
                }

                else
                {
                    c.A0 = c.A0 - 64u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149297464u;
                    CreateEntitiesBelow_are(c, m);
                }
            }


            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
