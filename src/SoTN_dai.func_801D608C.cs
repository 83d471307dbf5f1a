/*
 * Updates an entity whose address is in S1, taking inputs and returning results only through the
 * CPU register context and the emulated memory. The first five methods each end by undoing a
 * 64-byte stack frame they never allocate, so they must only be entered with that frame already in
 * place. Four of them share one tail: call AnimateEntity_dai; unless bit 0x100 of the word at
 * S1+52 is set, place the three 188-byte blocks after the entity along a line at the entity's
 * angle; then walk a linked list from S1+148, lowering three bytes in each node. func_801D608C,
 * func_801D60A0 and func_801D60D4 do different work before that tail, and func_801D6344 is the
 * epilogue alone. EntityHuntingGirlAttack_dai is separate and builds its own 24-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai
{
    /// <summary>
    /// Increments the 16-bit counter at S1+46 unconditionally, then runs the shared animate, place
    /// and list tail. The halfword write wraps, so 0xFFFF becomes 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D608C(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = ps.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S1 + 46u, (ushort)(c.V0));
        // AnimateEntity_dai receives a fixed table address in A0 and the entity in A1. RA is
        // loaded with the address the callee would return to, as it is before every call here.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8476u;
        c.A1 = c.S1;
        c.RA = 2149409236u;
        AnimateEntity_dai(c, m);
        // Bit 0x100 of the flag word at S1+52, read after animation, skips the placement of the
        // three following blocks. The list walk at S1+148 still runs.
        c.V0 = ps.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            // Reads the angle at S1+30 and the origin from S1+2 and S1+6, both sign-extended. A
            // nonzero halfword at S1+20 mirrors the angle by negating it.
            c.S0 = ps.ReadU16(c.S1 + 30u);
            c.S5 = (uint)(short)ps.ReadU16(c.S1 + 2u);
            c.V0 = ps.ReadU16(c.S1 + 20u);
            c.S2 = (uint)(short)ps.ReadU16(c.S1 + 6u);
            if (c.V0 != 0u)
            {
                c.S0 = 0u - c.S0;
            }
            // Sign-extends the low 16 bits so that a negated or large angle becomes a proper
            // negative int. For example, 0xF000 becomes -4096, and 1024 negated becomes -1024.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149409300u;
            SoTN_main.rsin(c, m);
            // Computes 3*v0 shifted left 4, which is 48 times the sine. It is negated and then
            // arithmetically shifted right by 12, so S4 is the X step, -48*sin>>12. For example, a
            // sine of 2048 gives -98304>>12 = -24.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0u - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 2149409328u;
            SoTN_main.rcos(c, m);
            // Computes the Y step the same way from the cosine without negating it, so S3 =
            // 48*cos>>12.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            // S0 counts passes 1..3. A1 starts at S1+194, and both accumulators start at one step,
            // so pass k places its block at k steps from the origin.
            c.S0 = 1u;
            c.A1 = c.S1 + 194u;
            c.A0 = c.S3;
            c.V1 = c.S4;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Divides by 4, rounding toward zero. Negative values get 3 added before the
                // arithmetic shift. For example, -6 gives (-3)>>2 = -1 instead of -2, and with S4
                // = -24 the three X offsets are -6, -12 and -18.
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                // A1 moves in 188-byte strides, so A1-4 and A1 hit offsets 2 and 6 of each
                // following 188-byte block. These are the same offsets the origin was read from at
                // S1+2 and S1+6.
                ps.WriteU16(c.A1 - 4u, (ushort)(c.V0));
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                ps.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 = c.A0 + c.S3;
                c.V1 = c.V1 + c.S4;
                c.S0 = c.S0 + 1u;
                // Stops once S0 reaches 4, so exactly three blocks, at S1+188, S1+376 and S1+564,
                // receive positions.
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 188u;
            }
            c.A1 = c.A1 + 188u;
        }
        // The list head is the word at S1+148. Nodes are chained through the word at their offset
        // 0, and a zero link ends the walk, so an empty head skips it entirely.
        c.A1 = ps.ReadU32(c.S1 + 148u);
        if (c.A1 == 0u)
        {
            c.T0 = 2u;
        }
        else
        {
            c.T0 = 2u;
            c.T1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                // Only nodes whose byte at +43 equals 2 are processed. Others are passed over
                // unchanged.
                c.V0 = ps.ReadU8(c.A1 + 43u);
                if (c.V0 != c.T0)
                {
                    c.A3 = 0u;
                }
                else
                {
                    c.A3 = 0u;
                    c.A2 = 0u;
                    // Copies the word at +16 into +4 before the three bytes at +16..+18 are
                    // lowered. It then zeroes byte +7, so only the old values of those three bytes
                    // can make the copy nonzero.
                    c.V0 = ps.ReadU32(c.A1 + 16u);
                    c.V1 = c.A1 + 16u;
                    ps.WriteU32(c.A1 + 4u, c.V0);
                    ps.WriteU8(c.A1 + 7u, (byte)(0u));
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Subtracts from each of the three bytes the matching entry of a fixed
                        // three-byte table. A2 indexes the table and V1 walks the node's bytes.
                        c.A0 = ps.ReadU8(c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A2;
                        c.V0 = ps.ReadU8(c.At + 8508u);
                        c.A0 = c.A0 - c.V0;
                        // A negative result is clamped to 0. A3 becomes 1 when any result is 0 or
                        // more, so A3 stays 0 only when all three went negative. For example, 5-5
                        // sets A3, but 3-5 stores 0 and leaves it unset.
                        if ((int)c.A0 < 0)
                        {
                            c.A0 = 0u;
                        }
                        else
                        {
                            c.A3 = 1u;
                        }
                        ps.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 = c.A2 + 1u;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 1u;
                    }
                    c.V1 = c.V1 + 1u;
                    // The node is retired only when every subtraction went negative and the copy
                    // made at +4 was zero. Retiring writes 8 to the halfword at +50 and clears
                    // byte +43. For example, bytes 1,1,1 against a table of 2,2,2 drop to 0 but
                    // keep the node; the next pass finds the copy zero and retires it.
                    if (c.A3 == 0u)
                    {
                        c.V0 = ps.ReadU32(c.A1 + 4u);
                        if (c.V0 == 0u)
                        {
                            ps.WriteU16(c.A1 + 50u, (ushort)(c.T1));
                            ps.WriteU8(c.A1 + 43u, (byte)(0u));
                        }
                    }
                    // Sets byte +7 to 2 after the pass, replacing the 0 written for the copy.
                    ps.WriteU8(c.A1 + 7u, (byte)(c.T0));
                }
                c.A1 = ps.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // Reloads RA and S0..S5 from SP+32..SP+56 and releases 64 bytes of stack. This method did
        // not push that frame.
        c.RA = ps.ReadU32(c.SP + 56u);
        c.S5 = ps.ReadU32(c.SP + 52u);
        c.S4 = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// Calls HuntingGirlDrawSpirit_dai with A0 = byte at S1+135 plus 3 and A1 = 2. Only a nonzero
    /// result changes the entity before the shared tail runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D60A0(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A0 = ps.ReadU8(c.S1 + 135u);
        c.A1 = 2u;
        c.A0 = c.A0 + 3u;
        c.RA = 2149408944u;
        HuntingGirlDrawSpirit_dai(c, m);
        // On a nonzero result, sets the top bit of the flag word at S1+52 and increments the
        // counter at S1+46. Unlike func_801D608C, the counter does not advance when the result is
        // zero.
        if (c.V0 == 0u)
        {
            c.A0 = 2147483648u;
        }
        else
        {
            c.A0 = 2147483648u;
            c.V0 = ps.ReadU16(c.S1 + 46u);
            c.V1 = ps.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | c.A0;
            ps.WriteU32(c.S1 + 52u, c.V1);
            ps.WriteU16(c.S1 + 46u, (ushort)(c.V0));
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8476u;
        c.A1 = c.S1;
        c.RA = 2149409236u;
        AnimateEntity_dai(c, m);
        c.V0 = ps.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            // From here the code matches the shared tail: a mirrored angle, steps of 48*sin and
            // 48*cos shifted right 12, and three blocks placed at 188-byte strides.
            c.S0 = ps.ReadU16(c.S1 + 30u);
            c.S5 = (uint)(short)ps.ReadU16(c.S1 + 2u);
            c.V0 = ps.ReadU16(c.S1 + 20u);
            c.S2 = (uint)(short)ps.ReadU16(c.S1 + 6u);
            if (c.V0 != 0u)
            {
                c.S0 = 0u - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149409300u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0u - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 2149409328u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.S0 = 1u;
            c.A1 = c.S1 + 194u;
            c.A0 = c.S3;
            c.V1 = c.S4;
            while (true)
            {
                Interrupts.Poll(c, m);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                ps.WriteU16(c.A1 - 4u, (ushort)(c.V0));
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                ps.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 = c.A0 + c.S3;
                c.V1 = c.V1 + c.S4;
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 188u;
            }
            c.A1 = c.A1 + 188u;
        }
        // Walks the same node list from S1+148. It lowers the three bytes at +16 of each node
        // whose byte +43 is 2 and retires the node once it was already at zero.
        c.A1 = ps.ReadU32(c.S1 + 148u);
        if (c.A1 == 0u)
        {
            c.T0 = 2u;
        }
        else
        {
            c.T0 = 2u;
            c.T1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A1 + 43u);
                if (c.V0 != c.T0)
                {
                    c.A3 = 0u;
                }
                else
                {
                    c.A3 = 0u;
                    c.A2 = 0u;
                    c.V0 = ps.ReadU32(c.A1 + 16u);
                    c.V1 = c.A1 + 16u;
                    ps.WriteU32(c.A1 + 4u, c.V0);
                    ps.WriteU8(c.A1 + 7u, (byte)(0u));
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = ps.ReadU8(c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A2;
                        c.V0 = ps.ReadU8(c.At + 8508u);
                        c.A0 = c.A0 - c.V0;
                        if ((int)c.A0 < 0)
                        {
                            c.A0 = 0u;
                        }
                        else
                        {
                            c.A3 = 1u;
                        }
                        ps.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 = c.A2 + 1u;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 1u;
                    }
                    c.V1 = c.V1 + 1u;
                    if (c.A3 == 0u)
                    {
                        c.V0 = ps.ReadU32(c.A1 + 4u);
                        if (c.V0 == 0u)
                        {
                            ps.WriteU16(c.A1 + 50u, (ushort)(c.T1));
                            ps.WriteU8(c.A1 + 43u, (byte)(0u));
                        }
                    }
                    ps.WriteU8(c.A1 + 7u, (byte)(c.T0));
                }
                c.A1 = ps.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // Restores the registers saved at SP+32..SP+56 and drops the 64-byte frame built by the
        // routine this continues.
        c.RA = ps.ReadU32(c.SP + 56u);
        c.S5 = ps.ReadU32(c.SP + 52u);
        c.S4 = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// Calls MoveEntity_dai and advances the word at S1+12 by 4096. On one global value in eight it
    /// also plays a sound and spawns a child near the entity. The shared tail then runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D60D4(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.RA = 2149408988u;
        MoveEntity_dai(c, m);
        c.V0 = ps.ReadU32(c.S1 + 12u);
        c.V1 = 2147745792u;
        c.V1 = ps.ReadU32(c.V1 - 13928u);
        // The word at S1+12 gets 4096 added in both branches. The branch only decides whether the
        // spawn runs.
        c.V0 = c.V0 + 4096u;
        // Only the low three bits of the global word are tested. A value of 16 gives 0 and spawns;
        // 17 through 23 do not.
        c.V1 = c.V1 & 7u;
        if (c.V1 != 0u)
        {
            ps.WriteU32(c.S1 + 12u, c.V0);
        }
        else
        {
            ps.WriteU32(c.S1 + 12u, c.V0);
            // Passes sound id 1681 in A0 to PlaySfxPositional_dai.
            c.A0 = 1681u;
            c.RA = 2149409024u;
            PlaySfxPositional_dai(c, m);
            // AllocEntity_dai receives a start address in A0 and that address plus 6016 in A1. A
            // zero result means no entity was obtained, and the spawn is skipped.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149409040u;
            AllocEntity_dai(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0u)
            {
                c.A0 = 6u;
            }
            else
            {
                // CreateEntityFromEntity_dai gets 6 in A0, the source entity S1 in A1 and the new
                // entity S2 in A2.
                c.A0 = 6u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149409064u;
                CreateEntityFromEntity_dai(c, m);
                // Rebuilds the mirrored angle and the X and Y steps exactly as in the shared tail.
                // The new entity is then displaced along the same line.
                c.V0 = ps.ReadU16(c.S1 + 20u);
                c.S0 = ps.ReadU16(c.S1 + 30u);
                if (c.V0 != 0u)
                {
                    c.S0 = 0u - c.S0;
                }
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149409100u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = 0u - c.V1;
                c.S4 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S0;
                c.RA = 2149409128u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.S3 = (uint)((int)c.V1 >> 12);
                c.RA = 2149409148u;
                // Random_dai's result masked with 3 selects 0 to 3 steps. A count of 0 leaves the
                // new entity's position unchanged by the offsets below.
                Random_dai(c, m);
                c.A0 = c.V0 & 3u;
                {
                    // Multiplies the X step by the step count into LO and HI. Only LO is used.
                    var r = (long)(int)c.S4 * (long)(int)c.A0;
                    c.LO = (uint)r;
                    c.HI = (uint)(r >> 32);
                }
                c.V1 = c.LO;
                // The second multiply is issued in both branches. The +3 rounding bias applies
                // only to the first product in V1, which is divided by 4 toward zero as in the
                // tail.
                if ((int)c.V1 >= 0)
                {
                    {
                        var r = (long)(int)c.S3 * (long)(int)c.A0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);
                    }
                }
                else
                {
                    {
                        var r = (long)(int)c.S3 * (long)(int)c.A0;
                        c.LO = (uint)r;
                        c.HI = (uint)(r >> 32);
                    }
                    c.V1 = c.V1 + 3u;
                }
                // Adds the X offset to the halfword at S2+2. For example, with S4 = -24 and two
                // steps, -48 becomes (-45)>>2 = -12.
                c.V0 = ps.ReadU16(c.S2 + 2u);
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V0 + c.V1;
                // Takes the Y product from LO and applies the same rounding before it is added to
                // S2+6.
                c.V1 = c.LO;
                if ((int)c.V1 >= 0)
                {
                    ps.WriteU16(c.S2 + 2u, (ushort)(c.V0));
                }
                else
                {
                    ps.WriteU16(c.S2 + 2u, (ushort)(c.V0));
                    c.V1 = c.V1 + 3u;
                }
                c.V0 = ps.ReadU16(c.S2 + 6u);
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            }
        }
        // Runs the shared tail: animate, place the three following blocks unless bit 0x100 of
        // S1+52 is set, then walk the node list.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8476u;
        c.A1 = c.S1;
        c.RA = 2149409236u;
        AnimateEntity_dai(c, m);
        c.V0 = ps.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            c.S0 = ps.ReadU16(c.S1 + 30u);
            c.S5 = (uint)(short)ps.ReadU16(c.S1 + 2u);
            c.V0 = ps.ReadU16(c.S1 + 20u);
            c.S2 = (uint)(short)ps.ReadU16(c.S1 + 6u);
            if (c.V0 != 0u)
            {
                c.S0 = 0u - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149409300u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0u - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 2149409328u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.S0 = 1u;
            c.A1 = c.S1 + 194u;
            c.A0 = c.S3;
            c.V1 = c.S4;
            while (true)
            {
                Interrupts.Poll(c, m);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                ps.WriteU16(c.A1 - 4u, (ushort)(c.V0));
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                ps.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 = c.A0 + c.S3;
                c.V1 = c.V1 + c.S4;
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 188u;
            }
            c.A1 = c.A1 + 188u;
        }
        // Processes the node list from S1+148 under the same rule: subtract the table bytes, clamp
        // at 0, and retire the node once it is already at zero.
        c.A1 = ps.ReadU32(c.S1 + 148u);
        if (c.A1 == 0u)
        {
            c.T0 = 2u;
        }
        else
        {
            c.T0 = 2u;
            c.T1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A1 + 43u);
                if (c.V0 != c.T0)
                {
                    c.A3 = 0u;
                }
                else
                {
                    c.A3 = 0u;
                    c.A2 = 0u;
                    c.V0 = ps.ReadU32(c.A1 + 16u);
                    c.V1 = c.A1 + 16u;
                    ps.WriteU32(c.A1 + 4u, c.V0);
                    ps.WriteU8(c.A1 + 7u, (byte)(0u));
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = ps.ReadU8(c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A2;
                        c.V0 = ps.ReadU8(c.At + 8508u);
                        c.A0 = c.A0 - c.V0;
                        if ((int)c.A0 < 0)
                        {
                            c.A0 = 0u;
                        }
                        else
                        {
                            c.A3 = 1u;
                        }
                        ps.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 = c.A2 + 1u;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 1u;
                    }
                    c.V1 = c.V1 + 1u;
                    if (c.A3 == 0u)
                    {
                        c.V0 = ps.ReadU32(c.A1 + 4u);
                        if (c.V0 == 0u)
                        {
                            ps.WriteU16(c.A1 + 50u, (ushort)(c.T1));
                            ps.WriteU8(c.A1 + 43u, (byte)(0u));
                        }
                    }
                    ps.WriteU8(c.A1 + 7u, (byte)(c.T0));
                }
                c.A1 = ps.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // Reloads the saved registers and drops 64 bytes of stack.
        c.RA = ps.ReadU32(c.SP + 56u);
        c.S5 = ps.ReadU32(c.SP + 52u);
        c.S4 = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// Runs only the shared tail, with no extra work before it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D61C4(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8476u;
        c.A1 = c.S1;
        c.RA = 2149409236u;
        AnimateEntity_dai(c, m);
        c.V0 = ps.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            // Places the three 188-byte blocks after S1 at one, two and three steps along the
            // mirrored angle from S1+2 and S1+6.
            c.S0 = ps.ReadU16(c.S1 + 30u);
            c.S5 = (uint)(short)ps.ReadU16(c.S1 + 2u);
            c.V0 = ps.ReadU16(c.S1 + 20u);
            c.S2 = (uint)(short)ps.ReadU16(c.S1 + 6u);
            if (c.V0 != 0u)
            {
                c.S0 = 0u - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149409300u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.V1 = 0u - c.V1;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 2149409328u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.S0 = 1u;
            c.A1 = c.S1 + 194u;
            c.A0 = c.S3;
            c.V1 = c.S4;
            while (true)
            {
                Interrupts.Poll(c, m);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S5 + c.V0;
                ps.WriteU16(c.A1 - 4u, (ushort)(c.V0));
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.S2 + c.V0;
                ps.WriteU16(c.A1, (ushort)(c.V0));
                c.A0 = c.A0 + c.S3;
                c.V1 = c.V1 + c.S4;
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 188u;
            }
            c.A1 = c.A1 + 188u;
        }
        // Walks the list from S1+148 and lowers the three bytes of each node whose byte +43 is 2.
        c.A1 = ps.ReadU32(c.S1 + 148u);
        if (c.A1 == 0u)
        {
            c.T0 = 2u;
        }
        else
        {
            c.T0 = 2u;
            c.T1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU8(c.A1 + 43u);
                if (c.V0 != c.T0)
                {
                    c.A3 = 0u;
                }
                else
                {
                    c.A3 = 0u;
                    c.A2 = 0u;
                    c.V0 = ps.ReadU32(c.A1 + 16u);
                    c.V1 = c.A1 + 16u;
                    ps.WriteU32(c.A1 + 4u, c.V0);
                    ps.WriteU8(c.A1 + 7u, (byte)(0u));
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = ps.ReadU8(c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A2;
                        c.V0 = ps.ReadU8(c.At + 8508u);
                        c.A0 = c.A0 - c.V0;
                        if ((int)c.A0 < 0)
                        {
                            c.A0 = 0u;
                        }
                        else
                        {
                            c.A3 = 1u;
                        }
                        ps.WriteU8(c.V1, (byte)(c.A0));
                        c.A2 = c.A2 + 1u;
                        c.V0 = (uint)((int)c.A2 < 3 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 1u;
                    }
                    c.V1 = c.V1 + 1u;
                    if (c.A3 == 0u)
                    {
                        c.V0 = ps.ReadU32(c.A1 + 4u);
                        if (c.V0 == 0u)
                        {
                            ps.WriteU16(c.A1 + 50u, (ushort)(c.T1));
                            ps.WriteU8(c.A1 + 43u, (byte)(0u));
                        }
                    }
                    ps.WriteU8(c.A1 + 7u, (byte)(c.T0));
                }
                c.A1 = ps.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // Restores RA and S0..S5 and releases the 64-byte frame.
        c.RA = ps.ReadU32(c.SP + 56u);
        c.S5 = ps.ReadU32(c.SP + 52u);
        c.S4 = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// Epilogue alone: reloads RA and S0..S5 from SP+32..SP+56 and pops 64 bytes. It must be
    /// entered with that frame in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D6344(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.RA = ps.ReadU32(c.SP + 56u);
        c.S5 = ps.ReadU32(c.SP + 52u);
        c.S4 = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// Takes the entity in A0 and keeps it in S0, which is saved on a 24-byte frame along with RA.
    /// It initializes the entity on first entry and sets the halfword at +64 from the value kept at
    /// +164. It calls a fixed dispatch target unless another entity, found by index, has 61 at +38.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHuntingGirlAttack_dai(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        // A zero halfword at +44 marks the first entry. InitializeEntity_dai then runs with a
        // fixed table address, and the entity's starting values are set.
        c.V0 = ps.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2708u;
            c.RA = 2149409692u;
            InitializeEntity_dai(c, m);
            // Saves the sign-extended halfword at +64 into the word at +164 before +64 is
            // rewritten below. The value at +164 is the base used on every entry.
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 64u);
            c.V0 = 2u;
            ps.WriteU8(c.S0 + 71u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 70u, (byte)(c.V0));
            c.V0 = 1u;
            ps.WriteU16(c.S0 + 60u, (ushort)(c.V0));
            ps.WriteU32(c.S0 + 164u, c.V1);
        }
        // If bit 0 or bit 2 of the global word is set, +64 gets double the saved base; otherwise
        // it gets the base. The write is 16-bit, so a base above 0x7FFF loses its top bit when
        // doubled.
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 12076u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u)
        {
            c.V0 = ps.ReadU16(c.S0 + 164u);
            c.V0 = c.V0 << 1;
        }
        else
        {
            c.V0 = ps.ReadU16(c.S0 + 164u);
        }
        ps.WriteU16(c.S0 + 64u, (ushort)(c.V0));
        // Computes 188 times the halfword at +48 as (3v shifted left 4, minus v) shifted left 2,
        // which is 47v*4. This selects the 188-byte block that many slots before this entity; +48
        // = 2 reaches 376 bytes back.
        c.V1 = ps.ReadU16(c.S0 + 48u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 - c.V0;
        c.V1 = ps.ReadU16(c.V0 + 38u);
        c.V0 = 61u;
        // The dispatch call, with this entity in A0, is skipped only when that block's halfword at
        // +38 equals 61.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149409824u;
            Dispatcher.Call(c, m, 2149356448u);
        }
        // Restores RA and S0 and pops the 24-byte frame this method pushed.
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

}
