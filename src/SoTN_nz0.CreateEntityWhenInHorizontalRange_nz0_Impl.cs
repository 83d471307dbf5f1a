/*
 * Creates entities from layout lists as a reference position moves. Two pointer words in memory
 * act as cursors over lists of 10-byte entries: the horizontal cursor is keyed by each entry's
 * first halfword and the vertical cursor by its halfword at +2. InitRoomEntities_nz0 picks the
 * lists for a room, points both cursors at them and creates the horizontally visible range.
 * UpdateRoomPosition_nz0 then extends whichever edge moved, walking the matching cursor forward or
 * backward. One flag byte per axis records which way the cursor was last placed, so a walk in the
 * other direction first repositions it.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime;

    public static unsafe partial class SoTN_nz0 {
        /// <summary>
        /// Creates one entity from the layout entry that A0 points at, but only when the entry's
        /// signed first halfword lies in the inclusive window [X-64, X+320]. The low bound is
        /// clamped to 0. The top three bits of the entry's halfword at +4 decide the outcome: 0
        /// creates only if the slot's halfword at +38 is zero, 0xA000 creates unconditionally, and
        /// any other value, 0x8000 included, creates nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_nz0_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // A 24-byte frame holds RA at SP+16, because the nested call overwrites RA. RA is
            // restored before returning.
            c.SP -= 24;
            c.V1 = 2147942400U;
            // X is the unsigned halfword at 2147942400+12430, the same one
            // UpdateRoomPosition_nz0_Impl reads.
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            // Bit 15 set after the shift means X-64 is negative as a 16-bit value, so the low edge
            // is clamped to 0. For example, X=30 gives -34 and then 0, while X=100 gives 36.
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 320;
            }else {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }
            // The entry's coordinate is sign-extended, so a negative value such as 0xFFFE is below
            // the clamped low edge and the entry is skipped.
            c.V1 = (uint)(short)a.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // An entry above X+320 (compared as signed 16-bit) also creates nothing.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.A1 + 4);
                    // Keeps only the top three bits of the halfword at +4.
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768U /*0x8000*/;
                    // Type 0x8000 ends here without any call.
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                    } else {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                        if (c.V0 == 0) {
                            // Zero type: the slot is created only when its halfword at +38 is
                            // zero.
                            if (c.V1 == 0) {
                                // Slot address = 2147942400+25304 + 188 × (byte at +6), built with
                                // shifts. For byte 2: 2<<1=4, +2=6, <<4=96, -2=94, <<2=376.
                                c.V1 = a.ReadU8(c.A1 + 6);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2147942400U;
                                c.V1 = c.V1 + 25304U;
                                c.A0 = c.V0 + c.V1;
                                c.V0 = a.ReadU16(c.A0 + 38);
                                // CreateEntityFromLayout_nz0 receives A0 = slot address and A1 =
                                // layout entry.
                                if (c.V0 == 0) {
                                    c.RA = 2149299112U;
                                    SoTN_nz0.CreateEntityFromLayout_nz0(c, m);
                                }
                            }
                        } else {
                            // Above 0x8000, only 0xA000 creates, and it does so without the +38
                            // check. Types 0xC000 and 0xE000 fall through.
                            c.V0 = 40960U /*0xa000*/;
                            if (c.V1 == c.V0) {
                                c.V0 = a.ReadU8(c.A1 + 6);
                                c.A0 = c.V0 << 1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 << 4;
                                c.A0 = c.A0 - c.V0;
                                c.A0 = c.A0 << 2;
                                c.V0 = 2147942400U;
                                c.V0 = c.V0 + 25304U;
                                c.A0 = c.A0 + c.V0;
                                c.RA = 2149299112U;
                                SoTN_nz0.CreateEntityFromLayout_nz0(c, m);
                            }
                        }
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Moves the horizontal cursor (the pointer word at 2149384192-21900) forward in 10-byte
        /// steps until its entry's first halfword is not below the signed 16-bit target in A0. An
        /// 0xFFFE entry is always passed over. Halfwords are compared zero-extended against a
        /// target of at most 32767, so an 0xFFFF entry always stops the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A1 = 65534U /*0xfffe*/;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                // Polled on every pass, so a long walk does not hold off interrupt handling.
                Interrupts.Poll(c, m);
                c.V1 = 2149384192U;
                c.V1 = a.ReadU32(c.V1 - 21900);
                c.V0 = a.ReadU16(c.V1);
                if (c.V0 == c.A1) {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0U;
                } else {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0U;
                    if (c.V0 == 0) break;
                }
                // Advances by one 10-byte entry and writes the cursor back, since it lives only in
                // memory where the other methods read it.
                c.V0 = c.V1 + 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21900, c.V0);
            }
        }

        /// <summary>
        /// Moves the horizontal cursor backward in 10-byte steps while the entry's first halfword
        /// is above the signed target. It steps back over 0xFFFF entries without testing them, and
        /// stops at the first entry at or below the target or at an 0xFFFE entry. Example: target
        /// 100 with entries 40, 120, 200 and the cursor on 200 ends on 40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A3 = 65535U /*0xffff*/;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534U /*0xfffe*/;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192U;
                c.A1 = a.ReadU32(c.A1 - 21900);
                c.V1 = a.ReadU16(c.A1);
                if (c.V1 == c.A3) {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0U;
                } else {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0U;
                    // Either condition ends the walk with the cursor left on the current entry.
                    if (c.V0 == 0 || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21900, c.V0);
            }
        }

        /// <summary>
        /// Walks the horizontal cursor forward, passing each entry whose first halfword is at or
        /// below the signed target in A0 to the routine at 2149298568. It stops at an entry beyond
        /// the target or at 0xFFFF. If the flag byte at 2149384192-21892 is set
        /// (CreateEntitiesToTheLeft_nz0 sets it), the routine at 2149299128 is dispatched first and
        /// the flag is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149384192U;
            c.V0 = a.ReadU8(c.V0 - 21892);
            // S0 and S1 are saved in the frame because they carry the target and table base across
            // the dispatched calls.
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 20, c.S1);
            } else {
                a.WriteU32(c.SP + 20, c.S1);
                c.A0 = 2148073472U;
                c.A0 = a.ReadU16(c.A0 + 30984);
                // The repositioning target is the edge minus the low halfword at 2148073472+30984.
                // UpdateRoomPosition_nz0_Impl reads that same word as a signed 32-bit value to
                // choose a direction.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149299352U;
                Dispatcher.Call(c, m, 2149299128U);
                c.At = 2149384192U;
                // Clearing the flag means later forward calls skip this step until a backward walk
                // sets it again.
                a.WriteU8(c.At - 21892, 0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            // S1 is the base of a table of 32-bit bitmask words, one bit per entry id.
            c.S1 = 2148073472U;
            c.S1 = c.S1 + 29736U;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192U;
                c.A1 = a.ReadU32(c.A1 - 21900);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = 65535U /*0xffff*/;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1U : 0U;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1U : 0U;
                // Stops once the key is beyond the target, so a key equal to the target is still
                // created.
                if (c.V0 != 0) break;
                // The entry id is the high byte of its halfword at +6. Id 0 always creates;
                // otherwise bit (id-1)&31 of word (id-1)>>5 is tested. Adding 255 gives id-1 in
                // the low byte, and since 256 is a multiple of 32, A0&31 equals (id-1)&31.
                // Example: id 40 gives A0=295, low byte 39, so the word at S1+4 and bit 7.
                c.V0 = a.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255U;
                c.V1 = c.A0 & 255U;
                c.V0 = 255U;
                bool create = true;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1U;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    // A set bit suppresses creation of that entry.
                    create = c.V0 == 0;
                }
                if (create) {
                    c.A0 = c.A1;
                    c.RA = 2149299488U;
                    Dispatcher.Call(c, m, 2149298568U);
                }
                // The cursor is reloaded from memory rather than taken from A1, so the step does
                // not depend on A1 surviving the call.
                c.V0 = 2149384192U;
                c.V0 = a.ReadU32(c.V0 - 21900);
                c.V0 = c.V0 + 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21900, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Mirror of CreateEntitiesToTheRight_nz0 that walks the horizontal cursor backward. It
        /// creates entries whose first halfword is at or above the target, stopping below it or at
        /// the 0xFFFE marker. When the flag is clear, it first runs FindFirstEntityToTheLeft_nz0
        /// with the target minus the low halfword at 2148073472+30984, then sets the flag to 1.
        /// Repeated leftward calls therefore reposition only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            a.WriteU32(c.SP + 24, c.RA);
            // A negative 16-bit target is clamped to 0 before both the repositioning and the walk.
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.SP + 20, c.S1);
            }else {
                a.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149384192U;
            c.V0 = a.ReadU8(c.V0 - 21892);
            if (c.V0 != 0) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472U;
                c.A0 = a.ReadU16(c.A0 + 30984);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149299624U;
                FindFirstEntityToTheLeft_nz0(c, m);
                c.V0 = 1;
                c.At = 2149384192U;
                a.WriteU8(c.At - 21892, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472U;
            c.S1 = c.S1 + 29736U;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192U;
                c.A1 = a.ReadU32(c.A1 - 21900);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = 65534U /*0xfffe*/;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1U : 0U;
                    break;
                }
                // Stops once the key is below the target; a key equal to the target is still
                // created.
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1U : 0U;
                if (c.V0 != 0) break;
                c.V0 = a.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255U;
                c.V1 = c.A0 & 255U;
                c.V0 = 255U;
                bool create = true;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1U;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create) {
                    c.A0 = c.A1;
                    c.RA = 2149299764U;
                    Dispatcher.Call(c, m, 2149298568U);
                }
                c.V0 = 2149384192U;
                c.V0 = a.ReadU32(c.V0 - 21900);
                // Steps back one 10-byte entry.
                c.V0 = c.V0 - 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21900, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Same walk as FindFirstEntityToTheRight_nz0, but on the vertical cursor word at
        /// 2149384192-21896 and keyed by each entry's halfword at +2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A1 = 65534U /*0xfffe*/;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192U;
                c.V1 = a.ReadU32(c.V1 - 21896);
                c.V0 = a.ReadU16(c.V1 + 2);
                if (c.V0 == c.A1) {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0U;
                } else {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0U;
                    if (c.V0 == 0) break;
                }
                c.V0 = c.V1 + 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21896, c.V0);
            }
        }

        /// <summary>
        /// Same as FindFirstEntityToTheLeft_nz0 on the vertical cursor, keyed by the halfword at
        /// +2. It steps back while the key is above the target, stops at or below it or at 0xFFFE,
        /// and passes over 0xFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A3 = 65535U /*0xffff*/;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534U /*0xfffe*/;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192U;
                c.A1 = a.ReadU32(c.A1 - 21896);
                c.V1 = a.ReadU16(c.A1 + 2);
                if (c.V1 == c.A3) {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0U;
                } else {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0U;
                    if (c.V0 == 0 || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21896, c.V0);
            }
        }

        /// <summary>
        /// Vertical counterpart of CreateEntitiesToTheRight_nz0, using the key at +2, the flag byte
        /// at 2149384192-21888 and the delta halfword at 2148073472+30988. It repositions through
        /// FindFirstEntityAbove_nz0 and creates through the routine at 2149298848. The same bitmask
        /// table filters entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149384192U;
            c.V0 = a.ReadU8(c.V0 - 21888);
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 20, c.S1);
            } else {
                a.WriteU32(c.SP + 20, c.S1);
                c.A0 = 2148073472U;
                c.A0 = a.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149300044U;
                FindFirstEntityAbove_nz0(c, m);
                c.At = 2149384192U;
                a.WriteU8(c.At - 21888, 0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472U;
            c.S1 = c.S1 + 29736U;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192U;
                c.A1 = a.ReadU32(c.A1 - 21896);
                c.V1 = a.ReadU16(c.A1 + 2);
                c.V0 = 65535U /*0xffff*/;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1U : 0U;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 != 0) break;
                c.V0 = a.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255U;
                c.V1 = c.A0 & 255U;
                c.V0 = 255U;
                bool create = true;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1U;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create) {
                    c.A0 = c.A1;
                    c.RA = 2149300180U;
                    Dispatcher.Call(c, m, 2149298848U);
                }
                c.V0 = 2149384192U;
                c.V0 = a.ReadU32(c.V0 - 21896);
                c.V0 = c.V0 + 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21896, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Vertical counterpart of CreateEntitiesToTheLeft_nz0, which clamps negative targets to 0.
        /// When the flag at 2149384192-21888 is clear, it repositions with FindFirstEntityBelow_nz0
        /// and sets the flag. It then walks backward, creating through 2149298848 until a key below
        /// the target or 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_nz0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            a.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.SP + 20, c.S1);
            }else {
                a.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149384192U;
            c.V0 = a.ReadU8(c.V0 - 21888);
            if (c.V0 != 0) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472U;
                c.A0 = a.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149300316U;
                FindFirstEntityBelow_nz0(c, m);
                c.V0 = 1;
                c.At = 2149384192U;
                a.WriteU8(c.At - 21888, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472U;
            c.S1 = c.S1 + 29736U;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192U;
                c.A1 = a.ReadU32(c.A1 - 21896);
                c.V1 = a.ReadU16(c.A1 + 2);
                c.V0 = 65534U /*0xfffe*/;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1U : 0U;
                    break;
                }
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1U : 0U;
                if (c.V0 != 0) break;
                c.V0 = a.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255U;
                c.V1 = c.A0 & 255U;
                c.V0 = 255U;
                bool create = true;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1U;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create) {
                    c.A0 = c.A1;
                    c.RA = 2149300456U;
                    Dispatcher.Call(c, m, 2149298848U);
                }
                c.V0 = 2149384192U;
                c.V0 = a.ReadU32(c.V0 - 21896);
                c.V0 = c.V0 - 10;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21896, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// WidescreenPatch.PostInitRoomEntities runs after the setup, so it sees the cursors and
        /// entities that setup left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_nz0(CpuContext c, IMemory m) {
            InitRoomEntities_nz0_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Prepares both cursors for room index A0 and creates the horizontally visible entities.
        /// Word A0 of the tables at 2149056512+2284 and 2149056512+2496 supplies the horizontal and
        /// vertical list pointers. If the horizontal list starts with 0xFFFE, both pointers are
        /// used as they are. Otherwise it heads a weighted list from which one entry is drawn at
        /// random, and the same index selects the vertical pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_nz0_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            // Turns the index into a byte offset into the two tables of 32-bit pointers.
            c.A0 = c.A0 << 2;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.At = 2149056512U;
            c.At = c.At + c.A0;
            c.A1 = a.ReadU32(c.At + 2284);
            c.At = 2149056512U;
            c.At = c.At + c.A0;
            c.V0 = a.ReadU32(c.At + 2496);
            c.S1 = 2147942400U;
            c.S1 = c.S1 + 12420U;
            c.At = 2149384192U;
            a.WriteU32(c.At - 21900, c.A1);
            c.At = 2149384192U;
            a.WriteU32(c.At - 21896, c.V0);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65534U /*0xfffe*/;
            // An 0xFFFE first halfword leaves both cursors on the table pointers.
            if (c.V1 == c.V0) {
                c.V0 = c.A1 + 2;
            } else {
                c.V0 = c.A1 + 2;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21900, c.V0);
                c.RA = 2149300612U;
                // A0 takes the low 8 bits of Random_nz0, a value from 0 to 255 that the weights
                // are subtracted from.
                Random_nz0(c, m);
                c.A0 = c.V0 & 255U;
                c.A1 = 0;
                // Each weighted entry is 6 bytes: a weight, then a pointer split into low (+2) and
                // high (+4) halves. Weights are subtracted until the 16-bit remainder turns
                // negative, and A1 counts the entries passed. Example: roll 100 with weights 80
                // then 50 gives 20, then -30, which picks the second entry with A1=1.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = 2149384192U;
                    c.V1 = a.ReadU32(c.V1 - 21900);
                    c.V0 = c.V1 + 2;
                    c.At = 2149384192U;
                    a.WriteU32(c.At - 21900, c.V0);
                    c.V0 = a.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V1 + 6;
                        break;
                    }
                    c.V0 = c.V1 + 6;
                    c.At = 2149384192U;
                    a.WriteU32(c.At - 21900, c.V0);
                    c.A1 = c.A1 + 1;
                }
                // The chosen entry's halves form the new horizontal cursor, with the high half
                // shifted up 16.
                c.V0 = a.ReadU16(c.V1 + 4);
                c.V1 = a.ReadU16(c.V1 + 2);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21900, c.V0);
                // The vertical pointer is read at table pointer + 4 + 4×A1 as two halfwords, low
                // first. For A1=1 that is offset 8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149384192U;
                c.V1 = a.ReadU32(c.V1 - 21896);
                c.V0 = c.V0 + 4;
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.V0 + 2);
                c.At = 2149384192U;
                a.WriteU32(c.At - 21896, c.V0);
                c.V0 = a.ReadU16(c.V0 + 0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149384192U;
                a.WriteU32(c.At - 21896, c.V1);
            }
            // Same window as CreateEntityWhenInHorizontalRange_nz0_Impl: low edge X-64 clamped to
            // 0, and high edge X+320 kept in S0.
            c.A0 = a.ReadU16(c.S1 + 10);
            c.V0 = c.A0 - 64U;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0 + 320;
            }else {
                c.S0 = c.A0 + 320;
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            c.At = 2149384192U;
            // Both flags are cleared, so the forward walks that follow do not reposition first.
            a.WriteU8(c.At - 21892, 0);
            c.At = 2149384192U;
            a.WriteU8(c.At - 21888, 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149300828U;
            // Dispatches with the low edge in A0. CreateEntitiesToTheRight_nz0 then walks forward
            // to the high edge, its flag being clear.
            Dispatcher.Call(c, m, 2149299128U);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149300840U;
            SoTN_nz0.CreateEntitiesToTheRight_nz0(c, m);
            // The vertical cursor is only positioned, at the halfword at S1+14 plus 288. No
            // vertical entities are created here.
            c.A0 = a.ReadU16(c.S1 + 14);
            c.A0 = c.A0 + 288U;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149300864U;
            FindFirstEntityAbove_nz0(c, m);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_nz0(CpuContext c, IMemory m) {
            // UpdateRoomPosition_nz0_Impl runs only when PreHook.Run returns true.
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) {
                return;
            }
            UpdateRoomPosition_nz0_Impl(c, m);
        }

        /// <summary>
        /// Extends the entity range on each axis whose signed 32-bit word is non-zero:
        /// 2148073472+30984 horizontally, +30988 vertically. A positive word extends the far edge
        /// (X+320 or Y+288), and a negative one the near edge (X-64 or Y-64). X and Y are the
        /// halfwords at 2147942400+12430 and +12434. Example: X=100 with a positive horizontal word
        /// calls CreateEntitiesToTheRight_nz0 with 420.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_nz0_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2148073472U;
            c.V0 = a.ReadU32(c.V0 + 30984);
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2147942400U;
            c.S0 = c.S0 + 12420U;
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 20, c.RA);
            } else {
                a.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400U;
                c.A0 = a.ReadU16(c.A0 + 12430);
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 320;
                    // Shifting left then arithmetically right passes the edge as a sign-extended
                    // 16-bit value, which is what the walkers compare against.
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149300952U;
                    CreateEntitiesToTheRight_nz0(c, m);
                } else {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149300976U;
                    CreateEntitiesToTheLeft_nz0(c, m);
                }
            }
            c.V0 = 2148073472U;
            c.V0 = a.ReadU32(c.V0 + 30988);
            // A zero vertical word leaves the vertical cursor untouched.
            if (c.V0 != 0) {
                c.A0 = a.ReadU16(c.S0 + 14);
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 288;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149301024U;
                    CreateEntitiesAbove_nz0(c, m);
                } else {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149301048U;
                    CreateEntitiesBelow_nz0(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
