/*
 * Recompiled cutscene routines that run on emulated CPU registers and memory.
 * DrawCutsceneActorName_sel_Impl lays out the glyphs of a name across a chain of 52-byte records.
 * SetCutsceneEnd_sel_Impl stores an end value, and ScaleCutsceneAvatar_sel_Impl adjusts five slot
 * records. Each wrapper first lets PreHook.Run veto the call before running its _Impl body. The
 * routines take arguments in A0/A1 and share state through fixed addresses just below 2149318656,
 * such as the slot table at -15508 and the index stored at -15480.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using Recompiled.Translation;

namespace Recompiled;

public static partial class SoTN_sel {
    /// <summary>
    /// Counts the characters of the name selected by A0 and passes that count to the routine whose
    /// address is stored at 2147745792-14408. It then fills one record per glyph; if that call
    /// returns -1, it instead calls 2149272368 with the original A1 and returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawCutsceneActorName_sel_Impl (CpuContext c, IMemory m) {
        var pm = (PSMemory)m;
        // Opens a 32-byte frame; S0, S1 and RA are saved at +16, +20 and +24 and restored at L0 on
        // both exit paths.
        c.SP = c.SP - 32;
        pm.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // Only the low 16 bits of A0 index the 4-byte pointer table at 2149056512+2256.
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        c.A1 = 0;
        pm.WriteU32(c.SP + 24, c.RA);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A2 = pm.ReadU32(c.At + 2256);
        c.V0 = 255;
        // Counting pass: each nonzero byte adds one, a 255 byte pairs with the byte after it as
        // one count, and the pair 255,0 ends the scan; e.g. 0x41,0x00,0xFF,0x05,0xFF,0x00 gives A1
        // = 2.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = pm.ReadU8(c.A2 + 0);
            if (c.V1 != c.V0) {
                c.A2 = c.A2 + 1;
            } else {
                c.A2 = c.A2 + 1;
                c.V1 = pm.ReadU8(c.A2 + 0);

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
        c.A0 = 6;
        c.V0 = 2147745792u;
        c.V0 = pm.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 & 65535u;
        c.RA = 2149279704u;
        Dispatcher.Call(c, m, c.V0);
        // Sign-extends the 16-bit result, so 0xFFFF becomes -1 and takes the fallback branch.
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;

        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149279732u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149272368);
            goto L0;
        }
        // Computes A1*52 as ((A1*2+A1)*4+A1)*4, e.g. A1=3 gives 156, then adds the record array
        // base 2148007936+28652.
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 15480u;
        c.V0 = c.S0 & 65535u;
        c.V0 = c.V0 << 2;
        // Keeps the returned index at 2149318656-15480; T0 later reads the halfword 44 bytes below
        // it as the Y base.
        pm.WriteU32(c.V1 + 0, c.A1);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        // The string pointer is fetched again because the counting pass left A2 past the
        // terminator.
        c.A2 = pm.ReadU32(c.At + 2256);

        if (c.A0 == 0) {
            c.A3 = 56;
        } else {
            c.A3 = 56;
            c.T4 = 6;
            c.T3 = 30;
            c.T2 = 406;
            c.T1 = 511;
            c.A1 = 8;
            c.T0 = c.V1 - 44;
            // Walks the record chain through the next pointer at offset 0 until it is null; A3 is
            // the X position, starting at 56 and growing by 8 per glyph.
            do {
                Interrupts.Poll(c, m);
                c.V1 = pm.ReadU8(c.A2 + 0);

                if (c.V1 != 0) {
                    c.A2 = c.A2 + 1;
                } else {
                    // A zero byte only advances X by 4 and reuses the same record, since continue
                    // tests A0 without loading the next pointer.
                    c.A2 = c.A2 + 1;
                    c.A3 = c.A3 + 4;
                    continue;
                }
                // The low nibble times 8 goes to +12 and the high nibble row times 8 to +13; byte
                // 0x41 gives 8 and 32.
                c.V0 = c.V1 & 15;
                c.V0 = c.V0 << 3;
                pm.WriteU8(c.A0 + 12, (byte)(c.V0));
                c.V0 = c.V1 & 240;
                c.V0 = c.V0 >> 1;
                pm.WriteU8(c.A0 + 7, (byte)(c.T4));
                pm.WriteU16(c.A0 + 26, (ushort)(c.T3));
                pm.WriteU16(c.A0 + 14, (ushort)(c.T2));
                pm.WriteU8(c.A0 + 13, (byte)(c.V0));
                pm.WriteU8(c.A0 + 25, (byte)(c.A1));
                pm.WriteU8(c.A0 + 24, (byte)(c.A1));
                pm.WriteU16(c.A0 + 38, (ushort)(c.T1));
                pm.WriteU16(c.A0 + 50, (ushort)(c.A1));
                pm.WriteU16(c.A0 + 8, (ushort)(c.A3));
                c.V0 = pm.ReadU16(c.T0 + 0);
                c.A3 = c.A3 + 8;
                c.V0 = c.V0 + 6;
                // Y is the halfword at T0 plus 6.
                pm.WriteU16(c.A0 + 10, (ushort)(c.V0));
                c.A0 = pm.ReadU32(c.A0 + 0);

            } while(c.A0 != 0);
        }
    L0:
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);

        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// Runs the pre-hook for this function and skips the body when it returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneEnd_sel (CpuContext c, IMemory m) {
        if (!PreHook.Run(ScriptFunctions_sel.SetCutsceneEnd_sel, c, m)) {
            return;
        }
        SetCutsceneEnd_sel_Impl(c, m);
    }
    /// <summary>
    /// Stores A0+1048576 as a word at 2149318656-15468, then sets the halfword at -15470 to 0 and
    /// the one at -15472 to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneEnd_sel_Impl (CpuContext c, IMemory m) {
        var pm = (PSMemory)m;
        c.V0 = 1048576u;
        c.A0 = c.A0 + c.V0;
        c.V0 = 1;
        c.At = 2149318656u;
        pm.WriteU32(c.At - 15468, c.A0);
        c.At = 2149318656u;
        pm.WriteU16(c.At - 15470, (ushort)(0));
        c.At = 2149318656u;
        pm.WriteU16(c.At - 15472, (ushort)(c.V0));
    }
    /// <summary>
    /// Runs the pre-hook and skips the body when it returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_sel (CpuContext c, IMemory m) {
        if (!PreHook.Run(ScriptFunctions_sel.ScaleCutsceneAvatar_sel, c, m)) {
            return;
        }
        ScaleCutsceneAvatar_sel_Impl(c, m);
    }
    /// <summary>
    /// Picks slot (stored value+1) mod 5 and advances that slot's record by A0 until its byte at
    /// +25 reaches zero. It shifts the other four slots' halfword at +10 by the low byte of A0,
    /// then counts the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_sel_Impl (CpuContext c, IMemory m) {
        var pm = (PSMemory)m;
        c.V0 = 2149318656u;
        c.V0 = (uint)(short)pm.ReadU16(c.V0 - 15518);
        // Reduces A3 to (value+1) mod 5 by repeated subtraction; a stored 6 gives 7, then 2, and
        // the trailing -5/+5 cancel out.
        c.A3 = c.V0 + 1u;
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);

        if (c.V0 == 0) {
            c.A3 = c.A3 - 5;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);

                if (c.V0 != 0) {
                    break;
                }
                c.A3 = c.A3 - 5;
            }
            c.A3 = c.A3 - 5;
            c.A3 = c.A3 + 5;
        }
        // The chosen record is stepped only while the halfword at A1+46 is zero. Once its +25 byte
        // hits 0, that halfword is incremented and +50 is set to 8, so later calls skip this
        // block.
        c.V0 = pm.ReadU16(c.A1 + 46);

        if (c.V0 != 0) {
            c.V1 = 0;
        } else {
            c.V1 = 0;
            c.V0 = c.A3 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.A2 = pm.ReadU32(c.At - 15508);
            c.V0 = pm.ReadU8(c.A2 + 25);

            c.V0 = c.V0 - c.A0;

            pm.WriteU8(c.A2 + 25, (byte)(c.V0));
            c.V0 = pm.ReadU8(c.A2 + 13);
            c.V1 = pm.ReadU8(c.A2 + 25);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0) {
                pm.WriteU8(c.A2 + 13, (byte)(c.V0));
            } else {
                pm.WriteU8(c.A2 + 13, (byte)(c.V0));
                c.V0 = pm.ReadU16(c.A1 + 46);

                c.V0 = c.V0 + 1;
                pm.WriteU16(c.A1 + 46, (ushort)(c.V0));
                c.V0 = 8;
                pm.WriteU16(c.A2 + 50, (ushort)(c.V0));
            }
            c.V1 = 0;
        }
        // Loops V1 over 0..4, skipping the index equal to A3; A1 steps through the 4-byte slot
        // pointers at -15508.
        c.A0 = c.A0 & 255;
        c.A1 = 2149318656u;
        c.A1 = c.A1 - 15508;
        while (true) {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3) {
                c.A2 = pm.ReadU32(c.A1 + 0);
                c.V0 = pm.ReadU16(c.A2 + 10);

                c.V0 = c.V0 - c.A0;
                pm.WriteU16(c.A2 + 10, (ushort)(c.V0));
            }
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);

            if (c.V0 != 0) {
                c.A1 = c.A1 + 4;
            } else {
                break;
            }
        }
        c.A1 = c.A1 + 4;
        // The halfword at 2149318656-15516 is incremented on every call, whichever branch ran.
        c.V1 = 2149318656u;
        c.V1 = c.V1 - 15516;
        c.V0 = pm.ReadU16(c.V1 + 0);

        c.V0 = c.V0 + 1;
        pm.WriteU16(c.V1 + 0, (ushort)(c.V0));
    }
    /// <summary>
    /// Runs the pre-hook and skips the body when it returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SEL_EntityCutscene (CpuContext c, IMemory m) {
        if (!PreHook.Run(ScriptFunctions_sel.SEL_EntityCutscene, c, m)) {
            return;
        }
        SEL_EntityCutscene_Impl(c, m);
    }
}
