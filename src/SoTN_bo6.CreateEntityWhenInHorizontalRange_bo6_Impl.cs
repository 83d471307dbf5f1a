/*
 * Streams a room's layout entries into play as the view moves, using two cursors: one at
 * 0x801CE7B8 that walks a list in order of x (halfword +0), and one at 0x801CE7BC that walks a
 * list in order of y (halfword +2). Both lists use 10-byte entries, with 0xFFFE marking the start
 * and 0xFFFF the end. InitRoomEntities_bo6_Impl picks both lists, positions the cursors and fills
 * the initial horizontal span. After that, UpdateRoomPosition_bo6_Impl calls one walker per axis,
 * chosen by the sign of the deltas at 0x80097908 and 0x8009790C. Each walker hands every entry it
 * passes, unless that entry is masked in the word array at 0x80097428, to a range check on the
 * other axis. The bytes at 0x801CE7C0 and 0x801CE7C4 record each cursor's last direction, so a
 * reversal re-seeks the cursor before walking.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Takes a layout entry in A0 and acts only when its x (signed halfword at +0) lies between
        /// the u16 at 0x8007308E minus 64, clamped at 0, and that value plus 320; a value of 100
        /// gives 36..420, so x = 400 passes and x = 30 does not. The top three bits of the halfword
        /// at +4 then choose the action: 0 calls 0x801AB744 only when the target slot's halfword at
        /// +0x26 is zero, 0xA000 calls it unconditionally, and any other value does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_bo6_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // RA is kept at +16 of this 24-byte frame and reloaded at L2 on every exit path.
            c.SP = c.SP - 24;
            c.V1 = 0x80070000;
            c.V1 = p.ReadU16(c.V1 + 0x308E);
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            // The lower edge is tested as a signed halfword: a value below 64 goes negative here
            // and the edge is clamped to 0 in the else branch.
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 320;
            }
            else
            {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }

            // The entry's x is sign-extended so it compares as a signed 16-bit value against both
            // edges.
            c.V1 = (uint)(short)(ushort)p.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // An x below the lower edge falls through to L2 without a call.
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // An x above the upper edge also returns without a call; an x equal to either edge
                // passes.
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = p.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 0xE000;
                    c.V0 = 0x8000;
                    // 0x8000 leaves the whole branch and returns; the else side separates values
                    // below 0x8000 from 0xA000, 0xC000 and 0xE000 using a signed compare.
                    if (c.V1 == 0x8000)
                    {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                        // Below 0x8000, only zero continues to the slot check; 0x2000, 0x4000 and
                        // 0x6000 return.
                        if (c.V0 == 0)
                        {
                            if (c.V1 != 0)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            c.V0 = 0xA000;
                            // Above 0x8000, only 0xA000 continues, going straight to L0 and
                            // skipping the +0x26 test.
                            if (c.V1 != c.V0)
                            {
                                goto L2;
                            }
                            goto L0;
                        }
                        // The byte at entry +6 is a slot number; the shifts and adds build 3v,
                        // 48v, 47v and then 188v, so slot 2 gives 0x800762D8 + 376.
                        c.V1 = p.ReadU8(c.A1 + 0x6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000;
                        c.V1 = c.V1 + 0x62D8;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = p.ReadU16(c.A0 + 0x26);
                        // A nonzero halfword at +0x26 of that slot means no call is made.
                        if (c.V0 != 0)
                        {
                            goto L2;
                        }
                        else
                        {
                            goto L1;
                        }

                        L0:;
                        // Recomputes the same 188-byte slot address, because this path arrives
                        // directly from the 0xA000 test.
                        c.V0 = p.ReadU8(c.A1 + 0x6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000;
                        c.V0 = c.V0 + 0x62D8;
                        c.A0 = c.A0 + c.V0;

                        L1:;
                        // When 0x801AB744 runs, A0 holds the slot address and A1 still holds the
                        // layout entry.
                        c.RA = 0x801ABA28;
                        Dispatcher.Call(c, m, 0x801AB744);
                    }
                }
            }

            L2:;
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
        /// <summary>
        /// Advances the x cursor in 10-byte steps until it rests on the first entry whose x is not
        /// below the signed threshold in A0. The 0xFFFE start marker is always stepped over. The
        /// 0xFFFF end marker stops the walk, because read unsigned it is 65535 and never below a
        /// 16-bit threshold. Only the cursor moves; nothing is created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 = 0xFFFE;
            // The threshold is sign-extended, while entry coordinates are read zero-extended.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                // Interrupts are polled on each pass so they are serviced however long the walk
                // runs.
                Interrupts.Poll(c, m);
                c.V1 = 0x801D0000;
                c.V1 = p.ReadU32(c.V1 - 0x1848);
                c.V0 = p.ReadU16(c.V1 + 0x0);
                // The comparison in this branch is unused; the start marker always falls through
                // to the step.
                if (c.V0 == c.A1)
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        return;
                    }
                }
                c.V0 = c.V1 + 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1848, c.V0);
            }
        }
        /// <summary>
        /// Steps the x cursor back in 10-byte steps until it rests on an entry whose x is at most
        /// the signed threshold in A0, or on the 0xFFFE start marker. The 0xFFFF end marker is
        /// always stepped back over, so a cursor left on the end moves onto the last real entry
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D0000;
                c.A1 = p.ReadU32(c.A1 - 0x1848);
                c.V1 = p.ReadU16(c.A1 + 0x0);
                if (c.V1 == c.A3)
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        return;
                    }
                    // This test is reached only when x is above the threshold; 0xFFFE read
                    // unsigned is above any 16-bit threshold, so this is where the start marker
                    // stops the walk.
                    if (c.V1 == c.A2)
                    {
                        return;
                    }
                }
                c.V0 = c.A1 - 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1848, c.V0);
            }
        }
        /// <summary>
        /// Walks the x cursor forward from where it rests and hands every entry with x up to the
        /// signed edge in A0 to CreateEntityWhenInVerticalRange_bo6, unless the entry is masked.
        /// The walk stops on the 0xFFFF marker or on the first entry beyond the edge, leaving the
        /// cursor there for the next call. A nonzero byte at 0x801CE7C0 means the last walk went
        /// the other way, so the cursor is first re-seeked through 0x801ABA38 and the byte is
        /// cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = p.ReadU8(c.V0 - 0x1840);
            // S0 and S1 are callee-saved, so both go into the 32-byte frame with RA and are
            // reloaded before returning.
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                p.WriteU32(c.SP + 20, c.S1);
                // The seek target is the edge minus the low halfword of the horizontal delta at
                // 0x80097908, truncated to a signed halfword.
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16(c.A0 + 0x7908);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801ABB18;
                Dispatcher.Call(c, m, 0x801ABA38);
                c.At = 0x801D0000;
                p.WriteU8(c.At - 0x1840, (byte)0);
            }
            // From here on, S0 is the edge as a signed 16-bit value and S1 is the base of the mask
            // word array.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D0000;
                c.A1 = p.ReadU32(c.A1 - 0x1848);
                c.V1 = p.ReadU16(c.A1 + 0x0);
                c.V0 = 0xFFFF;
                // The end marker ends the walk; the comparison stored before the break is not
                // used.
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                    break;
                }
                c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                // The high byte of the halfword at +6 selects a mask bit; adding 0xFF and masking
                // to a byte subtracts one modulo 256, so a high byte of 0 becomes 0xFF, meaning
                // there is no bit to test.
                c.V0 = p.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0x00FF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    // A high byte of 0 skips the test, and the entry is always handed on.
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    // Bit n is in word n >> 5 at position n & 31; a high byte of 0x21 gives n =
                    // 0x20, which is bit 0 of the word at 0x8009742C.
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    // A set bit skips the entry but still advances the cursor.
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801ABBA0;
                CreateEntityWhenInVerticalRange_bo6(c, m);
                L0:;
                // The cursor is reread from 0x801CE7B8 instead of taken from A1, so the step
                // applies to whatever the callee left stored there.
                c.V0 = 0x801D0000;
                c.V0 = p.ReadU32(c.V0 - 0x1848);
                c.V0 = c.V0 + 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1848, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Counterpart of CreateEntitiesToTheRight_bo6 that walks the x cursor backward: entries
        /// with x at least the edge in A0 are handed to CreateEntityWhenInVerticalRange_bo6 unless
        /// masked, until the 0xFFFE marker or an entry left of the edge is reached. A negative edge
        /// is first clamped to 0. When the byte at 0x801CE7C0 is zero, the cursor is re-seeked with
        /// FindFirstEntityToTheLeft_bo6 and the byte is set to 1, which later tells the forward
        /// walk to re-seek.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            p.WriteU32(c.SP + 24, c.RA);
            // The edge is tested as a signed halfword; an edge of -24, from a position of 40 minus
            // 64, becomes 0.
            if ((int)c.A0 >= 0)
            {
                p.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                p.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801D0000;
            c.V0 = p.ReadU8(c.V0 - 0x1840);
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16(c.A0 + 0x7908);
                // The seek target is the clamped edge minus the low halfword of the horizontal
                // delta at 0x80097908.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801ABC28;
                FindFirstEntityToTheLeft_bo6(c, m);
                c.V0 = 1;
                c.At = 0x801D0000;
                p.WriteU8(c.At - 0x1840, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D0000;
                c.A1 = p.ReadU32(c.A1 - 0x1848);
                c.V1 = p.ReadU16(c.A1 + 0x0);
                c.V0 = 0xFFFE;
                // The start marker ends the backward walk.
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                    break;
                }
                c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                c.V0 = p.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0x00FF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801ABCB4;
                CreateEntityWhenInVerticalRange_bo6(c, m);
                L0:;
                c.V0 = 0x801D0000;
                c.V0 = p.ReadU32(c.V0 - 0x1848);
                // Steps back one 10-byte entry, the opposite of the forward walk.
                c.V0 = c.V0 - 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1848, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Same search as FindFirstEntityToTheRight_bo6, but on the y cursor at 0x801CE7BC using
        /// the halfword at +2: it advances past the 0xFFFE marker and every entry whose y is below
        /// the signed threshold in A0, and stops at the first other entry, including the 0xFFFF
        /// marker.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801D0000;
                c.V1 = p.ReadU32(c.V1 - 0x1844);
                c.V0 = p.ReadU16(c.V1 + 0x2);
                if (c.V0 == c.A1)
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        return;
                    }
                }
                c.V0 = c.V1 + 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1844, c.V0);
            }
        }
        /// <summary>
        /// Backward search on the y cursor at 0x801CE7BC using y at +2: the 0xFFFF marker is
        /// stepped back over, and the walk stops at the first entry whose y is at most the signed
        /// threshold in A0, or at the 0xFFFE marker.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D0000;
                c.A1 = p.ReadU32(c.A1 - 0x1844);
                c.V1 = p.ReadU16(c.A1 + 0x2);
                if (c.V1 == c.A3)
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        return;
                    }
                    if (c.V1 == c.A2)
                    {
                        return;
                    }
                }
                c.V0 = c.A1 - 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1844, c.V0);
            }
        }
        /// <summary>
        /// Forward walk over the y list with the same marker, edge and mask rules as
        /// CreateEntitiesToTheRight_bo6. It compares y at +2 and hands each passing entry to
        /// CreateEntityWhenInHorizontalRange_bo6 for the x window check. Its direction byte is
        /// 0x801CE7C4; when that byte is set, the cursor is re-seeked with FindFirstEntityAbove_bo6
        /// at the edge minus the low halfword of 0x8009790C, and the byte is cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = p.ReadU8(c.V0 - 0x183C);
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                p.WriteU32(c.SP + 20, c.S1);
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16(c.A0 + 0x790C);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801ABDCC;
                FindFirstEntityAbove_bo6(c, m);
                c.At = 0x801D0000;
                p.WriteU8(c.At - 0x183C, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D0000;
                c.A1 = p.ReadU32(c.A1 - 0x1844);
                c.V1 = p.ReadU16(c.A1 + 0x2);
                c.V0 = 0xFFFF;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                    break;
                }
                c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                c.V0 = p.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0x00FF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801ABE54;
                // The callee applies the x window, so an entry reached here must pass both axes
                // before 0x801AB744 is called.
                CreateEntityWhenInHorizontalRange_bo6(c, m);
                L0:;
                c.V0 = 0x801D0000;
                c.V0 = p.ReadU32(c.V0 - 0x1844);
                c.V0 = c.V0 + 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1844, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Backward walk over the y list, mirroring CreateEntitiesToTheLeft_bo6: a negative edge is
        /// clamped to 0, and a zero byte at 0x801CE7C4 triggers a re-seek with
        /// FindFirstEntityBelow_bo6 and sets the byte to 1. Entries with y at least the edge are
        /// then handed to CreateEntityWhenInHorizontalRange_bo6 unless masked, until the 0xFFFE
        /// marker or a smaller y is reached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_bo6(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            p.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0)
            {
                p.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                p.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801D0000;
            c.V0 = p.ReadU8(c.V0 - 0x183C);
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000;
                c.A0 = p.ReadU16(c.A0 + 0x790C);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801ABEDC;
                FindFirstEntityBelow_bo6(c, m);
                c.V0 = 1;
                c.At = 0x801D0000;
                p.WriteU8(c.At - 0x183C, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0x801D0000;
                c.A1 = p.ReadU32(c.A1 - 0x1844);
                c.V1 = p.ReadU16(c.A1 + 0x2);
                c.V0 = 0xFFFE;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                    break;
                }
                c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                c.V0 = p.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0x00FF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    c.V1 = p.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801ABF68;
                CreateEntityWhenInHorizontalRange_bo6(c, m);
                L0:;
                c.V0 = 0x801D0000;
                c.V0 = p.ReadU32(c.V0 - 0x1844);
                // Steps the y cursor back one entry.
                c.V0 = c.V0 - 0xA;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1844, c.V0);
            }
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// The setup runs first, so WidescreenPatch.PostInitRoomEntities sees the cursors and
        /// direction bytes that the setup has just written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_bo6(CpuContext c, IMemory m)
        {
            InitRoomEntities_bo6_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }
        /// <summary>
        /// Uses the index in A0 to read two 32-bit bases from the tables at 0x80180180 and
        /// 0x80180254, four bytes per index. If the x base begins with a 0xFFFE marker, both bases
        /// are used as they are. Otherwise, 6-byte weighted records follow a 2-byte prefix, and one
        /// record is chosen with the low byte returned by 0x801A9B54; that record supplies the x
        /// list, and its position selects the y list. Both direction bytes are then cleared, the x
        /// cursor is seeked and walked up to the right edge, and the y cursor is only positioned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_bo6_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32;
            // Multiplying the index by 4 gives the byte offset into both tables.
            c.A0 = c.A0 << 2;
            p.WriteU32(c.SP + 24, c.RA);
            p.WriteU32(c.SP + 20, c.S1);
            p.WriteU32(c.SP + 16, c.S0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A1 = p.ReadU32(c.At + 0x180);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = p.ReadU32(c.At + 0x254);
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 0x3084;
            c.At = 0x801D0000;
            p.WriteU32(c.At - 0x1848, c.A1);
            c.At = 0x801D0000;
            p.WriteU32(c.At - 0x1844, c.V0);
            c.V1 = p.ReadU16(c.A1 + 0x0);
            c.V0 = 0xFFFE;
            // A list that already begins with the start marker needs no selection, so the cursors
            // keep the table values.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2;
            }
            else
            {
                c.V0 = c.A1 + 2;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1848, c.V0);
                c.RA = 0x801AC004;
                // The low byte of this result is the selection value; A1 counts the records passed
                // over.
                Dispatcher.Call(c, m, 0x801A9B54);
                c.A0 = c.V0 & 0xFF;
                c.A1 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 0x801D0000;
                    c.V1 = p.ReadU32(c.V1 - 0x1848);
                    c.V0 = c.V1 + 0x2;
                    c.At = 0x801D0000;
                    p.WriteU32(c.At - 0x1848, c.V0);
                    c.V0 = p.ReadU16(c.V1 + 0x0);
                    // Each record's leading halfword is subtracted from the running value, and the
                    // first record that drives it negative as a signed halfword is chosen; with a
                    // value of 10 and weights 4, 5 and 3, the value goes 6, 1, -2, so record 2 is
                    // picked.
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V1 + 0x6;
                        break;
                    }
                    c.V0 = c.V1 + 0x6;
                    c.At = 0x801D0000;
                    p.WriteU32(c.At - 0x1848, c.V0);
                    c.A1 = c.A1 + 0x1;
                }
                // The chosen record's halfwords at +2 and +4 are the low and high halves of the
                // new x list address; this overwrites the step stored just before the break.
                c.V0 = p.ReadU16(c.V1 + 0x4);
                c.V1 = p.ReadU16(c.V1 + 0x2);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1848, c.V0);
                // The record count times 4, plus 4 to skip the table's first word, indexes the y
                // table; record 2 reads base + 12, and its two halfwords likewise form the y list
                // address.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 0x801D0000;
                c.V1 = p.ReadU32(c.V1 - 0x1844);
                c.V0 = c.V0 + 0x4;
                c.V0 = c.V0 + c.V1;
                c.V1 = p.ReadU16(c.V0 + 0x2);
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1844, c.V0);
                c.V0 = p.ReadU16(c.V0 + 0x0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 0x801D0000;
                p.WriteU32(c.At - 0x1844, c.V1);
            }
            // Computes the initial horizontal edges from the u16 at 0x8007308E: S0 is the value
            // plus 320, and the lower edge is the value minus 64, clamped at 0.
            c.A0 = p.ReadU16(c.S1 + 0xA);
            c.V0 = c.A0 - 64;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0 + 320;
            }
            else
            {
                c.S0 = c.A0 + 320;
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            c.At = 0x801D0000;
            // Clearing both bytes means the first forward walk on each axis does not re-seek.
            p.WriteU8(c.At - 0x1840, (byte)0);
            c.At = 0x801D0000;
            p.WriteU8(c.At - 0x183C, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AC0DC;
            // 0x801ABA38 receives the lower edge; CreateEntitiesToTheRight_bo6 uses the same
            // routine to re-seek.
            Dispatcher.Call(c, m, 0x801ABA38);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AC0E8;
            // Every entry up to the right edge is then walked and passed through
            // CreateEntityWhenInVerticalRange_bo6.
            CreateEntitiesToTheRight_bo6(c, m);
            // Only moves the y cursor to the first entry at or past the halfword at 0x80073092
            // plus 288; nothing is created on this axis here.
            c.A0 = p.ReadU16(c.S1 + 0xE);
            c.A0 = c.A0 + 0x0120;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AC100;
            FindFirstEntityAbove_bo6(c, m);
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Runs WidescreenPatch.UpdateRoomPositionWide as a pre-hook; when PreHook.Run returns
        /// false, the standard update is skipped entirely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_bo6(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
            {
                return;
            }
            UpdateRoomPosition_bo6_Impl(c, m);
        }
        /// <summary>
        /// Reads the signed 32-bit deltas at 0x80097908 and 0x8009790C and, for each nonzero one,
        /// walks the matching cursor toward the edge on the side of its sign; a zero delta leaves
        /// that axis untouched. Horizontally, the edges are the u16 at 0x8007308E plus 320 or minus
        /// 64; vertically, they are the u16 at 0x80073092 plus 288 or minus 64. The horizontal axis
        /// is handled first, then the vertical one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_bo6_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32(c.V0 + 0x7908);
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x3084;
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 20, c.RA);
                c.A0 = 0x80070000;
                c.A0 = p.ReadU16(c.A0 + 0x308E);
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 320;
                    c.A0 = c.A0 << 16;
                    // Every walker expects its edge as a sign-extended halfword.
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC158;
                    CreateEntitiesToTheRight_bo6(c, m);
                }
                else
                {
                    // A value below 64 makes this edge negative, and CreateEntitiesToTheLeft_bo6
                    // clamps it to 0.
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC170;
                    CreateEntitiesToTheLeft_bo6(c, m);
                }
            }
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32(c.V0 + 0x790C);
            if (c.V0 != 0)
            {
                // S0 still holds 0x80073084, so +0xE reads the halfword at 0x80073092.
                c.A0 = p.ReadU16(c.S0 + 0xE);
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 0x0120;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC1A0;
                    CreateEntitiesAbove_bo6(c, m);
                }
                else
                {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC1B8;
                    CreateEntitiesBelow_bo6(c, m);
                }
            }
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
    }
}
