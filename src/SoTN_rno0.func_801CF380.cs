/*
 * Five routines share a CPU register context: arguments arrive in A0–A3 and stack slots, results
 * leave in V0, and the callee-saved registers each one uses are restored on exit. Four of them
 * read the record whose pointer is stored at 0x80078000−15432, where a nonzero halfword at +20
 * negates first-axis differences. func_801CF380 turns two points into two chained angles with
 * ratan2 and SquareRoot0 and passes them to func_801CEB40 and func_801CEBF0. func_801CF5E0_rno0
 * steps a signed halfword toward a target. The last three call 0x801CF5E0 through the dispatcher
 * with that register layout to ease halfword triples toward targets, some driven by a stage byte
 * at +170 of the record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Takes A0 = start point and A1 = end point (signed words at +0 and +4), A2 = pointer to
        /// two halfword angles to fill, and A3 = a record whose halfword +50 is set and whose word
        /// +0 leads to the next record. It computes the direction from start to end and widens it
        /// by an angle that shrinks as the clamped distance grows, storing the result as the first
        /// angle. It then places a point from that angle and aims the second angle from the point
        /// at the end point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF380(CpuContext ctx, IMemory mem)
        {
            // The cast gives typed reads and writes; an IMemory that is not a PSMemory makes this
            // throw InvalidCastException.
            var pm = (PSMemory)mem;
            // Reserves an 88-byte frame; RA and S0–S6 are saved at +56..+84 and reloaded from the
            // same slots before the frame is released, because ratan2, SquareRoot0 and the two
            // callees run on the same context.
            ctx.SP = ctx.SP - 88;
            pm.WriteU32((uint)(ctx.SP + 72), ctx.S4);
            // Arguments are parked in S registers so they survive the calls below: S4 holds the
            // start, S5 the end, S2 the angle array and S3 the record chain.
            ctx.S4 = ctx.A0;
            pm.WriteU32((uint)(ctx.SP + 76), ctx.S5);
            ctx.S5 = ctx.A1;
            pm.WriteU32((uint)(ctx.SP + 64), ctx.S2);
            ctx.S2 = ctx.A2;
            pm.WriteU32((uint)(ctx.SP + 68), ctx.S3);
            ctx.S3 = ctx.A3;
            pm.WriteU32((uint)(ctx.SP + 84), ctx.RA);
            pm.WriteU32((uint)(ctx.SP + 80), ctx.S6);
            pm.WriteU32((uint)(ctx.SP + 60), ctx.S1);
            pm.WriteU32((uint)(ctx.SP + 56), ctx.S0);
            ctx.A0 = pm.ReadU32((uint)(ctx.S5 + 0));
            // V0 becomes the pointer stored at 0x80078000−15432, and its halfword at +20 decides
            // whether the first-axis difference is negated.
            ctx.V0 = 2147942400;
            ctx.V0 = pm.ReadU32((uint)(ctx.V0 - 15432));
            ctx.V1 = pm.ReadU32((uint)(ctx.S4 + 0));
            ctx.V0 = pm.ReadU16((uint)(ctx.V0 + 20));
            // dx = end.x − start.x, negated when the flag is nonzero; for example 300 − 100 = 200
            // becomes −200.
            if (ctx.V0 == 0)
            {
                ctx.S1 = (uint)(ctx.A0 - ctx.V1);
            }
            else
            {
                ctx.S1 = (uint)(ctx.A0 - ctx.V1);
                ctx.S1 = 0 - ctx.S1;
            }

            ctx.V1 = pm.ReadU32((uint)(ctx.S5 + 4));
            ctx.V0 = pm.ReadU32((uint)(ctx.S4 + 4));
            // ratan2 receives −dx in A0 and dy = end.y − start.y in A1, and its V0 result is
            // stored as the first angle below.
            ctx.A0 = 0 - ctx.S1;
            ctx.S0 = (uint)(ctx.V1 - ctx.V0);
            ctx.A1 = ctx.S0;
            // RA is loaded with a return address before each call, since a callee may save it in
            // its own frame.
            ctx.RA = (uint)(uint)(2149381104);
            SoTN_main.ratan2(ctx, mem);
            ctx.V1 = ctx.S1;
            ctx.S6 = 3584;
            // An arithmetic shift by 8 rounds toward minus infinity, so 255 is added to negative
            // values first to round toward zero: −300 gives (−300+255)>>8 = −1 instead of −2.
            if ((int)ctx.S1 >= 0)
            {
                pm.WriteU16((uint)(ctx.S2), (ushort)ctx.V0);
            }
            else
            {
                pm.WriteU16((uint)(ctx.S2), (ushort)ctx.V0);
                ctx.V1 = ctx.S1 + 255;
            }

            ctx.S1 = (uint)((int)ctx.V1 >> 8);
            // dy gets the same rounding; only these scaled values feed the distance, not the angle
            // already stored.
            if ((int)ctx.S0 >= 0)
            {
                ctx.V1 = ctx.S0;
            }
            else
            {
                ctx.V1 = ctx.S0;
                ctx.V1 = ctx.S0 + 255;
            }

            {
                // The squared scaled components are summed into A0 for SquareRoot0; for example dx
                // = 30 and dy = 40 pass 900 + 1600 = 2500. Its result is taken from V0.
                long res = (long)(int)ctx.S1*(int)ctx.S1;
                ctx.LO = (uint)(res >> 0);
                ctx.HI = (uint)(res >> 32);
            };
            ctx.V0 = ctx.LO;
            ctx.S0 = (uint)((int)ctx.V1 >> 8);
            {
                long res = (long)(int)ctx.S0*(int)ctx.S0;
                ctx.LO = (uint)(res >> 0);
                ctx.HI = (uint)(res >> 32);
            };
            ctx.A0 = ctx.LO;
            ctx.A0 = ctx.V0 + ctx.A0;
            ctx.RA = (uint)(uint)(2149381172);
            SoTN_main.SquareRoot0(ctx, mem);
            ctx.S0 = ctx.V0;
            // Distances of 7937 or more are clamped to 7936. This keeps the scaled value below at
            // most 3584, so 12845056 − s² (12845056 = 3584²) stays non-negative. In the clamped
            // branch the product is simply recomputed with the clamped value.
            ctx.V0 = (uint)((int)ctx.S0 < 7937 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                {
                    long res = (long)(int)ctx.S0*(int)ctx.S6;
                    ctx.LO = (uint)(res >> 0);
                    ctx.HI = (uint)(res >> 32);
                };
            }
            else
            {
                {
                    long res = (long)(int)ctx.S0*(int)ctx.S6;
                    ctx.LO = (uint)(res >> 0);
                    ctx.HI = (uint)(res >> 32);
                };
                ctx.S0 = 7936;
                {
                    long res = (long)(int)ctx.S0*(int)ctx.S6;
                    ctx.LO = (uint)(res >> 0);
                    ctx.HI = (uint)(res >> 32);
                };
            }

            // s = distance × 3584 / 7936 by signed division; for example a distance of 3968 gives
            // 14221312 / 7936 = 1792.
            ctx.V1 = ctx.LO;
            ctx.V0 = 7936;
            if (ctx.V0 != 0)
            {
                if (ctx.V1 == 0x80000000 && ctx.V0 == 0xFFFFFFFF)
                {
                    ctx.LO = 0x80000000;
                    ctx.HI = 0;
                }
                else
                {
                    ctx.LO = (uint)((int)ctx.V1/(int)ctx.V0);
                    ctx.HI = (uint)((int)ctx.V1%(int)ctx.V0);
                };
            }

            if (ctx.V0 == 0)
            {
                Bios.Break(ctx, mem);
            }

            ctx.At = 0xFFFFFFFF;
            if (ctx.V0 != ctx.At)
            {
                ctx.At = 0x80000000;
            }
            else
            {
                ctx.At = 0x80000000;
                if (ctx.V1 == ctx.At)
                {
                    Bios.Break(ctx, mem);
                }
            }

            // The second ratan2 gets √(3584² − s²) in A0 and s in A1, the legs of a right triangle
            // with hypotenuse 3584. At full reach (s = 3584) the first leg is 0. The result is
            // added to the stored direction angle.
            ctx.S0 = ctx.LO;
            {
                long res = (long)(int)ctx.S0*(int)ctx.S0;
                ctx.LO = (uint)(res >> 0);
                ctx.HI = (uint)(res >> 32);
            };
            ctx.V0 = 12845056;
            ctx.A0 = ctx.LO;
            ctx.A0 = ctx.V0 - ctx.A0;
            ctx.RA = (uint)(uint)(2149381280);
            SoTN_main.SquareRoot0(ctx, mem);
            ctx.A0 = ctx.V0;
            ctx.A1 = ctx.S0;
            ctx.RA = (uint)(uint)(2149381292);
            SoTN_main.ratan2(ctx, mem);
            // func_801CEB40 receives the start point, 18, the updated first angle and the local
            // point buffer at SP+48 in A3. The same buffer is later read back as a word pair at
            // +48 and +52.
            ctx.A0 = ctx.S4;
            ctx.A1 = 18;
            ctx.S0 = ctx.SP + 48;
            ctx.V1 = pm.ReadU16((uint)(ctx.S2 + 0));
            ctx.A3 = ctx.S0;
            ctx.V1 = ctx.V1 + ctx.V0;
            // Shifting left and then arithmetically right by 16 sign-extends the sum, so an angle
            // above 32767 reaches the callee as negative, while the array keeps the raw 16 bits.
            ctx.A2 = ctx.V1 << 16;
            ctx.A2 = (uint)((int)ctx.A2 >> 16);
            pm.WriteU16((uint)(ctx.S2 + 0), (ushort)ctx.V1);
            ctx.RA = (uint)(uint)(2149381332);
            func_801CEB40(ctx, mem);
            ctx.A0 = ctx.S4;
            // Two halfword pairs (5,5) are built at SP+32 and SP+40. The stack slots SP+16, +20
            // and +24 carry the fifth to seventh arguments: the angle, the SP+40 pair and the
            // current record.
            ctx.A2 = ctx.SP + 32;
            ctx.A3 = ctx.S0;
            ctx.V0 = 5;
            pm.WriteU16((uint)(ctx.SP + 32), (ushort)ctx.V0);
            pm.WriteU16((uint)(ctx.SP + 34), (ushort)ctx.V0);
            pm.WriteU16((uint)(ctx.SP + 40), (ushort)ctx.V0);
            pm.WriteU16((uint)(ctx.SP + 42), (ushort)ctx.V0);
            ctx.A1 = (uint)(short)pm.ReadU16((uint)(ctx.S2 + 0));
            // S4 is reused as the SP+40 pair pointer, because the start point is not needed after
            // this call.
            ctx.S4 = ctx.SP + 40;
            pm.WriteU32((uint)(ctx.SP + 20), ctx.S4);
            pm.WriteU32((uint)(ctx.SP + 24), ctx.S3);
            pm.WriteU32((uint)(ctx.SP + 16), ctx.A1);
            ctx.RA = (uint)(uint)(2149381388);
            func_801CEBF0(ctx, mem);
            // The point buffer is both input and output to func_801CEB40, this time with −4
            // (4294967292 read as a signed word) and the first angle.
            ctx.A0 = ctx.S0;
            ctx.A1 = (uint)4294967292;
            ctx.S6 = 2;
            // The current record's halfword +50 is set to 2. S3 then advances to the record whose
            // pointer is stored at its +0, so the second call below works on the next record in
            // the chain.
            pm.WriteU16((uint)(ctx.S3 + 50), (ushort)ctx.S6);
            ctx.A2 = (uint)(short)pm.ReadU16((uint)(ctx.S2 + 0));
            ctx.S3 = pm.ReadU32((uint)(ctx.S3 + 0));
            ctx.A3 = ctx.S0;
            ctx.RA = (uint)(uint)(2149381420);
            func_801CEB40(ctx, mem);
            // The second angle is aimed from the point now at SP+48/SP+52 to the end point, with
            // the same flag-dependent negation, and is stored in the array's second halfword.
            ctx.A0 = pm.ReadU32((uint)(ctx.S5 + 0));
            ctx.V0 = 2147942400;
            ctx.V0 = pm.ReadU32((uint)(ctx.V0 - 15432));
            ctx.V1 = pm.ReadU32((uint)(ctx.SP + 48));
            ctx.V0 = pm.ReadU16((uint)(ctx.V0 + 20));
            if (ctx.V0 == 0)
            {
                ctx.S1 = (uint)(ctx.A0 - ctx.V1);
            }
            else
            {
                ctx.S1 = (uint)(ctx.A0 - ctx.V1);
                ctx.S1 = 0 - ctx.S1;
            }

            ctx.S2 = ctx.S2 + 2;
            ctx.V0 = pm.ReadU32((uint)(ctx.S5 + 4));
            ctx.A1 = pm.ReadU32((uint)(ctx.SP + 52));
            ctx.A0 = 0 - ctx.S1;
            ctx.A1 = (uint)(ctx.V0 - ctx.A1);
            ctx.RA = (uint)(uint)(2149381480);
            SoTN_main.ratan2(ctx, mem);
            ctx.A0 = ctx.S0;
            ctx.A2 = ctx.SP + 32;
            pm.WriteU16((uint)(ctx.S2 + 0), (ushort)ctx.V0);
            // The pairs are refilled with 7,9 and 6,10 before the second func_801CEBF0 call. That
            // call receives the placed point, the pair at SP+32, the end point in A3, and the
            // angle, pair and next record on the stack.
            ctx.V0 = 7;
            pm.WriteU16((uint)(ctx.SP + 32), (ushort)ctx.V0);
            ctx.V0 = 9;
            pm.WriteU16((uint)(ctx.SP + 34), (ushort)ctx.V0);
            ctx.V0 = 6;
            pm.WriteU16((uint)(ctx.SP + 40), (ushort)ctx.V0);
            ctx.V0 = 10;
            pm.WriteU16((uint)(ctx.SP + 42), (ushort)ctx.V0);
            ctx.A1 = (uint)(short)pm.ReadU16((uint)(ctx.S2 + 0));
            ctx.A3 = ctx.S5;
            pm.WriteU32((uint)(ctx.SP + 20), ctx.S4);
            pm.WriteU32((uint)(ctx.SP + 24), ctx.S3);
            pm.WriteU32((uint)(ctx.SP + 16), ctx.A1);
            ctx.RA = (uint)(uint)(2149381548);
            func_801CEBF0(ctx, mem);
            ctx.V0 = pm.ReadU32((uint)(ctx.S3 + 0));
            // The next record's halfword +50 is also set to 2 before the saved registers are
            // restored.
            pm.WriteU16((uint)(ctx.S3 + 50), (ushort)ctx.S6);
            ctx.RA = pm.ReadU32((uint)(ctx.SP + 84));
            ctx.S6 = pm.ReadU32((uint)(ctx.SP + 80));
            ctx.S5 = pm.ReadU32((uint)(ctx.SP + 76));
            ctx.S4 = pm.ReadU32((uint)(ctx.SP + 72));
            ctx.S3 = pm.ReadU32((uint)(ctx.SP + 68));
            ctx.S2 = pm.ReadU32((uint)(ctx.SP + 64));
            ctx.S1 = pm.ReadU32((uint)(ctx.SP + 60));
            ctx.S0 = pm.ReadU32((uint)(ctx.SP + 56));
            ctx.SP = ctx.SP + 88;
            return;
        }

        /// <summary>
        /// Moves the signed halfword at A0 toward A1 by at most A2 and returns 1 in V0 when it
        /// snaps onto the target, 0 otherwise. For example, value 100 with target 40 and step 16
        /// becomes 84 and returns 0, while value 50 becomes 40 and returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF5E0_rno0(CpuContext ctx, IMemory mem)
        {
            var pm = (PSMemory)mem;
            ctx.V1 = (uint)(short)pm.ReadU16((uint)(ctx.A0 + 0));
            ctx.SP = ctx.SP - 16;
            // The distance is compared with the step strictly, so a gap exactly equal to the step
            // is stepped rather than snapped: 56 toward 40 by 16 lands on 40 but still returns 0.
            ctx.V0 = (uint)(int)ctx.V1 - ctx.A1;
            if ((int)ctx.V0 < 0)
            {
                ctx.V0 = 0 - ctx.V0;
            }

            ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.A2 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.A3 = ctx.V1;
            }
            else
            {
                ctx.A3 = ctx.V1;
                pm.WriteU16((uint)(ctx.A0 + 0), (ushort)ctx.A1);
                ctx.V0 = 1;
                goto L0;
            }

            // At most one adjustment fires. After stepping down, the value is still at least the
            // target, so the re-read check for being below the target fails.
            ctx.V0 = (uint)((int)ctx.A1 < (int)ctx.V1 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.A3 - ctx.A2;
            }
            else
            {
                ctx.V0 = ctx.A3 - ctx.A2;
                pm.WriteU16((uint)(ctx.A0 + 0), (ushort)ctx.V0);
            }

            // The stored halfword is re-read and sign-extended, so the upward check uses the
            // truncated 16-bit value.
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A0 + 0));
            ctx.V1 = ctx.V0;
            ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.A1 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.V1 + ctx.A2;
            }
            else
            {
                ctx.V0 = ctx.V1 + ctx.A2;
                pm.WriteU16((uint)(ctx.A0 + 0), (ushort)ctx.V0);
            }

            ctx.V0 = 0;
        L0:
            ctx.SP = ctx.SP + 16;
            return;
        }

        /// <summary>
        /// A0 and A2 are records read at halfword +2 (A2 also at +128), and A1 and A3 each point to
        /// three halfwords. The fifth argument, at SP+64 after the 48-byte frame, points to a
        /// threshold and a step. The routine returns 1 early in one case; otherwise it nudges the
        /// first halfword of each triple, eases the other two around it and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF64C(CpuContext ctx, IMemory mem)
        {
            var pm = (PSMemory)mem;
            ctx.V0 = 2147942400;
            ctx.V0 = pm.ReadU32((uint)(ctx.V0 - 15432));
            ctx.SP = ctx.SP - 48;
            pm.WriteU32((uint)(ctx.SP + 36), ctx.S5);
            ctx.S5 = ctx.A1;
            pm.WriteU32((uint)(ctx.SP + 32), ctx.S4);
            pm.WriteU32((uint)(ctx.SP + 40), ctx.RA);
            pm.WriteU32((uint)(ctx.SP + 28), ctx.S3);
            pm.WriteU32((uint)(ctx.SP + 24), ctx.S2);
            pm.WriteU32((uint)(ctx.SP + 20), ctx.S1);
            pm.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            // The reference coordinate is the global record's +2 halfword shifted by 2: down when
            // the +20 flag is set, up otherwise.
            ctx.A1 = (uint)(short)pm.ReadU16((uint)(ctx.V0 + 2));
            ctx.V0 = pm.ReadU16((uint)(ctx.V0 + 20));
            ctx.T0 = pm.ReadU32((uint)(ctx.SP + 64));
            if (ctx.V0 == 0)
            {
                ctx.S4 = ctx.A3;
            }
            else
            {
                ctx.S4 = ctx.A3;
                ctx.A1 = ctx.A1 - 2;
                goto L0;
            }

            ctx.A1 = ctx.A1 + 2;
        L0:
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A2 + 2));
            // A3 is the reference minus A2's coordinate and S3 the reference minus A0's; both are
            // negated under the flag so the comparisons below read the same in either direction.
            ctx.A3 = ctx.A1 - ctx.V0;
            ctx.V0 = 2147942400;
            ctx.V0 = pm.ReadU32((uint)(ctx.V0 - 15432));
            ctx.V1 = (uint)(short)pm.ReadU16((uint)(ctx.A0 + 2));
            ctx.V0 = pm.ReadU16((uint)(ctx.V0 + 20));
            if (ctx.V0 == 0)
            {
                ctx.S3 = (uint)(ctx.A1 - ctx.V1);
            }
            else
            {
                ctx.S3 = (uint)(ctx.A1 - ctx.V1);
                ctx.A3 = 0 - ctx.A3;
                ctx.S3 = 0 - ctx.S3;
            }

            // S1 is the threshold and S2 the step, both read unsigned through the fifth argument.
            ctx.S1 = pm.ReadU16((uint)(ctx.T0 + 0));
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A2 + 128));
            ctx.S2 = pm.ReadU16((uint)(ctx.T0 + 2));
            // The early exit with V0 = 1 needs A2's +128 nonzero, A3 > threshold and S3 <
            // −threshold. For example, threshold 16, A3 = 20 and S3 = −30 returns 1 without
            // touching either triple.
            if (ctx.V0 == 0)
            {
                ctx.V0 = (uint)((int)ctx.S1 < (int)ctx.A3 ? 1 : 0);
            }
            else
            {
                ctx.V0 = (uint)((int)ctx.S1 < (int)ctx.A3 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 0 - ctx.S1;
                }
                else
                {
                    ctx.V0 = 0 - ctx.S1;
                    ctx.V0 = (uint)((int)ctx.S3 < (int)ctx.V0 ? 1 : 0);
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = 1;
                        goto L1;
                    }

                    ctx.V0 = 1;
                }
            }

            // When A3 is below the threshold, the A3 triple's first halfword grows by the step and
            // the base is the new value − 768. Otherwise it is left alone and the base is it −
            // 576. For example, 1000 with step 16 becomes 1016 with base 248.
            ctx.V0 = (uint)((int)ctx.A3 < (int)ctx.S1 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                ctx.V0 = pm.ReadU16((uint)(ctx.S4 + 0));
                ctx.V0 = ctx.V0 + ctx.S2;
                ctx.S0 = ctx.V0 - 768;
                pm.WriteU16((uint)(ctx.S4 + 0), (ushort)ctx.V0);
            }
            else
            {
                ctx.V0 = pm.ReadU16((uint)(ctx.S4 + 0));
                ctx.S0 = ctx.V0 - 576;
            }

            ctx.A0 = ctx.S4 + 2;
            // The base is sign-extended from 16 bits. The second and third halfwords are then
            // eased by the step toward base − 256 and base + 256, and the arrival flags the calls
            // return are ignored.
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A1 = ctx.S0 - 256;
            ctx.A2 = ctx.S2;
            ctx.RA = (uint)(uint)(2149381944);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
            ctx.A0 = ctx.S4 + 4;
            ctx.A1 = ctx.S0 + 256;
            ctx.A2 = ctx.S2;
            ctx.RA = (uint)(uint)(2149381960);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
            // The same pattern applies to the A1 triple with the sign reversed. When S3 >
            // −threshold, its first halfword shrinks by the step and the base is the new value −
            // 576; otherwise the base is the value − 768 and nothing is written.
            ctx.V0 = 0 - ctx.S1;
            ctx.V0 = (uint)((int)ctx.V0 < (int)ctx.S3 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                ctx.V0 = pm.ReadU16((uint)(ctx.S5 + 0));
                ctx.V0 = ctx.V0 - ctx.S2;
                ctx.S0 = ctx.V0 - 576;
                pm.WriteU16((uint)(ctx.S5 + 0), (ushort)ctx.V0);
            }
            else
            {
                ctx.V0 = pm.ReadU16((uint)(ctx.S5 + 0));
                ctx.S0 = ctx.V0 - 768;
            }

            ctx.A0 = ctx.S5 + 2;
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A1 = ctx.S0 - 256;
            ctx.A2 = ctx.S2;
            ctx.RA = (uint)(uint)(2149382036);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
            ctx.A0 = ctx.S5 + 4;
            ctx.A1 = ctx.S0 + 256;
            ctx.A2 = ctx.S2;
            ctx.RA = (uint)(uint)(2149382052);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
            ctx.V0 = 0;
        L1:
            ctx.RA = pm.ReadU32((uint)(ctx.SP + 40));
            ctx.S5 = pm.ReadU32((uint)(ctx.SP + 36));
            ctx.S4 = pm.ReadU32((uint)(ctx.SP + 32));
            ctx.S3 = pm.ReadU32((uint)(ctx.SP + 28));
            ctx.S2 = pm.ReadU32((uint)(ctx.SP + 24));
            ctx.S1 = pm.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = pm.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 48;
            return;
        }

        /// <summary>
        /// A0 is a record whose +2 halfword may be pulled, A2 a record read at +2 and +128, and A3
        /// points to two halfwords. The fifth argument points to a distance T1 and a step S1, and
        /// the incoming A1 is overwritten. The routine clamps A0's coordinate, may return 1 early,
        /// and otherwise runs a stage keyed on the global byte +170, returning 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF7D0(CpuContext ctx, IMemory mem)
        {
            var pm = (PSMemory)mem;
            ctx.SP = ctx.SP - 40;
            ctx.A1 = 2147942400;
            ctx.A1 = pm.ReadU32((uint)(ctx.A1 - 15432));
            ctx.T0 = ctx.A0;
            pm.WriteU32((uint)(ctx.SP + 24), ctx.S0);
            ctx.S0 = ctx.A3;
            pm.WriteU32((uint)(ctx.SP + 32), ctx.RA);
            pm.WriteU32((uint)(ctx.SP + 28), ctx.S1);
            ctx.A0 = (uint)(short)pm.ReadU16((uint)(ctx.T0 + 2));
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A2 + 2));
            ctx.V1 = (uint)(short)pm.ReadU16((uint)(ctx.A1 + 2));
            ctx.A1 = pm.ReadU16((uint)(ctx.A1 + 20));
            // T2 is the reference minus A2's coordinate and A3 the reference minus A0's; both are
            // negated when the +20 flag is set.
            ctx.T2 = (uint)(ctx.V1 - ctx.V0);
            ctx.V0 = pm.ReadU32((uint)(ctx.SP + 56));
            ctx.T1 = pm.ReadU16((uint)(ctx.V0 + 0));
            ctx.S1 = pm.ReadU16((uint)(ctx.V0 + 2));
            if (ctx.A1 == 0)
            {
                ctx.A3 = (uint)(ctx.V1 - ctx.A0);
            }
            else
            {
                ctx.A3 = (uint)(ctx.V1 - ctx.A0);
                ctx.T2 = 0 - ctx.T2;
                ctx.A3 = 0 - ctx.A3;
            }

            // If A3 < −(T1 + 6), A0's coordinate moves by the shortfall so that A3 would equal
            // −(T1 + 6), with the direction of the move set by the flag. For example, with the
            // flag clear, reference 100, coordinate 120 and T1 10: A3 = −20, the limit is −16, and
            // the coordinate becomes 116.
            ctx.V0 = ctx.T1 + 6;
            ctx.V1 = 0 - ctx.V0;
            ctx.V0 = (uint)((int)ctx.A3 < (int)ctx.V1 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                if (ctx.A1 == 0)
                {
                    ctx.V0 = ctx.V1 - ctx.A3;
                }
                else
                {
                    ctx.V0 = ctx.V1 - ctx.A3;
                    ctx.V0 = ctx.A0 + ctx.V0;
                    goto L0;
                }

                ctx.V0 = ctx.A0 - ctx.V0;
            L0:
                pm.WriteU16((uint)(ctx.T0 + 2), (ushort)ctx.V0);
            }

            // The early exit with V0 = 1 needs A2's +128 nonzero, T1 < T2 and A3 < −T1, where A3
            // still holds the value computed before the clamp above.
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A2 + 128));
            if (ctx.V0 == 0)
            {
                ctx.V0 = (uint)((int)ctx.T1 < (int)ctx.T2 ? 1 : 0);
            }
            else
            {
                ctx.V0 = (uint)((int)ctx.T1 < (int)ctx.T2 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 0 - ctx.T1;
                }
                else
                {
                    ctx.V0 = 0 - ctx.T1;
                    ctx.V0 = (uint)((int)ctx.A3 < (int)ctx.V0 ? 1 : 0);
                    if (ctx.V0 != 0)
                    {
                        ctx.V0 = 1;
                        goto L5;
                    }

                    ctx.V0 = 1;
                }
            }

            // The global byte at +170 selects the stage (0, 1 or 2); any larger value returns 0
            // with nothing changed.
            ctx.V0 = 2147942400;
            ctx.V0 = pm.ReadU32((uint)(ctx.V0 - 15432));
            ctx.V1 = pm.ReadU8((uint)(ctx.V0 + 170));
            ctx.V0 = 1;
            if (ctx.V1 == ctx.V0)
            {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
            }
            else
            {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                if (ctx.V0 != 0)
                {
                    if (ctx.V1 == 0)
                    {
                        ctx.A0 = ctx.S0 + 2;
                        goto L1;
                    }

                    ctx.A0 = ctx.S0 + 2;
                    ctx.V0 = 0;
                    goto L5;
                }

                ctx.V0 = 2;
                if (ctx.V1 == ctx.V0)
                {
                    ctx.V0 = (uint)((int)ctx.T1 < (int)ctx.T2 ? 1 : 0);
                    goto L3;
                }

                ctx.V0 = (uint)((int)ctx.T1 < (int)ctx.T2 ? 1 : 0);
                ctx.V0 = 0;
                goto L5;
            // Stage 0 eases the second halfword toward −576 (4294966720 read as signed) and the
            // first toward 448, both by S1. Only the second call's arrival result matters; it
            // moves the stage to 1.
            L1:
                ctx.A1 = (uint)(uint)(4294966720);
                ctx.A2 = ctx.S1;
                ctx.RA = (uint)(uint)(2149382344);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
                ctx.A0 = ctx.S0;
                ctx.A1 = 448;
                goto L2;
            }

            // Stage 1 eases the second halfword toward the first, and arrival moves the stage to
            // 2.
            ctx.A0 = ctx.S0 + 2;
            ctx.A1 = (uint)(short)pm.ReadU16((uint)(ctx.S0 + 0));
        L2:
            ctx.A2 = ctx.S1;
            ctx.RA = (uint)(uint)(2149382372);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = 0;
                goto L5;
            }

            // The stage byte is incremented in the global record, and V0 is still 0.
            ctx.V0 = 0;
            ctx.V1 = 2147942400;
            ctx.V1 = pm.ReadU32((uint)(ctx.V1 - 15432));
            ctx.V0 = pm.ReadU8((uint)(ctx.V1 + 170));
            ctx.V0 = ctx.V0 + 1;
            pm.WriteU8((uint)(ctx.V1 + 170), (byte)ctx.V0);
            goto L4;
        // In stage 2 the first halfword drifts by half the step (S1 >> 1, so 9 gives 4): down when
        // T1 < T2, up when T2 < T1, unchanged when they are equal. The second halfword then eases
        // toward it by the full step.
        L3:
            if (ctx.V0 == 0)
            {
                ctx.V1 = (uint)(ctx.S1 >> 1);
            }
            else
            {
                ctx.V1 = (uint)(ctx.S1 >> 1);
                ctx.V0 = pm.ReadU16((uint)(ctx.S0 + 0));
                ctx.V0 = ctx.V0 - ctx.V1;
                pm.WriteU16((uint)(ctx.S0 + 0), (ushort)ctx.V0);
            }

            ctx.V0 = (uint)((int)ctx.T2 < (int)ctx.T1 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.A0 = ctx.S0 + 2;
            }
            else
            {
                ctx.A0 = ctx.S0 + 2;
                ctx.V0 = pm.ReadU16((uint)(ctx.S0 + 0));
                ctx.V1 = (uint)(ctx.S1 >> 1);
                ctx.V0 = ctx.V0 + ctx.V1;
                pm.WriteU16((uint)(ctx.S0 + 0), (ushort)ctx.V0);
            }

            ctx.A1 = (uint)(short)pm.ReadU16((uint)(ctx.S0 + 0));
            ctx.A2 = ctx.S1;
            ctx.RA = (uint)(uint)(2149382476);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
        L4:
            ctx.V0 = 0;
        L5:
            ctx.RA = pm.ReadU32((uint)(ctx.SP + 32));
            ctx.S1 = pm.ReadU32((uint)(ctx.SP + 28));
            ctx.S0 = pm.ReadU32((uint)(ctx.SP + 24));
            ctx.SP = ctx.SP + 40;
            return;
        }

        /// <summary>
        /// A0 and A2 are records read at +2 (A2 also at +128), and A1 and A3 point to halfword
        /// triples. Unless it returns 1 early, the routine updates the A3 triple according to the
        /// global stage byte +170 and the A1 triple according to S3, then returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF968(CpuContext ctx, IMemory mem)
        {
            var pm = (PSMemory)mem;
            ctx.V1 = 2147942400;
            ctx.V1 = pm.ReadU32((uint)(ctx.V1 - 15432));
            ctx.SP = ctx.SP - 40;
            pm.WriteU32((uint)(ctx.SP + 24), ctx.S2);
            ctx.S2 = ctx.A1;
            pm.WriteU32((uint)(ctx.SP + 32), ctx.RA);
            pm.WriteU32((uint)(ctx.SP + 28), ctx.S3);
            pm.WriteU32((uint)(ctx.SP + 20), ctx.S1);
            pm.WriteU32((uint)(ctx.SP + 16), ctx.S0);
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A2 + 2));
            ctx.A1 = (uint)(short)pm.ReadU16((uint)(ctx.V1 + 2));
            ctx.S1 = ctx.A3;
            // A3 is the reference minus A2's coordinate and S3 the reference minus A0's, using the
            // unshifted +2 halfword as the reference; both are negated under the flag.
            ctx.A3 = ctx.A1 - ctx.V0;
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A0 + 2));
            ctx.V1 = pm.ReadU16((uint)(ctx.V1 + 20));
            if (ctx.V1 == 0)
            {
                ctx.S3 = (uint)(ctx.A1 - ctx.V0);
            }
            else
            {
                ctx.S3 = (uint)(ctx.A1 - ctx.V0);
                ctx.A3 = 0 - ctx.A3;
                ctx.S3 = 0 - ctx.S3;
            }

            // The early exit with V0 = 1 needs A2's +128 nonzero, A3 < −8 and S3 ≥ 9.
            ctx.V0 = (uint)(short)pm.ReadU16((uint)(ctx.A2 + 128));
            if (ctx.V0 == 0)
            {
                ctx.V0 = (uint)((int)ctx.A3 < -8 ? 1 : 0);
            }
            else
            {
                ctx.V0 = (uint)((int)ctx.A3 < -8 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = (uint)((int)ctx.S3 < 9 ? 1 : 0);
                }
                else
                {
                    ctx.V0 = (uint)((int)ctx.S3 < 9 ? 1 : 0);
                    if (ctx.V0 == 0)
                    {
                        ctx.V0 = 1;
                        goto L4;
                    }

                    ctx.V0 = 1;
                }
            }

            // Stages 0 and 1 work on the A3 triple; any other stage goes straight to the A1 triple
            // check.
            ctx.V1 = 2147942400;
            ctx.V1 = pm.ReadU32((uint)(ctx.V1 - 15432));
            ctx.A0 = pm.ReadU8((uint)(ctx.V1 + 170));
            if (ctx.A0 == 0)
            {
                ctx.V0 = 1;
            }
            else
            {
                ctx.V0 = 1;
                if (ctx.A0 == ctx.V0)
                {
                    ctx.V0 = (uint)((int)ctx.A3 < -7 ? 1 : 0);
                    goto L0;
                }

                ctx.V0 = (uint)((int)ctx.A3 < -7 ? 1 : 0);
                ctx.V0 = (uint)((int)ctx.S3 < 8 ? 1 : 0);
                goto L3;
            }

            // In stage 0, once A3 ≤ −8 the stage advances to 1. Until then the first halfword
            // drops by 16 and the other two ease by 64 toward (old value − 848) ∓ 320. For
            // example, 1000 becomes 984, with base 152 and targets −168 and 472.
            ctx.V0 = (uint)((int)ctx.A3 < -7 ? 1 : 0);
            if (ctx.V0 != 0)
            {
                ctx.A0 = ctx.S1 + 2;
            }
            else
            {
                ctx.A0 = ctx.S1 + 2;
                ctx.V0 = pm.ReadU16((uint)(ctx.S1 + 0));
                ctx.A2 = 64;
                ctx.S0 = ctx.V0 - 848;
                // Sign-extending from 16 bits keeps the base in the signed halfword range that the
                // step routine compares against.
                ctx.S0 = ctx.S0 << 16;
                ctx.S0 = (uint)((int)ctx.S0 >> 16);
                ctx.A1 = ctx.S0 - 320;
                ctx.V0 = ctx.V0 - 16;
                pm.WriteU16((uint)(ctx.S1 + 0), (ushort)ctx.V0);
                ctx.RA = (uint)(uint)(2149382708);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
                ctx.A0 = ctx.S1 + 4;
                ctx.A1 = ctx.S0 + 320;
                ctx.A2 = 64;
                goto L1;
            }

            ctx.V0 = pm.ReadU8((uint)(ctx.V1 + 170));
            ctx.V0 = ctx.V0 + 1;
            pm.WriteU8((uint)(ctx.V1 + 170), (byte)ctx.V0);
            goto L2;
        // In stage 1, while A3 ≥ −7 the first halfword keeps dropping by 16. Once A3 ≤ −8 it stays
        // put and the other two ease by 32 toward (value − 576) ∓ 96.
        L0:
            if (ctx.V0 != 0)
            {
                ctx.A0 = ctx.S1 + 2;
            }
            else
            {
                ctx.A0 = ctx.S1 + 2;
                ctx.V0 = pm.ReadU16((uint)(ctx.S1 + 0));
                ctx.V0 = ctx.V0 - 16;
                pm.WriteU16((uint)(ctx.S1 + 0), (ushort)ctx.V0);
                goto L2;
            }

            ctx.S0 = pm.ReadU16((uint)(ctx.S1 + 0));
            ctx.A2 = 32;
            ctx.S0 = ctx.S0 - 576;
            ctx.S0 = ctx.S0 << 16;
            ctx.S0 = (uint)((int)ctx.S0 >> 16);
            ctx.A1 = ctx.S0 - 96;
            ctx.RA = (uint)(uint)(2149382800);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
            ctx.A0 = ctx.S1 + 4;
            ctx.A1 = ctx.S0 + 96;
            ctx.A2 = 32;
        L1:
            ctx.RA = (uint)(uint)(2149382820);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
        // Every stage ends here and tests S3 against 8 for the A1 triple.
        L2:
            ctx.V0 = (uint)((int)ctx.S3 < 8 ? 1 : 0);
        // When S3 < 8, the A1 triple's first halfword rises by 12 and the other two ease by 20
        // toward (old value − 692) ∓ 96. Otherwise only its third halfword rises by 12. Both paths
        // return 0.
        L3:
            if (ctx.V0 == 0)
            {
                ctx.A0 = ctx.S2 + 2;
            }
            else
            {
                ctx.A0 = ctx.S2 + 2;
                ctx.V0 = pm.ReadU16((uint)(ctx.S2 + 0));
                ctx.A2 = 20;
                ctx.S0 = ctx.V0 - 692;
                ctx.S0 = ctx.S0 << 16;
                ctx.S0 = (uint)((int)ctx.S0 >> 16);
                ctx.A1 = ctx.S0 - 96;
                ctx.V0 = ctx.V0 + 12;
                pm.WriteU16((uint)(ctx.S2 + 0), (ushort)ctx.V0);
                ctx.RA = (uint)(uint)(2149382868);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
                ctx.A0 = ctx.S2 + 4;
                ctx.A1 = ctx.S0 + 96;
                ctx.A2 = 20;
                ctx.RA = (uint)(uint)(2149382884);
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801CF5E0);
                ctx.V0 = 0;
                goto L4;
            }

            ctx.V0 = pm.ReadU16((uint)(ctx.S2 + 4));
            ctx.V0 = ctx.V0 + 12;
            pm.WriteU16((uint)(ctx.S2 + 4), (ushort)ctx.V0);
            ctx.V0 = 0;
        L4:
            ctx.RA = pm.ReadU32((uint)(ctx.SP + 32));
            ctx.S3 = pm.ReadU32((uint)(ctx.SP + 28));
            ctx.S2 = pm.ReadU32((uint)(ctx.SP + 24));
            ctx.S1 = pm.ReadU32((uint)(ctx.SP + 20));
            ctx.S0 = pm.ReadU32((uint)(ctx.SP + 16));
            ctx.SP = ctx.SP + 40;
            return;
        }
    }
}
