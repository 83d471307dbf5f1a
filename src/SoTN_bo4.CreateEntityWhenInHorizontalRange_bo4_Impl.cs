/*
 * Streams record handling from two lists of 10-byte records as two position halfwords change. A
 * word at 2149384192+12560 points into the list walked by the halfword at record offset 0, and a
 * word at +12564 points into the list walked by the halfword at offset 2. The bytes at +12568 and
 * +12572 record which way each pointer last walked. InitRoomEntities_bo4_Impl picks both lists and
 * primes the pointers; UpdateRoomPosition_bo4_Impl then calls the matching Create routine for each
 * nonzero movement word, and that routine re-seats its pointer first when the walk direction
 * flips. Records that pass a bit-table test go to a range-checking helper for the other axis.
 */
using System.Collections.Frozen;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_bo4 {
        /// <summary>
        /// Takes a record pointer in c.A0 and passes it to CreateEntityFromLayout_bo4 only when its
        /// halfword at offset 0, read as signed, lies within [H-64, H+320], where H is the halfword
        /// at 2147942400+12430. The lower bound is clamped to 0 when its low 16 bits read as
        /// negative. Example: H=40 gives 40-64=-24, so the window becomes [0, 360].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_bo4_Impl(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            // Reserves 24 bytes below c.SP so c.RA can be kept across the call; it is restored at
            // L2, which every exit path reaches.
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            c.V1 = cm.ReadU16(c.V1 + 12430u);
            c.A1 = c.A0;
            cm.WriteU32(c.SP + 16u, c.RA);
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            // Bit 15 of H-64 decides the clamp, so H below 64 (or at least 0x8040) sets the lower
            // bound to 0.
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 320u;
            } else {
                c.A2 = c.V1 + 320u;
                c.A0 = 0u;
            }
            // Both sides are compared as sign-extended 16-bit values, so a record value above
            // 0x7FFF counts as negative and falls below the window.
            c.V1 = (uint)(short)cm.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = cm.ReadU16(c.A1 + 4u);
                    // Only the top three bits of the halfword at offset 6 are kept. 0x8000 skips
                    // the record, 0xA000 creates it unconditionally, and 0 creates it only when
                    // the table entry's halfword at +38 is zero. Every other value (0x2000,
                    // 0x4000, 0x6000, 0xC000, 0xE000) skips it.
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0) {
                        // This branch only recomputes c.V0 and then falls through to L2, so a
                        // value of exactly 0x8000 creates nothing.
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            if (c.V1 != 0u) {
                                goto L2;
                            }
                        } else {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0) {
                                goto L2;
                            }
                            goto L0;
                        }
                        // The byte v at offset 6 indexes a table of 188-byte entries at
                        // 2147942400+25304: (v*2+v)*16 is 48v, minus v gives 47v, and times 4
                        // gives 188v. Example: v=2 gives an offset of 376.
                        c.V1 = cm.ReadU8(c.A1 + 6u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 25304u;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = cm.ReadU16(c.A0 + 38u);
                        // A nonzero halfword at entry+38 suppresses creation for the zero-flag
                        // case.
                        if (c.V0 != 0u) {
                            goto L2;
                        }
                        goto L1;
                        // The 0xA000 case rebuilds the same entry address into c.A0 without
                        // testing +38.
                        L0: ;
                        c.V0 = cm.ReadU8(c.A1 + 6u);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 25304u;
                        c.A0 = c.A0 + c.V0;
                        // CreateEntityFromLayout_bo4 receives the table entry in c.A0 and the
                        // record in c.A1.
                        L1: ;
                        c.RA = 2149288080u;
                        SoTN_bo4.CreateEntityFromLayout_bo4(c, m);
                    }
                }
            }
            L2: ;
            c.RA = cm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        /// <summary>
        /// Advances the pointer word at 2149384192+12560 in 10-byte steps until it reaches a record
        /// whose halfword at offset 0 is at least the sign-extended c.A0; records equal to 0xFFFE
        /// are stepped over regardless. The pointer is reread and rewritten in memory on each pass,
        /// so the result is left there rather than in a register. A value of 0xFFFF compares as
        /// 65535 and stops the walk for any threshold. Example: with threshold 100 over the values
        /// 40, 0xFFFE, 120, the walk stops on the third record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.A1 = 65534u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = cm.ReadU32(c.V1 + 12560u);
                c.V0 = cm.ReadU16(c.V1);
                // 0xFFFE is stepped over even though it exceeds every threshold; the compare
                // computed here is not used.
                if (c.V0 == c.A1) {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0u){
                        break;
                    }
                }
                c.V0 = c.V1 + 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12560u, c.V0);
            }
            return;
        }
        /// <summary>
        /// Mirrors the forward walk on the same pointer. It moves back 10 bytes at a time while the
        /// halfword at offset 0 is greater than the sign-extended c.A0 or equals 0xFFFF. It stops
        /// on a value at or below the threshold, or on 0xFFFE. Example: with threshold 100, walking
        /// back over 300, 0xFFFF, 90 stops on 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = cm.ReadU32(c.A1 + 12560u);
                c.V1 = cm.ReadU16(c.A1);
                if (c.V1 == c.A3) {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    // 0xFFFE ends the backward walk, in the same way that 0xFFFF ends the forward
                    // loops.
                    if (c.V0 == 0u || c.V1 == c.A2) {
                        break;
                    }
                }
                c.V0 = c.A1 - 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12560u, c.V0);
            }
            return;
        }
        /// <summary>
        /// Walks the horizontal pointer forward and hands each record whose offset-0 halfword is at
        /// most the sign-extended c.A0 to CreateEntityWhenInVerticalRange_bo4, unless that record's
        /// bit-table bit is set. It stops on 0xFFFF or on the first value beyond c.A0, leaving the
        /// pointer on the first record not yet handled, so the next call resumes there. When the
        /// byte at +12568 is nonzero (set by CreateEntitiesToTheLeft_bo4), the pointer is first
        /// re-seated with FindFirstEntityToTheRight_bo4 at c.A0 minus the halfword at
        /// 2148073472+30984, and the byte is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.V0 = 2149384192u;
            c.V0 = cm.ReadU8(c.V0 + 12568u);
            c.SP = c.SP - 32u;
            // c.S0 and c.S1 are saved at c.SP+16 and +20 because the loop keeps the bound and the
            // bit-table base in them across calls.
            cm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            cm.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u) {
                cm.WriteU32(c.SP + 20u, c.S1);
            } else {
                cm.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = cm.ReadU16(c.A0 + 30984u);
                // The subtraction is done in 32 bits and then sign-extended from 16, so the
                // re-seat threshold wraps like a 16-bit value.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149288320u;
                FindFirstEntityToTheRight_bo4(c, m);
                c.At = 2149384192u;
                cm.WriteU8(c.At + 12568u, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            // c.S1 is the base of a table of 32-bit bit words, indexed by each record's high byte
            // at offset 6.
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = cm.ReadU32(c.A1 + 12560u);
                c.V1 = cm.ReadU16(c.A1);
                c.V0 = 65535u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    break;
                }
                // The high byte h of the halfword at offset 6 selects bit h-1 of the table,
                // because (h+255)&255 is h-1 mod 256 and (h+255)&31 is (h-1)&31. h=0 gives 255,
                // which skips the test. Example: h=37 gives 36, so word 1 at c.S1+4, bit 4; a set
                // bit skips the record.
                c.V0 = cm.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = cm.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) {
                        goto L0;
                    }
                }
                // The record pointer is passed in c.A0.
                c.A0 = c.A1;
                c.RA = 2149288456u;
                SoTN_bo4.CreateEntityWhenInVerticalRange_bo4(c, m);
                // The pointer is reread from memory after the call rather than taken from c.A1, so
                // the step applies to whatever the word holds on return.
                L0: ;
                c.V0 = 2149384192u;
                c.V0 = cm.ReadU32(c.V0 + 12560u);
                c.V0 = c.V0 + 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12560u, c.V0);
            }
            c.RA = cm.ReadU32(c.SP + 24u);
            c.S1 = cm.ReadU32(c.SP + 20u);
            c.S0 = cm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        /// <summary>
        /// Backward counterpart of CreateEntitiesToTheRight_bo4 on the same pointer. It clamps c.A0
        /// to 0 when its low 16 bits read as negative. When the byte at +12568 is zero, it re-seats
        /// the pointer with FindFirstEntityToTheLeft_bo4 and then sets the byte to 1. It steps back
        /// 10 bytes per record until it meets 0xFFFE or a value below the bound, applying the same
        /// bit-table test and vertical-range call to each record in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.SP = c.SP - 32u;
            cm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            cm.WriteU32(c.SP + 24u, c.RA);
            if ((int)c.A0 >= 0) {
                cm.WriteU32(c.SP + 20u, c.S1);
            } else {
                cm.WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }
            c.V0 = 2149384192u;
            c.V0 = cm.ReadU8(c.V0 + 12568u);
            // A zero byte means the pointer was last left by a forward walk or by
            // InitRoomEntities_bo4_Impl, so it must be re-seated before walking back; setting the
            // byte to 1 lets later backward calls skip this step.
            if (c.V0 != 0u) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = cm.ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149288592u;
                FindFirstEntityToTheLeft_bo4(c, m);
                c.V0 = 1u;
                c.At = 2149384192u;
                cm.WriteU8(c.At + 12568u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = cm.ReadU32(c.A1 + 12560u);
                c.V1 = cm.ReadU16(c.A1);
                c.V0 = 65534u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0u) {
                    break;
                }
                c.V0 = cm.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = cm.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 2149288732u;
                SoTN_bo4.CreateEntityWhenInVerticalRange_bo4(c, m);
                L0: ;
                c.V0 = 2149384192u;
                c.V0 = cm.ReadU32(c.V0 + 12560u);
                c.V0 = c.V0 - 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12560u, c.V0);
            }
            c.RA = cm.ReadU32(c.SP + 24u);
            c.S1 = cm.ReadU32(c.SP + 20u);
            c.S0 = cm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        /// <summary>
        /// Same walk as FindFirstEntityToTheRight_bo4, applied to the vertical pointer at
        /// 2149384192+12564 and the halfword at record offset 2. It steps forward past 0xFFFE and
        /// past values below the sign-extended c.A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.A1 = 65534u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = cm.ReadU32(c.V1 + 12564u);
                c.V0 = cm.ReadU16(c.V1 + 2u);
                if (c.V0 == c.A1) {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0u){
                        break;
                    }
                }
                c.V0 = c.V1 + 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12564u, c.V0);
            }
            return;
        }
        /// <summary>
        /// Same walk as FindFirstEntityToTheLeft_bo4, applied to the vertical pointer and the
        /// halfword at offset 2. It steps back while the value exceeds c.A0 or is 0xFFFF, and stops
        /// at a lower-or-equal value or at 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = cm.ReadU32(c.A1 + 12564u);
                c.V1 = cm.ReadU16(c.A1 + 2u);
                if (c.V1 == c.A3) {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u || c.V1 == c.A2) {
                        break;
                    }
                }
                c.V0 = c.A1 - 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12564u, c.V0);
            }
            return;
        }
        /// <summary>
        /// Forward walk over the vertical pointer using the halfword at offset 2, with the same
        /// bit-table test as the horizontal walks. It hands records to
        /// CreateEntityWhenInHorizontalRange_bo4 and stops on 0xFFFF or on a value beyond the
        /// sign-extended c.A0. Its direction byte is the one at +12572, and its re-seat threshold
        /// subtracts the halfword at 2148073472+30988.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.V0 = 2149384192u;
            c.V0 = cm.ReadU8(c.V0 + 12572u);
            c.SP = c.SP - 32u;
            cm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            cm.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u) {
                cm.WriteU32(c.SP + 20u, c.S1);
            } else {
                cm.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = cm.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149289012u;
                // The re-seat goes through Dispatcher.Call with a fixed target address rather than
                // a direct call; the direction byte is then cleared.
                Dispatcher.Call(c, m, 2149288788u);
                c.At = 2149384192u;
                cm.WriteU8(c.At + 12572u, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = cm.ReadU32(c.A1 + 12564u);
                c.V1 = cm.ReadU16(c.A1 + 2u);
                c.V0 = 65535u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    break;
                }
                c.V0 = cm.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = cm.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 2149289148u;
                SoTN_bo4.CreateEntityWhenInHorizontalRange_bo4(c, m);
                L0: ;
                c.V0 = 2149384192u;
                c.V0 = cm.ReadU32(c.V0 + 12564u);
                c.V0 = c.V0 + 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12564u, c.V0);
            }
            c.RA = cm.ReadU32(c.SP + 24u);
            c.S1 = cm.ReadU32(c.SP + 20u);
            c.S0 = cm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        /// <summary>
        /// Backward walk over the vertical pointer, mirroring CreateEntitiesToTheLeft_bo4. c.A0 is
        /// clamped to 0 when it is negative as 16 bits. When the byte at +12572 is zero, the
        /// pointer is re-seated with FindFirstEntityBelow_bo4 and the byte is set to 1. Records are
        /// then handled until 0xFFFE or a value below the bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_bo4(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.SP = c.SP - 32u;
            cm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            cm.WriteU32(c.SP + 24u, c.RA);
            if ((int)c.A0 >= 0) {
                cm.WriteU32(c.SP + 20u, c.S1);
            } else {
                cm.WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }
            c.V0 = 2149384192u;
            c.V0 = cm.ReadU8(c.V0 + 12572u);
            if (c.V0 != 0u) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = cm.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149289284u;
                FindFirstEntityBelow_bo4(c, m);
                c.V0 = 1u;
                c.At = 2149384192u;
                cm.WriteU8(c.At + 12572u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = cm.ReadU32(c.A1 + 12564u);
                c.V1 = cm.ReadU16(c.A1 + 2u);
                c.V0 = 65534u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0u) {
                    break;
                }
                c.V0 = cm.ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = cm.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 2149289424u;
                SoTN_bo4.CreateEntityWhenInHorizontalRange_bo4(c, m);
                L0: ;
                c.V0 = 2149384192u;
                c.V0 = cm.ReadU32(c.V0 + 12564u);
                c.V0 = c.V0 - 10u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12564u, c.V0);
            }
            c.RA = cm.ReadU32(c.SP + 24u);
            c.S1 = cm.ReadU32(c.SP + 20u);
            c.S0 = cm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        /// <summary>
        /// Runs InitRoomEntities_bo4_Impl and then WidescreenPatch.PostInitRoomEntities, in that
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_bo4(CpuContext c, IMemory m) {
            InitRoomEntities_bo4_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Takes an index in c.A0 and loads the horizontal and vertical list pointers from two
        /// 32-bit tables at 2149056512+392 and +604, then stores them in the pointer words. Unless
        /// the first horizontal halfword is 0xFFFE, that list is a weighted choice. The first
        /// halfword is skipped, Random_bo4 &amp; 255 is reduced by successive 6-byte entries, and
        /// the entry where the value goes negative supplies the real horizontal list; the number of
        /// entries passed selects the vertical list. The method then clears both direction bytes,
        /// seats and fills the horizontal list, and runs the vertical setup through
        /// Dispatcher.Call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_bo4_Impl(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.SP = c.SP - 32u;
            c.A0 = c.A0 << 2;
            cm.WriteU32(c.SP + 24u, c.RA);
            cm.WriteU32(c.SP + 20u, c.S1);
            cm.WriteU32(c.SP + 16u, c.S0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            // c.A0 was scaled by 4 above, so each load picks the index-th 32-bit word of its
            // table.
            c.A1 = cm.ReadU32(c.At + 392u);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = cm.ReadU32(c.At + 604u);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 12420u;
            c.At = 2149384192u;
            cm.WriteU32(c.At + 12560u, c.A1);
            c.At = 2149384192u;
            cm.WriteU32(c.At + 12564u, c.V0);
            c.V1 = cm.ReadU16(c.A1);
            c.V0 = 65534u;
            // When the first halfword is 0xFFFE, the loaded pointers are used as they are.
            if (c.V1 == c.V0) {
                c.V0 = c.A1 + 2u;
            } else {
                c.V0 = c.A1 + 2u;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12560u, c.V0);
                c.RA = 2149289580u;
                Random_bo4(c, m);
                // The random value r is 0..255 and is reduced by each weight in turn. The loop
                // stops on the first entry that takes the running value below zero as a signed
                // 16-bit number, with c.A1 counting the entries passed.
                c.A0 = c.V0 & 255u;
                c.A1 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = 2149384192u;
                    c.V1 = cm.ReadU32(c.V1 + 12560u);
                    // Each entry is a weight followed by two halfwords. The pointer word moves
                    // past the weight before the test and to the next 6-byte entry after it; on
                    // exit, only the loop's c.V1 is used.
                    c.V0 = c.V1 + 2u;
                    c.At = 2149384192u;
                    cm.WriteU32(c.At + 12560u, c.V0);
                    c.V0 = cm.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V1 + 6u;
                        break;
                    }
                    c.V0 = c.V1 + 6u;
                    c.At = 2149384192u;
                    cm.WriteU32(c.At + 12560u, c.V0);
                    c.A1 = c.A1 + 1u;
                }
                // The chosen entry's halfwords at +2 (low) and +4 (high) form the new horizontal
                // list pointer. Example: r=48 with weights 40 and 20 passes the first entry
                // (48-40=8) and stops on the second (8-20=-12), with c.A1=1.
                c.V0 = cm.ReadU16(c.V1 + 4u);
                c.V1 = cm.ReadU16(c.V1 + 2u);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12560u, c.V0);
                c.V0 = c.A1 << 16;
                // Shifting the count left 16 and then arithmetically right 14 multiplies it by 4
                // and keeps its sign. The vertical pointer is assembled from the halfwords at
                // base+4+4*count, low at +0 and high at +2; with c.A1=1 that address is base+8.
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149384192u;
                c.V1 = cm.ReadU32(c.V1 + 12564u);
                c.V0 = c.V0 + 4u;
                c.V0 = c.V0 + c.V1;
                c.V1 = cm.ReadU16(c.V0 + 2u);
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12564u, c.V0);
                c.V0 = cm.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149384192u;
                cm.WriteU32(c.At + 12564u, c.V1);
            }
            // H is the halfword at 2147942400+12430, the same value
            // CreateEntityWhenInHorizontalRange_bo4_Impl tests, so the starting window matches its
            // [H-64, H+320] range, including the clamp to 0.
            c.A0 = cm.ReadU16(c.S1 + 10u);
            c.V0 = c.A0 - 64u;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0 + 320u;
            } else {
                c.S0 = c.A0 + 320u;
                c.A1 = 0u;
            }
            c.A0 = c.A1 << 16;
            c.At = 2149384192u;
            // Both direction bytes are cleared so the forward Create routines will not re-seat the
            // pointers; the forward seat is done explicitly next.
            cm.WriteU8(c.At + 12568u, (byte)0);
            c.At = 2149384192u;
            cm.WriteU8(c.At + 12572u, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149289796u;
            // Seats the horizontal pointer on the first record at or beyond the clamped lower
            // bound, then creates every record up to H+320.
            FindFirstEntityToTheRight_bo4(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149289808u;
            CreateEntitiesToTheRight_bo4(c, m);
            c.A0 = cm.ReadU16(c.S1 + 14u);
            c.A0 = c.A0 + 288u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149289832u;
            // Uses the same fixed Dispatcher.Call target as the re-seat in
            // CreateEntitiesAbove_bo4, with the halfword at 2147942400+12434 plus 288 in c.A0.
            Dispatcher.Call(c, m, 2149288788u);
            c.RA = cm.ReadU32(c.SP + 24u);
            c.S1 = cm.ReadU32(c.SP + 20u);
            c.S0 = cm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        /// <summary>
        /// PreHook.Run decides whether the default path runs; when it returns false,
        /// UpdateRoomPosition_bo4_Impl is skipped entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_bo4(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) {
                return;
            }
            UpdateRoomPosition_bo4_Impl(c, m);
        }

        /// <summary>
        /// Reads two signed 32-bit words at 2148073472+30984 and +30988, and for each one that is
        /// nonzero, handles records along that axis. A positive first word calls
        /// CreateEntitiesToTheRight_bo4 with H+320; a negative one goes through Dispatcher.Call
        /// with H-64. The second word picks CreateEntitiesAbove_bo4 with V+288 when positive or
        /// CreateEntitiesBelow_bo4 with V-64 when negative. H and V are the halfwords at
        /// 2147942400+12430 and +12434, and a zero word leaves that axis untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_bo4_Impl(CpuContext c, IMemory m) {
            PSMemory cm = (PSMemory)m; // split helper downcast to avoid IMemory vtable dispatch
            c.V0 = 2148073472u;
            c.V0 = cm.ReadU32(c.V0 + 30984u);
            c.SP = c.SP - 24u;
            cm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 12420u;
            if (c.V0 == 0u) {
                cm.WriteU32(c.SP + 20u, c.RA);
            } else {
                cm.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 = cm.ReadU16(c.A0 + 12430u);
                // The sign test is on the full 32-bit word, while the bound passed on is
                // sign-extended from 16 bits. Example: H=500 with a positive word passes 820.
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 320u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149289920u;
                    CreateEntitiesToTheRight_bo4(c, m);
                } else {
                    c.A0 = c.A0 - 64u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149289944u;
                    Dispatcher.Call(c, m, 2149288512u);
                }
            }
            c.V0 = 2148073472u;
            c.V0 = cm.ReadU32(c.V0 + 30988u);
            if (c.V0 != 0u) {
                c.A0 = cm.ReadU16(c.S0 + 14u);
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 288u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149289992u;
                    CreateEntitiesAbove_bo4(c, m);
                } else {
                    // Both bounds wrap as 16-bit values; V=20 gives -44 here, and
                    // CreateEntitiesBelow_bo4 then clamps it to 0.
                    c.A0 = c.A0 - 64u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149290016u;
                    CreateEntitiesBelow_bo4(c, m);
                }
            }
            c.RA = cm.ReadU32(c.SP + 20u);
            c.S0 = cm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
    }
}
