/*
 * Two guest routines run against an emulated CPU context and guest memory, following the MIPS
 * calling convention: arguments go in A0–A3 and on the guest stack, results come back in V0,
 * callee-saved S registers are spilled to a stack frame, and RA is loaded before each call.
 * RNO3_EntityBigRedFireball updates one entity record. On its first call it sets fixed fields and
 * derives an angle and a velocity pair from two parameter bytes through rsin and rcos; on every
 * call it damps that velocity and steps the animation. RNO3_UnkRecursivePrimFunc1 splits a
 * textured quad into four pieces and projects each with RotTransPers4. It then either recurses on
 * each piece or copies visible pieces into a linked chain of output buffers. Both routines build
 * their table addresses from the same base constant.
 */
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Updates the entity whose guest pointer arrives in A0. When the halfword at +44 is zero
        /// it first runs a one-time setup: InitializeEntity, fixed field values, an angle at +128
        /// adjusted according to byte +132, and a velocity pair at +8/+12 derived from that angle
        /// and byte +133. Every call then scales the velocity once +80 reaches 13, calls
        /// func_801B767C and steps the animation. If the animation step returns 0, it makes a
        /// dispatched call on the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityBigRedFireball(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves a 32-byte guest frame for S1, RA and S0. S1 holds the entity and S0 the
            // speed across the calls below, and all three are restored in the epilogue.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20u, c.S1);
            // The entity pointer moves to callee-saved S1 so it survives every call, leaving A0
            // free for call arguments.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            // A nonzero value means setup already ran on an earlier call, so control goes straight
            // to the per-call velocity and animation work.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            if (c.V0 != 0)
            {
                goto l_801B768C;
            }
            // InitializeEntity's argument is a base constant plus an offset; the same base with
            // other offsets feeds AnimateEntity and the index table in RNO3_UnkRecursivePrimFunc1.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2276u;
            // RA gets the guest return address before each call; the frame slot keeps the caller's
            // RA so the epilogue can put it back.
            c.RA = 2149303056u;
            SoTN_rno3.RNO3_InitializeEntity(c, m);
            // Bytes +24 and +25 are read after InitializeEntity, so the ORs below keep any bits
            // already there and only add 48 and 12.
            c.V1 = mem.ReadU8(c.S1 + 24u);
            c.V0 = 2u;
            // These fixed values are written after InitializeEntity, so they take precedence over
            // anything it may have placed at +84, +22, +108 and +36.
            mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
            c.V0 = 33206u;
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            c.V0 = 112u;
            mem.WriteU8(c.S1 + 108u, (byte)(c.V0));
            c.V0 = 192u;
            mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.S1 + 25u);
            c.V1 = c.V1 | 48u;
            mem.WriteU8(c.S1 + 24u, (byte)(c.V1));
            // Byte +132 chooses how the angle is prepared. A value of 1 may reduce +133 and turn
            // the angle back, 2 advances the angle by an amount scaled by +133, and any other
            // value leaves both untouched.
            c.V1 = mem.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 | 12u;
            mem.WriteU8(c.S1 + 25u, (byte)(c.V0));
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                goto l_801B7408;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                // Every path loads the upper half of 0x2AAAAAAB into A0 before the shared block
                // ORs in the lower half, so any new path into that block must do the same.
                c.A0 = 715784192u;
                goto l_801B74D4;
            }
            c.A0 = 715784192u;
            goto l_801B76CC;
        // For case 1, values of +133 below 4 are left alone. From 4 upward the byte drops by 3
        // (adding 253 wraps modulo 256) and the angle loses 2048, half of the 0..4095 range the
        // mask below keeps. Example: +133 = 5 becomes 2.
        l_801B7408:
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V0 = (c.V0 < 4) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 715784192u;
                goto l_801B76CC;
            }
            c.A0 = 715784192u;
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V1 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 + 253u;
            c.V1 = c.V1 - 2048u;
            mem.WriteU8(c.S1 + 133u, (byte)(c.V0));
            mem.WriteU16(c.S1 + 128u, (ushort)(c.V1));
            goto l_801B76CC;
        // For case 2, the angle advances by +133 × 192, built as ((b << 1) + b) << 6. Example:
        // +133 = 2 adds 384. A 16-bit wrap on the store is harmless because 65536 is a multiple of
        // 4096 and the mask below removes it.
        l_801B74D4:
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V1 = c.V1 << 6;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 128u, (ushort)(c.V0));
        // Computes speed = (+133 × 320) / 24 without a divide. It multiplies by 0x2AAAAAAB (about
        // 2^32/6), keeps HI, shifts right 2 more and subtracts the dividend's sign bit so
        // negatives round toward zero. Example: +133 = 3 gives 960, HI = 160, speed 40.
        l_801B76CC:
            c.V0 = mem.ReadU8(c.S1 + 133u);
            c.A0 = c.A0 | 43691u;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            {
                ulong mulResult_3 = (ulong)((long)(int)c.V1 * (long)(int)c.A0);
                c.LO = (uint)mulResult_3;
                c.HI = (uint)(mulResult_3 >> 32);
            }
            c.V0 = mem.ReadU16(c.S1 + 128u);
            // The angle is cut to 12 bits, stored back to +128 and copied to +30, so after setup
            // +128 always holds 0..4095.
            c.V0 = c.V0 & 4095u;
            mem.WriteU16(c.S1 + 128u, (ushort)(c.V0));
            // This sign-extended halfword is rsin's argument; at 0..4095 the extension changes
            // nothing.
            c.A0 = (uint)((short)(mem.ReadU16(c.S1 + 128u)));
            c.V1 = (uint)((int)((int)c.V1) >> 31);
            mem.WriteU16(c.S1 + 30u, (ushort)(c.V0));
            // The speed goes into callee-saved S0 so it survives both rsin and rcos and can scale
            // both results.
            c.S0 = c.HI;
            c.S0 = (uint)((int)((int)c.S0) >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 2149303292u;
            // rsin's V0 times the speed gives the low 32 bits stored at +8. The angle is read
            // again afterwards because A0 is not kept across the call.
            SoTN_main.rsin(c, m);
            {
                ulong mulResult_4 = (ulong)((long)(int)c.S0 * (long)(int)c.V0);
                c.LO = (uint)mulResult_4;
                c.HI = (uint)(mulResult_4 >> 32);
            }
            c.A0 = (uint)((short)(mem.ReadU16(c.S1 + 128u)));
            c.V0 = c.LO;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149303312u;
            // rcos's product is negated before it is stored at +12. Example: speed 40 and a cosine
            // result of 100 store -4000.
            SoTN_main.rcos(c, m);
            {
                ulong mulResult_5 = (ulong)((long)(int)c.S0 * (long)(int)c.V0);
                c.LO = (uint)mulResult_5;
                c.HI = (uint)(mulResult_5 >> 32);
            }
            c.V0 = c.LO;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
        // Reached on every call. While the halfword at +80 is below 13 the velocity is left as is;
        // from 13 up, +8 and +12 are each scaled to about three quarters.
        l_801B768C:
            c.V0 = mem.ReadU16(c.S1 + 80u);
            c.V0 = (c.V0 < 13u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto l_801B76FC;
            }
            c.V1 = mem.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0L)
            {
                goto l_801B76B0;
            }
            // Signed divide by 4 rounding toward zero: negatives get 3 added before the arithmetic
            // shift, then the quotient is tripled as (q << 1) + q. Example: -10 → -7 >> 2 = -2 →
            // -6; 10 → 2 → 6.
            c.V1 = c.V1 + 3u;
        l_801B76B0:
            c.V1 = (uint)((int)((int)c.V1) >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            // The new +8 value is stored on both paths before +12 goes through the same rounding
            // and scaling.
            if ((int)c.A0 >= 0L)
            {
                mem.WriteU32(c.S1 + 8u, c.V0);
                goto l_801B76E0;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.A0 = c.A0 + 3u;
        l_801B76E0:
            c.V1 = (uint)((int)((int)c.A0) >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12u, c.V0);
        l_801B76FC:
            c.RA = 2149303420u;
            func_801B767C(c, m);
            // AnimateEntity gets a table address (base plus 6568) in A0 and the entity in A1; its
            // V0 decides whether the dispatched call runs.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6568u;
            c.A1 = c.S1;
            c.RA = 2149303436u;
            SoTN_rno3.RNO3_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                goto l_801B7740;
            }
            // On a zero result the entity is passed in A0 to the routine at a fixed guest address,
            // reached through Dispatcher.Call.
            c.A0 = c.S1;
            c.RA = 2149303452u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (ulong)2149282504u);
        // Restores RA, S1 and S0 and releases the 32-byte frame; nothing here sets V0.
        l_801B7740:
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Splits a textured quad into four and recurses until the depth argument is 1; at that
        /// depth it writes each visible piece into a linked chain of output buffers. A0–A3 point to
        /// four 8-byte corner records, of which three 16-bit coordinates each are used. The first
        /// stack argument is a 52-byte source record with corner UV pairs at +12, +24, +36 and +48.
        /// It is followed by the depth, the chain head and a scratch area. V0 returns the next
        /// unused chain entry, or 0 when the chain is null or used up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // A 128-byte frame; RA, FP and S0–S7 are all saved because the loop keeps grid
            // pointers, the table cursor and corner pointers in them across RotTransPers4 and the
            // recursive call.
            c.SP = c.SP - 128;
            c.T0 = c.A0;
            // Stack arguments sit above this frame: 144 is the source record, 148 the depth
            // (re-read where needed), 152 the chain head and 156 the scratch area.
            c.T3 = mem.ReadU32(c.SP + 152u);
            c.T4 = mem.ReadU32(c.SP + 156u);
            c.T5 = mem.ReadU32(c.SP + 144u);
            c.T1 = c.A1;
            mem.WriteU32(c.SP + 124u, c.RA);
            mem.WriteU32(c.SP + 120u, c.FP);
            mem.WriteU32(c.SP + 116u, c.S7);
            mem.WriteU32(c.SP + 112u, c.S6);
            mem.WriteU32(c.SP + 108u, c.S5);
            mem.WriteU32(c.SP + 104u, c.S4);
            mem.WriteU32(c.SP + 100u, c.S3);
            mem.WriteU32(c.SP + 96u, c.S2);
            mem.WriteU32(c.SP + 92u, c.S1);
            // A null chain head returns V0 = 0 at once, before any scratch memory is touched.
            if (c.T3 != 0)
            {
                goto L1;
            }
            mem.WriteU32(c.SP + 88u, c.S0);
            goto l_801B7DA8;
        L1:
            mem.WriteU32(c.SP + 88u, c.S0);
            // Carves this level's scratch: a 52-byte copy of the source at T2, a 9-slot by 8-byte
            // vertex grid at S5, and a 9-slot by 2-byte UV grid at S6 with 20 bytes reserved. T4
            // ends 144 bytes further on and becomes the child's scratch, so each depth level needs
            // another 144 bytes.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72;
            // Corners are copied with unaligned left/right word pairs, 8 bytes each, so the corner
            // records need no alignment. A0, A1, A2 and A3 land in slots 0, 2, 6 and 8 (byte
            // offsets 0, 16, 48, 64) of a 3×3 grid.
            c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.T0 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4);
            mem.WriteWordLeft(c.S5 + 3, c.V0);
            mem.WriteWordRight(c.S5 + 0, c.V0);
            mem.WriteWordLeft(c.S5 + 7, c.V1);
            mem.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.T1 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4);
            mem.WriteWordLeft(c.S5 + 19, c.V0);
            mem.WriteWordRight(c.S5 + 16, c.V0);
            mem.WriteWordLeft(c.S5 + 23, c.V1);
            mem.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4);
            mem.WriteWordLeft(c.S5 + 51, c.V0);
            mem.WriteWordRight(c.S5 + 48, c.V0);
            mem.WriteWordLeft(c.S5 + 55, c.V1);
            mem.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A3 + 0);
            c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4);
            mem.WriteWordLeft(c.S5 + 67, c.V0);
            mem.WriteWordRight(c.S5 + 64, c.V0);
            mem.WriteWordLeft(c.S5 + 71, c.V1);
            mem.WriteWordRight(c.S5 + 68, c.V1);
            c.S6 = c.T4;
            c.T4 = c.T4 + 20;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48;
            // Each new vertex coordinate is (a + b + 1) >> 1 over sign-extended halfwords. Slot 1
            // comes from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6, slot 5 from 2 and 8.
            // Example: 10 and 15 give 13; -3 and -2 give -2.
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 0)));
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 16)));
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 18)));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 2)));
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 8u, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 4)));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 20)));
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU16(c.S5 + 10u, (ushort)(c.V1));
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 48)));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 64)));
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 12u, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 50)));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 66)));
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU16(c.S5 + 56u, (ushort)(c.V1));
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 52)));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 68)));
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 58u, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 0)));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 48)));
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU16(c.S5 + 60u, (ushort)(c.V1));
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 2)));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 50)));
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 24u, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 4)));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 52)));
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU16(c.S5 + 26u, (ushort)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 28u, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 16)));
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 64)));
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 66)));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 18)));
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 40u, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 20)));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 68)));
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU16(c.S5 + 42u, (ushort)(c.V1));
            // The centre slot 4 (offsets 32, 34, 36) averages slots 3 and 5, so it must be
            // computed after both are written.
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 24)));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 40)));
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 44u, (ushort)(c.V0));
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 42)));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)((short)(mem.ReadU16(c.S5 + 26)));
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU16(c.S5 + 32u, (ushort)(c.V1));
            c.V1 = (uint)((short)(mem.ReadU16(c.S5 + 44)));
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1u;
            c.V0 = (uint)((short)(mem.ReadU16(c.S5 + 28)));
            c.A0 = (uint)((int)((int)c.A0) >> 1);
            mem.WriteU16(c.S5 + 34u, (ushort)(c.A0));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU16(c.S5 + 36u, (ushort)(c.V0));
            // The source's four corner UV byte pairs go to UV slots 0, 2, 6 and 8; the sign
            // extension on read is dropped again by the byte store, so the bytes move unchanged.
            c.V0 = (uint)((sbyte)(mem.ReadU8(c.T5 + 12)));
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.T5 + 13)));
            mem.WriteU8(c.S6 + 0, (byte)(c.V0));
            mem.WriteU8(c.S6 + 1, (byte)(c.V1));
            c.V0 = (uint)((sbyte)(mem.ReadU8(c.T5 + 24)));
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.T5 + 25)));
            mem.WriteU8(c.S6 + 4, (byte)(c.V0));
            mem.WriteU8(c.S6 + 5, (byte)(c.V1));
            c.V0 = (uint)((sbyte)(mem.ReadU8(c.T5 + 36)));
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.T5 + 37)));
            mem.WriteU8(c.S6 + 12, (byte)(c.V0));
            mem.WriteU8(c.S6 + 13, (byte)(c.V1));
            c.V0 = (uint)((sbyte)(mem.ReadU8(c.T5 + 48)));
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.T5 + 49)));
            mem.WriteU8(c.S6 + 16, (byte)(c.V0));
            mem.WriteU8(c.S6 + 17, (byte)(c.V1));
            // UV midpoints follow the vertex slot pattern on unsigned bytes, so (a + b + 1) >> 1
            // stays within 0..255. The centre pair at +8/+9 is averaged from slots 3 and 5 after
            // they exist. Example: 200 and 255 give 228.
            c.V0 = mem.ReadU8(c.S6 + 0);
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.A0 = mem.ReadU8(c.S6 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = mem.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU8(c.S6 + 2, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU8(c.S6 + 3, (byte)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU8(c.S6 + 14, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 13);
            c.V1 = mem.ReadU8(c.S6 + 17);
            c.A0 = mem.ReadU8(c.S6 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = mem.ReadU8(c.S6 + 0);
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU8(c.S6 + 15, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU8(c.S6 + 6, (byte)(c.V1));
            c.V1 = mem.ReadU8(c.S6 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU8(c.S6 + 7, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU8(c.S6 + 10, (byte)(c.V1));
            c.V1 = mem.ReadU8(c.S6 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU8(c.S6 + 11, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S6 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = mem.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)((int)c.V1) >> 1);
            mem.WriteU8(c.S6 + 8, (byte)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)((int)c.V0) >> 1);
            mem.WriteU8(c.S6 + 9, (byte)(c.V0));
        // Copies the 52-byte source into T2 in 16-byte blocks until the read pointer reaches
        // source + 48, then copies one more word. Every emitted piece starts as this copy, so
        // fields other than screen positions and UVs come from the source. Poll lets pending
        // interrupts run inside the loop.
        L2:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2 + 0);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3 + 0, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0)
            {
                goto l_801B7A78;
            }
            c.A3 = c.A3 + 16;
            goto L2;
        l_801B7A78:
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2 + 0);
            mem.WriteU32(c.A3 + 0, c.V0);
            // S4 walks a table of 16-bit grid indices, four per sub-quad. SP+48 counts sub-quads
            // 0..3, and SP+56 holds T2 + 48 as the end address of the output copy loop.
            c.S4 = 2149056512u;
            c.S4 = c.S4 + 6936u;
            mem.WriteU32(c.SP + 48u, 0u);
            c.T6 = c.T2 + 48;
            mem.WriteU32(c.SP + 56u, c.T6);
        L3:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each index is used twice: shifted left 3 to address an 8-byte vertex slot, and
            // shifted left 1 for a 2-byte UV slot. Example: index 4 selects vertex bytes 32..39
            // and UV bytes 8..9.
            c.S0 = (uint)((short)(mem.ReadU16(c.S4 + 0)));
            c.S4 = c.S4 + 2;
            c.S1 = (uint)((short)(mem.ReadU16(c.S4 + 0)));
            c.S4 = c.S4 + 2;
            c.S2 = (uint)((short)(mem.ReadU16(c.S4 + 0)));
            c.S4 = c.S4 + 2;
            c.S3 = (uint)((short)(mem.ReadU16(c.S4 + 0)));
            c.S4 = c.S4 + 2;
            // Fills RotTransPers4's six stack arguments: output addresses T2 + 8, 20, 32 and 44,
            // then pointers to frame words 40 and 44. T2, T3, T4 and the two corner pointers are
            // spilled because the call may change those registers.
            c.V0 = c.T2 + 8;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = c.T2 + 20;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = c.T2 + 32;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.V0 = c.T2 + 44;
            mem.WriteU32(c.SP + 28u, c.V0);
            c.V0 = c.SP + 40u;
            mem.WriteU32(c.SP + 32u, c.V0);
            c.V0 = c.SP + 44u;
            mem.WriteU32(c.SP + 36u, c.V0);
            mem.WriteU32(c.SP + 72u, c.T2);
            mem.WriteU32(c.SP + 76u, c.T3);
            mem.WriteU32(c.SP + 80u, c.T4);
            c.V0 = c.S0 << 3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            mem.WriteU32(c.SP + 64u, c.T0);
            mem.WriteU32(c.SP + 68u, c.T1);
            c.RA = 2149304600u;
            SoTN_main.RotTransPers4(c, m);
            // With the same four indices, the matching UV pairs overwrite the corner UV fields of
            // the copy at T2.
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = mem.ReadU32(c.SP + 72u);
            c.S3 = c.S3 + c.S6;
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.S0 + 0)));
            c.A0 = (uint)((sbyte)(mem.ReadU8(c.S0 + 1)));
            mem.WriteU8(c.T2 + 12, (byte)(c.V1));
            mem.WriteU8(c.T2 + 13, (byte)(c.A0));
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.S1 + 0)));
            c.A0 = (uint)((sbyte)(mem.ReadU8(c.S1 + 1)));
            mem.WriteU8(c.T2 + 24, (byte)(c.V1));
            mem.WriteU8(c.T2 + 25, (byte)(c.A0));
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.S2 + 0)));
            c.A0 = (uint)((sbyte)(mem.ReadU8(c.S2 + 1)));
            mem.WriteU8(c.T2 + 36, (byte)(c.V1));
            mem.WriteU8(c.T2 + 37, (byte)(c.A0));
            c.V1 = (uint)((sbyte)(mem.ReadU8(c.S3 + 0)));
            c.A0 = (uint)((sbyte)(mem.ReadU8(c.S3 + 1)));
            mem.WriteU8(c.T2 + 48, (byte)(c.V1));
            mem.WriteU8(c.T2 + 49, (byte)(c.A0));
            // RotTransPers4's V0 is kept in V1; at depth 1, a value of 0 or less skips this
            // sub-quad without using a chain entry.
            c.V1 = c.V0;
            c.V0 = 1u;
            c.T0 = mem.ReadU32(c.SP + 64u);
            c.T1 = mem.ReadU32(c.SP + 68u);
            c.T3 = mem.ReadU32(c.SP + 76u);
            c.T6 = mem.ReadU32(c.SP + 148u);
            c.T4 = mem.ReadU32(c.SP + 80u);
            // Any depth other than exactly 1 recurses. The child gets the four chosen grid
            // vertices as corners, the updated copy as its source record, depth minus 1, the
            // current chain head and the scratch beyond this level's 144 bytes. Depth 2 yields up
            // to 16 pieces.
            if (c.T6 != c.V0)
            {
                c.A0 = c.T1;
                goto L4;
            }
            c.A0 = c.T1;
            if ((int)c.V1 <= 0L)
            {
                c.A3 = c.T3;
                goto l_801B7D94;
            }
            c.A3 = c.T3;
            // An entry's first word links to the next entry. It is read before the 52-byte copy
            // overwrites the entry and written back afterwards, so the link survives and then
            // becomes the new head.
            c.T0 = mem.ReadU32(c.T3 + 0);
            c.A2 = c.T2;
        L5:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2 + 0);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3 + 0, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            c.T6 = mem.ReadU32(c.SP + 56u);
            if (c.A2 == c.T6)
            {
                goto l_801B7DC8;
            }
            c.A3 = c.A3 + 16;
            goto L5;
        l_801B7DC8:
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2 + 0);
            mem.WriteU32(c.A3 + 0, c.V0);
            mem.WriteU32(c.T3 + 0, c.T0);
            c.T3 = c.T0;
            // A zero link means the chain is used up, so the call returns 0 and abandons any
            // remaining sub-quads.
            if (c.T3 != 0)
            {
                goto l_801B7D94;
            }
        l_801B7DA8:
            c.V0 = 0u;
            goto l_801B7E28;
        // The recursive call's arguments reuse outgoing slots 16..28, which RotTransPers4 no
        // longer needs. T2 and T4 are spilled because the child clobbers them, and the child's
        // returned head replaces T3.
        L4:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = mem.ReadU32(c.SP + 148u);
            c.A3 = c.S7;
            mem.WriteU32(c.SP + 16u, c.T2);
            mem.WriteU32(c.SP + 24u, c.T3);
            mem.WriteU32(c.SP + 28u, c.T4);
            mem.WriteU32(c.SP + 72u, c.T2);
            mem.WriteU32(c.SP + 80u, c.T4);
            c.V0 = c.T6 - 1u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.RA = 2149304888u;
            SoTN_rno3.RNO3_UnkRecursivePrimFunc1(c, m);
            c.T3 = c.V0;
            c.T4 = mem.ReadU32(c.SP + 80u);
            c.T2 = mem.ReadU32(c.SP + 72u);
        // Shared loop end: the counter at SP+48 increases and the loop repeats while it is below
        // 4. After the fourth sub-quad, V0 returns the current chain head.
        l_801B7D94:
            c.T6 = mem.ReadU32(c.SP + 48u);
            c.T6 = c.T6 + 1u;
            c.V0 = ((int)((int)c.T6) < 4) ? 1u : 0u;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.SP + 48u, c.T6);
                goto L3;
            }
            mem.WriteU32(c.SP + 48u, c.T6);
            c.V0 = c.T3;
        // Restores every saved register and pops the 128-byte frame; V0 carries the chain head or
        // 0 back to the caller.
        l_801B7E28:
            c.RA = mem.ReadU32(c.SP + 124u);
            c.FP = mem.ReadU32(c.SP + 120u);
            c.S7 = mem.ReadU32(c.SP + 116u);
            c.S6 = mem.ReadU32(c.SP + 112u);
            c.S5 = mem.ReadU32(c.SP + 108u);
            c.S4 = mem.ReadU32(c.SP + 104u);
            c.S3 = mem.ReadU32(c.SP + 100u);
            c.S2 = mem.ReadU32(c.SP + 96u);
            c.S1 = mem.ReadU32(c.SP + 92u);
            c.S0 = mem.ReadU32(c.SP + 88u);
            c.SP = c.SP + 128;
        }

    }
}
