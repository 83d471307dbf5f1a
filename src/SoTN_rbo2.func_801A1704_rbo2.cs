/*
 * Runs per-frame stage logic entirely on guest memory at fixed addresses. RBO2_Update_Impl counts
 * down 32 halfword timers and a deferred callback, then walks a table of 188-byte entity records,
 * culls them by position and flag bits, steps a table-driven countdown in each record, and calls
 * each live record's handler. func_801A17C8 is a seven-state sequencer kept in an entity's
 * halfword at offset 44. It calls func_801A1704_rbo2 over and over to ease a shared word toward
 * 64, 192 or 128, and checks func_801A1760 to decide whether it may write its own value to
 * 0x80072EF4. Arguments travel in A0 and results in V0 of the shared CpuContext.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_rbo2 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A1704_rbo2(CpuContext c, IMemory m)
{
    // Every routine casts the IMemory to PSMemory for its sized reads and writes; any other
    // IMemory implementation makes this cast throw.
    PSMemory a = (PSMemory)m;
    // A1 addresses the shared word at 0x8009740C. Only its low halfword is read to measure the
    // distance, but the full word is written back.
    c.A1 = 0x80090000u;
    c.A1 = c.A1 + 29708;
    c.V0 = a.ReadU16(c.A1);
    // The distance target minus current is truncated to a signed 16-bit value, so it wraps: target
    // 64 with current 60 gives 4, and target 0 with current 0xFFFF gives 1.
    c.V0 = c.A0 - c.V0;
    c.V0 = c.V0 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    // A distance of 2 or more moves the word up one step, so 60 heading for 64 becomes 61.
    if (c.V0 == 0)
    {
        c.V0 = a.ReadU32(c.A1);
        c.V0 = c.V0 + 1;
    }
    else
    {
        // A distance of -2 or less moves the word down one step.
        c.V0 = (uint)((int)c.V1 < -1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU32(c.A1);
            c.V0 = c.V0 - 1;
        }
        else
        {
            // Within one of the target (-1, 0 or 1), the word snaps to the sign-extended target,
            // so 63 heading for 64 becomes 64 and the callers' equality checks then succeed.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }
    }
    a.WriteU32(c.A1, c.V0);
}

/// <summary>
/// Returns V0 = 0 and writes nothing when none of the low three bits of the word at 0x80072F2C are
/// set. Otherwise it returns 1 and writes the word 56 bytes lower, 0x80072EF4, which is the same
/// word func_801A17C8 fills with 8192 or 32768. That word gets 0 unless bit 0 of the word at
/// 0x80040000 - 13928 is set. In that case the lowest set bit picks the value: bit 0 gives 8, bit 1
/// gives 4, bit 2 gives 2.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A1760(CpuContext c, IMemory m)
{
    PSMemory a = (PSMemory)m;
    c.A0 = 0x80070000u;
    c.A0 = c.A0 + 12076;
    c.V1 = a.ReadU32(c.A0);
    c.V0 = c.V1 & 7;
    if (c.V0 == 0)
    {
        c.V0 = 0;
        return;
    }
    c.V0 = 0;
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32(c.V0 - 13928);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0)
    {
        a.WriteU32(c.A0 - 56, 0);
    }
    else
    {
        a.WriteU32(c.A0 - 56, 0);
        // Bits are tested lowest first, so a word of 6 (bits 1 and 2 set) stores 4.
        c.V0 = c.V1 & 1;
        if (c.V0 != 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            c.V0 = c.V1 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                c.V0 = c.V1 & 4;
                if (c.V0 == 0)
                {
                    c.V0 = 2;
                    goto _L_Done;
                }
                c.V0 = 2;
            }
        }
        a.WriteU32(c.A0 - 56, c.V0);
    }
_L_Done:
    c.V0 = 1;
}

/// <summary>
/// Runs one step of a state machine held in the halfword at entity + 44, with the entity in A0 and
/// kept in S0. States of 7 or more do nothing. S1 is the sum of the halfwords at 0x800733DA and
/// 0x8007308E and serves as the threshold input for several states.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A17C8(CpuContext c, IMemory m)
{
    PSMemory a = (PSMemory)m;
    c.V0 = 0x80070000u;
    c.V0 = a.ReadU16(c.V0 + 13274);
    c.V1 = 0x80070000u;
    c.V1 = a.ReadU16(c.V1 + 12430);
    // Saves S0, S1, S2 and RA in a 32-byte frame on the emulated stack; the epilogue restores them
    // for the caller.
    c.SP = c.SP - 32;
    a.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 28, c.RA);
    a.WriteU32(c.SP + 24, c.S2);
    a.WriteU32(c.SP + 20, c.S1);
    c.V0 = c.V0 + c.V1;
    c.V1 = a.ReadU16(c.S0 + 44);
    c.S1 = c.V0;
    // The unsigned compare rejects state 7 and above before the state, times 4, indexes the
    // seven-entry jump table at 0x801A0000 - 20832.
    c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = c.V1 << 2;
        goto _L_Epilogue;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x801A0000u;
    c.At = c.At + c.V0;
    c.V0 = a.ReadU32(c.At - 20832);
    // The table word is a guest code address; known targets map to local labels, and any other
    // address goes through the dispatcher.
    switch (c.V0) {
        case 0x801A1820u: goto _L_0x801A1820;
        case 0x801A1838u: goto _L_0x801A1838;
        case 0x801A18B8u: goto _L_0x801A18B8;
        case 0x801A1934u: goto _L_0x801A1934;
        case 0x801A19B0u: goto _L_0x801A19B0;
        case 0x801A1A18u: goto _L_0x801A1A18;
        case 0x801A1A40u: goto _L_0x801A1A40;
    }
    Dispatcher.Call(c, m, c.V0);
    return;
_L_0x801A1820:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 1112;
    c.RA = 0x801A1830;
    RBO2_InitializeEntity(c, m);
    goto _L_Epilogue;
_L_0x801A1838:
    c.V0 = c.S1 - 65;
    c.V0 = c.V0 & 65535;
    c.V0 = (uint)(c.V0 < 383 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = 1;
        goto _L_Epilogue;
    }
    c.V0 = 1;
    // Once S1 is in range, sets the words at 0x80097400 and 0x80072EFC to 1, clears the byte at
    // 0x80073510 and the word at 0x80040000 - 14152, and advances the state by one.
    c.At = 0x80090000u;
    a.WriteU32(c.At + 29696, c.V0);
    c.At = 0x80070000u;
    a.WriteU8(c.At + 13584, (byte)0);
    c.At = 0x80070000u;
    a.WriteU32(c.At + 12028, c.V0);
    c.V0 = a.ReadU16(c.S0 + 44);
    c.At = 0x80040000u;
    a.WriteU32(c.At - 14152, 0);
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S0 + 44, (ushort)c.V0);
    c.RA = 0x801A187C;
    // A nonzero return from func_801A1760 ends the step here and keeps whatever that routine
    // stored at 0x80072EF4.
    func_801A1760(c, m);
    if (c.V0 != 0)
    {
        c.V0 = c.S1 << 16;
        goto _L_Epilogue;
    }
    // Otherwise S1, read as signed 16-bit, picks the value for 0x80072EF4. Below 256 it stores
    // 8192 and stops; 256 or more stores 32768 and advances the state a second time, skipping the
    // next state.
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = 8192;
    }
    else
    {
        c.V0 = 8192;
        c.At = 0x80070000u;
        a.WriteU32(c.At + 12020, c.V0);
        goto _L_Epilogue;
    }
    c.V0 = 32768;
    c.At = 0x80070000u;
    a.WriteU32(c.At + 12020, c.V0);
    goto _L_IncrementState;
_L_0x801A18B8:
    c.S2 = 0x80070000u;
    c.S2 = c.S2 + 12020;
    a.WriteU32(c.S2, 0);
    c.RA = 0x801A18C8;
    func_801A1760(c, m);
    if (c.V0 != 0)
    {
        c.V0 = 1;
        goto _L_StoreResult;
    }
    c.V0 = 1;
    // S1 below 128 stores 8192. Otherwise bit 0 of the word at 0x801AE900 is set instead, and
    // 0x80072EF4 stays 0.
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = 8192;
    }
    else
    {
        c.V0 = 8192;
        a.WriteU32(c.S2, c.V0);
        goto _L_Scroll64;
    }
    c.V0 = 0x801B0000u;
    c.V0 = a.ReadU32(c.V0 - 5888);
    c.V0 = c.V0 | 1;
    c.At = 0x801B0000u;
    a.WriteU32(c.At - 5888, c.V0);
_L_Scroll64:
    c.A0 = 64;
    c.RA = 0x801A190C;
    Dispatcher.Call(c, m, 0x801A1704);
    c.V1 = 0x80090000u;
    c.V1 = a.ReadU32(c.V1 + 29708);
    c.V0 = 64;
    if (c.V1 != c.V0)
    {
        c.V0 = 1;
        goto _L_StoreResult;
    }
    c.V0 = 1;
    c.V0 = a.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 2;
    a.WriteU16(c.S0 + 44, (ushort)c.V0);
    goto _L_SetResult;
_L_0x801A1934:
    c.S2 = 0x80070000u;
    c.S2 = c.S2 + 12020;
    a.WriteU32(c.S2, 0);
    c.RA = 0x801A1944;
    func_801A1760(c, m);
    if (c.V0 != 0)
    {
        c.V0 = 1;
        goto _L_StoreResult;
    }
    c.V0 = 1;
    // Mirrors the previous state with the test reversed: S1 of 385 or more stores 32768, while
    // smaller values set bit 0 of 0x801AE900.
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
    if (c.V0 != 0)
    {
        c.V0 = 32768;
    }
    else
    {
        c.V0 = 32768;
        a.WriteU32(c.S2, c.V0);
        goto _L_Scroll192;
    }
    c.V0 = 0x801B0000u;
    c.V0 = a.ReadU32(c.V0 - 5888);
    c.V0 = c.V0 | 1;
    c.At = 0x801B0000u;
    a.WriteU32(c.At - 5888, c.V0);
_L_Scroll192:
    c.A0 = 192;
    c.RA = 0x801A1988;
    Dispatcher.Call(c, m, 0x801A1704);
    c.V1 = 0x80090000u;
    c.V1 = a.ReadU32(c.V1 + 29708);
    c.V0 = 192;
    if (c.V1 != c.V0)
    {
        c.V0 = 1;
        goto _L_StoreResult;
    }
    c.V0 = 1;
    c.V0 = a.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S0 + 44, (ushort)c.V0);
    goto _L_SetResult;
_L_0x801A19B0:
    c.V0 = 0x801B0000u;
    c.V0 = a.ReadU32(c.V0 - 5888);
    c.V0 = c.V0 & 2;
    if (c.V0 == 0)
    {
        c.V0 = 1;
        goto _L_StoreResult;
    }
    c.V0 = 1;
    c.V1 = 0x80090000u;
    c.V1 = c.V1 + 29696;
    // Clears the word at 0x80097400 if it is set. A0 = 128 is loaded on both paths for the easing
    // call below.
    c.V0 = a.ReadU32(c.V1);
    if (c.V0 == 0)
    {
        c.A0 = 128;
    }
    else
    {
        c.A0 = 128;
        a.WriteU32(c.V1, 0);
    }
    // Sets the byte at 0x80073510 to 1, advances the state, and takes one step toward 128 without
    // waiting for arrival.
    c.V0 = 1;
    c.At = 0x80070000u;
    a.WriteU8(c.At + 13584, (byte)c.V0);
    c.V0 = a.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S0 + 44, (ushort)c.V0);
    c.RA = 0x801A1A04;
    Dispatcher.Call(c, m, 0x801A1704);
_L_SetResult:
    c.V0 = 1;
_L_StoreResult:
    c.At = 0x80070000u;
    a.WriteU32(c.At + 12028, c.V0);
    goto _L_Epilogue;
_L_0x801A1A18:
    c.V0 = 1;
    c.At = 0x80040000u;
    a.WriteU32(c.At - 14152, c.V0);
    c.A0 = 128;
    c.RA = 0x801A1A2C;
    Dispatcher.Call(c, m, 0x801A1704);
_L_IncrementState:
    c.V0 = a.ReadU16(c.S0 + 44);
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S0 + 44, (ushort)c.V0);
    goto _L_Epilogue;
_L_0x801A1A40:
    c.A0 = 128;
    c.RA = 0x801A1A48;
    Dispatcher.Call(c, m, 0x801A1704);
    c.V1 = 0x80090000u;
    c.V1 = a.ReadU32(c.V1 + 29708);
    c.V0 = 128;
    if (c.V1 == c.V0)
    {
        c.A0 = c.S0;
        c.RA = 0x801A1A64;
        Dispatcher.Call(c, m, 0x801A4E98);
    }
_L_Epilogue:
    c.RA = a.ReadU32(c.SP + 28);
    c.S2 = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

/// <summary>
/// Advances a 32-bit linear congruential seed at 0x800978B8 and returns its top byte in V0, from 0
/// to 255. The shifts compute seed * 257 * 65537, which is seed * 0x01010101, then add 1, all
/// modulo 2^32. Seed 1 becomes 0x01010102 and returns 1; seed 0 becomes 1 and returns 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void Random_rbo2(CpuContext c, IMemory m)
{
    PSMemory a = (PSMemory)m;
    c.V1 = 0x80090000u;
    c.V1 = a.ReadU32(c.V1 + 30904);
    c.V0 = c.V1 << 8;
    c.V0 = c.V0 + c.V1;
    c.V1 = c.V0 << 16;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.At = 0x80090000u;
    a.WriteU32(c.At + 30904, c.V0);
    c.V0 = c.V0 >> 24;
}

/// <summary>
/// RBO2_Update_Impl runs only when PreHook.Run with WidescreenPatch.UpdateWide returns true.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_Update(CpuContext c, IMemory m)
{
    if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
    RBO2_Update_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_Update_Impl(CpuContext c, IMemory m)
{
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 40;
    c.A0 = 0;
    // A2 is the base of 32 halfword timers at 0x801AE908, and A0 counts through them from 0 to 31.
    c.A2 = 0x801B0000u;
    c.A2 = c.A2 - 5880;
    c.A1 = 65535;
    a.WriteU32(c.SP + 32, c.RA);
    a.WriteU32(c.SP + 28, c.S1);
    a.WriteU32(c.SP + 24, c.S0);
    c.V0 = c.A0 << 16;
    while (true)
    {
        Interrupts.Poll(c, m);
        // Shifting left by 16 and then arithmetically right by 15 sign-extends the 16-bit index
        // and doubles it, giving the byte offset A0 * 2.
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 == 0)
        {
            c.V0 = c.A0 + 1;
        }
        else
        {
            // A nonzero timer drops by one, by adding 65535 and truncating to 16 bits, so each
            // timer stops at 0 instead of wrapping.
            c.V0 = c.A0 + 1;
            c.V0 = a.ReadU16(c.V1);
            c.V0 = c.V0 + c.A1;
            a.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = c.A0 + 1;
        }
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 == 0) break;
        c.V0 = c.A0 << 16;
    }
    c.V0 = c.A0 << 16;
    // The word at 0x80097410 counts down a deferred call. When it is zero, nothing happens.
    // Otherwise it is decremented, and on reaching 0 the function pointer at 0x80040000 - 14412 is
    // called with A0 set to the word at 0x80097414.
    c.V1 = 0x80090000u;
    c.V1 = c.V1 + 29712;
    c.V0 = a.ReadU32(c.V1);
    if (c.V0 == 0)
    {
        c.V0 = c.V0 - 1;
    }
    else
    {
        c.V0 = c.V0 - 1;
        if (c.V0 != 0)
        {
            a.WriteU32(c.V1, c.V0);
        }
        else
        {
            a.WriteU32(c.V1, c.V0);
            c.A0 = 0x80090000u;
            c.A0 = a.ReadU32(c.A0 + 29716);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14412);
            c.RA = 0x801A1B54;
            Dispatcher.Call(c, m, c.V0);
        }
    }
    // Walks records from 0x800762D8 up to, but not including, 0x8007EFD8 in 188-byte steps, which
    // is 192 records. S1 points at a record and S0 at record + 72, so S0 - 32 is the handler
    // address at record + 40 and S0 - 28 is the state halfword at record + 44.
    c.S1 = 0x80070000u;
    c.S1 = c.S1 + 25304;
    c.V0 = 0x80080000u;
    c.V0 = c.V0 - 4136;
    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.S0 = c.S1 + 72;
    }
    else
    {
        c.S0 = c.S1 + 72;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.S0 - 32);
            // A zero handler address marks an empty slot, which is skipped.
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 - 28);
                // Records whose state halfword is 0 bypass every culling and gating check below
                // and are always called.
                if (c.V0 != 0)
                {
                    c.A1 = a.ReadU32(c.S0 - 20);
                    // Bit 31 of the flag word at record + 52 turns on position culling, using the
                    // halfwords at record + 2 (x) and record + 6 (y).
                    if ((int)c.A1 >= 0)
                    {
                        c.V0 = 0x2000000;
                    }
                    else
                    {
                        c.V0 = 0x2000000;
                        c.V0 = 0x40000000;
                        c.V0 = c.A1 & c.V0;
                        c.A0 = a.ReadU16(c.S0 - 70);
                        c.V1 = a.ReadU16(c.S0 - 66);
                        // With bit 30 set, the box is tight: x + 64 < 385 and y + 64 < 353, so x
                        // in -64..320 and y in -64..288. Adding the margin and masking to 16 bits
                        // makes values below the margin wrap high and fail. Without bit 30, the
                        // box is x in -128..384 and y in -128..352.
                        if (c.V0 == 0)
                        {
                            c.V0 = c.A0 + 64;
                        }
                        else
                        {
                            c.V0 = c.A0 + 64;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 + 64;
                                goto _L_Offscreen;
                            }
                            c.V0 = c.V1 + 64;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x2000000;
                                goto _L_CheckFlags;
                            }
                            c.V0 = 0x2000000;
                            goto _L_Offscreen;
                        }
                        c.V0 = c.A0 + 128;
                        c.V0 = c.V0 & 65535;
                        c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 + 128;
                            goto _L_Offscreen;
                        }
                        c.V0 = c.V1 + 128;
                        c.V0 = c.V0 & 65535;
                        c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x2000000;
                            goto _L_Offscreen;
                        }
                        c.V0 = 0x2000000;
                    }
                // With flag bit 25 (0x2000000) set, a record is also culled when y plus the
                // halfword at 0x80073092 exceeds the halfword at 0x800730A8 times 256, plus 128.
                // Both sides are compared as signed 16-bit values.
                _L_CheckFlags:
                    c.V0 = c.A1 & c.V0;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 & 15;
                        goto _L_Animate;
                    }
                    c.V0 = c.A1 & 15;
                    c.V0 = a.ReadU16(c.S0 - 66);
                    c.A0 = 0x80070000u;
                    c.A0 = a.ReadU16(c.A0 + 12434);
                    c.V1 = 0x80070000u;
                    c.V1 = a.ReadU16(c.V1 + 12456);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 << 8;
                    c.V1 = c.V1 + 128;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V1 == 0)
                    {
                        c.V0 = c.A1 & 15;
                        goto _L_Animate;
                    }
                    c.V0 = c.A1 & 15;
                // Culled records are passed to 0x801A4E98 and not updated. S1 is advanced here, so
                // this path skips the increment at _L_Next.
                _L_Offscreen:
                    c.A0 = c.S1;
                    c.RA = 0x801A1C54;
                    Dispatcher.Call(c, m, 0x801A4E98);
                    c.S1 = c.S1 + 188;
                    goto _L_LoopCheck;
                _L_Animate:
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A1 & 1;
                    }
                    else
                    {
                        c.V1 = c.A1 & 1;
                        c.V0 = a.ReadU8(c.S0 + 1);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 | c.V1;
                        c.V0 = c.V0 << 1;
                        c.V1 = a.ReadU32(c.S0 - 20);
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16(c.At + 3120);
                        c.V1 = c.V1 - 1;
                        a.WriteU32(c.S0 - 20, c.V1);
                        c.V1 = c.V1 & 15;
                        if (c.V1 != 0)
                        {
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                        else
                        {
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 34);
                            a.WriteU16(c.S0 + 34, (ushort)0);
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                    }
                    // With bit 29 set and bit 28 clear, the tight -64..320 by -64..288 box applies
                    // again. A record outside it is only skipped, not passed to 0x801A4E98.
                    c.V0 = 0x20000000;
                    c.V0 = c.A1 & c.V0;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x10000000;
                    }
                    else
                    {
                        c.V0 = 0x10000000;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0)
                        {
                            c.V0 = a.ReadU16(c.S0 - 70);
                            c.V0 = c.V0 + 64;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                            if (c.V0 == 0) goto _L_Next;
                            c.V0 = a.ReadU16(c.S0 - 66);
                            c.V0 = c.V0 + 64;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                            if (c.V0 == 0) goto _L_Next;
                        }
                    }
                    // The signed halfword at record + 88 is a delay. While it is nonzero it is
                    // decremented, and the update is skipped unless flag bit 20 (0x100000) is set.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 16);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V0;
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        a.WriteU16(c.S0 + 16, (ushort)c.V0);
                        c.V0 = 0x100000;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) goto _L_Next;
                    }
                    // When the word at 0x800973FC is nonzero, records with any of flag bits 0x2100
                    // pass. Other records need bit 9 (512) set and the low two bits of the word at
                    // 0x80040000 - 14140 clear.
                    c.V0 = 0x80090000u;
                    c.V0 = a.ReadU32(c.V0 + 29692);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 & 8448;
                    }
                    else
                    {
                        c.V0 = c.A1 & 8448;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A1 & 512;
                        }
                        else
                        {
                            c.V0 = c.A1 & 512;
                            if (c.V0 == 0) goto _L_Next;
                            c.V0 = 0x80040000u;
                            c.V0 = a.ReadU32(c.V0 - 14140);
                            c.V0 = c.V0 & 3;
                            if (c.V0 != 0) goto _L_Next;
                        }
                    }
                }
                // Stores the record address at 0x80070000 - 15432 before calling its handler with
                // the record in A0. Afterwards it clears the halfword at record + 68 and the byte
                // at record + 72.
                c.V0 = a.ReadU32(c.S0 - 32);
                c.At = 0x80070000u;
                a.WriteU32(c.At - 15432, c.S1);
                c.A0 = c.S1;
                c.RA = 0x801A1D74;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU16(c.S0 - 4, (ushort)0);
                a.WriteU8(c.S0, (byte)0);
            }
        _L_Next:
            c.S1 = c.S1 + 188;
        _L_LoopCheck:
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
    }
    c.RA = a.ReadU32(c.SP + 32);
    c.S1 = a.ReadU32(c.SP + 28);
    c.S0 = a.ReadU32(c.SP + 24);
    c.SP = c.SP + 40;
}

/// <summary>
/// Makes the same 192-record walk as RBO2_Update_Impl but without culling, delays or gating.
/// Records in state 0 are always called. Others are called only when flag bit 16 (0x10000) is set,
/// after the same low-nibble table countdown on record + 22.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_UpdateStageEntities(CpuContext c, IMemory m)
{
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 32;
    a.WriteU32(c.SP + 20, c.S1);
    c.S1 = 0x80070000u;
    c.S1 = c.S1 + 25304;
    c.V0 = 0x80080000u;
    c.V0 = c.V0 - 4136;
    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
    a.WriteU32(c.SP + 28, c.RA);
    a.WriteU32(c.SP + 24, c.S2);
    if (c.V0 == 0)
    {
        a.WriteU32(c.SP + 16, c.S0);
    }
    else
    {
        a.WriteU32(c.SP + 16, c.S0);
        // S2 holds the countdown table base 0x80180C30 for the whole loop.
        c.S2 = 0x80180000u;
        c.S2 = c.S2 + 3120;
        c.S0 = c.S1 + 72;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.S0 - 32);
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S0 - 28);
                if (c.V0 == 0)
                {
                    c.V0 = 0x10000;
                }
                else
                {
                    c.V0 = 0x10000;
                    c.V1 = a.ReadU32(c.S0 - 20);
                    c.V0 = c.V1 & c.V0;
                    // With bit 16 clear, a record in a nonzero state has its handler skipped
                    // entirely, and its countdown is not stepped.
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 & 15;
                        goto _L_Next;
                    }
                    c.V0 = c.V1 & 15;
                    if (c.V0 != 0)
                    {
                        c.V0 = a.ReadU8(c.S0 + 1);
                        // Bit 0 of the index comes from a halfword read at record + 52, the start
                        // of the flag word.
                        c.V1 = a.ReadU16(c.S0 - 20);
                        c.V0 = c.V0 << 1;
                        c.V1 = c.V1 & 1;
                        c.V0 = c.V0 | c.V1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S2;
                        c.V1 = a.ReadU32(c.S0 - 20);
                        c.V0 = a.ReadU16(c.V0);
                        c.V1 = c.V1 - 1;
                        a.WriteU32(c.S0 - 20, c.V1);
                        c.V1 = c.V1 & 15;
                        if (c.V1 != 0)
                        {
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                        else
                        {
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 34);
                            a.WriteU16(c.S0 + 34, (ushort)0);
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                    }
                }
                // As in RBO2_Update_Impl, the current record is published before its handler runs,
                // and the two per-frame fields are cleared after it returns.
                c.V0 = a.ReadU32(c.S0 - 32);
                c.At = 0x80070000u;
                a.WriteU32(c.At - 15432, c.S1);
                c.A0 = c.S1;
                c.RA = 0x801A1E78;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU16(c.S0 - 4, (ushort)0);
                a.WriteU8(c.S0, (byte)0);
            }
        _L_Next:
            c.S1 = c.S1 + 188;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) break;
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
    }
    c.RA = a.ReadU32(c.SP + 28);
    c.S2 = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

/// <summary>
/// RBO2_HitDetection_Impl runs only when PreHook.Run with WidescreenPatch.HitDetectionWide returns
/// true.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_HitDetection(CpuContext c, IMemory m)
{
    if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
    RBO2_HitDetection_Impl(c, m);
}

}
