/*
 * Cutscene dialogue, message-box and relic-orb logic for the "dai" module, written as
 * register-level steps on a CpuContext, with all memory going through a ScriptMemory view. Each
 * public method runs the ScriptMemory.Enabled check: when it fails, the method returns true and
 * does nothing; otherwise it runs its private _Body and returns false.
 * DAI_EntityCutsceneDialogue_Body is the per-frame driver. It reads opcodes and glyph bytes from a
 * script pointer, calls the other methods here to set up lines, names and scrolling, and starts
 * the timed track that CutsceneRun_dai plays. All of these share a block of words just below
 * 0x801E0000. Records are addressed as 0x80080000 + 28652 + 52 × index and linked through their
 * first word, and a returned index of -1 means no records were obtained.
 */
namespace Recompiled.Translation;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

/// <summary>
/// The bool returned by each public method only says whether the body was skipped (true) or ran
/// (false); any real result is left in the context registers, chiefly V0. Every body builds its own
/// ScriptMemory over the same IMemory with the same arguments, so the words at 0x801E0000 minus an
/// offset are shared state between all of them. CutsceneUnk3_dai, EntityRelicOrb_dai and
/// EntityMessageBox_dai are the only ones that pass false as the last Enabled argument.
/// </summary>
public static class ScriptFunctions_dai {
    /// <summary>
    /// Called from SetCutsceneScript_dai_Body and from the speaker opcode in
    /// DAI_EntityCutsceneDialogue_Body to reset the layout words before a new dialogue or speaker
    /// is drawn.
    /// </summary>
    public static bool CutsceneUnk1_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        CutsceneUnk1_dai_Body(c, m);
        return false;
    }

    private static void CutsceneUnk1_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        // -19684 and -19686 both start at 2. -19686 is the running glyph column, which glyph
        // drawing advances by 2 per glyph. -19684 holds the value that the line-break opcode
        // copies back into -19686.
        c.V0 = 0x2u;
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19684u, (ushort)c.V0);
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19686u, (ushort)c.V0);
        c.V0 = 0x801E0000u;
        // The line origin at -19690 is rebuilt from the box top at -19688 plus 0x14, so a top of
        // 100 puts the first line at 120. The line-break opcode then adds 12 per line while bit 0
        // of -19678 is clear.
        c.V0 = s.ReadU16(c.V0 - 19688u);
        c.V1 = 0x8u;
        c.At = 0x801E0000u;
        // The line index at -19682 and the word at -19678 start at zero. The line-break opcode
        // tests bit 0 of -19678 to decide whether the origin still moves.
        s.WriteU16(c.At - 19682u, 0);
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19678u, 0);
        c.At = 0x801E0000u;
        // -19674 is the wait counter the opcode loop counts down before reading on, and -19673 is
        // the value it is reloaded from after each glyph. Starting at 8 means each glyph is
        // followed by 8 frames of countdown unless the L6 opcode changes the reload value.
        s.WriteU8(c.At - 19674u, 0);
        c.At = 0x801E0000u;
        s.WriteU8(c.At - 19673u, (byte)c.V1);
        c.V0 = c.V0 + 0x14u;
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19690u, (ushort)c.V0);
    }
    /// <summary>
    /// The body's success value (1 or 0) is left in c.V0; the bool only reports whether the body
    /// ran.
    /// </summary>
    public static bool SetCutsceneScript_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        SetCutsceneScript_dai_Body(c, m);
        return false;
    }

    private static void SetCutsceneScript_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        // ResolveStart turns the incoming A0 into the script start that is stored at -19696 on
        // success.
        c.A0 = DialogueScripts.ResolveStart("dai", c.A0, m);
        // A 0x20-byte frame saves S1, RA and S0 so that both the success path and the failure path
        // can restore them at L0.
        c.SP = c.SP - 0x20u;
        s.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0;
        c.A0 = 0x6u;
        // The function whose address sits at 0x80040000 - 14408 is called with A0 = 6 and A1 = 7.
        // Its result is used as a 16-bit signed record index, and -1 means no records were
        // obtained.
        c.V0 = 0x80040000u;
        c.V0 = s.ReadU32(c.V0 - 14408u);
        c.A1 = 0x7u;
        s.WriteU32(c.SP + 0x18u, c.RA);
        s.WriteU32(c.SP + 0x10u, c.S0);
        c.RA = 0x801C3FC4u;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x801E0000u;
        c.S0 = c.S0 - 19640u;
        // Shifting left and then arithmetic-right by 16 sign-extends the low half, so a return of
        // 0xFFFF becomes -1 and compares equal to V1.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFFu;
        // Both branches first store the index at -19640. On failure that word is then cleared to
        // 0, V0 becomes 0 and the method leaves without touching the rest of the dialogue state.
        if (c.V0 != c.V1) {
            s.WriteU32(c.S0, c.V0);
        } else {
            s.WriteU32(c.S0, c.V0);
            s.WriteU32(c.S0, 0u);
            c.V0 = 0x0u;
            goto L0;
        }
        // The script pointer goes to -19696, and the run flag at -19636 is cleared so
        // CutsceneRun_dai is not called. The extra record slots at -19644 and -19648 are set to
        // -1, the value the dialogue driver checks before passing them on.
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19696u, c.S1);
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19636u, 0);
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19644u, c.V1);
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19648u, c.V1);
        c.RA = 0x801C4014u;
        // Resets the layout words through the SoTN_dai wrapper before the record chain is
        // configured.
        SoTN_dai.CutsceneUnk1_dai(c, m);
        c.V1 = s.ReadU32(c.S0);
        // Record address = 0x80080000 + 28652 + 52 × index. (i·2 + i)·4 + i gives 13i, and the
        // final shift by 2 gives 52i, so index 3 lands 156 bytes past the base.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.V0 = c.V0 + c.V1;
        c.At = 0x801E0000u;
        // The chain is walked through each record's first word. The first six addresses are cached
        // at -19672, -19668, -19664, -19660, -19656 and -19652, and each gets 8 in its halfword at
        // +50. The first five are indexed by line number in CutsceneUnk4_dai_Body and
        // ScaleCutsceneAvatar_dai_Body; the sixth is used by the speaker, grow and shrink opcodes.
        s.WriteU32(c.At - 19672u, c.V0);
        c.V1 = s.ReadU32(c.V0);
        c.A2 = 0x8u;
        s.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19668u, c.V1);
        c.V0 = s.ReadU32(c.V1);
        s.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19664u, c.V0);
        c.V1 = s.ReadU32(c.V0);
        s.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19660u, c.V1);
        c.A0 = s.ReadU32(c.V1);
        s.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19656u, c.A0);
        c.A1 = s.ReadU32(c.A0);
        // V0 = 1 is the success result seen by the caller; nothing between here and L0 writes V0
        // again.
        c.V0 = 1u;
        s.WriteU16(c.A0 + 50u, (ushort)c.A2);
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19652u, c.A1);
        // The sixth record gets 4 in its byte at +7. The seventh (V1) gets 3 at +7, 0xFF in bytes
        // 4, 16, 28 and 40, and zero in bytes 5, 6, 17, 18, 29, 30, 41 and 42. Its halfwords are
        // +8 and +32 = 4, +20 and +44 = 0xF8, +38 = 0x1FD and +50 = 8.
        c.V1 = s.ReadU32(c.A1);
        c.A0 = 0x4u;
        s.WriteU8(c.A1 + 7u, (byte)c.A0);
        c.A0 = 0x3u;
        s.WriteU16(c.A1 + 50u, (ushort)c.A2);
        c.A1 = 0xFFu;
        s.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 0x4u;
        s.WriteU8(c.V1 + 40u, (byte)c.A1);
        s.WriteU8(c.V1 + 28u, (byte)c.A1);
        s.WriteU8(c.V1 + 16u, (byte)c.A1);
        s.WriteU8(c.V1 + 4u, (byte)c.A1);
        s.WriteU8(c.V1 + 41u, 0);
        s.WriteU8(c.V1 + 29u, 0);
        s.WriteU8(c.V1 + 17u, 0);
        s.WriteU8(c.V1 + 5u, 0);
        s.WriteU8(c.V1 + 42u, 0);
        s.WriteU8(c.V1 + 30u, 0);
        s.WriteU8(c.V1 + 18u, 0);
        s.WriteU8(c.V1 + 6u, 0);
        s.WriteU16(c.V1 + 32u, (ushort)c.A0);
        s.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 0xF8u;
        s.WriteU16(c.V1 + 44u, (ushort)c.A0);
        s.WriteU16(c.V1 + 20u, (ushort)c.A0);
        c.A0 = 0x1FDu;
        s.WriteU16(c.V1 + 38u, (ushort)c.A0);
        s.WriteU16(c.V1 + 50u, (ushort)c.A2);
        // The eighth record gets 1 at +7, 3 and 0x2F at +8 and +10, 0x4A at +13, 0xFF in bytes 4
        // to 6 (A1 still holds 0xFF), 0x1FC at +38 and 8 at +50.
        c.V1 = s.ReadU32(c.V1);
        c.A0 = 1u;
        s.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 0x3u;
        s.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 0x2Fu;
        s.WriteU16(c.V1 + 10u, (ushort)c.A0);
        c.A0 = 0x4Au;
        s.WriteU8(c.V1 + 13u, (byte)c.A0);
        c.A0 = 0x1FCu;
        s.WriteU8(c.V1 + 6u, (byte)c.A1);
        s.WriteU8(c.V1 + 5u, (byte)c.A1);
        s.WriteU8(c.V1 + 4u, (byte)c.A1);
        s.WriteU16(c.V1 + 38u, (ushort)c.A0);
        s.WriteU16(c.V1 + 50u, (ushort)c.A2);
        // Common exit: restores RA, S1 and S0 and pops the frame. V0 is 1 after the full setup and
        // 0 when no records were obtained.
        L0: ;
        c.RA = s.ReadU32(c.SP + 0x18u);
        c.S1 = s.ReadU32(c.SP + 0x14u);
        c.S0 = s.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
        return;
    }
    public static bool CutsceneUnk3_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, false)) { return true; }
        CutsceneUnk3_dai_Body(c, m);
        return false;
    }

    private static void CutsceneUnk3_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        c.SP = c.SP - 0x20u;
        // A0 is sign-extended from 16 bits first, so 0xFFFF counts as -1 and gives y = 0x180 - 12
        // = 0x174.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 0x180u;
        s.WriteU16(c.SP + 0x12u, (ushort)c.V0);
        c.V0 = 0x40u;
        s.WriteU16(c.SP + 0x14u, (ushort)c.V0);
        c.V0 = 0xCu;
        c.A0 = c.SP + 0x10u;
        c.A1 = 0x0u;
        c.A2 = 0x0u;
        c.A3 = 0x0u;
        s.WriteU32(c.SP + 0x18u, c.RA);
        s.WriteU16(c.SP + 16u, 0);
        s.WriteU16(c.SP + 22u, (ushort)c.V0);
        c.RA = 0x801C41ACu;
        DialogueGlyphs.Clear(c, s);
        c.RA = s.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x20u;
    }
    public static bool CutsceneUnk4_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        CutsceneUnk4_dai_Body(c, m);
        return false;
    }

    private static void CutsceneUnk4_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        // DialogueGlyphs.PrepareLine runs before the frame is built. The current line's strip is
        // then handled by the routine at 0x801C4160, with the line index in A0.
        DialogueGlyphs.PrepareLine(c, s);
        c.SP = c.SP - 0x18u;
        s.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = 0x801E0000u;
        c.S0 = c.S0 - 19682u;
        s.WriteU32(c.SP + 0x14u, c.RA);
        c.A0 = (uint)(short)s.ReadU16(c.S0);
        c.RA = 0x801C41DCu;
        Dispatcher.Call(c, m, 0x801C4160u);
        c.V0 = (uint)(short)s.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = s.ReadU32(c.V0 + 10u);
        c.V0 = 0x10u;
        // Configures that record. +26 = 0x10, +14 comes from -19676 (set by the speaker opcode),
        // +10 is the line origin at -19690, and +8 is the box left at -19692 plus 4. +24/+25 =
        // 0xC0 and 12, +38 = 0x1FF and +50 = 0.
        s.WriteU16(c.V1 + 26u, (ushort)c.V0);
        c.V0 = 0x801E0000u;
        c.V0 = s.ReadU16(c.V0 - 19676u);
        s.WriteU16(c.V1 + 14u, (ushort)c.V0);
        c.V0 = 0x801E0000u;
        c.V0 = s.ReadU16(c.V0 - 19690u);
        s.WriteU8(c.V1 + 12u, 0);
        s.WriteU16(c.V1 + 10u, (ushort)c.V0);
        c.V0 = 0x801E0000u;
        c.V0 = s.ReadU16(c.V0 - 19692u);
        c.V0 = c.V0 + 0x4u;
        s.WriteU16(c.V1 + 8u, (ushort)c.V0);
        c.A0 = (uint)(short)s.ReadU16(c.S0);
        c.V0 = 0xC0u;
        s.WriteU8(c.V1 + 24u, (byte)c.V0);
        c.V0 = 0xCu;
        s.WriteU8(c.V1 + 25u, (byte)c.V0);
        c.V0 = 0x1FFu;
        s.WriteU16(c.V1 + 38u, (ushort)c.V0);
        s.WriteU16(c.V1 + 50u, 0);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 0x80u;
        s.WriteU8(c.V1 + 13u, (byte)c.V0);
        c.RA = s.ReadU32(c.SP + 0x14u);
        c.S0 = s.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
        // DialogueGlyphs.BeginLine is called after S0, RA and SP are restored, so it sees the
        // caller's registers.
        DialogueGlyphs.BeginLine(s);
    }
    public static bool DrawCutsceneActorName_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        DrawCutsceneActorName_dai_Body(c, m);
        return false;
    }

    /// <summary>
    /// Lays out an actor's name as glyph records. It counts the glyphs in the name string, obtains
    /// that many records, and places them left to right on a row derived from the box top.
    /// </summary>
    private static void DrawCutsceneActorName_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        c.SP = c.SP - 0x20u;
        // S0 keeps the actor index from A0. S1 keeps the caller's A1, which is passed to the
        // routine at 0x801C93A0 if no records are obtained.
        s.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A1;
        s.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 & 0xFFFFu;
        c.V0 = c.V0 << 2;
        c.A1 = 0x0u;
        s.WriteU32(c.SP + 0x18u, c.RA);
        // Name string pointer = word at 0x80180000 + 3980 + 4·(actor & 0xFFFF); actor 3 reads
        // offset 3992.
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A2 = s.ReadU32(c.At + 3980u);
        c.V0 = 0xFFu;
        // Counting pass. A plain byte counts as one glyph when non-zero. A 0xFF byte is paired
        // with the next byte and counts once when that byte is non-zero, and 0xFF followed by 0
        // ends the string. The bytes 41 00 FF 05 FF 00 count 2.
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = s.ReadU8(c.A2);
            if (c.V1 != c.V0) {
                c.A2 = c.A2 + 1u;
            } else {
                c.A2 = c.A2 + 1u;
                c.V1 = s.ReadU8(c.A2);
                if (c.V1 == 0u) {
                    c.A2 = c.A2 + 1u;
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            if (c.V1 != 0u) {
                c.A1 = c.A1 + 1u;
            }
        }
        // Requests A1 = count records with A0 = 6 from the function at 0x80040000 - 14408. A
        // result of -1 sends S1 to the routine at 0x801C93A0 and skips all layout.
        c.A0 = 0x6u;
        c.V0 = 0x80040000u;
        c.V0 = s.ReadU32(c.V0 - 14408u);
        c.A1 = c.A1 & 0xFFFFu;
        c.RA = 0x801C42F0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 0x801C430Cu;
            Dispatcher.Call(c, m, 0x801C93A0u);
            goto L0;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.V1 = 0x801E0000u;
        c.V1 = c.V1 - 19644u;
        // The index is kept at -19644 so the driver's L11 can pass it on later and L33 can walk
        // its chain. The string pointer is fetched again because A2 was consumed by the count.
        c.V0 = c.S0 & 0xFFFFu;
        c.V0 = c.V0 << 2;
        s.WriteU32(c.V1, c.A1);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A2 = s.ReadU32(c.At + 3980u);
        // Layout pass. x starts at 0x38. Each non-zero byte fills the next record and advances x
        // by 8, while a zero byte advances x by 4 without using a record. The loop ends when the
        // record chain ends, not at a terminator.
        if (c.A0 == 0u) {
            c.A3 = 0x38u;
        } else {
            c.A3 = 0x38u;
            c.T4 = 0x6u;
            c.T3 = 0x1Eu;
            c.T2 = 0x196u;
            c.T1 = 0x1FFu;
            c.A1 = 0x8u;
            c.T0 = c.V1 - 44u;
            do {
                Interrupts.Poll(c, m);
                c.V1 = s.ReadU8(c.A2);
                if (c.V1 != 0u) {
                    c.A2 = c.A2 + 1u;
                } else {
                    c.A2 = c.A2 + 1u;
                    c.A3 = c.A3 + 4u;
                    continue;
                }
                // Each glyph byte splits into nibbles. The low nibble times 8 goes to +12, and the
                // high nibble times 8 (via & 0xF0 then >> 1) goes to +13, so 0x4A gives 80 and 32.
                c.V0 = c.V1 & 0xFu;
                c.V0 = c.V0 << 3;
                s.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = c.V1 & 0xF0u;
                c.V0 = c.V0 >> 1;
                s.WriteU8(c.A0 + 7u, (byte)c.T4);
                s.WriteU16(c.A0 + 26u, (ushort)c.T3);
                s.WriteU16(c.A0 + 14u, (ushort)c.T2);
                s.WriteU8(c.A0 + 13u, (byte)c.V0);
                s.WriteU8(c.A0 + 25u, (byte)c.A1);
                s.WriteU8(c.A0 + 24u, (byte)c.A1);
                s.WriteU16(c.A0 + 38u, (ushort)c.T1);
                s.WriteU16(c.A0 + 50u, (ushort)c.A1);
                s.WriteU16(c.A0 + 8u, (ushort)c.A3);
                // T0 is -19644 - 44 = -19688, the box top, so every glyph's +10 is the box top
                // plus 6.
                c.V0 = s.ReadU16(c.T0);
                c.A3 = c.A3 + 8u;
                c.V0 = c.V0 + 6u;
                s.WriteU16(c.A0 + 10u, (ushort)c.V0);
                c.A0 = s.ReadU32(c.A0);
            } while (c.A0 != 0u);
        }
        // Shared exit for the laid-out and the failed cases; restores RA, S1 and S0.
        L0: ;
        c.RA = s.ReadU32(c.SP + 0x18u);
        c.S1 = s.ReadU32(c.SP + 0x14u);
        c.S0 = s.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }
    public static bool SetCutsceneEnd_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        SetCutsceneEnd_dai_Body(c, m);
        return false;
    }

    /// <summary>
    /// Starts the timed track. The track pointer at -19632 becomes A0 + 0x100000, the frame counter
    /// at -19634 restarts at 0, and the flag at -19636 is set to 1, which the dialogue driver
    /// checks each frame before calling CutsceneRun_dai. A0 = 0x1234 stores 0x101234.
    /// </summary>
    private static void SetCutsceneEnd_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        c.V0 = 0x100000u;
        c.A0 = c.A0 + c.V0;
        c.V0 = 1u;
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19632u, c.A0);
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19634u, 0);
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19636u, (ushort)c.V0);
    }
    public static bool CutsceneRun_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        CutsceneRun_dai_Body(c, m);
        return false;
    }

    /// <summary>
    /// Plays the timed track once per call. It advances the frame counter, then executes entries in
    /// order until it meets one whose frame number has not yet been reached.
    /// </summary>
    private static void CutsceneRun_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        c.SP = c.SP - 0x20u;
        c.A0 = 0x801E0000u;
        c.A0 = c.A0 - 19634u;
        s.WriteU32(c.SP + 0x1Cu, c.RA);
        s.WriteU32(c.SP + 0x18u, c.S2);
        s.WriteU32(c.SP + 0x14u, c.S1);
        s.WriteU32(c.SP + 0x10u, c.S0);
        // The counter at -19634 is incremented first. Once it reads 0xFFFF, the run flag at -19636
        // is cleared and no entry runs, so the counter never wraps back into old frame numbers.
        c.V0 = s.ReadU16(c.A0);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = s.ReadU16(c.A0);
        c.V0 = 0xFFFEu;
        c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
        if (c.V0 == 0u) {
            // S1 is the track pointer at -19632, two bytes past the counter, so S1 - 2 reads the
            // counter inside the loop.
            c.S1 = c.A0 + 2u;
            goto L2;
        }
        c.S1 = c.A0 + 2u;
        c.At = 0x801E0000u;
        s.WriteU16(c.At - 19636u, 0);
        goto L6;
        // L0 stores A1, the start of the entry just read, so the same entry is tested again on the
        // next call.
        L0: ;
        Interrupts.Poll(c, m);
        s.WriteU32(c.S1, c.A1);
        goto L6;
        // L1 stores A1 + 2, the address just past the entry's frame bytes, and returns.
        L1: ;
        Interrupts.Poll(c, m);
        s.WriteU32(c.S1, c.A2);
        goto L6;
        L2: ;
        c.S2 = 1u;
        while (true) {
            Interrupts.Poll(c, m);
            // Each entry starts with a big-endian 16-bit frame number, high byte first. The bytes
            // 01 2C mean frame 300, and the entry waits while the counter is below it.
            c.A1 = s.ReadU32(c.S1);
            c.V1 = s.ReadU16(c.S1 - 2u);
            c.V0 = c.A1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.A0 = s.ReadU8(c.A1);
            c.A2 = c.A1 + 2u;
            s.WriteU32(c.S1, c.A2);
            c.V0 = s.ReadU8(c.A1 + 1u);
            c.A0 = c.A0 << 8;
            c.V0 = c.V0 | c.A0;
            c.V1 = c.V1 < c.V0 ? 1u : 0u;
            if (c.V1 != 0u) {
                c.V0 = c.A1 + 0x3u;
                goto L0;
            }
            // The pointer now sits past the opcode byte at A1 + 2. Opcode 1 falls through to the
            // spawn after this block, 0 goes to L3, 2 to L4 and 3 to L5. Any other value leaves
            // the pointer at A1 + 3 and moves to the next entry.
            c.V0 = c.A1 + 0x3u;
            s.WriteU32(c.S1, c.V0);
            c.V1 = s.ReadU8(c.A1 + 2u);
            if (c.V1 == c.S2) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = c.A1 + 0x4u;
                        goto L3;
                    }
                    c.V0 = c.A1 + 0x4u;
                    continue;
                }
                c.V0 = 0x2u;
                if (c.V1 == c.V0) {
                    c.V0 = 0x3u;
                    goto L4;
                }
                c.V0 = 0x3u;
                if (c.V1 == c.V0) {
                    c.V0 = c.A1 + 0x4u;
                    goto L5;
                }
                c.V0 = c.A1 + 0x4u;
                continue;
                // Opcode 0: the slot byte at A1 + 3 selects the structure at 0x80070000 + 25304 +
                // 188·slot, since ((s·3)·16 - s)·4 = 188s. It is passed to the routine at
                // 0x801C93A0 before its fields are filled from the following bytes.
                L3: ;
                s.WriteU32(c.S1, c.V0);
                c.V1 = s.ReadU8(c.A1 + 0x3u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 25304u;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.RA = 0x801C4538u;
                Dispatcher.Call(c, m, 0x801C93A0u);
                c.V1 = s.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                s.WriteU32(c.S1, c.V0);
                // The next byte goes to +38 and also indexes the word table at 0x80180000 + 2068 +
                // 4·byte, whose entry is stored at +40.
                c.V0 = s.ReadU8(c.V1);
                s.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = s.ReadU16(c.S0 + 38u);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = s.ReadU32(c.At + 2068u);
                s.WriteU32(c.S0 + 40u, c.V0);
                c.V1 = s.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                s.WriteU32(c.S1, c.V0);
                // Two byte pairs form +2 and +6 as (b0 << 4) | b1, so 0x12 and 0x05 give 0x125.
                // The halfwords at 0x80070000 + 12430 and + 12434 are then subtracted from them.
                c.V0 = s.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                s.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = s.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                s.WriteU32(c.S1, c.V0);
                c.V0 = s.ReadU8(c.V1);
                c.V1 = s.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 | c.V1;
                s.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = s.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                s.WriteU32(c.S1, c.V0);
                c.V0 = s.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                s.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V1 = s.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                s.WriteU32(c.S1, c.V0);
                c.V0 = s.ReadU8(c.V1);
                c.V1 = s.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 | c.V1;
                s.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = s.ReadU16(c.S0 + 2u);
                c.V1 = 0x80070000u;
                c.V1 = s.ReadU16(c.V1 + 12430u);
                c.V0 = c.V0 - c.V1;
                s.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = s.ReadU16(c.S0 + 6u);
                c.V1 = 0x80070000u;
                c.V1 = s.ReadU16(c.V1 + 12434u);
                c.V0 = c.V0 - c.V1;
                s.WriteU16(c.S0 + 6u, (ushort)c.V0);
                continue;
            }
            // Opcode 1: the pointer moves past the slot byte, and the structure at 188·slot is
            // only passed to the routine at 0x801C93A0.
            c.V0 = c.A1 + 0x4u;
            s.WriteU32(c.S1, c.V0);
            c.V0 = s.ReadU8(c.A1 + 0x3u);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000u;
            c.V0 = c.V0 + 25304u;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801C4664u;
            Dispatcher.Call(c, m, 0x801C93A0u);
            continue;
            // Opcode 2 waits on a flag bit. Bit n of -19524 is tested, where n is the byte at the
            // stored pointer (A1 + 3). While the bit is clear, L1 stores A1 + 2 and returns; once
            // it is set, the bit is cleared and the entry is consumed.
            L4: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19632u);
            c.V1 = 0x801E0000u;
            c.V1 = s.ReadU32(c.V1 - 19524u);
            c.V0 = s.ReadU8(c.V0);
            c.V0 = c.V1 >> (int)(c.V0 & 0x1Fu);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.A1 + 0x4u;
                goto L1;
            }
            c.V0 = c.A1 + 0x4u;
            s.WriteU32(c.S1, c.V0);
            c.V0 = s.ReadU8(c.A1 + 0x3u);
            c.V0 = c.S2 << (int)(c.V0 & 0x1Fu);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19524u, c.V0);
            continue;
            // Opcode 3 sets bit n of the flag word at -19524, the same word the dialogue opcodes
            // L23, L24, L29 and L30 use; n = 5 ORs in 0x20.
            L5: ;
            s.WriteU32(c.S1, c.V0);
            c.V0 = s.ReadU8(c.A1 + 0x3u);
            c.V1 = 0x801E0000u;
            c.V1 = s.ReadU32(c.V1 - 19524u);
            c.V0 = c.S2 << (int)(c.V0 & 0x1Fu);
            c.V0 = c.V0 | c.V1;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19524u, c.V0);
        }
        // Restores RA and S2 to S0 and pops the 0x20 frame.
        L6: ;
        c.RA = s.ReadU32(c.SP + 0x1Cu);
        c.S2 = s.ReadU32(c.SP + 0x18u);
        c.S1 = s.ReadU32(c.SP + 0x14u);
        c.S0 = s.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }
    /// <summary>
    /// A0 carries the step size into the body; the dialogue driver passes 2.
    /// </summary>
    public static bool ScaleCutsceneAvatar_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        ScaleCutsceneAvatar_dai_Body(c, m);
        return false;
    }

    /// <summary>
    /// Advances a scroll step over the five line records. The current slot's record loses A0 in
    /// byte +25 and gains A0 in byte +13, and every other slot's record has A0 subtracted from
    /// halfword +10.
    /// </summary>
    private static void ScaleCutsceneAvatar_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        c.V0 = 0x801E0000u;
        c.V0 = (uint)(short)s.ReadU16(c.V0 - 19682u);
        // Slot = line index + (LineCount - VisibleLines), reduced modulo 5 by repeated subtraction
        // below; 7 becomes 2.
        c.A3 = c.V0 + (uint)(s.LineCount - DialogueGlyphs.VisibleLines(s));
        c.V0 = (((int)c.A3 < 5) ? 1u : 0u);
        if (c.V0 == 0u) {
            c.A3 = c.A3 - 0x5u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (((int)c.A3 < 5) ? 1u : 0u);
                if (c.V0 != 0u) {
                    break;
                }
                c.A3 = c.A3 - 0x5u;
            }
            // The final subtract and add of 5 cancel, leaving the reduced value.
            c.A3 = c.A3 - 0x5u;
            c.A3 = c.A3 + 0x5u;
        }
        // The halfword at +46 of the structure whose address is at 0x80070000 - 15432 gates the
        // shrink step. While it is non-zero, only the other slots are shifted.
        c.V0 = 0x80070000u;
        c.V0 = s.ReadU32(c.V0 - 15432u);
        c.V0 = s.ReadU16(c.V0 + 46u);
        if (c.V0 != 0u) {
            c.V1 = 0x0u;
        } else {
            c.V1 = 0x0u;
            c.V0 = c.A3 << 2;
            c.At = 0x801E0000u;
            c.At = c.At + c.V0;
            // The slot's record comes from -19672 + 4·slot, the table filled by
            // SetCutsceneScript_dai_Body.
            c.A1 = s.ReadU32(c.At - 19672u);
            c.V0 = s.ReadU8(c.A1 + 25u);
            c.V0 = c.V0 - c.A0;
            s.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = s.ReadU8(c.A1 + 13u);
            c.V1 = s.ReadU8(c.A1 + 25u);
            c.V0 = c.A0 + c.V0;
            // When +25 reaches exactly 0, the gate halfword is incremented and the record gets 8
            // at +50. CutsceneUnk4_dai_Body starts +25 at 12, so with A0 = 2 this happens on the
            // sixth call.
            if (c.V1 != 0u) {
                s.WriteU8(c.A1 + 13u, (byte)c.V0);
            } else {
                s.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = s.ReadU32(c.V0 - 15432u);
                c.V1 = s.ReadU16(c.V0 + 46u);
                c.V1 = c.V1 + 1u;
                s.WriteU16(c.V0 + 46u, (ushort)c.V1);
                c.V0 = 0x8u;
                s.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            c.V1 = 0x0u;
        }
        // A0 is masked to a byte before the shift loop over slots 0 to 4.
        c.A0 = c.A0 & 0xFFu;
        c.A2 = 0x801E0000u;
        c.A2 = c.A2 - 19672u;
        while (true) {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3) {
                c.A1 = s.ReadU32(c.A2);
                c.V0 = s.ReadU16(c.A1 + 10u);
                c.V0 = c.V0 - c.A0;
                s.WriteU16(c.A1 + 10u, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1u;
            c.V0 = (((int)c.V1 < 5) ? 1u : 0u);
            if (c.V0 == 0u) {
                break;
            }
            c.A2 = c.A2 + 4u;
        }
        c.A2 = c.A2 + 4u;
        // -19680 counts calls. The driver's L32 opcode compares it with 6, and L5 clears it on
        // each new line.
        c.V1 = 0x801E0000u;
        c.V1 = c.V1 - 19680u;
        c.V0 = s.ReadU16(c.V1);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.V1, (ushort)c.V0);
    }
    /// <summary>
    /// A0 is the dialogue entity whose fields the body reads and updates.
    /// </summary>
    public static bool DAI_EntityCutsceneDialogue(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, true)) { return true; }
        DAI_EntityCutsceneDialogue_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-frame update for the dialogue entity in A0, kept in S2. Its +44 is the state, +46 a
    /// sub-step, +52 flag bits and +100 a record index. A skip check runs first, then the timed
    /// track, then the state handler. States 0 to 7 go through a jump table, and larger values do
    /// nothing this frame.
    /// </summary>
    private static void DAI_EntityCutsceneDialogue_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        c.SP = c.SP - 0x48u;
        s.WriteU32(c.SP + 0x38u, c.S2);
        c.S2 = c.A0;
        s.WriteU32(c.SP + 0x44u, c.RA);
        s.WriteU32(c.SP + 0x40u, c.S4);
        s.WriteU32(c.SP + 0x3Cu, c.S3);
        s.WriteU32(c.SP + 0x34u, c.S1);
        s.WriteU32(c.SP + 0x30u, c.S0);
        // The skip check and the timed track only run once the entity has left state 0.
        c.V0 = s.ReadU16(c.S2 + 44u);
        if (c.V0 != 0u) {
            c.V0 = 0x801E0000u;
            // A skip needs -19520 non-zero and -19700 still zero. -19700 is set when a skip
            // happens, so it fires at most once until L1 or L28 clear it again.
            c.V0 = s.ReadU32(c.V0 - 19520u);
            if (c.V0 != 0u) {
                c.V0 = 0x801E0000u;
                c.V0 = s.ReadU32(c.V0 - 19700u);
                if (c.V0 == 0u) {
                    // Either bit 0x400 of the word at 0x80040000 - 13564 or a non-zero word at
                    // 0x80040000 - 16928 allows the skip; with neither, control goes straight to
                    // the track check at L0.
                    c.V0 = 0x80040000u;
                    c.V0 = s.ReadU32(c.V0 - 13564u);
                    c.V0 = c.V0 & 0x400u;
                    if (c.V0 == 0u) {
                        c.V0 = 0x80040000u;
                        c.V0 = s.ReadU32(c.V0 - 16928u);
                        if (c.V0 == 0u) {
                            goto L0;
                        }
                    }
                    // The skip itself happens only when bit 0x800 of the halfword at 0x80090000 +
                    // 29844 is set.
                    c.V0 = 0x80090000u;
                    c.V0 = s.ReadU16(c.V0 + 29844u);
                    c.V0 = c.V0 & 0x800u;
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        // A skip sets -19700 to 1 and passes the entity's record index to the
                        // function at 0x80040000 - 14412, then does the same for -19644 and -19648
                        // when they are not -1. It toggles bit 0x800000 of +52, calls the function
                        // at 0x80040000 - 14372 with 10, and puts the entity in state 1, sub-step
                        // 0. While -19700 is set, most opcodes consume their bytes without
                        // drawing.
                        c.S0 = 0x80040000u;
                        c.S0 = c.S0 - 14412u;
                        c.A0 = s.ReadU32(c.S2 + 100u);
                        c.V1 = s.ReadU32(c.S0);
                        c.At = 0x801E0000u;
                        s.WriteU32(c.At - 19700u, c.V0);
                        c.S1 = 0xFFFFFFFFu;
                        c.RA = 0x801C48C0u;
                        Dispatcher.Call(c, m, c.V1);
                        c.V0 = s.ReadU32(c.S2 + 52u);
                        c.V1 = 0x800000u;
                        c.V0 = c.V0 ^ c.V1;
                        s.WriteU32(c.S2 + 52u, c.V0);
                        c.A0 = 0x801E0000u;
                        c.A0 = s.ReadU32(c.A0 - 19644u);
                        if (c.A0 != c.S1) {
                            c.V0 = s.ReadU32(c.S0);
                            c.RA = 0x801C48F4u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.A0 = 0x801E0000u;
                        c.A0 = s.ReadU32(c.A0 - 19648u);
                        if (c.A0 != c.S1) {
                            c.V0 = s.ReadU32(c.S0);
                            c.RA = 0x801C4918u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        c.V0 = 0x80040000u;
                        c.V0 = s.ReadU32(c.V0 - 14372u);
                        c.A0 = 0xAu;
                        c.RA = 0x801C492Cu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 1u;
                        s.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        s.WriteU16(c.S2 + 46u, 0);
                    }
                }
            }
            // CutsceneRun_dai runs only while the flag at -19636, set by SetCutsceneEnd_dai_Body
            // and cleared by L25, is non-zero.
            L0: ;
            c.V0 = s.ReadU16(c.S2 + 44u);
            if (c.V0 != 0u) {
                c.V0 = 0x801E0000u;
                c.V0 = s.ReadU16(c.V0 - 19636u);
                if (c.V0 != 0u) {
                    c.RA = 0x801C4964u;
                    SoTN_dai.CutsceneRun_dai(c, m);
                }
            }
        }
        // The word at 0x801C0000 - 196 + 4·state is matched against the known handler addresses.
        // An unmatched address is handed to Dispatcher.Call and the method returns at once.
        c.V1 = s.ReadU16(c.S2 + 44u);
        c.V0 = ((c.V1 < 0x8u) ? 1u : 0u);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = s.ReadU32(c.At - 196u);
            switch (c.V0) {
            case 0x801C4990u: goto L1;
            case 0x801C4A24u: goto L2;
            case 0x801C4A38u: goto L3;
            case 0x801C4A9Cu: goto L4;
            case 0x801C4AA8u: goto L5;
            case 0x801C4B54u: goto L6;
            case 0x801C4B80u: goto L7;
            case 0x801C4BB0u: goto L8;
            case 0x801C4BF0u: goto L9;
            case 0x801C4D28u: goto L11;
            case 0x801C4DA0u: goto L12;
            case 0x801C4E34u: goto L13;
            case 0x801C4E5Cu: goto L14;
            case 0x801C4E84u: goto L16;
            case 0x801C4EBCu: goto L17;
            case 0x801C4F04u: goto L19;
            case 0x801C4F60u: goto L20;
            case 0x801C4FCCu: goto L21;
            case 0x801C502Cu: goto L23;
            case 0x801C5078u: goto L24;
            case 0x801C50ACu: goto L25;
            case 0x801C50BCu: goto L26;
            case 0x801C517Cu: goto L27;
            case 0x801C51B8u: goto L28;
            case 0x801C51D8u: goto L29;
            case 0x801C5214u: goto L30;
            case 0x801C5318u: goto L32;
            case 0x801C534Cu: goto L33;
            case 0x801C5410u: goto L34;
            case 0x801C54A8u: goto L35;
            case 0x801C5798u: goto L44;
            case 0x801C5870u: goto L48;
            case 0x801C58A0u: goto L49;
            case 0x801C5BFCu: goto L50;
            case 0x801C5C30u: goto L51;
            case 0x801C5C5Cu: goto L52;
            case 0x801C5C8Cu: goto L53;
            case 0x801C5D40u: goto L55;
            case 0x801C5D90u: goto L56;
            case 0x801C5E5Cu: goto L58;
            case 0x801C5EC0u: goto L60;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            // L1 sends the entity to L37 when the byte at 0x80040000 - 16817 or the word at
            // 0x80040000 - 13920 is non-zero. L48 sets that byte to 1, so once L48 has run, this
            // state passes the entity on immediately.
            L1: ;
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU8(c.V0 - 16817u);
            if (c.V0 != 0u) {
                goto L37;
            }
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 13920u);
            if (c.V0 != 0u) {
                goto L37;
            }
            // Calls the routine at 0x801C3F9C with A0 = 0x80180000 + 14996. A zero low byte in its
            // result leaves the entity in this state, so the call is retried next frame.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 14996u;
            c.RA = 0x801C49C8u;
            Dispatcher.Call(c, m, 0x801C3F9Cu);
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 == 0u) {
                c.A0 = 0x800000u;
                goto L49;
            }
            // On success, the word at 0x80040000 - 14588 becomes 1 and the words at -19524, -19520
            // and -19700 are cleared. Bits 0x802000 are set in +52, the state advances, and +100
            // takes the index stored at -19640 by SetCutsceneScript_dai_Body.
            c.A0 = 0x800000u;
            c.V1 = s.ReadU32(c.S2 + 52u);
            c.V0 = 1u;
            c.At = 0x80040000u;
            s.WriteU32(c.At - 14588u, c.V0);
            c.V0 = s.ReadU16(c.S2 + 44u);
            c.A0 = c.A0 | 0x2000u;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19524u, 0u);
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19520u, 0u);
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19700u, 0u);
            c.V1 = c.V1 | c.A0;
            s.WriteU32(c.S2 + 52u, c.V1);
            c.V1 = 0x801E0000u;
            c.V1 = s.ReadU32(c.V1 - 19640u);
            c.V0 = c.V0 + 1u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            s.WriteU32(c.S2 + 100u, c.V1);
            goto L49;
            // L2 sets the bases for the opcode loop. S4 = -19674 is the wait counter and S1 =
            // -19696 the script pointer. S0 = -19686 is the column, with -19684, the line index
            // -19682, the counter -19680 and the word -19678 at +2 to +8. S3 = -19692 is the box
            // left, with the box top at +4.
            L2: ;
            c.S4 = 0x801E0000u;
            c.S4 = c.S4 - 19674u;
            c.S1 = c.S4 - 22u;
            c.S0 = c.S4 - 12u;
            c.S3 = c.S4 - 18u;
            // L3 is the opcode loop. While the wait counter is non-zero and no skip is active, L46
            // counts it down by one and the frame ends without reading.
            L3: ;
            Interrupts.Poll(c, m);
            c.V0 = s.ReadU8(c.S4);
            if (c.V0 != 0u) {
                c.V0 = 0x801E0000u;
                c.V0 = s.ReadU32(c.V0 - 19700u);
                if (c.V0 == 0u) {
                    goto L46;
                }
            }
            // One byte is read and the pointer advanced. Values 25 and above are glyphs handled at
            // L31; lower values index the table at 0x801C0000 - 164 + 4·opcode, and an entry that
            // leads to L3 just reads on.
            c.V0 = s.ReadU32(c.S1);
            c.V1 = c.V0 + 1u;
            s.WriteU32(c.S1, c.V1);
            c.A2 = s.ReadU8(c.V0);
            c.V1 = c.A2 & 0xFFFFu;
            c.V0 = ((c.V1 < 25u) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L31;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = s.ReadU32(c.At - 164u);
            switch (c.V0) {
            case 0x801C4A38u: goto L3;
            case 0x801C4A9Cu: goto L4;
            case 0x801C4AA8u: goto L5;
            case 0x801C4B54u: goto L6;
            case 0x801C4B80u: goto L7;
            case 0x801C4BB0u: goto L8;
            case 0x801C4BF0u: goto L9;
            case 0x801C4D28u: goto L11;
            case 0x801C4DA0u: goto L12;
            case 0x801C4E34u: goto L13;
            case 0x801C4E5Cu: goto L14;
            case 0x801C4E84u: goto L16;
            case 0x801C4EBCu: goto L17;
            case 0x801C4F04u: goto L19;
            case 0x801C4F60u: goto L20;
            case 0x801C4FCCu: goto L21;
            case 0x801C502Cu: goto L23;
            case 0x801C5078u: goto L24;
            case 0x801C50ACu: goto L25;
            case 0x801C50BCu: goto L26;
            case 0x801C517Cu: goto L27;
            case 0x801C51B8u: goto L28;
            case 0x801C51D8u: goto L29;
            case 0x801C5214u: goto L30;
            case 0x801C58A0u: goto L49;
            case 0x801C5BFCu: goto L50;
            case 0x801C5C30u: goto L51;
            case 0x801C5C5Cu: goto L52;
            case 0x801C5C8Cu: goto L53;
            case 0x801C5D40u: goto L55;
            case 0x801C5D90u: goto L56;
            case 0x801C5E5Cu: goto L58;
            case 0x801C5EC0u: goto L60;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            // L4 moves the entity to state 7 and ends the frame without consuming more bytes.
            L4: ;
            c.V0 = 0x7u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
            // L5, new line, is ignored during a skip. The column at -19686 is reset from -19684,
            // and unless bit 0 of -19678 is set the line origin at -19690 grows by 12. The line
            // index at -19682 counts up and wraps from 5 to 0, and CutsceneUnk4_dai then sets up
            // that line's record.
            L5: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                goto L3;
            }
            c.V0 = s.ReadU16(c.S0 + 8u);
            c.V1 = s.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                s.WriteU16(c.S0, (ushort)c.V1);
            } else {
                s.WriteU16(c.S0, (ushort)c.V1);
                c.V0 = s.ReadU16(c.S0 - 4u);
                c.V0 = c.V0 + 0xCu;
                s.WriteU16(c.S0 - 4u, (ushort)c.V0);
            }
            c.V0 = s.ReadU16(c.S0 + 4u);
            c.V0 = c.V0 + 1u;
            s.WriteU16(c.S0 + 4u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V0 < 5) ? 1u : 0u);
            if (c.V0 == 0u) {
                s.WriteU16(c.S0 + 4u, 0);
            }
            c.RA = 0x801C4B10u;
            SoTN_dai.CutsceneUnk4_dai(c, m);
            // While bit 0 of -19678 is clear and the new line index is below 4, reading continues
            // in the same frame. Reaching index 4 sets the bit. With the bit set, the counter
            // -19680 and the sub-step are cleared and the state advances.
            c.V1 = s.ReadU16(c.S0 + 8u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u) {
                c.V0 = (uint)(short)s.ReadU16(c.S0 + 4u);
                c.V0 = (((int)c.V0 < 4) ? 1u : 0u);
                if (c.V0 != 0u) {
                    c.V0 = c.V1 | 1u;
                    goto L3;
                }
                c.V0 = c.V1 | 1u;
                s.WriteU16(c.S0 + 8u, (ushort)c.V0);
            }
            s.WriteU16(c.S0 + 6u, 0);
            c.V0 = s.ReadU16(c.S2 + 44u);
            s.WriteU16(c.S2 + 46u, 0);
            c.V0 = c.V0 + 1u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
            // L6 reads one byte into -19673, the reload value for the per-glyph wait, and keeps
            // reading.
            L6: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19696u);
            c.V1 = c.V0 + 1u;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19696u, c.V1);
            c.V0 = s.ReadU8(c.V0);
            c.At = 0x801E0000u;
            s.WriteU8(c.At - 19673u, (byte)c.V0);
            goto L3;
            // L7 reads one byte straight into the wait counter. Normally the frame then ends so
            // the wait counts down from the next frame; during a skip, reading goes on.
            L7: ;
            c.V1 = s.ReadU32(c.S4 - 22u);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S4 - 22u, c.V0);
            c.V0 = s.ReadU8(c.V1);
            c.V1 = 0x801E0000u;
            c.V1 = s.ReadU32(c.V1 - 19700u);
            if (c.V1 != 0u) {
                s.WriteU8(c.S4, (byte)c.V0);
                goto L3;
            }
            s.WriteU8(c.S4, (byte)c.V0);
            goto L49;
            // L8, outside a skip, writes 8 to +50 of the five line records starting at -19672 and
            // ends the frame.
            L8: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                c.V1 = 0x8u;
                goto L3;
            }
            c.V1 = 0x8u;
            c.S1 = 0x801E0000u;
            c.S1 = s.ReadU32(c.S1 - 19672u);
            c.S0 = 0x0u;
            c.S0 = c.S0 + 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (((int)c.S0 < 5) ? 1u : 0u);
                s.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = s.ReadU32(c.S1);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            goto L49;
            // L9, speaker setup, takes two operand bytes: b0 is an actor index and b1 holds flag
            // bits. During a skip, L15 just steps over them.
            L9: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                goto L15;
            }
            c.V1 = s.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.S0 = s.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            s.WriteU32(c.S1, c.V0);
            c.T2 = s.ReadU8(c.V1 + 1u);
            // S1 + 44 is -19652, the sixth cached record, which receives the values below.
            c.S1 = s.ReadU32(c.S1 + 44u);
            // Bit 0 of b1 picks a byte from each of the tables at 0x80180000 + 3808 and + 3812.
            // The actor index picks the halfword at + 3816 + 2·actor for +14.
            c.V0 = c.T2 & 1u;
            c.V1 = c.S0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = s.ReadU8(c.At + 3808u);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A1 = s.ReadU8(c.At + 3812u);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = s.ReadU16(c.At + 3816u);
            c.V0 = 0x90u;
            s.WriteU16(c.S1 + 26u, (ushort)c.V0);
            // Bit 7 of b1 swaps which byte pair gets the first table value v and which gets v +
            // 0x2F. With the bit clear, +12/+36 = v and +24/+48 = v + 0x2F; with it set, the
            // reverse.
            c.V0 = c.T2 & 0x80u;
            if (c.V0 == 0u) {
                s.WriteU16(c.S1 + 14u, (ushort)c.V1);
            } else {
                s.WriteU16(c.S1 + 14u, (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 0x2Fu;
                goto L10;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 0x2Fu;
            L10: ;
            s.WriteU8(c.S1 + 36u, (byte)c.V0);
            s.WriteU8(c.S1 + 12u, (byte)c.V0);
            s.WriteU8(c.S1 + 48u, (byte)c.V1);
            s.WriteU8(c.S1 + 24u, (byte)c.V1);
            // +13/+25 take the second table byte w, and +37/+49 take w + 0x48.
            c.V0 = c.A1;
            c.V1 = c.V0 + 0x48u;
            s.WriteU8(c.S1 + 25u, (byte)c.V0);
            s.WriteU8(c.S1 + 13u, (byte)c.V0);
            s.WriteU8(c.S1 + 49u, (byte)c.V1);
            s.WriteU8(c.S1 + 37u, (byte)c.V1);
            // +8, +20, +32 and +44 take the box left minus 0x1E, and +10, +22, +34 and +46 take
            // the box top plus 0x24. A left of 40 and a top of 150 give 10 and 186.
            c.V0 = s.ReadU16(c.S3);
            c.V0 = c.V0 - 0x1Eu;
            s.WriteU16(c.S1 + 44u, (ushort)c.V0);
            s.WriteU16(c.S1 + 32u, (ushort)c.V0);
            s.WriteU16(c.S1 + 20u, (ushort)c.V0);
            s.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V0 = s.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 0x24u;
            s.WriteU16(c.S1 + 46u, (ushort)c.V0);
            s.WriteU16(c.S1 + 34u, (ushort)c.V0);
            s.WriteU16(c.S1 + 22u, (ushort)c.V0);
            s.WriteU16(c.S1 + 10u, (ushort)c.V0);
            // -19676 gets the actor's halfword from 0x80180000 + 3828 before CutsceneUnk1_dai and
            // CutsceneUnk4_dai run, so the new line's record picks it up at +14.
            c.V0 = c.S0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = s.ReadU16(c.At + 3828u);
            s.WriteU16(c.S3 + 16u, (ushort)c.V0);
            c.RA = 0x801C4CF4u;
            SoTN_dai.CutsceneUnk1_dai(c, m);
            c.RA = 0x801C4CFCu;
            SoTN_dai.CutsceneUnk4_dai(c, m);
            // The routine at 0x801C4274 gets A0 = actor and A1 = entity, the order
            // DrawCutsceneActorName_dai_Body reads them in. Afterwards -19680 is set to 6 and the
            // state to 3.
            c.A0 = c.S0 & 0xFFFFu;
            c.A1 = c.S2;
            c.V0 = 0x1FEu;
            s.WriteU16(c.S1 + 38u, (ushort)c.V0);
            s.WriteU16(c.S1 + 50u, 0);
            c.RA = 0x801C4D14u;
            Dispatcher.Call(c, m, 0x801C4274u);
            c.V0 = 0x6u;
            s.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 0x3u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
            // L11, outside a skip, marks the five line records with 8 at +50. It passes the name's
            // index at -19644 to the function at 0x80040000 - 14412 and sets it to -1, then sets
            // -19680 to 6 and the state to 4.
            L11: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                c.V1 = 0x8u;
                goto L3;
            }
            c.V1 = 0x8u;
            c.S1 = 0x801E0000u;
            c.S1 = s.ReadU32(c.S1 - 19672u);
            c.S0 = 0x0u;
            c.S0 = c.S0 + 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (((int)c.S0 < 5) ? 1u : 0u);
                s.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = s.ReadU32(c.S1);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            c.S0 = 0x801E0000u;
            c.S0 = c.S0 - 19644u;
            c.A0 = s.ReadU32(c.S0);
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14412u);
            c.RA = 0x801C4D80u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFFu;
            s.WriteU32(c.S0, c.V0);
            c.V0 = 0x6u;
            c.At = 0x801E0000u;
            s.WriteU16(c.At - 19680u, (ushort)c.V0);
            c.V0 = 0x4u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
            // L12 takes two bytes: b0 becomes the box left at -19692 and b1 the box top at -19688.
            // The record after the sixth gets b1 at +10/+22 and b1 + 0x48 at +34/+46. The next one
            // gets +10 = b1 - 1 and byte +12 = 0xF6. -19680 is set to 0x18, and the state becomes
            // 5 with sub-step 0.
            L12: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                goto L15;
            }
            c.V1 = s.ReadU32(c.S3 - 4u);
            c.S1 = s.ReadU32(c.S3 + 0x28u);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S3 - 4u, c.V0);
            c.A0 = s.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            s.WriteU32(c.S3 - 4u, c.V0);
            s.WriteU16(c.S3, (ushort)c.A0);
            c.V0 = s.ReadU8(c.V1 + 1u);
            s.WriteU16(c.S3 + 4u, (ushort)c.V0);
            c.S1 = s.ReadU32(c.S1);
            s.WriteU16(c.S1 + 22u, (ushort)c.V0);
            s.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = s.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 0x48u;
            s.WriteU16(c.S1 + 46u, (ushort)c.V0);
            s.WriteU16(c.S1 + 34u, (ushort)c.V0);
            c.V0 = s.ReadU16(c.S3 + 4u);
            c.S1 = s.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            s.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = 0xF6u;
            s.WriteU8(c.S1 + 12u, (byte)c.V0);
            c.V0 = 0x18u;
            s.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 0x5u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            s.WriteU16(c.S2 + 46u, 0);
            goto L49;
            // L13 sets -19680 to 0x18 and the state to 6, or, during a skip, just reads on.
            L13: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                c.V0 = 0x18u;
                goto L3;
            }
            c.V0 = 0x18u;
            c.At = 0x801E0000u;
            s.WriteU16(c.At - 19680u, (ushort)c.V0);
            c.V0 = 0x6u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
            // L14 acts as L27 normally and as a two-byte skip during a skip. L15 is that shared
            // skip, used by L9 and L12 as well.
            L14: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 == 0u) {
                goto L27;
            }
            L15: ;
            c.V0 = s.ReadU32(c.S1);
            c.V0 = c.V0 + 0x2u;
            s.WriteU32(c.S1, c.V0);
            goto L3;
            // L16 calls the function at 0x80040000 - 14344 and reads on when it returns non-zero;
            // L17 reads on only for a return of exactly 1. Otherwise L18 steps the pointer back
            // onto the opcode, so it is retried next frame.
            L16: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                goto L3;
            }
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14344u);
            c.RA = 0x801C4EACu;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u) {
                goto L3;
            }
            goto L18;
            L17: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                goto L3;
            }
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14344u);
            c.RA = 0x801C4EE4u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1u;
            if (c.V0 != c.V1) {
                goto L3;
            }
            L18: ;
            c.V0 = s.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            s.WriteU32(c.S1, c.V0);
            goto L49;
            // L19 combines four bytes into ((b0·16 | b1)·16 | b2)·16 | b3, and SetCutsceneEnd_dai
            // starts the timed track there. The bytes 1, 2, 3, 4 give 0x1234, stored as 0x101234.
            L19: ;
            c.V1 = s.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.T1 = s.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            s.WriteU32(c.S1, c.V0);
            c.A1 = s.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 0x3u;
            s.WriteU32(c.S1, c.V0);
            c.A0 = s.ReadU8(c.V1 + 0x2u);
            c.V0 = c.V1 + 0x4u;
            s.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = s.ReadU8(c.V1 + 0x3u);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 0x801C4F58u;
            SoTN_dai.SetCutsceneEnd_dai(c, m);
            goto L3;
            // L20 is an indexed jump. A four-byte operand forms an address + 0x100000, and the
            // byte at that address picks entry n of the four-byte addresses right after the
            // operand; L22 then jumps to that entry. With a byte of 2, the entry read starts 8
            // bytes past the operand.
            L20: ;
            c.V1 = s.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.T1 = s.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            s.WriteU32(c.S1, c.V0);
            c.A0 = s.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 0x3u;
            s.WriteU32(c.S1, c.V0);
            c.V0 = s.ReadU8(c.V1 + 0x2u);
            c.A1 = c.V1 + 0x4u;
            s.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = s.ReadU8(c.V1 + 0x3u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.At = 0x100000u;
            c.At = c.T1 + c.At;
            c.V1 = s.ReadU8(c.At);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto L22;
            // L21 and L22 read a four-byte address and set the script pointer to it plus 0x100000.
            // The fourth byte is read through the stored pointer, which by then points at it.
            L21: ;
            c.V1 = s.ReadU32(c.S1);
            L22: ;
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.T1 = s.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            s.WriteU32(c.S1, c.V0);
            c.A0 = s.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 0x3u;
            s.WriteU32(c.S1, c.V0);
            c.V0 = s.ReadU8(c.V1 + 0x2u);
            c.V1 = 0x801E0000u;
            c.V1 = s.ReadU32(c.V1 - 19696u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = s.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 0x100000u;
            c.V0 = c.T1 + c.V0;
            s.WriteU32(c.S1, c.V0);
            goto L3;
            // L23 waits for flag n, where n is the next byte. While bit n of -19524 is clear, L47
            // steps back onto the opcode; once it is set, the bit is cleared and the byte
            // consumed.
            L23: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19696u);
            c.A0 = 0x801E0000u;
            c.A0 = s.ReadU32(c.A0 - 19524u);
            c.V1 = s.ReadU8(c.V0);
            c.V0 = c.A0 >> (int)(c.V1 & 0x1Fu);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L47;
            }
            c.V0 = 1u;
            c.V0 = c.V0 << (int)(c.V1 & 0x1Fu);
            c.V0 = ~(0u | c.V0);
            c.V1 = s.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19524u, c.V0);
            c.V1 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V1);
            goto L3;
            // L24 sets flag bit n from the next byte; n = 3 ORs in 0x8.
            L24: ;
            c.V1 = s.ReadU32(c.S1);
            c.A0 = 0x801E0000u;
            c.A0 = s.ReadU32(c.A0 - 19524u);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.V1 = s.ReadU8(c.V1);
            c.V0 = 1u;
            c.V0 = c.V0 << (int)(c.V1 & 0x1Fu);
            c.V0 = c.V0 | c.A0;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19524u, c.V0);
            goto L3;
            // L25 clears the run flag at -19636, so the driver stops calling CutsceneRun_dai.
            L25: ;
            c.At = 0x801E0000u;
            s.WriteU16(c.At - 19636u, 0);
            goto L3;
            // L26 takes five bytes: four form an address + 0x100000, and the fifth indexes the
            // halfwords at 0x80180000 + 3824. SoTN_main.LoadTPage gets these with A1 = 1, A2 = 0
            // and stack arguments 0x100, 0x30 and 0x48. During a skip, the five bytes are stepped
            // over.
            L26: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 == 0u) {
                c.A1 = 1u;
            } else {
                c.A1 = 1u;
                c.V0 = s.ReadU32(c.S1);
                c.V0 = c.V0 + 0x5u;
                s.WriteU32(c.S1, c.V0);
                goto L3;
            }
            c.V1 = s.ReadU32(c.S1);
            c.A2 = 0x0u;
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.T1 = s.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            s.WriteU32(c.S1, c.V0);
            c.T0 = s.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 0x3u;
            s.WriteU32(c.S1, c.V0);
            c.A3 = s.ReadU8(c.V1 + 0x2u);
            c.V0 = c.V1 + 0x4u;
            s.WriteU32(c.S1, c.V0);
            c.A0 = s.ReadU8(c.V1 + 0x3u);
            c.V0 = c.V1 + 0x5u;
            s.WriteU32(c.S1, c.V0);
            c.T2 = s.ReadU8(c.V1 + 0x4u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.T0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A3;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = 0x100000u;
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A3 = s.ReadU16(c.At + 3824u);
            c.V0 = 0x100u;
            s.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = 0x30u;
            s.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = 0x48u;
            s.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801C5174u;
            SoTN_main.LoadTPage(c, m);
            goto L3;
            // L27 combines two bytes as (b0 << 4) | b1 and passes the result to the function at
            // 0x80040000 - 14372, the one the skip path calls with 10.
            L27: ;
            c.V1 = s.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.A2 = s.ReadU8(c.V1);
            c.V0 = c.V1 + 0x2u;
            s.WriteU32(c.S1, c.V0);
            c.A0 = s.ReadU8(c.V1 + 1u);
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14372u);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 0x801C51B0u;
            Dispatcher.Call(c, m, c.V0);
            goto L3;
            // L28 clears the flag word at -19524 and both skip words, -19700 and -19520.
            L28: ;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19524u, 0u);
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19700u, 0u);
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19520u, 0u);
            goto L3;
            // L29 clears flag bit n, where n is the next byte, and reads on.
            L29: ;
            c.V1 = s.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            s.WriteU32(c.S1, c.V0);
            c.V1 = s.ReadU8(c.V1);
            c.V0 = 1u;
            c.V0 = c.V0 << (int)(c.V1 & 0x1Fu);
            c.V1 = 0x801E0000u;
            c.V1 = s.ReadU32(c.V1 - 19524u);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19524u, c.V0);
            goto L3;
            // L30 waits like L23 but leaves the bit set once it sees it.
            L30: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19696u);
            c.V1 = s.ReadU8(c.V0);
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19524u);
            c.V0 = c.V0 >> (int)(c.V1 & 0x1Fu);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto L47;
            }
            c.V0 = s.ReadU32(c.S1);
            c.V0 = c.V0 + 1u;
            s.WriteU32(c.S1, c.V0);
            goto L3;
            // L31 handles a glyph byte and does nothing during a skip. Otherwise the wait counter
            // is reloaded from -19673 first, so the following frames wait before the next read.
            L31: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19700u);
            if (c.V0 != 0u) {
                goto L3;
            }
            c.V0 = s.ReadU8(c.S1 + 23u);
            s.WriteU8(c.S1 + 22u, (byte)c.V0);
            c.V0 = 0x20u;
            // A space (0x20) only advances the column by 2 and draws nothing.
            if (c.V1 != c.V0) {
                c.A0 = c.SP + 32u;
            } else {
                c.A0 = c.SP + 32u;
                c.V1 = 0x801E0000u;
                c.V1 = c.V1 - 19686u;
                c.V0 = s.ReadU16(c.V1);
                c.V0 = c.V0 + 0x2u;
                s.WriteU16(c.V1, (ushort)c.V0);
                goto L49;
            }
            // Source rectangle on the stack: x = 0x380 + 2·(low nibble), y = 0xF0 + 8·(high
            // nibble), width 2, height 8. Glyph 0x41 gives 0x382, 0x110. A1 is the column and A2 =
            // 12·line + 0x180, the same row CutsceneUnk3_dai_Body clears.
            c.V0 = c.A2 & 0xFu;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 0x380u;
            s.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = c.A2 & 0xF0u;
            c.V0 = c.V0 >> 1;
            c.A1 = 0x801E0000u;
            c.A1 = (uint)(short)s.ReadU16(c.A1 - 19686u);
            c.V1 = 0x801E0000u;
            c.V1 = (uint)(short)s.ReadU16(c.V1 - 19682u);
            c.V0 = c.V0 + 0xF0u;
            s.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 0x2u;
            s.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 0x8u;
            s.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 0x180u;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801C52F8u;
            // SoTN_main.MoveImage runs only when DialogueGlyphs.Draw returns false, and the column
            // advances by 2 either way.
            if (!DialogueGlyphs.Draw(c, s)) {
                SoTN_main.MoveImage(c, m);
            }
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU16(c.V0 - 19686u);
            c.V0 = c.V0 + 0x2u;
            c.At = 0x801E0000u;
            s.WriteU16(c.At - 19686u, (ushort)c.V0);
            goto L49;
            // L32 calls ScaleCutsceneAvatar_dai with A0 = 2. Once that call's counter at -19680
            // reaches 6, the state is decremented.
            L32: ;
            c.A0 = 0x2u;
            c.RA = 0x801C5320u;
            SoTN_dai.ScaleCutsceneAvatar_dai(c, m);
            c.V0 = 0x801E0000u;
            c.V0 = (uint)(short)s.ReadU16(c.V0 - 19680u);
            c.V0 = (((int)c.V0 < 6) ? 1u : 0u);
            if (c.V0 != 0u) {
                goto L49;
            }
            c.V0 = s.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 - 1u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
            // L33 moves the sixth cached record each frame: +8/+32 by -4, +20/+44 by +4, +10/+22
            // by -6 and +34/+46 by +6. It counts -19680 down, and at zero it returns to state 1
            // and clears +50 on every record of the chain indexed by -19644.
            L33: ;
            c.S1 = 0x801E0000u;
            c.S1 = s.ReadU32(c.S1 - 19652u);
            c.V0 = s.ReadU16(c.S1 + 32u);
            c.A0 = s.ReadU16(c.S1 + 44u);
            c.V1 = s.ReadU16(c.S1 + 22u);
            c.A1 = s.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 0x4u;
            c.A0 = c.A0 + 0x4u;
            c.V1 = c.V1 - 0x6u;
            c.A1 = c.A1 + 0x6u;
            s.WriteU16(c.S1 + 32u, (ushort)c.V0);
            s.WriteU16(c.S1 + 8u, (ushort)c.V0);
            s.WriteU16(c.S1 + 44u, (ushort)c.A0);
            s.WriteU16(c.S1 + 20u, (ushort)c.A0);
            s.WriteU16(c.S1 + 22u, (ushort)c.V1);
            s.WriteU16(c.S1 + 10u, (ushort)c.V1);
            s.WriteU16(c.S1 + 46u, (ushort)c.A1);
            s.WriteU16(c.S1 + 34u, (ushort)c.A1);
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU16(c.V0 - 19680u);
            c.V0 = c.V0 - 1u;
            c.At = 0x801E0000u;
            s.WriteU16(c.At - 19680u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto L49;
            }
            c.V0 = 1u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V1 = 0x801E0000u;
            c.V1 = s.ReadU32(c.V1 - 19644u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0u) {
                goto L49;
            }
            s.WriteU16(c.S1 + 50u, 0);
            while (true) {
                Interrupts.Poll(c, m);
                c.S1 = s.ReadU32(c.S1);
                if (c.S1 == 0u) {
                    goto L49;
                }
                s.WriteU16(c.S1 + 50u, 0);
            }
            // L34 applies the opposite steps. Once +20 reaches the box left minus 2, +20/+44 are
            // held at the box left minus 3. It then shares the zero test at L43.
            L34: ;
            c.S1 = 0x801E0000u;
            c.S1 = s.ReadU32(c.S1 - 19652u);
            c.V0 = s.ReadU16(c.S1 + 32u);
            c.A0 = s.ReadU16(c.S1 + 44u);
            c.V1 = s.ReadU16(c.S1 + 22u);
            c.A1 = s.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 0x4u;
            c.A0 = c.A0 - 0x4u;
            c.V1 = c.V1 + 0x6u;
            c.A1 = c.A1 - 0x6u;
            s.WriteU16(c.S1 + 32u, (ushort)c.V0);
            s.WriteU16(c.S1 + 8u, (ushort)c.V0);
            s.WriteU16(c.S1 + 44u, (ushort)c.A0);
            s.WriteU16(c.S1 + 20u, (ushort)c.A0);
            s.WriteU16(c.S1 + 22u, (ushort)c.V1);
            s.WriteU16(c.S1 + 10u, (ushort)c.V1);
            s.WriteU16(c.S1 + 46u, (ushort)c.A1);
            s.WriteU16(c.S1 + 34u, (ushort)c.A1);
            c.V1 = 0x801E0000u;
            c.V1 = (uint)(short)s.ReadU16(c.V1 - 19692u);
            c.V0 = (uint)(short)s.ReadU16(c.S1 + 20u);
            c.A0 = c.V1;
            c.V1 = c.V1 - 0x2u;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.A0 - 0x3u;
                s.WriteU16(c.S1 + 44u, (ushort)c.V0);
                s.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU16(c.V0 - 19680u);
            c.V0 = c.V0 - 1u;
            c.At = 0x801E0000u;
            s.WriteU16(c.At - 19680u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            goto L43;
            // L35 dispatches on the sub-step +46: 0 goes to L36, 1 to L39, 2 to L41, and anything
            // else ends the frame.
            L35: ;
            c.V1 = s.ReadU16(c.S2 + 46u);
            c.A2 = 1u;
            if (c.V1 == c.A2) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                goto L39;
            }
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A0 = 0x2u;
                    goto L36;
                }
                c.A0 = 0x2u;
                goto L49;
            }
            c.V0 = 0x2u;
            if (c.V1 != c.V0) {
                goto L49;
            }
            goto L41;
            // L36 sets -19520 to 1, which enables the skip check. It then requests 0x48 records
            // with A0 = 2 from the function at 0x80040000 - 14408, and -1 sends the entity to L37.
            L36: ;
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14408u);
            c.At = 0x801E0000u;
            s.WriteU32(c.At - 19520u, c.A2);
            c.A1 = 0x48u;
            c.RA = 0x801C54FCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 != c.V0) {
                c.V0 = c.V1 << 1;
                goto L38;
            }
            c.V0 = c.V1 << 1;
            // L37 hands the entity to the routine at 0x801C93A0 and ends the frame.
            L37: ;
            c.A0 = c.S2;
            c.RA = 0x801C5518u;
            Dispatcher.Call(c, m, 0x801C93A0u);
            goto L49;
            // L38 keeps the index at -19648 and sets up each record i. Bytes +4/+16 = 0x7F, and
            // bytes +5, +6, +17 and +18 = 0. Halfwords are +8/+20 = 0xF7, +10/+22 = box top + i,
            // +44 = 0xF70, +32 = the halfword at 0x80180000 + 3836 + 2i, +38 = 0x1FE and +50 = 0.
            L38: ;
            c.A2 = 0x801E0000u;
            c.A2 = c.A2 - 19648u;
            s.WriteU32(c.A2, c.V1);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0u) {
                c.A0 = 0x0u;
                goto L40;
            }
            c.A0 = 0x0u;
            c.A1 = 0x7Fu;
            c.V1 = 0xF7u;
            c.T1 = c.A2 - 40u;
            c.T0 = 0x1FEu;
            c.A3 = 0x80180000u;
            c.A3 = c.A3 + 3836u;
            c.A2 = 0xF70u;
            while (true) {
                Interrupts.Poll(c, m);
                s.WriteU8(c.S1 + 16u, (byte)c.A1);
                s.WriteU8(c.S1 + 4u, (byte)c.A1);
                s.WriteU8(c.S1 + 17u, 0);
                s.WriteU8(c.S1 + 5u, 0);
                s.WriteU8(c.S1 + 18u, 0);
                s.WriteU8(c.S1 + 6u, 0);
                s.WriteU16(c.S1 + 20u, (ushort)c.V1);
                s.WriteU16(c.S1 + 8u, (ushort)c.V1);
                c.V0 = s.ReadU16(c.T1);
                s.WriteU16(c.S1 + 38u, (ushort)c.T0);
                s.WriteU16(c.S1 + 50u, 0);
                c.V0 = c.A0 + c.V0;
                s.WriteU16(c.S1 + 22u, (ushort)c.V0);
                s.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.A3;
                c.V0 = s.ReadU16(c.V0);
                s.WriteU16(c.S1 + 44u, (ushort)c.A2);
                s.WriteU16(c.S1 + 32u, (ushort)c.V0);
                c.S1 = s.ReadU32(c.S1);
                if (c.S1 == 0u) {
                    break;
                }
                c.A0 = c.A0 + 1u;
            }
            c.A0 = c.A0 + 1u;
            goto L40;
            // L39 moves every record. +44 loses +32, then +32 gains 2, and +8 becomes +44 / 16
            // rounded toward zero (adding 0xF before >> 4 handles negatives). The value starts at
            // 0xF70 / 16 = 0xF7, and a record whose result drops below 5 is set to 4.
            L39: ;
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU32(c.V0 - 19648u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0u) {
                c.A0 = 0x0u;
            } else {
                c.A0 = 0x0u;
                c.A1 = 0x4u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = s.ReadU16(c.S1 + 44u);
                    c.V1 = s.ReadU16(c.S1 + 32u);
                    c.V0 = c.V0 - c.V1;
                    s.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V0 = s.ReadU16(c.S1 + 32u);
                    c.V1 = (uint)(short)s.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 0x2u;
                    if ((int)c.V1 >= 0) {
                        s.WriteU16(c.S1 + 32u, (ushort)c.V0);
                    } else {
                        s.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        c.V1 = c.V1 + 0xFu;
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    s.WriteU16(c.S1 + 8u, (ushort)c.V0);
                    c.V0 = (((int)c.V0 < 5) ? 1u : 0u);
                    if (c.V0 != 0u) {
                        s.WriteU16(c.S1 + 8u, (ushort)c.A1);
                    } else {
                        c.A0 = 1u;
                    }
                    c.S1 = s.ReadU32(c.S1);
                } while (c.S1 != 0u);
            }
            // Only when every record has reached 4 is the index at -19648 passed to the function
            // at 0x80040000 - 14412 and reset to -1. The two records after the sixth cached one
            // then get 0x11 and 0x51 at +50.
            c.V0 = c.A0 << 16;
            if (c.V0 != 0u) {
                goto L49;
            }
            c.S0 = 0x801E0000u;
            c.S0 = c.S0 - 19648u;
            c.A0 = s.ReadU32(c.S0);
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14412u);
            c.RA = 0x801C5694u;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 0x801E0000u;
            c.S1 = s.ReadU32(c.S1 - 19652u);
            c.V0 = 0xFFFFFFFFu;
            s.WriteU32(c.S0, c.V0);
            c.S1 = s.ReadU32(c.S1);
            c.V0 = 0x11u;
            s.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = s.ReadU32(c.S1);
            c.V0 = 0x51u;
            s.WriteU16(c.S1 + 50u, (ushort)c.V0);
            // L40 advances the sub-step and ends the frame.
            L40: ;
            c.V0 = s.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            s.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L49;
            // L41 fades the two records after the sixth cached one, setting A0 whenever something
            // still changes. Bytes 4/16/28/40 of the first drop by 0x10 until below 0x10, then
            // become 0. Bytes 6/18 rise by 8 until at least 0x7F, then become 0x7F. While the
            // second's byte +4 is 0x10 or more, its bytes 4 to 6 take byte +6 minus 0xF; otherwise
            // they become 0x10.
            L41: ;
            c.S1 = 0x801E0000u;
            c.S1 = s.ReadU32(c.S1 - 19652u);
            c.S1 = s.ReadU32(c.S1);
            c.V0 = s.ReadU8(c.S1 + 4u);
            c.V0 = ((c.V0 < 0x10u) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A0 = 0x0u;
            } else {
                c.A0 = 0x0u;
                s.WriteU8(c.S1 + 40u, 0);
                s.WriteU8(c.S1 + 28u, 0);
                s.WriteU8(c.S1 + 16u, 0);
                s.WriteU8(c.S1 + 4u, 0);
                goto L42;
            }
            c.V0 = s.ReadU8(c.S1 + 40u);
            c.A0 = 1u;
            c.V0 = c.V0 - 0x10u;
            s.WriteU8(c.S1 + 40u, (byte)c.V0);
            s.WriteU8(c.S1 + 28u, (byte)c.V0);
            s.WriteU8(c.S1 + 16u, (byte)c.V0);
            s.WriteU8(c.S1 + 4u, (byte)c.V0);
            L42: ;
            c.V0 = s.ReadU8(c.S1 + 6u);
            c.V0 = ((c.V0 < 0x7Fu) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = 0x7Fu;
            } else {
                c.V0 = 0x7Fu;
                c.V0 = s.ReadU8(c.S1 + 18u);
                c.A0 = 1u;
                c.V0 = c.V0 + 0x8u;
            }
            s.WriteU8(c.S1 + 18u, (byte)c.V0);
            s.WriteU8(c.S1 + 6u, (byte)c.V0);
            c.S1 = s.ReadU32(c.S1);
            c.V0 = s.ReadU8(c.S1 + 4u);
            c.V0 = ((c.V0 < 0x10u) ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = 0x10u;
            } else {
                c.V0 = 0x10u;
                c.V0 = s.ReadU8(c.S1 + 6u);
                c.A0 = 1u;
                c.V0 = c.V0 - 0xFu;
            }
            s.WriteU8(c.S1 + 6u, (byte)c.V0);
            s.WriteU8(c.S1 + 5u, (byte)c.V0);
            s.WriteU8(c.S1 + 4u, (byte)c.V0);
            c.V0 = c.A0 << 16;
            // L43 returns the entity to state 1 once nothing changed in this frame.
            L43: ;
            if (c.V0 != 0u) {
                c.V0 = 1u;
                goto L49;
            }
            c.V0 = 1u;
            s.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L49;
            // L44 counts -19680 down. From 12 upward, byte +12 of the record two after the sixth
            // gets 0xEC added (-20) on even counts and is set to its old value minus 0x15 on odd
            // ones. Below 12, the record right after the sixth loses 6 at +34/+46. At 0 the state
            // returns to 1, and both records get 8 at +50.
            L44: ;
            c.S1 = 0x801E0000u;
            c.S1 = s.ReadU32(c.S1 - 19652u);
            c.V0 = 0x801E0000u;
            c.V0 = s.ReadU16(c.V0 - 19680u);
            c.S1 = s.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            c.At = 0x801E0000u;
            s.WriteU16(c.At - 19680u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V1 < 12) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.S1 = s.ReadU32(c.S1);
                c.V1 = s.ReadU8(c.S1 + 12u);
                c.V0 = c.V1 + 0xECu;
                s.WriteU8(c.S1 + 12u, (byte)c.V0);
                c.V0 = 0x801E0000u;
                c.V0 = s.ReadU16(c.V0 - 19680u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 - 0x15u;
                    goto L49;
                }
                c.V0 = c.V1 - 0x15u;
                s.WriteU8(c.S1 + 12u, (byte)c.V0);
                goto L49;
            }
            if (c.V1 != 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                s.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.V0 = 0x8u;
                s.WriteU16(c.S1 + 50u, (ushort)c.V0);
                goto L45;
            }
            c.V0 = s.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 0x6u;
            s.WriteU16(c.S1 + 46u, (ushort)c.V0);
            s.WriteU16(c.S1 + 34u, (ushort)c.V0);
            L45: ;
            c.S1 = s.ReadU32(c.S1);
            c.V0 = 0x8u;
            s.WriteU16(c.S1 + 50u, (ushort)c.V0);
            goto L49;
            // L46 decrements the wait counter and ends the frame.
            L46: ;
            c.V0 = s.ReadU8(c.S4);
            c.V0 = c.V0 - 1u;
            s.WriteU8(c.S4, (byte)c.V0);
            goto L49;
            // L47 steps the script pointer back onto the opcode, so the wait opcode runs again
            // next frame.
            L47: ;
            c.V1 = 0x801E0000u;
            c.V1 = c.V1 - 19696u;
            c.V0 = s.ReadU32(c.V1);
            c.V0 = c.V0 - 1u;
            s.WriteU32(c.V1, c.V0);
            goto L49;
            // L48 hands the entity to 0x801C93A0, sets the byte at 0x80040000 - 16817 to 1, clears
            // the word at - 14588 and sets bit 0x400 of the word at - 13564. L1 and the skip check
            // read these values.
            L48: ;
            c.A0 = c.S2;
            c.RA = 0x801C5878u;
            Dispatcher.Call(c, m, 0x801C93A0u);
            c.A0 = 0x80040000u;
            c.A0 = c.A0 - 13564u;
            c.V1 = s.ReadU32(c.A0);
            c.V0 = 1u;
            c.At = 0x80040000u;
            s.WriteU8(c.At - 16817u, (byte)c.V0);
            c.At = 0x80040000u;
            s.WriteU32(c.At - 14588u, 0u);
            c.V1 = c.V1 | 0x400u;
            s.WriteU32(c.A0, c.V1);
        }
        // L49 restores RA and S4 to S0, pops the 0x48 frame and returns.
        L49: ;
        c.RA = s.ReadU32(c.SP + 0x44u);
        c.S4 = s.ReadU32(c.SP + 0x40u);
        c.S3 = s.ReadU32(c.SP + 0x3Cu);
        c.S2 = s.ReadU32(c.SP + 0x38u);
        c.S1 = s.ReadU32(c.SP + 0x34u);
        c.S0 = s.ReadU32(c.SP + 0x30u);
        c.SP = c.SP + 0x48u;
        return;
        // L50 initialises the entity in S0 from the data at 0x80180000 + 2408 and sets +84 =
        // 0x800F, +86 = 0xA, +90 = 0x48 and +22 = 0x251.
        L50: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2408u;
        c.RA = 0x801C5C0Cu;
        SoTN_dai.InitializeEntity_dai(c, m);
        c.V0 = 0xFFFF800Fu;
        s.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 0xAu;
        s.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 0x48u;
        s.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = 0x251u;
        s.WriteU16(c.S0 + 22u, (ushort)c.V0);
        goto L62;
        // L51 advances +44 once bit 2 (0x4) of the flag word at -19524 is set, which an L24 opcode
        // with byte 2 does.
        L51: ;
        c.V0 = 0x801E0000u;
        c.V0 = s.ReadU32(c.V0 - 19524u);
        c.V0 = c.V0 & 0x4u;
        if (c.V0 == 0u) {
            goto L62;
        }
        c.V0 = s.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L62;
        // L52 animates with the data at 0x80180000 + 4132. When AnimateEntity_dai returns 0,
        // SetStep_dai(3) runs and +8 becomes 0x18000.
        L52: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4132u;
        c.A1 = c.S0;
        c.RA = 0x801C5C6Cu;
        SoTN_dai.AnimateEntity_dai(c, m);
        if (c.V0 != 0u) {
            goto L62;
        }
        c.A0 = 0x3u;
        c.RA = 0x801C5C7Cu;
        SoTN_dai.SetStep_dai(c, m);
        c.V0 = 0x10000u;
        c.V0 = c.V0 | 0x8000u;
        s.WriteU32(c.S0 + 8u, c.V0);
        goto L62;
        // L53 animates with + 4144. When the result has bit 0x80 and +80 is 3 or 7, a value
        // derived from +2 goes in A2, with A0 = 0x64C and A1 = 0x50, to the function at 0x80040000
        // - 14248.
        L53: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4144u;
        c.A1 = c.S0;
        c.RA = 0x801C5C9Cu;
        SoTN_dai.AnimateEntity_dai(c, m);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 == 0u) {
            c.V0 = 0x3u;
        } else {
            c.V0 = 0x3u;
            c.V1 = s.ReadU16(c.S0 + 80u);
            if (c.V1 == c.V0) {
                c.V0 = 0x7u;
            } else {
                c.V0 = 0x7u;
                if (c.V1 != c.V0) {
                    goto L54;
                }
            }
            // A2 = (x - 0x78) / 16 rounded toward zero; for negatives, subtracting 0x69 instead of
            // 0x78 adds 15 before the shift. x = 200 gives 5, and x = 0 gives -105 >> 4 = -7. The
            // result is then clamped to -8..8.
            c.V1 = (uint)(short)s.ReadU16(c.S0 + 2u);
            c.V0 = c.V1 - 0x78u;
            if ((int)c.V0 >= 0) {
                c.A2 = (uint)((int)c.V0 >> 4);
            } else {
                c.A2 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - 0x69u;
                c.A2 = (uint)((int)c.V0 >> 4);
            }
            c.V0 = (((int)c.A2 < -8) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
            } else {
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
                c.A2 = 0xFFFFFFF8u;
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
            }
            if (c.V0 != 0u) {
                c.A0 = 0x64Cu;
            } else {
                c.A0 = 0x64Cu;
                c.A2 = 0x8u;
            }
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14248u);
            c.A1 = 0x50u;
            c.RA = 0x801C5D10u;
            Dispatcher.Call(c, m, c.V0);
        }
        // After MoveEntity_dai, once the signed low half of S2 is 369 or more, step 4 is set and
        // +12 becomes 0xFFFC0000.
        L54: ;
        c.RA = 0x801C5D18u;
        SoTN_dai.MoveEntity_dai(c, m);
        c.V0 = c.S2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 369) ? 1u : 0u);
        if (c.V0 != 0u) {
            goto L62;
        }
        c.A0 = 0x4u;
        c.RA = 0x801C5D34u;
        SoTN_dai.SetStep_dai(c, m);
        c.V0 = 0xFFFC0000u;
        s.WriteU32(c.S0 + 12u, c.V0);
        goto L62;
        // L55 animates with + 4164 and adds 0x3000 to +12 before moving. Once +12 is positive and
        // the signed low half of S1 is 152 or more, L59 sets step 5 with +6 = 0x97 minus the
        // halfword at S3 + 14.
        L55: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4164u;
        c.A1 = c.S0;
        c.RA = 0x801C5D50u;
        SoTN_dai.AnimateEntity_dai(c, m);
        c.V0 = s.ReadU32(c.S0 + 12u);
        c.V0 = c.V0 + 0x3000u;
        s.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 0x801C5D64u;
        SoTN_dai.MoveEntity_dai(c, m);
        c.V0 = s.ReadU32(c.S0 + 12u);
        if ((int)c.V0 <= 0) {
            c.V0 = c.S1 << 16;
            goto L62;
        }
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 152) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.A0 = 0x5u;
            goto L62;
        }
        c.A0 = 0x5u;
        c.V1 = s.ReadU16(c.S3 + 14u);
        c.V0 = 0x97u;
        goto L59;
        // L56 repeats L53's test with a limit of 449. Reaching it selects step 6 and sets bit 0x8
        // of -19524, which an L23 or L30 opcode with byte 3 waits for.
        L56: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4144u;
        c.A1 = c.S0;
        c.RA = 0x801C5DA0u;
        SoTN_dai.AnimateEntity_dai(c, m);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 == 0u) {
            c.V0 = 0x3u;
        } else {
            c.V0 = 0x3u;
            c.V1 = s.ReadU16(c.S0 + 80u);
            if (c.V1 == c.V0) {
                c.V0 = 0x7u;
            } else {
                c.V0 = 0x7u;
                if (c.V1 != c.V0) {
                    goto L57;
                }
            }
            c.V1 = (uint)(short)s.ReadU16(c.S0 + 2u);
            c.V0 = c.V1 - 0x78u;
            if ((int)c.V0 >= 0) {
                c.A2 = (uint)((int)c.V0 >> 4);
            } else {
                c.A2 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - 0x69u;
                c.A2 = (uint)((int)c.V0 >> 4);
            }
            c.V0 = (((int)c.A2 < -8) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
            } else {
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
                c.A2 = 0xFFFFFFF8u;
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
            }
            if (c.V0 != 0u) {
                c.A0 = 0x64Cu;
            } else {
                c.A0 = 0x64Cu;
                c.A2 = 0x8u;
            }
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14248u);
            c.A1 = 0x50u;
            c.RA = 0x801C5E14u;
            Dispatcher.Call(c, m, c.V0);
        }
        L57: ;
        c.RA = 0x801C5E1Cu;
        SoTN_dai.MoveEntity_dai(c, m);
        c.V0 = c.S2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 449) ? 1u : 0u);
        if (c.V0 != 0u) {
            goto L62;
        }
        c.A0 = 0x6u;
        c.RA = 0x801C5E38u;
        SoTN_dai.SetStep_dai(c, m);
        c.V0 = 0x801E0000u;
        c.V0 = s.ReadU32(c.V0 - 19524u);
        c.V1 = 0xFFFC0000u;
        s.WriteU32(c.S0 + 12u, c.V1);
        c.V0 = c.V0 | 0x8u;
        c.At = 0x801E0000u;
        s.WriteU32(c.At - 19524u, c.V0);
        goto L62;
        // L58 repeats L55 with a limit of 136, step 7 and base 0x87.
        L58: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4164u;
        c.A1 = c.S0;
        c.RA = 0x801C5E6Cu;
        SoTN_dai.AnimateEntity_dai(c, m);
        c.V0 = s.ReadU32(c.S0 + 12u);
        c.V0 = c.V0 + 0x3000u;
        s.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 0x801C5E80u;
        SoTN_dai.MoveEntity_dai(c, m);
        c.V0 = s.ReadU32(c.S0 + 12u);
        if ((int)c.V0 <= 0) {
            c.V0 = c.S1 << 16;
            goto L62;
        }
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 136) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.A0 = 0x7u;
            goto L62;
        }
        c.A0 = 0x7u;
        c.V1 = s.ReadU16(c.S3 + 14u);
        c.V0 = 0x87u;
        // L59 zeroes +12 and stores the base minus that halfword in +6 before SetStep_dai runs
        // with the step number left in A0.
        L59: ;
        s.WriteU32(c.S0 + 12u, 0u);
        c.V0 = c.V0 - c.V1;
        s.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.RA = 0x801C5EB8u;
        SoTN_dai.SetStep_dai(c, m);
        goto L62;
        // L60 repeats L53's test; once the low half of S2 reaches 545, the entity is handed to the
        // routine at 0x801C93A0.
        L60: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4144u;
        c.A1 = c.S0;
        c.RA = 0x801C5ED0u;
        SoTN_dai.AnimateEntity_dai(c, m);
        c.V0 = c.V0 & 0x80u;
        if (c.V0 == 0u) {
            c.V0 = 0x3u;
        } else {
            c.V0 = 0x3u;
            c.V1 = s.ReadU16(c.S0 + 80u);
            if (c.V1 == c.V0) {
                c.V0 = 0x7u;
            } else {
                c.V0 = 0x7u;
                if (c.V1 != c.V0) {
                    goto L61;
                }
            }
            c.V1 = (uint)(short)s.ReadU16(c.S0 + 2u);
            c.V0 = c.V1 - 0x78u;
            if ((int)c.V0 >= 0) {
                c.A2 = (uint)((int)c.V0 >> 4);
            } else {
                c.A2 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V1 - 0x69u;
                c.A2 = (uint)((int)c.V0 >> 4);
            }
            c.V0 = (((int)c.A2 < -8) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
            } else {
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
                c.A2 = 0xFFFFFFF8u;
                c.V0 = (((int)c.A2 < 9) ? 1u : 0u);
            }
            if (c.V0 != 0u) {
                c.A0 = 0x64Cu;
            } else {
                c.A0 = 0x64Cu;
                c.A2 = 0x8u;
            }
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14248u);
            c.A1 = 0x50u;
            c.RA = 0x801C5F44u;
            Dispatcher.Call(c, m, c.V0);
        }
        L61: ;
        c.RA = 0x801C5F4Cu;
        SoTN_dai.MoveEntity_dai(c, m);
        c.V0 = c.S2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.V0 < 545) ? 1u : 0u);
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 0x801C5F68u;
            Dispatcher.Call(c, m, 0x801C93A0u);
        }
        // L62 restores RA and S3 to S0 for the handlers from L50 onward.
        L62: ;
        c.RA = s.ReadU32(c.SP + 0x20u);
        c.S3 = s.ReadU32(c.SP + 0x1Cu);
        c.S2 = s.ReadU32(c.SP + 0x18u);
        c.S1 = s.ReadU32(c.SP + 0x14u);
        c.S0 = s.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x28u;
    }
    public static bool EntityRelicOrb_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, false)) { return true; }
        EntityRelicOrb_dai_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-frame update for the entity in A0, kept in S1, with the parameter +48 &amp; 0x7FFF in S4
    /// and the state in +44. States below 10 go through the jump table at 0x801C0000 + 144; larger
    /// ones go straight to L19, which only runs the trail update at L22.
    /// </summary>
    private static void EntityRelicOrb_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        long product;
        c.SP = c.SP - 0x50u;
        s.WriteU32(c.SP + 0x34u, c.S1);
        c.S1 = c.A0;
        s.WriteU32(c.SP + 0x48u, c.RA);
        s.WriteU32(c.SP + 0x44u, c.S5);
        s.WriteU32(c.SP + 0x40u, c.S4);
        s.WriteU32(c.SP + 0x3Cu, c.S3);
        s.WriteU32(c.SP + 0x38u, c.S2);
        s.WriteU32(c.SP + 0x30u, c.S0);
        c.V0 = s.ReadU16(c.S1 + 48u);
        c.V1 = s.ReadU16(c.S1 + 44u);
        // In states 1 to 4, a non-zero byte +72 forces state 5.
        if (c.V1 == 0u) {
            c.S4 = c.V0 & 0x7FFFu;
        } else {
            c.S4 = c.V0 & 0x7FFFu;
            c.V0 = ((c.V1 < 0x5u) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = ((c.V1 < 0xAu) ? 1u : 0u);
                goto L0;
            }
            c.V0 = ((c.V1 < 0xAu) ? 1u : 0u);
            c.V0 = s.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u) {
                c.V0 = 0x5u;
            } else {
                c.V0 = 0x5u;
                s.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V1 = s.ReadU16(c.S1 + 44u);
            }
        }
        c.V0 = ((c.V1 < 0xAu) ? 1u : 0u);
        L0: ;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L19;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000u;
        c.At = c.At + c.V0;
        c.V0 = s.ReadU32(c.At + 144u);
        switch (c.V0) {
        case 0x801CC0F0u: goto L1;
        case 0x801CC2C0u: goto L5;
        case 0x801CC320u: goto L6;
        case 0x801CC4E0u: goto L10;
        case 0x801CC5A8u: goto L11;
        case 0x801CC658u: goto L12;
        case 0x801CC7D0u: goto L16;
        case 0x801CC930u: goto L19;
        case 0x801CCCACu: goto L24;
        case 0x801CCD90u: goto L25;
        case 0x801CCF6Cu: goto L27;
        case 0x801CD044u: goto L28;
        case 0x801CD148u: goto L31;
        default:
            Dispatcher.Call(c, m, c.V0);
            return;
        }
        // L1 hands the entity to L17 when bit 0 of the byte at 0x80090000 + 31076 + parameter is
        // set.
        L1: ;
        c.V0 = c.S4 & 0xFFFFu;
        c.At = 0x80090000u;
        c.At = c.At + c.V0;
        c.V0 = s.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            goto L17;
        }
        // Otherwise the entity is initialised and a free slot is searched among the 31 halfwords
        // at -19516, and the first zero wins. If there is none, or the function at 0x80040000 -
        // 14408 (A0 = 4, A1 = 7) returns -1, the state is reset to 0 so setup is retried next
        // frame.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2372u;
        c.S0 = 0x0u;
        c.RA = 0x801CC120u;
        SoTN_dai.InitializeEntity_dai(c, m);
        c.S5 = 0x801E0000u;
        c.S5 = c.S5 - 19516u;
        c.V0 = c.S0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = s.ReadU16(c.V0);
            if (c.V0 == 0u) {
                c.V0 = c.S0 + 1u;
                goto L2;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V0 < 31) ? 1u : 0u);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        L2: ;
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = (((int)c.S3 < 31) ? 1u : 0u);
        if (c.V0 == 0u) {
            c.A0 = 0x4u;
        } else {
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14408u);
            c.A1 = 0x7u;
            c.RA = 0x801CC184u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S2 != c.V0) {
                c.V1 = 0x800000u;
                goto L3;
            }
            c.V1 = 0x800000u;
        }
        s.WriteU16(c.S1 + 44u, 0);
        goto L23;
        // L3 keeps the index at +100 and the slot at +140, sets bit 0x800000 of +52 and marks the
        // slot with 0x10. It then calls the function at 0x80040000 - 14292 with the halfwords at
        // +8 and +10 of the parameter's 16-byte entry in the table at 0x80040000 - 14256, and the
        // slot in A2.
        L3: ;
        c.V0 = s.ReadU32(c.S1 + 52u);
        s.WriteU32(c.S1 + 100u, c.S2);
        s.WriteU16(c.S1 + 140u, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        s.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10u;
        s.WriteU16(c.V0, (ushort)c.V1);
        c.V1 = 0x80040000u;
        c.V1 = s.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = s.ReadU16(c.V0 + 8u);
        c.A1 = s.ReadU16(c.V0 + 10u);
        c.V0 = 0x80040000u;
        c.V0 = s.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 0x801CC1F0u;
        Dispatcher.Call(c, m, c.V0);
        // The first record gets slot-derived values. For slot 11, +14 = 0x1D0 + 11 = 0x1DB. (11 &
        // 7) << 4 = 0x30 gives bytes 0x31 and 0x3F, and (11 & 0x18) << 1 = 0x10 gives 0x91 and
        // 0x9F. That record gets 6 at +50, the rest get 8, and every record gets 0x7E at +38.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0u) {
            c.A3 = 0x0u;
        } else {
            c.A3 = 0x0u;
            c.T3 = 0x8u;
            c.T2 = 0x1Au;
            c.T1 = c.S0 + 0x1D0u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 0x7u;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 0x1u;
            c.A1 = c.V0 | 0xFu;
            c.V1 = c.V1 & 0x18u;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 0x81u;
            c.V1 = c.V1 | 0x8Fu;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A3 == 0u) {
                    c.V0 = 0x6u;
                } else {
                    c.V0 = 0x6u;
                    s.WriteU16(c.A2 + 50u, (ushort)c.T3);
                    goto L4;
                }
                s.WriteU16(c.A2 + 26u, (ushort)c.T2);
                s.WriteU16(c.A2 + 14u, (ushort)c.T1);
                s.WriteU8(c.A2 + 36u, (byte)c.T0);
                s.WriteU8(c.A2 + 12u, (byte)c.T0);
                s.WriteU8(c.A2 + 48u, (byte)c.A1);
                s.WriteU8(c.A2 + 24u, (byte)c.A1);
                s.WriteU8(c.A2 + 25u, (byte)c.A0);
                s.WriteU8(c.A2 + 13u, (byte)c.A0);
                s.WriteU8(c.A2 + 49u, (byte)c.V1);
                s.WriteU8(c.A2 + 37u, (byte)c.V1);
                s.WriteU16(c.A2 + 50u, (ushort)c.V0);
                L4: ;
                c.V0 = 0x7Eu;
                s.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.A2 = s.ReadU32(c.A2);
                if (c.A2 == 0u) {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
        }
        // +4 = 0x8000 and +12 = 0x4000, plus a 64-frame counter at +144 and a step of -0x200 at
        // +148, which L5 uses.
        c.V0 = 0xFFFF8000u;
        s.WriteU16(c.S1 + 4u, (ushort)c.V0);
        c.V0 = 0x4000u;
        s.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 0x40u;
        s.WriteU16(c.S1 + 144u, (ushort)c.V0);
        c.V0 = 0xFFFFFE00u;
        s.WriteU32(c.S1 + 148u, c.V0);
        goto L19;
        // L5 adds +148 to +12 each frame and flips its sign every 64 frames. From 0x4000, 64 steps
        // of -0x200 reach -0x4000, then it climbs back. The slot halfword is rewritten with 0x10
        // every frame.
        L5: ;
        c.V0 = s.ReadU32(c.S1 + 12u);
        c.V1 = s.ReadU16(c.S1 + 144u);
        c.A0 = s.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        s.WriteU16(c.S1 + 144u, (ushort)c.V1);
        c.V1 = c.V1 & 0xFFFFu;
        if (c.V1 != 0u) {
            s.WriteU32(c.S1 + 12u, c.V0);
        } else {
            s.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = s.ReadU32(c.S1 + 148u);
            c.V1 = 0x40u;
            s.WriteU16(c.S1 + 144u, (ushort)c.V1);
            c.V0 = 0u - c.V0;
            s.WriteU32(c.S1 + 148u, c.V0);
        }
        c.RA = 0x801CC300u;
        SoTN_dai.MoveEntity_dai(c, m);
        c.V0 = (uint)(short)s.ReadU16(c.S1 + 140u);
        c.V1 = 0x10u;
        c.V0 = c.V0 << 1;
        c.At = 0x801E0000u;
        c.At = c.At + c.V0;
        s.WriteU16(c.At - 19516u, (ushort)c.V1);
        goto L19;
        // L6 calls the function at 0x80040000 - 14264 with the parameter and 0x2000, sets bit
        // 0x10000 of +52 and clears the glyph area {0, 0x100, 0x40, 0x10}. It then rebuilds three
        // records. The first gets +7 = 6, +8 = 0x10, +10 = 0xA0, +14 = 0x1A1 and +50 = 8. The
        // others get +7 = 3, x halfwords 0x80, y halfwords 0xA7 and +50 = 0x11, with bytes
        // 6/18/30/42 set to 0x80 for the second and bytes 5/17/29/41 for the third.
        L6: ;
        c.S0 = c.S4 & 0xFFFFu;
        c.A0 = c.S0;
        c.V0 = 0x80040000u;
        c.V0 = s.ReadU32(c.V0 - 14264u);
        c.A1 = 0x2000u;
        c.RA = 0x801CC33Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ((c.S0 < 22u) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.A0 = c.SP + 32u;
        } else {
            c.A0 = c.SP + 32u;
            c.V0 = ((c.S0 < 20u) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A1 = 0x0u;
                goto L7;
            }
            c.A1 = 0x0u;
            c.At = 0x80090000u;
            c.At = c.At + c.S0;
            c.V0 = s.ReadU8(c.At + 31076u);
            c.V0 = c.V0 ^ 0x2u;
            c.At = 0x80090000u;
            c.At = c.At + c.S0;
            s.WriteU8(c.At + 31076u, (byte)c.V0);
        }
        c.A1 = 0x0u;
        L7: ;
        c.A2 = 0x0u;
        c.A3 = 0x0u;
        c.V0 = s.ReadU32(c.S1 + 52u);
        c.V1 = 0x10000u;
        c.V0 = c.V0 | c.V1;
        s.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 0x100u;
        s.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 0x40u;
        s.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = 0x10u;
        s.WriteU16(c.SP + 32u, 0);
        s.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 0x801CC3B0u;
        DialogueGlyphs.Clear(c, s);
        c.A3 = 0x0u;
        c.T0 = 0x10u;
        c.A0 = 0x80u;
        c.V1 = s.ReadU32(c.S1 + 100u);
        c.A1 = 0xA7u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            if (c.A3 != 0u) {
                c.V0 = 0x3u;
            } else {
                c.V0 = 0x3u;
                c.V0 = 0x6u;
                s.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 0xA0u;
                s.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = 0xF0u;
                s.WriteU8(c.A2 + 24u, (byte)c.V0);
                c.V0 = 0x1A1u;
                s.WriteU16(c.A2 + 14u, (ushort)c.V0);
                c.V0 = 0x1FEu;
                s.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 0x8u;
                s.WriteU16(c.A2 + 26u, (ushort)c.T0);
                s.WriteU16(c.A2 + 8u, (ushort)c.T0);
                s.WriteU8(c.A2 + 12u, 0);
                s.WriteU8(c.A2 + 13u, 0);
                s.WriteU8(c.A2 + 25u, (byte)c.T0);
                goto L9;
            }
            s.WriteU8(c.A2 + 7u, (byte)c.V0);
            c.V0 = 1u;
            s.WriteU16(c.A2 + 44u, (ushort)c.A0);
            s.WriteU16(c.A2 + 32u, (ushort)c.A0);
            s.WriteU16(c.A2 + 20u, (ushort)c.A0);
            s.WriteU16(c.A2 + 8u, (ushort)c.A0);
            s.WriteU16(c.A2 + 46u, (ushort)c.A1);
            s.WriteU16(c.A2 + 34u, (ushort)c.A1);
            s.WriteU16(c.A2 + 22u, (ushort)c.A1);
            s.WriteU16(c.A2 + 10u, (ushort)c.A1);
            s.WriteU8(c.A2 + 40u, 0);
            s.WriteU8(c.A2 + 28u, 0);
            s.WriteU8(c.A2 + 16u, 0);
            s.WriteU8(c.A2 + 4u, 0);
            s.WriteU8(c.A2 + 41u, 0);
            s.WriteU8(c.A2 + 29u, 0);
            s.WriteU8(c.A2 + 17u, 0);
            s.WriteU8(c.A2 + 5u, 0);
            s.WriteU8(c.A2 + 42u, 0);
            s.WriteU8(c.A2 + 30u, 0);
            s.WriteU8(c.A2 + 18u, 0);
            if (c.A3 != c.V0) {
                s.WriteU8(c.A2 + 6u, 0);
            } else {
                s.WriteU8(c.A2 + 6u, 0);
                s.WriteU8(c.A2 + 42u, (byte)c.A0);
                s.WriteU8(c.A2 + 30u, (byte)c.A0);
                s.WriteU8(c.A2 + 18u, (byte)c.A0);
                s.WriteU8(c.A2 + 6u, (byte)c.A0);
                goto L8;
            }
            s.WriteU8(c.A2 + 41u, (byte)c.A0);
            s.WriteU8(c.A2 + 29u, (byte)c.A0);
            s.WriteU8(c.A2 + 17u, (byte)c.A0);
            s.WriteU8(c.A2 + 5u, (byte)c.A0);
            L8: ;
            c.V0 = 0x1FDu;
            s.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 0x11u;
            L9: ;
            s.WriteU16(c.A2 + 50u, (ushort)c.V0);
            c.A2 = s.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (((int)c.A3 < 3) ? 1u : 0u);
        } while (c.V0 != 0u);
        c.V0 = s.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto L15;
        // L10 clears 0xC00 bytes at 0x80080000 - 4124; the counter runs from 0xBFF down past 0. It
        // then renders two strings there with BlitChar_dai: first the one whose pointer is at
        // 0x80180000 + 6500, then the parameter's string from its table entry. Each call returns
        // the next read position.
        L10: ;
        c.S0 = 0x0u;
        c.S3 = 0x80080000u;
        c.S3 = c.S3 - 4124u;
        c.V0 = c.S3;
        c.A0 = 0x80180000u;
        c.A0 = s.ReadU32(c.A0 + 6500u);
        c.A3 = 0xBFFu;
        s.WriteU16(c.SP + 40u, 0);
        while (true) {
            Interrupts.Poll(c, m);
            s.WriteU8(c.V0, 0);
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0) {
                break;
            }
            c.V0 = c.V0 + 1u;
        }
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.SP + 40u, 0);
        c.S2 = c.S4 << 4;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = s.ReadU8(c.A0);
            if (c.V0 != 0u) {
                c.A1 = c.SP + 40u;
            } else {
                c.A1 = c.SP + 40u;
                if (c.S0 != 0u) {
                    c.S0 = 1u;
                    break;
                }
                c.S0 = 1u;
                c.V0 = 0x80040000u;
                c.V0 = s.ReadU32(c.V0 - 14256u);
                c.V0 = c.S2 + c.V0;
                c.A0 = s.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 0xC0u;
            c.RA = 0x801CC558u;
            SoTN_dai.BlitChar_dai(c, m);
            c.A0 = c.V0;
        }
        // The buffer goes to SoTN_main.LoadTPage with stack arguments 0x100, 0x180 and 0x10. +124
        // restarts as the frame counter, and the width accumulated in the stack halfword is kept
        // in +126.
        c.A0 = c.S3;
        c.A1 = 0x0u;
        c.A2 = 0x0u;
        c.A3 = 0x0u;
        c.V0 = 0x100u;
        s.WriteU32(c.SP + 0x10u, c.V0);
        c.V0 = 0x180u;
        s.WriteU32(c.SP + 0x14u, c.V0);
        c.V0 = 0x10u;
        s.WriteU32(c.SP + 0x18u, c.V0);
        c.RA = 0x801CC58Cu;
        SoTN_main.LoadTPage(c, m);
        c.V0 = s.ReadU16(c.S1 + 44u);
        s.WriteU16(c.S1 + 124u, 0);
        c.V1 = s.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.S1 + 126u, (ushort)c.V1);
        s.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
        // L11 reads the first word at the indexed record's address, so it starts with the
        // following record. Over two records, the y pairs +10/+22 and +34/+46 move by -4/+2 and
        // -2/+4, and the first record's +32/+44 and the second's +8/+20 move apart by 3.
        L11: ;
        c.V1 = s.ReadU32(c.S1 + 100u);
        c.A3 = 0x0u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A2 = s.ReadU32(c.At + 28652u);
        do {
            Interrupts.Poll(c, m);
            if (c.A3 == 0u) {
                c.A0 = s.ReadU16(c.A2 + 22u);
                c.A1 = s.ReadU16(c.A2 + 46u);
                c.V0 = s.ReadU16(c.A2 + 32u);
                c.V1 = s.ReadU16(c.A2 + 44u);
                c.A0 = c.A0 - 0x4u;
                c.A1 = c.A1 + 0x2u;
                c.V0 = c.V0 - 0x3u;
                c.V1 = c.V1 + 0x3u;
                s.WriteU16(c.A2 + 32u, (ushort)c.V0);
                s.WriteU16(c.A2 + 44u, (ushort)c.V1);
            } else {
                c.A0 = s.ReadU16(c.A2 + 22u);
                c.A1 = s.ReadU16(c.A2 + 46u);
                c.V0 = s.ReadU16(c.A2 + 8u);
                c.V1 = s.ReadU16(c.A2 + 20u);
                c.A0 = c.A0 - 0x2u;
                c.A1 = c.A1 + 0x4u;
                c.V0 = c.V0 - 0x3u;
                c.V1 = c.V1 + 0x3u;
                s.WriteU16(c.A2 + 8u, (ushort)c.V0);
                s.WriteU16(c.A2 + 20u, (ushort)c.V1);
            }
            s.WriteU16(c.A2 + 22u, (ushort)c.A0);
            s.WriteU16(c.A2 + 10u, (ushort)c.A0);
            s.WriteU16(c.A2 + 46u, (ushort)c.A1);
            s.WriteU16(c.A2 + 34u, (ushort)c.A1);
            c.A2 = s.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (((int)c.A3 < 2) ? 1u : 0u);
        } while (c.V0 != 0u);
        goto L14;
        // L12 computes d = 120·frame / 7 by multiplying with 0x92492493, taking the high word,
        // adding the dividend, shifting right 2 and correcting negatives; frame 3 gives 360 / 7 =
        // 51. With h = 12·(frame + 1), three records get 0x68 + d, 0x98 - d, 0x80 - h and 0x80 + h
        // as x halfwords. Their y values come from the tables at 0x80180000 + 6504 to 6552 plus
        // 0xA7, and one byte pair in each drops by 0x10.
        L12: ;
        c.A3 = 0x0u;
        c.A2 = 0x92490000u;
        c.A1 = s.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 0x2493u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        product = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = 0x80u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80u;
        c.V1 = s.ReadU32(c.S1 + 100u);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A2 = s.ReadU32(c.At + 28652u);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do {
            Interrupts.Poll(c, m);
            if (c.A3 != 0u) {
                c.V0 = c.A0 + 0x68u;
            } else {
                c.V0 = c.A0 + 0x68u;
                s.WriteU16(c.A2 + 32u, (ushort)c.V0);
                c.V0 = 0x98u;
                c.V0 = c.V0 - c.A0;
                s.WriteU16(c.A2 + 20u, (ushort)c.T1);
                s.WriteU16(c.A2 + 8u, (ushort)c.T0);
                s.WriteU16(c.A2 + 44u, (ushort)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = s.ReadU16(c.At + 6520u);
                c.V0 = c.V0 + 0xA7u;
                s.WriteU16(c.A2 + 22u, (ushort)c.V0);
                s.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = s.ReadU8(c.A2 + 42u);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = s.ReadU16(c.At + 6504u);
                c.V0 = c.V0 - 0x10u;
                c.V1 = c.V1 + 0xA7u;
                s.WriteU8(c.A2 + 42u, (byte)c.V0);
                s.WriteU8(c.A2 + 30u, (byte)c.V0);
                goto L13;
            }
            s.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = 0x98u;
            c.V0 = c.V0 - c.A0;
            s.WriteU16(c.A2 + 20u, (ushort)c.V0);
            s.WriteU16(c.A2 + 44u, (ushort)c.T1);
            s.WriteU16(c.A2 + 32u, (ushort)c.T0);
            c.At = 0x80180000u;
            c.At = c.At + c.A1;
            c.V0 = s.ReadU16(c.At + 6536u);
            c.V0 = c.V0 + 0xA7u;
            s.WriteU16(c.A2 + 22u, (ushort)c.V0);
            s.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = s.ReadU8(c.A2 + 17u);
            c.At = 0x80180000u;
            c.At = c.At + c.A1;
            c.V1 = s.ReadU16(c.At + 6552u);
            c.V0 = c.V0 - 0x10u;
            c.V1 = c.V1 + 0xA7u;
            s.WriteU8(c.A2 + 17u, (byte)c.V0);
            s.WriteU8(c.A2 + 5u, (byte)c.V0);
            L13: ;
            s.WriteU16(c.A2 + 46u, (ushort)c.V1);
            s.WriteU16(c.A2 + 34u, (ushort)c.V1);
            c.A2 = s.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (((int)c.A3 < 3) ? 1u : 0u);
        } while (c.V0 != 0u);
        // L14 counts +124 up to 8, then resets it and advances the state, so L11 and L12 each last
        // 8 frames.
        L14: ;
        c.V0 = s.ReadU16(c.S1 + 124u);
        c.V1 = 0x8u;
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != c.V1) {
            goto L19;
        }
        c.V0 = s.ReadU16(c.S1 + 44u);
        s.WriteU16(c.S1 + 124u, 0);
        c.V0 = c.V0 + 1u;
        L15: ;
        s.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
        // L16 keeps the indexed record visible with +50 = 0 and +8 = 0x80 minus the width in +126.
        // On the 97th frame it falls into L17, which hands the entity to 0x801C93A0.
        L16: ;
        c.V1 = s.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V1 = s.ReadU16(c.S1 + 126u);
        c.V0 = 0x80u;
        s.WriteU16(c.A2 + 50u, 0);
        c.V0 = c.V0 - c.V1;
        s.WriteU16(c.A2 + 8u, (ushort)c.V0);
        c.V0 = s.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = s.ReadU16(c.S1 + 124u);
        c.V0 = ((c.V0 < 97u) ? 1u : 0u);
        if (c.V0 != 0u) {
            goto L19;
        }
        L17: ;
        c.A0 = c.S1;
        c.RA = 0x801CC838u;
        Dispatcher.Call(c, m, 0x801C93A0u);
        goto L23;
        // L18 sets up a record found with 8 at +50. Its x halfwords are +2 + offset ± 6 and its y
        // halfwords +6 + offset ± 6, with offsets taken from the tables at 0x80180000 + 6568 and +
        // 6584 by +130 & 7. All twelve bytes in groups 4 to 6, 16 to 18, 28 to 30 and 40 to 42
        // become 0x80, the age byte +19 becomes 0 and +50 becomes 0x37.
        L18: ;
        Interrupts.Poll(c, m);
        c.V0 = 0x1Au;
        s.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 0x1B1u;
        s.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 0x10u;
        s.WriteU8(c.A2 + 48u, (byte)c.V0);
        s.WriteU8(c.A2 + 24u, (byte)c.V0);
        c.V0 = 0x50u;
        s.WriteU8(c.A2 + 25u, (byte)c.V0);
        s.WriteU8(c.A2 + 13u, (byte)c.V0);
        c.V0 = 0x60u;
        s.WriteU8(c.A2 + 36u, 0);
        s.WriteU8(c.A2 + 12u, 0);
        s.WriteU8(c.A2 + 49u, (byte)c.V0);
        s.WriteU8(c.A2 + 37u, (byte)c.V0);
        c.V1 = s.ReadU16(c.S1 + 130u);
        c.S0 = s.ReadU16(c.S1 + 2u);
        c.V1 = c.V1 & 0x7u;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = s.ReadU16(c.At + 6568u);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 0x6u;
        c.V0 = c.V0 + 0x6u;
        s.WriteU16(c.A2 + 32u, (ushort)c.A0);
        s.WriteU16(c.A2 + 8u, (ushort)c.A0);
        s.WriteU16(c.A2 + 44u, (ushort)c.V0);
        s.WriteU16(c.A2 + 20u, (ushort)c.V0);
        c.S0 = s.ReadU16(c.S1 + 6u);
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V1 = s.ReadU16(c.At + 6584u);
        c.V0 = 0x80u;
        s.WriteU8(c.A2 + 40u, (byte)c.V0);
        s.WriteU8(c.A2 + 28u, (byte)c.V0);
        s.WriteU8(c.A2 + 16u, (byte)c.V0);
        s.WriteU8(c.A2 + 4u, (byte)c.V0);
        s.WriteU8(c.A2 + 41u, (byte)c.V0);
        s.WriteU8(c.A2 + 29u, (byte)c.V0);
        s.WriteU8(c.A2 + 17u, (byte)c.V0);
        s.WriteU8(c.A2 + 5u, (byte)c.V0);
        s.WriteU8(c.A2 + 42u, (byte)c.V0);
        s.WriteU8(c.A2 + 30u, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 0x6u;
        c.V1 = c.V1 + 0x6u;
        s.WriteU16(c.A2 + 22u, (ushort)c.A0);
        s.WriteU16(c.A2 + 10u, (ushort)c.A0);
        s.WriteU16(c.A2 + 46u, (ushort)c.V1);
        s.WriteU16(c.A2 + 34u, (ushort)c.V1);
        s.WriteU8(c.A2 + 18u, (byte)c.V0);
        s.WriteU8(c.A2 + 6u, (byte)c.V0);
        c.V0 = 0x7Fu;
        s.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.V0 = 0x37u;
        s.WriteU8(c.A2 + 19u, 0);
        s.WriteU16(c.A2 + 50u, (ushort)c.V0);
        goto L20;
        // L19 runs only in states 0 and 1. It calls the routine at 0x801CB730 with the entity and
        // the halfword at 0x80040000 - 13928, then follows three links to reach the fourth record.
        L19: ;
        c.V0 = s.ReadU16(c.S1 + 44u);
        c.V0 = ((c.V0 < 0x2u) ? 1u : 0u);
        if (c.V0 == 0u) {
            goto L22;
        }
        c.A1 = 0x80040000u;
        c.A1 = s.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 0x801CC954u;
        Dispatcher.Call(c, m, 0x801CB730u);
        c.V0 = s.ReadU32(c.S1 + 100u);
        c.A3 = 0x2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = s.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        // +128 is a countdown that L21 decrements while it is non-zero. At zero, up to four
        // records are searched for 8 at +50 and one is set up through L18; L20 then reloads the
        // countdown with 4 and advances +130, so a new record starts every fifth frame.
        c.V0 = s.ReadU16(c.S1 + 128u);
        if (c.V0 != 0u) {
            c.A3 = 0x0u;
            goto L21;
        }
        c.A3 = 0x0u;
        c.V1 = 0x8u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = s.ReadU16(c.A2 + 50u);
            if (c.V0 == c.V1) {
                c.A3 = c.A3 + 1u;
                goto L18;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = s.ReadU32(c.A2);
            c.V0 = (((int)c.A3 < 4) ? 1u : 0u);
        } while (c.V0 != 0u);
        L20: ;
        c.V0 = s.ReadU16(c.S1 + 130u);
        c.V1 = 0x4u;
        s.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.S1 + 130u, (ushort)c.V0);
        goto L22;
        L21: ;
        c.V0 = s.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        s.WriteU16(c.S1 + 128u, (ushort)c.V0);
        // L22 ages every record from the fourth on whose +50 is not 8. When age & 3 is non-zero,
        // +22 and +46 drop by 1 and their old values go to +10 and +34. Otherwise +34/+46 drop by
        // 2 and +8, +20, +32 and +44 are pulled together by 1. Each byte group falls by 6 and the
        // age rises; at age 17 the record gets 8 at +50 again, with 0x80 bytes at 0x80 - 17·6 =
        // 26.
        L22: ;
        c.V0 = s.ReadU32(c.S1 + 100u);
        c.A3 = 0x2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.A2 = s.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0u) {
            c.A3 = 0x8u;
        } else {
            c.A3 = 0x8u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = s.ReadU16(c.A2 + 50u);
                if (c.V0 != c.A3) {
                    c.V0 = s.ReadU8(c.A2 + 19u);
                    c.V0 = c.V0 & 0x3u;
                    if (c.V0 != 0u) {
                        c.V1 = s.ReadU16(c.A2 + 22u);
                        c.A0 = s.ReadU16(c.A2 + 46u);
                        c.V0 = c.V1 - 1u;
                        s.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        s.WriteU16(c.A2 + 10u, (ushort)c.V1);
                        s.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        s.WriteU16(c.A2 + 34u, (ushort)c.A0);
                    } else {
                        c.V0 = s.ReadU16(c.A2 + 46u);
                        c.V1 = s.ReadU16(c.A2 + 32u);
                        c.A0 = s.ReadU16(c.A2 + 44u);
                        c.V0 = c.V0 - 0x2u;
                        s.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        s.WriteU16(c.A2 + 34u, (ushort)c.V0);
                        c.V0 = c.V1 + 1u;
                        s.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        s.WriteU16(c.A2 + 8u, (ushort)c.V1);
                        s.WriteU16(c.A2 + 44u, (ushort)c.V0);
                        s.WriteU16(c.A2 + 20u, (ushort)c.A0);
                    }
                    c.V1 = s.ReadU8(c.A2 + 40u);
                    c.A0 = s.ReadU8(c.A2 + 41u);
                    c.V0 = s.ReadU8(c.A2 + 19u);
                    c.V1 = c.V1 - 0x6u;
                    c.V0 = c.V0 + 1u;
                    s.WriteU8(c.A2 + 19u, (byte)c.V0);
                    c.V0 = s.ReadU8(c.A2 + 42u);
                    c.A1 = s.ReadU8(c.A2 + 19u);
                    c.A0 = c.A0 - 0x6u;
                    s.WriteU8(c.A2 + 40u, (byte)c.V1);
                    s.WriteU8(c.A2 + 28u, (byte)c.V1);
                    s.WriteU8(c.A2 + 16u, (byte)c.V1);
                    s.WriteU8(c.A2 + 4u, (byte)c.V1);
                    s.WriteU8(c.A2 + 41u, (byte)c.A0);
                    s.WriteU8(c.A2 + 29u, (byte)c.A0);
                    s.WriteU8(c.A2 + 17u, (byte)c.A0);
                    s.WriteU8(c.A2 + 5u, (byte)c.A0);
                    c.V0 = c.V0 - 0x6u;
                    c.A1 = ((c.A1 < 17u) ? 1u : 0u);
                    s.WriteU8(c.A2 + 42u, (byte)c.V0);
                    s.WriteU8(c.A2 + 30u, (byte)c.V0);
                    s.WriteU8(c.A2 + 18u, (byte)c.V0);
                    if (c.A1 != 0u) {
                        s.WriteU8(c.A2 + 6u, (byte)c.V0);
                    } else {
                        s.WriteU8(c.A2 + 6u, (byte)c.V0);
                        s.WriteU16(c.A2 + 50u, (ushort)c.A3);
                    }
                }
                c.A2 = s.ReadU32(c.A2);
            } while (c.A2 != 0u);
        }
        // L23 restores RA and S5 to S0, pops the 0x50 frame and returns.
        L23: ;
        c.RA = s.ReadU32(c.SP + 0x48u);
        c.S5 = s.ReadU32(c.SP + 0x44u);
        c.S4 = s.ReadU32(c.SP + 0x40u);
        c.S3 = s.ReadU32(c.SP + 0x3Cu);
        c.S2 = s.ReadU32(c.SP + 0x38u);
        c.S1 = s.ReadU32(c.SP + 0x34u);
        c.S0 = s.ReadU32(c.SP + 0x30u);
        c.SP = c.SP + 0x50u;
        return;
        // L24 to L31 repeat the steps of L0 to L7 in EntityMessageBox_dai_Body, reading the entity
        // from S0, and leave through L32.
        L24: ;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2372u;
        c.RA = 0x801CCCBCu;
        SoTN_dai.InitializeEntity_dai(c, m);
        c.V1 = 0x10000u;
        c.V0 = s.ReadU32(c.S0 + 52u);
        c.A0 = s.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000u;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0u) {
            s.WriteU32(c.S0 + 52u, c.V0);
        } else {
            s.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 0x60u;
            s.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = s.ReadU32(c.V0 - 14408u);
        c.A1 = 0x3u;
        c.RA = 0x801CCCFCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            s.WriteU16(c.S0 + 44u, 0);
            goto L32;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = s.ReadU32(c.S0 + 52u);
        c.V1 = 0x800000u;
        s.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0u) {
            s.WriteU32(c.S0 + 52u, c.V0);
        } else {
            s.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 0x8u;
            do {
                Interrupts.Poll(c, m);
                s.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.A1 = s.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        c.A0 = s.ReadU32(c.S0 + 124u);
        c.V0 = s.ReadU8(c.A0);
        s.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = s.ReadU32(c.S0 + 124u);
        c.V1 = s.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 0x2u;
        s.WriteU32(c.S0 + 124u, c.V0);
        s.WriteU16(c.S0 + 130u, (ushort)c.V1);
        goto L32;
        L25: ;
        c.A0 = c.SP + 32u;
        c.A1 = 0x0u;
        c.A2 = 0x0u;
        c.V0 = 0x180u;
        s.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 0x40u;
        s.WriteU16(c.SP + 32u, 0);
        s.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = s.ReadU16(c.S0 + 130u);
        c.A3 = 0x0u;
        s.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 0x801CCDC0u;
        DialogueGlyphs.Clear(c, s);
        c.V1 = s.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0u) {
            c.A2 = 0x0u;
        } else {
            c.A2 = 0x0u;
            c.A0 = 0x80u;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A2 != 0u) {
                    c.V0 = 0x3u;
                } else {
                    c.V0 = 0x3u;
                    c.V0 = 0x6u;
                    s.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V0 = 0x10u;
                    s.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = s.ReadU16(c.S0 + 128u);
                    c.V1 = s.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    s.WriteU16(c.A1 + 8u, (ushort)c.V1);
                    c.V0 = s.ReadU16(c.S0 + 130u);
                    c.V1 = s.ReadU16(c.S0 + 6u);
                    s.WriteU8(c.A1 + 12u, 0);
                    s.WriteU8(c.A1 + 13u, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    s.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    c.V0 = s.ReadU8(c.S0 + 128u);
                    s.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V1 = s.ReadU8(c.S0 + 130u);
                    c.V0 = 0x1A1u;
                    s.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 0x1FDu;
                    s.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 0x8u;
                    s.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    s.WriteU8(c.A1 + 25u, (byte)c.V1);
                    goto L26;
                }
                s.WriteU8(c.A1 + 7u, (byte)c.V0);
                c.V1 = s.ReadU16(c.S0 + 128u);
                c.V0 = s.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 0x4u;
                s.WriteU16(c.A1 + 32u, (ushort)c.V0);
                s.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V1 = s.ReadU16(c.S0 + 128u);
                c.V0 = s.ReadU16(c.S0 + 2u);
                s.WriteU8(c.A1 + 40u, 0);
                s.WriteU8(c.A1 + 28u, 0);
                s.WriteU8(c.A1 + 16u, 0);
                s.WriteU8(c.A1 + 4u, 0);
                s.WriteU8(c.A1 + 41u, 0);
                s.WriteU8(c.A1 + 29u, 0);
                s.WriteU8(c.A1 + 17u, 0);
                s.WriteU8(c.A1 + 5u, 0);
                s.WriteU8(c.A1 + 42u, 0);
                s.WriteU8(c.A1 + 30u, 0);
                s.WriteU8(c.A1 + 18u, 0);
                s.WriteU8(c.A1 + 6u, 0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 0x4u;
                s.WriteU16(c.A1 + 44u, (ushort)c.V0);
                s.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                if (c.A2 == c.V0) {
                    c.V1 = s.ReadU16(c.S0 + 130u);
                    c.V0 = s.ReadU16(c.S0 + 6u);
                    s.WriteU8(c.A1 + 42u, (byte)c.A0);
                    s.WriteU8(c.A1 + 30u, (byte)c.A0);
                    s.WriteU8(c.A1 + 18u, (byte)c.A0);
                    s.WriteU8(c.A1 + 6u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4u;
                } else {
                    c.V1 = s.ReadU16(c.S0 + 130u);
                    c.V0 = s.ReadU16(c.S0 + 6u);
                    s.WriteU8(c.A1 + 41u, (byte)c.A0);
                    s.WriteU8(c.A1 + 29u, (byte)c.A0);
                    s.WriteU8(c.A1 + 17u, (byte)c.A0);
                    s.WriteU8(c.A1 + 5u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4u;
                }
                s.WriteU16(c.A1 + 46u, (ushort)c.V0);
                s.WriteU16(c.A1 + 34u, (ushort)c.V0);
                s.WriteU16(c.A1 + 22u, (ushort)c.V0);
                s.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = 0x1FCu;
                s.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = 0x11u;
                s.WriteU16(c.A1 + 50u, (ushort)c.V0);
                L26: ;
                c.A1 = s.ReadU32(c.A1);
                if (c.A1 == 0u) {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V0 = s.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto L30;
        L27: ;
        c.V0 = s.ReadU16(c.S0 + 128u);
        c.V1 = s.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        product = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.S2 = 0x80080000u;
        c.S2 = c.S2 - 4124u;
        c.S1 = c.S2;
        c.A0 = s.ReadU32(c.S0 + 124u);
        c.A2 = 0x0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0) {
            s.WriteU16(c.SP + 40u, 0);
        } else {
            s.WriteU16(c.SP + 40u, 0);
            while (true) {
                Interrupts.Poll(c, m);
                s.WriteU8(c.S1, 0);
                c.V0 = s.ReadU16(c.S0 + 128u);
                c.V1 = s.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A2 = c.A2 + 1u;
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S1 = c.S2;
        }
        c.S3 = 1u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = s.ReadU8(c.A0);
            if (c.V0 == 0u) {
                c.A1 = 0x0u;
                break;
            }
            c.A1 = 0x0u;
            if (c.V0 != c.S3) {
                c.A1 = c.SP + 40u;
            } else {
                c.A1 = c.SP + 40u;
                c.V0 = s.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                s.WriteU16(c.SP + 40u, 0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = s.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801CD00Cu;
            SoTN_dai.BlitChar_dai(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S2;
        c.V0 = 0x180u;
        s.WriteU32(c.SP + 0x10u, c.V0);
        c.V0 = s.ReadU16(c.S0 + 128u);
        c.A2 = 0x0u;
        s.WriteU32(c.SP + 0x14u, c.V0);
        c.V0 = s.ReadU16(c.S0 + 130u);
        c.A3 = 0x0u;
        s.WriteU32(c.SP + 0x18u, c.V0);
        c.RA = 0x801CD03Cu;
        SoTN_main.LoadTPage(c, m);
        goto L29;
        L28: ;
        c.V0 = s.ReadU16(c.S0 + 134u);
        c.V1 = s.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A1 = s.ReadU32(c.At + 28652u);
        if (c.A1 == 0u) {
            c.A2 = 0x0u;
        } else {
            c.A2 = 0x0u;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A2 == 0u) {
                    c.V0 = s.ReadU16(c.S0 + 130u);
                    c.V1 = s.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 0x8u;
                    product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 0x7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = s.ReadU16(c.A1 + 10u);
                    c.A0 = s.ReadU8(c.A1 + 18u);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 0x10u;
                    s.WriteU16(c.A1 + 46u, (ushort)c.V1);
                    s.WriteU16(c.A1 + 34u, (ushort)c.V1);
                    s.WriteU8(c.A1 + 18u, (byte)c.A0);
                    s.WriteU8(c.A1 + 6u, (byte)c.A0);
                } else {
                    c.V0 = s.ReadU16(c.S0 + 130u);
                    c.V1 = s.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 0x8u;
                    product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 0x7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = s.ReadU16(c.A1 + 34u);
                    c.A0 = s.ReadU8(c.A1 + 41u);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 0x10u;
                    s.WriteU16(c.A1 + 22u, (ushort)c.V1);
                    s.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    s.WriteU8(c.A1 + 41u, (byte)c.A0);
                    s.WriteU8(c.A1 + 29u, (byte)c.A0);
                }
                c.A1 = s.ReadU32(c.A1);
                if (c.A1 == 0u) {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V1 = s.ReadU16(c.S0 + 134u);
        c.V0 = 0x8u;
        if (c.V1 != c.V0) {
            goto L32;
        }
        L29: ;
        c.V0 = s.ReadU16(c.S0 + 44u);
        s.WriteU16(c.S0 + 134u, 0);
        c.V0 = c.V0 + 1u;
        L30: ;
        s.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L32;
        L31: ;
        c.V1 = s.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        s.WriteU16(c.At + 28702u, 0);
        c.V0 = s.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        s.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V1 = s.ReadU16(c.S0 + 134u);
        c.V0 = s.ReadU16(c.S0 + 48u);
        c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
        if (c.V0 != 0u) {
            c.A0 = c.S0;
            c.RA = 0x801CD1A0u;
            Dispatcher.Call(c, m, 0x801C93A0u);
        }
        L32: ;
        c.RA = s.ReadU32(c.SP + 0x48u);
        c.S3 = s.ReadU32(c.SP + 0x44u);
        c.S2 = s.ReadU32(c.SP + 0x40u);
        c.S1 = s.ReadU32(c.SP + 0x3Cu);
        c.S0 = s.ReadU32(c.SP + 0x38u);
        c.SP = c.SP + 0x50u;
    }
    public static bool EntityMessageBox_dai(CpuContext c, IMemory m) {
        if (!ScriptMemory.Enabled("dai", m, false)) { return true; }
        EntityMessageBox_dai_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-frame update for a message-box entity in A0, kept in S0. Its +44 is the state (0 to 4,
    /// through the table at 0x801C0000 + 184), +124 a text pointer, +128/+130 the box width and
    /// height, +134 a frame counter and +48 how many frames it stays.
    /// </summary>
    private static void EntityMessageBox_dai_Body(CpuContext c, IMemory m) {
        var s = new ScriptMemory(m, "dai", 0x801DB310u, true);
        long product;
        c.SP = c.SP - 0x50u;
        s.WriteU32(c.SP + 0x38u, c.S0);
        c.S0 = c.A0;
        s.WriteU32(c.SP + 0x48u, c.RA);
        s.WriteU32(c.SP + 0x44u, c.S3);
        s.WriteU32(c.SP + 0x40u, c.S2);
        s.WriteU32(c.SP + 0x3Cu, c.S1);
        c.V1 = s.ReadU16(c.S0 + 44u);
        c.V0 = ((c.V1 < 0x5u) ? 1u : 0u);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = s.ReadU32(c.At + 184u);
            switch (c.V0) {
            case 0x801CCCACu: goto L0;
            case 0x801CCD90u: goto L1;
            case 0x801CCF6Cu: goto L3;
            case 0x801CD044u: goto L4;
            case 0x801CD148u: goto L7;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            L0: ;
            // L0 initialises the entity, sets bit 0x10000 and toggles bit 0x8000000 of +52, and
            // defaults +48 to 0x60 when it is zero.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2372u;
            c.RA = 0x801CCCBCu;
            SoTN_dai.InitializeEntity_dai(c, m);
            c.V1 = 0x10000u;
            c.V0 = s.ReadU32(c.S0 + 52u);
            c.A0 = s.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u) {
                s.WriteU32(c.S0 + 52u, c.V0);
            } else {
                s.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 0x60u;
                s.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Requests A1 = 3 records with A0 = 4. On -1 the state returns to 0, so the request is
            // retried next frame. Otherwise the index goes to +100, bit 0x800000 is set and every
            // record gets 8 at +50.
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = s.ReadU32(c.V0 - 14408u);
            c.A1 = 0x3u;
            c.RA = 0x801CCCFCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                s.WriteU16(c.S0 + 44u, 0);
                goto L8;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = s.ReadU32(c.S0 + 52u);
            c.V1 = 0x800000u;
            s.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) {
                s.WriteU32(c.S0 + 52u, c.V0);
            } else {
                s.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 0x8u;
                do {
                    Interrupts.Poll(c, m);
                    s.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = s.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // The text starts with two size bytes: the first becomes the width in +128 and the
            // second the height in +130, and +124 moves past them.
            c.A0 = s.ReadU32(c.S0 + 124u);
            c.V0 = s.ReadU8(c.A0);
            s.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = s.ReadU32(c.S0 + 124u);
            c.V1 = s.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 0x2u;
            s.WriteU32(c.S0 + 124u, c.V0);
            s.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
            // L1 clears the glyph area {0, 0x180, 0x40, height} and lays the records out around
            // the entity's position at +2/+6.
            L1: ;
            c.A0 = c.SP + 32u;
            c.A1 = 0x0u;
            c.A2 = 0x0u;
            c.V0 = 0x180u;
            s.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 0x40u;
            s.WriteU16(c.SP + 32u, 0);
            s.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = s.ReadU16(c.S0 + 130u);
            c.A3 = 0x0u;
            s.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801CCDC0u;
            DialogueGlyphs.Clear(c, s);
            c.V1 = s.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u) {
                c.A2 = 0x0u;
            } else {
                c.A2 = 0x0u;
                c.A0 = 0x80u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The first record is placed at (x - w/2, y - h/2) with size w by h, +13 =
                    // 0x80, +14 = 0x1A1, +38 = 0x1FD and +50 = 8. With x 128 and width 64, its
                    // left edge is 96.
                    if (c.A2 != 0u) {
                        c.V0 = 0x3u;
                    } else {
                        c.V0 = 0x3u;
                        c.V0 = 0x6u;
                        s.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 0x10u;
                        s.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = s.ReadU16(c.S0 + 128u);
                        c.V1 = s.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        s.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = s.ReadU16(c.S0 + 130u);
                        c.V1 = s.ReadU16(c.S0 + 6u);
                        s.WriteU8(c.A1 + 12u, 0);
                        s.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        s.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = s.ReadU8(c.S0 + 128u);
                        s.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = s.ReadU8(c.S0 + 130u);
                        c.V0 = 0x1A1u;
                        s.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 0x1FDu;
                        s.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 0x8u;
                        s.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        s.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L2;
                    }
                    // The other records span x - w/2 - 4 to x + w/2 + 4, which is 92 to 164 in the
                    // example, all at one y. The second sits at y - h/2 - 4 with bytes 6/18/30/42
                    // at 0x80, and the third at y + h/2 + 4 with bytes 5/17/29/41 at 0x80.
                    s.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = s.ReadU16(c.S0 + 128u);
                    c.V0 = s.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4u;
                    s.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    s.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = s.ReadU16(c.S0 + 128u);
                    c.V0 = s.ReadU16(c.S0 + 2u);
                    s.WriteU8(c.A1 + 40u, 0);
                    s.WriteU8(c.A1 + 28u, 0);
                    s.WriteU8(c.A1 + 16u, 0);
                    s.WriteU8(c.A1 + 4u, 0);
                    s.WriteU8(c.A1 + 41u, 0);
                    s.WriteU8(c.A1 + 29u, 0);
                    s.WriteU8(c.A1 + 17u, 0);
                    s.WriteU8(c.A1 + 5u, 0);
                    s.WriteU8(c.A1 + 42u, 0);
                    s.WriteU8(c.A1 + 30u, 0);
                    s.WriteU8(c.A1 + 18u, 0);
                    s.WriteU8(c.A1 + 6u, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4u;
                    s.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    s.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    if (c.A2 == c.V0) {
                        c.V1 = s.ReadU16(c.S0 + 130u);
                        c.V0 = s.ReadU16(c.S0 + 6u);
                        s.WriteU8(c.A1 + 42u, (byte)c.A0);
                        s.WriteU8(c.A1 + 30u, (byte)c.A0);
                        s.WriteU8(c.A1 + 18u, (byte)c.A0);
                        s.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x4u;
                    } else {
                        c.V1 = s.ReadU16(c.S0 + 130u);
                        c.V0 = s.ReadU16(c.S0 + 6u);
                        s.WriteU8(c.A1 + 41u, (byte)c.A0);
                        s.WriteU8(c.A1 + 29u, (byte)c.A0);
                        s.WriteU8(c.A1 + 17u, (byte)c.A0);
                        s.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x4u;
                    }
                    s.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    s.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    s.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    s.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 0x1FCu;
                    s.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 0x11u;
                    s.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    L2: ;
                    c.A1 = s.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = s.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
            // L3 clears (width / 2) · height bytes of the buffer at 0x80080000 - 4124, skipping
            // when that is not positive. It then renders the text with BlitChar_dai at width / 2
            // bytes per row until a 0 byte.
            L3: ;
            c.V0 = s.ReadU16(c.S0 + 128u);
            c.V1 = s.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = s.ReadU32(c.S0 + 124u);
            c.A2 = 0x0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                s.WriteU16(c.SP + 40u, 0);
            } else {
                s.WriteU16(c.SP + 40u, 0);
                while (true) {
                    Interrupts.Poll(c, m);
                    s.WriteU8(c.S1, 0);
                    c.V0 = s.ReadU16(c.S0 + 128u);
                    c.V1 = s.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = s.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0x0u;
                    break;
                }
                c.A1 = 0x0u;
                // A byte of 1 moves output to 8·width bytes past the buffer start, which is 16
                // rows of width / 2 bytes, and resets the stack counter.
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 40u;
                } else {
                    c.A1 = c.SP + 40u;
                    c.V0 = s.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    s.WriteU16(c.SP + 40u, 0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = s.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801CD00Cu;
                SoTN_dai.BlitChar_dai(c, m);
                c.A0 = c.V0;
            }
            // The buffer goes to SoTN_main.LoadTPage with stack arguments 0x180, width and height;
            // L5 then clears +134 and advances the state.
            c.A0 = c.S2;
            c.V0 = 0x180u;
            s.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = s.ReadU16(c.S0 + 128u);
            c.A2 = 0x0u;
            s.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = s.ReadU16(c.S0 + 130u);
            c.A3 = 0x0u;
            s.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801CD03Cu;
            SoTN_main.LoadTPage(c, m);
            goto L5;
            // L4 counts frames in +134 and moves the two records after the indexed one. With d =
            // (height + 8)·frame / 8 rounded toward zero, the first gets +34/+46 = its +10 + d and
            // the second gets +10/+22 = its +34 - d, and one byte pair in each falls by 0x10.
            // Height 16 at frame 4 gives d = 12. At frame 8 the state advances.
            L4: ;
            c.V0 = s.ReadU16(c.S0 + 134u);
            c.V1 = s.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            s.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = s.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) {
                c.A2 = 0x0u;
            } else {
                c.A2 = 0x0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u) {
                        c.V0 = s.ReadU16(c.S0 + 130u);
                        c.V1 = s.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 0x8u;
                        product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = s.ReadU16(c.A1 + 10u);
                        c.A0 = s.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10u;
                        s.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        s.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        s.WriteU8(c.A1 + 18u, (byte)c.A0);
                        s.WriteU8(c.A1 + 6u, (byte)c.A0);
                    } else {
                        c.V0 = s.ReadU16(c.S0 + 130u);
                        c.V1 = s.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 0x8u;
                        product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = s.ReadU16(c.A1 + 34u);
                        c.A0 = s.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10u;
                        s.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        s.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        s.WriteU8(c.A1 + 41u, (byte)c.A0);
                        s.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = s.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = s.ReadU16(c.S0 + 134u);
            c.V0 = 0x8u;
            if (c.V1 != c.V0) {
                goto L8;
            }
            L5: ;
            c.V0 = s.ReadU16(c.S0 + 44u);
            s.WriteU16(c.S0 + 134u, 0);
            c.V0 = c.V0 + 1u;
            L6: ;
            s.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
            // L7 keeps the indexed record at +50 = 0 and counts +134. Once the count exceeds +48,
            // the entity goes to the routine at 0x801C93A0; with the default 0x60 that is the 97th
            // frame.
            L7: ;
            c.V1 = s.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            s.WriteU16(c.At + 28702u, 0);
            c.V0 = s.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            s.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = s.ReadU16(c.S0 + 134u);
            c.V0 = s.ReadU16(c.S0 + 48u);
            c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 0x801CD1A0u;
                Dispatcher.Call(c, m, 0x801C93A0u);
            }
        }
        // L8 restores RA and S3 to S0, pops the 0x50 frame and returns.
        L8: ;
        c.RA = s.ReadU32(c.SP + 0x48u);
        c.S3 = s.ReadU32(c.SP + 0x44u);
        c.S2 = s.ReadU32(c.SP + 0x40u);
        c.S1 = s.ReadU32(c.SP + 0x3Cu);
        c.S0 = s.ReadU32(c.SP + 0x38u);
        c.SP = c.SP + 0x50u;
    }
}
