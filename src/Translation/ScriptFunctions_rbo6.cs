/*
 * Runs the dialogue, cutscene, message-box and item-record routines with every memory access going
 * through ScriptMemory. func_801A2578_Body steps a cutscene entity and runs a byte-code
 * interpreter: it draws at most one glyph per call into five rows, scrolls them, grows or shrinks
 * the box records and arms a timed event list that RBO6_CutsceneRun plays. The routines share a
 * block of state around 0x801B3F50. It holds the reader word, the column at 0x3F5A, the row at
 * 0x3F5E, the counter at 0x3F60 and the per-glyph wait at 0x3F66, six record addresses at 0x3F68
 * to 0x3F7C, and 32 flag bits at 0x3FFC that commands set, clear and wait on. Records sit in a
 * 52-byte table at 0x80086FEC, are found as index*52 plus that base, and are chained through their
 * first word. Entities move through a step halfword at +0x2C chosen through jump tables, and a
 * step that must wait returns without advancing, so it runs again on the next call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// Stage routines for dialogue scripts, the timed cutscene list, the item orb and the message box,
/// as in ScriptFunctions_bo6. Each entry point returns true without touching state when
/// ScriptMemory.Enabled reports false, and returns false after running its body: the overlay's own
/// routine with memory seen through ScriptMemory, whose script reader is the word at 0x801B3F50.
/// </summary>
public static class ScriptFunctions_rbo6
{
    /// <summary>The script-aware copy of SoTN_rbo6.func_801A1BE0_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool func_801A1BE0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        func_801A1BE0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Resets the cursor block before a new page. It reads the halfword at 0x801B3F58 (2149253120
    /// is 0x801B0000, plus 16216), zeroes four cursor halfwords and the wait byte, sets the glyph
    /// reload byte to 8, and stores the read value plus 0x14 at 0x801B3F56.
    /// </summary>
    private static void func_801A1BE0_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.V0 = 2149253120u;
        // 0x801B3F58 is the base that the two-byte command at L_801A2ADC in func_801A2578 writes
        // from its second operand, so every later reset starts from the last value the script
        // chose.
        c.V0 = a.ReadU16(c.V0 + 16216);
        c.V1 = 8;
        c.At = 2149253120u;
        // Zeroes 0x3F5C (the column a newline returns to), 0x3F5A (the column each glyph moves on
        // by 2), 0x3F5E (the row, 0 to 4) and 0x3F62 (whose bit 0 the newline command sets once
        // row 4 is reached).
        a.WriteU16((c.At + 16220), (0 & 0xFFFF));
        c.At = 2149253120u;
        a.WriteU16((c.At + 16218), (0 & 0xFFFF));
        c.At = 2149253120u;
        a.WriteU16((c.At + 16222), (0 & 0xFFFF));
        c.At = 2149253120u;
        a.WriteU16((c.At + 16226), (0 & 0xFFFF));
        c.At = 2149253120u;
        // The wait byte at 0x3F66 starts at 0, so the first glyph is not delayed; 0x3F67 holds the
        // count that draw_glyph copies into 0x3F66 after every glyph, and starts at 8.
        a.WriteU8((c.At + 16230), (0 & 0xFF));
        c.At = 2149253120u;
        a.WriteU8((c.At + 16231), (byte)(c.V1 & 0xFF));
        // Example: a base of 100 at 0x3F58 stores 120 at 0x3F56, the value RBO6_CutsceneUnk4
        // copies into a row record's +0xA and that each newline raises by 12 while bit 0 of 0x3F62
        // is clear.
        c.V0 = c.V0 + 0x14;
        c.At = 2149253120u;
        a.WriteU16((c.At + 16214), (ushort)(c.V0 & 0xFFFF));
        return;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_SetCutsceneScript_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_SetCutsceneScript(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        RBO6_SetCutsceneScript_Body(c, m);
        return false;
    }

    /// <summary>
    /// Starts a script. It resolves the start address, asks the allocator whose address is the word
    /// at 0x8003C7B8 for a chain of records, and on success points the reader at the script and
    /// lays out the records. V0 ends as 1 on success and 0 when the allocator returns -1, and
    /// func_801A2578 keeps its step unchanged on 0 so it retries next call.
    /// </summary>
    private static void RBO6_SetCutsceneScript_Body(CpuContext c, IMemory m)
    {
        // DialogueScripts.ResolveStart maps the caller's script address before any register is
        // saved, and the mapped value is what is later stored as the reader.
        c.A0 = DialogueScripts.ResolveStart("rbo6", c.A0, m);
        var a = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        // Frame of 0x20 bytes with S0, S1 and RA at +0x10, +0x14 and +0x18, restored from the same
        // slots after both branches.
        c.SP = c.SP - 0x20;
        a.WriteU32((c.SP + 0x14), c.S1);
        c.S1 = c.A0;
        // A0 = 6 and A1 = 7 go to the routine whose address is the word at 0x8003C7B8 (2147745792
        // is 0x80040000, minus 14408); the message box and item code call the same pointer with
        // other pairs.
        c.A0 = 6;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 7;
        a.WriteU32((c.SP + 0x18), c.RA);
        a.WriteU32((c.SP + 0x10), c.S0);
        c.RA = 2149194840u;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149253120u;
        c.S0 = c.S0 + 16264;
        // Shifting left then arithmetically right by 16 sign-extends the low halfword, so a
        // returned 0xFFFF becomes 0xFFFFFFFF and equals the -1 held in V1.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        // The index is written to 0x801B3F88 before the test and overwritten with 0 on failure;
        // func_801A2578 later copies this word into the entity at +0x64.
        a.WriteU32((c.S0 + 0x0), (c.V0 & 0xFFFFFFFF));
        if (c.V0 == c.V1) {
            a.WriteU32((c.S0 + 0x0), (0 & 0xFFFFFFFF));
            c.V0 = 0;
        } else {
            c.At = 2149253120u;
            // The script address goes to 0x801B3F50, the word every interpreter read advances;
            // 0x3F8C is cleared so the timed list is not run, and -1 (still in V1) marks the slots
            // at 0x3F84 and 0x3F80 as empty.
            a.WriteU32((c.At + 16208), (c.S1 & 0xFFFFFFFF));
            c.At = 2149253120u;
            a.WriteU16((c.At + 16268), (0 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU32((c.At + 16260), (c.V1 & 0xFFFFFFFF));
            c.At = 2149253120u;
            a.WriteU32((c.At + 16256), (c.V1 & 0xFFFFFFFF));
            c.RA = 2149194920u;
            // Resets the cursor block through the SoTN_rbo6 routine of that name, after the reader
            // is set and before the records are touched.
            SoTN_rbo6.func_801A1BE0(c, m);
            c.V1 = a.ReadU32((c.S0 + 0x0));
            // Record address = index*52 + 0x80086FEC (2148007936 is 0x80080000, plus 28652): 2x+x
            // is 3x, shifted to 12x, plus x is 13x, shifted to 52x. Index 3 gives 0x80086FEC +
            // 156.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.V0 = c.V0 + c.V1;
            c.At = 2149253120u;
            // Walks the chain through each record's first word, keeping the first six record
            // addresses at 0x801B3F68, 0x3F6C, 0x3F70, 0x3F74, 0x3F78 and 0x3F7C and writing 8
            // (A2) to each record's +0x32. No link is tested for zero here, so the allocated chain
            // must hold at least eight records.
            a.WriteU32((c.At + 16232), (c.V0 & 0xFFFFFFFF));
            c.V1 = a.ReadU32((c.V0 + 0x0));
            c.A2 = 8;
            a.WriteU16((c.V0 + 0x32), (ushort)(c.A2 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU32((c.At + 16236), (c.V1 & 0xFFFFFFFF));
            c.V0 = a.ReadU32((c.V1 + 0x0));
            a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU32((c.At + 16240), (c.V0 & 0xFFFFFFFF));
            c.V1 = a.ReadU32((c.V0 + 0x0));
            a.WriteU16((c.V0 + 0x32), (ushort)(c.A2 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU32((c.At + 16244), (c.V1 & 0xFFFFFFFF));
            c.A0 = a.ReadU32((c.V1 + 0x0));
            a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU32((c.At + 16248), (c.A0 & 0xFFFFFFFF));
            c.A1 = a.ReadU32((c.A0 + 0x0));
            c.V0 = 1;
            a.WriteU16((c.A0 + 0x32), (ushort)(c.A2 & 0xFFFF));
            c.At = 2149253120u;
            a.WriteU32((c.At + 16252), (c.A1 & 0xFFFFFFFF));
            c.V1 = a.ReadU32((c.A1 + 0x0));
            // The sixth record, whose address is kept at 0x3F7C, gets 4 in its byte +7 and 8 in
            // +0x32.
            c.A0 = 4;
            a.WriteU8((c.A1 + 0x7), (byte)(c.A0 & 0xFF));
            // The seventh record: byte +7 = 3, bytes +4, +0x10, +0x1C and +0x28 = 255, the eight
            // bytes at +5, +6, +0x11, +0x12, +0x1D, +0x1E, +0x29 and +0x2A = 0, halfwords +8 and
            // +0x20 = 4, +0x14 and +0x2C = 248, +0x26 = 509 and +0x32 = 8.
            c.A0 = 3;
            a.WriteU16((c.A1 + 0x32), (ushort)(c.A2 & 0xFFFF));
            c.A1 = 255;
            a.WriteU8((c.V1 + 0x7), (byte)(c.A0 & 0xFF));
            c.A0 = 4;
            a.WriteU8((c.V1 + 0x28), (byte)(c.A1 & 0xFF));
            a.WriteU8((c.V1 + 0x1C), (byte)(c.A1 & 0xFF));
            a.WriteU8((c.V1 + 0x10), (byte)(c.A1 & 0xFF));
            a.WriteU8((c.V1 + 0x4), (byte)(c.A1 & 0xFF));
            a.WriteU8((c.V1 + 0x29), (0 & 0xFF));
            a.WriteU8((c.V1 + 0x1D), (0 & 0xFF));
            a.WriteU8((c.V1 + 0x11), (0 & 0xFF));
            a.WriteU8((c.V1 + 0x5), (0 & 0xFF));
            a.WriteU8((c.V1 + 0x2A), (0 & 0xFF));
            a.WriteU8((c.V1 + 0x1E), (0 & 0xFF));
            a.WriteU8((c.V1 + 0x12), (0 & 0xFF));
            a.WriteU8((c.V1 + 0x6), (0 & 0xFF));
            a.WriteU16((c.V1 + 0x20), (ushort)(c.A0 & 0xFFFF));
            a.WriteU16((c.V1 + 0x8), (ushort)(c.A0 & 0xFFFF));
            c.A0 = 248;
            a.WriteU16((c.V1 + 0x2C), (ushort)(c.A0 & 0xFFFF));
            a.WriteU16((c.V1 + 0x14), (ushort)(c.A0 & 0xFFFF));
            c.A0 = 509;
            a.WriteU16((c.V1 + 0x26), (ushort)(c.A0 & 0xFFFF));
            a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
            // The eighth record: byte +7 = 1, +8 = 3, +0xA = 47, byte +0xD = 74, bytes +4 to +6 =
            // 255 (A1 still holds 255), +0x26 = 508 and +0x32 = 8. V0 was set to 1 above and is
            // what the caller sees.
            c.V1 = a.ReadU32((c.V1 + 0x0));
            c.A0 = 1;
            a.WriteU8((c.V1 + 0x7), (byte)(c.A0 & 0xFF));
            c.A0 = 3;
            a.WriteU16((c.V1 + 0x8), (ushort)(c.A0 & 0xFFFF));
            c.A0 = 47;
            a.WriteU16((c.V1 + 0xA), (ushort)(c.A0 & 0xFFFF));
            c.A0 = 74;
            a.WriteU8((c.V1 + 0xD), (byte)(c.A0 & 0xFF));
            c.A0 = 508;
            a.WriteU8((c.V1 + 0x6), (byte)(c.A1 & 0xFF));
            a.WriteU8((c.V1 + 0x5), (byte)(c.A1 & 0xFF));
            a.WriteU8((c.V1 + 0x4), (byte)(c.A1 & 0xFF));
            a.WriteU16((c.V1 + 0x26), (ushort)(c.A0 & 0xFFFF));
            a.WriteU16((c.V1 + 0x32), (ushort)(c.A2 & 0xFFFF));
        }
        c.RA = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP = c.SP + 0x20;
        return;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_CutsceneUnk3_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_CutsceneUnk3(CpuContext c, IMemory m)
    {
        // Most entry points here pass true as the third argument of ScriptMemory.Enabled; this
        // one, RBO6_EntityMessageBox and func_801AB5A0_rbo6 pass false.
        if (!ScriptMemory.Enabled("rbo6", m, false))
        {
            return true;
        }

        RBO6_CutsceneUnk3_Body(c, m);
        return false;
    }

    /// <summary>
    /// Clears the strip of one text row. It builds four halfwords at SP+0x10 (0, row*12 + 384, 64
    /// and 12) and passes their address in A0 to DialogueGlyphs.Clear with A1 to A3 zero. Row 2
    /// gives 408.
    /// </summary>
    private static void RBO6_CutsceneUnk3_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.SP = c.SP - 0x20;
        // The row comes in A0 and is sign-extended from its low halfword so a negative value stays
        // negative in the multiply.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // row*12: 2x+x is 3x, shifted left by 2 is 12x, then 384 is added.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384;
        a.WriteU16((c.SP + 0x12), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 64;
        a.WriteU16((c.SP + 0x14), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xC;
        c.A0 = c.SP + 0x10;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        // RA is saved at SP+0x18 because the Clear call runs inside this frame; it is restored
        // before the 0x20 bytes are popped.
        a.WriteU32((c.SP + 0x18), c.RA);
        a.WriteU16((c.SP + 0x10), (0 & 0xFFFF));
        a.WriteU16((c.SP + 0x16), (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149195328u;
        DialogueGlyphs.Clear(c, a);
        c.RA = a.ReadU32((c.SP + 0x18));
        c.SP = c.SP + 0x20;
        return;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_CutsceneUnk4_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_CutsceneUnk4(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        RBO6_CutsceneUnk4_Body(c, m);
        return false;
    }

    /// <summary>
    /// Prepares the current row. DialogueGlyphs.PrepareLine runs first, RBO6_CutsceneUnk3 clears
    /// the strip of the row held at 0x801B3F5E, and that row's record is set up from the five kept
    /// at 0x801B3F68 onward. DialogueGlyphs.BeginLine runs after the frame is popped.
    /// </summary>
    private static void RBO6_CutsceneUnk4_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        DialogueGlyphs.PrepareLine(c, a);
        c.SP = c.SP - 0x18;
        a.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = 2149253120u;
        c.S0 = c.S0 + 16222;
        a.WriteU32((c.SP + 0x14), c.RA);
        // S0 is 0x801B3F5E; the row there is read sign-extended, and the newline command keeps it
        // between 0 and 4.
        c.A0 = ((uint)(short)a.ReadU16((c.S0 + 0x0)));
        c.RA = 2149195376u;
        SoTN_rbo6.RBO6_CutsceneUnk3(c, m);
        c.V0 = ((uint)(short)a.ReadU16((c.S0 + 0x0)));
        c.V0 = c.V0 << 2;
        // S0 + row*4 + 0xA is 0x801B3F68 + row*4, so rows 0 to 4 pick the first five record
        // addresses saved by RBO6_SetCutsceneScript.
        c.V0 = c.S0 + c.V0;
        c.V1 = a.ReadU32((c.V0 + 0xA));
        c.V0 = 16;
        // +0x1A = 16 and +0xE takes the halfword at 0x801B3F64, which func_801A2578 fills from the
        // table at 0x80180874 when a script runs its L_801A292C command.
        a.WriteU16((c.V1 + 0x1A), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149253120u;
        c.V0 = a.ReadU16(c.V0 + 16228);
        a.WriteU16((c.V1 + 0xE), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149253120u;
        // +0xA takes the halfword at 0x801B3F56, which func_801A1BE0 sets to the base plus 0x14
        // and each newline raises by 12; +8 takes the halfword at 0x801B3F54 plus 4.
        c.V0 = a.ReadU16(c.V0 + 16214);
        a.WriteU8((c.V1 + 0xC), (0 & 0xFF));
        a.WriteU16((c.V1 + 0xA), (ushort)(c.V0 & 0xFFFF));
        c.V0 = 2149253120u;
        c.V0 = a.ReadU16(c.V0 + 16212);
        c.V0 = c.V0 + 0x4;
        a.WriteU16((c.V1 + 0x8), (ushort)(c.V0 & 0xFFFF));
        c.A0 = ((uint)(short)a.ReadU16((c.S0 + 0x0)));
        c.V0 = 192;
        // Bytes +0x18 = 192 and +0x19 = 12, +0x26 = 511 and +0x32 = 0; RBO6_ScaleCutsceneAvatar
        // later shrinks +0x19 from this 12.
        a.WriteU8((c.V1 + 0x18), (byte)(c.V0 & 0xFF));
        c.V0 = 12;
        a.WriteU8((c.V1 + 0x19), (byte)(c.V0 & 0xFF));
        c.V0 = 511;
        a.WriteU16((c.V1 + 0x26), (ushort)(c.V0 & 0xFFFF));
        a.WriteU16((c.V1 + 0x32), (0 & 0xFFFF));
        // Byte +0xD = row*12 - 128, which has the same low byte as the y RBO6_CutsceneUnk3
        // cleared, because 384 + 128 is 512. Row 2 gives 24 - 128, stored as 0x98, and 408 is
        // 0x198.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128;
        a.WriteU8((c.V1 + 0xD), (byte)(c.V0 & 0xFF));
        c.RA = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP = c.SP + 0x18;
        // BeginLine gets only the ScriptMemory view, after S0 and RA are back and SP is restored.
        DialogueGlyphs.BeginLine(a);
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_DrawCutsceneActorName_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_DrawCutsceneActorName(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        RBO6_DrawCutsceneActorName_Body(c, m);
        return false;
    }

    /// <summary>
    /// Draws a name string. A0's low halfword times 4 indexes the word table at 0x8018090C
    /// (2149056512 is 0x80180000, plus 2316) for the string address, and A1 is the entity that is
    /// destroyed when no records can be had. The routine counts the glyphs, allocates that many
    /// records through the routine at 0x8003C7B8 with A0 = 6, and fills one record per nonzero
    /// byte.
    /// </summary>
    private static void RBO6_DrawCutsceneActorName_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.SP = c.SP - 0x20;
        a.WriteU32((c.SP + 0x14), c.S1);
        c.S1 = c.A1;
        a.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        c.V0 = (c.S0 & 0xFFFF);
        c.V0 = c.V0 << 2;
        c.A1 = 0;
        a.WriteU32((c.SP + 0x18), c.RA);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A2 = a.ReadU32(c.At + 2316);
        c.V0 = 255;
        // Counting pass. A byte other than 0xFF moves on one and counts when nonzero. A 0xFF byte
        // is followed by a second byte that ends the string when it is 0 and otherwise counts
        // once. Example: 41 42 FF 05 FF 00 counts 3.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU8((c.A2 + 0x0));
            if (c.V1 != c.V0) {
                c.A2 = c.A2 + 1;
            } else {
                c.A2 = c.A2 + 1;
                c.V1 = a.ReadU8((c.A2 + 0x0));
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
        c.V0 = a.ReadU32(c.V0 - 14408);
        // Only the low halfword of the count goes to the allocator as A1.
        c.A1 = (c.A1 & 0xFFFF);
        c.RA = 2149195652u;
        Dispatcher.Call(c, m, c.V0);
        // The allocator's result is sign-extended from 16 bits so 0xFFFF compares equal to -1.
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 == c.V0) {
            // On -1 the entity from A1, saved in S1 at entry, is passed to DestroyEntity_rbo6 and
            // nothing is drawn.
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149195680u;
            SoTN_rbo6.DestroyEntity_rbo6(c, m);
        } else {
            // Success: the first record is index*52 + 0x80086FEC, and the index goes to
            // 0x801B3F84, the slot that func_801A2578 and RBO6_CutsceneSkip later hand to the
            // routine at 0x8003C7B4 and reset to -1.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.A0 = c.V0 + c.V1;
            c.V1 = 2149253120u;
            c.V1 = c.V1 + 16260;
            c.V0 = (c.S0 & 0xFFFF);
            c.V0 = c.V0 << 2;
            a.WriteU32((c.V1 + 0x0), (c.A1 & 0xFFFFFFFF));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The string is read again from its start; A3 begins at 56 and is the value written to
            // each filled record's +8.
            c.A2 = a.ReadU32(c.At + 2316);
            c.A3 = 56;
            if (c.A0 != 0) {
                c.T4 = 6;
                c.T3 = 30;
                c.T2 = 406;
                c.T1 = 511;
                c.A1 = 8;
                c.T0 = c.V1 - 44;
                // Fill pass. A zero byte adds 4 to A3 and uses no record, because the continue
                // goes straight to the link test with A0 unchanged. Any other byte b fills the
                // current record, adds 8 to A3 and moves to the next link, and the pass ends at a
                // zero link.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8((c.A2 + 0x0));
                    if (c.V1 != 0) {
                        c.A2 = c.A2 + 1;
                    } else {
                        c.A2 = c.A2 + 1;
                        c.A3 = c.A3 + 4;
                        continue;
                    }
                    // Bytes +0xC = (b & 15)*8 and +0xD = (b & 0xF0) >> 1, so 0x23 gives 24 and 16;
                    // the fixed fields are +7 = 6, +0x1A = 30, +0xE = 406, +0x18 = +0x19 = 8,
                    // +0x26 = 511 and +0x32 = 8.
                    c.V0 = c.V1 & 15;
                    c.V0 = c.V0 << 3;
                    a.WriteU8((c.A0 + 0xC), (byte)(c.V0 & 0xFF));
                    c.V0 = c.V1 & 240;
                    c.V0 = c.V0 >> 1;
                    a.WriteU8((c.A0 + 0x7), (byte)(c.T4 & 0xFF));
                    a.WriteU16((c.A0 + 0x1A), (ushort)(c.T3 & 0xFFFF));
                    a.WriteU16((c.A0 + 0xE), (ushort)(c.T2 & 0xFFFF));
                    a.WriteU8((c.A0 + 0xD), (byte)(c.V0 & 0xFF));
                    a.WriteU8((c.A0 + 0x19), (byte)(c.A1 & 0xFF));
                    a.WriteU8((c.A0 + 0x18), (byte)(c.A1 & 0xFF));
                    a.WriteU16((c.A0 + 0x26), (ushort)(c.T1 & 0xFFFF));
                    a.WriteU16((c.A0 + 0x32), (ushort)(c.A1 & 0xFFFF));
                    a.WriteU16((c.A0 + 0x8), (ushort)(c.A3 & 0xFFFF));
                    // +0xA takes the halfword at 0x801B3F58 (T0 is 0x801B3F84 minus 44) plus 6,
                    // the same base func_801A1BE0 reads.
                    c.V0 = a.ReadU16((c.T0 + 0x0));
                    c.A3 = c.A3 + 8;
                    c.V0 = c.V0 + 0x6;
                    a.WriteU16((c.A0 + 0xA), (ushort)(c.V0 & 0xFFFF));
                    c.A0 = a.ReadU32((c.A0 + 0x0));
                } while (c.A0 != 0);
            }
        }
        // Restores RA, S1 and S0 from the 0x20-byte frame on both paths.
        c.RA = a.ReadU32((c.SP + 0x18));
        c.S1 = a.ReadU32((c.SP + 0x14));
        c.S0 = a.ReadU32((c.SP + 0x10));
        c.SP = c.SP + 0x20;
        return;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.func_801A208C_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool func_801A208C(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        func_801A208C_Body(c, m);
        return false;
    }

    /// <summary>
    /// Arms the timed list. It stores A0 + 0x100000 (65536 &lt;&lt; 4) at 0x801B3F90 as the list
    /// reader, zeroes the tick counter at 0x3F8E, and sets 0x3F8C to 1 so func_801A2578 starts
    /// calling RBO6_CutsceneRun. Example: A0 = 0x1234 stores 0x101234.
    /// </summary>
    private static void func_801A208C_Body(CpuContext c, IMemory m)
    {
        var a = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.V0 = 65536 << 4;
        c.A0 = c.A0 + c.V0;
        c.V0 = 1;
        c.At = 2149253120u;
        a.WriteU32((c.At + 16272), (c.A0 & 0xFFFFFFFF));
        c.At = 2149253120u;
        a.WriteU16((c.At + 16270), (0 & 0xFFFF));
        c.At = 2149253120u;
        a.WriteU16((c.At + 16268), (ushort)(c.V0 & 0xFFFF));
        return;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_CutsceneRun_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_CutsceneRun(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        RBO6_CutsceneRun_Body(c, m);
        return false;
    }

    /// <summary>
    /// Adds one tick and runs every entry whose time has come. An entry is a big-endian 16-bit
    /// time, a type byte and an operand: type 0 destroys an entity and refills five fields of it,
    /// type 1 destroys one, type 2 waits for a flag bit in 0x801B3FFC and clears it, and type 3
    /// sets one. The walk stops only at an entry whose time is later than the counter or at a type
    /// 2 whose bit is clear.
    /// </summary>
    private static void RBO6_CutsceneRun_Body(CpuContext c, IMemory m)
    {
        var p = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.SP -= 32;
        c.A0 = 2149253120;
        c.A0 += 16270;
        p.WriteU32(c.SP + 28, c.RA);
        p.WriteU32(c.SP + 24, c.S2);
        p.WriteU32(c.SP + 20, c.S1);
        p.WriteU32(c.SP + 16, c.S0);
        // A0 is 0x801B3F8E; the counter is raised before any test, so the first call after
        // func_801A208C compares entries against tick 1.
        c.V0 = p.ReadU16(c.A0);
        c.V0 += 1;
        p.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = p.ReadU16(c.A0);
        c.V0 = 65534;
        // 65534 < counter holds only at 65535; that branch clears 0x3F8C so func_801A2578 stops
        // calling this routine.
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.S1 = c.A0 + 2;
            c.S2 = 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S1 is 0x801B3F90, the list reader; A1 keeps the entry's start so it can be put
                // back if the entry must wait.
                c.A1 = p.ReadU32(c.S1);
                c.V1 = p.ReadU16(c.S1 - 2);
                c.V0 = c.A1 + 1;
                p.WriteU32(c.S1, c.V0);
                c.A0 = p.ReadU8(c.A1);
                c.A2 = c.A1 + 2;
                p.WriteU32(c.S1, c.A2);
                // Time = byte0 << 8 | byte1, compared unsigned. With the counter at 30 an entry
                // timed 0x001E runs now and one timed 0x001F waits.
                c.V0 = p.ReadU8(c.A1 + 1);
                c.A0 <<= 8;
                c.V0 |= c.A0;
                c.V1 = c.V1 < c.V0 ? 1u : 0u;
                if (c.V1 != 0)
                {
                    c.V0 = c.A1 + 3;
                    Interrupts.Poll(c, m);
                    // Puts the reader back at the entry's start so the same entry is tested again
                    // on the next tick.
                    p.WriteU32(c.S1, c.A1);
                    break;
                }
                c.V0 = c.A1 + 3;
                p.WriteU32(c.S1, c.V0);
                c.V1 = p.ReadU8(c.A1 + 2);
                // S2 holds 1 for the whole loop and serves both as the type-1 tag and as the bit
                // shifted for types 2 and 3.
                if (c.V1 == c.S2)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    c.V0 = c.A1 + 4;
                    p.WriteU32(c.S1, c.V0);
                    c.V0 = p.ReadU8(c.A1 + 3);
                    // Entity address = operand*188 + 0x800762D8 (2147942400 is 0x80070000, plus
                    // 25304): 2x+x is 3x, shifted to 48x, minus x is 47x, shifted to 188x. Operand
                    // 2 gives 0x800762D8 + 376.
                    c.A0 = c.V0 << 1;
                    c.A0 += c.V0;
                    c.A0 <<= 4;
                    c.A0 -= c.V0;
                    c.A0 <<= 2;
                    c.V0 = 2147942400;
                    c.V0 += 25304;
                    c.A0 += c.V0;
                    c.RA = 2149196536;
                    SoTN_rbo6.DestroyEntity_rbo6(c, m);
                    continue;
                }
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    // Type 0 consumes nine bytes: the four-byte head, then five more read after
                    // DestroyEntity_rbo6 has been called on the entity in S0.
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
                        SoTN_rbo6.DestroyEntity_rbo6(c, m);
                        c.V1 = p.ReadU32(c.S1);
                        c.V0 = c.V1 + 1;
                        p.WriteU32(c.S1, c.V0);
                        c.V0 = p.ReadU8(c.V1);
                        // +0x26 takes the next byte and +0x28 the word at 0x801803FC + byte*4
                        // (2149056512 is 0x80180000, plus 1020).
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
                        // +2 = (next byte << 4) | the byte after it, and +6 is built the same way;
                        // bytes 0x0A then 0x05 give 0xA5 = 165.
                        c.V0 <<= 4;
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
                        // The two values are then reduced by the halfwords at 0x8007308E and
                        // 0x80073092 (0x80070000 plus 12430 and 12434).
                        c.V0 = p.ReadU16(c.S0 + 2);
                        c.V1 = 2147942400;
                        c.V1 = p.ReadU16(c.V1 + 12430);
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
                // Type 2 tests bit n of 0x801B3FFC, where n is the byte at the address held in
                // 0x801B3F90; that reader already points at A1+3, the operand.
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    c.V0 = 2149253120;
                    c.V0 = p.ReadU32(c.V0 + 16272);
                    c.V1 = 2149253120;
                    c.V1 = p.ReadU32(c.V1 + 16380);
                    c.V0 = p.ReadU8(c.V0);
                    c.V0 = c.V1 >> ((int)c.V0 & 31);
                    c.V0 &= 1;
                    // Bit clear: the reader is set to A2, the entry start plus 2, and the walk
                    // ends for this tick.
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A1 + 4;
                        Interrupts.Poll(c, m);
                        p.WriteU32(c.S1, c.A2);
                        break;
                    }
                    // Bit set: S2 shifted by n and inverted clears the bit, and the reader moves
                    // past the four-byte entry.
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
                if (c.V1 == c.V0)
                {
                    // Type 3 ORs bit n into 0x801B3FFC and moves past four bytes; only the low
                    // five bits of n count, so n = 33 sets bit 1.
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
                // Any other type leaves the reader at A1 + 3, so only three bytes are consumed
                // before the next entry is read.
                c.V0 = c.A1 + 4;
            }
        }
        else
        {
            // At the end of the count only 0x3F8C is cleared; S1 is set but not used before the
            // restore.
            c.S1 = c.A0 + 2;
            c.At = 2149253120;
            p.WriteU16(c.At + 16268, 0);
        }
        // Restores RA, S2, S1 and S0 from the 0x20-byte frame.
        c.RA = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_CutsceneSkip_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_CutsceneSkip(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        RBO6_CutsceneSkip_Body(c, m);
        return false;
    }

    /// <summary>
    /// Acts only when the halfword at 0x80097494 (2148073472 is 0x80090000, plus 29844) equals
    /// 0x800. It then sets the flag at 0x801B3F4C, which makes func_801A2578 skip waits, glyphs and
    /// commands that need drawing. It passes the entity's record index and each non-empty slot at
    /// 0x801B3F84 and 0x801B3F80 to the routine at 0x8003C7B4, calls the routine at 0x8003C7DC with
    /// 10, and resets the entity's step.
    /// </summary>
    private static void RBO6_CutsceneSkip_Body(CpuContext c, IMemory m)
    {
        var p = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.SP -= 32;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V1 = 2148073472;
        c.V1 = p.ReadU16(c.V1 + 29844);
        c.V0 = 2048;
        p.WriteU32(c.SP + 28, c.RA);
        p.WriteU32(c.SP + 24, c.S2);
        if (c.V1 == c.V0)
        {
            p.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147745792;
            c.S1 -= 14412;
            // S1 keeps the address 0x8003C7B4 so the same pointer can be reloaded for each call;
            // A0 is the record index func_801A2578 stored at entity+0x64 (100).
            c.A0 = p.ReadU32(c.S0 + 100);
            c.V1 = p.ReadU32(c.S1);
            c.V0 = 1;
            c.At = 2149253120;
            p.WriteU32(c.At + 16204, c.V0);
            c.S2 = uint.MaxValue;
            c.RA = 2149196768;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = p.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            // XOR flips bit 0x800000 of the word at +0x34 (52), a bit func_801A2578 sets when the
            // script starts.
            c.V0 = c.V0 ^ c.V1;
            p.WriteU32(c.S0 + 52, c.V0);
            c.A0 = 2149253120;
            c.A0 = p.ReadU32(c.A0 + 16260);
            // -1 (S2) marks an empty slot: RBO6_SetCutsceneScript writes -1 to both, and
            // func_801A2578 writes -1 back after passing a slot to this routine.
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
            // A0 = 10 for the routine whose address is the word at 0x8003C7DC, the routine the
            // two-byte command at L_801A2EB0 calls with a script value.
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14372);
            c.A0 = 10;
            c.RA = 2149196876;
            Dispatcher.Call(c, m, c.V0);
            // The step halfword at +0x2C (44) becomes 1 and the substep at +0x2E (46) becomes 0,
            // so func_801A2578 takes its step-1 block on the next call.
            c.V0 = 1;
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
            p.WriteU16(c.S0 + 46, 0);
        }
        else
        {
            // S1 is saved in this branch too so the shared restore finds a valid value in its
            // slot.
            p.WriteU32(c.SP + 20, c.S1);
        }
        c.RA = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_ScaleCutsceneAvatar_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_ScaleCutsceneAvatar(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        RBO6_ScaleCutsceneAvatar_Body(c, m);
        return false;
    }

    /// <summary>
    /// Scrolls the five text rows by A0 units. It picks one row record, narrows its byte +0x19 by
    /// A0 and raises its byte +0xD by A0, and sets +0x32 = 8 once +0x19 reaches 0. It lowers +0xA
    /// of the other four by the low byte of A0 and adds one to 0x801B3F60. func_801A2578 calls it
    /// with 2 until that counter reaches 6, a total of 12, the amount a newline adds.
    /// </summary>
    private static void RBO6_ScaleCutsceneAvatar_Body(CpuContext c, IMemory m)
    {
        var p = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.V0 = 2149253120;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 16222);
        // A3 = row + LineCount - VisibleLines, then 5 is subtracted until A3 is below 5: row 3
        // with two extra lines gives 5, then 0.
        c.A3 = c.V0 + (uint)(p.LineCount - DialogueGlyphs.VisibleLines(p));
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
        // The halfword +0x2E (46) of the entity whose address is the word at 0x8006C3B8
        // (0x80070000 minus 15432) turns the narrowing off once it is nonzero; it is raised below
        // when the picked row runs out.
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.V0 = p.ReadU16(c.V0 + 46);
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
            // The picked record is the address at 0x801B3F68 + A3*4.
            c.A1 = p.ReadU32(c.At + 16232);
            // Byte +0x19 drops by A0 and byte +0xD rises by A0, both wrapping at 256: from the 12
            // and 0x98 that RBO6_CutsceneUnk4 sets for row 2, A0 = 2 gives 10 and 0x9A, and six
            // calls bring +0x19 to 0.
            c.V0 = p.ReadU8(c.A1 + 25);
            c.V0 -= c.A0;
            p.WriteU8(c.A1 + 25, (byte)c.V0);
            c.V0 = p.ReadU8(c.A1 + 13);
            c.V1 = p.ReadU8(c.A1 + 25);
            c.V0 += c.A0;
            if (c.V1 != 0)
            {
                p.WriteU8(c.A1 + 13, (byte)c.V0);
            }
            else
            {
                // +0x19 at zero: the entity's +0x2E is incremented, so later calls skip the
                // narrowing, and the record gets +0x32 = 8.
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
        // V1 runs over the five slots 0x801B3F68 to 0x801B3F78 and skips slot A3; each other
        // record's +0xA drops by the low byte of A0.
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
        // 0x801B3F60 counts calls; the scroll step of func_801A2578 goes back one step once this
        // count is 6 or more.
        c.V1 = 2149253120;
        c.V1 += 16224;
        c.V0 = p.ReadU16(c.V1);
        c.V0 += 1;
        p.WriteU16(c.V1, (ushort)c.V0);
    }

    /// <summary>The script-aware copy of SoTN_rbo6.func_801A2578_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool func_801A2578(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, true))
        {
            return true;
        }

        func_801A2578_Body(c, m);
        return false;
    }

    /// <summary>
    /// Steps the cutscene entity passed in A0, kept in S2. Before the step switch it may call
    /// RBO6_CutsceneSkip and RBO6_CutsceneRun. The step at +0x2C, when below 8, then picks an
    /// address from the word table at 0x8019CEAC (0x801A0000 minus 0x3154), and the block with that
    /// address runs. The text step loops over script bytes: those below 25 pick a command from the
    /// table at 0x8019CECC, and the rest are glyphs.
    /// </summary>
    private static void func_801A2578_Body(CpuContext c, IMemory m)
    {
        var memory = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        // Frame of 0x48 bytes with S0 to S4 and RA at +0x30 to +0x44; L_801A3608 restores them.
        c.SP -= 0x48;
        memory.WriteU32(c.SP + 0x38, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 0x44, c.RA);
        memory.WriteU32(c.SP + 0x40, c.S4);
        memory.WriteU32(c.SP + 0x3C, c.S3);
        memory.WriteU32(c.SP + 0x34, c.S1);
        memory.WriteU32(c.SP + 0x30, c.S0);
        c.V0 = memory.ReadU16(c.S2 + 0x2C);
        // Skip check, made only when the step is not 0. The word at 0x801B4000 must be nonzero and
        // the flag 0x801B3F4C must be clear. A nonzero word at 0x8003BDE0 (0x80040000 minus
        // 0x4220) then calls RBO6_CutsceneSkip directly.
        if (c.V0 != 0) {
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x4000);
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 == 0) {
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 0x4220);
                    if (c.V0 == 0) {
                        // Otherwise RBO6_CutsceneSkip runs only if the word at 0x8003CB04 has bit
                        // 0x400000 set (entity +0x30 nonzero) or bit 0x200000 set (+0x30 zero);
                        // L_801A356C sets the same bit when the script ends.
                        c.V0 = memory.ReadU16(c.S2 + 0x30);
                        if (c.V0 == 0) {
                            c.V1 = 0x00400000;
                        }
                        else {
                            c.V1 = 0x00400000;
                            c.V0 = 0x80040000;
                            c.V0 = memory.ReadU32(c.V0 - 0x34FC);
                            c.V0 = c.V0 & c.V1;
                            goto after_0;
                        }
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x34FC);
                        c.V1 = 0x00200000;
                        c.V0 = c.V0 & c.V1;
                        after_0:
                        if (c.V0 == 0) {
                            c.A0 = c.S2;
                            goto L_801A2624;
                        }
                        c.A0 = c.S2;
                    }
                    c.RA = 0x801A2624;
                    SoTN_rbo6.RBO6_CutsceneSkip(c, m);
                }
            }
            // The step is read again after a possible skip; RBO6_CutsceneRun then runs only while
            // 0x801B3F8C is nonzero, which func_801A208C sets and the tick limit or L_801A2DE0
            // clears.
            L_801A2624:
            c.V0 = memory.ReadU16(c.S2 + 0x2C);
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU16(c.V0 + 0x3F8C);
                if (c.V0 != 0) {
                    c.RA = 0x801A2650;
                    SoTN_rbo6.RBO6_CutsceneRun(c, m);
                }
            }
        }
        // Steps 8 and above skip the table and go to the exit. For steps 0 to 7 the table word is
        // compared with each block address below, and a word that matches no block is handed to
        // Dispatcher.Call before this routine returns.
        c.V1 = memory.ReadU16(c.S2 + 0x2C);
        c.V0 = (c.V1 < 8) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At - 0x3154);
            uint switchV0_0 = c.V0;
            if (switchV0_0 <= 0x801A2D60) {
                if (switchV0_0 <= 0x801A292C) {
                    if (switchV0_0 <= 0x801A27D8) {
                        if (switchV0_0 <= 0x801A2760) {
                            if (switchV0_0 == 0x801A267C) goto L_801A267C;
                            if (switchV0_0 == 0x801A2760) goto L_801A2760;
                        } else {
                            if (switchV0_0 == 0x801A2774) goto L_801A2774;
                            if (switchV0_0 == 0x801A27D8) goto L_801A27D8;
                        }
                    } else if (switchV0_0 <= 0x801A2890) {
                        if (switchV0_0 == 0x801A27E4) goto L_801A27E4;
                        if (switchV0_0 == 0x801A2890) goto L_801A2890;
                    } else {
                        if (switchV0_0 == 0x801A28BC) goto L_801A28BC;
                        if (switchV0_0 == 0x801A28EC) goto L_801A28EC;
                        if (switchV0_0 == 0x801A292C) goto L_801A292C;
                    }
                } else if (switchV0_0 <= 0x801A2BC0) {
                    if (switchV0_0 <= 0x801A2ADC) {
                        if (switchV0_0 == 0x801A2A64) goto L_801A2A64;
                        if (switchV0_0 == 0x801A2ADC) goto L_801A2ADC;
                    } else {
                        if (switchV0_0 == 0x801A2B70) goto L_801A2B70;
                        if (switchV0_0 == 0x801A2B98) goto L_801A2B98;
                        if (switchV0_0 == 0x801A2BC0) goto L_801A2BC0;
                    }
                } else if (switchV0_0 <= 0x801A2C40) {
                    if (switchV0_0 == 0x801A2BF8) goto L_801A2BF8;
                    if (switchV0_0 == 0x801A2C40) goto L_801A2C40;
                } else {
                    if (switchV0_0 == 0x801A2C9C) goto L_801A2C9C;
                    if (switchV0_0 == 0x801A2D00) goto L_801A2D00;
                    if (switchV0_0 == 0x801A2D60) goto L_801A2D60;
                }
            } else if (switchV0_0 <= 0x801A3144) {
                if (switchV0_0 <= 0x801A2EEC) {
                    if (switchV0_0 <= 0x801A2DE0) {
                        if (switchV0_0 == 0x801A2DAC) goto L_801A2DAC;
                        if (switchV0_0 == 0x801A2DE0) goto L_801A2DE0;
                    } else {
                        if (switchV0_0 == 0x801A2DF0) goto L_801A2DF0;
                        if (switchV0_0 == 0x801A2EB0) goto L_801A2EB0;
                        if (switchV0_0 == 0x801A2EEC) goto L_801A2EEC;
                    }
                } else if (switchV0_0 <= 0x801A2F48) {
                    if (switchV0_0 == 0x801A2F0C) goto L_801A2F0C;
                    if (switchV0_0 == 0x801A2F48) goto L_801A2F48;
                } else {
                    if (switchV0_0 == 0x801A304C) goto L_801A304C;
                    if (switchV0_0 == 0x801A3080) goto L_801A3080;
                    if (switchV0_0 == 0x801A3144) goto L_801A3144;
                }
            } else if (switchV0_0 <= 0x801A4188) {
                if (switchV0_0 <= 0x801A34C4) {
                    if (switchV0_0 == 0x801A31DC) goto L_801A31DC;
                    if (switchV0_0 == 0x801A34C4) goto L_801A34C4;
                } else {
                    if (switchV0_0 == 0x801A356C) goto L_801A356C;
                    if (switchV0_0 == 0x801A3608) goto L_801A3608;
                    if (switchV0_0 == 0x801A4188) goto L_801A4188;
                }
            } else if (switchV0_0 <= 0x801A4330) {
                if (switchV0_0 == 0x801A42AC) goto L_801A42AC;
                if (switchV0_0 == 0x801A4330) goto L_801A4330;
            } else {
                if (switchV0_0 == 0x801A435C) goto L_801A435C;
                if (switchV0_0 == 0x801A43C8) goto L_801A43C8;
                if (switchV0_0 == 0x801A4454) goto L_801A4454;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Script start. With entity +0x30 zero the script at 0x80181720 is used; otherwise 2
            // is written to 0x8003C73C and the script at 0x801819E7 is used.
            L_801A267C:
            c.V0 = memory.ReadU16(c.S2 + 0x30);
            if (c.V0 == 0) {
                c.V0 = 0x00000002;
            }
            else {
                c.V0 = 0x00000002;
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x38C4, c.V0);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x19E7;
                goto set_script;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1720;
            set_script:
            c.RA = 0x801A26B4;
            SoTN_rbo6.RBO6_SetCutsceneScript(c, m);
            // A zero low byte from RBO6_SetCutsceneScript ends the call with the step unchanged,
            // so the next call tries again.
            c.S0 = c.V0 & 0xFF;
            if (c.S0 == 0) {
                c.V1 = 0x00800000;
                goto L_801A3608;
            }
            // Success: 0x8003C704 becomes 1, the flag bits at 0x801B3FFC, the word at 0x801B4000
            // and the skip flag 0x801B3F4C are cleared, and 0x802000 is ORed into +0x34.
            c.V1 = 0x00800000;
            c.V1 = c.V1 | 0x00002000;
            c.V0 = memory.ReadU32(c.S2 + 0x34);
            c.A1 = 0x00000001;
            c.At = 0x80040000;
            memory.WriteU32(c.At - 0x38FC, c.A1);
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3FFC, 0x00000000);
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x4000, 0x00000000);
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3F4C, 0x00000000);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S2 + 0x34, c.V0);
            // The record index left at 0x801B3F88 is copied to +0x64 (the word RBO6_CutsceneSkip
            // later passes on), and the step advances by one.
            c.A0 = 0x801B0000;
            c.A0 = memory.ReadU32(c.A0 + 0x3F88);
            c.V0 = memory.ReadU16(c.S2 + 0x2C);
            c.V1 = 0x80040000;
            c.V1 = memory.ReadU32(c.V1 - 0x3660);
            c.V0 = c.V0 + 0x0001;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            // When the word at 0x8003C9A0 or the word at 0x80097914 is nonzero, 0x801B4000 and the
            // skip flag become 1 (A1 still holds 1). The record index goes to the routine at
            // 0x8003C7B4, as RBO6_CutsceneSkip does, and bit 0x800000 of +0x34 is flipped back.
            if (c.V1 != 0) {
                memory.WriteU32(c.S2 + 0x64, c.A0);
            }
            else {
                memory.WriteU32(c.S2 + 0x64, c.A0);
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU32(c.V0 + 0x7914);
                if (c.V0 == 0) {
                    goto L_801A2760;
                }
            }
            c.A0 = memory.ReadU32(c.S2 + 0x64);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x384C);
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x4000, c.A1);
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3F4C, c.A1);
            c.RA = 0x801A2750;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.S2 + 0x34);
            c.V1 = 0x00800000;
            c.V0 = c.V0 ^ c.V1;
            memory.WriteU32(c.S2 + 0x34, c.V0);
            // Sets the interpreter's base registers: S4 = 0x801B3F66 (wait byte), S1 = 0x801B3F50
            // (reader), S0 = 0x801B3F5A (column) and S3 = 0x801B3F54. Blocks below address the
            // cursor fields as offsets from these.
            L_801A2760:
            c.S4 = 0x801B0000;
            c.S4 = c.S4 + 0x3F66;
            c.S1 = c.S4 - 0x16;
            c.S0 = c.S4 - 0xC;
            c.S3 = c.S4 - 0x12;
            // Interpreter loop head. A nonzero wait byte sends the call to wait_tick, which counts
            // it down by one and ends the call, unless the skip flag is set, in which case waits
            // are ignored.
            L_801A2774:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = memory.ReadU8(c.S4);
            if (c.V0 != 0) {
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
                if (c.V0 == 0) {
                    goto wait_tick;
                }
            }
            // Reads one byte at the reader and advances it; bytes 0 to 24 index the command table,
            // and 25 and above go to draw_glyph.
            c.V0 = memory.ReadU32(c.S1);
            c.V1 = c.V0 + 0x1;
            memory.WriteU32(c.S1, c.V1);
            c.A2 = memory.ReadU8(c.V0);
            c.V1 = c.A2 & 0xFFFF;
            c.V0 = (c.V1 < 25) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto draw_glyph;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At - 0x3134);
            // The command table word is compared with each block address; a word that matches none
            // is handed to Dispatcher.Call and this routine returns.
            uint switchV0_1 = c.V0;
            if (switchV0_1 <= 0x801A2C9C) {
                if (switchV0_1 <= 0x801A292C) {
                    if (switchV0_1 <= 0x801A27E4) {
                        if (switchV0_1 == 0x801A2774) goto L_801A2774;
                        if (switchV0_1 == 0x801A27D8) goto L_801A27D8;
                        if (switchV0_1 == 0x801A27E4) goto L_801A27E4;
                    } else if (switchV0_1 <= 0x801A28BC) {
                        if (switchV0_1 == 0x801A2890) goto L_801A2890;
                        if (switchV0_1 == 0x801A28BC) goto L_801A28BC;
                    } else {
                        if (switchV0_1 == 0x801A28EC) goto L_801A28EC;
                        if (switchV0_1 == 0x801A292C) goto L_801A292C;
                    }
                } else if (switchV0_1 <= 0x801A2B98) {
                    if (switchV0_1 <= 0x801A2ADC) {
                        if (switchV0_1 == 0x801A2A64) goto L_801A2A64;
                        if (switchV0_1 == 0x801A2ADC) goto L_801A2ADC;
                    } else {
                        if (switchV0_1 == 0x801A2B70) goto L_801A2B70;
                        if (switchV0_1 == 0x801A2B98) goto L_801A2B98;
                    }
                } else if (switchV0_1 <= 0x801A2BF8) {
                    if (switchV0_1 == 0x801A2BC0) goto L_801A2BC0;
                    if (switchV0_1 == 0x801A2BF8) goto L_801A2BF8;
                } else {
                    if (switchV0_1 == 0x801A2C40) goto L_801A2C40;
                    if (switchV0_1 == 0x801A2C9C) goto L_801A2C9C;
                }
            } else if (switchV0_1 <= 0x801A2F0C) {
                if (switchV0_1 <= 0x801A2DE0) {
                    if (switchV0_1 <= 0x801A2D60) {
                        if (switchV0_1 == 0x801A2D00) goto L_801A2D00;
                        if (switchV0_1 == 0x801A2D60) goto L_801A2D60;
                    } else {
                        if (switchV0_1 == 0x801A2DAC) goto L_801A2DAC;
                        if (switchV0_1 == 0x801A2DE0) goto L_801A2DE0;
                    }
                } else if (switchV0_1 <= 0x801A2EB0) {
                    if (switchV0_1 == 0x801A2DF0) goto L_801A2DF0;
                    if (switchV0_1 == 0x801A2EB0) goto L_801A2EB0;
                } else {
                    if (switchV0_1 == 0x801A2EEC) goto L_801A2EEC;
                    if (switchV0_1 == 0x801A2F0C) goto L_801A2F0C;
                }
            } else if (switchV0_1 <= 0x801A42AC) {
                if (switchV0_1 <= 0x801A3608) {
                    if (switchV0_1 == 0x801A2F48) goto L_801A2F48;
                    if (switchV0_1 == 0x801A3608) goto L_801A3608;
                } else {
                    if (switchV0_1 == 0x801A4188) goto L_801A4188;
                    if (switchV0_1 == 0x801A42AC) goto L_801A42AC;
                }
            } else if (switchV0_1 <= 0x801A435C) {
                if (switchV0_1 == 0x801A4330) goto L_801A4330;
                if (switchV0_1 == 0x801A435C) goto L_801A435C;
            } else {
                if (switchV0_1 == 0x801A43C8) goto L_801A43C8;
                if (switchV0_1 == 0x801A4454) goto L_801A4454;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Sets the step to 7 and ends the call.
            L_801A27D8:
            c.V0 = 0x00000007;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            goto L_801A3608;
            // Newline, ignored while skipping. The column at 0x3F5A goes back to the line start at
            // 0x3F5C, and while bit 0 of 0x3F62 (S0+8) is clear 0x3F56 (S0-4) rises by 12.
            L_801A27E4:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                goto L_801A2774;
            }
            c.V0 = memory.ReadU16(c.S0 + 0x8);
            c.V1 = memory.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                memory.WriteU16(c.S0 + 0x0, (ushort)(c.V1));
            }
            else {
                memory.WriteU16(c.S0 + 0x0, (ushort)(c.V1));
                c.V0 = memory.ReadU16(c.S0 - 0x4);
                c.V0 = c.V0 + 0x0C;
                memory.WriteU16(c.S0 - 0x4, (ushort)(c.V0));
            }
            // The row at 0x3F5E (S0+4) counts up and wraps to 0 at 5, so it stays within the five
            // records kept from 0x801B3F68.
            c.V0 = memory.ReadU16(c.S0 + 0x4);
            c.V0 = c.V0 + 0x1;
            memory.WriteU16(c.S0 + 0x4, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                memory.WriteU16(c.S0 + 0x4, 0x00000000);
            }
            // The new row is cleared and its record set up through RBO6_CutsceneUnk4 before the
            // loop decides whether to read on.
            c.RA = 0x801A284C;
            SoTN_rbo6.RBO6_CutsceneUnk4(c, m);
            // While bit 0 is clear, rows 1 to 3 keep reading; reaching row 4 sets bit 0. With bit
            // 0 set, the newline clears 0x3F60 (S0+6) and the substep +0x2E, advances the step and
            // ends the call, so every later newline goes through the scroll step.
            c.V1 = memory.ReadU16(c.S0 + 0x8);
            c.V0 = c.V1 & 1;
            if (c.V0 == 0) {
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x4);
                c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = c.V1 | 0x00000001;
                    goto L_801A2774;
                }
                c.V0 = c.V1 | 0x00000001;
                memory.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
            }
            memory.WriteU16(c.S0 + 0x6, 0x00000000);
            c.V0 = memory.ReadU16(c.S2 + 0x2C);
            memory.WriteU16(c.S2 + 0x2E, 0x00000000);
            c.V0 = c.V0 + 0x0001;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            goto L_801A3608;
            // Reads one byte into 0x801B3F67, the wait count draw_glyph copies into 0x3F66 after
            // each later glyph.
            L_801A2890:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F50);
            c.V1 = c.V0 + 0x1;
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3F50, c.V1);
            c.V0 = memory.ReadU8(c.V0);
            c.At = 0x801B0000;
            memory.WriteU8(c.At + 0x3F67, (byte)(c.V0));
            goto L_801A2774;
            // Reads one byte into the wait byte at 0x3F66. While skipping, the interpreter reads
            // on; otherwise the call ends and the loop head counts the wait down on later calls.
            L_801A28BC:
            c.V1 = memory.ReadU32(c.S4 - 0x16);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S4 - 0x16, c.V0);
            c.V0 = memory.ReadU8(c.V1);
            c.V1 = 0x801B0000;
            c.V1 = memory.ReadU32(c.V1 + 0x3F4C);
            if (c.V1 != 0) {
                memory.WriteU8(c.S4, (byte)(c.V0));
                goto L_801A2774;
            }
            memory.WriteU8(c.S4, (byte)(c.V0));
            goto L_801A3608;
            // Ignored while skipping. Writes 8 to +0x32 of five records starting at the one kept
            // at 0x801B3F68; S0 counts 1 to 5, and each pass writes before it tests, so the fifth
            // record is written before the loop stops.
            L_801A28EC:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                c.V1 = 0x00000008;
                goto L_801A2774;
            }
            c.V1 = 0x00000008;
            c.S1 = 0x801B0000;
            c.S1 = memory.ReadU32(c.S1 + 0x3F68);
            c.S0 = 0x00000000;
            c.S0 = c.S0 + 1;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                memory.WriteU16(c.S1 + 0x32, (ushort)(c.V1));
                c.S1 = memory.ReadU32(c.S1);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 1;
            }
            // The five row records have been given +0x32 = 8; the call ends without advancing the
            // step.
            c.S0 = c.S0 + 0x1;
            goto L_801A3608;
            // Two-byte command whose operands are skipped while skipping. byte0 indexes the
            // halfword tables at 0x8018086C and 0x80180874, and bit 0 of byte1 picks entries of
            // the byte tables at 0x80180864 and 0x80180868. The record kept at 0x801B3F7C, read
            // through S1 + 0x2C, is set up from them.
            L_801A292C:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                goto skip_two_bytes;
            }
            c.V1 = memory.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.S0 = memory.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2;
            memory.WriteU32(c.S1, c.V0);
            c.T2 = memory.ReadU8(c.V1 + 0x1);
            c.S1 = memory.ReadU32(c.S1 + 0x2C);
            c.V0 = c.T2 & 1;
            c.V1 = c.S0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU8(c.At + 0x864);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A1 = memory.ReadU8(c.At + 0x868);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = memory.ReadU16(c.At + 0x86C);
            c.V0 = 0x90;
            // +0x1A = 0x90 and +0xE takes the 0x8018086C entry for byte0.
            memory.WriteU16(c.S1 + 0x1A, (ushort)(c.V0));
            c.V0 = c.T2 & 0x80;
            // Without bit 0x80 of byte1, +0xC and +0x24 get the table byte and +0x18 and +0x30
            // that plus 0x2F; with it the two are swapped, so +0xC and +0x24 get the larger value.
            if (c.V0 == 0) {
                memory.WriteU16(c.S1 + 0xE, (ushort)(c.V1));
            }
            else {
                memory.WriteU16(c.S1 + 0xE, (ushort)(c.V1));
                c.V1 = c.A0;
                c.V0 = c.V1 + 0x2F;
                goto store_uv;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 0x2F;
            store_uv:
            memory.WriteU8(c.S1 + 0x24, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x30, (byte)(c.V1));
            memory.WriteU8(c.S1 + 0x18, (byte)(c.V1));
            // +0xD and +0x19 get the 0x80180868 byte and +0x25 and +0x31 that plus 0x48.
            c.V0 = c.A1;
            c.V1 = c.V0 + 0x48;
            memory.WriteU8(c.S1 + 0x19, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0xD, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x31, (byte)(c.V1));
            memory.WriteU8(c.S1 + 0x25, (byte)(c.V1));
            // The four halfwords +8, +0x14, +0x20 and +0x2C take 0x801B3F54 minus 0x1E, and +0xA,
            // +0x16, +0x22 and +0x2E take 0x801B3F58 plus 0x24. With 0x3F54 = 40 and 0x3F58 = 100
            // they are 10 and 136.
            c.V0 = memory.ReadU16(c.S3);
            c.V0 = c.V0 - 0x1E;
            memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S3 + 0x4);
            c.V0 = c.V0 + 0x0024;
            memory.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
            // 0x801B3F64 (S3 + 0x10) takes the 0x80180874 entry for byte0; RBO6_CutsceneUnk4
            // copies it into each row record's +0xE.
            c.V0 = c.S0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16(c.At + 0x874);
            memory.WriteU16(c.S3 + 0x10, (ushort)(c.V0));
            // The cursor block is reset, which puts the row back to 0, and row 0 is set up before
            // the record is shown with +0x26 = 0x1FE and +0x32 = 0.
            c.RA = 0x801A2A30;
            SoTN_rbo6.func_801A1BE0(c, m);
            c.RA = 0x801A2A38;
            SoTN_rbo6.RBO6_CutsceneUnk4(c, m);
            c.A0 = c.S0 & 0xFFFF;
            c.A1 = c.S2;
            c.V0 = 0x1FE;
            memory.WriteU16(c.S1 + 0x26, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x32, 0x00000000);
            c.RA = 0x801A2A50;
            // Calls the code at 0x801A1F08 with byte0 in A0 and the entity in A1, then sets
            // 0x801B3F60 to 6 and the step to 3 and ends the call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A1F08);
            c.V0 = 0x00000006;
            memory.WriteU16(c.S3 + 0xC, (ushort)(c.V0));
            c.V0 = 0x00000003;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            goto L_801A3608;
            // Ignored while skipping. Otherwise the five row records get +0x32 = 8 as in
            // L_801A28EC, and the slot at 0x801B3F84 is passed to the routine at 0x8003C7B4 and
            // set to -1. 0x3F60 becomes 6 and the step 4.
            L_801A2A64:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                c.V1 = 0x00000008;
                goto L_801A2774;
            }
            c.V1 = 0x00000008;
            c.S1 = 0x801B0000;
            c.S1 = memory.ReadU32(c.S1 + 0x3F68);
            c.S0 = 0x00000000;
            c.S0 = c.S0 + 1;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ((int)c.S0 < 5) ? 1u : 0u;
                memory.WriteU16(c.S1 + 0x32, (ushort)(c.V1));
                c.S1 = memory.ReadU32(c.S1);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S0 + 1;
            }
            c.S0 = c.S0 + 0x1;
            c.S0 = 0x801B0000;
            c.S0 = c.S0 + 0x3F84;
            c.A0 = memory.ReadU32(c.S0);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801A2ABC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFF;
            memory.WriteU32(c.S0, c.V0);
            c.V0 = 0x00000006;
            c.At = 0x801B0000;
            memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
            c.V0 = 0x00000004;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            goto L_801A3608;
            // Two-byte command skipped while skipping. byte0 goes to 0x801B3F54 and byte1 to
            // 0x801B3F58, the base the next func_801A1BE0 derives 0x3F56 from.
            L_801A2ADC:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                goto skip_two_bytes;
            }
            c.V1 = memory.ReadU32(c.S3 - 0x4);
            c.S1 = memory.ReadU32(c.S3 + 0x28);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S3 - 0x4, c.V0);
            c.A0 = memory.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2;
            memory.WriteU32(c.S3 - 0x4, c.V0);
            memory.WriteU16(c.S3 + 0x0, (ushort)(c.A0));
            c.V0 = memory.ReadU8(c.V1 + 0x1);
            memory.WriteU16(c.S3 + 0x4, (ushort)(c.V0));
            // The record after the one kept at 0x801B3F7C gets byte1 in +0xA and +0x16 and byte1 +
            // 0x48 in +0x22 and +0x2E; the record after that gets byte1 - 1 in +0xA and 0xF6 in
            // byte +0xC.
            c.S1 = memory.ReadU32(c.S1);
            memory.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S3 + 0x4);
            c.V0 = c.V0 + 0x0048;
            memory.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S3 + 0x4);
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = c.V0 - 0x1;
            memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
            c.V0 = 0x000000F6;
            memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
            // 0x3F60 = 0x18, the step becomes 5 and the substep +0x2E is cleared, then the call
            // ends.
            c.V0 = 0x00000018;
            memory.WriteU16(c.S3 + 0xC, (ushort)(c.V0));
            c.V0 = 0x00000005;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            memory.WriteU16(c.S2 + 0x2E, 0x00000000);
            goto L_801A3608;
            // Ignored while skipping; otherwise sets 0x3F60 to 0x18 and the step to 6 and ends the
            // call.
            L_801A2B70:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                c.V0 = 0x00000018;
                goto L_801A2774;
            }
            c.V0 = 0x00000018;
            c.At = 0x801B0000;
            memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
            c.V0 = 0x00000006;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            goto L_801A3608;
            // Runs the two-byte call at L_801A2EB0 when not skipping; while skipping,
            // skip_two_bytes steps the reader over its operands and reading goes on.
            L_801A2B98:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 == 0) {
                goto L_801A2EB0;
            }
            skip_two_bytes:
            c.V0 = memory.ReadU32(c.S1);
            c.V0 = c.V0 + 0x2;
            memory.WriteU32(c.S1, c.V0);
            goto L_801A2774;
            // Ignored while skipping. Calls the routine at 0x8003C7F8: a nonzero result lets the
            // script read on, and zero goes to rewind_script, which steps the reader back onto
            // this command byte and ends the call so it is tested again next time.
            L_801A2BC0:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                goto L_801A2774;
            }
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3808);
            c.RA = 0x801A2BE8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) {
                goto L_801A2774;
            }
            goto rewind_script;
            // Same polling as L_801A2BC0, but reading goes on for any result except 1, and 1
            // rewinds and ends the call.
            L_801A2BF8:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                goto L_801A2774;
            }
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3808);
            c.RA = 0x801A2C20;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x00000001;
            if (c.V0 != c.V1) {
                goto L_801A2774;
            }
            // One byte back puts the reader on the command just read.
            rewind_script:
            c.V0 = memory.ReadU32(c.S1);
            c.V0 = c.V0 - 0x1;
            memory.WriteU32(c.S1, c.V0);
            goto L_801A3608;
            // Reads four bytes and packs them four bits apart, ((b0 << 4 | b1) << 4 | b2) << 4 |
            // b3; bytes 1, 2, 3, 4 give 0x1234. func_801A208C then adds 0x100000 and arms the
            // timed list with the result.
            L_801A2C40:
            c.V1 = memory.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.T1 = memory.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2;
            memory.WriteU32(c.S1, c.V0);
            c.A1 = memory.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 0x3;
            memory.WriteU32(c.S1, c.V0);
            c.A0 = memory.ReadU8(c.V1 + 0x2);
            c.V0 = c.V1 + 0x4;
            memory.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = memory.ReadU8(c.V1 + 0x3);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 0x801A2C94;
            SoTN_rbo6.func_801A208C(c, m);
            goto L_801A2774;
            // Indexed jump. Four bytes form an address T1 the same way, and the halfword there
            // times 4 plus the address after the operands picks a four-byte entry. read_pointer
            // loads the target from that entry, so a halfword of 2 uses the entry 8 bytes past the
            // operands.
            L_801A2C9C:
            c.V1 = memory.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.T1 = memory.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2;
            memory.WriteU32(c.S1, c.V0);
            c.A0 = memory.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 0x3;
            memory.WriteU32(c.S1, c.V0);
            c.V0 = memory.ReadU8(c.V1 + 0x2);
            c.A1 = c.V1 + 0x4;
            memory.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = memory.ReadU8(c.V1 + 0x3);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V1 = memory.ReadU16(c.T1);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto read_pointer;
            // Plain jump: the next four bytes are read from the reader.
            L_801A2D00:
            c.V1 = memory.ReadU32(c.S1);
            // The target is packed from four bytes like L_801A2C40 and 0x100000 is added before it
            // replaces the reader.
            read_pointer:
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.T1 = memory.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2;
            memory.WriteU32(c.S1, c.V0);
            c.A0 = memory.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 0x3;
            memory.WriteU32(c.S1, c.V0);
            c.V0 = memory.ReadU8(c.V1 + 0x2);
            // The fourth byte is fetched through the reader word at 0x801B3F50, which already
            // points one past the third byte read.
            c.V1 = 0x801B0000;
            c.V1 = memory.ReadU32(c.V1 + 0x3F50);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = memory.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 0x00100000;
            c.V0 = c.T1 + c.V0;
            memory.WriteU32(c.S1, c.V0);
            goto L_801A2774;
            // Waits on a flag. Operand n is read without advancing. If bit n of 0x801B3FFC is
            // clear, rewind_pointer steps back onto the command and ends the call; if it is set,
            // the bit is cleared and the reader moves past n.
            L_801A2D60:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F50);
            c.A0 = 0x801B0000;
            c.A0 = memory.ReadU32(c.A0 + 0x3FFC);
            c.V1 = memory.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = 0x00000001;
                goto rewind_pointer;
            }
            c.V0 = 0x00000001;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = ~c.V0;
            c.V1 = memory.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3FFC, c.V0);
            c.V1 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V1);
            goto L_801A2774;
            // Sets bit n of 0x801B3FFC, n being the next byte; only its low five bits count.
            L_801A2DAC:
            c.V1 = memory.ReadU32(c.S1);
            c.A0 = 0x801B0000;
            c.A0 = memory.ReadU32(c.A0 + 0x3FFC);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.V1 = memory.ReadU8(c.V1);
            c.V0 = 0x00000001;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = c.V0 | c.A0;
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3FFC, c.V0);
            goto L_801A2774;
            // Clears 0x801B3F8C so RBO6_CutsceneRun is no longer called; the tick counter and list
            // reader keep their values.
            L_801A2DE0:
            c.At = 0x801B0000;
            memory.WriteU16(c.At + 0x3F8C, 0x00000000);
            goto L_801A2774;
            // Five-byte command, skipped whole while skipping. Four packed bytes plus 0x100000
            // give A0, and the fifth byte indexes the halfword table at 0x80180870 for A3. A1 = 1,
            // A2 = 0, and 0x100, 0x30 and 0x48 go to SP+0x10, +0x14 and +0x18 for
            // SoTN_main.LoadTPage.
            L_801A2DF0:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 == 0) {
                c.A1 = 0x00000001;
            }
            else {
                c.A1 = 0x00000001;
                c.V0 = memory.ReadU32(c.S1);
                c.V0 = c.V0 + 0x5;
                memory.WriteU32(c.S1, c.V0);
                goto L_801A2774;
            }
            c.V1 = memory.ReadU32(c.S1);
            c.A2 = 0x00000000;
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.T1 = memory.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2;
            memory.WriteU32(c.S1, c.V0);
            c.T0 = memory.ReadU8(c.V1 + 0x1);
            c.V0 = c.V1 + 0x3;
            memory.WriteU32(c.S1, c.V0);
            c.A3 = memory.ReadU8(c.V1 + 0x2);
            c.V0 = c.V1 + 0x4;
            memory.WriteU32(c.S1, c.V0);
            c.A0 = memory.ReadU8(c.V1 + 0x3);
            c.V0 = c.V1 + 0x5;
            memory.WriteU32(c.S1, c.V0);
            c.T2 = memory.ReadU8(c.V1 + 0x4);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.T0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A3;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = 0x00100000;
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A3 = memory.ReadU16(c.At + 0x870);
            c.V0 = 0x00000100;
            memory.WriteU32(c.SP + 0x10, c.V0);
            c.V0 = 0x00000030;
            memory.WriteU32(c.SP + 0x14, c.V0);
            c.V0 = 0x00000048;
            memory.WriteU32(c.SP + 0x18, c.V0);
            c.RA = 0x801A2EA8;
            SoTN_main.LoadTPage(c, m);
            goto L_801A2774;
            // Reads two bytes and calls the routine at 0x8003C7DC with A0 = b0 << 4 | b1, so 0x12
            // then 0x03 give 0x123.
            L_801A2EB0:
            c.V1 = memory.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.A2 = memory.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2;
            memory.WriteU32(c.S1, c.V0);
            c.A0 = memory.ReadU8(c.V1 + 0x1);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3824);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 0x801A2EE4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L_801A2774;
            // Clears the flag bits at 0x801B3FFC, the skip flag and 0x801B4000, so later waits and
            // glyphs take effect again.
            L_801A2EEC:
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3FFC, 0x00000000);
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3F4C, 0x00000000);
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x4000, 0x00000000);
            goto L_801A2774;
            // Clears bit n of 0x801B3FFC, n being the next byte.
            L_801A2F0C:
            c.V1 = memory.ReadU32(c.S1);
            c.V0 = c.V1 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            c.V1 = memory.ReadU8(c.V1);
            c.V0 = 0x00000001;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V1 = 0x801B0000;
            c.V1 = memory.ReadU32(c.V1 + 0x3FFC);
            c.V0 = ~c.V0;
            c.V0 = c.V0 & c.V1;
            c.At = 0x801B0000;
            memory.WriteU32(c.At + 0x3FFC, c.V0);
            goto L_801A2774;
            // Like L_801A2D60 but leaves the bit set: clear rewinds onto the command and ends the
            // call, set only moves the reader past the operand.
            L_801A2F48:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F50);
            c.V1 = memory.ReadU8(c.V0);
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3FFC);
            c.V0 = c.V0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto rewind_pointer;
            }
            c.V0 = memory.ReadU32(c.S1);
            c.V0 = c.V0 + 0x1;
            memory.WriteU32(c.S1, c.V0);
            goto L_801A2774;
            // Glyph byte, dropped while skipping. The wait byte at 0x3F66 (S1 + 0x16) is reloaded
            // from 0x3F67 (S1 + 0x17), so each glyph holds the text for that many calls. A space
            // (0x20) only moves the column at 0x801B3F5A on by 2 and ends the call.
            draw_glyph:
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F4C);
            if (c.V0 != 0) {
                goto L_801A2774;
            }
            c.V0 = memory.ReadU8(c.S1 + 0x17);
            memory.WriteU8(c.S1 + 0x16, (byte)(c.V0));
            c.V0 = 0x00000020;
            if (c.V1 != c.V0) {
                c.A0 = c.SP + 0x20;
            }
            else {
                c.A0 = c.SP + 0x20;
                c.V1 = 0x801B0000;
                c.V1 = c.V1 + 0x3F5A;
                c.V0 = memory.ReadU16(c.V1);
                c.V0 = c.V0 + 0x0002;
                memory.WriteU16(c.V1, (ushort)(c.V0));
                goto L_801A3608;
            }
            // Builds four halfwords at SP+0x20: (b & 0xF)*2 + 0x380, ((b & 0xF0) >> 1) + 0xF0,
            // then 2 and 8. Byte 0x41 gives 0x382 and 0x110.
            c.V0 = c.A2 & 0xF;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 0x380;
            memory.WriteU16(c.SP + 0x20, (ushort)(c.V0));
            c.V0 = c.A2 & 0xF0;
            c.V0 = c.V0 >> 1;
            c.A1 = 0x801B0000;
            c.A1 = (uint)(short)memory.ReadU16(c.A1 + 0x3F5A);
            c.V1 = 0x801B0000;
            c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x3F5E);
            c.V0 = c.V0 + 0xF0;
            memory.WriteU16(c.SP + 0x22, (ushort)(c.V0));
            c.V0 = 0x00000002;
            memory.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.V0 = 0x00000008;
            memory.WriteU16(c.SP + 0x26, (ushort)(c.V0));
            // A1 is the signed column and A2 = row*12 + 0x180, sign-extended, the strip
            // RBO6_CutsceneUnk3 clears for that row: row 1 gives 396.
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 0x180;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801A302C;
            // SoTN_main.MoveImage runs only when DialogueGlyphs.Draw returns false. Either way the
            // column moves on by 2 and the call ends, so at most one glyph is drawn per call.
            if (!DialogueGlyphs.Draw(c, memory)) { SoTN_main.MoveImage(c, m); }
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU16(c.V0 + 0x3F5A);
            c.V0 = c.V0 + 0x2;
            c.At = 0x801B0000;
            memory.WriteU16(c.At + 0x3F5A, (ushort)(c.V0));
            goto L_801A3608;
            // Scroll step. RBO6_ScaleCutsceneAvatar moves the rows by 2 and adds one to
            // 0x801B3F60. Once the signed count is 6 or more, the step goes back by one, to the
            // step whose newline advanced into this one.
            L_801A304C:
            c.A0 = 2;
            c.RA = 0x801A3054;
            SoTN_rbo6.RBO6_ScaleCutsceneAvatar(c, m);
            c.V0 = 0x801B0000;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x3F60);
            c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_801A3608;
            }
            c.V0 = memory.ReadU16(c.S2 + 0x2C);
            c.V0 = c.V0 - 0x1;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            goto L_801A3608;
            // Grows the record kept at 0x801B3F7C. +8 and +0x20 drop by 4, +0x14 and +0x2C rise by
            // 4, +0xA and +0x16 drop by 6, and +0x22 and +0x2E rise by 6.
            L_801A3080:
            c.S1 = 0x801B0000;
            c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
            c.V0 = memory.ReadU16(c.S1 + 0x20);
            c.A0 = memory.ReadU16(c.S1 + 0x2C);
            c.V1 = memory.ReadU16(c.S1 + 0x16);
            c.A1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 - 0x4;
            c.A0 = c.A0 + 0x4;
            c.V1 = c.V1 - 0x6;
            c.A1 = c.A1 + 0x6;
            memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x2C, (ushort)(c.A0));
            memory.WriteU16(c.S1 + 0x14, (ushort)(c.A0));
            memory.WriteU16(c.S1 + 0x16, (ushort)(c.V1));
            memory.WriteU16(c.S1 + 0xA, (ushort)(c.V1));
            memory.WriteU16(c.S1 + 0x2E, (ushort)(c.A1));
            memory.WriteU16(c.S1 + 0x22, (ushort)(c.A1));
            // 0x801B3F60 counts down and the step holds until it reaches 0, so a count of 0x18
            // gives 24 calls.
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU16(c.V0 + 0x3F60);
            c.V0 = c.V0 - 0x1;
            c.At = 0x801B0000;
            memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 0x00000001;
                goto L_801A3608;
            }
            // At zero the step becomes 1, and +0x32 = 0 is written to every record in the chain
            // whose index is held at 0x801B3F84, ending at a zero link.
            c.V0 = 0x00000001;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            c.V1 = 0x801B0000;
            c.V1 = memory.ReadU32(c.V1 + 0x3F84);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0) {
                goto L_801A3608;
            }
            memory.WriteU16(c.S1 + 0x32, 0x00000000);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S1 = memory.ReadU32(c.S1);
                if (c.S1 == 0) {
                    goto L_801A3608;
                }
                memory.WriteU16(c.S1 + 0x32, 0x00000000);
            }
            // Shrinks the same record by 4 and 6 per side each call. +0x14 and +0x2C are then held
            // at 0x801B3F54 minus 3 whenever +0x14 is not below 0x3F54 minus 2. check_done sets
            // the step to 1 when 0x801B3F60 reaches 0.
            L_801A3144:
            c.S1 = 0x801B0000;
            c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
            c.V0 = memory.ReadU16(c.S1 + 0x20);
            c.A0 = memory.ReadU16(c.S1 + 0x2C);
            c.V1 = memory.ReadU16(c.S1 + 0x16);
            c.A1 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 0x4;
            c.A0 = c.A0 - 0x4;
            c.V1 = c.V1 + 0x6;
            c.A1 = c.A1 - 0x6;
            memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x2C, (ushort)(c.A0));
            memory.WriteU16(c.S1 + 0x14, (ushort)(c.A0));
            memory.WriteU16(c.S1 + 0x16, (ushort)(c.V1));
            memory.WriteU16(c.S1 + 0xA, (ushort)(c.V1));
            memory.WriteU16(c.S1 + 0x2E, (ushort)(c.A1));
            memory.WriteU16(c.S1 + 0x22, (ushort)(c.A1));
            c.V1 = 0x801B0000;
            c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x3F54);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x14);
            c.A0 = c.V1;
            c.V1 = c.V1 - 0x2;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.A0 - 0x3;
                memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                memory.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
            }
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU16(c.V0 + 0x3F60);
            c.V0 = c.V0 - 0x1;
            c.At = 0x801B0000;
            memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            goto check_done;
            // Exit sequence picked by the substep at +0x2E. 0 allocates and places a set of
            // records, 1 moves them until all have stopped, and 2 fades the two records after the
            // one at 0x801B3F7C. Any other value ends the call.
            L_801A31DC:
            c.V1 = memory.ReadU16(c.S2 + 0x2E);
            c.A2 = 0x00000001;
            if (c.V1 == c.A2) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 0x00000002;
                        goto spawn_lines;
                    }
                    c.A0 = 0x00000002;
                    goto L_801A3608;
                }
                c.V0 = 0x00000002;
                if (c.V1 != c.V0) {
                    goto L_801A3608;
                }
                goto fade_step;
                // Sets 0x801B4000 to 1 and asks the routine at 0x8003C7B8 for records with A0 = 2
                // and A1 = 0x48; on -1 the entity is destroyed.
                spawn_lines:
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 0x3848);
                c.At = 0x801B0000;
                memory.WriteU32(c.At + 0x4000, c.A2);
                c.A1 = 0x00000048;
                c.RA = 0x801A3230;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.V1 != c.V0) {
                    c.V0 = c.V1 << 1;
                }
                else {
                    c.V0 = c.V1 << 1;
                    c.A0 = c.S2;
                    goto destroy;
                }
                // The index goes to 0x801B3F80, and T1 (0x3F80 minus 0x28) is 0x801B3F58, the base
                // each record's vertical halfwords are taken from.
                c.A2 = 0x801B0000;
                c.A2 = c.A2 + 0x3F80;
                memory.WriteU32(c.A2, c.V1);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S1 = c.V0 + c.V1;
                if (c.S1 == 0) {
                    c.A0 = 0x00000000;
                    goto next_substep;
                }
                c.A0 = 0x00000000;
                c.A1 = 0x0000007F;
                c.V1 = 0x000000F7;
                c.T1 = c.A2 - 0x28;
                c.T0 = 0x000001FE;
                c.A3 = 0x80180000;
                c.A3 = c.A3 + 0x87C;
                c.A2 = 0x00000F70;
                // For record i: bytes +4 and +0x10 = 0x7F, +5, +6, +0x11 and +0x12 = 0, +8 and
                // +0x14 = 0xF7, and +0xA and +0x16 = the 0x3F58 halfword plus i. +0x2C = 0xF70,
                // +0x20 = the halfword at 0x8018087C + i*2, +0x26 = 0x1FE and +0x32 = 0.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    memory.WriteU8(c.S1 + 0x10, (byte)(c.A1));
                    memory.WriteU8(c.S1 + 0x4, (byte)(c.A1));
                    memory.WriteU8(c.S1 + 0x11, 0x00000000);
                    memory.WriteU8(c.S1 + 0x5, 0x00000000);
                    memory.WriteU8(c.S1 + 0x12, 0x00000000);
                    memory.WriteU8(c.S1 + 0x6, 0x00000000);
                    memory.WriteU16(c.S1 + 0x14, (ushort)(c.V1));
                    memory.WriteU16(c.S1 + 0x8, (ushort)(c.V1));
                    c.V0 = memory.ReadU16(c.T1);
                    memory.WriteU16(c.S1 + 0x26, (ushort)(c.T0));
                    memory.WriteU16(c.S1 + 0x32, 0x00000000);
                    c.V0 = c.A0 + c.V0;
                    memory.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                    memory.WriteU16(c.S1 + 0xA, (ushort)(c.V0));
                    c.V0 = c.A0 << 16;
                    // (i << 16) >> 15 is i*2 with the sign kept, the byte offset into the halfword
                    // table.
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.A3;
                    c.V0 = memory.ReadU16(c.V0);
                    memory.WriteU16(c.S1 + 0x2C, (ushort)(c.A2));
                    memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                    c.S1 = memory.ReadU32(c.S1);
                    if (c.S1 == 0) {
                        break;
                    }
                    c.A0 = c.A0 + 0x1;
                }
                c.A0 = c.A0 + 0x1;
                goto next_substep;
            }
            // Substep 1, for each record in the 0x801B3F80 chain. +0x2C drops by +0x20, then +0x20
            // rises by 2, and +8 takes +0x2C / 16 rounded toward zero (15 is added to negatives
            // before the shift). Example: 0xF70 = 3952 with +0x20 = 10 gives 3942 and +8 = 246.
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU32(c.V0 + 0x3F80);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0) {
                c.A0 = 0x00000000;
            }
            else {
                c.A0 = 0x00000000;
                c.A1 = 0x00000004;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 0x2C);
                    c.V1 = memory.ReadU16(c.S1 + 0x20);
                    c.V0 = c.V0 - c.V1;
                    memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                    c.V0 = memory.ReadU16(c.S1 + 0x20);
                    c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x2C);
                    c.V0 = c.V0 + 0x2;
                    if ((int)c.V1 >= 0) {
                        memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                    }
                    else {
                        memory.WriteU16(c.S1 + 0x20, (ushort)(c.V0));
                        c.V1 = c.V1 + 0xF;
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    memory.WriteU16(c.S1 + 0x8, (ushort)(c.V0));
                    c.V0 = ((int)c.V0 < 5) ? 1u : 0u;
                    // A result below 5 is stored as 4; any record still at 5 or more sets A0 to 1,
                    // which keeps this substep for another call.
                    if (c.V0 != 0) {
                        memory.WriteU16(c.S1 + 0x8, (ushort)(c.A1));
                    }
                    else {
                        c.A0 = 0x00000001;
                    }
                    c.S1 = memory.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            // All records below 5: the chain index at 0x801B3F80 goes to the routine at 0x8003C7B4
            // and the slot becomes -1. The record after the one at 0x801B3F7C gets +0x32 = 0x11,
            // the one after that gets 0x51, and the substep advances.
            c.V0 = c.A0 << 16;
            if (c.V0 != 0) {
                goto L_801A3608;
            }
            c.S0 = 0x801B0000;
            c.S0 = c.S0 + 0x3F80;
            c.A0 = memory.ReadU32(c.S0);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801A33C0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.S1 = 0x801B0000;
            c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
            c.V0 = 0xFFFFFFFF;
            memory.WriteU32(c.S0, c.V0);
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = 0x00000011;
            memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = 0x00000051;
            memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
            // Advances the substep at +0x2E and ends the call.
            next_substep:
            c.V0 = memory.ReadU16(c.S2 + 0x2E);
            c.V0 = c.V0 + 0x1;
            memory.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
            goto L_801A3608;
            // Substep 2, on the record after 0x801B3F7C. While byte +4 is 16 or more, bytes +4,
            // +0x10, +0x1C and +0x28 all take +0x28 minus 16; below 16 all four become 0. From 255
            // that is 15 calls down to 15, then 0 on the next.
            fade_step:
            c.S1 = 0x801B0000;
            c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = memory.ReadU8(c.S1 + 0x4);
            c.V0 = (c.V0 < 0x10) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = 0x00000000;
            }
            else {
                c.A0 = 0x00000000;
                memory.WriteU8(c.S1 + 0x28, 0x00000000);
                memory.WriteU8(c.S1 + 0x1C, 0x00000000);
                memory.WriteU8(c.S1 + 0x10, 0x00000000);
                memory.WriteU8(c.S1 + 0x4, 0x00000000);
                goto fade_blue;
            }
            c.V0 = memory.ReadU8(c.S1 + 0x28);
            c.A0 = 0x00000001;
            c.V0 = c.V0 - 0x10;
            memory.WriteU8(c.S1 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x1C, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x10, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x4, (byte)(c.V0));
            // Bytes +6 and +0x12 take +0x12 plus 8 while +6 is below 0x7F, and 0x7F once it is
            // not; each rise sets A0.
            fade_blue:
            c.V0 = memory.ReadU8(c.S1 + 0x6);
            c.V0 = (c.V0 < 0x7F) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 0x0000007F;
            }
            else {
                c.V0 = 0x0000007F;
                c.V0 = memory.ReadU8(c.S1 + 0x12);
                c.A0 = 0x00000001;
                c.V0 = c.V0 + 8;
            }
            memory.WriteU8(c.S1 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x6, (byte)(c.V0));
            // On the record after it, bytes +4 to +6 take +6 minus 0x0F while +4 is 16 or more,
            // and 16 otherwise. A0 stays 0 only when all three tests found nothing left to change.
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = memory.ReadU8(c.S1 + 0x4);
            c.V0 = (c.V0 < 0x10) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x00000010;
            }
            else {
                c.V0 = 0x00000010;
                c.V0 = memory.ReadU8(c.S1 + 0x6);
                c.A0 = 0x00000001;
                c.V0 = c.V0 - 0x0F;
            }
            memory.WriteU8(c.S1 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.S1 + 0x4, (byte)(c.V0));
            c.V0 = c.A0 << 16;
            // check_done: a nonzero V0 ends the call, and zero sets the step to 1.
            check_done:
            if (c.V0 != 0) {
                c.V0 = 0x00000001;
                goto L_801A3608;
            }
            c.V0 = 0x00000001;
            memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
            goto L_801A3608;
            // Counts 0x801B3F60 down. While the new count is 12 or more, byte +0xC of the record
            // two after 0x801B3F7C drops by 20 on even counts and 21 on odd ones, so 0xF6 becomes
            // 0xE2 or 0xE1.
            L_801A34C4:
            c.S1 = 0x801B0000;
            c.S1 = memory.ReadU32(c.S1 + 0x3F7C);
            c.V0 = 0x801B0000;
            c.V0 = memory.ReadU16(c.V0 + 0x3F60);
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = c.V0 - 0x1;
            c.At = 0x801B0000;
            memory.WriteU16(c.At + 0x3F60, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < 12) ? 1u : 0u;
            if (c.V0 == 0) {
                c.S1 = memory.ReadU32(c.S1);
                c.V1 = memory.ReadU8(c.S1 + 0xC);
                c.V0 = c.V1 + 0xEC;
                memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
                c.V0 = 0x801B0000;
                c.V0 = memory.ReadU16(c.V0 + 0x3F60);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.V0 = c.V1 - 0x15;
                    goto L_801A3608;
                }
                c.V0 = c.V1 - 0x15;
                memory.WriteU8(c.S1 + 0xC, (byte)(c.V0));
                goto L_801A3608;
            }
            // Below 12, the record after 0x801B3F7C has +0x22 and +0x2E lowered by 6 and the next
            // one gets +0x32 = 8. At 0 both records get +0x32 = 8 and the step becomes 1.
            if (c.V1 != 0) {
                c.V0 = 0x00000001;
            }
            else {
                c.V0 = 0x00000001;
                memory.WriteU16(c.S2 + 0x2C, (ushort)(c.V0));
                c.V0 = 0x00000008;
                memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
                goto hide_next;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 - 0x6;
            memory.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x22, (ushort)(c.V0));
            hide_next:
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = 0x00000008;
            memory.WriteU16(c.S1 + 0x32, (ushort)(c.V0));
            goto L_801A3608;
            // Script end. Clears 0x8003C704, then sets bit 0x200000 of 0x8003CB04 when +0x30 is
            // zero, or byte 0x8003BECD = 1 and bit 0x400000 otherwise; these are the bits the
            // opening check tests.
            L_801A356C:
            c.V0 = memory.ReadU16(c.S2 + 0x30);
            c.At = 0x80040000;
            memory.WriteU32(c.At - 0x38FC, 0x00000000);
            if (c.V0 == 0) {
                c.V0 = 0x00000001;
                goto set_flag_b;
            }
            c.V0 = 0x00000001;
            c.A0 = 0x80040000;
            c.A0 = c.A0 - 0x34FC;
            c.At = 0x80040000;
            memory.WriteU8(c.At - 0x4133, (byte)(c.V0));
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = 0x00400000;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.A0, c.V0);
            goto clear_state;
            // Counts the wait byte down by one and ends the call; the loop head reads on once it
            // is 0.
            wait_tick:
            c.V0 = memory.ReadU8(c.S4);
            c.V0 = c.V0 - 0x1;
            memory.WriteU8(c.S4, (byte)(c.V0));
            goto L_801A3608;
            // Steps the reader at 0x801B3F50 back one byte and ends the call, so the same command
            // runs again next time.
            rewind_pointer:
            c.V1 = 0x801B0000;
            c.V1 = c.V1 + 0x3F50;
            c.V0 = memory.ReadU32(c.V1);
            c.V0 = c.V0 - 0x1;
            memory.WriteU32(c.V1, c.V0);
            goto L_801A3608;
            set_flag_b:
            c.V0 = 0x80040000;
            c.V0 = c.V0 - 0x34FC;
            c.V1 = memory.ReadU32(c.V0);
            c.A0 = 0x00200000;
            c.V1 = c.V1 | c.A0;
            memory.WriteU32(c.V0, c.V1);
            // Clears 0x80097420 and 0x8003C73C, then destroys the entity in S2 through
            // DestroyEntity_rbo6.
            clear_state:
            c.A0 = c.S2;
            c.At = 0x80090000;
            memory.WriteU32(c.At + 0x7420, 0x00000000);
            c.At = 0x80040000;
            memory.WriteU32(c.At - 0x38C4, 0x00000000);
            destroy:
            c.RA = 0x801A3608;
            SoTN_rbo6.DestroyEntity_rbo6(c, m);
        }
        // Shared exit of the 0x48-byte frame: restores S0 to S4 and RA and pops the frame.
        L_801A3608:
        c.RA = memory.ReadU32(c.SP + 0x44);
        c.S4 = memory.ReadU32(c.SP + 0x40);
        c.S3 = memory.ReadU32(c.SP + 0x3C);
        c.S2 = memory.ReadU32(c.SP + 0x38);
        c.S1 = memory.ReadU32(c.SP + 0x34);
        c.S0 = memory.ReadU32(c.SP + 0x30);
        c.SP = c.SP + 0x48;
        return;
        // Reached only through the tables; this block and the ones after it take the entity from
        // S1 and leave through epilogue. Asks the routine at 0x8003C7B8 for one record with A0 = 3
        // and A1 = 1.
        L_801A4188:
        c.A0 = 0x00000003;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x00000001;
        c.RA = 0x801A41A0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // On success: RBO6_InitializeEntity with 0x801804F8, 0x80097400 = 1, 0x8003C8B8 = 0, the
        // index in +0x64, +0x54 = 0, and bit 0x800000 set in +0x34.
        if (c.S0 != c.V0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x4F8;
            c.RA = 0x801A41C4;
            SoTN_rbo6.RBO6_InitializeEntity(c, m);
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = 0x00000001;
            c.At = 0x80090000;
            memory.WriteU32(c.At + 0x7400, c.V0);
            c.V0 = memory.ReadU32(c.S1 + 0x34);
            c.V1 = 0x00800000;
            c.At = 0x80040000;
            memory.WriteU32(c.At - 0x3748, 0x00000000);
            memory.WriteU32(c.S1 + 0x64, c.S0);
            memory.WriteU16(c.S1 + 0x54, 0x00000000);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34, c.V0);
            // The record: +0x14 and +0x2C = 0x100, +0xA and +0x16 = 4, +0x22 and +0x2E = 0xE8, the
            // twelve bytes +4 to +0x2A = 0x80, +0x26 = 0x1F8, +8 and +0x20 = 0, +0x32 = 0x35.
            // +0x7C is cleared and the routine at 0x8003C7DC gets 0x62F.
            c.V0 = 0x00000100;
            memory.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
            memory.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
            c.V0 = 0x00000004;
            memory.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
            memory.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
            c.V0 = 0x000000E8;
            memory.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
            memory.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
            c.V0 = 0x00000080;
            memory.WriteU8(c.A1 + 0x2A, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1E, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x12, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x6, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x29, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1D, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x11, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x5, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x28, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
            memory.WriteU8(c.A1 + 0x4, (byte)(c.V0));
            c.V0 = 0x000001F8;
            memory.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
            c.V0 = 0x00000035;
            memory.WriteU16(c.A1 + 0x20, 0x00000000);
            memory.WriteU16(c.A1 + 0x8, 0x00000000);
            memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            memory.WriteU16(c.S1 + 0x7C, 0x00000000);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x0000062F;
            c.RA = 0x801A4298;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        // Bit 0x10000 of +0x34 is set whether or not a record was obtained.
        c.V0 = memory.ReadU32(c.S1 + 0x34);
        c.V1 = 0x00010000;
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S1 + 0x34, c.V0);
        goto epilogue;
        // Counts +0x7C up. For counts 1 to 8 the record's +0x32 alternates, 8 on odd counts and
        // 0x35 on even ones; at 9 it gets 8, the step advances and the entity is destroyed.
        L_801A42AC:
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        c.V0 = memory.ReadU16(c.S1 + 0x7C);
        c.V1 = memory.ReadU32(c.S1 + 0x64);
        c.A2 = c.V0 + 0x1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        memory.WriteU16(c.S1 + 0x7C, (ushort)(c.A2));
        c.V1 = memory.ReadU16(c.S1 + 0x7C);
        c.V1 = (c.V1 < 9) ? 1u : 0u;
        if (c.V1 != 0) {
            c.A1 = c.V0 + c.A0;
        }
        else {
            c.A1 = c.V0 + c.A0;
            c.V0 = memory.ReadU16(c.S1 + 0x2C);
            c.A0 = c.S1;
            c.V0 = c.V0 + 0x1;
            memory.WriteU16(c.A0 + 0x2C, (ushort)(c.V0));
            c.V0 = 0x00000008;
            memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            c.RA = 0x801A4308;
            SoTN_rbo6.DestroyEntity_rbo6(c, m);
            goto epilogue;
        }
        c.V0 = c.A2 & 1;
        if (c.V0 == 0) {
            c.V0 = 0x00000008;
        }
        else {
            c.V0 = 0x00000008;
            memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            goto epilogue;
        }
        c.V0 = 0x00000035;
        memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
        goto epilogue;
        // Waits for bit 0x100 of 0x801B3FFC; once a script has set it, clears 0x80097420 and +0x7C
        // and advances the step.
        L_801A4330:
        c.V0 = 0x801B0000;
        c.V0 = memory.ReadU32(c.V0 + 0x3FFC);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) {
            goto epilogue;
        }
        c.At = 0x80090000;
        memory.WriteU32(c.At + 0x7420, 0x00000000);
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        memory.WriteU16(c.S1 + 0x7C, 0x00000000);
        goto advance_step;
        // Advances the step, zeroes the twelve bytes +4 to +0x2A of the entity's record and sets
        // its +0x32 to 0x35.
        L_801A435C:
        c.V1 = memory.ReadU32(c.S1 + 0x64);
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A1 = c.V0 + c.A0;
        c.V1 = memory.ReadU16(c.S1 + 0x2C);
        c.V0 = 0x00000035;
        c.V1 = c.V1 + 0x1;
        memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V1));
        memory.WriteU8(c.A1 + 0x2A, 0x00000000);
        memory.WriteU8(c.A1 + 0x1E, 0x00000000);
        memory.WriteU8(c.A1 + 0x12, 0x00000000);
        memory.WriteU8(c.A1 + 0x6, 0x00000000);
        memory.WriteU8(c.A1 + 0x29, 0x00000000);
        memory.WriteU8(c.A1 + 0x1D, 0x00000000);
        memory.WriteU8(c.A1 + 0x11, 0x00000000);
        memory.WriteU8(c.A1 + 0x5, 0x00000000);
        memory.WriteU8(c.A1 + 0x28, 0x00000000);
        memory.WriteU8(c.A1 + 0x1C, 0x00000000);
        memory.WriteU8(c.A1 + 0x10, 0x00000000);
        memory.WriteU8(c.A1 + 0x4, 0x00000000);
        memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
        goto epilogue;
        // Writes byte +0x2A plus 1 to all twelve bytes each call; when +4 reaches 255, +0x32 = 4
        // and the step advances, so from 0 this takes 255 calls.
        L_801A43C8:
        c.V1 = memory.ReadU32(c.S1 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = memory.ReadU8(c.A1 + 0x2A);
        c.V0 = c.V0 + 0x1;
        memory.WriteU8(c.A1 + 0x4, (byte)(c.V0));
        c.V1 = memory.ReadU8(c.A1 + 0x4);
        memory.WriteU8(c.A1 + 0x2A, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x1E, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x12, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x6, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x29, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x1D, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x11, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x5, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x28, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
        c.V0 = 0x000000FF;
        if (c.V1 != c.V0) {
            c.V0 = 0x00000004;
            goto epilogue;
        }
        c.V0 = 0x00000004;
        memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S1 + 0x2C);
        advance_step:
        c.V0 = c.V0 + 0x1;
        memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
        goto epilogue;
        // Writes byte +0x2A minus 4 to all twelve bytes each call. Once the value is below 5,
        // 0x8003C8B8 becomes 1 and 0x80097400 becomes 0. Starting from 255, 63 calls bring it to
        // 3.
        L_801A4454:
        c.V1 = memory.ReadU32(c.S1 + 0x64);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = memory.ReadU8(c.A1 + 0x2A);
        c.V0 = c.V0 - 0x4;
        memory.WriteU8(c.A1 + 0x4, (byte)(c.V0));
        c.V1 = memory.ReadU8(c.A1 + 0x4);
        memory.WriteU8(c.A1 + 0x2A, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x1E, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x12, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x6, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x29, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x1D, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x11, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x5, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x28, (byte)(c.V0));
        memory.WriteU8(c.A1 + 0x1C, (byte)(c.V0));
        c.V1 = (c.V1 < 0x05) ? 1u : 0u;
        if (c.V1 == 0) {
            memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
        }
        else {
            memory.WriteU8(c.A1 + 0x10, (byte)(c.V0));
            c.V1 = 0x80040000;
            c.V1 = memory.ReadU32(c.V1 - 0x38A0);
            c.V0 = 0x00000001;
            c.At = 0x80040000;
            memory.WriteU32(c.At - 0x3748, c.V0);
            c.At = 0x80090000;
            memory.WriteU32(c.At + 0x7400, 0x00000000);
            // 0x800978B4 becomes 5 when the word at 0x8003C760 is below 0x737 and 3 otherwise;
            // then 0x8003C734 = 9, 0x80073060 = 0 and the step advances.
            c.V1 = (c.V1 < 0x737) ? 1u : 0u;
            if (c.V1 != 0) {
                c.V0 = 0x00000005;
            }
            else {
                c.V0 = 0x00000005;
                c.V0 = 0x00000003;
            }
            c.At = 0x80090000;
            memory.WriteU32(c.At + 0x78B4, c.V0);
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            c.V0 = 0x00000009;
            c.At = 0x80040000;
            memory.WriteU32(c.At - 0x38CC, c.V0);
            c.At = 0x80070000;
            memory.WriteU32(c.At + 0x3060, 0x00000000);
            c.V1 = c.V1 + 0x1;
            memory.WriteU16(c.S1 + 0x2C, (ushort)(c.V1));
        }
        // Exit for the blocks after L_801A3608: restores RA, S1 and S0 from +0x18, +0x14 and +0x10
        // and adds 0x20 to SP.
        epilogue:
        c.RA = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }

    /// <summary>The script-aware copy of SoTN_rbo6.RBO6_EntityMessageBox_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool RBO6_EntityMessageBox(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("rbo6", m, false))
        {
            return true;
        }

        RBO6_EntityMessageBox_Body(c, m);
        return false;
    }

    /// <summary>
    /// Drives the message-box entity passed in A0, kept in S0, by its step at +44 (0x2C), 0 to 4,
    /// through the table at 0x8019D064 (0x801A0000 minus 12188). The entity holds width and height
    /// at +128 and +130, the text pointer at +124, a counter at +134 and a lifetime at +48.
    /// </summary>
    private static void RBO6_EntityMessageBox_Body(CpuContext c, IMemory m)
    {
        var psm = new ScriptMemory(m, "rbo6", 0x801B3F50u, true);
        c.SP = (c.SP - 80);
        psm.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        psm.WriteU32(c.SP + 72, c.RA);
        psm.WriteU32(c.SP + 68, c.S3);
        psm.WriteU32(c.SP + 64, c.S2);
        psm.WriteU32(c.SP + 60, c.S1);

        uint checkU32_94040;
        // Steps 5 and above go straight to the exit.
        c.V1 = psm.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        checkU32_94040 = c.V0;
        c.V0 = c.V1 << 2;
        if (checkU32_94040 == 0) goto L_Return;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        c.V0 = psm.ReadU32(c.At - 12188);
        uint jumpTarget = c.V0;
        if (jumpTarget <= 0x801AC2B8) {
            if (jumpTarget == 0x801AC1D4) goto L_801AC1D4;
            if (jumpTarget == 0x801AC2B8) goto L_801AC2B8;
        } else {
            if (jumpTarget == 0x801AC494) goto L_801AC494;
            if (jumpTarget == 0x801AC56C) goto L_801AC56C;
            if (jumpTarget == 0x801AC670) goto L_801AC670;
        }
        // A table word that matches no block below is handed to Dispatcher.Call and this routine
        // returns.
        Dispatcher.Call(c, m, c.V0);
        return;
    // RBO6_InitializeEntity with 0x801804D4 (0x80180000 plus 1236); bit 0x10000 of +52 is set and
    // bit 0x8000000 flipped, and a lifetime of 0 at +48 becomes 0x60.
    L_801AC1D4:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 1236;
        c.RA = 0x801AC1E4;
        SoTN_rbo6.RBO6_InitializeEntity(c, m);
        c.V1 = 0x10000;
        c.V0 = psm.ReadU32(c.S0 + 52);
        c.A0 = psm.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        psm.WriteU32(c.S0 + 52, c.V0);
        if (c.A0 != 0) goto L_AllocPrims;
        c.V0 = 0x60;
        psm.WriteU16(c.S0 + 48, (ushort)(c.V0));
    L_AllocPrims:
        c.A0 = 0x4;
        c.V0 = 0x80040000;
        c.V0 = psm.ReadU32(c.V0 - 14408);
        c.A1 = 0x3;
        c.RA = 0x801AC224;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)(c.V0) >> 16);
        c.V0 = c.A0 << 1;
        if (c.A0 != 0xFFFFFFFF) goto L_PrimsAllocated;
        psm.WriteU16(c.S0 + 44, (ushort)0);
        goto L_Return;
    // Success: the first record is index*52 + 0x80086FEC, the index goes to +100, bit 0x800000 is
    // set in +52, and every record in the chain gets +50 (0x32) = 8.
    L_PrimsAllocated:
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = psm.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        psm.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        psm.WriteU32(c.S0 + 52, c.V0);
        if (c.A1 == 0) goto L_ReadSize;
        c.V0 = 0x8;
    L_HidePrims:
        Interrupts.Poll(c, m);
        psm.WriteU16(c.A1 + 50, (ushort)(c.V0));
        c.A1 = psm.ReadU32(c.A1);
        if (c.A1 != 0) goto L_HidePrims;
    // The text begins with two size bytes: width to +128, height to +130, and the pointer at +124
    // moves past both.
    L_ReadSize:
        c.A0 = psm.ReadU32(c.S0 + 124);
        c.V0 = psm.ReadU8(c.A0);
        psm.WriteU16(c.S0 + 128, (ushort)(c.V0));
        c.V0 = psm.ReadU32(c.S0 + 124);
        c.V1 = psm.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        psm.WriteU32(c.S0 + 124, c.V0);
        psm.WriteU16(c.S0 + 130, (ushort)(c.V1));
        goto L_Return;
    // Clears four halfwords' worth of area (0, 0x180, 0x40, height) through DialogueGlyphs.Clear,
    // then sets up every record of the chain; A2 counts records and A0 holds 0x80.
    L_801AC2B8:
        c.A0 = c.SP + 32;
        c.A1 = 0x0;
        c.A2 = 0x0;
        c.V0 = 0x180;
        psm.WriteU16(c.SP + 34, (ushort)(c.V0));
        c.V0 = 0x40;
        psm.WriteU16(c.SP + 32, (ushort)0);
        psm.WriteU16(c.SP + 36, (ushort)(c.V0));
        c.V0 = psm.ReadU16(c.S0 + 130);
        c.A3 = 0x0;
        psm.WriteU16(c.SP + 38, (ushort)(c.V0));
        c.RA = 0x801AC2E8;
        DialogueGlyphs.Clear(c, psm);
        c.V1 = psm.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0x0;
        if (c.A1 == 0) goto L_NextState;
        c.A0 = 0x80;
    // Record 0: byte +7 = 6, +26 = 0x10, +8 = entity +2 minus width/2, +10 = entity +6 minus
    // height/2, bytes +12 = 0 and +13 = 0x80, +24 = width, +25 = height, +14 = 0x1A1, +38 = 0x1FD,
    // +50 = 8. With +2 = 128 and width 96, +8 is 80.
    L_SetupPrim:
        Interrupts.Poll(c, m);
        c.V0 = 0x3;
        if (c.A2 != 0) goto L_SetupBorder;
        c.V0 = 0x6;
        psm.WriteU8(c.A1 + 7, (byte)(c.V0));
        c.V0 = 0x10;
        psm.WriteU16(c.A1 + 26, (ushort)(c.V0));
        c.V0 = psm.ReadU16(c.S0 + 128);
        c.V1 = psm.ReadU16(c.S0 + 2);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        psm.WriteU16(c.A1 + 8, (ushort)(c.V1));
        c.V0 = psm.ReadU16(c.S0 + 130);
        c.V1 = psm.ReadU16(c.S0 + 6);
        psm.WriteU8(c.A1 + 12, (byte)0);
        psm.WriteU8(c.A1 + 13, (byte)(c.A0));
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        psm.WriteU16(c.A1 + 10, (ushort)(c.V1));
        c.V0 = psm.ReadU8(c.S0 + 128);
        psm.WriteU8(c.A1 + 24, (byte)(c.V0));
        c.V1 = psm.ReadU8(c.S0 + 130);
        c.V0 = 0x1A1;
        psm.WriteU16(c.A1 + 14, (ushort)(c.V0));
        c.V0 = 0x1FD;
        psm.WriteU16(c.A1 + 38, (ushort)(c.V0));
        c.V0 = 0x8;
        psm.WriteU16(c.A1 + 50, (ushort)(c.V0));
        psm.WriteU8(c.A1 + 25, (byte)(c.V1));
        goto L_NextPrim;
    // Other records: byte +7 = 3, +8 and +32 = entity +2 minus width/2 minus 4, +20 and +44 =
    // entity +2 plus width/2 plus 4 (128 and 96 give 76 and 180), and all twelve bytes +4 to +42
    // are cleared.
    L_SetupBorder:
        psm.WriteU8(c.A1 + 7, (byte)(c.V0));
        c.V1 = psm.ReadU16(c.S0 + 128);
        c.V0 = psm.ReadU16(c.S0 + 2);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4;
        psm.WriteU16(c.A1 + 32, (ushort)(c.V0));
        psm.WriteU16(c.A1 + 8, (ushort)(c.V0));
        c.V1 = psm.ReadU16(c.S0 + 128);
        c.V0 = psm.ReadU16(c.S0 + 2);
        psm.WriteU8(c.A1 + 40, (byte)0);
        psm.WriteU8(c.A1 + 28, (byte)0);
        psm.WriteU8(c.A1 + 16, (byte)0);
        psm.WriteU8(c.A1 + 4, (byte)0);
        psm.WriteU8(c.A1 + 41, (byte)0);
        psm.WriteU8(c.A1 + 29, (byte)0);
        psm.WriteU8(c.A1 + 17, (byte)0);
        psm.WriteU8(c.A1 + 5, (byte)0);
        psm.WriteU8(c.A1 + 42, (byte)0);
        psm.WriteU8(c.A1 + 30, (byte)0);
        psm.WriteU8(c.A1 + 18, (byte)0);
        psm.WriteU8(c.A1 + 6, (byte)0);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4;
        psm.WriteU16(c.A1 + 44, (ushort)(c.V0));
        psm.WriteU16(c.A1 + 20, (ushort)(c.V0));
        c.V0 = 0x1;
        // Record 1 gets 0x80 in bytes +6, +18, +30 and +42 and all four of +10, +22, +34, +46 at
        // entity +6 minus height/2 minus 4. Later records get 0x80 in +5, +17, +29, +41 and entity
        // +6 plus height/2 plus 4.
        if (c.A2 != c.V0) goto L_BorderBottom;
        c.V1 = psm.ReadU16(c.S0 + 130);
        c.V0 = psm.ReadU16(c.S0 + 6);
        psm.WriteU8(c.A1 + 42, (byte)(c.A0));
        psm.WriteU8(c.A1 + 30, (byte)(c.A0));
        psm.WriteU8(c.A1 + 18, (byte)(c.A0));
        psm.WriteU8(c.A1 + 6, (byte)(c.A0));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4;
        goto L_BorderY;
    L_BorderBottom:
        c.V1 = psm.ReadU16(c.S0 + 130);
        c.V0 = psm.ReadU16(c.S0 + 6);
        psm.WriteU8(c.A1 + 41, (byte)(c.A0));
        psm.WriteU8(c.A1 + 29, (byte)(c.A0));
        psm.WriteU8(c.A1 + 17, (byte)(c.A0));
        psm.WriteU8(c.A1 + 5, (byte)(c.A0));
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4;
    L_BorderY:
        psm.WriteU16(c.A1 + 46, (ushort)(c.V0));
        psm.WriteU16(c.A1 + 34, (ushort)(c.V0));
        psm.WriteU16(c.A1 + 22, (ushort)(c.V0));
        psm.WriteU16(c.A1 + 10, (ushort)(c.V0));
        // Each of these ends with +38 = 0x1FC and +50 = 0x11; the walk stops at a zero link and
        // the step advances.
        c.V0 = 0x1FC;
        psm.WriteU16(c.A1 + 38, (ushort)(c.V0));
        c.V0 = 0x11;
        psm.WriteU16(c.A1 + 50, (ushort)(c.V0));
    L_NextPrim:
        c.A1 = psm.ReadU32(c.A1);
        if (c.A1 == 0) goto L_PrimsDone;
        c.A2 = c.A2 + 0x1;
        goto L_SetupPrim;
    L_PrimsDone:
        c.A2 = c.A2 + 0x1;
    L_NextState:
        c.V0 = psm.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 0x1;
        goto L_SetState;
    // Clears (width/2)*height bytes of the buffer at 0x8007EFE4 (0x80080000 minus 4124), then
    // renders the text into it. Width 96 and height 24 clear 1152 bytes.
    L_801AC494:
        c.V0 = psm.ReadU16(c.S0 + 128);
        c.V1 = psm.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long byteCount = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)byteCount;
        c.HI = (uint)(byteCount >> 32);
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = psm.ReadU32(c.S0 + 124);
        c.A2 = 0x0;
        c.V0 = c.LO;
        psm.WriteU16(c.SP + 40, (ushort)0);
        // A product of zero or less skips the clearing loop; the limit is recomputed from +128 and
        // +130 on each pass.
        if ((int)c.V0 <= 0) goto L_TextStart;
    L_ClearBuffer:
        Interrupts.Poll(c, m);
        psm.WriteU8(c.S1, (byte)0);
        c.V0 = psm.ReadU16(c.S0 + 128);
        c.V1 = psm.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long byteLimit = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)byteLimit;
        c.HI = (uint)(byteLimit >> 32);
        c.A2 = c.A2 + 0x1;
        c.V0 = c.LO;
        c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0) goto L_BufferCleared;
        c.S1 = c.S1 + 0x1;
        goto L_ClearBuffer;
    L_BufferCleared:
        c.S1 = c.S1 + 0x1;
        c.S1 = c.S2;
    L_TextStart:
        c.S3 = 0x1;
    // Byte 0 ends the text. Byte 1 moves the write point to the buffer start plus width*8 and
    // clears the halfword at SP+40: width 96 gives 768, which is 16 rows of 48 bytes.
    L_NextChar:
        Interrupts.Poll(c, m);
        c.V0 = psm.ReadU8(c.A0);
        c.A1 = 0x0;
        if (c.V0 == 0) goto L_TextDone;
        c.A1 = c.SP + 40;
        if (c.V0 != c.S3) goto L_BlitChar;
        c.V0 = psm.ReadU16(c.S0 + 128);
        c.A0 = c.A0 + 0x1;
        psm.WriteU16(c.SP + 40, (ushort)0);
        c.V0 = c.V0 << 3;
        c.S1 = c.S2 + c.V0;
        goto L_NextChar;
    // Any other byte goes to RBO6_BlitChar with A0 = text address, A1 = SP+40, A2 = write point
    // and A3 = width/2; the V0 it returns becomes the next text address.
    L_BlitChar:
        c.A3 = psm.ReadU16(c.S0 + 128);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 0x801AC534;
        SoTN_rbo6.RBO6_BlitChar(c, m);
        c.A0 = c.V0;
        goto L_NextChar;
    // Hands the buffer to SoTN_main.LoadTPage with A1 = A2 = A3 = 0 and 0x180, width and height at
    // SP+16, +20 and +24, then resets +134 and advances the step.
    L_TextDone:
        c.A0 = c.S2;
        c.V0 = 0x180;
        psm.WriteU32(c.SP + 16, c.V0);
        c.V0 = psm.ReadU16(c.S0 + 128);
        c.A2 = 0x0;
        psm.WriteU32(c.SP + 20, c.V0);
        c.V0 = psm.ReadU16(c.S0 + 130);
        c.A3 = 0x0;
        psm.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801AC564;
        SoTN_main.LoadTPage(c, m);
        goto L_ResetTimer;
    // Counts +134 up and moves the records after the first. Here d = (height + 8)*count/8, rounded
    // toward zero. Height 24 at count 3 gives d = 12, and at count 8 d is height + 8.
    L_801AC56C:
        c.V0 = psm.ReadU16(c.S0 + 134);
        c.V1 = psm.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 0x1;
        psm.WriteU16(c.S0 + 134, (ushort)(c.V0));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        // The word at the first record's address is its link, so the walk starts at the second
        // record.
        c.A1 = psm.ReadU32(c.At + 28652);
        c.A2 = 0x0;
        if (c.A1 == 0) goto L_CheckOpened;
    L_OpenPrim:
        Interrupts.Poll(c, m);
        // The second record's +34 and +46 move to its +10 plus d and bytes +6 and +18 drop by 16.
        // The rest move +10 and +22 to their +34 minus d and drop bytes +29 and +41 by 16. From
        // 0x80, eight drops reach 0.
        if (c.A2 != 0) goto L_OpenBorder;
        c.V0 = psm.ReadU16(c.S0 + 130);
        c.V1 = psm.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 0x8;
        long topSpread = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)topSpread;
        c.HI = (uint)(topSpread >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
        c.V0 = (uint)((int)(c.V0) >> 3);
        c.V1 = psm.ReadU16(c.A1 + 10);
        c.A0 = psm.ReadU8(c.A1 + 18);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 - 0x10;
        psm.WriteU16(c.A1 + 46, (ushort)(c.V1));
        psm.WriteU16(c.A1 + 34, (ushort)(c.V1));
        psm.WriteU8(c.A1 + 18, (byte)(c.A0));
        psm.WriteU8(c.A1 + 6, (byte)(c.A0));
        goto L_NextOpenPrim;
    L_OpenBorder:
        c.V0 = psm.ReadU16(c.S0 + 130);
        c.V1 = psm.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 0x8;
        long borderSpread = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)borderSpread;
        c.HI = (uint)(borderSpread >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
        c.V0 = (uint)((int)(c.V0) >> 3);
        c.V1 = psm.ReadU16(c.A1 + 34);
        c.A0 = psm.ReadU8(c.A1 + 41);
        c.V1 = c.V1 - c.V0;
        c.A0 = c.A0 - 0x10;
        psm.WriteU16(c.A1 + 22, (ushort)(c.V1));
        psm.WriteU16(c.A1 + 10, (ushort)(c.V1));
        psm.WriteU8(c.A1 + 41, (byte)(c.A0));
        psm.WriteU8(c.A1 + 29, (byte)(c.A0));
    L_NextOpenPrim:
        c.A1 = psm.ReadU32(c.A1);
        if (c.A1 == 0) goto L_OpenPrimsDone;
        c.A2 = c.A2 + 0x1;
        goto L_OpenPrim;
    L_OpenPrimsDone:
        c.A2 = c.A2 + 0x1;
    L_CheckOpened:
        c.V1 = psm.ReadU16(c.S0 + 134);
        c.V0 = 0x8;
        // Count 8 resets +134 and advances the step; smaller counts leave the step for the next
        // call.
        if (c.V1 != c.V0) goto L_Return;
    L_ResetTimer:
        c.V0 = psm.ReadU16(c.S0 + 44);
        psm.WriteU16(c.S0 + 134, (ushort)0);
        c.V0 = c.V0 + 0x1;
    L_SetState:
        psm.WriteU16(c.S0 + 44, (ushort)(c.V0));
        goto L_Return;
    // Clears +50 (0x32) of the first record, counts +134 up and destroys the entity once the count
    // passes the lifetime at +48; with the default 0x60 that is on the 97th call.
    L_801AC670:
        c.V1 = psm.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        psm.WriteU16(c.At + 28702, (ushort)0);
        c.V0 = psm.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 0x1;
        psm.WriteU16(c.S0 + 134, (ushort)(c.V0));
        c.V1 = psm.ReadU16(c.S0 + 134);
        c.V0 = psm.ReadU16(c.S0 + 48);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0) goto L_Return;
        c.A0 = c.S0;
        c.RA = 0x801AC6C8;
        SoTN_rbo6.DestroyEntity_rbo6(c, m);
    L_Return:
        c.RA = psm.ReadU32(c.SP + 72);
        c.S3 = psm.ReadU32(c.SP + 68);
        c.S2 = psm.ReadU32(c.SP + 64);
        c.S1 = psm.ReadU32(c.SP + 60);
        c.S0 = psm.ReadU32(c.SP + 56);
        c.SP = (c.SP + 80);
    }

    /// <summary>The script-aware copy of SoTN_rbo6.func_801AB5A0_rbo6_Impl: the same steps, reading the script through ScriptMemory.</summary>
    public static bool func_801AB5A0_rbo6(CpuContext context, IMemory rdram)
    {
        if (!ScriptMemory.Enabled("rbo6", rdram, false))
        {
            return true;
        }

        func_801AB5A0_rbo6_Body(context, rdram);
        return false;
    }

    /// <summary>
    /// Drives the entity passed in A0, kept in S1, by its step at +0x2C (0 to 9) through the table
    /// at 0x8019D03C, with S4 = +0x30 &amp; 0x7FFF as its id. After the step block, steps 0 and 1
    /// run RBO6_BlinkItem and start a small record every fifth call. Every step then moves and
    /// fades those records from the fourth record of the chain on.
    /// </summary>
    private static void func_801AB5A0_rbo6_Body(CpuContext context, IMemory rdram)
    {
        var mem = new ScriptMemory(rdram, "rbo6", 0x801B3F50u, true);
        context.SP = context.SP - 0x50;
        mem.WriteU32(context.SP + 0x34, context.S1);
        context.S1 = context.A0;
        mem.WriteU32(context.SP + 0x48, context.RA);
        mem.WriteU32(context.SP + 0x44, context.S5);
        mem.WriteU32(context.SP + 0x40, context.S4);
        mem.WriteU32(context.SP + 0x3C, context.S3);
        mem.WriteU32(context.SP + 0x38, context.S2);
        mem.WriteU32(context.SP + 0x30, context.S0);
        // The id is +0x30 without bit 15, taken before the step is read.
        context.V0 = mem.ReadU16(context.S1 + 0x30);
        context.V1 = mem.ReadU16(context.S1 + 0x2C);
        // A step from 1 to 4 becomes 5 when byte +0x48 is nonzero.
        if (context.V1 == 0)
        {
            context.S4 = context.V0 & 0x7FFF;
        }
        else
        {
            context.S4 = context.V0 & 0x7FFF;
            context.V0 = (uint)(context.V1 < 5 ? 1 : 0);
            if (context.V0 != 0)
            {
                context.V0 = mem.ReadU8(context.S1 + 0x48);
                if (context.V0 == 0)
                {
                    context.V0 = 5;
                }
                else
                {
                    context.V0 = 5;
                    mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
                    context.V1 = mem.ReadU16(context.S1 + 0x2C);
                }
            }
        }
        // Steps 10 and above skip the switch and go straight to the tail.
        context.V0 = (uint)(context.V1 < 0xA ? 1 : 0);
        if (context.V0 == 0)
        {
            context.V0 = context.V1 << 2;
        }
        else
        {
            context.V0 = context.V1 << 2;
            context.At = 0x801A0000;
            context.At = context.At + context.V0;
            context.V0 = mem.ReadU32(context.At - 0x2FC4);
            switch (context.V0)
            {
                // Setup. If bit 0 of the byte at 0x80097964 + id is set, the entity is destroyed
                // and the routine returns at once.
                case 0x801AB624:
                    context.V0 = context.S4 & 0xFFFF;
                    context.At = 0x80090000;
                    context.At = context.At + context.V0;
                    context.V0 = mem.ReadU8(context.At + 0x7964);
                    context.V0 = context.V0 & 0x1;
                    if (context.V0 != 0)
                    {
                        context.A0 = context.S1;
                        context.RA = 0x801ABD6C;
                        SoTN_rbo6.DestroyEntity_rbo6(context, rdram);
                        RestoreFrame();
                        return;
                    }
                    // Otherwise RBO6_InitializeEntity with 0x801804D4 runs, and then the halfword
                    // array at 0x801B4004 is searched for its first zero entry.
                    context.A0 = 0x80180000;
                    context.A0 = context.A0 + 0x4D4;
                    context.S0 = 0;
                    context.RA = 0x801AB654;
                    SoTN_rbo6.RBO6_InitializeEntity(context, rdram);
                    context.S5 = 0x801B0000;
                    context.S5 = context.S5 + 0x4004;
                    context.V0 = context.S0 << 16;
                    // (S0 << 16) >> 15 is the entry offset. The search stops at a zero entry or
                    // when the index reaches 31, so index 31 means no entry is free.
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        context.V0 = (uint)((int)context.V0 >> 15);
                        context.V0 = context.V0 + context.S5;
                        context.V0 = mem.ReadU16(context.V0);
                        if (context.V0 == 0)
                        {
                            context.V0 = context.S0 + 1;
                            break;
                        }
                        context.V0 = context.S0 + 1;
                        context.S0 = context.V0;
                        context.V0 = context.V0 << 16;
                        context.V0 = (uint)((int)context.V0 >> 16);
                        context.V0 = (uint)((int)context.V0 < 0x1F ? 1 : 0);
                        if (context.V0 == 0)
                        {
                            break;
                        }
                        context.V0 = context.S0 << 16;
                    }
                    context.V0 = context.S0 << 16;
                    context.S3 = (uint)((int)context.V0 >> 16);
                    context.V0 = (uint)((int)context.S3 < 0x1F ? 1 : 0);
                    bool primAllocated = false;
                    // No free entry, or -1 from the routine at 0x8003C7B8 (A0 = 4, A1 = 7), sets
                    // the step to 0 so the next call tries again.
                    if (context.V0 == 0)
                    {
                        context.A0 = 4;
                    }
                    else
                    {
                        context.A0 = 4;
                        context.V0 = 0x80040000;
                        context.V0 = mem.ReadU32(context.V0 - 0x3848);
                        context.A1 = 7;
                        context.RA = 0x801AB6B8;
                        Dispatcher.Call(context, rdram, context.V0);
                        context.V0 = context.V0 << 16;
                        context.S2 = (uint)((int)context.V0 >> 16);
                        context.V0 = 0xFFFFFFFF;
                        primAllocated = context.S2 != context.V0;
                        context.V1 = 0x800000;
                    }
                    if (!primAllocated)
                    {
                        mem.WriteU16(context.S1 + 0x2C, 0);
                        RestoreFrame();
                        return;
                    }
                    // Keeps the record index at +0x64 and the entry number at +0x8C, sets bit
                    // 0x800000 in +0x34, and claims the entry by writing 0x10 to it.
                    context.V0 = mem.ReadU32(context.S1 + 0x34);
                    mem.WriteU32(context.S1 + 0x64, context.S2);
                    mem.WriteU16(context.S1 + 0x8C, (ushort)context.S0);
                    context.V0 = context.V0 | context.V1;
                    mem.WriteU32(context.S1 + 0x34, context.V0);
                    context.V0 = context.S3 << 1;
                    context.V0 = context.V0 + context.S5;
                    context.V1 = 0x10;
                    mem.WriteU16(context.V0, (ushort)context.V1);
                    // Calls the routine at 0x8003C82C with the halfwords at +8 and +0xA of the
                    // id's 16-byte entry, in the table whose address is the word at 0x8003C850,
                    // and the entry number in A2.
                    context.V1 = 0x80040000;
                    context.V1 = mem.ReadU32(context.V1 - 0x37B0);
                    context.V0 = context.S4 << 4;
                    context.V0 = context.V0 + context.V1;
                    context.A0 = mem.ReadU16(context.V0 + 0x8);
                    context.A1 = mem.ReadU16(context.V0 + 0xA);
                    context.V0 = 0x80040000;
                    context.V0 = mem.ReadU32(context.V0 - 0x37D4);
                    context.A2 = context.S3;
                    context.RA = 0x801AB724;
                    Dispatcher.Call(context, rdram, context.V0);
                    context.V0 = context.S2 << 1;
                    context.V0 = context.V0 + context.S2;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.S2;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A2 = context.V0 + context.V1;
                    if (context.A2 == 0)
                    {
                        context.A3 = 0;
                    }
                    else
                    {
                        // The first record's bytes come from the entry number n. +0xC and +0x24 =
                        // (n & 7) << 4 | 1, +0x18 and +0x30 = that | 0xF, +0xD and +0x19 = (n &
                        // 0x18) << 1 | 0x81, +0x25 and +0x31 = that | 0x8F, and +0xE = n + 0x1D0.
                        // n = 10 gives 0x21, 0x2F, 0x91, 0x9F and 0x1DA.
                        context.A3 = 0;
                        context.T3 = 8;
                        context.T2 = 0x1A;
                        context.T1 = context.S0 + 0x1D0;
                        context.V1 = context.S0;
                        context.V0 = context.V1 & 7;
                        context.V0 = context.V0 << 4;
                        context.T0 = context.V0 | 1;
                        context.A1 = context.V0 | 0xF;
                        context.V1 = context.V1 & 0x18;
                        context.V1 = context.V1 << 1;
                        context.A0 = context.V1 | 0x81;
                        context.V1 = context.V1 | 0x8F;
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            // Record 0 also gets +0x1A = 0x1A and +0x32 = 6; later records get
                            // +0x32 = 8. Every record gets +0x26 = 0x7E, and the walk ends at a
                            // zero link.
                            if (context.A3 == 0)
                            {
                                context.V0 = 6;
                                mem.WriteU16(context.A2 + 0x1A, (ushort)context.T2);
                                mem.WriteU16(context.A2 + 0xE, (ushort)context.T1);
                                mem.WriteU8(context.A2 + 0x24, (byte)context.T0);
                                mem.WriteU8(context.A2 + 0xC, (byte)context.T0);
                                mem.WriteU8(context.A2 + 0x30, (byte)context.A1);
                                mem.WriteU8(context.A2 + 0x18, (byte)context.A1);
                                mem.WriteU8(context.A2 + 0x19, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0xD, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x31, (byte)context.V1);
                                mem.WriteU8(context.A2 + 0x25, (byte)context.V1);
                                mem.WriteU16(context.A2 + 0x32, (ushort)context.V0);
                            }
                            else
                            {
                                context.V0 = 6;
                                mem.WriteU16(context.A2 + 0x32, (ushort)context.T3);
                            }
                            context.V0 = 0x7E;
                            mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                            context.A2 = mem.ReadU32(context.A2);
                            if (context.A2 == 0)
                            {
                                break;
                            }
                            context.A3 = context.A3 + 1;
                        }
                        context.A3 = context.A3 + 1;
                    }
                    // Motion state: halfword +4 = 0x8000, word +0xC = 0x4000, +0x90 = 0x40 calls
                    // per swing and +0x94 = -0x200 added each call.
                    context.V0 = 0xFFFF8000;
                    mem.WriteU16(context.S1 + 0x04, (ushort)context.V0);
                    context.V0 = 0x4000;
                    mem.WriteU32(context.S1 + 0xC, context.V0);
                    context.V0 = 0x40;
                    mem.WriteU16(context.S1 + 0x90, (ushort)context.V0);
                    context.V0 = 0xFFFFFE00;
                    mem.WriteU32(context.S1 + 0x94, context.V0);
                    break;
                // Adds +0x94 to +0xC each call, and when the +0x90 counter reaches 0 it is set
                // back to 0x40 and +0x94 is negated. From 0x4000, 64 calls of -0x200 reach -0x4000
                // and the next 64 bring it back.
                case 0x801AB7F4:
                    context.V0 = mem.ReadU32(context.S1 + 0xC);
                    context.V1 = mem.ReadU16(context.S1 + 0x90);
                    context.A0 = mem.ReadU32(context.S1 + 0x94);
                    context.V1 = context.V1 - 1;
                    context.V0 = context.V0 + context.A0;
                    mem.WriteU16(context.S1 + 0x90, (ushort)context.V1);
                    context.V1 = context.V1 & 0xFFFF;
                    if (context.V1 != 0)
                    {
                        mem.WriteU32(context.S1 + 0xC, context.V0);
                    }
                    else
                    {
                        mem.WriteU32(context.S1 + 0xC, context.V0);
                        context.V0 = mem.ReadU32(context.S1 + 0x94);
                        context.V1 = 0x40;
                        mem.WriteU16(context.S1 + 0x90, (ushort)context.V1);
                        context.V0 = 0u - context.V0;
                        mem.WriteU32(context.S1 + 0x94, context.V0);
                    }
                    // After func_801A8C88 the entity's entry in the 0x801B4004 array, numbered by
                    // +0x8C, is set to 0x10 again.
                    context.RA = 0x801AB834;
                    SoTN_rbo6.func_801A8C88(context, rdram);
                    context.V0 = (uint)((short)mem.ReadU16(context.S1 + 0x8C));
                    context.V1 = 0x10;
                    context.V0 = context.V0 << 1;
                    context.At = 0x801B0000;
                    context.At = context.At + context.V0;
                    mem.WriteU16(context.At + 0x4004, (ushort)context.V1);
                    break;
                // Calls the routine at 0x8003C848 with the id and 0x2000.
                case 0x801AB854:
                    context.S0 = context.S4 & 0xFFFF;
                    context.A0 = context.S0;
                    context.V0 = 0x80040000;
                    context.V0 = mem.ReadU32(context.V0 - 0x37B8);
                    context.A1 = 0x2000;
                    context.RA = 0x801AB870;
                    Dispatcher.Call(context, rdram, context.V0);
                    context.V0 = (uint)(context.S0 < 0x16 ? 1 : 0);
                    if (context.V0 != 0)
                    {
                        context.A0 = context.SP + 0x20;
                    }
                    else
                    {
                        context.A0 = context.SP + 0x20;
                        context.V0 = (uint)(context.S0 < 0x14 ? 1 : 0);
                        if (context.V0 != 0)
                        {
                            context.At = 0x80090000;
                            context.At = context.At + context.S0;
                            context.V0 = mem.ReadU8(context.At + 0x7964);
                            context.V0 = context.V0 ^ 2;
                            context.At = 0x80090000;
                            context.At = context.At + context.S0;
                            mem.WriteU8(context.At + 0x7964, (byte)context.V0);
                        }
                    }
                    // Sets bit 0x10000 in +0x34 and clears 0, 0x100, 0x40, 0x10 through
                    // DialogueGlyphs.Clear.
                    context.A1 = 0;
                    context.A2 = 0;
                    context.A3 = 0;
                    context.V0 = mem.ReadU32(context.S1 + 0x34);
                    context.V1 = 0x10000;
                    context.V0 = context.V0 | context.V1;
                    mem.WriteU32(context.S1 + 0x34, context.V0);
                    context.V0 = 0x100;
                    mem.WriteU16(context.SP + 0x22, (ushort)context.V0);
                    context.V0 = 0x40;
                    mem.WriteU16(context.SP + 0x24, (ushort)context.V0);
                    context.V0 = 0x10;
                    mem.WriteU16(context.SP + 0x20, 0);
                    mem.WriteU16(context.SP + 0x26, (ushort)context.V0);
                    context.RA = 0x801AB8E4;
                    DialogueGlyphs.Clear(context, mem);
                    context.A3 = 0;
                    context.T0 = 0x10;
                    context.A0 = 0x80;
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.A1 = 0xA7;
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A2 = context.V0 + context.V1;
                    // Sets up three records from the entity's first. Record 0: byte +7 = 6, +8 =
                    // 0x10, +0xA = 0xA0, bytes +0xC and +0xD = 0, +0x18 = 0xF0, +0x19 = 0x10,
                    // +0x1A = 0x10, +0xE = 0x1A1, +0x26 = 0x1FE and +0x32 = 8.
                    do
                    {
                        Interrupts.Poll(context, rdram);
                        if (context.A3 == 0)
                        {
                            context.V0 = 6;
                            mem.WriteU8(context.A2 + 0x7, (byte)context.V0);
                            context.V0 = 0xA0;
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.V0);
                            context.V0 = 0xF0;
                            mem.WriteU8(context.A2 + 0x18, (byte)context.V0);
                            context.V0 = 0x1A1;
                            mem.WriteU16(context.A2 + 0xE, (ushort)context.V0);
                            context.V0 = 0x1FE;
                            mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                            context.V0 = 0x8;
                            mem.WriteU16(context.A2 + 0x1A, (ushort)context.T0);
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.T0);
                            mem.WriteU8(context.A2 + 0xC, 0);
                            mem.WriteU8(context.A2 + 0xD, 0);
                            mem.WriteU8(context.A2 + 0x19, (byte)context.T0);
                        }
                        else
                        {
                            // Records 1 and 2: byte +7 = 3, the four horizontal halfwords 0x80 and
                            // the four vertical ones 0xA7, and the twelve bytes 0 except 0x80 in
                            // +6, +0x12, +0x1E, +0x2A for record 1 and +5, +0x11, +0x1D, +0x29 for
                            // record 2. Both get +0x26 = 0x1FD and +0x32 = 0x11, and then the step
                            // advances.
                            context.V0 = 3;
                            mem.WriteU8(context.A2 + 0x7, (byte)context.V0);
                            context.V0 = 1;
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.A0);
                            mem.WriteU16(context.A2 + 0x2E, (ushort)context.A1);
                            mem.WriteU16(context.A2 + 0x22, (ushort)context.A1);
                            mem.WriteU16(context.A2 + 0x16, (ushort)context.A1);
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.A1);
                            mem.WriteU8(context.A2 + 0x28, 0);
                            mem.WriteU8(context.A2 + 0x1C, 0);
                            mem.WriteU8(context.A2 + 0x10, 0);
                            mem.WriteU8(context.A2 + 0x4, 0);
                            mem.WriteU8(context.A2 + 0x29, 0);
                            mem.WriteU8(context.A2 + 0x1D, 0);
                            mem.WriteU8(context.A2 + 0x11, 0);
                            mem.WriteU8(context.A2 + 0x5, 0);
                            mem.WriteU8(context.A2 + 0x2A, 0);
                            mem.WriteU8(context.A2 + 0x1E, 0);
                            mem.WriteU8(context.A2 + 0x12, 0);
                            if (context.A3 != context.V0)
                            {
                                mem.WriteU8(context.A2 + 0x6, 0);
                                mem.WriteU8(context.A2 + 0x29, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x1D, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x11, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x5, (byte)context.A0);
                            }
                            else
                            {
                                mem.WriteU8(context.A2 + 0x6, 0);
                                mem.WriteU8(context.A2 + 0x2A, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x1E, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x12, (byte)context.A0);
                                mem.WriteU8(context.A2 + 0x6, (byte)context.A0);
                            }
                            context.V0 = 0x1FD;
                            mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                            context.V0 = 0x11;
                        }
                        mem.WriteU16(context.A2 + 0x32, (ushort)context.V0);
                        context.A2 = mem.ReadU32(context.A2);
                        context.A3 = context.A3 + 1;
                        context.V0 = (uint)((int)context.A3 < 3 ? 1 : 0);
                    } while (context.V0 != 0);
                    context.V0 = mem.ReadU16(context.S1 + 0x2C);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
                    break;
                // Clears 0xC00 bytes at 0x8007EFE4, A3 counting 0xBFF down past 0; 0xC00 is 16
                // rows of 0xC0 bytes.
                case 0x801ABA14:
                    context.S0 = 0;
                    context.S3 = 0x80080000;
                    context.S3 = context.S3 - 0x101C;
                    context.V0 = context.S3;
                    context.A0 = 0x80180000;
                    context.A0 = mem.ReadU32(context.A0 + 0x1238);
                    context.A3 = 0xBFF;
                    mem.WriteU16(context.SP + 0x28, 0);
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        mem.WriteU8(context.V0, 0);
                        context.A3 = context.A3 - 1;
                        if ((int)context.A3 < 0)
                        {
                            break;
                        }
                        context.V0 = context.V0 + 1;
                    }
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.SP + 0x28, 0);
                    context.S2 = context.S4 << 4;
                    // Renders two strings with RBO6_BlitChar at row width 0xC0. The first is at
                    // the word at 0x80181238, and at its 0 byte the second is taken from the first
                    // word of the id's 16-byte entry in the 0x8003C850 table. The second 0 ends
                    // the loop.
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        context.V0 = mem.ReadU8(context.A0);
                        if (context.V0 != 0)
                        {
                            context.A1 = context.SP + 0x28;
                        }
                        else
                        {
                            context.A1 = context.SP + 0x28;
                            if (context.S0 != 0)
                            {
                                context.S0 = 1;
                                break;
                            }
                            context.S0 = 1;
                            context.V0 = 0x80040000;
                            context.V0 = mem.ReadU32(context.V0 - 0x37B0);
                            context.V0 = context.S2 + context.V0;
                            context.A0 = mem.ReadU32(context.V0);
                            continue;
                        }
                        context.A2 = context.S3;
                        context.A3 = 0xC0;
                        context.RA = 0x801ABA8C;
                        SoTN_rbo6.RBO6_BlitChar(context, rdram);
                        context.A0 = context.V0;
                    }
                    // LoadTPage gets the buffer with A1 to A3 zero and 0x100, 0x180, 0x10 on the
                    // stack. Then +0x7C is cleared, +0x7E keeps the halfword RBO6_BlitChar left at
                    // SP+0x28, and the step advances.
                    context.A0 = context.S3;
                    context.A1 = 0;
                    context.A2 = 0;
                    context.A3 = 0;
                    context.V0 = 0x100;
                    mem.WriteU32(context.SP + 0x10, context.V0);
                    context.V0 = 0x180;
                    mem.WriteU32(context.SP + 0x14, context.V0);
                    context.V0 = 0x10;
                    mem.WriteU32(context.SP + 0x18, context.V0);
                    context.RA = 0x801ABAC0;
                    SoTN_main.LoadTPage(context, rdram);
                    context.V0 = mem.ReadU16(context.S1 + 0x2C);
                    mem.WriteU16(context.S1 + 0x7C, 0);
                    context.V1 = mem.ReadU16(context.SP + 0x28);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S1 + 0x7E, (ushort)context.V1);
                    mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
                    break;
                // Widens the second and third records for eight calls. The second: +0xA and +0x16
                // drop 4, +0x22 and +0x2E rise 2, +0x20 drops 3, +0x2C rises 3. The third: +0xA
                // and +0x16 drop 2, +0x22 and +0x2E rise 4, +8 drops 3, +0x14 rises 3.
                case 0x801ABADC:
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.A3 = 0;
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    context.A2 = mem.ReadU32(context.At + 0x6FEC);
                    do
                    {
                        Interrupts.Poll(context, rdram);
                        if (context.A3 == 0)
                        {
                            context.A0 = mem.ReadU16(context.A2 + 0x16);
                            context.A1 = mem.ReadU16(context.A2 + 0x2E);
                            context.V0 = mem.ReadU16(context.A2 + 0x20);
                            context.V1 = mem.ReadU16(context.A2 + 0x2C);
                            context.A0 = context.A0 - 4;
                            context.A1 = context.A1 + 2;
                            context.V0 = context.V0 - 3;
                            context.V1 = context.V1 + 3;
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.V1);
                        }
                        else
                        {
                            context.A0 = mem.ReadU16(context.A2 + 0x16);
                            context.A1 = mem.ReadU16(context.A2 + 0x2E);
                            context.V0 = mem.ReadU16(context.A2 + 0x8);
                            context.V1 = mem.ReadU16(context.A2 + 0x14);
                            context.A0 = context.A0 - 2;
                            context.A1 = context.A1 + 4;
                            context.V0 = context.V0 - 3;
                            context.V1 = context.V1 + 3;
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.V1);
                        }
                        mem.WriteU16(context.A2 + 0x16, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0xA, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.A1);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.A1);
                        context.A2 = mem.ReadU32(context.A2);
                        context.A3 = context.A3 + 1;
                        context.V0 = (uint)((int)context.A3 < 2 ? 1 : 0);
                    } while (context.V0 != 0);
                    AdvanceFadeStep();
                    break;
                // t = +0x7C, counted 0 to 7 by AdvanceFadeStep. A0 = t*120 (t << 4 minus t is 15t,
                // shifted to 120t).
                case 0x801ABB8C:
                    context.A3 = 0;
                    context.A2 = 0x924A0000;
                    context.A1 = mem.ReadU16(context.S1 + 0x7C);
                    context.A2 = context.A2 | 0x2493;
                    context.V0 = context.A1 + 1;
                    // T1 = 0x80 - (t+1)*12 and T0 = 0x80 + (t+1)*12: 116 and 140 at t = 0, 32 and
                    // 224 at t = 7.
                    context.V1 = context.V0 << 1;
                    context.V1 = context.V1 + context.V0;
                    context.V1 = context.V1 << 2;
                    context.A0 = context.A1 << 4;
                    context.A0 = context.A0 - context.A1;
                    context.A0 = context.A0 << 3;
                    // A0 becomes HI of (t*120 times 0x924A2493) plus t*120, shifted right by 2 and
                    // corrected by the sign bit: t = 1 gives 17 and t = 7 gives 120.
                    long scaleProduct = (long)(int)context.A0 * (long)(int)context.A2;
                    context.LO = (uint)scaleProduct;
                    context.HI = (uint)(scaleProduct >> 32);
                    context.V0 = 0x80;
                    context.T1 = context.V0 - context.V1;
                    context.T0 = context.V1 + 0x80;
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.A1 = context.A1 << 1;
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    context.A2 = mem.ReadU32(context.At + 0x6FEC);
                    context.V0 = context.HI;
                    context.V0 = context.V0 + context.A0;
                    context.V0 = (uint)((int)context.V0 >> 2);
                    context.A0 = (uint)((int)context.A0 >> 31);
                    context.A0 = context.V0 - context.A0;
                    // For three records from the second. The second gets +0x20 = A0 + 0x68, +0x2C
                    // = 0x98 - A0, +0x14 = T1 and +8 = T0, and the others take the same values in
                    // swapped slots. At t = 7 the pairs meet, since 120 + 0x68 = 224 = T0 and 0x98
                    // - 120 = 32 = T1.
                    do
                    {
                        Interrupts.Poll(context, rdram);
                        if (context.A3 == 0)
                        {
                            context.V0 = context.A0 + 0x68;
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.V0);
                            context.V0 = 0x98;
                            context.V0 = context.V0 - context.A0;
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.T1);
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.T0);
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.V0);
                            // The vertical halfwords come from the tables at 0x8018123C,
                            // 0x8018124C, 0x8018125C and 0x8018126C, indexed by t*2 and raised by
                            // 0xA7. One byte pair per record drops by 16.
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V0 = mem.ReadU16(context.At + 0x124C);
                            context.V0 = context.V0 + 0xA7;
                            mem.WriteU16(context.A2 + 0x16, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.V0);
                            context.V0 = mem.ReadU8(context.A2 + 0x2A);
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V1 = mem.ReadU16(context.At + 0x123C);
                            context.V0 = context.V0 - 0x10;
                            context.V1 = context.V1 + 0xA7;
                            mem.WriteU8(context.A2 + 0x2A, (byte)context.V0);
                            mem.WriteU8(context.A2 + 0x1E, (byte)context.V0);
                        }
                        else
                        {
                            context.V0 = context.A0 + 0x68;
                            mem.WriteU16(context.A2 + 0x8, (ushort)context.V0);
                            context.V0 = 0x98;
                            context.V0 = context.V0 - context.A0;
                            mem.WriteU16(context.A2 + 0x14, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0x2C, (ushort)context.T1);
                            mem.WriteU16(context.A2 + 0x20, (ushort)context.T0);
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V0 = mem.ReadU16(context.At + 0x125C);
                            context.V0 = context.V0 + 0xA7;
                            mem.WriteU16(context.A2 + 0x16, (ushort)context.V0);
                            mem.WriteU16(context.A2 + 0xA, (ushort)context.V0);
                            context.V0 = mem.ReadU8(context.A2 + 0x11);
                            context.At = 0x80180000;
                            context.At = context.At + context.A1;
                            context.V1 = mem.ReadU16(context.At + 0x126C);
                            context.V0 = context.V0 - 0x10;
                            context.V1 = context.V1 + 0xA7;
                            mem.WriteU8(context.A2 + 0x11, (byte)context.V0);
                            mem.WriteU8(context.A2 + 0x5, (byte)context.V0);
                        }
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.V1);
                        context.A2 = mem.ReadU32(context.A2);
                        context.A3 = context.A3 + 1;
                        context.V0 = (uint)((int)context.A3 < 3 ? 1 : 0);
                    } while (context.V0 != 0);
                    AdvanceFadeStep();
                    break;
                case 0x801ABD04:
                    context.V1 = mem.ReadU32(context.S1 + 0x64);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A2 = context.V0 + context.V1;
                    context.V1 = mem.ReadU16(context.S1 + 0x7E);
                    context.V0 = 0x80;
                    mem.WriteU16(context.A2 + 0x32, 0);
                    context.V0 = context.V0 - context.V1;
                    mem.WriteU16(context.A2 + 0x8, (ushort)context.V0);
                    context.V0 = mem.ReadU16(context.S1 + 0x7C);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S1 + 0x7C, (ushort)context.V0);
                    context.V0 = mem.ReadU16(context.S1 + 0x7C);
                    context.V0 = (uint)(context.V0 < 0x61 ? 1 : 0);
                    if (context.V0 != 0)
                    {
                        break;
                    }
                    context.A0 = context.S1;
                    context.RA = 0x801ABD6C;
                    SoTN_rbo6.DestroyEntity_rbo6(context, rdram);
                    RestoreFrame();
                    return;
                case 0x801ABE64:
                    break;
                case 0x801AC1D4:
                    context.A0 = 0x80180000;
                    context.A0 = context.A0 + 0x4D4;
                    context.RA = 0x801AC1E4;
                    SoTN_rbo6.RBO6_InitializeEntity(context, rdram);
                    context.V1 = 0x10000;
                    context.V0 = mem.ReadU32(context.S0 + 0x34);
                    context.A0 = mem.ReadU16(context.S0 + 0x30);
                    context.V0 = context.V0 | context.V1;
                    context.V1 = 0x8000000;
                    context.V0 = context.V0 ^ context.V1;
                    if (context.A0 != 0)
                    {
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                    }
                    else
                    {
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                        context.V0 = 0x60;
                        mem.WriteU16(context.S0 + 0x30, (ushort)context.V0);
                    }
                    context.A0 = 4;
                    context.V0 = 0x80040000;
                    context.V0 = mem.ReadU32(context.V0 - 0x3848);
                    context.A1 = 3;
                    context.RA = 0x801AC224;
                    Dispatcher.Call(context, rdram, context.V0);
                    context.V0 = context.V0 << 16;
                    context.A0 = (uint)((int)context.V0 >> 16);
                    context.V0 = 0xFFFFFFFF;
                    if (context.A0 == context.V0)
                    {
                        context.V0 = context.A0 << 1;
                        mem.WriteU16(context.S0 + 0x2C, 0);
                        RestoreAltFrame();
                        return;
                    }
                    context.V0 = context.A0 << 1;
                    context.V0 = context.V0 + context.A0;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.A0;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A1 = context.V0 + context.V1;
                    context.V0 = mem.ReadU32(context.S0 + 0x34);
                    context.V1 = 0x800000;
                    mem.WriteU32(context.S0 + 0x64, context.A0);
                    context.V0 = context.V0 | context.V1;
                    if (context.A1 == 0)
                    {
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                    }
                    else
                    {
                        mem.WriteU32(context.S0 + 0x34, context.V0);
                        context.V0 = 8;
                        do
                        {
                            Interrupts.Poll(context, rdram);
                            mem.WriteU16(context.A1 + 0x32, (ushort)context.V0);
                            context.A1 = mem.ReadU32(context.A1);
                        } while (context.A1 != 0);
                    }
                    context.A0 = mem.ReadU32(context.S0 + 0x7C);
                    context.V0 = mem.ReadU8(context.A0);
                    mem.WriteU16(context.S0 + 0x80, (ushort)context.V0);
                    context.V0 = mem.ReadU32(context.S0 + 0x7C);
                    context.V1 = mem.ReadU8(context.A0 + 1);
                    context.V0 = context.V0 + 2;
                    mem.WriteU32(context.S0 + 0x7C, context.V0);
                    mem.WriteU16(context.S0 + 0x82, (ushort)context.V1);
                    RestoreAltFrame();
                    return;
                case 0x801AC2B8:
                    context.A0 = context.SP + 0x20;
                    context.A1 = 0;
                    context.A2 = 0;
                    context.V0 = 0x180;
                    mem.WriteU16(context.SP + 0x22, (ushort)context.V0);
                    context.V0 = 0x40;
                    mem.WriteU16(context.SP + 0x20, 0);
                    mem.WriteU16(context.SP + 0x24, (ushort)context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x82);
                    context.A3 = 0;
                    mem.WriteU16(context.SP + 0x26, (ushort)context.V0);
                    context.RA = 0x801AC2E8;
                    DialogueGlyphs.Clear(context, mem);
                    context.V1 = mem.ReadU32(context.S0 + 0x64);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V1 = 0x80080000;
                    context.V1 = context.V1 + 0x6FEC;
                    context.A1 = context.V0 + context.V1;
                    if (context.A1 == 0)
                    {
                        context.A2 = 0;
                    }
                    else
                    {
                        context.A2 = 0;
                        context.A0 = 0x80;
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            if (context.A2 == 0)
                            {
                                context.V0 = 6;
                                mem.WriteU8(context.A1 + 0x7, (byte)context.V0);
                                context.V0 = 0x10;
                                mem.WriteU16(context.A1 + 0x1A, (ushort)context.V0);
                                context.V0 = mem.ReadU16(context.S0 + 0x80);
                                context.V1 = mem.ReadU16(context.S0 + 0x2);
                                context.V0 = context.V0 >> 1;
                                context.V1 = context.V1 - context.V0;
                                mem.WriteU16(context.A1 + 0x8, (ushort)context.V1);
                                context.V0 = mem.ReadU16(context.S0 + 0x82);
                                context.V1 = mem.ReadU16(context.S0 + 0x6);
                                mem.WriteU8(context.A1 + 0xC, 0);
                                mem.WriteU8(context.A1 + 0xD, (byte)context.A0);
                                context.V0 = context.V0 >> 1;
                                context.V1 = context.V1 - context.V0;
                                mem.WriteU16(context.A1 + 0xA, (ushort)context.V1);
                                context.V0 = mem.ReadU8(context.S0 + 0x80);
                                mem.WriteU8(context.A1 + 0x18, (byte)context.V0);
                                context.V1 = mem.ReadU8(context.S0 + 0x82);
                                context.V0 = 0x1A1;
                                mem.WriteU16(context.A1 + 0xE, (ushort)context.V0);
                                context.V0 = 0x1FD;
                                mem.WriteU16(context.A1 + 0x26, (ushort)context.V0);
                                context.V0 = 8;
                                mem.WriteU16(context.A1 + 0x32, (ushort)context.V0);
                                mem.WriteU8(context.A1 + 0x19, (byte)context.V1);
                            }
                            else
                            {
                                context.V0 = 3;
                                mem.WriteU8(context.A1 + 0x7, (byte)context.V0);
                                context.V1 = mem.ReadU16(context.S0 + 0x80);
                                context.V0 = mem.ReadU16(context.S0 + 0x2);
                                context.V1 = context.V1 >> 1;
                                context.V0 = context.V0 - context.V1;
                                context.V0 = context.V0 - 4;
                                mem.WriteU16(context.A1 + 0x20, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x8, (ushort)context.V0);
                                context.V1 = mem.ReadU16(context.S0 + 0x80);
                                context.V0 = mem.ReadU16(context.S0 + 0x2);
                                mem.WriteU8(context.A1 + 0x28, 0);
                                mem.WriteU8(context.A1 + 0x1C, 0);
                                mem.WriteU8(context.A1 + 0x10, 0);
                                mem.WriteU8(context.A1 + 0x4, 0);
                                mem.WriteU8(context.A1 + 0x29, 0);
                                mem.WriteU8(context.A1 + 0x1D, 0);
                                mem.WriteU8(context.A1 + 0x11, 0);
                                mem.WriteU8(context.A1 + 0x5, 0);
                                mem.WriteU8(context.A1 + 0x2A, 0);
                                mem.WriteU8(context.A1 + 0x1E, 0);
                                mem.WriteU8(context.A1 + 0x12, 0);
                                mem.WriteU8(context.A1 + 0x6, 0);
                                context.V1 = context.V1 >> 1;
                                context.V0 = context.V0 + context.V1;
                                context.V0 = context.V0 + 4;
                                mem.WriteU16(context.A1 + 0x2C, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x14, (ushort)context.V0);
                                context.V0 = 1;
                                if (context.A2 == context.V0)
                                {
                                    context.V1 = mem.ReadU16(context.S0 + 0x82);
                                    context.V0 = mem.ReadU16(context.S0 + 0x6);
                                    mem.WriteU8(context.A1 + 0x2A, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x1E, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x12, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x6, (byte)context.A0);
                                    context.V1 = context.V1 >> 1;
                                    context.V0 = context.V0 - context.V1;
                                    context.V0 = context.V0 - 4;
                                }
                                else
                                {
                                    context.V1 = mem.ReadU16(context.S0 + 0x82);
                                    context.V0 = mem.ReadU16(context.S0 + 0x6);
                                    mem.WriteU8(context.A1 + 0x29, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x1D, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x11, (byte)context.A0);
                                    mem.WriteU8(context.A1 + 0x5, (byte)context.A0);
                                    context.V1 = context.V1 >> 1;
                                    context.V0 = context.V0 + context.V1;
                                    context.V0 = context.V0 + 4;
                                }
                                mem.WriteU16(context.A1 + 0x2E, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x22, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0x16, (ushort)context.V0);
                                mem.WriteU16(context.A1 + 0xA, (ushort)context.V0);
                                context.V0 = 0x1FC;
                                mem.WriteU16(context.A1 + 0x26, (ushort)context.V0);
                                context.V0 = 0x11;
                                mem.WriteU16(context.A1 + 0x32, (ushort)context.V0);
                            }
                            context.A1 = mem.ReadU32(context.A1);
                            if (context.A1 == 0)
                            {
                                break;
                            }
                            context.A2 = context.A2 + 1;
                        }
                        context.A2 = context.A2 + 1;
                    }
                    context.V0 = mem.ReadU16(context.S0 + 0x2C);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x2C, (ushort)context.V0);
                    RestoreAltFrame();
                    return;
                case 0x801AC494:
                    context.V0 = mem.ReadU16(context.S0 + 0x80);
                    context.V1 = mem.ReadU16(context.S0 + 0x82);
                    context.V0 = context.V0 >> 1;
                    long areaProduct = (long)(int)context.V0 * (long)(int)context.V1;
                    context.LO = (uint)areaProduct;
                    context.HI = (uint)(areaProduct >> 32);
                    context.S2 = 0x80080000;
                    context.S2 = context.S2 - 0x101C;
                    context.S1 = context.S2;
                    context.A0 = mem.ReadU32(context.S0 + 0x7C);
                    context.A2 = 0;
                    context.V0 = context.LO;
                    if ((int)context.V0 <= 0)
                    {
                        mem.WriteU16(context.SP + 0x28, 0);
                    }
                    else
                    {
                        mem.WriteU16(context.SP + 0x28, 0);
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            mem.WriteU8(context.S1, 0);
                            context.V0 = mem.ReadU16(context.S0 + 0x80);
                            context.V1 = mem.ReadU16(context.S0 + 0x82);
                            context.V0 = context.V0 >> 1;
                            long clearProduct = (long)(int)context.V0 * (long)(int)context.V1;
                            context.LO = (uint)clearProduct;
                            context.HI = (uint)(clearProduct >> 32);
                            context.A2 = context.A2 + 1;
                            context.V0 = context.LO;
                            context.V0 = (uint)((int)context.A2 < (int)context.V0 ? 1 : 0);
                            if (context.V0 == 0)
                            {
                                break;
                            }
                            context.S1 = context.S1 + 1;
                        }
                        context.S1 = context.S1 + 1;
                        context.S1 = context.S2;
                    }
                    context.S3 = 1;
                    while (true)
                    {
                        Interrupts.Poll(context, rdram);
                        context.V0 = mem.ReadU8(context.A0);
                        if (context.V0 == 0)
                        {
                            context.A1 = 0;
                            break;
                        }
                        context.A1 = 0;
                        if (context.V0 != context.S3)
                        {
                            context.A1 = context.SP + 0x28;
                        }
                        else
                        {
                            context.A1 = context.SP + 0x28;
                            context.V0 = mem.ReadU16(context.S0 + 0x80);
                            context.A0 = context.A0 + 1;
                            mem.WriteU16(context.SP + 0x28, 0);
                            context.V0 = context.V0 << 3;
                            context.S1 = context.S2 + context.V0;
                            continue;
                        }
                        context.A3 = mem.ReadU16(context.S0 + 0x80);
                        context.A2 = context.S1;
                        context.A3 = context.A3 >> 1;
                        context.RA = 0x801AC534;
                        SoTN_rbo6.RBO6_BlitChar(context, rdram);
                        context.A0 = context.V0;
                    }
                    context.A0 = context.S2;
                    context.V0 = 0x180;
                    mem.WriteU32(context.SP + 0x10, context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x80);
                    context.A2 = 0;
                    mem.WriteU32(context.SP + 0x14, context.V0);
                    context.V0 = mem.ReadU16(context.S0 + 0x82);
                    context.A3 = 0;
                    mem.WriteU32(context.SP + 0x18, context.V0);
                    context.RA = 0x801AC564;
                    SoTN_main.LoadTPage(context, rdram);
                    context.V0 = mem.ReadU16(context.S0 + 0x2C);
                    mem.WriteU16(context.S0 + 0x86, 0);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x2C, (ushort)context.V0);
                    RestoreAltFrame();
                    return;
                case 0x801AC56C:
                    context.V0 = mem.ReadU16(context.S0 + 0x86);
                    context.V1 = mem.ReadU32(context.S0 + 0x64);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x86, (ushort)context.V0);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    context.A1 = mem.ReadU32(context.At + 0x6FEC);
                    if (context.A1 == 0)
                    {
                        context.A2 = 0;
                    }
                    else
                    {
                        context.A2 = 0;
                        while (true)
                        {
                            Interrupts.Poll(context, rdram);
                            if (context.A2 == 0)
                            {
                                context.V0 = mem.ReadU16(context.S0 + 0x82);
                                context.V1 = mem.ReadU16(context.S0 + 0x86);
                                context.V0 = context.V0 + 8;
                                long growProduct = (long)(int)context.V0 * (long)(int)context.V1;
                                context.LO = (uint)growProduct;
                                context.HI = (uint)(growProduct >> 32);
                                context.V0 = context.LO;
                                if ((int)context.V0 < 0)
                                {
                                    context.V0 = context.V0 + 7;
                                }
                                context.V0 = (uint)((int)context.V0 >> 3);
                                context.V1 = mem.ReadU16(context.A1 + 0xA);
                                context.A0 = mem.ReadU8(context.A1 + 0x12);
                                context.V1 = context.V1 + context.V0;
                                context.A0 = context.A0 - 0x10;
                                mem.WriteU16(context.A1 + 0x2E, (ushort)context.V1);
                                mem.WriteU16(context.A1 + 0x22, (ushort)context.V1);
                                mem.WriteU8(context.A1 + 0x12, (byte)context.A0);
                                mem.WriteU8(context.A1 + 0x6, (byte)context.A0);
                            }
                            else
                            {
                                context.V0 = mem.ReadU16(context.S0 + 0x82);
                                context.V1 = mem.ReadU16(context.S0 + 0x86);
                                context.V0 = context.V0 + 8;
                                long shrinkProduct = (long)(int)context.V0 * (long)(int)context.V1;
                                context.LO = (uint)shrinkProduct;
                                context.HI = (uint)(shrinkProduct >> 32);
                                context.V0 = context.LO;
                                if ((int)context.V0 < 0)
                                {
                                    context.V0 = context.V0 + 7;
                                }
                                context.V0 = (uint)((int)context.V0 >> 3);
                                context.V1 = mem.ReadU16(context.A1 + 0x22);
                                context.A0 = mem.ReadU8(context.A1 + 0x29);
                                context.V1 = context.V1 - context.V0;
                                context.A0 = context.A0 - 0x10;
                                mem.WriteU16(context.A1 + 0x16, (ushort)context.V1);
                                mem.WriteU16(context.A1 + 0xA, (ushort)context.V1);
                                mem.WriteU8(context.A1 + 0x29, (byte)context.A0);
                                mem.WriteU8(context.A1 + 0x1D, (byte)context.A0);
                            }
                            context.A1 = mem.ReadU32(context.A1);
                            if (context.A1 == 0)
                            {
                                break;
                            }
                            context.A2 = context.A2 + 1;
                        }
                        context.A2 = context.A2 + 1;
                    }
                    context.V1 = mem.ReadU16(context.S0 + 0x86);
                    context.V0 = 8;
                    if (context.V1 == context.V0)
                    {
                        context.V0 = mem.ReadU16(context.S0 + 0x2C);
                        mem.WriteU16(context.S0 + 0x86, 0);
                        context.V0 = context.V0 + 1;
                        mem.WriteU16(context.S0 + 0x2C, (ushort)context.V0);
                    }
                    RestoreAltFrame();
                    return;
                case 0x801AC670:
                    context.V1 = mem.ReadU32(context.S0 + 0x64);
                    context.V0 = context.V1 << 1;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.V0 = context.V0 + context.V1;
                    context.V0 = context.V0 << 2;
                    context.At = 0x80080000;
                    context.At = context.At + context.V0;
                    mem.WriteU16(context.At + 0x701E, 0);
                    context.V0 = mem.ReadU16(context.S0 + 0x86);
                    context.V0 = context.V0 + 1;
                    mem.WriteU16(context.S0 + 0x86, (ushort)context.V0);
                    context.V1 = mem.ReadU16(context.S0 + 0x86);
                    context.V0 = mem.ReadU16(context.S0 + 0x30);
                    context.V0 = (uint)(context.V0 < context.V1 ? 1 : 0);
                    if (context.V0 != 0)
                    {
                        context.A0 = context.S0;
                        context.RA = 0x801AC6C8;
                        SoTN_rbo6.DestroyEntity_rbo6(context, rdram);
                    }
                    RestoreAltFrame();
                    return;
                default:
                    // Trigger a function call from the jump table
                    Dispatcher.Call(context, rdram, context.V0);
                    return;
            }
        }

        context.V0 = mem.ReadU16(context.S1 + 0x2C);
        context.V0 = (uint)(context.V0 < 2 ? 1 : 0);
        if (context.V0 != 0)
        {
            context.A1 = 0x80040000;
            context.A1 = mem.ReadU16(context.A1 - 0x3668);
            context.A0 = context.S1;
            context.RA = 0x801ABE88;
            SoTN_rbo6.RBO6_BlinkItem(context, rdram);
            context.V0 = mem.ReadU32(context.S1 + 0x64);
            context.A3 = 2;
            context.V1 = context.V0 << 1;
            context.V1 = context.V1 + context.V0;
            context.V1 = context.V1 << 2;
            context.V1 = context.V1 + context.V0;
            context.V1 = context.V1 << 2;
            context.V0 = 0x80080000;
            context.V0 = context.V0 + 0x6FEC;
            context.A2 = context.V1 + context.V0;
            do
            {
                Interrupts.Poll(context, rdram);
                context.A2 = mem.ReadU32(context.A2);
                context.A3 = context.A3 - 1;
            } while ((int)context.A3 >= 0);
            context.V0 = mem.ReadU16(context.S1 + 0x80);
            if (context.V0 != 0)
            {
                context.A3 = 0;
                context.V0 = mem.ReadU16(context.S1 + 0x80);
                context.V0 = context.V0 - 1;
                mem.WriteU16(context.S1 + 0x80, (ushort)context.V0);
            }
            else
            {
                context.A3 = 0;
                context.V1 = 8;
                do
                {
                    Interrupts.Poll(context, rdram);
                    context.V0 = mem.ReadU16(context.A2 + 0x32);
                    if (context.V0 == context.V1)
                    {
                        context.A3 = context.A3 + 1;
                        Interrupts.Poll(context, rdram);
                        context.V0 = 0x1A;
                        mem.WriteU16(context.A2 + 0x1A, (ushort)context.V0);
                        context.V0 = 0x1B1;
                        mem.WriteU16(context.A2 + 0xE, (ushort)context.V0);
                        context.V0 = 0x10;
                        mem.WriteU8(context.A2 + 0x30, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x18, (byte)context.V0);
                        context.V0 = 0x50;
                        mem.WriteU8(context.A2 + 0x19, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0xD, (byte)context.V0);
                        context.V0 = 0x60;
                        mem.WriteU8(context.A2 + 0x24, 0);
                        mem.WriteU8(context.A2 + 0xC, 0);
                        mem.WriteU8(context.A2 + 0x31, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x25, (byte)context.V0);
                        context.V1 = mem.ReadU16(context.S1 + 0x82);
                        context.S0 = mem.ReadU16(context.S1 + 0x02);
                        context.V1 = context.V1 & 7;
                        context.V1 = context.V1 << 1;
                        context.At = 0x80180000;
                        context.At = context.At + context.V1;
                        context.V0 = mem.ReadU16(context.At + 0x127C);
                        context.V0 = context.S0 + context.V0;
                        context.A0 = context.V0 - 6;
                        context.V0 = context.V0 + 6;
                        mem.WriteU16(context.A2 + 0x20, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x8, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x2C, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x14, (ushort)context.V0);
                        context.S0 = mem.ReadU16(context.S1 + 0x6);
                        context.At = 0x80180000;
                        context.At = context.At + context.V1;
                        context.V1 = mem.ReadU16(context.At + 0x128C);
                        context.V0 = 0x80;
                        mem.WriteU8(context.A2 + 0x28, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x1C, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x10, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x4, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x29, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x1D, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x11, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x5, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x2A, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x1E, (byte)context.V0);
                        context.V1 = context.S0 + context.V1;
                        context.A0 = context.V1 - 6;
                        context.V1 = context.V1 + 6;
                        mem.WriteU16(context.A2 + 0x16, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0xA, (ushort)context.A0);
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.V1);
                        mem.WriteU8(context.A2 + 0x12, (byte)context.V0);
                        mem.WriteU8(context.A2 + 0x6, (byte)context.V0);
                        context.V0 = 0x7F;
                        mem.WriteU16(context.A2 + 0x26, (ushort)context.V0);
                        context.V0 = 0x37;
                        mem.WriteU8(context.A2 + 0x13, 0);
                        mem.WriteU16(context.A2 + 0x32, (ushort)context.V0);
                        break;
                    }
                    context.A3 = context.A3 + 1;
                    context.A2 = mem.ReadU32(context.A2);
                    context.V0 = (uint)((int)context.A3 < 4 ? 1 : 0);
                } while (context.V0 != 0);
                context.V0 = mem.ReadU16(context.S1 + 0x82);
                context.V1 = 4;
                mem.WriteU16(context.S1 + 0x80, (ushort)context.V1);
                context.V0 = context.V0 + 1;
                mem.WriteU16(context.S1 + 0x82, (ushort)context.V0);
            }
        }
        context.V0 = mem.ReadU32(context.S1 + 0x64);
        context.A3 = 2;
        context.V1 = context.V0 << 1;
        context.V1 = context.V1 + context.V0;
        context.V1 = context.V1 << 2;
        context.V1 = context.V1 + context.V0;
        context.V1 = context.V1 << 2;
        context.V0 = 0x80080000;
        context.V0 = context.V0 + 0x6FEC;
        context.A2 = context.V1 + context.V0;
        do
        {
            Interrupts.Poll(context, rdram);
            context.A2 = mem.ReadU32(context.A2);
            context.A3 = context.A3 - 1;
        } while ((int)context.A3 >= 0);
        if (context.A2 == 0)
        {
            context.A3 = 8;
        }
        else
        {
            context.A3 = 8;
            do
            {
                Interrupts.Poll(context, rdram);
                context.V0 = mem.ReadU16(context.A2 + 0x32);
                if (context.V0 != context.A3)
                {
                    context.V0 = mem.ReadU8(context.A2 + 0x13);
                    context.V0 = context.V0 & 3;
                    if (context.V0 != 0)
                    {
                        context.V1 = mem.ReadU16(context.A2 + 0x16);
                        context.A0 = mem.ReadU16(context.A2 + 0x2E);
                        context.V0 = context.V1 - 1;
                        mem.WriteU16(context.A2 + 0x16, (ushort)context.V0);
                        context.V0 = context.A0 - 1;
                        mem.WriteU16(context.A2 + 0xA, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.A0);
                    }
                    else
                    {
                        context.V0 = mem.ReadU16(context.A2 + 0x2E);
                        context.V1 = mem.ReadU16(context.A2 + 0x20);
                        context.A0 = mem.ReadU16(context.A2 + 0x2C);
                        context.V0 = context.V0 - 2;
                        mem.WriteU16(context.A2 + 0x2E, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x22, (ushort)context.V0);
                        context.V0 = context.V1 + 1;
                        mem.WriteU16(context.A2 + 0x20, (ushort)context.V0);
                        context.V0 = context.A0 - 1;
                        mem.WriteU16(context.A2 + 0x8, (ushort)context.V1);
                        mem.WriteU16(context.A2 + 0x2C, (ushort)context.V0);
                        mem.WriteU16(context.A2 + 0x14, (ushort)context.A0);
                    }
                    context.V1 = mem.ReadU8(context.A2 + 0x28);
                    context.A0 = mem.ReadU8(context.A2 + 0x29);
                    context.V0 = mem.ReadU8(context.A2 + 0x13);
                    context.V1 = context.V1 - 6;
                    context.V0 = context.V0 + 1;
                    mem.WriteU8(context.A2 + 0x13, (byte)context.V0);
                    context.V0 = mem.ReadU8(context.A2 + 0x2A);
                    context.A1 = mem.ReadU8(context.A2 + 0x13);
                    context.A0 = context.A0 - 6;
                    mem.WriteU8(context.A2 + 0x28, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x1C, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x10, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x4, (byte)context.V1);
                    mem.WriteU8(context.A2 + 0x29, (byte)context.A0);
                    mem.WriteU8(context.A2 + 0x1D, (byte)context.A0);
                    mem.WriteU8(context.A2 + 0x11, (byte)context.A0);
                    mem.WriteU8(context.A2 + 0x5, (byte)context.A0);
                    context.V0 = context.V0 - 6;
                    context.A1 = (uint)(context.A1 < 0x11 ? 1 : 0);
                    mem.WriteU8(context.A2 + 0x2A, (byte)context.V0);
                    mem.WriteU8(context.A2 + 0x1E, (byte)context.V0);
                    mem.WriteU8(context.A2 + 0x12, (byte)context.V0);
                    if (context.A1 != 0)
                    {
                        mem.WriteU8(context.A2 + 0x6, (byte)context.V0);
                    }
                    else
                    {
                        mem.WriteU8(context.A2 + 0x6, (byte)context.V0);
                        mem.WriteU16(context.A2 + 0x32, (ushort)context.A3);
                    }
                }
                context.A2 = mem.ReadU32(context.A2);
            } while (context.A2 != 0);
        }
        RestoreFrame();

        void AdvanceFadeStep()
        {
            context.V0 = mem.ReadU16(context.S1 + 0x7C);
            context.V1 = 8;
            context.V0 = context.V0 + 1;
            mem.WriteU16(context.S1 + 0x7C, (ushort)context.V0);
            context.V0 = context.V0 & 0xFFFF;
            if (context.V0 == context.V1)
            {
                context.V0 = mem.ReadU16(context.S1 + 0x2C);
                mem.WriteU16(context.S1 + 0x7C, 0);
                context.V0 = context.V0 + 1;
                mem.WriteU16(context.S1 + 0x2C, (ushort)context.V0);
            }
        }

        void RestoreFrame()
        {
            context.RA = mem.ReadU32(context.SP + 0x48);
            context.S5 = mem.ReadU32(context.SP + 0x44);
            context.S4 = mem.ReadU32(context.SP + 0x40);
            context.S3 = mem.ReadU32(context.SP + 0x3C);
            context.S2 = mem.ReadU32(context.SP + 0x38);
            context.S1 = mem.ReadU32(context.SP + 0x34);
            context.S0 = mem.ReadU32(context.SP + 0x30);
            context.SP = context.SP + 0x50;
        }

        void RestoreAltFrame()
        {
            context.RA = mem.ReadU32(context.SP + 0x48);
            context.S3 = mem.ReadU32(context.SP + 0x44);
            context.S2 = mem.ReadU32(context.SP + 0x40);
            context.S1 = mem.ReadU32(context.SP + 0x3C);
            context.S0 = mem.ReadU32(context.SP + 0x38);
            context.SP = context.SP + 0x50;
        }
    }
}
