/*
 * Collision probes and pickup handling that run on an emulated CPU context, with arguments in
 * A0–A3 and results in V0; methods that reserve a stack frame save the S registers and RA they use
 * and restore them with SP before returning. Most methods work on the object reached through the
 * pointer word at 2147942400 − 15432, using its halfwords at offsets 2 and 6 and its words at 8
 * and 12. The two probe loops and RNO1_PrizeDropFall2 pass sample points to a routine whose
 * address is read from the word at 2147745792 − 14404, and then test the result buffer it is given
 * at SP+16. RNO1_GetPlayerCollisionWith tests an entity's box against the record at 2147942400 +
 * 13272 and moves that record's halfwords at +2 and +6 out of it. The drop and heart methods
 * change entity fields or remove the entity through the shown helpers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;


namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        /// <summary>
        /// Walks A1 pairs of signed halfword steps at A0 from the object's halfword position at
        /// +2/+6, probing each cumulative point, and returns V0 = 2 on the first accepted hit,
        /// otherwise 0. Example: start x = 100, positive direction word, pairs (4,2),(4,2): probes
        /// go to (96, y+2) then (92, y+4).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_UnkCollisionFunc(CpuContext c, IMemory m)
        {PSMemory _mem = (PSMemory)m;
            // The count is parked in V0 because A1 is reused at once for the object pointer; if
            // the word at +8 is zero the loop is skipped and V0 still holds this count on return.
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = _mem.ReadU32(c.A1 - 15432);
            // Frame of 88 bytes: S0–S5 and RA are saved at 56–80, and bytes from SP+16 up serve as
            // the result buffer for the probe routine.
            c.SP = c.SP - 88;
            _mem.WriteU32(c.SP + 80, c.RA);
            _mem.WriteU32(c.SP + 76, c.S5);
            _mem.WriteU32(c.SP + 72, c.S4);
            _mem.WriteU32(c.SP + 68, c.S3);
            _mem.WriteU32(c.SP + 64, c.S2);
            _mem.WriteU32(c.SP + 60, c.S1);
            _mem.WriteU32(c.SP + 56, c.S0);
            // The word at +8 acts as a direction: zero skips all probing, non-negative subtracts
            // each x step, negative adds it.
            c.S4 = _mem.ReadU32(c.A1 + 8);
            c.S0 = c.A0;
            if (c.S4 != 0u)
            {
                bool hit = false;
                c.V0 = c.V0 << 16;
                // Shift left then arithmetic right keeps only the signed low 16 bits, so a count
                // of 0xFFFF becomes −1 and the loop does not run.
                c.V0 = (uint)((int)c.V0 >> 16);
                // Running x and y accumulators start from the object's halfwords and are never
                // written back to the object.
                c.S1 = _mem.ReadU16(c.A1 + 2);
                c.S3 = _mem.ReadU16(c.A1 + 6);
                c.S2 = 0u;
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do {
                        // Called once per iteration, at the top of every loop pass in both probe
                        // methods.
                        Interrupts.Poll(c, m);
                        c.V0 = _mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        if ((int)c.S4 >= 0)
                            c.V0 = c.S1 - c.V0;
                        else
                            c.V0 = c.S1 + c.V0;
                        c.S1 = c.V0;
                        // The probe routine gets x and y as sign-extended 16-bit values in A0 and
                        // A1, with the buffer pointer in A2 and zero in A3.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16;
                        c.A3 = 0u;
                        c.A1 = _mem.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        c.V0 = _mem.ReadU32(c.V0 - 14404);
                        // y is also cumulative: each second halfword of a pair is added to the
                        // previous probe's y, not to the start.
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // RA is set to the return address the called routine would see, before the
                        // dispatch through the loaded function address.
                        c.RA = 0x801AD2E8;
                        Dispatcher.Call(c, m, c.V0);
                        // The first buffer word holds the result flags; bit 2 means the point
                        // collided.
                        c.V1 = _mem.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 2u;
                        // Steps past the second halfword, so S0 points at the next pair whether or
                        // not this one hit.
                        c.S0 = c.S0 + 2;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1 & 32768u;
                            // A hit with bit 0x8000 set is ignored only on the first pair (counter
                            // 0); from the second pair on, any bit-2 result ends the loop.
                            if (c.V0 == 0u || (c.S2 << 16) != 0u)
                            {
                                c.V0 = 2u;
                                hit = true;
                                break;
                            }
                        }
                        // The counter is compared as a signed 16-bit value against the
                        // sign-extended count, so the loop runs exactly count times when no hit
                        // occurs.
                        c.V0 = c.S2 + 1;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
                    } while (c.V0 != 0u);
                }
                if (!hit)
                    c.V0 = 0u;
            }
            c.RA = _mem.ReadU32(c.SP + 80);
            c.S5 = _mem.ReadU32(c.SP + 76);
            c.S4 = _mem.ReadU32(c.SP + 72);
            c.S3 = _mem.ReadU32(c.SP + 68);
            c.S2 = _mem.ReadU32(c.SP + 64);
            c.S1 = _mem.ReadU32(c.SP + 60);
            c.S0 = _mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
            return;
            }
        /// <summary>
        /// Same probe walk as RNO1_UnkCollisionFunc, with the direction word in S3 and y in S4, but
        /// on a hit it moves the object's x instead of returning a code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CheckFieldCollision(CpuContext c, IMemory m)
        {PSMemory _mem = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = _mem.ReadU32(c.A1 - 15432);
            c.SP = c.SP - 88;
            _mem.WriteU32(c.SP + 80, c.RA);
            _mem.WriteU32(c.SP + 76, c.S5);
            _mem.WriteU32(c.SP + 72, c.S4);
            _mem.WriteU32(c.SP + 68, c.S3);
            _mem.WriteU32(c.SP + 64, c.S2);
            _mem.WriteU32(c.SP + 60, c.S1);
            _mem.WriteU32(c.SP + 56, c.S0);
            c.S3 = _mem.ReadU32(c.A1 + 8);
            c.S0 = c.A0;
            if (c.S3 != 0u)
            {
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = _mem.ReadU16(c.A1 + 2);
                c.S4 = _mem.ReadU16(c.A1 + 6);
                c.S2 = 0u;
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = _mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        if ((int)c.S3 >= 0)
                            c.V0 = c.S1 - c.V0;
                        else
                            c.V0 = c.S1 + c.V0;
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16;
                        c.A3 = 0u;
                        c.A1 = _mem.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        c.V0 = _mem.ReadU32(c.V0 - 14404);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801AD410;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = _mem.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 2u;
                        c.S0 = c.S0 + 2;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1 & 32768u;
                            if (c.V0 == 0u || (c.S2 << 16) != 0u)
                            {
                                // The object pointer is read again because V0 was reused for the
                                // probe results.
                                c.V0 = 2147942400u;
                                c.V0 = _mem.ReadU32(c.V0 - 15432);
                                // The correction comes from the buffer filled by the last probe:
                                // the halfword at buffer+28 when the direction is negative,
                                // buffer+20 otherwise, and it is added to x at +2 with 16-bit
                                // wraparound.
                                if ((int)c.S3 < 0)
                                    c.A0 = _mem.ReadU16(c.SP + 44);
                                else
                                    c.A0 = _mem.ReadU16(c.SP + 36);
                                c.V1 = _mem.ReadU16(c.V0 + 2);
                                c.V1 = c.V1 + c.A0;
                                _mem.WriteU16(c.V0 + 2, (ushort)c.V1);
                                // Only the first accepted hit adjusts x; remaining pairs are not
                                // probed.
                                break;
                            }
                        }
                        c.V0 = c.S2 + 1;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
                    } while (c.V0 != 0u);
                }
            }
            c.RA = _mem.ReadU32(c.SP + 80);
            c.S5 = _mem.ReadU32(c.SP + 76);
            c.S4 = _mem.ReadU32(c.SP + 72);
            c.S3 = _mem.ReadU32(c.SP + 68);
            c.S2 = _mem.ReadU32(c.SP + 64);
            c.S1 = _mem.ReadU32(c.SP + 60);
            c.S0 = _mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
            return;
            }
        /// <summary>
        /// Tests the entity at A0 against the record at base+13272 using box sizes A1/A2 and flag
        /// mask A3, and pushes the record out along one side, returning in V0 1 for a side push, 2
        /// or 4 for the +6 pushes depending on the word in S6, or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {PSMemory _mem = (PSMemory)m;
            c.SP = c.SP - 88;
            _mem.WriteU32(c.SP + 76, c.S5);
            c.S5 = c.A1;
            _mem.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A2;
            _mem.WriteU32(c.SP + 64, c.S2);
            _mem.WriteU32(c.SP + 72, c.S4);
            // S4 addresses the record whose halfwords at +2 and +6 are read as the reference
            // position and moved by each push; its word at +12 decides the vertical cases.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 13272;
            _mem.WriteU32(c.SP + 84, c.RA);
            _mem.WriteU32(c.SP + 80, c.S6);
            _mem.WriteU32(c.SP + 60, c.S1);
            _mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = _mem.ReadU16(c.A0 + 2);
            c.T0 = _mem.ReadU16(c.A0 + 6);
            // Only the low two bits of this word are used, to choose between 0 and the nonzero
            // return codes.
            c.S6 = 2147942400u;
            c.S6 = _mem.ReadU32(c.S6 + 12076);
            bool pushed = false;
            // Bounds test on the entity's 16-bit x: (x + 32) & 0xFFFF must be under 321, so x from
            // −32 to 288 passes; x = 300 gives 332 and the method returns 0.
            c.V0 = c.S0 + 32;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
            c.S2 = c.A3;
            if (c.V0 != 0u)
            {
                // Same test on y, accepting −384 to 384.
                c.V0 = c.T0 + 384;
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // T0 becomes the record's y minus the entity's y.
                    c.V0 = 2147942400u;
                    c.V0 = _mem.ReadU16(c.V0 + 13278);
                    c.V0 = c.V0 - c.T0;
                    c.T0 = c.V0;
                    c.V0 = 2147942400u;
                    c.V0 = _mem.ReadU16(c.V0 + 13274);
                    c.V1 = _mem.ReadU16(c.A0 + 20);
                    c.A1 = c.V0 - c.S0;
                    c.V0 = _mem.ReadU16(c.A0 + 16);
                    // A nonzero halfword at +20 flips the sign of the x offset at +16, mirroring
                    // the box horizontally.
                    if (c.V1 != 0u)
                        c.S0 = c.V0 + c.A1;
                    else
                        c.S0 = c.A1 - c.V0;
                    c.V0 = _mem.ReadU16(c.A0 + 18);
                    c.S1 = c.T0 - c.V0;
                    c.V0 = 2147745792u;
                    // The routine read from this table slot fills the buffer at SP+16; its
                    // halfwords at buffer+20 and buffer+24 are added to the box sizes A1 and A2.
                    c.V0 = _mem.ReadU32(c.V0 - 14232);
                    c.A0 = c.SP + 16;
                    c.RA = 0x801AD588;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S0 << 16;
                    // T2 records which side the record lies on: bit 1 for a positive x distance,
                    // bit 2 for a positive y distance.
                    c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                    c.T2 = c.A0;
                    c.V0 = _mem.ReadU16(c.SP + 36);
                    c.V1 = _mem.ReadU16(c.SP + 40);
                    c.A1 = c.S5 + c.V0;
                    c.V0 = c.S1 << 16;
                    c.A2 = c.S3 + c.V1;
                    if ((int)c.V0 > 0)
                        c.T2 = c.A0 | 2u;
                    // Adding the combined half-size shifts each distance so that overlap means a
                    // value from 0 to twice the half-size, held in S5 and S3.
                    c.T1 = c.S0 + c.A1;
                    c.S0 = c.T1;
                    c.A3 = c.S1 + c.A2;
                    c.T0 = c.A3;
                    c.S5 = c.A1 << 1;
                    c.V0 = c.S0 & 65535u;
                    c.A0 = c.S5 & 65535u;
                    // When the x distance exceeds the width, this block is skipped and only the
                    // side test below runs.
                    c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                    c.S3 = c.A2 << 1;
                    bool checkSides = true;
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.T0 & 65535u;
                        c.V0 = c.S3 & 65535u;
                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                        // An overlap only on x, with y beyond its range, ends with no push and V0
                        // = 0.
                        if (c.V0 != 0u)
                        {
                            checkSides = false;
                        }
                        else
                        {
                            c.V0 = c.T1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // A distance exactly at 0 or at the full width counts as touching an
                            // edge, not overlapping, so the vertical pushes are not tried.
                            if (c.V0 != 0u && c.V0 != c.A0)
                            {
                                c.V0 = c.S2 & 4u;
                                c.V1 = c.T2 & 65535u;
                                // The push that subtracts needs mask bit 4 and a T2 value other
                                // than exactly 2.
                                if (c.V0 != 0u && c.V1 != 2u)
                                {
                                    c.V0 = _mem.ReadU32(c.S4 + 12);
                                    // Only taken while the record's word at +12 is non-negative,
                                    // and only if the y overlap is under 8.
                                    if ((int)c.V0 >= 0)
                                    {
                                        c.V0 = c.A3 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                        if (c.V0 != 0u)
                                        {
                                            // Return code is 4 when the low two bits of S6 are
                                            // zero, else 0, though the push is still applied.
                                            c.V0 = c.S6 & 3u;
                                            c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                            c.V0 = c.V0 << 2;
                                            c.A1 = 2148073472u;
                                            c.A1 = c.A1 + 29838;
                                            // The record's y moves back by the overlap at once;
                                            // the matching halfword and the flag word are written
                                            // after the branches, at the end of the method.
                                            c.V1 = _mem.ReadU16(c.S4 + 6);
                                            c.A2 = 2147942400u;
                                            c.A2 = c.A2 + 12064;
                                            c.V1 = c.V1 - c.A3;
                                            _mem.WriteU16(c.S4 + 6, (ushort)c.V1);
                                            c.V1 = _mem.ReadU16(c.A1);
                                            c.A0 = _mem.ReadU32(c.A2);
                                            c.V1 = c.V1 - c.A3;
                                            // The flag word is tagged 0x41, 0x42, 0x44 or 0x48 to
                                            // record which of the four pushes was applied.
                                            c.A0 = c.A0 | 0x00000041;
                                            pushed = true;
                                        }
                                    }
                                }
                                if (!pushed)
                                {
                                    c.V0 = c.S2 & 2u;
                                    if (c.V0 != 0u && (c.T2 & 2u) != 0u)
                                    {
                                        // Here the overlap is measured from the other edge, S3 −
                                        // T0, and this push adds to y when the word at +12 is not
                                        // positive or mask bit 16 is set.
                                        c.V0 = _mem.ReadU32(c.S4 + 12);
                                        c.A3 = c.S3 - c.T0;
                                        if ((int)c.V0 <= 0 || (c.S2 & 16u) != 0u)
                                        {
                                            c.V0 = c.A3 << 16;
                                            c.V0 = (uint)((int)c.V0 >> 16);
                                            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                            // T0 takes the new distance even if the push is then
                                            // rejected, so the side test below sees this value.
                                            c.T0 = c.A3;
                                            if (c.V0 != 0u)
                                            {
                                                // Return code 2 when the low two bits of S6 are
                                                // zero, else 0.
                                                c.V0 = c.S6 & 3u;
                                                c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                                c.V0 = c.V0 << 1;
                                                c.A1 = 2148073472u;
                                                c.A1 = c.A1 + 29838;
                                                c.V1 = _mem.ReadU16(c.S4 + 6);
                                                c.A2 = 2147942400u;
                                                c.A2 = c.A2 + 12064;
                                                c.V1 = c.A3 + c.V1;
                                                _mem.WriteU16(c.S4 + 6, (ushort)c.V1);
                                                c.V1 = _mem.ReadU16(c.A1);
                                                c.A0 = _mem.ReadU32(c.A2);
                                                c.V1 = c.A3 + c.V1;
                                                c.A0 = c.A0 | 0x00000042;
                                                pushed = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (checkSides && !pushed)
                    {
                        c.V0 = c.T0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.S3 & 65535u;
                        // Side pushes need a y distance strictly between 0 and the full height.
                        if (c.V1 != 0u && c.V1 != c.V0)
                        {
                            c.V0 = c.S2 & 1u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.T2 & 1u;
                                // A1 is the distance to the far edge, used when the record lies on
                                // the positive side (T2 bit 1).
                                c.A1 = c.S5 - c.S0;
                                if (c.V0 != 0u)
                                {
                                    c.S0 = c.A1;
                                    c.V0 = c.S2 & 8u;
                                    // With mask bit 8 set, any push of 3 or more is reduced to 2;
                                    // smaller pushes are kept.
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.A1 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                                        if (c.V0 == 0u)
                                            c.S0 = 2u;
                                    }
                                    c.V0 = 1u;
                                    c.A1 = 2148073472u;
                                    c.A1 = c.A1 + 29834;
                                    // The record's x at +2 and the halfword at 2148073472 + 29834
                                    // both move right by S0.
                                    c.V1 = _mem.ReadU16(c.S4 + 2);
                                    c.A2 = 2147942400u;
                                    c.A2 = c.A2 + 12064;
                                    c.V1 = c.S0 + c.V1;
                                    _mem.WriteU16(c.S4 + 2, (ushort)c.V1);
                                    c.V1 = _mem.ReadU16(c.A1);
                                    c.A0 = _mem.ReadU32(c.A2);
                                    c.V1 = c.S0 + c.V1;
                                    c.A0 = c.A0 | 0x00000048;
                                }
                                else
                                {
                                    c.V0 = c.S2 & 8u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.S0 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                                        if (c.V0 == 0u)
                                            c.S0 = 2u;
                                    }
                                    c.V0 = 1u;
                                    c.A1 = 2148073472u;
                                    c.A1 = c.A1 + 29834;
                                    c.V1 = _mem.ReadU16(c.S4 + 2);
                                    c.A2 = 2147942400u;
                                    c.A2 = c.A2 + 12064;
                                    // Here both halfwords move left by S0, the near-edge distance.
                                    c.V1 = c.V1 - c.S0;
                                    _mem.WriteU16(c.S4 + 2, (ushort)c.V1);
                                    c.V1 = _mem.ReadU16(c.A1);
                                    c.A0 = _mem.ReadU32(c.A2);
                                    c.V1 = c.V1 - c.S0;
                                    c.A0 = c.A0 | 0x00000044;
                                }
                                // Every side branch ends with a push set up, so the final writes
                                // below run.
                                pushed = true;
                            }
                        }
                    }
                }
            }
            if (pushed)
            {
                // Deferred writes shared by all four pushes: the halfword in V1 goes to the
                // address in A1 and the tagged flag word to A2.
                _mem.WriteU16(c.A1, (ushort)c.V1);
                _mem.WriteU32(c.A2, c.A0);
            }
            else
            {
                // Covers the out-of-range, no-overlap and rejected cases.
                c.V0 = 0u;
            }
            c.RA = _mem.ReadU32(c.SP + 84);
            c.S6 = _mem.ReadU32(c.SP + 80);
            c.S5 = _mem.ReadU32(c.SP + 76);
            c.S4 = _mem.ReadU32(c.SP + 72);
            c.S3 = _mem.ReadU32(c.SP + 68);
            c.S2 = _mem.ReadU32(c.SP + 64);
            c.S1 = _mem.ReadU32(c.SP + 60);
            c.S0 = _mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
            return;
            }
        /// <summary>
        /// Marks the entity at A0 through RNO1_PreventEntityFromRespawning and then, depending on
        /// bit 2 of the byte at 2148073472 + 31086, removes it or turns it into a pickup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
        {PSMemory _mem = (PSMemory)m;
            c.SP = c.SP - 24;
            _mem.WriteU32(c.SP + 16, c.S0);
            _mem.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801AD810;
            // A0 still holds the entity, since nothing has changed it yet.
            RNO1_PreventEntityFromRespawning(c, m);
            c.V0 = 2148073472u;
            c.V0 = _mem.ReadU8(c.V0 + 31086);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801AD830;
                DestroyEntity_rno1(c, m);
            }
            else
            {
                c.V0 = _mem.ReadU16(c.S0 + 48);
                // Only the low 12 bits of the halfword at +48 are kept; 0x1085 becomes 0x085 =
                // 133.
                c.A0 = c.V0 & 4095u;
                c.V0 = c.A0;
                c.V1 = c.V0;
                // Values below 128 keep their number and get 3 at +38; 128 and above drop 128 (133
                // becomes 5) and get 10 at +38, with a different address at +40.
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                _mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                if (c.V0 != 0u)
                {
                    c.V0 = 3u;
                    _mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 - 8668;
                    _mem.WriteU32(c.S0 + 40, c.V0);
                    // Only the below-128 case clears the halfwords at +80 and +82.
                    _mem.WriteU16(c.S0 + 82, (ushort)0);
                    _mem.WriteU16(c.S0 + 80, (ushort)0);
                }
                else
                {
                    c.V1 = c.A0 - 128;
                    c.V0 = 10u;
                    _mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 - 6088;
                    _mem.WriteU32(c.S0 + 40, c.V0);
                }
                c.V0 = 16u;
                // V1 holds either the masked value or the value less 128, so +48 always ends in
                // range 0–3967.
                _mem.WriteU16(c.S0 + 48, (ushort)c.V1);
                _mem.WriteU8(c.S0 + 109, (byte)c.V0);
                _mem.WriteU16(c.S0 + 44, (ushort)0);
            }
            c.RA = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
            }
        /// <summary>
        /// Steps the object's oscillation and fall: the word at +132 moves by the signed step at
        /// +136, is copied to +8, and the step reverses at ±0x10000; the word at +12 then grows by
        /// 8192.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_PrizeDropFall(CpuContext c, IMemory m)
        {PSMemory _mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = _mem.ReadU32(c.A0 - 15432);
            c.V0 = _mem.ReadU32(c.A0 + 12);
            if ((int)c.V0 >= 0)
                {    c.V0 = (uint)(short)_mem.ReadU16(c.A0 + 136);
                // The step is sign-extended from 16 bits before being added to the 32-bit value.
                c.V1 = _mem.ReadU32(c.A0 + 132);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                _mem.WriteU32(c.A0 + 132, c.V1);
                _mem.WriteU32(c.A0 + 8, c.V1);
                // V0 first holds 0x10000 and is changed to 0xFFFF0000 when the sum differs, so the
                // step flips when the sum equals either one. Example: a step of 4096 from 0
                // reaches 65536 after 16 calls and then becomes −4096.
                if (c.V1 != c.V0)
                    c.V0 = 4294901760u;
                if (c.V1 == c.V0)
                {
                    c.V0 = _mem.ReadU16(c.A0 + 136);
                    c.V0 = 0u - c.V0;
                    _mem.WriteU16(c.A0 + 136, (ushort)c.V0);
                }
                c.A0 = 2147942400u;
                c.A0 = _mem.ReadU32(c.A0 - 15432); }
            c.V1 = _mem.ReadU32(c.A0 + 12);
            // Growth stops once the word at +12 reaches 16384: 0 gives 8192, then 16384, then no
            // change; 16383 would still become 24575.
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 8192;
                _mem.WriteU32(c.A0 + 12, c.V0);
            }
            else
            {
                c.V0 = c.V1 + 8192;
            }
            return; }
        /// <summary>
        /// Probes below and above the object's position, stops its motion on contact, and otherwise
        /// runs the fall helpers; A0 selects which helper chain runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_PrizeDropFall2(CpuContext c, IMemory m)
        {PSMemory _mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = _mem.ReadU32(c.V1 - 15432);
            c.SP = c.SP - 64;
            _mem.WriteU32(c.SP + 60, c.RA);
            _mem.WriteU32(c.SP + 56, c.S0);
            c.V0 = _mem.ReadU32(c.V1 + 8);
            c.S0 = c.A0;
            // The first probe, at y − 7, runs only while the word at +8 is negative; a result with
            // bit 1 or bit 4 set clears the word at +12.
            if ((int)c.V0 < 0)
            {
                c.A2 = c.SP + 16;
                c.A3 = 0u;
                c.A0 = (uint)(short)_mem.ReadU16(c.V1 + 2);
                c.A1 = (uint)(short)_mem.ReadU16(c.V1 + 6);
                c.V0 = 2147745792u;
                c.V0 = _mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 0x801AD980;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = _mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = _mem.ReadU32(c.V0 - 15432);
                    _mem.WriteU32(c.V0 + 12, 0u);
                }
            }
            // The pointer is read again because V1, which held it, may be overwritten by the
            // dispatched routine.
            c.A2 = c.SP + 16;
            c.V0 = 2147942400u;
            c.V0 = _mem.ReadU32(c.V0 - 15432);
            c.A3 = 0u;
            c.A0 = (uint)(short)_mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)_mem.ReadU16(c.V0 + 6);
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32(c.V0 - 14404);
            // Second probe at y + 7, using the same routine and buffer.
            c.A1 = c.A1 + 7;
            c.RA = 0x801AD9D0;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the A0 flag are tested.
            c.V0 = c.S0 & 65535u;
            if (c.V0 != 0u)
            {
                c.V0 = _mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801AD9F8;
                    func_801AC7B8(c, m);
                    c.RA = 0x801ADA00;
                    // With no contact, the nonzero-flag path calls func_801AC7B8 and then
                    // dispatches to address 0x801AC7E8.
                    Dispatcher.Call(c, m, 0x801AC7E8u);
                }
                else
                {
                    c.A0 = 2147942400u;
                    c.A0 = _mem.ReadU32(c.A0 - 15432);
                    // On contact both motion words at +8 and +12 are cleared.
                    _mem.WriteU32(c.A0 + 8, 0u);
                    _mem.WriteU32(c.A0 + 12, 0u);
                    c.V0 = _mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 != 0u)
                    {
                        // With bit 4 set the word at +4 grows by 8192 instead of y being adjusted.
                        c.V0 = _mem.ReadU32(c.A0 + 4);
                        c.V0 = c.V0 + 8192;
                        _mem.WriteU32(c.A0 + 4, c.V0);
                    }
                    else
                    {
                        c.V0 = _mem.ReadU16(c.A0 + 6);
                        // Otherwise y at +6 is shifted by the halfword at buffer+24.
                        c.V1 = _mem.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        _mem.WriteU16(c.A0 + 6, (ushort)c.V0);
                    }
                }
            }
            else
            {
                c.V0 = _mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                // With a zero flag and contact, nothing happens; without contact func_801AC7B8
                // runs and then RNO1_PrizeDropFall.
                if (c.V0 == 0u)
                {
                    c.RA = 0x801ADA78;
                    func_801AC7B8(c, m);
                    c.RA = 0x801ADA80;
                    RNO1_PrizeDropFall(c, m);
                }
            }
            c.RA = _mem.ReadU32(c.SP + 60);
            c.S0 = _mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
            return;
            }
        /// <summary>
        /// Runs the routine from the table slot at 2147745792 − 14372 with argument 1658, adds a
        /// signed table byte picked by A0 to a counter, clamps it to a limit, and destroys the
        /// object reached through the shared pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CollectHeart(CpuContext c, IMemory m)
        {PSMemory _mem = (PSMemory)m;
            c.SP = c.SP - 24;
            _mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = _mem.ReadU32(c.V0 - 14372);
            _mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 1658u;
            c.RA = 0x801ADAB4;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472u;
            c.A1 = c.A1 + 31656;
            // The index is cut to 16 bits and selects a signed byte in the table at 2149056512 +
            // 5668, so entries can also lower the counter.
            c.S0 = c.S0 & 65535u;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)_mem.ReadU8(c.At + 5668);
            c.V1 = _mem.ReadU32(c.A1);
            c.A0 = 2148073472u;
            c.A0 = _mem.ReadU32(c.A0 + 31660);
            // The counter at 2148073472 + 31656 is written first and overwritten with the limit at
            // +31660 when it exceeds it, using a signed compare: 95 + 10 with a limit of 99 ends
            // at 99.
            c.V0 = c.V0 + c.V1;
            _mem.WriteU32(c.A1, c.V0);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
                _mem.WriteU32(c.A1, c.A0);
            c.A0 = 2147942400u;
            // The entity destroyed is the one in the shared pointer, not the A0 argument, which
            // was only used as the table index.
            c.A0 = _mem.ReadU32(c.A0 - 15432);
            c.RA = 0x801ADB00;
            DestroyEntity_rno1(c, m);
            c.RA = _mem.ReadU32(c.SP + 20);
            c.S0 = _mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
            }
    }
}
