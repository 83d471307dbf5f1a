/*
 * Entity routines for the rno3 overlay, run against an emulated CPU context and its memory. Each
 * public routine opens a stack frame in guest memory, saves the callee-saved registers and RA it
 * uses, works on entity records by byte offset, and restores them before returning, leaving any
 * result in V0. Guest code is reached by direct C# calls or through Dispatcher.Call with a fixed
 * or loaded address, after RA is set to the address the guest would return to. The collision
 * routine splits its cases across private helpers that share the caller's registers and stack
 * frame instead of opening their own, so the order in which they are called matters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Uses the low two bits of A0 to pick one of four cases. Each case steps the entity whose
        /// pointer sits at 0x80070000 - 15432 by 3 units, probes there, and returns a byte in V0
        /// that packs what happened. Bits 0-1 hold a side code (0..3), and 0x80 or 0x40 marks a
        /// push-back or a bounce. S4 adds 4, 8 or 12 and S5 adds 0x10 or 0x20. These fall in
        /// separate bits, so the final sum acts as an OR.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_UnkCollisionFunc4(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 88;
            // S3 is saved because the probe helpers overwrite it; S1, S2, S4 and S5 are also
            // reused as scratch results.
            ps.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 80, c.RA);
            ps.WriteU32(c.SP + 76, c.S5);
            ps.WriteU32(c.SP + 72, c.S4);
            ps.WriteU32(c.SP + 68, c.S3);
            ps.WriteU32(c.SP + 64, c.S2);
            ps.WriteU32(c.SP + 60, c.S1);
            c.RA = 0x801BBA38; // 801BBA38
            func_801B767C(c, m);
            c.S2 = 0;
            c.S4 = 0;
            c.S5 = 0;
            // Only the low two bits are kept, so the final else handles value 3 alone; S0 also
            // stays the returned side code when no push-back or bounce happens.
            c.S0 &= 0x3;
            c.V1 = c.S0 & 0xFF;
            c.S1 = 0;
            // All four cases follow one scheme: a first probe after a 3-unit step, then PushBack
            // and a velocity transfer if its result word is zero; otherwise an edge probe, and
            // only if its masked result is nonzero, Bounce and a transfer. The cases differ in
            // which halfword is stepped, the step's sign, the buffer offset, and whether the moved
            // velocity is negated.
            if (c.V1 == 1)
            {
                ProbeAlongY(c, m, ps, -3, 0x801BBBD4);
                if (c.V0 == 0)
                {
                    // Example: with -5 at +8, PushBack sets S0 = 2 and writes 5 back, then
                    // MoveNegatedVelocity stores -5 at +12 and clears +8; S1 is still 0, so 0x82
                    // is returned.
                    PushBack(c, ps, 0, 8, 2, 3);
                    MoveNegatedVelocity(c, ps, 8, 12);
                }
                else
                {
                    ProbeAlongYEdge(c, m, ps, 48, 4, 0x801BBC20, 0x2);
                    if (c.V0 != 0)
                    {
                        // With 6 at +8, Bounce keeps it and sets S0 = 2, then MoveVelocity moves 6
                        // to +12, giving 0x42 plus any flag bits from S1.
                        Bounce(c, ps, 8, 3, 2);
                        MoveVelocity(c, ps, 8, 12);
                    }
                }
            }
            else if (c.V1 == 0)
            {
                ProbeAlongY(c, m, ps, 3, 0x801BBAC8);
                if (c.V0 == 0)
                {
                    PushBack(c, ps, 0, 8, 2, 3);
                    MoveVelocity(c, ps, 8, 12);
                }
                else
                {
                    ProbeAlongYEdge(c, m, ps, 40, -4, 0x801BBB14, 0x2);
                    if (c.V0 != 0)
                    {
                        Bounce(c, ps, 8, 3, 2);
                        MoveNegatedVelocity(c, ps, 8, 12);
                    }
                }
            }
            else if (c.V1 == 2)
            {
                ProbeAlongX(c, m, ps, 3, 0x801BBD14);
                if (c.V0 == 0)
                {
                    PushBack(c, ps, 4, 12, 0, 1);
                    MoveVelocity(c, ps, 12, 8);
                }
                else
                {
                    ProbeAlongXEdge(c, m, ps, 36, -4, 0x801BBD60, 0x1);
                    if (c.V0 != 0)
                    {
                        Bounce(c, ps, 12, 1, 0);
                        MoveNegatedVelocity(c, ps, 12, 8);
                    }
                }
            }
            else
            {
                ProbeAlongX(c, m, ps, -3, 0x801BBE1C);
                if (c.V0 == 0)
                {
                    PushBack(c, ps, 4, 12, 0, 1);
                    MoveNegatedVelocity(c, ps, 12, 8);
                }
                else
                {
                    ProbeAlongXEdge(c, m, ps, 44, 4, 0x801BBE68, 0x1);
                    if (c.V0 != 0)
                    {
                        Bounce(c, ps, 12, 1, 0);
                        MoveVelocity(c, ps, 12, 8);
                    }
                }
            }
            // S1 holds the halfword at SP + 16 from the first probe only on paths that ran an edge
            // probe; otherwise it is 0 and S4 and S5 stay 0. Later tests override earlier ones, so
            // 0x2000 wins over 0x1000, which wins over 0x8000.
            c.V0 = c.S1 & 0x8000;
            if (c.V0 != 0) c.S4 = 4;
            c.V0 = c.S1 & 0x1000;
            if (c.V0 != 0) c.S4 = 8;
            c.V0 = c.S1 & 0x2000;
            if (c.V0 != 0) c.S4 = 12;
            // Here too the later test wins: 0x4000 overrides 0x800.
            c.V0 = c.S1 & 0x800;
            if (c.V0 != 0) c.S5 = 0x20;
            c.V0 = c.S1 & 0x4000;
            if (c.V0 != 0) c.S5 = 0x10;
            // Example: selector 2 with a failed edge probe and S1 = 0x2800 gives 2 + 0 + 12 + 0x20
            // = 0x2E.
            c.V0 = c.S0 + c.S2;
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            // V0, not the restored S0, carries the result back to the caller.
            c.V0 = c.S0 & 0xFF;
            c.RA = ps.ReadU32(c.SP + 80);
            c.S5 = ps.ReadU32(c.SP + 76);
            c.S4 = ps.ReadU32(c.SP + 72);
            c.S3 = ps.ReadU32(c.SP + 68);
            c.S2 = ps.ReadU32(c.SP + 64);
            c.S1 = ps.ReadU32(c.SP + 60);
            c.S0 = ps.ReadU32(c.SP + 56);
            c.SP += 88;
        }
        /// <summary>
        /// Adds step to the +6 halfword and writes it back, so the entity stays moved whatever the
        /// probe says. The probe is the function pointer stored at 0x80040000 - 14404, called with
        /// A0 = sign-extended +2 halfword, A1 = the new +6 value, A3 = 0 and A2 = SP + 16. That
        /// buffer is in the caller's frame, since no frame is opened here. V0 returns the word left
        /// at SP + 16, and S3 keeps pointing at the pointer slot for the edge probe.
        /// </summary>
        private static void ProbeAlongY(CpuContext c, IMemory m, PSMemory ps, int step, uint returnAddress)
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = ps.ReadU32(0x80070000 - 15432);
            c.S3 = 0x80040000 - 14404;
            c.A1 = ps.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2);
            // A negative step wraps as uint, and only the low 16 bits matter: +6 = 1 with step -3
            // stores 0xFFFE, and the shift pair below makes A1 = -2.
            c.A1 = c.A1 + (uint)step;
            ps.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 <<= 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = returnAddress;
            Dispatcher.Call(c, m, c.V0); // call_ptr
            c.V0 = ps.ReadU32(c.SP + 16);
            // A2 is set again after the call because ProbeAlongYEdge does not set it before its
            // own call.
            c.A2 = c.SP + 16;
        }
        /// <summary>
        /// Valid only right after ProbeAlongY, since it relies on the S3 and A2 that helper leaves.
        /// It saves the halfword at SP + 16 in S1, advances +6 by the halfword at SP + sizeOffset
        /// and stores that, then probes adjust units further on without storing the extra offset.
        /// For example, +6 = 100 with halfword 10 and adjust -4 stores 110 and probes at 106. V0
        /// returns the new result word masked by mask.
        /// </summary>
        private static void ProbeAlongYEdge(CpuContext c, IMemory m, PSMemory ps, uint sizeOffset, int adjust, uint returnAddress, uint mask)
        {
            c.A3 = 0;
            c.V0 = ps.ReadU32(0x80070000 - 15432);
            c.S1 = ps.ReadU16(c.SP + 16);
            c.V1 = ps.ReadU16(c.SP + sizeOffset);
            c.A1 = ps.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)ps.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            ps.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 + (uint)adjust;
            c.A1 <<= 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = returnAddress;
            Dispatcher.Call(c, m, c.V0); // call_ptr
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 &= mask;
        }
        /// <summary>
        /// Mirror of ProbeAlongY on the +2 halfword: it steps and stores that halfword, passes it
        /// sign-extended in A0 with the sign-extended +6 halfword in A1, and leaves S3 and A2 set
        /// for ProbeAlongXEdge.
        /// </summary>
        private static void ProbeAlongX(CpuContext c, IMemory m, PSMemory ps, int step, uint returnAddress)
        {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = ps.ReadU32(0x80070000 - 15432);
            c.S3 = 0x80040000 - 14404;
            c.A0 = ps.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + (uint)step;
            ps.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 <<= 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = returnAddress;
            Dispatcher.Call(c, m, c.V0); // call_ptr
            c.V0 = ps.ReadU32(c.SP + 16);
            c.A2 = c.SP + 16;
        }
        /// <summary>
        /// Mirror of ProbeAlongYEdge on the +2 halfword, with the same dependence on the S3 and A2
        /// left by ProbeAlongX.
        /// </summary>
        private static void ProbeAlongXEdge(CpuContext c, IMemory m, PSMemory ps, uint sizeOffset, int adjust, uint returnAddress, uint mask)
        {
            c.A3 = 0;
            c.V0 = ps.ReadU32(0x80070000 - 15432);
            c.S1 = ps.ReadU16(c.SP + 16);
            c.V1 = ps.ReadU16(c.SP + sizeOffset);
            c.A0 = ps.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            ps.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 + (uint)adjust;
            c.A0 <<= 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = returnAddress;
            Dispatcher.Call(c, m, c.V0); // call_ptr
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 &= mask;
        }
        /// <summary>
        /// Subtracts the word at velOffset from the word at posOffset and sets S2 = 0x80 as the
        /// push-back mark. A velocity of zero or below is negated and gives sideNotPositive; a
        /// positive one is kept and gives sidePositive. Example: position 0x50000 with velocity
        /// -0x10000 becomes 0x60000, the velocity becomes 0x10000, and S0 = sideNotPositive.
        /// </summary>
        private static void PushBack(CpuContext c, PSMemory ps, uint posOffset, uint velOffset, uint sideNotPositive, uint sidePositive)
        {
            c.A0 = ps.ReadU32(0x80070000 - 15432);
            c.S2 = 0x80;
            c.V0 = ps.ReadU32(c.A0 + posOffset);
            c.V1 = ps.ReadU32(c.A0 + velOffset);
            c.A1 = ps.ReadU32(c.A0 + velOffset);
            c.V0 = c.V0 - c.V1;
            ps.WriteU32(c.A0 + posOffset, c.V0);
            if ((int)c.A1 <= 0)
            {
                c.S0 = sideNotPositive;
                c.V0 = 0 - c.A1;
                ps.WriteU32(c.A0 + velOffset, c.V0);
            }
            else
            {
                c.S0 = sidePositive;
            }
        }
        /// <summary>
        /// Like PushBack but leaves the position alone: marks S2 = 0x40, negates a velocity of zero
        /// or below and picks sideNotPositive, else keeps it and picks sidePositive.
        /// </summary>
        private static void Bounce(CpuContext c, PSMemory ps, uint velOffset, uint sideNotPositive, uint sidePositive)
        {
            c.V1 = ps.ReadU32(0x80070000 - 15432);
            c.V0 = ps.ReadU32(c.V1 + velOffset);
            c.S2 = 0x40;
            if ((int)c.V0 <= 0)
            {
                c.S0 = sideNotPositive;
                c.V0 = 0 - c.V0;
                ps.WriteU32(c.V1 + velOffset, c.V0);
            }
            else
            {
                c.S0 = sidePositive;
            }
        }
        /// <summary>
        /// Clears the source after copying, so afterwards only the word at toOffset can be nonzero.
        /// </summary>
        private static void MoveVelocity(CpuContext c, PSMemory ps, uint fromOffset, uint toOffset)
        {
            c.V0 = ps.ReadU32(0x80070000 - 15432);
            c.V1 = ps.ReadU32(c.V0 + fromOffset);
            ps.WriteU32(c.V0 + fromOffset, 0);
            ps.WriteU32(c.V0 + toOffset, c.V1);
        }
        /// <summary>
        /// Same transfer with the sign flipped: 7 at +8 puts -7 at +12 and 0 at +8.
        /// </summary>
        private static void MoveNegatedVelocity(CpuContext c, PSMemory ps, uint fromOffset, uint toOffset)
        {
            c.V1 = ps.ReadU32(0x80070000 - 15432);
            c.V0 = ps.ReadU32(c.V1 + fromOffset);
            ps.WriteU32(c.V1 + fromOffset, 0);
            c.V0 = 0 - c.V0;
            ps.WriteU32(c.V1 + toOffset, c.V0);
        }
        /// <summary>
        /// Two-phase routine keyed on the +44 halfword of the entity in A0: while +44 is zero, the
        /// entity is set up. Otherwise each call advances a counter at +82, lowers the word at +4
        /// by 0x4000, and from count 37 on calls 0x801B72C8 on the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000 + 2276;
                c.RA = 0x801BBFC0; // 801BBFC0
                RNO3_InitializeEntity(c, m);
                c.V0 = 0x8170;
                ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 5;
                ps.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 1;
                ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V1 = 0x30;
                c.V0 &= 0xF0;
                ps.WriteU8(c.S0 + 24, (byte)c.V1);
                // When any of bits 4-7 of the +48 halfword are set, +22 and the +24 byte take
                // 0x8195 and 0x10 instead.
                if (c.V0 != 0)
                {
                    c.V0 = 0x8195;
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 0x10;
                    ps.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                // A nonzero high byte of +48 replaces +36 before the +8 below: +48 = 0x0310 gives
                // +36 = 3 + 8 = 11 and also selects the alternate values above.
                c.V0 = ps.ReadU16(c.S0 + 48);
                c.V0 &= 0xFF00;
                c.V0 = c.V0 >> 8;
                if (c.V0 != 0)
                {
                    ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                c.V0 = ps.ReadU16(c.S0 + 36);
                c.V0 = c.V0 + 8;
                ps.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            else
            {
                c.V0 = ps.ReadU16(c.S0 + 82);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S0 + 4);
                c.V1 = ps.ReadU16(c.S0 + 82);
                c.V0 = c.V0 - 0x4000;
                c.V1 &= 0x1;
                ps.WriteU32(c.S0 + 4, c.V0);
                // +86 advances only on even counts, so over counts 1 to 36 it gains 18, and the +4
                // word drops by 36 × 0x4000 = 0x90000.
                if (c.V1 == 0)
                {
                    c.V0 = ps.ReadU16(c.S0 + 86);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                }
                // The count is compared as a signed halfword, so the call runs whenever it is 37
                // or more.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 82);
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801BC07C; // 801BC07C
                    Dispatcher.Call(c, m, 0x801B72C8); // call
                }
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 24;
        }
        /// <summary>
        /// Two-phase routine keyed on +44 like RNO3_EntityIntenseExplosion, but setup advances +44
        /// itself, so the next call takes the update path. Updates call func_801B767C, then
        /// RNO3_AnimateEntity with the table at 0x80181B08, and pass the entity to 0x801B72C8 once
        /// that returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BC090_rno3(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000 + 2276;
                c.RA = 0x801BC0C0; // 801BC0C0
                RNO3_InitializeEntity(c, m);
                c.V0 = 0xF0;
                ps.WriteU8(c.S0 + 108, (byte)c.V0);
                c.V0 = 0x1A0;
                ps.WriteU16(c.S0 + 26, (ushort)c.V0);
                ps.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.V0 = 8;
                ps.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 1;
                ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 36);
                c.V1 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 + 0x10;
                ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                // +22 takes the +48 halfword when it is nonzero, else 0x8160.
                if (c.V1 != 0)
                {
                    c.V0 = ps.ReadU16(c.S0 + 48);
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 0x8160;
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                c.V0 = ps.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            else
            {
                // A0 still holds the entity pointer from entry, so func_801B767C receives it.
                c.RA = 0x801BC128; // 801BC128
                func_801B767C(c, m); // call
                c.A0 = 0x80180000 + 6920;
                c.A1 = c.S0;
                c.RA = 0x801BC138; // 801BC138
                RNO3_AnimateEntity(c, m); // call
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801BC148; // 801BC148
                    Dispatcher.Call(c, m, 0x801B72C8); // call
                }
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 24;
        }
        /// <summary>
        /// Fills entity A2 from entity A1 using index A0. It first runs 0x801B72C8 on the target,
        /// so every field written afterwards overrides whatever that call left there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BC15C_rno3(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 32;
            ps.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A2;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 28, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801BC184; // 801BC184
            Dispatcher.Call(c, m, 0x801B72C8); // call
            // +38 keeps the index; the +40 word comes from a table of 4-byte entries at
            // 0x80180790, so index 3 reads 0x8018079C.
            ps.WriteU16(c.S1 + 38, (ushort)c.S0);
            c.S0 &= 0xFFFF;
            c.S0 <<= 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = ps.ReadU32(c.At + 1936);
            ps.WriteU32(c.S1 + 40, c.V0);
            c.V0 = ps.ReadU16(c.S2 + 2);
            ps.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 6);
            ps.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 90);
            ps.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 36);
            // V1 is built in two halves so that +52 becomes 0xCD002000.
            c.V1 = 0xCD000000;
            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 84);
            c.V1 |= 0x2000;
            ps.WriteU32(c.S1 + 52, c.V1);
            ps.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.S2 + 22);
            // With bit 15 of the source's +22 set, the target's +22 takes the source's +106
            // halfword instead.
            c.V0 = c.V1 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S2 + 106);
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            else
            {
                ps.WriteU16(c.S1 + 22, (ushort)c.V1);
            }
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }
        /// <summary>
        /// Allocates entities in the range from 0x8007D858 to 6016 bytes past it, six times. A zero
        /// return from RNO3_AllocEntity skips that pass, but the loop still runs all six passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_MakeExplosions(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 48;
            ps.WriteU32(c.SP + 40, c.RA);
            ps.WriteU32(c.SP + 36, c.S5);
            ps.WriteU32(c.SP + 32, c.S4);
            ps.WriteU32(c.SP + 28, c.S3);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x801BC248; // 801BC248
            Random_rno3(c, m); // call
            c.S4 = c.V0 & 0x3;
            c.RA = 0x801BC250; // 801BC250
            Random_rno3(c, m); // call
            // S3 is (r & 0xF) * 0x100 - 0x800, one of 16 values from -0x800 to 0x700. For example,
            // 5 gives -0x300, stored at +128 as 0xFD00. Both random picks are drawn once, so every
            // spawned entity gets the same +128 and +132 values.
            c.V0 = c.V0 & 0xF;
            c.V0 <<= 8;
            c.S3 = c.V0 - 0x800;
            c.S1 = 0;
            c.S2 = 0x80080000 - 10152;
            c.S5 = 6;
            c.A0 = c.S2;
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016;
                c.RA = 0x801BC278; // 801BC278
                RNO3_AllocEntity(c, m); // call
                c.S0 = c.V0;
                // A0 = 2 is set before the test, so it becomes the first argument to 0x801B659C,
                // along with the global entity pointer and the new entity. It is reset to the
                // range start at the bottom of the loop for the next allocation.
                c.A0 = 2;
                if (c.S0 != 0)
                {
                    c.A1 = ps.ReadU32(0x80070000 - 15432);
                    c.A2 = c.S0;
                    c.RA = 0x801BC294; // 801BC294
                    Dispatcher.Call(c, m, 0x801B659C); // call
                    // The +133 byte counts down over the passes: 6 on the first pass, 1 on the
                    // sixth.
                    c.V0 = c.S5 - c.S1;
                    ps.WriteU8(c.S0 + 133, (byte)c.V0);
                    ps.WriteU16(c.S0 + 128, (ushort)c.S3);
                    ps.WriteU8(c.S0 + 132, (byte)c.S4);
                }
                c.S1 = c.S1 + 1;
                c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
                c.A0 = c.S2;
            } while (c.V0 != 0);
            c.RA = ps.ReadU32(c.SP + 40);
            c.S5 = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 48;
        }
    }
}
