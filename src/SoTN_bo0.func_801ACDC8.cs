/*
 * Three routines built on the register conventions of the CPU context: arguments in A0 to A3,
 * result in V0, RA set before each call, and saved registers kept in a stack frame below SP.
 * func_801ACDC8 is a state machine that runs one step per call. It reads a step number from the
 * record at A0 and jumps through a 17-entry address table to a handler. That handler may animate,
 * start func_801C0134, or change the step so that the next call runs a different handler.
 * func_801AD26C moves a value a bounded amount toward a target on a 4096-unit cycle. func_801AD2F0
 * wraps one indirect call that fills a stack buffer.
 */
namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>
    /// Runs one step for the record at A0, which is kept in S0. The halfword at offset 44 picks the
    /// handler, and handlers rewrite it to pick the next one. S1 points at a second record 188
    /// bytes further on, and several handlers set its fields 24, 25, 36, 86 and 108 alongside S0's
    /// own. S0, S1 and RA are saved in a 32-byte frame, and every handled path restores them at
    /// L15.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801ACDC8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.V1 = a.ReadU16(c.S0 + 44);
        // Steps of 17 or more match no table entry, so the method only restores registers and
        // returns.
        c.V0 = c.V1 < 17 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.S1 = c.S0 + 188;
        }
        else
        {
            c.S1 = c.S0 + 188;
            // Each table entry is a 4-byte address, so step 3 reads the word 12 bytes into the
            // table. The address is compared against the local handlers below.
            c.V0 = c.V1 << 2;
            c.At = 2149253120U;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 27904);
            uint b = c.V0;
            if (b <= 2149240852U)
            {
                if (b <= 2149240496U)
                {
                    if (b == 2149240332U) goto L0;
                    if (b == 2149240496U) goto L1;
                }
                else
                {
                    if (b == 2149240684U) goto L4;
                    if (b == 2149240748U) goto L5;
                    if (b == 2149240852U) goto L6;
                }
            }
            else if (b <= 2149241212U)
            {
                if (b == 2149241128U) goto L11;
                if (b == 2149241212U) goto L12;
            }
            else
            {
                if (b == 2149241244U) goto L13;
                if (b == 2149241264U) goto L14;
                if (b == 2149241428U) goto L15;
            }
            // An address with no local handler goes to the dispatcher, and the method returns
            // right after that call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L0: ;
            // Initialisation handler: sets the record up from the data at this address, clears
            // field 86 and sets field 36 to 30. Bit 0 of the parameter halfword at 48 also
            // increments field 22.
            c.A0 = 2149056512U;
            c.A0 += 1668U;
            c.RA = 2149240348U;
            BO0_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V1 = 30U;
            a.WriteU16(c.S0 + 86, (ushort)0);
            c.V0 &= 1U;
            if (c.V0 == 0)
            {
                a.WriteU16(c.S0 + 36, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 + 36, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S0 + 22);
                c.V0 += 1U;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            // Flag value 16 in the parameters picks the branch. With it clear, the routine at
            // 2149312456 gets 41, S0 and the second record, the step becomes 1, and the second
            // record's field 48 gets the parameters plus 16. With it set, byte 24 becomes 80, byte
            // 108 becomes 128, bit 3 of byte 25 is set, field 36 goes from 30 to 31 and the step
            // becomes 8.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V0 &= 16U;
            if (c.V0 != 0)
            {
                c.V0 = 80U;
            }
            else
            {
                c.V0 = 80U;
                c.A0 = 41U;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188;
                c.RA = 2149240424U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312456U);
                c.V0 = a.ReadU16(c.S0 + 48);
                c.V1 = 1U;
                a.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 += 16U;
                a.WriteU16(c.S0 + 236, (ushort)c.V0);
                goto L15;
            }
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 128U;
            a.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 8U;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 25);
            c.V1 = a.ReadU16(c.S0 + 36);
            c.V0 |= 8U;
            c.V1 += 1U;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            a.WriteU16(c.S0 + 36, (ushort)c.V1);
            goto L15;
            L1: ;
            c.RA = 2149240504U;
            // The routine at 2149316596 returns a gating value. At 64 or more (signed), this
            // handler only runs the clears at L2 and L3.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596U);
            c.V0 = (int)c.V0 < 64 ? 1U : 0U;
            if (c.V0 != 0)
            {
                // While bit 0 of byte 128 is clear, an offset is applied when bit 0 of the random
                // value is zero. Once bit 0 is set, all four low bits must be zero. Any nonzero
                // masked value sets step 6 instead.
                c.V0 = a.ReadU8(c.S0 + 128);
                if (c.V0 != 0)
                {
                    c.RA = 2149240540U;
                    Random_bo0(c, m);
                    c.V0 &= 15U;
                }
                else
                {
                    c.RA = 2149240556U;
                    Random_bo0(c, m);
                    c.V0 &= 1U;
                }
                if (c.V0 != 0)
                {
                    c.V0 = 6U;
                }
                else
                {
                    c.V0 = 6U;
                    c.V0 = a.ReadU8(c.S0 + 128);
                    c.V0 |= 1U;
                    a.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.RA = 2149240588U;
                    Random_bo0(c, m);
                    c.V0 &= 3U;
                    // The offset is 7 times a random 0 to 3, so it is 0, 7, 14 or 21, and it is
                    // stored at field 132. The handler at L11 later subtracts that stored value
                    // from field 2.
                    c.V1 = c.V0 << 3;
                    c.V1 -= c.V0;
                    a.WriteU16(c.S0 + 132, (ushort)c.V1);
                    c.RA = 2149240608U;
                    Random_bo0(c, m);
                    c.V0 &= 1U;
                    if (c.V0 != 0)
                    {
                        c.V0 = a.ReadU16(c.S0 + 132);
                        // Negation happens in 16 bits, so 14 becomes 65522, and adding it to field
                        // 2 moves that field back by 14.
                        c.V0 = 0U - c.V0;
                        a.WriteU16(c.S0 + 132, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S0 + 2);
                    c.V1 = a.ReadU16(c.S0 + 44);
                    c.A0 = a.ReadU16(c.S0 + 132);
                    // The step advances by one rather than to a fixed value, so the next call runs
                    // the following table entry.
                    c.V1 += 1U;
                    c.V0 += c.A0;
                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L2;
                }
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            L2: ;
            // L2 clears S0's field 86. L3 is also the target of animation handlers whose call
            // returned nonzero; it polls interrupts and clears the second record's field 86.
            a.WriteU16(c.S0 + 86, (ushort)0);
            L3: ;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.S1 + 86, (ushort)0);
            goto L15;
            L4: ;
            // Counts the second record's byte 108 down by one per call, with 8-bit wrap so that 0
            // becomes 255. S0's field 86 is copied into the second record's field 86 each time.
            // Reaching zero starts func_801C0134 with 3.
            c.A0 = 2149056512U;
            c.A0 += 2884U;
            c.A1 = c.S0;
            c.RA = 2149240700U;
            BO0_AnimateEntity(c, m);
            c.V0 = a.ReadU8(c.S1 + 108);
            c.V1 = a.ReadU16(c.S0 + 86);
            c.V0 += 255U;
            a.WriteU8(c.S1 + 108, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 108);
            if (c.V0 != 0)
            {
                a.WriteU16(c.S1 + 86, (ushort)c.V1);
                goto L15;
            }
            a.WriteU16(c.S1 + 86, (ushort)c.V1);
            c.A0 = 3U;
            c.RA = 2149240740U;
            func_801C0134(c, m);
            goto L15;
            L5: ;
            // Clears the second record's bytes 24 and 25, sets its field 36 to 106 and sets its
            // field 86 to S0's field 86 plus 2. When the gating value is 65 or more, byte 24
            // becomes 80, bit 3 of byte 25 is set, field 36 becomes S0's field 36 plus 1, and
            // func_801C0134 starts with 4.
            c.A0 = 2149056512U;
            c.A0 += 2904U;
            c.A1 = c.S0;
            c.RA = 2149240764U;
            BO0_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 86);
            c.V1 = 106U;
            a.WriteU16(c.S1 + 36, (ushort)c.V1);
            a.WriteU8(c.S1 + 24, (byte)0);
            a.WriteU8(c.S1 + 25, (byte)0);
            c.V0 += 2U;
            a.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.RA = 2149240796U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596U);
            c.V0 = (int)c.V0 < 65 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.V1 = 80U;
                goto L15;
            }
            c.V1 = 80U;
            c.V0 = a.ReadU8(c.S1 + 25);
            a.WriteU8(c.S1 + 24, (byte)c.V1);
            c.V0 |= 8U;
            a.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 36);
            c.A0 = 4U;
            c.V0 += 1U;
            a.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.RA = 2149240844U;
            func_801C0134(c, m);
            goto L15;
            L6: ;
            // Branches on the substep halfword at 46: 0 goes to L7, 1 to the code after this
            // block, 2 to L8 and 3 to L9. Larger values only clear the second record's field 86.
            // In each substep, a nonzero return from BO0_AnimateEntity goes to L3 and the substep
            // repeats on the next call, while zero picks what follows.
            c.V1 = a.ReadU16(c.S0 + 46);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0) goto L7;
                    a.WriteU16(c.S1 + 86, (ushort)0);
                    goto L15;
                }
                c.V0 = 2U;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3U;
                    goto L8;
                }
                c.V0 = 3U;
                if (c.V1 == c.V0) goto L9;
                a.WriteU16(c.S1 + 86, (ushort)0);
                goto L15;
                L7: ;
                // Substep 0: when the animation returns zero, a random bit chooses between
                // func_801C0134 with 5 and the routine at 2149318996 with 1.
                c.A0 = 2149056512U;
                c.A0 += 2920U;
                c.A1 = c.S0;
                c.RA = 2149240936U;
                BO0_AnimateEntity(c, m);
                if (c.V0 != 0) goto L3;
                c.RA = 2149240952U;
                Random_bo0(c, m);
                c.V0 &= 1U;
                if (c.V0 != 0)
                {
                    c.A0 = 5U;
                    goto L10;
                }
                c.A0 = 5U;
                c.A0 = 1U;
                c.RA = 2149240972U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996U);
                a.WriteU16(c.S1 + 86, (ushort)0);
                goto L15;
            }
            // Substep 1: once the animation returns zero, the routine at 2149318996 gets 2 when
            // the gating value is below 64 and 3 otherwise.
            c.A0 = 2149056512U;
            c.A0 += 2940U;
            c.A1 = c.S0;
            c.RA = 2149240996U;
            BO0_AnimateEntity(c, m);
            if (c.V0 != 0) goto L3;
            c.RA = 2149241012U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596U);
            c.V0 = (int)c.V0 < 64 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.A0 = 2U;
                c.RA = 2149241032U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996U);
                a.WriteU16(c.S1 + 86, (ushort)0);
                goto L15;
            }
            c.A0 = 3U;
            c.RA = 2149241048U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318996U);
            a.WriteU16(c.S1 + 86, (ushort)0);
            goto L15;
            L8: ;
            // Substeps 2 and 3 differ only in their animation data and in passing 3 or 5 to
            // func_801C0134 at L10.
            c.A0 = 2149056512U;
            c.A0 += 2956U;
            c.A1 = c.S0;
            c.RA = 2149241072U;
            BO0_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 3U;
                goto L3;
            }
            c.A0 = 3U;
            goto L10;
            L9: ;
            c.A0 = 2149056512U;
            c.A0 += 2948U;
            c.A1 = c.S0;
            c.RA = 2149241104U;
            BO0_AnimateEntity(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 5U;
                goto L3;
            }
            c.A0 = 5U;
            L10: ;
            // L10 expects its argument already in A0, and it clears the second record's field 86
            // after the call.
            c.RA = 2149241120U;
            func_801C0134(c, m);
            a.WriteU16(c.S1 + 86, (ushort)0);
            goto L15;
            L11: ;
            // Counts the second record's byte 108 up each call. When it exceeds 128, the offset
            // stored at field 132 is taken back off field 2, which undoes the shift made by the
            // handler at L1, and func_801C0134 starts with 1.
            c.A0 = 2149056512U;
            c.A0 += 2964U;
            c.A1 = c.S0;
            c.RA = 2149241144U;
            BO0_AnimateEntity(c, m);
            c.V0 = a.ReadU8(c.S1 + 108);
            c.V1 = a.ReadU16(c.S0 + 86);
            c.V0 += 1U;
            a.WriteU8(c.S1 + 108, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 108);
            c.V0 = c.V0 < 129U ? 1U : 0U;
            if (c.V0 != 0)
            {
                a.WriteU16(c.S1 + 86, (ushort)c.V1);
                goto L15;
            }
            a.WriteU16(c.S1 + 86, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V1 = a.ReadU16(c.S0 + 132);
            c.A0 = 1U;
            c.V0 -= c.V1;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.RA = 2149241204U;
            func_801C0134(c, m);
            goto L15;
            L12: ;
            // Clears field 86 in both records on every call. The step becomes 1 once the gating
            // value reaches 65; until then this handler runs again.
            a.WriteU16(c.S0 + 86, (ushort)0);
            a.WriteU16(c.S1 + 86, (ushort)0);
            c.RA = 2149241224U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149316596U);
            c.V0 = (int)c.V0 < 65 ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.V0 = 1U;
                goto L15;
            }
            c.V0 = 1U;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L15;
            L13: ;
            // Offsets -186 and -182 are fields 2 and 6 of the record 188 bytes before S0, so this
            // copies those two fields onto S0's.
            c.V0 = a.ReadU16(c.S0 - 186);
            c.V1 = a.ReadU16(c.S0 - 182);
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            a.WriteU16(c.S0 + 6, (ushort)c.V1);
            goto L15;
            L14: ;
            // Prints the signed field 86 through FntPrint, using the format text at this address,
            // then reacts to flags in the global halfword read below.
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 86);
            c.A0 = 2149253120U;
            c.A0 -= 27920U;
            c.RA = 2149241284U;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472U;
            c.V0 = a.ReadU16(c.V0 + 29848);
            // Flag value 128 raises field 86 by one only while field 48 is zero, then sets field
            // 48 as a latch so a held flag counts once. The latch resets when the flag clears.
            // While latched, this path jumps to L15 and skips the check for flag 32.
            c.V0 &= 128U;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 48);
                if (c.V0 != 0)
                {
                    goto L15;
                }
                c.V0 = a.ReadU16(c.S0 + 86);
                c.V1 = a.ReadU16(c.S0 + 48);
                c.V0 += 1U;
                c.V1 |= 1U;
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
                a.WriteU16(c.S0 + 48, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 + 48, (ushort)0);
            }
            c.V0 = 2148073472U;
            c.V0 = a.ReadU16(c.V0 + 29848);
            c.V0 &= 32U;
            if (c.V0 != 0)
            {
                // Flag value 32 works the same way, using field 46 as its latch and lowering field
                // 86 by one.
                c.V0 = a.ReadU16(c.S0 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 86);
                    c.V1 = a.ReadU16(c.S0 + 46);
                    c.V0 -= 1U;
                    c.V1 |= 1U;
                    a.WriteU16(c.S0 + 86, (ushort)c.V0);
                    a.WriteU16(c.S0 + 46, (ushort)c.V1);
                }
            }
            else
            {
                a.WriteU16(c.S0 + 46, (ushort)0);
            }
        }
        L15: ;
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    
    /// <summary>
    /// Moves A1 toward A2 by at most A0 on a 4096-unit cycle, taking the shorter way round. The new
    /// value is returned in V0, within 0 to 4095. Only registers are used.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD26C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        c.A1 &= 4095U;
        c.A2 &= 4095U;
        // Both inputs are cut to 12 bits. The raw difference is then folded into -2048 to 2048:
        // 2049 or more loses 4096, and below -2048 gains 4096. Example: A1 4000 and A2 100 give
        // -3900, which becomes 196.
        c.A2 -= c.A1;
        c.A3 = c.A2;
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 2049 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.T0 = c.A0;
        }
        else
        {
            c.T0 = c.A0;
            c.A3 = c.A2 - 4096U;
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < -2048 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V1 = c.A0 << 16;
        }
        else
        {
            c.V1 = c.A0 << 16;
            c.A3 += 4096U;
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The step limit is A0 sign-extended from 16 bits. A difference below -A0 becomes -A0, and
        // one above A0 becomes A0, held in T0 since entry. Continuing the example with A0 64, 196
        // is cut to 64, and the result is (4000 + 64) & 4095 = 4064.
        c.A2 = (uint)((int)c.V1 >> 16);
        c.V1 = 0U - c.A2;
        c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V0 = c.A3 << 16;
        }
        else
        {
            c.V0 = c.A3 << 16;
            c.A3 = 0U - c.A0;
            c.V0 = c.A3 << 16;
        }
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.A2 < (int)c.V0 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.A3 = c.T0;
        }
        // Masking after the add keeps the result on the cycle, so 4090 plus 10 gives 4.
        c.V0 = c.A1 + c.A3;
        c.V0 &= 4095U;
    }
    
    /// <summary>
    /// Calls the routine whose address is stored in a global word. A0 and A1 are passed
    /// sign-extended from 16 bits, A2 points at a buffer 16 bytes into a new 64-byte frame, and A3
    /// is zero. Returns bit 0 of the first word the callee left in that buffer, and saves RA across
    /// the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD2F0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP -= 64;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = c.SP + 16;
        c.V0 = 2147745792U;
        c.V0 = a.ReadU32(c.V0 - 14404);
        a.WriteU32(c.SP + 56, c.RA);
        c.A3 = 0U;
        c.RA = 2149241628U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Only bit 0 of the buffer's first word survives; the rest of the buffer goes with the
        // frame.
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 1U;
        c.RA = a.ReadU32(c.SP + 56);
        c.SP += 64;
    }
}
