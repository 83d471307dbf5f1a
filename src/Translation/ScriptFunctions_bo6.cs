using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

/// <summary>
/// Static pairs of entry and body methods. Each public method returns true without running its body
/// when ScriptMemory.Enabled("bo6", m, ...) reports false; otherwise it runs its _Body and returns
/// false, so a true result means nothing ran. In these comments, bare numbers such as 4372 are
/// offsets from 0x801D0000, the base the bodies load before each access. A "node" is a 52-byte
/// record of the table at 0x80086FEC whose first word links to the next record, with 0 ending the
/// chain. The loops call Interrupts.Poll on every pass.
/// </summary>
public static class ScriptFunctions_bo6
{
    /// <summary>
    /// Entry for the cursor reset. SetCutsceneScript and the interpreter's L14 handler call it
    /// through SoTN_bo6.CutsceneUnk1_bo6.
    /// </summary>
    public static bool CutsceneUnk1_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        CutsceneUnk1_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Resets the text cursor fields. The start column at 4384 and the current column at 4382 both
    /// become 0x102 (258). The index at 4386, the flag word at 4390 and the wait countdown at 4394
    /// become 0, and the countdown reload at 4395 becomes 8. Finally 4378 becomes the halfword at
    /// 4380 plus 20. The body keeps no stack frame and calls nothing.
    /// </summary>
    private static void CutsceneUnk1_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.V0 = 0x102u;
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4384u, (ushort)c.V0);
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4382u, (ushort)c.V0);
        c.V0 = 0x801D0000u;
        // 4380 is read before the stores below and is not changed by them, so the final sum uses
        // its current value: 100 there gives 120 at 4378.
        c.V0 = w.ReadU16(c.V0 + 4380u);
        c.V1 = 0x8u;
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4386u, 0);
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4390u, 0);
        c.At = 0x801D0000u;
        w.WriteU8(c.At + 4394u, 0);
        c.At = 0x801D0000u;
        w.WriteU8(c.At + 4395u, (byte)c.V1);
        c.V0 = c.V0 + 20u;
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4378u, (ushort)c.V0);
    }

    /// <summary>
    /// Entry that starts a script from the address in A0. func_us_801A7DC0 reads V0 afterwards: 1
    /// when nodes were obtained, 0 when they were not.
    /// </summary>
    public static bool SetCutsceneScript_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        SetCutsceneScript_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Calls the routine whose address is stored at 0x80040000 - 14408 with A0 = 6 and A1 = 7, and
    /// treats its sign-extended 16-bit result as a node index, with -1 meaning none. On success it
    /// sets the script pointer, clears the run flag at 4432, sets 4420 and 4424 to -1, resets the
    /// cursor, stores the first six nodes of the chain in the slots 4396 to 4416, and fills the
    /// seventh and eighth nodes.
    /// </summary>
    private static void SetCutsceneScript_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        // ResolveStart runs before the frame is pushed, so S1 keeps the resolved address, and that
        // address is what later lands in the script pointer at 4372.
        c.A0 = DialogueScripts.ResolveStart("bo6", c.A0, m);
        // The 32-byte frame holds S0 at +16, S1 at +20 and RA at +24. Both exits pass through L0,
        // which restores them.
        c.SP = c.SP - 32u;
        w.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        c.A0 = 6u;
        c.V0 = 0x80040000u;
        c.V0 = w.ReadU32(c.V0 - 14408u);
        c.A1 = 7u;
        w.WriteU32(c.SP + 24u, c.RA);
        w.WriteU32(c.SP + 16u, c.S0);
        c.RA = 0x801A749Cu;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x801D0000u;
        c.S0 = c.S0 + 4428u;
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so a
        // returned 0xFFFF becomes -1 and matches V1 = 0xFFFFFFFF below.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFFu;
        // Success keeps the index at 4428. Failure leaves 0 there and returns V0 = 0, which keeps
        // func_us_801A7DC0 in state 0 so it tries again next frame.
        if (c.V0 != c.V1)
        {
            w.WriteU32(c.S0, c.V0);
        }
        else
        {
            w.WriteU32(c.S0, c.V0);
            w.WriteU32(c.S0, 0u);
            c.V0 = 0x0u;
            goto L0;
        }
        // The interpreter in func_us_801A7DC0 fetches its opcode bytes through this pointer at
        // 4372, advancing it as it goes.
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4372u, c.S1);
        c.At = 0x801D0000u;
        // A 0 in 4432 keeps func_us_801A7DC0 from calling CutsceneRun until a script opcode
        // reaches SetCutsceneEnd.
        w.WriteU16(c.At + 4432u, 0);
        c.At = 0x801D0000u;
        // CutsceneSkip only passes 4424 and 4420 to the routine at 0x80040000 - 14412 when they
        // differ from -1. DrawCutsceneActorName fills 4424 later, and L41 of func_us_801A7DC0
        // fills 4420.
        w.WriteU32(c.At + 4424u, c.V1);
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4420u, c.V1);
        c.RA = 0x801A74ECu;
        // CutsceneUnk1 overwrites V0 and V1. That is why the index is read back from 4428 through
        // S0 right after the call instead of being kept in a register.
        SoTN_bo6.CutsceneUnk1_bo6(c, m);
        // Scales the index by 52: ((i*2 + i) << 2 + i) << 2 = 52i. For index 3 the first node is
        // 0x80086FEC + 156 = 0x80087088.
        c.V1 = w.ReadU32(c.S0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.V0 = c.V0 + c.V1;
        c.At = 0x801D0000u;
        // Each of the six slots 4396 to 4416 receives the next node of the chain, and every one of
        // those nodes gets 8 at +50. The walk follows link words without testing for 0, so the
        // chain must hold at least eight nodes.
        w.WriteU32(c.At + 4396u, c.V0);
        c.V1 = w.ReadU32(c.V0);
        c.A2 = 0x8u;
        w.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4400u, c.V1);
        c.V0 = w.ReadU32(c.V1);
        w.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4404u, c.V0);
        c.V1 = w.ReadU32(c.V0);
        w.WriteU16(c.V0 + 50u, (ushort)c.A2);
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4408u, c.V1);
        c.A0 = w.ReadU32(c.V1);
        w.WriteU16(c.V1 + 50u, (ushort)c.A2);
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4412u, c.A0);
        c.A1 = w.ReadU32(c.A0);
        c.V0 = 0x1u;
        w.WriteU16(c.A0 + 50u, (ushort)c.A2);
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4416u, c.A1);
        // The sixth node gets 4 in byte +7. The seventh node, in V1, is set up in full: 3 at +7,
        // 0xFF in bytes +4/+16/+28/+40, zeros in the two bytes after each of those, 4 at +8 and
        // +32, 0xF8 at +20 and +44, 0x1FD at +38 and 8 at +50.
        c.V1 = w.ReadU32(c.A1);
        c.A0 = 0x4u;
        w.WriteU8(c.A1 + 7u, (byte)c.A0);
        c.A0 = 0x3u;
        w.WriteU16(c.A1 + 50u, (ushort)c.A2);
        c.A1 = 0xFFu;
        w.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 0x4u;
        w.WriteU8(c.V1 + 40u, (byte)c.A1);
        w.WriteU8(c.V1 + 28u, (byte)c.A1);
        w.WriteU8(c.V1 + 16u, (byte)c.A1);
        w.WriteU8(c.V1 + 4u, (byte)c.A1);
        w.WriteU8(c.V1 + 41u, 0);
        w.WriteU8(c.V1 + 29u, 0);
        w.WriteU8(c.V1 + 17u, 0);
        w.WriteU8(c.V1 + 5u, 0);
        w.WriteU8(c.V1 + 42u, 0);
        w.WriteU8(c.V1 + 30u, 0);
        w.WriteU8(c.V1 + 18u, 0);
        w.WriteU8(c.V1 + 6u, 0);
        w.WriteU16(c.V1 + 32u, (ushort)c.A0);
        w.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 0xF8u;
        w.WriteU16(c.V1 + 44u, (ushort)c.A0);
        w.WriteU16(c.V1 + 20u, (ushort)c.A0);
        c.A0 = 0x1FDu;
        w.WriteU16(c.V1 + 38u, (ushort)c.A0);
        w.WriteU16(c.V1 + 50u, (ushort)c.A2);
        // The eighth node gets 1 at +7, 3 at +8, 0x2F at +10, 0x4A at byte +13, 0xFF in bytes +4
        // to +6 and 0x1FC at +38. V0 still holds the 1 set earlier, which is the success result.
        c.V1 = w.ReadU32(c.V1);
        c.A0 = 0x1u;
        w.WriteU8(c.V1 + 7u, (byte)c.A0);
        c.A0 = 0x3u;
        w.WriteU16(c.V1 + 8u, (ushort)c.A0);
        c.A0 = 0x2Fu;
        w.WriteU16(c.V1 + 10u, (ushort)c.A0);
        c.A0 = 0x4Au;
        w.WriteU8(c.V1 + 13u, (byte)c.A0);
        c.A0 = 0x1FCu;
        w.WriteU8(c.V1 + 6u, (byte)c.A1);
        w.WriteU8(c.V1 + 5u, (byte)c.A1);
        w.WriteU8(c.V1 + 4u, (byte)c.A1);
        w.WriteU16(c.V1 + 38u, (ushort)c.A0);
        w.WriteU16(c.V1 + 50u, (ushort)c.A2);
    // Both paths meet here to restore S0, S1 and RA and pop the frame, with V0 left as 1 or 0.
    L0:
        c.RA = w.ReadU32(c.SP + 24u);
        c.S1 = w.ReadU32(c.SP + 20u);
        c.S0 = w.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Entry that clears one text row. Unlike most entries here, it passes false as the third
    /// argument to ScriptMemory.Enabled.
    /// </summary>
    public static bool CutsceneUnk3_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, false))
        {
            return true;
        }

        CutsceneUnk3_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Builds a rectangle of four halfwords at SP+16, (0x100, 12*n + 384, 0x40, 0xC), from the
    /// index n in A0. It passes the rectangle's address in A0, with A1 to A3 zero, to
    /// DialogueGlyphs.Clear. For n = 2 the second halfword is 408. CutsceneUnk4 and the L36 glyph
    /// handler use the same 12*n + 384 row formula.
    /// </summary>
    private static void CutsceneUnk3_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.SP = c.SP - 32u;
        c.V0 = 0x100u;
        // A0 is sign-extended from 16 bits first, so a negative index yields a row value below
        // 384.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        w.WriteU16(c.SP + 16u, (ushort)c.V0);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384u;
        w.WriteU16(c.SP + 18u, (ushort)c.V0);
        c.V0 = 0x40u;
        w.WriteU16(c.SP + 20u, (ushort)c.V0);
        c.V0 = 0xCu;
        c.A0 = c.SP + 16u;
        c.A1 = 0x0u;
        c.A2 = 0x0u;
        c.A3 = 0x0u;
        w.WriteU32(c.SP + 24u, c.RA);
        w.WriteU16(c.SP + 22u, (ushort)c.V0);
        c.RA = 0x801A7688u;
        DialogueGlyphs.Clear(c, w);
        c.RA = w.ReadU32(c.SP + 24u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Entry that prepares the node for the current row. The interpreter handlers L10 and L14 call
    /// it.
    /// </summary>
    public static bool CutsceneUnk4_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        CutsceneUnk4_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Clears the current row through CutsceneUnk3, then fills the node held in slot 4396 + 4n,
    /// where n is the index at 4386. It writes 0x14 at +26, the halfword at 4392 at +14, 4378 at
    /// +10, 4376 + 4 at +8, 0xC0 and 0xC in bytes +24/+25, 0x1FF at +38, 0 at +50 and byte +12, and
    /// 12n - 128 in byte +13. DialogueGlyphs.PrepareLine runs first and DialogueGlyphs.BeginLine
    /// last, both outside the stack frame.
    /// </summary>
    private static void CutsceneUnk4_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        DialogueGlyphs.PrepareLine(c, w);
        c.SP = c.SP - 24u;
        w.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 0x801D0000u;
        // S0 keeps the address of the index at 4386 so that the index can be re-read after
        // CutsceneUnk3, which may change the argument registers.
        c.S0 = c.S0 + 4386u;
        w.WriteU32(c.SP + 20u, c.RA);
        c.A0 = (uint)(short)w.ReadU16(c.S0);
        c.RA = 0x801A76B8u;
        SoTN_bo6.CutsceneUnk3_bo6(c, m);
        // The slot address is 4386 + 4n + 10 = 4396 + 4n, so n = 0 to 4 selects the first five of
        // the six slots that SetCutsceneScript filled.
        c.V0 = (uint)(short)w.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = w.ReadU32(c.V0 + 10u);
        c.V0 = 0x14u;
        w.WriteU16(c.V1 + 26u, (ushort)c.V0);
        c.V0 = 0x801D0000u;
        c.V0 = w.ReadU16(c.V0 + 4392u);
        w.WriteU16(c.V1 + 14u, (ushort)c.V0);
        c.V0 = 0x801D0000u;
        c.V0 = w.ReadU16(c.V0 + 4378u);
        w.WriteU8(c.V1 + 12u, 0);
        w.WriteU16(c.V1 + 10u, (ushort)c.V0);
        c.V0 = 0x801D0000u;
        c.V0 = w.ReadU16(c.V0 + 4376u);
        c.V0 = c.V0 + 4u;
        w.WriteU16(c.V1 + 8u, (ushort)c.V0);
        c.A0 = (uint)(short)w.ReadU16(c.S0);
        c.V0 = 0xC0u;
        w.WriteU8(c.V1 + 24u, (byte)c.V0);
        c.V0 = 0xCu;
        w.WriteU8(c.V1 + 25u, (byte)c.V0);
        c.V0 = 0x1FFu;
        w.WriteU16(c.V1 + 38u, (ushort)c.V0);
        w.WriteU16(c.V1 + 50u, 0);
        // 12n - 128 stored as a byte gives 128, 140, 152, 164 and 176 for n = 0 to 4. That is the
        // low byte of the row 12n + 384 that CutsceneUnk3 just cleared.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128u;
        w.WriteU8(c.V1 + 13u, (byte)c.V0);
        c.RA = w.ReadU32(c.SP + 20u);
        c.S0 = w.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        DialogueGlyphs.BeginLine(w);
    }

    /// <summary>
    /// Entry that lays out an actor name. The L14 handler calls it with the actor number in A0 and
    /// the driving entity in A1.
    /// </summary>
    public static bool DrawCutsceneActorName_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        DrawCutsceneActorName_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Counts the glyphs of the name whose address is the word at 0x80180000 + 1724 + 4*actor, then
    /// calls the routine whose address is stored at 0x80040000 - 14408 with A0 = 6 and A1 = that
    /// count. It keeps the returned index at 4424 and writes one glyph per node. A result of -1
    /// instead calls DestroyEntity on the entity from A1 and lays out nothing.
    /// </summary>
    private static void DrawCutsceneActorName_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.SP = c.SP - 32u;
        w.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        w.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        // Only the low 16 bits of the actor number index the address table.
        c.V0 = c.S0 & 0xFFFFu;
        c.V0 = c.V0 << 2;
        c.A1 = 0x0u;
        w.WriteU32(c.SP + 24u, c.RA);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A2 = w.ReadU32(c.At + 1724u);
        c.V0 = 0xFFu;
        // Counting pass. A plain byte counts when it is nonzero. 0xFF is joined with the byte
        // after it, which counts once when nonzero, and the pair 0xFF 0x00 ends the name. For the
        // bytes 41 42 00 43 FF 10 FF 00 the count is 4: 41, 42, 43 and FF 10.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = w.ReadU8(c.A2);
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1u;
            }
            else
            {
                c.A2 = c.A2 + 1u;
                c.V1 = w.ReadU8(c.A2);
                if (c.V1 == 0x0u)
                {
                    c.A2 = c.A2 + 1u;
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            if (c.V1 != 0x0u)
            {
                c.A1 = c.A1 + 1u;
            }
        }
        c.A0 = 0x6u;
        c.V0 = 0x80040000u;
        c.V0 = w.ReadU32(c.V0 - 14408u);
        // The count is cut to 16 bits before it is passed in A1.
        c.A1 = c.A1 & 0xFFFFu;
        c.RA = 0x801A77CCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        // On -1 the entity saved in S1 is destroyed and the method jumps to L0, leaving 4424
        // unchanged.
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 0x801A77E8u;
            SoTN_bo6.DestroyEntity_bo6(c, m);
            goto L0;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        // 4424 keeps the index of this name's nodes. The L16 handler later passes it to the
        // routine at 0x80040000 - 14412 and sets it back to -1, and CutsceneSkip passes it on when
        // it is not -1.
        c.V1 = 0x801D0000u;
        c.V1 = c.V1 + 4424u;
        c.V0 = c.S0 & 0xFFFFu;
        c.V0 = c.V0 << 2;
        w.WriteU32(c.V1, c.A1);
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A2 = w.ReadU32(c.At + 1724u);
        // Layout pass over the same bytes, with T0 = 4424 - 44 = 4380. Each nonzero byte b fills
        // one node: (b & 15)*8 in byte +12, (b & 0xF0)/2 in byte +13, x at +8, and y = (halfword
        // at 4380) + 6 at +10. Byte 0x4A gives 80 and 32. x starts at 0x38, grows by 8 per glyph,
        // and grows by 4 per zero byte, which uses no node. The loop ends when a node's link word
        // is 0, so the node count decides how many glyphs are placed.
        if (c.A0 == 0x0u)
        {
            c.A3 = 0x38u;
        }
        else
        {
            c.A3 = 0x38u;
            c.T4 = 0x6u;
            c.T3 = 0x1Eu;
            c.T2 = 0x196u;
            c.T1 = 0x1FFu;
            c.A1 = 0x8u;
            c.T0 = c.V1 - 44u;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = w.ReadU8(c.A2);
                if (c.V1 != 0x0u)
                {
                    c.A2 = c.A2 + 1u;
                }
                else
                {
                    c.A2 = c.A2 + 1u;
                    c.A3 = c.A3 + 4u;
                    continue;
                }
                c.V0 = c.V1 & 15u;
                c.V0 = c.V0 << 3;
                w.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = c.V1 & 240u;
                c.V0 = c.V0 >> 1;
                w.WriteU8(c.A0 + 7u, (byte)c.T4);
                w.WriteU16(c.A0 + 26u, (ushort)c.T3);
                w.WriteU16(c.A0 + 14u, (ushort)c.T2);
                w.WriteU8(c.A0 + 13u, (byte)c.V0);
                w.WriteU8(c.A0 + 25u, (byte)c.A1);
                w.WriteU8(c.A0 + 24u, (byte)c.A1);
                w.WriteU16(c.A0 + 38u, (ushort)c.T1);
                w.WriteU16(c.A0 + 50u, (ushort)c.A1);
                w.WriteU16(c.A0 + 8u, (ushort)c.A3);
                c.V0 = w.ReadU16(c.T0);
                c.A3 = c.A3 + 8u;
                c.V0 = c.V0 + 6u;
                w.WriteU16(c.A0 + 10u, (ushort)c.V0);
                c.A0 = w.ReadU32(c.A0);
            } while (c.A0 != 0x0u);
        }
    // Both paths restore S0, S1 and RA here and pop the 32-byte frame.
    L0:
        c.RA = w.ReadU32(c.SP + 24u);
        c.S1 = w.ReadU32(c.SP + 20u);
        c.S0 = w.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Entry that arms the timed record list. The interpreter's L24 handler calls it with a 16-bit
    /// value in A0.
    /// </summary>
    public static bool SetCutsceneEnd_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        SetCutsceneEnd_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Stores A0 + 0x100000 as the record pointer at 4436, zeroes the frame counter at 4434 and
    /// sets 4432 to 1. While 4432 is set, func_us_801A7DC0 calls CutsceneRun each frame. For A0 =
    /// 0x1234 the pointer becomes 0x101234.
    /// </summary>
    private static void SetCutsceneEnd_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.V0 = 0x100000u;
        c.A0 = c.A0 + c.V0;
        c.V0 = 0x1u;
        c.At = 0x801D0000u;
        w.WriteU32(c.At + 4436u, c.A0);
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4434u, 0);
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4432u, (ushort)c.V0);
    }

    /// <summary>
    /// Entry for one frame of the timed record list. func_us_801A7DC0 calls it while 4432 is
    /// nonzero.
    /// </summary>
    public static bool CutsceneRun_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        CutsceneRun_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Advances the frame counter at 4434, then runs every record that has come due. A record is a
    /// big-endian 16-bit frame number, an opcode byte and an operand byte. Records run in order
    /// while the counter is at least their frame number, and the first record still in the future
    /// is kept for a later frame. Opcodes 0 and 1 act on entity n of the 188-byte table at
    /// 0x800762D8, opcode 2 waits for and clears bit n of the flag word at 4548, and opcode 3 sets
    /// that bit.
    /// </summary>
    private static void CutsceneRun_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.SP = c.SP - 32u;
        c.A0 = 0x801D0000u;
        c.A0 = c.A0 + 4434u;
        w.WriteU32(c.SP + 28u, c.RA);
        w.WriteU32(c.SP + 24u, c.S2);
        w.WriteU32(c.SP + 20u, c.S1);
        w.WriteU32(c.SP + 16u, c.S0);
        // The counter is 16 bits wide. Only 0xFFFF is above 0xFFFE, so after 65535 frames 4432 is
        // cleared and the list stops without running a record.
        c.V0 = w.ReadU16(c.A0);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.A0, (ushort)c.V0);
        c.V1 = w.ReadU16(c.A0);
        c.V0 = 0xFFFEu;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            c.S1 = c.A0 + 2u;
            goto L2;
        }
        c.S1 = c.A0 + 2u;
        c.At = 0x801D0000u;
        w.WriteU16(c.At + 4432u, 0);
        goto L6;
    // The record is not yet due. The pointer goes back to the record start in A1, so the same
    // record is read again next frame.
    L0:
        Interrupts.Poll(c, m);
        w.WriteU32(c.S1, c.A1);
        goto L6;
    // Opcode 2 whose bit is still clear stores the record start plus 2 back as the pointer and
    // ends the frame.
    L1:
        Interrupts.Poll(c, m);
        w.WriteU32(c.S1, c.A2);
        goto L6;
    // S2 = 1 is both the opcode value compared below and the single bit that opcodes 2 and 3 shift
    // into place.
    L2:
        c.S2 = 0x1u;
        while (true)
        {
            Interrupts.Poll(c, m);
            // The pointer is moved past each byte as it is read. The frame number is byte0 * 256 +
            // byte1. For example, record 00 3C 03 05 runs once the counter reaches 60 and sets bit
            // 5 of 4548.
            c.A1 = w.ReadU32(c.S1);
            c.V1 = w.ReadU16(c.S1 - 2u);
            c.V0 = c.A1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.A0 = w.ReadU8(c.A1);
            c.A2 = c.A1 + 2u;
            w.WriteU32(c.S1, c.A2);
            c.V0 = w.ReadU8(c.A1 + 1u);
            c.A0 = c.A0 << 8;
            c.V0 = c.V0 | c.A0;
            c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V1 != 0x0u)
            {
                c.V0 = c.A1 + 3u;
                goto L0;
            }
            c.V0 = c.A1 + 3u;
            w.WriteU32(c.S1, c.V0);
            c.V1 = w.ReadU8(c.A1 + 2u);
            // Dispatch on the opcode at record +2. 1 runs the code after this block, 0 goes to L3,
            // 2 to L4 and 3 to L5. Any other value leaves the pointer just past the opcode byte
            // and reads on.
            if (c.V1 == c.S2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    if (c.V1 == 0x0u)
                    {
                        c.V0 = c.A1 + 4u;
                        goto L3;
                    }
                    c.V0 = c.A1 + 4u;
                    continue;
                }
                c.V0 = 0x2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x3u;
                    goto L4;
                }
                c.V0 = 0x3u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A1 + 4u;
                    goto L5;
                }
                c.V0 = c.A1 + 4u;
                continue;
            // Opcode 0 destroys entity n and then reads five more bytes. The first goes to +38,
            // and the word at 0x80180000 + 804 + 4*value goes to +40. Two byte pairs then go to +2
            // and +6, each as (first << 4) | second, minus the halfwords at 0x80070000 + 12430 and
            // + 12434. The bytes 0x12 and 0x05 give 0x125 before that subtraction. The record is 9
            // bytes long.
            L3:
                w.WriteU32(c.S1, c.V0);
                c.V1 = w.ReadU8(c.A1 + 3u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 25304u;
                // 188n is computed as ((3n)*16 - n)*4, so entity 2 is at 0x800762D8 + 376.
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.RA = 0x801A7A14u;
                SoTN_bo6.DestroyEntity_bo6(c, m);
                c.V1 = w.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                w.WriteU32(c.S1, c.V0);
                c.V0 = w.ReadU8(c.V1);
                w.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = w.ReadU16(c.S0 + 38u);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = w.ReadU32(c.At + 804u);
                w.WriteU32(c.S0 + 40u, c.V0);
                c.V1 = w.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                w.WriteU32(c.S1, c.V0);
                c.V0 = w.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                w.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = w.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                w.WriteU32(c.S1, c.V0);
                c.V0 = w.ReadU8(c.V1);
                c.V1 = w.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 | c.V1;
                w.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = w.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                w.WriteU32(c.S1, c.V0);
                c.V0 = w.ReadU8(c.V1);
                c.V0 = c.V0 << 4;
                w.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V1 = w.ReadU32(c.S1);
                c.V0 = c.V1 + 1u;
                w.WriteU32(c.S1, c.V0);
                c.V0 = w.ReadU8(c.V1);
                c.V1 = w.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 | c.V1;
                w.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = w.ReadU16(c.S0 + 2u);
                c.V1 = 0x80070000u;
                c.V1 = w.ReadU16(c.V1 + 12430u);
                c.V0 = c.V0 - c.V1;
                w.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = w.ReadU16(c.S0 + 6u);
                c.V1 = 0x80070000u;
                c.V1 = w.ReadU16(c.V1 + 12434u);
                c.V0 = c.V0 - c.V1;
                w.WriteU16(c.S0 + 6u, (ushort)c.V0);
                continue;
            }
            // Opcode 1 destroys entity n at 0x800762D8 + 188n. Its record is 4 bytes long.
            c.V0 = c.A1 + 4u;
            w.WriteU32(c.S1, c.V0);
            c.V0 = w.ReadU8(c.A1 + 3u);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000u;
            c.V0 = c.V0 + 25304u;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801A7B40u;
            SoTN_bo6.DestroyEntity_bo6(c, m);
            continue;
        // Opcode 2 reads n through the stored pointer, which already points at the operand. A set
        // bit is cleared and the list goes on; a clear bit ends the frame through L1. The shift
        // count is masked to 5 bits, so n = 33 tests bit 1.
        L4:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4436u);
            c.V1 = 0x801D0000u;
            c.V1 = w.ReadU32(c.V1 + 4548u);
            c.V0 = w.ReadU8(c.V0);
            c.V0 = c.V1 >> ((int)c.V0 & 31);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0x0u)
            {
                c.V0 = c.A1 + 4u;
                goto L1;
            }
            c.V0 = c.A1 + 4u;
            w.WriteU32(c.S1, c.V0);
            c.V0 = w.ReadU8(c.A1 + 3u);
            c.V0 = c.S2 << ((int)c.V0 & 31);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4548u, c.V0);
            continue;
        // Opcode 3 sets bit n of 4548 and goes on. The interpreter's L28 and L35 handlers and the
        // L61 handler test the same word.
        L5:
            w.WriteU32(c.S1, c.V0);
            c.V0 = w.ReadU8(c.A1 + 3u);
            c.V1 = 0x801D0000u;
            c.V1 = w.ReadU32(c.V1 + 4548u);
            c.V0 = c.S2 << ((int)c.V0 & 31);
            c.V0 = c.V0 | c.V1;
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4548u, c.V0);
        }
    // Restores S0 to S2 and RA and pops the 32-byte frame.
    L6:
        c.RA = w.ReadU32(c.SP + 28u);
        c.S2 = w.ReadU32(c.SP + 24u);
        c.S1 = w.ReadU32(c.SP + 20u);
        c.S0 = w.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Entry that abandons the running script. func_us_801A7DC0 calls it when its skip test passes
    /// while 4368 is still 0.
    /// </summary>
    public static bool CutsceneSkip_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        CutsceneSkip_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Acts only when the halfword at 0x80090000 + 29844 equals 0x800. It then sets the skip flag
    /// 4368 to 1, passes the entity's +100 to the routine at 0x80040000 - 14412, and toggles bit
    /// 0x800000 of +52. It passes 4424 and 4420 to the same routine when each is not -1, calls the
    /// routine at 0x80040000 - 14372 with 0xA, and sets state 1 with substate 0. With 4368 set, the
    /// interpreter handlers skip their waits and drawing.
    /// </summary>
    private static void CutsceneSkip_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.SP = c.SP - 32u;
        w.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V1 = 0x80090000u;
        c.V1 = w.ReadU16(c.V1 + 29844u);
        c.V0 = 0x800u;
        w.WriteU32(c.SP + 28u, c.RA);
        w.WriteU32(c.SP + 24u, c.S2);
        if (c.V1 != c.V0)
        {
            w.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            w.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the address of the pointer at 0x80040000 - 14412, so each of the calls
            // below reads the pointer afresh.
            c.S1 = 0x80040000u;
            c.S1 = c.S1 - 14412u;
            // +100 holds the node index that state 0 of func_us_801A7DC0 copied from 4428 when the
            // script started.
            c.A0 = w.ReadU32(c.S0 + 100u);
            c.V1 = w.ReadU32(c.S1);
            c.V0 = 0x1u;
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4368u, c.V0);
            c.S2 = 0xFFFFFFFFu;
            c.RA = 0x801A7C28u;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = w.ReadU32(c.S0 + 52u);
            c.V1 = 0x800000u;
            // This is an XOR: the state 0 start set bit 0x800000, so after a normal start this
            // clears it.
            c.V0 = c.V0 ^ c.V1;
            w.WriteU32(c.S0 + 52u, c.V0);
            c.A0 = 0x801D0000u;
            c.A0 = w.ReadU32(c.A0 + 4424u);
            if (c.A0 != c.S2)
            {
                c.V0 = w.ReadU32(c.S1);
                c.RA = 0x801A7C5Cu;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 0x801D0000u;
            c.A0 = w.ReadU32(c.A0 + 4420u);
            if (c.A0 != c.S2)
            {
                c.V0 = w.ReadU32(c.S1);
                c.RA = 0x801A7C80u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14372u);
            c.A0 = 0xAu;
            c.RA = 0x801A7C94u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x1u;
            w.WriteU16(c.S0 + 44u, (ushort)c.V0);
            w.WriteU16(c.S0 + 46u, 0);
        }
        c.RA = w.ReadU32(c.SP + 28u);
        c.S2 = w.ReadU32(c.SP + 24u);
        c.S1 = w.ReadU32(c.SP + 20u);
        c.S0 = w.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Entry for one step of the row scroll. The L37 handler calls it with a step of 2 in A0.
    /// </summary>
    public static bool ScaleCutsceneAvatar_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        ScaleCutsceneAvatar_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// Picks a slot s from the index at 4386 plus w.LineCount minus DialogueGlyphs.VisibleLines,
    /// reduced below 5. If the halfword at +46 of the block whose address is at 0x80070000 - 15432
    /// is 0, slot s loses A0 from byte +25 and gains A0 in byte +13; when +25 reaches 0, that
    /// halfword is incremented and the node gets 8 at +50. Each other slot node loses the low byte
    /// of A0 from +10, and 4388 goes up by one.
    /// </summary>
    private static void ScaleCutsceneAvatar_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.V0 = 0x801D0000u;
        c.V0 = (uint)(short)w.ReadU16(c.V0 + 4386u);
        // With an index of 3, LineCount 9 and VisibleLines 0, the start is 12, and the loop
        // reduces it to 7 and then 2. A negative start is left unchanged.
        c.A3 = c.V0 + (uint)(w.LineCount - DialogueGlyphs.VisibleLines(w));
        c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            c.A3 = c.A3 - 5u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.A3 < 5 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    break;
                }
                c.A3 = c.A3 - 5u;
            }
            // The subtraction and addition of 5 cancel, leaving the value the loop stopped at.
            c.A3 = c.A3 - 5u;
            c.A3 = c.A3 + 5u;
        }
        c.V0 = 0x80070000u;
        c.V0 = w.ReadU32(c.V0 - 15432u);
        c.V0 = w.ReadU16(c.V0 + 46u);
        if (c.V0 != 0x0u)
        {
            c.V1 = 0x0u;
        }
        else
        {
            c.V1 = 0x0u;
            c.V0 = c.A3 << 2;
            c.At = 0x801D0000u;
            c.At = c.At + c.V0;
            c.A1 = w.ReadU32(c.At + 4396u);
            c.V0 = w.ReadU8(c.A1 + 25u);
            // Byte +25 is compared after being stored as a byte, so wrapping happens at 0. A node
            // holding 12 there, as CutsceneUnk4 leaves it, reaches 0 on the sixth step of 2.
            c.V0 = c.V0 - c.A0;
            w.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = w.ReadU8(c.A1 + 13u);
            c.V1 = w.ReadU8(c.A1 + 25u);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0x0u)
            {
                w.WriteU8(c.A1 + 13u, (byte)c.V0);
            }
            else
            {
                w.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = w.ReadU32(c.V0 - 15432u);
                c.V1 = w.ReadU16(c.V0 + 46u);
                c.V1 = c.V1 + 1u;
                w.WriteU16(c.V0 + 46u, (ushort)c.V1);
                c.V0 = 0x8u;
                w.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            c.V1 = 0x0u;
        }
        c.A0 = c.A0 & 0xFFu;
        c.A2 = 0x801D0000u;
        c.A2 = c.A2 + 4396u;
        // Walks the five slots 4396 to 4412 with V1 as the slot number, skipping slot s. The walk
        // ends after five slots whatever s is, including a negative s that matches none.
        while (true)
        {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3)
            {
                c.A1 = w.ReadU32(c.A2);
                c.V0 = w.ReadU16(c.A1 + 10u);
                c.V0 = c.V0 - c.A0;
                w.WriteU16(c.A1 + 10u, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                break;
            }
            c.A2 = c.A2 + 4u;
        }
        c.A2 = c.A2 + 4u;
        // 4388 counts calls. The L37 handler compares it with 6 after each call.
        c.V1 = 0x801D0000u;
        c.V1 = c.V1 + 4388u;
        c.V0 = w.ReadU16(c.V1);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.V1, (ushort)c.V0);
    }

    /// <summary>
    /// Entry for the per-frame update of the cutscene entity whose address is in A0.
    /// </summary>
    public static bool func_us_801A7DC0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, true))
        {
            return true;
        }

        func_us_801A7DC0_Body(c, m);
        return false;
    }

    /// <summary>
    /// Per-frame driver with a 72-byte frame that saves S0 to S4 and RA. With a nonzero state at
    /// +44, it first runs the skip test and then, while 4432 is set, one frame of CutsceneRun. It
    /// then dispatches on the state through the word table at 0x801A0000 + 25376. Several targets
    /// lead into the interpreter at L8, which fetches opcodes through the pointer at 4372 and runs
    /// handlers until one of them ends the frame.
    /// </summary>
    private static void func_us_801A7DC0_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.SP = c.SP - 72u;
        w.WriteU32(c.SP + 56u, c.S2);
        c.S2 = c.A0;
        w.WriteU32(c.SP + 68u, c.RA);
        w.WriteU32(c.SP + 64u, c.S4);
        w.WriteU32(c.SP + 60u, c.S3);
        w.WriteU32(c.SP + 52u, c.S1);
        w.WriteU32(c.SP + 48u, c.S0);
        // The skip test needs a nonzero state, a nonzero word at 5784, and the skip flag 4368
        // still 0. Because CutsceneSkip sets 4368, it runs at most once per script.
        c.V0 = w.ReadU16(c.S2 + 44u);
        if (c.V0 != 0x0u)
        {
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 5784u);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x801D0000u;
                c.V0 = w.ReadU32(c.V0 + 4368u);
                if (c.V0 == 0x0u)
                {
                    // A nonzero word at 0x80040000 - 16928 skips at once. Otherwise the entity's
                    // +48 selects a bit to test in the word at 0x80040000 - 13564: 0x8000 for 0,
                    // 0x10000 for 2 and 0x20000 for 3. For 1 or any other value there is no skip.
                    // L51 sets the same bit in that word for each of these values.
                    c.V0 = 0x80040000u;
                    c.V0 = w.ReadU32(c.V0 - 16928u);
                    if (c.V0 != 0x0u)
                    {
                        c.V0 = 0x2u;
                    }
                    else
                    {
                        c.V0 = 0x2u;
                        c.V1 = w.ReadU16(c.S2 + 48u);
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                            if (c.V0 != 0x0u)
                            {
                                if (c.V1 != 0x0u)
                                {
                                    goto L3;
                                }
                            }
                            else
                            {
                                c.V0 = 0x3u;
                                if (c.V1 == c.V0)
                                {
                                    c.V1 = 0x20000u;
                                    goto L0;
                                }
                                c.V1 = 0x20000u;
                                goto L3;
                            }
                            c.V0 = 0x80040000u;
                            c.V0 = w.ReadU32(c.V0 - 13564u);
                            c.V0 = c.V0 & 0x8000u;
                            goto L2;
                        }
                        c.V0 = 0x80040000u;
                        c.V0 = w.ReadU32(c.V0 - 13564u);
                        c.V1 = 0x10000u;
                        goto L1;
                    L0:
                        c.V0 = 0x80040000u;
                        c.V0 = w.ReadU32(c.V0 - 13564u);
                    L1:
                        c.V0 = c.V0 & c.V1;
                    L2:
                        if (c.V0 == 0x0u)
                        {
                            c.A0 = c.S2;
                            goto L3;
                        }
                        c.A0 = c.S2;
                    }
                    c.RA = 0x801A7EA8u;
                    // The overlay routines called here hand over to this class's hooks while its scripts are enabled, as they are in this body, so the hooks are called directly.
                    CutsceneSkip_bo6(c, m);
                }
            }
        // Runs one frame of the timed list if the state is still nonzero after the skip test and
        // 4432 is set. SetCutsceneEnd sets 4432; SetCutsceneScript, the L30 handler and
        // CutsceneRun's counter limit clear it.
        L3:
            c.V0 = w.ReadU16(c.S2 + 44u);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x801D0000u;
                c.V0 = w.ReadU16(c.V0 + 4432u);
                if (c.V0 != 0x0u)
                {
                    c.RA = 0x801A7ED4u;
                    CutsceneRun_bo6(c, m);
                }
            }
        }
        // Only states 0 to 7 have table entries. Larger values fall through to L56 and do nothing
        // more.
        c.V1 = w.ReadU16(c.S2 + 44u);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            // The table holds handler addresses, and every address matched in this compare tree
            // becomes a goto to that handler's label, so the tree must list every address the
            // table can hold. An address that is not listed goes to Dispatcher.Call, after which
            // the method returns at once.
            c.V0 = w.ReadU32(c.At + 25376u);
            var target = c.V0;
            if (target <= 0x801A86B4u)
            {
                if (target <= 0x801A8278u)
                {
                    if (target <= 0x801A8124u)
                    {
                        if (target <= 0x801A80ACu)
                        {
                            if (target == 0x801A7F00u)
                            {
                                goto L4;
                            }
                            if (target == 0x801A80ACu)
                            {
                                goto L7;
                            }
                        }
                        else
                        {
                            if (target == 0x801A80C0u)
                            {
                                goto L8;
                            }
                            if (target == 0x801A8124u)
                            {
                                goto L9;
                            }
                        }
                    }
                    else if (target <= 0x801A81DCu)
                    {
                        if (target == 0x801A8130u)
                        {
                            goto L10;
                        }
                        if (target == 0x801A81DCu)
                        {
                            goto L11;
                        }
                    }
                    else
                    {
                        if (target == 0x801A8208u)
                        {
                            goto L12;
                        }
                        if (target == 0x801A8238u)
                        {
                            goto L13;
                        }
                        if (target == 0x801A8278u)
                        {
                            goto L14;
                        }
                    }
                }
                else if (target <= 0x801A850Cu)
                {
                    if (target <= 0x801A8428u)
                    {
                        if (target == 0x801A83B0u)
                        {
                            goto L16;
                        }
                        if (target == 0x801A8428u)
                        {
                            goto L17;
                        }
                    }
                    else
                    {
                        if (target == 0x801A84BCu)
                        {
                            goto L18;
                        }
                        if (target == 0x801A84E4u)
                        {
                            goto L19;
                        }
                        if (target == 0x801A850Cu)
                        {
                            goto L21;
                        }
                    }
                }
                else if (target <= 0x801A858Cu)
                {
                    if (target == 0x801A8544u)
                    {
                        goto L22;
                    }
                    if (target == 0x801A858Cu)
                    {
                        goto L24;
                    }
                }
                else
                {
                    if (target == 0x801A85E8u)
                    {
                        goto L25;
                    }
                    if (target == 0x801A8654u)
                    {
                        goto L26;
                    }
                    if (target == 0x801A86B4u)
                    {
                        goto L28;
                    }
                }
            }
            else if (target <= 0x801A89D4u)
            {
                if (target <= 0x801A8804u)
                {
                    if (target <= 0x801A8734u)
                    {
                        if (target == 0x801A8700u)
                        {
                            goto L29;
                        }
                        if (target == 0x801A8734u)
                        {
                            goto L30;
                        }
                    }
                    else
                    {
                        if (target == 0x801A8744u)
                        {
                            goto L31;
                        }
                        if (target == 0x801A8804u)
                        {
                            goto L32;
                        }
                    }
                }
                else if (target <= 0x801A8860u)
                {
                    if (target == 0x801A8840u)
                    {
                        goto L33;
                    }
                    if (target == 0x801A8860u)
                    {
                        goto L34;
                    }
                }
                else
                {
                    if (target == 0x801A889Cu)
                    {
                        goto L35;
                    }
                    if (target == 0x801A89A0u)
                    {
                        goto L37;
                    }
                    if (target == 0x801A89D4u)
                    {
                        goto L38;
                    }
                }
            }
            else if (target <= 0x801A8F9Cu)
            {
                if (target <= 0x801A8B30u)
                {
                    if (target == 0x801A8A98u)
                    {
                        goto L39;
                    }
                    if (target == 0x801A8B30u)
                    {
                        goto L40;
                    }
                }
                else
                {
                    if (target == 0x801A8E20u)
                    {
                        goto L49;
                    }
                    if (target == 0x801A8EC8u)
                    {
                        goto L51;
                    }
                    if (target == 0x801A8F9Cu)
                    {
                        goto L56;
                    }
                }
            }
            else if (target <= 0x801A936Cu)
            {
                if (target == 0x801A9248u)
                {
                    goto L57;
                }
                if (target == 0x801A936Cu)
                {
                    goto L58;
                }
            }
            else
            {
                if (target == 0x801A93E0u)
                {
                    goto L61;
                }
                if (target == 0x801A9470u)
                {
                    goto L62;
                }
                if (target == 0x801A94FCu)
                {
                    goto L63;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // State 0 starts a script chosen by +48. For 1 the script is at 0x801A0000 - 23839. For 0
        // it is at 0x801A0000 - 24368, but only when the word at 0x80090000 + 30996, the byte at
        // 0x80040000 - 16767 and the word at 0x80040000 - 13920 are all 0; otherwise L42 destroys
        // the entity. 2 and 3 go to L5, and 4 or more go straight to L6.
        L4:
            c.V1 = w.ReadU16(c.S2 + 48u);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    if (c.V1 != 0x0u)
                    {
                        goto L6;
                    }
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                    if (c.V0 != 0x0u)
                    {
                        goto L5;
                    }
                    goto L6;
                }
                c.V0 = 0x80090000u;
                c.V0 = w.ReadU32(c.V0 + 30996u);
                if (c.V0 != 0x0u)
                {
                    goto L42;
                }
                c.V0 = 0x80040000u;
                c.V0 = w.ReadU8(c.V0 - 16767u);
                if (c.V0 != 0x0u)
                {
                    goto L42;
                }
                c.V0 = 0x80040000u;
                c.V0 = w.ReadU32(c.V0 - 13920u);
                if (c.V0 != 0x0u)
                {
                    goto L42;
                }
                c.A0 = 0x801A0000u;
                c.A0 = c.A0 - 24368u;
                c.RA = 0x801A7F88u;
                // SetCutsceneScript returns 1 when it obtained nodes. L6 only advances the state
                // on a nonzero result, so a failed start is tried again next frame.
                SoTN_bo6.SetCutsceneScript_bo6(c, m);
                c.V1 = 0x80040000u;
                // For value 0, the byte at 0x801A0000 - 24376 becomes 1 when the byte at
                // 0x80040000 - 16700 is nonzero and 0 otherwise. The byte at 0x801A0000 - 24372
                // becomes 1 when the routine whose address is stored at 0x80040000 - 14236 returns
                // nonzero for A0 = 0x22 and A1 = 1.
                c.V1 = w.ReadU8(c.V1 - 16700u);
                c.At = 0x801A0000u;
                w.WriteU8(c.At - 24376u, 0);
                if (c.V1 == 0x0u)
                {
                    c.S0 = c.V0 & 255u;
                }
                else
                {
                    c.S0 = c.V0 & 255u;
                    c.V0 = 0x1u;
                    c.At = 0x801A0000u;
                    w.WriteU8(c.At - 24376u, (byte)c.V0);
                }
                c.A0 = 0x22u;
                c.V0 = 0x80040000u;
                c.V0 = w.ReadU32(c.V0 - 14236u);
                c.At = 0x801A0000u;
                w.WriteU8(c.At - 24372u, 0);
                c.A1 = 0x1u;
                c.RA = 0x801A7FC8u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x1u;
                    goto L6;
                }
                c.V0 = 0x1u;
                c.At = 0x801A0000u;
                w.WriteU8(c.At - 24372u, (byte)c.V0);
                goto L6;
            }
            c.A0 = 0x801A0000u;
            c.A0 = c.A0 - 23839u;
            c.RA = 0x801A7FF0u;
            SoTN_bo6.SetCutsceneScript_bo6(c, m);
            c.S0 = c.V0 & 255u;
            goto L6;
        // Values 2 and 3 make the same checks as value 0 except the word at -13920, and start the
        // script at 0x801A0000 - 23813. The byte at 0x801A0000 - 24372 gets +48's low byte plus
        // 254, which is 0 for 2 and 1 for 3.
        L5:
            c.V0 = 0x80090000u;
            c.V0 = w.ReadU32(c.V0 + 30996u);
            if (c.V0 != 0x0u)
            {
                goto L42;
            }
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU8(c.V0 - 16767u);
            if (c.V0 != 0x0u)
            {
                goto L42;
            }
            c.A0 = 0x801A0000u;
            c.A0 = c.A0 - 23813u;
            c.RA = 0x801A8030u;
            SoTN_bo6.SetCutsceneScript_bo6(c, m);
            c.V1 = w.ReadU8(c.S2 + 48u);
            c.S0 = c.V0 & 255u;
            c.V1 = c.V1 + 254u;
            c.At = 0x801A0000u;
            w.WriteU8(c.At - 24372u, (byte)c.V1);
        // A zero result keeps state 0 for another try. Otherwise the word at 0x80040000 - 14588
        // becomes 1 (L55 sets it back to 0), +52 gains 0x802000 and then 0x10000, and the state
        // goes up by one. 4548, 5784 and 4368 are cleared, and +100 takes the index from 4428 for
        // CutsceneSkip.
        L6:
            if (c.S0 == 0x0u)
            {
                c.A0 = 0x800000u;
                goto L56;
            }
            c.A0 = 0x800000u;
            c.A0 = c.A0 | 8192u;
            c.V1 = w.ReadU32(c.S2 + 52u);
            c.V0 = 0x1u;
            c.At = 0x80040000u;
            w.WriteU32(c.At - 14588u, c.V0);
            c.V0 = w.ReadU16(c.S2 + 44u);
            c.V1 = c.V1 | c.A0;
            w.WriteU32(c.S2 + 52u, c.V1);
            c.V1 = 0x801D0000u;
            c.V1 = w.ReadU32(c.V1 + 4428u);
            c.V0 = c.V0 + 1u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V0 = w.ReadU32(c.S2 + 52u);
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4548u, 0x0u);
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 5784u, 0x0u);
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4368u, 0x0u);
            w.WriteU32(c.S2 + 100u, c.V1);
            c.V1 = 0x10000u;
            c.V0 = c.V0 | c.V1;
            w.WriteU32(c.S2 + 52u, c.V0);
            goto L56;
        // Interpreter setup: S4 = 4394 (countdown), S1 = 4372 (script pointer), S0 = 4382 (current
        // column) and S3 = 4376. The handlers below reach their fields through these registers, so
        // any handler entered without passing here relies on them already holding these values.
        L7:
            c.S4 = 0x801D0000u;
            c.S4 = c.S4 + 4394u;
            c.S1 = c.S4 - 22u;
            c.S0 = c.S4 - 12u;
            c.S3 = c.S4 - 18u;
        // Top of the interpreter loop. A nonzero countdown at 4394 ends the frame through L52,
        // which decrements it, unless skip is set. L36 reloads the countdown from 4395 at each
        // glyph, so with 8 there a glyph is drawn every ninth frame: one drawing frame and eight
        // counting frames.
        L8:
            Interrupts.Poll(c, m);
            c.V0 = w.ReadU8(c.S4);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x801D0000u;
                c.V0 = w.ReadU32(c.V0 + 4368u);
                if (c.V0 == 0x0u)
                {
                    goto L52;
                }
            }
            // Fetches one opcode byte and advances the pointer. Values below 25 select a handler
            // from the table at 0x801A0000 + 25408; 25 and above are glyph codes handled at L36.
            c.V0 = w.ReadU32(c.S1);
            c.V1 = c.V0 + 1u;
            w.WriteU32(c.S1, c.V1);
            c.A2 = w.ReadU8(c.V0);
            c.V1 = c.A2 & 65535u;
            c.V0 = (uint)(c.V1 < 25u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = c.V1 << 2;
                goto L36;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = w.ReadU32(c.At + 25408u);
            // As in the state dispatch, matched addresses become jumps and unknown ones go to
            // Dispatcher.Call and return. Handlers go to L8 to fetch the next opcode in the same
            // frame, or to L56 to end the frame.
            target = c.V0;
            if (target <= 0x801A85E8u)
            {
                if (target <= 0x801A8278u)
                {
                    if (target <= 0x801A8130u)
                    {
                        if (target == 0x801A80C0u)
                        {
                            goto L8;
                        }
                        if (target == 0x801A8124u)
                        {
                            goto L9;
                        }
                        if (target == 0x801A8130u)
                        {
                            goto L10;
                        }
                    }
                    else if (target <= 0x801A8208u)
                    {
                        if (target == 0x801A81DCu)
                        {
                            goto L11;
                        }
                        if (target == 0x801A8208u)
                        {
                            goto L12;
                        }
                    }
                    else
                    {
                        if (target == 0x801A8238u)
                        {
                            goto L13;
                        }
                        if (target == 0x801A8278u)
                        {
                            goto L14;
                        }
                    }
                }
                else if (target <= 0x801A84E4u)
                {
                    if (target <= 0x801A8428u)
                    {
                        if (target == 0x801A83B0u)
                        {
                            goto L16;
                        }
                        if (target == 0x801A8428u)
                        {
                            goto L17;
                        }
                    }
                    else
                    {
                        if (target == 0x801A84BCu)
                        {
                            goto L18;
                        }
                        if (target == 0x801A84E4u)
                        {
                            goto L19;
                        }
                    }
                }
                else if (target <= 0x801A8544u)
                {
                    if (target == 0x801A850Cu)
                    {
                        goto L21;
                    }
                    if (target == 0x801A8544u)
                    {
                        goto L22;
                    }
                }
                else
                {
                    if (target == 0x801A858Cu)
                    {
                        goto L24;
                    }
                    if (target == 0x801A85E8u)
                    {
                        goto L25;
                    }
                }
            }
            else if (target <= 0x801A8840u)
            {
                if (target <= 0x801A8700u)
                {
                    if (target == 0x801A8654u)
                    {
                        goto L26;
                    }
                    if (target == 0x801A86B4u)
                    {
                        goto L28;
                    }
                    if (target == 0x801A8700u)
                    {
                        goto L29;
                    }
                }
                else if (target <= 0x801A8744u)
                {
                    if (target == 0x801A8734u)
                    {
                        goto L30;
                    }
                    if (target == 0x801A8744u)
                    {
                        goto L31;
                    }
                }
                else
                {
                    if (target == 0x801A8804u)
                    {
                        goto L32;
                    }
                    if (target == 0x801A8840u)
                    {
                        goto L33;
                    }
                }
            }
            else if (target <= 0x801A9248u)
            {
                if (target <= 0x801A889Cu)
                {
                    if (target == 0x801A8860u)
                    {
                        goto L34;
                    }
                    if (target == 0x801A889Cu)
                    {
                        goto L35;
                    }
                }
                else
                {
                    if (target == 0x801A8F9Cu)
                    {
                        goto L56;
                    }
                    if (target == 0x801A9248u)
                    {
                        goto L57;
                    }
                }
            }
            else if (target <= 0x801A93E0u)
            {
                if (target == 0x801A936Cu)
                {
                    goto L58;
                }
                if (target == 0x801A93E0u)
                {
                    goto L61;
                }
            }
            else
            {
                if (target == 0x801A9470u)
                {
                    goto L62;
                }
                if (target == 0x801A94FCu)
                {
                    goto L63;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Sets the state to 7 and ends the frame.
        L9:
            c.V0 = 0x7u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L56;
        // Line break. With skip set it does nothing. Otherwise the column at 4382 returns to the
        // start value at 4384, and while bit 0 of 4390 is clear, 4378 also grows by 12. The index
        // at 4386 counts up and wraps from 5 to 0, and CutsceneUnk4 prepares the node for the new
        // row.
        L10:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                goto L8;
            }
            c.V0 = w.ReadU16(c.S0 + 8u);
            c.V1 = w.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0x0u)
            {
                w.WriteU16(c.S0, (ushort)c.V1);
            }
            else
            {
                w.WriteU16(c.S0, (ushort)c.V1);
                c.V0 = w.ReadU16(c.S0 - 4u);
                c.V0 = c.V0 + 12u;
                w.WriteU16(c.S0 - 4u, (ushort)c.V0);
            }
            c.V0 = w.ReadU16(c.S0 + 4u);
            c.V0 = c.V0 + 1u;
            w.WriteU16(c.S0 + 4u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                w.WriteU16(c.S0 + 4u, 0);
            }
            c.RA = 0x801A8198u;
            SoTN_bo6.CutsceneUnk4_bo6(c, m);
            // While bit 0 of 4390 is clear and the index is below 4, the interpreter goes on in
            // this frame. Reaching index 4 sets that bit. From then on, every line break zeroes
            // 4388 and +46, advances the entity state and ends the frame. After CutsceneUnk1, the
            // fourth line break is the first to do this.
            c.V1 = w.ReadU16(c.S0 + 8u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0x0u)
            {
                c.V0 = (uint)(short)w.ReadU16(c.S0 + 4u);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    c.V0 = c.V1 | 1u;
                    goto L8;
                }
                c.V0 = c.V1 | 1u;
                w.WriteU16(c.S0 + 8u, (ushort)c.V0);
            }
            w.WriteU16(c.S0 + 6u, 0);
            c.V0 = w.ReadU16(c.S2 + 44u);
            w.WriteU16(c.S2 + 46u, 0);
            c.V0 = c.V0 + 1u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L56;
        // Reads one operand byte into the countdown reload at 4395 and goes on.
        L11:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4372u);
            c.V1 = c.V0 + 1u;
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4372u, c.V1);
            c.V0 = w.ReadU8(c.V0);
            c.At = 0x801D0000u;
            w.WriteU8(c.At + 4395u, (byte)c.V0);
            goto L8;
        // Reads one operand byte into the countdown at 4394. Without skip the frame ends, so the
        // wait starts counting next frame. With skip set the value is stored, but L8 ignores it.
        L12:
            c.V1 = w.ReadU32(c.S4 - 22u);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S4 - 22u, c.V0);
            c.V0 = w.ReadU8(c.V1);
            c.V1 = 0x801D0000u;
            c.V1 = w.ReadU32(c.V1 + 4368u);
            if (c.V1 != 0x0u)
            {
                w.WriteU8(c.S4, (byte)c.V0);
                goto L8;
            }
            w.WriteU8(c.S4, (byte)c.V0);
            goto L56;
        // Without skip, walks five nodes of the chain from slot 4396, storing 8 at +50 of each,
        // and ends the frame without changing the state.
        L13:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                c.V1 = 0x8u;
                goto L8;
            }
            c.V1 = 0x8u;
            c.S1 = 0x801D0000u;
            c.S1 = w.ReadU32(c.S1 + 4396u);
            c.S0 = 0x0u;
            c.S0 = c.S0 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                w.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = w.ReadU32(c.S1);
                if (c.V0 == 0x0u)
                {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            goto L56;
        // Two operand bytes: a number a and a flag byte f. With skip set they are passed over at
        // L20. Otherwise the node after slot 4416 is filled from tables at 0x80180000: bytes at
        // 1552 + (f & 1) and 1556 + (f & 1), and halfwords at 1560 + 2a (to +14) and 1572 + 2a (to
        // 4392). The cursor is then reset, the row prepared and the name laid out for a. Finally
        // 4388 becomes 6, the state becomes 3, and the frame ends.
        L14:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                goto L20;
            }
            c.V1 = w.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.S0 = w.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            w.WriteU32(c.S1, c.V0);
            c.T2 = w.ReadU8(c.V1 + 1u);
            // S1 is 4372 here, so S1 + 44 reads slot 4416. From this point S1 holds that node
            // instead of the script pointer.
            c.S1 = w.ReadU32(c.S1 + 44u);
            c.V0 = c.T2 & 1u;
            c.V1 = c.S0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = w.ReadU8(c.At + 1552u);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A1 = w.ReadU8(c.At + 1556u);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = w.ReadU16(c.At + 1560u);
            c.V0 = 0x94u;
            w.WriteU16(c.S1 + 26u, (ushort)c.V0);
            // Bit 7 of f swaps a byte pair. With u from the first table, bytes +12/+36 normally
            // get u and +24/+48 get u + 47, and the reverse when the bit is set. For u = 16 that
            // is 16 and 63, or 63 and 16.
            c.V0 = c.T2 & 128u;
            if (c.V0 == 0x0u)
            {
                w.WriteU16(c.S1 + 14u, (ushort)c.V1);
            }
            else
            {
                w.WriteU16(c.S1 + 14u, (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 47u;
                goto L15;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 47u;
        L15:
            w.WriteU8(c.S1 + 36u, (byte)c.V0);
            w.WriteU8(c.S1 + 12u, (byte)c.V0);
            w.WriteU8(c.S1 + 48u, (byte)c.V1);
            w.WriteU8(c.S1 + 24u, (byte)c.V1);
            // Bytes +13/+25 get the second table value v and +37/+49 get v + 72. All four x
            // halfwords take 4376 - 30, and all four y halfwords take 4380 + 36.
            c.V0 = c.A1;
            c.V1 = c.V0 + 72u;
            w.WriteU8(c.S1 + 25u, (byte)c.V0);
            w.WriteU8(c.S1 + 13u, (byte)c.V0);
            w.WriteU8(c.S1 + 49u, (byte)c.V1);
            w.WriteU8(c.S1 + 37u, (byte)c.V1);
            c.V0 = w.ReadU16(c.S3);
            c.V0 = c.V0 - 30u;
            w.WriteU16(c.S1 + 44u, (ushort)c.V0);
            w.WriteU16(c.S1 + 32u, (ushort)c.V0);
            w.WriteU16(c.S1 + 20u, (ushort)c.V0);
            w.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V0 = w.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 36u;
            w.WriteU16(c.S1 + 46u, (ushort)c.V0);
            w.WriteU16(c.S1 + 34u, (ushort)c.V0);
            w.WriteU16(c.S1 + 22u, (ushort)c.V0);
            w.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = c.S0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = w.ReadU16(c.At + 1572u);
            w.WriteU16(c.S3 + 16u, (ushort)c.V0);
            // CutsceneUnk1 runs after 4392 is written and before CutsceneUnk4. CutsceneUnk1 resets
            // 4378 from 4380, and CutsceneUnk4 then copies 4378 and 4392 into the row node.
            c.RA = 0x801A837Cu;
            SoTN_bo6.CutsceneUnk1_bo6(c, m);
            c.RA = 0x801A8384u;
            SoTN_bo6.CutsceneUnk4_bo6(c, m);
            // A0 is a (low 16 bits) and A1 is the entity kept in S2. The node in S1 gets 0x1FE at
            // +38 and 0 at +50 before the name layout.
            c.A0 = c.S0 & 65535u;
            c.A1 = c.S2;
            c.V0 = 0x1FEu;
            w.WriteU16(c.S1 + 38u, (ushort)c.V0);
            w.WriteU16(c.S1 + 50u, 0);
            c.RA = 0x801A839Cu;
            SoTN_bo6.DrawCutsceneActorName_bo6(c, m);
            c.V0 = 0x6u;
            w.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 0x3u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L56;
        // Without skip, marks five nodes from slot 4396 with 8 at +50. It then passes the index at
        // 4424 (from DrawCutsceneActorName) to the routine at 0x80040000 - 14412 and sets 4424 to
        // -1. Finally 4388 becomes 6 and the state becomes 4.
        L16:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                c.V1 = 0x8u;
                goto L8;
            }
            c.V1 = 0x8u;
            c.S1 = 0x801D0000u;
            c.S1 = w.ReadU32(c.S1 + 4396u);
            c.S0 = 0x0u;
            c.S0 = c.S0 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                w.WriteU16(c.S1 + 50u, (ushort)c.V1);
                c.S1 = w.ReadU32(c.S1);
                if (c.V0 == 0x0u)
                {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            c.S0 = 0x801D0000u;
            c.S0 = c.S0 + 4424u;
            c.A0 = w.ReadU32(c.S0);
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14412u);
            c.RA = 0x801A8408u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFFu;
            w.WriteU32(c.S0, c.V0);
            c.V0 = 0x6u;
            c.At = 0x801D0000u;
            w.WriteU16(c.At + 4388u, (ushort)c.V0);
            c.V0 = 0x4u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L56;
        // Two operand bytes x and y go to 4376 and 4380; here S3 is 4376 and S3 - 4 is the script
        // pointer. The node after slot 4416 gets y at +10/+22 and y + 72 at +34/+46. The node
        // after that gets y - 1 at +10 and 0xF6 in byte +12. 4388 becomes 24, the state 5 and the
        // substate 0. With skip set, the two bytes are passed over at L20.
        L17:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                goto L20;
            }
            c.V1 = w.ReadU32(c.S3 - 4u);
            c.S1 = w.ReadU32(c.S3 + 40u);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S3 - 4u, c.V0);
            c.A0 = w.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            w.WriteU32(c.S3 - 4u, c.V0);
            w.WriteU16(c.S3, (ushort)c.A0);
            c.V0 = w.ReadU8(c.V1 + 1u);
            w.WriteU16(c.S3 + 4u, (ushort)c.V0);
            c.S1 = w.ReadU32(c.S1);
            w.WriteU16(c.S1 + 22u, (ushort)c.V0);
            w.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = w.ReadU16(c.S3 + 4u);
            c.V0 = c.V0 + 72u;
            w.WriteU16(c.S1 + 46u, (ushort)c.V0);
            w.WriteU16(c.S1 + 34u, (ushort)c.V0);
            c.V0 = w.ReadU16(c.S3 + 4u);
            c.S1 = w.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            w.WriteU16(c.S1 + 10u, (ushort)c.V0);
            c.V0 = 0xF6u;
            w.WriteU8(c.S1 + 12u, (byte)c.V0);
            c.V0 = 0x18u;
            w.WriteU16(c.S3 + 12u, (ushort)c.V0);
            c.V0 = 0x5u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            w.WriteU16(c.S2 + 46u, 0);
            goto L56;
        // Without skip, sets 4388 to 24 and the state to 6, ending the frame.
        L18:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x18u;
                goto L8;
            }
            c.V0 = 0x18u;
            c.At = 0x801D0000u;
            w.WriteU16(c.At + 4388u, (ushort)c.V0);
            c.V0 = 0x6u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L56;
        // Without skip this continues as L32. With skip, the two operand bytes are passed over at
        // L20 and the script goes on.
        L19:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 == 0x0u)
            {
                goto L32;
            }
        // Moves the script pointer past two operand bytes.
        L20:
            c.V0 = w.ReadU32(c.S1);
            c.V0 = c.V0 + 2u;
            w.WriteU32(c.S1, c.V0);
            goto L8;
        // Waits while the routine whose address is stored at 0x80040000 - 14344 returns 0. A
        // nonzero result goes on. A zero result rewinds onto this opcode at L23 and ends the
        // frame, so the test repeats next frame. With skip set there is no wait.
        L21:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                goto L8;
            }
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14344u);
            c.RA = 0x801A8534u;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0x0u)
            {
                goto L8;
            }
            goto L23;
        // Same wait as L21 with the test reversed: the script goes on unless the routine returns
        // exactly 1.
        L22:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                goto L8;
            }
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14344u);
            c.RA = 0x801A856Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x1u;
            if (c.V0 != c.V1)
            {
                goto L8;
            }
        // Rewinds one byte, back onto the opcode just fetched.
        L23:
            c.V0 = w.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            w.WriteU32(c.S1, c.V0);
            goto L56;
        // Four operand bytes form a 16-bit value as nibbles, (b0 << 12) | (b1 << 8) | (b2 << 4) |
        // b3, so 01 02 03 04 gives 0x1234. SetCutsceneEnd then arms the timed list at that value
        // plus 0x100000. A byte above 15 overlaps the next nibble.
        L24:
            c.V1 = w.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.T1 = w.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            w.WriteU32(c.S1, c.V0);
            c.A1 = w.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            w.WriteU32(c.S1, c.V0);
            c.A0 = w.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            w.WriteU32(c.S1, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = w.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 0x801A85E0u;
            SetCutsceneEnd_bo6(c, m);
            goto L8;
        // Indexed jump. Four nibble bytes give an address A = value + 0x100000. The byte at A
        // selects entry k of a list of 4-byte targets that follows the operand, and L27 jumps to
        // the target in that entry. With k = 2 the target is read starting 8 bytes past the
        // operand.
        L25:
            c.V1 = w.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.T1 = w.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            w.WriteU32(c.S1, c.V0);
            c.A0 = w.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            w.WriteU32(c.S1, c.V0);
            c.V0 = w.ReadU8(c.V1 + 2u);
            c.A1 = c.V1 + 4u;
            w.WriteU32(c.S1, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = w.ReadU8(c.V1 + 3u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.At = 0x100000u;
            c.At = c.T1 + c.At;
            c.V1 = w.ReadU8(c.At);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto L27;
        // Plain jump: the next four bytes, read at L27, give the new script pointer.
        L26:
            c.V1 = w.ReadU32(c.S1);
        // Builds the target from four nibble bytes, reading the fourth through 4372 after the
        // pointer has been moved onto it, and stores target + 0x100000 as the script pointer.
        L27:
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.T1 = w.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            w.WriteU32(c.S1, c.V0);
            c.A0 = w.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            w.WriteU32(c.S1, c.V0);
            c.V0 = w.ReadU8(c.V1 + 2u);
            c.V1 = 0x801D0000u;
            c.V1 = w.ReadU32(c.V1 + 4372u);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = w.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 0x100000u;
            c.V0 = c.T1 + c.V0;
            w.WriteU32(c.S1, c.V0);
            goto L8;
        // Waits for bit n of 4548, where n is the byte at the script pointer. While the bit is
        // clear, L53 rewinds onto the opcode and ends the frame. Once the bit is set it is
        // cleared, the operand is passed and the script goes on. The L29 handler and CutsceneRun
        // opcode 3 set such bits.
        L28:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4372u);
            c.A0 = 0x801D0000u;
            c.A0 = w.ReadU32(c.A0 + 4548u);
            c.V1 = w.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x1u;
                goto L53;
            }
            c.V0 = 0x1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = ~(0u | c.V0);
            c.V1 = w.ReadU32(c.S1);
            c.V0 = c.V0 & c.A0;
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4548u, c.V0);
            c.V1 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V1);
            goto L8;
        // Sets bit n (the operand) of 4548, with the shift masked to 5 bits.
        L29:
            c.V1 = w.ReadU32(c.S1);
            c.A0 = 0x801D0000u;
            c.A0 = w.ReadU32(c.A0 + 4548u);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.V1 = w.ReadU8(c.V1);
            c.V0 = 0x1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = c.V0 | c.A0;
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4548u, c.V0);
            goto L8;
        // Clears 4432, so func_us_801A7DC0 stops calling CutsceneRun.
        L30:
            c.At = 0x801D0000u;
            w.WriteU16(c.At + 4432u, 0);
            goto L8;
        // Five operand bytes. Four nibble bytes give a source address (value + 0x100000), and the
        // fifth selects a halfword from 0x80180000 + 1568. SoTN_main.LoadTPage receives the source
        // in A0, 1 in A1, 0 in A2, that halfword in A3, and 0x100, 0x30 and 0x48 in the stack
        // words at +16 to +24. With skip set the five bytes are passed over.
        L31:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 == 0x0u)
            {
                c.A1 = 0x1u;
            }
            else
            {
                c.A1 = 0x1u;
                c.V0 = w.ReadU32(c.S1);
                c.V0 = c.V0 + 5u;
                w.WriteU32(c.S1, c.V0);
                goto L8;
            }
            c.V1 = w.ReadU32(c.S1);
            c.A2 = 0x0u;
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.T1 = w.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            w.WriteU32(c.S1, c.V0);
            c.T0 = w.ReadU8(c.V1 + 1u);
            c.V0 = c.V1 + 3u;
            w.WriteU32(c.S1, c.V0);
            c.A3 = w.ReadU8(c.V1 + 2u);
            c.V0 = c.V1 + 4u;
            w.WriteU32(c.S1, c.V0);
            c.A0 = w.ReadU8(c.V1 + 3u);
            c.V0 = c.V1 + 5u;
            w.WriteU32(c.S1, c.V0);
            c.T2 = w.ReadU8(c.V1 + 4u);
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
            c.A3 = w.ReadU16(c.At + 1568u);
            c.V0 = 0x100u;
            w.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 0x30u;
            w.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 0x48u;
            w.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801A87FCu;
            SoTN_main.LoadTPage(c, m);
            goto L8;
        // Two operand bytes b0 and b1 form (b0 << 4) | b1, which is passed in A0 to the routine
        // whose address is stored at 0x80040000 - 14372.
        L32:
            c.V1 = w.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.A2 = w.ReadU8(c.V1);
            c.V0 = c.V1 + 2u;
            w.WriteU32(c.S1, c.V0);
            c.A0 = w.ReadU8(c.V1 + 1u);
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14372u);
            c.A1 = c.A2 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 0x801A8838u;
            Dispatcher.Call(c, m, c.V0);
            goto L8;
        // Clears the flag word 4548, the skip flag 4368 and 5784, then goes on.
        L33:
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4548u, 0x0u);
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4368u, 0x0u);
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 5784u, 0x0u);
            goto L8;
        // Clears bit n (the operand) of 4548.
        L34:
            c.V1 = w.ReadU32(c.S1);
            c.V0 = c.V1 + 1u;
            w.WriteU32(c.S1, c.V0);
            c.V1 = w.ReadU8(c.V1);
            c.V0 = 0x1u;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V1 = 0x801D0000u;
            c.V1 = w.ReadU32(c.V1 + 4548u);
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 4548u, c.V0);
            goto L8;
        // Like L28, but the bit is left set: the operand is passed once bit n of 4548 is set.
        L35:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4372u);
            c.V1 = w.ReadU8(c.V0);
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4548u);
            c.V0 = c.V0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0x0u)
            {
                goto L53;
            }
            c.V0 = w.ReadU32(c.S1);
            c.V0 = c.V0 + 1u;
            w.WriteU32(c.S1, c.V0);
            goto L8;
        // Glyph codes 25 and above. With skip set nothing happens. Otherwise the countdown 4394
        // takes its reload value from 4395 first, so a space (0x20) also costs a wait. A space
        // only advances the column at 4382 by 2.
        L36:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4368u);
            if (c.V0 != 0x0u)
            {
                goto L8;
            }
            c.V0 = w.ReadU8(c.S1 + 23u);
            w.WriteU8(c.S1 + 22u, (byte)c.V0);
            c.V0 = 0x20u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V1 = 0x801D0000u;
                c.V1 = c.V1 + 4382u;
                c.V0 = w.ReadU16(c.V1);
                c.V0 = c.V0 + 2u;
                w.WriteU16(c.V1, (ushort)c.V0);
                goto L56;
            }
            // Any other code c builds a source rectangle at SP+32: x = (c & 15)*2 + 896, y = (c &
            // 0xF0)/2 + 240, width 2, height 8. For c = 0x41 that is x 898, y 272. A1 takes the
            // column from 4382, and A2 takes the row 12*n + 384 from the index at 4386,
            // sign-extended.
            c.V0 = c.A2 & 15u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896u;
            w.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = c.A2 & 240u;
            c.V0 = c.V0 >> 1;
            c.A1 = 0x801D0000u;
            c.A1 = (uint)(short)w.ReadU16(c.A1 + 4382u);
            c.V1 = 0x801D0000u;
            c.V1 = (uint)(short)w.ReadU16(c.V1 + 4386u);
            c.V0 = c.V0 + 240u;
            w.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 0x2u;
            w.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 0x8u;
            w.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.A2 = c.V1 << 1;
            c.A2 = c.A2 + c.V1;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 384u;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801A8980u;
            // DialogueGlyphs.Draw is tried first, and SoTN_main.MoveImage runs only when Draw
            // returns false. Either way the column then advances by 2 and the frame ends.
            if (!DialogueGlyphs.Draw(c, w))
            {
                SoTN_main.MoveImage(c, m);
            }
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU16(c.V0 + 4382u);
            c.V0 = c.V0 + 2u;
            c.At = 0x801D0000u;
            w.WriteU16(c.At + 4382u, (ushort)c.V0);
            goto L56;
        // Calls ScaleCutsceneAvatar with a step of 2. Once 4388 is 6 or more, the entity state
        // drops by one.
        L37:
            c.A0 = 0x2u;
            c.RA = 0x801A89A8u;
            ScaleCutsceneAvatar_bo6(c, m);
            c.V0 = 0x801D0000u;
            c.V0 = (uint)(short)w.ReadU16(c.V0 + 4388u);
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                goto L56;
            }
            c.V0 = w.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 - 1u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L56;
        // Widens the node in slot 4416 by 4 per side at +8/+32 and +20/+44, and by 6 at +10/+22
        // and +34/+46, counting 4388 down. From 24, as L17 and L18 set it, the edges move 96 and
        // 144 in all. At 0 the state becomes 1 and every node of the chain at index 4424 gets 0 at
        // +50.
        L38:
            c.S1 = 0x801D0000u;
            c.S1 = w.ReadU32(c.S1 + 4416u);
            c.V0 = w.ReadU16(c.S1 + 32u);
            c.A0 = w.ReadU16(c.S1 + 44u);
            c.V1 = w.ReadU16(c.S1 + 22u);
            c.A1 = w.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 4u;
            c.A0 = c.A0 + 4u;
            c.V1 = c.V1 - 6u;
            c.A1 = c.A1 + 6u;
            w.WriteU16(c.S1 + 32u, (ushort)c.V0);
            w.WriteU16(c.S1 + 8u, (ushort)c.V0);
            w.WriteU16(c.S1 + 44u, (ushort)c.A0);
            w.WriteU16(c.S1 + 20u, (ushort)c.A0);
            w.WriteU16(c.S1 + 22u, (ushort)c.V1);
            w.WriteU16(c.S1 + 10u, (ushort)c.V1);
            w.WriteU16(c.S1 + 46u, (ushort)c.A1);
            w.WriteU16(c.S1 + 34u, (ushort)c.A1);
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU16(c.V0 + 4388u);
            c.V0 = c.V0 - 1u;
            c.At = 0x801D0000u;
            w.WriteU16(c.At + 4388u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x1u;
                goto L56;
            }
            c.V0 = 0x1u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V1 = 0x801D0000u;
            c.V1 = w.ReadU32(c.V1 + 4424u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0x0u)
            {
                goto L56;
            }
            w.WriteU16(c.S1 + 50u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S1 = w.ReadU32(c.S1);
                if (c.S1 == 0x0u)
                {
                    goto L56;
                }
                w.WriteU16(c.S1 + 50u, 0);
            }
        // The reverse of L38: the edges move inward by 4 and 6. The halfword at +20 is kept below
        // 4376 - 2: once it reaches that, +20 and +44 become 4376 - 3, so with 4376 = 100 they
        // stop at 97. 4388 counts down, and L48 sets state 1 when it reaches 0.
        L39:
            c.S1 = 0x801D0000u;
            c.S1 = w.ReadU32(c.S1 + 4416u);
            c.V0 = w.ReadU16(c.S1 + 32u);
            c.A0 = w.ReadU16(c.S1 + 44u);
            c.V1 = w.ReadU16(c.S1 + 22u);
            c.A1 = w.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 4u;
            c.A0 = c.A0 - 4u;
            c.V1 = c.V1 + 6u;
            c.A1 = c.A1 - 6u;
            w.WriteU16(c.S1 + 32u, (ushort)c.V0);
            w.WriteU16(c.S1 + 8u, (ushort)c.V0);
            w.WriteU16(c.S1 + 44u, (ushort)c.A0);
            w.WriteU16(c.S1 + 20u, (ushort)c.A0);
            w.WriteU16(c.S1 + 22u, (ushort)c.V1);
            w.WriteU16(c.S1 + 10u, (ushort)c.V1);
            w.WriteU16(c.S1 + 46u, (ushort)c.A1);
            w.WriteU16(c.S1 + 34u, (ushort)c.A1);
            c.V1 = 0x801D0000u;
            c.V1 = (uint)(short)w.ReadU16(c.V1 + 4376u);
            c.V0 = (uint)(short)w.ReadU16(c.S1 + 20u);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = c.A0 - 3u;
                w.WriteU16(c.S1 + 44u, (ushort)c.V0);
                w.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU16(c.V0 + 4388u);
            c.V0 = c.V0 - 1u;
            c.At = 0x801D0000u;
            w.WriteU16(c.At + 4388u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            goto L48;
        // Three-step sequence on the substate at +46: 0 runs L41, 1 runs L44 and 2 runs L46. Any
        // other value ends the frame.
        L40:
            c.V1 = w.ReadU16(c.S2 + 46u);
            c.A2 = 1u;
            if (c.V1 == c.A2)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L44;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                if (c.V1 == 0x0u)
                {
                    c.A0 = 0x2u;
                    goto L41;
                }
                c.A0 = 0x2u;
                goto L56;
            }
            c.V0 = 0x2u;
            if (c.V1 != c.V0)
            {
                goto L56;
            }
            goto L46;
        // Sets 5784 to 1 and asks the routine at 0x80040000 - 14408 for nodes with A0 = 2 and A1 =
        // 0x48. On -1 the entity is destroyed. Otherwise L43 keeps the index at 4420 and sets up
        // each node n of the chain: 0x7F in bytes +4/+16, x 0xF7 at +8/+20, y = (halfword at 4380)
        // + n at +10/+22, a value from 0x80180000 + 1580 + 2n at +32, 0x1FE at +38 and 0xF70 at
        // +44.
        L41:
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14408u);
            c.At = 0x801D0000u;
            w.WriteU32(c.At + 5784u, c.A2);
            c.A1 = 0x48u;
            c.RA = 0x801A8B84u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
                goto L43;
            }
            c.V0 = c.V1 << 1;
        // Destroys this entity and ends the frame. The start checks in L4 and L5 also come here.
        L42:
            c.A0 = c.S2;
            c.RA = 0x801A8BA0u;
            SoTN_bo6.DestroyEntity_bo6(c, m);
            goto L56;
        L43:
            c.A2 = 0x801D0000u;
            c.A2 = c.A2 + 4420u;
            w.WriteU32(c.A2, c.V1);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            if (c.S1 == 0x0u)
            {
                c.A0 = 0x0u;
                goto L45;
            }
            c.A0 = 0x0u;
            c.A1 = 0x7Fu;
            c.V1 = 0xF7u;
            c.T1 = c.A2 - 40u;
            c.T0 = 0x1FEu;
            c.A3 = 0x80180000u;
            c.A3 = c.A3 + 1580u;
            c.A2 = 0xF70u;
            while (true)
            {
                Interrupts.Poll(c, m);
                w.WriteU8(c.S1 + 16u, (byte)c.A1);
                w.WriteU8(c.S1 + 4u, (byte)c.A1);
                w.WriteU8(c.S1 + 17u, 0);
                w.WriteU8(c.S1 + 5u, 0);
                w.WriteU8(c.S1 + 18u, 0);
                w.WriteU8(c.S1 + 6u, 0);
                w.WriteU16(c.S1 + 20u, (ushort)c.V1);
                w.WriteU16(c.S1 + 8u, (ushort)c.V1);
                c.V0 = w.ReadU16(c.T1);
                w.WriteU16(c.S1 + 38u, (ushort)c.T0);
                w.WriteU16(c.S1 + 50u, 0);
                c.V0 = c.A0 + c.V0;
                w.WriteU16(c.S1 + 22u, (ushort)c.V0);
                w.WriteU16(c.S1 + 10u, (ushort)c.V0);
                // (n << 16) >> 15 is 2n, sign-extended from 16 bits.
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.A3;
                c.V0 = w.ReadU16(c.V0);
                // 0xF70 is 0xF7 shifted left by 4, so +44 holds the x value with four fraction
                // bits, and L44 shifts it back into +8.
                w.WriteU16(c.S1 + 44u, (ushort)c.A2);
                w.WriteU16(c.S1 + 32u, (ushort)c.V0);
                c.S1 = w.ReadU32(c.S1);
                if (c.S1 == 0x0u)
                {
                    break;
                }
                c.A0 = c.A0 + 1u;
            }
            c.A0 = c.A0 + 1u;
            goto L45;
        // Each frame, every node's +44 drops by its +32, +32 then grows by 2, and +8 takes +44 /
        // 16. A result below 5 is stored as 4. With 0 in +32, a node is at 170 (x 10) after 62
        // frames and at 46 (x 2, stored as 4) after 63. A0 is 1 while any node is still at 5 or
        // more, and the substate holds until no node is.
        L44:
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU32(c.V0 + 4420u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0x0u)
            {
                c.A0 = 0x0u;
            }
            else
            {
                c.A0 = 0x0u;
                c.A1 = 0x4u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = w.ReadU16(c.S1 + 44u);
                    c.V1 = w.ReadU16(c.S1 + 32u);
                    c.V0 = c.V0 - c.V1;
                    w.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V0 = w.ReadU16(c.S1 + 32u);
                    c.V1 = (uint)(short)w.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 2u;
                    // Adding 15 to a negative value before the arithmetic shift makes the division
                    // by 16 round toward zero.
                    if ((int)c.V1 >= 0)
                    {
                        w.WriteU16(c.S1 + 32u, (ushort)c.V0);
                    }
                    else
                    {
                        w.WriteU16(c.S1 + 32u, (ushort)c.V0);
                        c.V1 = c.V1 + 15u;
                    }
                    c.V0 = (uint)((int)c.V1 >> 4);
                    w.WriteU16(c.S1 + 8u, (ushort)c.V0);
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 != 0x0u)
                    {
                        w.WriteU16(c.S1 + 8u, (ushort)c.A1);
                    }
                    else
                    {
                        c.A0 = 0x1u;
                    }
                    c.S1 = w.ReadU32(c.S1);
                } while (c.S1 != 0x0u);
            }
            c.V0 = c.A0 << 16;
            if (c.V0 != 0x0u)
            {
                goto L56;
            }
            // Once every node has stopped, the index at 4420 goes to the routine at 0x80040000 -
            // 14412 and 4420 becomes -1. The two nodes after slot 4416 get 0x11 and 0x51 at +50.
            c.S0 = 0x801D0000u;
            c.S0 = c.S0 + 4420u;
            c.A0 = w.ReadU32(c.S0);
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14412u);
            c.RA = 0x801A8D1Cu;
            Dispatcher.Call(c, m, c.V0);
            c.S1 = 0x801D0000u;
            c.S1 = w.ReadU32(c.S1 + 4416u);
            c.V0 = 0xFFFFFFFFu;
            w.WriteU32(c.S0, c.V0);
            c.S1 = w.ReadU32(c.S1);
            c.V0 = 0x11u;
            w.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = w.ReadU32(c.S1);
            c.V0 = 0x51u;
            w.WriteU16(c.S1 + 50u, (ushort)c.V0);
        // Moves to the next substate and ends the frame.
        L45:
            c.V0 = w.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            w.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L56;
        // Fades two nodes, the one after slot 4416 and the one after that. In the first, bytes
        // +4/+16/+28/+40 drop by 16 until below 16, then become 0, and bytes +6/+18 rise by 8
        // while below 127, then become 0x7F. In the second, bytes +4 to +6 drop by 15 until +4 is
        // below 16, then become 0x10. A0 is 1 while anything still moved, and only a frame with no
        // movement sets state 1.
        L46:
            c.S1 = 0x801D0000u;
            c.S1 = w.ReadU32(c.S1 + 4416u);
            c.S1 = w.ReadU32(c.S1);
            c.V0 = w.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.A0 = 0x0u;
            }
            else
            {
                c.A0 = 0x0u;
                w.WriteU8(c.S1 + 40u, 0);
                w.WriteU8(c.S1 + 28u, 0);
                w.WriteU8(c.S1 + 16u, 0);
                w.WriteU8(c.S1 + 4u, 0);
                goto L47;
            }
            c.V0 = w.ReadU8(c.S1 + 40u);
            c.A0 = 0x1u;
            c.V0 = c.V0 - 16u;
            w.WriteU8(c.S1 + 40u, (byte)c.V0);
            w.WriteU8(c.S1 + 28u, (byte)c.V0);
            w.WriteU8(c.S1 + 16u, (byte)c.V0);
            w.WriteU8(c.S1 + 4u, (byte)c.V0);
        L47:
            c.V0 = w.ReadU8(c.S1 + 6u);
            c.V0 = (uint)(c.V0 < 127u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x7Fu;
            }
            else
            {
                c.V0 = 0x7Fu;
                c.V0 = w.ReadU8(c.S1 + 18u);
                c.A0 = 0x1u;
                c.V0 = c.V0 + 8u;
            }
            w.WriteU8(c.S1 + 18u, (byte)c.V0);
            w.WriteU8(c.S1 + 6u, (byte)c.V0);
            c.S1 = w.ReadU32(c.S1);
            c.V0 = w.ReadU8(c.S1 + 4u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x10u;
            }
            else
            {
                c.V0 = 0x10u;
                c.V0 = w.ReadU8(c.S1 + 6u);
                c.A0 = 0x1u;
                c.V0 = c.V0 - 15u;
            }
            w.WriteU8(c.S1 + 6u, (byte)c.V0);
            w.WriteU8(c.S1 + 5u, (byte)c.V0);
            w.WriteU8(c.S1 + 4u, (byte)c.V0);
            c.V0 = c.A0 << 16;
        // A zero value means the step finished and the state becomes 1. L39 and L46 both end here.
        L48:
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x1u;
                goto L56;
            }
            c.V0 = 0x1u;
            w.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L56;
        // Counts 4388 down. While it is 12 or more, the node two after slot 4416 has byte +12
        // lowered by 20 on even counts and by 21 on odd ones. Below 12, the node after slot 4416
        // has +34/+46 lowered by 6, and the node after it gets 8 at +50. At 0, the state becomes 1
        // and both nodes get 8 at +50.
        L49:
            c.S1 = 0x801D0000u;
            c.S1 = w.ReadU32(c.S1 + 4416u);
            c.V0 = 0x801D0000u;
            c.V0 = w.ReadU16(c.V0 + 4388u);
            c.S1 = w.ReadU32(c.S1);
            c.V0 = c.V0 - 1u;
            c.At = 0x801D0000u;
            w.WriteU16(c.At + 4388u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.S1 = w.ReadU32(c.S1);
                c.V1 = w.ReadU8(c.S1 + 12u);
                c.V0 = c.V1 + 236u;
                w.WriteU8(c.S1 + 12u, (byte)c.V0);
                c.V0 = 0x801D0000u;
                c.V0 = w.ReadU16(c.V0 + 4388u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0x0u)
                {
                    c.V0 = c.V1 - 21u;
                    goto L56;
                }
                c.V0 = c.V1 - 21u;
                w.WriteU8(c.S1 + 12u, (byte)c.V0);
                goto L56;
            }
            if (c.V1 != 0x0u)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                w.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.V0 = 0x8u;
                w.WriteU16(c.S1 + 50u, (ushort)c.V0);
                goto L50;
            }
            c.V0 = w.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 6u;
            w.WriteU16(c.S1 + 46u, (ushort)c.V0);
            w.WriteU16(c.S1 + 34u, (ushort)c.V0);
        L50:
            c.S1 = w.ReadU32(c.S1);
            c.V0 = 0x8u;
            w.WriteU16(c.S1 + 50u, (ushort)c.V0);
            goto L56;
        // Sets the bit for +48 in the word at 0x80040000 - 13564: 0x8000 for 0, 0x10000 for 2, and
        // 0x20000 for 3, which also sets the byte at 0x80040000 - 16767 to 1. Any other value sets
        // nothing. It then continues into L55.
        L51:
            c.V1 = w.ReadU16(c.S2 + 48u);
            c.V0 = 0x2u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    if (c.V1 != 0x0u)
                    {
                        goto L55;
                    }
                }
                else
                {
                    c.V0 = 0x3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x1u;
                        goto L54;
                    }
                    c.V0 = 0x1u;
                    goto L55;
                }
                c.V1 = 0x80040000u;
                c.V1 = c.V1 - 13564u;
                c.V0 = w.ReadU32(c.V1);
                c.V0 = c.V0 | 0x8000u;
                w.WriteU32(c.V1, c.V0);
                goto L55;
            }
            c.V0 = 0x80040000u;
            c.V0 = c.V0 - 13564u;
            c.V1 = w.ReadU32(c.V0);
            c.A0 = 0x10000u;
            c.V1 = c.V1 | c.A0;
            w.WriteU32(c.V0, c.V1);
            goto L55;
        // Counts the wait at 4394 down by one and ends the frame.
        L52:
            c.V0 = w.ReadU8(c.S4);
            c.V0 = c.V0 - 1u;
            w.WriteU8(c.S4, (byte)c.V0);
            goto L56;
        // Moves the script pointer back one byte, onto the opcode, and ends the frame so the wait
        // is tested again next frame.
        L53:
            c.V1 = 0x801D0000u;
            c.V1 = c.V1 + 4372u;
            c.V0 = w.ReadU32(c.V1);
            c.V0 = c.V0 - 1u;
            w.WriteU32(c.V1, c.V0);
            goto L56;
        L54:
            c.A0 = 0x80040000u;
            c.A0 = c.A0 - 13564u;
            c.At = 0x80040000u;
            w.WriteU8(c.At - 16767u, (byte)c.V0);
            c.V0 = w.ReadU32(c.A0);
            c.V1 = 0x20000u;
            c.V0 = c.V0 | c.V1;
            w.WriteU32(c.A0, c.V0);
        // Destroys this entity and sets the word at 0x80040000 - 14588 back to 0, undoing the 1
        // that L6 stored.
        L55:
            c.A0 = c.S2;
            c.RA = 0x801A8F94u;
            SoTN_bo6.DestroyEntity_bo6(c, m);
            c.At = 0x80040000u;
            w.WriteU32(c.At - 14588u, 0x0u);
        }
    // Common exit: restores S0 to S4 and RA and pops the 72-byte frame.
    L56:
        c.RA = w.ReadU32(c.SP + 68u);
        c.S4 = w.ReadU32(c.SP + 64u);
        c.S3 = w.ReadU32(c.SP + 60u);
        c.S2 = w.ReadU32(c.SP + 56u);
        c.S1 = w.ReadU32(c.SP + 52u);
        c.S0 = w.ReadU32(c.SP + 48u);
        c.SP = c.SP + 72u;
        return;
    // The handlers from here to the end use the entity in S1 and leave through L65. This one asks
    // for a node with A0 = 3 and A1 = 1. On success it initialises the entity from 0x801803C4 and
    // keeps the index at +100. It sets the word at 0x80090000 + 29696 to 1 and the word at
    // 0x80040000 - 14152 to 0. It fills the node (0x80 in its twelve bytes from +4 to +42, 0x35 at
    // +50) and calls the routine at 0x80040000 - 14372 with 0x62F. +52 gains 0x10000 either way,
    // and the state is not changed here.
    L57:
        c.A0 = 0x3u;
        c.V0 = 0x80040000u;
        c.V0 = w.ReadU32(c.V0 - 14408u);
        c.A1 = 0x1u;
        c.RA = 0x801A9260u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 != c.V0)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 964u;
            c.RA = 0x801A9284u;
            SoTN_bo6.InitializeEntity_bo6(c, m);
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = 0x1u;
            c.At = 0x80090000u;
            w.WriteU32(c.At + 29696u, c.V0);
            c.V0 = w.ReadU32(c.S1 + 52u);
            c.V1 = 0x800000u;
            c.At = 0x80040000u;
            w.WriteU32(c.At - 14152u, 0x0u);
            w.WriteU32(c.S1 + 100u, c.S0);
            w.WriteU16(c.S1 + 84u, 0);
            c.V0 = c.V0 | c.V1;
            w.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 0x100u;
            w.WriteU16(c.A1 + 44u, (ushort)c.V0);
            w.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = 0x4u;
            w.WriteU16(c.A1 + 22u, (ushort)c.V0);
            w.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = 0xE8u;
            w.WriteU16(c.A1 + 46u, (ushort)c.V0);
            w.WriteU16(c.A1 + 34u, (ushort)c.V0);
            c.V0 = 0x80u;
            w.WriteU8(c.A1 + 42u, (byte)c.V0);
            w.WriteU8(c.A1 + 30u, (byte)c.V0);
            w.WriteU8(c.A1 + 18u, (byte)c.V0);
            w.WriteU8(c.A1 + 6u, (byte)c.V0);
            w.WriteU8(c.A1 + 41u, (byte)c.V0);
            w.WriteU8(c.A1 + 29u, (byte)c.V0);
            w.WriteU8(c.A1 + 17u, (byte)c.V0);
            w.WriteU8(c.A1 + 5u, (byte)c.V0);
            w.WriteU8(c.A1 + 40u, (byte)c.V0);
            w.WriteU8(c.A1 + 28u, (byte)c.V0);
            w.WriteU8(c.A1 + 16u, (byte)c.V0);
            w.WriteU8(c.A1 + 4u, (byte)c.V0);
            c.V0 = 0x1F8u;
            w.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = 0x35u;
            w.WriteU16(c.A1 + 32u, 0);
            w.WriteU16(c.A1 + 8u, 0);
            w.WriteU16(c.A1 + 50u, (ushort)c.V0);
            w.WriteU16(c.S1 + 124u, 0);
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14372u);
            c.A0 = 0x62Fu;
            c.RA = 0x801A9358u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = w.ReadU32(c.S1 + 52u);
        c.V1 = 0x10000u;
        c.V0 = c.V0 | c.V1;
        w.WriteU32(c.S1 + 52u, c.V0);
        goto L65;
    // Counts +124 up each frame. The node's +50 gets 8 on odd counts and 0x35 on even ones. At 9
    // it stores 8 and advances the state, so the node alternates for eight frames first.
    L58:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 28652u;
        c.V0 = w.ReadU16(c.S1 + 124u);
        c.V1 = w.ReadU32(c.S1 + 100u);
        c.A2 = c.V0 + 1u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        w.WriteU16(c.S1 + 124u, (ushort)c.A2);
        c.V1 = w.ReadU16(c.S1 + 124u);
        c.V1 = (uint)(c.V1 < 9u ? 1 : 0);
        if (c.V1 != 0x0u)
        {
            c.A1 = c.V0 + c.A0;
        }
        else
        {
            c.A1 = c.V0 + c.A0;
            c.V0 = w.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            w.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L59;
        }
        c.V0 = c.A2 & 1u;
        if (c.V0 == 0x0u)
        {
            c.V0 = 0x35u;
            goto L60;
        }
        c.V0 = 0x35u;
    L59:
        c.V0 = 0x8u;
        w.WriteU16(c.A1 + 50u, (ushort)c.V0);
        goto L65;
    L60:
        w.WriteU16(c.A1 + 50u, (ushort)c.V0);
        goto L65;
    // Waits for bit 8 (0x100) of 4548, which the L29 opcode or CutsceneRun opcode 3 with operand 8
    // can set. It then zeroes the word at 0x80090000 + 29728, +124 and the node's twelve bytes
    // from +4 to +42, stores 0x35 at +50 and advances the state.
    L61:
        c.V0 = 0x801D0000u;
        c.V0 = w.ReadU32(c.V0 + 4548u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0x0u)
        {
            goto L65;
        }
        c.At = 0x80090000u;
        w.WriteU32(c.At + 29728u, 0x0u);
        c.A0 = w.ReadU16(c.S1 + 44u);
        c.V1 = w.ReadU32(c.S1 + 100u);
        w.WriteU16(c.S1 + 124u, 0);
        c.A0 = c.A0 + 1u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = 0x35u;
        w.WriteU16(c.S1 + 44u, (ushort)c.A0);
        w.WriteU8(c.A1 + 42u, 0);
        w.WriteU8(c.A1 + 30u, 0);
        w.WriteU8(c.A1 + 18u, 0);
        w.WriteU8(c.A1 + 6u, 0);
        w.WriteU8(c.A1 + 41u, 0);
        w.WriteU8(c.A1 + 29u, 0);
        w.WriteU8(c.A1 + 17u, 0);
        w.WriteU8(c.A1 + 5u, 0);
        w.WriteU8(c.A1 + 40u, 0);
        w.WriteU8(c.A1 + 28u, 0);
        w.WriteU8(c.A1 + 16u, 0);
        w.WriteU8(c.A1 + 4u, 0);
        w.WriteU16(c.A1 + 50u, (ushort)c.V0);
        goto L65;
    // Raises the twelve bytes by 1 per frame, taking the value from +42. Byte +4 is written first
    // and read back, and when it reads 0xFF the node gets 4 at +50 and the state advances.
    // Starting from the 0 that L61 leaves, that takes 255 frames.
    L62:
        c.V1 = w.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = w.ReadU8(c.A1 + 42u);
        c.V0 = c.V0 + 1u;
        w.WriteU8(c.A1 + 4u, (byte)c.V0);
        c.V1 = w.ReadU8(c.A1 + 4u);
        w.WriteU8(c.A1 + 42u, (byte)c.V0);
        w.WriteU8(c.A1 + 30u, (byte)c.V0);
        w.WriteU8(c.A1 + 18u, (byte)c.V0);
        w.WriteU8(c.A1 + 6u, (byte)c.V0);
        w.WriteU8(c.A1 + 41u, (byte)c.V0);
        w.WriteU8(c.A1 + 29u, (byte)c.V0);
        w.WriteU8(c.A1 + 17u, (byte)c.V0);
        w.WriteU8(c.A1 + 5u, (byte)c.V0);
        w.WriteU8(c.A1 + 40u, (byte)c.V0);
        w.WriteU8(c.A1 + 28u, (byte)c.V0);
        w.WriteU8(c.A1 + 16u, (byte)c.V0);
        c.V0 = 0xFFu;
        if (c.V1 != c.V0)
        {
            c.V0 = 0x4u;
            goto L65;
        }
        c.V0 = 0x4u;
        w.WriteU16(c.A1 + 50u, (ushort)c.V0);
        c.V0 = w.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L65;
    // Lowers the twelve bytes by 4 per frame. When byte +4 reads below 5: the word at 0x80040000 -
    // 14152 becomes 1, the word at 0x80090000 + 29696 is cleared, and the word at 0x80090000 +
    // 30900 becomes 2 if the byte at 0x80040000 - 16700 is nonzero, else 1. The word at 0x80040000
    // - 14540 becomes 9, the word at 0x80070000 + 12384 becomes 0, and the state advances. From
    // 255 this happens at 3, after 63 frames.
    L63:
        c.V1 = w.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = w.ReadU8(c.A1 + 42u);
        c.V0 = c.V0 - 4u;
        w.WriteU8(c.A1 + 4u, (byte)c.V0);
        c.V1 = w.ReadU8(c.A1 + 4u);
        w.WriteU8(c.A1 + 42u, (byte)c.V0);
        w.WriteU8(c.A1 + 30u, (byte)c.V0);
        w.WriteU8(c.A1 + 18u, (byte)c.V0);
        w.WriteU8(c.A1 + 6u, (byte)c.V0);
        w.WriteU8(c.A1 + 41u, (byte)c.V0);
        w.WriteU8(c.A1 + 29u, (byte)c.V0);
        w.WriteU8(c.A1 + 17u, (byte)c.V0);
        w.WriteU8(c.A1 + 5u, (byte)c.V0);
        w.WriteU8(c.A1 + 40u, (byte)c.V0);
        w.WriteU8(c.A1 + 28u, (byte)c.V0);
        c.V1 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V1 == 0x0u)
        {
            w.WriteU8(c.A1 + 16u, (byte)c.V0);
        }
        else
        {
            w.WriteU8(c.A1 + 16u, (byte)c.V0);
            c.V1 = 0x80090000u;
            c.V1 = c.V1 + 29696u;
            c.V0 = w.ReadU32(c.V1);
            c.A0 = 0x1u;
            c.At = 0x80040000u;
            w.WriteU32(c.At - 14152u, c.A0);
            if (c.V0 != 0x0u)
            {
                w.WriteU32(c.V1, 0x0u);
            }
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU8(c.V0 - 16700u);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x2u;
            }
            else
            {
                c.V0 = 0x2u;
                c.At = 0x80090000u;
                w.WriteU32(c.At + 30900u, c.V0);
                goto L64;
            }
            c.At = 0x80090000u;
            w.WriteU32(c.At + 30900u, c.A0);
        L64:
            c.V1 = w.ReadU16(c.S1 + 44u);
            c.V0 = 0x9u;
            c.At = 0x80040000u;
            w.WriteU32(c.At - 14540u, c.V0);
            c.At = 0x80070000u;
            w.WriteU32(c.At + 12384u, 0x0u);
            c.V1 = c.V1 + 1u;
            w.WriteU16(c.S1 + 44u, (ushort)c.V1);
        }
    // Restores S0, S1 and RA and pops a 32-byte frame.
    L65:
        c.RA = w.ReadU32(c.SP + 24u);
        c.S1 = w.ReadU32(c.SP + 20u);
        c.S0 = w.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Entry for the per-frame update of the entity in A0. Like CutsceneUnk3, it passes false to
    /// ScriptMemory.Enabled.
    /// </summary>
    public static bool EntityRelicOrb_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, false))
        {
            return true;
        }

        EntityRelicOrb_bo6_Body(c, m);
        return false;
    }

    /// <summary>
    /// State machine on +44. The low 15 bits of +48 are kept in S4 and index the byte array at
    /// 0x80090000 + 31076 and the 16-byte records whose base is at 0x80040000 - 14256. States below
    /// 10 dispatch through the table at 0x801A0000 + 25728, with unknown targets going to
    /// Dispatcher.Call. L1 takes an entry of the halfword array at 5800 and a node chain, L5 moves
    /// +12 back and forth, L6 to L16 build and then remove a rendered text node set, and L19 to L22
    /// start and animate nodes past the third.
    /// </summary>
    private static void EntityRelicOrb_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.SP = c.SP - 80u;
        w.WriteU32(c.SP + 52u, c.S1);
        c.S1 = c.A0;
        w.WriteU32(c.SP + 72u, c.RA);
        w.WriteU32(c.SP + 68u, c.S5);
        w.WriteU32(c.SP + 64u, c.S4);
        w.WriteU32(c.SP + 60u, c.S3);
        w.WriteU32(c.SP + 56u, c.S2);
        w.WriteU32(c.SP + 48u, c.S0);
        c.V0 = w.ReadU16(c.S1 + 48u);
        c.V1 = w.ReadU16(c.S1 + 44u);
        // States 1 to 4 with a nonzero byte at +72 are moved to state 5 before the dispatch. State
        // 10 and above go straight to L19.
        if (c.V1 == 0x0u)
        {
            c.S4 = c.V0 & 32767u;
        }
        else
        {
            c.S4 = c.V0 & 32767u;
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
                goto L0;
            }
            c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
            c.V0 = w.ReadU8(c.S1 + 72u);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x5u;
            }
            else
            {
                c.V0 = 0x5u;
                w.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V1 = w.ReadU16(c.S1 + 44u);
            }
        }
        c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
    L0:
        if (c.V0 == 0x0u)
        {
            c.V0 = c.V1 << 2;
            goto L19;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        c.V0 = w.ReadU32(c.At + 25728u);
        var target = c.V0;
        if (target <= 0x801B0224u)
        {
            if (target <= 0x801AFEECu)
            {
                if (target == 0x801AFCBCu)
                {
                    goto L1;
                }
                if (target == 0x801AFE8Cu)
                {
                    goto L5;
                }
                if (target == 0x801AFEECu)
                {
                    goto L6;
                }
            }
            else
            {
                if (target == 0x801B00ACu)
                {
                    goto L10;
                }
                if (target == 0x801B0174u)
                {
                    goto L11;
                }
                if (target == 0x801B0224u)
                {
                    goto L12;
                }
            }
        }
        else if (target <= 0x801B086Cu)
        {
            if (target == 0x801B039Cu)
            {
                goto L16;
            }
            if (target == 0x801B04FCu)
            {
                goto L19;
            }
            if (target == 0x801B086Cu)
            {
                goto L24;
            }
        }
        else if (target <= 0x801B0B2Cu)
        {
            if (target == 0x801B0950u)
            {
                goto L25;
            }
            if (target == 0x801B0B2Cu)
            {
                goto L27;
            }
        }
        else
        {
            if (target == 0x801B0C04u)
            {
                goto L28;
            }
            if (target == 0x801B0D08u)
            {
                goto L31;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // State 0. If bit 0 of the byte at 0x80090000 + 31076 + index is set, the entity is destroyed.
    // Otherwise it initialises the entity from 0x801803A0 and looks for a zero halfword among the
    // 31 at 5800. If none is free, or the routine at 0x80040000 - 14408 returns -1 for A0 = 4 and
    // A1 = 7, the state is written back as 0 and the frame ends.
    L1:
        c.V0 = c.S4 & 65535u;
        c.At = 0x80090000u;
        c.At = c.At + c.V0;
        c.V0 = w.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0x0u)
        {
            goto L17;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 928u;
        c.S0 = 0x0u;
        c.RA = 0x801AFCECu;
        SoTN_bo6.InitializeEntity_bo6(c, m);
        c.S5 = 0x801D0000u;
        c.S5 = c.S5 + 5800u;
        c.V0 = c.S0 << 16;
        // The search stops at the first zero entry, with S0 holding its index, or after index 30.
        // S3 holds the index found, and 31 means none was free.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = w.ReadU16(c.V0);
            if (c.V0 == 0x0u)
            {
                c.V0 = c.S0 + 1u;
                goto L2;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
    L2:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            c.A0 = 0x4u;
        }
        else
        {
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14408u);
            c.A1 = 0x7u;
            c.RA = 0x801AFD50u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S2 != c.V0)
            {
                c.V1 = 0x800000u;
                goto L3;
            }
            c.V1 = 0x800000u;
        }
        w.WriteU16(c.S1 + 44u, 0);
        goto L23;
    // Claims the entry by writing 0x10 into it, keeps the node index at +100 and the entry index
    // at +140, and sets 0x800000 in +52. It then calls the routine at 0x80040000 - 14292 with the
    // halfwords at +8 and +10 of record 16*index and the entry index.
    L3:
        c.V0 = w.ReadU32(c.S1 + 52u);
        w.WriteU32(c.S1 + 100u, c.S2);
        w.WriteU16(c.S1 + 140u, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        w.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10u;
        w.WriteU16(c.V0, (ushort)c.V1);
        c.V1 = 0x80040000u;
        c.V1 = w.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = w.ReadU16(c.V0 + 8u);
        c.A1 = w.ReadU16(c.V0 + 10u);
        c.V0 = 0x80040000u;
        c.V0 = w.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 0x801AFDBCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        // The first node gets values from the entry index s: +14 = s + 464, bytes +12/+36 = (s &
        // 7)*16 | 1, +24/+48 = (s & 7)*16 | 0xF, +13/+37 = (s & 24)*2 | 0x81 and +25/+49 = (s &
        // 24)*2 | 0x8F, with 6 at +50. For s = 11 these are 475, 0x31, 0x3F, 0x91 and 0x9F. Later
        // nodes get 8 at +50, and every node gets 0x7E at +38.
        if (c.A2 == 0x0u)
        {
            c.A3 = 0x0u;
        }
        else
        {
            c.A3 = 0x0u;
            c.T3 = 0x8u;
            c.T2 = 0x1Au;
            c.T1 = c.S0 + 464u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7u;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 0x1u;
            c.A1 = c.V0 | 0xFu;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 0x81u;
            c.V1 = c.V1 | 0x8Fu;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A3 == 0x0u)
                {
                    c.V0 = 0x6u;
                }
                else
                {
                    c.V0 = 0x6u;
                    w.WriteU16(c.A2 + 50u, (ushort)c.T3);
                    goto L4;
                }
                w.WriteU16(c.A2 + 26u, (ushort)c.T2);
                w.WriteU16(c.A2 + 14u, (ushort)c.T1);
                w.WriteU8(c.A2 + 36u, (byte)c.T0);
                w.WriteU8(c.A2 + 12u, (byte)c.T0);
                w.WriteU8(c.A2 + 48u, (byte)c.A1);
                w.WriteU8(c.A2 + 24u, (byte)c.A1);
                w.WriteU8(c.A2 + 25u, (byte)c.A0);
                w.WriteU8(c.A2 + 13u, (byte)c.A0);
                w.WriteU8(c.A2 + 49u, (byte)c.V1);
                w.WriteU8(c.A2 + 37u, (byte)c.V1);
                w.WriteU16(c.A2 + 50u, (ushort)c.V0);
            L4:
                c.V0 = 0x7Eu;
                w.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.A2 = w.ReadU32(c.A2);
                if (c.A2 == 0x0u)
                {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
        }
        // Sets +4 to 0x8000, +12 to 0x4000, the period +144 to 64 frames and the step +148 to
        // -0x200.
        c.V0 = 0xFFFF8000u;
        w.WriteU16(c.S1 + 4u, (ushort)c.V0);
        c.V0 = 0x4000u;
        w.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 0x40u;
        w.WriteU16(c.S1 + 144u, (ushort)c.V0);
        c.V0 = 0xFFFFFE00u;
        w.WriteU32(c.S1 + 148u, c.V0);
        goto L19;
    // Adds +148 to the word +12 each frame, and every 64 frames the step's sign flips, so +12
    // swings by 64 * 0x200 = 0x8000 each way. It then calls the routine at 0x801AD320 and writes
    // 0x10 into the entry at 5800 + 2*(+140) again.
    L5:
        c.V0 = w.ReadU32(c.S1 + 12u);
        c.V1 = w.ReadU16(c.S1 + 144u);
        c.A0 = w.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        w.WriteU16(c.S1 + 144u, (ushort)c.V1);
        c.V1 = c.V1 & 65535u;
        if (c.V1 != 0x0u)
        {
            w.WriteU32(c.S1 + 12u, c.V0);
        }
        else
        {
            w.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = w.ReadU32(c.S1 + 148u);
            c.V1 = 0x40u;
            w.WriteU16(c.S1 + 144u, (ushort)c.V1);
            c.V0 = 0x0u - c.V0;
            w.WriteU32(c.S1 + 148u, c.V0);
        }
        c.RA = 0x801AFECCu;
        Dispatcher.Call(c, m, 0x801AD320u);
        c.V0 = (uint)(short)w.ReadU16(c.S1 + 140u);
        c.V1 = 0x10u;
        c.V0 = c.V0 << 1;
        c.At = 0x801D0000u;
        c.At = c.At + c.V0;
        w.WriteU16(c.At + 5800u, (ushort)c.V1);
        goto L19;
    // Calls the routine at 0x80040000 - 14264 with the index and 0x2000, sets 0x10000 in +52, and
    // clears the stack rectangle (0, 0x100, 0x40, 0x10) through DialogueGlyphs.Clear. It then sets
    // up three nodes: the first with 0xA0 at +10, 0x1A1 at +14 and 0x10 at +8/+26; the second and
    // third with every halfword pair from +8/+10 to +44/+46 at 0x80 and 0xA7, 0x80 in their +6 or
    // +5 bytes, 0x1FD at +38 and 0x11 at +50.
    L6:
        c.S0 = c.S4 & 65535u;
        c.A0 = c.S0;
        c.V0 = 0x80040000u;
        c.V0 = w.ReadU32(c.V0 - 14264u);
        c.A1 = 0x2000u;
        c.RA = 0x801AFF08u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
        if (c.V0 != 0x0u)
        {
            c.A0 = c.SP + 32u;
        }
        else
        {
            c.A0 = c.SP + 32u;
            c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
            if (c.V0 == 0x0u)
            {
                c.A1 = 0x0u;
                goto L7;
            }
            c.A1 = 0x0u;
            c.At = 0x80090000u;
            c.At = c.At + c.S0;
            c.V0 = w.ReadU8(c.At + 31076u);
            c.V0 = c.V0 ^ 0x2u;
            c.At = 0x80090000u;
            c.At = c.At + c.S0;
            w.WriteU8(c.At + 31076u, (byte)c.V0);
        }
        c.A1 = 0x0u;
    L7:
        c.A2 = 0x0u;
        c.A3 = 0x0u;
        c.V0 = w.ReadU32(c.S1 + 52u);
        c.V1 = 0x10000u;
        c.V0 = c.V0 | c.V1;
        w.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 0x100u;
        w.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 0x40u;
        w.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = 0x10u;
        w.WriteU16(c.SP + 32u, 0);
        w.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 0x801AFF7Cu;
        DialogueGlyphs.Clear(c, w);
        c.A3 = 0x0u;
        c.T0 = 0x10u;
        c.A0 = 0x80u;
        c.V1 = w.ReadU32(c.S1 + 100u);
        c.A1 = 0xA7u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0x0u)
            {
                c.V0 = 0x3u;
            }
            else
            {
                c.V0 = 0x3u;
                c.V0 = 0x6u;
                w.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 0xA0u;
                w.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = 0xF0u;
                w.WriteU8(c.A2 + 24u, (byte)c.V0);
                c.V0 = 0x1A1u;
                w.WriteU16(c.A2 + 14u, (ushort)c.V0);
                c.V0 = 0x1FEu;
                w.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 0x8u;
                w.WriteU16(c.A2 + 26u, (ushort)c.T0);
                w.WriteU16(c.A2 + 8u, (ushort)c.T0);
                w.WriteU8(c.A2 + 12u, 0);
                w.WriteU8(c.A2 + 13u, 0);
                w.WriteU8(c.A2 + 25u, (byte)c.T0);
                goto L9;
            }
            w.WriteU8(c.A2 + 7u, (byte)c.V0);
            c.V0 = 0x1u;
            w.WriteU16(c.A2 + 44u, (ushort)c.A0);
            w.WriteU16(c.A2 + 32u, (ushort)c.A0);
            w.WriteU16(c.A2 + 20u, (ushort)c.A0);
            w.WriteU16(c.A2 + 8u, (ushort)c.A0);
            w.WriteU16(c.A2 + 46u, (ushort)c.A1);
            w.WriteU16(c.A2 + 34u, (ushort)c.A1);
            w.WriteU16(c.A2 + 22u, (ushort)c.A1);
            w.WriteU16(c.A2 + 10u, (ushort)c.A1);
            w.WriteU8(c.A2 + 40u, 0);
            w.WriteU8(c.A2 + 28u, 0);
            w.WriteU8(c.A2 + 16u, 0);
            w.WriteU8(c.A2 + 4u, 0);
            w.WriteU8(c.A2 + 41u, 0);
            w.WriteU8(c.A2 + 29u, 0);
            w.WriteU8(c.A2 + 17u, 0);
            w.WriteU8(c.A2 + 5u, 0);
            w.WriteU8(c.A2 + 42u, 0);
            w.WriteU8(c.A2 + 30u, 0);
            w.WriteU8(c.A2 + 18u, 0);
            if (c.A3 != c.V0)
            {
                w.WriteU8(c.A2 + 6u, 0);
            }
            else
            {
                w.WriteU8(c.A2 + 6u, 0);
                w.WriteU8(c.A2 + 42u, (byte)c.A0);
                w.WriteU8(c.A2 + 30u, (byte)c.A0);
                w.WriteU8(c.A2 + 18u, (byte)c.A0);
                w.WriteU8(c.A2 + 6u, (byte)c.A0);
                goto L8;
            }
            w.WriteU8(c.A2 + 41u, (byte)c.A0);
            w.WriteU8(c.A2 + 29u, (byte)c.A0);
            w.WriteU8(c.A2 + 17u, (byte)c.A0);
            w.WriteU8(c.A2 + 5u, (byte)c.A0);
        L8:
            c.V0 = 0x1FDu;
            w.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 0x11u;
        L9:
            w.WriteU16(c.A2 + 50u, (ushort)c.V0);
            c.A2 = w.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0x0u);
        c.V0 = w.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto L15;
    // Zeroes 0xC00 bytes at 0x8007EFE4, then renders two strings into that buffer through
    // BlitChar_bo6 with width 0xC0. The first string's address is the word at 0x80180000 + 4060;
    // at its zero byte the second string starts, taken from the first word of record 16*index, and
    // the next zero ends rendering. LoadTPage then receives the buffer and the stack words 0x100,
    // 0x180 and 0x10, and +126 keeps the halfword at SP+40 that BlitChar_bo6 was given by address.
    L10:
        c.S0 = 0x0u;
        c.S3 = 0x80080000u;
        c.S3 = c.S3 - 4124u;
        c.V0 = c.S3;
        c.A0 = 0x80180000u;
        c.A0 = w.ReadU32(c.A0 + 4060u);
        c.A3 = 0xBFFu;
        w.WriteU16(c.SP + 40u, 0);
        while (true)
        {
            Interrupts.Poll(c, m);
            w.WriteU8(c.V0, 0);
            // A3 starts at 0xBFF and the loop stops once it goes negative, so 0xC00 = 3072 bytes
            // are cleared.
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = c.V0 + 1u;
        }
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.SP + 40u, 0);
        c.S2 = c.S4 << 4;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = w.ReadU8(c.A0);
            if (c.V0 != 0x0u)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                if (c.S0 != 0x0u)
                {
                    c.S0 = 0x1u;
                    break;
                }
                c.S0 = 0x1u;
                c.V0 = 0x80040000u;
                c.V0 = w.ReadU32(c.V0 - 14256u);
                c.V0 = c.S2 + c.V0;
                c.A0 = w.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 0xC0u;
            c.RA = 0x801B0124u;
            SoTN_bo6.BlitChar_bo6(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S3;
        c.A1 = 0x0u;
        c.A2 = 0x0u;
        c.A3 = 0x0u;
        c.V0 = 0x100u;
        w.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 0x180u;
        w.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 0x10u;
        w.WriteU32(c.SP + 24u, c.V0);
        c.RA = 0x801B0158u;
        SoTN_main.LoadTPage(c, m);
        c.V0 = w.ReadU16(c.S1 + 44u);
        w.WriteU16(c.S1 + 124u, 0);
        c.V1 = w.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.S1 + 126u, (ushort)c.V1);
        w.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
    // Reads the link word of the first node, so it works on the second and third nodes. The second
    // node's +32/+44 spread by 3 each way; the third node's +8/+20 spread by 3. +22 drops by 4 or
    // 2 and +46 rises by 2 or 4, and both are copied into +10 and +34. L14 counts eight such
    // frames.
    L11:
        c.V1 = w.ReadU32(c.S1 + 100u);
        c.A3 = 0x0u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A2 = w.ReadU32(c.At + 28652u);
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 == 0x0u)
            {
                c.A0 = w.ReadU16(c.A2 + 22u);
                c.A1 = w.ReadU16(c.A2 + 46u);
                c.V0 = w.ReadU16(c.A2 + 32u);
                c.V1 = w.ReadU16(c.A2 + 44u);
                c.A0 = c.A0 - 4u;
                c.A1 = c.A1 + 2u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                w.WriteU16(c.A2 + 32u, (ushort)c.V0);
                w.WriteU16(c.A2 + 44u, (ushort)c.V1);
            }
            else
            {
                c.A0 = w.ReadU16(c.A2 + 22u);
                c.A1 = w.ReadU16(c.A2 + 46u);
                c.V0 = w.ReadU16(c.A2 + 8u);
                c.V1 = w.ReadU16(c.A2 + 20u);
                c.A0 = c.A0 - 2u;
                c.A1 = c.A1 + 4u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                w.WriteU16(c.A2 + 8u, (ushort)c.V0);
                w.WriteU16(c.A2 + 20u, (ushort)c.V1);
            }
            w.WriteU16(c.A2 + 22u, (ushort)c.A0);
            w.WriteU16(c.A2 + 10u, (ushort)c.A0);
            w.WriteU16(c.A2 + 46u, (ushort)c.A1);
            w.WriteU16(c.A2 + 34u, (ushort)c.A1);
            c.A2 = w.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        } while (c.V0 != 0x0u);
        goto L14;
    // At frame k (+124, 0 to 7), a0 = 120k/7, computed through the multiply-high below: for k = 1,
    // HI is -52 and (-52 + 120) >> 2 = 17, and for k = 7 the result is 120. Starting at the second
    // node, three nodes get a0 + 104, 152 - a0 and 128 -/+ 12(k+1) in the +8/+20/+32/+44
    // halfwords, in different orders, and k-indexed table values plus 167 at +10/+22 and +34/+46.
    // Their bytes drop by 16.
    L12:
        c.A3 = 0x0u;
        c.A2 = 0x92490000u;
        c.A1 = w.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 0x2493u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long scaled = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)scaled;
        c.HI = (uint)(scaled >> 32);
        c.V0 = 0x80u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128u;
        c.V1 = w.ReadU32(c.S1 + 100u);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A2 = w.ReadU32(c.At + 28652u);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0x0u)
            {
                c.V0 = c.A0 + 104u;
            }
            else
            {
                c.V0 = c.A0 + 104u;
                w.WriteU16(c.A2 + 32u, (ushort)c.V0);
                c.V0 = 0x98u;
                c.V0 = c.V0 - c.A0;
                w.WriteU16(c.A2 + 20u, (ushort)c.T1);
                w.WriteU16(c.A2 + 8u, (ushort)c.T0);
                w.WriteU16(c.A2 + 44u, (ushort)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = w.ReadU16(c.At + 4080u);
                c.V0 = c.V0 + 167u;
                w.WriteU16(c.A2 + 22u, (ushort)c.V0);
                w.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = w.ReadU8(c.A2 + 42u);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = w.ReadU16(c.At + 4064u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                w.WriteU8(c.A2 + 42u, (byte)c.V0);
                w.WriteU8(c.A2 + 30u, (byte)c.V0);
                goto L13;
            }
            w.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = 0x98u;
            c.V0 = c.V0 - c.A0;
            w.WriteU16(c.A2 + 20u, (ushort)c.V0);
            w.WriteU16(c.A2 + 44u, (ushort)c.T1);
            w.WriteU16(c.A2 + 32u, (ushort)c.T0);
            c.At = 0x80180000u;
            c.At = c.At + c.A1;
            c.V0 = w.ReadU16(c.At + 4096u);
            c.V0 = c.V0 + 167u;
            w.WriteU16(c.A2 + 22u, (ushort)c.V0);
            w.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = w.ReadU8(c.A2 + 17u);
            c.At = 0x80180000u;
            c.At = c.At + c.A1;
            c.V1 = w.ReadU16(c.At + 4112u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 167u;
            w.WriteU8(c.A2 + 17u, (byte)c.V0);
            w.WriteU8(c.A2 + 5u, (byte)c.V0);
        L13:
            w.WriteU16(c.A2 + 46u, (ushort)c.V1);
            w.WriteU16(c.A2 + 34u, (ushort)c.V1);
            c.A2 = w.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0x0u);
    // Counts +124 up. At 8 it resets +124 to 0 and advances the state through L15.
    L14:
        c.V0 = w.ReadU16(c.S1 + 124u);
        c.V1 = 0x8u;
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != c.V1)
        {
            goto L19;
        }
        c.V0 = w.ReadU16(c.S1 + 44u);
        w.WriteU16(c.S1 + 124u, 0);
        c.V0 = c.V0 + 1u;
    L15:
        w.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L19;
    // Each frame, the first node gets 0 at +50 and 0x80 minus +126 at +8. +124 counts up, and at
    // 97, after 96 frames, the entity is destroyed.
    L16:
        c.V1 = w.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V1 = w.ReadU16(c.S1 + 126u);
        c.V0 = 0x80u;
        w.WriteU16(c.A2 + 50u, 0);
        c.V0 = c.V0 - c.V1;
        w.WriteU16(c.A2 + 8u, (ushort)c.V0);
        c.V0 = w.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = w.ReadU16(c.S1 + 124u);
        c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
        if (c.V0 != 0x0u)
        {
            goto L19;
        }
    // Destroys the entity and leaves through L23.
    L17:
        c.A0 = c.S1;
        c.RA = 0x801B0404u;
        SoTN_bo6.DestroyEntity_bo6(c, m);
        goto L23;
    // Starts one idle node that L19 found. It sets fixed values at +12/+13, +24/+25, +36/+37,
    // +48/+49, +14 and +26, and 0x80 in the twelve bytes. It spans x - 6 to x + 6 and y - 6 to y +
    // 6 around the entity's +2/+6 plus offsets from 0x80180000 + 4128 and + 4144 chosen by +130 &
    // 7. It gets 0x7F at +38, 0 in byte +19 and 0x37 at +50.
    L18:
        Interrupts.Poll(c, m);
        c.V0 = 0x1Au;
        w.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 0x1B1u;
        w.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 0x10u;
        w.WriteU8(c.A2 + 48u, (byte)c.V0);
        w.WriteU8(c.A2 + 24u, (byte)c.V0);
        c.V0 = 0x50u;
        w.WriteU8(c.A2 + 25u, (byte)c.V0);
        w.WriteU8(c.A2 + 13u, (byte)c.V0);
        c.V0 = 0x60u;
        w.WriteU8(c.A2 + 36u, 0);
        w.WriteU8(c.A2 + 12u, 0);
        w.WriteU8(c.A2 + 49u, (byte)c.V0);
        w.WriteU8(c.A2 + 37u, (byte)c.V0);
        c.V1 = w.ReadU16(c.S1 + 130u);
        c.S0 = w.ReadU16(c.S1 + 2u);
        c.V1 = c.V1 & 7u;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = w.ReadU16(c.At + 4128u);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        w.WriteU16(c.A2 + 32u, (ushort)c.A0);
        w.WriteU16(c.A2 + 8u, (ushort)c.A0);
        w.WriteU16(c.A2 + 44u, (ushort)c.V0);
        w.WriteU16(c.A2 + 20u, (ushort)c.V0);
        c.S0 = w.ReadU16(c.S1 + 6u);
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V1 = w.ReadU16(c.At + 4144u);
        c.V0 = 0x80u;
        w.WriteU8(c.A2 + 40u, (byte)c.V0);
        w.WriteU8(c.A2 + 28u, (byte)c.V0);
        w.WriteU8(c.A2 + 16u, (byte)c.V0);
        w.WriteU8(c.A2 + 4u, (byte)c.V0);
        w.WriteU8(c.A2 + 41u, (byte)c.V0);
        w.WriteU8(c.A2 + 29u, (byte)c.V0);
        w.WriteU8(c.A2 + 17u, (byte)c.V0);
        w.WriteU8(c.A2 + 5u, (byte)c.V0);
        w.WriteU8(c.A2 + 42u, (byte)c.V0);
        w.WriteU8(c.A2 + 30u, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        w.WriteU16(c.A2 + 22u, (ushort)c.A0);
        w.WriteU16(c.A2 + 10u, (ushort)c.A0);
        w.WriteU16(c.A2 + 46u, (ushort)c.V1);
        w.WriteU16(c.A2 + 34u, (ushort)c.V1);
        w.WriteU8(c.A2 + 18u, (byte)c.V0);
        w.WriteU8(c.A2 + 6u, (byte)c.V0);
        c.V0 = 0x7Fu;
        w.WriteU16(c.A2 + 38u, (ushort)c.V0);
        c.V0 = 0x37u;
        w.WriteU8(c.A2 + 19u, 0);
        w.WriteU16(c.A2 + 50u, (ushort)c.V0);
        goto L20;
    // Shared per-frame work, done only while +44 is below 2. It calls BlinkItem_bo6 with the
    // halfword at 0x80040000 - 13928 and skips the first three nodes. When the gap counter +128 is
    // 0, it starts at L18 the first of the next four nodes whose +50 is 8. If none is found, the
    // gap is still reset.
    L19:
        c.V0 = w.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            goto L22;
        }
        c.A1 = 0x80040000u;
        c.A1 = w.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 0x801B0520u;
        SoTN_bo6.BlinkItem_bo6(c, m);
        c.V0 = w.ReadU32(c.S1 + 100u);
        c.A3 = 0x2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = w.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        c.V0 = w.ReadU16(c.S1 + 128u);
        if (c.V0 != 0x0u)
        {
            c.A3 = 0x0u;
            goto L21;
        }
        c.A3 = 0x0u;
        c.V1 = 0x8u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = w.ReadU16(c.A2 + 50u);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1u;
                goto L18;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = w.ReadU32(c.A2);
            c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        } while (c.V0 != 0x0u);
    // +128 becomes 4, so a node starts every fifth frame, and +130 counts starts to rotate through
    // the eight offset pairs.
    L20:
        c.V0 = w.ReadU16(c.S1 + 130u);
        c.V1 = 0x4u;
        w.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.S1 + 130u, (ushort)c.V0);
        goto L22;
    // Counts the gap +128 down by one.
    L21:
        c.V0 = w.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        w.WriteU16(c.S1 + 128u, (ushort)c.V0);
    // Animates every node from the fourth on whose +50 is not 8. When byte +19 & 3 is nonzero, +22
    // and +46 drop by 1; otherwise +46 drops by 2 while +32 rises and +44 falls by 1. The paired
    // fields take the old values, and the twelve bytes drop by 6. Byte +19 counts frames, and at
    // 17 the node gets 8 at +50 again, with its bytes at 0x80 - 6*17 = 26.
    L22:
        c.V0 = w.ReadU32(c.S1 + 100u);
        c.A3 = 0x2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = w.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0x0u)
        {
            c.A3 = 0x8u;
        }
        else
        {
            c.A3 = 0x8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = w.ReadU16(c.A2 + 50u);
                if (c.V0 != c.A3)
                {
                    c.V0 = w.ReadU8(c.A2 + 19u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0x0u)
                    {
                        c.V1 = w.ReadU16(c.A2 + 22u);
                        c.A0 = w.ReadU16(c.A2 + 46u);
                        c.V0 = c.V1 - 1u;
                        w.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        w.WriteU16(c.A2 + 10u, (ushort)c.V1);
                        w.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        w.WriteU16(c.A2 + 34u, (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = w.ReadU16(c.A2 + 46u);
                        c.V1 = w.ReadU16(c.A2 + 32u);
                        c.A0 = w.ReadU16(c.A2 + 44u);
                        c.V0 = c.V0 - 2u;
                        w.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        w.WriteU16(c.A2 + 34u, (ushort)c.V0);
                        c.V0 = c.V1 + 1u;
                        w.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        c.V0 = c.A0 - 1u;
                        w.WriteU16(c.A2 + 8u, (ushort)c.V1);
                        w.WriteU16(c.A2 + 44u, (ushort)c.V0);
                        w.WriteU16(c.A2 + 20u, (ushort)c.A0);
                    }
                    c.V1 = w.ReadU8(c.A2 + 40u);
                    c.A0 = w.ReadU8(c.A2 + 41u);
                    c.V0 = w.ReadU8(c.A2 + 19u);
                    c.V1 = c.V1 - 6u;
                    c.V0 = c.V0 + 1u;
                    w.WriteU8(c.A2 + 19u, (byte)c.V0);
                    c.V0 = w.ReadU8(c.A2 + 42u);
                    c.A1 = w.ReadU8(c.A2 + 19u);
                    c.A0 = c.A0 - 6u;
                    w.WriteU8(c.A2 + 40u, (byte)c.V1);
                    w.WriteU8(c.A2 + 28u, (byte)c.V1);
                    w.WriteU8(c.A2 + 16u, (byte)c.V1);
                    w.WriteU8(c.A2 + 4u, (byte)c.V1);
                    w.WriteU8(c.A2 + 41u, (byte)c.A0);
                    w.WriteU8(c.A2 + 29u, (byte)c.A0);
                    w.WriteU8(c.A2 + 17u, (byte)c.A0);
                    w.WriteU8(c.A2 + 5u, (byte)c.A0);
                    c.V0 = c.V0 - 6u;
                    c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
                    w.WriteU8(c.A2 + 42u, (byte)c.V0);
                    w.WriteU8(c.A2 + 30u, (byte)c.V0);
                    w.WriteU8(c.A2 + 18u, (byte)c.V0);
                    if (c.A1 != 0x0u)
                    {
                        w.WriteU8(c.A2 + 6u, (byte)c.V0);
                    }
                    else
                    {
                        w.WriteU8(c.A2 + 6u, (byte)c.V0);
                        w.WriteU16(c.A2 + 50u, (ushort)c.A3);
                    }
                }
                c.A2 = w.ReadU32(c.A2);
            } while (c.A2 != 0x0u);
        }
    // Restores S0 to S5 and RA and pops the 80-byte frame.
    L23:
        c.RA = w.ReadU32(c.SP + 72u);
        c.S5 = w.ReadU32(c.SP + 68u);
        c.S4 = w.ReadU32(c.SP + 64u);
        c.S3 = w.ReadU32(c.SP + 60u);
        c.S2 = w.ReadU32(c.SP + 56u);
        c.S1 = w.ReadU32(c.SP + 52u);
        c.S0 = w.ReadU32(c.SP + 48u);
        c.SP = c.SP + 80u;
        return;
    // The handlers L24 to L31 repeat the steps of EntityMessageBox's L0 to L7 for table targets
    // shared with it, working on the address held in S0.
    L24:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 928u;
        c.RA = 0x801B087Cu;
        SoTN_bo6.InitializeEntity_bo6(c, m);
        c.V1 = 0x10000u;
        c.V0 = w.ReadU32(c.S0 + 52u);
        c.A0 = w.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000u;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0x0u)
        {
            w.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            w.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 0x60u;
            w.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = w.ReadU32(c.V0 - 14408u);
        c.A1 = 0x3u;
        c.RA = 0x801B08BCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            w.WriteU16(c.S0 + 44u, 0);
            goto L32;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = w.ReadU32(c.S0 + 52u);
        c.V1 = 0x800000u;
        w.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0x0u)
        {
            w.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            w.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 0x8u;
            do
            {
                Interrupts.Poll(c, m);
                w.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.A1 = w.ReadU32(c.A1);
            } while (c.A1 != 0x0u);
        }
        c.A0 = w.ReadU32(c.S0 + 124u);
        c.V0 = w.ReadU8(c.A0);
        w.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = w.ReadU32(c.S0 + 124u);
        c.V1 = w.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        w.WriteU32(c.S0 + 124u, c.V0);
        w.WriteU16(c.S0 + 130u, (ushort)c.V1);
        goto L32;
    L25:
        c.A0 = c.SP + 32u;
        c.A1 = 0x0u;
        c.A2 = 0x0u;
        c.V0 = 0x180u;
        w.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = 0x40u;
        w.WriteU16(c.SP + 32u, 0);
        w.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.V0 = w.ReadU16(c.S0 + 130u);
        c.A3 = 0x0u;
        w.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 0x801B0980u;
        DialogueGlyphs.Clear(c, w);
        c.V1 = w.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0x0u)
        {
            c.A2 = 0x0u;
        }
        else
        {
            c.A2 = 0x0u;
            c.A0 = 0x80u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 != 0x0u)
                {
                    c.V0 = 0x3u;
                }
                else
                {
                    c.V0 = 0x3u;
                    c.V0 = 0x6u;
                    w.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V0 = 0x10u;
                    w.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = w.ReadU16(c.S0 + 128u);
                    c.V1 = w.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    w.WriteU16(c.A1 + 8u, (ushort)c.V1);
                    c.V0 = w.ReadU16(c.S0 + 130u);
                    c.V1 = w.ReadU16(c.S0 + 6u);
                    w.WriteU8(c.A1 + 12u, 0);
                    w.WriteU8(c.A1 + 13u, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    w.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    c.V0 = w.ReadU8(c.S0 + 128u);
                    w.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V1 = w.ReadU8(c.S0 + 130u);
                    c.V0 = 0x1A1u;
                    w.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 0x1FDu;
                    w.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 0x8u;
                    w.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    w.WriteU8(c.A1 + 25u, (byte)c.V1);
                    goto L26;
                }
                w.WriteU8(c.A1 + 7u, (byte)c.V0);
                c.V1 = w.ReadU16(c.S0 + 128u);
                c.V0 = w.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                w.WriteU16(c.A1 + 32u, (ushort)c.V0);
                w.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V1 = w.ReadU16(c.S0 + 128u);
                c.V0 = w.ReadU16(c.S0 + 2u);
                w.WriteU8(c.A1 + 40u, 0);
                w.WriteU8(c.A1 + 28u, 0);
                w.WriteU8(c.A1 + 16u, 0);
                w.WriteU8(c.A1 + 4u, 0);
                w.WriteU8(c.A1 + 41u, 0);
                w.WriteU8(c.A1 + 29u, 0);
                w.WriteU8(c.A1 + 17u, 0);
                w.WriteU8(c.A1 + 5u, 0);
                w.WriteU8(c.A1 + 42u, 0);
                w.WriteU8(c.A1 + 30u, 0);
                w.WriteU8(c.A1 + 18u, 0);
                w.WriteU8(c.A1 + 6u, 0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                w.WriteU16(c.A1 + 44u, (ushort)c.V0);
                w.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = 0x1u;
                if (c.A2 == c.V0)
                {
                    c.V1 = w.ReadU16(c.S0 + 130u);
                    c.V0 = w.ReadU16(c.S0 + 6u);
                    w.WriteU8(c.A1 + 42u, (byte)c.A0);
                    w.WriteU8(c.A1 + 30u, (byte)c.A0);
                    w.WriteU8(c.A1 + 18u, (byte)c.A0);
                    w.WriteU8(c.A1 + 6u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V1 = w.ReadU16(c.S0 + 130u);
                    c.V0 = w.ReadU16(c.S0 + 6u);
                    w.WriteU8(c.A1 + 41u, (byte)c.A0);
                    w.WriteU8(c.A1 + 29u, (byte)c.A0);
                    w.WriteU8(c.A1 + 17u, (byte)c.A0);
                    w.WriteU8(c.A1 + 5u, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                w.WriteU16(c.A1 + 46u, (ushort)c.V0);
                w.WriteU16(c.A1 + 34u, (ushort)c.V0);
                w.WriteU16(c.A1 + 22u, (ushort)c.V0);
                w.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = 0x1FCu;
                w.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = 0x11u;
                w.WriteU16(c.A1 + 50u, (ushort)c.V0);
            L26:
                c.A1 = w.ReadU32(c.A1);
                if (c.A1 == 0x0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V0 = w.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto L30;
    L27:
        c.V0 = w.ReadU16(c.S0 + 128u);
        c.V1 = w.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        long area = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)area;
        c.HI = (uint)(area >> 32);
        c.S2 = 0x80080000u;
        c.S2 = c.S2 - 4124u;
        c.S1 = c.S2;
        c.A0 = w.ReadU32(c.S0 + 124u);
        c.A2 = 0x0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            w.WriteU16(c.SP + 40u, 0);
        }
        else
        {
            w.WriteU16(c.SP + 40u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                w.WriteU8(c.S1, 0);
                c.V0 = w.ReadU16(c.S0 + 128u);
                c.V1 = w.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long areaCheck = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)areaCheck;
                c.HI = (uint)(areaCheck >> 32);
                c.A2 = c.A2 + 1u;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0x0u)
                {
                    break;
                }
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S1 = c.S2;
        }
        c.S3 = 0x1u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = w.ReadU8(c.A0);
            if (c.V0 == 0x0u)
            {
                c.A1 = 0x0u;
                break;
            }
            c.A1 = 0x0u;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                c.V0 = w.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                w.WriteU16(c.SP + 40u, 0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = w.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801B0BCCu;
            SoTN_bo6.BlitChar_bo6(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S2;
        c.V0 = 0x180u;
        w.WriteU32(c.SP + 16u, c.V0);
        c.V0 = w.ReadU16(c.S0 + 128u);
        c.A2 = 0x0u;
        w.WriteU32(c.SP + 20u, c.V0);
        c.V0 = w.ReadU16(c.S0 + 130u);
        c.A3 = 0x0u;
        w.WriteU32(c.SP + 24u, c.V0);
        c.RA = 0x801B0BFCu;
        SoTN_main.LoadTPage(c, m);
        goto L29;
    L28:
        c.V0 = w.ReadU16(c.S0 + 134u);
        c.V1 = w.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        c.A1 = w.ReadU32(c.At + 28652u);
        if (c.A1 == 0x0u)
        {
            c.A2 = 0x0u;
        }
        else
        {
            c.A2 = 0x0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 == 0x0u)
                {
                    c.V0 = w.ReadU16(c.S0 + 130u);
                    c.V1 = w.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    long growTop = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)growTop;
                    c.HI = (uint)(growTop >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = w.ReadU16(c.A1 + 10u);
                    c.A0 = w.ReadU8(c.A1 + 18u);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16u;
                    w.WriteU16(c.A1 + 46u, (ushort)c.V1);
                    w.WriteU16(c.A1 + 34u, (ushort)c.V1);
                    w.WriteU8(c.A1 + 18u, (byte)c.A0);
                    w.WriteU8(c.A1 + 6u, (byte)c.A0);
                }
                else
                {
                    c.V0 = w.ReadU16(c.S0 + 130u);
                    c.V1 = w.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    long growBottom = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)growBottom;
                    c.HI = (uint)(growBottom >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = w.ReadU16(c.A1 + 34u);
                    c.A0 = w.ReadU8(c.A1 + 41u);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16u;
                    w.WriteU16(c.A1 + 22u, (ushort)c.V1);
                    w.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    w.WriteU8(c.A1 + 41u, (byte)c.A0);
                    w.WriteU8(c.A1 + 29u, (byte)c.A0);
                }
                c.A1 = w.ReadU32(c.A1);
                if (c.A1 == 0x0u)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        c.V1 = w.ReadU16(c.S0 + 134u);
        c.V0 = 0x8u;
        if (c.V1 != c.V0)
        {
            goto L32;
        }
    L29:
        c.V0 = w.ReadU16(c.S0 + 44u);
        w.WriteU16(c.S0 + 134u, 0);
        c.V0 = c.V0 + 1u;
    L30:
        w.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L32;
    L31:
        c.V1 = w.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        w.WriteU16(c.At + 28702u, 0);
        c.V0 = w.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        w.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V1 = w.ReadU16(c.S0 + 134u);
        c.V0 = w.ReadU16(c.S0 + 48u);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0x0u)
        {
            c.A0 = c.S0;
            c.RA = 0x801B0D60u;
            SoTN_bo6.DestroyEntity_bo6(c, m);
        }
    L32:
        c.RA = w.ReadU32(c.SP + 72u);
        c.S3 = w.ReadU32(c.SP + 68u);
        c.S2 = w.ReadU32(c.SP + 64u);
        c.S1 = w.ReadU32(c.SP + 60u);
        c.S0 = w.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }

    public static bool EntityMessageBox_bo6(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("bo6", m, false))
        {
            return true;
        }

        EntityMessageBox_bo6_Body(c, m);
        return false;
    }

    private static void EntityMessageBox_bo6_Body(CpuContext c, IMemory m)
    {
        var w = new ScriptMemory(m, "bo6", 0x801D1114u, true);
        c.SP = c.SP - 80u;
        w.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        w.WriteU32(c.SP + 72u, c.RA);
        w.WriteU32(c.SP + 68u, c.S3);
        w.WriteU32(c.SP + 64u, c.S2);
        w.WriteU32(c.SP + 60u, c.S1);
        c.V1 = w.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0x0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = w.ReadU32(c.At + 25768u);
            var target = c.V0;
            if (target <= 0x801B0950u)
            {
                if (target == 0x801B086Cu)
                {
                    goto L0;
                }
                if (target == 0x801B0950u)
                {
                    goto L1;
                }
            }
            else
            {
                if (target == 0x801B0B2Cu)
                {
                    goto L3;
                }
                if (target == 0x801B0C04u)
                {
                    goto L4;
                }
                if (target == 0x801B0D08u)
                {
                    goto L7;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L0:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 928u;
            c.RA = 0x801B087Cu;
            SoTN_bo6.InitializeEntity_bo6(c, m);
            c.V1 = 0x10000u;
            c.V0 = w.ReadU32(c.S0 + 52u);
            c.A0 = w.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0x0u)
            {
                w.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                w.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 0x60u;
                w.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = w.ReadU32(c.V0 - 14408u);
            c.A1 = 0x3u;
            c.RA = 0x801B08BCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                w.WriteU16(c.S0 + 44u, 0);
                goto L8;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = w.ReadU32(c.S0 + 52u);
            c.V1 = 0x800000u;
            w.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0x0u)
            {
                w.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                w.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 0x8u;
                do
                {
                    Interrupts.Poll(c, m);
                    w.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = w.ReadU32(c.A1);
                } while (c.A1 != 0x0u);
            }
            c.A0 = w.ReadU32(c.S0 + 124u);
            c.V0 = w.ReadU8(c.A0);
            w.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = w.ReadU32(c.S0 + 124u);
            c.V1 = w.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            w.WriteU32(c.S0 + 124u, c.V0);
            w.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
        L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0x0u;
            c.A2 = 0x0u;
            c.V0 = 0x180u;
            w.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 0x40u;
            w.WriteU16(c.SP + 32u, 0);
            w.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = w.ReadU16(c.S0 + 130u);
            c.A3 = 0x0u;
            w.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801B0980u;
            DialogueGlyphs.Clear(c, w);
            c.V1 = w.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0x0u)
            {
                c.A2 = 0x0u;
            }
            else
            {
                c.A2 = 0x0u;
                c.A0 = 0x80u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0x0u)
                    {
                        c.V0 = 0x3u;
                    }
                    else
                    {
                        c.V0 = 0x3u;
                        c.V0 = 0x6u;
                        w.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 0x10u;
                        w.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = w.ReadU16(c.S0 + 128u);
                        c.V1 = w.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        w.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = w.ReadU16(c.S0 + 130u);
                        c.V1 = w.ReadU16(c.S0 + 6u);
                        w.WriteU8(c.A1 + 12u, 0);
                        w.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        w.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = w.ReadU8(c.S0 + 128u);
                        w.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = w.ReadU8(c.S0 + 130u);
                        c.V0 = 0x1A1u;
                        w.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 0x1FDu;
                        w.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 0x8u;
                        w.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        w.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L2;
                    }
                    w.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = w.ReadU16(c.S0 + 128u);
                    c.V0 = w.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    w.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    w.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = w.ReadU16(c.S0 + 128u);
                    c.V0 = w.ReadU16(c.S0 + 2u);
                    w.WriteU8(c.A1 + 40u, 0);
                    w.WriteU8(c.A1 + 28u, 0);
                    w.WriteU8(c.A1 + 16u, 0);
                    w.WriteU8(c.A1 + 4u, 0);
                    w.WriteU8(c.A1 + 41u, 0);
                    w.WriteU8(c.A1 + 29u, 0);
                    w.WriteU8(c.A1 + 17u, 0);
                    w.WriteU8(c.A1 + 5u, 0);
                    w.WriteU8(c.A1 + 42u, 0);
                    w.WriteU8(c.A1 + 30u, 0);
                    w.WriteU8(c.A1 + 18u, 0);
                    w.WriteU8(c.A1 + 6u, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    w.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    w.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 0x1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = w.ReadU16(c.S0 + 130u);
                        c.V0 = w.ReadU16(c.S0 + 6u);
                        w.WriteU8(c.A1 + 42u, (byte)c.A0);
                        w.WriteU8(c.A1 + 30u, (byte)c.A0);
                        w.WriteU8(c.A1 + 18u, (byte)c.A0);
                        w.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = w.ReadU16(c.S0 + 130u);
                        c.V0 = w.ReadU16(c.S0 + 6u);
                        w.WriteU8(c.A1 + 41u, (byte)c.A0);
                        w.WriteU8(c.A1 + 29u, (byte)c.A0);
                        w.WriteU8(c.A1 + 17u, (byte)c.A0);
                        w.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    w.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    w.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    w.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    w.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 0x1FCu;
                    w.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 0x11u;
                    w.WriteU16(c.A1 + 50u, (ushort)c.V0);
                L2:
                    c.A1 = w.ReadU32(c.A1);
                    if (c.A1 == 0x0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = w.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
        L3:
            c.V0 = w.ReadU16(c.S0 + 128u);
            c.V1 = w.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long area = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)area;
            c.HI = (uint)(area >> 32);
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = w.ReadU32(c.S0 + 124u);
            c.A2 = 0x0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                w.WriteU16(c.SP + 40u, 0);
            }
            else
            {
                w.WriteU16(c.SP + 40u, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    w.WriteU8(c.S1, 0);
                    c.V0 = w.ReadU16(c.S0 + 128u);
                    c.V1 = w.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long areaCheck = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)areaCheck;
                    c.HI = (uint)(areaCheck >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0x0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 0x1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = w.ReadU8(c.A0);
                if (c.V0 == 0x0u)
                {
                    c.A1 = 0x0u;
                    break;
                }
                c.A1 = 0x0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = w.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    w.WriteU16(c.SP + 40u, 0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = w.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801B0BCCu;
                SoTN_bo6.BlitChar_bo6(c, m);
                c.A0 = c.V0;
            }
            c.A0 = c.S2;
            c.V0 = 0x180u;
            w.WriteU32(c.SP + 16u, c.V0);
            c.V0 = w.ReadU16(c.S0 + 128u);
            c.A2 = 0x0u;
            w.WriteU32(c.SP + 20u, c.V0);
            c.V0 = w.ReadU16(c.S0 + 130u);
            c.A3 = 0x0u;
            w.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801B0BFCu;
            SoTN_main.LoadTPage(c, m);
            goto L5;
        L4:
            c.V0 = w.ReadU16(c.S0 + 134u);
            c.V1 = w.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            w.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = w.ReadU32(c.At + 28652u);
            if (c.A1 == 0x0u)
            {
                c.A2 = 0x0u;
            }
            else
            {
                c.A2 = 0x0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0x0u)
                    {
                        c.V0 = w.ReadU16(c.S0 + 130u);
                        c.V1 = w.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long growTop = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)growTop;
                        c.HI = (uint)(growTop >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = w.ReadU16(c.A1 + 10u);
                        c.A0 = w.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        w.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        w.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        w.WriteU8(c.A1 + 18u, (byte)c.A0);
                        w.WriteU8(c.A1 + 6u, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = w.ReadU16(c.S0 + 130u);
                        c.V1 = w.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long growBottom = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)growBottom;
                        c.HI = (uint)(growBottom >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = w.ReadU16(c.A1 + 34u);
                        c.A0 = w.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        w.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        w.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        w.WriteU8(c.A1 + 41u, (byte)c.A0);
                        w.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = w.ReadU32(c.A1);
                    if (c.A1 == 0x0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = w.ReadU16(c.S0 + 134u);
            c.V0 = 0x8u;
            if (c.V1 != c.V0)
            {
                goto L8;
            }
        L5:
            c.V0 = w.ReadU16(c.S0 + 44u);
            w.WriteU16(c.S0 + 134u, 0);
            c.V0 = c.V0 + 1u;
        L6:
            w.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
        L7:
            c.V1 = w.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            w.WriteU16(c.At + 28702u, 0);
            c.V0 = w.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            w.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = w.ReadU16(c.S0 + 134u);
            c.V0 = w.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0x0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801B0D60u;
                SoTN_bo6.DestroyEntity_bo6(c, m);
            }
        }
    L8:
        c.RA = w.ReadU32(c.SP + 72u);
        c.S3 = w.ReadU32(c.SP + 68u);
        c.S2 = w.ReadU32(c.SP + 64u);
        c.S1 = w.ReadU32(c.SP + 60u);
        c.S0 = w.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
}
