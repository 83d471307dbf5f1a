/*
 * Each method works on a CpuContext register file and a PSMemory view, and each follows the same
 * frame pattern: lower SP, save RA and the callee-saved registers it uses, do the work, then
 * restore them and raise SP by the same amount. Arguments arrive in A0 to A3 and results leave in
 * V0. Several methods read a shared entity pointer from the word at 0x80070000-0x3C48 and update
 * that entity's fields in place. Routines whose address is held in memory are reached through
 * Dispatcher.Call after RA is set, while methods of this class are called directly. Collision
 * checks fill a result buffer in the caller's frame that is read back at fixed offsets.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled {
    public static partial class SoTN_dai {
        /// <summary>
        /// Walks a list of 4-byte entries at A0, each holding an x delta and then a y delta, for
        /// the count in A1. It moves a running point that starts at the shared entity's halfwords
        /// +2 and +6 and runs the collision routine at each point, stopping at the first accepted
        /// hit. A zero word at entity +8 skips the walk entirely, and the sign of that word picks
        /// whether x deltas are added (negative) or subtracted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The count is parked in V0 because A1 is reused for the entity pointer on the next
            // two lines.
            c.V0 = c.A1;
            c.A1 = 0x80070000;
            c.A1 = mem.ReadU32(c.A1-0x3C48);
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // S3 keeps the entity's +8 word for the whole loop, so both the zero check here and
            // the sign test on every iteration use the value read once at entry.
            c.S3 = mem.ReadU32(c.A1 + 8);
            if (c.S3 == 0) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                // Shifting left then arithmetically right by 16 sign-extends the low halfword, so
                // 0x0001FFFF becomes -1 and the loop below is skipped because the count must be
                // above zero.
                c.V0 = c.V0 << 16;
                c.V0 = (uint) ((int) c.V0 >> 16);
                // S1 and S4 are the running x and y; they can grow past 16 bits but are
                // sign-extended from their low halfword before each call.
                c.S1 = mem.ReadU16(c.A1 + 2);
                c.S4 = mem.ReadU16(c.A1 + 6);
                c.S2 = 0;
                if ((int) c.V0 > 0) {
                    c.S5 = c.V0;
                    do {
                        Interrupts.Poll(c, mem);
                        // With S1 = 100 and a delta of 4, a negative +8 word gives x = 104 and a
                        // non-negative one gives x = 96.
                        if ((int) c.S3 < 0) {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        } else {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint) ((int) c.A0 >> 16);
                        // A2 points at the result buffer at SP+16 inside this frame; the routine
                        // writes flags at SP+16 and correction halfwords that are read at SP+36
                        // and SP+44.
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A1 = mem.ReadU16(c.S0);
                        c.V0 = 0x80040000;
                        // The routine address comes from the word at 0x80040000-0x3844 and is
                        // loaded fresh on every iteration.
                        c.V0 = mem.ReadU32(c.V0-0x3844);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint) ((int) c.A1 >> 16);
                        c.RA = 0x801ca3ac;
                        Dispatcher.Call(c, mem, c.V0);
                        c.V1 = mem.ReadU32(c.SP + 16);
                        // Bit 1 of the flags marks a hit. A hit that also has bit 0x8000 set is
                        // ignored only when it is on the first entry (S2 still zero), so the walk
                        // continues past it.
                        c.V0 = c.V1 & 2;
                        c.S0 = c.S0 + 2u;
                        if (c.V0 != 0) {
                            c.V0 = c.V1 & 0x8000;
                            if (c.V0 == 0 || (c.S2 << 16) != 0) {
                                // The entity pointer is reloaded because V0 and A1 were
                                // overwritten. The correction is the halfword at SP+44 when the +8
                                // word is negative and SP+36 otherwise, and it is added to the
                                // entity's x at +2.
                                if ((int) c.S3 < 0) {
                                    c.V0 = 0x80070000;
                                    c.V0 = mem.ReadU32(c.V0-0x3C48);
                                    c.A0 = mem.ReadU16(c.SP + 44);
                                } else {
                                    c.V0 = 0x80070000;
                                    c.V0 = mem.ReadU32(c.V0-0x3C48);
                                    c.A0 = mem.ReadU16(c.SP + 36);
                                }
                                c.V1 = mem.ReadU16(c.V0 + 2);
                                c.V1 = c.V1 + c.A0;
                                mem.WriteU16(c.V0 + 2, (ushort) (c.V1));
                                break;
                            }
                        }
                        // S2 counts entries processed, and its sign-extended low half is compared
                        // against the count saved in S5, so a count of 3 runs at most three
                        // iterations.
                        c.V0 = c.S2 + 1;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint) ((int) c.V0 >> 16);
                        c.V0 = (uint) ((int) c.V0 < (int) c.S5 ? 1 : 0);
                    } while (c.V0 != 0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88u;
        }

        
        /// <summary>
        /// Tests whether the box described by the record at A0 overlaps the area around the fixed
        /// record at 0x800733d8 (S4), whose halfwords +2 and +6 act as x and y. A1 and A2 are
        /// half-extents and the bits of A3 choose which pushes are allowed. When a push applies, it
        /// moves S4's +2 or +6 and a matching halfword at 0x8009748a or 0x8009748e, and it ORs a
        /// bit pattern into the word at 0x80072f20. V0 ends at zero when nothing is pushed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            bool collided = false;
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 76, c.S5);
            c.S5 = c.A1;
            mem.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A2;
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 72, c.S4);
            c.S4 = 0x80070000;
            c.S4 = c.S4 + 0x33d8;
            mem.WriteU32(c.SP + 84, c.RA);
            mem.WriteU32(c.SP + 80, c.S6);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // S6 keeps the word at 0x80072f2c; its low two bits later decide whether V0 carries a
            // nonzero result for the y-axis pushes.
            c.S0 = mem.ReadU16(c.A0 + 2);
            c.T0 = mem.ReadU16(c.A0 + 6);
            c.S6 = 0x80070000;
            c.S6 = mem.ReadU32(c.S6 + 0x2f2c);
            // This range check passes x from -32 to 288 as a 16-bit value; for example x = 289
            // gives 321 and the method returns 0 without calling anything.
            c.V0 = c.S0 + 32u;
            c.V0 = c.V0 & 0xffff;
            c.V0 = (uint) (c.V0 < 321 ? 1 : 0);
            c.S2 = c.A3;
            if (c.V0 != 0) {
                // Similarly y must lie between -384 and 384, since (y + 384) & 0xffff must stay
                // below 769.
                c.V0 = c.T0 + 384u;
                c.V0 = c.V0 & 0xffff;
                c.V0 = (uint) (c.V0 < 769 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33de);
                    // T0 and A1 become the distances from the record's point to S4's y and x.
                    c.V0 = c.V0 - c.T0;
                    c.T0 = c.V0;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33da);
                    c.V1 = mem.ReadU16(c.A0 + 20);
                    c.A1 = c.V0 - c.S0;
                    c.V0 = mem.ReadU16(c.A0 + 16);
                    // A nonzero halfword at +20 adds the x offset at +16 instead of subtracting
                    // it, mirroring the box horizontally.
                    if (c.V1 != 0) {
                        c.S0 = c.V0 + c.A1;
                    } else {
                        c.S0 = c.A1 - c.V0;
                    }
                    c.V0 = mem.ReadU16(c.A0 + 18);
                    c.S1 = c.T0 - c.V0;
                    c.V0 = 0x80040000;
                    // This routine fills the buffer at SP+16, and its halfwords at SP+36 and SP+40
                    // are added to the half-extents in A1 and A2.
                    c.V0 = mem.ReadU32(c.V0-0x3798);
                    c.A0 = c.SP + 16;
                    c.RA = 0x801ca524;
                    Dispatcher.Call(c, mem, c.V0);
                    // T2 bit 0 is set when the x distance is positive and bit 1 when the y
                    // distance is positive; for instance, S0 = 5 and S1 = -3 give T2 = 1.
                    c.V0 = c.S0 << 16;
                    c.A0 = (uint) (0 < (int) c.V0 ? 1 : 0);
                    c.T2 = c.A0;
                    c.V0 = mem.ReadU16(c.SP + 36);
                    c.V1 = mem.ReadU16(c.SP + 40);
                    c.A1 = c.S5 + c.V0;
                    c.V0 = c.S1 << 16;
                    c.A2 = c.S3 + c.V1;
                    if ((int) c.V0 > 0) {
                        c.T2 = c.A0 | 2;
                    }
                    // S0 and T0 are shifted by the half-extents, and S5 and S3 are the full
                    // widths. Unsigned 16-bit compares against them reject negative positions,
                    // since those read as large values.
                    c.T1 = c.S0 + c.A1;
                    c.S0 = c.T1;
                    c.A3 = c.S1 + c.A2;
                    c.T0 = c.A3;
                    c.S5 = c.A1 << 1;
                    c.V0 = c.S0 & 0xffff;
                    c.A0 = c.S5 & 0xffff;
                    c.V0 = (uint) (c.A0 < c.V0 ? 1 : 0);
                    c.S3 = c.A2 << 1;
                    if (c.V0 == 0) {
                        c.V1 = c.T0 & 0xffff;
                        c.V0 = c.S3 & 0xffff;
                        c.V0 = (uint) (c.V0 < c.V1 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = 0;
                            c.V0 = c.T1 << 16;
                            c.V0 = (uint) ((int) c.V0 >> 16);
                            // A position exactly on an edge (0 or the full width) counts as no
                            // overlap on that axis, so it falls through without a push.
                            if (c.V0 != 0 && c.V0 != c.A0) {
                                // The bit-4 push needs T2 not exactly 2, a non-negative word at
                                // S4+12 and a depth under 8. It subtracts the depth from both y
                                // halfwords, ORs 0x41 into the flag word, and leaves V0 at 4 only
                                // when S6's low two bits are zero.
                                c.V0 = c.S2 & 4;
                                c.V1 = c.T2 & 0xffff;
                                if (c.V0 != 0) {
                                    c.V0 = 2;
                                    if (c.V1 != c.V0) {
                                        c.V0 = mem.ReadU32(c.S4 + 12);
                                        if ((int) c.V0 >= 0) {
                                            c.V0 = c.A3 << 16;
                                            c.V0 = (uint) ((int) c.V0 >> 16);
                                            c.V0 = (uint) ((int) c.V0 < 8 ? 1 : 0);
                                            if (c.V0 != 0) {
                                                c.V0 = c.S6 & 3;
                                                c.V0 = (uint) (c.V0 < 1 ? 1 : 0);
                                                c.V0 = c.V0 << 2;
                                                c.A1 = 0x80090000;
                                                c.A1 = c.A1 + 0x748e;
                                                c.V1 = mem.ReadU16(c.S4 + 6);
                                                c.A2 = 0x80070000;
                                                c.A2 = c.A2 + 0x2f20;
                                                c.V1 = c.V1 - c.A3;
                                                mem.WriteU16(c.S4 + 6, (ushort) (c.V1));
                                                c.V1 = mem.ReadU16(c.A1);
                                                c.A0 = mem.ReadU32(c.A2);
                                                c.V1 = c.V1 - c.A3;
                                                c.A0 = c.A0 | 0x41;
                                                collided = true;
                                            }
                                        }
                                    }
                                }
                                if (!collided) {
                                    // The bit-2 push needs T2 bit 1 set, and either S4+12 at or
                                    // below zero or A3 bit 16 set. It uses the remaining depth S3
                                    // - T0, which must be under 16, adds it to both y halfwords,
                                    // ORs 0x42, and leaves V0 at 2 only when S6's low bits are
                                    // zero.
                                    c.V0 = c.S2 & 2;
                                    if (c.V0 != 0) {
                                        c.V0 = c.T2 & 2;
                                        if (c.V0 != 0) {
                                            c.V0 = mem.ReadU32(c.S4 + 12);
                                            c.A3 = c.S3 - c.T0;
                                            if ((int) c.V0 <= 0 || (c.S2 & 16) != 0) {
                                                c.V0 = c.A3 << 16;
                                                c.V0 = (uint) ((int) c.V0 >> 16);
                                                c.V0 = (uint) ((int) c.V0 < 16 ? 1 : 0);
                                                // T0 is replaced by the remaining depth even if the
                                                // 16 limit then fails, so the x test below sees that
                                                // value when this path was taken.
                                                c.T0 = c.A3;
                                                if (c.V0 != 0) {
                                                    c.V0 = c.S6 & 3;
                                                    c.V0 = (uint) (c.V0 < 1 ? 1 : 0);
                                                    c.V0 = c.V0 << 1;
                                                    c.A1 = 0x80090000;
                                                    c.A1 = c.A1 + 0x748e;
                                                    c.V1 = mem.ReadU16(c.S4 + 6);
                                                    c.A2 = 0x80070000;
                                                    c.A2 = c.A2 + 0x2f20;
                                                    c.V1 = c.A3 + c.V1;
                                                    mem.WriteU16(c.S4 + 6, (ushort) (c.V1));
                                                    c.V1 = mem.ReadU16(c.A1);
                                                    c.A0 = mem.ReadU32(c.A2);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.A0 = c.A0 | 0x42;
                                                    collided = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (!collided) {
                                // The x test reuses T0 and excludes both zero and the full height,
                                // so it runs only when the y overlap is strictly inside the box.
                                c.V0 = c.T0 << 16;
                                c.V1 = (uint) ((int) c.V0 >> 16);
                                c.V0 = c.S3 & 0xffff;
                                if (c.V1 != 0 && c.V1 != c.V0) {
                                    c.V0 = c.S2 & 1;
                                    if (c.V0 != 0) {
                                        c.V0 = c.T2 & 1;
                                        // With T2 bit 0 set, the push S5 - S0 is added to both x
                                        // halfwords with 0x48; otherwise S0 is subtracted with
                                        // 0x44. V0 is always 1 on this axis.
                                        c.A1 = c.S5 - c.S0;
                                        if (c.V0 != 0) {
                                            c.V0 = c.S2 & 8;
                                            c.S0 = c.A1;
                                            // A3 bit 8 caps the push at 2 whenever it is 3 or
                                            // more, for example 5 becomes 2 while 2 stays 2.
                                            if (c.V0 != 0) {
                                                c.V0 = c.A1 << 16;
                                                c.V0 = (uint) ((int) c.V0 >> 16);
                                                c.V0 = (uint) ((int) c.V0 < 3 ? 1 : 0);
                                                if (c.V0 == 0) {
                                                    c.S0 = 2;
                                                }
                                            }
                                            c.V0 = 1;
                                            c.A1 = 0x80090000;
                                            c.A1 = c.A1 + 0x748a;
                                            c.V1 = mem.ReadU16(c.S4 + 2);
                                            c.A2 = 0x80070000;
                                            c.A2 = c.A2 + 0x2f20;
                                            c.V1 = c.S0 + c.V1;
                                            mem.WriteU16(c.S4 + 2, (ushort) (c.V1));
                                            c.V1 = mem.ReadU16(c.A1);
                                            c.A0 = mem.ReadU32(c.A2);
                                            c.V1 = c.S0 + c.V1;
                                            c.A0 = c.A0 | 0x48;
                                        } else {
                                            c.V0 = c.S2 & 8;
                                            if (c.V0 != 0) {
                                                c.V0 = c.S0 << 16;
                                                c.V0 = (uint) ((int) c.V0 >> 16);
                                                c.V0 = (uint) ((int) c.V0 < 3 ? 1 : 0);
                                                if (c.V0 == 0) {
                                                    c.S0 = 2;
                                                }
                                            }
                                            c.V0 = 1;
                                            c.A1 = 0x80090000;
                                            c.A1 = c.A1 + 0x748a;
                                            c.V1 = mem.ReadU16(c.S4 + 2);
                                            c.A2 = 0x80070000;
                                            c.A2 = c.A2 + 0x2f20;
                                            c.V1 = c.V1 - c.S0;
                                            mem.WriteU16(c.S4 + 2, (ushort) (c.V1));
                                            c.V1 = mem.ReadU16(c.A1);
                                            c.A0 = mem.ReadU32(c.A2);
                                            c.V1 = c.V1 - c.S0;
                                            c.A0 = c.A0 | 0x44;
                                        }
                                        collided = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The halfword written is the one picked by the branch that ran, and A0 already holds
            // the old flag word with the new bits merged in.
            if (collided) {
                mem.WriteU16(c.A1, (ushort) (c.V1));
                mem.WriteU32(c.A2, c.A0);
            } else {
                c.V0 = 0;
            }
            c.RA = mem.ReadU32(c.SP + 84);
            c.S6 = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88u;
        }

        
        /// <summary>
        /// Takes the entity at A0, calls PreventEntityFromRespawning_dai with it, and then either
        /// hands it to the routine at 0x801c93a0 or rewrites it in place, depending on bit 2 of the
        /// byte at 0x8009796e.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16, c.S0);
            mem.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801ca7ac;
            // A0 still holds the entity here, and S0 keeps a copy because the call may change A0.
            PreventEntityFromRespawning_dai(c, mem);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU8(c.V0 + 0x796e);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801ca7cc;
                Dispatcher.Call(c, mem, 0x801c93a0);
            } else {
                c.V0 = mem.ReadU16(c.S0 + 48);
                // Only the low 12 bits of the halfword at +48 are used, and 128 splits them into
                // two cases.
                c.A0 = c.V0 & 0xfff;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint) (c.V1 < 128 ? 1 : 0);
                // At 128 and above, +38 becomes 10, +40 gets the address 0x801d0000-0x482c, and
                // the stored id is reduced by 128, so 0x085 ends as 5.
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 48, (ushort) (c.V1));
                    c.V1 = c.A0 - 128u;
                    c.V0 = 10;
                    mem.WriteU16(c.S0 + 38, (ushort) (c.V0));
                    c.V0 = 0x801d0000;
                    c.V0 = c.V0 - 0x482c;
                    mem.WriteU32(c.S0 + 40, c.V0);
                } else {
                    // Below 128, +38 becomes 3, +40 gets 0x801d0000-0x5240 and the halfwords +80
                    // and +82 are cleared; the masked id is what remains at +48.
                    mem.WriteU16(c.S0 + 48, (ushort) (c.V1));
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 38, (ushort) (c.V0));
                    c.V0 = 0x801d0000;
                    c.V0 = c.V0 - 0x5240;
                    mem.WriteU32(c.S0 + 40, c.V0);
                    mem.WriteU16(c.S0 + 82, (ushort) (0));
                    mem.WriteU16(c.S0 + 80, (ushort) (0));
                }
                c.V0 = 16;
                // This final write is what leaves +48 holding V1 in both cases, after which the
                // byte at +109 is set to 16 and +44 is cleared.
                mem.WriteU16(c.S0 + 48, (ushort) (c.V1));
                mem.WriteU8(c.S0 + 109, (byte) (c.V0));
                mem.WriteU16(c.S0 + 44, (ushort) (0));
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24u;
        }

        
        /// <summary>
        /// Bobs and accelerates the shared entity. While its word +12 is not negative, the halfword
        /// +136 is a signed step added to word +132 and copied to +8. The step reverses when the
        /// sum reaches exactly 65536 or -65536. Word +12 then grows by 8192 per call while it is
        /// below 16384.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.V0 = mem.ReadU32(c.A0 + 12);
            if ((int) c.V0 >= 0) {
                c.V0 = (uint) (short) mem.ReadU16(c.A0 + 136);
                c.V1 = mem.ReadU32(c.A0 + 132);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536;
                mem.WriteU32(c.A0 + 132, c.V1);
                mem.WriteU32(c.A0 + 8, c.V1);
                if (c.V1 != c.V0) {
                    c.V0 = 0xffff0000;
                }
                if (c.V1 == c.V0) {
                    c.V0 = mem.ReadU16(c.A0 + 136);
                    c.V0 = 0 - c.V0;
                    mem.WriteU16(c.A0 + 136, (ushort) (c.V0));
                }
                // The entity pointer is reloaded before reading +12, and the same load serves the
                // path that skipped the block.
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            }
            c.V1 = mem.ReadU32(c.A0 + 12);
            // A value of 12288 becomes 20480 and is stored, whereas 16384 or more is left
            // unchanged.
            c.V0 = (uint) ((int) c.V1 < 16384 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 + 8192u;
            } else {
                c.V0 = c.V1 + 8192u;
                mem.WriteU32(c.A0 + 12, c.V0);
            }
        }

        
        /// <summary>
        /// Moves the shared entity with ground and ceiling checks 7 units above and below its
        /// position. A0 is kept in S0 as a mode: a nonzero low half uses FallEntity_dai and handles
        /// landing, while zero uses PrizeDropFall_dai and ignores a hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3c48);
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 60, c.RA);
            mem.WriteU32(c.SP + 56, c.S0);
            c.V0 = mem.ReadU32(c.V1 + 8);
            c.S0 = c.A0;
            // Only while the word at +8 is negative is a point 7 above checked; a hit with flag
            // bits 0 or 2 clears word +12.
            if ((int) c.V0 < 0) {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint) (short) mem.ReadU16(c.V1 + 2);
                c.A1 = (uint) (short) mem.ReadU16(c.V1 + 6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0-0x3844);
                c.A1 = c.A1 - 7u;
                c.RA = 0x801ca91c;
                Dispatcher.Call(c, mem, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                // Mask 5 keeps flag bits 0 and 2 of the collision result; the other bits are not
                // examined here.
                c.V0 = c.V0 & 5;
                if (c.V0 != 0) {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3c48);
                    mem.WriteU32(c.V0 + 12, (uint) (0));
                }
            }
            // The second check at 7 below reuses the same buffer at SP+16, overwriting the first
            // result.
            c.A2 = c.SP + 16;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.A3 = 0;
            c.A0 = (uint) (short) mem.ReadU16(c.V0 + 2);
            c.A1 = (uint) (short) mem.ReadU16(c.V0 + 6);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0-0x3844);
            c.A1 = c.A1 + 7u;
            c.RA = 0x801ca96c;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = c.S0 & 0xffff;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                // With no hit, the entity is moved and then falls; with a hit, both +8 and +12 are
                // cleared.
                if (c.V0 == 0) {
                    c.RA = 0x801ca994;
                    MoveEntity_dai(c, mem);
                    c.RA = 0x801ca99c;
                    FallEntity_dai(c, mem);
                } else {
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU32(c.A0 - 0x3c48);
                    mem.WriteU32(c.A0 + 8, (uint) (0));
                    mem.WriteU32(c.A0 + 12, (uint) (0));
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 4;
                    // Flag bit 2 adds 8192 to word +4; otherwise the correction halfword at SP+40
                    // is added to +6.
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU32(c.A0 + 4);
                        c.V0 = c.V0 + 8192u;
                        mem.WriteU32(c.A0 + 4, c.V0);
                    } else {
                        c.V0 = mem.ReadU16(c.A0 + 6);
                        c.V1 = mem.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 6, (ushort) (c.V0));
                    }
                }
            } else {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                // In the zero mode a hit skips movement entirely and nothing else changes this
                // call.
                if (c.V0 == 0) {
                    c.RA = 0x801caa14;
                    MoveEntity_dai(c, mem);
                    c.RA = 0x801caa1c;
                    PrizeDropFall_dai(c, mem);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 64u;
        }

        
        /// <summary>
        /// Adds to the counter at 0x80097ba8 using the signed byte table at 0x801818a0, indexed by
        /// the low half of A0, caps it at the word at 0x80097bac, and then passes the shared entity
        /// to the routine at 0x801c93a0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            // The routine at the word 0x80040000-0x3824 is called with the constant 0x67a in A0
            // before any counter change.
            c.V0 = mem.ReadU32(c.V0-0x3824);
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x67a;
            c.RA = 0x801caa50;
            Dispatcher.Call(c, mem, c.V0);
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x7ba8;
            // Only the low 16 bits of the index are used, and the table entry is sign-extended, so
            // it can lower the counter too.
            c.S0 = c.S0 & 0xffff;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = (uint) (sbyte) mem.ReadU8(c.At + 0x18a0);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 0x7bac);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1, c.V0);
            // The cap is applied after the store using a signed compare; for instance, 48 plus 5
            // with a cap of 50 is first stored as 53 and then replaced by 50.
            c.V0 = (uint) ((int) c.A0 < (int) c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.RA = 0x801caa9c;
            Dispatcher.Call(c, mem, 0x801c93a0);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24u;
        }

        
        /// <summary>
        /// Adds to the counter at 0x80097bf0 from a word table at 0x80181810, caps it, closes a
        /// pending item if one is flagged, shows text from a parallel table at 0x801817e8, and
        /// passes the shared entity to the routine at 0x801c93a0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_dai(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0-0x3824);
            c.A0 = 0x6a9;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.RA = 0x801caad4;
            Dispatcher.Call(c, mem, c.V0);
            // Tables are indexed by (A0 - 2) & 0xffff times 4, so A0 = 3 selects the second word
            // of each table.
            c.S0 = c.S0 - 2u;
            c.A1 = 983040;
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7bf0;
            c.S0 = c.S0 & 0xffff;
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.V1 = mem.ReadU32(c.At + 0x1810);
            // 983040 | 0x423f is 999999, the limit applied after the addition with a signed
            // compare.
            c.A1 = c.A1 | 0x423f;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = (uint) ((int) c.A1 < (int) c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU32(c.A0, c.A1);
            }
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7410;
            // When the word at 0x80097410 is nonzero, the routine at the word 0x80040000-0x384c
            // runs with the word at 0x80097414 as its argument, and the flag is then cleared so it
            // runs only once.
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 != 0) {
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384c);
                c.RA = 0x801cab4c;
                Dispatcher.Call(c, mem, c.V0);
                mem.WriteU32(c.S0, (uint) (0));
            }
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            // S1 is callee-saved, so the table offset survives the calls above and picks the text
            // that matches the amount added.
            c.A0 = mem.ReadU32(c.At + 0x17e8);
            c.A1 = 1;
            c.RA = 0x801cab64;
            BottomCornerText_dai(c, mem);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.RA = 0x801cab74;
            Dispatcher.Call(c, mem, 0x801c93a0);
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32u;
        }
    }
}
