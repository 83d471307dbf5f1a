/*
 * Runs a timed cutscene script and lays out the sprite entries for a portrait and an actor's name.
 * func_801A0220_Impl arms the script: it stores the script pointer, clears the tick counter and
 * sets the active flag. RBO2_CutsceneRun_Impl then raises that counter on each call and runs every
 * record whose time has come, saving where to resume. All routines share words at negative offsets
 * from one base constant: the current slot index, a five-entry table of entry pointers, the script
 * pointer, the counter, the flag and a 32-bit bit mask. RBO2_CutsceneUnk4_Impl sets up the entry
 * for the current slot, RBO2_ScaleCutsceneAvatar_Impl changes the next slot and moves the others,
 * and RBO2_DrawCutsceneActorName_Impl fills a linked chain of entries, one per visible character.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_CutsceneUnk4_Impl(CpuContext c, IMemory m)
{
    PSMemory ps = (PSMemory)m;
    // Opens a 24-byte frame that saves S0 and RA, because S0 is reused across the call below; both
    // are restored before the return.
    c.SP = c.SP - 24;
    ps.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = 2149253120U;
    c.S0 = c.S0 - 6046;
    ps.WriteU32(c.SP + 0x14, c.RA);
    // The slot index at base-6046 is read as a signed 16-bit value and passed to
    // RBO2_CutsceneUnk3.
    c.A0 = (uint)(short)ps.ReadU16(c.S0);
    c.RA = 2149187588U;
    RBO2_CutsceneUnk3(c, m);
    // The index is read again after the call, so any change RBO2_CutsceneUnk3 makes to it picks
    // the entry used here. S0+10+index*4 is base-6036+4*index, the same five-pointer table that
    // RBO2_ScaleCutsceneAvatar_Impl walks.
    c.V0 = (uint)(short)ps.ReadU16(c.S0);
    c.V0 = c.V0 << 2;
    c.V0 = c.S0 + c.V0;
    c.V1 = ps.ReadU32(c.V0 + 10);
    c.V0 = 16;
    ps.WriteU16(c.V1 + 26, (ushort)c.V0);
    c.V0 = 2149253120U;
    c.V0 = ps.ReadU16(c.V0 - 6040);
    ps.WriteU16(c.V1 + 14, (ushort)c.V0);
    c.V0 = 2149253120U;
    c.V0 = ps.ReadU16(c.V0 - 6054);
    ps.WriteU8(c.V1 + 12, (byte)0);
    ps.WriteU16(c.V1 + 10, (ushort)c.V0);
    c.V0 = 2149253120U;
    c.V0 = ps.ReadU16(c.V0 - 6056);
    c.V0 = c.V0 + 4;
    // Field +8 takes the shared value at base-6056 plus 4, while +10 and +14 are copied unchanged
    // from base-6054 and base-6040.
    ps.WriteU16(c.V1 + 8, (ushort)c.V0);
    c.A0 = (uint)(short)ps.ReadU16(c.S0);
    c.V0 = 192;
    ps.WriteU8(c.V1 + 24, (byte)c.V0);
    c.V0 = 12;
    ps.WriteU8(c.V1 + 25, (byte)c.V0);
    c.V0 = 511;
    ps.WriteU16(c.V1 + 38, (ushort)c.V0);
    ps.WriteU16(c.V1 + 50, 0);
    // Computes index*12-128 and keeps the low byte. For example, index 2 gives 24-128=-104, which
    // is stored as 152 in field +13.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 - 128;
    ps.WriteU8(c.V1 + 13, (byte)c.V0);
    c.RA = ps.ReadU32(c.SP + 0x14);
    c.S0 = ps.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 24;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_DrawCutsceneActorName(CpuContext c, IMemory m)
{
    // If PreHook returns false, don't execute the function.
    if (!PreHook.Run((ctx, mem) => Translation.ScriptFunctions_rbo2.RBO2_DrawCutsceneActorName(ctx, mem), c, m)) return;
    RBO2_DrawCutsceneActorName_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_DrawCutsceneActorName_Impl(CpuContext c, IMemory m)
{
    PSMemory ps = (PSMemory)m;
    // Saves S0, S1 and RA in a 32-byte frame. S0 keeps the actor index for the second table
    // lookup, and S1 keeps the caller's A1 for the fallback call.
    c.SP = c.SP - 32;
    ps.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A1;
    ps.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    c.V0 = c.S0 & 65535;
    c.V0 = c.V0 << 2;
    c.A1 = 0;
    ps.WriteU32(c.SP + 0x18, c.RA);
    c.At = 2149056512U;
    c.At = c.At + c.V0;
    // The string pointer comes from a table of words at a fixed base+3080, indexed by the low 16
    // bits of A0 times 4.
    c.A2 = ps.ReadU32(c.At + 3080);
    c.V0 = 255;
// Counts the string's visible characters into A1. A pair starting with 255 counts once, a plain 0
// byte is skipped, and only the pair 255,0 ends the scan. Example: bytes 41 42 FF 05 FF 00 give a
// count of 3.
loc_8018AE40:
    Interrupts.Poll(c, m);
    c.V1 = ps.ReadU8(c.A2);
    if (c.V1 != c.V0) goto loc_8018AE6C;
    c.A2 = c.A2 + 1;
    c.V1 = ps.ReadU8(c.A2);
    if (c.V1 == 0) goto loc_8018AE74;
    c.A2 = c.A2 + 1;
    goto loc_8018AE70;
loc_8018AE6C:
    c.A2 = c.A2 + 1;
loc_8018AE70:
    if (c.V1 == 0) goto loc_8018AE7C;
    c.A1 = c.A1 + 1;
loc_8018AE7C:
    goto loc_8018AE40;
loc_8018AE74:
    c.A2 = c.A2 + 1;
    c.A0 = 6;
    c.V0 = 2147745792U;
    c.V0 = ps.ReadU32(c.V0 - 14408);
    c.A1 = c.A1 & 65535;
    c.RA = 2149187864U;
    // Calls through a function pointer read from memory, with A0=6 and A1=count. Its result is
    // sign-extended from 16 bits and treated as the first entry index.
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A1 = (uint)((int)(c.V0 & 0xFFFF0000) >> 16);
    c.V0 = 0xFFFFFFFF;
    // A result of -1 means no entries were obtained. The caller's A1 is then handed to the routine
    // at 0x801A4E98 and the method returns without laying out any characters.
    if (c.A1 != c.V0) goto loc_8018AEAC;
    c.V0 = c.A1 << 1;
    c.A0 = c.S1;
    c.RA = 2149187892U;
    Dispatcher.Call(c, m, unchecked((uint)(0x801A4E98)));
    goto loc_8018B128;
loc_8018AEAC:
    c.V0 = c.A1 << 1;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936U;
    c.V1 = c.V1 + 28652;
    c.A0 = c.V0 + c.V1;
    c.V1 = 2149253120U;
    c.V1 = c.V1 - 6008;
    c.V0 = c.S0 & 65535;
    c.V0 = c.V0 << 2;
    ps.WriteU32(c.V1, c.A1);
    c.At = 2149056512U;
    c.At = c.At + c.V0;
    c.A2 = ps.ReadU32(c.At + 3080);
    // A3 is the running x position and starts at 56. A zero entry address ends the method at once.
    c.A3 = 56;
    if (c.A0 == 0) goto loc_8018B128;
    c.T4 = 6;
    c.T3 = 30;
    c.T2 = 406;
    c.T1 = 511;
    c.A1 = 8;
    c.T0 = c.V1 - 44;
// Walks the string and the entry chain together. A 0 byte only moves x by 4 and keeps the same
// entry. Each other byte fills the current entry, moves x by 8 and follows the link word at offset
// 0. The loop stops when that link is 0, not at the string terminator.
loc_8018AEF4:
    Interrupts.Poll(c, m);
    c.V1 = ps.ReadU8(c.A2);
    if (c.V1 != 0) goto loc_8018AF14;
    c.A2 = c.A2 + 1;
    c.A3 = c.A3 + 4;
    goto loc_8018AF88;
loc_8018AF14:
    c.A2 = c.A2 + 1;
    // Splits the byte into two fields: the low nibble times 8 goes to +12 and the high nibble
    // halved goes to +13. For example, 0x35 gives 40 and 24.
    c.V0 = c.V1 & 15;
    c.V0 = c.V0 << 3;
    ps.WriteU8(c.A0 + 12, (byte)c.V0);
    c.V0 = c.V1 & 240;
    c.V0 = c.V0 >> 1;
    ps.WriteU8(c.A0 + 7, (byte)c.T4);
    ps.WriteU16(c.A0 + 26, (ushort)c.T3);
    ps.WriteU16(c.A0 + 14, (ushort)c.T2);
    ps.WriteU8(c.A0 + 13, (byte)c.V0);
    ps.WriteU8(c.A0 + 25, (byte)c.A1);
    ps.WriteU8(c.A0 + 24, (byte)c.A1);
    ps.WriteU16(c.A0 + 38, (ushort)c.T1);
    ps.WriteU16(c.A0 + 50, (ushort)c.A1);
    ps.WriteU16(c.A0 + 8, (ushort)c.A3);
    // T0 is base-6008-44, which is base-6052. Every character's +10 field is that shared value
    // plus 6.
    c.V0 = ps.ReadU16(c.T0);
    c.A3 = c.A3 + 8;
    c.V0 = c.V0 + 6;
    ps.WriteU16(c.A0 + 10, (ushort)c.V0);
    c.A0 = ps.ReadU32(c.A0);
loc_8018AF88:
    if (c.A0 != 0) goto loc_8018AEF4;
loc_8018B128:
    c.RA = ps.ReadU32(c.SP + 0x18);
    c.S1 = ps.ReadU32(c.SP + 0x14);
    c.S0 = ps.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 32;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A0220(CpuContext c, IMemory m)
{
    // If PreHook returns false, don't execute the function.
    if (!PreHook.Run((ctx, mem) => Translation.ScriptFunctions_rbo2.func_801A0220(ctx, mem), c, m)) return;
    func_801A0220_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A0220_Impl(CpuContext c, IMemory m)
{
    PSMemory ps = (PSMemory)m;
    c.V0 = 1048576;
    // Adds 0x100000 to the given address before storing it as the script pointer at base-5996.
    c.A0 = c.A0 + c.V0;
    c.V0 = 1;
    c.At = 2149253120U;
    ps.WriteU32(c.At - 5996, c.A0);
    c.At = 2149253120U;
    ps.WriteU16(c.At - 5998, 0);
    c.At = 2149253120U;
    // Clears the tick counter and sets the active flag, so the first run call sees tick 1.
    ps.WriteU16(c.At - 6000, (ushort)c.V0);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_CutsceneRun(CpuContext c, IMemory m)
{
    // If PreHook returns false, don't execute the function.
    if (!PreHook.Run((ctx, mem) => Translation.ScriptFunctions_rbo2.RBO2_CutsceneRun(ctx, mem), c, m)) return;
    RBO2_CutsceneRun_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_CutsceneRun_Impl(CpuContext c, IMemory m)
{
    PSMemory ps = (PSMemory)m;
    c.SP = c.SP - 32;
    c.A0 = 2149253120U;
    c.A0 = c.A0 - 5998;
    ps.WriteU32(c.SP + 0x1C, c.RA);
    ps.WriteU32(c.SP + 0x18, c.S2);
    ps.WriteU32(c.SP + 0x14, c.S1);
    ps.WriteU32(c.SP + 0x10, c.S0);
    // Raises the 16-bit tick at base-5998. When it reaches 65535, the active flag is cleared and
    // no records are run.
    c.V0 = ps.ReadU16(c.A0);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.A0, (ushort)c.V0);
    c.V1 = ps.ReadU16(c.A0);
    c.V0 = 65534;
    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
    if (c.V0 != 0) goto loc_8018DF2C;
    c.S1 = c.A0 + 2;
    goto loc_8018DF64;
loc_8018DF2C:
    c.S1 = c.A0 + 2;
    c.At = 2149253120U;
    ps.WriteU16(c.At - 6000, 0);
    goto loc_8018E504;
loc_8018DF38:
    Interrupts.Poll(c, m);
    // The record's time is still ahead, so the pointer is reset to the record start. The same
    // record is checked again on the next call.
    ps.WriteU32(c.S1, c.A1);
    goto loc_8018E504;
loc_8018DF4C:
    Interrupts.Poll(c, m);
    ps.WriteU32(c.S1, c.A2);
    goto loc_8018E504;
loc_8018DF64:
    c.S2 = 1;
loc_8018DF6C:
    Interrupts.Poll(c, m);
    // Each record begins with a big-endian 16-bit time in two bytes. It runs only when the tick is
    // not less than that time, and then the opcode byte follows.
    c.A1 = ps.ReadU32(c.S1);
    c.V1 = ps.ReadU16(c.S1 - 2);
    c.V0 = c.A1 + 1;
    ps.WriteU32(c.S1, c.V0);
    c.A0 = ps.ReadU8(c.A1);
    c.A2 = c.A1 + 2;
    ps.WriteU32(c.S1, c.A2);
    c.V0 = ps.ReadU8(c.A1 + 1);
    c.A0 = c.A0 << 8;
    c.V0 = c.V0 | c.A0;
    c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
    c.V0 = c.A1 + 3;
    if (c.V1 != 0) goto loc_8018DF38;
    ps.WriteU32(c.S1, c.V0);
    c.V1 = ps.ReadU8(c.A1 + 2);
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    // Opcodes: 1 and 0 set up an entry, 2 waits on a mask bit, and 3 sets a mask bit. Any other
    // value leaves the pointer after the opcode byte and loops.
    if (c.V1 == c.S2) goto loc_8018E1D0;
    if (c.V0 != 0) goto loc_8018E038;
    c.V0 = 2;
    if (c.V1 == c.V0)
    {
        c.V0 = 3;
        goto loc_8018E34C;
    }
    c.V0 = 3;
    if (c.V1 == c.V0)
    {
        c.V0 = c.A1 + 4;
        goto loc_8018E3AC;
    }
    c.V0 = c.A1 + 4;
    goto loc_8018DF6C;
loc_8018E038:
    c.V0 = c.A1 + 4;
    if (c.V1 != 0) goto loc_8018DF6C;
    ps.WriteU32(c.S1, c.V0);
    c.V1 = ps.ReadU8(c.A1 + 3);
    // The argument byte selects a 188-byte entry: ((x*3)<<4 - x)<<2 = 188x. For example, x=2 gives
    // base+376.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 4;
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2147942400U;
    c.V1 = c.V1 + 25304;
    c.S0 = c.V0 + c.V1;
    c.A0 = c.S0;
    c.RA = 2149188448U;
    Dispatcher.Call(c, m, unchecked((uint)(0x801A4E98)));
    c.V1 = ps.ReadU32(c.S1);
    c.V0 = c.V1 + 1;
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.V1);
    // The next byte is kept at +38 and picks a word from the table at a fixed base+916; that word
    // is stored at +40.
    ps.WriteU16(c.S0 + 38, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S0 + 38);
    c.V0 = c.V0 << 2;
    c.At = 2149056512U;
    c.At = c.At + c.V0;
    c.V0 = ps.ReadU32(c.At + 916);
    ps.WriteU32(c.S0 + 40, c.V0);
    c.V1 = ps.ReadU32(c.S1);
    c.V0 = c.V1 + 1;
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.V1);
    // Each coordinate is built as (first byte << 4) | second byte and then reduced by a shared
    // 16-bit value. +2 uses one value and +6 uses the other.
    c.V0 = c.V0 << 4;
    ps.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V1 = ps.ReadU32(c.S1);
    c.V0 = c.V1 + 1;
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.V1);
    c.V1 = ps.ReadU16(c.S0 + 2);
    c.V0 = c.V0 | c.V1;
    ps.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V1 = ps.ReadU32(c.S1);
    c.V0 = c.V1 + 1;
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.V1);
    c.V0 = c.V0 << 4;
    ps.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V1 = ps.ReadU32(c.S1);
    c.V0 = c.V1 + 1;
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.V1);
    c.V1 = ps.ReadU16(c.S0 + 6);
    c.V0 = c.V0 | c.V1;
    ps.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S0 + 2);
    c.V1 = 2147942400U;
    c.V1 = ps.ReadU16(c.V1 + 12430);
    c.V0 = c.V0 - c.V1;
    ps.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S0 + 6);
    c.V1 = 2147942400U;
    c.V1 = ps.ReadU16(c.V1 + 12434);
    c.V0 = c.V0 - c.V1;
    ps.WriteU16(c.S0 + 6, (ushort)c.V0);
    goto loc_8018DF6C;
loc_8018E1D0:
    c.V0 = c.A1 + 4;
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.A1 + 3);
    c.A0 = c.V0 << 1;
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 << 4;
    c.A0 = c.A0 - c.V0;
    c.A0 = c.A0 << 2;
    c.V0 = 2147942400U;
    c.V0 = c.V0 + 25304;
    c.A0 = c.A0 + c.V0;
    c.RA = 2149188748U;
    Dispatcher.Call(c, m, unchecked((uint)(0x801A4E98)));
    goto loc_8018DF6C;
loc_8018E34C:
    c.V0 = 2149253120U;
    c.V0 = ps.ReadU32(c.V0 - 5996);
    c.V1 = 2149253120U;
    c.V1 = ps.ReadU32(c.V1 - 5888);
    c.V0 = ps.ReadU8(c.V0);
    c.V0 = c.V1 >> (int)(c.V0 & 31);
    c.V0 = c.V0 & 1;
    if (c.V0 == 0)
    {
        c.V0 = c.A1 + 4;
        goto loc_8018DF4C;
    }
    c.V0 = c.A1 + 4;
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.A1 + 3);
    c.V0 = c.S2 << (int)(c.V0 & 31);
    c.V0 = ~(0 | c.V0);
    c.V0 = c.V0 & c.V1;
    c.At = 2149253120U;
    ps.WriteU32(c.At - 5888, c.V0);
    goto loc_8018DF6C;
loc_8018E3AC:
    ps.WriteU32(c.S1, c.V0);
    c.V0 = ps.ReadU8(c.A1 + 3);
    c.V1 = 2149253120U;
    c.V1 = ps.ReadU32(c.V1 - 5888);
    c.V0 = c.S2 << (int)(c.V0 & 31);
    c.V0 = c.V0 | c.V1;
    c.At = 2149253120U;
    ps.WriteU32(c.At - 5888, c.V0);
    goto loc_8018DF6C;
loc_8018E504:
    c.RA = ps.ReadU32(c.SP + 0x1C);
    c.S2 = ps.ReadU32(c.SP + 0x18);
    c.S1 = ps.ReadU32(c.SP + 0x14);
    c.S0 = ps.ReadU32(c.SP + 0x10);
    c.SP = c.SP + 32;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_ScaleCutsceneAvatar(CpuContext c, IMemory m)
{
    // If PreHook returns false, don't execute the function.
    if (!PreHook.Run((ctx, mem) => Translation.ScriptFunctions_rbo2.RBO2_ScaleCutsceneAvatar(ctx, mem), c, m)) return;
    RBO2_ScaleCutsceneAvatar_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO2_ScaleCutsceneAvatar_Impl(CpuContext c, IMemory m)
{
    PSMemory ps = (PSMemory)m;
    c.V0 = 2149253120U;
    // A3 = (slot index + 1) mod 5, done by repeated subtraction, so index 4 gives slot 0. This
    // holds only when index+1 is not negative.
    c.V0 = (uint)(short)ps.ReadU16(c.V0 - 6046);
    c.A3 = c.V0 + 1;
    c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
    if (c.V0 != 0) goto loc_8019F1F0;
    c.A3 = c.A3 - 5;
loc_8019F1E4:
    Interrupts.Poll(c, m);
    c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
    if (c.V0 != 0) goto loc_8019F1EC;
    c.A3 = c.A3 - 5;
    goto loc_8019F1E4;
loc_8019F1EC:
    c.A3 = c.A3 - 5;
    c.A3 = c.A3 + 5;
loc_8019F1F0:
    c.V0 = 2147942400U;
    c.V0 = ps.ReadU32(c.V0 - 15432);
    c.V0 = ps.ReadU16(c.V0 + 46);
    c.V1 = 0;
    // The halfword at +46 of the record pointed to by a fixed word acts as a done flag. While it
    // is nonzero, the selected slot is left unchanged and only the others are moved.
    if (c.V0 != 0) goto loc_8019F2A8;
    c.V0 = c.A3 << 2;
    c.At = 2149253120U;
    c.At = c.At + c.V0;
    c.A1 = ps.ReadU32(c.At - 6036);
    c.V0 = ps.ReadU8(c.A1 + 25);
    // Lowers byte +25 and raises byte +13 of the selected entry by A0. When +25 reaches 0, the
    // done flag is raised and +50 is set to 8.
    c.V0 = c.V0 - c.A0;
    ps.WriteU8(c.A1 + 25, (byte)c.V0);
    c.V0 = ps.ReadU8(c.A1 + 13);
    c.V1 = ps.ReadU8(c.A1 + 25);
    c.V0 = c.A0 + c.V0;
    ps.WriteU8(c.A1 + 13, (byte)c.V0);
    if (c.V1 != 0) goto loc_8019F2A4;
    c.V0 = 2147942400U;
    c.V0 = ps.ReadU32(c.V0 - 15432);
    c.V1 = ps.ReadU16(c.V0 + 46);
    c.V1 = c.V1 + 1;
    ps.WriteU16(c.V0 + 46, (ushort)c.V1);
    c.V0 = 8;
    ps.WriteU16(c.A1 + 50, (ushort)c.V0);
loc_8019F2A4:
    c.V1 = 0;
loc_8019F2A8:
    c.A0 = c.A0 & 255;
    c.A2 = 2149253120U;
    c.A2 = c.A2 - 6036;
loc_8019F2B8:
    Interrupts.Poll(c, m);
    if (c.V1 == c.A3) goto loc_8019F2E8;
    c.A1 = ps.ReadU32(c.A2);
    c.V0 = ps.ReadU16(c.A1 + 10);
    c.V0 = c.V0 - c.A0;
    ps.WriteU16(c.A1 + 10, (ushort)c.V0);
loc_8019F2E8:
    c.V1 = c.V1 + 1;
    c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
    if (c.V0 == 0) goto loc_8019F35C;
    c.A2 = c.A2 + 4;
    goto loc_8019F2B8;
loc_8019F35C:
    c.A2 = c.A2 + 4;
    c.V1 = 2149253120U;
    c.V1 = c.V1 - 6044;
    // Counts each call in the halfword at base-6044, whether or not the selected slot changed.
    c.V0 = ps.ReadU16(c.V1);
    c.V0 = c.V0 + 1;
    ps.WriteU16(c.V1, (ushort)c.V0);
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A062C(CpuContext c, IMemory m)
{
    // If PreHook returns false, don't execute the function.
    if (!PreHook.Run((ctx, mem) => Translation.ScriptFunctions_rbo2.func_801A062C(ctx, mem), c, m)) return;
    // The body runs only when the hook returns true.
    func_801A062C_Impl(c, m);
}
}
}
