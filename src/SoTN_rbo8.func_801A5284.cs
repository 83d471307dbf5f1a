/*
 * Animates chains of linked parts through angles. Parts are 188-byte records in an array whose
 * base pointer is read from a fixed global address. A part keeps its current angle at +156, a goal
 * angle at +164, a per-step angle increment at +166 and a step timer at +180. func_801A54BC turns
 * a goal into an increment, the list walkers and func_801A5794_rbo8 add that increment to the
 * angle, and RBO8_polarPlacePart positions the part. func_801A5284 computes goal angles for two
 * linked segments reaching a point, and func_801A56D8 steps through keyframe tables built on these
 * pieces.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo8 {
        /// <summary>
        /// Two-segment limb solve: sets the joint angles of a part and its child toward a target point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A5284(CpuContext c, IMemory m) {
            // The callee-saved registers used here and RA are stored in a 56-byte frame on the
            // emulated stack and restored at the end, because the called routines may overwrite
            // them.
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 56;
            mem.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A0;
            mem.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A1;
            mem.WriteU32(c.SP + 52, c.RA);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 28, c.S1);
            mem.WriteU32(c.SP + 24, c.S0);
            // S5 is a pointer read from the part at +160, and the words at its offsets 0 and 4 are
            // used as the pivot x and y; the second argument's own words 0 and 4 are the point to
            // reach.
            c.S5 = mem.ReadU32(c.S4 + 160);
            c.A0 = mem.ReadU32(c.S3);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.S5);
            c.V0 = mem.ReadU16(c.V0 + 20);
            // When the halfword at +20 of the global structure is nonzero, the x difference is
            // negated, so the same solve works with the horizontal axis mirrored.
            if (c.V0 == 0) {
                c.S1 = c.A0 - c.V1;
            } else {
                c.S1 = c.A0 - c.V1;
                c.S1 = 0 - c.S1;
            }
            // ratan2 receives the negated x difference and the y difference; its result is kept in
            // S6 as the base direction from pivot to point.
            c.A0 = 0 - c.S1;
            c.V1 = mem.ReadU32(c.S3 + 4);
            c.V0 = mem.ReadU32(c.S5 + 4);
            // Both differences are shifted right by 8 before squaring, because only the low 32
            // bits of each product are kept in LO.
            c.S1 = (uint)((int)c.S1 >> 8);
            c.S0 = c.V1 - c.V0;
            c.A1 = c.S0;
            c.RA = 0x801A52F4;
            SoTN_main.ratan2(c, m);
            long prod_01A53A0_t;
            prod_01A53A0_t = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)prod_01A53A0_t;
            c.HI = (uint)(prod_01A53A0_t >> 32);
            c.V1 = c.LO;
            c.S0 = (uint)((int)c.S0 >> 8);
            prod_01A53A0_t = (long)(int)c.S0 * (long)(int)c.S0;
            c.LO = (uint)prod_01A53A0_t;
            c.HI = (uint)(prod_01A53A0_t >> 32);
            c.S6 = c.V0;
            // The signed halfwords at +158 of the part and of the second argument are the two
            // segment lengths, scaled up by 256 into S2 and S0.
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 158);
            c.A0 = c.LO;
            c.A0 = c.V1 + c.A0;
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 158);
            c.S2 = c.V0 << 8;
            c.S0 = c.V1 << 8;
            c.RA = 0x801A5328;
            // S1 becomes the pivot-to-point distance, the square root of dx*dx + dy*dy on the
            // shifted values.
            SoTN_main.SquareRoot0(c, m);
            c.S1 = c.V0;
            c.V1 = c.S2 + c.S0;
            c.A0 = c.V1 << 8;
            // When (S2 + S0) << 8 is less than the distance, the distance is replaced by that
            // value before the multiply, so the reach is limited.
            c.V0 = (uint)((int)c.A0 < (int)c.S1 ? 1u : 0u);
            if (c.V0 == 0) {
                // The distance is split in proportion to the first segment: S1 = distance * S2 /
                // (S2 + S0). With lengths 10 and 6 (S2 = 2560, S0 = 1536) and distance 2048, this
                // gives 2048 * 2560 / 4096 = 1280.
                prod_01A53A0_t = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)prod_01A53A0_t;
                c.HI = (uint)(prod_01A53A0_t >> 32);
            } else {
                prod_01A53A0_t = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)prod_01A53A0_t;
                c.HI = (uint)(prod_01A53A0_t >> 32);
                c.S1 = c.A0;
                prod_01A53A0_t = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)prod_01A53A0_t;
                c.HI = (uint)(prod_01A53A0_t >> 32);
            }
            c.V0 = c.LO;
            // A zero divisor skips the division, leaving LO as it was, and raises Bios.Break;
            // int.MinValue divided by -1 gives 0x80000000 in LO and also raises Bios.Break.
            if (c.V1 != 0) {
                if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.V1);
                    c.HI = (uint)((int)c.V0 % (int)c.V1);
                }
            }
            if (c.V1 == 0) {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V1 != c.At) {
                c.At = 0x80000000;
            } else {
                c.At = 0x80000000;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.S1 = c.LO;
            // The leg opposite the split is sqrt(S2*S2 - S1*S1); in the example this is
            // sqrt(6553600 - 1638400), which is about 2217.
            prod_01A53A0_t = (long)(int)c.S2 * (long)(int)c.S2;
            c.LO = (uint)prod_01A53A0_t;
            c.HI = (uint)(prod_01A53A0_t >> 32);
            c.V0 = c.LO;
            prod_01A53A0_t = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)prod_01A53A0_t;
            c.HI = (uint)(prod_01A53A0_t >> 32);
            c.A0 = c.LO;
            c.A0 = c.V0 - c.A0;
            c.RA = 0x801A53A8;
            SoTN_main.SquareRoot0(c, m);
            c.A0 = c.V0;
            c.A1 = c.S1;
            c.RA = 0x801A53B4;
            // ratan2 of that leg over the split is the bend at the joint; added to the base
            // direction, it becomes the first part's goal angle at +164.
            SoTN_main.ratan2(c, m);
            c.A0 = c.S5;
            c.V0 = c.S6 + c.V0;
            mem.WriteU16(c.S4 + 164, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)(short)mem.ReadU16(c.S4 + 158);
            c.A3 = c.SP + 16;
            c.RA = 0x801A53D4;
            // func_801A4F48 is passed the pivot pointer, the first length, the sign-extended new
            // angle and the address SP+16; the words at SP+16 and SP+20 are then read as x and y
            // of the joint.
            func_801A4F48(c, m);
            c.A0 = mem.ReadU32(c.S3);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.SP + 16);
            c.V0 = mem.ReadU16(c.V0 + 20);
            // The same mirroring flag is read again, so the second angle follows the same axis
            // convention as the first.
            if (c.V0 == 0) {
                c.S1 = c.A0 - c.V1;
            } else {
                c.S1 = c.A0 - c.V1;
                c.S1 = 0 - c.S1;
            }
            c.V0 = mem.ReadU32(c.S3 + 4);
            c.A1 = mem.ReadU32(c.SP + 20);
            c.A0 = 0 - c.S1;
            c.A1 = c.V0 - c.A1;
            c.RA = 0x801A540C;
            SoTN_main.ratan2(c, m);
            // The second argument's goal angle is the direction from the joint to its own
            // position.
            mem.WriteU16(c.S3 + 164, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 52);
            c.S6 = mem.ReadU32(c.SP + 48);
            c.S5 = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Moves *A0 toward target A1 by step A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_ApproachTarget(CpuContext c, IMemory m) {
            // Compares signed 16-bit values and writes the result back through A0. A 16-byte stack
            // frame is reserved but nothing is stored in it.
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 16;
            c.A3 = (uint)(short)mem.ReadU16(c.A0);
            c.T1 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.A3 - c.A1;
            if ((int)c.V1 < 0) {
                c.V1 = 0 - c.V1;
            }
            // When |current - target| is less than the sign-extended step, the target is written
            // directly and 1 is returned. With current 45, target 40 and step 16, the result is 40
            // and the return value is 1.
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0u);
            if (c.V1 == 0) {
                c.T0 = c.A3;
            } else {
                c.T0 = c.A3;
                mem.WriteU16(c.A0, (ushort)c.T1);
                c.V0 = 0x1;
                c.SP = c.SP + 16;
                return;
            }
            // Only when the target lies below the current value is the step subtracted. With
            // current 100, target 40 and step 16, 84 is written.
            c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1u : 0u);
            if (c.V0 == 0) {
                c.V0 = c.T0 - c.A2;
            } else {
                c.V0 = c.T0 - c.A2;
                mem.WriteU16(c.A0, (ushort)c.V0);
            }
            // The value is read again after the possible write, so an upward step is applied only
            // when the updated value is still below the target; at most one of the two moves takes
            // effect.
            c.V0 = (uint)(short)mem.ReadU16(c.A0);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1u : 0u);
            if (c.V0 == 0) {
                c.V0 = c.A2 + c.V1;
            } else {
                c.V0 = c.A2 + c.V1;
                mem.WriteU16(c.A0, (ushort)c.V0);
            }
            // A return value of 0 means the target was not reached on this call.
            c.V0 = 0;
            c.SP = c.SP + 16;
        }

        /// <summary>
        /// Sets the goal angle and the per-step angular velocity from the wrapped angle difference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A54BC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The difference between the goal in A1 and the current angle at +156 is taken as
            // signed 16 bits.
            c.V0 = mem.ReadU16(c.A0 + 156);
            c.T0 = c.A1 - c.V0;
            c.V0 = c.T0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The difference is wrapped into -2048..2048 by removing or adding 4096, so the turn
            // takes the shorter way. With current 3900 and goal 100, -3800 becomes 296.
            c.V0 = (uint)((int)c.V0 < 2049 ? 1u : 0u);
            if (c.V0 != 0) {
                c.A3 = c.T0;
            } else {
                c.A3 = c.T0;
                c.A3 = c.T0 - 4096;
            }
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < -2048 ? 1u : 0u);
            if (c.V0 == 0) {
                c.V1 = c.A2 << 16;
            } else {
                c.V1 = c.A2 << 16;
                c.A3 = c.A3 + 4096;
            }
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The wrapped difference is divided by the sign-extended step count, with truncation.
            // In the example, 8 steps give 37 per step. A zero count raises Bios.Break and writes
            // the unchanged LO.
            c.V1 = (uint)((int)c.V1 >> 16);
            if (c.V1 != 0) {
                if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.V1);
                    c.HI = (uint)((int)c.V0 % (int)c.V1);
                }
            }
            if (c.V1 == 0) {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V1 != c.At) {
                c.At = 0x80000000;
            } else {
                c.At = 0x80000000;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            // The unwrapped goal is stored at +164 and the per-step increment at +166.
            mem.WriteU16(c.A0 + 164, (ushort)c.A1);
            mem.WriteU16(c.A0 + 166, (ushort)c.V0);
        }

        /// <summary>
        /// Angular interpolation loop over shape index list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A553C(CpuContext c, IMemory m) {
            // A0 points to a list of halfword part indices that ends with 0; A1 points to a record
            // whose first halfword is the step count and whose word at +4 points to a list of goal
            // angles.
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 48;
            mem.WriteU32(c.SP + 32, c.S0);
            mem.WriteU32(c.SP + 40, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 44, c.RA);
            mem.WriteU32(c.SP + 36, c.S1);
            c.S1 = mem.ReadU32(c.S2 + 4);
            c.S0 = c.A0;
            while (true) {
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                c.V1 = mem.ReadU16(c.S0);
                // A 0 index ends the walk before any call.
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.V1 << 16;
                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFF;
                // Index 0xFF is skipped. S1 still advances below, so the goal list stays aligned
                // with the index list.
                if (c.V1 == c.V0) {
                    c.S0 = c.S0 + 2;
                } else {
                    c.S0 = c.S0 + 2;
                    // The shifts and adds compute index * 188, the stride of part records; for
                    // example, index 3 gives byte offset 564 from the array base.
                    c.A0 = c.V1 << 1;
                    c.A0 = c.A0 + c.V1;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V1;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 15432);
                    c.A1 = (uint)(short)mem.ReadU16(c.S1);
                    c.A2 = (uint)(short)mem.ReadU16(c.S2);
                    c.A0 = c.A0 + c.V0;
                    c.RA = 0x801A559C;
                    // func_801A54BC is reached through the dispatcher with the part address, that
                    // entry's goal angle and the shared step count.
                    Dispatcher.Call(c, m, 0x801A54BC);
                }
                c.S1 = c.S1 + 2;
            }
            c.V0 = c.V1 << 16;
            c.RA = mem.ReadU32(c.SP + 44);
            c.S2 = mem.ReadU32(c.SP + 40);
            c.S1 = mem.ReadU32(c.SP + 36);
            c.S0 = mem.ReadU32(c.SP + 32);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Apply accumulated angular velocity to shape angles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A55CC(CpuContext c, IMemory m) {
            // Walks the same kind of 0-terminated index list, adding each part's increment at +166
            // to its angle at +156. The addition wraps in 16 bits, and no placement is done.
            PSMemory mem = (PSMemory)m;
            c.A1 = c.A0;
            c.V0 = (uint)(short)mem.ReadU16(c.A1);
            c.V1 = mem.ReadU16(c.A1);
            // An empty list, whose first index is 0, returns at once without reserving stack
            // space.
            if (c.V0 != 0) {
                c.SP = c.SP - 16;
                c.A3 = 0xFF;
                c.A2 = 0x80070000;
                c.A2 = mem.ReadU32(c.A2 - 15432);
                c.V0 = c.V1 << 16;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == c.A3) {
                        c.A1 = c.A1 + 2;
                    } else {
                        c.A1 = c.A1 + 2;
                        // The part address is the global array base plus index * 188, as in
                        // func_801A553C; entries of 0xFF are skipped.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A2;
                        c.V1 = mem.ReadU16(c.V0 + 156);
                        c.A0 = mem.ReadU16(c.V0 + 166);
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.V0 + 156, (ushort)c.V1);
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.A1);
                    c.V1 = mem.ReadU16(c.A1);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                } while (true);
                c.V0 = c.V1 << 16;
                c.SP = c.SP + 16;
            }
        }

        /// <summary>
        /// Places parts by adding angular velocity then calling polar placement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_polarPlacePartsWithAngvel(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 48;
            mem.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S1);
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V1 = mem.ReadU16(c.S0);
            // Works like func_801A55CC, but each updated part is also passed to
            // RBO8_polarPlacePart. S0 and S1 are callee-saved, so the list position survives that
            // call.
            if (c.V0 != 0) {
                c.S1 = 0xFF;
                c.V0 = c.V1 << 16;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.S1) {
                        c.S0 = c.S0 + 2;
                    } else {
                        c.S0 = c.S0 + 2;
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 - 15432);
                        c.A0 = c.A0 << 2;
                        c.A0 = c.A0 + c.V0;
                        // The angle is advanced by the increment before placement, so the part is
                        // positioned at its new angle.
                        c.V0 = mem.ReadU16(c.A0 + 156);
                        c.V1 = mem.ReadU16(c.A0 + 166);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 156, (ushort)c.V0);
                        c.RA = 0x801A56B0;
                        RBO8_polarPlacePart(c, m);
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S0);
                    c.V1 = mem.ReadU16(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                } while (true);
                c.V0 = c.V1 << 16;
            }
            c.RA = mem.ReadU32(c.SP + 40);
            c.S1 = mem.ReadU32(c.SP + 36);
            c.S0 = mem.ReadU32(c.SP + 32);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Keyframe step: starts new target angles when the timer is zero, counts it down,
        /// then advances to the next frame or back to the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A56D8(CpuContext c, IMemory m) {
            // A2 selects a slot in two global halfword arrays: the frame index at +176 and the
            // frame timer at +180, both at slot * 2 from the global structure.
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2 << 1;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = c.S1 + c.V0;
            // Each frame record in the table at A1 is 8 bytes: a halfword step count first and, at
            // +4, the pointer to its goal-angle list.
            c.V1 = mem.ReadU16(c.V0 + 176);
            c.V0 = mem.ReadU16(c.V0 + 180);
            c.V1 = c.V1 << 3;
            // A zero timer starts the frame: func_801A553C sets goals and increments for the list
            // in A0, and the timer is loaded with the frame's step count.
            if (c.V0 != 0) {
                c.S0 = c.A1 + c.V1;
            } else {
                c.S0 = c.A1 + c.V1;
                c.A1 = c.S0;
                c.RA = 0x801A5714;
                func_801A553C(c, m);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 15432);
                c.V1 = mem.ReadU16(c.S0);
                c.V0 = c.S1 + c.V0;
                mem.WriteU16(c.V0 + 180, (ushort)c.V1);
            }
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A2 = c.S1 + c.V0;
            c.V0 = mem.ReadU16(c.A2 + 180);
            // The timer is decremented in the same call that loads it, so a count of N ends the
            // frame after N calls.
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A2 + 180, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 == 0) {
                // When the timer reaches 0, the first halfword of the next record, at +8, decides
                // what follows. A nonzero value moves to the next frame; zero resets the index to
                // 0, so the table must end with a zero-count record. For example, at frame 2 the
                // check reads A1 + 24.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8);
                if (c.V0 == 0) {
                    mem.WriteU16(c.A2 + 176, (ushort)0);
                } else {
                    c.V0 = mem.ReadU16(c.A2 + 176);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.A2 + 176, (ushort)c.V0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Turns one part toward its goal angle over a timed number of steps, then places it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A5794_rbo8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            // Here the timer is the part's own field at +180, not a global slot.
            c.V0 = mem.ReadU16(c.S1 + 180);
            if (c.V0 != 0) {
                c.S0 = c.A1;
            } else {
                c.S0 = c.A1;
                // When the timer is idle, func_801A54BC rebuilds the increment toward the goal
                // already at +164 over the sign-extended count in A1. The count is then stored as
                // the timer, and a count of 0 reaches Bios.Break in that call.
                c.A2 = c.A1 << 16;
                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 164);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801A57C8;
                Dispatcher.Call(c, m, 0x801A54BC);
                mem.WriteU16(c.S1 + 180, (ushort)c.S0);
            }
            c.A0 = c.S1;
            c.V0 = mem.ReadU16(c.S1 + 180);
            c.V1 = mem.ReadU16(c.A0 + 156);
            c.A1 = mem.ReadU16(c.A0 + 166);
            // On every call the timer is decremented and the angle advanced by one increment. Once
            // the timer returns to 0, the next call computes the increment again.
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 + c.A1;
            mem.WriteU16(c.A0 + 180, (ushort)c.V0);
            mem.WriteU16(c.A0 + 156, (ushort)c.V1);
            c.RA = 0x801A57F0;
            // The part is placed at its updated angle.
            RBO8_polarPlacePart(c, m);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
