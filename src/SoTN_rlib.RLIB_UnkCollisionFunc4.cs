/*
 * Runs a set of entity routines on a register context (CpuContext) and PSMemory. Each public
 * routine lowers SP to make a frame, saves the S registers and RA it uses, runs its body, then
 * restores them and raises SP. RLIB_UnkCollisionFunc4 picks one of four direction cases from its
 * argument. Each case probes through a function pointer read from a fixed global, then moves two
 * words of a shared record through four small transfer helpers, and the routine returns a packed
 * byte in V0. Two update routines set an entity up while its +44 halfword is zero and update it
 * afterwards; MakeEntityFromId fills one entity from another, and MakeExplosions allocates up to
 * six entities in a polled loop.
 */
using global::System.Runtime.CompilerServices;
using global::ZalriVel.Runtime.Dispatch;
using ___Dispatcher = global::ZalriVel.Runtime.Dispatch.Dispatcher;
using global::ZalriVel.Runtime.Memory;
using global::ZalriVel.Runtime.Context;
namespace Recompiled
{

    public static partial class SoTN_rlib {
        /// <summary>
        /// Calls func_801A632C and then uses the low two bits of the A0 argument to choose Case0 to
        /// Case3. S1 holds the probe flags, S2 is 0, 0x40 or 0x80, and S4 and S5 start at zero; the
        /// case and the flag checks below fill them. The result in V0 is (S0 + S2 + S4 + S5) &amp;
        /// 0xFF, where S0 is the final direction value 0 to 3 that the case picked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_UnkCollisionFunc4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Reserves an 88-byte frame. S0 to S5 and RA go to SP+56..SP+80 so the caller's values
            // survive, and SP+16 onward serves as the output buffer for the probe calls.
            c.SP = unchecked(c.SP - 88u);
            mem.WriteU32(unchecked(c.SP + 56u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(unchecked(c.SP + 80u), c.RA);
            mem.WriteU32(unchecked(c.SP + 76u), c.S5);
            mem.WriteU32(unchecked(c.SP + 72u), c.S4);
            mem.WriteU32(unchecked(c.SP + 68u), c.S3);
            mem.WriteU32(unchecked(c.SP + 64u), c.S2);
            mem.WriteU32(unchecked(c.SP + 60u), c.S1);
            // RA holds the address control returns to; the caller's RA is already saved at SP+80.
            c.RA = 0x801aa6e8;
            func_801A632C(c, m);
            c.S2 = c.S2 & 0u;
            c.S4 = c.S4 & 0u;
            c.S5 = c.S5 & 0u;
            // S0 was copied from A0 before the call. The mask keeps only 0 to 3, so exactly one
            // case below runs. Example: A0 = 6 gives 2, which takes Case2.
            c.S0 = c.S0 & 0x3u;
            c.V1 = c.S0 & 0xFFu;
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                // S1 is only set when a first probe hits, so clearing it here keeps a miss from
                // leaving stale flag bits for the checks below.
                c.S1 = c.S1 & 0u;
                UnkCollisionFunc4_Case1(c, m);
            }
            else {
                c.S1 = c.S1 & 0u;
                c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    // Case0 and Case3 do not set A2 themselves and depend on it pointing at the
                    // SP+16 buffer here; Case1 and Case2 set it on entry.
                    c.A2 = unchecked(c.SP + 16u);
                    if (c.V1 == 0u) {
                        UnkCollisionFunc4_Case0(c, m);
                    }
                }
                else {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x3u;
                        UnkCollisionFunc4_Case2(c, m);
                    }
                    else {
                        c.V0 = 0x3u;
                        c.A2 = unchecked(c.SP + 16u);
                        if (c.V1 == c.V0) {
                            UnkCollisionFunc4_Case3(c, m);
                        }
                    }
                }
            }
            // Each test overwrites the previous choice. For S4 the priority is 0x2000 (12) over
            // 0x1000 (8) over 0x8000 (4); for S5 it is 0x4000 (16) over 0x800 (32). Example: S1 =
            // 0x9000 sets S4 to 4, then to 8, leaving 8.
            c.V0 = c.S1 & 0x8000u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 0x1000u;
            }
            else {
                c.V0 = c.S1 & 0x1000u;
                c.S4 = 0x4u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 0x2000u;
            }
            else {
                c.V0 = c.S1 & 0x2000u;
                c.S4 = 0x8u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 0x800u;
            }
            else {
                c.V0 = c.S1 & 0x800u;
                c.S4 = 0xCu;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 0x4000u;
            }
            else {
                c.V0 = c.S1 & 0x4000u;
                c.S5 = 0x20u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S0 + c.S2;
            }
            else {
                c.V0 = c.S0 + c.S2;
                c.S5 = 0x10u;
            }
            // Example: a Case0 hit with a positive +8 word gives S0 = 2 and S2 = 0x40; with S4 = 8
            // and S5 = 0 the result is 2 + 0x40 + 8 = 0x4A.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            // Only V0 carries the result out; the loads below put the caller's RA and S0 to S5
            // back.
            c.V0 = c.S0 & 0xFFu;
            c.RA = mem.ReadU32(unchecked(c.SP + 80u));
            c.S5 = mem.ReadU32(unchecked(c.SP + 76u));
            c.S4 = mem.ReadU32(unchecked(c.SP + 72u));
            c.S3 = mem.ReadU32(unchecked(c.SP + 68u));
            c.S2 = mem.ReadU32(unchecked(c.SP + 64u));
            c.S1 = mem.ReadU32(unchecked(c.SP + 60u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 56u));
            c.SP = unchecked(c.SP + 88u);
        }

        /// <summary>
        /// Probes with the +6 halfword raised by 3, writing that value back into the record before
        /// the call. The probe's address is read from the global word at S3. The probe gets A0 =
        /// the sign-extended +2 halfword, A1 = the adjusted +6, A2 = the SP+16 buffer and A3 = 0.
        /// The buffer's first word is then read as the result.
        /// </summary>
        private static void UnkCollisionFunc4_Case0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A3 = c.A3 & 0u;
            c.V0 = 0x80070000u;
            // All four cases and all four helpers reach the same record through this global
            // pointer, so their writes to offsets 0, 2, 4, 6, 8 and 12 act on one shared object.
            c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
            c.S3 = 0x80040000u;
            c.S3 = unchecked(c.S3 - 0x3844u);
            c.A1 = mem.ReadU16(unchecked(c.V0 + 6u));
            c.A0 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 2u));
            c.A1 = c.A1 + 3u;
            mem.WriteU16(unchecked(c.V0 + 6u), (ushort)c.A1);
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword,
            // matching the truncated value just stored. Example: +6 = 0xFFFE plus 3 is 0x10001;
            // the store keeps 0x0001 and the shifts give 1.
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801aa778;
            ___Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.A2 = unchecked(c.SP + 16u);
            // A nonzero first word means the first probe hit. Zero takes the miss branch, which
            // subtracts the +8 word from the +0 word instead.
            if (c.V0 != 0u) {
                c.A3 = c.A3 & 0u;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
                // S1 keeps the low halfword of the first result for the flag checks in the caller.
                // The halfword at SP+40, read from the buffer the probe filled, is added to +6,
                // and the second probe sits 4 below that new value.
                c.S1 = mem.ReadU16(unchecked(c.SP + 16u));
                c.V1 = mem.ReadU16(unchecked(c.SP + 40u));
                c.A1 = mem.ReadU16(unchecked(c.V0 + 6u));
                c.A0 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 2u));
                c.A1 = c.A1 + c.V1;
                mem.WriteU16(unchecked(c.V0 + 6u), (ushort)c.A1);
                c.A1 = unchecked(c.A1 - 0x4u);
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801aa7c4;
                ___Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
                c.V0 = c.V0 & 0x2u;
                // Only when bit 1 of the second result is set is the +8 word moved. Otherwise S0
                // keeps direction 0 and S2 stays 0.
                if (c.V0 != 0u) {
                    c.V0 = c.S1 & 0x8000u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(unchecked(c.V1 - 0x3c48u));
                    c.V0 = mem.ReadU32(unchecked(c.V1 + 0x8u));
                    // A +8 word of zero or less is negated to make it nonnegative and selects S0 =
                    // 3; a positive word selects 2. Example: -5 becomes 5, S0 = 3, and
                    // NegateVelocityXToY then leaves +0xc = -5 and +8 = 0.
                    if ((int)c.V0 <= (int)0u) {
                        c.S2 = 0x40u;
                        c.S0 = 0x3u;
                        c.V0 = unchecked(0u - c.V0);
                        mem.WriteU32(unchecked(c.V1 + 0x8u), c.V0);
                    }
                    else {
                        c.S2 = 0x40u;
                        c.S0 = 0x2u;
                    }
                    UnkCollisionFunc4_NegateVelocityXToY(c, m);
                }
            }
            else {
                // On a miss, the +0 word is reduced by the +8 word before any sign change, and the
                // S0 mapping is the reverse of the hit branch. Example: +0 = 100 and +8 = -5 store
                // 105, +8 becomes 5 and S0 = 2; MoveVelocityXToY then moves 5 into +0xc.
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(unchecked(c.A0 - 0x3c48u));
                c.S2 = 0x80u;
                c.V0 = mem.ReadU32(unchecked(c.A0 + 0u));
                c.V1 = mem.ReadU32(unchecked(c.A0 + 0x8u));
                c.A1 = mem.ReadU32(unchecked(c.A0 + 0x8u));
                c.V0 = unchecked(c.V0 - c.V1);
                if ((int)c.A1 <= (int)0u) {
                    mem.WriteU32(unchecked(c.A0 + 0u), c.V0);
                    c.S0 = 0x2u;
                    c.V0 = unchecked(0u - c.A1);
                    mem.WriteU32(unchecked(c.A0 + 0x8u), c.V0);
                }
                else {
                    mem.WriteU32(unchecked(c.A0 + 0u), c.V0);
                    c.S0 = 0x3u;
                }
                UnkCollisionFunc4_MoveVelocityXToY(c, m);
            }
        }

        /// <summary>
        /// Mirror of Case0. The first probe is 3 below the +6 halfword, and the second is at that
        /// value plus the buffer halfword at SP+48, plus 4. The helpers are swapped: a hit copies
        /// the +8 word into +0xc unchanged, and a miss copies it negated.
        /// </summary>
        private static void UnkCollisionFunc4_Case1(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A2 = unchecked(c.SP + 16u);
            c.A3 = c.A3 & 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
            c.S3 = 0x80040000u;
            c.S3 = unchecked(c.S3 - 0x3844u);
            c.A1 = mem.ReadU16(unchecked(c.V0 + 6u));
            c.A0 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 2u));
            c.A1 = unchecked(c.A1 - 0x3u);
            mem.WriteU16(unchecked(c.V0 + 6u), (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801aa884;
            ___Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.A2 = unchecked(c.SP + 16u);
            if (c.V0 != 0u) {
                c.A3 = c.A3 & 0u;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
                c.S1 = mem.ReadU16(unchecked(c.SP + 16u));
                c.V1 = mem.ReadU16(unchecked(c.SP + 48u));
                c.A1 = mem.ReadU16(unchecked(c.V0 + 6u));
                c.A0 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 2u));
                c.A1 = c.A1 + c.V1;
                mem.WriteU16(unchecked(c.V0 + 6u), (ushort)c.A1);
                // The 4 is added after the store, so the record keeps the plain sum while the
                // probe point sits 4 beyond it.
                c.A1 = c.A1 + 0x4u;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801aa8d0;
                ___Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
                c.V0 = c.V0 & 0x2u;
                if (c.V0 != 0u) {
                    c.V0 = c.S1 & 0x8000u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(unchecked(c.V1 - 0x3c48u));
                    c.V0 = mem.ReadU32(unchecked(c.V1 + 0x8u));
                    if ((int)c.V0 <= (int)0u) {
                        c.S2 = 0x40u;
                        c.S0 = 0x3u;
                        c.V0 = unchecked(0u - c.V0);
                        mem.WriteU32(unchecked(c.V1 + 0x8u), c.V0);
                    }
                    else {
                        c.S2 = 0x40u;
                        c.S0 = 0x2u;
                    }
                    UnkCollisionFunc4_MoveVelocityXToY(c, m);
                }
            }
            else {
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(unchecked(c.A0 - 0x3c48u));
                c.S2 = 0x80u;
                c.V0 = mem.ReadU32(unchecked(c.A0 + 0u));
                c.V1 = mem.ReadU32(unchecked(c.A0 + 0x8u));
                c.A1 = mem.ReadU32(unchecked(c.A0 + 0x8u));
                c.V0 = unchecked(c.V0 - c.V1);
                if ((int)c.A1 <= (int)0u) {
                    mem.WriteU32(unchecked(c.A0 + 0u), c.V0);
                    c.S0 = 0x2u;
                    c.V0 = unchecked(0u - c.A1);
                    mem.WriteU32(unchecked(c.A0 + 0x8u), c.V0);
                }
                else {
                    mem.WriteU32(unchecked(c.A0 + 0u), c.V0);
                    c.S0 = 0x3u;
                }
                UnkCollisionFunc4_NegateVelocityXToY(c, m);
            }
        }

        /// <summary>
        /// Same scheme on the other axis. The +2 halfword is adjusted (+3, then plus the SP+36
        /// halfword, probing 4 below) and the +6 halfword goes sign-extended in A1. On a hit, a
        /// +0xc word of zero or less gives S0 = 1 and a positive one gives 0; a miss reverses this
        /// and subtracts +0xc from +4.
        /// </summary>
        private static void UnkCollisionFunc4_Case2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A2 = unchecked(c.SP + 16u);
            c.A3 = c.A3 & 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
            c.S3 = 0x80040000u;
            c.S3 = unchecked(c.S3 - 0x3844u);
            c.A0 = mem.ReadU16(unchecked(c.V0 + 2u));
            c.A1 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 6u));
            c.A0 = c.A0 + 3u;
            mem.WriteU16(unchecked(c.V0 + 2u), (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801aa9c4;
            ___Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.A2 = unchecked(c.SP + 16u);
            if (c.V0 != 0u) {
                c.A3 = c.A3 & 0u;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
                c.S1 = mem.ReadU16(unchecked(c.SP + 16u));
                c.V1 = mem.ReadU16(unchecked(c.SP + 36u));
                c.A0 = mem.ReadU16(unchecked(c.V0 + 2u));
                c.A1 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 6u));
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(unchecked(c.V0 + 2u), (ushort)c.A0);
                c.A0 = unchecked(c.A0 - 0x4u);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801aaa10;
                ___Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
                // On this axis bit 0 of the second result gates the change, where Case0 and Case1
                // test bit 1.
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0u) {
                    c.V0 = c.S1 & 0x8000u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(unchecked(c.V1 - 0x3c48u));
                    c.V0 = mem.ReadU32(unchecked(c.V1 + 0xcu));
                    if ((int)c.V0 <= (int)0u) {
                        c.S2 = 0x40u;
                        c.S0 = 0x1u;
                        c.V0 = unchecked(0u - c.V0);
                        mem.WriteU32(unchecked(c.V1 + 0xcu), c.V0);
                    }
                    else {
                        c.S2 = 0x40u;
                        c.S0 = 0u;
                    }
                    UnkCollisionFunc4_NegateVelocityYToX(c, m);
                }
            }
            else {
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(unchecked(c.A0 - 0x3c48u));
                c.S2 = 0x80u;
                c.V0 = mem.ReadU32(unchecked(c.A0 + 0x4u));
                c.V1 = mem.ReadU32(unchecked(c.A0 + 0xcu));
                c.A1 = mem.ReadU32(unchecked(c.A0 + 0xcu));
                c.V0 = unchecked(c.V0 - c.V1);
                if ((int)c.A1 <= (int)0u) {
                    mem.WriteU32(unchecked(c.A0 + 0x4u), c.V0);
                    c.S0 = 0u;
                    c.V0 = unchecked(0u - c.A1);
                    mem.WriteU32(unchecked(c.A0 + 0xcu), c.V0);
                }
                else {
                    mem.WriteU32(unchecked(c.A0 + 0x4u), c.V0);
                    c.S0 = 0x1u;
                }
                UnkCollisionFunc4_MoveVelocityYToX(c, m);
            }
        }

        /// <summary>
        /// Mirror of Case2. The first probe is 3 below the +2 halfword, and the second is at that
        /// value plus the SP+44 halfword, plus 4. Like Case0, it relies on the A2 buffer pointer
        /// set by the caller. A hit moves +0xc into +8 unchanged and a miss moves it negated.
        /// </summary>
        private static void UnkCollisionFunc4_Case3(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A3 = c.A3 & 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
            c.S3 = 0x80040000u;
            c.S3 = unchecked(c.S3 - 0x3844u);
            c.A0 = mem.ReadU16(unchecked(c.V0 + 2u));
            c.A1 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 6u));
            c.A0 = unchecked(c.A0 - 0x3u);
            mem.WriteU16(unchecked(c.V0 + 2u), (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801aaacc;
            ___Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.A2 = unchecked(c.SP + 16u);
            if (c.V0 != 0u) {
                c.A3 = c.A3 & 0u;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
                c.S1 = mem.ReadU16(unchecked(c.SP + 16u));
                c.V1 = mem.ReadU16(unchecked(c.SP + 44u));
                c.A0 = mem.ReadU16(unchecked(c.V0 + 2u));
                c.A1 = (uint)(int)(short)mem.ReadU16(unchecked(c.V0 + 6u));
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(unchecked(c.V0 + 2u), (ushort)c.A0);
                c.A0 = c.A0 + 0x4u;
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU32(unchecked(c.S3 + 0u));
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801aab18;
                ___Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(unchecked(c.SP + 16u));
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0u) {
                    c.V0 = c.S1 & 0x8000u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(unchecked(c.V1 - 0x3c48u));
                    c.V0 = mem.ReadU32(unchecked(c.V1 + 0xcu));
                    if ((int)c.V0 <= (int)0u) {
                        c.S2 = 0x40u;
                        c.S0 = 0x1u;
                        c.V0 = unchecked(0u - c.V0);
                        mem.WriteU32(unchecked(c.V1 + 0xcu), c.V0);
                    }
                    else {
                        c.S2 = 0x40u;
                        c.S0 = 0u;
                    }
                    UnkCollisionFunc4_MoveVelocityYToX(c, m);
                }
            }
            else {
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(unchecked(c.A0 - 0x3c48u));
                c.S2 = 0x80u;
                c.V0 = mem.ReadU32(unchecked(c.A0 + 0x4u));
                c.V1 = mem.ReadU32(unchecked(c.A0 + 0xcu));
                c.A1 = mem.ReadU32(unchecked(c.A0 + 0xcu));
                c.V0 = unchecked(c.V0 - c.V1);
                if ((int)c.A1 <= (int)0u) {
                    mem.WriteU32(unchecked(c.A0 + 0x4u), c.V0);
                    c.S0 = 0u;
                    c.V0 = unchecked(0u - c.A1);
                    mem.WriteU32(unchecked(c.A0 + 0xcu), c.V0);
                }
                else {
                    mem.WriteU32(unchecked(c.A0 + 0x4u), c.V0);
                    c.S0 = 0x1u;
                }
                UnkCollisionFunc4_NegateVelocityYToX(c, m);
            }
        }

        /// <summary>
        /// Moves the +8 word into +0xc and zeroes +8. The cases call it after possibly negating +8,
        /// so the moved value carries the sign they chose.
        /// </summary>
        private static void UnkCollisionFunc4_MoveVelocityXToY(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
            c.V1 = mem.ReadU32(unchecked(c.V0 + 0x8u));
            mem.WriteU32(unchecked(c.V0 + 0x8u), 0x0u);
            mem.WriteU32(unchecked(c.V0 + 0xcu), c.V1);
        }

        /// <summary>
        /// Stores the negation into +0xc instead. Example: +8 = 7 ends as +8 = 0 and +0xc = -7.
        /// </summary>
        private static void UnkCollisionFunc4_NegateVelocityXToY(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(unchecked(c.V1 - 0x3c48u));
            c.V0 = mem.ReadU32(unchecked(c.V1 + 0x8u));
            mem.WriteU32(unchecked(c.V1 + 0x8u), 0x0u);
            c.V0 = unchecked(0u - c.V0);
            mem.WriteU32(unchecked(c.V1 + 0xcu), c.V0);
        }

        /// <summary>
        /// Counterpart for Case2 and Case3: moves the +0xc word into +8 unchanged and zeroes +0xc.
        /// </summary>
        private static void UnkCollisionFunc4_MoveVelocityYToX(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 0x3c48u));
            c.V1 = mem.ReadU32(unchecked(c.V0 + 0xcu));
            mem.WriteU32(unchecked(c.V0 + 0xcu), 0x0u);
            mem.WriteU32(unchecked(c.V0 + 0x8u), c.V1);
        }

        /// <summary>
        /// Negated form. Example: +0xc = 3 ends as +0xc = 0 and +8 = -3.
        /// </summary>
        private static void UnkCollisionFunc4_NegateVelocityYToX(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(unchecked(c.V1 - 0x3c48u));
            c.V0 = mem.ReadU32(unchecked(c.V1 + 0xcu));
            mem.WriteU32(unchecked(c.V1 + 0xcu), 0x0u);
            c.V0 = unchecked(0u - c.V0);
            mem.WriteU32(unchecked(c.V1 + 0x8u), c.V0);
        }

        /// <summary>
        /// Handles the entity in A0 in two stages. While the +44 halfword is zero it sets the
        /// entity up; once it is nonzero, each call advances counters and may destroy the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityIntenseExplosion(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 24u);
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(unchecked(c.SP + 20u), c.RA);
            c.V0 = mem.ReadU16(unchecked(c.S0 + 44u));
            if (c.V0 != 0u) {
                // Each update increments the +82 halfword and lowers the +4 word by 0x4000. The
                // +86 halfword is incremented only when the new +82 count is even.
                c.V0 = mem.ReadU16(unchecked(c.S0 + 82u));
                c.V0 = c.V0 + 0x1u;
                mem.WriteU16(unchecked(c.S0 + 82u), (ushort)c.V0);
                c.V0 = mem.ReadU32(unchecked(c.S0 + 4u));
                c.V1 = mem.ReadU16(unchecked(c.S0 + 82u));
                c.V0 = unchecked(c.V0 - 0x4000u);
                c.V1 = c.V1 & 0x1u;
                if (c.V1 != 0u) {
                    mem.WriteU32(unchecked(c.S0 + 4u), c.V0);
                }
                else {
                    mem.WriteU32(unchecked(c.S0 + 4u), c.V0);
                    c.V0 = mem.ReadU16(unchecked(c.S0 + 86u));
                    c.V0 = c.V0 + 0x1u;
                    mem.WriteU16(unchecked(c.S0 + 86u), (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(unchecked(c.S0 + 82u));
                // The count is compared as signed; once it reaches 0x25 (37) the entity is
                // destroyed. Example: if +82 starts at 0, the 37th update destroys it.
                c.V0 = (uint)(int)(short)c.V0;
                c.V0 = ((int)c.V0 < (int)0x25u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801aad2c;
                    DestroyEntity_rlib(c, m);
                }
            }
            else {
                // Passes a fixed address in A0 to RLIB_InitializeEntity; S0 still holds the entity
                // for the stores that follow.
                c.A0 = 0x80180000u;
                c.A0 = unchecked(c.A0 + 0x5ecu);
                c.RA = 0x801aac70;
                RLIB_InitializeEntity(c, m);
                c.V0 = 0x8170u;
                mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                c.V0 = 0x5u;
                mem.WriteU16(unchecked(c.S0 + 84u), (ushort)c.V0);
                c.V0 = 0x1u;
                mem.WriteU16(unchecked(c.S0 + 86u), (ushort)c.V0);
                // If any of bits 4 to 7 of the +48 halfword is set, +22 becomes 0x8195 and byte
                // +24 becomes 0x10; otherwise they stay 0x8170 and 0x30.
                c.V0 = mem.ReadU16(unchecked(c.S0 + 48u));
                c.V1 = 0x30u;
                c.V0 = c.V0 & 0xF0u;
                if (c.V0 == 0u) {
                    mem.WriteU8(unchecked(c.S0 + 24u), (byte)c.V1);
                }
                else {
                    mem.WriteU8(unchecked(c.S0 + 24u), (byte)c.V1);
                    c.V0 = 0x8195u;
                    mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                    c.V0 = 0x10u;
                    mem.WriteU8(unchecked(c.S0 + 24u), (byte)c.V0);
                }
                // The high byte of +48, when nonzero, replaces the +36 halfword, and in either
                // case +36 is then raised by 8. Example: +48 = 0x0310 stores 3 and then 11, and it
                // also took the 0x8195 branch above.
                c.V0 = mem.ReadU16(unchecked(c.S0 + 48u));
                c.V0 = c.V0 & 0xFF00u;
                if (c.V0 == 0u) {
                    c.V0 = c.V0 >> 8;
                }
                else {
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16(unchecked(c.S0 + 36u), (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(unchecked(c.S0 + 36u));
                c.V0 = c.V0 + 0x8u;
                mem.WriteU16(unchecked(c.S0 + 36u), (ushort)c.V0);
            }
            c.RA = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 24u);
        }

        /// <summary>
        /// Same two-stage pattern keyed on +44. Each update calls func_801A632C with the entity in
        /// A0, then RLIB_AnimateEntity with a fixed address in A0 and the entity in A1. A zero V0
        /// from the animation call destroys the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_InitializeUnkEntity(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 24u);
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(unchecked(c.SP + 20u), c.RA);
            c.V0 = mem.ReadU16(unchecked(c.S0 + 44u));
            if (c.V0 != 0u) {
                c.RA = 0x801aadd8;
                func_801A632C(c, m);
                c.A0 = 0x80180000u;
                c.A0 = unchecked(c.A0 + 0x15f0u);
                c.A1 = c.S0;
                c.RA = 0x801aade8;
                RLIB_AnimateEntity(c, m);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801aadf8;
                    DestroyEntity_rlib(c, m);
                }
            }
            else {
                c.A0 = 0x80180000u;
                c.A0 = unchecked(c.A0 + 0x5ecu);
                c.RA = 0x801aad70;
                RLIB_InitializeEntity(c, m);
                c.V0 = 0xF0u;
                mem.WriteU8(unchecked(c.S0 + 108u), (byte)c.V0);
                c.V0 = 0x1a0u;
                mem.WriteU16(unchecked(c.S0 + 26u), (ushort)c.V0);
                mem.WriteU16(unchecked(c.S0 + 28u), (ushort)c.V0);
                c.V0 = 0x8u;
                mem.WriteU16(unchecked(c.S0 + 84u), (ushort)c.V0);
                c.V0 = 0x1u;
                mem.WriteU16(unchecked(c.S0 + 86u), (ushort)c.V0);
                // A nonzero +48 halfword is copied into +22, and zero falls back to 0x8160; the
                // 0x10 added to +36 happens in both branches.
                c.V0 = mem.ReadU16(unchecked(c.S0 + 36u));
                c.V1 = mem.ReadU16(unchecked(c.S0 + 48u));
                c.V0 = c.V0 + 0x10u;
                if (c.V1 != 0u) {
                    mem.WriteU16(unchecked(c.S0 + 36u), (ushort)c.V0);
                    c.V0 = mem.ReadU16(unchecked(c.S0 + 48u));
                    mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                }
                else {
                    mem.WriteU16(unchecked(c.S0 + 36u), (ushort)c.V0);
                    c.V0 = 0x8160u;
                    mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                }
                // Incrementing +44 is what sends the entity to the update branch on its next call;
                // left at 0, setup would repeat on every call.
                c.V0 = mem.ReadU16(unchecked(c.S0 + 44u));
                c.V0 = c.V0 + 0x1u;
                mem.WriteU16(unchecked(c.S0 + 44u), (ushort)c.V0);
            }
            c.RA = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 24u);
        }

        /// <summary>
        /// Fills the entity in A2 from the id in A0 and the entity in A1. The destination goes to
        /// DestroyEntity_rlib first, then gets the id, a table word, the +2, +6, +36, +84 and +90
        /// halfwords of the source, and the fixed word 0xCD002000 at +52.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_MakeEntityFromId(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 32u);
            mem.WriteU32(unchecked(c.SP + 24u), c.S2);
            // The arguments move into S registers because the call below may overwrite A0 to A2.
            c.S2 = c.A1;
            mem.WriteU32(unchecked(c.SP + 20u), c.S1);
            c.S1 = c.A2;
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(unchecked(c.SP + 28u), c.RA);
            c.A0 = c.S1;
            c.RA = 0x801aae34;
            DestroyEntity_rlib(c, m);
            mem.WriteU16(unchecked(c.S1 + 38u), (ushort)c.S0);
            // Only the low 16 bits of the id index the 4-byte table at 0x8018052c. Example: id
            // 0x10003 stores 0x0003 at +38 and reads the word at 0x80180538.
            c.S0 = c.S0 & 0xFFFFu;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(unchecked(c.At + 0x52cu));
            mem.WriteU32(unchecked(c.S1 + 40u), c.V0);
            c.V0 = mem.ReadU16(unchecked(c.S2 + 2u));
            mem.WriteU16(unchecked(c.S1 + 2u), (ushort)c.V0);
            c.V0 = mem.ReadU16(unchecked(c.S2 + 6u));
            mem.WriteU16(unchecked(c.S1 + 6u), (ushort)c.V0);
            c.V0 = mem.ReadU16(unchecked(c.S2 + 90u));
            mem.WriteU16(unchecked(c.S1 + 90u), (ushort)c.V0);
            c.V0 = mem.ReadU16(unchecked(c.S2 + 36u));
            c.V1 = 0xCD00_0000u;
            mem.WriteU16(unchecked(c.S1 + 36u), (ushort)c.V0);
            c.V0 = mem.ReadU16(unchecked(c.S2 + 84u));
            c.V1 = c.V1 | 0x2000u;
            mem.WriteU32(unchecked(c.S1 + 52u), c.V1);
            mem.WriteU16(unchecked(c.S1 + 84u), (ushort)c.V0);
            // If bit 15 of the source's +22 halfword is set, the destination's +22 comes from the
            // source's +106 instead.
            c.V1 = mem.ReadU16(unchecked(c.S2 + 22u));
            c.V0 = c.V1 & 0x8000u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(unchecked(c.S2 + 106u));
                mem.WriteU16(unchecked(c.S1 + 22u), (ushort)c.V0);
            }
            else {
                mem.WriteU16(unchecked(c.S1 + 22u), (ushort)c.V1);
            }
            c.RA = mem.ReadU32(unchecked(c.SP + 28u));
            c.S2 = mem.ReadU32(unchecked(c.SP + 24u));
            c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 32u);
        }

        /// <summary>
        /// Draws two random numbers once, then makes six attempts to allocate an entity in the
        /// range from S2 to S2 + 0x1780. Every entity it gets shares the same two random-derived
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_MakeExplosions(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 48u);
            mem.WriteU32(unchecked(c.SP + 40u), c.RA);
            mem.WriteU32(unchecked(c.SP + 36u), c.S5);
            mem.WriteU32(unchecked(c.SP + 32u), c.S4);
            mem.WriteU32(unchecked(c.SP + 28u), c.S3);
            mem.WriteU32(unchecked(c.SP + 24u), c.S2);
            mem.WriteU32(unchecked(c.SP + 20u), c.S1);
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.RA = 0x801aaef8;
            Random_rlib(c, m);
            // The low 2 bits of the first random value give S4 in the range 0 to 3.
            c.S4 = c.V0 & 0x3u;
            c.RA = 0x801aaf00;
            Random_rlib(c, m);
            // S3 = (low 4 bits << 8) - 0x800, ranging from -0x800 to 0x700 in steps of 0x100.
            // Example: 3 gives 0x300 - 0x800 = -0x500, later stored as the halfword 0xFB00.
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.V0 << 8;
            c.S3 = unchecked(c.V0 - 0x800u);
            c.S1 = c.S1 & 0u;
            c.S2 = 0x80080000u;
            c.S2 = unchecked(c.S2 - 0x27a8u);
            // S5 = 6 is the base for the countdown stored in each entity, and S1 counts passes
            // from 0.
            c.S5 = 0x6u;
            c.A0 = c.S2;
            while (true) {
                // Polled at the top of each of the six passes.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = unchecked(c.S2 + 0x1780u);
                c.RA = 0x801aaf28;
                RLIB_AllocEntity(c, m);
                c.S0 = c.V0;
                // A zero V0 means no entity was allocated. The pass is skipped but S1 still
                // advances, so fewer than six may be made, and each one made keeps the value set
                // by its own pass number.
                if (c.S0 != 0u) {
                    c.A0 = 0x2u;
                    c.A1 = 0x80070000u;
                    c.A1 = mem.ReadU32(unchecked(c.A1 - 0x3c48u));
                    c.A2 = c.S0;
                    c.RA = 0x801aaf44;
                    ___Dispatcher.Call(c, m, 0x801a524cu);
                    // The +133 byte gets 6 minus the pass number: 6, 5, 4, 3, 2 and 1 for passes 0
                    // to 5.
                    c.V0 = unchecked(c.S5 - c.S1);
                    mem.WriteU8(unchecked(c.S0 + 133u), (byte)c.V0);
                    mem.WriteU16(unchecked(c.S0 + 128u), (ushort)c.S3);
                    mem.WriteU8(unchecked(c.S0 + 132u), (byte)c.S4);
                }
                else {
                    c.A0 = 0x2u;
                }
                c.S1 = c.S1 + 0x1u;
                // Stops after the pass with S1 = 5, giving exactly six allocation attempts.
                c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                // Both branches leave A0 = 2, so A0 must point back at the range start before
                // RLIB_AllocEntity runs again.
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.RA = mem.ReadU32(unchecked(c.SP + 40u));
            c.S5 = mem.ReadU32(unchecked(c.SP + 36u));
            c.S4 = mem.ReadU32(unchecked(c.SP + 32u));
            c.S3 = mem.ReadU32(unchecked(c.SP + 28u));
            c.S2 = mem.ReadU32(unchecked(c.SP + 24u));
            c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 48u);
        }
    }

}
