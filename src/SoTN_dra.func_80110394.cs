using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Looks at up to four rows. Each row calls CheckCollision at x, x+4 and x-4. Here x is the
        /// halfword at 2147942400+13274, and the row's y is the halfword at 2147942400+13278 plus
        /// the row's entry from a halfword table. V0 returns the 1-based number of the first row
        /// where any probe matches, or 0 when no row does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80110394(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The loop keeps its values in S0–S7 and FP across the CheckCollision calls. Those
            // registers and RA are saved in the 104-byte frame and restored on both exits.
            c.SP -= 104;
            mem.WriteU32(c.SP + 84, c.S5);
            c.S5 = 2147942400;
            c.S5 = (uint)(short)mem.ReadU16(c.S5 + 13274u);
            mem.WriteU32(c.SP + 92, c.S7);
            c.S7 = 65;
            mem.WriteU32(c.SP + 80, c.S4);
            c.S4 = 0;
            mem.WriteU32(c.SP + 88, c.S6);
            c.S6 = 1;
            mem.WriteU32(c.SP + 76, c.S3);
            // S3 holds the row number in its upper half. It starts at 65536 and gains 65536 per
            // missed row, so S3 >> 16 is the 1-based row. Example: a hit on the third row (S4 = 2)
            // leaves S3 = 196608, which gives 3.
            c.S3 = 65536;
            mem.WriteU32(c.SP + 72, c.S2);
            c.S2 = 2148204544;
            c.S2 = c.S2 - 12436;
            mem.WriteU32(c.SP + 100, c.RA);
            mem.WriteU32(c.SP + 96, c.FP);
            mem.WriteU32(c.SP + 68, c.S1);
            mem.WriteU32(c.SP + 64, c.S0);
            c.T0 = c.S5 + 4;
            c.FP = c.S5 - 4;
            // Every saved register is already in use, so the x+4 position is parked on the stack.
            // FP holds x-4.
            mem.WriteU32(c.SP + 56, c.T0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                // All three probes share the result buffer at SP+16. Each probe's flags must be
                // read before the next call overwrites them.
                c.A2 = c.SP + 16;
                c.V1 = 2147942400;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13278u);
                c.V0 = (uint)(short)mem.ReadU16(c.S2);
                c.A3 = 0;
                c.S1 = c.V1 + c.V0;
                c.A1 = c.S1;
                c.RA = 2148598800;
                CheckCollision(c, m);
                c.A1 = c.S1;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = mem.ReadU32(c.SP + 16);
                c.A0 = mem.ReadU32(c.SP + 56);
                // A probe matches only when bit 1 is set and bit 64 is clear. S0 counts the
                // matching probes, from 0 to 3.
                c.V0 = c.S7 & c.V0;
                c.V0 = c.V0 ^ c.S6;
                c.S0 = c.V0 < 1 ? 1u : 0u;
                c.RA = 2148598836;
                CheckCollision(c, m);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.S7 & c.V0;
                if (c.V0 != c.S6)
                {
                    c.A0 = c.FP;
                }
                else
                {
                    {
                        c.A0 = c.FP;
                        c.S0 = c.S0 + 1;
                    }
                }
                c.A1 = c.S1;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.RA = 2148598876;
                CheckCollision(c, m);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.S7 & c.V0;
                if (c.V0 == c.S6)
                {
                    c.S0 = c.S0 + 1;
                }
                // Any match among the three probes ends the search at this row; the count itself
                // is not returned.
                if (c.S0 == 0)
                {
                    c.V0 = 65536;
                }
                else
                {
                    {
                        c.V0 = 65536;
                        c.V0 = (uint)((int)c.S3 >> 16);
                        goto L_80110504;
                    }
                }
                c.S3 = c.S3 + c.V0;
                c.S4 = c.S4 + 1;
                // At most four rows are probed; after the fourth miss the result is 0.
                c.V0 = (int)c.S4 < 4 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S2 = c.S2 + 2;
            }
            c.S2 = c.S2 + 2;
            c.V0 = 0;
        L_80110504:
            c.RA = mem.ReadU32(c.SP + 100);
            c.FP = mem.ReadU32(c.SP + 96);
            c.S7 = mem.ReadU32(c.SP + 92);
            c.S6 = mem.ReadU32(c.SP + 88);
            c.S5 = mem.ReadU32(c.SP + 84);
            c.S4 = mem.ReadU32(c.SP + 80);
            c.S3 = mem.ReadU32(c.SP + 76);
            c.S2 = mem.ReadU32(c.SP + 72);
            c.S1 = mem.ReadU32(c.SP + 68);
            c.S0 = mem.ReadU32(c.SP + 64);
            c.SP = c.SP + 104;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckGravityBootsInput(CpuContext c, IMemory m)
        {
        // When the EasyGravInput pre-hook returns false, this routine's own logic never runs, and
        // whatever the hook left in the context stands.
        if (!PreHook.Run(QualityOfLife.EasyGravInput, c, m)) { return; }
            CheckGravityBootsInput_Impl(c, m);
        }

        /// <summary>
        /// Three-step input state machine. The state is the halfword at A1 and the timer is the
        /// halfword after it; offsets such as +12012 are from 2147942400. State 0 waits for bit
        /// 16384 of word +12012 while word +12016 is zero. State 1 waits for bit 4096. State 2
        /// checks relic 12, bit 64, player-state halfwords and MP, then calls DoGravityJump. V0 is
        /// 1 only when the jump starts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckGravityBootsInput_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 40;
            c.A1 = 2148794368;
            c.A1 = c.A1 - 28736;
            mem.WriteU32(c.SP + 32, c.RA);
            // The state is read sign-extended. A negative state, or one above 2, returns 0 and
            // leaves the state and timer as they are.
            c.A0 = (uint)(short)mem.ReadU16(c.A1);
            c.V0 = 1;
            if (c.A0 == c.V0)
            {
                c.V1 = c.A0;
            }
            else
            {
                c.V1 = c.A0;
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.A0 == 0)
                    {
                        c.V0 = 0;
                        goto L_80110A44;
                    }
                    {
                        c.V0 = 0;
                        goto L_80110A4C;
                    }
                }
                c.V0 = 2;
                if (c.A0 == c.V0)
                {
                    c.V0 = 0;
                    goto L_80110A54;
                }
                c.V0 = 0;
                goto L_80110A4C;
            L_80110A44:
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 12012u);
                c.V0 = c.V0 & 16384;
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                    goto L_80110A4C;
                }
                c.V0 = 0;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 12016u);
                if (c.V0 != 0)
                {
                    c.V0 = 0;
                    goto L_80110A4C;
                }
                c.V0 = 0;
                {
                    c.V1 = c.V1 + 1;
                    goto L_80110A98;
                }
            }
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12012u);
            c.V0 = c.V0 & 4096;
            // In state 1, a call without bit 4096 only ticks the timer. The state advances only
            // when the bit is present.
            if (c.V0 == 0)
            {
                {
                    c.V1 = c.V1 + 1;
                    goto L_80110A9C;
                }
            }
            c.V1 = c.V1 + 1;
        L_80110A98:
            c.V0 = 16;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28734, (ushort)(c.V0 & 0xffff));
            mem.WriteU16(c.A1, (ushort)(c.V1 & 0xffff));
            goto L_80110BF4;
        L_80110A9C:
            c.V0 = 2148794368;
            c.V0 = mem.ReadU16(c.V0 - 28734);
            c.V0 = c.V0 - 1;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28734, (ushort)(c.V0 & 0xffff));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_80110A4C;
            }
            c.V0 = 0;
        L_80110A50:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1, (ushort)(0 & 0xffff));
            goto L_80110BF4;
        L_80110A54:
            c.V0 = 2148794368;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 28734);
            // In state 2 the timer ticks before any check, so after the reload only 15 calls can
            // start the jump. The call that brings the timer to 0 resets the state without testing
            // input. A timer already at 0 is not decremented here.
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                c.At = 2148794368;
                mem.WriteU16(c.At - 28734, (ushort)(c.V0 & 0xffff));
                c.V0 = c.V0 << 16;
                if (c.V0 == 0)
                {
                    goto L_80110A50;
                }
            }
            c.A0 = 12;
            c.RA = 2148599264;
            // Each failed condition below returns 0 but keeps state 2. The jump can still start on
            // a later call while the timer lasts.
            IsRelicActive(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0;
                goto L_80110A4C;
            }
            c.V0 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12012u);
            c.V0 = c.V0 & 64;
            if (c.V0 == 0)
            {
                c.V0 = 0;
                goto L_80110A4C;
            }
            c.V0 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 12134u);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_80110A4C;
            }
            c.V0 = 0;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13316u);
            c.V0 = 2;
            // Halfword +13316 must be 2, or 4 together with bit 1 of halfword +12132. Any other
            // value returns 0.
            if (c.V1 == c.V0)
            {
                c.V0 = 4;
                goto L_80110BC0;
            }
            c.V0 = 4;
            if (c.V1 != c.V0)
            {
                c.V0 = 0;
                goto L_80110A4C;
            }
            c.V0 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 12132u);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 0;
                goto L_80110A4C;
            }
            c.V0 = 0;
        L_80110BC0:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 12178u);
            // A nonzero halfword at +12178 drops the sequence back to state 0 without spending MP
            // or jumping.
            if (c.V0 == 0)
            {
                c.A0 = 1;
                c.RA = 2148599400;
                HandleGravityBootsMP(c, m);
                // A negative result from HandleGravityBootsMP aborts without resetting the state,
                // so the attempt repeats on following calls until the timer runs out.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0;
                    goto L_80110A4C;
                }
                c.V0 = 0;
                c.RA = 2148599416;
                DoGravityJump(c, m);
                c.At = 2148794368;
                // The state returns to 0 only after DoGravityJump has run.
                mem.WriteU16(c.At - 28736, (ushort)(0 & 0xffff));
                c.V0 = 1;
                goto L_80110A4C;
            }
            c.At = 2148794368;
            mem.WriteU16(c.At - 28736, (ushort)(0 & 0xffff));
        L_80110BF4:
            c.V0 = 0;
        L_80110A4C:
            c.RA = mem.ReadU32(c.SP + 32);
            c.SP = c.SP + 40;
            return;
        }
        /// <summary>
        /// Three-step sequence on bits 12–15 of word 2147942400+12008. The state is the halfword at
        /// A3 and the timer is the halfword after it. Completion is marked by state 255, not by V0,
        /// which is 0 on every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckQuarterCircleForwardInput(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 16;
            c.T0 = 32768;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12008u);
            c.V1 = 2148728832;
            // The halfword at 2148728832+32704 holds the direction latched when the sequence
            // starts. When nonzero, steps 2 and 3 expect 49152 (16384|32768) then 32768. When
            // zero, they expect 24576 (16384|8192) then 8192. These masks use the value latched on
            // an earlier call.
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 32704u);
            if (c.V1 != 0)
            {
                c.A1 = c.V0 & 61440;
            }
            else
            {
                // Masking with 61440 keeps only bits 12–15. Every step compares for equality, so
                // an extra bit from that group held at the same time fails the step.
                c.A1 = c.V0 & 61440;
                c.T0 = 8192;
            }
            if (c.V1 != 0)
            {
                c.A2 = 49152;
            }
            else
            {
                c.A2 = 49152;
                c.A2 = 24576;
            }
            c.A3 = 2148794368;
            c.A3 = c.A3 - 28732;
            c.A0 = (uint)(short)mem.ReadU16(c.A3);
            c.V0 = 1;
            if (c.A0 == c.V0)
            {
                c.V1 = c.A0;
            }
            else
            {
                c.V1 = c.A0;
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.A0 != 0)
                    {
                        goto L_80110C4C;
                    }
                }
                else
                {
                    {
                        c.V0 = 2;
                        if (c.A0 != c.V0)
                        {
                            goto L_80110C4C;
                        }
                        goto L_80110C88;
                    }
                }
                // State 0 relatches the direction from +13292 on every call. The first step always
                // tests 16384, whatever the direction.
                c.V0 = 2147942400;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13292u);
                c.At = 2148728832;
                mem.WriteU16(c.At + 32704, (ushort)(c.V0 & 0xffff));
                c.V0 = 16384;
                if (c.A1 == c.V0)
                {
                    {
                        c.V1 = c.V1 + 1;
                        goto L_80110C94;
                    }
                }
                c.V1 = c.V1 + 1;
                goto L_80110CB4;
            }
            if (c.A1 != c.A2)
            {
                {
                    c.V1 = c.V1 + 1;
                    goto L_80110CB4;
                }
            }
            c.V1 = c.V1 + 1;
        L_80110C94:
            c.V0 = 20;
            c.At = 2148794368;
            // Each step reloads a 20-call window. A call without the expected bits ticks the timer
            // and resets the state to 0 when it reaches 0.
            mem.WriteU16(c.At - 28730, (ushort)(c.V0 & 0xffff));
            mem.WriteU16(c.A3, (ushort)(c.V1 & 0xffff));
            goto L_80110D8C;
        L_80110C88:
            if (c.A1 != c.T0)
            {
                {
                    c.V0 = 20;
                    goto L_80110CB4;
                }
            }
            c.V0 = 20;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28730, (ushort)(c.V0 & 0xffff));
            c.V0 = 255;
            // State 255 reads as above 2 and goes to the held branch. It stays for 20 calls, then
            // the state clears and the direction is relatched. A nonzero halfword at +12178 clears
            // it at once.
            mem.WriteU16(c.A3, (ushort)(c.V0 & 0xffff));
            goto L_80110D8C;
        L_80110CB4:
            c.V0 = 2148794368;
            c.V0 = mem.ReadU16(c.V0 - 28730);
            c.V0 = c.V0 - 1;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28730, (ushort)(c.V0 & 0xffff));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_80110BBC;
            }
            c.V0 = 0;
            // Idle calls in state 0 also tick this timer. It wraps as 16 bits, so from 0 it
            // becomes 65535 and the state stays 0.
            mem.WriteU16(c.A3, (ushort)(0 & 0xffff));
            goto L_80110BBC;
        L_80110C4C:
            c.A0 = 2148794368;
            c.A0 = c.A0 - 28730;
            c.V0 = (uint)(short)mem.ReadU16(c.A0);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                {
                    c.V1 = c.V0;
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 12178u);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 - 1;
                    }
                    else
                    {
                        {
                            c.V0 = c.V1 - 1;
                            c.At = 2148794368;
                            mem.WriteU16(c.At - 28732, (ushort)(0 & 0xffff));
                            c.V0 = 0;
                            goto L_80110BBC;
                        }
                    }
                    mem.WriteU16(c.A0, (ushort)(c.V0 & 0xffff));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                        goto L_80110BBC;
                    }
                    c.V0 = 0;
                    c.V0 = 2147942400;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13292u);
                    c.At = 2148794368;
                    mem.WriteU16(c.At - 28732, (ushort)(0 & 0xffff));
                    c.At = 2148728832;
                    mem.WriteU16(c.At + 32704, (ushort)(c.V0 & 0xffff));
                }
            }
        L_80110D8C:
            c.V0 = 0;
        L_80110BBC:
            c.SP = c.SP + 16;
            return;
        }
        /// <summary>
        /// Two-step sequence: bit 8192 or 32768 of the masked word +12008, then the other bit,
        /// within 15 calls. Completion is state 255 at A2, held for 15 calls. V0 is always 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckBackForwardInput(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 16;
            c.A1 = 32768;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12008u);
            c.V1 = 2148728832;
            // State 0 relatches +32708 from +13292. It tests 8192 first when the latch is nonzero,
            // else 32768. State 1 expects the opposite bit, taken from the latch stored on the
            // earlier call.
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 32708u);
            if (c.V1 != 0)
            {
                c.A3 = c.V0 & 61440;
            }
            else
            {
                c.A3 = c.V0 & 61440;
                c.A1 = 8192;
            }
            c.A2 = 2148794368;
            c.A2 = c.A2 - 28728;
            c.A0 = (uint)(short)mem.ReadU16(c.A2);
            c.V0 = 1;
            if (c.A0 == c.V0)
            {
                c.V1 = c.A0;
            }
            else
            {
                c.V1 = c.A0;
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L_80110DD0;
                }
                if (c.A0 != 0)
                {
                    goto L_80110DD0;
                }
                c.V0 = 2147942400;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13292u);
                c.At = 2148728832;
                mem.WriteU16(c.At + 32708, (ushort)(c.V0 & 0xffff));
                if (c.V0 != 0)
                {
                    c.A0 = 8192;
                }
                else
                {
                    c.A0 = 8192;
                    c.A0 = 32768;
                }
                if (c.A3 != c.A0)
                {
                    {
                        c.V1 = c.V1 + 1;
                        goto L_80110E3C;
                    }
                }
                c.V1 = c.V1 + 1;
                c.V0 = 15;
                c.At = 2148794368;
                mem.WriteU16(c.At - 28726, (ushort)(c.V0 & 0xffff));
                mem.WriteU16(c.A2, (ushort)(c.V1 & 0xffff));
                goto L_80110EF4;
            }
            if (c.A3 != c.A1)
            {
                c.V0 = 15;
            }
            else
            {
                c.V0 = 15;
                c.At = 2148794368;
                mem.WriteU16(c.At - 28726, (ushort)(c.V0 & 0xffff));
                c.V0 = 255;
                mem.WriteU16(c.A2, (ushort)(c.V0 & 0xffff));
                goto L_80110EF4;
            }
        L_80110E3C:
            c.V0 = 2148794368;
            c.V0 = mem.ReadU16(c.V0 - 28726);
            c.V0 = c.V0 - 1;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28726, (ushort)(c.V0 & 0xffff));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_80110E9C;
            }
            c.V0 = 0;
            mem.WriteU16(c.A2, (ushort)(0 & 0xffff));
            goto L_80110E9C;
        L_80110DD0:
            c.V0 = 2147942400;
            // A nonzero halfword at +12178 drops any state other than 0 and 1 back to 0.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12178u);
            if (c.V0 == 0)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0;
                c.At = 2148794368;
                mem.WriteU16(c.At - 28728, (ushort)(0 & 0xffff));
                goto L_80110E9C;
            }
            c.A0 = 2148794368;
            c.A0 = c.A0 - 28726;
            c.V0 = (uint)(short)mem.ReadU16(c.A0);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.A0, (ushort)(c.V0 & 0xffff));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 0;
                    goto L_80110E9C;
                }
                c.V0 = 0;
                c.V0 = 2147942400;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13292u);
                c.At = 2148794368;
                mem.WriteU16(c.At - 28728, (ushort)(0 & 0xffff));
                c.At = 2148728832;
                mem.WriteU16(c.At + 32708, (ushort)(c.V0 & 0xffff));
            }
        L_80110EF4:
            c.V0 = 0;
        L_80110E9C:
            c.SP = c.SP + 16;
            return;
        }
