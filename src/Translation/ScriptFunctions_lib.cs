/*
 * Implements cutscene and dialogue helpers as straight-line operations on a CpuContext register
 * file, with memory reached through a ScriptMemory view based at 0x801D51D8. Each public method
 * calls ScriptMemory.Enabled first. When it reports false, the method returns true with nothing
 * changed; otherwise it runs its _Body and returns false. SetCutsceneScript_lib stores the
 * resolved script pointer, gets a node index from a function pointer called through Dispatcher,
 * saves a chain of node pointers at 0x801D51F0..0x801D5204 and calls CutsceneUnk1_lib to reset
 * line state. CutsceneUnk4_lib later picks one of those pointers by the current line number.
 * SetCutsceneEnd_lib arms the cursor and counter that CutsceneRun_lib then advances once per call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_lib
{
    /// <summary>
    /// Passes false as Enabled's third argument, as CutsceneUnk3_lib does; every other entry here
    /// passes true.
    /// </summary>
    public static bool func_us_801B11A0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, false))
            return true;

        func_us_801B11A0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Builds a four-halfword record on the stack and hands its address to DialogueGlyphs.Clear,
    /// with A1..A3 zeroed.
    /// </summary>
    private static void func_us_801B11A0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        c.SP = c.SP - 32;
        // Shifting left then arithmetically right sign-extends the low 16 bits of A0, so 0xFFFF
        // becomes -1.
        c.A0 = c.A0 << 16;
        c.V0 = (uint)((int)c.A0 >> 16);
        // For negative values, adding 3 before the shift by 2 makes the result round toward zero,
        // like signed division by 4. For -5: -5+3=-2, and -2>>2=-1; without the +3 it would be -2.
        if ((int)c.V0 >= 0)
        {
            mem.WriteU32(c.SP + 24, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 24, c.RA);
            c.V0 = c.V0 + 3;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        mem.WriteU16(c.SP + 16, (ushort)c.V0);
        // Unsigned quarter of A2's low halfword plus one. For example, A2=10 gives 10>>2=2, then
        // 3, stored at SP+20.
        c.V0 = c.A2 & 0xFFFF;
        c.V0 = c.V0 >> 2;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.SP + 20, (ushort)c.V0);
        // Only the low 16 bits of A3+1 reach SP+22, so 0xFFFF wraps to 0.
        c.V0 = c.A3 + 1;
        c.A0 = c.SP + 16;
        mem.WriteU16(c.SP + 18, (ushort)c.A1);
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        mem.WriteU16(c.SP + 22, (ushort)c.V0);
        // RA is loaded with a return-address value before the call and restored from the frame
        // afterwards, so callers see their own RA again.
        c.RA = 0x801B11F0;
        DialogueGlyphs.Clear(c, mem);
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    public static bool CutsceneUnk1_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true))
            return true;

        CutsceneUnk1_lib_Body(c, m);
        return false;
    }

    /// <summary>
    /// Resets per-line state. Writes 66 to the halfwords at 0x801D51E4 and 0x801D51E2, zeroes the
    /// line number at 0x801D51E6, the halfword at 0x801D51EA and the byte at 0x801D51EE, and stores
    /// 8 in the byte at 0x801D51EF.
    /// </summary>
    private static void CutsceneUnk1_lib_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        c.V0 = 66;
        c.At = 0x801D0000;
        mem.WriteU16(c.At + 20964, (ushort)c.V0);
        c.At = 0x801D0000;
        mem.WriteU16(c.At + 20962, (ushort)c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 + 20960);
        c.V1 = 8;
        c.At = 0x801D0000;
        mem.WriteU16(c.At + 20966, 0);
        c.At = 0x801D0000;
        mem.WriteU16(c.At + 20970, 0);
        c.At = 0x801D0000;
        mem.WriteU8(c.At + 20974, 0);
        c.At = 0x801D0000;
        mem.WriteU8(c.At + 20975, (byte)c.V1);
        // The halfword at 0x801D51E0 plus 20 goes to 0x801D51DE, wrapping at 16 bits.
        // CutsceneUnk4_lib copies this value into the line's node at offset 10.
        c.V0 = c.V0 + 20;
        c.At = 0x801D0000;
        mem.WriteU16(c.At + 20958, (ushort)c.V0);
    }

    public static bool SetCutsceneScript_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true))
            return true;

        SetCutsceneScript_lib_Body(c, m);
        return false;
    }

    private static void SetCutsceneScript_lib_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        // ResolveStart replaces A0 before the frame is built. S1 keeps the result so it can be
        // stored once the dispatcher call succeeds.
        c.A0 = DialogueScripts.ResolveStart("lib", c.A0, m);

        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        c.A0 = 6;
        // Fetches a function pointer from the word at 0x8003C7B8 and calls it through Dispatcher
        // with A0=6 and A1=7. The 16-bit signed result in V0 is an index, or -1 on failure.
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 7;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801B9668;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x801D0000;
        c.S0 = c.S0 + 21008;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        // On -1, the slot at 0x801D5210 ends at 0 and the method returns 0 in V0. None of the
        // other cutscene state is touched.
        if (c.V0 == c.V1)
        {
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32(c.S0, 0);
            c.V0 = 0;
        }
        else
        {
            // The index is kept at 0x801D5210 and the resolved script pointer at 0x801D51D8. The
            // halfword at 0x801D5214, which SetCutsceneEnd_lib sets to 1, is cleared.
            mem.WriteU32(c.S0, c.V0);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 20952, c.S1);
            c.At = 0x801D0000;
            mem.WriteU16(c.At + 21012, 0);
            c.At = 0x801D0000;
            // V1 still holds -1 from the comparison, so both words at 0x801D520C and 0x801D5208
            // become -1. DrawCutsceneActorName_lib later overwrites 0x801D520C with its own index.
            mem.WriteU32(c.At + 21004, c.V1);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 21000, c.V1);
            c.RA = 0x801B96B8;
            // Calls through SoTN_lib, so the Enabled check there applies before the line state is
            // reset.
            SoTN_lib.CutsceneUnk1_lib(c, m);
            c.V1 = mem.ReadU32(c.S0);
            // Address is 0x80087FEC plus 52 times the index: 3i, then 12i, 13i, 52i. For index 2
            // that is 104 bytes past the base.
            c.V0 = c.V1 << 1;
            uint _t417_t262 = c.V0;
            uint _t418_t261 = c.V1;
            c.V0 = _t417_t262 + _t418_t261;
            c.V0 = c.V0 << 2;
            uint _t419_t263 = c.V0;
            uint _t420_t264 = c.V1;
            c.V0 = _t419_t263 + _t420_t264;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            uint _t421_t265 = c.V0;
            uint _t422_t266 = c.V1;
            c.V0 = _t421_t265 + _t422_t266;
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 20976, c.V0);
            // Walks a linked chain where each node's first word points to the next. Each of the
            // six visited nodes gets 8 at offset 50, and their addresses fill the words 0x801D51F0
            // through 0x801D5204 in order. No pointer is tested for zero, so the chain must be at
            // least eight nodes long.
            c.V1 = mem.ReadU32(c.V0);
            c.A2 = 8;
            mem.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 20980, c.V1);
            c.V0 = mem.ReadU32(c.V1);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 20984, c.V0);
            c.V1 = mem.ReadU32(c.V0);
            mem.WriteU16(c.V0 + 50, (ushort)c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 20988, c.V1);
            c.A0 = mem.ReadU32(c.V1);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 20992, c.A0);
            c.A1 = mem.ReadU32(c.A0);
            // V0 is not changed again on this path, so success returns 1.
            c.V0 = 1;
            mem.WriteU16(c.A0 + 50, (ushort)c.A2);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 20996, c.A1);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 4;
            mem.WriteU8(c.A1 + 7, (byte)c.A0);
            c.A0 = 3;
            mem.WriteU16(c.A1 + 50, (ushort)c.A2);
            c.A1 = 255;
            // The seventh node, reached from the sixth, gets a fixed pattern: byte 7 set to 3,
            // four bytes set to 255 and eight set to 0 at matching offsets 12 apart, plus
            // halfwords 4, 248 and 509 and 8 at offset 50.
            mem.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 4;
            mem.WriteU8(c.V1 + 40, (byte)c.A1);
            mem.WriteU8(c.V1 + 28, (byte)c.A1);
            mem.WriteU8(c.V1 + 16, (byte)c.A1);
            mem.WriteU8(c.V1 + 4, (byte)c.A1);
            mem.WriteU8(c.V1 + 41, 0);
            mem.WriteU8(c.V1 + 29, 0);
            mem.WriteU8(c.V1 + 17, 0);
            mem.WriteU8(c.V1 + 5, 0);
            mem.WriteU8(c.V1 + 42, 0);
            mem.WriteU8(c.V1 + 30, 0);
            mem.WriteU8(c.V1 + 18, 0);
            mem.WriteU8(c.V1 + 6, 0);
            mem.WriteU16(c.V1 + 32, (ushort)c.A0);
            mem.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 248;
            mem.WriteU16(c.V1 + 44, (ushort)c.A0);
            mem.WriteU16(c.V1 + 20, (ushort)c.A0);
            c.A0 = 509;
            mem.WriteU16(c.V1 + 38, (ushort)c.A0);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            // The eighth node follows the seventh. A1 still holds 255 for its three bytes at
            // offsets 4 to 6.
            c.V1 = mem.ReadU32(c.V1);
            c.A0 = 1;
            mem.WriteU8(c.V1 + 7, (byte)c.A0);
            c.A0 = 3;
            mem.WriteU16(c.V1 + 8, (ushort)c.A0);
            c.A0 = 47;
            mem.WriteU16(c.V1 + 10, (ushort)c.A0);
            c.A0 = 74;
            mem.WriteU8(c.V1 + 13, (byte)c.A0);
            c.A0 = 508;
            mem.WriteU8(c.V1 + 6, (byte)c.A1);
            mem.WriteU8(c.V1 + 5, (byte)c.A1);
            mem.WriteU8(c.V1 + 4, (byte)c.A1);
            mem.WriteU16(c.V1 + 38, (ushort)c.A0);
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
        }
        // Restores RA, S1 and S0 from the frame, in either branch.
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    public static bool CutsceneUnk3_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, false))
            return true;

        CutsceneUnk3_lib_Body(c, m);
        return false;
    }

    /// <summary>
    /// Clears one row through DialogueGlyphs.Clear. The record is 64, 12*A0+384, 64, 12, where A0
    /// is the sign-extended line number.
    /// </summary>
    private static void CutsceneUnk3_lib_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        c.SP = c.SP - 32;
        c.V1 = 64;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // Computes 12*A0 as (2A0+A0)<<2, then adds 384. For A0=2 that gives 24+384=408.
        c.V0 = c.A0 << 1;
        uint _t423_t267 = c.V0;
        uint _t424_t268 = c.A0;
        c.V0 = _t423_t267 + _t424_t268;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384;
        mem.WriteU16(c.SP + 18, (ushort)c.V0);
        c.V0 = 12;
        c.A0 = c.SP + 16;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU16(c.SP + 16, (ushort)c.V1);
        mem.WriteU16(c.SP + 20, (ushort)c.V1);
        mem.WriteU16(c.SP + 22, (ushort)c.V0);
        c.RA = 0x801B9850;
        DialogueGlyphs.Clear(c, mem);
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    public static bool CutsceneUnk4_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true))
            return true;

        CutsceneUnk4_lib_Body(c, m);
        return false;
    }

    /// <summary>
    /// Prepares a dialogue line. It clears the row for the current line number, fills that line's
    /// node from the pointer table, then starts the line with DialogueGlyphs.BeginLine.
    /// </summary>
    private static void CutsceneUnk4_lib_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        DialogueGlyphs.PrepareLine(c, mem);

        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0x801D0000;
        // S0 points at the line-number halfword 0x801D51E6, which CutsceneUnk1_lib resets to 0.
        c.S0 = c.S0 + 20966;
        mem.WriteU32(c.SP + 20, c.RA);
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.RA = 0x801B9880;
        SoTN_lib.CutsceneUnk3_lib(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        uint _t425_t269 = c.S0;
        uint _t426_t270 = c.V0;
        // S0+10+4*line equals 0x801D51F0+4*line, so this reads the node pointer that
        // SetCutsceneScript_lib stored for this line. The line number must stay within the six
        // stored slots.
        c.V0 = _t425_t269 + _t426_t270;
        c.V1 = mem.ReadU32(c.V0 + 10);
        c.V0 = 17;
        mem.WriteU16(c.V1 + 26, (ushort)c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 + 20972);
        mem.WriteU16(c.V1 + 14, (ushort)c.V0);
        c.V0 = 0x801D0000;
        // Position values come from halfwords set earlier. Offset 10 takes 0x801D51DE, and offset
        // 8 takes 0x801D51DC plus 4.
        c.V0 = mem.ReadU16(c.V0 + 20958);
        mem.WriteU8(c.V1 + 12, 0);
        mem.WriteU16(c.V1 + 10, (ushort)c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 + 20956);
        c.V0 = c.V0 + 4;
        mem.WriteU16(c.V1 + 8, (ushort)c.V0);
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = 192;
        mem.WriteU8(c.V1 + 24, (byte)c.V0);
        c.V0 = 12;
        mem.WriteU8(c.V1 + 25, (byte)c.V0);
        c.V0 = 511;
        mem.WriteU16(c.V1 + 38, (ushort)c.V0);
        mem.WriteU16(c.V1 + 50, 0);
        c.V0 = c.A0 << 1;
        uint _t427_t271 = c.V0;
        uint _t428_t272 = c.A0;
        c.V0 = _t427_t271 + _t428_t272;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128;
        mem.WriteU8(c.V1 + 13, (byte)c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;

        DialogueGlyphs.BeginLine(mem);
    }

    public static bool DrawCutsceneActorName_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true))
            return true;

        DrawCutsceneActorName_lib_Body(c, m);
        return false;
    }

    /// <summary>
    /// Counts the characters of the actor-name string selected by A0 and asks the dispatcher
    /// pointer for that many nodes. On failure it destroys the entity passed in A1; otherwise it
    /// fills one node per nonzero byte.
    /// </summary>
    private static void DrawCutsceneActorName_lib_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 & 0xFFFF;
        c.V0 = c.V0 << 2;
        c.A1 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 0x80180000;
        uint _t429_t273 = c.At;
        uint _t430_t274 = c.V0;
        c.At = _t429_t273 + _t430_t274;
        // String pointers come from a word table at 0x80181A60, indexed by the low halfword of A0
        // times 4.
        c.A2 = mem.ReadU32(c.At + 6752);
        c.V0 = 255;
        // Each nonzero byte counts once, a 0xFF with a nonzero follower counts once for the pair,
        // zero bytes are skipped, and 0xFF 0x00 ends the string. For 41 00 42 FF 43 FF 00 the
        // count is 3.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A2);
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1;
            }
            else
            {
                c.A2 = c.A2 + 1;
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 == 0)
                {
                    c.A2 = c.A2 + 1;
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            if (c.V1 != 0)
                c.A1 = c.A1 + 1;
        }
        c.A0 = 6;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        // Passes the count masked to 16 bits, to the same pointer SetCutsceneScript_lib calls with
        // A1=7.
        c.A1 = c.A1 & 0xFFFF;
        c.RA = 0x801B9994;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // On -1, the entity saved in S1 is destroyed and no node is filled.
        if (c.A1 == c.V0)
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 0x801B99B0;
            SoTN_lib.DestroyEntity_lib(c, m);
        }
        else
        {
            // First node is 0x80087FEC plus 52 times the returned index, the same stride
            // SetCutsceneScript_lib uses.
            c.V0 = c.A1 << 1;
            uint _t431_t275 = c.V0;
            uint _t432_t276 = c.A1;
            c.V0 = _t431_t275 + _t432_t276;
            c.V0 = c.V0 << 2;
            uint _t433_t277 = c.V0;
            uint _t434_t278 = c.A1;
            c.V0 = _t433_t277 + _t434_t278;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            uint _t435_t279 = c.V0;
            uint _t436_t280 = c.V1;
            c.A0 = _t435_t279 + _t436_t280;
            c.V1 = 0x801D0000;
            c.V1 = c.V1 + 21004;
            c.V0 = c.S0 & 0xFFFF;
            c.V0 = c.V0 << 2;
            // Records the index at 0x801D520C, which SetCutsceneScript_lib sets to -1.
            mem.WriteU32(c.V1, c.A1);
            c.At = 0x80180000;
            uint _t437_t281 = c.At;
            uint _t438_t282 = c.V0;
            c.At = _t437_t281 + _t438_t282;
            c.A2 = mem.ReadU32(c.At + 6752);
            if (c.A0 == 0)
            {
                c.A3 = 56;
            }
            else
            {
                c.A3 = 56;
                c.T4 = 6;
                c.T3 = 30;
                c.T2 = 406;
                c.T1 = 511;
                c.A1 = 8;
                // T0 is 0x801D520C-44 = 0x801D51E0, whose halfword plus 6 gives each node's
                // offset-10 value.
                c.T0 = c.V1 - 44;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A2);
                    if (c.V1 != 0)
                    {
                        c.A2 = c.A2 + 1;
                    }
                    else
                    {
                        // A zero byte adds 4 to the x value in A3 without using a node. The
                        // continue jumps to the loop test with A0 unchanged.
                        c.A2 = c.A2 + 1;
                        c.A3 = c.A3 + 4;
                        continue;
                    }
                    // Byte 12 gets the low nibble times 8 and byte 13 the high nibble times 8. For
                    // 0x23 these are 24 and 16.
                    c.V0 = c.V1 & 15;
                    c.V0 = c.V0 << 3;
                    mem.WriteU8(c.A0 + 12, (byte)c.V0);
                    c.V0 = c.V1 & 240;
                    c.V0 = c.V0 >> 1;
                    mem.WriteU8(c.A0 + 7, (byte)c.T4);
                    mem.WriteU16(c.A0 + 26, (ushort)c.T3);
                    mem.WriteU16(c.A0 + 14, (ushort)c.T2);
                    mem.WriteU8(c.A0 + 13, (byte)c.V0);
                    mem.WriteU8(c.A0 + 25, (byte)c.A1);
                    mem.WriteU8(c.A0 + 24, (byte)c.A1);
                    mem.WriteU16(c.A0 + 38, (ushort)c.T1);
                    mem.WriteU16(c.A0 + 50, (ushort)c.A1);
                    // A3 starts at 56 and grows by 8 per drawn byte, so the first three bytes land
                    // at 56, 64 and 72.
                    mem.WriteU16(c.A0 + 8, (ushort)c.A3);
                    c.V0 = mem.ReadU16(c.T0);
                    c.A3 = c.A3 + 8;
                    c.V0 = c.V0 + 6;
                    mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                    // The loop ends when a node's next pointer is zero, not at the string's end.
                    c.A0 = mem.ReadU32(c.A0);
                } while (c.A0 != 0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    public static bool SetCutsceneEnd_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true))
            return true;

        SetCutsceneEnd_lib_Body(c, m);
        return false;
    }

    /// <summary>
    /// Arms the command stream. Stores A0+0x100000 as the cursor at 0x801D5218, zeroes the counter
    /// at 0x801D5216 and sets the halfword at 0x801D5214 to 1.
    /// </summary>
    private static void SetCutsceneEnd_lib_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        c.V0 = 0x100000;
        uint _t439_t283 = c.A0;
        uint _t440_t284 = c.V0;
        c.A0 = _t439_t283 + _t440_t284;
        c.V0 = 1;
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 21016, c.A0);
        c.At = 0x801D0000;
        mem.WriteU16(c.At + 21014, 0);
        c.At = 0x801D0000;
        mem.WriteU16(c.At + 21012, (ushort)c.V0);
    }

    public static bool CutsceneRun_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true))
            return true;

        CutsceneRun_lib_Body(c, m);
        return false;
    }

    /// <summary>
    /// Increments the counter, then runs each record whose big-endian 16-bit time is not above it.
    /// The cursor at 0x801D5218 advances past each record that runs.
    /// </summary>
    private static void CutsceneRun_lib_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "lib", 0x801D51D8u, true);

        c.SP = c.SP - 32;
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 21014;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU16(c.A0);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 65534;
        uint _t441_t285 = c.V0;
        uint _t442_t286 = c.V1;
        // Only a counter of 65535 exceeds 65534. In that case the halfword at 0x801D5214 is
        // cleared and no record is read.
        c.V0 = (_t441_t285 < _t442_t286) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.S1 = c.A0 + 2;
            c.At = 0x801D0000;
            mem.WriteU16(c.At + 21012, 0);
        }
        else
        {
            c.S1 = c.A0 + 2;
            c.S2 = 1;
            // S2 holds 1 both as opcode 1 and as the bit for the shifts in opcodes 2 and 3.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU16(c.S1 - 2);
                c.V0 = c.A1 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.A0 = mem.ReadU8(c.A1);
                c.A2 = c.A1 + 2;
                mem.WriteU32(c.S1, c.A2);
                c.V0 = mem.ReadU8(c.A1 + 1);
                // Time is byte 0 shifted up 8 and ORed with byte 1. Bytes 01 2C mean counter value
                // 300.
                c.A0 = c.A0 << 8;
                uint _t443_t287 = c.V0;
                uint _t444_t288 = c.A0;
                c.V0 = _t443_t287 | _t444_t288;
                uint _t445_t289 = c.V1;
                uint _t446_t290 = c.V0;
                c.V1 = (_t445_t289 < _t446_t290) ? 1u : 0u;
                // A record that is not due yet restores the cursor to its first byte, so it is
                // checked again on the next call.
                if (c.V1 != 0)
                {
                    c.V0 = c.A1 + 3;
                    Interrupts.Poll(c, m);
                    mem.WriteU32(c.S1, c.A1);
                    break;
                }
                c.V0 = c.A1 + 3;
                mem.WriteU32(c.S1, c.V0);
                c.V1 = mem.ReadU8(c.A1 + 2);
                // Opcode 1 destroys the entity chosen by the byte after the opcode, and the record
                // takes 4 bytes.
                if (c.V1 == c.S2)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    c.V0 = c.A1 + 4;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 3);
                    // Entity address is 0x800762D8 plus the index times 188, from 3v, 48v, 47v,
                    // then times 4. Index 2 lands 376 bytes in.
                    c.A0 = c.V0 << 1;
                    uint _t459_t303 = c.A0;
                    uint _t460_t304 = c.V0;
                    c.A0 = _t459_t303 + _t460_t304;
                    c.A0 = c.A0 << 4;
                    uint _t461_t305 = c.A0;
                    uint _t462_t306 = c.V0;
                    c.A0 = _t461_t305 - _t462_t306;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = c.V0 + 25304;
                    uint _t463_t307 = c.A0;
                    uint _t464_t308 = c.V0;
                    c.A0 = _t463_t307 + _t464_t308;
                    c.RA = 0x801B9CD8;
                    SoTN_lib.DestroyEntity_lib(c, m);
                    continue;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // Opcode 0 destroys the selected entity, then reads five more bytes into it,
                    // making a 9-byte record.
                    if (c.V1 == 0)
                    {
                        c.V0 = c.A1 + 4;
                        mem.WriteU32(c.S1, c.V0);
                        c.V1 = mem.ReadU8(c.A1 + 3);
                        c.V0 = c.V1 << 1;
                        uint _t447_t291 = c.V0;
                        uint _t448_t292 = c.V1;
                        c.V0 = _t447_t291 + _t448_t292;
                        c.V0 = c.V0 << 4;
                        uint _t449_t293 = c.V0;
                        uint _t450_t294 = c.V1;
                        c.V0 = _t449_t293 - _t450_t294;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000;
                        c.V1 = c.V1 + 25304;
                        uint _t451_t295 = c.V0;
                        uint _t452_t296 = c.V1;
                        c.S0 = _t451_t295 + _t452_t296;
                        c.A0 = c.S0;
                        c.RA = 0x801B9BDC;
                        SoTN_lib.DestroyEntity_lib(c, m);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 38);
                        c.V0 = c.V0 << 2;
                        c.At = 0x80180000;
                        uint _t453_t297 = c.At;
                        uint _t454_t298 = c.V0;
                        c.At = _t453_t297 + _t454_t298;
                        // The next byte is stored at offset 38 and also picks a word from the
                        // table at 0x801806C4, which is stored at offset 40.
                        c.V0 = mem.ReadU32(c.At + 1732);
                        mem.WriteU32(c.S0 + 40, c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V0 = c.V0 << 4;
                        // Offset 2 gets the first byte shifted left 4 ORed with the second. 0x12
                        // and 0x05 give 0x125, and offset 6 is built the same way.
                        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        uint _t455_t299 = c.V0;
                        uint _t456_t300 = c.V1;
                        c.V0 = _t455_t299 | _t456_t300;
                        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V0 = c.V0 << 4;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        mem.WriteU32(c.S1, c.V0);
                        c.V0 = mem.ReadU8(c.V1);
                        c.V1 = mem.ReadU16(c.S0 + 6);
                        uint _t457_t301 = c.V0;
                        uint _t458_t302 = c.V1;
                        c.V0 = _t457_t301 | _t458_t302;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        continue;
                    }
                    c.V0 = c.A1 + 4;
                    continue;
                }
                c.V0 = 2;
                // Opcode 2 tests bit n of the word at 0x801D5284, where n is the byte after the
                // opcode, read through the cursor, which now points at it.
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 21016);
                    c.V1 = 0x801D0000;
                    c.V1 = mem.ReadU32(c.V1 + 21124);
                    c.V0 = mem.ReadU8(c.V0);
                    uint _t465_t309 = c.V0;
                    uint _t466_t310 = c.V1;
                    c.V0 = _t466_t310 >> (int)(_t465_t309 & 31);
                    c.V0 = c.V0 & 1;
                    // With the bit clear, the cursor is set to A1+2 and the method returns. Later
                    // records wait while this holds.
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 + 4;
                        Interrupts.Poll(c, m);
                        mem.WriteU32(c.S1, c.A2);
                        break;
                    }
                    c.V0 = c.A1 + 4;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 3);
                    uint _t467_t311 = c.V0;
                    uint _t468_t312 = c.S2;
                    // With the bit set, the bit is cleared and the record takes 4 bytes. For n=5,
                    // ~(1<<5) keeps every other bit.
                    c.V0 = _t468_t312 << (int)(_t467_t311 & 31);
                    uint _t469_t313 = 0u;
                    uint _t470_t314 = c.V0;
                    c.V0 = ~(_t469_t313 | _t470_t314);
                    uint _t471_t315 = c.V0;
                    uint _t472_t316 = c.V1;
                    c.V0 = _t471_t315 & _t472_t316;
                    c.At = 0x801D0000;
                    mem.WriteU32(c.At + 21124, c.V0);
                    continue;
                }
                c.V0 = 3;
                // Opcode 3 sets bit n of the word at 0x801D5284, using a 4-byte record.
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A1 + 4;
                    mem.WriteU32(c.S1, c.V0);
                    c.V0 = mem.ReadU8(c.A1 + 3);
                    c.V1 = 0x801D0000;
                    c.V1 = mem.ReadU32(c.V1 + 21124);
                    uint _t473_t317 = c.V0;
                    uint _t474_t318 = c.S2;
                    c.V0 = _t474_t318 << (int)(_t473_t317 & 31);
                    uint _t475_t319 = c.V0;
                    uint _t476_t320 = c.V1;
                    c.V0 = _t475_t319 | _t476_t320;
                    c.At = 0x801D0000;
                    mem.WriteU32(c.At + 21124, c.V0);
                    continue;
                }
                // Any opcode above 3 leaves the cursor at A1+3, so the next record is read from
                // the byte after the opcode.
                c.V0 = c.A1 + 4;
            }
        }
        // Restores RA and S0..S2 from the frame, after either the overflow path or the loop.
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Follows the same Enabled check and return convention as the other entries, passing true.
    /// </summary>
    public static bool CutsceneSkip_lib(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("lib", m, true))
            return true;

        CutsceneSkip_lib_Body(c, m);
        return false;
    }
}
