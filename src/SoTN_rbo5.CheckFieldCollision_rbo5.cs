/*
 * Entity routines written against a MIPS-style register context (CpuContext) and memory
 * (PSMemory), following its conventions: arguments arrive in A0–A3, results leave in V0, and every
 * method that builds a stack frame at SP restores the S registers and RA it saved before
 * returning. Several methods work on the entity whose address sits in the global pointer slot at
 * 2147942400 - 15432, using its halfwords +2 and +6 as x and y and its words +8 and +12 as
 * per-entity state. CheckFieldCollision and PrizeDropFall2 call a collision query through the
 * pointer at 2147745792 - 14404, which fills a stack buffer whose first word holds flag bits.
 * GetPlayerCollisionWith overlaps an entity box with the block at 2147942400 + 13272 and can move
 * that block out along one axis. ReplaceBreakableWithItemDrop, CollectHeart and CollectGold
 * rewrite or consume entities, the last two adding table-driven amounts to capped counters before
 * DestroyEntity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Walks a list of halfword pairs at A0, with the count taken from A1 as signed 16-bit;
        /// each pair is a delta applied to running coordinates that start at the entity's halfwords
        /// +2 and +6. The x delta is added when the entity's word +8 is negative and subtracted
        /// otherwise, while the y delta is always added. Each point goes to the collision query; on
        /// the first qualifying hit the entity's +2 is shifted by a value from the query buffer and
        /// the walk stops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_rbo5(CpuContext c, IMemory m) { var mem = (PSMemory)m;
            // The count is copied to V0 before A1 is reused for the entity pointer.
            c.V0 = (uint)(c.A1);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32((uint)((c.A1) - 15432));
            // Reserves an 88-byte frame; S0–S5 and RA are saved because the loop keeps its state
            // in them across Dispatcher.Call, and they are restored at exit.
            c.SP = (uint)(c.SP - 88);
            mem.WriteU32((uint)(c.SP + 80), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S5);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S4);
            mem.WriteU32((uint)(c.SP + 68), (uint)c.S3);
            mem.WriteU32((uint)(c.SP + 64), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 60), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 56), (uint)c.S0);
            // S3 holds the entity's word +8 for the whole walk: zero skips everything, and its
            // sign picks both the x-delta direction and which buffer field is used for the
            // correction.
            c.S3 = (uint)mem.ReadU32((uint)(c.A1 + 8));
            c.S0 = (uint)(c.A0);
            if (c.S3 != 0u)
            {
                // Sign-extends the low 16 bits of the count, so 0xFFFF becomes -1 and the loop is
                // skipped, as it is for zero.
                c.V0 = (uint)((c.V0 << 16));
                c.V0 = (uint)(((int)c.V0 >> 16));
                c.S1 = mem.ReadU16((uint)(c.A1 + 2));
                c.S4 = mem.ReadU16((uint)(c.A1 + 6));
                // S2 counts processed points; it also tells the hit test whether the current point
                // is the first one.
                c.S2 = 0u;
                if ((int)c.V0 > 0)
                {
                    c.S5 = (uint)(c.V0);
                    do
                    {
                        // Gives the runtime a chance to service pending interrupts on every
                        // iteration of a loop that can run many times.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each list entry is two halfwords; S0 advances by 2 here and by 2 again
                        // after the query, so it ends on the next pair.
                        c.V0 = mem.ReadU16((uint)(c.S0));
                        c.S0 = (uint)(c.S0 + 2);
                        if ((int)c.S3 < 0)
                            c.V0 = (uint)(c.S1 + c.V0);
                        else
                            c.V0 = (uint)(c.S1 - c.V0);
                        c.S1 = (uint)(c.V0);
                        c.A0 = (uint)((c.S1 << 16));
                        c.A0 = (uint)(((int)c.A0 >> 16));
                        // The query gets x in A0, y in A1, a result buffer at SP+16 in A2 and zero
                        // in A3; the first buffer word comes back as flag bits.
                        c.A2 = (uint)(c.SP + 16);
                        c.A3 = 0u;
                        c.A1 = mem.ReadU16((uint)(c.S0));
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32((uint)((c.V0) - 14404));
                        c.A1 = (uint)(c.S4 + c.A1);
                        // S4 keeps the running y, and the sign-extended copy goes to the query.
                        // Example: start 100, deltas 4 then 0xFFFE give 104, then 102 once
                        // truncated to 16 bits.
                        c.S4 = (uint)(c.A1);
                        c.A1 = (uint)((c.A1 << 16));
                        c.A1 = (uint)(((int)c.A1 >> 16));
                        // RA is loaded with the return address the called code expects, as the
                        // MIPS call convention this method follows requires.
                        c.RA = 2149293332u;
                        Dispatcher.Call(c, m, (uint)(c.V0));
                        c.V1 = mem.ReadU32((uint)(c.SP + 16));
                        c.V0 = (uint)(c.V1 & 2u);
                        c.S0 = (uint)(c.S0 + 2);
                        // A point counts as a hit when flag bit 2 is set, unless flag bit 32768 is
                        // also set on the first point (low half of S2 zero); such a first-point
                        // hit is ignored and the walk continues.
                        if (c.V0 != 0u && ((c.V1 & 32768u) == 0u || (c.S2 << 16) != 0u))
                        {
                            c.V0 = 2147942400u;
                            // The entity pointer is reloaded because only the S registers are
                            // carried across the query call.
                            c.V0 = mem.ReadU32((uint)((c.V0) - 15432));
                            // SP+44 and SP+36 are buffer fields +28 and +20; the sign of the saved
                            // word +8 picks one, and its value is added to the entity's halfword
                            // +2.
                            if ((int)c.S3 < 0)
                                c.A0 = mem.ReadU16((uint)(c.SP + 44));
                            else
                                c.A0 = mem.ReadU16((uint)(c.SP + 36));
                            c.V1 = mem.ReadU16((uint)(c.V0 + 2));
                            c.V1 = (uint)(c.V1 + c.A0);
                            mem.WriteU16((uint)(c.V0 + 2), (ushort)c.V1);
                            break;
                        }
                        // Only the low 16 bits of the counter are compared, as a signed value,
                        // against the count in S5.
                        c.V0 = (uint)(c.S2 + 1);
                        c.S2 = (uint)(c.V0);
                        c.V0 = (uint)((c.V0 << 16));
                        c.V0 = (uint)(((int)c.V0 >> 16));
                        c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
                    } while (c.V0 != 0u);
                }
            }
            // Reached both after the last point and after a hit; restores the saved registers and
            // releases the frame.
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 80));
            c.S5 = (uint)mem.ReadU32((uint)(c.SP + 76));
            c.S4 = (uint)mem.ReadU32((uint)(c.SP + 72));
            c.S3 = (uint)mem.ReadU32((uint)(c.SP + 68));
            c.S2 = (uint)mem.ReadU32((uint)(c.SP + 64));
            c.S1 = (uint)mem.ReadU32((uint)(c.SP + 60));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 88);
        }

        /// <summary>
        /// Tests whether the box of the entity at A0, widened by half-sizes A1 (x) and A2 (y) plus
        /// two fields from a queried buffer, overlaps the block at 2147942400 + 13272. When option
        /// bits in A3 allow, it moves that block out along one axis. V0 is 0 when nothing is moved
        /// and 1 after a horizontal push; vertical pushes return a value that depends on a global
        /// counter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_rbo5(CpuContext c, IMemory m) { var mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 88);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S5);
            c.S5 = (uint)(c.A1);
            mem.WriteU32((uint)(c.SP + 68), (uint)c.S3);
            c.S3 = (uint)(c.A2);
            mem.WriteU32((uint)(c.SP + 64), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S4);
            // S4 is the base of the block being pushed; its halfwords +2 and +6 are the x and y
            // compared and moved, and its word +12 gates the vertical cases.
            c.S4 = 2147942400u;
            c.S4 = (uint)(c.S4 + 13272);
            mem.WriteU32((uint)(c.SP + 84), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 80), (uint)c.S6);
            mem.WriteU32((uint)(c.SP + 60), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 56), (uint)c.S0);
            c.S0 = mem.ReadU16((uint)(c.A0 + 2));
            c.T0 = mem.ReadU16((uint)(c.A0 + 6));
            c.S6 = 2147942400u;
            c.S6 = mem.ReadU32((uint)((c.S6) + 12076));
            // Adding 32 and masking to 16 bits lets one unsigned compare cover signed x from -32
            // to 288. For example x = 0xFFF0 (-16) gives 16 and passes, while x = 300 gives 332
            // and fails.
            c.V0 = (uint)(c.S0 + 32);
            c.V0 = (uint)(c.V0 & 65535u);
            c.V0 = (uint)((c.V0 < 321u) ? 1 : 0);
            c.S2 = (uint)(c.A3);
            bool pushed = false;
            if (c.V0 != 0u)
            {
                // Same trick for y: only -384..384 passes.
                c.V0 = (uint)(c.T0 + 384);
                c.V0 = (uint)(c.V0 & 65535u);
                c.V0 = (uint)((c.V0 < 769u) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16((uint)(c.V0 + 13278));
                    // T0 becomes block y minus entity y, and A1 becomes block x minus entity x.
                    c.V0 = (uint)(c.V0 - c.T0);
                    c.T0 = (uint)(c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16((uint)(c.V0 + 13274));
                    c.V1 = mem.ReadU16((uint)(c.A0 + 20));
                    c.A1 = (uint)(c.V0 - c.S0);
                    c.V0 = mem.ReadU16((uint)(c.A0 + 16));
                    // A nonzero halfword +20 adds the offset at +16 to the x difference and zero
                    // subtracts it; +18 is always subtracted from the y difference.
                    if (c.V1 != 0u)
                        c.S0 = (uint)(c.V0 + c.A1);
                    else
                        c.S0 = (uint)(c.A1 - c.V0);
                    c.V0 = mem.ReadU16((uint)(c.A0 + 18));
                    c.S1 = (uint)(c.T0 - c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32((uint)((c.V0) - 14232));
                    c.A0 = (uint)(c.SP + 16);
                    c.RA = 2149293708u;
                    // The called routine fills the buffer at SP+16; its halfwords +20 and +24
                    // (SP+36, SP+40) are then added to the x and y half-sizes. Differences and
                    // half-sizes live in S registers so they survive the call.
                    Dispatcher.Call(c, m, (uint)(c.V0));
                    // T2 value 1 records a positive signed 16-bit x difference and value 2 a
                    // positive y difference; these pick the side the block is pushed toward.
                    c.V0 = (uint)((c.S0 << 16));
                    c.A0 = (uint)(((int)c.V0 > 0) ? 1 : 0);
                    c.T2 = (uint)(c.A0);
                    c.V0 = mem.ReadU16((uint)(c.SP + 36));
                    c.V1 = mem.ReadU16((uint)(c.SP + 40));
                    c.A1 = (uint)(c.S5 + c.V0);
                    c.V0 = (uint)((c.S1 << 16));
                    c.A2 = (uint)(c.S3 + c.V1);
                    if ((int)c.V0 > 0)
                        c.T2 = (uint)(c.A0 | 2u);
                    // Shifting each difference by its half-extent maps overlap onto 0..2*extent,
                    // and the unsigned 16-bit compares below reject anything else, negatives
                    // included. Example: half-extent 10 and x difference -5 give 5, inside 0..20;
                    // a difference of -15 gives 0xFFFB and fails.
                    c.T1 = (uint)(c.S0 + c.A1);
                    c.S0 = (uint)(c.T1);
                    c.A3 = (uint)(c.S1 + c.A2);
                    c.T0 = (uint)(c.A3);
                    c.S5 = (uint)((c.A1 << 1));
                    c.V0 = (uint)(c.S0 & 65535u);
                    c.A0 = (uint)(c.S5 & 65535u);
                    c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
                    c.S3 = (uint)((c.A2 << 1));
                    if (c.V0 == 0u)
                    {
                        c.V1 = (uint)(c.T0 & 65535u);
                        c.V0 = (uint)(c.S3 & 65535u);
                        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = (uint)((c.T1 << 16));
                            c.V0 = (uint)(((int)c.V0 >> 16));
                            // Vertical pushes are tried only when the shifted x lies strictly
                            // inside the range, not on either edge.
                            if (c.V0 != 0u && c.V0 != c.A0)
                            {
                                c.V0 = (uint)(c.S2 & 4u);
                                c.V1 = (uint)(c.T2 & 65535u);
                                // Needs option bit 4, and is skipped when T2 is exactly 2
                                // (positive y difference with non-positive x difference).
                                if (c.V0 != 0u && c.V1 != 2u)
                                {
                                    // This case also needs the block's word +12 to be non-negative
                                    // and the shifted y to be below 8; the block's y and the
                                    // halfword at 2148073472 + 29838 both drop by the shifted y.
                                    c.V0 = (uint)mem.ReadU32((uint)(c.S4 + 12));
                                    bool movingDown = (int)c.V0 >= 0;
                                    c.V0 = (uint)((c.A3 << 16));
                                    if (movingDown)
                                    {
                                        c.V0 = (uint)(((int)c.V0 >> 16));
                                        c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
                                        if (c.V0 != 0u)
                                        {
                                            // V0 becomes 4 when the low two bits of the word read
                                            // from 2147942400 + 12076 are zero, and 0 otherwise;
                                            // this is the return value for this push.
                                            c.V0 = (uint)(c.S6 & 3u);
                                            c.V0 = (uint)((c.V0 < 1u) ? 1 : 0);
                                            c.V0 = (uint)(c.V0 << 2);
                                            c.A1 = 2148073472u;
                                            c.A1 = (uint)(c.A1 + 29838);
                                            c.V1 = mem.ReadU16((uint)(c.S4 + 6));
                                            c.A2 = 2147942400u;
                                            c.A2 = (uint)(c.A2 + 12064);
                                            c.V1 = (uint)(c.V1 - c.A3);
                                            mem.WriteU16((uint)(c.S4 + 6), (ushort)c.V1);
                                            c.V1 = mem.ReadU16((uint)(c.A1));
                                            c.A0 = mem.ReadU32((uint)(c.A2));
                                            c.V1 = (uint)(c.V1 - c.A3);
                                            // Bit values 64 and 1 go into the flag word at
                                            // 2147942400 + 12064. This store and the halfword
                                            // store happen once, at the shared exit.
                                            c.A0 = (uint)(c.A0 | 65u);
                                            pushed = true;
                                        }
                                    }
                                }
                                if (!pushed)
                                {
                                    // The opposite vertical push needs option bit 2 and a positive
                                    // y difference.
                                    c.V0 = (uint)(c.S2 & 2u);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = (uint)(c.T2 & 2u);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = (uint)mem.ReadU32((uint)(c.S4 + 12));
                                            // A3 is the remaining overlap to the far y edge. T0
                                            // takes it whenever word +12 is not positive or option
                                            // bit 16 is set, even if the push below is refused,
                                            // which changes the horizontal test that follows.
                                            c.A3 = (uint)(c.S3 - c.T0);
                                            if ((int)c.V0 <= 0 || (c.S2 & 16u) != 0u)
                                            {
                                                c.V0 = (uint)((c.A3 << 16));
                                                c.V0 = (uint)(((int)c.V0 >> 16));
                                                // Pushes only when that overlap, as signed 16-bit,
                                                // is under 16. The block's y and the halfword at
                                                // 29838 grow by it, and the return value is 2 or 0
                                                // by the same low-bit rule.
                                                c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
                                                c.T0 = (uint)(c.A3);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = (uint)(c.S6 & 3u);
                                                    c.V0 = (uint)((c.V0 < 1u) ? 1 : 0);
                                                    c.V0 = (uint)(c.V0 << 1);
                                                    c.A1 = 2148073472u;
                                                    c.A1 = (uint)(c.A1 + 29838);
                                                    c.V1 = mem.ReadU16((uint)(c.S4 + 6));
                                                    c.A2 = 2147942400u;
                                                    c.A2 = (uint)(c.A2 + 12064);
                                                    c.V1 = (uint)(c.A3 + c.V1);
                                                    mem.WriteU16((uint)(c.S4 + 6), (ushort)c.V1);
                                                    c.V1 = mem.ReadU16((uint)(c.A1));
                                                    c.A0 = mem.ReadU32((uint)(c.A2));
                                                    c.V1 = (uint)(c.A3 + c.V1);
                                                    c.A0 = (uint)(c.A0 | 66u);
                                                    pushed = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (!pushed)
                            {
                                // Horizontal push needs T0 strictly inside the y range (not zero,
                                // not the full extent) and option bit 1.
                                c.V0 = (uint)((c.T0 << 16));
                                c.V1 = (uint)(((int)c.V0 >> 16));
                                c.V0 = (uint)(c.S3 & 65535u);
                                if (c.V1 != 0u && c.V1 != c.V0 && (c.S2 & 1u) != 0u)
                                {
                                    c.V0 = (uint)(c.T2 & 1u);
                                    // With a positive x difference the block moves forward by the
                                    // distance to the far edge (S5 minus the shifted x) and bit
                                    // value 8 is flagged. Otherwise it moves back by the shifted x
                                    // and bit value 4 is flagged.
                                    c.A1 = (uint)(c.S5 - c.S0);
                                    if (c.V0 != 0u)
                                    {
                                        c.S0 = (uint)(c.A1);
                                        // Option bit 8 caps the step at 2: an overlap of 5 becomes
                                        // 2, while 1 and 2 are kept.
                                        if ((c.S2 & 8u) != 0u)
                                        {
                                            c.V0 = (uint)((c.A1 << 16));
                                            c.V0 = (uint)(((int)c.V0 >> 16));
                                            if ((int)c.V0 >= 3)
                                                c.S0 = 2u;
                                        }
                                        // Horizontal pushes always return 1.
                                        c.V0 = 1u;
                                        c.A1 = 2148073472u;
                                        c.A1 = (uint)(c.A1 + 29834);
                                        c.V1 = mem.ReadU16((uint)(c.S4 + 2));
                                        c.A2 = 2147942400u;
                                        c.A2 = (uint)(c.A2 + 12064);
                                        c.V1 = (uint)(c.S0 + c.V1);
                                        mem.WriteU16((uint)(c.S4 + 2), (ushort)c.V1);
                                        c.V1 = mem.ReadU16((uint)(c.A1));
                                        c.A0 = mem.ReadU32((uint)(c.A2));
                                        c.V1 = (uint)(c.S0 + c.V1);
                                        c.A0 = (uint)(c.A0 | 72u);
                                    }
                                    else
                                    {
                                        if ((c.S2 & 8u) != 0u)
                                        {
                                            c.V0 = (uint)((c.S0 << 16));
                                            c.V0 = (uint)(((int)c.V0 >> 16));
                                            if ((int)c.V0 >= 3)
                                                c.S0 = 2u;
                                        }
                                        c.V0 = 1u;
                                        c.A1 = 2148073472u;
                                        c.A1 = (uint)(c.A1 + 29834);
                                        c.V1 = mem.ReadU16((uint)(c.S4 + 2));
                                        c.A2 = 2147942400u;
                                        c.A2 = (uint)(c.A2 + 12064);
                                        c.V1 = (uint)(c.V1 - c.S0);
                                        mem.WriteU16((uint)(c.S4 + 2), (ushort)c.V1);
                                        c.V1 = mem.ReadU16((uint)(c.A1));
                                        c.A0 = mem.ReadU32((uint)(c.A2));
                                        c.V1 = (uint)(c.V1 - c.S0);
                                        c.A0 = (uint)(c.A0 | 68u);
                                    }
                                    pushed = true;
                                }
                            }
                        }
                    }
                }
            }
            // One shared exit stores the pending halfword (at 2148073472 + 29834 or + 29838) and
            // the flag word, so each push path only prepares A1, V1, A2 and A0.
            if (pushed)
            {
                mem.WriteU16((uint)(c.A1), (ushort)c.V1);
                mem.WriteU32((uint)(c.A2), (uint)c.A0);
            }
            else
            {
                c.V0 = 0u;
            }
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 84));
            c.S6 = (uint)mem.ReadU32((uint)(c.SP + 80));
            c.S5 = (uint)mem.ReadU32((uint)(c.SP + 76));
            c.S4 = (uint)mem.ReadU32((uint)(c.SP + 72));
            c.S3 = (uint)mem.ReadU32((uint)(c.SP + 68));
            c.S2 = (uint)mem.ReadU32((uint)(c.SP + 64));
            c.S1 = (uint)mem.ReadU32((uint)(c.SP + 60));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 88);
        }

        /// <summary>
        /// Marks the entity at A0 as not to respawn, then destroys it when bit 2 of the byte at
        /// 2148073472 + 31086 is clear; otherwise it rewrites the entity in place. The low 12 bits
        /// of halfword +48 choose the form: values below 128 set +38 to 3 and clear +80 and +82,
        /// while larger values set +38 to 10 and have 128 subtracted, each form storing its own
        /// constant word at +40. Example: 133 stores 5 with form 10, and 4101 masks to 5 and keeps
        /// 5 with form 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_rbo5(CpuContext c, IMemory m) { var mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            // The entity is kept in S0 because the calls may overwrite A0.
            c.S0 = (uint)(c.A0);
            c.RA = 2149294356u;
            PreventEntityFromRespawning_rbo5(c, m);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU8((uint)(c.V0 + 31086));
            c.V0 = (uint)(c.V0 & 2u);
            if (c.V0 == 0u)
            {
                c.A0 = (uint)(c.S0);
                c.RA = 2149294388u;
                DestroyEntity_rbo5(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                c.A0 = (uint)(c.V0 & 4095u);
                c.V0 = (uint)(c.A0);
                c.V1 = (uint)(c.V0);
                c.V0 = (uint)((c.V1 < 128u) ? 1 : 0);
                // This store of the masked value is replaced by the final store of V1 below.
                mem.WriteU16((uint)(c.S0 + 48), (ushort)c.V1);
                if (c.V0 != 0u)
                {
                    c.V0 = 3u;
                    mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = (uint)(c.V0 - 22744);
                    mem.WriteU32((uint)(c.S0 + 40), (uint)c.V0);
                    mem.WriteU16((uint)(c.S0 + 82), (ushort)0);
                    mem.WriteU16((uint)(c.S0 + 80), (ushort)0);
                }
                else
                {
                    c.V1 = (uint)(c.A0 - 128);
                    c.V0 = 10u;
                    mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = (uint)(c.V0 - 20164);
                    mem.WriteU32((uint)(c.S0 + 40), (uint)c.V0);
                }
                // Both forms end by setting byte +109 to 16, clearing +44 and storing the
                // resulting +48 value.
                c.V0 = 16u;
                mem.WriteU16((uint)(c.S0 + 48), (ushort)c.V1);
                mem.WriteU8((uint)(c.S0 + 109), (byte)c.V0);
                mem.WriteU16((uint)(c.S0 + 44), (ushort)0);
            }
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// While word +12 of the entity in the global slot is non-negative, the signed halfword
        /// +136 is added to word +132 and the sum is copied to +8. The step is negated when the sum
        /// lands exactly on 65536 or -65536, so step 4096 from 0 climbs for 16 calls, then falls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_rbo5(CpuContext c, IMemory m) { var mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32((uint)((c.A0) - 15432));
            c.V0 = mem.ReadU32((uint)(c.A0 + 12));
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((short)mem.ReadU16((uint)(c.A0 + 136)));
                c.V1 = mem.ReadU32((uint)(c.A0 + 132));
                c.V1 = (uint)(c.V0 + c.V1);
                c.V0 = 65536u;
                mem.WriteU32((uint)(c.A0 + 132), (uint)c.V1);
                mem.WriteU32((uint)(c.A0 + 8), (uint)c.V1);
                if (c.V1 == c.V0 || c.V1 == 4294901760u)
                {
                    c.V0 = mem.ReadU16((uint)(c.A0 + 136));
                    c.V0 = (uint)(0u - c.V0);
                    mem.WriteU16((uint)(c.A0 + 136), (ushort)c.V0);
                }
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32((uint)((c.A0) - 15432));
            }
            // Word +12 grows by 8192 per call while it is below 16384, so 12288 becomes 20480 and
            // then stays.
            c.V1 = mem.ReadU32((uint)(c.A0 + 12));
            c.V0 = (uint)(((int)c.V1 < 16384) ? 1 : 0);
            bool belowLimit = c.V0 != 0u;
            c.V0 = (uint)(c.V1 + 8192);
            if (belowLimit)
                mem.WriteU32((uint)(c.A0 + 12), (uint)c.V0);
        }

        /// <summary>
        /// Runs the collision query for the entity in the global slot at y minus 7 and y plus 7,
        /// using the same stack buffer as CheckFieldCollision; result mask 5 counts as contact. The
        /// first probe runs only while word +8 is negative and clears word +12 on contact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_rbo5(CpuContext c, IMemory m) { var mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)((c.V1) - 15432));
            c.SP = (uint)(c.SP - 64);
            mem.WriteU32((uint)(c.SP + 60), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 56), (uint)c.S0);
            c.V0 = mem.ReadU32((uint)(c.V1 + 8));
            // A0 is kept in S0 because it is still needed after both queries.
            c.S0 = (uint)(c.A0);
            if ((int)c.V0 < 0)
            {
                c.A2 = (uint)(c.SP + 16);
                c.A3 = 0u;
                c.A0 = (uint)((short)mem.ReadU16((uint)(c.V1 + 2)));
                c.A1 = (uint)((short)mem.ReadU16((uint)(c.V1 + 6)));
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((uint)((c.V0) - 14404));
                c.A1 = (uint)(c.A1 - 7);
                c.RA = 2149294724u;
                Dispatcher.Call(c, m, (uint)(c.V0));
                c.V0 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = (uint)(c.V0 & 5u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    // The pointer slot is read again after each call instead of being held in a
                    // register.
                    c.V0 = mem.ReadU32((uint)((c.V0) - 15432));
                    mem.WriteU32((uint)(c.V0 + 12), 0u);
                }
            }
            c.A2 = (uint)(c.SP + 16);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)((c.V0) - 15432));
            c.A3 = 0u;
            c.A0 = (uint)((short)mem.ReadU16((uint)(c.V0 + 2)));
            c.A1 = (uint)((short)mem.ReadU16((uint)(c.V0 + 6)));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)((c.V0) - 14404));
            c.A1 = (uint)(c.A1 + 7);
            c.RA = 2149294804u;
            Dispatcher.Call(c, m, (uint)(c.V0));
            // A nonzero low half of A0 picks the branch that, on contact, zeroes +8 and +12 and
            // then either adds 8192 to word +4 (result bit 4) or adds buffer halfword +24 to y.
            c.V0 = (uint)(c.S0 & 65535u);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = (uint)(c.V0 & 5u);
                if (c.V0 == 0u)
                {
                    c.RA = 2149294844u;
                    // Without contact both branches call 2149290172 first and differ only in the
                    // second target.
                    Dispatcher.Call(c, m, 2149290172u);
                    c.RA = 2149294852u;
                    Dispatcher.Call(c, m, 2149290220u);
                }
                else
                {
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32((uint)((c.A0) - 15432));
                    mem.WriteU32((uint)(c.A0 + 8), 0u);
                    mem.WriteU32((uint)(c.A0 + 12), 0u);
                    c.V0 = mem.ReadU32((uint)(c.SP + 16));
                    c.V0 = (uint)(c.V0 & 4u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32((uint)(c.A0 + 4));
                        c.V0 = (uint)(c.V0 + 8192);
                        mem.WriteU32((uint)(c.A0 + 4), (uint)c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16((uint)(c.A0 + 6));
                        c.V1 = mem.ReadU16((uint)(c.SP + 40));
                        c.V0 = (uint)(c.V0 + c.V1);
                        mem.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
                    }
                }
            }
            else
            {
                c.V0 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = (uint)(c.V0 & 5u);
                if (c.V0 == 0u)
                {
                    c.RA = 2149294972u;
                    Dispatcher.Call(c, m, 2149290172u);
                    c.RA = 2149294980u;
                    Dispatcher.Call(c, m, 2149294520u);
                }
            }
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 60));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 64);
        }

        /// <summary>
        /// Calls the routine whose pointer is at 2147745792 - 14372 with 1658, then adds the signed
        /// byte from the table at 2149056512 + 3948, indexed by the low half of A0, to the word at
        /// 2148073472 + 31656.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_rbo5(CpuContext c, IMemory m) { var mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = (uint)(c.A0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)((c.V0) - 14372));
            mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            c.A0 = 1658u;
            c.RA = 2149295032u;
            Dispatcher.Call(c, m, (uint)(c.V0));
            c.A1 = 2148073472u;
            c.A1 = (uint)(c.A1 + 31656);
            c.S0 = (uint)(c.S0 & 65535u);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.S0);
            c.V0 = (uint)((sbyte)mem.ReadU8((uint)(c.At + 3948)));
            c.V1 = mem.ReadU32((uint)(c.A1));
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32((uint)(c.A0 + 31660));
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((uint)(c.A1), (uint)c.V0);
            // The cap is the word at 2148073472 + 31660 and the compare is signed; the sum is
            // written first and replaced by the cap when larger. Example: 98 plus 5 with cap 99
            // stores 99.
            c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0u)
                mem.WriteU32((uint)(c.A1), (uint)c.A0);
            c.A0 = 2147942400u;
            // The entity destroyed is the one in the global slot, not the A0 argument.
            c.A0 = mem.ReadU32((uint)((c.A0) - 15432));
            c.RA = 2149295108u;
            DestroyEntity_rbo5(c, m);
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 24);
        }

        /// <summary>
        /// Same pattern with 1705 and four-byte entries: A0 minus 2 indexes words at 2149056512 +
        /// 3804, so A0 = 2 reads the first entry, which is added to the word at 2148073472 + 31728.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_rbo5(CpuContext c, IMemory m) { var mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 32);
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = (uint)(c.A0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)((c.V0) - 14372));
            c.A0 = 1705u;
            mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
            c.RA = 2149295164u;
            Dispatcher.Call(c, m, (uint)(c.V0));
            c.S0 = (uint)(c.S0 - 2);
            // 983040 | 16959 is 999999, the cap applied with a signed compare.
            c.A1 = 983040u;
            c.A0 = 2148073472u;
            c.A0 = (uint)(c.A0 + 31728);
            c.S0 = (uint)(c.S0 & 65535u);
            // The byte offset stays in S1 so it survives the calls and can index a second table at
            // +3764 later.
            c.S1 = (uint)((c.S0 << 2));
            c.V0 = mem.ReadU32((uint)(c.A0));
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.S1);
            c.V1 = mem.ReadU32((uint)(c.At + 3804));
            c.A1 = (uint)(c.A1 | 16959u);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((uint)(c.A0), (uint)c.V0);
            c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0u)
                mem.WriteU32((uint)(c.A0), (uint)c.A1);
            c.S0 = 2148073472u;
            c.S0 = (uint)(c.S0 + 29712);
            c.V0 = mem.ReadU32((uint)(c.S0));
            // When the word at 2148073472 + 29712 is nonzero, the word beside it is passed to the
            // routine whose pointer is at 2147745792 - 14412, and the first word is then cleared
            // so this runs once per set value.
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32((uint)(c.A0 + 29716));
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((uint)((c.V0) - 14412));
                c.RA = 2149295284u;
                Dispatcher.Call(c, m, (uint)(c.V0));
                mem.WriteU32((uint)(c.S0), 0u);
            }
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.S1);
            // The second table's entry goes to BottomCornerText in A0, with 1 in A1.
            c.A0 = mem.ReadU32((uint)(c.At + 3764));
            c.A1 = 1u;
            c.RA = 2149295308u;
            BottomCornerText_rbo5(c, m);
            c.A0 = 2147942400u;
            // As in CollectHeart, the entity destroyed is the one in the global slot.
            c.A0 = mem.ReadU32((uint)((c.A0) - 15432));
            c.RA = 2149295324u;
            DestroyEntity_rbo5(c, m);
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 24));
            c.S1 = (uint)mem.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
        }

    }
}
