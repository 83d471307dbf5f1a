/*
 * Turns cutscene data into per-frame effects on guest memory, running the translated MIPS code
 * against CpuContext registers and PSMemory. RCEN_DrawCutsceneActorName_Impl looks up a name
 * string by index, counts its glyphs, passes the count to an indirectly called function and fills
 * a linked chain of 52-byte records, one per glyph. func_8019DB78 sets a script pointer, tick
 * counter and active flag near 2149253120, and func_8019DBA4_rcen steps that script once per call.
 * RCEN_CutsceneSkip passes the handles stored at 2149253120 - 11500 and - 11504 to an indirect
 * call. RCEN_ScaleCutsceneAvatar adjusts five records listed at 2149253120 - 11528.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rcen {
    /// <summary>
    /// S0 and S1 hold the name index and the entity because they are callee-saved and must survive
    /// the dispatched call; they and RA are spilled to the 32-byte frame and restored at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_DrawCutsceneActorName_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // The name pointer is the word at 2149056512 + 2548 + 4 * (A0 & 0xFFFF), so only the low
        // 16 bits of the index count.
        c.V0 = c.S0 & 65535;
        c.V0 = c.V0 << 2;
        c.A1 = 0;
        a.WriteU32(c.SP + 24, c.RA);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.A2 = a.ReadU32(c.At + 2548);
        c.V0 = 255;
        // Counts glyphs until the pair 255, 0: a plain byte counts only if nonzero, and 255
        // followed by a nonzero byte counts once for the pair; e.g. bytes 0x12, 0x00, 0xFF, 0x05,
        // 0xFF, 0x00 give A1 = 2.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = a.ReadU8(c.A2);
            if (c.V1 != c.V0) {
                c.A2 = c.A2 + 1;
            } else {
                c.A2 = c.A2 + 1;
                c.V1 = a.ReadU8(c.A2);
                if (c.V1 == 0) {
                    c.A2 = c.A2 + 1;
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            if (c.V1 != 0)
                c.A1 = c.A1 + 1;
        }
        // The callee gets A0 = 6 and the 16-bit glyph count in A1.
        c.A0 = 6;
        c.V0 = 2147745792U;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 & 65535;
        c.RA = 2149177968U;
        Dispatcher.Call(c, m, c.V0);
        // The low 16 bits of the result are sign-extended, so a returned 0xFFFF becomes -1 and the
        // entity in S1 is destroyed instead of drawing.
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149177996U;
            DestroyEntity_rcen(c, m);
        } else {
            // Shift-and-add computes 52 * A1: 2A, 3A, 12A, 13A, then 52A, added to 2148007936 +
            // 28652; e.g. A1 = 2 gives base + 104.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652;
            c.A0 = c.V0 + c.V1;
            c.V1 = 2149253120U;
            c.V1 = c.V1 - 11500;
            c.V0 = c.S0 & 65535;
            c.V0 = c.V0 << 2;
            // The returned index is kept at 2149253120 - 11500, where RCEN_CutsceneSkip later
            // reads it back.
            a.WriteU32(c.V1, c.A1);
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.A2 = a.ReadU32(c.At + 2548);
            // A3 is the x position of the next glyph, starting at 56.
            c.A3 = 56;
            // The string is read again from its start, and records are filled until the link word
            // at offset 0 of a record is zero.
            if (c.A0 != 0) {
                c.T4 = 6;
                c.T3 = 30;
                c.T2 = 406;
                c.T1 = 511;
                c.A1 = 8;
                c.T0 = c.V1 - 44;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.A2);
                    c.A2 = c.A2 + 1;
                    // A zero byte consumes no record and only moves x by 4, which matches the
                    // counting loop skipping zero bytes.
                    if (c.V1 == 0) {
                        c.A3 = c.A3 + 4;
                        continue;
                    }
                    // The glyph byte picks an 8x8 cell in a 16-wide grid: low nibble times 8 goes
                    // to +12 and high nibble times 8 to +13; e.g. 0x23 gives 24 and 16.
                    c.V0 = c.V1 & 15;
                    c.V0 = c.V0 << 3;
                    a.WriteU8(c.A0 + 12, (byte)c.V0);
                    c.V0 = c.V1 & 240;
                    c.V0 = c.V0 >> 1;
                    a.WriteU8(c.A0 + 7, (byte)c.T4);
                    a.WriteU16(c.A0 + 26, (ushort)c.T3);
                    a.WriteU16(c.A0 + 14, (ushort)c.T2);
                    a.WriteU8(c.A0 + 13, (byte)c.V0);
                    a.WriteU8(c.A0 + 25, (byte)c.A1);
                    a.WriteU8(c.A0 + 24, (byte)c.A1);
                    a.WriteU16(c.A0 + 38, (ushort)c.T1);
                    a.WriteU16(c.A0 + 50, (ushort)c.A1);
                    // x advances by 8 per glyph, while y is the halfword at 2149253120 - 11544
                    // plus 6, so every glyph shares one row.
                    a.WriteU16(c.A0 + 8, (ushort)c.A3);
                    c.V0 = a.ReadU16(c.T0);
                    c.A3 = c.A3 + 8;
                    c.V0 = c.V0 + 6;
                    a.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.A0 = a.ReadU32(c.A0);
                } while (c.A0 != 0);
            }
        }
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DB78(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rcen.func_8019DB78, c, m))
            return;
        func_8019DB78_Impl(c, m);
    }

    /// <summary>
    /// Adds 0x100000 to A0 and stores it at 2149253120 - 11488 as the script pointer, zeroes the
    /// tick at - 11490 and sets the halfword at - 11492 to 1, which is the state func_8019DBA4_rcen
    /// reads and advances.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DB78_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 1048576;
        c.A0 = c.A0 + c.V0;
        c.V0 = 1;
        c.At = 2149253120U;
        a.WriteU32(c.At - 11488, c.A0);
        c.At = 2149253120U;
        a.WriteU16(c.At - 11490, (ushort)0);
        c.At = 2149253120U;
        a.WriteU16(c.At - 11492, (ushort)c.V0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DBA4_rcen(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rcen.func_8019DBA4_rcen, c, m))
            return;
        func_8019DBA4_rcen_Impl(c, m);
    }

    /// <summary>
    /// S1 is the address of the script pointer, the word right after the tick halfword, so the loop
    /// reads and rewrites it in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019DBA4_rcen_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        c.A0 = 2149253120U;
        c.A0 = c.A0 - 11490;
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 20, c.S1);
        a.WriteU32(c.SP + 16, c.S0);
        // The tick is incremented as a halfword; only 65535 exceeds 65534, and then the flag at -
        // 11492 is cleared and no record is read.
        c.V0 = a.ReadU16(c.A0);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = a.ReadU16(c.A0);
        c.V0 = 65534;
        c.V0 = c.V0 < c.V1 ? 1U : 0U;
        c.S1 = c.A0 + 2;
        if (c.V0 != 0) {
            c.At = 2149253120U;
            a.WriteU16(c.At - 11492, (ushort)0);
        } else {
            c.S2 = 1;
            // Each record starts with a big-endian 16-bit due tick, then an opcode byte and an
            // operand byte; records are handled while the current tick is at least their due tick.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = a.ReadU32(c.S1);
                c.V1 = a.ReadU16(c.S1 - 2);
                c.V0 = c.A1 + 1;
                a.WriteU32(c.S1, c.V0);
                c.A0 = a.ReadU8(c.A1);
                c.A2 = c.A1 + 2;
                a.WriteU32(c.S1, c.A2);
                c.V0 = a.ReadU8(c.A1 + 1);
                c.A0 = c.A0 << 8;
                c.V0 = c.V0 | c.A0;
                // A record not yet due sets the pointer back to its start so the same record is
                // checked on the next call.
                c.V1 = c.V1 < c.V0 ? 1U : 0U;
                c.V0 = c.A1 + 3;
                if (c.V1 != 0) {
                    Interrupts.Poll(c, m);
                    a.WriteU32(c.S1, c.A1);
                    break;
                }
                a.WriteU32(c.S1, c.V0);
                c.V1 = a.ReadU8(c.A1 + 2);
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                // Opcode 1 destroys the entity whose index is the operand.
                if (c.V1 == c.S2) {
                    c.V0 = c.A1 + 4;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.A1 + 3);
                    // Shift-and-subtract computes 188 * index: 3V, 48V, 47V, then 188V, added to
                    // 2147942400 + 25304; e.g. index 2 gives base + 376.
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 2147942400U;
                    c.V0 = c.V0 + 25304;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 2149178852U;
                    DestroyEntity_rcen(c, m);
                    continue;
                }
                // An opcode byte below 2 other than 1 is 0, which destroys the entity, then reads
                // four more bytes into it: an id at +38, the word from 2149056512 + 1108 + 4 * id
                // at +40, and two coordinates at +2 and +6.
                if (c.V0 != 0) {
                    c.V0 = c.A1 + 4;
                    if (c.V1 == 0) {
                        a.WriteU32(c.S1, c.V0);
                        c.V1 = a.ReadU8(c.A1 + 3);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400U;
                        c.V1 = c.V1 + 25304;
                        c.S0 = c.V0 + c.V1;
                        c.A0 = c.S0;
                        c.RA = 2149178552U;
                        DestroyEntity_rcen(c, m);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        a.WriteU32(c.S1, c.V0);
                        c.V0 = a.ReadU8(c.V1);
                        a.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 38);
                        c.V0 = c.V0 << 2;
                        c.At = 2149056512U;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU32(c.At + 1108);
                        a.WriteU32(c.S0 + 40, c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        a.WriteU32(c.S1, c.V0);
                        c.V0 = a.ReadU8(c.V1);
                        // Each coordinate is (first byte << 4) | second byte; e.g. 0x12, 0x05
                        // gives 0x125.
                        c.V0 = c.V0 << 4;
                        a.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        a.WriteU32(c.S1, c.V0);
                        c.V0 = a.ReadU8(c.V1);
                        c.V1 = a.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 | c.V1;
                        a.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        a.WriteU32(c.S1, c.V0);
                        c.V0 = a.ReadU8(c.V1);
                        c.V0 = c.V0 << 4;
                        a.WriteU16(c.S0 + 6, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        a.WriteU32(c.S1, c.V0);
                        c.V0 = a.ReadU8(c.V1);
                        c.V1 = a.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 | c.V1;
                        a.WriteU16(c.S0 + 6, (ushort)c.V0);
                        // The halfwords at 2147942400 + 12430 and + 12434 are subtracted from the
                        // two coordinates, wrapping at 16 bits.
                        c.V0 = a.ReadU16(c.S0 + 2);
                        c.V1 = 2147942400U;
                        c.V1 = a.ReadU16(c.V1 + 12430);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 6);
                        c.V1 = 2147942400U;
                        c.V1 = a.ReadU16(c.V1 + 12434);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU16(c.S0 + 6, (ushort)c.V0);
                    }
                    continue;
                }
                // Opcode 2 tests the flag bit named by the operand in the word at 2149253120 -
                // 11380; if it is clear the pointer is set to A1 + 2 and the call ends, and if it
                // is set the bit is cleared and reading continues.
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    c.V0 = 2149253120U;
                    c.V0 = a.ReadU32(c.V0 - 11488);
                    c.V1 = 2149253120U;
                    c.V1 = a.ReadU32(c.V1 - 11380);
                    c.V0 = a.ReadU8(c.V0);
                    // Masking the shift count with 31 keeps the MIPS rule that only the low five
                    // bits of a variable shift count are used.
                    c.V0 = c.V1 >> ((int)c.V0 & 31);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.A1 + 4;
                        Interrupts.Poll(c, m);
                        a.WriteU32(c.S1, c.A2);
                        break;
                    }
                    c.V0 = c.A1 + 4;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.A1 + 3);
                    c.V0 = c.S2 << ((int)c.V0 & 31);
                    c.V0 = ~(0U | c.V0);
                    c.V0 = c.V0 & c.V1;
                    c.At = 2149253120U;
                    a.WriteU32(c.At - 11380, c.V0);
                    continue;
                }
                c.V0 = 3;
                // Opcode 3 sets the flag bit named by its operand.
                if (c.V1 == c.V0) {
                    c.V0 = c.A1 + 4;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.A1 + 3);
                    c.V1 = 2149253120U;
                    c.V1 = a.ReadU32(c.V1 - 11380);
                    c.V0 = c.S2 << ((int)c.V0 & 31);
                    c.V0 = c.V0 | c.V1;
                    c.At = 2149253120U;
                    a.WriteU32(c.At - 11380, c.V0);
                } else {
                    c.V0 = c.A1 + 4;
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CutsceneSkip(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rcen.RCEN_CutsceneSkip, c, m))
            return;
        RCEN_CutsceneSkip_Impl(c, m);
    }

    /// <summary>
    /// S0 holds the entity, S1 the address of a function pointer and S2 the -1 sentinel; all are
    /// callee-saved so they survive each dispatched call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CutsceneSkip_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V1 = 2148073472U;
        c.V1 = a.ReadU16(c.V1 + 29844);
        c.V0 = 2048;
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 20, c.S1);
        // Nothing happens unless the halfword at 2148073472 + 29844 equals exactly 2048.
        if (c.V1 == c.V0) {
            c.S1 = 2147745792U;
            c.S1 = c.S1 - 14412;
            // The first call passes the word at entity +100, after 1 is stored at 2149253120 -
            // 11556.
            c.A0 = a.ReadU32(c.S0 + 100);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 1;
            c.At = 2149253120U;
            a.WriteU32(c.At - 11556, c.V0);
            c.S2 = uint.MaxValue;
            c.RA = 2149179084U;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            // XOR with 8388608 flips bit 23 of the word at +52, so running this path twice
            // restores it.
            c.V0 = c.V0 ^ c.V1;
            a.WriteU32(c.S0 + 52, c.V0);
            c.A0 = 2149253120U;
            // The handles at - 11500 and - 11504 are each passed to the same function pointer
            // unless they equal -1; the pointer at S1 is reloaded before each call.
            c.A0 = a.ReadU32(c.A0 - 11500);
            if (c.A0 != c.S2) {
                c.V0 = a.ReadU32(c.S1);
                c.RA = 2149179136U;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 2149253120U;
            c.A0 = a.ReadU32(c.A0 - 11504);
            if (c.A0 != c.S2) {
                c.V0 = a.ReadU32(c.S1);
                c.RA = 2149179172U;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 14372);
            // A final indirect call gets A0 = 10, then the entity's halfwords at +44 and +46 are
            // set to 1 and 0.
            c.A0 = 10;
            c.RA = 2149179192U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)0);
        }
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_ScaleCutsceneAvatar(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rcen.RCEN_ScaleCutsceneAvatar, c, m))
            return;
        RCEN_ScaleCutsceneAvatar_Impl(c, m);
    }

    /// <summary>
    /// The signed halfword at 2149253120 - 11538 plus 1, taken modulo 5 by repeated subtraction,
    /// chooses one of five slots; e.g. 6 gives 7 then 2, and 4 gives 5 then 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_ScaleCutsceneAvatar_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149253120U;
        c.V0 = (uint)(short)a.ReadU16(c.V0 - 11538);
        c.A3 = c.V0 + 1;
        c.V0 = (int)c.A3 < 5 ? 1U : 0U;
        if (c.V0 == 0) {
            c.A3 = c.A3 - 5;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.A3 < 5 ? 1U : 0U;
                if (c.V0 != 0)
                    break;
                c.A3 = c.A3 - 5;
            }
            // These two steps cancel, leaving A3 in the range 0 to 4.
            c.A3 = c.A3 - 5;
            c.A3 = c.A3 + 5;
        }
        c.V0 = 2147942400U;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.V0 = a.ReadU16(c.V0 + 46);
        c.V1 = 0;
        // The chosen slot is changed only while the halfword at +46 of the record addressed by the
        // word at 2147942400 - 15432 is zero.
        if (c.V0 == 0) {
            c.V0 = c.A3 << 2;
            c.At = 2149253120U;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU32(c.At - 11528);
            c.V0 = a.ReadU8(c.A1 + 25);
            // The byte at +25 shrinks by A0 and the byte at +13 grows by A0, both wrapping at 8
            // bits; e.g. A0 = 2 turns 8 and 16 into 6 and 18.
            c.V0 = c.V0 - c.A0;
            a.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = a.ReadU8(c.A1 + 13);
            c.V1 = a.ReadU8(c.A1 + 25);
            c.V0 = c.A0 + c.V0;
            a.WriteU8(c.A1 + 13, (byte)c.V0);
            // When +25 reaches exactly zero, +46 of the shared record is incremented, which blocks
            // later shrinking, and the slot's +50 is set to 8.
            if (c.V1 == 0) {
                c.V0 = 2147942400U;
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.V1 = a.ReadU16(c.V0 + 46);
                c.V1 = c.V1 + 1;
                a.WriteU16(c.V0 + 46, (ushort)c.V1);
                c.V0 = 8;
                a.WriteU16(c.A1 + 50, (ushort)c.V0);
            }
            c.V1 = 0;
        }
        c.A0 = c.A0 & 255;
        c.A2 = 2149253120U;
        c.A2 = c.A2 - 11528;
        // Every slot except the chosen one moves its +10 halfword down by the low byte of A0.
        while (true) {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3) {
                c.A1 = a.ReadU32(c.A2);
                c.V0 = a.ReadU16(c.A1 + 10);
                c.V0 = c.V0 - c.A0;
                a.WriteU16(c.A1 + 10, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1;
            c.V0 = (int)c.V1 < 5 ? 1U : 0U;
            if (c.V0 == 0)
                break;
            c.A2 = c.A2 + 4;
        }
        c.A2 = c.A2 + 4;
        // The halfword at 2149253120 - 11536 is incremented on every call, whether or not the
        // chosen slot changed.
        c.V1 = 2149253120U;
        c.V1 = c.V1 - 11536;
        c.V0 = a.ReadU16(c.V1);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.V1, (ushort)c.V0);
    }

    /// <summary>
    /// The pre-hook runs first, and the implementation runs only when it returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E064(CpuContext c, IMemory m) {
        if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rcen.func_8019E064, c, m))
            return;
        func_8019E064_Impl(c, m);
    }
}
