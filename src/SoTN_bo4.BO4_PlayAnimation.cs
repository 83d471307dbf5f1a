/*
 * Routines that read arguments from registers A0–A3, return results in V0, and keep their own
 * stack frames by saving S0, S1 and RA below SP and restoring them before they return. Two
 * frame-stepping routines walk 4-byte frame entries and write the results into a record whose
 * address is read each time from 0x80070000 - 0x3C48. Each entry holds a u16 duration or control
 * code, then a u16 whose low 9 bits go to record+0x56 and whose bits 9 and up pick a row of a
 * 4-byte table. The other routines adjust that record's velocity, set or clear byte and halfword
 * flags at fixed addresses, test input bits to report a direction change, and pick bytes from
 * tables near 0x80181318 to pass to SetDopplegangerAnim_bo4. They share state: the bytes at
 * 0x80076410–0x80076412 set by func_us_801C5354 are cleared by the two after-image methods, and
 * the halfword at 0x801D4DBC written by BO4_CheckMoveDirection is read by BO4_func_8010E6AC.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
#pragma warning disable CS0162 // Unreachable code detected.
#pragma warning disable CS0219 // Variable is assigned but its value is never used.
namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        /// <summary>
        /// Steps the record at *(0x80070000 - 0x3C48) by one tick: A0 (kept in S0) is an optional
        /// table with 4-byte rows and A1 (kept in S1) is passed to BO4_func_8010DA70, whose V0
        /// result is used as the address of the current 4-byte frame entry. The halfword at
        /// record+0x52 is a countdown and record+0x50 a frame index; after every write to
        /// record+0x50 the entry address is fetched again with the same S1 argument, so A1 follows
        /// the latest index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_PlayAnimation(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            // Reserves a 40-byte frame; S0, S1 and RA go at SP+24, +28 and +32 because the nested
            // calls below overwrite them.
            c.SP -= 40;
            psm.WriteU32(c.SP + 24, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A1;
            psm.WriteU32(c.SP + 32, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C5000;
            BO4_func_8010DA70(c, m);
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 - 0x3C48);
            c.A1 = c.V0;
            // The countdown is sign-extended from 16 bits, so a stored 0xFFFF compares equal to -1
            // and means the frame is held: neither countdown nor index is touched and only the
            // per-frame fields are rewritten.
            c.A2 = (uint)(short)psm.ReadU16(c.V1 + 0x52);
            c.V0 = 0xFFFFFFFF;
            if (c.A2 == c.V0) {
                c.A0 = c.A2;
                goto set_anim_frame;
            }
            c.A0 = c.A2;
            // A countdown of 0 does not advance; control falls through to reload the countdown
            // from the current entry's first halfword.
            if (c.A2 == 0) {
                c.V0 = c.A0 - 1;
            }
            else {
                c.V0 = c.A0 - 1;
                // Stores the decremented countdown; only its low 16 bits are tested next, so 1
                // becomes 0 and triggers the advance while 5 becomes 4 and only refreshes the
                // frame fields.
                psm.WriteU16(c.V1 + 0x52, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.A0 = c.S1;
                    goto set_anim_frame;
                }
                c.A0 = c.S1;
                // Countdown expired: bump the 16-bit frame index and fetch the new entry, whose
                // first halfword is either a duration or one of the control codes 0, 0xFFFF and
                // 0xFFFE.
                c.V0 = psm.ReadU16(c.V1 + 0x50);
                c.V0 = c.V0 + 1;
                psm.WriteU16(c.V1 + 0x50, (ushort)c.V0);
                c.RA = 0x801C5048;
                BO4_func_8010DA70(c, m);
                c.A1 = c.V0;
                c.A2 = psm.ReadU16(c.A1 + 0);
                if (c.A2 != 0) {
                    c.V0 = 0xFFFF;
                    goto skip2;
                }
                // Code 0: the entry's second halfword is a new frame index; set_frame stores it,
                // fetches that entry and then loads its duration as the countdown.
                c.V0 = 0xFFFF;
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3C48);
                c.V0 = psm.ReadU16(c.A1 + 2);
                c.A0 = c.S1;
                goto set_frame;
                skip2:
                if (c.A2 != c.V0) {
                    c.V0 = 0xFFFE;
                    goto skip3;
                }
                // Code 0xFFFF: the countdown becomes 0xFFFF (held) and the index gets 0xFFFF
                // added, which in 16 bits steps it back one, e.g. 7 + 0xFFFF = 0x10006 stored as
                // 6, so the previous frame stays shown.
                c.V0 = 0xFFFE;
                c.V0 = 0x80070000;
                c.V0 = psm.ReadU32(c.V0 - 0x3C48);
                c.A0 = c.S1;
                c.V1 = psm.ReadU16(c.V0 + 0x50);
                c.A1 = 0xFFFFFFFF;
                psm.WriteU16(c.V0 + 0x52, (ushort)c.A1);
                c.V1 = c.V1 + c.A2;
                psm.WriteU16(c.V0 + 0x50, (ushort)c.V1);
                c.RA = 0x801C509C;
                BO4_func_8010DA70(c, m);
                c.A1 = c.V0;
                goto set_anim_frame;
                skip3:
                if (c.A2 != c.V0) {
                    c.A0 = c.S1;
                    goto skip4;
                }
                // Code 0xFFFE: the low byte of the second halfword goes to record+0xAC and the
                // high byte becomes the new index, e.g. 0x0C03 stores 3 and jumps to frame 12.
                c.A0 = c.S1;
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3C48);
                c.V0 = psm.ReadU8(c.A1 + 2);
                psm.WriteU8(c.V1 + 0xAC, (byte)c.V0);
                c.V0 = psm.ReadU16(c.A1 + 2);
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3C48);
                c.V0 = c.V0 >> 8;
                set_frame:
                psm.WriteU16(c.V1 + 0x50, (ushort)c.V0);
                c.RA = 0x801C50D8;
                BO4_func_8010DA70(c, m);
                c.A1 = c.V0;
                // Ordinary durations arrive here directly; the record address is read again
                // because the call to BO4_func_8010DA70 may have overwritten V1.
                skip4:
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3C48);
            }
            // Loads the new countdown from the entry's first halfword; for the zero-countdown case
            // this is the current frame's own duration.
            c.V0 = psm.ReadU16(c.A1 + 0);
            psm.WriteU16(c.V1 + 0x52, (ushort)c.V0);
            set_anim_frame:
            if (c.S0 != 0) {
                c.V0 = psm.ReadU16(c.A1 + 2);
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3C48);
                c.V0 = c.V0 >>> 9;
                c.V0 = c.V0 << 2;
                c.S0 = c.S0 + c.V0;
                c.V0 = psm.ReadU8(c.S0 + 0);
                c.S0 = c.S0 + 1;
                // Shifting left by 24 and then arithmetically right by 24 sign-extends the byte,
                // so 0xFE is stored as 0xFFFE (-2).
                c.V0 = c.V0 << 24;
                c.V0 = unchecked((uint)((int)c.V0 >> 24));
                psm.WriteU16(c.V1 + 0x10, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.S0 + 0);
                c.S0 = c.S0 + 1;
                c.V0 = c.V0 << 24;
                c.V0 = unchecked((uint)((int)c.V0 >> 24));
                psm.WriteU16(c.V1 + 0x12, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.S0 + 0);
                psm.WriteU8(c.V1 + 0x46, (byte)c.V0);
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3C48);
                c.V0 = psm.ReadU8(c.S0 + 1);
                psm.WriteU8(c.V1 + 0x47, (byte)c.V0);
            }
            // The low 9 bits of the second halfword are stored at record+0x56 whether or not a
            // table was given; for 0x0605 that is 5.
            c.V0 = psm.ReadU16(c.A1 + 2);
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 - 0x3C48);
            c.V0 = c.V0 & 0x1FF;
            psm.WriteU16(c.V1 + 0x56, (ushort)c.V0);
            // Restores the saved registers from the prologue's slots and releases the 40-byte
            // frame.
            c.RA = psm.ReadU32(c.SP + 32);
            c.S1 = psm.ReadU32(c.SP + 28);
            c.S0 = psm.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Same one-tick stepping as BO4_PlayAnimation, but the entry is found directly as
        /// *(record+0x4C) + index*4, with the index at record+0x50, so no helper call is made. A0
        /// (moved to A3) is the optional per-frame table and A1 is an array of 32-bit list
        /// addresses used by code 0xFFFE. V0 is returned from T1: -1 when the countdown was already
        /// held or a 0xFFFF entry holds it, 0 for a zero countdown or a code-0 jump, -2 when a
        /// 0xFFFE entry switches lists; the plain decrement and ordinary-duration paths do not
        /// assign T1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_UpdateAnim(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.A3 = c.A0;
            c.A0 = 0x80070000;
            c.A0 = psm.ReadU32(c.A0 - 0x3C48);
            // Reserves 8 bytes of stack that the body does not use, then reads the sign-extended
            // countdown at record+0x52.
            c.SP -= 8;
            c.V1 = (uint)(short)psm.ReadU16(c.A0 + 0x52);
            c.V0 = 0xFFFFFFFF;
            if (c.V1 != c.V0) {
                c.A2 = c.V1;
                goto skip0;
            }
            c.A2 = c.V1;
            c.T1 = 0xFFFFFFFF;
            goto anim_frame;
            skip0:
            if (c.V1 != 0) {
                c.V0 = c.A2 - 1;
                goto skip1;
            }
            c.V0 = c.A2 - 1;
            c.V0 = psm.ReadU16(c.A0 + 0x50);
            c.V1 = psm.ReadU32(c.A0 + 0x4C);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = psm.ReadU16(c.V0 + 0x0);
            c.T1 = 0;
            goto use_reset_frame;
            skip1:
            psm.WriteU16(c.A0 + 0x52, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto anim_frame;
            }
            c.V0 = psm.ReadU16(c.A0 + 0x50);
            // T0 keeps index+1 because the 0xFFFF case below builds the new index from it.
            c.T0 = c.V0 + 1;
            psm.WriteU16(c.A0 + 0x50, (ushort)c.T0);
            c.V0 = psm.ReadU16(c.A0 + 0x50);
            c.V1 = psm.ReadU32(c.A0 + 0x4C);
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.V1;
            c.V1 = psm.ReadU16(c.A2 + 0x0);
            if (c.V1 != 0) {
                c.V0 = 0xFFFF;
                goto skip2;
            }
            c.V0 = 0xFFFF;
            // Code 0: the second halfword replaces the index and the countdown is read from the
            // entry it now selects.
            c.V0 = psm.ReadU16(c.A2 + 2);
            psm.WriteU16(c.A0 + 0x50, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.A0 + 0x50);
            c.V1 = psm.ReadU32(c.A0 + 0x4C);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = psm.ReadU16(c.V0 + 0x0);
            c.T1 = 0;
            goto use_reset_frame;
            skip2:
            if (c.V1 != c.V0) {
                c.V0 = c.T0 + c.V1;
                goto skip3;
            }
            // Code 0xFFFF: T0 + 0xFFFF truncated to 16 bits is the old index, e.g. T0 = 5 gives 4;
            // the countdown is set to 0xFFFF so later calls return -1 without moving.
            c.V0 = c.T0 + c.V1;
            c.T1 = 0xFFFFFFFF;
            psm.WriteU16(c.A0 + 0x50, (ushort)c.V0);
            c.V0 = 0xFFFFFFFF;
            goto use_reset_frame;
            skip3:
            c.V0 = 0xFFFE;
            // Code 0xFFFE: the second halfword indexes A1 as an array of 32-bit addresses; the
            // chosen address becomes the new list at record+0x4C, the index resets to 0 and the
            // countdown comes from that list's first entry.
            if (c.V1 == c.V0) {
                c.V0 = psm.ReadU16(c.A2 + 2);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = psm.ReadU32(c.V0 + 0x0);
                psm.WriteU32(c.A0 + 0x4C, c.V0);
                c.V0 = psm.ReadU32(c.A0 + 0x4C);
                psm.WriteU16(c.A0 + 0x50, (ushort)0);
                c.V0 = psm.ReadU16(c.V0 + 0x0);
                c.T1 = 0xFFFFFFFE;
            }
            else {
                // Any other first halfword is taken as the frame's duration.
                c.V0 = psm.ReadU16(c.A2 + 0x0);
            }
            use_reset_frame:
            psm.WriteU16(c.A0 + 0x52, (ushort)c.V0);
            anim_frame:
            if (c.A3 != 0) {
                c.A0 = 0x80070000;
                c.A0 = psm.ReadU32(c.A0 - 0x3C48);
                c.V0 = psm.ReadU16(c.A0 + 0x50);
                c.V1 = psm.ReadU32(c.A0 + 0x4C);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = psm.ReadU16(c.V0 + 2);
                c.V0 = c.V0 >>> 9;
                c.V0 = c.V0 << 2;
                c.A3 = c.A3 + c.V0;
                c.V0 = psm.ReadU8(c.A3 + 0);
                c.A3 = c.A3 + 1;
                c.V0 = c.V0 << 24;
                c.V0 = unchecked((uint)((int)c.V0 >> 24));
                psm.WriteU16(c.A0 + 0x10, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.A3 + 0);
                c.A3 = c.A3 + 1;
                c.V0 = c.V0 << 24;
                c.V0 = unchecked((uint)((int)c.V0 >> 24));
                psm.WriteU16(c.A0 + 0x12, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.A3 + 0);
                psm.WriteU8(c.A0 + 0x46, (byte)c.V0);
                c.V1 = 0x80070000;
                c.V1 = psm.ReadU32(c.V1 - 0x3C48);
                c.V0 = psm.ReadU8(c.A3 + 1);
                psm.WriteU8(c.V1 + 0x47, (byte)c.V0);
            }
            // On every path the entry's low 9 bits are stored at record+0x56, then T1 is copied to
            // V0.
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 - 0x3C48);
            c.V0 = psm.ReadU16(c.V1 + 0x50);
            c.A0 = psm.ReadU32(c.V1 + 0x4C);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = psm.ReadU16(c.V0 + 2);
            c.V0 = c.V0 & 0x1FF;
            psm.WriteU16(c.V1 + 0x56, (ushort)c.V0);
            c.V0 = c.T1;
            c.SP = c.SP + 8;
        }
        /// <summary>
        /// When A0 is nonzero, sets the byte at 0x80076411, clears three halfwords, and walks a
        /// linked list starting at element *(0x800734F8) of an array with a 52-byte stride at
        /// 0x80086FEC, zeroing each node's halfword at +0x14. Every call then sets 0x80076410 to 1
        /// and 0x80076412 to 10, and a nonzero A1 stores a value at 0x801D4D6E.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C5354(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            if (c.A0 == 0) {
                c.V0 = 1;
                goto reset;
            }
            c.V0 = 1;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 + 0x34F8);
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6411, (byte)c.V0);
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x6562, (ushort)0);
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x64A6, (ushort)0);
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x63EA, (ushort)0);
            // Computes index*52 with shifts and adds: ((i*2 + i)*4 + i)*4 = 52i, e.g. i = 2 gives
            // 104, so the list head is 0x80086FEC + 104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.V0 = c.V0 + c.V1;
            if (c.V0 == 0) {
                goto skip5;
            }
            // Follows the 32-bit next pointer at node+0 until it is zero, calling Interrupts.Poll
            // on each step.
            do {
                Interrupts.Poll(c, m);
                psm.WriteU16(c.V0 + 0x14, (ushort)0);
                c.V0 = psm.ReadU32(c.V0 + 0);
            } while (c.V0 != 0);
            skip5:
            reset:
            c.V0 = 1;
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6410, (byte)c.V0);
            c.V0 = 10;
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6412, (byte)c.V0);
            // A1 of zero leaves 0x801D4D6E unchanged; the comparison is signed, so any A1 below 4,
            // negative ones included, stores 4, and 4 or more is stored as given (e.g. 2 gives 4,
            // 7 gives 7).
            if (c.A1 == 0) {
                c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
                return;
            }
            c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 4;
                goto set_max_afterimages;
            }
            c.V0 = 4;
            c.At = 0x801D0000;
            psm.WriteU16(c.At + 0x4D6E, (ushort)c.V0);
            return;
            set_max_afterimages:
            c.At = 0x801D0000;
            psm.WriteU16(c.At + 0x4D6E, (ushort)c.A1);
        }
        /// <summary>
        /// Clears the byte at 0x80076412 that func_us_801C5354 sets to 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ForceAfterImageOn_bo4(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6412, (byte)0);
        }
        /// <summary>
        /// Clears the bytes at 0x80076411 and 0x80076410, both of which func_us_801C5354 can set to
        /// 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_EnableAfterImage(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6411, (byte)0);
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6410, (byte)0);
        }
        /// <summary>
        /// Raises the signed halfword at 0x801D4D6C to A1 when A1's low 16 bits, read as signed,
        /// are not smaller; A0 is ignored. Example: with 5 stored, A1 = 8 writes 8, A1 = 3 leaves
        /// 5, and A1 = 0x1FFFF counts as -1 and writes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_func_us_801C5430(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.V1 = c.A1;
            c.A0 = 0x801D0000;
            c.A0 = c.A0 + 0x4D6C;
            c.V0 = (uint)(short)psm.ReadU16(c.A0);
            c.A1 = c.A1 << 16;
            c.A1 = unchecked((uint)((int)c.A1 >> 16));
            c.A1 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.A1 == 0) {
                psm.WriteU16(c.A0, (ushort)c.V1);
            }
        }
        /// <summary>
        /// Moves the signed 32-bit value at record+0x8 toward zero by A0 without letting it change
        /// sign: a result that would cross zero is first stored and then overwritten with 0.
        /// Example: 0x18000 with A0 = 0x20000 gives -0x8000, which ends as 0; -0x30000 with A0 =
        /// 0x10000 gives -0x20000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateX_bo4(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 - 0x3C48);
            c.V0 = psm.ReadU32(c.V1 + 0x8);
            // Zero counts as non-negative, so a zero value with a positive A0 goes below zero and
            // is reset to 0.
            if ((int)c.V0 >= 0) {
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 >= 0) {
                    psm.WriteU32(c.V1 + 0x8, c.V0);
                    return;
                }
                psm.WriteU32(c.V1 + 0x8, c.V0);
                psm.WriteU32(c.V1 + 0x8, 0);
                return;
            }
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 > 0) {
                psm.WriteU32(c.V1 + 0x8, c.V0);
                psm.WriteU32(c.V1 + 0x8, 0);
                return;
            }
            psm.WriteU32(c.V1 + 0x8, c.V0);
        }
        /// <summary>
        /// Same clamped step toward zero as DecelerateX_bo4, applied to the value at record+0xC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateY_bo4(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU32(c.V1 - 0x3C48);
            c.V0 = psm.ReadU32(c.V1 + 0xC);
            if ((int)c.V0 >= 0) {
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 >= 0) {
                    psm.WriteU32(c.V1 + 0xC, c.V0);
                    return;
                }
                psm.WriteU32(c.V1 + 0xC, c.V0);
                psm.WriteU32(c.V1 + 0xC, 0);
                return;
            }
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 > 0) {
                psm.WriteU32(c.V1 + 0xC, c.V0);
                psm.WriteU32(c.V1 + 0xC, 0);
                return;
            }
            psm.WriteU32(c.V1 + 0xC, c.V0);
        }
        /// <summary>
        /// Returns in V0 how the input bits at 0x801D4D38 relate to the halfword at 0x800762EC: 1
        /// when the bit matching its current value is held (0x8000 when it is 1, 0x2000 otherwise),
        /// -1 when the other bit is held, in which case it flips the halfword (1 to 0, anything
        /// else to 1) and sets 0x801D4DBC to 1, and 0 when neither is held. Bit 0x2000 is tested
        /// first, so holding both picks it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_CheckMoveDirection(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            // Bit 0x2 of the halfword at 0x801D4DB4 blocks the check and returns 0 without reading
            // the input bits.
            c.V0 = 0x801D0000;
            c.V0 = psm.ReadU16(c.V0 + 0x4DB4);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0) {
                goto skip6;
            }
            c.V0 = 0;
            return;
            skip6:
            c.V0 = 0;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x62EC;
            c.V1 = psm.ReadU16(c.A0);
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto opposite_dir;
            }
            c.V1 = 0x801D0000;
            c.V1 = psm.ReadU32(c.V1 + 0x4D38);
            c.V0 = c.V1 & 0x2000;
            if (c.V0 == 0) {
                c.V0 = 0xFFFFFFFF;
                goto skip7;
            }
            c.V0 = 0xFFFFFFFF;
            c.V1 = 0x1;
            psm.WriteU16(c.A0, (ushort)0);
            c.At = 0x801D0000;
            psm.WriteU16(c.At + 0x4DBC, (ushort)c.V1);
            return;
            skip7:
            c.V0 = c.V1 & 0x8000;
            if (c.V0 == 0) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V0 = 0x1;
            return;
            opposite_dir:
            c.V1 = 0x801D0000;
            c.V1 = psm.ReadU32(c.V1 + 0x4D38);
            c.V0 = c.V1 & 0x2000;
            if (c.V0 == 0) {
                goto skip8;
            }
            c.V0 = 0x1;
            return;
            skip8:
            c.V0 = 0x1;
            c.V0 = c.V1 & 0x8000;
            if (c.V0 == 0) {
                c.V1 = 0x1;
                goto skip9;
            }
            c.V1 = 0x1;
            psm.WriteU16(c.A0, (ushort)c.V1);
            c.At = 0x801D0000;
            psm.WriteU16(c.At + 0x4DBC, (ushort)c.V1);
            c.V0 = 0xFFFFFFFF;
            return;
            skip9:
            c.V0 = 0;
        }
        /// <summary>
        /// Returns 1 only when the halfwords at 0x80076304 and 0x80076306 are both 1 and the signed
        /// halfword at 0x800762DA lies in the inclusive signed range A0..A1; otherwise 0. Example:
        /// A0 = 10, A1 = 20 returns 1 for 15 or 20 and 0 for 9 or 21.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C55A8(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.A2 = 0x80070000;
            c.A2 = psm.ReadU16(c.A2 + 0x6304);
            c.V1 = 1;
            if (c.A2 != c.V1) {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU16(c.V1 + 0x6306);
            if (c.V1 == c.A2) {
                c.A2 = 0x80070000;
                c.A2 = (uint)(short)psm.ReadU16(c.A2 + 0x62DA);
                c.V1 = (uint)((int)c.A2 < (int)c.A0 ? 1 : 0);
                if (c.V1 == 0) {
                    // (A1 < x) XOR 1 turns the strict compare into x <= A1.
                    c.V0 = (uint)((int)c.A1 < (int)c.A2 ? 1 : 0);
                    c.V0 = c.V0 ^ 1;
                }
            }
        }
        /// <summary>
        /// Stores A0 at record+0x8, negated first when the halfword at record+0x14 is 1; e.g.
        /// 0x18000 is stored as -0x18000 in that case and unchanged otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpeedX_bo4(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.A1 = 0x80070000;
            c.A1 = psm.ReadU32(c.A1 - 0x3C48);
            c.V1 = psm.ReadU16(c.A1 + 0x14);
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto set_x_vel;
            }
            c.A0 = (uint)(0 - c.A0);
            set_x_vel:
            psm.WriteU32(c.A1 + 0x8, c.A0);
        }
        /// <summary>
        /// Same sign rule as SetSpeedX_bo4, but the flag is the halfword at 0x8007630A and the
        /// result goes to 0x800762E0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DopSetVelocity(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU16(c.V1 + 0x630A);
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto skip11;
            }
            unchecked {c.A0 = (uint)(0 - c.A0);}
            skip11:
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x62E0, c.A0);
        }
        /// <summary>
        /// Stores A1 at 0x800762E0 and 0 at 0x800762E4, sets the halfword at 0x80076304 to 3, then
        /// uses A0 as a row in a table of byte pairs at 0x80181318: the first byte goes to the
        /// halfword at 0x80076306 and the second is passed as A0 to SetDopplegangerAnim_bo4.
        /// Example: A0 = 2 reads 0x8018131C and 0x8018131D.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_func_8010E470(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.SP -= 32;
            c.V0 = 3;
            // Doubling A0 gives the 2-byte row offset.
            c.A0 = c.A0 << 1;
            psm.WriteU32(c.SP + 24, c.RA);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x62E0, c.A1);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x62E4, 0);
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x6304, (ushort)c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = psm.ReadU8(c.At + 0x1318);
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x6306, (ushort)c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A0 = psm.ReadU8(c.At + 0x1319);
            c.RA = 0x801C5698;
            SetDopplegangerAnim_bo4(c, m);
            c.RA = psm.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Stores A0 at 0x800762E0, clears 0x800762E4 and calls SetDopplegangerStep_bo4 with 1,
        /// then picks an offset into the byte table at 0x80181320 from the halfword at 0x801D4DC0
        /// and passes the byte found there to SetDopplegangerAnim_bo4. S0 is 1 when bit 0x20 of
        /// 0x801D4D70 is set and is added to the chosen offset, so each choice has two neighbouring
        /// entries; a nonzero halfword at 0x801D4DB8 forces S0 to 0 and sets 0x80076306 to 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_func_8010E570(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.SP -= 32;
            // S1 holds the address 0x800762E0 so the stored A0 can be read back after the call
            // below.
            psm.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 0x62E0;
            psm.WriteU32(c.SP + 24, c.RA);
            psm.WriteU32(c.SP + 16, c.S0);
            psm.WriteU32(c.S1, c.A0);
            c.V0 = 0x801D0000;
            c.V0 = psm.ReadU32(c.V0 + 0x4D70);
            c.A0 = 1;
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x62E4, 0);
            c.V0 = c.V0 & 0x20;
            // S0 is computed before the call into a register the prologue saved, so the flag is
            // still available afterwards.
            c.S0 = (uint)(0 < c.V0 ? 1 : 0);
            c.RA = 0x801C56E4;
            SetDopplegangerStep_bo4(c, m);
            c.V0 = 0x801D0000;
            c.V0 = psm.ReadU16(c.V0 + 0x4DB8);
            if (c.V0 == 0) {
                c.V0 = 2;
                goto skip12;
            }
            c.V0 = 2;
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x6306, (ushort)c.V0);
            c.S0 = 0;
            skip12:
            c.V1 = 0x801D0000;
            c.V1 = psm.ReadU16(c.V1 + 0x4DC0);
            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                goto check_slide;
            }
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2;
                goto skip13;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 9;
                goto check_anim_to_use;
            }
            c.V0 = 9;
            c.A0 = 8;
            goto check_adjust_anim_direction;
            check_slide:
            c.V0 = 10;
            if (c.V1 != c.V0) {
                c.A0 = 8;
                goto check_adjust_anim_direction;
            }
            c.A0 = 8;
            c.A0 = 4;
            goto check_adjust_anim_direction;
            check_anim_to_use:
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU8(c.V1 + 0x6384);
            if (c.V1 != c.V0) {
                c.A0 = 4;
                goto blend_anim;
            }
            c.A0 = 4;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = psm.ReadU8(c.At + 0x1322);
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6384, (byte)c.V0);
            goto end;
            blend_anim:
            c.V0 = 7;
            if (c.V1 != c.V0) {
                c.A0 = c.A0 + c.S0;
                goto adjust_anim_direction;
            }
            c.A0 = c.A0 + c.S0;
            c.A0 = 0;
            goto check_adjust_anim_direction;
            skip13:
            c.V1 = 0x20000;
            // Values 4 and 5 compare the magnitude of *(0x800762E0) with 0x28000: above it picks
            // offset 4, otherwise 6. Example: -0x30000 has magnitude 0x30000, giving 4 + S0.
            c.V0 = psm.ReadU32(c.S1);
            c.V1 = c.V1 | 0x8000;
            if ((int)c.V0 >= 0) {
                goto check_speed_direction;
            }
            c.V0 = (uint)(0 - c.V0);
            check_speed_direction:
             c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0) {
                c.A0 = 6;
                goto skip15;
            }
            c.A0 = 6;
            c.A0 = 4;
            goto check_adjust_anim_direction;
            skip15:
            check_adjust_anim_direction:
            c.A0 = c.A0 + c.S0;
            // Reads the byte at 0x80181320 + offset as the argument; with offset 8 and S0 = 1 that
            // is 0x80181329.
            adjust_anim_direction:
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A0 = psm.ReadU8(c.At + 0x1320);
            c.RA = 0x801C57CC;
            SetDopplegangerAnim_bo4(c, m);
            end:
            c.RA = psm.ReadU32(c.SP + 24);
            c.S1 = psm.ReadU32(c.SP + 20);
            c.S0 = psm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Sets record+0x8 to plus or minus 0x18000 through SetSpeedX_bo4, clears 0x800762E4 and
        /// calls SetDopplegangerStep_bo4 with 2, then branches on A0. A nonzero A0 passes 13 to
        /// SetDopplegangerAnim_bo4 unless the byte at 0x80076384 already equals 13; a zero A0
        /// passes 7 and then calls BO4_CreateEntFactoryFromEntity with the record, 0x50001 and 0.
        /// Afterwards it adjusts the byte at 0x80076384 and the halfword at 0x80076328 from flags
        /// at 0x801D4DBC and 0x801D4DC0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_func_8010E6AC(CpuContext c, IMemory m)
        {
            PSMemory psm = (PSMemory)m;
            c.SP -= 32;
            psm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            // 0x10000 | 0x8000 builds the constant 0x18000 in A0 for SetSpeedX_bo4.
            c.A0 = 0x10000;
            c.V0 = 0x801D0000;
            c.V0 = psm.ReadU32(c.V0 + 0x4D70);
            c.A0 = c.A0 | 0x8000;
            psm.WriteU32(c.SP + 24, c.RA);
            psm.WriteU32(c.SP + 20, c.S1);
            c.V0 = c.V0 & 0x20;
            // S1 records bit 0x20 of 0x801D4D70 before the calls so it is still available for the
            // test near the end.
            c.S1 = (uint)(0 < c.V0 ? 1 : 0);
            c.RA = 0x801C5814;
            SetSpeedX_bo4(c, m);
            c.At = 0x80070000;
            psm.WriteU32(c.At + 0x62E4, 0);
            c.A0 = 2;
            c.RA = 0x801C5824;
            SetDopplegangerStep_bo4(c, m);
            if (c.S0 == 0) {
                c.V0 = 13;
                goto check_eligible_to_become_player;
            }
            c.V0 = 13;
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU8(c.V1 + 0x6384);
            if (c.V1 == c.V0) {
                goto skip17;
            }
            c.A0 = 13;
            c.RA = 0x801C5848;
            SetDopplegangerAnim_bo4(c, m);
            goto skip17;
            check_eligible_to_become_player:
            c.A0 = 7;
            c.RA = 0x801C5858;
            SetDopplegangerAnim_bo4(c, m);
            // The record address is read again because A0 was replaced by the argument 7.
            c.A0 = 0x80070000;
            c.A0 = psm.ReadU32(c.A0 - 0x3C48);
            c.A1 = 0x00050000;
            c.A1 = c.A1 | 1;
            c.A2 = 0;
            c.RA = 0x801C5870;
            BO4_CreateEntFactoryFromEntity(c, m);
            skip17:
            c.V0 = 0x801D0000;
            c.V0 = psm.ReadU16(c.V0 + 0x4DBC);
            if (c.V0 == 0) {
                goto skip18;
            }
            c.V0 = 9;
            c.At = 0x80070000;
            psm.WriteU8(c.At + 0x6384, (byte)c.V0);
            skip18:
            c.V1 = 0x80070000;
            c.V1 = psm.ReadU8(c.V1 + 0x6384);
            c.V0 = 7;
            if (c.V1 != c.V0) {
                goto skip20;
            }
            if (c.S1 == 0) {
                goto skip20;
            }
            c.V0 = 1;
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x6328, (ushort)c.V0);
            skip20:
            c.V1 = 0x801D0000;
            c.V1 = psm.ReadU16(c.V1 + 0x4DC0);
            c.V0 = 3;
            if (c.V1 != c.V0) {
                c.V0 = 4;
                goto skip22;
            }
            c.V0 = 4;
            c.At = 0x80070000;
            psm.WriteU16(c.At + 0x6328, (ushort)c.V0);
            skip22:
            c.RA = psm.ReadU32(c.SP + 24);
            c.S1 = psm.ReadU32(c.SP + 20);
            c.S0 = psm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
