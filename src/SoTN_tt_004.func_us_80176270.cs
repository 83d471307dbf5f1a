/*
 * Runs one entity's per-frame update as a small step machine keyed by the halfword at entity
 * offset 44, working on a register context and the memory object. The screen coordinates at entity
 * offsets 2 and 6 are first widened into fixed-point words in a shared block. The chosen step may
 * move those words, and a common tail writes them back before calling ProcessEvent_tt_004 and
 * func_us_80172E84. One step homes the position toward a target point, turning heading and pitch
 * angles through StepAngleTowards_tt_004 and using ratan2, rsin, rcos and SquareRoot0; it advances
 * the step once the target is within 256 units. Another step destroys four consecutive entity
 * slots and returns without the tail. S0 holds the entity throughout, and S0, S1 and RA are saved
 * on the stack at entry and restored before the returns at the end of the destroy step and of the
 * common tail.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_tt_004 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80176270(CpuContext c, IMemory m) {
                PSMemory mem = (PSMemory)m;
                // Reserves a 32-byte frame and saves S0, S1 and RA in it, so the callees below can
                // overwrite those registers and the caller still gets them back.
                c.SP = (uint)(c.SP - 32);
                mem.WriteU32((uint)(c.SP + 16), c.S0);
                // S0 keeps the entity pointer across every call, because A0 is reused for call
                // arguments.
                c.S0 = c.A0;
                mem.WriteU32((uint)(c.SP + 24), c.RA);
                mem.WriteU32((uint)(c.SP + 20), c.S1);
                // Converts the signed halfword at offset 2 into fixed point with 5 fractional
                // bits, offset by 128. For example, 160 becomes (160 - 128) << 5 = 1024. The
                // common tail reverses this conversion.
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 2));
                c.V0 = (uint)(c.V0 - 128);
                c.V0 = (uint)(c.V0 << 5);
                c.At = 2148990976u;
                mem.WriteU32((uint)(c.At + 128), c.V0);
                // Applies the same conversion to the halfword at offset 6 and stores it in the
                // next word of the block.
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 6));
                c.V0 = (uint)(c.V0 - 128);
                c.V0 = (uint)(c.V0 << 5);
                c.At = 2148990976u;
                mem.WriteU32((uint)(c.At + 132), c.V0);
                // The step is compared unsigned, so any value of 5 or more skips the jump table
                // and goes straight to the common tail.
                c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 44));
                c.V0 = (uint)(((c.V1 & 0xFFFFFFFF) < (5 & 0xFFFFFFFF)) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.V1 << 2);
                } else {
                    c.V0 = (uint)(c.V1 << 2);
                    c.At = 2148990976u;
                    c.At = (uint)(c.At + (c.V0));
                    // Table words sit four bytes apart, one per step. The loaded word selects a
                    // case label, and a word that matches no label is handed to Dispatcher.Call
                    // before the method returns.
                    c.V0 = (uint)mem.ReadU32((uint)(c.At + 9168));
                    switch (c.V0) {
                        case 2149016288:
                            // Calls func_us_80172940 on the entity, then reaches the common tail
                            // with the entity back in A0.
                            c.A0 = c.S0;
                            c.RA = 2149016296u;
                            func_us_80172940(c, m);
                            c.A0 = c.S0;
                            break;
                        case 2149016304:
                            // Starts homing by setting the target point to (4096, 4096, -4096) in
                            // the words at the fixed base minus 31252, 31248 and 31244. It then
                            // calls the function pointer loaded from a fixed word, with 1599 in
                            // A0.
                            c.V1 = 2147745792u;
                            c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 14372));
                            c.V0 = 4096u;
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31252), c.V0);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31248), c.V0);
                            c.V0 = 4294963200u;
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31244), c.V0);
                            c.A0 = 1599u;
                            c.RA = 2149016352u;
                            Dispatcher.Call(c, m, c.V1);
                            // Advances the step and falls straight into the homing case within the
                            // same frame.
                            c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 44));
                            c.V0 = (uint)(c.V0 + 1);
                            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                            goto case 2149016368;
                        case 2149016368:
                            // S1 points at the position triple. Words 0 and 4 hold the converted
                            // coordinates from offsets 2 and 6, and word 8 is a third axis that
                            // only this case reads and writes.
                            c.S1 = 2148990976u;
                            c.S1 = (uint)(c.S1 + 128);
                            c.A0 = 2149056512u;
                            // Computes target minus position for axes 0, 1 and 2 and stores the
                            // results at the fixed base minus 31240, 31236 and 31232, in that
                            // order.
                            c.A0 = (uint)mem.ReadU32((uint)(c.A0 - 31248));
                            c.V0 = (uint)mem.ReadU32((uint)(c.S1 + 4));
                            c.A1 = 2149056512u;
                            c.A1 = (uint)mem.ReadU32((uint)(c.A1 - 31252));
                            c.A0 = (uint)(c.A0 - c.V0);
                            c.V0 = (uint)mem.ReadU32((uint)(c.S1));
                            c.V1 = (uint)mem.ReadU32((uint)(c.S1 + 8));
                            c.A1 = (uint)(c.A1 - c.V0);
                            c.V0 = 2149056512u;
                            c.V0 = (uint)mem.ReadU32((uint)(c.V0 - 31244));
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31236), c.A0);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31240), c.A1);
                            c.V0 = (uint)(c.V0 - c.V1);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31232), c.V0);
                            c.RA = 2149016456u;
                            // ratan2 receives the axis-1 delta in A0 and the axis-0 delta in A1.
                            // Its result is masked to a 12-bit angle from 0 to 4095 and saved at
                            // offset 132 as the wanted heading.
                            SoTN_main.ratan2(c, m);
                            c.A0 = (uint)((uint)(c.V0) & 4095);
                            // StepAngleTowards_tt_004 moves the current heading at offset 136
                            // toward that goal with a step argument of 384. The result is stored
                            // at both offset 134 and offset 136.
                            c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 136));
                            c.A2 = 384u;
                            mem.WriteU16((uint)(c.S0 + 132), (ushort)c.A0);
                            c.RA = 2149016476u;
                            StepAngleTowards_tt_004(c, m);
                            mem.WriteU16((uint)(c.S0 + 134), (ushort)c.V0);
                            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 134));
                            mem.WriteU16((uint)(c.S0 + 136), (ushort)c.V0);
                            c.RA = 2149016492u;
                            // Axis-0 velocity is (rcos(heading) << 8) >> 12. A heading of 0 gives
                            // rcos 4096, so the velocity is 256 units, which is 8 whole pixels
                            // after the 5-bit fraction.
                            SoTN_main.rcos(c, m);
                            c.V0 = (uint)(c.V0 << 8);
                            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 134));
                            c.V0 = (uint)((int)(c.V0) >> 12);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31224), c.V0);
                            c.RA = 2149016520u;
                            // Axis-1 velocity comes from rsin of the same heading with the same
                            // scaling and is stored at minus 31220.
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)(c.V0 << 8);
                            c.V1 = 2149056512u;
                            c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 31240));
                            c.V0 = (uint)((int)(c.V0) >> 12);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31220), c.V0);
                            c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 134));
                            // The axis-0 and axis-1 deltas are replaced by their magnitudes, and
                            // the larger one is kept at minus 31228 as the horizontal run. For
                            // deltas of -300 and 200, the run is 300.
                            if ((int)(c.V1) < 0) {
                                c.V1 = (uint)(0 - c.V1);
                            }
                            c.A1 = (uint)(c.V1);
                            c.V1 = 2149056512u;
                            c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 31236));
                            // Publishes the heading minus 1024 as a halfword at block offset 124.
                            c.V0 = (uint)(c.V0 - 1024);
                            c.At = 2148990976u;
                            mem.WriteU16((uint)(c.At + 124), (ushort)c.V0);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31240), c.A1);
                            if ((int)(c.V1) < 0) {
                                c.V1 = (uint)(0 - c.V1);
                            }
                            c.V0 = (uint)(((int)(c.A1) < (int)(c.V1)) ? 1 : 0);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31236), c.V1);
                            if (c.V0 != 0) {
                                c.A1 = (uint)(c.V1);
                            }
                            c.A0 = 2149056512u;
                            c.A0 = (uint)mem.ReadU32((uint)(c.A0 - 31232));
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31228), c.A1);
                            c.RA = 2149016652u;
                            // The second ratan2 compares the axis-2 delta against the horizontal
                            // run to give a pitch angle, saved at offset 138. The pitch then turns
                            // from the value at offset 142 with step 64, and the result goes to
                            // offsets 140 and 142.
                            SoTN_main.ratan2(c, m);
                            c.A0 = (uint)((uint)(c.V0) & 4095);
                            c.A1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 142));
                            c.A2 = 64u;
                            mem.WriteU16((uint)(c.S0 + 138), (ushort)c.A0);
                            c.RA = 2149016672u;
                            StepAngleTowards_tt_004(c, m);
                            mem.WriteU16((uint)(c.S0 + 140), (ushort)c.V0);
                            c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 140));
                            mem.WriteU16((uint)(c.S0 + 142), (ushort)c.V0);
                            c.RA = 2149016688u;
                            // Only rsin of the pitch is used, with the same scaling, to give the
                            // axis-2 velocity stored at minus 31216.
                            SoTN_main.rsin(c, m);
                            // For each axis, the position is increased by its velocity and a new
                            // delta is taken as target minus new position. The three deltas are
                            // squared into T2, T3 and LO as each product is ready.
                            c.T1 = (uint)mem.ReadU32((uint)(c.S1));
                            c.V1 = 2149056512u;
                            c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 31224));
                            c.T0 = 2149056512u;
                            c.T0 = (uint)mem.ReadU32((uint)(c.T0 - 31252));
                            c.T1 = (uint)(c.T1 + c.V1);
                            c.T0 = (uint)(c.T0 - c.T1);
                            c.LO = (uint)(((long)(int)(c.T0) * (int)(c.T0)) & 0xFFFFFFFF);
                            c.HI = (uint)(((long)(int)(c.T0) * (int)(c.T0)) >> 32);
                            c.A3 = (uint)mem.ReadU32((uint)(c.S1 + 4));
                            c.A2 = 2149056512u;
                            c.A2 = (uint)mem.ReadU32((uint)(c.A2 - 31248));
                            c.V1 = 2149056512u;
                            c.V1 = (uint)mem.ReadU32((uint)(c.V1 - 31220));
                            c.T2 = (uint)c.LO;
                            c.A3 = (uint)(c.A3 + c.V1);
                            c.A2 = (uint)(c.A2 - c.A3);
                            c.LO = (uint)(((long)(int)(c.A2) * (int)(c.A2)) & 0xFFFFFFFF);
                            c.HI = (uint)(((long)(int)(c.A2) * (int)(c.A2)) >> 32);
                            c.V0 = (uint)(c.V0 << 8);
                            c.V0 = (uint)((int)(c.V0) >> 12);
                            c.A0 = 2149056512u;
                            c.A0 = (uint)mem.ReadU32((uint)(c.A0 - 31244));
                            c.V1 = (uint)mem.ReadU32((uint)(c.S1 + 8));
                            c.T3 = (uint)c.LO;
                            c.V1 = (uint)(c.V1 + c.V0);
                            c.A0 = (uint)(c.A0 - c.V1);
                            c.LO = (uint)(((long)(int)(c.A0) * (int)(c.A0)) & 0xFFFFFFFF);
                            c.HI = (uint)(((long)(int)(c.A0) * (int)(c.A0)) >> 32);
                            // Writes the new pitch to block offset 120, then stores the moved
                            // position and the new deltas. The tail converts axes 0 and 1 back to
                            // screen coordinates.
                            c.A1 = (uint)mem.ReadU16((uint)(c.S0 + 140));
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31216), c.V0);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31240), c.T0);
                            c.At = 2148990976u;
                            mem.WriteU16((uint)(c.At + 120), (ushort)c.A1);
                            mem.WriteU32((uint)(c.S1), c.T1);
                            mem.WriteU32((uint)(c.S1 + 4), c.A3);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31236), c.A2);
                            mem.WriteU32((uint)(c.S1 + 8), c.V1);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31232), c.A0);
                            // SquareRoot0 receives the sum of the three squared deltas. Its
                            // result, saved at minus 31212, is the remaining distance to the
                            // target.
                            c.T2 = (uint)(c.T2 + c.T3);
                            c.A0 = (uint)c.LO;
                            c.A0 = (uint)(c.T2 + c.A0);
                            c.RA = 2149016864u;
                            SoTN_main.SquareRoot0(c, m);
                            c.At = 2149056512u;
                            mem.WriteU32((uint)(c.At - 31212), c.V0);
                            // Within 256 units the step advances. At step 2 it first resets the
                            // position to (4096, 4096, -4096), the heading to 2560 and the pitch
                            // state to 0. It also moves the target to (-4096, -4096, -4096) and
                            // calls the same pointer with 1599 again.
                            c.V0 = (uint)(((int)(c.V0) < 256) ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = (uint)(2);
                            } else {
                                c.V0 = (uint)(2);
                                c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 44));
                                if (c.V1 != c.V0) {
                                    c.V0 = 4096u;
                                } else {
                                    c.V0 = 4096u;
                                    c.V1 = 4294963200u;
                                    mem.WriteU32((uint)(c.S1), c.V0);
                                    mem.WriteU32((uint)(c.S1 + 4), c.V0);
                                    c.V0 = 2560u;
                                    mem.WriteU32((uint)(c.S1 + 8), c.V1);
                                    mem.WriteU16((uint)(c.S0 + 136), (ushort)c.V0);
                                    mem.WriteU16((uint)(c.S0 + 142), (ushort)0);
                                    c.V0 = 2147745792u;
                                    c.V0 = (uint)mem.ReadU32((uint)(c.V0 - 14372));
                                    c.At = 2149056512u;
                                    mem.WriteU32((uint)(c.At - 31252), c.V1);
                                    c.At = 2149056512u;
                                    mem.WriteU32((uint)(c.At - 31248), c.V1);
                                    c.At = 2149056512u;
                                    mem.WriteU32((uint)(c.At - 31244), c.V1);
                                    c.A0 = 1599u;
                                    c.RA = 2149016968u;
                                    Dispatcher.Call(c, m, c.V0);
                                }
                                c.V0 = (uint)mem.ReadU16((uint)(c.S0 + 44));
                                c.V0 = (uint)(c.V0 + 1);
                                mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                            }
                            break;
                        case 2149016988:
                            // If all bits of mask 196608 are set in this fixed word, the byte two
                            // bytes into that word is set to 1 and another fixed word is cleared.
                            // In either case S1 starts at 0 as the loop counter.
                            c.V0 = 2148073472u;
                            c.V0 = (uint)mem.ReadU32((uint)(c.V0 + 31096));
                            c.V1 = 196608u;
                            c.V0 = (uint)(c.V0 & c.V1);
                            if (c.V0 != c.V1) {
                                c.S1 = 0;
                            } else {
                                c.S1 = 0;
                                c.V0 = 1;
                                c.At = 2148073472u;
                                mem.WriteU8((uint)(c.At + 31098), (byte)c.V0);
                                c.At = 2147942400u;
                                mem.WriteU32((uint)(c.At - 13372), 0u);
                            }
                            // Destroys four consecutive 188-byte entity slots from a fixed
                            // address, polling interrupts before each one. This step returns
                            // directly and skips the common tail, so the entity's coordinates are
                            // not written back.
                            c.S0 = 2147942400u;
                            c.S0 = (uint)(c.S0 + 14024);
                            do {
                                Interrupts.Poll(c, m);
                                c.A0 = c.S0;
                                c.RA = 2149017048u;
                                DestroyEntity_tt_004(c, m);
                                c.S1 = (uint)(c.S1 + 1);
                                c.V0 = (uint)(((int)(c.S1) < 4) ? 1 : 0);
                                c.S0 = (uint)(c.S0 + 188);
                            } while (c.V0 != 0);
                            c.RA = (uint)mem.ReadU32((uint)(c.SP + 24));
                            c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
                            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
                            c.SP = (uint)(c.SP + 32);
                            return;
                        default: Dispatcher.Call(c, m, c.V0); return;
                    }
                }
                // Common tail: ProcessEvent_tt_004 is called with the entity and 0.
                c.A0 = c.S0;
                c.A1 = 0;
                c.RA = 2149017084u;
                ProcessEvent_tt_004(c, m);
                // Converts the fixed-point word back to a screen coordinate. Adding 31 to negative
                // values makes the arithmetic shift divide by 32 toward zero, then 128 is added.
                // So 1024 gives 160, and -33 gives (-2 >> 5) + 128 = 127.
                c.V0 = 2148990976u;
                c.V0 = (uint)mem.ReadU32((uint)(c.V0 + 128));
                if ((int)(c.V0) < 0) {
                    c.V0 = (uint)(c.V0 + 31);
                }
                c.V0 = (uint)((int)(c.V0) >> 5);
                c.V0 = (uint)(c.V0 + 128);
                mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
                c.V0 = 2148990976u;
                c.V0 = (uint)mem.ReadU32((uint)(c.V0 + 132));
                c.A0 = c.S0;
                if ((int)(c.V0) < 0) {
                    c.V0 = (uint)(c.V0 + 31);
                }
                c.V0 = (uint)((int)(c.V0) >> 5);
                // func_us_80172E84 receives the entity and the signed halfword at its offset 128.
                c.A1 = (uint)(short)mem.ReadU16((uint)(c.A0 + 128));
                c.V0 = (uint)(c.V0 + 128);
                mem.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
                c.RA = 2149017164u;
                func_us_80172E84(c, m);
                c.RA = (uint)mem.ReadU32((uint)(c.SP + 24));
                c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
                c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
                c.SP = (uint)(c.SP + 32);
                return;
        }
        /// <summary>
        /// Returns at once, leaving the context and memory unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80176664(CpuContext c, IMemory m) {
                return;
        }
        /// <summary>
        /// Also an empty body that returns immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_8017666C(CpuContext c, IMemory m) {
                return;
        }
    }
}
