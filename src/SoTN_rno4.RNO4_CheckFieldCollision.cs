/*
 * Collision and pickup routines for entities, written as operations on an emulated register set
 * (CpuContext) and memory (PSMemory). Arguments arrive in A0–A3 and results leave in V0, and every
 * method that makes calls saves RA and the S registers it uses in a frame below SP, then restores
 * them before returning. Several methods take the entity they work on from a pointer stored at the
 * fixed address 0x80070000 - 15432 rather than from their arguments. Terrain probes go through a
 * function pointer read from a fixed table slot and write a flag word and u16 fields into a stack
 * buffer at SP+16, which the caller then reads. RNO4_GetPlayerCollisionWith tests an entity box
 * against the record at 0x80070000 + 13272 and pushes that record out; the prize-drop routines
 * move a dropped item; the collect routines add to capped counters and destroy the current entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        /// <summary>
        /// Walks a chain of probe points from the current entity's position and stops at the first
        /// point the terrain probe reports as a hit. A0 points to u16 pairs (dx, dy), and A1 holds
        /// the pair count, read as a signed 16-bit value. Each pair's offsets add onto the previous
        /// point. The x offsets are subtracted when the word at entity+8 is positive and added when
        /// it is negative; if that word is zero, nothing is probed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_CheckFieldCollision(CpuContext c, IMemory m)
        {
            // The cast to PSMemory gives the typed reads and writes, and it throws if m is some
            // other IMemory implementation.
            PSMemory mem = (PSMemory)m;
            c.V0 = c.A1;
            // A1 can be reused for the entity pointer because the count was copied to V0 first.
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 15432u);
            // The 88-byte frame holds the probe result buffer from SP+16 and the saved RA and
            // S0–S5 from SP+56.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            // S3 is the direction word: its sign picks add or subtract for x, and zero skips the
            // whole walk.
            c.S3 = mem.ReadU32(c.A1 + 8u);
            if (c.S3 == 0u)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // Shifting left and then arithmetic-shifting right by 16 sign-extends the count,
                // so 0 or a negative value such as 0xFFFF (-1) runs no probes.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 start at the entity's x (+2) and y (+6) and become the running probe
                // coordinates.
                c.S1 = mem.ReadU16(c.A1 + 2u);
                c.S4 = mem.ReadU16(c.A1 + 6u);
                if ((int)(c.V0) <= 0)
                {
                    c.S2 = 0u;
                }
                else
                {
                    c.S2 = 0u;
                    // S2 counts probed points and S5 holds the limit.
                    c.S5 = c.V0;
                    do
                    {
                        // Gives pending interrupts a chance to run once per probe iteration.
                        Interrupts.Poll(c, m);
                        // Example: with x = 100, a positive direction word and pairs (4,2),(3,1),
                        // the first probe is at x 96, y+2 and the second at x 93, y+3.
                        if ((int)(c.S3) < 0)
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // The probe takes sign-extended 16-bit coordinates in A0 and A1, the
                        // result buffer in A2, and A3 = 0.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = mem.ReadU16(c.S0);
                        c.V0 = 0x80040000u;
                        // The probe routine is a function pointer read again from its table slot
                        // on every iteration.
                        c.V0 = mem.ReadU32(c.V0 - 14404u);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // RA is loaded with the return address the callee sees before each
                        // dispatched or direct call.
                        c.RA = 0x801CE608u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32(c.SP + 16u);
                        // Bit 2 of the flag word at SP+16 marks a hit; without it the walk just
                        // moves to the next pair.
                        c.V0 = c.V1 & 2u;
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.S0 + 2u;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2u;
                            // A hit that also carries bit 0x8000 is ignored only on the first
                            // point (S2 == 0), and the walk continues. On later points it is
                            // handled like any other hit.
                            c.V0 = c.V1 & 0x8000u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S2 + 1u;
                                    goto L0;
                                }
                                c.V0 = c.S2 + 1u;
                            }
                            // On an accepted hit, the entity's x (+2) is moved by a u16 from the
                            // buffer: SP+44 when the direction word is negative, SP+36 otherwise.
                            // The entity pointer is fetched from its slot again because A1 was
                            // reused for the probe.
                            if ((int)(c.S3) < 0)
                            {
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU32(c.V0 - 15432u);
                                c.A0 = mem.ReadU16(c.SP + 44u);
                            }
                            else
                            {
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU32(c.V0 - 15432u);
                                c.A0 = mem.ReadU16(c.SP + 36u);
                            }
                            c.V1 = mem.ReadU16(c.V0 + 2u);
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.V0 + 2u, (ushort)c.V1);
                            // Only the first accepted hit adjusts x; the remaining pairs are not
                            // probed.
                            break;
                        }
                        c.V0 = c.S2 + 1u;
                    L0:
                        c.S2 = c.V0;
                        // S2 is compared as a signed 16-bit value against the count, so the loop
                        // runs at most count times.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)(c.S5) ? 1 : 0);
                    } while (c.V0 != 0u);
                }
            }
            // Restores the registers and SP saved by the prologue.
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Tests the box of the entity at A0 against the record at S4 (0x80070000 + 13272). When a
        /// side enabled in the A3 flags overlaps, it pushes that record's coordinates and a second
        /// coordinate pair out of the box. A1 and A2 are added to half extents returned by a box
        /// routine. V0 is 0 for no push and 1 for a horizontal push. For the two y pushes, V0 is 4
        /// or 2 when the low two bits of the word at 0x80070000 + 12076 are zero, and 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The frame holds the result buffer from SP+16 and the saved S0–S6 and RA from SP+56.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 76u, c.S5);
            c.S5 = c.A1;
            mem.WriteU32(c.SP + 68u, c.S3);
            c.S3 = c.A2;
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 72u, c.S4);
            c.S4 = 0x80070000u;
            c.S4 = c.S4 + 13272u;
            mem.WriteU32(c.SP + 84u, c.RA);
            mem.WriteU32(c.SP + 80u, c.S6);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            // S0 and T0 take the entity's x (+2) and y (+6) as unsigned 16-bit values.
            c.S0 = mem.ReadU16(c.A0 + 2u);
            c.T0 = mem.ReadU16(c.A0 + 6u);
            c.S6 = 0x80070000u;
            c.S6 = mem.ReadU32(c.S6 + 12076u);
            // (x + 32) & 0xFFFF < 321 accepts x from -32 to 288 as a signed 16-bit value, and the
            // y test below accepts -384 to 384. Outside either range the result is 0 and no box
            // routine is called.
            c.V0 = c.S0 + 32u;
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                c.V0 = c.T0 + 384u;
                c.V0 = c.V0 & 0xFFFFu;
                c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0u;
                    goto L7;
                }
                c.V0 = 0u;
                // T0 becomes record y (S4+6) minus entity y, and A1 becomes record x (S4+2) minus
                // entity x.
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 13278u);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 13274u);
                c.V1 = mem.ReadU16(c.A0 + 20u);
                // A non-zero u16 at entity+20 adds the offset at entity+16 to the x distance, and
                // zero subtracts it. The offset at entity+18 is always subtracted from the y
                // distance.
                if (c.V1 == 0u)
                {
                    c.A1 = c.V0 - c.S0;
                }
                else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = mem.ReadU16(c.A0 + 16u);
                    c.S0 = c.V0 + c.A1;
                    goto L0;
                }
                c.V0 = mem.ReadU16(c.A0 + 16u);
                c.S0 = c.A1 - c.V0;
            L0:
                c.V0 = mem.ReadU16(c.A0 + 18u);
                c.S1 = c.T0 - c.V0;
                c.V0 = 0x80040000u;
                // The routine in this table slot fills the buffer at SP+16. Its u16s at SP+36 and
                // SP+40 are added to A1 and A2 to form the half width and half height.
                c.V0 = mem.ReadU32(c.V0 - 14232u);
                c.A0 = c.SP + 16u;
                c.RA = 0x801CE780u;
                Dispatcher.Call(c, m, c.V0);
                // T2 records the sides: bit 0 when the x distance is positive, bit 1 when the y
                // distance is positive.
                c.V0 = c.S0 << 16;
                c.A0 = (uint)(0 < (int)(c.V0) ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = mem.ReadU16(c.SP + 36u);
                c.V1 = mem.ReadU16(c.SP + 40u);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)(c.V0) <= 0)
                {
                    c.A2 = c.S3 + c.V1;
                }
                else
                {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2u;
                }
                // S0 and T0 become distance plus half extent (the x and y values), and S5 and S3
                // the full extents. Example: with half width 10, an x distance of -3 gives 7,
                // inside 0..20, so x overlaps. A distance of -12 gives 0xFFFE unsigned, above 20,
                // so the result is 0.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 0xFFFFu;
                c.A0 = c.S5 & 0xFFFFu;
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                // No x overlap leaves through the common exit with 0; the y check below uses the
                // same unsigned comparison.
                if (c.V0 != 0u)
                {
                    c.S3 = c.A2 << 1;
                }
                else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 0xFFFFu;
                    c.V0 = c.S3 & 0xFFFFu;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0u;
                        goto L7;
                    }
                    c.V0 = 0u;
                    // The y-push checks under flag bits 4 and 2 run only when the x value lies
                    // strictly between 0 and the full width.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0u)
                    {
                        if (c.V0 == c.A0)
                        {
                            c.V0 = c.S2 & 4u;
                        }
                        else
                        {
                            c.V0 = c.S2 & 4u;
                            // Flag bit 4 enables the push that lowers the record's y. It is not
                            // tried when T2 is exactly 2, and it also needs the word at S4+12 to
                            // be non-negative and the y value to be under 8.
                            if (c.V0 == 0u)
                            {
                                c.V1 = c.T2 & 0xFFFFu;
                            }
                            else
                            {
                                c.V1 = c.T2 & 0xFFFFu;
                                c.V0 = 2u;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.S2 & 2u;
                                    goto L1;
                                }
                                c.V0 = c.S2 & 2u;
                                c.V0 = mem.ReadU32(c.S4 + 12u);
                                if ((int)(c.V0) < 0)
                                {
                                    c.V0 = c.A3 << 16;
                                }
                                else
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.S6 & 3u;
                                    }
                                    else
                                    {
                                        // The push lowers both S4+6 and the u16 at 0x80090000 +
                                        // 29838 by the y value and sets bits 0x41 in the word at
                                        // 0x80070000 + 12064. Example: a y value of 5 moves y from
                                        // 200 to 195.
                                        c.V0 = c.S6 & 3u;
                                        c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 0x80090000u;
                                        c.A1 = c.A1 + 29838u;
                                        c.V1 = mem.ReadU16(c.S4 + 6u);
                                        c.A2 = 0x80070000u;
                                        c.A2 = c.A2 + 12064u;
                                        c.V1 = c.V1 - c.A3;
                                        mem.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                        c.V1 = mem.ReadU16(c.A1);
                                        c.A0 = mem.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 0x41u;
                                        goto L5;
                                    }
                                }
                            }
                            // Flag bit 2 path, also reached when bit 4 is clear or its conditions
                            // failed; it needs T2 bit 1.
                            c.V0 = c.S2 & 2u;
                        L1:
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.T2 & 2u;
                            }
                            else
                            {
                                c.V0 = c.T2 & 2u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }
                                c.V0 = c.T0 << 16;
                                // When the word at S4+12 is positive, this push also needs flag
                                // bit 16; without it, control goes straight to the horizontal
                                // checks.
                                c.V0 = mem.ReadU32(c.S4 + 12u);
                                if ((int)(c.V0) <= 0)
                                {
                                    c.A3 = c.S3 - c.T0;
                                }
                                else
                                {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto L2;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                // A3 is the full height minus the y value, which is half height
                                // minus y distance. Under 16, the record moves by +A3, bits 0x42
                                // are set, and V0 is 2 or 0. At 16 or more, T0 takes A3, so the
                                // horizontal test uses it.
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.T0 = c.A3;
                                }
                                else
                                {
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 3u;
                                    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 0x80090000u;
                                    c.A1 = c.A1 + 29838u;
                                    c.V1 = mem.ReadU16(c.S4 + 6u);
                                    c.A2 = 0x80070000u;
                                    c.A2 = c.A2 + 12064u;
                                    c.V1 = c.A3 + c.V1;
                                    mem.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                    c.V1 = mem.ReadU16(c.A1);
                                    c.A0 = mem.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 0x42u;
                                    goto L5;
                                }
                            }
                        }
                    }
                    // T0 here is the y value, or half height minus the y distance if the bit-2
                    // branch replaced it.
                    c.V0 = c.T0 << 16;
                L2:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    // A horizontal push needs this value strictly inside the box: 0, the full
                    // height or a clear flag bit 1 each return 0.
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.S3 & 0xFFFFu;
                        goto L6;
                    }
                    c.V0 = c.S3 & 0xFFFFu;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S2 & 1u;
                        goto L6;
                    }
                    c.V0 = c.S2 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T2 & 1u;
                        goto L6;
                    }
                    c.V0 = c.T2 & 1u;
                    // T2 bit 0 picks the direction. A positive x distance moves the record by
                    // +(full width - x value) with bits 0x48; otherwise it moves by -(x value)
                    // with 0x44. Example: half width 10 and distance 4 give an x value of 14 and a
                    // push of +6.
                    if (c.V0 == 0u)
                    {
                        c.A1 = c.S5 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.S5 - c.S0;
                        // With flag bit 8 set, a push of 3 or more is cut to 2.
                        c.V0 = c.S2 & 8u;
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.A1;
                        }
                        else
                        {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 1u;
                                goto L3;
                            }
                            c.V0 = 1u;
                            c.S0 = 2u;
                        }
                        c.V0 = 1u;
                    L3:
                        c.A1 = 0x80090000u;
                        c.A1 = c.A1 + 29834u;
                        c.V1 = mem.ReadU16(c.S4 + 2u);
                        c.A2 = 0x80070000u;
                        c.A2 = c.A2 + 12064u;
                        c.V1 = c.S0 + c.V1;
                        mem.WriteU16(c.S4 + 2u, (ushort)c.V1);
                        c.V1 = mem.ReadU16(c.A1);
                        c.A0 = mem.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 0x48u;
                        goto L5;
                    }
                    c.V0 = c.S2 & 8u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto L4;
                        }
                        c.V0 = 1u;
                        c.S0 = 2u;
                    }
                    c.V0 = 1u;
                L4:
                    c.A1 = 0x80090000u;
                    c.A1 = c.A1 + 29834u;
                    c.V1 = mem.ReadU16(c.S4 + 2u);
                    c.A2 = 0x80070000u;
                    c.A2 = c.A2 + 12064u;
                    c.V1 = c.V1 - c.S0;
                    mem.WriteU16(c.S4 + 2u, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1);
                    c.A0 = mem.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 0x44u;
                // Shared store for every push: writes the adjusted u16 and the flag word with its
                // new bits, then exits with V0 as set on the chosen path.
                L5:
                    mem.WriteU16(c.A1, (ushort)c.V1);
                    mem.WriteU32(c.A2, c.A0);
                    goto L7;
                }
            }
        // All no-push paths end here with V0 = 0.
        L6:
            c.V0 = 0u;
        L7:
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S6 = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Marks the entity at A0 through RNO4_PreventEntityFromRespawning. It then destroys the
        /// entity when bit 2 of the byte at 0x80090000 + 31086 is clear, or otherwise turns it into
        /// a drop in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 keeps the entity pointer across both calls, so it is saved with RA.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801CEA08u;
            RNO4_PreventEntityFromRespawning(c, m);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU8(c.V0 + 31086u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801CEA28u;
                DestroyEntity_rno4(c, m);
            }
            else
            {
                // The low 12 bits of entity+48 choose the kind. Below 128, the entity gets 3 at
                // +38, pointer 0x801D0000 - 4068 at +40, and zeros at +80 and +82. From 128 up, it
                // gets 10 at +38, pointer 0x801D0000 - 1488, and the value minus 128. Example:
                // 0x8085 masks to 133 and is stored as 5.
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.A0 = c.V0 & 0xFFFu;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V0 = 0x03u;
                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 0x801D0000u;
                    c.V0 = c.V0 - 4068u;
                    mem.WriteU32(c.S0 + 40u, c.V0);
                    mem.WriteU16(c.S0 + 82u, (ushort)0);
                    mem.WriteU16(c.S0 + 80u, (ushort)0);
                    goto L0;
                }
                c.V1 = c.A0 - 128u;
                c.V0 = 0x0Au;
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 0x801D0000u;
                c.V0 = c.V0 - 1488u;
                mem.WriteU32(c.S0 + 40u, c.V0);
            // Both kinds store the resulting value at +48, set the byte at +109 to 0x10 and clear
            // +44.
            L0:
                c.V0 = 0x10u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                mem.WriteU8(c.S0 + 109u, (byte)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)0);
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Per-call motion for the current entity. It uses no stack frame and makes no calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_PrizeDropFall(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = mem.ReadU32(c.A0 + 12u);
            // While the word at +12 is non-negative, +132 accumulates the signed u16 step at +136
            // and is copied to +8. Only an exact 0x10000 or -0x10000 negates the step. Example:
            // step 0x800 from 0 reaches 0x10000 after 32 calls, after which the step is -0x800.
            if ((int)(c.V0) >= 0)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 136u);
                c.V1 = mem.ReadU32(c.A0 + 132u);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000u;
                mem.WriteU32(c.A0 + 132u, c.V1);
                if (c.V1 == c.V0)
                {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                }
                else
                {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                    c.V0 = 0xFFFF0000u;
                    if (c.V1 != c.V0)
                    {
                        goto L0;
                    }
                }
                c.V0 = mem.ReadU16(c.A0 + 136u);
                c.V0 = 0u - c.V0;
                mem.WriteU16(c.A0 + 136u, (ushort)c.V0);
            L0:
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
            }
            // While +12 is below 16384 (signed), it grows by 8192 per call: 0, 8192, 16384, then
            // it stays.
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 8192u;
                return;
            }
            c.V0 = c.V1 + 8192u;
            mem.WriteU32(c.A0 + 12u, c.V0);
        }

        /// <summary>
        /// Probes terrain 7 units above and 7 units below the current entity and either keeps it
        /// falling or stops it on contact. The low 16 bits of A0 choose the falling routine and
        /// whether contact is handled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_PrizeDropFall2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.S0);
            // The upper probe runs only when +8 is negative; a hit with bit 0 or 2 (mask 5) clears
            // +12.
            c.V0 = mem.ReadU32(c.V1 + 8u);
            if ((int)(c.V0) >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.V1 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 0x801CEB78u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16u;
                    goto L0;
                }
                c.A2 = c.SP + 16u;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                mem.WriteU32(c.V0 + 12u, 0u);
            }
            c.A2 = c.SP + 16u;
        L0:
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            // The lower probe always runs, and its flag word at SP+16 drives the rest.
            c.A1 = c.A1 + 7u;
            c.RA = 0x801CEBC8u;
            Dispatcher.Call(c, m, c.V0);
            // With non-zero A0 and no hit, the routine at 0x801CD9B0 runs and then
            // RNO4_FallEntity. A hit clears +8 and +12, then either adds 8192 to the word at +4
            // (bit 4) or adds the u16 at SP+40 to the u16 at +6.
            c.V0 = c.S0 & 0xFFFFu;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801CEBF0u;
                    Dispatcher.Call(c, m, 0x801CD9B0u);
                    c.RA = 0x801CEBF8u;
                    RNO4_FallEntity(c, m);
                }
                else
                {
                    c.A0 = 0x80070000u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    mem.WriteU32(c.A0 + 8u, 0u);
                    mem.WriteU32(c.A0 + 12u, 0u);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 != 0u)
                    {
                        // The 32-bit word at +4 overlaps the u16 at +6 that the other branch
                        // adjusts.
                        c.V0 = mem.ReadU32(c.A0 + 4u);
                        c.V0 = c.V0 + 8192u;
                        mem.WriteU32(c.A0 + 4u, c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 6u);
                        c.V1 = mem.ReadU16(c.SP + 40u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 6u, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // With zero A0 and no hit, the same routine runs and then RNO4_PrizeDropFall; a
                // hit changes nothing.
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801CEC70u;
                    Dispatcher.Call(c, m, 0x801CD9B0u);
                    c.RA = 0x801CEC78u;
                    RNO4_PrizeDropFall(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Adds a table amount to a counter, caps it and destroys the current entity; A0 is the
        /// table index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_CollectHeart(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Calls the routine in this table slot with 0x67A in A0 before the counter changes.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 0x67Au;
            c.RA = 0x801CECACu;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000u;
            c.A1 = c.A1 + 31656u;
            c.S0 = c.S0 & 0xFFFFu;
            // The amount is the signed byte at 0x80180000 + 8152 + (A0 & 0xFFFF).
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 8152u);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 31660u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1, c.V0);
            // The sum is capped at the word at 0x80090000 + 31660 with a signed compare. Example:
            // counter 30, amount 5 and cap 32 store 32. No lower bound is applied.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.A1, c.A0);
            }
            // The entity destroyed is the one in the fixed slot, not A0.
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801CECF8u;
            DestroyEntity_rno4(c, m);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Adds a table amount to a counter capped at 999999, calls a table routine for a pending
        /// value, shows text through RNO4_BottomCornerText and destroys the current entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO4_CollectGold(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 0x6A9u;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.RA = 0x801CED30u;
            Dispatcher.Call(c, m, c.V0);
            // A0 - 2, masked to 16 bits and multiplied by 4, indexes 32-bit entries at +8008
            // (amount) and +7968 (text argument). A0 = 2 selects entry 0, while A0 below 2 wraps
            // to 0xFFFE or 0xFFFF.
            c.S0 = c.S0 - 2u;
            c.A1 = 0xF0000u;
            c.A0 = 0x80090000u;
            c.A0 = c.A0 + 31728u;
            c.S0 = c.S0 & 0xFFFFu;
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 0x80180000u;
            c.At = c.At + c.S1;
            c.V1 = mem.ReadU32(c.At + 8008u);
            // 0xF0000 | 0x423F is 0xF423F, which is 999999; any larger signed sum is replaced by
            // it.
            c.A1 = c.A1 | 0x423Fu;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.A0, c.A1);
            }
            c.S0 = 0x80090000u;
            c.S0 = c.S0 + 29712u;
            // A non-zero word at 0x80090000 + 29712 triggers the table routine with the word at
            // +29716, and is then cleared so the call is not repeated.
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 29716u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 0x801CEDA8u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S0, 0u);
            }
            c.At = 0x80180000u;
            c.At = c.At + c.S1;
            c.A0 = mem.ReadU32(c.At + 7968u);
            // A1 = 1 goes with the table entry to RNO4_BottomCornerText.
            c.A1 = 1u;
            c.RA = 0x801CEDC0u;
            RNO4_BottomCornerText(c, m);
            // As in RNO4_CollectHeart, the destroyed entity comes from the fixed slot.
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801CEDD0u;
            DestroyEntity_rno4(c, m);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
