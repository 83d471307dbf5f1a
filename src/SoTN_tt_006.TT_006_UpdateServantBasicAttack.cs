/*
 * Runs one update step of a state machine for the object whose address arrives in A0, with the
 * state index kept as a 16-bit value at offset 44 and the object kept in S0 for the whole call.
 * The states initialise, check or choose a target and close in on a point beside it, start an
 * attack through several calls, wait for a global result, move away for a fixed time, then
 * re-check the target and roll a chance to repeat or to end. Every path that reaches the common
 * tail passes the object and two fixed addresses to func_80177524 and stores its result in a
 * global that the waiting state reads. S0 and RA are saved in a 24-byte stack frame and restored
 * in that tail.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_tt_006
{
    /// <summary>
    /// Takes the register context and memory; the object address must be in c.A0 on entry, and
    /// results are left in memory and in the registers of the context.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_006_UpdateServantBasicAttack(CpuContext c, IMemory m)
    {
        PSMemory psMem = (PSMemory)m;       // We know we're on PS Memory so we can avoid function calls.
        c.V0 = 2149056512u;
        c.V0 = psMem.ReadU32(c.V0 - 31576u);
        // Opens the 24-byte frame; S0 goes to SP+16 and RA to SP+20, and both are reloaded before
        // the final return.
        c.SP = c.SP - 24u;
        psMem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        // When the global word is nonzero, offset 36 of the object gets another global halfword
        // minus 2.
        if(c.V0 == 0u)
        {
            psMem.WriteU32(c.SP + 20u, c.RA);
        }
        else
        {
            psMem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = 2147942400u;
            c.V0 = psMem.ReadU16(c.V0 + 13308u);
            c.V0 = c.V0 - 2u;
            psMem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        }
        c.V1 = psMem.ReadU16(c.S0 + 44u);
        // Only states 0 through 6 go through the jump table; any higher state skips straight to
        // the common tail.
        c.V0 = (c.V1 < 7u) ? 1u : 0u;
        if(c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.V0 = psMem.ReadU32(c.At + 10160u);
            // The table entry for the state is compared against known targets; any other value is
            // called indirectly, and this call returns without running the common tail.
            switch(c.V0)
            {
                case 0x80174e00: goto L_80177940;
                case 0x80174e10: goto L_801779a0;
                case 0x80174e2c: goto L_801779ac;
                case 0x80174f5c: goto L_80177aac;
                case 0x80175070: goto L_80177b90;
                case 0x80175090: goto L_80177bd0;
                case 0x80175100: goto L_80177c50;
                default:
                    {
                        Dispatcher.Call(c, psMem, c.V0);
                        return;
                    }
            }
        // State 0 passes the object to the initialiser and then runs only the common tail.
        L_80177940:
            c.A0 = c.S0;
            c.RA = 2149010952u;
            TT_006_ExecuteAbilityInitialize_tt_003(c, m);
            goto L_80177BDC;
        // State 1 advances the state to 2, copies the halfword at offset 20 of the target object
        // at offset 164 into a global, and falls into state 2 in the same call.
        L_801779a0:
            c.V0 = psMem.ReadU32(c.S0 + 164u);
            c.V1 = psMem.ReadU16(c.S0 + 44u);
            c.V0 = psMem.ReadU16(c.V0 + 20u);
            c.V1 = c.V1 + 1u;
            psMem.WriteU16(c.S0 + 44u, (ushort)(c.V1));
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31784u, c.V0);
        L_801779ac:
            c.A0 = psMem.ReadU32(c.S0 + 164u);
            c.RA = 2149011000u;
            // A zero result from this check on the current target means a new target is searched
            // for.
            func_80172B24(c, m);
            if(c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149011016u;
                TT_006_FindValidTarget_tt_003(c, m);
                if(c.V0 != 0u)
                {
                    psMem.WriteU32(c.S0 + 164u, c.V0);
                }
                else
                {
                    // With no target found, 209 is written to offset 38 and the state returns to
                    // 0.
                    psMem.WriteU32(c.S0 + 164u, c.V0);
                    c.V0 = 209u;
                    goto L_80177AE4;
                }
            }
            c.V0 = psMem.ReadU32(c.S0 + 164u);
            c.V1 = psMem.ReadU32(c.V0);
            c.V0 = 2149056512u;
            c.V0 = psMem.ReadU32(c.V0 - 31784u);
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31804u, c.V1);
            // The aim point sits a fixed distance to one side of the target, chosen by the global
            // copied in state 1: plus 2097152 when it is nonzero, minus 2097152 when it is zero.
            if(c.V0 != 0u)
            {
                c.V0 = 2097152u;
            }
            else
            {
                c.V0 = 2097152u;
                c.V0 = 4292870144u;
            }
            c.A3 = c.V1 + c.V0;
            c.A2 = 458752u;
            c.V0 = psMem.ReadU32(c.S0 + 0u);
            c.V1 = psMem.ReadU32(c.S0 + 164u);
            // Each velocity is one eighth of the remaining gap, using an arithmetic shift so that
            // negative gaps stay negative. Example: aim 1000000 and position 200000 give 100000, a
            // new position of 300000, and a gap of 700000 on the next check.
            c.V0 = c.A3 - c.V0;
            c.A1 = psMem.ReadU32(c.V1 + 4u);
            c.V1 = psMem.ReadU32(c.S0 + 4u);
            c.V0 = (uint)((int)c.V0 >> 3);
            psMem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = psMem.ReadU32(c.S0 + 8u);
            c.A0 = psMem.ReadU32(c.S0 + 8u);
            c.V1 = c.A1 - c.V1;
            c.V1 = (uint)((int)c.V1 >> 3);
            psMem.WriteU32(c.S0 + 12u, c.V1);
            c.V1 = psMem.ReadU32(c.S0 + 0u);
            // Offset 20 becomes 1 when the horizontal velocity is zero or negative, and 0
            // otherwise.
            c.V0 = ((int)c.V0 < 1) ? 1u : 0u;
            psMem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V0 = psMem.ReadU32(c.S0 + 4u);
            c.V1 = c.V1 + c.A0;
            c.A0 = psMem.ReadU32(c.S0 + 12u);
            c.A2 = c.A2 | 65535u;
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31804u, c.A3);
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31800u, c.A1);
            psMem.WriteU32(c.S0 + 0u, c.V1);
            c.V1 = psMem.ReadU32(c.S0 + 0u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.A3 - c.V1;
            // The absolute horizontal and vertical gaps are measured after the move and stored in
            // two globals.
            if((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            psMem.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = psMem.ReadU32(c.S0 + 4u);
            // The limits are 524287 for the horizontal gap and 65535 for the vertical gap; if
            // either gap is larger, the state stays at 2 and the approach runs again on the next
            // call.
            c.A2 = ((int)c.A2 < (int)c.V1) ? 1u : 0u;
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31796u, c.V1);
            c.A1 = c.A1 - c.V0;
            if((int)c.A1 < 0)
            {
                c.A1 = 0u - c.A1;
            }
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31792u, c.A1);
            if(c.A2 != 0u)
            {
                c.V0 = 65535u;
                goto L_80177BDC;
            }
            c.V0 = 65535u;
            c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
            if(c.V0 != 0u)
            {
                goto L_80177BDC;
            }
            // Once both gaps are within their limits, the state advances to 3 and offset 20 is set
            // from the global copied in state 1.
            c.V0 = psMem.ReadU16(c.S0 + 44u);
            c.V1 = 2149056512u;
            c.V1 = psMem.ReadU16(c.V1 - 31784u);
            c.V0 = c.V0 + 1u;
            psMem.WriteU16(c.S0 + 20u, (ushort)(c.V1));
            psMem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L_80177BDC;
        // State 3 stores a signed remainder of rand by 2. Example: 5 gives 5 minus 4, which is 1;
        // a remainder of 1 selects 1 and a remainder of 0 selects 3.
        L_80177aac:
            c.RA = 2149011300u;
            SoTN_main.rand(c, m);
            c.V1 = c.V0 >> 31;
            c.V1 = c.V0 + c.V1;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V1 = c.V1 << 1;
            c.V0 = c.V0 - c.V1;
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31780u, c.V0);
            if(c.V0 == 0u)
            {
                c.A1 = 3u;
            }
            else
            {
                c.A1 = 3u;
                c.A1 = 1u;
            }
            c.A0 = c.S0;
            c.RA = 2149011348u;
            func_8017283C(c, m);
            c.V0 = 2149056512u;
            c.V0 = psMem.ReadU32(c.V0 - 31780u);
            // The same stored parity then picks 21 (odd) or 22 (even) for a call through a
            // function pointer read from memory, with A2 set to 1 and A3 set to the address of a
            // global.
            if(c.V0 == 0u)
            {
                c.A1 = 22u;
            }
            else
            {
                c.A1 = 22u;
                c.A1 = 21u;
            }
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = psMem.ReadU32(c.V0 - 14220u);
            c.A3 = 2149056512u;
            c.A3 = c.A3 - 31640u;
            c.A2 = 1u;
            c.RA = 2149011400u;
            Dispatcher.Call(c, m, c.V0);
            c.RA = 2149011408u;
            SoTN_main.rand(c, m);
            // Negative values are biased by 7 before the shift, so the remainder by 8 is taken
            // toward zero. Example: 13 becomes 13 minus 8, which is 5.
            c.V1 = c.V0;
            if((int)c.V1 >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 3);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V1 + 7u;
                c.V0 = (uint)((int)c.V0 >> 3);
            }
            c.V0 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.At = 2149056512u;
            psMem.WriteU32(c.At - 31780u, c.V1);
            c.V0 = 1u;
            // Remainder 1 loads the word at offset 6872, remainder 0 the word at 6868, and
            // remainder 2 the word at 6876; each loaded word is passed to a second
            // function-pointer call. Any other remainder only advances the state.
            if(c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if(c.V0 != 0u)
                {
                    if(c.V1 != 0u)
                    {
                        goto L_80177BD4;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if(c.V1 != c.V0)
                    {
                        goto L_80177BD4;
                    }
                    goto L_80177b7c;
                }
                c.A0 = 2148990976u;
                c.A0 = psMem.ReadU32(c.A0 + 6868u);
                goto L_80177B88;
            }
            c.A0 = 2148990976u;
            c.A0 = psMem.ReadU32(c.A0 + 6872u);
            goto L_80177B88;
        L_80177b7c:
            c.A0 = 2148990976u;
            c.A0 = psMem.ReadU32(c.A0 + 6876u);
        L_80177B88:
            c.V0 = 2147745792u;
            c.V0 = psMem.ReadU32(c.V0 - 14372u);
            c.RA = 2149011560u;
            Dispatcher.Call(c, m, c.V0);
            goto L_80177BD4;
        // State 4 waits until the value stored by the common tail equals 4294967294, which is -2
        // as a signed value; it then clears the counter at offset 140 and advances the state.
        L_80177b90:
            c.V1 = 2149056512u;
            c.V1 = psMem.ReadU32(c.V1 - 31788u);
            c.V0 = 4294967294u;
            if(c.V1 != c.V0)
            {
                goto L_80177BDC;
            }
            c.V0 = psMem.ReadU16(c.S0 + 44u);
            psMem.WriteU16(c.S0 + 140u, (ushort)(0));
            goto L_80177BF0;
        // State 5 moves by a fixed step each call, +8192 horizontally when offset 20 is nonzero
        // and -8192 when it is zero, and -16384 vertically.
        L_80177bd0:
            c.V0 = psMem.ReadU16(c.S0 + 20u);
            if(c.V0 == 0u)
            {
                c.V1 = 4294959104u;
            }
            else
            {
                c.V1 = 4294959104u;
                c.V1 = 8192u;
            }
            psMem.WriteU32(c.S0 + 8u, c.V1);
            c.V1 = psMem.ReadU32(c.S0 + 0u);
            c.A0 = psMem.ReadU32(c.S0 + 8u);
            c.V0 = 4294950912u;
            psMem.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = psMem.ReadU16(c.S0 + 140u);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 + 1u;
            psMem.WriteU16(c.S0 + 140u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            psMem.WriteU32(c.S0 + 0u, c.V1);
            c.V1 = psMem.ReadU32(c.S0 + 4u);
            c.A0 = psMem.ReadU32(c.S0 + 12u);
            // The counter starts at 0 from state 4, so the state advances on the call where the
            // counter reaches 31, after 31 moves.
            c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
            c.V1 = c.V1 + c.A0;
            if(c.V0 != 0u)
            {
                psMem.WriteU32(c.S0 + 4u, c.V1);
                goto L_80177BDC;
            }
            psMem.WriteU32(c.S0 + 4u, c.V1);
        L_80177BD4:
            c.V0 = psMem.ReadU16(c.S0 + 44u);
        L_80177BF0:
            c.V0 = c.V0 + 1u;
            psMem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L_80177BDC;
        // State 6 ends with code 209 when the word at this fixed address is nonzero or when no
        // target can be found.
        L_80177c50:
            c.V0 = 2147745792u;
            c.V0 = psMem.ReadU32(c.V0 - 14588u);
            if(c.V0 != 0u)
            {
                c.V0 = 209u;
            }
            else
            {
                c.V0 = 209u;
                c.A0 = c.S0;
                c.RA = 2149011740u;
                TT_006_FindValidTarget_tt_003(c, m);
                if(c.V0 != 0u)
                {
                    psMem.WriteU32(c.S0 + 164u, c.V0);
                }
                else
                {
                    psMem.WriteU32(c.S0 + 164u, c.V0);
                    c.V0 = 209u;
                    goto L_80177AE4;
                }
                c.RA = 2149011764u;
                SoTN_main.rand(c, m);
                c.A1 = c.V0;
                if((int)c.A1 >= 0)
                {
                    c.A0 = c.A1;
                }
                else
                {
                    c.A0 = c.A1;
                    // Biasing negative values by 255 before the shift by 8 gives a signed
                    // remainder of rand by 256 in A0 at the later subtraction.
                    c.A0 = c.A1 + 255u;
                }
                c.V1 = 1717960704u;
                c.V0 = 2149056512u;
                c.V0 = psMem.ReadU32(c.V0 - 31640u);
                c.V1 = c.V1 | 26215u;
                // Multiplying by 1717986919 and shifting the high word right by 2 divides the
                // global by 10, truncated toward zero. Example: 25 gives a high word of 10, then
                // 2; times 12 this gives a byte offset of 24 into a table of 12-byte entries.
                long mult = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(mult);
                c.HI = (uint)(mult >> 32);
                c.A0 = (uint)((int)c.A0 >> 8);
                c.A0 = c.A0 << 8;
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148990976u;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)psMem.ReadU16(c.At + 6040u);
                c.A0 = c.A1 - c.A0;
                // If the table halfword is below the roll, the attack ends with code 211;
                // otherwise the state is set to 1 and the cycle repeats.
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if(c.V0 != 0u)
                {
                    c.V0 = 211u;
                }
                else
                {
                    c.V0 = 211u;
                    c.V0 = 1u;
                    psMem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    goto L_80177BDC;
                }
            }
        // Both end codes are written to offset 38 and reset the state to 0.
        L_80177AE4:
            psMem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            psMem.WriteU16(c.S0 + 44u, (ushort)(0));
        }
    L_80177BDC:
        c.A1 = 2148990976u;
        c.A1 = c.A1 + 7500u;
        c.A2 = 2148990976u;
        c.A2 = c.A2 + 7540u;
        c.A0 = c.S0;
        c.RA = 2149011908u;
        // The result is kept in the global that state 4 compares with -2 on later calls.
        func_80177524(c, m);
        c.At = 2149056512u;
        psMem.WriteU32(c.At - 31788u, c.V0);
        c.RA = psMem.ReadU32(c.SP + 20u);
        c.S0 = psMem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
    
}
