/*
 * Streams entries from two layout lists into entity creation as a position moves. Two cursors walk
 * 10-byte entries: the RAM word at 0x801E0000 - 0x16CC steps through a list scanned by the
 * halfword at +0, and the word at 0x801E0000 - 0x16C8 steps through a list scanned by the halfword
 * at +2. Each list is bracketed by 0xFFFE at its start and 0xFFFF at its end.
 * TE2_InitRoomEntities_no1_Impl loads both list pointers, which may come from a weighted random
 * pick, then positions the first cursor and runs a first creation pass. The Find routines only
 * move a cursor to a threshold, while the Create routines walk it to a limit and filter each entry
 * on the other axis before TE2_CreateEntityFromLayout. The bytes at -0x16C4 and -0x16C0 record
 * which way each cursor was last positioned, so a change of direction re-seeks it first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_te2 {

    #region *** TE2_CreateEntityWhenInVerticalRange ***

    /// <summary>
    /// Takes an entry pointer in A0 and creates its entity only if the signed halfword at entry+2
    /// lies in an inclusive window: from the halfword at 0x80072B42 minus 64, clamped to 0, up to
    /// that value plus 288. A base of 30 gives -34, clamped to 0, and an upper end of 318. A base
    /// of 200 gives 136 through 488. The flag bits of the halfword at entry+4 then decide whether
    /// TE2_CreateEntityFromLayout runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // A 24-byte frame; RA is saved at SP+16 because the creation call overwrites it, and it is
        // restored at the shared exit.
        c.SP -= 24;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x2B42);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16, (uint)c.RA);
        c.V0 = (uint)((int)c.V1 - 64);
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // The lower bound is tested in 16 bits: when base - 64 has bit 15 set it becomes 0. The
        // upper bound is never clamped.
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 288;
        } else {
            c.A2 = c.V1 + 288;
            c.A0 = 0;
        }
        // The entry value is sign-extended, so halfwords of 0x8000 and above compare as negative
        // and fall below a non-negative lower bound.
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0x2);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V1 < (int)c.V0 ? 1U : 0U;
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Above the upper bound also exits; only lower <= v <= upper continues.
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.A1 + 0x4);
                // Only the top three bits count. 0xA000 always creates, and 0 creates only when
                // the selected record is unmarked. 0x8000 and every other combination exit without
                // creating.
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                } else {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                    if (c.V0 == 0) {
                        // Flags below 0x8000 here; any non-zero value exits.
                        if (c.V1 != 0) {
                            goto TE2_CreateEntityWhenInVerticalRange_Impl_Return;
                        }
                    } else {
                        // Flags above 0x8000: only exactly 0xA000 proceeds, and it skips the
                        // record check at +0x26.
                        c.V0 = 0xA000;
                        if (c.V1 != c.V0) {
                            goto TE2_CreateEntityWhenInVerticalRange_Impl_Return;
                        }
                        goto L_80189BAC;
                    }
                    // The record address is 0x80075D88 + 188 * (byte at entry+6), built as
                    // ((b*3)*16 - b)*4. For b = 2 that is (6*16 - 2)*4 = 376.
                    c.V1 = mem.ReadU8(c.A1 + 0x6);
                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = c.V0 << 4;
                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000;
                    c.V1 = (uint)((int)c.V1 + 0x5D88);
                    c.A0 = (uint)((int)c.V0 + (int)c.V1);
                    // A non-zero halfword at record+0x26 blocks creation for flag value 0.
                    c.V0 = mem.ReadU16(c.A0 + 0x26);
                    if (c.V0 != 0) {
                        goto TE2_CreateEntityWhenInVerticalRange_Impl_Return;
                    }
                    goto L_80189BBC;
                    L_80189BAC:
                    c.V0 = mem.ReadU8(c.A1 + 0x6);
                    c.A0 = c.V0 << 1;
                    c.A0 = (uint)((int)c.A0 + (int)c.V0);
                    c.A0 = c.A0 << 4;
                    c.A0 = (uint)((int)c.A0 - (int)c.V0);
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = (uint)((int)c.V0 + 0x5D88);
                    c.A0 = (uint)((int)c.A0 + (int)c.V0);
                    L_80189BBC:
                    c.RA = 0x801C3A48;
                    TE2_CreateEntityFromLayout(c, m);
                }
            }
        }
        TE2_CreateEntityWhenInVerticalRange_Impl_Return:;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    #endregion

    #region *** TE2_CreateEntityWhenInHorizontalRange_mad ***

    /// <summary>
    /// Same check on the other axis: the signed halfword at entry+0 must lie between the halfword
    /// at 0x80072B3E minus 64, clamped to 0, and that value plus 320, inclusive. A base of 100
    /// accepts 36 through 420. Flag handling and the record lookup match
    /// TE2_CreateEntityWhenInVerticalRange_Impl.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CreateEntityWhenInHorizontalRange_mad_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x2B3E);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16, (uint)c.RA);
        c.V0 = (uint)((int)c.V1 - 64);
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 320;
        } else {
            c.A2 = c.V1 + 320;
            c.A0 = 0;
        }
        // Reads the halfword at +0, while its callers scan their list by +2, so each entry is
        // filtered on the axis not used for the scan.
        c.V1 = (uint)(short)mem.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V1 < (int)c.V0 ? 1U : 0U;
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.A1 + 0x4);
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                } else {
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                    if (c.V0 == 0) {
                        if (c.V1 != 0) {
                            goto TE2_CreateEntityWhenInHorizontalRange_mad_Impl_Return;
                        }
                    } else {
                        c.V0 = 0xA000;
                        if (c.V1 != c.V0) {
                            goto TE2_CreateEntityWhenInHorizontalRange_mad_Impl_Return;
                        }
                        goto L_8018A0A8;
                    }
                    c.V1 = mem.ReadU8(c.A1 + 0x6);
                    c.V0 = c.V1 << 1;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = c.V0 << 4;
                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000;
                    c.V1 = (uint)((int)c.V1 + 0x5D88);
                    c.A0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = mem.ReadU16(c.A0 + 0x26);
                    if (c.V0 != 0) {
                        goto TE2_CreateEntityWhenInHorizontalRange_mad_Impl_Return;
                    }
                    goto L_8018A0B8;
                    L_8018A0A8:
                    c.V0 = mem.ReadU8(c.A1 + 0x6);
                    c.A0 = c.V0 << 1;
                    c.A0 = (uint)((int)c.A0 + (int)c.V0);
                    c.A0 = c.A0 << 4;
                    c.A0 = (uint)((int)c.A0 - (int)c.V0);
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = (uint)((int)c.V0 + 0x5D88);
                    c.A0 = (uint)((int)c.A0 + (int)c.V0);
                    L_8018A0B8:
                    c.RA = 0x801C3B60;
                    TE2_CreateEntityFromLayout(c, m);
                }
            }
        }
        TE2_CreateEntityWhenInHorizontalRange_mad_Impl_Return:;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    #endregion

    #region *** TE2_FindFirstEntityToTheRight ***

    /// <summary>
    /// Moves the cursor at -0x16CC forward 10 bytes at a time until it rests on the first entry
    /// whose unsigned halfword at +0 is at least the sign-extended threshold in A0. 0xFFFE entries
    /// are always stepped over. 0xFFFF (65535) is never below a 16-bit threshold, so it ends the
    /// walk. Nothing is created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            // Poll is called once on every step of this loop.
            Poll(c, m);
            c.V1 = 0x801E0000;
            c.V1 = mem.ReadU32(c.V1 - 0x16CC);
            c.V0 = mem.ReadU16(c.V1);
            // For 0xFFFE the compare result is discarded and the cursor advances regardless.
            if (c.V0 == c.A1) {
                c.V0 = (int)c.V0 < (int)c.A0 ? 1U : 0U;
            } else {
                c.V0 = (int)c.V0 < (int)c.A0 ? 1U : 0U;
                if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 10;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
        }
    }

    #endregion

    #region *** TE2_FindFirstEntityToTheLeft ***

    /// <summary>
    /// Backward seek on the same cursor: it steps back while the halfword at +0 exceeds the signed
    /// threshold or equals 0xFFFF. For threshold 100 and values 40, 90, 130 with the cursor on 130,
    /// it stops on 90.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Poll(c, m);
            c.A1 = 0x801E0000;
            c.A1 = mem.ReadU32(c.A1 - 0x16CC);
            c.V1 = mem.ReadU16(c.A1);
            if (c.V1 == c.A3) {
                c.V0 = (int)c.A0 < (int)c.V1 ? 1U : 0U;
            } else {
                c.V0 = (int)c.A0 < (int)c.V1 ? 1U : 0U;
                // Stops on a value <= threshold or on the 0xFFFE start marker, which ends a
                // backward walk.
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
        }
    }

    #endregion

    #region *** TE2_CreateEntitiesToTheRight ***

    /// <summary>
    /// Creates each entry from the cursor at -0x16CC onward whose halfword at +0 is at most the
    /// signed limit in A0. It leaves the cursor on the first entry past the limit, or on 0xFFFF, so
    /// the next call resumes there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CreateEntitiesToTheRight(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 0x801E0000;
        c.V0 = mem.ReadU8(c.V0 - 0x16C4);
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, (uint)c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, (uint)c.RA);
        // A non-zero byte at -0x16C4 means TE2_CreateEntitiesToTheLeft positioned the cursor last.
        // The cursor is then re-sought forward from the limit minus the halfword at 0x800973B4,
        // and the byte is cleared.
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 20, (uint)c.S1);
        } else {
            mem.WriteU32(c.SP + 20, (uint)c.S1);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x73B4);
            // The difference is cut to 16 bits and sign-extended, so a limit below that halfword
            // gives a negative threshold and the seek stops at the first non-0xFFFE entry.
            c.A0 = (uint)((int)c.S0 - (int)c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C3C50;
            TE2_FindFirstEntityToTheRight(c, m);
            c.At = 0x801E0000;
            mem.WriteU8(c.At - 0x16C4, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000;
        // S1 holds the base of a table of 32-bit bitmask words, kept in a saved register across
        // the creation calls.
        c.S1 = (uint)((int)c.S1 + 0x6ED8);
        while (true) {
            Poll(c, m);
            c.A1 = 0x801E0000;
            c.A1 = mem.ReadU32(c.A1 - 0x16CC);
            c.V1 = mem.ReadU16(c.A1);
            c.V0 = 0xFFFF;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.S0 < (int)c.V1 ? 1U : 0U;
                break;
            }
            c.V0 = (int)c.S0 < (int)c.V1 ? 1U : 0U;
            // Past the limit: the loop ends with the cursor still on this entry.
            if (c.V0 != 0) break;
            // The entry id is the high byte of the halfword at +6.
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            // Adding 0xFF and masking gives (id - 1) & 0xFF, so id 0 yields 0xFF and skips the
            // bitmask test. Id 37 gives 292, masked 36, so word 1 (offset 4) and bit 4. A set bit
            // skips creation but still advances the cursor.
            c.A0 = (uint)((int)c.V0 + (int)0xFF);
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)((int)c.V1 + (int)c.S1);
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto TE2_CreateEntitiesToTheRight_Impl_skip;
            }
            c.A0 = c.A1;
            c.RA = 0x801C3CD8;
            TE2_CreateEntityWhenInVerticalRange(c, m);
            TE2_CreateEntitiesToTheRight_Impl_skip:
            c.V0 = 0x801E0000;
            c.V0 = mem.ReadU32(c.V0 - 0x16CC);
            c.V0 = c.V0 + 10;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    #endregion

    #region *** TE2_CreateEntitiesToTheLeft ***

    /// <summary>
    /// Leftward step on the cursor at -0x16CC: a negative 16-bit position in A0 is clamped to 0. It
    /// then handles at most one entry: if that entry is not 0xFFFE and its halfword at +0 is at
    /// least the position, it is filtered and created as in the rightward loop and the cursor moves
    /// back 10 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, (uint)c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        if ((int)c.A0 >= 0) {
            mem.WriteU32(c.SP + 20, (uint)c.RA);
        } else {
            mem.WriteU32(c.SP + 20, (uint)c.RA);
            c.S0 = 0;
        }
        c.V0 = 0x801E0000;
        c.V0 = mem.ReadU8(c.V0 - 0x16C4);
        // A zero byte at -0x16C4 means the cursor was positioned for rightward scans. The
        // dispatcher target 0x801C3BBC gets the position minus the halfword at 0x800973B4, and the
        // byte becomes 1 so later leftward calls skip this.
        if (c.V0 == 0) {
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x73B4);
            c.A0 = (uint)((int)c.S0 - (int)c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C3D5C;
            Dispatcher.Call(c, m, 0x801C3BBC);
            c.V0 = 1;
            c.At = 0x801E0000;
            mem.WriteU8(c.At - 0x16C4, (byte)c.V0);
        }
        c.A1 = 0x801E0000;
        c.A1 = mem.ReadU32(c.A1 - 0x16CC);
        c.V1 = mem.ReadU16(c.A1);
        c.V0 = 0xFFFE;
        if (c.V1 == c.V0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1U : 0U;
            // A value below the position leaves the cursor where it is.
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = (uint)((int)c.V0 + (int)0xFF);
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 1;
                    // Same bitmask test as the rightward loop, addressing the table at 0x80096ED8
                    // directly.
                    c.At = 0x80090000;
                    c.At = c.At + c.V1;
                    c.V1 = mem.ReadU32(c.At + 0x6ED8);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) goto TE2_CreateEntitiesToTheLeft_Impl_skip;
                }
                c.A0 = c.A1;
                c.RA = 0x801C3DE4;
                TE2_CreateEntityWhenInVerticalRange(c, m);
                TE2_CreateEntitiesToTheLeft_Impl_skip:
                c.V0 = 0x801E0000;
                c.V0 = mem.ReadU32(c.V0 - 0x16CC);
                c.V0 = c.V0 - 10;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    #endregion

    #region *** TE2_FindFirstEntityAbove ***

    /// <summary>
    /// Forward seek on the second cursor at -0x16C8 by the halfword at +2: it steps over 0xFFFE and
    /// stops on the first value at least the signed threshold in A0, which includes the 0xFFFF end
    /// marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_FindFirstEntityAbove(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            Poll(c, m);
            c.V1 = 0x801E0000;
            c.V1 = mem.ReadU32(c.V1 - 0x16C8);
            c.V0 = mem.ReadU16(c.V1 + 0x2);
            if (c.V0 == c.A1) {
                c.V0 = (int)c.V0 < (int)c.A0 ? 1U : 0U;
            } else {
                c.V0 = (int)c.V0 < (int)c.A0 ? 1U : 0U;
                if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 10;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16C8, (uint)c.V0);
        }
    }

    #endregion

    #region *** TE2_FindFirstEntityBelow ***

    /// <summary>
    /// Backward seek on the second cursor: it steps back while the halfword at +2 exceeds the
    /// signed threshold or is 0xFFFF, and stops on a value at most the threshold or on the 0xFFFE
    /// marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_FindFirstEntityBelow(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Poll(c, m);
            c.A1 = 0x801E0000;
            c.A1 = mem.ReadU32(c.A1 - 0x16C8);
            c.V1 = mem.ReadU16(c.A1 + 0x2);
            if (c.V1 == c.A3) {
                c.V0 = (int)c.A0 < (int)c.V1 ? 1U : 0U;
            } else {
                c.V0 = (int)c.A0 < (int)c.V1 ? 1U : 0U;
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16C8, (uint)c.V0);
        }
    }

    #endregion

    #region *** TE2_CreateEntitiesAbove ***

    /// <summary>
    /// Forward creation pass on the second cursor: it creates entries whose halfword at +2 is at
    /// most the signed limit in A0 and stops on the first one beyond it or on 0xFFFF. If the byte
    /// at -0x16C0 is set, the cursor is first re-sought through the dispatcher target 0x801C3E10
    /// from the limit minus the halfword at 0x800973B8, and the byte is cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CreateEntitiesAbove(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 0x801E0000;
        c.V0 = mem.ReadU8(c.V0 - 0x16C0);
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, (uint)c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, (uint)c.RA);
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 20, (uint)c.S1);
        } else {
            mem.WriteU32(c.SP + 20, (uint)c.S1);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x73B8);
            c.A0 = (uint)((int)c.S0 - (int)c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C3EF0;
            Dispatcher.Call(c, m, 0x801C3E10);
            c.At = 0x801E0000;
            mem.WriteU8(c.At - 0x16C0, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 = (uint)((int)c.S1 + 0x6ED8);
        while (true) {
            Poll(c, m);
            c.A1 = 0x801E0000;
            c.A1 = mem.ReadU32(c.A1 - 0x16C8);
            c.V1 = mem.ReadU16(c.A1 + 0x2);
            c.V0 = 0xFFFF;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.S0 < (int)c.V1 ? 1U : 0U;
                break;
            }
            c.V0 = (int)c.S0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 != 0) break;
            // Same id filter as the horizontal passes; surviving entries go to
            // TE2_CreateEntityWhenInHorizontalRange_mad_Impl.
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            c.A0 = (uint)((int)c.V0 + (int)0xFF);
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)((int)c.V1 + (int)c.S1);
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto TE2_CreateEntitiesAbove_Impl_skip;
            }
            c.A0 = c.A1;
            c.RA = 0x801C3F78;
            TE2_CreateEntityWhenInHorizontalRange_mad_Impl(c, m);
            TE2_CreateEntitiesAbove_Impl_skip:
            c.V0 = 0x801E0000;
            c.V0 = mem.ReadU32(c.V0 - 0x16C8);
            c.V0 = c.V0 + 10;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16C8, (uint)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    #endregion

    #region *** TE2_CreateEntitiesBelow ***

    /// <summary>
    /// Backward creation pass on the second cursor, with a negative 16-bit limit clamped to 0. If
    /// the byte at -0x16C0 is clear, the cursor is first re-sought with TE2_FindFirstEntityBelow
    /// from the limit minus the halfword at 0x800973B8, and the byte is set to 1. It creates
    /// entries while their halfword at +2 is at least the limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CreateEntitiesBelow(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, (uint)c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 24, (uint)c.RA);
        if ((int)c.A0 >= 0) {
            mem.WriteU32(c.SP + 20, (uint)c.S1);
        } else {
            mem.WriteU32(c.SP + 20, (uint)c.S1);
            c.S0 = 0;
        }
        c.V0 = 0x801E0000;
        c.V0 = mem.ReadU8(c.V0 - 0x16C0);
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU16(c.A0 + 0x73B8);
            c.A0 = (uint)((int)c.S0 - (int)c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C4000;
            TE2_FindFirstEntityBelow(c, m);
            c.V0 = 1;
            c.At = 0x801E0000;
            mem.WriteU8(c.At - 0x16C0, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 = (uint)((int)c.S1 + 0x6ED8);
        while (true) {
            Poll(c, m);
            c.A1 = 0x801E0000;
            c.A1 = mem.ReadU32(c.A1 - 0x16C8);
            c.V1 = mem.ReadU16(c.A1 + 0x2);
            c.V0 = 0xFFFE;
            // Start marker reached: stop without creating.
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < (int)c.S0 ? 1U : 0U;
                break;
            }
            c.V0 = (int)c.V1 < (int)c.S0 ? 1U : 0U;
            // Below the limit: the loop ends with the cursor on this entry for the next pass.
            if (c.V0 != 0) break;
            c.V0 = mem.ReadU16(c.A1 + 0x6);
            c.V0 = c.V0 >> 8;
            c.A0 = (uint)((int)c.V0 + (int)0xFF);
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)((int)c.V1 + (int)c.S1);
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto TE2_CreateEntitiesBelow_Impl_skip;
            }
            c.A0 = c.A1;
            c.RA = 0x801C408C;
            TE2_CreateEntityWhenInHorizontalRange_mad_Impl(c, m);
            TE2_CreateEntitiesBelow_Impl_skip:
            c.V0 = 0x801E0000;
            c.V0 = mem.ReadU32(c.V0 - 0x16C8);
            c.V0 = c.V0 - 10;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16C8, (uint)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    #endregion

    #region *** TE2_InitRoomEntities_no1 ***

    /// <summary>
    /// Sets up both cursors for the index in A0 and runs the first horizontal creation pass. Words
    /// at 0x80180618 and 0x801806EC, indexed by 4 * A0, give the tables for the first and second
    /// lists. A first table that starts with 0xFFFE is used as is; otherwise a weighted random pick
    /// chooses which pair of list pointers to load.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_InitRoomEntities_no1_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32;
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, (uint)c.RA);
        mem.WriteU32(c.SP + 20, (uint)c.S1);
        mem.WriteU32(c.SP + 16, (uint)c.S0);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At + 0x618);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU32(c.At + 0x6EC);
        c.S1 = 0x80070000;
        // The halfwords at S1+0xA and S1+0xE are 0x80072B3E and 0x80072B42, the same bases the
        // range checks read.
        c.S1 = (uint)((int)c.S1 + 0x2B34);
        c.At = 0x801E0000;
        mem.WriteU32(c.At - 0x16CC, (uint)c.A1);
        c.At = 0x801E0000;
        mem.WriteU32(c.At - 0x16C8, (uint)c.V0);
        c.V1 = mem.ReadU16(c.A1);
        c.V0 = 0xFFFE;
        // Here the table is itself an entry list, and both cursors keep the raw table pointers.
        if (c.V1 == c.V0) {
            c.V0 = c.A1 + 2;
        } else {
            c.V0 = c.A1 + 2;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
            c.RA = 0x801C4128;
            // Random_te2's result is masked to 0..255 and used as the remaining weight.
            Random_te2(c, m);
            c.A0 = c.V0 & 0xFF;
            c.A1 = 0;
            while (true) {
                Poll(c, m);
                c.V1 = 0x801E0000;
                c.V1 = mem.ReadU32(c.V1 - 0x16CC);
                c.V0 = c.V1 + 2;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
                // Choices are 6-byte groups starting 2 bytes into the table: a weight, then the
                // low and high halves of a pointer. The first weight that drives the 16-bit
                // remainder negative wins, and A1 counts the groups passed. A roll of 100 with
                // weights 64 and 50 goes 36 then -14, so group 1 is chosen.
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = (uint)((int)c.A0 - (int)c.V0);
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V1 + 6;
                    break;
                }
                c.V0 = c.V1 + 6;
                c.At = 0x801E0000;
                mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
                c.A1 = c.A1 + 1;
            }
            c.V0 = mem.ReadU16(c.V1 + 0x4);
            c.V1 = mem.ReadU16(c.V1 + 0x2);
            // The chosen group's two halfwords are joined into the 32-bit pointer for the first
            // cursor.
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16CC, (uint)c.V0);
            // The second table skips a 4-byte header and holds 4-byte split pointers indexed by
            // the same choice, so choice 2 reads offset 12. The joined pointer replaces the
            // intermediate store.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 0x801E0000;
            c.V1 = mem.ReadU32(c.V1 - 0x16C8);
            c.V0 = c.V0 + 4;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.V0 + 0x2);
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16C8, (uint)c.V0);
            c.V0 = mem.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 0x801E0000;
            mem.WriteU32(c.At - 0x16C8, (uint)c.V1);
        }
        // Horizontal window: base - 64, clamped to 0, for the seek, and base + 320 as the creation
        // limit, matching the horizontal range check.
        c.A0 = mem.ReadU16(c.S1 + 0xA);
        c.V0 = (uint)((int)c.A0 - 64);
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0 + 320;
        } else {
            c.S0 = c.A0 + 320;
            c.A1 = 0;
        }
        c.A0 = c.A1 << 16;
        c.At = 0x801E0000;
        // Both direction bytes start at 0, so TE2_CreateEntitiesToTheRight below skips its
        // re-seek, and the first later TE2_CreateEntitiesBelow call will re-seek.
        mem.WriteU8(c.At - 0x16C4, (byte)0);
        c.At = 0x801E0000;
        mem.WriteU8(c.At - 0x16C0, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C4200;
        TE2_FindFirstEntityToTheRight(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C420C;
        TE2_CreateEntitiesToTheRight(c, m);
        // The halfword at 0x80072B42 plus 288, sign-extended, goes to the dispatcher target
        // 0x801C3E10, the same target TE2_CreateEntitiesAbove uses for its re-seek.
        c.A0 = mem.ReadU16(c.S1 + 0xE);
        c.A0 = c.A0 + 288;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C4224;
        Dispatcher.Call(c, m, 0x801C3E10);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    #endregion
}