#if false // Left out of the build (see README): needs PerformSummonSpirit, which nothing defines
        /// <summary>
        /// Handles two spell sequences. One uses the state and timer halfwords at
        /// 2148794368-28676/-28674 and the latch word at 2148728832+32712; it ends in CastSpell(0),
        /// PerformDarkMetamorphosis and LearnSpell(0). The other uses -28680/-28678 and latch
        /// +32716; it ends in spell 1 and PerformSummonSpirit. V0 is 1 only when a spell starts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckDarkMetamorphosisInput(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12008u);
            c.V1 = 2148728832;
            c.V1 = mem.ReadU32(c.V1 + 32712u);
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            // The step masks come from latch +32712. When nonzero: A1 = 36864 (32768|4096), A2 =
            // 32768, A0 = 12288 (8192|4096). When zero, 32768 and 8192 swap places.
            if (c.V1 != 0)
            {
                c.A3 = c.V0 & 61440;
            }
            else
            {
                {
                    c.A3 = c.V0 & 61440;
                    c.A1 = 12288;
                    c.A2 = 8192;
                    c.A0 = 36864;
                    goto L_80110FF0;
                }
            }
            c.A1 = 36864;
            c.A2 = 32768;
            c.A0 = 12288;
        L_80110FF0:
            c.V1 = 2148794368;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 28676);
            // The state is read sign-extended but compared unsigned. Negative states and states of
            // 6 or more skip every step and return 0.
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.T0 = 4096;
            }
            else
            {
                c.T0 = 4096;
                c.V0 = c.V1 << 2;
                c.At = 2148401152;
                c.At = c.At + c.V0;
                // The step target comes from a six-entry table in memory at 2148401152+4872. A
                // target not listed below goes through Dispatcher.Call, and this routine returns
                // right after.
                c.V0 = mem.ReadU32(c.At + 4872u);
                uint jumpTarget = c.V0;
                switch (jumpTarget)
                {
                    case 2148600280:
                        goto L_80111040;
                    case 2148600428:
                        goto L_80111060;
                    case 2148600496:
                        goto L_80111078;
                    case 2148600524:
                        goto L_80111080;
                    case 2148600544:
                        goto L_80111090;
                    case 2148600592:
                        goto L_80111098;
                    case 2148600868:
                        goto L_80111134;
                    case 2148601016:
                        goto L_8011114C;
                    case 2148601032:
                        goto L_80111158;
                    case 2148601052:
                        goto L_80111164;
                    case 2148601156:
                        goto L_801111C0;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            L_80111040:
                c.V0 = 2147942400;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13292u);
                // First step: with +13292 zero, bit 32768 of +12012 is needed and the latch
                // becomes 0; otherwise bit 8192 is needed and the latch becomes 1. Either way the
                // timer gets 20 and the state advances.
                if (c.V0 == 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 + 12012u);
                    c.V0 = c.V0 & 32768;
                    if (c.V0 == 0)
                    {
                        c.V0 = 20;
                        goto L_801111F8;
                    }
                    c.V0 = 20;
                    c.V1 = 2148794368;
                    c.V1 = mem.ReadU16(c.V1 - 28676);
                    c.At = 2148794368;
                    mem.WriteU16(c.At - 28674, (ushort)(c.V0 & 0xffff));
                    c.At = 2148728832;
                    mem.WriteU32(c.At + 32712, (uint)(0 & 0xffff));
                    c.V1 = c.V1 + 1;
                    c.At = 2148794368;
                    mem.WriteU16(c.At - 28676, (ushort)(c.V1 & 0xffff));
                    c.V0 = 0;
                    goto L_8011122C;
                }
                else
                {
                    {
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU32(c.V0 + 12012u);
                        c.V0 = c.V0 & 8192;
                        if (c.V0 == 0)
                        {
                            c.V0 = 20;
                            goto L_801111F8;
                        }
                        c.V0 = 20;
                        c.At = 2148794368;
                        mem.WriteU16(c.At - 28674, (ushort)(c.V0 & 0xffff));
                        c.V0 = 2148794368;
                        c.V0 = mem.ReadU16(c.V0 - 28676);
                        c.V1 = 1;
                        c.At = 2148728832;
                        mem.WriteU32(c.At + 32712, c.V1);
                        c.V0 = c.V0 + 1;
                        goto L_80111214;
                    }
                }
            L_80111060:
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 12008u);
                // All bits of A0 must be held; other bits may be present too.
                c.V0 = c.A0 & c.V0;
                if (c.V0 == c.A0)
                {
                    {
                        goto L_80111104;
                    }
                }
            // A failed step ticks the 20-call window. When it reaches 0, the state returns to 0.
            L_801110D8:
                Interrupts.Poll(c, m);
                c.V1 = 2148794368;
                c.V1 = c.V1 - 28674;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.V1, (ushort)(c.V0 & 0xffff));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 0;
                    goto L_8011122C;
                }
                c.V0 = 0;
                goto L_801110F8;
            L_80111078:
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 12008u);
                // The whole word must equal 4096, so holding any other bit fails the step.
                if (c.V0 != c.T0)
                {
                    {
                        goto L_801110D8;
                    }
                }
                goto L_80111104;
            L_80111080:
                c.V0 = c.A3 & c.A1;
                if (c.V0 != c.A1)
                {
                    {
                        goto L_801110D8;
                    }
                }
                goto L_80111104;
            L_80111090:
                if (c.A3 != c.A2)
                {
                    {
                        goto L_801110D8;
                    }
                }
            L_80111104:
                c.V0 = 2148794368;
                c.V0 = mem.ReadU16(c.V0 - 28676);
                c.V1 = 20;
                c.At = 2148794368;
                mem.WriteU16(c.At - 28674, (ushort)(c.V1 & 0xffff));
                c.V0 = c.V0 + 1;
            L_80111214:
                c.At = 2148794368;
                mem.WriteU16(c.At - 28676, (ushort)(c.V0 & 0xffff));
                c.V0 = 0;
                goto L_8011122C;
            L_80111098:
                c.V1 = 2148794368;
                c.V1 = c.V1 - 28674;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.V1, (ushort)(c.V0 & 0xffff));
                c.V0 = c.V0 << 16;
                // The final step ticks the timer first, and checks the cast only while the timer
                // is still nonzero. The cast needs a bit of 160 in +12012, bit 32768 clear in
                // +12134, +13316 below 2, and a nonzero result from CastSpell(0). Any failure
                // returns 0 and keeps the state for a later call.
                if (c.V0 != 0)
                {
                    {
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU32(c.V0 + 12012u);
                        c.V0 = c.V0 & 160;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0;
                            goto L_8011122C;
                        }
                        c.V0 = 0;
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 12134u);
                        c.V0 = c.V0 & 32768;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0;
                            goto L_8011122C;
                        }
                        c.V0 = 0;
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 13316u);
                        c.V0 = c.V0 < 2 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0;
                            goto L_8011122C;
                        }
                        c.V0 = 0;
                        c.A0 = 0;
                        c.RA = 2148600708;
                        CastSpell(c, m);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0;
                            goto L_8011122C;
                        }
                        c.V0 = 0;
                        c.RA = 2148600724;
                        PerformDarkMetamorphosis(c, m);
                        c.At = 2148794368;
                        // The state is cleared after PerformDarkMetamorphosis and before
                        // LearnSpell(0).
                        mem.WriteU16(c.At - 28676, (ushort)(0 & 0xffff));
                        c.A0 = 0;
                        c.RA = 2148600740;
                        LearnSpell(c, m);
                        c.V0 = 1;
                        goto L_8011122C;
                    }
                }
            L_801110F8:
                c.At = 2148794368;
                mem.WriteU16(c.At - 28676, (ushort)(0 & 0xffff));
            }
        L_801111F8:
            c.V0 = 0;
        L_8011122C:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        // For this first step the whole word +12012 must equal 32768 (latch 0) or 8192 (latch 1,
        // when +13292 is nonzero); holding the bit alongside others is not enough.
        L_80111134:
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13292u);
            if (c.V0 != 0)
            {
                c.V0 = 8192;
            }
            else
            {
                c.V0 = 8192;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32(c.V1 + 12012u);
                c.V0 = 32768;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0;
                    goto L_801111F8;
                }
                c.V0 = 0;
                c.V1 = 2148794368;
                c.V1 = mem.ReadU16(c.V1 - 28680);
                c.V0 = 20;
                c.At = 2148794368;
                mem.WriteU16(c.At - 28678, (ushort)(c.V0 & 0xffff));
                c.At = 2148728832;
                mem.WriteU32(c.At + 32716, (uint)(0 & 0xffff));
                c.V1 = c.V1 + 1;
                c.At = 2148794368;
                mem.WriteU16(c.At - 28680, (ushort)(c.V1 & 0xffff));
                c.V0 = 0;
                goto L_801111F8;
            }
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 + 12012u);
            if (c.V1 != c.V0)
            {
                c.V0 = 0;
                goto L_801111F8;
            }
            c.V0 = 0;
            c.V0 = 20;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28678, (ushort)(c.V0 & 0xffff));
            c.V0 = 2148794368;
            c.V0 = mem.ReadU16(c.V0 - 28680);
            c.V1 = 1;
            c.At = 2148728832;
            mem.WriteU32(c.At + 32716, c.V1);
            c.V0 = c.V0 + 1;
            goto L_801111C8;
        L_8011114C:
            if (c.A0 != c.A1)
            {
                goto L_8011116C;
            }
            goto L_80111188;
        L_80111158:
            c.V0 = 4096;
            if (c.A0 != c.V0)
            {
                {
                    goto L_8011116C;
                }
            }
            goto L_80111188;
        L_80111164:
            c.V0 = 16384;
            if (c.A0 != c.V0)
            {
                {
                    goto L_8011116C;
                }
            }
        L_80111188:
            c.V0 = 2148794368;
            c.V0 = mem.ReadU16(c.V0 - 28680);
            c.V1 = 20;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28678, (ushort)(c.V1 & 0xffff));
            c.V0 = c.V0 + 1;
        L_801111C8:
            c.At = 2148794368;
            mem.WriteU16(c.At - 28680, (ushort)(c.V0 & 0xffff));
            c.V0 = 0;
            goto L_8011122C;
        L_8011116C:
            c.V1 = 2148794368;
            c.V1 = c.V1 - 28678;
            c.V0 = mem.ReadU16(c.V1);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.V1, (ushort)(c.V0 & 0xffff));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_8011122C;
            }
            c.V0 = 0;
            c.At = 2148794368;
            mem.WriteU16(c.At - 28680, (ushort)(0 & 0xffff));
            goto L_8011122C;
        // Here expiry resets the state, but the cast checks still run on the same call, so the
        // last call of the window can cast. +13316 must be exactly 2.
        L_801111C0:
            c.V1 = 2148794368;
            c.V1 = c.V1 - 28678;
            c.V0 = mem.ReadU16(c.V1);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.V1, (ushort)(c.V0 & 0xffff));
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.At = 2148794368;
                mem.WriteU16(c.At - 28680, (ushort)(0 & 0xffff));
            }
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12012u);
            c.V0 = c.V0 & 160;
            if (c.V0 == 0)
            {
                c.V0 = 0;
                goto L_801111F8;
            }
            c.V0 = 0;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 12134u);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_801111F8;
            }
            c.V0 = 0;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13316u);
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                c.V0 = 0;
                goto L_801111F8;
            }
            c.V0 = 0;
            c.A0 = 1;
            c.RA = 2148601276;
            CastSpell(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0;
                goto L_801111F8;
            }
            c.V0 = 0;
            c.RA = 2148601292;
            PerformSummonSpirit(c, m);
            c.At = 2148794368;
            // The state is cleared between PerformSummonSpirit and LearnSpell(1).
            mem.WriteU16(c.At - 28680, (ushort)(0 & 0xffff));
            c.A0 = 1;
            c.RA = 2148601308;
            LearnSpell(c, m);
            c.V0 = 1;
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
#endif
    }
}
