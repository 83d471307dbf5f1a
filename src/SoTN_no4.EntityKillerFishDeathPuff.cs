/*
 * Emulates a set of game routines over a register context and a byte-addressed memory, keeping the
 * guest's own stack frames, saved registers and return-address values so callees see the same
 * machine state. EntityKillerFishDeathPuff is a per-frame entity update that either initialises
 * the entity or advances and animates it, destroying it when the animation call returns zero. The
 * cutscene routines share a block of words just below 0x801E0000. SetCutsceneScript fills that
 * block with a chain of 0x34-byte elements taken from a pool at 0x80086FEC, and CutsceneUnk4,
 * DrawCutsceneActorName and ScaleCutsceneAvatar then read or rewrite those elements. Each public
 * cutscene entry first runs PreHook.Run, and reaches its _Impl body only when that returns true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static partial class SoTN_no4 {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityKillerFishDeathPuff(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;

        // Opens a 24-byte frame and saves S0 and RA, because each callee below overwrites RA with
        // its own return address and S0 must keep the entity pointer across the calls.
        c.SP -= 24;
        ms.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ms.WriteU32(c.SP + 20, c.RA);
        // The halfword at +44 picks the branch: zero runs the one-time setup below, and any other
        // value runs the per-frame update.
        c.V0 = ms.ReadU16(c.S0 + 44);
        if (c.V0 != 0) {
            c.A1 = c.S0;
            c.A0 = 0x80180000u;
            c.A0 += 0x19b4;
            // Adds the 32-bit word at +12 to the word at +4 before animating, so the +4 value
            // moves by +12 on every update frame.
            c.V0 = ms.ReadU32(c.S0 + 4);
            c.V1 = ms.ReadU32(c.S0 + 12);
            c.V0 += (uint)c.V1;
            ms.WriteU32(c.S0 + 4, c.V0);
            c.RA = 0x801c9514;
            // Takes the table at 0x801819B4 in A0 and the entity in A1, and hands its result back
            // in V0.
            AnimateEntity_no4(c, m);
            // A zero result from AnimateEntity_no4 removes the entity, and the puff ends on that
            // frame.
            if(c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801c9524;
                DestroyEntity_no4(c, m);
            }
        } else {
            c.A1 = c.S0;
            c.A0 = 0x80180000u;
            c.A0 += 0xba4;
            c.RA = 0x801c9490;
            // Sets up the entity from the table at 0x80180BA4 before any of the fixed fields below
            // are written, so those writes replace whatever the setup stored at the same offsets.
            InitializeEntity_no4(c, m);
            // The halfword at +48 is read after setup, so it sees the value the setup call left
            // there.
            c.V1 = ms.ReadU16(c.S0 + 48);
            c.V0 = 0xe;
            ms.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x79;
            ms.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.V0 = 0x2e8;
            ms.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0x30;
            ms.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 0x8;
            ms.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0x60;
            // Clears +80 and +82. V0 was already loaded with 0x60, which goes into the byte at
            // +108.
            ms.WriteU16(c.S0 + 80, (ushort)0);
            ms.WriteU16(c.S0 + 82, (ushort)0);
            ms.WriteU8(c.S0 + 108, (byte)c.V0);
            // Only the high byte of +48 matters here. For example, 0x0305 masks to 0x0300 and
            // shifts to 3, which is stored at +36, while a high byte of zero leaves +36 untouched.
            c.V0 = c.V1 & 0xff00;
            if (c.V0 == 0) {
                c.V1 = 0xffff0000;
            } else {
                c.V1 = 0xffff0000;
                c.V0 = (uint)((int)c.V0 >> 8);
                ms.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            // Adding 0xFFFF0000 wraps modulo 2^32 and so subtracts 0x10000, turning 0x00020000 at
            // +12 into 0x00010000.
            c.V0 = ms.ReadU32(c.S0 + 12);
            c.V0 += (uint)c.V1;
            ms.WriteU32(c.S0 + 12, c.V0);
        }
        // Restores RA and S0 and pops the frame in the reverse order of the prologue.
        c.RA = ms.ReadU32(c.SP + 20);
        c.S0 = ms.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_no4(CpuContext c, IMemory m) {
        // When the hook returns false, the body is skipped entirely and the registers and memory
        // stay as the hook left them.
        if (!PreHook.Run(Translation.ScriptFunctions_no4.CutsceneUnk1_no4, c, m)) return;
        CutsceneUnk1_no4_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_no4_Impl(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;

        // Resets four cutscene state values: the halfword at 0x801DF788 becomes 2, the halfword at
        // -0x876 (the slot index read by later routines) becomes 0, the byte at -0x872 becomes 0,
        // and the byte at -0x871 becomes 8.
        c.V0 = 0x2;
        c.At = 0x801e0000;
        ms.WriteU16(c.At - 0x878, (ushort)c.V0);
        c.V0 = 0x8;
        c.At = 0x801e0000;
        ms.WriteU16(c.At - 0x876, (ushort)0);
        c.At = 0x801e0000;
        ms.WriteU8(c.At - 0x872, (byte)0);
        c.At = 0x801e0000;
        ms.WriteU8(c.At - 0x871, (byte)c.V0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_no4(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_no4.SetCutsceneScript_no4, c, m)) return;
        SetCutsceneScript_no4_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_no4_Impl(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;

        // Opens a 32-byte frame and saves S0, S1 and RA. The caller's A0 is kept in S1 so it
        // survives the dispatched call.
        c.SP -= 32;
        ms.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        c.A0 = 0x6;
        c.V0 = 0x80040000;
        c.V0 = ms.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x5;
        ms.WriteU32(c.SP + 24, c.RA);
        ms.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801c9590;
        // Calls through the function pointer stored at 0x8003C7B8 with A0=6 and A1=5, and takes
        // the returned index in V0.
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x801e0000;
        c.S0 -= 0x858;
        // Sign-extends the low 16 bits, so a returned 0xFFFF compares equal to -1.
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xffffffff;
        if (c.V0 == c.V1) {
            // On -1 the slot at -0x858 ends as zero and the function returns 0 in V0, leaving the
            // rest of the cutscene state as it was.
            ms.WriteU32(c.S0, c.V0);
            ms.WriteU32(c.S0, 0);
            c.V0 = 0;
        } else {
            ms.WriteU32(c.S0, c.V0);
            c.At = 0x801e0000;
            // Records the argument at -0x87C and marks -0x85C and -0x860 with -1 before the reset
            // call.
            ms.WriteU32(c.At - 0x87c, c.S1);
            c.At = 0x801e0000;
            ms.WriteU32(c.At - 0x85c, c.V1);
            c.At = 0x801e0000;
            ms.WriteU32(c.At - 0x860, c.V1);
            c.RA = 0x801c95d8;
            CutsceneUnk1_no4(c, m);
            c.V1 = ms.ReadU32(c.S0);
            // Multiplies the index by 52 (0x34) through shifts: 2v+v = 3v, then 12v, then 13v,
            // then 52v. For example, index 2 gives 0x80086FEC + 104 = 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6fec;
            c.V0 += c.V1;
            c.At = 0x801e0000;
            ms.WriteU32(c.At - 0x870, c.V0);
            // Each element's first word links to the next one. The first four elements are stored
            // at -0x870, -0x86C, -0x868 and -0x864, and every element gets 8 at +50. The links are
            // followed without a zero check, so the chain must hold at least six elements.
            c.V1 = ms.ReadU32(c.V0);
            c.A2 = 0x8;
            ms.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 0x801e0000;
            ms.WriteU32(c.At - 0x86c, c.V1);
            c.A0 = ms.ReadU32(c.V1);
            ms.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 0x801e0000;
            ms.WriteU32(c.At - 0x868, c.A0);
            c.A1 = ms.ReadU32(c.A0);
            // V0 = 1 is the value returned on success.
            c.V0 = 0x1;
            ms.WriteU16(c.A0 + 50, (ushort)c.A2);
            c.At = 0x801e0000;
            ms.WriteU32(c.At - 0x864, c.A1);
            // The fifth element is not recorded in the shared block, but it receives a full set of
            // fields here.
            c.V1 = ms.ReadU32(c.A1);
            c.A0 = 0x4;
            ms.WriteU8(c.A1 + 7, (byte)c.A0);
            c.A0 = 0x3;
            ms.WriteU16(c.A1 + 50, (ushort)c.A2);
            ms.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 0x7f;
            ms.WriteU8(c.V1 + 18, (byte)c.A0);
            ms.WriteU8(c.V1 + 6, (byte)c.A0);
            c.A0 = 0x4;
            ms.WriteU16(c.V1 + 32, (ushort)c.A0);
            ms.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 0xf8;
            ms.WriteU16(c.V1 + 44, (ushort)c.A0);
            ms.WriteU16(c.V1 + 20, (ushort)c.A0);
            c.A0 = 0x1fd;
            ms.WriteU8(c.V1 + 42, (byte)0);
            ms.WriteU8(c.V1 + 30, (byte)0);
            ms.WriteU8(c.V1 + 41, (byte)0);
            ms.WriteU8(c.V1 + 29, (byte)0);
            ms.WriteU8(c.V1 + 17, (byte)0);
            ms.WriteU8(c.V1 + 5, (byte)0);
            ms.WriteU8(c.V1 + 40, (byte)0);
            ms.WriteU8(c.V1 + 28, (byte)0);
            ms.WriteU8(c.V1 + 16, (byte)0);
            ms.WriteU8(c.V1 + 4, (byte)0);
            ms.WriteU16(c.V1 + 38, (ushort)c.A0);
            ms.WriteU16(c.V1 + 50, (ushort)c.A2);
            // The sixth element, reached through the fifth one's link, gets its own smaller set of
            // fields.
            c.V1 = ms.ReadU32(c.V1);
            c.A0 = 0x1;
            ms.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 0x10;
            ms.WriteU8(c.V1 + 6, (byte)c.A0);
            ms.WriteU8(c.V1 + 5, (byte)c.A0);
            ms.WriteU8(c.V1 + 4, (byte)c.A0);
            c.A0 = 0x3;
            ms.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 0x2f;
            ms.WriteU16(c.V1 + 10, (ushort)c.A0);
            c.A0 = 0x4a;
            ms.WriteU8(c.V1 + 13, (byte)c.A0);
            c.A0 = 0x1fc;
            ms.WriteU16(c.V1 + 38, (ushort)c.A0);
            ms.WriteU16(c.V1 + 50, (ushort)c.A2);
        }
        c.RA = ms.ReadU32(c.SP + 24);
        c.S1 = ms.ReadU32(c.SP + 20);
        c.S0 = ms.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_no4(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_no4.CutsceneUnk3_no4, c, m)) return;
        CutsceneUnk3_no4_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_no4_Impl(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;

        c.SP -= 32;
        // Sign-extends the 16-bit argument before it is used in the arithmetic below.
        c.A0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // Computes y = 12*n + 0x180. For example, n=2 gives 24 + 384 = 408 (0x198).
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += 0x180;
        ms.WriteU16(c.SP + 18, (ushort)c.V0);
        c.V0 = 0x40;
        ms.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = 0xc;
        // Builds four halfwords {x=0, y, w=0x40, h=0xC} at SP+16 and passes that address together
        // with a colour of 0,0,0 in A1 to A3.
        c.A0 = c.SP + 16;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        ms.WriteU32(c.SP + 24, c.RA);
        ms.WriteU16(c.SP + 16, (ushort)0);
        ms.WriteU16(c.SP + 22, (ushort)c.V0);
        c.RA = 0x801c9754;
        // ClearImage fills that rectangle with the colour. The frame must stay alive until this
        // call returns, because the rectangle lives on the stack.
        SoTN_main.ClearImage(c, m);

        c.RA = ms.ReadU32(c.SP + 24);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_no4(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_no4.CutsceneUnk4_no4, c, m)) return;
        CutsceneUnk4_no4_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_no4_Impl(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;

        c.SP -= 32;
        ms.WriteU32(c.SP + 20, c.S1);
        // The argument is kept in S1 because CutsceneUnk3_no4 overwrites A0.
        c.S1 = c.A0;
        ms.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0x801e0000;
        c.S0 -= 0x876;
        ms.WriteU32(c.SP + 24, c.RA);
        // Clears the 12-pixel band for the current slot index held in the halfword at -0x876.
        c.A0 = (uint)(int)(short)ms.ReadU16(c.S0);
        c.RA = 0x801c978c;
        CutsceneUnk3_no4(c, m);

        // Re-reads the index after the call and scales it by 4. Adding 6 then lands on -0x870 +
        // 4n, which is entry n of the element pointer table.
        c.V0 = (uint)(int)(short)ms.ReadU16(c.S0);
        c.V0 <<= 2;
        c.S0 += c.V0;
        c.V1 = ms.ReadU32(c.S0 + 6);
        c.V0 = 0x10;
        ms.WriteU16(c.V1 + 26, (ushort)c.V0);
        c.V0 = 0x1a1;
        ms.WriteU16(c.V1 + 14, (ushort)c.V0);
        c.V0 = 0x38;
        ms.WriteU16(c.V1 + 8, (ushort)c.V0);
        // Position +10 becomes arg + 0x2C and the byte at +13 becomes the low byte of arg - 0x80.
        // For example, arg 0x90 gives 0xBC and 0x10.
        c.V0 = c.S1 + 0x2c;
        c.S1 -= 0x80;
        ms.WriteU16(c.V1 + 10, (ushort)c.V0);
        c.V0 = 0xc0;
        ms.WriteU8(c.V1 + 24, (byte)c.V0);
        c.V0 = 0xc;
        ms.WriteU8(c.V1 + 25, (byte)c.V0);
        c.V0 = 0x1ff;
        ms.WriteU8(c.V1 + 12, (byte)0);
        ms.WriteU8(c.V1 + 13, (byte)c.S1);
        ms.WriteU16(c.V1 + 38, (ushort)c.V0);
        ms.WriteU16(c.V1 + 50, (ushort)0);

        c.RA = ms.ReadU32(c.SP + 24);
        c.S1 = ms.ReadU32(c.SP + 20);
        c.S0 = ms.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_no4(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_no4.DrawCutsceneActorName_no4, c, m)) return;
        DrawCutsceneActorName_no4_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_no4_Impl(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;

        c.SP -= 24;
        ms.WriteU32(c.SP + 16, c.S0);
        // The entity goes to S0 so that it can be destroyed if no elements are available.
        c.S0 = c.A1;
        c.A1 = 0;
        c.A2 = 0x80180000;
        // A2 points at the byte string whose address is stored at 0x801819D0.
        c.A2 = ms.ReadU32(c.A2 + 0x19d0);
        c.V0 = 0xff;
        ms.WriteU32(c.SP + 20, c.RA);
        // Counts the glyph bytes up to the terminator 0xFF 0x00. Zero bytes are not counted, and a
        // 0xFF x pair counts as one. For example, 12 00 FF 05 FF 00 gives a count of 2.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = ms.ReadU8(c.A2);
            if (c.V1 != c.V0) {
                c.A2 = c.A2 + 1;
            } else {
                c.A2 = c.A2 + 1;
                c.V1 = ms.ReadU8(c.A2);
                if (c.V1 == 0) {
                    c.A2 = c.A2 + 1;
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            if (c.V1 != 0) {
                c.A1 = c.A1 + 1;
            }
        }
        c.A0 = 0x6;
        c.V0 = 0x80040000;
        c.V0 = ms.ReadU32(c.V0 - 0x3848);
        c.A1 = c.A1 & 0xffff;
        c.RA = 0x801c9868;
        // Asks the same dispatched function for a chain, with A0=6 and A1 set to the count.
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A3 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffff;
        // A result of -1 destroys the calling entity, and nothing is drawn.
        if (c.A3 == c.V0) {
            c.V0 = c.A3 << 1;
            c.A0 = c.S0;
            c.RA = 0x801c9884;
            DestroyEntity_no4(c, m);
        } else {
            // Finds the first element at 0x80086FEC + 52*index, the same layout as in
            // SetCutsceneScript_no4, and records the index at -0x85C.
            c.V0 = c.A3 << 1;
            c.V0 += c.A3;
            c.V0 <<= 2;
            c.V0 += c.A3;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6fec;
            c.A0 = c.V0 + c.V1;
            c.A2 = 0x80180000;
            c.A2 = ms.ReadU32(c.A2 + 0x19d0);
            c.At = 0x801e0000;
            ms.WriteU32(c.At - 0x85c, c.A3);
            if (c.A0 == 0) {
                c.A1 = 0x38;
            } else {
                c.A1 = 0x38;
                c.T3 = 0x6;
                c.T0 = 0x1e;
                c.T2 = 0x196;
                c.T1 = 0x1ff;
                c.A3 = 0x8;
                // The second pass restarts at the beginning of the string with x = 0x38. It ends
                // only when an element's link is zero, so the chain length decides how many bytes
                // are placed.
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = ms.ReadU8(c.A2);
                    c.A2 = c.A2 + 1;
                    // A zero byte adds a 4-pixel gap and uses no element. Because A0 is unchanged,
                    // the loop condition still holds.
                    if (c.V1 == 0) {
                        c.A1 = c.A1 + 0x4;
                        continue;
                    }
                    ms.WriteU16(c.A0 + 8, (ushort)c.A1);
                    c.A1 = c.A1 + 0x8;
                    // The low nibble times 8 becomes +12 and the high nibble's bits shifted right
                    // by one become +13. For example, byte 0x2B gives 88 and 16, and each placed
                    // glyph advances x by 8.
                    c.V0 = c.V1 & 0xf;
                    c.V0 <<= 3;
                    ms.WriteU8(c.A0 + 12, (byte)c.V0);
                    c.V0 = c.V1 & 0xf0;
                    c.V0 >>= 1;
                    ms.WriteU8(c.A0 + 7, (byte)c.T3);
                    ms.WriteU16(c.A0 + 26, (ushort)c.T0);
                    ms.WriteU16(c.A0 + 14, (ushort)c.T2);
                    ms.WriteU8(c.A0 + 13, (byte)c.V0);
                    ms.WriteU8(c.A0 + 25, (byte)c.A3);
                    ms.WriteU8(c.A0 + 24, (byte)c.A3);
                    ms.WriteU16(c.A0 + 38, (ushort)c.T1);
                    ms.WriteU16(c.A0 + 50, (ushort)c.A3);
                    ms.WriteU16(c.A0 + 10, (ushort)c.T0);
                    c.A0 = ms.ReadU32(c.A0);
                } while (c.A0 != 0);
            }
        }
        c.RA = ms.ReadU32(c.SP + 20);
        c.S0 = ms.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_no4(CpuContext c, IMemory m) {
        if (!PreHook.Run(Translation.ScriptFunctions_no4.ScaleCutsceneAvatar_no4, c, m)) return;
        ScaleCutsceneAvatar_no4_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_no4_Impl(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;

        c.V0 = 0x801e0000;
        // A3 = (index at -0x876) + 1, reduced modulo 5 by repeated subtraction. For example, 4
        // gives 0 and 8 gives 4, and the -5 followed by +5 after the loop cancel out.
        c.V0 = (uint)(int)(short)ms.ReadU16(c.V0 - 0x876);
        c.A3 = c.V0 + 1;
        c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
        if (c.V0 == 0) {
            c.A3 = c.A3 - 5;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
                if (c.V0 != 0) {
                    break;
                }
                c.A3 = c.A3 - 5;
            }
            c.A3 = c.A3 - 5;
            c.A3 = c.A3 + 5;
        }
        c.V0 = 0x80070000;
        // The halfword at +0x2E of the structure pointed to by 0x8006C3B8 gates the scaling: while
        // it is nonzero, only the shift loop below runs.
        c.V0 = ms.ReadU32(c.V0 - 0x3c48);
        c.V0 = ms.ReadU16(c.V0 + 0x2e);
        if (c.V0 != 0) {
            c.V1 = 0;
        } else {
            c.V1 = 0;
            c.V0 = c.A3 << 2;
            c.At = 0x801e0000;
            c.At += c.V0;
            c.A1 = ms.ReadU32(c.At - 0x870);
            c.V0 = ms.ReadU8(c.A1 + 25);
            // The byte at +25 shrinks by A0 and the byte at +13 grows by A0, both wrapping at 256.
            // For example, with A0=4 and +25=8, the second call brings +25 to 0.
            c.V0 -= c.A0;
            ms.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = ms.ReadU8(c.A1 + 13);
            c.V1 = ms.ReadU8(c.A1 + 25);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0) {
                ms.WriteU8(c.A1 + 13, (byte)c.V0);
            } else {
                // Once +25 reaches zero, the gate halfword is incremented and the element's +50 is
                // set to 8, so later calls skip this block.
                ms.WriteU8(c.A1 + 13, (byte)c.V0);
                c.V0 = 0x80070000;
                c.V0 = ms.ReadU32(c.V0 - 0x3c48);
                c.V1 = ms.ReadU16(c.V0 + 0x2e);
                c.V1 = c.V1 + 1;
                ms.WriteU16(c.V0 + 0x2e, (ushort)c.V1);
                c.V0 = 0x8;
                ms.WriteU16(c.A1 + 50, (ushort)c.V0);
            }
            c.V1 = 0;
        }
        // Moves +10 of every table entry except slot A3 left by the low byte of A0, across all
        // five entries starting at -0x870.
        c.A0 &= 255;
        c.A2 = 0x801e0000;
        c.A2 -= 0x870;
        while (true) {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3) {
                c.A1 = ms.ReadU32(c.A2);
                c.V0 = ms.ReadU16(c.A1 + 10);
                c.V0 -= c.A0;
                ms.WriteU16(c.A1 + 10, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < 0x5 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A2 = c.A2 + 4;
        }
        c.A2 = c.A2 + 4;
        c.V1 = 0x801e0000;
        c.V1 -= 0x874;
        // Increments the halfword at -0x874 on every call.
        c.V0 = ms.ReadU16(c.V1);
        c.V0 = c.V0 + 1;
        ms.WriteU16(c.V1, (ushort)c.V0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO4_EntityCutscene(CpuContext c, IMemory m) {
        // Continues to NO4_EntityCutscene_Impl only when the prehook returns true.
        if (!PreHook.Run(Translation.ScriptFunctions_no4.NO4_EntityCutscene, c, m)) return;
        NO4_EntityCutscene_Impl(c, m);
    }
}
