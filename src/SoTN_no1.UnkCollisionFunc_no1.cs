/*
 * Static methods that work on an emulated register context and memory. Each one builds its own
 * stack frame, saves the callee-saved registers it uses, and restores them before returning.
 * Several start from the same pointer, read from a fixed global word, to an object whose halfwords
 * at +2 and +6 serve as a position and whose words at +8 and +12 steer direction and motion. The
 * probe methods pass coordinates in A0/A1 and a result block at SP+16 to a collision function
 * reached through a global function pointer, then test bits of the block's first word.
 * GetPlayerCollisionWith_no1 moves a fixed block out of overlap with an object, PrizeDropFall2_no1
 * chains probes into MoveEntity_no1, FallEntity_no1 and PrizeDropFall_no1, and the breakable and
 * heart routines can end in DestroyEntity_no1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1 {
    /// <summary>
    /// Walks a list of four-byte entries at A0, each a pair of halfword offsets, for a count taken
    /// from A1 as a signed 16-bit value. It steps a probe point away from the object's position and
    /// calls the collision function at each step. The x offset is subtracted while the object's
    /// word at +8 is positive and added while it is negative; the y offset is always added.
    /// Example: start (100, 50), word at +8 negative, entries (4,2),(4,2): the probes are (104,52)
    /// and then (108,54). V0 ends as 2 on a counting hit and as 0 when every probe misses.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The count is kept in V0 before A1 is reused for the object pointer.
        c.V0 = c.A1;
        c.A1 = 0x8005_4000u;
        c.A1 = mem.ReadU32(c.A1 + unchecked((uint)(-15432)));
        // The 88-byte frame holds RA and S0–S5 at +56..+80 and leaves SP+16 onward free as the
        // result block the collision function fills.
        c.SP = c.SP - 88u;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 72u, c.S4);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S4 = mem.ReadU32(c.A1 + 8u);
        // A zero word at +8 skips probing entirely.
        if (c.S4 == 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so
            // a count of 0xFFFF reads as -1 and no probe runs.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S3 start as the object's x and y halfwords and accumulate the probe position
            // from one entry to the next.
            c.S1 = mem.ReadU16(c.A1 + 2u);
            c.S3 = mem.ReadU16(c.A1 + 6u);
            if ((int)c.V0 <= 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                // S5 keeps the count and S2 counts finished probes; both are callee-saved, so they
                // survive the dispatched call.
                c.S5 = c.V0;
                do {
                    // Runs once per probe, before the entry is read.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.S4 < 0) {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    // The callee receives the sign-extended x in A0, the sign-extended y in A1,
                    // the result block address in A2 and zero in A3.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    // S0 already points past the x offset, so this reads the entry's y offset.
                    c.A1 = mem.ReadU16(c.S0);
                    c.V0 = 0x8004_0000u;
                    c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14404)));
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // RA is loaded with the return address handed to the callee; the method's own
                    // RA was saved in the frame on entry.
                    c.RA = 0x801C_503Cu;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Bit value 2 in the first result word marks a hit.
                    c.V1 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 2u;
                    // S0 is advanced past the y offset on every path, so each iteration consumes
                    // exactly four bytes.
                    if (c.V0 == 0u) {
                        c.S0 = c.S0 + 2u;
                    } else {
                        c.S0 = c.S0 + 2u;
                        // A hit that also carries bit 0x8000 is ignored only on the first probe
                        // (low halfword of S2 is zero). On any later probe it counts like any
                        // other hit.
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S2 << 16;
                        } else {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 + 1u;
                                goto NextIteration;
                            }
                            c.V0 = c.S2 + 1u;
                        }
                        // Returns 2 without reading the remaining entries.
                        c.V0 = 2u;
                        goto Restore;
                    }
                    c.V0 = c.S2 + 1u;

                    NextIteration:
                    c.S2 = c.V0;
                    // The counter is compared as a signed halfword against the count, so a count
                    // of 3 runs probes 0, 1 and 2.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.V0 = 0;
        }

        // Shared exit for an early hit and a finished loop.
        Restore:
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
        return;
    }

    /// <summary>
    /// Runs the same probe walk as UnkCollisionFunc_no1, with S3 holding the direction word and S4
    /// the accumulated y. On the first counting hit it does not return 2. Instead it shifts the
    /// object's x halfword at +2 by a correction from the result block and stops probing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x8005_4000u;
        c.A1 = mem.ReadU32(c.A1 + unchecked((uint)(-15432)));
        c.SP = c.SP - 88u;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 72u, c.S4);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S3 = mem.ReadU32(c.A1 + 8u);
        if (c.S3 == 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = mem.ReadU16(c.A1 + 2u);
            c.S4 = mem.ReadU16(c.A1 + 6u);
            if ((int)c.V0 <= 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.S5 = c.V0;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.S3 < 0) {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = mem.ReadU16(c.S0);
                    c.V0 = 0x8004_0000u;
                    c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14404)));
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801C_5164u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0u) {
                        c.S0 = c.S0 + 2u;
                    } else {
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S2 << 16;
                        } else {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 + 1u;
                                goto NextIteration;
                            }
                            c.V0 = c.S2 + 1u;
                        }
                        // The correction is the halfword 28 bytes into the result block (SP+44)
                        // when the word at +8 is negative, and the one 20 bytes in (SP+36)
                        // otherwise. Example: with x = 100 and a correction of 0xFFFC, the low 16
                        // bits stored are 96.
                        if ((int)c.S3 < 0) {
                            c.V0 = 0x8005_4000u;
                            // The object pointer is fetched again because A1 was overwritten to
                            // pass y to the callee.
                            c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-15432)));
                            c.A0 = mem.ReadU16(c.SP + 44u);
                        } else {
                            c.V0 = 0x8005_4000u;
                            c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-15432)));
                            c.A0 = mem.ReadU16(c.SP + 36u);
                        }
                        c.V1 = mem.ReadU16(c.V0 + 2u);
                        c.V1 = c.V1 + c.A0;
                        mem.WriteU16(c.V0 + 2u, (System.UInt16)(c.V1));
                        // Leaves the loop after the first correction, so there is at most one
                        // adjustment per call.
                        break;
                    }
                    c.V0 = c.S2 + 1u;

                    NextIteration:
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
        }

        c.RA = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
        return;
    }

    /// <summary>
    /// Tests the object at A0 against the block at 0x80054000+13272, using A1 and A2 as half sizes
    /// that are enlarged by halfwords from a result block. A3 is a mask of allowed responses. A
    /// permitted overlap moves the block's y (+6) or x (+2) and a second halfword at
    /// 0x80090000+29838 or +29834 by the same amount. It also ORs 0x40 plus one side bit into a
    /// global flag word and returns 4, 2, 1 or 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 88u;
        mem.WriteU32(c.SP + 76u, c.S5);
        // A1, A2 and A3 are parked in S5, S3 and S2 so they survive the dispatched call.
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 68u, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 72u, c.S4);
        // S4 is the base of the block whose halfwords at +2 and +6 are compared with the object
        // and then adjusted.
        c.S4 = 0x8005_4000u;
        c.S4 = c.S4 + 13272u;
        mem.WriteU32(c.SP + 84u, c.RA);
        mem.WriteU32(c.SP + 80u, c.S6);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 2u);
        c.T0 = mem.ReadU16(c.A0 + 6u);
        c.S6 = 0x8005_4000u;
        // The low two bits of S6 later decide whether a y push returns a nonzero code.
        c.S6 = mem.ReadU32(c.S6 + 12076u);
        // Adding 32 and masking to 16 bits accepts x from -32 (0xFFE0 becomes 0) through 288
        // (which becomes 320). The y test below accepts -384..384 the same way, and a y outside
        // that range returns 0.
        c.V0 = c.S0 + 32u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = c.A3;
        } else {
            c.S2 = c.A3;
            c.V0 = c.T0 + 384u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 769 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0u;
                goto Restore;
            }
            c.V0 = 0u;
            c.V0 = 0x8005_4000u;
            c.V0 = mem.ReadU16(c.V0 + 13278u);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 0x8005_4000u;
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            // A zero halfword at +20 subtracts the offset at +16 from the x difference, and a
            // nonzero one adds it instead.
            c.V1 = mem.ReadU16(c.A0 + 20u);
            if (c.V1 == 0) {
                c.A1 = c.V0 - c.S0;
                c.V0 = mem.ReadU16(c.A0 + 16u);
                c.S0 = c.A1 - c.V0;
            } else {
                c.A1 = c.V0 - c.S0;
                c.V0 = mem.ReadU16(c.A0 + 16u);
                c.S0 = c.V0 + c.A1;
            }
            c.V0 = mem.ReadU16(c.A0 + 18u);
            // S1 is the y difference less the offset at +18.
            c.S1 = c.T0 - c.V0;
            c.V0 = 0x8004_0000u;
            c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14232)));
            // The called routine fills the block at SP+16, whose halfwords at +20 and +24 (SP+36,
            // SP+40) are added to the half sizes in A1 and A2.
            c.A0 = c.SP + 16u;
            c.RA = 0x801C_52DCu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            // T2 records the side: bit 1 when the x difference is positive as a signed halfword,
            // and bit 2 when the y difference is.
            c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
            c.T2 = c.A0;
            c.V0 = mem.ReadU16(c.SP + 36u);
            c.V1 = mem.ReadU16(c.SP + 40u);
            c.A1 = c.S5 + c.V0;
            c.V0 = c.S1 << 16;
            if ((int)c.V0 <= 0) {
                c.A2 = c.S3 + c.V1;
            } else {
                c.A2 = c.S3 + c.V1;
                c.T2 = c.A0 | 2u;
            }
            // Adding the half size shifts each difference so that a value from 0 to twice the half
            // size (S5, S3) means overlap on that axis. Example: half width 8 and dx -3 give 5,
            // which lies within 0..16.
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 65535u;
            c.A0 = c.S5 & 65535u;
            c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
            // Compares as unsigned halfwords, so a negative shifted value wraps above the doubled
            // size and one test covers both edges.
            if (c.V0 != 0) {
                c.S3 = c.A2 << 1;
            } else {
                c.S3 = c.A2 << 1;
                c.V1 = c.T0 & 65535u;
                c.V0 = c.S3 & 65535u;
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                // No vertical overlap returns 0.
                if (c.V0 != 0) {
                    c.V0 = 0u;
                    goto Restore;
                }
                c.V0 = 0u;
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A shifted x of zero goes straight to the horizontal checks, and one equal to
                // twice the half width skips the bit-4 push.
                if (c.V0 != 0) {
                    if (c.V0 == c.A0) {
                        c.V0 = c.S2 & 4u;
                    } else {
                        c.V0 = c.S2 & 4u;
                        // Bit 4 of A3 enables pushing by subtracting from the block's y. The push
                        // is not tried when T2 is exactly 2 or when the block's word at +12 is
                        // negative.
                        if (c.V0 == 0u) {
                            c.V1 = c.T2 & 65535u;
                        } else {
                            c.V1 = c.T2 & 65535u;
                            c.V0 = 2u;
                            if (c.V1 == c.V0) {
                                c.V0 = c.S2 & 2u;
                                goto CheckVertical;
                            }
                            c.V0 = c.S2 & 2u;
                            c.V0 = mem.ReadU32(c.S4 + 12u);
                            if ((int)c.V0 < 0) {
                                c.V0 = c.A3 << 16;
                            } else {
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // Only a shifted y below 8 is pushed here.
                                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = c.S6 & 3u;
                                } else {
                                    c.V0 = c.S6 & 3u;
                                    // The return code is 4 when the low two bits of S6 are zero
                                    // and 0 otherwise: S6 = 8 gives 4, and S6 = 9 gives 0.
                                    c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                    c.V0 = c.V0 << 2;
                                    c.A1 = 0x8009_0000u;
                                    c.A1 = c.A1 + 29838u;
                                    c.V1 = mem.ReadU16(c.S4 + 6u);
                                    c.A2 = 0x8005_4000u;
                                    c.A2 = c.A2 + 12064u;
                                    // Subtracts the shifted y from both y halfwords and ORs 0x41
                                    // into the flags. The second halfword and the flags are
                                    // written at StoreResult.
                                    c.V1 = c.V1 - c.A3;
                                    mem.WriteU16(c.S4 + 6u, (System.UInt16)(c.V1));
                                    c.V1 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU32(c.A2);
                                    c.V1 = c.V1 - c.A3;
                                    c.A0 = c.A0 | 65u;
                                    goto StoreResult;
                                }
                            }
                        }
                        c.V0 = c.S2 & 2u;

                        CheckVertical:
                        if (c.V0 == 0u) {
                            c.V0 = c.T2 & 2u;
                        } else {
                            c.V0 = c.T2 & 2u;
                            if (c.V0 == 0u) {
                                c.V0 = c.T0 << 16;
                                goto CheckHorizontal;
                            }
                            c.V0 = c.T0 << 16;
                            c.V0 = mem.ReadU32(c.S4 + 12u);
                            if ((int)c.V0 <= 0) {
                                // A3 becomes the overlap measured from the other edge: twice the
                                // half height minus the shifted y.
                                c.A3 = c.S3 - c.T0;
                            } else {
                                c.A3 = c.S3 - c.T0;
                                c.V0 = c.S2 & 16u;
                                if (c.V0 == 0u) {
                                    c.V0 = c.T0 << 16;
                                    goto CheckHorizontal;
                                }
                                c.V0 = c.T0 << 16;
                            }
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // Pushes only below 16; otherwise that remaining overlap replaces T0
                            // for the horizontal checks.
                            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                            if (c.V0 == 0) {
                                c.T0 = c.A3;
                            } else {
                                c.T0 = c.A3;
                                c.V0 = c.S6 & 3u;
                                // Uses the same S6 rule as the other y push, but the code is 2.
                                c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                c.V0 = c.V0 << 1;
                                c.A1 = 0x8009_0000u;
                                c.A1 = c.A1 + 29838u;
                                c.V1 = mem.ReadU16(c.S4 + 6u);
                                c.A2 = 0x8005_4000u;
                                c.A2 = c.A2 + 12064u;
                                // Adds the overlap to both y halfwords and ORs 0x42 into the
                                // flags.
                                c.V1 = c.A3 + c.V1;
                                mem.WriteU16(c.S4 + 6u, (System.UInt16)(c.V1));
                                c.V1 = mem.ReadU16(c.A1);
                                c.A0 = mem.ReadU32(c.A2);
                                c.V1 = c.A3 + c.V1;
                                c.A0 = c.A0 | 66u;
                                goto StoreResult;
                            }
                        }
                    }
                }
                c.V0 = c.T0 << 16;

                CheckHorizontal:
                c.V1 = (uint)((int)c.V0 >> 16);
                if (c.V1 == 0u) {
                    c.V0 = c.S3 & 65535u;
                    goto ReturnZero;
                }
                c.V0 = c.S3 & 65535u;
                if (c.V1 == c.V0) {
                    c.V0 = c.S2 & 1u;
                    goto ReturnZero;
                }
                c.V0 = c.S2 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = c.T2 & 1u;
                    goto ReturnZero;
                }
                c.V0 = c.T2 & 1u;
                // With T2 bit 1 set, the overlap from the far edge (twice the half width minus the
                // shifted x) is added to x with flag 0x48. Otherwise the shifted x is subtracted
                // with flag 0x44. Both return 1.
                if (c.V0 == 0u) {
                    c.A1 = c.S5 - c.S0;
                } else {
                    c.A1 = c.S5 - c.S0;
                    // Bit 8 of A3 caps the move: an overlap of 5 moves only 2, while values up to
                    // 2 move in full.
                    c.V0 = c.S2 & 8u;
                    if (c.V0 == 0u) {
                        c.S0 = c.A1;
                    } else {
                        c.S0 = c.A1;
                        c.V0 = c.A1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.S0 = 2u;
                        }
                    }
                    c.V0 = 1u;
                    c.A1 = 0x8009_0000u;
                    c.A1 = c.A1 + 29834u;
                    c.V1 = mem.ReadU16(c.S4 + 2u);
                    c.A2 = 0x8005_4000u;
                    c.A2 = c.A2 + 12064u;
                    c.V1 = c.S0 + c.V1;
                    mem.WriteU16(c.S4 + 2u, (System.UInt16)(c.V1));
                    c.V1 = mem.ReadU16(c.A1);
                    c.A0 = mem.ReadU32(c.A2);
                    c.V1 = c.S0 + c.V1;
                    c.A0 = c.A0 | 72u;
                    goto StoreResult;
                }
                c.V0 = c.S2 & 8u;
                if (c.V0 == 0u) {
                    c.V0 = c.S0 << 16;
                } else {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.S0 = 2u;
                    }
                }
                c.V0 = 1u;
                c.A1 = 0x8009_0000u;
                c.A1 = c.A1 + 29834u;
                c.V1 = mem.ReadU16(c.S4 + 2u);
                c.A2 = 0x8005_4000u;
                c.A2 = c.A2 + 12064u;
                c.V1 = c.V1 - c.S0;
                mem.WriteU16(c.S4 + 2u, (System.UInt16)(c.V1));
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 = c.V1 - c.S0;
                c.A0 = c.A0 | 68u;

                // A1 holds the second halfword's address and V1 its new value; A2 holds the flag
                // word's address and A0 the updated flags. V0 already holds the return code.
                StoreResult:
                mem.WriteU16(c.A1, (System.UInt16)(c.V1));
                mem.WriteU32(c.A2, c.A0);
                goto Restore;
            }
        }

        ReturnZero:
        c.V0 = 0;

        Restore:
        c.RA = mem.ReadU32(c.SP + 84u);
        c.S6 = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
        return;
    }

    /// <summary>
    /// Calls PreventEntityFromRespawning_no1 on the entity at A0. It then destroys the entity when
    /// bit 2 of a global byte is clear, or reuses the entity in place when the bit is set. The low
    /// 12 bits of the halfword at +48 choose the setup. Below 128, the value is kept, +38 is set to
    /// 3, one routine address goes to +40, and +80/+82 are cleared. From 128 up, 128 is subtracted,
    /// +38 is set to 10, and another address is stored. Examples: 0x1005 becomes 5 with 3, and 200
    /// becomes 72 with 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        mem.WriteU32(c.SP + 20u, c.RA);
        // S0 keeps the entity across calls; A0 still holds it for the first call.
        c.S0 = c.A0;
        c.RA = 0x801C_5564u;
        PreventEntityFromRespawning_no1(c, m);
        c.V0 = 0x8009_0000u;
        c.V0 = mem.ReadU8(c.V0 + 31086u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 0x801C_5584u;
            DestroyEntity_no1(c, m);
        } else {
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.A0 = c.V0 & 4095u;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 128 ? 1 : 0);
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 48u, (System.UInt16)(c.V1));
                c.V1 = c.A0 - 128u;
                c.V0 = 10u;
                mem.WriteU16(c.S0 + 38u, (System.UInt16)(c.V0));
                c.V0 = 0x801C_0000u;
                c.V0 = c.V0 + 25996u;
                mem.WriteU32(c.S0 + 40u, c.V0);
            } else {
                mem.WriteU16(c.S0 + 48u, (System.UInt16)(c.V1));
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 38u, (System.UInt16)(c.V0));
                c.V0 = 0x801C_0000u;
                c.V0 = c.V0 + 23416u;
                mem.WriteU32(c.S0 + 40u, c.V0);
                mem.WriteU16(c.S0 + 82u, (System.UInt16)(0u));
                mem.WriteU16(c.S0 + 80u, (System.UInt16)(0u));
            }
            c.V0 = 16u;
            // The final +48 value is the masked number, less 128 on the second path. Both paths
            // also set the byte at +109 and clear +44.
            mem.WriteU16(c.S0 + 48u, (System.UInt16)(c.V1));
            mem.WriteU8(c.S0 + 109u, (System.Byte)(c.V0));
            mem.WriteU16(c.S0 + 44u, (System.UInt16)(0u));
        }
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// While the object's word at +12 is non-negative, adds the signed step at +136 to the word at
    /// +132 and copies the sum to +8. An exact sum of 0x10000 or -0x10000 negates the step: a step
    /// of 0x1000 starting from 0 reverses after 16 calls. The word at +12 then grows by 8192 per
    /// call while it is below 16384 (0 → 8192 → 16384, then it stays).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 0x8005_4000u;
        c.A0 = mem.ReadU32(c.A0 + unchecked((uint)(-15432)));
        c.V0 = mem.ReadU32(c.A0 + 12u);
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)(short)mem.ReadU16((c.A0 + 136u));
            c.V1 = mem.ReadU32(c.A0 + 132u);
            c.V1 = c.V0 + c.V1;
            c.V0 = 65536u;
            mem.WriteU32(c.A0 + 132u, c.V1);
            if (c.V1 == c.V0) {
                mem.WriteU32(c.A0 + 8u, c.V1);
            } else {
                mem.WriteU32(c.A0 + 8u, c.V1);
                c.V0 = 4294901760u;
            }
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU16(c.A0 + 136u);
                c.V0 = 0u - c.V0;
                mem.WriteU16(c.A0 + 136u, (System.UInt16)(c.V0));
            }
            c.A0 = 0x8005_4000u;
            c.A0 = mem.ReadU32(c.A0 + unchecked((uint)(-15432)));
        }
        c.V1 = mem.ReadU32(c.A0 + 12u);
        c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
        // At 16384 or more the store is skipped, and only V0 gets the sum.
        if (c.V0 == 0) {
            c.V0 = c.V1 + 8192u;
            return;
        }
        c.V0 = c.V1 + 8192u;
        mem.WriteU32(c.A0 + 12u, c.V0);
        return;
    }

    /// <summary>
    /// A0's low halfword selects between two ways of handling the result of a probe 7 below the
    /// object's y. That probe runs on every call, and results with bit 1 or 4 (mask 5) count as
    /// blocked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x8005_4000u;
        c.V1 = mem.ReadU32(c.V1 + unchecked((uint)(-15432)));
        c.SP = c.SP - 64u;
        mem.WriteU32(c.SP + 60u, c.RA);
        mem.WriteU32(c.SP + 56u, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 8u);
        // Only when the word at +8 is negative is an extra probe made at y - 7; a blocked result
        // there zeroes the word at +12.
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16((c.V1 + 2u));
            c.A1 = (uint)(short)mem.ReadU16((c.V1 + 6u));
            c.V0 = 0x8004_0000u;
            c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14404)));
            c.A1 = c.A1 - 7u;
            c.RA = 0x801C_56D4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.V0 = 0x8005_4000u;
                c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-15432)));
                mem.WriteU32(c.V0 + 12u, 0u);
            }
        }
        c.A2 = c.SP + 16u;
        c.V0 = 0x8005_4000u;
        c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-15432)));
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16((c.V0 + 2u));
        c.A1 = (uint)(short)mem.ReadU16((c.V0 + 6u));
        c.V0 = 0x8004_0000u;
        c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14404)));
        c.A1 = c.A1 + 7u;
        c.RA = 0x801C_5724u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // With a nonzero selector, a free result calls MoveEntity_no1 and then FallEntity_no1. A
        // blocked result zeroes +8 and +12, then adds 8192 to the word at +4 when bit 4 is set, or
        // otherwise adds the result halfword at SP+40 to y.
        c.V0 = c.S0 & 65535u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0u) {
                c.RA = 0x801C_574Cu;
                MoveEntity_no1(c, m);
                c.RA = 0x801C_5754u;
                FallEntity_no1(c, m);
            } else {
                c.A0 = 0x8005_4000u;
                c.A0 = mem.ReadU32(c.A0 + unchecked((uint)(-15432)));
                mem.WriteU32(c.A0 + 8u, 0u);
                mem.WriteU32(c.A0 + 12u, 0u);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(c.A0 + 4u);
                    c.V0 = c.V0 + 8192u;
                    mem.WriteU32(c.A0 + 4u, c.V0);
                } else {
                    c.V0 = mem.ReadU16(c.A0 + 6u);
                    c.V1 = mem.ReadU16(c.SP + 40u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 6u, (System.UInt16)(c.V0));
                }
            }
        } else {
            // With a zero selector, only a free result moves the object, through MoveEntity_no1
            // and PrizeDropFall_no1. A blocked result changes nothing.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0u) {
                c.RA = 0x801C_57CCu;
                MoveEntity_no1(c, m);
                c.RA = 0x801C_57D4u;
                PrizeDropFall_no1(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
        return;
    }

    /// <summary>
    /// Calls a routine through a global function pointer with 0x67a in A0. It then adds a signed
    /// byte from the table at 0x80180000+8820, indexed by A0's low halfword, to the word at
    /// 0x80090000+31656, capped by the word at +31660. Finally it destroys the global object.
    /// Example: a counter of 95 plus 5 with a cap of 99 stores 99.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_no1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x8004_0000u;
        c.V0 = mem.ReadU32(c.V0 + unchecked((uint)(-14372)));
        mem.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 0x67au;
        c.RA = 0x801C_5808u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x8009_0000u;
        c.A1 = c.A1 + 31656u;
        // Only the low 16 bits index the table, and the entries are read as signed bytes.
        c.S0 = c.S0 & 65535u;
        c.At = 0x8018_0000u;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)mem.ReadU8((c.At + 8820u));
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 0x8009_0000u;
        c.A0 = mem.ReadU32(c.A0 + 31660u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A1, c.V0);
        // The comparison is signed, so a sum above the cap is replaced by the cap while any sum at
        // or below it is kept.
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.A1, c.A0);
        }
        c.A0 = 0x8005_4000u;
        // DestroyEntity_no1 receives the global object pointer, not the A0 passed in.
        c.A0 = mem.ReadU32(c.A0 + unchecked((uint)(-15432)));
        c.RA = 0x801C_5854u;
        DestroyEntity_no1(c, m);
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
}
