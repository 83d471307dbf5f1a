/*
 * These five entry points act on the entity whose address is in S2, and they rely on a 32-byte
 * stack frame that was set up before entry. Each one may first adjust a counter. Then, if the
 * halfword at S2+142 is nonzero, it walks four nodes linked through their +0 words. Every active
 * node has its angle at +32 turned toward a ratan2 target, is moved by the rcos and rsin of that
 * angle, triggers a RicCreateEntFactoryFromEntity call, and is retired once its word at +44 goes
 * negative. A second pass of 16 steps then copies saved position halfwords from that chain into a
 * chain that starts at the pointer in S2+124. Every entry point ends by reloading S0, S1, S2 and
 * RA from SP+16..SP+28 and releasing the 32-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_ric
    {
        /// <summary>
        /// Increments the halfword at S2+44 only while the signed counter at S2+144 is zero, then
        /// runs the shared node passes. On entry S2 must hold the entity address and SP the frame
        /// that the tail unwinds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8016DD08(CpuContext c, IMemory m)
        {
            // An explicit cast: passing any IMemory that is not a PSMemory throws
            // InvalidCastException here.
            var mem = (PSMemory)m;
            // The read is sign-extended, but only an exact zero passes the test, so any other
            // value, including a negative one, skips the increment.
            c.V0 = (uint)(short)mem.ReadU16((c.S2 + 144u));
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16((c.S2 + 44u));
                c.V0 = c.V0 + 1u;
                // The value is written back as 16 bits, so 0xFFFF plus one stores 0.
                mem.WriteU16((c.S2 + 44u), (ushort)c.V0);
            }
            // The halfword at S2+142 gates both node passes. When it is zero, only S1 is cleared
            // before the frame is popped.
            c.V0 = (uint)(short)mem.ReadU16((c.S2 + 142u));
            if (c.V0 == 0u)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                // Start node = base + index * 52, where the index is the word at S2+100. The
                // shift-add chain computes ((i*3)*4 + i)*4 = 52*i, so index 2 lands 104 bytes past
                // the base.
                c.V0 = mem.ReadU32((c.S2 + 100u));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                // The base address is the sum of these two constants, and the 52-byte offset is
                // added to it.
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                // Exactly four nodes are visited through their +0 links. A link is followed even
                // from an inactive node, so the chain needs four valid links.
                do
                {
                    Interrupts.Poll(c, m);
                    // A zero halfword at +36 marks an inactive node. Such a node gets no update
                    // but still counts as one of the four.
                    c.V0 = (uint)(short)mem.ReadU16((c.S0 + 36u));
                    if (c.V0 == 0u)
                    {
                        c.V1 = 8388608u;
                    }
                    else
                    {
                        c.V1 = 8388608u;
                        // Argument setup for ratan2: A0 takes the word at +44, and A1 takes
                        // 8388608 minus the word at +40.
                        c.A0 = mem.ReadU32((c.S0 + 44u));
                        c.A2 = mem.ReadU16((c.S0 + 8u));
                        c.A3 = mem.ReadU16((c.S0 + 10u));
                        c.T0 = mem.ReadU16((c.S0 + 42u));
                        c.A1 = mem.ReadU32((c.S0 + 40u));
                        c.V0 = mem.ReadU16((c.S0 + 46u));
                        c.A1 = c.V1 - c.A1;
                        // The node's +8/+10 halfwords are saved into +20/+22 and then overwritten
                        // with the halfwords at +42 and +46, which lie inside the +40 and +44
                        // words.
                        mem.WriteU16((c.S0 + 20u), (ushort)c.A2);
                        mem.WriteU16((c.S0 + 22u), (ushort)c.A3);
                        mem.WriteU16((c.S0 + 8u), (ushort)c.T0);
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                        // RA is loaded before every call with the value a linked call would leave
                        // in it.
                        c.RA = 2148982232u;
                        SoTN_main.ratan2(c, m);
                        c.V1 = mem.ReadU32((c.S0 + 32u));
                        // Only the low 12 bits of the ratan2 result are kept, so the target angle
                        // is in 0..4095.
                        c.V0 = c.V0 & 0xFFF;
                        // Difference = stored angle at +32 minus target. For stored 100 and target
                        // 4000 this gives -3900.
                        c.V1 = c.V1 - c.V0;
                        if (unchecked((int)(c.V1) >= 0))
                        {
                            c.V0 = c.V1;
                        }
                        else
                        {
                            c.V0 = c.V1;
                            c.V0 = (uint)(0u - c.V0);
                        }
                        // A difference whose magnitude exceeds 2048 is moved 4096 toward zero, so
                        // the turn goes the short way round: -3900 becomes 196.
                        c.V0 = unchecked((int)(c.V0) < 2049) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            if (unchecked((int)(c.V1) < 0))
                            {
                                c.V1 = c.V1 + 4096u;
                            }
                            else
                            {
                                c.V1 = c.V1 - 4096u;
                            }
                        }
                        // The turn is clamped to the range -128..128 per call, so the 196 from the
                        // example becomes 128.
                        if (unchecked(((int)(c.V1)) < 0))
                        {
                            c.V0 = unchecked((int)(c.V1) < -128) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                // 4294967168 is -128 held as an unsigned register value.
                                c.V1 = 4294967168u;
                            }
                        }
                        else
                        {
                            c.V0 = unchecked((int)(c.V1) < 129) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V1 = 128u;
                            }
                        }
                        // The clamped turn is subtracted and the result wrapped to 12 bits: 100 -
                        // 128 = -28, which masks to 4068, a 128-unit step toward 4000 across the
                        // wrap.
                        c.A0 = mem.ReadU32((c.S0 + 32u));
                        c.A0 = c.A0 - c.V1;
                        c.A0 = (uint)(c.A0 & 0xFFF);
                        mem.WriteU32((c.S0 + 32u), c.A0);
                        c.RA = 2148982352u;
                        // rcos receives the new angle, which is still in A0. Its result shifted
                        // left by 8 becomes the step stored at +24.
                        SoTN_main.rcos(c, m);
                        c.A0 = mem.ReadU32((c.S0 + 32u));
                        c.V0 = c.V0 << 8;
                        mem.WriteU32((c.S0 + 24u), c.V0);
                        c.RA = 2148982368u;
                        // rsin receives the same angle, reloaded from +32. Its result is shifted
                        // by 8 and negated before it is stored at +28, so this axis moves against
                        // the sign of the sine.
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S2;
                        c.V0 = c.V0 << 8;
                        c.V0 = (uint)(0u - c.V0);
                        // The position words +40 and +44 advance by the steps at +24 and +28.
                        // These are plain 32-bit adds that wrap on overflow.
                        c.V1 = mem.ReadU32((c.S0 + 40u));
                        c.A1 = mem.ReadU32((c.S0 + 24u));
                        c.A2 = 0u;
                        mem.WriteU32((c.S0 + 28u), c.V0);
                        c.V0 = mem.ReadU32((c.S0 + 44u));
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU32((c.S0 + 40u), c.V1);
                        c.V1 = mem.ReadU32((c.S0 + 28u));
                        c.A1 = mem.ReadU16((c.S0 + 42u));
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32((c.S0 + 44u), c.V0);
                        // The node's updated halfwords at +42 and +46 are written into the entity
                        // at S2+2 and S2+6 before the call, and they stay there afterwards.
                        mem.WriteU16((c.S2 + 2u), (ushort)c.A1);
                        c.V0 = mem.ReadU16((c.S0 + 46u));
                        /* addiu $a1, $zero, 0x45 */
                        c.A1 = 69u;
                        mem.WriteU16((c.S2 + 6u), (ushort)c.V0);
                        c.RA = 2148982444u;
                        // Called once per active node, with A0 = entity S2, A1 = 69 and A2 = 0.
                        RicCreateEntFactoryFromEntity(c, m);
                        // A negative word at +44 after the move retires the node. Its +36 is
                        // cleared so later passes skip it, the 8 bit is set at +50, and the
                        // counter at S2+144 drops by one.
                        c.V0 = mem.ReadU32((c.S0 + 44u));
                        if ((int)(c.V0) < 0)
                        {
                            c.V0 = mem.ReadU16((c.S0 + 50u));
                            mem.WriteU16((c.S0 + 36u), (ushort)0u);
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
                            c.V0 = mem.ReadU16((c.S2 + 144u));
                            c.V0 = c.V0 - 1u;
                            mem.WriteU16((c.S2 + 144u), (ushort)c.V0);
                        }
                    }
                    // Moves to the next node through the link at +0, and S1 counts the four
                    // passes.
                    c.S0 = mem.ReadU32((c.S0 + 0u));
                    c.S1 = c.S1 + 1u;
                    c.V0 = unchecked((int)(c.S1) < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
                // Second pass: S0 walks the chain whose first node is the pointer at S2+124, while
                // A0 walks the first chain again from the same 52-byte-strided start node.
                c.S1 = 0u;
                c.V0 = mem.ReadU32((c.S2 + 100u));
                c.S0 = mem.ReadU32((c.S2 + 124u));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.A0 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    // Each second-chain node saves its own +8/+10 into +20/+22, then takes the
                    // +20/+22 of its first-chain partner. For the partners the first pass reached,
                    // those hold their position from before that pass.
                    c.V0 = mem.ReadU16((c.S0 + 8u));
                    c.V1 = mem.ReadU16((c.S0 + 10u));
                    mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
                    mem.WriteU16((c.S0 + 22u), (ushort)c.V1);
                    c.V0 = mem.ReadU16((c.A0 + 20u));
                    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                    c.V0 = mem.ReadU16((c.A0 + 22u));
                    c.S1 = c.S1 + 1u;
                    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                    // S1 is incremented before the test, so the body runs 16 times, and both links
                    // are still followed on the last step.
                    c.V0 = unchecked((int)(c.S1) < 16) ? 1u : 0u;
                    c.S0 = mem.ReadU32((c.S0 + 0u));
                    c.A0 = mem.ReadU32((c.A0 + 0u));
                } while (c.V0 != 0u);
            }
            // The tail reloads RA, S2, S1 and S0 from SP+28, +24, +20 and +16 and releases 32
            // bytes. That frame must already exist on entry.
            c.RA = mem.ReadU32((c.SP + 28u));
            c.S2 = mem.ReadU32((c.SP + 24u));
            c.S1 = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Same as func_8016DD08 except that the halfword at S2+44 is incremented every time,
        /// without checking S2+144. It then runs the same two passes and frame unwind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8016DD18(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16((c.S2 + 44u));
            c.V0 = c.V0 + 1u;
            // The result is stored as 16 bits, so the counter wraps from 0xFFFF to 0.
            mem.WriteU16((c.S2 + 44u), (ushort)c.V0);
            // A zero at S2+142 skips both passes here too, leaving only S1 cleared.
            c.V0 = (uint)(short)mem.ReadU16((c.S2 + 142u));
            if (c.V0 == 0u)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                // The same start node at base + 52 * (word at S2+100) is used; index 3, for
                // example, is 156 bytes in.
                c.V0 = mem.ReadU32((c.S2 + 100u));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    // Inactive nodes, those with zero at +36, are skipped but still consume one of
                    // the four steps.
                    c.V0 = (uint)(short)mem.ReadU16((c.S0 + 36u));
                    if (c.V0 == 0u)
                    {
                        c.V1 = 8388608u;
                    }
                    else
                    {
                        c.V1 = 8388608u;
                        c.A0 = mem.ReadU32((c.S0 + 44u));
                        c.A2 = mem.ReadU16((c.S0 + 8u));
                        c.A3 = mem.ReadU16((c.S0 + 10u));
                        c.T0 = mem.ReadU16((c.S0 + 42u));
                        c.A1 = mem.ReadU32((c.S0 + 40u));
                        c.V0 = mem.ReadU16((c.S0 + 46u));
                        c.A1 = c.V1 - c.A1;
                        mem.WriteU16((c.S0 + 20u), (ushort)c.A2);
                        mem.WriteU16((c.S0 + 22u), (ushort)c.A3);
                        mem.WriteU16((c.S0 + 8u), (ushort)c.T0);
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                        c.RA = 2148982232u;
                        SoTN_main.ratan2(c, m);
                        // The same turn limiter: the angle moves at most 128 of 4096 units per
                        // call, always along the shorter direction.
                        c.V1 = mem.ReadU32((c.S0 + 32u));
                        c.V0 = c.V0 & 0xFFF;
                        c.V1 = c.V1 - c.V0;
                        if (unchecked((int)(c.V1) >= 0))
                        {
                            c.V0 = c.V1;
                        }
                        else
                        {
                            c.V0 = c.V1;
                            c.V0 = (uint)(0u - c.V0);
                        }
                        c.V0 = unchecked((int)(c.V0) < 2049) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            if (unchecked((int)(c.V1) < 0))
                            {
                                c.V1 = c.V1 + 4096u;
                            }
                            else
                            {
                                c.V1 = c.V1 - 4096u;
                            }
                        }
                        if (unchecked(((int)(c.V1)) < 0))
                        {
                            c.V0 = unchecked((int)(c.V1) < -128) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.V1 = 4294967168u;
                            }
                        }
                        else
                        {
                            c.V0 = unchecked((int)(c.V1) < 129) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V1 = 128u;
                            }
                        }
                        c.A0 = mem.ReadU32((c.S0 + 32u));
                        c.A0 = c.A0 - c.V1;
                        // The mask keeps the stored angle within 0..4095 after subtracting a
                        // negative turn, for example 4090 - (-20) = 4110, which becomes 14.
                        c.A0 = (uint)(c.A0 & 0xFFF);
                        mem.WriteU32((c.S0 + 32u), c.A0);
                        c.RA = 2148982352u;
                        SoTN_main.rcos(c, m);
                        c.A0 = mem.ReadU32((c.S0 + 32u));
                        c.V0 = c.V0 << 8;
                        mem.WriteU32((c.S0 + 24u), c.V0);
                        c.RA = 2148982368u;
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S2;
                        c.V0 = c.V0 << 8;
                        c.V0 = (uint)(0u - c.V0);
                        c.V1 = mem.ReadU32((c.S0 + 40u));
                        c.A1 = mem.ReadU32((c.S0 + 24u));
                        c.A2 = 0u;
                        mem.WriteU32((c.S0 + 28u), c.V0);
                        c.V0 = mem.ReadU32((c.S0 + 44u));
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU32((c.S0 + 40u), c.V1);
                        c.V1 = mem.ReadU32((c.S0 + 28u));
                        c.A1 = mem.ReadU16((c.S0 + 42u));
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32((c.S0 + 44u), c.V0);
                        // The entity fields at S2+2 and S2+6 end up holding the last active node's
                        // halfwords, because each active node overwrites them.
                        mem.WriteU16((c.S2 + 2u), (ushort)c.A1);
                        c.V0 = mem.ReadU16((c.S0 + 46u));
                        /* addiu $a1, $zero, 0x45 */
                        c.A1 = 69u;
                        mem.WriteU16((c.S2 + 6u), (ushort)c.V0);
                        c.RA = 2148982444u;
                        RicCreateEntFactoryFromEntity(c, m);
                        // Retirement is checked after the move, so a node still gets its factory
                        // call on the step where +44 turns negative.
                        c.V0 = mem.ReadU32((c.S0 + 44u));
                        if ((int)(c.V0) < 0)
                        {
                            c.V0 = mem.ReadU16((c.S0 + 50u));
                            mem.WriteU16((c.S0 + 36u), (ushort)0u);
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
                            c.V0 = mem.ReadU16((c.S2 + 144u));
                            c.V0 = c.V0 - 1u;
                            // Stored as 16 bits: decrementing 0 gives 0xFFFF.
                            mem.WriteU16((c.S2 + 144u), (ushort)c.V0);
                        }
                    }
                    c.S0 = mem.ReadU32((c.S0 + 0u));
                    c.S1 = c.S1 + 1u;
                    c.V0 = unchecked((int)(c.S1) < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
                // The second chain is rebuilt from S2+124 on every call, independent of how many
                // first-chain nodes were active.
                c.S1 = 0u;
                c.V0 = mem.ReadU32((c.S2 + 100u));
                c.S0 = mem.ReadU32((c.S2 + 124u));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.A0 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((c.S0 + 8u));
                    c.V1 = mem.ReadU16((c.S0 + 10u));
                    mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
                    mem.WriteU16((c.S0 + 22u), (ushort)c.V1);
                    c.V0 = mem.ReadU16((c.A0 + 20u));
                    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                    c.V0 = mem.ReadU16((c.A0 + 22u));
                    c.S1 = c.S1 + 1u;
                    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                    // The loop count is fixed at 16, unlike the four steps of the first pass.
                    c.V0 = unchecked((int)(c.S1) < 16) ? 1u : 0u;
                    c.S0 = mem.ReadU32((c.S0 + 0u));
                    c.A0 = mem.ReadU32((c.A0 + 0u));
                } while (c.V0 != 0u);
            }
            // Unwinds the same 32-byte frame as the other entry points, so the frame layout must
            // match.
            c.RA = mem.ReadU32((c.SP + 28u));
            c.S2 = mem.ReadU32((c.SP + 24u));
            c.S1 = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Counts up the halfword at S2+144. If the sign-extended new value is 5 or more, entity S2
        /// is destroyed and no node work is done. Below 5, it runs the shared node passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8016DD2C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = mem.ReadU16((c.S2 + 144u));
            c.V0 = c.V0 + 1u;
            // The counter is written back before the comparison, so it already holds the new value
            // if the entity is destroyed.
            mem.WriteU16((c.S2 + 144u), (ushort)c.V0);
            // Compared as a signed 16-bit value: a stored 4 becomes 5 and takes the destroy path,
            // while a stored 3 becomes 4 and continues.
            c.V0 = (uint)(short)c.V0;
            c.V0 = unchecked((int)(c.V0) < 5) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                // The destroy path hands the entity to DestroyEntity_ric in A0 and goes straight
                // to the frame unwind.
                c.A0 = c.S2;
                c.RA = 2148982104u;
                DestroyEntity_ric(c, m);
            }
            else
            {
                // On the continue path, S2+142 still decides whether any nodes are touched.
                c.V0 = (uint)(short)mem.ReadU16((c.S2 + 142u));
                if (c.V0 == 0u)
                {
                    c.S1 = 0u;
                }
                else
                {
                    c.S1 = 0u;
                    // The start node is again 52 bytes per index step past the constant base.
                    c.V0 = mem.ReadU32((c.S2 + 100u));
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 28652u;
                    c.S0 = c.V1 + c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Only nodes with a nonzero halfword at +36 are steered, moved and passed
                        // to the factory call.
                        c.V0 = (uint)(short)mem.ReadU16((c.S0 + 36u));
                        if (c.V0 == 0u)
                        {
                            c.V1 = 8388608u;
                        }
                        else
                        {
                            c.V1 = 8388608u;
                            c.A0 = mem.ReadU32((c.S0 + 44u));
                            c.A2 = mem.ReadU16((c.S0 + 8u));
                            c.A3 = mem.ReadU16((c.S0 + 10u));
                            c.T0 = mem.ReadU16((c.S0 + 42u));
                            c.A1 = mem.ReadU32((c.S0 + 40u));
                            c.V0 = mem.ReadU16((c.S0 + 46u));
                            c.A1 = c.V1 - c.A1;
                            mem.WriteU16((c.S0 + 20u), (ushort)c.A2);
                            mem.WriteU16((c.S0 + 22u), (ushort)c.A3);
                            mem.WriteU16((c.S0 + 8u), (ushort)c.T0);
                            mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                            c.RA = 2148982232u;
                            SoTN_main.ratan2(c, m);
                            // The turn toward the masked ratan2 target is folded into -2048..2048
                            // and then clamped to 128 units, exactly as in the other entry points.
                            c.V1 = mem.ReadU32((c.S0 + 32u));
                            c.V0 = c.V0 & 0xFFF;
                            c.V1 = c.V1 - c.V0;
                            if (unchecked((int)(c.V1) >= 0))
                            {
                                c.V0 = c.V1;
                            }
                            else
                            {
                                c.V0 = c.V1;
                                c.V0 = (uint)(0u - c.V0);
                            }
                            c.V0 = unchecked((int)(c.V0) < 2049) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                if (unchecked((int)(c.V1) < 0))
                                {
                                    c.V1 = c.V1 + 4096u;
                                }
                                else
                                {
                                    c.V1 = c.V1 - 4096u;
                                }
                            }
                            if (unchecked(((int)(c.V1)) < 0))
                            {
                                c.V0 = unchecked((int)(c.V1) < -128) ? 1u : 0u;
                                if (c.V0 != 0u)
                                {
                                    c.V1 = 4294967168u;
                                }
                            }
                            else
                            {
                                c.V0 = unchecked((int)(c.V1) < 129) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    c.V1 = 128u;
                                }
                            }
                            c.A0 = mem.ReadU32((c.S0 + 32u));
                            c.A0 = c.A0 - c.V1;
                            // The angle is kept to 12 bits before rcos and rsin read it.
                            c.A0 = (uint)(c.A0 & 0xFFF);
                            mem.WriteU32((c.S0 + 32u), c.A0);
                            c.RA = 2148982352u;
                            SoTN_main.rcos(c, m);
                            c.A0 = mem.ReadU32((c.S0 + 32u));
                            c.V0 = c.V0 << 8;
                            mem.WriteU32((c.S0 + 24u), c.V0);
                            c.RA = 2148982368u;
                            SoTN_main.rsin(c, m);
                            c.A0 = c.S2;
                            c.V0 = c.V0 << 8;
                            c.V0 = (uint)(0u - c.V0);
                            c.V1 = mem.ReadU32((c.S0 + 40u));
                            c.A1 = mem.ReadU32((c.S0 + 24u));
                            c.A2 = 0u;
                            mem.WriteU32((c.S0 + 28u), c.V0);
                            c.V0 = mem.ReadU32((c.S0 + 44u));
                            c.V1 = c.V1 + c.A1;
                            mem.WriteU32((c.S0 + 40u), c.V1);
                            c.V1 = mem.ReadU32((c.S0 + 28u));
                            c.A1 = mem.ReadU16((c.S0 + 42u));
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32((c.S0 + 44u), c.V0);
                            mem.WriteU16((c.S2 + 2u), (ushort)c.A1);
                            c.V0 = mem.ReadU16((c.S0 + 46u));
                            /* addiu $a1, $zero, 0x45 */
                            c.A1 = 69u;
                            mem.WriteU16((c.S2 + 6u), (ushort)c.V0);
                            c.RA = 2148982444u;
                            RicCreateEntFactoryFromEntity(c, m);
                            c.V0 = mem.ReadU32((c.S0 + 44u));
                            // A node retired here lowers S2+144 again, so within a single call the
                            // counter can rise at the top and fall in this loop.
                            if ((int)(c.V0) < 0)
                            {
                                c.V0 = mem.ReadU16((c.S0 + 50u));
                                mem.WriteU16((c.S0 + 36u), (ushort)0u);
                                c.V0 = c.V0 | 8u;
                                mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
                                c.V0 = mem.ReadU16((c.S2 + 144u));
                                c.V0 = c.V0 - 1u;
                                mem.WriteU16((c.S2 + 144u), (ushort)c.V0);
                            }
                        }
                        c.S0 = mem.ReadU32((c.S0 + 0u));
                        c.S1 = c.S1 + 1u;
                        c.V0 = unchecked((int)(c.S1) < 4) ? 1u : 0u;
                    } while (c.V0 != 0u);
                    c.S1 = 0u;
                    // The second pass copies positions into the 16-node chain at S2+124, pairing
                    // each node with the first-chain node reached by the same number of +0 links.
                    c.V0 = mem.ReadU32((c.S2 + 100u));
                    c.S0 = mem.ReadU32((c.S2 + 124u));
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 28652u;
                    c.A0 = c.V1 + c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16((c.S0 + 8u));
                        c.V1 = mem.ReadU16((c.S0 + 10u));
                        mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
                        mem.WriteU16((c.S0 + 22u), (ushort)c.V1);
                        c.V0 = mem.ReadU16((c.A0 + 20u));
                        mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                        c.V0 = mem.ReadU16((c.A0 + 22u));
                        c.S1 = c.S1 + 1u;
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                        // The body runs 16 times regardless of node state.
                        c.V0 = unchecked((int)(c.S1) < 16) ? 1u : 0u;
                        c.S0 = mem.ReadU32((c.S0 + 0u));
                        c.A0 = mem.ReadU32((c.A0 + 0u));
                    } while (c.V0 != 0u);
                }
            }
            c.RA = mem.ReadU32((c.SP + 28u));
            c.S2 = mem.ReadU32((c.SP + 24u));
            c.S1 = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Only destroys entity S2 and unwinds the frame; no counter or node work is done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8016DD50(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = c.S2;
            c.RA = 2148982104u;
            DestroyEntity_ric(c, m);
            // The same four-slot restore as the other entry points, so it needs the same 32-byte
            // frame.
            c.RA = mem.ReadU32((c.SP + 28u));
            c.S2 = mem.ReadU32((c.SP + 24u));
            c.S1 = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs the shared node passes with no counter change beforehand. The counter at S2+144 can
        /// still fall as nodes retire.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8016DD60(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // When S2+142 is zero, the call reduces to clearing S1 and popping the frame.
            c.V0 = (uint)(short)mem.ReadU16((c.S2 + 142u));
            if (c.V0 == 0u)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                // The word at S2+100 picks the start node at base + 52 * index; index 0 is the
                // base itself.
                c.V0 = mem.ReadU32((c.S2 + 100u));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    // Sign-extended test on +36: only an exact zero marks a node as inactive.
                    c.V0 = (uint)(short)mem.ReadU16((c.S0 + 36u));
                    if (c.V0 == 0u)
                    {
                        c.V1 = 8388608u;
                    }
                    else
                    {
                        c.V1 = 8388608u;
                        c.A0 = mem.ReadU32((c.S0 + 44u));
                        c.A2 = mem.ReadU16((c.S0 + 8u));
                        c.A3 = mem.ReadU16((c.S0 + 10u));
                        c.T0 = mem.ReadU16((c.S0 + 42u));
                        c.A1 = mem.ReadU32((c.S0 + 40u));
                        c.V0 = mem.ReadU16((c.S0 + 46u));
                        // 8388608 minus the word at +40 goes to ratan2 as its A1 argument, with
                        // the word at +44 in A0.
                        c.A1 = c.V1 - c.A1;
                        mem.WriteU16((c.S0 + 20u), (ushort)c.A2);
                        mem.WriteU16((c.S0 + 22u), (ushort)c.A3);
                        mem.WriteU16((c.S0 + 8u), (ushort)c.T0);
                        mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                        c.RA = 2148982232u;
                        SoTN_main.ratan2(c, m);
                        // Angle difference: the stored angle at +32 minus the 12-bit target.
                        c.V1 = mem.ReadU32((c.S0 + 32u));
                        c.V0 = c.V0 & 0xFFF;
                        c.V1 = c.V1 - c.V0;
                        if (unchecked((int)(c.V1) >= 0))
                        {
                            c.V0 = c.V1;
                        }
                        else
                        {
                            c.V0 = c.V1;
                            c.V0 = (uint)(0u - c.V0);
                        }
                        // Example with a small difference: stored 500 and target 450 give 50. That
                        // is under 2049 and within 128, so the angle becomes 450.
                        c.V0 = unchecked((int)(c.V0) < 2049) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            if (unchecked((int)(c.V1) < 0))
                            {
                                c.V1 = c.V1 + 4096u;
                            }
                            else
                            {
                                c.V1 = c.V1 - 4096u;
                            }
                        }
                        // A difference between -128 and 128 passes unchanged, so a nearby target
                        // is reached in one call.
                        if (unchecked(((int)(c.V1)) < 0))
                        {
                            c.V0 = unchecked((int)(c.V1) < -128) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.V1 = 4294967168u;
                            }
                        }
                        else
                        {
                            c.V0 = unchecked((int)(c.V1) < 129) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V1 = 128u;
                            }
                        }
                        c.A0 = mem.ReadU32((c.S0 + 32u));
                        c.A0 = c.A0 - c.V1;
                        c.A0 = (uint)(c.A0 & 0xFFF);
                        mem.WriteU32((c.S0 + 32u), c.A0);
                        c.RA = 2148982352u;
                        SoTN_main.rcos(c, m);
                        c.A0 = mem.ReadU32((c.S0 + 32u));
                        // The rcos result shifted left by 8 is kept at +24 and added to the word
                        // at +40.
                        c.V0 = c.V0 << 8;
                        mem.WriteU32((c.S0 + 24u), c.V0);
                        c.RA = 2148982368u;
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S2;
                        c.V0 = c.V0 << 8;
                        // The negated, shifted rsin result is kept at +28 and added to the word at
                        // +44.
                        c.V0 = (uint)(0u - c.V0);
                        c.V1 = mem.ReadU32((c.S0 + 40u));
                        c.A1 = mem.ReadU32((c.S0 + 24u));
                        c.A2 = 0u;
                        mem.WriteU32((c.S0 + 28u), c.V0);
                        c.V0 = mem.ReadU32((c.S0 + 44u));
                        c.V1 = c.V1 + c.A1;
                        mem.WriteU32((c.S0 + 40u), c.V1);
                        c.V1 = mem.ReadU32((c.S0 + 28u));
                        c.A1 = mem.ReadU16((c.S0 + 42u));
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32((c.S0 + 44u), c.V0);
                        // The halfwords at +42 and +46 are written to S2+2 and S2+6 before the
                        // factory call with A1 = 69.
                        mem.WriteU16((c.S2 + 2u), (ushort)c.A1);
                        c.V0 = mem.ReadU16((c.S0 + 46u));
                        /* addiu $a1, $zero, 0x45 */
                        c.A1 = 69u;
                        mem.WriteU16((c.S2 + 6u), (ushort)c.V0);
                        c.RA = 2148982444u;
                        RicCreateEntFactoryFromEntity(c, m);
                        // Retiring clears +36, sets the 8 bit at +50 and decrements S2+144.
                        c.V0 = mem.ReadU32((c.S0 + 44u));
                        if ((int)(c.V0) < 0)
                        {
                            c.V0 = mem.ReadU16((c.S0 + 50u));
                            mem.WriteU16((c.S0 + 36u), (ushort)0u);
                            c.V0 = c.V0 | 8u;
                            mem.WriteU16((c.S0 + 50u), (ushort)c.V0);
                            c.V0 = mem.ReadU16((c.S2 + 144u));
                            c.V0 = c.V0 - 1u;
                            mem.WriteU16((c.S2 + 144u), (ushort)c.V0);
                        }
                    }
                    // Four steps through the +0 links, whether or not each node was active.
                    c.S0 = mem.ReadU32((c.S0 + 0u));
                    c.S1 = c.S1 + 1u;
                    c.V0 = unchecked((int)(c.S1) < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
                // The first-chain start node is recomputed here because S0 and A0 were overwritten
                // during the first pass.
                c.S1 = 0u;
                c.V0 = mem.ReadU32((c.S2 + 100u));
                c.S0 = mem.ReadU32((c.S2 + 124u));
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.A0 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    // The second-chain node keeps its old +8/+10 in +20/+22 before taking its
                    // partner's +20/+22 into +8/+10.
                    c.V0 = mem.ReadU16((c.S0 + 8u));
                    c.V1 = mem.ReadU16((c.S0 + 10u));
                    mem.WriteU16((c.S0 + 20u), (ushort)c.V0);
                    mem.WriteU16((c.S0 + 22u), (ushort)c.V1);
                    c.V0 = mem.ReadU16((c.A0 + 20u));
                    mem.WriteU16((c.S0 + 8u), (ushort)c.V0);
                    c.V0 = mem.ReadU16((c.A0 + 22u));
                    c.S1 = c.S1 + 1u;
                    mem.WriteU16((c.S0 + 10u), (ushort)c.V0);
                    // After 16 steps, both S0 and A0 have followed 16 links.
                    c.V0 = unchecked((int)(c.S1) < 16) ? 1u : 0u;
                    c.S0 = mem.ReadU32((c.S0 + 0u));
                    c.A0 = mem.ReadU32((c.A0 + 0u));
                } while (c.V0 != 0u);
            }
            // Final unwind: reloads S0, S1, S2 and RA from the frame and adds 32 to SP.
            c.RA = mem.ReadU32((c.SP + 28u));
            c.S2 = mem.ReadU32((c.SP + 24u));
            c.S1 = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

    }
}
