using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_no4(CpuContext c, IMemory m)
        {
            // The explicit cast throws InvalidCastException if the IMemory passed in is not a
            // PSMemory, so callers must hand in that implementation.
            PSMemory mem = (PSMemory)m;
            // An 88-byte frame: SP+16 up to SP+55 is the result buffer the probe fills, and SP+56
            // through SP+80 hold the saved S0–S5 and RA.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 56u, c.S0);
            // The argument is parked in S0 so it survives the MoveEntity_no4 call; A0 itself is
            // passed on unchanged to that call.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.RA = 2149392760u;
            MoveEntity_no4(c, m);
            // S2, S4 and S5 are the addends that, together with the direction in S0, make up the
            // returned byte; each stays zero unless a probe result sets it.
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // Only the low two bits of the argument choose the case, so 5 behaves like 1 and 6
            // like 2. The next line's mask of 255 leaves that 0–3 value unchanged.
            c.S0 = c.S0 & 3u;
            c.V1 = c.S0 & 255u;
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                // S1 receives the flag halfword from the probe buffer; while it stays zero every
                // flag test at the end fails and S4 and S5 stay zero.
                c.S1 = 0u;
                // A2 points the probe at the stack buffer it fills, and A3 is passed as zero.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                // S3 holds the address of the slot containing the probe function pointer, so the
                // second probe in this case can reload it without recomputing.
                c.S3 = 2147745792u;
                c.S3 = c.S3 - 14404u;
                // The halfword at +6 is moved up by 3 and written back before probing, so the
                // shift persists whether or not anything is found.
                c.A1 = mem.ReadU16(c.V0 + 6u);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
                c.A1 = c.A1 - 3u;
                mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
                // Shifting left 16 then arithmetic right 16 sign-extends the 16-bit coordinate;
                // for example 0xFFFE becomes 0xFFFFFFFE, that is -2.
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149393172u;
                // Indirect call through the loaded pointer with A0 = the signed halfword at +2 and
                // A1 = the adjusted +6 value. The result lands in the stack buffer.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                // A zero first word in the buffer takes the branch that sets S2 to 128; anything
                // else leads to a second, offset probe.
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16u;
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    c.S2 = 128u;
                    c.V0 = mem.ReadU32(c.A0);
                    c.V1 = mem.ReadU32(c.A0 + 8u);
                    c.A1 = mem.ReadU32(c.A0 + 8u);
                    // The word at +8 is subtracted from the word at +0. Its sign then picks the
                    // new direction: 2 when it is zero or negative, 3 when positive.
                    c.V0 = c.V0 - c.V1;
                    if ((int)c.A1 <= 0)
                    {
                        mem.WriteU32(c.A0, c.V0);
                        c.S0 = 2u;
                        // The negation makes a non-positive +8 non-negative, for example -5
                        // becomes 5, before it is moved below.
                        c.V0 = 0u - c.A1;
                        mem.WriteU32(c.A0 + 8u, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.A0, c.V0);
                        c.S0 = 3u;
                    }
                    // The global pointer is reread, and +8 is moved into +12 negated while +8 is
                    // cleared. Tracing -5 through it: +8 becomes 5, then +12 becomes -5 and +8
                    // becomes 0.
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 - 15432u);
                    c.V0 = mem.ReadU32(c.V1 + 8u);
                    mem.WriteU32(c.V1 + 8u, 0u);
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.V1 + 12u, c.V0);
                    // S1 is still zero on this path, so V0 is zero and none of the flag bits below
                    // add anything.
                    c.V0 = c.S1 & 32768u;
                }
                else
                {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                    // The first halfword of the probe buffer is kept in S1 as the flag word the
                    // tail of the method decodes.
                    c.S1 = mem.ReadU16(c.SP + 16u);
                    // SP+48 is offset 32 into the probe buffer. That halfword is added to +6 and
                    // written back, and the second probe is made 4 units further along.
                    c.V1 = mem.ReadU16(c.SP + 48u);
                    c.A1 = mem.ReadU16(c.V0 + 6u);
                    c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
                    c.A1 = c.A1 + c.V1;
                    mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
                    c.A1 = c.A1 + 4u;
                    c.A1 = c.A1 << 16;
                    c.V0 = mem.ReadU32(c.S3);
                    // Same 16-bit sign extension as before the first probe, applied here to +6
                    // plus 4.
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149393248u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    // Only bit 1 of the second probe's result word triggers an adjustment; when it
                    // is clear, the fields and S0 keep their current values.
                    c.V0 = c.V0 & 2u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S1 & 32768u;
                    }
                    else
                    {
                        c.V0 = c.S1 & 32768u;
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 - 15432u);
                        c.V0 = mem.ReadU32(c.V1 + 8u);
                        // The sign of +8 again picks the direction (3 when zero or negative, 2
                        // when positive), and S2 becomes 64 to mark this second-probe outcome.
                        if ((int)c.V0 <= 0)
                        {
                            c.S2 = 64u;
                            c.S0 = 3u;
                            c.V0 = 0u - c.V0;
                            mem.WriteU32(c.V1 + 8u, c.V0);
                        }
                        else
                        {
                            c.S2 = 64u;
                            c.S0 = 2u;
                        }
                        // Here +12 receives the value of +8 as it stands after the optional
                        // negation, not negated again, and +8 is cleared.
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.V1 = mem.ReadU32(c.V0 + 8u);
                        mem.WriteU32(c.V0 + 8u, 0u);
                        mem.WriteU32(c.V0 + 12u, c.V1);
                        c.V0 = c.S1 & 32768u;
                    }
                }
            }
            else
            {
                c.S1 = 0u;
                // A signed less-than-2 test splits the remaining direction values into the pair 0
                // and 1 and the pair 2 and 3.
                c.V0 = (uint)((int)c.V1 < (int)2u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // Direction 0 mirrors direction 1 with the first probe shifted +3 instead of
                    // -3 along +6.
                    if (c.V1 == 0u)
                    {
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.S3 = 2147745792u;
                        c.S3 = c.S3 - 14404u;
                        c.A1 = mem.ReadU16(c.V0 + 6u);
                        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
                        c.A1 = c.A1 + 3u;
                        mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
                        c.A1 = c.A1 << 16;
                        c.V0 = mem.ReadU32(c.S3);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149392904u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        if (c.V0 == 0u)
                        {
                            c.A2 = c.SP + 16u;
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            // As in direction 1, the sign of +8 picks S0 (2 or 3) after +8 is
                            // subtracted from the word at +0.
                            c.S2 = 128u;
                            c.V0 = mem.ReadU32(c.A0);
                            c.V1 = mem.ReadU32(c.A0 + 8u);
                            c.A1 = mem.ReadU32(c.A0 + 8u);
                            c.V0 = c.V0 - c.V1;
                            if ((int)c.A1 <= 0)
                            {
                                mem.WriteU32(c.A0, c.V0);
                                c.S0 = 2u;
                                c.V0 = 0u - c.A1;
                                mem.WriteU32(c.A0 + 8u, c.V0);
                            }
                            else
                            {
                                mem.WriteU32(c.A0, c.V0);
                                c.S0 = 3u;
                            }
                            // Unlike direction 1's matching branch, +12 takes the value of +8
                            // (after the optional negation) without negating it.
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                            c.V1 = mem.ReadU32(c.V0 + 8u);
                            mem.WriteU32(c.V0 + 8u, 0u);
                            mem.WriteU32(c.V0 + 12u, c.V1);
                            c.V0 = c.S1 & 32768u;
                        }
                        else
                        {
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                            c.S1 = mem.ReadU16(c.SP + 16u);
                            // For this direction the extra distance comes from buffer offset 24,
                            // and the second probe is made 4 units back rather than forward.
                            c.V1 = mem.ReadU16(c.SP + 40u);
                            c.A1 = mem.ReadU16(c.V0 + 6u);
                            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
                            c.A1 = c.A1 + c.V1;
                            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
                            c.A1 = c.A1 - 4u;
                            c.A1 = c.A1 << 16;
                            c.V0 = mem.ReadU32(c.S3);
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.RA = 2149392980u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 2u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S1 & 32768u;
                            }
                            else
                            {
                                c.V0 = c.S1 & 32768u;
                                c.V1 = 2147942400u;
                                c.V1 = mem.ReadU32(c.V1 - 15432u);
                                c.V0 = mem.ReadU32(c.V1 + 8u);
                                // When +8 is zero or negative it is negated and reread, so V0 ends
                                // up holding the now non-negative value. Otherwise V0 keeps what
                                // was read just above.
                                if ((int)c.V0 <= 0)
                                {
                                    c.S2 = 64u;
                                    c.S0 = 3u;
                                    c.V0 = 0u - c.V0;
                                    mem.WriteU32(c.V1 + 8u, c.V0);
                                    c.V1 = 2147942400u;
                                    c.V1 = mem.ReadU32(c.V1 - 15432u);
                                    c.V0 = mem.ReadU32(c.V1 + 8u);
                                }
                                else
                                {
                                    c.S2 = 64u;
                                    c.S0 = 2u;
                                }
                                // +8 is cleared and +12 receives the negation of V0. With +8 = -7
                                // that gives +8 = 7 after the flip, then +12 = -7.
                                mem.WriteU32(c.V1 + 8u, 0u);
                                c.V0 = 0u - c.V0;
                                mem.WriteU32(c.V1 + 12u, c.V0);
                                c.V0 = c.S1 & 32768u;
                            }
                        }
                    }
                    else
                    {
                        c.A2 = c.SP + 16u;
                        c.V0 = c.S1 & 32768u;
                    }
                }
                else
                {
                    // Directions 2 and 3 work on the other axis: the halfword at +2 is shifted and
                    // passed in A0, while the signed +6 goes unchanged in A1.
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 - 15432u);
                        c.S3 = 2147745792u;
                        c.S3 = c.S3 - 14404u;
                        c.A0 = mem.ReadU16(c.V0 + 2u);
                        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
                        // The +2 coordinate moves by +3 and is written back before the probe.
                        c.A0 = c.A0 + 3u;
                        mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
                        c.A0 = c.A0 << 16;
                        c.V0 = mem.ReadU32(c.S3);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.RA = 2149393492u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16u);
                        if (c.V0 == 0u)
                        {
                            c.A2 = c.SP + 16u;
                            c.A0 = 2147942400u;
                            c.A0 = mem.ReadU32(c.A0 - 15432u);
                            c.S2 = 128u;
                            // In this axis the word at +12 is subtracted from the word at +4. The
                            // sign of +12 picks S0: 0 when zero or negative, 1 when positive.
                            c.V0 = mem.ReadU32(c.A0 + 4u);
                            c.V1 = mem.ReadU32(c.A0 + 12u);
                            c.A1 = mem.ReadU32(c.A0 + 12u);
                            c.V0 = c.V0 - c.V1;
                            if ((int)c.A1 <= 0)
                            {
                                mem.WriteU32(c.A0 + 4u, c.V0);
                                c.S0 = 0u;
                                c.V0 = 0u - c.A1;
                                mem.WriteU32(c.A0 + 12u, c.V0);
                            }
                            else
                            {
                                mem.WriteU32(c.A0 + 4u, c.V0);
                                c.S0 = 1u;
                            }
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                            // +8 takes the value of +12 unchanged and +12 is cleared.
                            c.V1 = mem.ReadU32(c.V0 + 12u);
                            mem.WriteU32(c.V0 + 12u, 0u);
                            mem.WriteU32(c.V0 + 8u, c.V1);
                            c.V0 = c.S1 & 32768u;
                        }
                        else
                        {
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                            c.S1 = mem.ReadU16(c.SP + 16u);
                            // Buffer offset 20 supplies the extra distance for this direction, and
                            // the second probe is made 4 units back along +2.
                            c.V1 = mem.ReadU16(c.SP + 36u);
                            c.A0 = mem.ReadU16(c.V0 + 2u);
                            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
                            c.A0 = c.A0 + c.V1;
                            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
                            c.A0 = c.A0 - 4u;
                            c.A0 = c.A0 << 16;
                            c.V0 = mem.ReadU32(c.S3);
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.RA = 2149393568u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            // Directions 2 and 3 test bit 0 of the second result word where
                            // directions 0 and 1 test bit 1.
                            c.V0 = c.V0 & 1u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S1 & 32768u;
                            }
                            else
                            {
                                c.V0 = c.S1 & 32768u;
                                c.V1 = 2147942400u;
                                c.V1 = mem.ReadU32(c.V1 - 15432u);
                                c.V0 = mem.ReadU32(c.V1 + 12u);
                                // The sign of +12 picks S0 (1 when zero or negative, 0 when
                                // positive); after an optional negation the value is reread into
                                // V0.
                                if ((int)c.V0 <= 0)
                                {
                                    c.S2 = 64u;
                                    c.S0 = 1u;
                                    c.V0 = 0u - c.V0;
                                    mem.WriteU32(c.V1 + 12u, c.V0);
                                    c.V1 = 2147942400u;
                                    c.V1 = mem.ReadU32(c.V1 - 15432u);
                                    c.V0 = mem.ReadU32(c.V1 + 12u);
                                }
                                else
                                {
                                    c.S2 = 64u;
                                    c.S0 = 0u;
                                }
                                // +12 is cleared and +8 receives the negation of the (now
                                // non-negative, if negated) +12 value.
                                mem.WriteU32(c.V1 + 12u, 0u);
                                c.V0 = 0u - c.V0;
                                mem.WriteU32(c.V1 + 8u, c.V0);
                                c.V0 = c.S1 & 32768u;
                            }
                        }
                    }
                    else
                    {
                        c.V0 = 3u;
                        if (c.V1 == c.V0)
                        {
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU32(c.V0 - 15432u);
                            c.S3 = 2147745792u;
                            c.S3 = c.S3 - 14404u;
                            c.A0 = mem.ReadU16(c.V0 + 2u);
                            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
                            // Direction 3 shifts +2 by -3, the opposite of direction 2.
                            c.A0 = c.A0 - 3u;
                            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
                            c.A0 = c.A0 << 16;
                            c.V0 = mem.ReadU32(c.S3);
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.RA = 2149393756u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 16u);
                            if (c.V0 == 0u)
                            {
                                c.A2 = c.SP + 16u;
                                c.A0 = 2147942400u;
                                c.A0 = mem.ReadU32(c.A0 - 15432u);
                                c.S2 = 128u;
                                c.V0 = mem.ReadU32(c.A0 + 4u);
                                c.V1 = mem.ReadU32(c.A0 + 12u);
                                c.A1 = mem.ReadU32(c.A0 + 12u);
                                c.V0 = c.V0 - c.V1;
                                if ((int)c.A1 <= 0)
                                {
                                    mem.WriteU32(c.A0 + 4u, c.V0);
                                    c.S0 = 0u;
                                    c.V0 = 0u - c.A1;
                                    mem.WriteU32(c.A0 + 12u, c.V0);
                                }
                                else
                                {
                                    mem.WriteU32(c.A0 + 4u, c.V0);
                                    c.S0 = 1u;
                                }
                                // Here +8 receives the negation of +12 after the optional flip,
                                // and +12 is cleared.
                                c.V1 = 2147942400u;
                                c.V1 = mem.ReadU32(c.V1 - 15432u);
                                c.V0 = mem.ReadU32(c.V1 + 12u);
                                mem.WriteU32(c.V1 + 12u, 0u);
                                c.V0 = 0u - c.V0;
                                mem.WriteU32(c.V1 + 8u, c.V0);
                                c.V0 = c.S1 & 32768u;
                            }
                            else
                            {
                                c.A2 = c.SP + 16u;
                                c.A3 = 0u;
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU32(c.V0 - 15432u);
                                c.S1 = mem.ReadU16(c.SP + 16u);
                                // Buffer offset 28 supplies the extra distance, and the second
                                // probe is made 4 units forward along +2.
                                c.V1 = mem.ReadU16(c.SP + 44u);
                                c.A0 = mem.ReadU16(c.V0 + 2u);
                                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
                                c.A0 = c.A0 + c.V1;
                                mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
                                c.A0 = c.A0 + 4u;
                                c.A0 = c.A0 << 16;
                                c.V0 = mem.ReadU32(c.S3);
                                c.A0 = (uint)((int)c.A0 >> 16);
                                c.RA = 2149393832u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 16u);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S1 & 32768u;
                                }
                                else
                                {
                                    c.V0 = c.S1 & 32768u;
                                    c.V1 = 2147942400u;
                                    c.V1 = mem.ReadU32(c.V1 - 15432u);
                                    c.V0 = mem.ReadU32(c.V1 + 12u);
                                    if ((int)c.V0 <= 0)
                                    {
                                        c.S2 = 64u;
                                        c.S0 = 1u;
                                        c.V0 = 0u - c.V0;
                                        mem.WriteU32(c.V1 + 12u, c.V0);
                                    }
                                    else
                                    {
                                        c.S2 = 64u;
                                        c.S0 = 0u;
                                    }
                                    // +8 receives the value of +12 without negation, and +12 is
                                    // cleared.
                                    c.V0 = 2147942400u;
                                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                                    c.V1 = mem.ReadU32(c.V0 + 12u);
                                    mem.WriteU32(c.V0 + 12u, 0u);
                                    mem.WriteU32(c.V0 + 8u, c.V1);
                                    c.V0 = c.S1 & 32768u;
                                }
                            }
                        }
                        else
                        {
                            c.A2 = c.SP + 16u;
                            c.V0 = c.S1 & 32768u;
                        }
                    }
                }
            }
            // Each flag test sets V0 up for the next one. S4 becomes 4 for bit 0x8000, 8 for
            // 0x1000 and 12 for 0x2000; because later tests overwrite, the last matching bit wins.
            // S5 is chosen the same way.
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 4096u;
            }
            else
            {
                c.V0 = c.S1 & 4096u;
                c.S4 = 4u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 8192u;
            }
            else
            {
                c.V0 = c.S1 & 8192u;
                c.S4 = 8u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 2048u;
            }
            else
            {
                c.V0 = c.S1 & 2048u;
                c.S4 = 12u;
            }
            // S5 becomes 32 when bit 0x0800 is set and 16 when bit 0x4000 is set; 0x4000 is tested
            // last, so it wins when both are set.
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 16384u;
            }
            else
            {
                c.V0 = c.S1 & 16384u;
                c.S5 = 32u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + c.S2;
            }
            else
            {
                c.V0 = c.S0 + c.S2;
                c.S5 = 16u;
            }
            // The result is direction + S2 + S4 + S5, kept to one byte. For example, direction 2
            // with S2 = 64 and flags 0x8000|0x4000 gives 2+64+4+16 = 86.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255u;
            // The saved registers are restored after V0 is computed, so the result leaves only in
            // V0 and S0 goes back to the caller's value.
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
        /// Each call either sets the entity up or advances it by one step. On the first call
        /// (halfword at +44 zero) it initializes from a table and sets +22, +84, +86, +24 and +36.
        /// On later calls it counts +82, lowers the word at +4 by 16384, bumps +86 on even counts,
        /// and destroys the entity once +82 reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_no4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // The entity pointer arrives in A0 and is kept in S0 across the calls below.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                // The table address built here is the one InitializeEntity_no4 receives in A0;
                // InitializeUnkEntity_no4 passes the same address.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2980u;
                c.RA = 2149394176u;
                InitializeEntity_no4(c, m);
                c.V0 = 33136u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V1 = 48u;
                c.V0 = c.V0 & 240u;
                // Any bit of 0xF0 in the halfword at +48 replaces the +22 value with 33173 and the
                // byte at +24 with 16. Otherwise +24 is 48; that byte is written on both paths
                // before being overridden.
                if (c.V0 == 0u)
                {
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                }
                else
                {
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.V0 = 33173u;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 16u;
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                }
                // A non-zero high byte of +48 replaces +36; for example +48 = 0x0340 stores 3,
                // then the shared +8 below makes it 11. With a zero high byte, +36 keeps its value
                // and still gets +8.
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.V0 >> 8);
                }
                else
                {
                    c.V0 = (uint)(c.V0 >> 8);
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 8u;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            else
            {
                // The counter at +82 is incremented before it is tested, so the first update call
                // sees 1.
                c.V0 = mem.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4u);
                c.V1 = mem.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 - 16384u;
                // The word at +4 loses 16384 on every update, and +86 grows only when the new
                // counter is even: 2, 4, … 36, which is 18 times before destruction.
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u)
                {
                    mem.WriteU32(c.S0 + 4u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 4u, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 86u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                }
                // A signed 16-bit compare: the entity is destroyed on the call that raises +82 to
                // 37, that is the 37th update if nothing else changes the counter.
                c.V0 = (uint)((int)(short)mem.ReadU16(c.S0 + 82u) < 37 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149394364u;
                    DestroyEntity_no4(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Two-phase routine like EntityIntenseExplosion_no4. The first call initializes from the
        /// same table, sets fixed values for +108, +26, +28, +84 and +86, adds 16 to +36, chooses
        /// +22 from +48 and then increments +44. Later calls move and animate the entity and
        /// destroy it when the animation call returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_no4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2980u;
                c.RA = 2149394432u;
                InitializeEntity_no4(c, m);
                // Byte +108 gets 240, both +26 and +28 get 416, +84 gets 8 and +86 gets 1,
                // whatever InitializeEntity_no4 left there.
                c.V0 = 240u;
                mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                c.V0 = 416u;
                mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36u);
                c.V1 = mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 16u;
                // +36 gains 16 on both paths. A zero +48 sets +22 to 33120; otherwise +22 takes
                // the +48 value itself.
                if (c.V1 == 0u)
                {
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V0 = 33120u;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 48u);
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                // +44 is reread after InitializeEntity_no4 and incremented, which sends the next
                // call into the update path unless the halfword was 0xFFFF and wraps to zero.
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            else
            {
                // A0 still holds the entity pointer from entry, since nothing on this path
                // overwrites it, so MoveEntity_no4 acts on this entity.
                c.RA = 2149394536u;
                MoveEntity_no4(c, m);
                // AnimateEntity_no4 receives a second address from the same table base in A0 and
                // the entity in A1; its V0 result decides destruction below.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9136u;
                c.A1 = c.S0;
                c.RA = 2149394552u;
                AnimateEntity_no4(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149394568u;
                    DestroyEntity_no4(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Fills the entity in A2 from an id in A0 and a source entity in A1. The target is first
        /// passed to DestroyEntity_no4 and then written: the id, a 32-bit table entry picked by the
        /// id, several halfwords copied from the source, a fixed word at +52, and +22 taken from
        /// the source's +22 or +106.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_no4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 2149394628u;
            // DestroyEntity_no4 runs before any field is written, so the assignments below come
            // after whatever that call does to the target.
            DestroyEntity_no4(c, m);
            // The id is stored at +38 before masking; the halfword store keeps the same low 16
            // bits the mask keeps.
            mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
            c.S0 = c.S0 & 65535u;
            // The id times 4 indexes a table of 32-bit words at base + 2568. For example id 5
            // reads the word 20 bytes into that table and stores it at +40.
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 2568u);
            mem.WriteU32(c.S1 + 40u, c.V0);
            // Halfwords +2, +6, +90, +36 and +84 are copied from the source at the same offsets.
            c.V0 = mem.ReadU16(c.S2 + 2u);
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 90u);
            mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36u);
            c.V1 = 3439329280u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 84u);
            // The word at +52 is the fixed constant OR 8192, written regardless of the source.
            c.V1 = c.V1 | 8192u;
            mem.WriteU32(c.S1 + 52u, c.V1);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 22u);
            // When bit 0x8000 of the source's +22 is set, the target's +22 is taken from the
            // source's +106 instead of being copied.
            c.V0 = c.V1 & 32768u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 106u);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            }
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Draws two random values shared by every entity it makes, then tries six allocations in a
        /// fixed address range. Each allocation that succeeds is filled by
        /// CreateEntityFromEntity_no4 from the globally pointed-to entity and tagged with a
        /// countdown index and the two random values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_no4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149394824u;
            Random_no4(c, m);
            // S4 is 0–3 from the low two bits of the first random value.
            c.S4 = c.V0 & 3u;
            c.RA = 2149394832u;
            Random_no4(c, m);
            // S3 is ((r & 15) << 8) - 2048, a step of 256 from -2048 up to 1792. For example r &
            // 15 = 3 gives 768 - 2048 = -1280, stored below as the halfword 0xFB00.
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 2048u;
            c.S1 = 0u;
            // S2 is the start of the range searched for a free slot, and the end passed in A1 is
            // 6016 bytes past it. S5 = 6 is the base for the per-entity countdown byte.
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 10152u;
            c.S5 = 6u;
            c.A0 = c.S2;
            while (true)
            {
                // Interrupts are polled once per iteration before each allocation attempt.
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016u;
                c.RA = 2149394872u;
                // The call at the fixed address receives the range start in A0 and the range end
                // in A1, and returns an entity pointer or zero in V0.
                Dispatcher.Call(c, m, 2149376632u);
                c.S0 = c.V0;
                // A zero result skips filling for this iteration but still advances the counter,
                // so fewer than six entities can be made.
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = 2147942400u;
                    // A1 is the entity pointer read from the same global the collision routine
                    // uses, and A0 = 2 is passed through to CreateEntityFromEntity_no4.
                    c.A1 = mem.ReadU32(c.A1 - 15432u);
                    c.A2 = c.S0;
                    c.RA = 2149394900u;
                    CreateEntityFromEntity_no4(c, m);
                    // Byte +133 counts down 6, 5, … 1 across the iterations, while +128 and +132
                    // get the same S3 and S4 values on every entity.
                    c.V0 = c.S5 - c.S1;
                    mem.WriteU8(c.S0 + 133u, (byte)c.V0);
                    mem.WriteU16(c.S0 + 128u, (ushort)c.S3);
                    mem.WriteU8(c.S0 + 132u, (byte)c.S4);
                }
                c.S1 = c.S1 + 1u;
                // A signed compare stops the loop after S1 has taken the values 0 through 5.
                c.V0 = (uint)((int)c.S1 < (int)6u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                // A0 is reloaded with the range start each iteration because the calls in the loop
                // body may change it.
                c.A0 = c.S2;
            }

            c.A0 = c.S2;
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
