/*
 * Advances one step of a state machine kept in an object record whose address arrives in A0: the
 * step number is the halfword at offset 44 and a parameter halfword sits at offset 48.
 * RNO1_GetPlayerCollisionWith runs first, and its result is kept in S1 for every case. Steps below
 * 7 choose a case through a table of code addresses in memory. Cases write halfwords into an array
 * reached through the pointer at 2147942400 + 12420, set the global words at 2147942400 + 12020
 * and + 12028, and move the step on. The cases from L7 on use S1 as the record, walk a linked
 * chain of 52-byte records with rcos and rsin, and leave through their own epilogue at L34.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        /// <summary>
        /// Takes all input from the CpuContext registers, chiefly the record address in A0, and
        /// leaves its effects in memory and registers; the C# method returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A86A8(CpuContext c, IMemory m)
        {
            // The cast needs m to be a PSMemory; any other IMemory makes it throw
            // InvalidCastException before any register is changed.
            var mem = (PSMemory)m;
            // Reserves an 80-byte frame. S0 to S3 and RA are stored at SP+56 through SP+72 and
            // reloaded from the same slots at L6, so the frame size and these offsets must change
            // together.
            c.SP = (uint)(c.SP - 80u);
            mem.WriteU32(c.SP + 56u, c.S0);
            // For the cases before L7, S0 holds the record, so every offset such as 44 or 48 below
            // is relative to it.
            c.S0 = (uint)c.A0;
            c.A1 = 16u;
            c.A3 = 4u;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            // A2 is 8 minus the parameter halfword at offset 48, so a parameter of 0 passes 8 and
            // a parameter of 3 passes 5. A1 is 16, A3 is 4, and A0 still holds the record.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.A2 = 8u;
            c.A2 = (uint)(c.A2 - c.V0);
            // Before each direct call, RA is loaded with the return address the callee will see,
            // and the result comes back in V0.
            c.RA = 2149222108u;
            RNO1_GetPlayerCollisionWith(c, m);
            // S2 keeps the base 2147942400 + 13272. L2 raises the halfword six bytes past it and
            // L4 lowers it.
            c.S2 = 2147942400u;
            c.S2 = (uint)(c.S2 + 13272u);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            // S1 keeps the first collision result for the rest of the call. Later tests only look
            // at its low byte.
            c.S1 = (uint)c.V0;
            // Steps of 7 and above skip every case and go straight to the L6 reloads, so the step
            // stays unchanged.
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 << 2);
            }
            else
            {
                // The table slot is 2149187584 + 23612 + step*4; step 3, for example, reads the
                // word 12 bytes past the start of the table.
                c.V0 = (uint)(c.V1 << 2);
                c.At = 2149187584u;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU32(c.At + 23612u);
                uint __jumptgt = (uint)c.V0;
                // Each known code address leads to its label, so the contents of the table choose
                // the case for each step.
                if (__jumptgt == 2149222160) goto L0;
                if (__jumptgt == 2149222564) goto L1;
                if (__jumptgt == 2149222704) goto L2;
                if (__jumptgt == 2149222904) goto L3;
                if (__jumptgt == 2149222972) goto L4;
                if (__jumptgt == 2149223192) goto L6;
                if (__jumptgt == 2149223436) goto L7;
                if (__jumptgt == 2149224384) goto L12;
                if (__jumptgt == 2149224776) goto L15;
                if (__jumptgt == 2149225016) goto L17;
                if (__jumptgt == 2149225208) goto L18;
                if (__jumptgt == 2149225320) goto L20;
                // Any other address is run through Dispatcher.Call, and the method returns
                // straight after it without passing the L6 reloads.
                Dispatcher.Call(c, m, (uint)c.V0);
                return;
            // Set-up case. RNO1_InitializeEntity is called with A0 = 2149056512 + 1888. After it,
            // the byte at offset 24 is 48 and the halfword at 36 is 106, whatever the parameter
            // holds.
            L0:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 1888u);
                c.RA = 2149222176u;
                RNO1_InitializeEntity(c, m);
                c.V1 = mem.ReadU16(c.S0 + 48u);
                c.V0 = 48u;
                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 106u;
                // A parameter of zero goes to the table copy below. A nonzero parameter chooses by
                // the low collision byte instead.
                if (c.V1 == 0u)
                {
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V0 = (uint)(c.S1 & 255u);
                    // With a nonzero low collision byte, the step becomes 3 and indices 49 and 50
                    // receive 1213. With a zero byte, indices 205 and 206 receive 1022 and the
                    // step becomes 5.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.A1 = 49u;
                        c.A0 = 1213u;
                        c.A2 = 1u;
                        // The count in A2 starts at 1, and the exit test sits between computing an
                        // address and storing to it. The loop plus the store after it therefore
                        // write exactly two entries, for A1 = 49 and then 50, each at base + A1*2.
                        while (true)
                        {
                            // Interrupts.Poll is called on every pass of every loop in this
                            // method.
                            Interrupts.Poll(c, m);
                            c.V0 = (uint)(c.A1 << 1);
                            c.A1 = (uint)(c.A1 + 1u);
                            c.V1 = 2147942400u;
                            // The array base is re-read from 2147942400 + 12420 on each pass
                            // instead of being kept in a register.
                            c.V1 = mem.ReadU32(c.V1 + 12420u);
                            c.A2 = (uint)(c.A2 - 1u);
                            c.V0 = (uint)(c.V0 + c.V1);
                            if ((int)c.A2 < 0)
                            {
                                break;
                            }
                            mem.WriteU16(c.V0, (ushort)c.A0);
                        }
                        mem.WriteU16(c.V0, (ushort)c.A0);
                        goto L6;
                    }
                    c.A1 = 205u;
                    c.A0 = 1022u;
                    c.A2 = 1u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(c.A1 << 1);
                        c.A1 = (uint)(c.A1 + 1u);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 + 12420u);
                        c.A2 = (uint)(c.A2 - 1u);
                        c.V0 = (uint)(c.V0 + c.V1);
                        if ((int)c.A2 < 0)
                        {
                            break;
                        }
                        mem.WriteU16(c.V0, (ushort)c.A0);
                    }
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = 5u;
                    goto L5;
                }
                // Copies value and index pairs from two parallel halfword tables: values from
                // 2149056512 + 3204 and indices from 2149056512 + 3124. A2 runs from 6 and stops
                // at 8, so two pairs are copied, each value landing at base + index*2.
                c.A2 = 6u;
                c.T0 = 2149056512u;
                c.T0 = (uint)(c.T0 + 3204u);
                c.A3 = 2149056512u;
                c.A3 = (uint)(c.A3 + 3124u);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = mem.ReadU16(c.T0);
                    c.T0 = (uint)(c.T0 + 2u);
                    c.A1 = mem.ReadU16(c.A3);
                    c.A2 = (uint)(c.A2 + 1u);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 12420u);
                    c.V0 = (uint)(c.A1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.A2 < 8 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = (uint)(c.A3 + 2u);
                }
                c.A3 = (uint)(c.A3 + 2u);
                // The word at 2149056512 + 3224 is set to 1 at L1 and cleared at L4. While it is
                // zero, this case ends here with the step unchanged.
                c.V0 = 2149056512u;
                c.V0 = mem.ReadU32(c.V0 + 3224u);
                if (c.V0 == 0u)
                {
                    c.A0 = (uint)c.S0;
                    goto L6;
                }
                c.A0 = (uint)c.S0;
                c.A1 = 16u;
                c.A3 = 4u;
                c.A2 = 8u;
                c.V0 = mem.ReadU16(c.S0 + 48u);
                // Offset 6 is set to 238 minus the global halfword at 2147942400 + 12434, so the
                // two always sum to 238. With the global at 100, offset 6 becomes 138.
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12434u);
                c.A2 = (uint)(c.A2 - c.V0);
                c.V0 = 238u;
                c.V0 = (uint)(c.V0 - c.V1);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.RA = 2149222452u;
                // The collision call is repeated with the new offset 6. A zero low byte ends the
                // case without changing the step.
                RNO1_GetPlayerCollisionWith(c, m);
                c.V0 = (uint)(c.V0 & 255u);
                if (c.V0 == 0u)
                {
                    c.A2 = 6u;
                    goto L6;
                }
                // On a hit, two pairs are copied from the value table at 3220 using the same index
                // table at 3124. The globals at 12028 and 12020 become 2 and 0, and the step jumps
                // to 6.
                c.A2 = 6u;
                c.T0 = 2149056512u;
                c.T0 = (uint)(c.T0 + 3220u);
                c.A3 = 2149056512u;
                c.A3 = (uint)(c.A3 + 3124u);
                c.V0 = 2u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, (uint)c.V0);
                c.V0 = 6u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, 0u);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = mem.ReadU16(c.T0);
                    c.T0 = (uint)(c.T0 + 2u);
                    c.A1 = mem.ReadU16(c.A3);
                    c.A2 = (uint)(c.A2 + 1u);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 12420u);
                    c.V0 = (uint)(c.A1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.A2 < 8 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = (uint)(c.A3 + 2u);
                }
                c.A3 = (uint)(c.A3 + 2u);
                goto L6;
            // With a parameter of zero, eight pairs are copied from the tables at 3208 and 3112
            // (A2 counts 0 up to 8). Every path then sets 12028 to 2, 12020 to 0 and the word at
            // 3224 to 1.
            L1:
                c.V0 = mem.ReadU16(c.S0 + 48u);
                if (c.V0 != 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    c.T0 = 2149056512u;
                    c.T0 = (uint)(c.T0 + 3208u);
                    c.A3 = 2149056512u;
                    c.A3 = (uint)(c.A3 + 3112u);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU16(c.T0);
                        c.T0 = (uint)(c.T0 + 2u);
                        c.A1 = mem.ReadU16(c.A3);
                        c.A2 = (uint)(c.A2 + 1u);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 + 12420u);
                        c.V0 = (uint)(c.A1 << 1);
                        c.V0 = (uint)(c.V0 + c.V1);
                        mem.WriteU16(c.V0, (ushort)c.A0);
                        c.V0 = (uint)((int)c.A2 < 8 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A3 = (uint)(c.A3 + 2u);
                    }
                    c.A3 = (uint)(c.A3 + 2u);
                }
                c.V1 = 2147745792u;
                // The call target is read from the word at 2147745792 - 14372 before the global
                // stores, then called through Dispatcher with A0 = 1974.
                c.V1 = mem.ReadU32(c.V1 - 14372u);
                c.V0 = 2u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, (uint)c.V0);
                c.V0 = 1u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, 0u);
                c.At = 2149056512u;
                mem.WriteU32(c.At + 3224u, (uint)c.V0);
                c.A0 = 1974u;
                c.RA = 2149222692u;
                Dispatcher.Call(c, m, (uint)c.V1);
                // The step is re-read after the call and advanced by one.
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = (uint)(c.V0 + 1u);
                goto L5;
            // Raises offset 6 by one on each call and sets the global word at 2147942400 + 12028
            // to 2. S3 keeps that global's address so it can be cleared at the end.
            L2:
                c.S3 = 2147942400u;
                c.S3 = (uint)(c.S3 + 12028u);
                c.V0 = 2u;
                mem.WriteU32(c.S3, (uint)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V0 = (uint)(c.V0 + 1u);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                // On a nonzero low collision byte, the halfword at S2 + 6 and the halfword at
                // 2148073472 + 29838 are both incremented. The routine stored at 2147745792 -
                // 14300 is then called with A0 = 0 and A1 = 1.
                c.V0 = (uint)(c.S1 & 255u);
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 1u;
                    c.V0 = mem.ReadU16(c.S2 + 6u);
                    c.V1 = 2148073472u;
                    c.V1 = (uint)(c.V1 + 29838u);
                    c.V0 = (uint)(c.V0 + 1u);
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1);
                    c.A2 = 2147745792u;
                    c.A2 = mem.ReadU32(c.A2 - 14300u);
                    c.V0 = (uint)(c.V0 + 1u);
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.RA = 2149222796u;
                    Dispatcher.Call(c, m, (uint)c.A2);
                }
                // A parameter of zero ends the case here on every call. Otherwise offsets 2 and 6
                // are passed to the routine stored at 2147745792 - 14404.
                c.V0 = mem.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u)
                {
                    c.A2 = (uint)(c.SP + 16u);
                    goto L6;
                }
                // A2 points at the scratch word at SP+16. That word is read back after the call,
                // passed to FntPrint as A1 with A0 = 2149187584 + 23600, and its bit 0 decides
                // whether the step advances.
                c.A2 = (uint)(c.SP + 16u);
                c.A3 = 0u;
                c.A1 = mem.ReadU16(c.S0 + 6u);
                // Offset 2 is sign-extended from 16 bits, so 65535 is passed as -1.
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                // Offset 6 plus 8 is sign-extended by the shift pair: 65530 + 8 = 65538 becomes 2,
                // while 100 + 8 stays 108.
                c.A1 = (uint)(c.A1 + 8u);
                c.A1 = (uint)(c.A1 << 16);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149222848u;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.A1 = mem.ReadU32(c.SP + 16u);
                c.A0 = 2149187584u;
                c.A0 = (uint)(c.A0 + 23600u);
                c.RA = 2149222868u;
                SoTN_main.FntPrint(c, m);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = (uint)(c.V0 & 1u);
                // When bit 0 is set, the global at 12028 is cleared through S3 and the step
                // advances. Otherwise the step stays, and offset 6 keeps rising on later calls.
                if (c.V0 == 0u) goto L6;
                mem.WriteU32(c.S3, 0u);
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = (uint)(c.V0 + 1u);
                goto L5;
            // Writes 1022 at indices 205 and 206 with the same two-store loop. The step is held
            // while the low collision byte is nonzero and advanced once that byte is zero.
            L3:
                c.A1 = 205u;
                c.A0 = 1022u;
                c.A2 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(c.A1 << 1);
                    c.A1 = (uint)(c.A1 + 1u);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 12420u);
                    c.A2 = (uint)(c.A2 - 1u);
                    c.V0 = (uint)(c.V0 + c.V1);
                    if ((int)c.A2 < 0)
                    {
                        break;
                    }
                    mem.WriteU16(c.V0, (ushort)c.A0);
                }
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)(c.S1 & 255u);
                if (c.V0 != 0u) goto L6;
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = (uint)(c.V0 + 1u);
                goto L5;
            // Works like L2 in reverse: offset 6, the halfword at S2 + 6 and the halfword at
            // 2148073472 + 29838 each drop by one. The same routine at 2147745792 - 14300 is
            // called on a hit.
            L4:
                c.V0 = 2u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, (uint)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V0 = (uint)(c.V0 - 1u);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = (uint)(c.S1 & 255u);
                if (c.V0 == 0u)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 1u;
                    c.V0 = mem.ReadU16(c.S2 + 6u);
                    c.V1 = 2148073472u;
                    c.V1 = (uint)(c.V1 + 29838u);
                    c.V0 = (uint)(c.V0 - 1u);
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1);
                    c.A2 = 2147745792u;
                    c.A2 = mem.ReadU32(c.A2 - 14300u);
                    c.V0 = (uint)(c.V0 - 1u);
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.RA = 2149223060u;
                    Dispatcher.Call(c, m, (uint)c.A2);
                }
                // The sum of offset 6 and the global halfword at 12434 is sign-extended. While it
                // is 199 or more, the step is kept.
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12434u);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 199 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A2 = 6u;
                    goto L6;
                }
                c.A2 = 6u;
                c.T0 = 2149056512u;
                c.T0 = (uint)(c.T0 + 3204u);
                c.A3 = 2149056512u;
                c.A3 = (uint)(c.A3 + 3124u);
                // Below 199, offset 6 is snapped so the sum is exactly 199; with the global at 20
                // and offset 6 at 175 the sum is 195, and offset 6 becomes 179. The word at 3224
                // is cleared, two pairs from 3204 and 3124 are copied, and the step returns to 1.
                c.V0 = 199u;
                c.V0 = (uint)(c.V0 - c.V1);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.At = 2149056512u;
                mem.WriteU32(c.At + 3224u, 0u);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = mem.ReadU16(c.T0);
                    c.T0 = (uint)(c.T0 + 2u);
                    c.A1 = mem.ReadU16(c.A3);
                    c.A2 = (uint)(c.A2 + 1u);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 12420u);
                    c.V0 = (uint)(c.A1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.A2 < 8 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = (uint)(c.A3 + 2u);
                }
                c.A3 = (uint)(c.A3 + 2u);
                c.V0 = 1u;
            // Shared store of the new step held in V0.
            L5:
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        // Shared exit of the cases before L7. It reloads RA and S0 to S3 from the slots written on
        // entry and releases the 80-byte frame.
        L6:
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = (uint)(c.SP + 80u);
            return;
        // This case uses S1 as the record. Bit 4 (value 16) of the parameter at 48 is moved into
        // offset 136 and cleared from the parameter before RNO1_InitializeEntity runs. A parameter
        // of 272 leaves 16 at 136 and 256 at 48.
        L7:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1720u);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 16u);
            c.V1 = (uint)(c.V1 & 65519u);
            mem.WriteU16(c.S1 + 136u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
            c.RA = 2149223472u;
            RNO1_InitializeEntity(c, m);
            // Offset 136 selects the value at offset 36: 88 when it is nonzero, otherwise the
            // global halfword at 2147942400 + 13308 minus 32. The chain records below use the same
            // rule for their halfword at 38.
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 136u);
            c.V0 = 7u;
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 88u;
                goto L8;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13308u);
            c.V0 = (uint)(c.V0 - 32u);
        L8:
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            // Offset 6 is raised by 31. Offset 134 becomes -4 (stored as 65532) when bit 8 (value
            // 256) of the parameter is set, else 4. Offset 2 then moves by that amount, and it is
            // subtracted again after L24.
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            mem.WriteU16(c.S1 + 20u, (ushort)0);
            c.V0 = (uint)(c.V0 + 31u);
            c.V1 = (uint)(c.V1 & 256u);
            if (c.V1 == 0u)
            {
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 4294967292u;
                goto L9;
            }
            c.V0 = 4u;
        L9:
            mem.WriteU16(c.S1 + 134u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.S1 + 134u);
            c.A0 = 4u;
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            // The routine stored at 2147745792 - 14408 is called with A0 = 4 and A1 = 3. Its
            // result, sign-extended from 16 bits, is stored at offset 100. A result of -1 destroys
            // the record through DestroyEntity_rno1 and leaves at L34.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149223608u;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S1 + 100u, (uint)c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 100u, (uint)c.V0);
                c.A0 = (uint)c.S1;
                c.RA = 2149223636u;
                DestroyEntity_rno1(c, m);
                goto L34;
            }
            // Offset 100 indexes 52-byte records starting at 2148007936 + 28652; the shifts and
            // adds compute index*52, so index 3 starts 156 bytes in. Each record links to the next
            // through its first word, and a zero link ends the walk.
            c.T0 = 2149056512u;
            c.T0 = (uint)(c.T0 + 3372u);
            c.S2 = 0u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A0 = mem.ReadU16(c.S1 + 6u);
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.S0 = (uint)(c.V0 + c.V1);
            // A3 and A2 hold offset 6 minus 31 and plus 31, the two values written to every record
            // at 10/22 and 34/46. Bit 23 (8388608) of the word at offset 52 is also set.
            c.A3 = (uint)(c.A0 - 31u);
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = (uint)(c.V0 | c.V1);
            if (c.S0 == 0u)
            {
                mem.WriteU32(c.S1 + 52u, (uint)c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 52u, (uint)c.V0);
                c.A2 = (uint)(c.A0 + 31u);
                c.A1 = 127u;
                // T0 walks a byte table at 2149056512 + 3372 with 8 bytes per record, and A0
                // points at the last byte of the current group, so A0-6 through A0 reach bytes 1
                // to 7. The eight bytes go to record offsets 12, 24, 36, 48, 13, 25, 37 and 49.
                c.A0 = (uint)(c.T0 + 7u);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.T0);
                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 6u);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 5u);
                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 4u);
                    mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 3u);
                    mem.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 2u);
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A0 - 1u);
                    mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = 31u;
                    mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = 408u;
                    mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 49u, (byte)c.V1);
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 136u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 88u;
                    }
                    else
                    {
                        c.V0 = 88u;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13308u);
                        c.V0 = (uint)(c.V0 - 32u);
                    }
                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                    mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                    // Both arms store the same values at offsets 10, 22, 34 and 46.
                    if (c.S2 != 0u)
                    {
                        mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 22u, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 10u, (ushort)c.A3);
                        mem.WriteU16(c.S0 + 46u, (ushort)c.A2);
                        mem.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    }
                    // Each record starts with halfword 50 set to 6 and with the twelve bytes at
                    // 4-6, 16-18, 28-30 and 40-42 set to 127.
                    c.V0 = 6u;
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = 2u;
                    mem.WriteU8(c.S0 + 5u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 6u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 4u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 17u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 18u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 16u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 29u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 30u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 28u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 41u, (byte)c.A1);
                    mem.WriteU8(c.S0 + 42u, (byte)c.A1);
                    // S2 counts records from 0. Flag 8 in halfword 50 is added to record 2 when
                    // parameter bit 8 is clear, and to record 1 when it is set.
                    if (c.S2 != c.V0)
                    {
                        mem.WriteU8(c.S0 + 40u, (byte)c.A1);
                    }
                    else
                    {
                        mem.WriteU8(c.S0 + 40u, (byte)c.A1);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = (uint)(c.V0 & 256u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto L10;
                        }
                        c.V0 = 1u;
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = (uint)(c.V0 | 8u);
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.V0 = 1u;
                L10:
                    if (c.S2 != c.V0)
                    {
                        c.A0 = (uint)(c.A0 + 8u);
                    }
                    else
                    {
                        c.A0 = (uint)(c.A0 + 8u);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = (uint)(c.V0 & 256u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = (uint)(c.V0 | 8u);
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    // S2 advances before the link is followed, so it always matches the position
                    // of the next record.
                    c.S2 = (uint)(c.S2 + 1u);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.T0 = (uint)(c.T0 + 8u);
                }
                c.T0 = (uint)(c.T0 + 8u);
            }
            // func_801A8B38 is called with the record. A zero result goes to the path after L11,
            // which sets offset 132 to 3072. A nonzero result sets offset 132 from parameter bit
            // 8.
            c.A0 = (uint)c.S1;
            c.RA = 2149224088u;
            func_801A8B38(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = 3072u;
            }
            else
            {
                c.V0 = 3072u;
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = (uint)(c.V0 & 256u);
                // The routine stored at 2147745792 - 14248 gets A0 = 1602 and A1 = 96. When bit 8
                // is clear, A2 is -6 and offset 132 becomes 4096. When it is set, A2 is 6 and
                // offset 132 becomes 2048. Bit 8 is re-read after the first call.
                if (c.V0 != 0u)
                {
                    c.A0 = 1602u;
                }
                else
                {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14248u);
                    c.A2 = 4294967290u;
                    c.RA = 2149224140u;
                    Dispatcher.Call(c, m, (uint)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V1 = 4096u;
                    c.V0 = (uint)(c.V0 & 256u);
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                        goto L11;
                    }
                    mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 6u;
                c.RA = 2149224188u;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V0 = 2048u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
            L11:
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V0 = 24u;
                mem.WriteU16(c.S1 + 86u, (ushort)0);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 13284u, 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, (uint)c.V0);
                // When offset 136 is nonzero and the step reads 3, the global halfword at 13308 is
                // set to 92. Any other step goes to L25 with V1 = step and V0 = 1, the same state
                // that L24 sets up.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 136u);
                if (c.V0 == 0u)
                {
                    c.V0 = 3u;
                    goto L24;
                }
                c.V0 = 3u;
                c.V1 = mem.ReadU16(c.S1 + 44u);
                if (c.V1 != c.V0)
                {
                    c.V0 = 1u;
                    goto L25;
                }
                c.V0 = 1u;
                c.V0 = 92u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 13308u, (ushort)c.V0);
                goto L24;
            }
            // For a zero result, offset 132 becomes 3072 and flag 8 is set on halfword 50 of the
            // chain records. The walk stops after the third record or at the end of the chain.
            c.V1 = mem.ReadU32(c.S1 + 100u);
            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.S0 = (uint)(c.V0 + c.V1);
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
                goto L24;
            }
            c.S2 = 0u;
            c.V1 = 3u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                c.S2 = (uint)(c.S2 + 1u);
                c.V0 = (uint)(c.V0 | 8u);
                if (c.S2 == c.V1)
                {
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    goto L24;
                }
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
            goto L24;
        // L13 is reached when the global halfword at 2147942400 + 13316 is 1, or when it is 25 and
        // the word at 2147745792 - 13920 is nonzero. Any other value leaves through L24.
        L12:
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 13316u);
            c.V0 = 25u;
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 13920u);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L13;
                }
                c.V0 = 1u;
            }
            if (c.V1 != c.V0) goto L24;
        L13:
            c.S0 = 2147942400u;
            c.S0 = mem.ReadU16(c.S0 + 13292u);
            c.RA = 2149224448u;
            Dispatcher.Call(c, m, 2149238644u);
            if (c.S0 == c.V0) goto L24;
            c.A0 = (uint)c.S1;
            c.RA = 2149224464u;
            func_801A8B38(c, m);
            if (c.V0 == 0u) goto L24;
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 != 0u)
            {
                c.A0 = 1602u;
            }
            else
            {
                // Same call as in the set-up case, with A0 = 1602, A1 = 96 and A2 = -6 or 6 by bit
                // 8, but offset 132 is left untouched here.
                c.A0 = 1602u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149224516u;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = (uint)(c.V0 & 256u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1602u;
                    goto L14;
                }
                c.A0 = 1602u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149224560u;
            Dispatcher.Call(c, m, (uint)c.V0);
        L14:
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652u);
            c.S0 = (uint)(c.V1 + c.V0);
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                c.A0 = 1u;
                c.V1 = 2u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = (uint)(c.V0 & 256u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = (uint)(c.V0 & 65527u);
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = (uint)(c.V0 & 256u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 50u);
                            c.V0 = (uint)(c.V0 & 65527u);
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if (c.S2 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = (uint)(c.V0 & 65527u);
                        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.S2 = (uint)(c.S2 + 1u);
                }
                c.S2 = (uint)(c.S2 + 1u);
            }
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 86u, (ushort)0);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, (uint)c.V0);
            goto L19;
        L15:
            c.V0 = 24u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, (uint)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = (uint)(c.V0 + 32u);
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 4096u;
                }
                else
                {
                    c.V0 = 4096u;
                    mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                c.V0 = 4096u;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = (uint)(c.V0 - 32u);
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 2048u;
                }
                else
                {
                    c.V0 = 2048u;
                    mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                c.V0 = 2048u;
            }
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 + 1u);
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            // Every path stores 1 at 2148073472 + 29720. When offset 136 is nonzero and the step
            // is now 3, the global word at 12488 first becomes 632 and the halfword at 13308
            // becomes 92.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 136u);
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                c.V1 = mem.ReadU16(c.S1 + 44u);
                if (c.V1 != c.V0)
                {
                    c.V0 = 1u;
                    goto L16;
                }
                c.V0 = 1u;
                c.V0 = 632u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12488u, (uint)c.V0);
                c.V0 = 92u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 13308u, (ushort)c.V0);
            }
            c.V0 = 1u;
        L16:
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29720u, (uint)c.V0);
            goto L24;
        L17:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12028u);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0u) goto L34;
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 != 0u)
            {
                c.V0 = 8192u;
            }
            else
            {
                c.V0 = 8192u;
                c.V0 = 32768u;
            }
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, (uint)c.V0);
            c.V0 = 2147942400u;
            // When the signed halfword at 2147942400 + 13274 is 157 or more and offset 136 is
            // nonzero, 12488 becomes 512 and 29720 is cleared. The word at 12472 then drops by 1,
            // and the word at 2148073472 + 29680 rises by 256.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
            c.V1 = 3u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, (uint)c.V1);
            c.V0 = (uint)((int)c.V0 < 157 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 136u);
                if (c.V0 == 0u)
                {
                    c.V0 = 512u;
                }
                else
                {
                    c.V0 = 512u;
                    c.A0 = 2147942400u;
                    c.A0 = (uint)(c.A0 + 12472u);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12488u, (uint)c.V0);
                    c.At = 2148073472u;
                    mem.WriteU32(c.At + 29720u, 0u);
                    c.V0 = mem.ReadU32(c.A0);
                    c.V1 = 2148073472u;
                    c.V1 = mem.ReadU32(c.V1 + 29680u);
                    c.V0 = (uint)(c.V0 - 1u);
                    c.V1 = (uint)(c.V1 + 256u);
                    mem.WriteU32(c.A0, (uint)c.V0);
                    c.At = 2148073472u;
                    mem.WriteU32(c.At + 29680u, (uint)c.V1);
                }
            }
            // This test is unsigned, so 257 or more, including any value that reads negative as
            // signed, goes to L23 to clear 29720. Smaller values go straight to L24.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            c.V0 = (uint)(c.V0 < 257u ? 1 : 0);
            if (c.V0 != 0u) goto L24;
            goto L23;
        L18:
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 != 0u)
            {
                c.V0 = 32768u;
            }
            else
            {
                c.V0 = 32768u;
                c.V0 = 8192u;
            }
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, (uint)c.V0);
            c.V0 = 4u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, (uint)c.V0);
            c.A0 = (uint)c.S1;
            c.RA = 2149225260u;
            func_801A8B38(c, m);
            if (c.V0 != 0u) goto L24;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 136u);
            if (c.V0 != 0u)
            {
                c.V0 = 2148073472u;
                c.V0 = mem.ReadU16(c.V0 + 29704u);
                c.At = 2147942400u;
                mem.WriteU16(c.At + 13308u, (ushort)c.V0);
            }
        L19:
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V0 + 1u);
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L24;
        L20:
            c.V0 = 4u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, (uint)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = (uint)(c.V0 - 32u);
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 3072u;
                    goto L21;
                }
                c.V0 = 3072u;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 132u);
                c.V0 = (uint)(c.V0 + 32u);
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 3072u;
                    goto L21;
                }
                c.V0 = 3072u;
            }
            mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
        L21:
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
            c.V0 = 3072u;
            if (c.V1 != c.V0) goto L24;
            // At 3072, every chain record gets flag 8. The routine at 2147745792 - 14248 is called
            // with A0 = 1615, A1 = 96 and A2 = -6 or 6 by bit 8. Offset 86 and the step both
            // become 1, and L23 clears 29720.
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652u);
            c.S0 = (uint)(c.V1 + c.V0);
            if (c.S0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = (uint)(c.V0 | 8u);
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 != 0u)
            {
                c.A0 = 1615u;
            }
            else
            {
                c.A0 = 1615u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149225584u;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = (uint)(c.V0 & 256u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1615u;
                    goto L22;
                }
                c.A0 = 1615u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149225628u;
            Dispatcher.Call(c, m, (uint)c.V0);
        L22:
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        L23:
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29720u, 0u);
        L24:
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
        L25:
            if (c.V1 == c.V0)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14304u);
                c.A1 = 32u;
                c.RA = 2149225684u;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14300u);
                c.A1 = 1u;
                c.RA = 2149225708u;
                Dispatcher.Call(c, m, (uint)c.V0);
            }
            // S4 is offset 2 minus offset 134, plus 1 when bit 8 is clear or minus 1 when it is
            // set. Only the low 16 bits are stored, so offset 2 = 100 with 65532 (-4) and bit 8
            // set gives 103, while 4 with the bit clear gives 97.
            c.A0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = mem.ReadU16(c.S1 + 134u);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V0 & 256u);
            if (c.V0 == 0u)
            {
                c.A0 = (uint)(c.A0 - c.V1);
            }
            else
            {
                c.A0 = (uint)(c.A0 - c.V1);
                c.S4 = (uint)(c.A0 - 1u);
                goto L26;
            }
            c.S4 = (uint)(c.A0 + 1u);
        L26:
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = 2148007936u;
            c.V0 = (uint)(c.V0 + 28652u);
            c.S0 = (uint)(c.V1 + c.V0);
            // Offset 132 is read once. S3 is that value sign-extended, SP+16 records whether S3 <
            // 3585, and FP is its low 10 bits divided by 16 (0 to 63). For example, 3200 gives FP
            // = 8, S6 = 8 and S5 = 71.
            c.V1 = mem.ReadU16(c.S1 + 132u);
            if (c.S0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                c.V0 = (uint)(c.V1 << 16);
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
                mem.WriteU32(c.SP + 16u, (uint)c.T1);
                c.V0 = (uint)(c.V1 & 1023u);
                c.FP = (uint)c.V0 >> 4;
                c.S6 = (uint)c.FP;
                c.S5 = (uint)(c.FP + 63u);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Records with flag 8 in halfword 50 are skipped, and only their link is
                    // followed.
                    c.V0 = mem.ReadU16(c.S0 + 50u);
                    c.V0 = (uint)(c.V0 & 8u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = (uint)(c.V0 & 256u);
                        // Bit 8 clear: the first record (S2 = 0) sets S7 = S4 + (rcos(S3) >> 8) *
                        // 2 and stores it at 8 and 32. Offsets 44 and 20 get that value minus
                        // ((rsin(S3) >> 4) * 3) >> 7. Results of 4096 from both give S4 + 32 and a
                        // drop of 6.
                        if (c.V0 == 0u)
                        {
                            if (c.S2 != 0u)
                            {
                                c.V0 = 4096u;
                            }
                            else
                            {
                                c.V0 = 4096u;
                                c.A0 = (uint)c.S3;
                                c.RA = 2149225888u;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = (uint)(c.V0 << 1);
                                c.V0 = (uint)(c.S4 + c.V0);
                                c.S7 = (uint)c.V0;
                                c.A0 = (uint)c.S3;
                                mem.WriteU16(c.S0 + 32u, (ushort)c.S7);
                                mem.WriteU16(c.S0 + 8u, (ushort)c.S7);
                                c.RA = 2149225920u;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = (uint)(c.V0 << 1);
                                c.V1 = (uint)(c.V1 + c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 8u);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = (uint)(c.V0 - c.V1);
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                // From 3969 up, offsets 44 and 20 are set to halfword 8 plus 1
                                // instead.
                                c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 8u);
                                    c.V0 = (uint)(c.V0 + 1u);
                                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                }
                                // The byte pairs at 36/12 and 48/24 become 177/183 while S3 <
                                // 3585, and 178/182 from 3585 up.
                                c.T1 = mem.ReadU32(c.SP + 16u);
                                if (c.T1 != 0u)
                                {
                                    c.V0 = 178u;
                                }
                                else
                                {
                                    c.V0 = 178u;
                                    mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 182u;
                                    goto L27;
                                }
                                c.V0 = 177u;
                                mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 183u;
                            L27:
                                mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                                // The second byte group (16-18 and 40-42) gets 63 when S3 is
                                // exactly 4096, and 127 - FP otherwise.
                                c.V0 = 4096u;
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 127u;
                                    goto L31;
                                }
                                c.V0 = 127u;
                                c.V0 = 63u;
                                goto L32;
                            }
                            // Later records with bit 8 clear take S4 at 8 and 32 and reuse the S7
                            // set on the first record at 44 and 20. Their first byte group gets 63
                            // at 4096 and FP otherwise; the second group is not written.
                            mem.WriteU16(c.S0 + 32u, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                            if (c.S3 != c.V0)
                            {
                                mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                                c.V0 = 63u;
                                goto L28;
                            }
                            mem.WriteU8(c.S0 + 5u, (byte)c.S6);
                            mem.WriteU8(c.S0 + 6u, (byte)c.S6);
                            mem.WriteU8(c.S0 + 4u, (byte)c.S6);
                            mem.WriteU8(c.S0 + 29u, (byte)c.S6);
                            mem.WriteU8(c.S0 + 30u, (byte)c.S6);
                            mem.WriteU8(c.S0 + 28u, (byte)c.S6);
                            goto L33;
                        }
                        // Bit 8 set: later records get S7 - 1 at 8 and 32 and S4 at 44 and 20.
                        // Their second byte group gets 63 at exactly 2048 and 63 - FP otherwise.
                        if (c.S2 != 0u)
                        {
                            c.V0 = (uint)(c.S7 - 1u);
                            goto L30;
                        }
                        // The first record with bit 8 set swaps the roles: S7 goes to 44 and 20,
                        // and 8 and 32 get halfword 20 plus the rsin term. While S3 < 2176 they
                        // get halfword 20 minus 1 instead.
                        c.V0 = (uint)(c.S7 - 1u);
                        c.A0 = (uint)c.S3;
                        c.RA = 2149226132u;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = (uint)(c.V0 << 1);
                        c.V0 = (uint)(c.S4 + c.V0);
                        c.S7 = (uint)c.V0;
                        c.A0 = (uint)c.S3;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.S7);
                        mem.WriteU16(c.S0 + 20u, (ushort)c.S7);
                        c.RA = 2149226164u;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = (uint)(c.V0 << 1);
                        c.V1 = (uint)(c.V1 + c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 20u);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = (uint)(c.V0 + c.V1);
                        mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                            c.V0 = mem.ReadU16(c.S0 + 20u);
                            c.V0 = (uint)(c.V0 - 1u);
                            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                        }
                        // The byte pairs become 178/182 below 2560 and 177/183 from 2561 up. At
                        // exactly 2560 neither pair is written, so the bytes keep their earlier
                        // values.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 178u;
                        }
                        else
                        {
                            c.V0 = 178u;
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 182u;
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                        }
                        c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 2048u;
                        }
                        else
                        {
                            c.V0 = 2048u;
                            c.V0 = 177u;
                            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 183u;
                            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 2048u;
                        }
                        // The first byte group gets 127 at exactly 2048, and S5 (FP + 63)
                        // otherwise.
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 127u;
                            goto L29;
                        }
                        c.V0 = 127u;
                    L28:
                        mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 28u, (byte)c.V0);
                        goto L33;
                    L29:
                        mem.WriteU8(c.S0 + 5u, (byte)c.S5);
                        mem.WriteU8(c.S0 + 6u, (byte)c.S5);
                        mem.WriteU8(c.S0 + 4u, (byte)c.S5);
                        mem.WriteU8(c.S0 + 29u, (byte)c.S5);
                        mem.WriteU8(c.S0 + 30u, (byte)c.S5);
                        mem.WriteU8(c.S0 + 28u, (byte)c.S5);
                        goto L33;
                    L30:
                        mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = 2048u;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.S4);
                        if (c.S3 != c.V0)
                        {
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S4);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 20u, (ushort)c.S4);
                            c.V0 = 63u;
                            goto L32;
                        }
                        c.V0 = 63u;
                    L31:
                        c.V0 = (uint)(c.V0 - c.FP);
                    L32:
                        mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                        mem.WriteU8(c.S0 + 40u, (byte)c.V0);
                    }
                L33:
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0u)
                    {
                        break;
                    }
                    c.S2 = (uint)(c.S2 + 1u);
                }
                c.S2 = (uint)(c.S2 + 1u);
            }
            // Offset 86 picks one half of a 16-byte row: nonzero reads its first four halfwords,
            // zero reads the last four (A2 + 8). The row is at 2149056512 + 2292 plus the
            // parameter's low byte times 16.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
            c.A0 = mem.ReadU8(c.S1 + 48u);
            if (c.V0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // A3 is the base for three globals: halfword 12430, halfword 12434 at A3+4, and
                // word 12452 at A3+22.
                c.A3 = 2147942400u;
                c.A3 = (uint)(c.A3 + 12430u);
                c.V1 = 2149056512u;
                c.V1 = (uint)(c.V1 + 2292u);
                c.V0 = (uint)(c.A0 << 4);
                c.A2 = (uint)(c.V0 + c.V1);
                // A1 is -24 as a signed value and rises by 16 on each pass, giving -24, -8, 8 and
                // 24.
                c.A1 = 4294967272u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The row is (offset 6 + A1 + halfword 12434) sign-extended from 16 bits, then
                    // shifted right by 4. The column is worked out the same way from offset 2 plus
                    // halfword 12430. The index is column + row * word 12452 * 16.
                    c.V0 = mem.ReadU16(c.S1 + 6u);
                    c.V1 = mem.ReadU16(c.A3 + 4u);
                    c.V0 = (uint)(c.V0 + c.A1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 16);
                    c.V1 = mem.ReadU32(c.A3 + 22u);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // Only LO, the low 32 bits of the signed product, is used. HI gets the upper
                    // 32 bits but is not read here.
                    long m0 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)m0;
                    c.HI = (uint)(m0 >> 32);
                    c.A0 = mem.ReadU16(c.A2);
                    c.A2 = (uint)(c.A2 + 2u);
                    c.S2 = (uint)(c.S2 + 1u);
                    c.S4 = mem.ReadU16(c.S1 + 2u);
                    c.V1 = mem.ReadU16(c.A3);
                    c.V1 = (uint)(c.S4 + c.V1);
                    c.V1 = (uint)(c.V1 << 16);
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V1 + c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU32(c.V1 + 12420u);
                    c.V0 = (uint)(c.V0 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    // With offset 6 = 100, offset 2 = 50, both halfword globals 0 and word 12452 =
                    // 2, the first pass gives row (100 - 24) >> 4 = 4 and column 3. The index is 3
                    // + 4*2*16 = 131, which is byte offset 262 in the array.
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A1 = (uint)(c.A1 + 16u);
                }
                c.A1 = (uint)(c.A1 + 16u);
                goto L34;
            }
            c.A3 = 2147942400u;
            c.A3 = (uint)(c.A3 + 12430u);
            c.V1 = 2149056512u;
            c.V1 = (uint)(c.V1 + 2292u);
            c.V0 = (uint)(c.A0 << 4);
            c.A2 = (uint)(c.V0 + c.V1);
            c.A1 = 4294967272u;
            // Same four-entry walk as above, reading the second half of the row.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                c.V1 = mem.ReadU16(c.A3 + 4u);
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 16);
                c.V1 = mem.ReadU32(c.A3 + 22u);
                c.V0 = (uint)((int)c.V0 >> 20);
                long m1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)m1;
                c.HI = (uint)(m1 >> 32);
                c.A0 = mem.ReadU16(c.A2 + 8u);
                c.A2 = (uint)(c.A2 + 2u);
                c.S2 = (uint)(c.S2 + 1u);
                c.S4 = mem.ReadU16(c.S1 + 2u);
                c.V1 = mem.ReadU16(c.A3);
                c.V1 = (uint)(c.S4 + c.V1);
                c.V1 = (uint)(c.V1 << 16);
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = (uint)(c.V0 << 4);
                c.V0 = (uint)(c.V1 + c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 + 12420u);
                c.V0 = (uint)(c.V0 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = (uint)(c.A1 + 16u);
            }
            c.A1 = (uint)(c.A1 + 16u);
        L34:
            c.RA = mem.ReadU32(c.SP + 60u);
            c.FP = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = (uint)(c.SP + 64u);
        }
    }
}
