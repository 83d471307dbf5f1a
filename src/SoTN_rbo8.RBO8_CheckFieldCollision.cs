/*
 * Runs collision probes, pickup effects and falling motion for entities, working on an emulated
 * register context (CpuContext) and PSMemory. Each method saves the registers it uses in a frame
 * below SP and restores them before it returns. Arguments arrive in A0–A3, and V0 carries a result
 * where one is produced. Most methods read the pointer stored at 0x80070000 - 0x3C48 and use its
 * fields at small offsets, and the map probes go through a routine whose address is held at
 * 0x80040000 - 0x3844, which fills a result record at SP+0x10 whose first word holds flag bits.
 * RBO8_PrizeDropFall2 chains into RBO8_PrizeDropFall or RBO8_FallEntity after its probes, and both
 * collect methods end by passing the shared pointer to DestroyEntity_rbo8.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        /// <summary>
        /// Walks A1 pairs of 16-bit (dx, dy) offsets at A0, probing the map at a running position
        /// that starts from halfwords +0x2 and +0x6 of the shared pointer. Nothing is probed when
        /// the word at +0x8 is zero or the count is not positive. Offsets accumulate: with +0x2 =
        /// 100, +0x6 = 50, +0x8 positive and pairs (4,2),(4,2), the probes land at (96,52) and then
        /// (92,54).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CheckFieldCollision(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The pair count arrives in A1 and is parked in V0 because the next lines reuse A1 for
            // the shared pointer.
            c.V0 = c.A1;
            c.A1 = 0x80070000;
            c.A1 = mem.ReadU32(c.A1 - 0x3C48);
            // Reserves a 0x58-byte frame: the saved registers sit at +0x38..+0x50, and +0x10
            // onward receives the probe's result record.
            c.SP = c.SP - 0x58;
            mem.WriteU32(c.SP + 0x50, c.RA);
            mem.WriteU32(c.SP + 0x4C, c.S5);
            mem.WriteU32(c.SP + 0x48, c.S4);
            mem.WriteU32(c.SP + 0x44, c.S3);
            mem.WriteU32(c.SP + 0x40, c.S2);
            mem.WriteU32(c.SP + 0x3C, c.S1);
            mem.WriteU32(c.SP + 0x38, c.S0);
            // A zero here skips the whole walk. Its sign later selects both the x step direction
            // and which result halfword gets applied.
            c.S3 = mem.ReadU32(c.A1 + 0x8);
            c.S0 = c.A0;
            if (c.S3 != 0)
            {
                // Sign-extends the low 16 bits of the count, so a count of 0x8000 or more reads as
                // negative and the loop is skipped.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = mem.ReadU16(c.A1 + 0x2);
                c.S4 = mem.ReadU16(c.A1 + 0x6);
                // S2 is the pair index, and only its low 16 bits take part in the compares.
                c.S2 = 0;
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 0x0);
                        c.S0 = c.S0 + 2;
                        // With +0x8 negative, each dx is added to the running x; otherwise it is
                        // subtracted.
                        if ((int)c.S3 < 0)
                            c.V0 = c.S1 + c.V0;
                        else
                            c.V0 = c.S1 - c.V0;
                        // The running x stays in S1 across iterations, and its sign-extended copy
                        // in A0 is the probe's first argument.
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)(((int)c.A0) >> 16);
                        // The probe writes its result record to SP+0x10, and A3 is passed as zero.
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0;
                        c.A1 = mem.ReadU16(c.S0 + 0x0);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3844);
                        // dy is always added to the running y in S4, whatever the sign of +0x8.
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)(((int)c.A1) >> 16);
                        c.RA = 0x8019E1BC;
                        Dispatcher.Call(c, m, c.V0);
                        // The first word of the result record holds flag bits, and bit 0x2 marks a
                        // hit that can end the walk.
                        c.V1 = mem.ReadU32(c.SP + 0x10);
                        c.V0 = c.V1 & 0x2;
                        // Steps past the dy half of the pair, so each iteration consumes 4 bytes
                        // of the list.
                        c.S0 = c.S0 + 2;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V1 & 0x8000;
                            // A hit without bit 0x8000 is accepted at once. A hit with 0x8000 is
                            // ignored on pair 0 and accepted on any later pair.
                            if (c.V0 == 0 || (c.S2 << 16) != 0)
                            {
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                                // With +0x8 negative the halfword at SP+0x2C is used, otherwise
                                // the one at SP+0x24. It is added to +0x2 of the shared pointer,
                                // and the walk stops.
                                if ((int)c.S3 < 0)
                                    c.A0 = mem.ReadU16(c.SP + 0x2C);
                                else
                                    c.A0 = mem.ReadU16(c.SP + 0x24);
                                c.V1 = mem.ReadU16(c.V0 + 0x2);
                                c.V1 = c.V1 + c.A0;
                                mem.WriteU16(c.V0 + 0x2, (ushort)c.V1);
                                break;
                            }
                        }
                        c.V0 = c.S2 + 1;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        // The loop continues while the sign-extended index is below the count. A
                        // count of 3 probes indexes 0, 1 and 2 unless a hit breaks out first.
                        c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
                    } while (c.V0 != 0);
                }
            }
            // The restore runs on every path, including the early exit when +0x8 is zero.
            c.RA = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4C);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
        /// <summary>
        /// Tests the entity at A0 against the record at 0x800733D8, using half-sizes A1 (x) and A2
        /// (y) and enable bits in A3, and on a hit pushes the record's position out of the box. V0
        /// is 0 when the entity is out of range or nothing is pushed. A push along +0x2 returns 1.
        /// A push along +0x6 returns 4 (code 0x41) or 2 (code 0x42) when the low two bits of the
        /// word at 0x80072F2C are zero, and 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // collided means one branch has prepared the final writes in A1, V1, A2 and A0. They
            // are committed only after all the branches.
            bool collided = false;
            c.SP = c.SP - 0x58;
            mem.WriteU32(c.SP + 0x4C, c.S5);
            c.S5 = c.A1;
            mem.WriteU32(c.SP + 0x44, c.S3);
            c.S3 = c.A2;
            mem.WriteU32(c.SP + 0x40, c.S2);
            mem.WriteU32(c.SP + 0x48, c.S4);
            c.S4 = 0x80070000;
            c.S4 = c.S4 + 0x33D8;
            mem.WriteU32(c.SP + 0x54, c.RA);
            mem.WriteU32(c.SP + 0x50, c.S6);
            mem.WriteU32(c.SP + 0x3C, c.S1);
            mem.WriteU32(c.SP + 0x38, c.S0);
            c.S0 = mem.ReadU16(c.A0 + 0x2);
            c.T0 = mem.ReadU16(c.A0 + 0x6);
            c.S6 = 0x80070000;
            c.S6 = mem.ReadU32(c.S6 + 0x2F2C);
            // Accepts x only in -0x20..0x120. Adding 0x20 and masking maps that range to 0..0x140,
            // and any other x, negative ones included, lands at 0x141 or above. For example, x =
            // 0xFFF0 (-16) becomes 0x10 and passes.
            c.V0 = c.S0 + 0x20;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = c.V0 < 0x141 ? 1u : 0u;
            c.S2 = c.A3;
            if (c.V0 != 0)
            {
                // Same trick for y, accepting -0x180..0x180.
                c.V0 = c.T0 + 0x180;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = c.V0 < 0x301 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33DE);
                    // T0 becomes the record's y (halfword +0x6 of 0x800733D8) minus the entity y.
                    c.V0 = c.V0 - c.T0;
                    c.T0 = c.V0;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33DA);
                    c.V1 = mem.ReadU16(c.A0 + 0x14);
                    c.A1 = c.V0 - c.S0;
                    c.V0 = mem.ReadU16(c.A0 + 0x10);
                    // The halfword at entity +0x14 decides whether the x offset at +0x10 is
                    // subtracted (when zero) or added (when nonzero) to the x difference.
                    if (c.V1 == 0)
                        c.S0 = c.A1 - c.V0;
                    else
                        c.S0 = c.V0 + c.A1;
                    c.V0 = mem.ReadU16(c.A0 + 0x12);
                    // S1 is the y difference minus the offset at entity +0x12.
                    c.S1 = c.T0 - c.V0;
                    c.V0 = 0x80040000;
                    // Calls the routine stored at 0x80040000 - 0x3798 with A0 = SP+0x10. Its
                    // halfwords at SP+0x24 and SP+0x28 are read back below as extra half-sizes.
                    c.V0 = mem.ReadU32(c.V0 - 0x3798);
                    c.A0 = c.SP + 0x10;
                    c.RA = 0x8019E334;
                    Dispatcher.Call(c, m, c.V0);
                    // T2 collects direction bits: bit 0 when the x difference is positive and bit
                    // 1 when the y difference is positive, both taken as signed 16-bit values.
                    c.V0 = c.S0 << 16;
                    c.A0 = (0 < (int)c.V0) ? 1u : 0u;
                    c.T2 = c.A0;
                    c.V0 = mem.ReadU16(c.SP + 0x24);
                    c.V1 = mem.ReadU16(c.SP + 0x28);
                    // Combined half-sizes: A1 = A1 argument + SP+0x24, and A2 = A2 argument +
                    // SP+0x28.
                    c.A1 = c.S5 + c.V0;
                    c.V0 = c.S1 << 16;
                    c.A2 = c.S3 + c.V1;
                    if ((int)c.V0 > 0)
                        c.T2 = c.A0 | 0x2;
                    // Adding each half-size shifts the box to start at zero, so overlap means 0 <=
                    // shifted x <= 2*A1, and likewise for y.
                    c.T1 = c.S0 + c.A1;
                    c.S0 = c.T1;
                    c.A3 = c.S1 + c.A2;
                    c.T0 = c.A3;
                    c.S5 = c.A1 << 1;
                    c.V0 = c.S0 & 0xFFFF;
                    c.A0 = c.S5 & 0xFFFF;
                    // This is an unsigned 16-bit compare, so a negative shifted value wraps high
                    // and fails too, and one test covers both sides. With half-size 10 and
                    // difference -15, the shifted -5 becomes 0xFFFB, which is above 20, so there
                    // is no hit.
                    c.V0 = c.A0 < c.V0 ? 1u : 0u;
                    c.S3 = c.A2 << 1;
                    if (c.V0 == 0)
                    {
                        c.V1 = c.T0 & 0xFFFF;
                        c.V0 = c.S3 & 0xFFFF;
                        c.V0 = c.V0 < c.V1 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            // A shifted x of exactly 0 or exactly 2*A1 is contact on a side edge.
                            // The two +0x6 pushes are skipped then, and only the +0x2 push is
                            // tried.
                            c.V0 = c.T1 << 16;
                            c.V0 = (uint)(((int)c.V0) >> 16);
                            if (c.V0 != 0 && c.V0 != c.A0)
                            {
                                // The 0x41 push needs enable bit 0x4 and a direction pattern other
                                // than exactly 2, that is, anything but a positive y difference
                                // with a non-positive x difference.
                                c.V0 = c.S2 & 0x4;
                                c.V1 = c.T2 & 0xFFFF;
                                if (c.V0 != 0 && c.V1 != 0x2)
                                {
                                    // The record's word at +0xC must be non-negative.
                                    c.V0 = mem.ReadU32(c.S4 + 0xC);
                                    if ((int)c.V0 >= 0)
                                    {
                                        c.V0 = c.A3 << 16;
                                        c.V0 = (uint)(((int)c.V0) >> 16);
                                        // Only shifted y values below 8 push; the record's y at
                                        // +0x6 moves back by that amount.
                                        if ((int)c.V0 < 0x8)
                                        {
                                            // V0 becomes 4 when the low two bits of the word from
                                            // 0x80072F2C are zero, and 0 otherwise. This is the
                                            // return value for this push.
                                            c.V0 = c.S6 & 3;
                                            c.V0 = c.V0 < 1 ? 1u : 0u;
                                            c.V0 = c.V0 << 2;
                                            c.A1 = 0x80090000;
                                            c.A1 = c.A1 + 0x748E;
                                            c.V1 = mem.ReadU16(c.S4 + 0x6);
                                            c.A2 = 0x80070000;
                                            c.A2 = c.A2 + 0x2F20;
                                            c.V1 = c.V1 - c.A3;
                                            mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
                                            c.V1 = mem.ReadU16(c.A1);
                                            c.A0 = mem.ReadU32(c.A2);
                                            c.V1 = c.V1 - c.A3;
                                            // Code 0x41 is ORed into the word at 0x80072F20, and
                                            // the halfword at 0x8009748E takes the same shift.
                                            // Both stores happen at the end.
                                            c.A0 = c.A0 | 0x41;
                                            collided = true;
                                        }
                                    }
                                }
                                if (!collided)
                                {
                                    // The 0x42 push needs enable bit 0x2 and a positive y
                                    // difference.
                                    c.V0 = c.S2 & 0x2;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = c.T2 & 0x2;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = mem.ReadU32(c.S4 + 0xC);
                                            // A3 is the overlap measured from the far edge: 2*A2
                                            // minus the shifted y.
                                            c.A3 = c.S3 - c.T0;
                                            // Taken when the record's word at +0xC is zero or
                                            // negative, or when enable bit 0x10 is set whatever
                                            // that word holds.
                                            if ((int)c.V0 <= 0 || (c.S2 & 0x10) != 0)
                                            {
                                                c.V0 = c.A3 << 16;
                                                c.V0 = (uint)(((int)c.V0) >> 16);
                                                c.T0 = c.A3;
                                                // Overlaps under 0x10 move the record's y forward by
                                                // that distance, and the return value is 2 or 0 by
                                                // the same bit test.
                                                if ((int)c.V0 < 0x10)
                                                {
                                                    c.V0 = c.S6 & 3;
                                                    c.V0 = c.V0 < 1 ? 1u : 0u;
                                                    c.V0 = c.V0 << 1;
                                                    c.A1 = 0x80090000;
                                                    c.A1 = c.A1 + 0x748E;
                                                    c.V1 = mem.ReadU16(c.S4 + 0x6);
                                                    c.A2 = 0x80070000;
                                                    c.A2 = c.A2 + 0x2F20;
                                                    c.V1 = c.A3 + c.V1;
                                                    mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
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
                            // The +0x2 push is tried whenever no +0x6 push happened, including
                            // when the x edge test skipped those.
                            if (!collided)
                            {
                                c.V0 = c.T0 << 16;
                                c.V1 = (uint)(((int)c.V0) >> 16);
                                c.V0 = c.S3 & 0xFFFF;
                                // Skipped when the shifted y sits exactly on 0 or on 2*A2, so
                                // contact along either y edge pushes nothing sideways.
                                if (c.V1 != 0 && c.V1 != c.V0)
                                {
                                    c.V0 = c.S2 & 0x1;
                                    if (c.V0 != 0)
                                    {
                                        // Bit 0 of T2 picks the side. With a positive x
                                        // difference, the far-edge distance 2*A1 minus the shifted
                                        // x is added with code 0x48. Otherwise the shifted x
                                        // itself is subtracted with code 0x44.
                                        c.V0 = c.T2 & 0x1;
                                        c.A1 = c.S5 - c.S0;
                                        if (c.V0 != 0)
                                        {
                                            c.S0 = c.A1;
                                            // With enable bit 0x8 the push is clamped: 3 or more
                                            // becomes 2, so an overlap of 5 moves only 2, while 1
                                            // and 2 pass unchanged.
                                            c.V0 = c.S2 & 0x8;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = c.A1 << 16;
                                                c.V0 = (uint)(((int)c.V0) >> 16);
                                                if ((int)c.V0 >= 0x3)
                                                    c.S0 = 0x2;
                                            }
                                            c.V0 = 0x1;
                                            c.A1 = 0x80090000;
                                            c.A1 = c.A1 + 0x748A;
                                            c.V1 = mem.ReadU16(c.S4 + 0x2);
                                            c.A2 = 0x80070000;
                                            c.A2 = c.A2 + 0x2F20;
                                            c.V1 = c.S0 + c.V1;
                                            mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
                                            c.V1 = mem.ReadU16(c.A1);
                                            c.A0 = mem.ReadU32(c.A2);
                                            c.V1 = c.S0 + c.V1;
                                            c.A0 = c.A0 | 0x48;
                                        }
                                        else
                                        {
                                            c.V0 = c.S2 & 0x8;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = c.S0 << 16;
                                                c.V0 = (uint)(((int)c.V0) >> 16);
                                                if ((int)c.V0 >= 0x3)
                                                    c.S0 = 0x2;
                                            }
                                            c.V0 = 0x1;
                                            c.A1 = 0x80090000;
                                            c.A1 = c.A1 + 0x748A;
                                            c.V1 = mem.ReadU16(c.S4 + 0x2);
                                            c.A2 = 0x80070000;
                                            c.A2 = c.A2 + 0x2F20;
                                            c.V1 = c.V1 - c.S0;
                                            mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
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
            // Commits the prepared writes: the shifted halfword goes to 0x8009748A or 0x8009748E,
            // and the ORed code goes to 0x80072F20.
            if (collided)
            {
                mem.WriteU16(c.A1, (ushort)c.V1);
                mem.WriteU32(c.A2, c.A0);
            }
            else
            {
                // Range rejections and every no-push path end here with V0 = 0.
                c.V0 = 0;
            }
            c.RA = mem.ReadU32(c.SP + 0x54);
            c.S6 = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4C);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
        /// <summary>
        /// Calls RBO8_PreventEntityFromRespawning on the entity at A0, then destroys it through
        /// DestroyEntity_rbo8 if bit 0x2 of the byte at 0x8009796E is clear. Otherwise the entity
        /// is reused: the low 12 bits of its halfword at +0x30 choose between two setups that store
        /// a value at +0x26 and an address at +0x28.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            mem.WriteU32(c.SP + 0x14, c.RA);
            // The entity pointer is held in S0, which this method saves and restores, so it is
            // still at hand after the call.
            c.S0 = c.A0;
            c.RA = 0x8019E5BC;
            // A0 still holds the entity here, so the entity is the argument.
            RBO8_PreventEntityFromRespawning(c, m);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU8(c.V0 + 0x796E);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8019E5DC;
                DestroyEntity_rbo8(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 0x30);
                // Keeps the low 12 bits; for example, 0x1085 becomes 0x085.
                c.A0 = c.V0 & 0xFFF;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = c.V1 < 0x80 ? 1u : 0u;
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                // Values below 0x80 keep their value, set +0x26 to 3, store 0x8019EBD0 at +0x28,
                // and clear +0x50 and +0x52.
                if (c.V0 != 0)
                {
                    c.V0 = 0x3;
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 = c.V0 - 0x1430;
                    mem.WriteU32(c.S0 + 0x28, c.V0);
                    mem.WriteU16(c.S0 + 0x52, (ushort)0);
                    mem.WriteU16(c.S0 + 0x50, (ushort)0);
                }
                else
                {
                    // Values of 0x80 or more have 0x80 removed (0x085 becomes 5), set +0x26 to
                    // 0xA, and store 0x8019F5E4 at +0x28. +0x50 and +0x52 are left as they are.
                    c.V1 = c.A0 - 0x80;
                    c.V0 = 0xA;
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 = c.V0 - 0xA1C;
                    mem.WriteU32(c.S0 + 0x28, c.V0);
                }
                // Both setups finish the same way: the adjusted value goes to +0x30, 0x10 to byte
                // +0x6D, and 0 to +0x2C.
                c.V0 = 0x10;
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                mem.WriteU8(c.S0 + 0x6D, (byte)c.V0);
                mem.WriteU16(c.S0 + 0x2C, (ushort)0);
            }
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        /// <summary>
        /// Advances the shared pointer's motion fields without a frame or calls. While the word at
        /// +0xC is non-negative, the signed step at +0x88 is added to the word at +0x84, the sum is
        /// copied to +0x8, and the step is negated when the sum is exactly 0x10000 or 0xFFFF0000.
        /// After that, +0xC gains 0x2000 per call until it reaches 0x4000 or more.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_PrizeDropFall(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.V0 = mem.ReadU32(c.A0 + 0xC);
            if ((int)c.V0 >= 0)
            {
                // The step is sign-extended, so a negative halfword moves +0x84 downward.
                c.V0 = (uint)(short)(mem.ReadU16(c.A0 + 0x88));
                c.V1 = mem.ReadU32(c.A0 + 0x84);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000;
                mem.WriteU32(c.A0 + 0x84, c.V1);
                mem.WriteU32(c.A0 + 0x8, c.V1);
                // V0 ends as 0x10000 when the sum equals it and as 0xFFFF0000 otherwise, so one
                // equality test checks both bounds. A step of 0x800 starting from 0 reaches
                // 0x10000 on the 32nd call and then heads back toward 0xFFFF0000. Reversal needs
                // an exact hit on a bound.
                if (c.V1 != c.V0)
                {
                    c.V0 = 0xFFFF0000;
                }
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.A0 + 0x88);
                    c.V0 = 0 - c.V0;
                    mem.WriteU16(c.A0 + 0x88, (ushort)c.V0);
                }
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            }
            c.V1 = mem.ReadU32(c.A0 + 0xC);
            // Signed compare: 0x3000 becomes 0x5000, and later calls leave it there, while
            // negative values keep rising by 0x2000.
            c.V0 = (int)c.V1 < 0x4000 ? 1u : 0u;
            if (c.V0 == 0)
            {
                // V0 holds the incremented value on both paths, but only the path below stores it.
                c.V0 = c.V1 + 0x2000;
                return;
            }
            c.V0 = c.V1 + 0x2000;
            mem.WriteU32(c.A0 + 0xC, c.V0);
        }
        /// <summary>
        /// Probes the map around the shared pointer's position to decide between falling and
        /// landing. When the word at +0x8 is negative, a probe at y - 7 clears +0xC if its flags
        /// have bit 0x1 or 0x4. A second probe at y + 7 then decides. With neither bit set, the
        /// routine at 0x8019D564 runs, followed by RBO8_FallEntity if A0 is nonzero or by
        /// RBO8_PrizeDropFall if it is zero. With a bit set and A0 nonzero, the motion words are
        /// cleared and the position is corrected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_PrizeDropFall2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48);
            c.SP = c.SP - 0x40;
            mem.WriteU32(c.SP + 0x3C, c.RA);
            mem.WriteU32(c.SP + 0x38, c.S0);
            c.V0 = mem.ReadU32(c.V1 + 0x8);
            // S0 keeps A0 across both probes, because its low 16 bits pick the follow-up at the
            // end.
            c.S0 = c.A0;
            if ((int)c.V0 < 0)
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                // Probe coordinates are the sign-extended halfwords at +0x2 and +0x6, with the
                // result record at SP+0x10 and A3 = 0.
                c.A0 = (uint)(short)(mem.ReadU16(c.V1 + 0x2));
                c.A1 = (uint)(short)(mem.ReadU16(c.V1 + 0x6));
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x8019E72C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                // Mask 0x5 tests result bits 0x1 and 0x4 together.
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                    mem.WriteU32(c.V0 + 0xC, 0);
                }
            }
            c.A2 = c.SP + 0x10;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.A3 = 0;
            c.A0 = (uint)(short)(mem.ReadU16(c.V0 + 0x2));
            c.A1 = (uint)(short)(mem.ReadU16(c.V0 + 0x6));
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x8019E77C;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the saved A0 are tested, so 0x10000 counts as zero.
            c.V0 = c.S0 & 0xFFFF;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = 0x8019E7A4;
                    Dispatcher.Call(c, m, 0x8019D564);
                    c.RA = 0x8019E7AC;
                    RBO8_FallEntity(c, m);
                }
                else
                {
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                    // A landing clears both words at +0x8 and +0xC.
                    mem.WriteU32(c.A0 + 0x8, 0);
                    mem.WriteU32(c.A0 + 0xC, 0);
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 0x4;
                    // With bit 0x4, 0x2000 is added to the word at +0x4. Otherwise the probe's
                    // halfword at SP+0x28 is added to y at +0x6.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.A0 + 0x4);
                        c.V0 = c.V0 + 0x2000;
                        mem.WriteU32(c.A0 + 0x4, c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 0x6);
                        c.V1 = mem.ReadU16(c.SP + 0x28);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // With A0 zero, a hit does nothing more here, and the motion words stay as they
                // are.
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = 0x8019E824;
                    Dispatcher.Call(c, m, 0x8019D564);
                    c.RA = 0x8019E82C;
                    RBO8_PrizeDropFall(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x40;
        }
        /// <summary>
        /// Calls the routine stored at 0x80040000 - 0x3824 with A0 = 0x67A. It then adds a signed
        /// byte from the table at 0x8018200C, indexed by the low 16 bits of the incoming A0, to the
        /// word at 0x80097BA8. The sum is clamped to the word at 0x80097BAC, so 95 + 10 with a
        /// limit of 99 stores 99. Last, the shared pointer goes to DestroyEntity_rbo8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CollectHeart(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            // The table index moves to S0 because A0 is reused for the call argument.
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x67A;
            c.RA = 0x8019E960;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x7BA8;
            c.S0 = c.S0 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            // The entry is sign-extended, so bytes of 0x80 or more lower the total.
            c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 0x200C);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x80090000;
            c.A0 = mem.ReadU32(c.A0 + 0x7BAC);
            c.V0 = c.V0 + c.V1;
            // The unclamped sum is stored first and overwritten only when it exceeds the limit
            // under a signed compare. A sum equal to the limit stays.
            mem.WriteU32(c.A1, c.V0);
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x8019E9AC;
            DestroyEntity_rbo8(c, m);
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        /// <summary>
        /// Calls the routine stored at 0x80040000 - 0x3824 with A0 = 0x6A9, then adds a word from
        /// the table at 0x80181F7C to the word at 0x80097BF0, capped at 0xF423F (999999). If the
        /// word at 0x80097410 is nonzero, it calls the routine stored at 0x80040000 - 0x384C with
        /// the word at 0x80097414 and then zeroes 0x80097410. It then passes the matching word from
        /// the table at 0x80181F54 to RBO8_BottomCornerText and destroys the shared pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CollectGold(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6A9;
            mem.WriteU32(c.SP + 0x18, c.RA);
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.RA = 0x8019E9E4;
            Dispatcher.Call(c, m, c.V0);
            // The index is A0 minus 2, masked to 16 bits and scaled by 4 for word tables. A0 = 2
            // selects entry 0, A0 = 5 selects entry 3 at offset 12, and A0 below 2 wraps to 0xFFFF
            // under the mask.
            c.S0 = c.S0 - 0x2;
            c.A1 = 0xF0000;
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7BF0;
            c.S0 = c.S0 & 0xFFFF;
            // S1 keeps the scaled offset across the calls, so both tables read the same entry.
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.V1 = mem.ReadU32(c.At + 0x1F7C);
            // A1 becomes 0xF423F, the cap, which is tested with a signed compare after the sum is
            // stored.
            c.A1 = c.A1 | 0x423F;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = (int)c.A1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.A0, c.A1);
            }
            // S0 is reused to hold 0x80097410, so that the zeroing after the call hits the same
            // word.
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7410;
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384C);
                c.RA = 0x8019EA5C;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S0, 0);
            }
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.A0 = mem.ReadU32(c.At + 0x1F54);
            // The table word goes in A0 and A1 is set to 1 for RBO8_BottomCornerText.
            c.A1 = 0x1;
            c.RA = 0x8019EA74;
            RBO8_BottomCornerText(c, m);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x8019EA84;
            DestroyEntity_rbo8(c, m);
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
    }
}
