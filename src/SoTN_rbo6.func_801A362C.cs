/*
 * Four handlers, each taking an object address in A0 and working on an emulated CPU context and
 * memory, with registers saved in a stack frame held in that memory. func_801A362C hands the
 * object to func_801A2578 up to twice, depending on a global word and the object's u16 at offset
 * 38. The other three pick their work from the u16 state at object offset 44. func_801A37B4 and
 * func_801A399C get a slot index from a function pointer stored in a global, fill a 52-byte record
 * in the table at 0x80086FEC, keep the index at object offset 100, and later lower the record's
 * twelve byte fields by 4 per call until they drop below 4. The state-driven handlers share the
 * flags word at 0x801B0000+16380: func_801A367C waits on mask 2, func_801A399C waits on mask 256,
 * and func_801A37B4 sets mask 1 once it passes its object to DestroyEntity_rbo6.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo6
{
    /// <summary>
    /// The first call happens when the global word at 0x80040000-14532 is nonzero, and the second
    /// when the u16 at offset 38 of the object is nonzero; both calls get that object in A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A362C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32((c.V0 - 14532u));
        // Opens a 24-byte frame with S0 at +16 and RA at +20, so both can be restored after the
        // calls overwrite RA; RA is stored on either branch.
        c.SP = c.SP - 24u;
        a.WriteU32((c.SP + 16u), (c.S0));
        // S0 keeps the object across the first call, so the offset-38 check and the second call
        // still see it even if func_801A2578 changes A0.
        c.S0 = c.A0;
        if (c.V0 == 0u)
        {
            a.WriteU32((c.SP + 20u), (c.RA));
        }
        else
        {
            a.WriteU32((c.SP + 20u), (c.RA));
            c.RA = 2149201488u;
            func_801A2578(c, a);
        }
        c.V0 = a.ReadU16((c.S0 + 38u));
        if (c.V0 != 0u)
        {
            c.A0 = c.S0;
            c.RA = 2149201512u;
            func_801A2578(c, a);
        }
        c.RA = a.ReadU32((c.SP + 20u));
        c.S0 = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// State 0 sets up globals, state 1 may advance to 2, and state 2 tears down; states 3 and
    /// above only return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A367C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32((c.SP + 20u), (c.RA));
        a.WriteU32((c.SP + 16u), (c.S0));
        c.V1 = a.ReadU16((c.A0 + 44u));
        // S0 holds the constant 1, used for the state test and for the global writes below.
        c.S0 = 1u;
        if (c.V1 == c.S0)
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L_801A3798;
                }
            }
            else
            {
                // State 2 goes to the teardown block with V0 = 1, and states 3 and above go
                // straight to the epilogue.
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 1u;
                    goto L_801A3778;
                }
                c.V0 = 1u;
                goto L_801A3798;
            }
            // State 0 passes 0x801804F8 to RBO6_InitializeEntity, so A0 no longer points at the
            // object afterwards, and the state at offset 44 is not advanced on this path.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1272u;
            c.RA = 2149201620u;
            RBO6_InitializeEntity(c, a);
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32((c.V1 + 31756u));
            c.V0 = 25u;
            // Clears the word at 0x80040000-14152 and sets the word at 0x80090000+29696 to 1;
            // state 2 writes the same pair the other way round.
            c.At = 2147745792u;
            a.WriteU32((c.At - 14152u), 0u);
            c.At = 2148073472u;
            a.WriteU32((c.At + 29696u), (c.S0));
            c.At = 2147942400u;
            a.WriteU16((c.At + 13292u), (ushort)0);
            // 191 goes to the u16 at 0x80070000+13358 only when the word at 0x80090000+31756 is
            // not 25; both branches load it, but only one stores it.
            if (c.V1 == c.V0)
            {
                c.V0 = 191u;
            }
            else
            {
                c.V0 = 191u;
                c.At = 2147942400u;
                a.WriteU16((c.At + 13358u), (ushort)c.V0);
            }
            c.V0 = 112u;
            c.At = 2147942400u;
            a.WriteU16((c.At + 13274u), (ushort)c.V0);
            goto L_801A3788;
        }
        // State 1 redoes the 191/112 writes on each call and advances to state 2 only once mask 2
        // is set in the flags word at 0x801B0000+16380.
        c.V1 = 2148073472u;
        c.V1 = a.ReadU32((c.V1 + 31756u));
        c.V0 = 25u;
        if (c.V1 == c.V0)
        {
            c.V0 = 191u;
        }
        else
        {
            c.V0 = 191u;
            c.At = 2147942400u;
            a.WriteU16((c.At + 13358u), (ushort)c.V0);
        }
        c.V0 = 2149253120u;
        c.V0 = a.ReadU32((c.V0 + 16380u));
        c.V1 = 112u;
        c.At = 2147942400u;
        a.WriteU16((c.At + 13274u), (ushort)c.V1);
        c.V0 = c.V0 & 2u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16((c.A0 + 44u));
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.A0 + 44u), (ushort)c.V0);
        }
    // Shared tail for states 0 and 1 that clears the word at 0x80070000+12020 and stores 1 at
    // 0x80070000+12028.
    L_801A3788:
        c.At = 2147942400u;
        a.WriteU32((c.At + 12020u), 0u);
        c.At = 2147942400u;
        a.WriteU32((c.At + 12028u), (c.S0));
        goto L_801A3798;
    // State 2 swaps the two global words set in state 0, stores byte 1 at 0x80070000+13584 and
    // passes the object, still in A0, to DestroyEntity_rbo6.
    L_801A3778:
        c.At = 2147745792u;
        a.WriteU32((c.At - 14152u), (c.S0));
        c.At = 2148073472u;
        a.WriteU32((c.At + 29696u), 0u);
        c.At = 2147942400u;
        a.WriteU8((c.At + 13584u), (byte)(c.V0));
        c.RA = 2149201824u;
        DestroyEntity_rbo6(c, a);
    L_801A3798:
        c.RA = a.ReadU32((c.SP + 20u));
        c.S0 = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// The object stays in S1, and state 1 moves straight to state 2 without other work.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A37B4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32((c.SP + 20u), (c.S1));
        c.S1 = c.A0;
        a.WriteU32((c.SP + 24u), (c.RA));
        a.WriteU32((c.SP + 16u), (c.S0));
        c.V1 = a.ReadU16((c.S1 + 44u));
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    // A0 = 3 and A1 = 1 are the arguments for the call through the function
                    // pointer read from 0x80040000-14408.
                    c.A0 = 3u;
                    goto L_801A3834;
                }
                c.A0 = 3u;
                goto L_801A3900;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_801A3900;
            }
            goto L_801A38D4;
        L_801A3834:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((c.V0 - 14408u));
            c.A1 = 1u;
            c.RA = 2149201944u;
            Dispatcher.Call(c, a, c.V0);
            // The low 16 bits of the result are sign-extended into S0, so 0xFFFF becomes -1, which
            // skips all setup and leaves the state at 0.
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S0 == c.V0)
            {
                goto L_801A3900;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1272u;
            c.RA = 2149201980u;
            RBO6_InitializeEntity(c, a);
            // Computes S0 * 52 by shifts and adds (3, 12, 13, then 52 times S0); for S0 = 2 this
            // gives 104, putting the record at 0x80086FEC + 104.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            // Saves the slot index at object offset 100 for state 2 and sets mask 0x800000 in the
            // object's word at offset 52.
            c.V0 = a.ReadU32((c.S1 + 52u));
            c.V1 = 8388608u;
            a.WriteU32((c.S1 + 100u), (c.S0));
            c.V0 = c.V0 | c.V1;
            a.WriteU32((c.S1 + 52u), (c.V0));
            // The record repeats a 12-byte group four times, with u16 pairs at 8/10, 20/22, 32/34
            // and 44/46 and byte triples at 4-6, 16-18, 28-30 and 40-42; here the bytes start at
            // 255.
            c.V0 = 256u;
            a.WriteU16((c.A0 + 44u), (ushort)c.V0);
            a.WriteU16((c.A0 + 20u), (ushort)c.V0);
            c.V0 = 240u;
            a.WriteU16((c.A0 + 46u), (ushort)c.V0);
            a.WriteU16((c.A0 + 34u), (ushort)c.V0);
            c.V0 = 255u;
            a.WriteU8((c.A0 + 42u), (byte)(c.V0));
            a.WriteU8((c.A0 + 30u), (byte)(c.V0));
            a.WriteU8((c.A0 + 18u), (byte)(c.V0));
            a.WriteU8((c.A0 + 6u), (byte)(c.V0));
            a.WriteU8((c.A0 + 41u), (byte)(c.V0));
            a.WriteU8((c.A0 + 29u), (byte)(c.V0));
            a.WriteU8((c.A0 + 17u), (byte)(c.V0));
            a.WriteU8((c.A0 + 5u), (byte)(c.V0));
            a.WriteU8((c.A0 + 40u), (byte)(c.V0));
            a.WriteU8((c.A0 + 28u), (byte)(c.V0));
            a.WriteU8((c.A0 + 16u), (byte)(c.V0));
            a.WriteU8((c.A0 + 4u), (byte)(c.V0));
            c.V0 = 504u;
            // Offsets 38 and 50 get 504 and 85, where func_801A399C stores 128 and 0.
            a.WriteU16((c.A0 + 38u), (ushort)c.V0);
            c.V0 = 85u;
            a.WriteU16((c.A0 + 32u), (ushort)0);
            a.WriteU16((c.A0 + 8u), (ushort)0);
            a.WriteU16((c.A0 + 22u), (ushort)0);
            a.WriteU16((c.A0 + 10u), (ushort)0);
            a.WriteU16((c.A0 + 50u), (ushort)c.V0);
            goto L_801A3900;
        }
        c.V0 = a.ReadU16((c.S1 + 44u));
        c.V0 = c.V0 + 1u;
        a.WriteU16((c.S1 + 44u), (ushort)c.V0);
        goto L_801A3900;
    // State 2 rebuilds the record address from offset 100, lowers the byte at offset 42 by 4 and
    // copies it to all twelve byte fields.
    L_801A38D4:
        c.V1 = a.ReadU32((c.S1 + 100u));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.V0 = a.ReadU8((c.A0 + 42u));
        c.V0 = c.V0 - 4u;
        a.WriteU8((c.A0 + 4u), (byte)(c.V0));
        // Reading the value back as a byte makes the test use the truncated value, so 2 minus 4 is
        // seen as 254, not a wrapped 32-bit number.
        c.V1 = a.ReadU8((c.A0 + 4u));
        a.WriteU8((c.A0 + 42u), (byte)(c.V0));
        a.WriteU8((c.A0 + 30u), (byte)(c.V0));
        a.WriteU8((c.A0 + 18u), (byte)(c.V0));
        a.WriteU8((c.A0 + 6u), (byte)(c.V0));
        a.WriteU8((c.A0 + 41u), (byte)(c.V0));
        a.WriteU8((c.A0 + 29u), (byte)(c.V0));
        a.WriteU8((c.A0 + 17u), (byte)(c.V0));
        a.WriteU8((c.A0 + 5u), (byte)(c.V0));
        a.WriteU8((c.A0 + 40u), (byte)(c.V0));
        a.WriteU8((c.A0 + 28u), (byte)(c.V0));
        // The object is destroyed once the byte drops below 4; from 255 it runs 251, 247 and so
        // on, reaching 3 on the 63rd call.
        c.V1 = c.V1 < 4u ? 1u : 0u;
        if (c.V1 == 0u)
        {
            a.WriteU8((c.A0 + 16u), (byte)(c.V0));
        }
        else
        {
            a.WriteU8((c.A0 + 16u), (byte)(c.V0));
            c.A0 = c.S1;
            c.RA = 2149202284u;
            DestroyEntity_rbo6(c, a);
            // After the destroy call, sets mask 1 in the flags word at 0x801B0000+16380 and keeps
            // its other bits.
            c.V0 = 2149253120u;
            c.V0 = a.ReadU32((c.V0 + 16380u));
            c.V0 = c.V0 | 1u;
            c.At = 2149253120u;
            a.WriteU32((c.At + 16380u), (c.V0));
        }
    // Restores RA, S1 and S0 and pops the 32-byte frame.
    L_801A3900:
        c.RA = a.ReadU32((c.SP + 24u));
        c.S1 = a.ReadU32((c.SP + 20u));
        c.S0 = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// Works like func_801A37B4, with the same slot call and 52-byte indexing, but with a different
    /// starting record and a state 1 that waits on a flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A399C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32((c.SP + 20u), (c.S1));
        c.S1 = c.A0;
        a.WriteU32((c.SP + 24u), (c.RA));
        a.WriteU32((c.SP + 16u), (c.S0));
        c.V1 = a.ReadU16((c.S1 + 44u));
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = 3u;
                    goto L_801A39F8;
                }
                c.A0 = 3u;
                goto L_801A3A84;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_801A3A84;
            }
            goto L_801A3A70;
        L_801A39F8:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((c.V0 - 14408u));
            c.A1 = 1u;
            c.RA = 2149202432u;
            Dispatcher.Call(c, a, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S0 == c.V0)
            {
                goto L_801A3A84;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1272u;
            c.RA = 2149202468u;
            RBO6_InitializeEntity(c, a);
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V0 = a.ReadU32((c.S1 + 52u));
            c.V1 = 8388608u;
            a.WriteU32((c.S1 + 100u), (c.S0));
            c.V0 = c.V0 | c.V1;
            a.WriteU32((c.S1 + 52u), (c.V0));
            c.V0 = 256u;
            a.WriteU16((c.A0 + 44u), (ushort)c.V0);
            a.WriteU16((c.A0 + 20u), (ushort)c.V0);
            c.V0 = 240u;
            a.WriteU16((c.A0 + 46u), (ushort)c.V0);
            a.WriteU16((c.A0 + 34u), (ushort)c.V0);
            // Here the twelve bytes start at 0, offset 38 gets 128 and offset 50 gets 0.
            c.V0 = 128u;
            a.WriteU16((c.A0 + 32u), (ushort)0);
            a.WriteU16((c.A0 + 8u), (ushort)0);
            a.WriteU16((c.A0 + 22u), (ushort)0);
            a.WriteU16((c.A0 + 10u), (ushort)0);
            a.WriteU8((c.A0 + 42u), (byte)0);
            a.WriteU8((c.A0 + 30u), (byte)0);
            a.WriteU8((c.A0 + 18u), (byte)0);
            a.WriteU8((c.A0 + 6u), (byte)0);
            a.WriteU8((c.A0 + 41u), (byte)0);
            a.WriteU8((c.A0 + 29u), (byte)0);
            a.WriteU8((c.A0 + 17u), (byte)0);
            a.WriteU8((c.A0 + 5u), (byte)0);
            a.WriteU8((c.A0 + 40u), (byte)0);
            a.WriteU8((c.A0 + 28u), (byte)0);
            a.WriteU8((c.A0 + 16u), (byte)0);
            a.WriteU8((c.A0 + 4u), (byte)0);
            a.WriteU16((c.A0 + 38u), (ushort)c.V0);
            a.WriteU16((c.A0 + 50u), (ushort)0);
            goto L_801A3A84;
        }
        // State 1 waits for mask 256 in the flags word at 0x801B0000+16380, then sets all twelve
        // bytes to 255 and offset 50 to 85, as func_801A37B4 starts, and advances to state 2.
        c.V0 = 2149253120u;
        c.V0 = a.ReadU32((c.V0 + 16380u));
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u)
        {
            goto L_801A3A84;
        }
        c.V1 = a.ReadU32((c.S1 + 100u));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.V0 = 255u;
        a.WriteU8((c.A0 + 42u), (byte)(c.V0));
        a.WriteU8((c.A0 + 30u), (byte)(c.V0));
        a.WriteU8((c.A0 + 18u), (byte)(c.V0));
        a.WriteU8((c.A0 + 6u), (byte)(c.V0));
        a.WriteU8((c.A0 + 41u), (byte)(c.V0));
        a.WriteU8((c.A0 + 29u), (byte)(c.V0));
        a.WriteU8((c.A0 + 17u), (byte)(c.V0));
        a.WriteU8((c.A0 + 5u), (byte)(c.V0));
        a.WriteU8((c.A0 + 40u), (byte)(c.V0));
        a.WriteU8((c.A0 + 28u), (byte)(c.V0));
        a.WriteU8((c.A0 + 16u), (byte)(c.V0));
        a.WriteU8((c.A0 + 4u), (byte)(c.V0));
        c.V0 = 85u;
        a.WriteU16((c.A0 + 50u), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S1 + 44u));
        c.V0 = c.V0 + 1u;
        a.WriteU16((c.S1 + 44u), (ushort)c.V0);
        goto L_801A3A84;
    // State 2 fades as in func_801A37B4 but sets no flag after passing the object to
    // DestroyEntity_rbo6.
    L_801A3A70:
        c.V1 = a.ReadU32((c.S1 + 100u));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.V0 = a.ReadU8((c.A0 + 42u));
        c.V0 = c.V0 - 4u;
        a.WriteU8((c.A0 + 4u), (byte)(c.V0));
        c.V1 = a.ReadU8((c.A0 + 4u));
        a.WriteU8((c.A0 + 42u), (byte)(c.V0));
        a.WriteU8((c.A0 + 30u), (byte)(c.V0));
        a.WriteU8((c.A0 + 18u), (byte)(c.V0));
        a.WriteU8((c.A0 + 6u), (byte)(c.V0));
        a.WriteU8((c.A0 + 41u), (byte)(c.V0));
        a.WriteU8((c.A0 + 29u), (byte)(c.V0));
        a.WriteU8((c.A0 + 17u), (byte)(c.V0));
        a.WriteU8((c.A0 + 5u), (byte)(c.V0));
        a.WriteU8((c.A0 + 40u), (byte)(c.V0));
        a.WriteU8((c.A0 + 28u), (byte)(c.V0));
        c.V1 = c.V1 < 4u ? 1u : 0u;
        if (c.V1 == 0u)
        {
            a.WriteU8((c.A0 + 16u), (byte)(c.V0));
        }
        else
        {
            a.WriteU8((c.A0 + 16u), (byte)(c.V0));
            c.A0 = c.S1;
            c.RA = 2149202888u;
            DestroyEntity_rbo6(c, a);
        }
    // Restores RA, S1 and S0 and pops the 32-byte frame.
    L_801A3A84:
        c.RA = a.ReadU32((c.SP + 24u));
        c.S1 = a.ReadU32((c.SP + 20u));
        c.S0 = a.ReadU32((c.SP + 16u));
        c.SP = c.SP + 32u;
        return;
    }
}
