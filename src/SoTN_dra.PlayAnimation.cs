/*
 * Animation stepping, after-image flags, timers and motion helpers that work on a record reached
 * through the pointer stored at 0x8006C3B8 (0x80070000 + 0xFFFFC3B8, wrapped to 32 bits).
 * PlayAnimation and UpdateAnim share one layout in that record: +0x52 is a signed frame countdown
 * (-1 holds), +0x50 is a frame index, +0x56 receives the low 9 bits of the frame's second
 * halfword, and +0x10/+0x12/+0x46/+0x47 take a 4-byte record chosen by that halfword's top 7 bits.
 * func_8010DF70 points the global at 0x800733D8 before calling PlayAnimation. func_8010DFF0 sets
 * bytes at 0x80073510..0x80073512, and ForceAfterImageOn_dra and EnableAfterImage_dra clear them
 * again. The remaining helpers adjust the signed words at +0x8/+0xC and halfword timers in the
 * 0x80072Fxx range.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dra {
        /// <summary>
        /// Steps the current record one tick through frames of 4 bytes: halfword +0 is the duration
        /// or a marker, and halfword +2 is packed frame data. A0 (kept in S0) is an optional table
        /// of 4-byte records and A1 (kept in S1) is passed to DRA_func, whose V0 result is used as
        /// the frame pointer. DRA_func is called again after each change to +0x50, and the frame
        /// pointer is replaced with its new result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayAnimation(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            // S0, S1 and RA are saved in a 0x28-byte frame because DRA_func is called with the
            // arguments still needed afterwards, and they are restored at the end.
            c.SP = (uint)(c.SP - 0x28u);
            a.WriteU32((uint)(c.SP + 0x18u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 0x1Cu), c.S1);
            c.S1 = c.A1;
            a.WriteU32((uint)(c.SP + 0x20u), c.RA);
            c.A0 = c.S1;
            c.RA = 0x8010DC1Cu;
            DRA_func(c, m);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
            c.A1 = c.V0;
            // The countdown is sign-extended, so 0xFFFF compares equal to -1 and means hold: no
            // counting, only the apply step runs.
            c.A2 = (uint)(short)a.ReadU16((uint)(c.V1 + 0x52u));
            c.V0 = 0xFFFFFFFFu;
            if (c.A2 == c.V0) {
                c.A0 = c.A2;
            } else {
                c.A0 = c.A2;
                // A countdown of exactly 0 does not advance; it falls through to load the current
                // frame's duration into +0x52, which starts a freshly set animation on its first
                // frame.
                if (c.A2 == 0x0u) {
                    c.V0 = (uint)(c.A0 - 0x1u);
                } else {
                    c.V0 = (uint)(c.A0 - 0x1u);
                    a.WriteU16((uint)(c.V1 + 0x52u), (ushort)c.V0);
                    // Only the low 16 bits decide expiry, so a stored 1 decrements to 0 and
                    // advances, while 5 becomes 4 and just reapplies the current frame.
                    c.V0 = (uint)(c.V0 << 16);
                    if (c.V0 != 0x0u) {
                        c.A0 = c.S1;
                        goto _L_ApplyFrame;
                    }
                    c.A0 = c.S1;
                    // The countdown expired, so the index moves to the next entry before that
                    // entry's first halfword is inspected for a marker.
                    c.V0 = a.ReadU16((uint)(c.V1 + 0x50u));
                    c.V0 = (uint)(c.V0 + 0x1u);
                    a.WriteU16((uint)(c.V1 + 0x50u), (ushort)c.V0);
                    c.RA = 0x8010DC64u;
                    DRA_func(c, m);
                    c.A1 = c.V0;
                    c.A2 = a.ReadU16(c.A1);
                    // A duration of 0 is a loop marker: halfword +2 holds the index to jump to,
                    // and the duration is then read from the entry at that index.
                    if (c.A2 != 0x0u) {
                        c.V0 = 0xFFFFu;
                    } else {
                        c.V0 = 0xFFFFu;
                        c.V1 = 0x80070000u;
                        c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
                        c.V0 = a.ReadU16((uint)(c.A1 + 0x2u));
                        c.A0 = c.S1;
                        goto _L_StoreFrameIndex;
                    }
                    // 0xFFFF marks the end: the countdown is set to -1 (hold) and +0x50 gets
                    // 0xFFFF added, which wraps in 16 bits to undo the earlier increment (e.g.
                    // index 4 → 5 → 4).
                    if (c.A2 != c.V0) {
                        c.V0 = 0xFFFEu;
                    } else {
                        c.V0 = 0xFFFEu;
                        c.V0 = 0x80070000u;
                        c.V0 = a.ReadU32((uint)(c.V0 + 0xFFFFC3B8u));
                        c.A0 = c.S1;
                        c.V1 = a.ReadU16((uint)(c.V0 + 0x50u));
                        c.A1 = 0xFFFFFFFFu;
                        a.WriteU16((uint)(c.V0 + 0x52u), (ushort)c.A1);
                        c.V1 = (uint)(c.V1 + c.A2);
                        a.WriteU16((uint)(c.V0 + 0x50u), (ushort)c.V1);
                        c.RA = 0x8010DCB8u;
                        DRA_func(c, m);
                        c.A1 = c.V0;
                        goto _L_ApplyFrame;
                    }
                    // Any other first halfword is a real duration and is copied into +0x52 at
                    // _L_ReloadEntity.
                    if (c.A2 != c.V0) {
                        c.A0 = c.S1;
                        goto _L_ReloadEntity;
                    }
                    c.A0 = c.S1;
                    c.V1 = 0x80070000u;
                    c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
                    // 0xFFFE packs two values in halfword +2: its low byte goes to +0xAC and its
                    // high byte becomes the new index, e.g. 0x0305 stores 5 in +0xAC and jumps to
                    // index 3.
                    c.V0 = a.ReadU8((uint)(c.A1 + 0x2u));
                    a.WriteU8((uint)(c.V1 + 0xACu), (byte)c.V0);
                    c.V0 = a.ReadU16((uint)(c.A1 + 0x2u));
                    c.V1 = 0x80070000u;
                    c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
                    c.V0 = (uint)(c.V0 >> 8);
                _L_StoreFrameIndex:
                    a.WriteU16((uint)(c.V1 + 0x50u), (ushort)c.V0);
                    c.RA = 0x8010DCF4u;
                    DRA_func(c, m);
                    c.A1 = c.V0;
                _L_ReloadEntity:
                    c.V1 = 0x80070000u;
                    c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
                }
                // The chosen frame's first halfword becomes the new countdown.
                c.V0 = a.ReadU16(c.A1);
                a.WriteU16((uint)(c.V1 + 0x52u), (ushort)c.V0);
            }
        // Reached on every path, including hold and mid-countdown, so the frame data is reapplied
        // on each call.
        _L_ApplyFrame:
            if (c.S0 != 0x0u) {
                // Bits 9..15 of halfword +2 select a 4-byte record in the S0 table: 0x0605 gives
                // index 3, so byte offset 12.
                c.V0 = a.ReadU16((uint)(c.A1 + 0x2u));
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
                c.V0 = (uint)(c.V0 >> 9);
                c.V0 = (uint)(c.V0 << 2);
                c.S0 = (uint)(c.S0 + c.V0);
                c.V0 = a.ReadU8(c.S0);
                c.S0 = (uint)(c.S0 + 0x1u);
                // The first two bytes are signed: the shift pair sign-extends them, so 0xFE is
                // stored in +0x10 as 0xFFFE (-2).
                c.V0 = (uint)(c.V0 << 24);
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16((uint)(c.V1 + 0x10u), (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0);
                c.S0 = (uint)(c.S0 + 0x1u);
                c.V0 = (uint)(c.V0 << 24);
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16((uint)(c.V1 + 0x12u), (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0);
                // S0 is not advanced after the third byte, so the fourth byte is read at S0 + 1.
                a.WriteU8((uint)(c.V1 + 0x46u), (byte)c.V0);
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
                c.V0 = a.ReadU8((uint)(c.S0 + 0x1u));
                a.WriteU8((uint)(c.V1 + 0x47u), (byte)c.V0);
            }
            c.V0 = a.ReadU16((uint)(c.A1 + 0x2u));
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
            // The low 9 bits go to +0x56 whether or not a table was given; 0x0605 stores 5.
            c.V0 = (uint)(c.V0 & 0x1FFu);
            a.WriteU16((uint)(c.V1 + 0x56u), (ushort)c.V0);
            c.RA = a.ReadU32((uint)(c.SP + 0x20u));
            c.S1 = a.ReadU32((uint)(c.SP + 0x1Cu));
            c.S0 = a.ReadU32((uint)(c.SP + 0x18u));
            c.SP = (uint)(c.SP + 0x28u);
        }
        /// <summary>
        /// Same stepping as PlayAnimation, but the frame list pointer is held in the record at
        /// +0x4C and indexed directly as +0x4C + index × 4, and A1 is a table of 32-bit list
        /// pointers used only by the 0xFFFE marker. A0 (kept in A3) is the optional 4-byte record
        /// table. V0 returns T1, which is set to -1 on hold or end, 0 after a zero countdown or a
        /// loop, and -2 after switching lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnim(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.A3 = c.A0;
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32((uint)(c.A0 + 0xFFFFC3B8u));
            c.SP = (uint)(c.SP - 0x8u);
            // Sign-extended so 0xFFFF matches -1; a held animation returns -1 and only reapplies
            // its frame.
            c.V1 = (uint)(short)a.ReadU16((uint)(c.A0 + 0x52u));
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 != c.V0) {
                c.A2 = c.V1;
            } else {
                c.A2 = c.V1;
                c.T1 = 0xFFFFFFFFu;
                goto _L_ApplyFrame;
            }
            if (c.V1 != 0x0u) {
                c.V0 = (uint)(c.A2 - 0x1u);
            } else {
                // A zero countdown reads the current entry's duration without moving the index.
                c.V0 = (uint)(c.A2 - 0x1u);
                c.V0 = a.ReadU16((uint)(c.A0 + 0x50u));
                c.V1 = a.ReadU32((uint)(c.A0 + 0x4Cu));
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = a.ReadU16(c.V0);
                c.T1 = 0x0u;
                goto _L_StoreDuration;
            }
            // The decremented count is stored before the test; only its low 16 bits decide whether
            // the entry changes.
            a.WriteU16((uint)(c.A0 + 0x52u), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0x0u) {
                goto _L_ApplyFrame;
            }
            c.V0 = a.ReadU16((uint)(c.A0 + 0x50u));
            // T0 keeps the incremented index so the 0xFFFF case can derive the previous index from
            // it without another read.
            c.T0 = (uint)(c.V0 + 0x1u);
            a.WriteU16((uint)(c.A0 + 0x50u), (ushort)c.T0);
            c.V0 = a.ReadU16((uint)(c.A0 + 0x50u));
            c.V1 = a.ReadU32((uint)(c.A0 + 0x4Cu));
            c.V0 = (uint)(c.V0 << 2);
            c.A2 = (uint)(c.V0 + c.V1);
            c.V1 = a.ReadU16(c.A2);
            // Marker checks on the new entry's first halfword: 0 loops to the index in halfword
            // +2, 0xFFFF holds, 0xFFFE switches lists.
            if (c.V1 != 0x0u) {
                c.V0 = 0xFFFFu;
            } else {
                c.V0 = 0xFFFFu;
                c.V0 = a.ReadU16((uint)(c.A2 + 0x2u));
                a.WriteU16((uint)(c.A0 + 0x50u), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.A0 + 0x50u));
                c.V1 = a.ReadU32((uint)(c.A0 + 0x4Cu));
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = a.ReadU16(c.V0);
                c.T1 = 0x0u;
                goto _L_StoreDuration;
            }
            if (c.V1 != c.V0) {
                c.V0 = (uint)(c.T0 + c.V1);
            } else {
                // T0 + 0xFFFF truncated to 16 bits equals T0 - 1, the entry just finished; e.g. T0
                // = 7 stores 6 with countdown -1.
                c.V0 = (uint)(c.T0 + c.V1);
                c.T1 = 0xFFFFFFFFu;
                a.WriteU16((uint)(c.A0 + 0x50u), (ushort)c.V0);
                c.V0 = 0xFFFFFFFFu;
                goto _L_StoreDuration;
            }
            c.V0 = 0xFFFEu;
            if (c.V1 == c.V0) {
                // Halfword +2 indexes the A1 pointer table; that pointer replaces +0x4C, the index
                // resets to 0, and the new list's first duration is loaded.
                c.V0 = a.ReadU16((uint)(c.A2 + 0x2u));
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = a.ReadU32(c.V0);
                a.WriteU32((uint)(c.A0 + 0x4Cu), c.V0);
                c.V0 = a.ReadU32((uint)(c.A0 + 0x4Cu));
                a.WriteU16((uint)(c.A0 + 0x50u), (ushort)0);
                c.V0 = a.ReadU16(c.V0);
                c.T1 = 0xFFFFFFFEu;
            } else {
                // Ordinary entry: its first halfword is the new countdown.
                c.V0 = a.ReadU16(c.A2);
            }
        _L_StoreDuration:
            a.WriteU16((uint)(c.A0 + 0x52u), (ushort)c.V0);
        // The record is reloaded from the global pointer and the frame offset recomputed from
        // +0x50/+0x4C, since the paths above may have changed both.
        _L_ApplyFrame:
            if (c.A3 != 0x0u) {
                c.A0 = 0x80070000u;
                c.A0 = a.ReadU32((uint)(c.A0 + 0xFFFFC3B8u));
                c.V0 = a.ReadU16((uint)(c.A0 + 0x50u));
                c.V1 = a.ReadU32((uint)(c.A0 + 0x4Cu));
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = a.ReadU16((uint)(c.V0 + 0x2u));
                c.V0 = (uint)(c.V0 >> 9);
                c.V0 = (uint)(c.V0 << 2);
                c.A3 = (uint)(c.A3 + c.V0);
                c.V0 = a.ReadU8(c.A3);
                c.A3 = (uint)(c.A3 + 0x1u);
                c.V0 = (uint)(c.V0 << 24);
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16((uint)(c.A0 + 0x10u), (ushort)c.V0);
                c.V0 = a.ReadU8(c.A3);
                c.A3 = (uint)(c.A3 + 0x1u);
                c.V0 = (uint)(c.V0 << 24);
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16((uint)(c.A0 + 0x12u), (ushort)c.V0);
                c.V0 = a.ReadU8(c.A3);
                a.WriteU8((uint)(c.A0 + 0x46u), (byte)c.V0);
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
                c.V0 = a.ReadU8((uint)(c.A3 + 0x1u));
                a.WriteU8((uint)(c.V1 + 0x47u), (byte)c.V0);
            }
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
            c.V0 = a.ReadU16((uint)(c.V1 + 0x50u));
            c.A0 = a.ReadU32((uint)(c.V1 + 0x4Cu));
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = a.ReadU16((uint)(c.V0 + 0x2u));
            c.V0 = (uint)(c.V0 & 0x1FFu);
            a.WriteU16((uint)(c.V1 + 0x56u), (ushort)c.V0);
            // Returns the status kept in T1 so callers can detect a hold (-1) or a list switch
            // (-2).
            c.V0 = c.T1;
            c.SP = (uint)(c.SP + 0x8u);
        }
        /// <summary>
        /// Points the global current-record pointer at 0x800733D8, then plays the animation only
        /// when byte +0xAC of that record (0x80073484) is 0xBA, 0xBB, 0xBE, 0xF0 or 0xF1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010DF70(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = (uint)(c.SP - 0x18u);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU8((uint)(c.V1 + 0x3484u));
            c.V0 = 0x80070000u;
            c.V0 = (uint)(c.V0 + 0x33D8u);
            c.At = 0x80070000u;
            a.WriteU32((uint)(c.At + 0xFFFFC3B8u), c.V0);
            c.V0 = 0xBEu;
            if (c.V1 == c.V0) {
                a.WriteU32((uint)(c.SP + 0x10u), c.RA);
            } else {
                a.WriteU32((uint)(c.SP + 0x10u), c.RA);
                // The signed comparisons split the byte into ranges: values 0xBC and 0xBD, values
                // below 0xBA, and values 0xBF..0xEF or 0xF2 and above all jump to _L_Done.
                c.V0 = (uint)((int)c.V1 < 0xBF ? 1 : 0);
                if (c.V0 == 0x0u) {
                    c.V0 = (uint)((int)c.V1 < 0xBC ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 0xBC ? 1 : 0);
                    if (c.V0 == 0x0u) {
                        c.V0 = (uint)((int)c.V1 < 0xBA ? 1 : 0);
                        goto _L_Done;
                    }
                    c.V0 = (uint)((int)c.V1 < 0xBA ? 1 : 0);
                    goto _L_Check;
                }
                c.V0 = (uint)((int)c.V1 < 0xF2 ? 1 : 0);
                if (c.V0 == 0x0u) {
                    c.V0 = (uint)((int)c.V1 < 0xF0 ? 1 : 0);
                    goto _L_Done;
                }
                c.V0 = (uint)((int)c.V1 < 0xF0 ? 1 : 0);
            _L_Check:
                if (c.V0 != 0x0u) {
                    goto _L_Done;
                }
            }
            // A0 is the 4-byte record table and A1 the argument PlayAnimation passes to DRA_func.
            c.A0 = 0x800B0000u;
            c.A0 = (uint)(c.A0 + 0x130u);
            c.A1 = 0x800B0000u;
            c.A1 = (uint)(c.A1 + 0x1B8u);
            c.RA = 0x8010DFE0u;
            PlayAnimation(c, m);
        _L_Done:
            c.RA = a.ReadU32((uint)(c.SP + 0x10u));
            c.SP = (uint)(c.SP + 0x18u);
        }
        /// <summary>
        /// When A0 is nonzero, it sets byte 0x80073511 to 1, clears three halfwords and clears
        /// +0x14 in six linked 52-byte records. It then always sets 0x80073510 to 1 and 0x80073512
        /// to 10, and when A1 is nonzero it stores A1 at 0x80072F1E, raised to at least 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010DFF0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            if (c.A0 == 0x0u) {
                c.V0 = 0x1u;
            } else {
                c.V0 = 0x1u;
                c.A0 = 0x0u;
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32((uint)(c.V1 + 0x34F8u));
                c.At = 0x80070000u;
                a.WriteU8((uint)(c.At + 0x3511u), (byte)c.V0);
                c.At = 0x80070000u;
                a.WriteU16((uint)(c.At + 0x3662u), (ushort)0);
                c.At = 0x80070000u;
                a.WriteU16((uint)(c.At + 0x35A6u), (ushort)0);
                c.At = 0x80070000u;
                a.WriteU16((uint)(c.At + 0x34EAu), (ushort)0);
                // Shift-and-add multiplies by 52: ((v × 2 + v) × 4 + v) × 4, so index 2 addresses
                // 0x80086FEC + 104.
                c.V0 = (uint)(c.V1 << 0x1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 0x2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 0x2);
                c.V1 = 0x80080000u;
                c.V1 = (uint)(c.V1 + 0x6FECu);
                c.V1 = (uint)(c.V0 + c.V1);
                c.A0 = (uint)(c.A0 + 0x1u);
                // Each pass clears +0x14 and follows the pointer at +0 to the next record; A0 runs
                // 1 to 6, giving exactly six passes.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.A0 < 0x6 ? 1 : 0);
                    a.WriteU16((uint)(c.V1 + 0x14u), (ushort)0);
                    c.V1 = a.ReadU32(c.V1);
                    if (c.V0 == 0x0u) {
                        break;
                    }
                    c.A0 = (uint)(c.A0 + 0x1u);
                }
                c.A0 = (uint)(c.A0 + 0x1u);
                c.A0 = (uint)(c.A0 - 0x1u);
            }
            c.V0 = 0x1u;
            c.At = 0x80070000u;
            a.WriteU8((uint)(c.At + 0x3510u), (byte)c.V0);
            c.V0 = 0xAu;
            c.At = 0x80070000u;
            a.WriteU8((uint)(c.At + 0x3512u), (byte)c.V0);
            // A zero A1 leaves 0x80072F1E unchanged. A nonzero A1 below 4 is raised to 4, and
            // negatives also give 4 because the comparison is signed; e.g. 2 stores 4 and 9 stores
            // 9.
            if (c.A1 == 0x0u) {
                c.V0 = (uint)((int)c.A1 < 0x4 ? 1 : 0);
                return;
            }
            c.V0 = (uint)((int)c.A1 < 0x4 ? 1 : 0);
            if (c.V0 == 0x0u) {
                c.V0 = 0x4u;
            } else {
                c.V0 = 0x4u;
                c.At = 0x80070000u;
                a.WriteU16((uint)(c.At + 0x2F1Eu), (ushort)c.V0);
                return;
            }
            c.At = 0x80070000u;
            a.WriteU16((uint)(c.At + 0x2F1Eu), (ushort)c.A1);
        }
        /// <summary>
        /// Clears byte 0x80073512, which func_8010DFF0 sets to 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ForceAfterImageOn_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.At = 0x80070000u;
            a.WriteU8((uint)(c.At + 0x3512u), (byte)0);
        }
        /// <summary>
        /// Clears bytes 0x80073511 and 0x80073510, which func_8010DFF0 sets to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnableAfterImage_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.At = 0x80070000u;
            a.WriteU8((uint)(c.At + 0x3511u), (byte)0);
            c.At = 0x80070000u;
            a.WriteU8((uint)(c.At + 0x3510u), (byte)0);
        }
        /// <summary>
        /// When A0 is 1, it creates two factories from the record at 0x800733D8 with parameters
        /// 0x47002C and 0x40002C and sets bit 0x10000 at +0x34 on each non-null result. It then
        /// always calls func_8010DFF0(1, 1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010E0D0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = (uint)(c.SP - 0x18u);
            c.V0 = 0x1u;
            a.WriteU32((uint)(c.SP + 0x14u), c.RA);
            if (c.A0 != c.V0) {
                a.WriteU32((uint)(c.SP + 0x10u), c.S0);
            } else {
                a.WriteU32((uint)(c.SP + 0x10u), c.S0);
                c.S0 = 0x80070000u;
                c.S0 = (uint)(c.S0 + 0x33D8u);
                c.A0 = c.S0;
                c.A1 = 0x470000u;
                c.A1 = (uint)(c.A1 | 0x2Cu);
                c.A2 = 0x0u;
                c.RA = 0x8010E100u;
                CreateEntFactoryFromEntity_dra(c, m);
                c.A0 = c.V0;
                if (c.A0 == 0x0u) {
                    c.A1 = 0x400000u;
                } else {
                    c.A1 = 0x400000u;
                    // A null return skips the flag write, so a failed creation is ignored.
                    c.V0 = a.ReadU32((uint)(c.A0 + 0x34u));
                    c.V1 = 0x10000u;
                    c.V0 = (uint)(c.V0 | c.V1);
                    a.WriteU32((uint)(c.A0 + 0x34u), c.V0);
                }
                c.A0 = c.S0;
                c.A1 = (uint)(c.A1 | 0x2Cu);
                c.A2 = 0x0u;
                c.RA = 0x8010E12Cu;
                CreateEntFactoryFromEntity_dra(c, m);
                c.A0 = c.V0;
                if (c.A0 == 0x0u) {
                    c.V1 = 0x10000u;
                } else {
                    c.V1 = 0x10000u;
                    c.V0 = a.ReadU32((uint)(c.A0 + 0x34u));
                    c.V0 = (uint)(c.V0 | c.V1);
                    a.WriteU32((uint)(c.A0 + 0x34u), c.V0);
                }
            }
            // A1 = 1 is below 4, so func_8010DFF0 stores 4 in 0x80072F1E.
            c.A0 = 0x1u;
            c.A1 = 0x1u;
            c.RA = 0x8010E154u;
            func_8010DFF0(c, m);
            c.RA = a.ReadU32((uint)(c.SP + 0x14u));
            c.S0 = a.ReadU32((uint)(c.SP + 0x10u));
            c.SP = (uint)(c.SP + 0x18u);
        }
        /// <summary>
        /// Runs the pre-hook first, and continues to func_8010E168_Impl with the same context only
        /// when it returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010E168(CpuContext c, IMemory m) {
            if (!PreHook.Run(QualityOfLife.EasyIFrames, c, m)) {
                return;
            }
            func_8010E168_Impl(c, m);
        }
        /// <summary>
        /// Raises a 16-bit timer to A1 without ever lowering it: A0 == 0 selects 0x80072F1A and
        /// first creates a factory with 0x15002C from the current record, while any other A0
        /// selects 0x80072F1C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010E168_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = (uint)(c.SP - 0x20u);
            a.WriteU32((uint)(c.SP + 0x10u), c.S0);
            c.S0 = c.A1;
            a.WriteU32((uint)(c.SP + 0x14u), c.S1);
            c.S1 = c.S0;
            if (c.A0 != 0x0u) {
                a.WriteU32((uint)(c.SP + 0x18u), c.RA);
            } else {
                a.WriteU32((uint)(c.SP + 0x18u), c.RA);
                c.A1 = 0x150000u;
                c.A1 = (uint)(c.A1 | 0x2Cu);
                c.A0 = 0x80070000u;
                c.A0 = a.ReadU32((uint)(c.A0 + 0xFFFFC3B8u));
                c.A2 = 0x0u;
                c.RA = 0x8010E19Cu;
                CreateEntFactoryFromEntity_dra(c, m);
                c.A0 = 0x80070000u;
                c.A0 = (uint)(c.A0 + 0x2F1Au);
                c.V1 = (uint)(short)a.ReadU16((uint)(c.A0 + 0x0u));
                c.V0 = (uint)(c.S0 << 16);
                goto _L_Compare;
            }
            c.A0 = 0x80070000u;
            c.A0 = (uint)(c.A0 + 0x2F1Cu);
            c.V1 = (uint)(short)a.ReadU16((uint)(c.A0 + 0x0u));
            c.V0 = (uint)(c.S0 << 16);
        _L_Compare:
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0x0u) {
                a.WriteU16((uint)(c.A0 + 0x0u), (ushort)c.S1);
            }
            c.RA = a.ReadU32((uint)(c.SP + 0x18u));
            c.S1 = a.ReadU32((uint)(c.SP + 0x14u));
            c.S0 = a.ReadU32((uint)(c.SP + 0x10u));
            c.SP = (uint)(c.SP + 0x20u);
        }
        /// <summary>
        /// Moves the signed word at +0x8 of the current record toward zero by A0 without crossing
        /// it: -0x3000 with A0 0x2000 gives -0x1000, and -0x1000 would pass zero, so it becomes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
            c.V0 = a.ReadU32((uint)(c.V1 + 0x8u));
            if ((int)c.V0 < 0x0) {
                c.V0 = (uint)(c.A0 + c.V0);
                if ((int)c.V0 <= 0x0) {
                    a.WriteU32((uint)(c.V1 + 0x8u), c.V0);
                    return;
                }
                a.WriteU32((uint)(c.V1 + 0x8u), c.V0);
                a.WriteU32((uint)(c.V1 + 0x8u), 0x0u);
                return;
            }
            c.V0 = (uint)(c.V0 - c.A0);
            if ((int)c.V0 >= 0x0) {
                a.WriteU32((uint)(c.V1 + 0x8u), c.V0);
                return;
            }
            a.WriteU32((uint)(c.V1 + 0x8u), c.V0);
            a.WriteU32((uint)(c.V1 + 0x8u), 0x0u);
        }
        /// <summary>
        /// Same clamp toward zero as DecelerateX_dra, applied to the word at +0xC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32((uint)(c.V1 + 0xFFFFC3B8u));
            c.V0 = a.ReadU32((uint)(c.V1 + 0xCu));
            if ((int)c.V0 < 0x0) {
                c.V0 = (uint)(c.A0 + c.V0);
                if ((int)c.V0 <= 0x0) {
                    a.WriteU32((uint)(c.V1 + 0xCu), c.V0);
                    return;
                }
                a.WriteU32((uint)(c.V1 + 0xCu), c.V0);
                a.WriteU32((uint)(c.V1 + 0xCu), 0x0u);
                return;
            }
            c.V0 = (uint)(c.V0 - c.A0);
            if ((int)c.V0 >= 0x0) {
                a.WriteU32((uint)(c.V1 + 0xCu), c.V0);
                return;
            }
            a.WriteU32((uint)(c.V1 + 0xCu), c.V0);
            a.WriteU32((uint)(c.V1 + 0xCu), 0x0u);
        }
        /// <summary>
        /// Returns 0 when bit 2 of 0x80072F64 is set or neither input bit is set in the word at
        /// 0x80072EE8. It returns 1 when the held bit matches the facing halfword at 0x800733EC
        /// (+0x14 of the 0x800733D8 record), with bit 0x2000 matching 0 and bit 0x8000 matching 1.
        /// Otherwise it flips the facing, writes 1 to 0x80072F6C and returns -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckMoveDirection_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16((uint)(c.V0 + 0x2F64u));
            c.V0 = (uint)(c.V0 & 0x2u);
            if (c.V0 != 0x0u) {
                c.V0 = 0x0u;
                return;
            }
            c.V0 = 0x0u;
            c.A0 = 0x80070000u;
            c.A0 = (uint)(c.A0 + 0x33ECu);
            c.V1 = a.ReadU16((uint)(c.A0 + 0x0u));
            c.V0 = 0x1u;
            // With facing 1, bit 0x2000 is tested first, so holding both bits turns the record
            // around rather than reporting the current direction.
            if (c.V1 == c.V0) {
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32((uint)(c.V1 + 0x2EE8u));
                c.V0 = (uint)(c.V1 & 0x2000u);
                if (c.V0 == 0x0u) {
                    c.V0 = 0xFFFFFFFFu;
                } else {
                    c.V0 = 0xFFFFFFFFu;
                    c.V1 = 0x1u;
                    a.WriteU16((uint)(c.A0 + 0x0u), (ushort)0);
                    c.At = 0x80070000u;
                    a.WriteU16((uint)(c.At + 0x2F6Cu), (ushort)c.V1);
                    return;
                }
                c.V0 = (uint)(c.V1 & 0x8000u);
                if (c.V0 == 0x0u) {
                    c.V0 = 0x0u;
                    return;
                }
                c.V0 = 0x0u;
                c.V0 = 0x1u;
                return;
            }
            // With facing 0, bit 0x2000 is the current direction, so it wins over 0x8000 when both
            // are held.
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32((uint)(c.V1 + 0x2EE8u));
            c.V0 = (uint)(c.V1 & 0x2000u);
            if (c.V0 != 0x0u) {
                c.V0 = 0x1u;
                return;
            }
            c.V0 = 0x1u;
            c.V0 = (uint)(c.V1 & 0x8000u);
            if (c.V0 == 0x0u) {
                c.V1 = 0x1u;
            } else {
                c.V1 = 0x1u;
                a.WriteU16((uint)(c.A0 + 0x0u), (ushort)c.V1);
                c.At = 0x80070000u;
                a.WriteU16((uint)(c.At + 0x2F6Cu), (ushort)c.V1);
                c.V0 = 0xFFFFFFFFu;
                return;
            }
            c.V0 = 0x0u;
        }
        /// <summary>
        /// Always sets 0x80072F9A to 1, then returns 1 only if +0x2C of the 0x800733D8 record is 0,
        /// +0x2E is 1, and the signed halfword at +0x2 lies in [A0, A1]. For example, with A0 0x10,
        /// A1 0x40 and value 0x20 it returns 1; every other case returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010E334(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.A2 = c.A0;
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU16((uint)(c.A0 + 0x3404u));
            c.V1 = 0x1u;
            c.At = 0x80070000u;
            a.WriteU16((uint)(c.At + 0x2F9Au), (ushort)c.V1);
            if (c.A0 != 0x0u) {
                c.V0 = 0x0u;
                return;
            }
            c.V0 = 0x0u;
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU16((uint)(c.A0 + 0x3406u));
            c.V1 = 0x1u;
            if (c.A0 == c.V1) {
                c.A0 = 0x80070000u;
                c.A0 = (uint)(short)a.ReadU16((uint)(c.A0 + 0x33DAu));
                c.V1 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
                if (c.V1 == 0x0u) {
                    c.V0 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
                    c.V0 = (uint)(c.V0 ^ 0x1u);
                }
            }
        }
        /// <summary>
        /// Stores A0 into +0x8 of the current record, negated when +0x14 is 1, so a positive speed
        /// is mirrored for that facing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.A1 = 0x80070000u;
            c.A1 = a.ReadU32((uint)(c.A1 + 0xFFFFC3B8u));
            c.V1 = a.ReadU16((uint)(c.A1 + 0x14u));
            c.V0 = 0x1u;
            if (c.V1 == c.V0) {
                c.A0 = (uint)(0u - c.A0);
            }
            a.WriteU32((uint)(c.A1 + 0x8u), c.A0);
        }
        /// <summary>
        /// Like SetSpeedX_dra but fixed to the record at 0x800733D8: it negates when +0x32
        /// (0x8007340A) is 1 and writes +0x8 (0x800733E0), whatever the global pointer holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010E3B8_dra(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16((uint)(c.V1 + 0x340Au));
            c.V0 = 0x1u;
            if (c.V1 == c.V0) {
                c.A0 = (uint)(0u - c.A0);
            }
            c.At = 0x80070000u;
            a.WriteU32((uint)(c.At + 0x33E0u), c.A0);
        }
        /// <summary>
        /// When the halfword at 0x80072F68 is nonzero, it destroys the record at 0x80073F98 and
        /// clears the halfword, so repeated calls destroy it only once until the halfword is set
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010E3E0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = (uint)(c.SP - 0x18u);
            a.WriteU32((uint)(c.SP + 0x10u), c.S0);
            c.S0 = 0x80070000u;
            c.S0 = (uint)(c.S0 + 0x2F68u);
            a.WriteU32((uint)(c.SP + 0x14u), c.RA);
            c.V0 = a.ReadU16((uint)(c.S0 + 0x0u));
            if (c.V0 != 0x0u) {
                c.A0 = 0x80070000u;
                c.A0 = (uint)(c.A0 + 0x3F98u);
                c.RA = 0x8010E414u;
                DestroyEntity_dra(c, m);
                a.WriteU16((uint)(c.S0 + 0x0u), (ushort)0x0u);
            }
            c.RA = a.ReadU32((uint)(c.SP + 0x14u));
            c.S0 = a.ReadU32((uint)(c.SP + 0x10u));
            c.SP = (uint)(c.SP + 0x18u);
        }
        /// <summary>
        /// Runs the pre-hook and continues to func_8010E42C_Impl only when the hook returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010E42C(CpuContext c, IMemory m) {
            if (!PreHook.Run(RandoPatch.ReverseLibraryCard_func_8010E42C_Pre, c, m)) {
                return;
            }
            func_8010E42C_Impl(c, m);
        }
    }
}
