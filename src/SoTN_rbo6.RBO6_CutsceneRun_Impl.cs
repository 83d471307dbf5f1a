/*
 * Runs a timed command script, edits a cutscene's per-object state, and adjusts five table
 * entries, all through a register context (c) and a memory view cast to PSMemory. CutsceneRun_Impl
 * advances a 16-bit clock and executes script commands until it meets one scheduled later. Each
 * command can destroy and set up object slots or set, clear or wait on bits in a shared flags
 * word. CutsceneSkip and ScaleCutsceneAvatar first pass through PreHook.Run and then do their work
 * in their _Impl methods. Values persist between calls only through memory at fixed addresses.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo6
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CutsceneRun_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // The 32-byte frame holds RA at SP+28 and S2, S1 and S0 at SP+24, 20 and 16. These are
        // reloaded on exit, so the S registers keep the loop state across the DestroyEntity_rbo6
        // calls.
        c.SP -= 32;
        c.A0 = 2149253120;
        c.A0 += 16270;
        p.WriteU32(c.SP + 28, c.RA);
        p.WriteU32(c.SP + 24, c.S2);
        p.WriteU32(c.SP + 20, c.S1);
        p.WriteU32(c.SP + 16, c.S0);
        c.V0 = p.ReadU16(c.A0);
        c.V0 += 1;
        p.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = p.ReadU16(c.A0);
        c.V0 = 65534;
        // The clock is a U16 that is written back before the compare. V0 is 1 only when the stored
        // value is 65535, which sends control to the else branch. At 65535 the next increment
        // writes 0, so the script runs again from clock 0.
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0)
        {
            // S1 points at the 32-bit script pointer just after the clock. S2 holds the constant
            // 1, used as the opcode-1 value and as the bit used to build flag masks.
            c.S1 = c.A0 + 2;
            c.S2 = 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Each command begins with a big-endian 16-bit time at A1 and A1+1 and an opcode
                // at A1+2. The stored pointer moves forward byte by byte as these are read.
                c.A1 = p.ReadU32(c.S1);
                c.V1 = p.ReadU16(c.S1 - 2);
                c.V0 = c.A1 + 1;
                p.WriteU32(c.S1, c.V0);
                c.A0 = p.ReadU8(c.A1);
                c.A2 = c.A1 + 2;
                p.WriteU32(c.S1, c.A2);
                c.V0 = p.ReadU8(c.A1 + 1);
                c.A0 <<= 8;
                c.V0 |= c.A0;
                // If the clock is still below the command's time, the pointer is reset to A1 so
                // the same command is read on a later call, and the loop ends. For example, bytes
                // 0x01 0x2C give time 300, so with the clock at 299 the script waits.
                c.V1 = c.V1 < c.V0 ? 1u : 0u;
                if (c.V1 != 0)
                {
                    c.V0 = c.A1 + 3;
                    Interrupts.Poll(c, m);
                    p.WriteU32(c.S1, c.A1);
                    break;
                }
                // The pointer is now A1+3. An opcode with no matching case leaves it there, so
                // such a command takes three bytes.
                c.V0 = c.A1 + 3;
                p.WriteU32(c.S1, c.V0);
                c.V1 = p.ReadU8(c.A1 + 2);
                if (c.V1 == c.S2)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    c.V0 = c.A1 + 4;
                    p.WriteU32(c.S1, c.V0);
                    c.V0 = p.ReadU8(c.A1 + 3);
                    // The shifts turn the slot index x into 188x: x becomes 2x, then 3x, 48x, 47x
                    // and finally 188x. The result is added to the slot-array base, so index 2
                    // lands 376 bytes past it.
                    c.A0 = c.V0 << 1;
                    c.A0 += c.V0;
                    c.A0 <<= 4;
                    c.A0 -= c.V0;
                    c.A0 <<= 2;
                    c.V0 = 2147942400;
                    c.V0 += 25304;
                    c.A0 += c.V0;
                    c.RA = 2149196536;
                    DestroyEntity_rbo6(c, m);
                    continue;
                }
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    // Opcode 0 is a 9-byte command: time, opcode, slot index and five more bytes.
                    // It first calls DestroyEntity_rbo6 on the slot, then fills the slot from the
                    // bytes that follow. The pointer is reloaded from memory before each byte is
                    // read.
                    if (c.V1 == 0)
                    {
                        c.V0 = c.A1 + 4;
                        p.WriteU32(c.S1, c.V0);
                        c.V1 = p.ReadU8(c.A1 + 3);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 4;
                        c.V0 -= c.V1;
                        c.V0 <<= 2;
                        c.V1 = 2147942400;
                        c.V1 += 25304;
                        c.S0 = c.V0 + c.V1;
                        c.A0 = c.S0;
                        c.RA = 2149196236;
                        DestroyEntity_rbo6(c, m);
                        c.V1 = p.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        p.WriteU32(c.S1, c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        // The next byte is stored as a U16 at slot+38 and also used as a 4-byte
                        // index into the table at 2149056512+1020. The word found there goes to
                        // slot+40, so byte 3 reads from 2149056512+1032.
                        p.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 38);
                        c.V0 <<= 2;
                        c.At = 2149056512;
                        c.At += c.V0;
                        c.V0 = p.ReadU32(c.At + 1020);
                        p.WriteU32(c.S0 + 40, c.V0);
                        c.V1 = p.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        p.WriteU32(c.S1, c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        c.V0 <<= 4;
                        // Two bytes are combined as (first<<4)|second, so 0x12 and 0x05 give
                        // 0x125. Slot+6 is built the same way just below.
                        p.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V1 = p.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        p.WriteU32(c.S1, c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        c.V1 = p.ReadU16(c.S0 + 2);
                        c.V0 |= c.V1;
                        p.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V1 = p.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        p.WriteU32(c.S1, c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        c.V0 <<= 4;
                        p.WriteU16(c.S0 + 6, (ushort)c.V0);
                        c.V1 = p.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        p.WriteU32(c.S1, c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        c.V1 = p.ReadU16(c.S0 + 6);
                        c.V0 |= c.V1;
                        p.WriteU16(c.S0 + 6, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 2);
                        c.V1 = 2147942400;
                        c.V1 = p.ReadU16(c.V1 + 12430);
                        // The U16 values at 2147942400+12430 and +12434 are subtracted from slot+2
                        // and slot+6, and the results are truncated to 16 bits.
                        c.V0 -= c.V1;
                        p.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 6);
                        c.V1 = 2147942400;
                        c.V1 = p.ReadU16(c.V1 + 12434);
                        c.V0 -= c.V1;
                        p.WriteU16(c.S0 + 6, (ushort)c.V0);
                        continue;
                    }
                    c.V0 = c.A1 + 4;
                    continue;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    // Opcode 2 waits on the flags word at base+16380, using the byte at A1+3 as
                    // the bit number. If that bit is clear, the pointer is stored as A1+2 and the
                    // loop ends. If it is set, the command is consumed and the bit is cleared: bit
                    // 3 is cleared by ANDing with ~8.
                    c.V0 = 3;
                    c.V0 = 2149253120;
                    c.V0 = p.ReadU32(c.V0 + 16272);
                    c.V1 = 2149253120;
                    c.V1 = p.ReadU32(c.V1 + 16380);
                    c.V0 = p.ReadU8(c.V0);
                    c.V0 = c.V1 >> ((int)c.V0 & 31);
                    c.V0 &= 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 + 4;
                        Interrupts.Poll(c, m);
                        p.WriteU32(c.S1, c.A2);
                        break;
                    }
                    c.V0 = c.A1 + 4;
                    p.WriteU32(c.S1, c.V0);
                    c.V0 = p.ReadU8(c.A1 + 3);
                    c.V0 = c.S2 << ((int)c.V0 & 31);
                    c.V0 = ~(0 | c.V0);
                    c.V0 &= c.V1;
                    c.At = 2149253120;
                    p.WriteU32(c.At + 16380, c.V0);
                    continue;
                }
                c.V0 = 3;
                // Opcode 3 sets the named bit in the same flags word. The shift amount is masked
                // to 0..31, so a byte of 35 sets bit 3.
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A1 + 4;
                    p.WriteU32(c.S1, c.V0);
                    c.V0 = p.ReadU8(c.A1 + 3);
                    c.V1 = 2149253120;
                    c.V1 = p.ReadU32(c.V1 + 16380);
                    c.V0 = c.S2 << ((int)c.V0 & 31);
                    c.V0 |= c.V1;
                    c.At = 2149253120;
                    p.WriteU32(c.At + 16380, c.V0);
                    continue;
                }
                c.V0 = c.A1 + 4;
            }
        }
        else
        {
            // When the clock reaches 65535, no commands run and the U16 at base+16268 is set to 0.
            c.S1 = c.A0 + 2;
            c.At = 2149253120;
            p.WriteU16(c.At + 16268, 0);
        }
        c.RA = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// When PreHook.Run returns false, the _Impl body does not run at all. The ScaleCutsceneAvatar
    /// and func_801A2578 wrappers below use the same gate.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CutsceneSkip(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rbo6.RBO6_CutsceneSkip, c, m)) return;
        RBO6_CutsceneSkip_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CutsceneSkip_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 32;
        p.WriteU32(c.SP + 16, c.S0);
        // The object pointer passed in A0 is held in S0 so it stays valid across the dispatched
        // calls. All the work depends on the U16 at 2148073472+29844 being exactly 2048.
        c.S0 = c.A0;
        c.V1 = 2148073472;
        c.V1 = p.ReadU16(c.V1 + 29844);
        c.V0 = 2048;
        p.WriteU32(c.SP + 28, c.RA);
        p.WriteU32(c.SP + 24, c.S2);
        if (c.V1 == c.V0)
        {
            p.WriteU32(c.SP + 20, c.S1);
            // S1 holds the address of a function-pointer word. That word is read again before each
            // indirect call instead of being kept in a register.
            c.S1 = 2147745792;
            c.S1 -= 14412;
            c.A0 = p.ReadU32(c.S0 + 100);
            c.V1 = p.ReadU32(c.S1);
            c.V0 = 1;
            c.At = 2149253120;
            p.WriteU32(c.At + 16204, c.V0);
            // 0xFFFFFFFF is kept in S2 as a sentinel so it survives the Dispatcher calls. Because
            // S registers are callee-saved, they hold their values across these calls.
            c.S2 = uint.MaxValue;
            c.RA = 2149196768;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = p.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            // The XOR with 8388608 flips bit 23 of the word at S0+52 rather than setting it, so
            // two skips return the bit to its earlier state.
            c.V0 = c.V0 ^ c.V1;
            p.WriteU32(c.S0 + 52, c.V0);
            c.A0 = 2149253120;
            c.A0 = p.ReadU32(c.A0 + 16260);
            // Each of the words at base+16260 and base+16256 is passed to the function only when
            // it is not the 0xFFFFFFFF sentinel.
            if (c.A0 != c.S2)
            {
                c.V0 = p.ReadU32(c.S1);
                c.RA = 2149196820;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 2149253120;
            c.A0 = p.ReadU32(c.A0 + 16256);
            if (c.A0 != c.S2)
            {
                c.V0 = p.ReadU32(c.S1);
                c.RA = 2149196856;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14372);
            // This calls through a second function pointer, at 2147745792-14372, with the argument
            // 10.
            c.A0 = 10;
            c.RA = 2149196876;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            p.WriteU16(c.S0 + 46, 0);
        }
        else
        {
            // S1 is stored on this path too because the epilogue reloads S1 from SP+20 on both
            // paths. Without this store, S1 would receive whatever was already in that stack slot.
            p.WriteU32(c.SP + 20, c.S1);
        }
        c.RA = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_ScaleCutsceneAvatar(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rbo6.RBO6_ScaleCutsceneAvatar, c, m)) return;
        RBO6_ScaleCutsceneAvatar_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_ScaleCutsceneAvatar_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 2149253120;
        // A3 is the signed U16 at base+16222 plus 1, brought into 0..4 by subtracting 5
        // repeatedly: 11 becomes 12, then 7, then 2. A negative value is left unchanged.
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 16222);
        c.A3 = c.V0 + 1;
        c.V0 = (int)c.A3 < 5 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A3 -= 5;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.A3 < 5 ? 1u : 0u;
                if (c.V0 != 0)
                    break;
                c.A3 -= 5;
            }
            while (true);
            c.A3 -= 5;
            c.A3 += 5;
        }
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.V0 = p.ReadU16(c.V0 + 46);
        // The U16 at offset 46 of the object whose pointer is at 2147942400-15432 acts as a stop
        // flag. When it is nonzero, the step for entry A3 is skipped, but the loop over all
        // entries below still runs.
        if (c.V0 != 0)
        {
            c.V1 = 0;
        }
        else
        {
            c.V1 = 0;
            c.V0 = c.A3 << 2;
            c.At = 2149253120;
            c.At += c.V0;
            // The entry is taken from the five-pointer table at base+16232. A0 is subtracted from
            // byte +25 and added to byte +13, and both wrap modulo 256.
            c.A1 = p.ReadU32(c.At + 16232);
            c.V0 = p.ReadU8(c.A1 + 25);
            c.V0 -= c.A0;
            p.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = p.ReadU8(c.A1 + 13);
            c.V1 = p.ReadU8(c.A1 + 25);
            c.V0 += c.A0;
            // When byte +25 reaches exactly 0, the stop flag is incremented and 8 is written to
            // entry+50. With +25 at 6 and A0 at 2, this happens on the third call.
            if (c.V1 != 0)
            {
                p.WriteU8(c.A1 + 13, (byte)c.V0);
            }
            else
            {
                p.WriteU8(c.A1 + 13, (byte)c.V0);
                c.V0 = 2147942400;
                c.V0 = p.ReadU32(c.V0 - 15432);
                c.V1 = p.ReadU16(c.V0 + 46);
                c.V1 += 1;
                p.WriteU16(c.V0 + 46, (ushort)c.V1);
                c.V0 = 8;
                p.WriteU16(c.A1 + 50, (ushort)c.V0);
            }
            c.V1 = 0;
        }
        // Only the low byte of A0 is subtracted from the U16 at +10 of every entry other than A3.
        // If A3 is outside 0..4, all five entries are adjusted.
        c.A0 &= 255;
        c.A2 = 2149253120;
        c.A2 += 16232;
        do
        {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3)
            {
                c.A1 = p.ReadU32(c.A2);
                c.V0 = p.ReadU16(c.A1 + 10);
                c.V0 -= c.A0;
                p.WriteU16(c.A1 + 10, (ushort)c.V0);
            }
            c.V1 += 1;
            c.V0 = (int)c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0)
                break;
            c.A2 += 4;
        }
        while (true);
        c.A2 += 4;
        c.V1 = 2149253120;
        c.V1 += 16224;
        // The U16 at base+16224 is incremented once per call and wraps from 65535 to 0.
        c.V0 = p.ReadU16(c.V1);
        c.V0 += 1;
        p.WriteU16(c.V1, (ushort)c.V0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A2578(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rbo6.func_801A2578, c, m)) return;
        func_801A2578_Impl(c, m);
    }
}
